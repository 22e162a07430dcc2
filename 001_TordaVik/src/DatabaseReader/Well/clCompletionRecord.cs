/*
 * Stores one completion entry of a well record, a 10-character valve type and a depth, and reads
 * or writes it after a fixed 4-byte marker and a version. Read returns false on a wrong marker or
 * on any exception, and Write emits the fields in the same order.
 */
using System;
using System.Text;

namespace TordaVik.DatabaseReader.Well
{
    public class clCompletionRecord : TordaVik.GaugeStructure.IObjectCollectionRecord
    {
        #region Constructeurs
        #region Internal
        /// <summary>
        /// Constructeur par default
        /// </summary>
        public clCompletionRecord()
        {
            // This length of 10 is the character count Read passes to GetChars.
            _zValveType = new Char[10];
        }
        #endregion
        #endregion

        #region Proprietes
        #endregion

        #region Methodes Publiques
        #endregion

        #region Interface IObjectCollectionRecord
        //-------------------- read from file --------------------
        public bool Read(System.IO.BinaryReader pBr)
        {
            bool lbResult = true;
            try
            {
                uint ID = pBr.ReadUInt32();
                if (ID != 0x3ED7292Cu) return false;
                // The version is kept only to be written back; it does not change which fields are
                // read.
                _version = pBr.ReadUInt16();
                _zValveType = TordaVik.Utils.clMisc.GetChars((UInt16)_zValveType.Length, pBr);
                _fDepth = pBr.ReadSingle();
            }
            catch (Exception e)
            {
                lbResult = false;
            }
            return lbResult;
        }
        //-------------------- write on file --------------------
        public bool Write(System.IO.BinaryWriter pBw)
        {
            bool lbResult = true;
            try
            {
                pBw.Write(0x3ED7292Cu);
                pBw.Write(_version);
                Utils.clMisc.WriteChars(_zValveType, pBw);
                pBw.Write(_fDepth);
            }
            catch (Exception e)
            {
                lbResult = false;
            }
            return lbResult;
        }
        //-------------------- get length --------------------
        public int GetLength()
        {
            //ID
            int lLength = 4;
            //Version
            lLength += 2;
            //Valve type
            lLength += TordaVik.Utils.clMisc.GetCharsLengthOnDisk(_zValveType);
            //Depth
            lLength += 4;
            // Totals 10 fixed bytes (marker 4, version 2, depth 4) plus the valve type's on-disk
            // length from GetCharsLengthOnDisk.
            return lLength;
        }

        #region Interface IObjectCollectionRecord
        #endregion
        #endregion

        #region Methodes Privees
        #endregion

        #region Champs
        #region Public

        public Char[] _zValveType;
        public float _fDepth;

        #endregion
        #region Prive
        private UInt16 _version;
        #endregion
        #endregion
    }
}

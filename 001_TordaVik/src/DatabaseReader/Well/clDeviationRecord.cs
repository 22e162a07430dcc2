/*
 * Stores one deviation point of a well record, a depth and a _fTvd value, and reads or writes it
 * after a fixed 4-byte marker and a version.
 */
using System;

namespace TordaVik.DatabaseReader.Well
{
    public class clDeviationRecord : TordaVik.GaugeStructure.IObjectCollectionRecord
    {
        #region Constructeurs
        #region Internal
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
                // A different marker returns false after consuming only those 4 bytes, so the
                // stream is not advanced by a whole record.
                if (ID != 0x22341DC0u) return false;
                // The version is read and written back but selects no fields.
                _version = pBr.ReadUInt16();
                _fDepth = pBr.ReadSingle();
                _fTvd = pBr.ReadSingle();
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
                pBw.Write(0x22341DC0u);
                pBw.Write(_version);
                pBw.Write(_fDepth);
                pBw.Write(_fTvd);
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
            // Fixed 14 bytes: marker 4, version 2 and two 4-byte floats, the exact amount Read and
            // Write move on success.
            return 4 + 2 + 4 + 4;
        }

        #region Interface IObjectCollectionRecord
        #endregion
        #endregion

        #region Methodes Privees
        #endregion

        #region Champs
        #region Public

        public float _fDepth;
        public float _fTvd;

        #endregion
        #region Prive
        private UInt16 _version;
        #endregion
        #endregion
    }
}

/*
 * Stores one perforation interval, a top and a bottom float, and reads or writes it after a fixed
 * 4-byte marker and a version; clwellDbRecord also builds instances directly when reading records
 * older than version 570.
 */
using System;

namespace TordaVik.DatabaseReader.Well
{
    public class clPerforationRecord : TordaVik.GaugeStructure.IObjectCollectionRecord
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
                // A wrong marker returns false, and a short stream throws inside the try, which
                // also returns false.
                if (ID != 0x5355758Fu) return false;
                _version = pBr.ReadUInt16();
                _fTop = pBr.ReadSingle();
                _fBottom = pBr.ReadSingle();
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
                pBw.Write(0x5355758Fu);
                pBw.Write(_version);
                pBw.Write(_fTop);
                pBw.Write(_fBottom);
            }
            catch (Exception e)
            {
                lbResult = false;
            }
            return lbResult;
        }

        /// <summary>
        /// 14 is marker 4 + version 2 + two 4-byte floats, matching the bytes Write emits.
        /// </summary>
        public int GetLength()
        {
            return 14;
        }

        #region Interface IObjectCollectionRecord
        #endregion
        #endregion

        #region Methodes Privees
        #endregion

        #region Champs
        #region Public

        public float _fTop;
        public float _fBottom;

        #endregion
        #region Prive
        /// <summary>
        /// Stays 0 for instances that clwellDbRecord builds from old records, so Write stores
        /// version 0 for them.
        /// </summary>
        private UInt16 _version;
        #endregion
        #endregion
    }
}

/*
 * Serialises one tubing or casing entry as a fixed binary block: a marker value, a version, a
 * 16-bit type code and five single-precision measurements. Read and Write use the same field
 * order, so a block written here reads back field for field, and GetLength gives that block's size
 * in bytes.
 */
using System;
using System.IO;
using TordaVik.GaugeStructure;

namespace TordaVik.DatabaseReader.Well
{
    public class clTubingCasingRecord : IObjectCollectionRecord
    {

        #region === attributes ===
        public teTubingType _eType;
        public float _fTop;
        public float _fShoe;
        public float _fSize;
        public float _fWeight;
        public float _fInnerD;

        private UInt16 _version;
        #endregion
        #region === public methods ===
        public bool Read(BinaryReader pBr)
        {
            bool lRetVal = true;

            try
            {
                UInt32 ID = pBr.ReadUInt32();
                // A block that does not start with the expected marker is rejected before any
                // field is changed; the four marker bytes stay consumed.
                if (ID != 85487231)
                    return false;

                _version = pBr.ReadUInt16();
                // Read as 16 bits, the same width as written below.
                _eType = (teTubingType)Enum.Parse(typeof(teTubingType), pBr.ReadInt16().ToString());
                _fTop = pBr.ReadSingle();
                _fShoe = pBr.ReadSingle();
                _fSize = pBr.ReadSingle();
                _fWeight = pBr.ReadSingle();
                _fInnerD = pBr.ReadSingle();

            }
            catch (Exception e)
            {
                // Any stream error, such as the stream ending mid-block, gives false; fields read
                // before the error keep their new values.
                lRetVal = false;
            }

            return lRetVal;
        }

        public bool Write(BinaryWriter pBw)
        {
            bool lRetVal = true;

            try
            {
                pBw.Write((UInt32)85487231);
                pBw.Write(_version);
                pBw.Write((Int16)_eType);
                pBw.Write(_fTop);
                pBw.Write(_fShoe);
                pBw.Write(_fSize);
                pBw.Write(_fWeight);
                pBw.Write(_fInnerD);
            }
            catch (Exception e)
            {
                lRetVal = false;
            }

            return lRetVal;
        }

        /// <summary>
        /// 4 marker + 2 version + 2 type + 5 floats of 4 bytes = 28 bytes, matching what Write
        /// emits.
        /// </summary>
        public Int32 GetLength()
        {
            // A 2-byte type field, as read and written.
            return 4 + 2 +2 +4 +4+4+4+4;

        }
        #endregion

    }
}

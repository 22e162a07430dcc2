/*
 * Holds one calibration coefficient matrix record and converts it to and from a self-describing
 * binary form: a fixed magic value, a 16-bit version and a 16-bit length, then the fields. Read,
 * Write and GetLength agree field by field. All three gate fRange, uStorageSize and ctPA on
 * mVersion (584, 585 and 586), so a record read at an older version is written back and measured
 * in that older form. clCGM5Env serializes the same numeric fields in its own fixed layout,
 * without the header, name or K terms.
 */
using System;
using System.IO;

namespace TordaVik.GaugeStructure
{
    public class clCoefficientMatrixRecord : IObjectCollectionRecord
    {
        private const int xCoefficientMatrixOrder = 4;
        /// <summary>
        /// The version given to new records. The written header and fields follow mVersion, which
        /// is the value last read or this constant.
        /// </summary>
        private const int VERSION = 586;

        /// <summary>
        /// A 5 by 5 coefficient grid, allocated by the constructor and holding clConst.fNd until it
        /// is read or set.
        /// </summary>
        internal double[][] afCo;
        internal double fM;
        internal int ctF0;
        internal double fMCorrection;
        internal int ctF0Correction;
        internal int ctCountMin;
        internal int ctCountMax;
        internal int ctCountMinCorrection;
        internal int ctCountMaxCorrection;
        internal sbyte cOrder;
        internal sbyte cOrderCorrection;
        internal bool bUnsuccessfullCalibration;
        internal string zsName;
        internal double fK1;
        internal double fK2;
        internal double fRange;
        internal sbyte uStorageSize;
        internal int ctPA;

        internal uint mVersion;
        /// <summary>
        /// Copied between the header and this field unchanged; neither Read nor Write derives it
        /// from GetLength.
        /// </summary>
        internal uint mLength;

        /// <summary>
        /// New records start at VERSION, with fNd in the grid and in fM, fK1, fK2 and fMCorrection,
        /// uStorageSize 3 and an empty name; the other numeric fields keep their zero defaults.
        /// </summary>
        public clCoefficientMatrixRecord()
        {
            afCo = new double[5][];

            for (int i = 0; i < afCo.Length; i++)
            {
                afCo[i] = new double[5];
                for (int j = 0; j < afCo[i].Length; j++)
                {
                    afCo[i][j] = clConst.fNd;

                }
            }
            fM = clConst.fNd;
            fK1 = clConst.fNd;
            fK2 = clConst.fNd;
            fMCorrection = clConst.fNd;
            uStorageSize = 3;
            mVersion = VERSION;
            zsName = string.Empty;
        }

        #region IObjectCollectionRecord Members

        /// <summary>
        /// Returns false on a bad magic number or when reading fails, in which case the fields may
        /// be partly read.
        /// </summary>
        public bool Read(BinaryReader pBr)
        {
            bool ret = true;
            try
            {
                uint magic = pBr.ReadUInt32();

                if (magic != 0x5B8222EB)
                    return false;

                // Version and length are read as 16-bit values into the uint fields, and Write
                // casts them back to 16 bits.
                mVersion = pBr.ReadUInt16();
                mLength = pBr.ReadUInt16();

                for (int i = 0; i < afCo.Length; i++)
                {
                    for (int j = 0; j < afCo[i].Length; j++)
                    {
                        afCo[i][j] = pBr.ReadDouble();
                    }
                }
                fM = pBr.ReadDouble();
                ctF0 = pBr.ReadInt32();
                fMCorrection = pBr.ReadDouble();
                ctF0Correction = pBr.ReadInt32();
                ctCountMin = pBr.ReadInt32();
                ctCountMax = pBr.ReadInt32();
                ctCountMinCorrection = pBr.ReadInt32();
                ctCountMaxCorrection = pBr.ReadInt32();
                cOrder = pBr.ReadSByte();
                cOrderCorrection = pBr.ReadSByte();
                bUnsuccessfullCalibration = (pBr.ReadByte() == 1);
                zsName = TordaVik.Utils.clMisc.ArrayOfCharToString(TordaVik.Utils.clMisc.GetChars(256, pBr));
                fK1 = pBr.ReadDouble();
                fK2 = pBr.ReadDouble();

                // Fields added by later versions are read only when the header version includes
                // them; otherwise the values from the constructor or an earlier read remain.
                if (mVersion >= 584)
                    fRange = pBr.ReadDouble();

                if (mVersion >= 585)
                    uStorageSize = pBr.ReadSByte();

                if (mVersion >= 586)
                    ctPA = pBr.ReadInt32();

                return ret;
            }
            catch (System.Exception)
            {
                ret = false;
            }
            return ret;
        }

        public bool Write(BinaryWriter pBw)
        {
            bool ret = true;
            try
            {
                pBw.Write((UInt32)0x5B8222EB);
                // The header carries mVersion, which the optional fields below also follow.
                pBw.Write((ushort)mVersion);
                pBw.Write((ushort)mLength);


                for (int i = 0; i < afCo.Length; i++)
                {
                    for (int j = 0; j < afCo[i].Length; j++)
                    {
                        pBw.Write(afCo[i][j]); 
                    }
                }
                pBw.Write(fM);
                pBw.Write(ctF0);
                pBw.Write(fMCorrection);
                pBw.Write(ctF0Correction);
                pBw.Write(ctCountMin);
                pBw.Write(ctCountMax);
                pBw.Write(ctCountMinCorrection);
                pBw.Write(ctCountMaxCorrection);
                pBw.Write(cOrder);
                pBw.Write(cOrderCorrection);
                // Stored as 1 or 0, and Read treats only 1 as true.
                if (bUnsuccessfullCalibration)
                    pBw.Write((byte)1);
                else
                    pBw.Write((byte)0);

                char[] vTmpCharArray = new char[zsName.Length];
                TordaVik.Utils.clMisc.StringToArrayOfChar(ref vTmpCharArray, zsName);
                TordaVik.Utils.clMisc.WriteChars(vTmpCharArray, pBw);
                pBw.Write(fK1);
                pBw.Write(fK2); 
                if (mVersion >= 584)
                    pBw.Write(fRange);

                if (mVersion >= 585)
                    pBw.Write(uStorageSize);

                if (mVersion >= 586)
                    pBw.Write(ctPA);

                return ret;
            }
            catch (System.Exception)
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Counts the bytes Write emits: 8 header bytes, 25 grid doubles (200), two doubles and six
        /// ints (40), three single bytes, the name's on-disk size, fK1 and fK2 (16), and up to 13
        /// version-gated bytes. At version 586 that totals 280 bytes plus the name.
        /// </summary>
        public int GetLength()
        {
            int vRet = 0x08;

            for (int i = 0; i < afCo.Length; i++)
            {
                for (int j = 0; j < afCo[i].Length; j++)
                {
                    vRet += sizeof(double);
                }
            }
            vRet += sizeof(double);
            vRet += sizeof(Int32);
            vRet += sizeof(double);
            vRet += sizeof(Int32);
            vRet += sizeof(Int32);
            vRet += sizeof(Int32);
            vRet += sizeof(Int32);
            vRet += sizeof(Int32);
            vRet += sizeof(sbyte);
            vRet += sizeof(sbyte);
            vRet += sizeof(byte);
            
            char[] vTmpCharArray = new char[zsName.Length];
            TordaVik.Utils.clMisc.StringToArrayOfChar(ref vTmpCharArray, zsName);
            vRet += TordaVik.Utils.clMisc.GetCharsLengthOnDisk(vTmpCharArray);
            vRet += sizeof(double);
            vRet += sizeof(double);
            // The fields added at 584, 585 and 586 are counted by mVersion, as Write writes them.
            if (mVersion >= 584)

                vRet += sizeof(double);

            if (mVersion >= 585)
                vRet += sizeof(sbyte);

            if (mVersion >= 586)
                vRet += sizeof(Int32);

            return vRet;
        }

        #endregion
    }

}

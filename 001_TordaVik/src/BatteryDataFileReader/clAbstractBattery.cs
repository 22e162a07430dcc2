/*
 * Abstract base for a battery record. Subclasses fill the internal fields through SetData and may
 * change serial number and usage. The public members read those fields back, and only
 * MaxTemperature can also be set. A shared helper computes an 8-bit additive checksum.
 */
using System;

namespace TordaVik.BatteryDataFileReader
{
    public abstract class clAbstractBattery
    {
        internal byte[] mDataBlock;
        internal int[] mLUT;
        internal ulong mInitialCapacity;
        internal String mName;
        internal String mLongName;
        internal bool mHasSerialNumber;
        internal int mVersion;
        internal double mMaxTemperature;

        internal int xBatteryTableSize = 256;
        internal int xBatteryTableSize6G = 56;

        #region prototypes (abstraktní metody)
        /// <summary>
        /// The getters below read the fields that implementations fill here; until then names and
        /// arrays are null and numbers are zero.
        /// </summary>
        internal abstract bool SetData(string pName, byte[] pBatteryData);
        public abstract bool UpdateSerialNumber(ulong pSerialNumber);
        public abstract void SetPercentageUsed(int pPercentageUsed);
        #endregion prototypes (abstraktní metody)

        #region properties
        public double MaxTemperature
        {
            get { return mMaxTemperature; }
            set { mMaxTemperature = value; }
        }
        public String Name
        {
            get { return mName; }
        }
        /// <summary>
        /// Returns the stored array itself, not a copy, so callers writing into it change this
        /// object's data; GetLUT does the same.
        /// </summary>
        public byte[] DataBlock
        {
            get { return mDataBlock; }
        }
        public String LongName
        {
            get { return mLongName; }
        }
        public bool HasSerialNumber
        {
            get { return mHasSerialNumber; }
        }
        #endregion properties

        #region getters
        public Int32 GetFormatVersion()
        {
            return mVersion;
        }
        public Int32[] GetLUT()
        {
            return mLUT;
        }
        public UInt64 GetInitialCapacity()
        {
            return mInitialCapacity;
        }
        #endregion getters

        #region utility
        protected byte CalcBatteryBlockChecksum(byte[] AsBatteryBlock)
        {
            byte liResult = 0x00;

            // Since i stops at 30, only the first 31 bytes are summed and the block needs at least
            // that many or indexing throws; the byte cast wraps modulo 256, e.g. 200 + 100 gives
            // 44.
            int liEnde = (32);
            // Die Prüfsumme auch auf dem Batterieinhalt ('BatteryBlock')

            for (int i = 0; i < (liEnde - 1); i++)
            {
                liResult = (byte)(liResult + AsBatteryBlock[i]);
            }

            return liResult;
        }
        #endregion utility
    }
}

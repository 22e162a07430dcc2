#region Usings
using System;
using TordaVik.Utils;
#endregion

namespace TordaVik.BatteryDataFileReader.Batteries
{
    /// <summary>
    /// Battery layout version 2 uses a LUT of 2-byte entries and a single serial field after the
    /// table.
    /// </summary>
    internal class clBatteryV2 : clAbstractBattery
    {
        internal clBatteryV2()
        {
            mVersion = 2;
        }

        internal override bool SetData(string pName, byte[] pBatteryData)
        {
            mDataBlock = pBatteryData;
            mName = pName.Trim();
            mLongName = pName;
            mHasSerialNumber = true;

            mLUT = new Int32[xBatteryTableSize];

            Int32 offset = 3;
            offset++;
            offset += 4;

            Byte[] value;

            //Path 1
            //Get the initial capacity.
            value = new Byte[4];
            Array.Copy(DataBlock, offset, value, 0, value.Length);
            mInitialCapacity = clByteConversion.ConvertSwappedBytesToULong(value);
            offset += 4;

            offset += 4;            //Skip last used date

            //Skip power consumption = 4
            offset += 4;

            for (Int32 pos = 0; pos < xBatteryTableSize; pos++)
            {
                value = new Byte[2];
                Array.Copy(DataBlock, offset, value, 0, 2);

                // The entry is built from both bytes of the 2-byte field, low byte first like the
                // capacity above.
                mLUT[pos] = clByteConversion.BytesToUshort(value[1], value[0]);

                offset += 2;
            }

            return true;
        }


        /// <summary>
        /// Update the serial number of the battery
        /// </summary>
        /// <param name="pSerialNumber">The number to be added.</param>
        public override bool UpdateSerialNumber(UInt64 pSerialNumber)
        {
            return UpdateSerialNumber_p(pSerialNumber);
        }

        public override void SetPercentageUsed(Int32 pPercentageUsed)
        {
            if ((pPercentageUsed < 0) || (pPercentageUsed > 100))
                return;
            SetPercentageUsed_p(pPercentageUsed);
        }

        /// <summary>
        /// Updates the battery serial number of the battery's byte array
        /// </summary>
        /// <param name="pSerialNumber">The value to be added.</param>
        private bool UpdateSerialNumber_p(UInt64 pSerialNumber)
        {
            try
            {
                Int32 offset = 0;
                offset++;
                offset++;
                offset++;
                offset++;

                offset += 4;
                offset += 4;
                offset += 4;
                offset += 4;

                // The LUT starts at offset 20 and each entry is 2 bytes.
                offset += xBatteryTableSize * 2; //Skip LUT * 2 (ushort)

                offset += 4;

                ////Update the serial number
                Byte[] value = clByteConversion.UlongToBytes(pSerialNumber, true);
                // The serial is written 4 bytes after the end of the LUT, at 24 +
                // xBatteryTableSize × 2.
                Array.Copy(value, 0, mDataBlock, offset, value.Length);
            }
            catch (Exception)
            {
                return false;
            }
        
            return true;
        }

        private void SetPercentageUsed_p(Int32 pPercentageUsed)
        {
            Int32 offset = 0;

            //Path 1 & 2
            try
            {
                offset++;
                offset++;
                offset++;
                offset++;

                ////LUT Path 1 Used
                int offsetPath1Used = offset;
                offset += 4;

                ////Get the first capacity.
                byte[] value = new Byte[4];
                Array.Copy(DataBlock, offset, value, 0, value.Length);
                // Path 1 capacity is at offset 8 and path 2 capacity is at offset 12. LUT-used for
                // path 1 is at 4 and for path 2 at 16.
                Int64 initialCapacity1 = clByteConversion.ConvertSwappedBytesToLong(value);
                offset += 4;

                ////Get the second capacity.
                value = new Byte[4];
                Array.Copy(DataBlock, offset, value, 0, value.Length);
                Int64 initialCapacity2 = clByteConversion.ConvertSwappedBytesToLong(value);
                offset += 4;

                ////LUT Path 2 Used
                int offsetPath2Used = offset;

                //Calculate new LUT (Percentage Used)
                Int64 lutUsed1 = initialCapacity1 * (100L - pPercentageUsed) / 100L;
                Int64 lutUsed2 = initialCapacity2 * (100L - pPercentageUsed) / 100L;

                //Write LUT_USED in both Path Number to keep battery consistent
                value = clByteConversion.LongToBytes(lutUsed1, false);
                Array.Copy(value, 0, mDataBlock, offsetPath1Used, value.Length);
                value = clByteConversion.LongToBytes(lutUsed2, false);
                Array.Copy(value, 0, mDataBlock, offsetPath2Used, value.Length);

                offset += 4;

                offset += xBatteryTableSize * 2; //Skip LUT * 2 (ushort)

                // A timestamp is written 4 bytes past the LUT. This is the same offset where
                // UpdateSerialNumber puts the serial.
                value = clByteConversion.LongToBytes((Int64)clDate.GetSecondsFromDateTime(DateTime.Now), false);
                Array.Copy(value, 0, mDataBlock, offset, value.Length);
            }
            catch (Exception)
            {
            }
        }
    }
}

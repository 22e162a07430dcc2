#region Usings
using System;
using TordaVik.Utils;
#endregion

namespace TordaVik.BatteryDataFileReader.Batteries
{
    /// <summary>
    /// Battery layout version 4 has a 13-byte seed and a second summary copy after the LUT. It has
    /// no block checksums.
    /// </summary>
    internal class clBatteryV4 : clAbstractBattery
    {
        internal clBatteryV4()
        {
            mVersion = 4;
        }

        internal override bool SetData(string pName, byte[] pBatteryData)
        {
            mDataBlock = pBatteryData;
            mName = pName.Trim();
            mLongName = pName;
            mHasSerialNumber = true;

            mLUT = new Int32[xBatteryTableSize];


            Int32 offset = 3;
            offset += 13;   //Skip Seed

            Byte[] buf;

            //Path 1

            offset += 4;        //Skip active date

            //Get the initial capacity.            
            buf = new Byte[4];
            Array.Copy(DataBlock, offset, buf, 0, buf.Length);
            // Capacity is read at offset 20, after 3 prefix bytes, the 13-byte seed and a 4-byte
            // date.
            mInitialCapacity = clByteConversion.ConvertSwappedBytesToULong(buf);
            offset += 4;

            offset += 4;        //Skip last used date

            //Skip power consumption = 4
            offset += 4;


            for (Int32 pos = 0; pos < xBatteryTableSize; pos++)
            {
                buf = new Byte[4];

                Array.Copy(DataBlock, offset, buf, 0, buf.Length);

                mLUT[pos] = clByteConversion.BytesToInteger(buf, true);

                offset += 4;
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

                ////Skip seed            
                offset += 13;

                offset += 4;
                offset += 4;
                offset += 4;
                offset += 4;

                // Skips 32 header bytes, so the date is written right after the LUT.
                offset += xBatteryTableSize * 4; //Skip LUT

                ////Update usage date (Last used date 4 bytes)
                DateTime dt = DateTime.Now;
                Byte[] value = clByteConversion.UlongToBytes(clDate.GetSecondsFromDateTime(dt), true);
                Array.Copy(value, 0, mDataBlock, offset, value.Length);
                offset += 4;

                ////Update serial number
                value = clByteConversion.UlongToBytes(pSerialNumber, true);
                // The serial follows the first usage date. Both use the timestamp dt.
                Array.Copy(value, 0, mDataBlock, offset, value.Length);
                offset += 4;

                offset += 3;
                offset += 13;

                offset += 4;
                offset += 4;
                offset += 4;
                offset += 4;

                ////Update usage date 2nd time ( Last Used Date 4 bytes )in summary of battery
                value = clByteConversion.UlongToBytes(clDate.GetSecondsFromDateTime(dt), true);
                // The second date is written 3 + 13 + 16 bytes after the serial, in the summary
                // copy.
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
            Int32 offsetPath1Used = 0;
            Int32 offsetPath2Used = 0;
            Int32 offsetUsageDate1 = 0;
            Int32 offsetUsageDate2 = 0;

            //Path 1 & 2            
            try
            {
                offset++;
                offset++;
                offset++;

                //Skip seed            
                offset += 13;

                //LUT used Path 1
                offsetPath1Used = offset;
                offset += 4;

                //Get the initial capacity.
                Byte[] value = new Byte[4];
                Array.Copy(mDataBlock, offset, value, 0, value.Length);
                // Capacity here is read at offset 20, the same place SetData reads it. Offset 24
                // is read as the path 2 total.
                UInt64 initialCapacity = clByteConversion.ConvertSwappedBytesToULong(value);
                offset += 4;

                Array.Copy(mDataBlock, offset, value, 0, value.Length);
                UInt64 sum1 = clByteConversion.ConvertSwappedBytesToULong(value);
                offset += 4;

                //Get the LUT Used path 2
                offsetPath2Used = offset;
                offset += 4;

                //Skip LUT
                offset += xBatteryTableSize * 4;

                offset += 4;
                offset += 4;
                offset += 3;
                offset += 13;

                ////////LUT used Path 1 - second copy
                offsetUsageDate1 = offset;
                offset += 4;

                offset += 4;
                offset += 4;
                ////////LUT used Path 2 - second copy
                offsetUsageDate2 = offset;

                //Calculate new LUT (Percentage Used)
                UInt64 lutUsed = (UInt64)(initialCapacity * ((100 - pPercentageUsed) / 100.0));
                UInt64 lutUsed2 = (UInt64)(sum1 * ((100 - pPercentageUsed) / 100.0));

                //Get bytes of lut_used
                Byte[] lut_used = clByteConversion.UlongToBytes(lutUsed, true);

                //Write LUT_USED in both copies to keep battery consistent
                Array.Copy(lut_used, 0, mDataBlock, offsetPath1Used, lut_used.Length);
                // Path 1's value also goes into the summary copy, at the slot named
                // offsetUsageDate1.
                Array.Copy(lut_used, 0, mDataBlock, offsetUsageDate1, lut_used.Length);

                lut_used = clByteConversion.UlongToBytes(lutUsed2, true);
                Array.Copy(lut_used, 0, mDataBlock, offsetPath2Used, lut_used.Length);
                // Path 2's value is written to its own field and also into the summary copy.
                Array.Copy(lut_used, 0, mDataBlock, offsetUsageDate2, lut_used.Length);
            }
            catch (Exception)
            {
            }
        }    
    }
}

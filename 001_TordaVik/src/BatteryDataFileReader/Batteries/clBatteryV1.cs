#region Usings
using System;
using TordaVik.Utils;
#endregion

namespace TordaVik.BatteryDataFileReader.Batteries
{
    /// <summary>
    /// Battery layout version 1 has no serial number and no lookup table. Only the percentage used
    /// can be changed.
    /// </summary>
    internal class clBatteryV1 : clAbstractBattery
    {
        internal clBatteryV1()
        {
            mVersion = 1;
        }

        internal override bool SetData(string pName, byte[] pBatteryData)
        {
            mDataBlock = pBatteryData;
            mName = pName.Trim();
            mLongName = pName;
            mHasSerialNumber = false;

            // An empty LUT, not null, so callers can loop over it safely.
            mLUT = new Int32[0];
            
            return true;
        }


        /// <summary>
        /// Update the serial number of the battery
        /// </summary>
        /// <param name="pSerialNumber">The number to be added.</param>
        public override bool UpdateSerialNumber(UInt64 pSerialNumber)
        {
            // This layout has no serial field, so the call always fails.
            return false;
        }

        public override void SetPercentageUsed(Int32 pPercentageUsed)
        {
            if ((pPercentageUsed < 0) || (pPercentageUsed > 100))
                return;
            SetPercentageUsed_p(pPercentageUsed);
        }

        private void SetPercentageUsed_p(Int32 pPercentageUsed)
        {
            Int32 offset = 0;
    
            try
            {
                offset++;
                offset++;
                offset++;

                offset += 3;
                offset += 2;

                //Get the initial capacity.
                ////Convert to Int3
                Int64 initialCapacity = 0;                               
                Int3 buf;                                
                
                buf.data = new Byte[3];
                buf.data[0] = mDataBlock[offset];
                buf.data[1] = mDataBlock[offset+1];
                buf.data[2] = mDataBlock[offset+2];

                // Capacity is a 3-byte value at offset 8, decoded with the swap flag set to false.
                initialCapacity = clByteConversion.Int3ToLongInt(buf, false);

                //Calculate new LUT (Percentage Used)
                //Take minimum battery capacity...
                Int64 minCapacity = initialCapacity;

                // Integer maths that rounds down. For example, capacity 1000 at 33% gives 1000 ×
                // 67 / 100 = 670.
                Int64 lutUsed = minCapacity * (100 - pPercentageUsed) / 100;

                //Get bytes of lut_used
                Byte[] lut_used = clByteConversion.LongintToInt3(lutUsed).data;

                //Write LUT_USED at the start of the data block
                Array.Copy(lut_used, 0, mDataBlock, 0, lut_used.Length);
            }
            catch (Exception)
            {
            }
        }
    }
}

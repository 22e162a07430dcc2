#region Usings
using System;
using TordaVik.Utils;
#endregion

namespace TordaVik.BatteryDataFileReader.Batteries
{
    /// <summary>
    /// Battery layout version 5: one data block holding two copies of the battery record, each
    /// starting with a 3-byte prefix and a 13-byte seed.
    /// </summary>
    internal class clBatteryV5 : clAbstractBattery
    {

        internal clBatteryV5()
        {
            mVersion = 5;
        }

        /// <summary>
        /// Keeps a reference to pBatteryData rather than a copy, so later updates edit the caller's
        /// array. A block shorter than header plus LUT makes Array.Copy throw here, because this
        /// method has no try/catch.
        /// </summary>
        internal override bool SetData(string pName, byte[] pBatteryData)
        {
            mDataBlock = pBatteryData;
            mName = pName.Trim();
            mLongName = pName;
            mHasSerialNumber = true;

            mLUT = new Int32[xBatteryTableSize6G];

            Byte[] value;
            // The first 3 bytes of the block come before the seed, so the fields of path 1 start
            // at offset 3.
            Int32 index = 3;

            ////Skip the Seed
            index += 13;

            value = new Byte[4];
            ////Path 1
            ////The initial capacity
            Array.Copy(DataBlock, index, value, 0, value.Length);
            // The capacity is read at offset 16, which is 3 prefix bytes plus 13 seed bytes.
            mInitialCapacity = clByteConversion.ConvertSwappedBytesToULong(value);
            index += 4;

            ////skip last used date
            index += 4;

            ////Skip serial number
            index += 4;

            ////Skip 3 bytes - empty
            index += 3;

            ////Skip block checksum
            index++;

            ////Skip LUT used
            index += 4;

            //Unknown 4 bytes
            index += 4;

            //Unknown 2 bytes
            index += 2;

            //Unknown 1 byte
            index++;

            //Battery name
            index += 20;

            //Block checksum
            index += 1;

            ////LUT        
            for (Int32 pos = 0; pos < xBatteryTableSize6G; pos++)
            {
                value = new Byte[4];

                Array.Copy(DataBlock, index, value, 0, value.Length);

                // Each entry is 4 bytes. It starts at offset 64, just after the first copy's
                // 64-byte header.
                mLUT[pos] = clByteConversion.BytesToInteger(value, true);

                index += value.Length;
            }

            return true;
        }

        /// <summary> Update the serial number of the battery
        /// </summary>
        /// <param name="pSerialNumber">The number to be added</param>
        public override bool UpdateSerialNumber(UInt64 pSerialNumber)
        {
            // Rewrites the usage date and serial number in both copies. It returns false if the
            // block is too short for either write.
            return UpdateSerialNumber_p(pSerialNumber);
        }

        public override void SetPercentageUsed(Int32 pPercentageUsed)
        {
            // Values outside 0..100 are ignored without any message, so the block is left as it
            // was.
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

                ////Skip initial capacity
                offset += 4;

                ////Update usage date
                DateTime dt = DateTime.Now;
                // Both copies get the same timestamp dt, so the two dates always match.
                Byte[] value = clByteConversion.UlongToBytes(clDate.GetSecondsFromDateTime(dt), true);
                Array.Copy(value, 0, mDataBlock, offset, value.Length);

                ////Update serial number
                offset += 4;
                value = clByteConversion.UlongToBytes(pSerialNumber, true);
                Array.Copy(value, 0, mDataBlock, offset, value.Length);

                ////Update checksum
                offset += 4;
                // Skips the 3 empty bytes, which puts offset at 31, the checksum byte of the first
                // 32-byte block.
                offset += 3;
                Byte[] block = new Byte[32];
                // The checksum covers bytes 0..31, and that range includes the checksum byte
                // itself as it was before this write.
                Array.Copy(mDataBlock, 0, block, 0, 32);
                // The value is calculated once and stored in both copies. This assumes the second
                // copy's first block matches the first copy byte for byte.
                Byte checksum = CalcBatteryBlockChecksum(block);
                mDataBlock[offset] = checksum;
                offset++;

                ////Skip LUT used
                offset += 4;
                //Unknown 4 bytes
                offset += 4;
                //Unknown 2 bytes
                offset += 2;
                //Unknown 1 byte
                offset++;
                //Battery name
                offset += 20;
                //Block checksum
                offset += 1;

                offset += xBatteryTableSize6G * 4; //Skip LUT
                // Skips the second copy's 3-byte prefix, so the second record starts at 64 + LUT
                // size × 4.
                offset += 3;

                ////Second copy
                ////Skip seed            
                offset += 13;

                ////Skip initial capacity
                offset += 4;

                ////Update usage date
                value = clByteConversion.UlongToBytes(clDate.GetSecondsFromDateTime(dt), true);
                Array.Copy(value, 0, mDataBlock, offset, value.Length);

                ////Update serial number
                offset += 4;
                value = clByteConversion.UlongToBytes(pSerialNumber, true);
                Array.Copy(value, 0, mDataBlock, offset, value.Length);

                ////Update checksum
                offset += 4;
                offset += 3;
                // Reuses the checksum from the first copy and does not calculate it again from the
                // second copy's bytes.
                mDataBlock[offset] = checksum;
            }
            catch(Exception)
            {
                return false;
            }
        
            return true;
        }

        /// <summary>
        /// LUT-used is taken as initial capacity × (100 − percent) / 100 and written to both paths.
        /// Any exception is swallowed, so a short block can be left half updated.
        /// </summary>
        private void SetPercentageUsed_p(Int32 pPercentageUsed)
        {
            Int32 offset = 0;

            //Offset in data block where LUT used is written twice (identical)
            Int32 offsetPath1 = 0;
            Int32 offsetPath2 = 0;

            Byte checksum = 0;

            Int32 offsetChecksum1ToUpdate = 0;
            Int32 offsetChecksum2ToUpdate = 0;

            //Path 1 & 2            
            try
            {
                offset++;
                offset++;
                offset++;

                //Skip seed            
                offset += 13;

                //Get the initial capacity.
                Byte[] value = new Byte[4];
                Array.Copy(mDataBlock, offset, value, 0, value.Length);
                UInt64 initialCapacity = clByteConversion.ConvertSwappedBytesToULong(value);
                offset += 4;

                //Skip usage date
                offset += 4;

                //Skip serial number
                offset += 4;

                //Checksum 1
                offset += 3;
                offset++;

                //LUT used Path 1
                offsetPath1 = offset;
                offset += 4;

                //Skip unknown
                offset += 4;

                //Skip unknown
                offset += 2;

                //Skip unknown
                offset++;

                //Skip name
                offset += 20;

                //Checksum 2
                offsetChecksum1ToUpdate = offset;
                offset++;

                //Skip LUT
                offset += xBatteryTableSize6G * 4;

                // Skips the second copy's 3-byte prefix, matching the layout SetData reads.
                offset += 3; 

                //Skip seed            
                offset += 13;

                //Skip initial capacity
                offset += 4;

                //Skip usage date
                offset += 4;

                //Skip serial number
                offset += 4;

                //Checksum
                offset += 3;
                offset++;

                //LUT used Path 2
                offsetPath2 = offset;
                offset += 4;

                //Skip unknown
                offset += 4;

                //Skip unknown
                offset += 2;

                //Skip unknown
                offset++;

                //Skip name
                offset += 20;

                //Checksum
                offsetChecksum2ToUpdate = offset;

                //Calculate new LUT (Percentage Used)
                //Take minimum battery capacity...
                UInt64 minCapacity = initialCapacity;

                // The maths is done in double and then truncated. For example, capacity 1000 at
                // 25% gives 1000 × 0.75 = 750.
                UInt64 lutUsed = (UInt64)(minCapacity * ((100 - pPercentageUsed) / 100.0));

                //Get bytes of lut_used
                Byte[] lut_used = clByteConversion.UlongToBytes(lutUsed, true);

                ////Write LUT_USED in both Path Number to keep battery consistent
                Array.Copy(lut_used, 0, mDataBlock, offsetPath1, lut_used.Length);
                // Both paths get the same value, which is worked out only from path 1's capacity.
                Array.Copy(lut_used, 0, mDataBlock, offsetPath2, lut_used.Length);

                //Update Checksums - Saved in different battery copies (same LUT needed)
                Byte[] dataBlock = new Byte[32];
                // The checksum covers bytes 32..63, the block that holds the field at
                // offsetChecksum1ToUpdate (offset 63).
                Array.Copy(mDataBlock, 32, dataBlock, 0, 32);
                checksum = CalcBatteryBlockChecksum(dataBlock);

                mDataBlock[offsetChecksum1ToUpdate] = checksum;
                // The second copy gets the checksum worked out from the first copy's block.
                mDataBlock[offsetChecksum2ToUpdate] = checksum;
            }
            catch (Exception)
            {
            }
        }    
    }
}

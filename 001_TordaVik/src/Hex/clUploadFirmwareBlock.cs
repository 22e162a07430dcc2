using System;

namespace TordaVik.Hex
{
    /// <summary>
    /// One fixed-size memory window of firmware, padded with 0xFF, that is packed into a
    /// checksummed upload frame.
    /// </summary>
    public class clUploadFirmwareBlock
    {
        private byte[] mDataBlock;
        private uint mBaseAddress;
        private DATA_TYPE mBlockType;

        /// <summary>
        /// Allocates the memory needed by the datablock. \n
        /// This block will be filled through SetData() method.
        /// </summary>
        /// <param name="pBaseAddress">The base address of block</param>
        /// <param name="pBlockSize">Block size must be a power of 2</param>
        public clUploadFirmwareBlock(uint pBaseAddress, int pBlockSize)
        {
            mBaseAddress = pBaseAddress;
            mDataBlock = new byte[pBlockSize];
            InitializeBlock(ref mDataBlock);
        }

        /// <summary>
        /// Checks if the given address lies below the end of the block.
        /// </summary>
        /// <param name="pAddressToTest">The address to test</param>
        /// <returns></returns>
        public bool IsAddressContainedInBlock(uint pAddressToTest)
        {
            // Only the upper bound is tested; an address below the base also counts as contained.
            return pAddressToTest < (mBaseAddress + mDataBlock.Length);
        }

        /// <summary>
        /// Returns the concatenated elements that are used to program a logger:
        /// size + block index + blockdata + block type + checksum.
        /// </summary>
        /// <returns></returns>
        public byte[] GetUploadData()
        {
            // Two size bytes, one block index byte, the data, one type byte and one checksum byte:
            // 256 data bytes give a 261-byte frame.
            byte[] AdtaUpload = new byte[mDataBlock.Length + 2 + 1 + 1 + 1];
            // Size is big-endian and covers the whole frame, including itself and the checksum.
            AdtaUpload[0] = (byte)((AdtaUpload.Length & 0xFF00) >> 8);
            AdtaUpload[1] = (byte)(AdtaUpload.Length & 0x00FF);
            // The index is the base divided by the block size and kept as one byte, so it wraps
            // past 255 blocks.
            AdtaUpload[2] = (byte)(mBaseAddress / mDataBlock.Length);
            Array.Copy(mDataBlock, 0, AdtaUpload, 3, mDataBlock.Length);
            AdtaUpload[AdtaUpload.Length - 2] = (byte)mBlockType;
            // The checksum slot is cleared first so the sum covers every other byte of the frame.
            AdtaUpload[AdtaUpload.Length - 1] = 0;
            AdtaUpload[AdtaUpload.Length - 1] = ComputeChekcsum(AdtaUpload);

            return AdtaUpload;
        }

        /// <summary>
        /// Gets the datas of the block.
        /// </summary>
        /// <returns></returns>
        public byte[] GetDataBlock()
        {
            return mDataBlock;
        }

        /// <summary>
        /// Record data that runs past the end of the block is cut, and the overflow is handed back
        /// to start the next block; other types only set the block type.
        /// </summary>
        public bool SetData(byte[] pDataToSet, uint pAddress, DATA_TYPE pDataType, out byte[] pRemainingData)
        {
            pRemainingData = new byte[0];

            if (pDataToSet.Length > 0 && pDataType == DATA_TYPE.DATA_TYPE_RECORD)
            {
                // The address must be at or above the base, since the unsigned subtraction would
                // otherwise wrap to a huge offset.
                if ((pAddress - mBaseAddress) + pDataToSet.Length > mDataBlock.Length)
                {
                    // Copy big part and store data for next block
                    long lSizeBigPart = mDataBlock.Length - (pAddress - mBaseAddress);
                    Array.Copy(pDataToSet, 0, mDataBlock, (pAddress - mBaseAddress), lSizeBigPart);
                    pRemainingData = new byte[pDataToSet.Length - lSizeBigPart];
                    Array.Copy(pDataToSet, lSizeBigPart, pRemainingData, 0, pDataToSet.Length - lSizeBigPart);
                }
                else
                {
                    Array.Copy(pDataToSet, 0, mDataBlock, (pAddress - mBaseAddress), pDataToSet.Length);
                }
            }

            mBlockType = pDataType;

            return true;
        }

        /// <summary>
        /// Plain 8-bit sum of all bytes, wrapping at 256.
        /// </summary>
        private byte ComputeChekcsum(byte[] pArray)
        {
            byte DsumValue = 0;

            for (int i = 0; i < pArray.Length; i++)
            {
                DsumValue += pArray[i];
            }

            return DsumValue;
        }

        private void InitializeBlock(ref byte[] pArrayToInitialize)
        {
            for (int i = 0; i < pArrayToInitialize.Length; i++)
            {
                pArrayToInitialize[i] = 0xFF;
            }
        }
    }
}

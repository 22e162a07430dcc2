/*
 * Wraps one frame's bytes and builds the packet that carries it to a logger: a length byte, a
 * checksum byte, a fixed 0x51 byte, then the frame data. ToString renders that packet as uppercase
 * hex for ExportValuesToUpload. Instances come either from clS67Reader with the frame's type, or
 * from a text string with type NONE.
 */
using System;
using System.Text;

namespace TordaVik.Hex
{
    public class clUploadOMAPBlock
    {
        private byte[] _data;
        private S67_DATA_TYPE _blockType;

        public clUploadOMAPBlock(byte[] pData, S67_DATA_TYPE pDataType)
        {
            // Keeps a reference to the caller's array, so later changes to that array show up in
            // the packet.
            _data = pData;
            _blockType = pDataType;
        }

        public clUploadOMAPBlock(string pData)
        {
            // Encoding.ASCII turns characters outside ASCII into '?'.
            _data = Encoding.ASCII.GetBytes(pData);
            _blockType = S67_DATA_TYPE.S67_DATA_TYPE_NONE;
        }

        /// <summary>
        /// Returns the concatenated elements that are used to program a logger:\n
        /// size + checksum + command + blockdata.
        /// </summary>
        /// <returns></returns>
        public byte[] GetUploadData()
        {
            byte[] dtUploadData = new byte[0]; 
            byte dtUploadDataLength = 0x03;
            // The length is one byte, so records longer than 252 bytes are capped at 0xFF and the copy below
            // takes only what fits.
            dtUploadDataLength = (byte)Math.Min(0xFF, dtUploadDataLength + _data.Length);

            dtUploadData = new byte[dtUploadDataLength];
            dtUploadData[0] = dtUploadDataLength;
            // Index 1 is left for the checksum, which is filled in last.
            dtUploadData[2] = 0x51;

            Array.Copy(_data, 0, dtUploadData, 3, dtUploadData.Length - 3);

            // The checksum slot is zeroed before summing so the sum covers only the other bytes.
            // For data {0x01, 0x02} the packet is 05 00 51 01 02, whose sum 0x59 goes into index
            // 1.
            dtUploadData[1] = 0;
            dtUploadData[1] = ComputeChekcsum(dtUploadData);

            return dtUploadData;
        }

        public override string ToString()
        {
            string szBlock = string.Empty;
            byte[] dtBlock = GetUploadData();

            for(int i = 0; i < dtBlock.Length; i++)
            {
                // Two uppercase hex digits per byte, so 0x05 becomes "05" and the text is twice
                // the packet length.
                szBlock += dtBlock[i].ToString("X2");
            }

            return szBlock;
        }
        
        private byte ComputeChekcsum(byte[] pArray)
        {
            byte DsumValue = 0;

            for (int i = 0; i < pArray.Length; i++)
            {
                // Byte addition wraps modulo 256 in the default unchecked context, so the result
                // is the low byte of the total.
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

/*
 * Reads a binary file made of frames, wraps each frame in a clUploadOMAPBlock, and can write those
 * blocks out as hex text. ComputeFile loads the whole file and walks it: each frame must begin
 * with byte 0x53, its second byte picks the frame type through GetDataType, and GetFrameSize gives
 * the frame's total length, fixed for start and end frames and taken from the third byte for
 * middle frames. A wrong lead byte, unknown type or zero size stops the walk with false, and
 * blocks already added stay in the output list. ExportValuesToUpload writes each block's upload
 * packet as hex digits.
 */
using System;
using System.IO;

namespace TordaVik.Hex
{
    public class clS67Reader
    {
        public clS67Reader()
        {
        }

        public bool ComputeFile(string pFileFullPath, out System.Collections.ArrayList pComputedBlocks)
        {
            pComputedBlocks = new System.Collections.ArrayList();

            bool bSuccess = true;

            System.IO.FileStream oFileStream = null;
            System.IO.BinaryReader oReader = null;
            byte[] oData = null;

            try
            {
                oFileStream = new System.IO.FileStream(pFileFullPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                oReader = new System.IO.BinaryReader(oFileStream);
                // The whole file is held in memory; the int cast limits it to files under 2 GB.
                oData = oReader.ReadBytes((int)oReader.BaseStream.Length);
                oReader.Close();
                oFileStream.Close();

                int uIndexDataStart = 0;

                for (int i = 0; i < oData.Length; )
                {
                    // The cursor must land on 0x53 at every frame start, so one wrong size
                    // desynchronises the rest of the file and fails here.
                    if (oData[i] != 0x53)
                        return false;

                    // Reads the lead, type and size bytes; with fewer than three bytes left the
                    // copy throws and ComputeFile returns false.
                    byte[] adtaDataTypeAndFrameSize = ExtractArrayOfBytes(oData, i, 3);

                    S67_DATA_TYPE eFrameType = GetDataType(adtaDataTypeAndFrameSize);
                    if (eFrameType == S67_DATA_TYPE.S67_DATA_TYPE_NONE)
                        return false;

                    int uSizeFrame = GetFrameSize(eFrameType, adtaDataTypeAndFrameSize);
                    if (uSizeFrame == 0)
                        return false;

                    // The frame includes its lead, type and size bytes; a frame running past the
                    // end of the file throws and gives false.
                    byte[] adtaData = ExtractArrayOfBytes(oData, i, uSizeFrame);

                    clUploadOMAPBlock lDataToSend = new clUploadOMAPBlock(adtaData, eFrameType);

                    pComputedBlocks.Add(lDataToSend);

                    uIndexDataStart = i;
                    // The cursor moves by the frame size, so a size of zero would loop forever;
                    // the zero-size check above keeps that value from reaching here.
                    i += uSizeFrame;
                }
            }
            catch (Exception exc)
            {
                bSuccess = false;
            }

            return bSuccess;
        }

        /// <summary>
        /// FileMode.Create replaces any existing file. Blocks are written one after another with no
        /// separator, and an element that is not a clUploadOMAPBlock throws a cast exception,
        /// reported as false.
        /// </summary>
        public bool ExportValuesToUpload(string pFileFullPath, System.Collections.ArrayList pComputedBlocks)
        {
            bool bSuccess = true;

            try
            {
                System.IO.FileStream oFileStream = new System.IO.FileStream(pFileFullPath, System.IO.FileMode.Create);
                System.IO.StreamWriter oWriter = new System.IO.StreamWriter(oFileStream);

                foreach (clUploadOMAPBlock oBlock in pComputedBlocks)
                {
                    oWriter.Write(oBlock.ToString());
                }

                oWriter.Close();
                oFileStream.Close();
            }
            catch (Exception exc)
            {
                bSuccess = false;
            }

            return bSuccess;
        }

        private byte GetFrameSize(S67_DATA_TYPE pDataType, byte[] pData)
        {
            byte uFrameSize;

            switch (pDataType)
            {
                case S67_DATA_TYPE.S67_DATA_TYPE_START_FILE:
                    uFrameSize = 0x12;
                    break;
                case S67_DATA_TYPE.S67_DATA_TYPE_MID_FILE:
                    // Middle frames are the third byte plus 5, so 0x20 gives 37 bytes. The sum
                    // wraps in a byte: 0xFB gives 0, which ComputeFile rejects.
                    uFrameSize = (byte)(pData[2] + 0x05);
                    break;
                case S67_DATA_TYPE.S67_DATA_TYPE_END_FILE:
                    uFrameSize = 0x10;
                    break;
                case S67_DATA_TYPE.S67_DATA_TYPE_NONE:
                default:
                    uFrameSize = 0x00;
                    break;
            }

            return uFrameSize;
        }

        private S67_DATA_TYPE GetDataType(byte[] pData)
        {
            // Only the second byte is examined; the caller has already checked the lead byte.
            if (pData[1] == 0x30)
                return S67_DATA_TYPE.S67_DATA_TYPE_START_FILE;

            if (pData[1] == 0x36)
                return S67_DATA_TYPE.S67_DATA_TYPE_MID_FILE;

            if (pData[1] == 0x37)
                return S67_DATA_TYPE.S67_DATA_TYPE_END_FILE;

            return S67_DATA_TYPE.S67_DATA_TYPE_NONE;
        }

        private byte[] ExtractArrayOfBytes(byte[] pInputArray, int pStartIndex, int pLength)
        {
            byte[] adtaExtracted = new byte[pLength];
            Array.Copy(pInputArray, pStartIndex, adtaExtracted, 0, pLength);
            return adtaExtracted;
        }
    }
}

/*
 * Loads hand-built Intel HEX and S67 files into clUploadModel and reads its private block list by
 * reflection to count the blocks. Each test also checks that a malformed file leaves the model
 * with no data.
 */
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;
using MetroToolBox;
using MetroToolBox.UploaderApplication;
using Xunit;

namespace Tests.MetroToolBox
{
    public class UploaderTests
    {
        /// <summary>
        /// Builds one Intel HEX record: a colon, the data length, a four-digit address, the type
        /// and the data in hex, then a checksum. The checksum is the low byte of the negated sum of
        /// all the record's bytes. For example, HexLine(0, 1) has a sum of 1 and gives
        /// ":00000001FF".
        /// </summary>
        internal static string HexLine(ushort pAddress, byte pType, params byte[] pData)
        {
            StringBuilder lLine = new StringBuilder(":" + pData.Length.ToString("X2") + pAddress.ToString("X4") + pType.ToString("X2"));
            int lSum = pData.Length + (pAddress >> 8) + (pAddress & 0xFF) + pType;
            foreach (byte lByte in pData) { lLine.Append(lByte.ToString("X2")); lSum += lByte; }
            // Casting the negative sum to byte keeps its low 8 bits, which is the two's complement
            // checksum.
            return lLine.Append(((byte)(-lSum)).ToString("X2")).ToString();
        }

        private static int BlockCount(clUploadModel pModel)
        {
            // mDataBlocks is a private ArrayList, so a renamed field makes GetField return null.
            return ((ArrayList)typeof(clUploadModel).GetField("mDataBlocks", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pModel)).Count;
        }

        [Fact]
        public void LoadsAnIntelHexFileInBlocks()
        {
            string lPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".hex");
            // The file holds four data bytes at 0x0000 and one byte at 0xF000 holding PRESET.MUM,
            // which the model takes as its tool ID, followed by an end record of type 1. That
            // makes two blocks.
            File.WriteAllLines(lPath, new[] { HexLine(0x0000, 0, 1, 2, 3, 4), HexLine(0xF000, 0, (byte)PRESET.MUM), HexLine(0, 1) });
            clUploadModel lModel = new clUploadModel(0);
            lModel.LoadFile(lPath);
            Assert.Equal(MODEL_STATE.MODEL_STATE_DATA_LOADED, lModel.GetModelState());
            Assert.Equal(2, BlockCount(lModel));
            Assert.Equal((byte)PRESET.MUM, (byte)typeof(clUploadModel).GetField("mToolID", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lModel));

            // Declaring 5 data bytes where only 4 follow makes the record's length and checksum
            // wrong. The refused load leaves the model with no data, even after the earlier good
            // load.
            File.WriteAllLines(lPath, new[] { HexLine(0x0000, 0, 1, 2, 3, 4).Replace(":04", ":05") });
            lModel.LoadFile(lPath);
            Assert.Equal(MODEL_STATE.MODEL_STATE_NO_DATA, lModel.GetModelState());
            File.Delete(lPath);
        }

        [Fact]
        public void LoadsAnS67FileInFrames()
        {
            string lPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".S67");
            // The 43-byte file holds an "S0" record at 0, an "S6" record at 0x12 with 4 in its
            // length byte, and an "S7" record at 0x1B. All other bytes are zero.
            byte[] lFile = new byte[0x12 + 9 + 0x10];
            lFile[0] = (byte)'S'; lFile[1] = (byte)'0';
            lFile[0x12] = (byte)'S'; lFile[0x13] = (byte)'6'; lFile[0x14] = 4;
            lFile[0x12 + 9] = (byte)'S'; lFile[0x12 + 10] = (byte)'7';
            File.WriteAllBytes(lPath, lFile);
            clUploadModel lModel = new clUploadModel(0);
            lModel.LoadFile(lPath);
            Assert.Equal(MODEL_STATE.MODEL_STATE_DATA_LOADED, lModel.GetModelState());
            Assert.Equal(3, BlockCount(lModel));

            // A record whose length byte makes a frame of no size is refused instead of read forever.
            lFile[0x14] = 0xFB;
            File.WriteAllBytes(lPath, lFile);
            // Wait returns false if the load is still running after 5 s, so a load that never ends
            // fails the test instead of hanging it.
            Assert.True(System.Threading.Tasks.Task.Run(() => lModel.LoadFile(lPath)).Wait(5000));
            Assert.Equal(MODEL_STATE.MODEL_STATE_NO_DATA, lModel.GetModelState());
            File.Delete(lPath);
        }
    }
}

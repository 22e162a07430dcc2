using System;
using System.Collections;
using System.IO;
using System.Linq;
using TordaVik.Hex;
using Xunit;

namespace Tests.TordaVik
{
    /// <summary>
    /// A sensor calibration file written in Intel HEX by clHexWriter and read back through
    /// clIntelHexReader, and the checksums of its records and of its data.
    /// </summary>
    public class HexWriterTests
    {
        private static byte[] Bytes(string pHex)
        {
            return Enumerable.Range(0, pHex.Length / 2).Select(i => Convert.ToByte(pHex.Substring(2 * i, 2), 16)).ToArray();
        }

        private static string Write(clHexWriter.sHexFile pFile)
        {
            string lPath = Path.GetTempFileName();
            using (StreamWriter lWriter = new StreamWriter(lPath))
                Assert.True(new clHexWriter().Write_IHexRecord(pFile, lWriter));
            return lPath;
        }

        /// <summary>
        /// Checks every record of pPath (its length field, its checksum, the end record) and reads
        /// it back; returns the data from address 0.
        /// </summary>
        private static byte[] ReadBack(string pPath, out byte pToolID)
        {
            string[] lLines = File.ReadAllLines(pPath);
            Assert.Equal(":00000001FF", lLines.Last());
            foreach (byte[] lRecord in lLines.Select(l => Bytes(l.Substring(1))))
            {
                Assert.Equal(lRecord.Length - 5, lRecord[0]);
                Assert.Equal(0, lRecord.Sum(b => b) % 256);
            }
            ArrayList lBlocks;
            Assert.True(new clIntelHexReader(0, 512).ComputeFile(pPath, out lBlocks, out pToolID));
            File.Delete(pPath);
            return ((clUploadFirmwareBlock)Assert.Single(lBlocks)).GetDataBlock();
        }

        /// <summary>
        /// The data comes back with one byte more, which brings the data's byte sum to zero.
        /// </summary>
        private static void AssertDataAndChecksum(byte[] pExpected, byte[] pRead)
        {
            Assert.Equal(pExpected, pRead.Take(pExpected.Length));
            Assert.Equal(0, (pExpected.Sum(b => b) + pRead[pExpected.Length]) % 256);
            Assert.All(pRead.Skip(pExpected.Length + 1), b => Assert.Equal(0xFF, b));
        }

        [Fact]
        public void WritesASensorCalibrationFileThatReadsBack()
        {
            clHexWriter.sHexFile lFile = new clHexWriter.sHexFile();
            lFile.sFileType = "0A";
            lFile.sFileVersion = "01";
            lFile.sSerialNumber = "000004D2";
            lFile.sRootPartNumber = "00012345";
            lFile.sCalibrationDate = "20210304";
            lFile.sMinPressure = "00000000";
            lFile.sMaxPressure = "42C80000";
            lFile.sMinTemperature = "C2200000";
            lFile.sMaxTemperature = "43160000";
            lFile.sOutput1CalType = "01";
            lFile.sOutput1PrescaleType = "00";
            lFile.sOutput1FitOrderX1 = "04";
            lFile.sOutput1FitOrderX2 = "04";
            lFile.sOutput1ScaleFactorStandard = "3F800000";
            lFile.sOutput1ScaleFactorAlternate = "3F000000";
            lFile.sOutput1OffsetAlternate = "00000000";
            lFile.sOutput1Coeff = Enumerable.Range(0, clHexWriter.SIZE_TAB_COEFF_1).Select(i => i.ToString("X8")).ToArray();
            lFile.sOutput2CalType = "02";
            lFile.sOutput2PrescaleType = "01";
            lFile.sOutput2FitOrderX1 = "03";
            lFile.sOutput2FitOrderX2 = "03";
            lFile.sOutput2ScaleFactorStandard = "40000000";
            lFile.sOutput2ScaleFactorAlternate = "3E800000";
            lFile.sOutput2OffsetAlternate = "3F800000";
            lFile.sOutput2Coeff = Enumerable.Range(0, clHexWriter.SIZE_TAB_COEFF_2).Select(i => (0x1000 + i).ToString("X8")).ToArray();
            lFile.sEOF = string.Empty;

            byte lToolID;
            byte[] lRead = ReadBack(Write(lFile), out lToolID);

            string lExpected = "0A01000004D2000123452021030400000000" + "42C80000C220000043160000" + "010004043F8000003F00000000000000"
                + string.Concat(lFile.sOutput1Coeff) + "02010303400000003E8000003F800000" + string.Concat(lFile.sOutput2Coeff);
            AssertDataAndChecksum(Bytes(lExpected), lRead);
            Assert.Equal(0x0A, lToolID);
        }

        /// <summary>
        /// Data that ends one byte short of a full record gets its checksum byte in that record;
        /// data filling whole records gets a last record holding the checksum byte alone.
        /// </summary>
        [Theory]
        [InlineData(15)]
        [InlineData(16)]
        public void TheDataChecksumEndsTheLastRecord(int pLength)
        {
            string lData = string.Concat(Enumerable.Range(1, pLength).Select(i => (i * 7).ToString("X2")));
            clHexWriter.sHexFile lFile = new clHexWriter.sHexFile { sFileType = lData, sOutput1Coeff = new string[25], sOutput2Coeff = new string[24] };

            string lPath = Write(lFile);
            Assert.Equal(pLength / 16 + 2, File.ReadAllLines(lPath).Length);
            byte lToolID;
            AssertDataAndChecksum(Bytes(lData), ReadBack(lPath, out lToolID));
        }

        [Fact]
        public void TheReaderRefusesARecordWithAWrongChecksum()
        {
            clHexWriter.sHexFile lFile = new clHexWriter.sHexFile { sFileType = "0102030405", sOutput1Coeff = new string[25], sOutput2Coeff = new string[24] };
            string lPath = Write(lFile);
            string[] lLines = File.ReadAllLines(lPath);
            lLines[0] = lLines[0].Substring(0, 9) + "FF" + lLines[0].Substring(11);
            File.WriteAllLines(lPath, lLines);

            ArrayList lBlocks;
            byte lToolID;
            Assert.False(new clIntelHexReader(0, 512).ComputeFile(lPath, out lBlocks, out lToolID));
            File.Delete(lPath);
        }
    }
}

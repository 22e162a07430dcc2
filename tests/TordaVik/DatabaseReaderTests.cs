using System;
using System.IO;
using System.Reflection;
using System.Text;
using TordaVik.DatabaseReader;
using TordaVik.DatabaseReader.Calibration;
using TordaVik.DatabaseReader.PlcLog;
using TordaVik.DatabaseReader.Well;
using TordaVik.Utils;
using Xunit;

namespace Tests.TordaVik
{
    /// <summary>
    /// The measurement program's database files read through clDatabaseFactory, from files
    /// written here byte by byte in the layout the readers define: file header, database version
    /// and record count, the records (each after a block trailer when the kind has a signature),
    /// end trailer.
    /// </summary>
    public class DatabaseReaderTests
    {
        /// <summary>
        /// A text field: 16-bit length, then one byte a character, padded with zeros.
        /// </summary>
        private static void Chars(BinaryWriter pW, string pText, int pLength)
        {
            byte[] lBytes = new byte[pLength];
            Encoding.ASCII.GetBytes(pText, 0, pText.Length, lBytes, 0);
            pW.Write((ushort)pLength);
            pW.Write(lBytes);
        }

        private static string Text(char[] pChars)
        {
            return clMisc.ArrayOfCharToString(pChars);
        }

        /// <summary>
        /// The file header: each field from the header version (the data stamp: the data version)
        /// that brought it.
        /// </summary>
        private static void Header(BinaryWriter pW, ushort pVersion)
        {
            pW.Write(pVersion);
            if (pVersion >= 600) pW.Write((ushort)518);
            pW.Write((ushort)0x4442);
            if (pVersion >= 600) Chars(pW, "DATA", 32);
            if (pVersion >= 603) { pW.Write(6u); pW.Write(3u); Chars(pW, "PRODUCT", 32); }
            if (pVersion >= 604) { pW.Write(1234); pW.Write((short)5); pW.Write((short)6); }
            if (pVersion >= 606) { pW.Write((ushort)4); for (uint i = 0; i < 4; i++) pW.Write(i); }
        }

        /// <summary>
        /// A block trailer: signature, block length, identifier.
        /// </summary>
        private static void Trailer(BinaryWriter pW, string pIdentifier)
        {
            pW.Write((ushort)12315);
            pW.Write(0);
            Chars(pW, pIdentifier, 32);
        }

        /// <summary>
        /// The database record header: id, version, flag, record number, update stamp.
        /// </summary>
        private static void DbRecord(BinaryWriter pW)
        {
            pW.Write(1803241990u);
            pW.Write((ushort)1);
            pW.Write((byte)0);
            pW.Write((short)1);
            pW.Write(0u);
        }

        /// <summary>
        /// Writes a database file (its records after a block trailer each when pSignature is set)
        /// and reads it into pDatabase.
        /// </summary>
        private static void WriteAndRead<K>(clDatabase<K> pDatabase, ushort pHeaderVersion, string pSignature, Action<BinaryWriter> pRecord) where K : IdBRecord, new()
        {
            string lPath = Path.GetTempFileName();
            using (BinaryWriter lW = new BinaryWriter(File.Create(lPath)))
            {
                Header(lW, pHeaderVersion);
                lW.Write((ushort)1);
                lW.Write((short)1);
                if (pSignature != null) Trailer(lW, pSignature);
                pRecord(lW);
                Trailer(lW, "EndOfFile");
            }
            using (BinaryReader lR = new BinaryReader(File.OpenRead(lPath)))
                Assert.True(pDatabase.Read(lR));
            File.Delete(lPath);
        }

        private static Action<BinaryWriter> WellRecord(ushort pVersion)
        {
            return pW =>
            {
                pW.Write(0x65C10B9Du);
                pW.Write(pVersion);
                if (pVersion >= 583) DbRecord(pW);
                Chars(pW, "W-12", 10);
                pW.Write(30.5f);
                pW.Write(1.5f);
                if (pVersion < 570) { pW.Write(2000f); pW.Write(2100f); }
                Chars(pW, "North", 30);
                Chars(pW, "Brent", 30);
                // Completions (collection version 1: a current index ends it), then deviations.
                pW.Write((ushort)1); pW.Write((ushort)1);
                pW.Write(0x3ED7292Cu); pW.Write((ushort)0); Chars(pW, "SSSV", 10); pW.Write(500f);
                pW.Write((short)0);
                pW.Write((ushort)0); pW.Write((ushort)1);
                pW.Write(0x22341DC0u); pW.Write((ushort)0); pW.Write(1000f); pW.Write(950f);
                Chars(pW, "Notes", 256);
                pW.Write(12f);
                if (pVersion >= 570)
                {
                    pW.Write((ushort)0); pW.Write((ushort)1);
                    pW.Write(85487231u); pW.Write((ushort)0); pW.Write((short)teTubingType.eCasing);
                    for (int i = 1; i <= 5; i++) pW.Write(i * 10f);
                    pW.Write((ushort)0); pW.Write((ushort)1);
                    pW.Write(0x5355758Fu); pW.Write((ushort)0); pW.Write(2000f); pW.Write(2100f);
                }
                if (pVersion >= 583) Chars(pW, "WELL-ID", 20);
                if (pVersion >= 584) pW.Write((byte)1);
            };
        }

        [Fact]
        public void ReadsACalibrationDatabase()
        {
            clDatabase<clCalDbRecord> lDatabase = clDatabaseFactory.GetInstance().GetCalibrationDatabase();
            WriteAndRead(lDatabase, 606, null, pW =>
            {
                pW.Write(0x52970E05u);
                pW.Write((ushort)583);
                DbRecord(pW);
                pW.Write((ushort)61);
                pW.Write(4242);
                pW.Write((ushort)30000);
                // One coefficient matrix (version 583: it ends with K1 and K2).
                pW.Write((ushort)0); pW.Write((ushort)1);
                pW.Write(0x5B8222EBu); pW.Write((ushort)583); pW.Write((ushort)0);
                for (int i = 0; i < 25; i++) pW.Write(i * 0.5);
                pW.Write(2.0); pW.Write(100); pW.Write(3.0);
                for (int i = 0; i < 5; i++) pW.Write(i);
                pW.Write((sbyte)4); pW.Write((sbyte)3); pW.Write((byte)0);
                Chars(pW, "Pressure", 256);
                pW.Write(1.5); pW.Write(2.5);
                Chars(pW, "Calibrated", 256);
                // One maximum error record.
                pW.Write((ushort)0); pW.Write((ushort)1);
                pW.Write(0x6CBE5297u); pW.Write(0.25); pW.Write(100.0); pW.Write(99.75);
            });

            clCalDbRecord lRecord = Assert.Single(lDatabase._records);
            Assert.Equal(4242, lRecord._serialNumber);
            Assert.Equal(61, lRecord._toolType);
            Assert.Equal(30000, lRecord._calibrationDate);
            Assert.Equal("Calibrated", Text(lRecord._comment));
            Assert.Equal(3.5, lRecord._coeffs._records[0].afCo[1][2]);
            Assert.Equal("Pressure", lRecord._coeffs._records[0].zsName);
            Assert.Equal(2.5, lRecord._coeffs._records[0].fK2);
            Assert.Single(lRecord._errorRecord._records);
        }

        /// <summary>
        /// Before version 570 a record holds its one perforation in place of the later perforation
        /// list; from 583 it has the record header and an identifier, from 584 the injector flag.
        /// </summary>
        [Theory]
        [InlineData(560)]
        [InlineData(584)]
        public void ReadsAWellDatabase(int pVersion)
        {
            clDatabase<clwellDbRecord> lDatabase = clDatabaseFactory.GetInstance().GetWellDatabase();
            WriteAndRead(lDatabase, 606, "WELL0", WellRecord((ushort)pVersion));

            clwellDbRecord lRecord = Assert.Single(lDatabase._records);
            Assert.Equal(new[] { "W-12", "North", "Brent", "Notes" }, new[] { Text(lRecord._name), Text(lRecord._field), Text(lRecord._reservoir), Text(lRecord._notes) });
            Assert.Equal(new[] { 30.5f, 1.5f, 12f }, new[] { lRecord._derrickFloor, lRecord._topBottomFlange, lRecord._datum });
            Assert.Equal(pVersion >= 583 ? "WELL-ID" : string.Empty, Text(lRecord._identifier));
            Assert.Equal(pVersion >= 584, lRecord._injector);
            clobjectCollection<clPerforationRecord> lPerforations = (clobjectCollection<clPerforationRecord>)typeof(clwellDbRecord)
                .GetField("_perforation", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lRecord);
            Assert.Equal(new[] { 2000f, 2100f }, new[] { lPerforations._records[0]._fTop, lPerforations._records[0]._fBottom });
        }

        [Fact]
        public void ReadsAPlcLogDatabase()
        {
            clDatabase<clPlcLogDbRecord> lDatabase = clDatabaseFactory.GetInstance().GetPlcLogDatabase();
            DateTime lCycle = new DateTime(2021, 3, 4, 10, 0, 0);
            WriteAndRead(lDatabase, 606, "PlcLog0", pW =>
            {
                pW.Write(0x700BB8A0u);
                pW.Write((ushort)4);
                DbRecord(pW);
                pW.Write(17);
                pW.Write((uint)(lCycle - new DateTime(1939, 12, 31)).TotalSeconds);
                Chars(pW, "Cycle 134", 256); Chars(pW, "AC-2", 256); Chars(pW, "Bob", 256); Chars(pW, "run17.plc", 256);
                // Version 4: the four analysis statuses (right, left, lay flat, ventilator).
                pW.Write((ushort)0); pW.Write((ushort)4);
                for (short i = 0; i < 4; i++)
                {
                    pW.Write(0x097D4A41u); pW.Write((ushort)0); pW.Write(i); pW.Write((short)1); pW.Write((short)(i % 2));
                    Chars(pW, "Status" + i, 256);
                }
                Chars(pW, "Notes", 256);
                pW.Write((short)1);
                pW.Write((byte)'N');
                pW.Write((short)2); pW.Write(0u); Chars(pW, "Ann", 256);
            });

            clPlcLogDbRecord lRecord = Assert.Single(lDatabase._records);
            Assert.Equal(17, lRecord._lCycleNumber);
            Assert.Equal(lCycle, lRecord._dtCycleDatetime);
            Assert.Equal(new[] { "Cycle 134", "AC-2", "Bob", "run17.plc", "Notes", "Ann" }, new[] { Text(lRecord._zsCycle), Text(lRecord._zsAutoclave),
                Text(lRecord._zsOperator), Text(lRecord._zsFilename), Text(lRecord._zsNotes), Text(lRecord._zsUpdatedByOperator) });
            Assert.Equal(4, lRecord._clAnalysisStatus._records.Count);
            Assert.Equal("Status3", Text(lRecord._clAnalysisStatus._records[3]._zsName));
            Assert.Equal(1, lRecord._clAnalysisStatus._records[3]._nNormStatus);
            Assert.Equal(1, lRecord._nAcceptationStatus);
        }

        /// <summary>
        /// An older file header lacks the later fields; the records after it are found all the same.
        /// </summary>
        [Theory]
        [InlineData(500)]
        [InlineData(603)]
        public void TheFileHeaderHoldsTheFieldsOfItsVersion(int pHeaderVersion)
        {
            clDatabase<clwellDbRecord> lDatabase = clDatabaseFactory.GetInstance().GetWellDatabase();
            WriteAndRead(lDatabase, (ushort)pHeaderVersion, "WELL0", WellRecord(584));
            Assert.Equal("WELL-ID", Text(Assert.Single(lDatabase._records)._identifier));
        }
    }
}

/*
 * Runs the gauge driver clAnyTool against a GaugeStandIn started as tool 56 for each test.
 * WriteRecordedJob can first seed the gauge's store files with a recorded job. The driver connects
 * over TCP on the port the gauge reports, or over its serial line when no --tcp option is given.
 * Images are laid out in 32-byte blocks and built or parsed with the library's own structure code,
 * so the tests compare what the driver reads with what was written, and the reverse. The last test
 * answers from an in-test TCP listener with scripted bytes to check how clSerialCommunication
 * checks and retries answers.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Tests.MetroToolBox;
using TordaVik.GaugeCommunication;
using TordaVik.GaugeStructure;
using TordaVik.Utils;
using Xunit;

namespace Tests.TordaVik
{
    /// <summary>
    /// The gauge driver clAnyTool against the stand-in gauge (a CGM5, tool 56) over TCP and over
    /// a serial line, and the frame and answer checks of the TCP link.
    /// </summary>
    public class AnyToolTests
    {
        /// <summary>
        /// A whole second with no fraction, so it comes back equal after conversion to gauge
        /// seconds and back.
        /// </summary>
        private static readonly DateTime JOB_START = new DateTime(2024, 5, 1, 8, 0, 0);

        private static clAnyTool Connect(GaugeStandIn pGauge)
        {
            // The gauge reports its port as a string.
            return new clAnyTool(0, "127.0.0.1", int.Parse(pGauge.Port), Path.GetTempPath());
        }

        /// <summary>
        /// Puts a recorded job in the stand-in's memory, built with the library's own structures
        /// at the blocks its spec gives: one job of three 3-byte points (system block 0, first
        /// marker at block 102), storage type 3 and serial number 1234 in an environment marked
        /// unwritten (block 56, no checksum), and the points in the data memory.
        /// </summary>
        private static void WriteRecordedJob(GaugeStandIn pGauge)
        {
            // 250 blocks of 32 bytes, zero wherever nothing is written; blocks are reached by
            // seeking to block × 32, e.g. 56 × 32 = 1792 for the environment.
            byte[] lImage = new byte[250 * 32];
            BinaryWriter lWriter = new BinaryWriter(new MemoryStream(lImage));
            clSyst lSyst = clStructureFactory.GetInstance().GetToolSyst(56);
            // Nine bytes of data, three 3-byte points.
            lSyst.DataPointer = 9;
            lSyst.MesureCompte = 3;
            lSyst.CptrJob = 1;
            lSyst.Write(lWriter);
            // Parsing a zeroed 46-block buffer yields the environment type for tool 56, whose
            // fields are then set.
            clEnv lEnv = clDataParser.GetInstance().ParseToolEnv(new byte[46 * 32], 56);
            lEnv.uStorageType = 3;
            lEnv.lSerialNumber = 1234;
            lEnv.wSignature = 0xFFFF;
            lWriter.Seek(56 * 32, SeekOrigin.Begin);
            lEnv.Write(lWriter);
            clMarkTable lMarks = clStructureFactory.GetInstance().GetMarkTable(56);
            lMarks.mMarkers[0].MarkType = 1;
            lMarks.mMarkers[0].CptrRecordedMeasure = 3;
            // Stored as gauge seconds; the read back is expected to be JOB_START again.
            lMarks.mMarkers[0].StartTime = (uint)clDate.GetSecondsFromDateTime(JOB_START);
            lWriter.Seek(102 * 32, SeekOrigin.Begin);
            lMarks.Write(lWriter);
            File.WriteAllBytes(Path.Combine(pGauge.Store, "eeprom.bin"), lImage);
            // Little-endian points, top bit the sensor: sensor 0 count 100, sensor 1 count 200,
            // sensor 0 count 300.
            File.WriteAllBytes(Path.Combine(pGauge.Store, "data.bin"), new byte[] { 100, 0, 0, 200, 0, 0x80, 0x2C, 1, 0 });
        }

        [Fact]
        public void ReadStructuresGivesTheJobOfTheSystemBlockAndMarkTable()
        {
            using (GaugeStandIn lGauge = new GaugeStandIn("--tool-id 56 --tcp 0"))
            {
                WriteRecordedJob(lGauge);
                clAnyTool lTool = Connect(lGauge);
                // ReadStructures has to succeed before GetJob or GetToolData give anything.
                Assert.True(lTool.ReadStructures());
                clJobs lJobs = lTool.GetJob();
                // The system block values written in WriteRecordedJob come back unchanged.
                Assert.Equal(new object[] { 9u, 3u, (byte)1 }, new object[] { lJobs.DataPointer, lJobs.MesureCompte, lJobs.NbJobs });
                Assert.Equal(new object[] { (byte)1, 3u, JOB_START },
                    new object[] { lJobs.MarkerJobs[0].MarkType, lJobs.MarkerJobs[0].CptrRecordedMeasure, lJobs.MarkerJobs[0].StartTime });
            }
        }

        [Fact]
        public void DataPointsAreReadUpToTheDataPointer()
        {
            using (GaugeStandIn lGauge = new GaugeStandIn("--tool-id 56 --tcp 0"))
            {
                WriteRecordedJob(lGauge);
                clAnyTool lTool = Connect(lGauge);
                Assert.True(lTool.ReadStructures());
                // Points are read up to the data pointer of 9 bytes, so three of them.
                Assert.Equal(new[] { "0:100", "1:200", "0:300" }, lTool.GetToolData().Select(p => p.SensorNumber + ":" + p.Count));
            }
        }

        [Fact]
        public void ProgrammingWrittenWithParametersAndEnvironmentIsReadBack()
        {
            string lSettings = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(lSettings);
            // The section is keyed by tool id 56, with 40 entries each for AcquisitionArray and
            // StandbyArray.
            File.WriteAllText(Path.Combine(lSettings, "Settings.ini"), "[56]\nName=CGM5\nuStorageType=3\nwDefaultWarmup=30\nuToolSubType=2\nwMemoryCapacity=512\n" +
                "clSensorEnv[0].eSensorType=SS_COUNT_PRESSURE\nclSensorEnv[0].bOffOn=True\n" +
                string.Concat(Enumerable.Range(0, 40).Select(i => "AcquisitionArray[" + i + "]=1.5\nStandbyArray[" + i + "]=0.25\n")));
            using (GaugeStandIn lGauge = new GaugeStandIn("--tool-id 56 --tcp 0"))
            {
                clAnyTool lTool = Connect(lGauge);
                Assert.True(lTool.ReadStructures());
                // The serial number read back below, 1234, matches the string passed here.
                Assert.True(lTool.ResetParametersFromFile(lSettings, "1234"));
                Assert.True(lTool.SetProgramming(new clProg { ProgrammingMode = eProgramMode.PG_CONVENTIONAL, RatioP = 4, RatioT = 2, SamplingRate = 10, ProgrammingDateTime = JOB_START }));
                Assert.True(lTool.WriteEnv());
                Assert.True(lTool.WriteParam());

                // The environment read back passes its checksum; one byte changed fails it.
                Assert.True(Connect(lGauge).ReadEnv());
                // The environment sits at block 56 (46 blocks), the parameters at block 1 (53
                // blocks).
                byte[] lImage = lGauge.Stored("eeprom.bin");
                clEnv lEnv = clDataParser.GetInstance().ParseToolEnv(lImage.Skip(56 * 32).Take(46 * 32).ToArray(), 56);
                clParam lParam = clDataParser.GetInstance().ParseToolParam(lImage.Skip(32).Take(53 * 32).ToArray(), 56);
                Assert.Equal(new object[] { 1234, (byte)3 }, new object[] { lEnv.lSerialNumber, lEnv.uStorageType });
                // The sub-type and memory capacity are stored as their two copies.
                Assert.Equal(new object[] { (byte)2, (ushort)512, (byte)2, (ushort)512 }, new[] { "uToolSubTypeCopy1", "wMemoryCapacityCopy1", "uToolSubTypeCopy2", "wMemoryCapacityCopy2" }
                    .Select(n => typeof(clCGM5Env).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lEnv)).ToArray());
                // wT_Ana is expected to match wDefaultWarmup=30 from the settings file.
                Assert.Equal(new object[] { (byte)4, (byte)2, (int)clDate.GetSecondsFromDateTime(JOB_START), (ushort)30, (byte)0x8A },
                    new object[] { lParam.uRatioP, lParam.uRatioT, lParam.lProgrammingDatetime, lParam.wT_Ana, lParam.auChannel[0] });
                // One byte inside the stored environment is changed, with everything else kept.
                lImage[56 * 32 + 10]++;
                File.WriteAllBytes(Path.Combine(lGauge.Store, "eeprom.bin"), lImage);
                Assert.False(Connect(lGauge).ReadEnv());
            }
            // Not reached when an assertion above fails.
            Directory.Delete(lSettings, true);
        }

        [Fact]
        public void StatisticsCutShortAreRefused()
        {
            // 64 bytes parse into statistics and 62 give null.
            Assert.NotNull(clDataParser.GetInstance().ParseToolStat(new byte[64], 56));
            Assert.Null(clDataParser.GetInstance().ParseToolStat(new byte[62], 56));
        }

        [Fact]
        public void StartedGaugeBeepsAndStopsOnRequest()
        {
            using (GaugeStandIn lGauge = new GaugeStandIn("--tool-id 56 --tcp 0"))
            {
                WriteRecordedJob(lGauge);
                clAnyTool lTool = Connect(lGauge);
                ArrayList lBeeps;
                byte[] lStatus;
                Assert.True(lTool.StartTool(out lBeeps, false, 1));
                // A single beep line, holding the serial number 1234 that WriteRecordedJob put in
                // the environment.
                Assert.Contains("\t1234\t", (string)Assert.Single(lBeeps));
                Assert.True(lTool.GetStatus(out lStatus));
                // Status is 1 while started and 0 after StopTool.
                Assert.Equal(new byte[] { 1 }, lStatus);
                Assert.True(lTool.StopTool());
                Assert.True(lTool.GetStatus(out lStatus));
                Assert.Equal(new byte[] { 0 }, lStatus);
            }
        }

        [Fact]
        public void RealTimeValuesCarryTheClockSetAtStart()
        {
            // The options are pressure, temperature, raw pressure and raw temperature; 1193046 is
            // 0x123456 and 4660 is 0x1234, as asserted below.
            using (GaugeStandIn lGauge = new GaugeStandIn("--tool-id 56 --tcp 0 --real-time 250.5,80.25,1193046,4660"))
            {
                clAnyTool lTool = Connect(lGauge);
                ArrayList lBeeps;
                ulong lTime, lRawPressure, lRawTemperature;
                double lPressure, lTemperature;
                Assert.True(lTool.StartTool(out lBeeps, false, 1));
                Assert.True(lTool.SetBaudRateRealTime("115200"));
                Assert.True(lTool.GetRealTime(out lTime, out lPressure, out lTemperature, out lRawPressure, out lRawTemperature));
                // The time must lie within five seconds before now.
                Assert.InRange((long)(clDate.GetSecondsFromDateTime(DateTime.Now) - lTime), 0, 5);
                Assert.Equal(new object[] { 250.5, 80.25, 0x123456UL, 0x1234UL }, new object[] { lPressure, lTemperature, lRawPressure, lRawTemperature });
            }
        }

        [Fact]
        public void TheSerialLinkReadsTheSameGauge()
        {
            using (GaugeStandIn lGauge = new GaugeStandIn("--tool-id 56"))
            {
                WriteRecordedJob(lGauge);
                // This constructor takes the port name in place of a host and port.
                clAnyTool lTool = new clAnyTool(0, lGauge.Port, Path.GetTempPath());
                Assert.True(lTool.ReadStructures());
                Assert.Equal(3, lTool.GetToolData().Length);
            }
        }

        /// <summary>
        /// A scripted gauge on a loopback port answers each com mode command with the next
        /// answer: a bad checksum and an answer shorter than its length are retried (the last
        /// error stays the one retried), an error code ends the command.
        /// </summary>
        [Theory]
        [InlineData("03 04 00|03 03 00", true, SERIAL_ERRORS.SERIAL_ERRORS_CHECKSUM, 2)]
        [InlineData("05 05 00|03 03 00", true, SERIAL_ERRORS.SERIAL_ERRORS_TIMEOUT, 2)]
        [InlineData("03 88 85", false, SERIAL_ERRORS.SERIAL_ERRORS_PARAMETERS, 1)]
        public void TcpAnswersAreCheckedAndRetried(string pAnswers, bool pDone, SERIAL_ERRORS pError, int pCommands)
        {
            // Port 0 lets the system choose a free port, read back from LocalEndpoint.
            TcpListener lListener = new TcpListener(IPAddress.Loopback, 0);
            lListener.Start();
            int lCommands = 0;
            Thread lGauge = new Thread(delegate()
            {
                using (TcpClient lClient = lListener.AcceptTcpClient())
                {
                    NetworkStream lStream = lClient.GetStream();
                    byte[] lFrame = new byte[3];
                    foreach (string lAnswer in pAnswers.Split('|'))
                    {
                        // Read may return fewer bytes than asked, so it loops until the whole
                        // 3-byte command frame has arrived.
                        for (int lRead = 0; lRead < 3; lRead += lStream.Read(lFrame, lRead, 3 - lRead)) { }
                        lCommands++;
                        byte[] lBytes = lAnswer.Split(' ').Select(b => Convert.ToByte(b, 16)).ToArray();
                        // Each answer is written whole, from its hex text, with no checksum of its
                        // own.
                        lStream.Write(lBytes, 0, lBytes.Length);
                    }
                    // Keeps the connection open for a while after the last answer before closing
                    // it.
                    Thread.Sleep(500);
                }
            });
            lGauge.Start();
            clSerialCommunication lLink = new clSerialCommunication(0, string.Empty, Path.GetTempPath(), 2, false,
                "127.0.0.1", ((IPEndPoint)lListener.LocalEndpoint).Port, false);
            Assert.True(lLink.Open());
            // First case: "03 04 00" fails its checksum, the retry gets "03 03 00" and succeeds,
            // so 2 commands go out and the checksum error stays the last one.
            Assert.Equal(pDone, lLink.SetModeCom());
            lLink.Close(false);
            // The bound keeps a stuck script thread from hanging the test.
            lGauge.Join(5000);
            lListener.Stop();
            // Error and count are compared together, so a failure shows both.
            Assert.Equal(new object[] { pError, pCommands }, new object[] { lLink.GetLastError(), lCommands });
        }
    }
}

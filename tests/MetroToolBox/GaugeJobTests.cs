/*
 * Runs the toolbox's firmware upload, OMAP upload, smart tester reading and battery rescue against
 * a GaugeStandIn started with option strings, then checks the bytes it stored or the error codes
 * returned. Load reads a file through clUploadModel and pulls its private tool ID and blocks by
 * reflection. HexFile writes a small hex file that names a tool ID. Worker supplies the
 * BackgroundWorker that the communication classes receive. Each test opens its own GaugeStandIn in
 * a using block and passes its Port to the class under test.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using MetroToolBox;
using MetroToolBox.SmartTesterApplication;
using MetroToolBox.UploaderApplication;
using TordaVik.BatteryDataFileReader;
using Xunit;

namespace Tests.MetroToolBox
{
    /// <summary>
    /// The toolbox's gauge jobs against the stand-in gauge (stubs/bin/gauge), through the classes
    /// the windows use.
    /// </summary>
    public class GaugeJobTests
    {
        internal static BackgroundWorker Worker()
        {
            // Both progress reporting and cancellation are enabled. CancelAsync, used in the
            // battery rescue test, throws unless WorkerSupportsCancellation is true.
            return new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        }

        /// <summary>
        /// Loads a firmware file in the uploader's model (and deletes it) and returns its blocks
        /// and tool ID.
        /// </summary>
        internal static ArrayList Load(string pPath, out byte pToolID)
        {
            clUploadModel lModel = new clUploadModel(0);
            // The file is deleted right after loading, so both the hex files and the OMAP test
            // file are removed by this helper.
            lModel.LoadFile(pPath);
            File.Delete(pPath);
            // Reads the private fields mToolID and mDataBlocks by reflection, so renaming those
            // fields in clUploadModel breaks every test that loads a file.
            pToolID = (byte)typeof(clUploadModel).GetField("mToolID", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lModel);
            return (ArrayList)typeof(clUploadModel).GetField("mDataBlocks", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lModel);
        }

        internal static string HexFile(byte pToolID)
        {
            string lPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".hex");
            // Three lines built by UploaderTests.HexLine: one at address 0x0000 with four bytes,
            // one at 0xF000 carrying pToolID, and a closing line.
            File.WriteAllLines(lPath, new[] { UploaderTests.HexLine(0x0000, 0, 1, 2, 3, 4), UploaderTests.HexLine(0xF000, 0, pToolID), UploaderTests.HexLine(0, 1) });
            return lPath;
        }

        [Fact]
        public void FirmwareUploadStoresTheBlocks()
        {
            byte lToolID;
            // The file names tool 56 and the gauge reports tool 56, so the upload is expected to
            // succeed.
            ArrayList lBlocks = Load(HexFile(56), out lToolID);
            using (GaugeStandIn lGauge = new GaugeStandIn("--tool-id 56"))
            {
                clUploadCommunication lCommunication = new clUploadCommunication(0, lGauge.Port);
                Assert.Equal(ERROR_CODE.ERROR_NO_ERROR, lCommunication.SendBlocks(lBlocks, "115200", Worker(), lToolID, true));
                byte[] lSent = lBlocks.Cast<global::TordaVik.Hex.clUploadFirmwareBlock>().SelectMany(b => b.GetUploadData()).ToArray();
                // The file gives two blocks whose upload data together are 1034 bytes (2 x 517).
                // The gauge must have stored exactly those bytes, in block order.
                Assert.Equal(2 * 517, lSent.Length);
                Assert.Equal(lSent, lGauge.Stored("firmware.bin"));
            }
        }

        [Fact]
        public void FirmwareForAnotherToolIsRefused()
        {
            byte lToolID;
            ArrayList lBlocks = Load(HexFile(56), out lToolID);
            using (GaugeStandIn lGauge = new GaugeStandIn("--tool-id 57"))
            {
                clUploadCommunication lCommunication = new clUploadCommunication(0, lGauge.Port);
                // The file names tool 56 but the gauge reports 57. The upload returns
                // ERROR_INVALID_FILE and no firmware file is written.
                Assert.Equal(ERROR_CODE.ERROR_INVALID_FILE, lCommunication.SendBlocks(lBlocks, "115200", Worker(), lToolID, true));
                Assert.False(File.Exists(Path.Combine(lGauge.Store, "firmware.bin")));
            }
        }

        /// <summary>
        /// Takes 16 s: the code waits its full 15 s for the tool's "UACK".
        /// </summary>
        [Fact]
        public void OmapUploadToADadStoresTheFrames()
        {
            // The name begins with "DAD" and ends in .S67. AnOmapFileNamedForAnotherToolIsRefused
            // shows that the name is checked against the tool.
            string lPath = Path.Combine(Path.GetTempPath(), "DAD" + Path.GetRandomFileName() + ".S67");
            // 43 bytes (0x12 + 9 + 0x10): an S0 line at offset 0, an S6 line at 0x12 with bytes 4
            // and 0xAA, and an S7 line at 0x12 + 9. The other bytes stay zero.
            byte[] lFile = new byte[0x12 + 9 + 0x10];
            lFile[0] = (byte)'S'; lFile[1] = (byte)'0';
            lFile[0x12] = (byte)'S'; lFile[0x13] = (byte)'6'; lFile[0x14] = 4; lFile[0x15] = 0xAA;
            lFile[0x12 + 9] = (byte)'S'; lFile[0x12 + 10] = (byte)'7';
            File.WriteAllBytes(lPath, lFile);
            byte lToolID;
            ArrayList lBlocks = Load(lPath, out lToolID);
            using (GaugeStandIn lGauge = new GaugeStandIn("--tool-id " + (byte)PRESET.DADSMART))
            {
                clUploadCommunication lCommunication = new clUploadCommunication(0, lGauge.Port);
                Assert.Equal(ERROR_CODE.ERROR_NO_ERROR, lCommunication.SendOMAPBlocks(lBlocks, Worker(), lPath));
                // The expected store is the upload data of an "LO\r" block, followed by the upload
                // data of each block from the file.
                byte[] lSent = new global::TordaVik.Hex.clUploadOMAPBlock("LO\r").GetUploadData().Concat(
                    lBlocks.Cast<global::TordaVik.Hex.clUploadOMAPBlock>().SelectMany(b => b.GetUploadData())).ToArray();
                Assert.Equal(lSent, lGauge.Stored("omap.bin"));
            }
        }

        /// <summary>
        /// Signals only once: the first notification with a non-zero remaining capacity and a
        /// non-empty serial number sets Shown. The WaitOne(0) check ignores later notifications.
        /// </summary>
        private class BatteryObserver : IBatteryMessageObserver
        {
            internal readonly ManualResetEvent Received = new ManualResetEvent(false);
            internal clSmartTesterDataManager Manager;
            internal string Shown;
            public void NewBatteryInfo()
            {
                clBatteryInfo lInfo = Manager.BatteryInfo;
                if (lInfo.RemainingCapacity != 0 && lInfo.SerialNumber != "" && !Received.WaitOne(0))
                {
                    Shown = lInfo.BatteryName + " " + lInfo.InitialCapacity + " " + lInfo.RemainingCapacity;
                    Received.Set();
                }
            }
        }

        [Fact]
        public void SmartTesterShowsTheBattery()
        {
            // Loads the battery definitions from the test directory, so the battery name
            // "9-SAMPLE_175" can be resolved.
            clBatteryDataFileReader.GetInstance().Initialize(AppDomain.CurrentDomain.BaseDirectory);
            using (GaugeStandIn lGauge = new GaugeStandIn("--smart-tester 9-SAMPLE_175 --battery-type 5 --initial 2000 --remaining 1500 --serial 4321 --period 100"))
            {
                BatteryObserver lObserver = new BatteryObserver();
                lObserver.Manager = new clSmartTesterDataManager(lGauge.Port, 0);
                lObserver.Manager.AddObserver(lObserver);
                Assert.True(lObserver.Manager.Start());
                // Waits at most 5 seconds. CleanUp runs before the asserts, so the manager is
                // stopped even when nothing arrived.
                bool lReceived = lObserver.Received.WaitOne(5000);
                lObserver.Manager.CleanUp();
                Assert.True(lReceived);
                // Shown joins name, initial and remaining capacity: "9-SAMPLE_175" + " 2000" + "
                // 1500".
                Assert.Equal("9-SAMPLE_175 2000 1500", lObserver.Shown);
            }
        }

        [Fact]
        public void BatteryRescueStoresTheBatteryBlocks()
        {
            clBatteryDataFileReader.GetInstance().Initialize(AppDomain.CurrentDomain.BaseDirectory);
            clAbstractBattery lBattery = clBatteryDataFileReader.GetInstance().GetBattery("9-SAMPLE_175");
            // The serial number is checked at offset 24 of the stored block. SetPercentageUsed(25)
            // is expected to give the value 75000000 at offset 32.
            lBattery.UpdateSerialNumber(12345);
            lBattery.SetPercentageUsed(25);
            using (GaugeStandIn lGauge = new GaugeStandIn(""))
            {
                // This is the BatteryRescue clUploadCommunication, not the uploader's class of the
                // same name.
                global::MetroToolBox.BatteryRescue.clUploadCommunication lCommunication = new global::MetroToolBox.BatteryRescue.clUploadCommunication(0, lGauge.Port, 32);
                Assert.Equal(ERROR_CODE.ERROR_NO_ERROR, lCommunication.SendBlocks(lBattery.DataBlock, "230400", Worker()));
                byte[] lStored = lGauge.Stored("battery.bin");
                Assert.Equal(lBattery.DataBlock, lStored);
                Assert.Equal(12345u, BitConverter.ToUInt32(lStored, 24));
                Assert.Equal(75000000u, BitConverter.ToUInt32(lStored, 32));

                // Cancelled before the blocks go out: the upload says so instead of success.
                BackgroundWorker lCancelled = Worker();
                // CancelAsync only sets CancellationPending here, since the worker is never run;
                // SendBlocks is expected to check that flag.
                lCancelled.CancelAsync();
                Assert.Equal(ERROR_CODE.ERROR_CANCEL, lCommunication.SendBlocks(lBattery.DataBlock, "230400", lCancelled));
            }
        }
    }
}

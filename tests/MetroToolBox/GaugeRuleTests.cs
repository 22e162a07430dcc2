/*
 * Tests the serial rules of clSerialCommunication and the tool checks of clUploadCommunication.
 * The rules are answer error handling and retries, checksum retry, baud rate search and selection.
 * Most tests configure a GaugeStandIn through options such as --error, --rate, --max-baud,
 * --version and --tool-id, then count the commands it logged. One test plays the gauge itself on a
 * pseudo-terminal opened through libc, so that test needs a system providing those calls.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using MetroToolBox;
using MetroToolBox.UploaderApplication;
using TordaVik.GaugeCommunication;
using Xunit;

namespace Tests.MetroToolBox
{
    /// <summary>
    /// The serial rules the gauge jobs rest on: answer checksums, the gauge's error answers and
    /// retries, baud rate selection and the tool checks of the uploader.
    /// </summary>
    public class GaugeRuleTests
    {
        private static clSerialCommunication Open(string pPort, int pNbRetry)
        {
            // pNbRetry sets how many attempts a command gets. The helper asserts that Open
            // succeeds, so a port problem fails here rather than later.
            clSerialCommunication lCommunication = new clSerialCommunication(0, pPort, Path.GetTempPath(), pNbRetry, false, string.Empty, 0, true);
            Assert.True(lCommunication.Open());
            return lCommunication;
        }

        /// <summary>
        /// Commands the stand-in got with this command code and first parameter (its log lines:
        /// rate, "cmd", length, checksum, command, parameters).
        /// </summary>
        private static int Logged(GaugeStandIn pGauge, string pCommand, string pParameter)
        {
            // Splits each log line on spaces and counts those with at least six fields, where
            // field 1 is "cmd", field 4 the command and field 5 the first parameter. For example,
            // a line "r cmd n c 0C 01" counts for ("0C", "01").
            return File.ReadAllLines(Path.Combine(pGauge.Store, "commands.log")).Select(l => l.Split(' '))
                .Count(l => l.Length > 5 && l[1] == "cmd" && l[4] == pCommand && l[5] == pParameter);
        }

        [Theory]
        [InlineData(0x80, SERIAL_ERRORS.SERIAL_ERRORS_TIMEOUT, true)]
        [InlineData(0x81, SERIAL_ERRORS.SERIAL_ERRORS_OVERFLOW, false)]
        [InlineData(0x82, SERIAL_ERRORS.SERIAL_ERRORS_CHECKSUM, true)]
        [InlineData(0x83, SERIAL_ERRORS.SERIAL_ERRORS_ACCESSIBLE, false)]
        [InlineData(0x84, SERIAL_ERRORS.SERIAL_ERRORS_FUNCTION, false)]
        [InlineData(0x85, SERIAL_ERRORS.SERIAL_ERRORS_PARAMETERS, false)]
        [InlineData(0x86, SERIAL_ERRORS.SERIAL_ERRORS_REDUNDANCY, false)]
        [InlineData(0x87, SERIAL_ERRORS.SERIAL_ERRORS_DEGRADED, false)]
        public void AnErrorAnswerEndsTheCommandUnlessItIsATimeoutOrChecksum(int pCode, SERIAL_ERRORS pError, bool pRetried)
        {
            // With two attempts allowed, the timeout and checksum cases expect the second attempt
            // to succeed and two logged commands. Every other code expects a single command and
            // the matching GetLastError value.
            using (GaugeStandIn lGauge = new GaugeStandIn("--error 0C=" + pCode.ToString("X2") + ":1"))
            {
                clSerialCommunication lCommunication = Open(lGauge.Port, 2);
                // SetBatteryBlock with block 1 is sent as command 0C with first parameter 01,
                // which is what Logged counts below.
                bool lDone = lCommunication.SetBatteryBlock(1, new byte[32]);
                lCommunication.Close(false);
                Assert.Equal(pRetried, lDone);
                Assert.Equal(pRetried ? 2 : 1, Logged(lGauge, "0C", "01"));
                if (!pRetried)
                    Assert.Equal(pError, lCommunication.GetLastError());
            }
        }

        /// <summary>
        /// posix_openpt opens the master side of a pseudo-terminal, and grantpt and unlockpt make
        /// its slave usable. ptsname gives the slave path, which clSerialCommunication then opens
        /// as its port.
        /// </summary>
        [DllImport("libc")] private static extern int posix_openpt(int pFlags);
        [DllImport("libc")] private static extern int grantpt(int pFd);
        [DllImport("libc")] private static extern int unlockpt(int pFd);
        [DllImport("libc")] private static extern IntPtr ptsname(int pFd);
        [DllImport("libc")] private static extern int read(int pFd, byte[] pBuffer, int pCount);
        [DllImport("libc")] private static extern int write(int pFd, byte[] pBuffer, int pCount);
        [DllImport("libc")] private static extern int close(int pFd);

        [Fact]
        public void AnAnswerWithABadChecksumIsRetried()
        {
            // A bare pseudo-terminal plays the gauge: the first answer to the com mode command
            // has a wrong checksum (04 for 03), the second is right.
            int lMaster = posix_openpt(2 | 0x100);
            Assert.True(grantpt(lMaster) == 0 && unlockpt(lMaster) == 0);
            // Room for two copies of the three-byte command: the first send and its retry.
            byte[] lReceived = new byte[6];
            Thread lGauge = new Thread(delegate()
            {
                byte[] lByte = new byte[1];
                // Reads one byte at a time. After the third and sixth byte it writes a three-byte
                // answer, whose second byte is 4 the first time and 3 the second. The loop ends
                // early if a read fails.
                for (int i = 0; i < 6 && read(lMaster, lByte, 1) == 1; i++)
                {
                    lReceived[i] = lByte[0];
                    if (i == 2 || i == 5)
                        write(lMaster, new byte[] { 3, (byte)(i == 2 ? 4 : 3), 0 }, 3);
                }
            });
            lGauge.Start();
            clSerialCommunication lCommunication = Open(Marshal.PtrToStringAnsi(ptsname(lMaster)), 2);
            Assert.True(lCommunication.SetModeCom());
            lCommunication.Close(false);
            // The one-second timeout keeps the test from hanging if fewer than six bytes arrive.
            lGauge.Join(1000);
            close(lMaster);
            // The same three bytes arrive twice, so the bad answer made the command go out again,
            // and SetModeCom then succeeded.
            Assert.Equal(new byte[] { 3, 9, 6, 3, 9, 6 }, lReceived);
        }

        [Fact]
        public void TheGaugeIsFoundAtItsRateAndPutBackToTheDefault()
        {
            using (GaugeStandIn lGauge = new GaugeStandIn("--rate 9600"))
            {
                clSerialCommunication lCommunication = Open(lGauge.Port, 1);
                // The gauge answers only at 9600, so the first command at the opening rate fails.
                // TryBaudRates finds the gauge and leaves the link at 1200.
                Assert.False(lCommunication.SetModeCom());
                Assert.True(lCommunication.TryBaudRates());
                Assert.Equal(1200, lCommunication.GetBaudRate());
                Assert.True(lCommunication.SetModeCom());
                // 460800 is sent as code 46 (460800 / 100, then / 10 until it fits a byte).
                Assert.True(lCommunication.SelectBaudRate("460800"));
                Assert.True(lCommunication.SetModeCom());
                lCommunication.Close(false);
                // 46 is 0x2E. The rate selection must have been sent exactly once with that code.
                Assert.Equal(1, Logged(lGauge, "05", "2E"));
            }
        }

        [Fact]
        public void TheUploadRunsAtTheToolsFastestRateWhenSlowerThanAsked()
        {
            byte lToolID;
            ArrayList lBlocks = GaugeJobTests.Load(GaugeJobTests.HexFile(56), out lToolID);
            using (GaugeStandIn lGauge = new GaugeStandIn("--tool-id 56 --max-baud 19200"))
            {
                // Asked for 115200 while the gauge allows at most 19200, the upload still
                // succeeds. The log shows that 19200 was used.
                Assert.Equal(ERROR_CODE.ERROR_NO_ERROR, new clUploadCommunication(0, lGauge.Port).SendBlocks(lBlocks, "115200", GaugeJobTests.Worker(), lToolID, true));
                Assert.Contains("19200 rate", File.ReadAllLines(Path.Combine(lGauge.Store, "commands.log")));
            }
        }

        [Fact]
        public void AnXtaBelowVersion2IsNotUpdated()
        {
            byte lToolID;
            ArrayList lBlocks = GaugeJobTests.Load(GaugeJobTests.HexFile((byte)PRESET.MACXTA), out lToolID);
            // The gauge reports version V1.50, and the upload is refused with ERROR_NOT_ALLOWED.
            using (GaugeStandIn lGauge = new GaugeStandIn("--tool-id 66 --version V1.50"))
                Assert.Equal(ERROR_CODE.ERROR_NOT_ALLOWED, new clUploadCommunication(0, lGauge.Port).SendBlocks(lBlocks, "115200", GaugeJobTests.Worker(), lToolID, true));
        }

        [Fact]
        public void AnOmapFileNamedForAnotherToolIsRefused()
        {
            using (GaugeStandIn lGauge = new GaugeStandIn("--tool-id " + (byte)PRESET.DADSMART))
                Assert.Equal(ERROR_CODE.ERROR_INVALID_FILE, new clUploadCommunication(0, lGauge.Port).SendOMAPBlocks(new ArrayList(), GaugeJobTests.Worker(), "/tmp/MUM_V2.S67"));
        }
    }
}

/*
 * Exercises the ASIC test library as a caller would. Each test is picked from clTestFactory by
 * functionality and test number. Dialog tests run on an STA thread through RunSta, whose timer
 * hands the first modal window to an answer delegate, and then check the values and the bytes
 * GetCommand builds. The serial tests start the board process through clBoard, write commands on
 * the port it reports, and read the answer bytes back. Those bytes go to the link's private
 * GetAnswers by reflection, which also reaches the link's worker thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TordaVik.ASIC;
using TordaVik.ASIC.Parameters;
using Xunit;

namespace Tests.TordaVik
{
    /// <summary>
    /// The ASIC test classes as a caller uses them: the factory's tests, their parameter dialogs and
    /// commands, a run in the code's simulation mode, and the stand-in board (stubs/bin/asicboard).
    /// Under Mono the link can't talk to the board (see the README), so the tests write a
    /// command on the board's line and decode its answers with the link's own decoding.
    /// </summary>
    public class ASICTests
    {
        /// <summary>
        /// Starts stubs/bin/asicboard, and kills it on Dispose.
        /// </summary>
        private sealed class clBoard : IDisposable
        {
            /// <summary>
            /// The serial port name the board process writes into its port file, read once by the
            /// constructor.
            /// </summary>
            internal readonly string Port;
            private readonly Process mProcess;

            internal clBoard(string pArguments)
            {
                // Walks up parent by parent until a folder holding stubs/bin/asicboard is found;
                // TrimEnd('/') matters because GetDirectoryName("/x/bin/") gives "/x/bin" itself,
                // while "/x/bin" gives "/x".
                string lDir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(lDir, "stubs/bin/asicboard")))
                    lDir = Path.GetDirectoryName(lDir.TrimEnd('/'));
                // A fresh temp file name is handed to the board, which reports its port through
                // that file.
                string lPortFile = Path.Combine(Path.GetTempPath(), "asic-" + Path.GetRandomFileName());
                mProcess = Process.Start(new ProcessStartInfo(Path.Combine(lDir, "stubs/bin/asicboard"),
                    "--port-file " + lPortFile + " " + pArguments) { UseShellExecute = false, RedirectStandardOutput = true });
                // Polls at most 100 times at 20 ms, about two seconds; if the file still isn't
                // there, ReadAllText throws and the test fails.
                for (int i = 0; i < 100 && !File.Exists(lPortFile); i++)
                    Thread.Sleep(20);
                Port = File.ReadAllText(lPortFile).Trim();
                File.Delete(lPortFile);
            }

            public void Dispose()
            {
                // WaitForExit after Kill makes sure the process has ended before Dispose returns
                // and the next test starts another board.
                mProcess.Kill();
                mProcess.WaitForExit();
            }
        }

        /// <summary>
        /// Runs pTest on an STA thread; the first modal window it opens is handed to pAnswer.
        /// </summary>
        private static void RunSta(Action pTest, Action<Form> pAnswer)
        {
            // Shared by the timer tick and the test body; the body's own exception is kept only
            // when the answer hasn't already recorded one, so the first failure wins.
            Exception lError = null;
            Thread lThread = new Thread(() =>
            {
                // A Windows Forms timer ticks through this thread's message loop, which keeps
                // running inside a modal ShowDialog, so it can find the dialog while pTest is
                // blocked on it.
                System.Windows.Forms.Timer lAnswerer = new System.Windows.Forms.Timer();
                lAnswerer.Interval = 100;
                lAnswerer.Tick += delegate
                {
                    Form lDialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                    if (lDialog == null) return;
                    // Stopped before pAnswer runs, so only the first modal window is answered and
                    // later ones are left to the test.
                    lAnswerer.Stop();
                    // If the answer throws, the dialog is closed so that pTest's ShowDialog
                    // returns and the thread can end instead of hanging Join.
                    try { pAnswer(lDialog); }
                    catch (Exception lEx) { lError = lEx; lDialog.Close(); }
                };
                lAnswerer.Start();
                try { pTest(); }
                catch (Exception lEx) { lError = lError ?? lEx; }
                lAnswerer.Stop();
            });
            // Windows Forms needs a single-threaded apartment.
            lThread.SetApartmentState(ApartmentState.STA);
            lThread.Start();
            // Blocks the calling test until the UI thread ends; any recorded error is rethrown
            // there, wrapped.
            lThread.Join();
            if (lError != null) throw new Exception("UI test failed", lError);
        }

        /// <summary>
        /// Depth first, each control before its children, because dialogs nest their controls in
        /// tabs and panels.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control pControl)
        {
            foreach (Control lChild in pControl.Controls)
            {
                yield return lChild;
                foreach (Control lGrandChild in Descendants(lChild))
                    yield return lGrandChild;
            }
        }

        /// <summary>
        /// The bit boxes of a ucDisplayBitParameter that its list shows, by bit number.
        /// </summary>
        private static Dictionary<int, CheckBox> ShownBits(Control pControl)
        {
            // Keys come from the names: "chkboxBit12" gives 12. Hidden boxes are left out, and
            // int.Parse throws for any visible check box not named that way.
            return Descendants(pControl).OfType<CheckBox>().Where(c => c.Visible)
                .ToDictionary(c => int.Parse(c.Name.Substring("chkboxBit".Length)));
        }

        private static clASICTest Test(COMMAND_FUNCTIONALITY pFunctionality, byte pTestNumber)
        {
            // Single throws when the factory has no test, or more than one, with that number.
            return clTestFactory.GetInstance().GetTest(pFunctionality).Single(t => t.GetTestNumber() == pTestNumber);
        }

        [Fact]
        public void FactoryListsTheFunctionsAndBuildsTheTestsOfEach()
        {
            List<string> lNames = clTestFactory.GetInstance().GetFunctionalities();
            Assert.Equal(14, lNames.Count);
            Assert.Equal("EEPROM", lNames[0]);
            Assert.Equal("POWER", lNames[13]);
            Assert.DoesNotContain("ABORT", lNames);

            // Every enum value is walked, including those the factory gives no tests for (TIMERS,
            // asserted empty below).
            foreach (COMMAND_FUNCTIONALITY lFunctionality in Enum.GetValues(typeof(COMMAND_FUNCTIONALITY)))
            {
                foreach (clASICTest lTest in clTestFactory.GetInstance().GetTest(lFunctionality))
                {
                    Assert.Equal(lFunctionality, lTest.GetFunctionality());
                    // The counts of values and names must agree, both taken as 0 when a test has
                    // no parameter.
                    int lCount = lTest.Parameter == null ? 0 : lTest.Parameter.Values.Count;
                    Assert.Equal(lTest.Parameter == null ? 0 : lTest.Parameter.Names.Count, lCount);
                    byte[] lBytes = lTest.GetCommand().GetBytes();
                    // The first command byte is the length: 8 header bytes plus 4 per value, so
                    // two values give 16; the third byte is the functionality code.
                    Assert.Equal(8 + 4 * lCount, lBytes[0]);
                    Assert.Equal((byte)lFunctionality, lBytes[2]);
                }
            }
            clASICTest lReset = Test(COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_SPI, 5);
            Assert.Equal("SPI Memory Reset Test", lReset.Name);
            Assert.IsType<clParameterSPI_MemoryReset>(lReset.Parameter);
            Assert.Equal(new[] { "Pressure", "Temperature" }, Test(COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_CIF, 1).Result.Names);
            Assert.Empty(clTestFactory.GetInstance().GetTest(COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_TIMERS));
        }

        /// <summary>
        /// The dialog's tabs are filled as a user would (bit boxes ticked for the bit dialog, the
        /// entry of that index chosen for the combo dialog) and confirmed; the values go out after
        /// the header in the command.
        /// </summary>
        [Theory]
        [InlineData(COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_POWER, 4, new uint[] { 3, 5, 0x1101, 1 })]
        [InlineData(COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_ADC, 0, new uint[] { 3, 2, 1, 1 })]
        public void ParameterDialogGivesTheValuesTheCommandCarries(COMMAND_FUNCTIONALITY pFunctionality, byte pTestNumber, uint[] pValues)
        {
            clASICTest lTest = Test(pFunctionality, pTestNumber);
            bool lBuilt = false;
            // BuildParameters shows its dialog modally, so it blocks until the answer clicks OK;
            // its return value is kept.
            RunSta(() => lBuilt = lTest.Parameter.BuildParameters(), f =>
            {
                TabControl lTabs = Descendants(f).OfType<TabControl>().Single();
                Assert.Equal(pValues.Length, lTabs.TabPages.Count);
                for (int i = 0; i < pValues.Length; i++)
                {
                    // Selecting the tab first makes its page's controls visible, which ShownBits
                    // needs since it only counts visible boxes.
                    lTabs.SelectedIndex = i;
                    Assert.Equal(lTest.Parameter.Names[i], lTabs.TabPages[i].Text);
                    ComboBox lCombo = Descendants(lTabs.TabPages[i]).OfType<ComboBox>().SingleOrDefault();
                    if (lCombo != null)
                        lCombo.SelectedIndex = (int)pValues[i];
                    // Each shown box is ticked where that bit of the value is set: 0x1101 ticks
                    // bits 0, 8 and 12.
                    foreach (KeyValuePair<int, CheckBox> lBit in ShownBits(lTabs.TabPages[i]))
                        lBit.Value.Checked = ((pValues[i] >> lBit.Key) & 1) == 1;
                }
                f.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            Assert.True(lBuilt);
            Assert.Equal(pValues, lTest.Parameter.Values);

            // Expected for 4 values: length 24, 0, functionality, test number, then the period
            // 1000 as little-endian E8 03 00 00, then each value as four bytes from BitConverter.
            lTest.SetPeriod(1000);
            List<byte> lExpected = new List<byte> { (byte)(8 + 4 * pValues.Length), 0, (byte)pFunctionality, pTestNumber, 0xE8, 0x03, 0, 0 };
            foreach (uint lValue in pValues)
                lExpected.AddRange(BitConverter.GetBytes(lValue));
            Assert.Equal(lExpected.ToArray(), lTest.GetCommand().GetBytes());
        }

        /// <summary>
        /// Write protect is one choice of two, and Enable gives 1.
        /// </summary>
        [Fact]
        public void WriteProtectEnableGivesOne()
        {
            clASICTest lTest = Test(COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_I2C_M2, 2);
            RunSta(() => lTest.Parameter.BuildParameters(), f =>
            {
                // The combo is set by its item text, not by index.
                Descendants(f).OfType<ComboBox>().Single().SelectedItem = "Enable";
                f.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            Assert.Equal(new uint[] { 1 }, lTest.Parameter.Values);
        }

        /// <summary>
        /// The GPIO configuration dialog puts GPIO n in slot n of each value: one bit for enable
        /// and direction, two for the pin configuration.
        /// </summary>
        [Fact]
        public void GpioConfigurationPutsEachPinInItsOwnSlot()
        {
            clASICTest lTest = clTestFactory.GetInstance().GetTest(COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_GPIO).First(t => t.Parameter is clParameterGPIO_ConfigurationTest);
            RunSta(() => lTest.Parameter.BuildParameters(), f =>
            {
                DataGridView lGrid = Descendants(f).OfType<DataGridView>().Single();
                // Row n is GPIO n; cells 1, 2 and 3 are enable, direction and pin configuration.
                lGrid.Rows[0].Cells[1].Value = 1u; lGrid.Rows[0].Cells[2].Value = 1u; lGrid.Rows[0].Cells[3].Value = 2u;
                lGrid.Rows[12].Cells[1].Value = 1u; lGrid.Rows[12].Cells[3].Value = 1u;
                f.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            // Row 0 and row 12 enabled give bits 0 and 12 (0x1001); direction only on GPIO 0 gives
            // 0x1; configuration 2 at bits 0-1 and 1 at bits 24-25 (GPIO 12 × 2 bits) gives
            // 0x1000002.
            Assert.Equal(new uint[] { 0x1001, 0x1, 0x1000002 }, lTest.Parameter.Values);
        }

        [Fact]
        public void SimulatedTestRunsAndItsResultShowsBitByBit()
        {
            clASIC lASIC = new clASIC("COM1", true);
            clASICTest lTest = Test(COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_GPIO, 2);
            clAnswer lAnswer;
            // SendTest waits at most 1000 ms; in simulation it answers OK with four results.
            Assert.True(lASIC.SendTest(lTest.GetCommand(), out lAnswer, 1000));
            Assert.Equal(ANSWER_STATUS.ANSWER_STATUS_TEST_OK, lAnswer.Status);
            Assert.Equal(4, lAnswer.Results.Count);
            Assert.Equal(new[] { "GPIO State" }, lTest.Result.Names);

            uint lResult = (uint)lAnswer.Results[0];
            Dictionary<int, CheckBox> lShown = null;
            // viewResult shows the first result in a modal dialog; the shown bit boxes are
            // captured before OK closes it.
            RunSta(() => lTest.Result.viewResult(0, lResult), f =>
            {
                lShown = ShownBits(f);
                f.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            // Thirteen boxes, GPIO0 to GPIO12, each ticked exactly where its bit of the result is
            // set.
            Assert.Equal(Enumerable.Range(0, 13), lShown.Keys.OrderBy(k => k));
            Assert.Equal("GPIO12", lShown[12].Text);
            Assert.All(lShown, b => Assert.Equal(((lResult >> b.Key) & 1) == 1, b.Value.Checked));

            // Closing ends the link's worker thread, in simulation too.
            lASIC.CloseCOM();
            object lLink = typeof(clASIC).GetField("_asicCommunication", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lASIC);
            // Both fields are private, so they are read by reflection; Join returns true only if
            // the worker ended within two seconds.
            Thread lWorker = (Thread)typeof(clASICCommunication).GetField("_sendTestThead", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lLink);
            Assert.True(lWorker.Join(2000));
        }

        /// <summary>
        /// A test's command sent to the board on its line, as the link writes it; the board's
        /// answers, read off the line, decode one after the other through the link's own decoding
        /// into status and results.
        /// </summary>
        [Theory]
        [InlineData("", ANSWER_STATUS.ANSWER_STATUS_TEST_OK, "Test OK")]
        [InlineData("--status 55", ANSWER_STATUS.ANSWER_STATUS_TEST_KO, "Test KO")]
        public void BoardAnswersDecodeIntoStatusAndResults(string pBoardOptions, ANSWER_STATUS pStatus, string pStatusText)
        {
            using (clBoard lBoard = new clBoard(pBoardOptions))
            using (SerialPort lPort = new SerialPort(lBoard.Port))
            {
                // Without a timeout, Read would block forever if the board stayed silent.
                lPort.ReadTimeout = 2000;
                lPort.Open();
                clASICTest lOutput = Test(COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_GPIO, 1);
                // The assertions below expect results that are the bitwise complement of what each
                // command carries: ~0x21 for this value and ~7 for the chip ID test's period.
                lOutput.Parameter.Values = new List<uint> { 0x21 };
                clASICTest lChipID = Test(COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_CREG, 0);
                lChipID.SetPeriod(7);
                // Both commands go out in one write, so both answers come back on the line in
                // order.
                byte[] lCommands = lOutput.GetCommand().GetBytes().Concat(lChipID.GetCommand().GetBytes()).ToArray();
                lPort.Write(lCommands, 0, lCommands.Length);
                byte[] lAnswerBytes = new byte[14];
                // Read may return fewer bytes than asked, so this loops until all 14 bytes of the
                // two answers have arrived.
                for (int n = 0; n < lAnswerBytes.Length; )
                    n += lPort.Read(lAnswerBytes, n, lAnswerBytes.Length - n);

                // The link is built only to call its private GetAnswers; CleanUp releases it
                // afterwards.
                clASICCommunication lLink = new clASICCommunication(true);
                // The second argument is passed by reference, so Invoke writes its new value back
                // into this array; 14 afterwards means every byte was consumed.
                object[] lArguments = { lAnswerBytes, 0 };
                List<clAnswer> lAnswers = (List<clAnswer>)typeof(clASICCommunication).GetMethod("GetAnswers", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lLink, lArguments);
                lLink.CleanUp();
                Assert.Equal(14, (int)lArguments[1]);
                Assert.Equal(2, lAnswers.Count);
                Assert.All(lAnswers, a => Assert.Equal(pStatus, a.Status));
                Assert.Equal(pStatusText, clTools.GetInstance().ConvertAnswerStatusToString(lAnswers[0].Status));
                Assert.Equal(new object[] { ~0x21u }, lAnswers[0].Results.ToArray());
                Assert.Equal(new object[] { ~7u }, lAnswers[1].Results.ToArray());
                Assert.Equal(new[] { "ASIC Chip ID" }, lChipID.Result.Names);
            }
        }

        /// <summary>
        /// With no answer on the line the test fails and gives no answer. (Under Mono the link
        /// fails before it writes: see the README.)
        /// </summary>
        [Fact]
        public void ATestThatGetsNoAnswerFails()
        {
            // With --silent the board never answers.
            using (clBoard lBoard = new clBoard("--silent"))
            {
                clASIC lASIC = new clASIC(lBoard.Port, false);
                clAnswer lAnswer;
                // Waits 500 ms, then SendTest gives false and leaves the answer null.
                Assert.False(lASIC.SendTest(Test(COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_CREG, 0).GetCommand(), out lAnswer, 500));
                lASIC.CloseCOM();
                Assert.Null(lAnswer);
            }
        }
    }
}

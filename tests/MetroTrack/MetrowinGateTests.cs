/*
 * Tests that drive the main window's TCP gate end to end and check the Metrowin record blocks and
 * model rules behind it. The UI tests open a window on a fresh data folder, send bytes from a
 * background thread with Exchange, and pump the window's messages until WaitFor sees the model or
 * the grids change. Dialogs the gate raises are answered by handlers queued on
 * clMainWindowHarness.Answers before the message is sent. The other tests build clModel or the
 * blocks directly, without a window. Each clModel built here is released with CleanUp in a finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MetroTrack;
using MetroTrack.Config;
using MetroTrack.Controler;
using MetroTrack.Data;
using MetroTrack.Data.MetrowinBlocks;
using MetroTrack.Interfaces;
using MetroTrack.Model;
using TordaVik.GaugeStructure;
using Xunit;

namespace Tests.MetroTrack
{
    /// <summary>
    /// Messages from the measurement program to the main window's TCP gate (4000: records,
    /// 4001: settings), built with the program's own Metrowin blocks.
    /// </summary>
    public class MetrowinGateTests
    {
        /// <summary>
        /// Writes a tool block and then a job block, back to back, in the program's own Metrowin
        /// format. Only the serial number, IDR and maximum pressure vary, so two messages with the
        /// same IDR differ only in pressure.
        /// </summary>
        internal static byte[] RecordMessage(long pSN, string pIDR, int pMaxPressure)
        {
            clToolRecord lTool = new clToolRecord { SerialNumber = pSN, Type = "QMB", PressureRange = 690, TemperatureRange = 150, CalibrationDate = new DateTime(2020, 1, 1) };
            clJobRecord lJob = new clJobRecord { Idr = pIDR, StartDate = new DateTime(2024, 1, 1), StopDate = new DateTime(2024, 1, 2), MaxPressure = pMaxPressure, Etirh = 2 };
            MemoryStream lStream = new MemoryStream();
            BinaryWriter lWriter = new BinaryWriter(lStream);
            clToolRecordBlock lToolBlock = new clToolRecordBlock();
            lToolBlock.FromToolRecord(lTool);
            lToolBlock.Write(lWriter);
            clJobRecordBlock lJobBlock = new clJobRecordBlock();
            lJobBlock.FromJobRecord(lJob);
            lJobBlock.Write(lWriter);
            return lStream.ToArray();
        }

        /// <summary>
        /// Sends pData to the gate on loopback (after pDelay ms connected) and returns its reply,
        /// processing the window's messages meanwhile.
        /// </summary>
        internal static byte[] Exchange(int pPort, byte[] pData, int pDelay = 0)
        {
            // Stays null if connecting, writing or reading throws, because the catch below drops
            // the exception; a caller asserting on the reply then fails.
            byte[] lReply = null;
            // The client runs on its own thread so that this thread stays free to pump the
            // window's messages until the client finishes.
            Thread lSender = new Thread(() =>
            {
                try
                {
                    using (TcpClient lClient = new TcpClient("127.0.0.1", pPort))
                    {
                        // The delay falls after the connection and before any byte is written, so
                        // the gate has to wait for a payload that arrives late.
                        Thread.Sleep(pDelay);
                        NetworkStream lStream = lClient.GetStream();
                        lStream.Write(pData, 0, pData.Length);
                        // With no reply after 10 s, Read throws, the exception is swallowed and
                        // the reply stays null.
                        lStream.ReadTimeout = 10000;
                        byte[] lBuffer = new byte[16];
                        // A single Read of at most 16 bytes; Take trims the buffer to the count
                        // read, so a closed connection gives an empty array, not null.
                        lReply = lBuffer.Take(lStream.Read(lBuffer, 0, lBuffer.Length)).ToArray();
                    }
                }
                catch (Exception) { }
            });
            lSender.Start();
            while (lSender.IsAlive) clMainWindowHarness.Pump(50);
            return lReply;
        }

        internal static IModel Model(frmMetroTrack pWindow)
        {
            // GetField returns null if the private field is renamed, and GetValue then throws
            // NullReferenceException.
            return (IModel)typeof(frmMetroTrack).GetField("mModel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pWindow);
        }

        internal static IEnumerable<Control> All(Control pRoot)
        {
            // Depth first: each child comes before its own children, and pRoot itself is not
            // included.
            return pRoot.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// Texts of the grid cells on the gauge list tab (0) or the job list tab (1).
        /// </summary>
        private static List<string> Cells(frmMetroTrack pWindow, int pTab)
        {
            // Takes the first TabControl in that order, so it depends on the window's layout;
            // every grid on the page adds its cells, and an empty cell becomes an empty string.
            TabPage lPage = All(pWindow).OfType<TabControl>().First().TabPages[pTab];
            return All(lPage).OfType<DataGridView>().SelectMany(g => g.Rows.Cast<DataGridViewRow>())
                .SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => Convert.ToString(c.Value)).ToList();
        }

        /// <summary>
        /// Pumps until pCondition holds (the record manager takes a record a second).
        /// </summary>
        private static bool WaitFor(Func<bool> pCondition)
        {
            // At most 60 rounds of 100 ms, about 6 s; the condition is checked once more after the
            // loop, so a change made during the last pump still counts.
            for (int i = 0; i < 60 && !pCondition(); i++) clMainWindowHarness.Pump(100);
            return pCondition();
        }

        [Fact]
        public void RecordIsQueuedStoredAndShownInTheGaugeAndJobLists()
        {
            clMainWindowHarness.Run(clMainWindowHarness.NewFolder(), lWindow =>
            {
                // The payload follows the connection late: the gate still waits for it.
                Assert.Equal(new byte[] { 1 }, Exchange(4000, RecordMessage(4242, "4242_900", 1200), 800));
                // Tab 0 must list the gauge's serial number and tab 1 the job's IDR, which shows
                // that the record was both queued and stored.
                Assert.True(WaitFor(() => Cells(lWindow, 0).Contains("4242") && Cells(lWindow, 1).Contains("4242_900")));
            });
        }

        [Fact]
        public void KnownIDRIsAskedAndYesOverwritesTheJob()
        {
            clMainWindowHarness.Run(clMainWindowHarness.NewFolder(), lWindow =>
            {
                IModel lModel = Model(lWindow);
                // The first record is stored without a question because its IDR is new.
                Exchange(4000, RecordMessage(4243, "4243_900", 1200));
                Assert.True(WaitFor(() => lModel.IsIDRAlreadyPresent("4243_900")));

                string lQuestion = null;
                // Queued before the second message, so it answers the question that the repeated
                // IDR raises; the button is found by its localized text, not by its name.
                clMainWindowHarness.Answers.Enqueue(f =>
                {
                    lQuestion = f.GetType().Name;
                    All(f).OfType<Button>().First(b => b.Text == global::TordaVik.Managers.clLanguageManager.GetInstance().GetString("YES_TEXT")).PerformClick();
                });
                Assert.Equal(new byte[] { 1 }, Exchange(4000, RecordMessage(4243, "4243_900", 1500)));
                // Only the pressure differs between the two messages, so a value of 1500 proves
                // that the job was overwritten and not kept.
                Assert.True(WaitFor(() => lModel.GetJobFromIDR("4243_900").MaxPressure == 1500));
                Assert.Equal("cl4ButtonsMessageBox", lQuestion);
            });
        }

        [Fact]
        public void RecordOfAGaugeOnJobCompletesTheTemporaryJobPicked()
        {
            clMainWindowHarness.Run(clMainWindowHarness.NewFolder(), lWindow =>
            {
                IModel lModel = Model(lWindow);
                Exchange(4000, RecordMessage(4244, "4244_900", 1200));
                Assert.True(WaitFor(() => lModel.GetToolFromSN(4244) != null));
                clToolRecord lTool = lModel.GetToolFromSN(4244);
                foreach (string lOid in new[] { "OID_A", "OID_B" })
                {
                    // Each temporary job is stored and added to the gauge's AssociatedJobs, which
                    // keeps IDRs separated by '|'.
                    lModel.AddElement(new clJobRecord { Idr = "4244_Temp_" + lOid, Oid = lOid, IsTemporaryJob = true, StartDate = DateTime.Now, StopDate = DateTime.MaxValue });
                    lTool.AssociatedJobs += "|4244_Temp_" + lOid;
                }
                // The gauge is put on job so that its next record raises the job association
                // dialog.
                lTool.GaugeStatus = GAUGE_STATUS.GAUGE_STATUS_ON_JOB;
                lModel.UpdateElement(lTool);

                clMainWindowHarness.Answers.Enqueue(f =>
                {
                    Assert.IsType<dlgJobAssociation>(f);
                    // Selects the second item listed; the assertions below show that this is the
                    // OID_B job.
                    All(f).OfType<ListView>().First().Items[1].Selected = true;
                    All(f).OfType<Button>().First(b => b.DialogResult == DialogResult.OK).PerformClick();
                });
                Exchange(4000, RecordMessage(4244, "4244_901", 1200));
                Assert.True(WaitFor(() => lModel.IsIDRAlreadyPresent("4244_901")));
                Assert.Equal("OID_B", lModel.GetJobFromIDR("4244_901").Oid);
                // The picked temporary job is used up by the new record, so only the OID_A one
                // remains for the gauge.
                Assert.Equal("4244_Temp_OID_A", lModel.GetTemporaryJobs(4244).Single().Idr);
            });
        }

        [Fact]
        public void SettingsChangeAndSaveTheUnitsAddNewWellsAndAnswerTheReferenceTemperature()
        {
            clMainWindowHarness.Run(clMainWindowHarness.NewFolder(), lWindow =>
            {
                // The reference temperature and the length unit are set beforehand so the test can
                // tell that the gate replies with the former and leaves the latter alone.
                clConfig.GetInstance().EtirhReferenceTemperature = 125;
                clConfig.GetInstance().SetLengthUnits(new clUnitRecord(teMainUnit.U_DEPTH, 1, 0, "mm"));
                MemoryStream lStream = new MemoryStream();
                BinaryWriter lWriter = new BinaryWriter(lStream);
                // A settings message starts with one type byte, followed by that type's payload.
                lWriter.Write((byte)CONFIGURATION_TYPE.CONFIGURATION_TYPE_UNITS);
                clConfigBlock lUnits = new clConfigBlock { NbUnits = 2, Units = new[] {
                    new clUnitRecord(teMainUnit.U_PRESSURE, 14.5038, 0, "psia"), new clUnitRecord(teMainUnit.U_TEMPERATURE, 1.8, 32, "degF") } };
                lUnits.Write(lWriter);
                // The first four bytes of the reply are read as a float and must be the reference
                // temperature set above.
                Assert.Equal(125f, BitConverter.ToSingle(Exchange(4001, lStream.ToArray()), 0));

                // Load reads back what the gate saved: pressure and temperature take the sent
                // units, and length stays mm because the block carries no length unit.
                clConfig.GetInstance().Load();
                Assert.Equal("psia", clConfig.GetInstance().GetPressureUnits().Name);
                Assert.Equal("degF", clConfig.GetInstance().GetTemperatureUnits().Name);
                Assert.Equal("mm", clConfig.GetInstance().GetLengthUnits().Name);

                lStream = new MemoryStream();
                lWriter = new BinaryWriter(lStream);
                lWriter.Write((byte)CONFIGURATION_TYPE.CONFIGURATION_TYPE_WELLS);
                // Well count as a 4-byte Int32, followed by that many well blocks.
                lWriter.Write(2);
                foreach (string lName in new[] { "WELL_A", "WELL_B" })
                {
                    clWellBlock lWell = new clWellBlock();
                    lWell.FromWellRecord(new clWellRecord { Name = lName, ID = "ID", Field = "F", Reservoir = "R" });
                    lWell.Write(lWriter);
                }
                // Sent twice: wells already known are not added again.
                Exchange(4001, lStream.ToArray());
                Exchange(4001, lStream.ToArray());
                // Exactly two names after two identical messages shows that duplicates are dropped
                // by name.
                Assert.Equal(new[] { "WELL_A", "WELL_B" }, Model(lWindow).GetWellNames(false).Cast<string>().OrderBy(n => n));

                // Puts the shared configuration back to bar and degC so that later tests do not
                // start in psia and degF.
                clConfig.GetInstance().SetPressureUnits(new clUnitRecord(teMainUnit.U_PRESSURE, 1, 0, "bar"));
                clConfig.GetInstance().SetTemperatureUnits(new clUnitRecord(teMainUnit.U_TEMPERATURE, 1, 0, "degC"));
            });
        }
            [Fact]
        public void TruncatedRecordIsRefusedBeforeReachingTheModel()
        {
            byte[] lMessage = RecordMessage(4245, "4245_900", 1200);
            // Dropping the last 600 bytes cuts the message inside its blocks; the controller gets
            // null arguments, which are never reached when the record is refused first.
            Assert.False(new clControler(null, null).AddNewRecordFromMetrowin(lMessage.Take(lMessage.Length - 600).ToArray()));
        }

        [Fact]
        public void JobBlockDecodesDurationsAndNotesAndARevisionOneBlockHasNoNotes()
        {
            // Every field is set so that the round trip below can check each one.
            clJobRecord lJob = new clJobRecord { Idr = "7_100", StartDate = new DateTime(2024, 3, 1, 10, 0, 0), StopDate = new DateTime(2024, 3, 2),
                AcquisitionTime = 3600, TimeInHole = 1800, Etirh = 2, WellRecord = "W7", JobNumber = "J1", P_T = "PT", Result = "OK" };
            clJobRecordBlock lBlock = new clJobRecordBlock();
            lBlock.FromJobRecord(lJob);
            MemoryStream lStream = new MemoryStream();
            lBlock.Write(new BinaryWriter(lStream));
            byte[] lBytes = lStream.ToArray();

            clJobRecord lRead = DecodeJob(lBytes);
            // Assert.Equal compares the elements with Equals, so the durations and Etirh must
            // decode as double values: 3600.0, not 3600.
            Assert.Equal(new object[] { "7_100", lJob.StartDate, lJob.StopDate, 3600.0, 1800.0, 2.0, "W7", "J1", "PT", "OK" },
                new object[] { lRead.Idr, lRead.StartDate, lRead.StopDate, lRead.AcquisitionTime, lRead.TimeInHole, lRead.Etirh, lRead.WellRecord, lRead.JobNumber, lRead.P_T, lRead.Result });

            // Revision 1 ends after the well name.
            byte[] lRevision1 = lBytes.Take(lBytes.Length - 256).ToArray();
            lRevision1[0] = 1;
            clJobRecord lRead1 = DecodeJob(lRevision1);
            Assert.Equal("W7", lRead1.WellRecord);
            Assert.NotEqual("J1", lRead1.JobNumber);

            // An empty job number keeps the notes after it in their own fields.
            lJob.JobNumber = string.Empty;
            lBlock = new clJobRecordBlock();
            lBlock.FromJobRecord(lJob);
            lStream = new MemoryStream();
            lBlock.Write(new BinaryWriter(lStream));
            clJobRecord lReadEmpty = DecodeJob(lStream.ToArray());
            // The job number decodes as empty and P_T and Result keep their own values, so an
            // empty field does not shift the fields that follow it.
            Assert.Equal(new[] { string.Empty, "PT", "OK" }, new[] { lReadEmpty.JobNumber, lReadEmpty.P_T, lReadEmpty.Result });
        }

        private static clJobRecord DecodeJob(byte[] pBytes)
        {
            clJobRecordBlock lBlock = new clJobRecordBlock();
            // Read returns false when it cannot decode the block; the assertion stops the test
            // before ToJobRecord runs.
            Assert.True(lBlock.Read(new BinaryReader(new MemoryStream(pBytes))));
            return lBlock.ToJobRecord();
        }

        [Fact]
        public void GaugeEtirhSumsItsJobsSinceCalibrationEvenWhenOneIDRIsPartOfAnother()
        {
            // Built without a window, so the model rules are checked on their own.
            clModel lModel = new clModel(clMainWindowHarness.NewFolder(), null);
            try
            {
                AddRecord(lModel, "5_12345", new DateTime(2024, 1, 1), 10);
                AddRecord(lModel, "5_1234", new DateTime(2024, 2, 1), 5);
                AddRecord(lModel, "5_999", new DateTime(2019, 6, 1), 7);
                // Calibration is 2020-01-01, so the 2019 job (7) is left out and 10 + 5 = 15;
                // counting 5_1234 shows that it is not hidden inside 5_12345.
                Assert.Equal(15, lModel.GetToolFromSN(5).Etirh);
            }
            finally { lModel.CleanUp(); }
        }

        /// <summary>
        /// An import keeps the user's yes to overwrite one known job; a new job after it is still
        /// added.
        /// </summary>
        [Fact]
        public void AYesToOverwriteAKnownJobStillAddsTheNextNewJob()
        {
            clModel lModel = new clModel(clMainWindowHarness.NewFolder(), null);
            try
            {
                // The yes answer is set before a job whose IDR is new, which must still be added.
                lModel.SetOverwriteFlag(DIALOG_RESULT.DIALOG_RESULT_YES);
                AddRecord(lModel, "5_1", new DateTime(2024, 1, 1), 10);
                Assert.True(lModel.IsIDRAlreadyPresent("5_1"));
            }
            finally { lModel.CleanUp(); }
        }

        private static void AddRecord(clModel pModel, string pIDR, DateTime pStart, double pEtirh)
        {
            // Every record is for gauge 5, calibrated on 2020-01-01, with a job lasting one day;
            // the callback must return true.
            Assert.True(pModel.AddNewRecordFromMetrowin_CallBack(new clRecord {
                ToolRecord = new clToolRecord { SerialNumber = 5, CalibrationDate = new DateTime(2020, 1, 1), TemperatureRange = 150 },
                JobRecord = new clJobRecord { Idr = pIDR, StartDate = pStart, StopDate = pStart.AddDays(1), Etirh = pEtirh } }));
        }
    }
}

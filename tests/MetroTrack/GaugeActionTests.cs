/*
 * Drives the gauge list's edit, send, delete and revive buttons on a database from
 * SearchTests.NewDatabase, whose first listed gauge is 1001 in stand-by. Click queues the answer
 * for the modal window a button opens, presses the button on the private _gaugeDisplay control,
 * then pumps messages so the change is in place before the asserts. The long test chains the
 * actions on one gauge, so each step starts from the status the previous one left, and at the end
 * it reopens the folder to check what was saved. The two shorter tests check that an unfinished or
 * invalid send dialog leaves the gauge in stand-by.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MetroTrack;
using MetroTrack.Data;
using MetroTrack.Interfaces;
using MetroTrack.Model;
using Xunit;
using static Tests.MetroTrack.SearchTests;

namespace Tests.MetroTrack
{
    public class GaugeActionTests
    {
        /// <summary>
        /// Clicks a button of the gauge list, answering the modal window it opens with pAnswer.
        /// </summary>
        private static void Click(frmMetroTrack pWindow, string pButton, Action<Form> pAnswer = null)
        {
            // The answer has to be queued before the click, because the modal window opens and
            // blocks inside PerformClick.
            if (pAnswer != null) clMainWindowHarness.Answers.Enqueue(pAnswer);
            Field<Button>(Field<object>(pWindow, "_gaugeDisplay"), pButton).PerformClick();
            clMainWindowHarness.Pump(300);
        }

        [Fact]
        public void EditsSendsDeletesAndRevivesTheSelectedGauge()
        {
            string lFolder = NewDatabase();
            clMainWindowHarness.Run(lFolder, lWindow =>
            {
                IModel lModel = Field<IModel>(lWindow, "mModel");
                WaitForList(lWindow);
                Assert.Equal(1001, lModel.GetCurrentGaugeSelection()[0].SerialNumber);
                // The record object is kept and read directly by later asserts; the dialogs change
                // this same object, as the owner check below shows.
                clToolRecord lGauge = lModel.GetToolFromSN(1001);

                Click(lWindow, "btnEditGauge", f => { Field<TextBox>(f, "txtboxGaugeOwnerValue").Text = "Lab"; Field<Button>(f, "btnOK").PerformClick(); });
                Assert.Equal("Lab", lGauge.GaugeOwner);

                Click(lWindow, "btnSendGauge", f =>
                {
                    // Index 1 of the new-status list with the second maintenance choice sends the
                    // gauge to maintenance, and the typed company name ends the newest comment.
                    Field<ComboBox>(f, "cmbboxNewStatus").SelectedIndex = 1;
                    Field<ComboBox>(f, "cmbboxGaugeToMaintenance").SelectedIndex = 1;
                    Field<TextBox>(f, "txtboxMaintenanceName").Text = "Repairs Ltd";
                    Field<Button>(f, "btnOK").PerformClick();
                });
                Assert.Equal(GAUGE_STATUS.GAUGE_STATUS_MAINTENANCE, lGauge.GaugeStatus);
                Assert.EndsWith(": Repairs Ltd", lGauge.Comments.Records.Last().Value);
                // The main window's status label shows the same text the utility gives for
                // maintenance, so the display is refreshed after a send.
                Assert.Equal(global::MetroTrack.Utils.clMetroTrackUtils.ConvertGaugeStatusToString(GAUGE_STATUS.GAUGE_STATUS_MAINTENANCE), lWindow.Controls.Find("lblStatusValue", true).Single().Text);

                // Back from maintenance without a question.
                Click(lWindow, "btnSendGauge");
                Assert.Equal(GAUGE_STATUS.GAUGE_STATUS_STAND_BY, lGauge.GaugeStatus);

                Click(lWindow, "btnSendGauge", f =>
                {
                    // Index 0 sends the gauge on a job; the typed OID becomes the Oid of a
                    // temporary job created for gauge 1001.
                    Field<ComboBox>(f, "cmbboxNewStatus").SelectedIndex = 0;
                    Field<TextBox>(f, "txtboxJobOIDValue").Text = "OID-9";
                    Field<Button>(f, "btnOK").PerformClick();
                });
                Assert.Equal(GAUGE_STATUS.GAUGE_STATUS_ON_JOB, lGauge.GaugeStatus);
                clJobRecord lTemporary = lModel.GetTemporaryJobs(1001).Single();
                Assert.Equal("OID-9", lTemporary.Oid);

                // Deleting stores the chosen cause, and afterwards the gauge can be revived but
                // not sent, as the two button states show.
                Click(lWindow, "btnDeleteGauge", f => { Field<RadioButton>(f, "rdbuttonLostInHole").Checked = true; Field<Button>(f, "btnOK").PerformClick(); });
                Assert.Equal(GAUGE_STATUS.GAUGE_STATUS_DELETED, lGauge.GaugeStatus);
                Assert.Equal(GAUGE_DELETE_CAUSE.GAUGE_DELETE_CAUSE_LOST_IN_HOLE, lGauge.GaugeDeleteCause);
                Assert.True(Field<Button>(Field<object>(lWindow, "_gaugeDisplay"), "btnReviveGauge").Enabled);
                Assert.False(Field<Button>(Field<object>(lWindow, "_gaugeDisplay"), "btnSendGauge").Enabled);

                // Reviving resets both the status to stand-by and the delete cause to none.
                Click(lWindow, "btnReviveGauge");
                Assert.Equal(GAUGE_STATUS.GAUGE_STATUS_STAND_BY, lGauge.GaugeStatus);
                Assert.Equal(GAUGE_DELETE_CAUSE.GAUGE_DELETE_CAUSE_NONE, lGauge.GaugeDeleteCause);
            });

            // All of it is in the record files.
            clModel lReloaded = new clModel(lFolder, null);
            // The gauge is read before CleanUp, and the asserts use that record afterwards.
            clToolRecord lStored = lReloaded.GetToolFromSN(1001);
            lReloaded.CleanUp();
            Assert.Equal("Lab", lStored.GaugeOwner);
            Assert.Equal(GAUGE_STATUS.GAUGE_STATUS_STAND_BY, lStored.GaugeStatus);
            // The temporary job from the on-job send stays in the gauge's associated jobs,
            // recognisable by the "_Temp_" part of its identifier.
            Assert.Contains("_Temp_", lStored.AssociatedJobs);
        }

        [Fact]
        public void SendingWithoutChoosingANewStatusLeavesTheGaugeAsItWas()
        {
            clMainWindowHarness.Run(NewDatabase(), lWindow =>
            {
                WaitForList(lWindow);
                Exception lError = null;
                // OK is pressed with no new status chosen; any exception is caught inside the
                // answer so the test can assert on it after the window closes.
                Click(lWindow, "btnSendGauge", f => { try { Field<Button>(f, "btnOK").PerformClick(); } catch (Exception lEx) { lError = lEx; } });
                Assert.Null(lError);
                Assert.Equal(GAUGE_STATUS.GAUGE_STATUS_STAND_BY, Field<IModel>(lWindow, "mModel").GetToolFromSN(1001).GaugeStatus);
            });
        }

        /// <summary>
        /// A job number that does not parse keeps OK off, whatever valid number is typed after it,
        /// and Enter then sends nothing.
        /// </summary>
        [Fact]
        public void ANumberThatDoesNotParseKeepsSendingOff()
        {
            clMainWindowHarness.Run(NewDatabase(), lWindow =>
            {
                WaitForList(lWindow);
                // Starts true so the assert fails if the answer never ran.
                bool lEnabled = true;
                Exception lError = null;
                Click(lWindow, "btnSendGauge", f =>
                {
                    Field<ComboBox>(f, "cmbboxNewStatus").SelectedIndex = 0;
                    // "x" does not parse as a test number; a valid count typed into another box
                    // afterwards must not turn OK back on.
                    Field<TextBox>(f, "txtboxTestNumberValue").Text = "x";
                    Field<TextBox>(f, "txtboxNumberOfGaugesInHoleExpectedValue").Text = "2";
                    lEnabled = Field<Button>(f, "btnOK").Enabled;
                    try
                    {
                        // Invokes the private key handler with Return, as if Enter had been
                        // pressed; sender is null, so the handler must work without it.
                        f.GetType().GetMethod("txtboxSearchString_KeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                            .Invoke(f, new object[] { null, new KeyEventArgs(Keys.Return) });
                    }
                    catch (Exception lEx) { lError = lEx; }
                    // Closed by hand because OK stays disabled.
                    f.Close();
                });
                Assert.False(lEnabled);
                Assert.Null(lError);
                // The gauge is still in stand-by, so Enter sent nothing.
                Assert.Equal(GAUGE_STATUS.GAUGE_STATUS_STAND_BY, Field<IModel>(lWindow, "mModel").GetToolFromSN(1001).GaugeStatus);
            });
        }
    }
}

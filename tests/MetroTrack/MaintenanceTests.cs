/*
 * Covers maintenance mode and the record files directly. OpenDatabase queues answers, clicks a
 * Maintenance submenu entry found by its translated text, and checks that every answer was used.
 * Each database window's answer presses add, which opens an edit window that the next answer
 * fills, and presses exit in finally so a failed step cannot leave the window open. The first test
 * edits the four databases and checks the counts and saved files, the second reloads saved records
 * and a mixed-up file, and the third shows a job custom field. Debugger modes and config flags are
 * shared, so each test restores them in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MetroTrack;
using MetroTrack.DAL;
using MetroTrack.Data;
using global::TordaVik.Debugger;
using global::TordaVik.Managers;
using Xunit;

namespace Tests.MetroTrack
{
    public class MaintenanceTests
    {
        private static void Click(Form pDialog, string pButton) { ConfigurationTests.Field<Button>(pDialog, pButton).PerformClick(); }
        private static void Text(Form pDialog, string pBox, string pText) { ConfigurationTests.Field<TextBox>(pDialog, pBox).Text = pText; }

        private static void OpenDatabase(frmMetroTrack pWindow, string pItemKey, params Action<Form>[] pAnswers)
        {
            foreach (Action<Form> lAnswer in pAnswers) clMainWindowHarness.Answers.Enqueue(lAnswer);
            // Entries are matched on their translated text, so a key with no matching entry makes
            // First throw.
            string lItem = clLanguageManager.GetInstance().GetString(pItemKey);
            ConfigurationTests.Field<ToolStripMenuItem>(pWindow, "mItemMaintenance").DropDownItems
                .OfType<ToolStripMenuItem>().First(i => i.Text == lItem).PerformClick();
            // An empty queue proves each expected window opened and took its answer.
            Assert.Empty(clMainWindowHarness.Answers);
        }

        [Fact]
        public void MaintenanceModeEditsTheFourDatabasesAndSavesThem()
        {
            string lFolder = clMainWindowHarness.NewFolder();
            string lWellTitle = null;
            clMainWindowHarness.Run(lFolder, lWindow =>
            {
                // Developer mode stands for the maintenance password, which no one here has.
                clDebugger.GetInstance().AddDebugMode((uint)DEBUG.DEVELOPPER);
                try
                {
                    // Pressing this item makes the Maintenance menu available, and pressing it
                    // again below hides it.
                    ConfigurationTests.Field<ToolStripMenuItem>(lWindow, "tsSetMaintenanceMode").PerformClick();
                    Assert.True(ConfigurationTests.Field<ToolStripMenuItem>(lWindow, "mItemMaintenance").Available);

                    OpenDatabase(lWindow, "MNU_MAINTENANCE_VIEW_TOOL_DATABASE_TEXT",
                        d => { try { Click(d, "btnAddItem"); } finally { Click(d, "btnExit"); } },
                        e => { Text(e, "txtboxSerialNumberValue", "77"); Click(e, "btnOK"); });
                    OpenDatabase(lWindow, "MNU_MAINTENANCE_VIEW_JOB_DATABASE_TEXT",
                        d => { try { Click(d, "btnAddItem"); } finally { Click(d, "btnExit"); } },
                        e => { Text(e, "txtboxIDRValue", "J-1"); Text(e, "txtboxJobOIDValue", "OID-1"); Click(e, "btnOK"); });
                    OpenDatabase(lWindow, "MNU_MAINTENANCE_VIEW_CUSTOMER_DATABASE_TEXT",
                        d => { try { Click(d, "btnAddItem"); } finally { Click(d, "btnExit"); } },
                        e => { Text(e, "txtboxCustomerNameValue", "ACME"); Text(e, "txtboxCountryValue", "NO"); Click(e, "btnOK"); });
                    // Two wells are added and one removed; the last answer says Yes to the removal
                    // question, and W-2 is the only well saved.
                    OpenDatabase(lWindow, "MNU_MAINTENANCE_VIEW_WELL_DATABASE_TEXT",
                        d => { lWellTitle = d.Text; try { Click(d, "btnAddItem"); Click(d, "btnAddItem"); Click(d, "btnRemoveItem"); } finally { Click(d, "btnExit"); } },
                        e => { Text(e, "txtboxWellNameValue", "W-1"); Click(e, "btnOK"); },
                        e => { Text(e, "txtboxWellNameValue", "W-2"); Click(e, "btnOK"); },
                        m => { m.DialogResult = DialogResult.Yes; m.Close(); });

                    Assert.Equal(clLanguageManager.GetInstance().GetString("DLG_EDIT_WELL_TEXT"), lWellTitle);

                    // The stats window must count one record per database: the tool, the job, the
                    // customer and the well left after the removal.
                    clMainWindowHarness.Answers.Enqueue(s =>
                    {
                        Assert.Equal(new[] { "1", "1", "1", "1" }, new[] { "lblNumberOfToolRecordsValue", "lblNumberOfJobRecordsValue",
                            "lblNumberOfCustomerRecordsValue", "lblNumberOfWellRecordsValue" }.Select(n => ConfigurationTests.Field<Label>(s, n).Text).ToArray());
                        s.Close();
                    });
                    ConfigurationTests.Field<ToolStripMenuItem>(lWindow, "viewDatabaseStatsToolStripMenuItem").PerformClick();
                    Assert.Empty(clMainWindowHarness.Answers);

                    ConfigurationTests.Field<ToolStripMenuItem>(lWindow, "tsSetMaintenanceMode").PerformClick();
                    Assert.False(ConfigurationTests.Field<ToolStripMenuItem>(lWindow, "mItemMaintenance").Available);
                    // Removing a flag that is not set leaves the others as they are.
                    clDebugger.GetInstance().RemoveDebugMode((uint)DEBUG.SIMULATION_ON);
                    Assert.Equal(new[] { true, false }, new[] { clDebugger.GetInstance().IsDevelopperMode, clDebugger.GetInstance().IsSimulationActive });
                }
                finally { clDebugger.GetInstance().ResetDebugMode(); }
            });
            // A fresh access layer finds each value entered in the dialogs, so closing the window
            // left the edits on disk.
            clDataAccessLayer lSaved = new clDataAccessLayer(lFolder);
            Assert.True(lSaved.Load());
            Assert.Equal(77, lSaved.GetToolRecords().Single().SerialNumber);
            Assert.Equal("OID-1", lSaved.GetJobRecords().Single(j => j.Idr == "J-1").Oid);
            Assert.Equal("NO", lSaved.GetCustomerRecords().Single().Country);
            Assert.Equal("W-2", lSaved.GetWellRecords().Single().Name);
        }

        [Fact]
        public void RecordFilesReadBackWhatWasSavedAndRefuseAFileOfAnotherDatabase()
        {
            string lFolder = clMainWindowHarness.NewFolder();
            clDataAccessLayer lRecords = new clDataAccessLayer(lFolder);
            DateTime lStart = new DateTime(2024, 5, 6, 7, 8, 9);
            // AddElement returns true for each new record.
            Assert.True(lRecords.AddElement(new clJobRecord { Idr = "J-7", Oid = "O-7", StartDate = lStart, Etirh = 12.5 }));
            Assert.True(lRecords.AddElement(new clCustomerRecord { Name = "ACME" }));
            Assert.True(lRecords.Save());

            clDataAccessLayer lReloaded = new clDataAccessLayer(lFolder);
            Assert.True(lReloaded.Load());
            clJobRecord lJob = lReloaded.GetJobRecords().Single();
            // Idr, Oid, the start time down to the second and the fractional Etirh of 12.5 come
            // back unchanged after a save and load.
            Assert.Equal(new object[] { "J-7", "O-7", lStart, 12.5 }, new object[] { lJob.Idr, lJob.Oid, lJob.StartDate, lJob.Etirh });

            // With the customer file copied over Jobs.mtt, Load returns false and no job records
            // are left, so each file is checked against its database when loaded, not by its name.
            File.Copy(Path.Combine(lFolder, "Customers.mtt"), Path.Combine(lFolder, "Jobs.mtt"), true);
            clDataAccessLayer lMixedUp = new clDataAccessLayer(lFolder);
            Assert.False(lMixedUp.Load());
            Assert.Empty(lMixedUp.GetJobRecords());
        }

        [Fact]
        public void AJobCustomFieldShowsInTheJobListWhenDefinedForJobs()
        {
            // Custom field 0 is turned on for jobs and off for tools; finally turns the job field
            // off again because clConfig is shared, while the tool field is left off.
            global::MetroTrack.Config.clConfig lConfig = global::MetroTrack.Config.clConfig.GetInstance();
            ((global::MetroTrack.Config.clCustomField)lConfig.CustomFieldsJob.CustomFields[0]).Defined = true;
            ((global::MetroTrack.Config.clCustomField)lConfig.CustomFieldsTool.CustomFields[0]).Defined = false;
            try
            {
                clJobRecord lJob = new clJobRecord();
                lJob.CustomFields[0] = "Crew A";
                // With the job field defined, the displayed job record shows the stored value of
                // custom field 0.
                Assert.Equal("Crew A", new clDisplayedJobRecord(lJob).CustomFields_0);
            }
            finally { ((global::MetroTrack.Config.clCustomField)lConfig.CustomFieldsJob.CustomFields[0]).Defined = false; }
        }
    }
}

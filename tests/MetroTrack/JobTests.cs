/*
 * Tests the job tab of the main window: editing a job and its start battery, following a job's
 * data file link from the edit window and from the job list, and deleting a job. NewDatabase
 * writes gauge 1001 with two jobs through a model before the window opens over that folder. Click
 * queues the answers for the dialogs a job button opens, in the order they appear, and pumps
 * messages afterwards. Developer mode is switched on around the whole window run and off again in
 * finally, because it is debugger state shared by all tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MetroTrack;
using MetroTrack.Config;
using MetroTrack.Data;
using MetroTrack.Interfaces;
using MetroTrack.Model;
using MetroTrack.Reports;
using TordaVik.Debugger;
using Xunit;
using static Tests.MetroTrack.SearchTests;

namespace Tests.MetroTrack
{
    public class JobTests
    {
        /// <summary>
        /// Gauge 1001 with job 1001_1 (its data file exists) and job 1001_2.
        /// </summary>
        private static string NewDatabase(out string pDataFile)
        {
            // Job 1001_1 points to a real file so its link has something to open; job 1001_2 has
            // no file, and its Etirh of 4 differs from 1001_1's 3 so the delete check can tell
            // which one the gauge keeps.
            string lFolder = clMainWindowHarness.NewFolder();
            pDataFile = Path.Combine(lFolder, "run1.txt");
            File.WriteAllText(pDataFile, "data");
            clModel lModel = new clModel(lFolder, null);
            var lDal = ((IModelMaintenance)lModel).GetAccessLayerObject();
            lDal.AddElement(new clJobRecord { Idr = "1001_1", FileName = pDataFile, StartDate = new DateTime(2020, 1, 1), Etirh = 3 });
            lDal.AddElement(new clJobRecord { Idr = "1001_2", StartDate = new DateTime(2020, 2, 1), Etirh = 4 });
            lDal.AddElement(new clToolRecord { SerialNumber = 1001, Type = "QMB", AssociatedJobs = "1001_1|1001_2" });
            lModel.SaveDataBase();
            lModel.CleanUp();
            return lFolder;
        }

        private static DataGridView JobGrid(frmMetroTrack pWindow)
        {
            // The grid sits two private levels down, under _jobDisplay and then _jobList, so
            // renaming either field breaks every lookup here.
            return Field<DataGridView>(Field<object>(Field<object>(pWindow, "_jobDisplay"), "_jobList"), "dataGridView1");
        }

        private static void SelectJob(frmMetroTrack pWindow, string pIdr)
        {
            DataGridView lGrid = JobGrid(pWindow);
            // The selection is cleared first so only the wanted row is selected; the first cell of
            // each row holds the job's Idr.
            lGrid.ClearSelection();
            lGrid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == pIdr).Selected = true;
        }

        private static void Click(frmMetroTrack pWindow, string pButton, params Action<Form>[] pAnswers)
        {
            // Each answer is taken from the queue as its window appears, so they are queued in the
            // order the dialogs open.
            foreach (Action<Form> lAnswer in pAnswers) clMainWindowHarness.Answers.Enqueue(lAnswer);
            Field<Button>(Field<object>(pWindow, "_jobDisplay"), pButton).PerformClick();
            clMainWindowHarness.Pump(300);
        }

        [Fact]
        public void EditsAJobAndItsBatteryOpensItsDataFileAndDeletesAJob()
        {
            string lDataFile;
            string lFolder = NewDatabase(out lDataFile);
            // Batteries are edited in developer mode only.
            clDebugger.GetInstance().AddDebugMode((uint)DEBUG.DEVELOPPER);
            try
            {
                clMainWindowHarness.Run(lFolder, lWindow =>
                {
                    IModel lModel = Field<IModel>(lWindow, "mModel");
                    WaitForList(lWindow);
                    // Tab index 1 shows the job grid, which lists both jobs of gauge 1001.
                    Field<TabControl>(lWindow, "_tabControl").SelectedIndex = 1;
                    Assert.Equal(new[] { "1001_1", "1001_2" }, JobGrid(lWindow).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).OrderBy(i => i).ToArray());

                    // Edit job 1001_1 and its start battery; its data file link opens it, or says why not.
                    string lMessage = null;
                    bool lOpenAfterBadValue = false;
                    string lTypeAfterBadValue = null;
                    SelectJob(lWindow, "1001_1");
                    // Three answers: the job edit window, the battery window that btnEditStart
                    // opens inside it, and the message box shown when the link cannot open the
                    // file.
                    Click(lWindow, "btnEditJob",
                        f =>
                        {
                            // A value that does not parse keeps the window open and the job as it was.
                            string lMaxTemperature = Field<TextBox>(f, "txtboxMaxTemperatureValue").Text;
                            Field<TextBox>(f, "txtboxJobTypeValue").Text = "Build-up";
                            Field<TextBox>(f, "txtboxMaxTemperatureValue").Text = "abc";
                            Field<Button>(f, "btnOK").PerformClick();
                            // Pumps before reading Visible so the window has handled the OK press.
                            clMainWindowHarness.Pump(100);
                            lOpenAfterBadValue = f.Visible;
                            lTypeAfterBadValue = lModel.GetJobFromIDR("1001_1").JobType;
                            // The original temperature is restored so the later OK can save the
                            // job.
                            Field<TextBox>(f, "txtboxMaxTemperatureValue").Text = lMaxTemperature;
                            Field<Button>(f, "btnEditStart").PerformClick();
                            // OnLinkClicked is protected, so reflection raises the link event the
                            // way a user click would.
                            Field<LinkLabel>(f, "lnklblFileName").GetType().GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                                .Invoke(Field<LinkLabel>(f, "lnklblFileName"), new object[] { new LinkLabelLinkClickedEventArgs(null) });
                            Field<Button>(f, "btnOK").PerformClick();
                        },
                        f => { Field<TextBox>(f, "txtboxSNValue").Text = "77"; Field<TextBox>(f, "txtboxRemainingValue").Text = "40"; Field<Button>(f, "btnOK").PerformClick(); },
                        f => { lMessage = f.Text; f.Close(); });
                    Assert.True(lOpenAfterBadValue);
                    Assert.NotEqual("Build-up", lTypeAfterBadValue);
                    clJobRecord lJob = lModel.GetJobFromIDR("1001_1");
                    Assert.Equal("Build-up", lJob.JobType);
                    // The values typed in the second window are stored on the job's start battery.
                    Assert.Equal(77, lJob.BatteryRecordStart.SN);
                    Assert.Equal(40, lJob.BatteryRecordStart.Remaining);
                    // Nothing opens a document here (no xdg-open): the program says so.
                    Assert.Equal(global::TordaVik.Managers.clLanguageManager.GetInstance().GetString("JOB_FILENAME_TEXT"), lMessage);
                    // Some cell of the refreshed grid now shows the new job type.
                    Assert.Contains("Build-up", JobGrid(lWindow).Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => Convert.ToString(c.Value)));

                    // The job list's file name column (a link, when chosen) ends in the program's error box too.
                    System.Collections.ArrayList lColumns = clConfig.GetInstance().MainDisplayConfig.JobListColumns;
                    // After the add, lColumns.Count is one more than the position given to the new
                    // column, and that larger count is the grid column index clicked below.
                    lColumns.Add(new clColumn(29, "File", lColumns.Count, REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_LINK, "FileName", true));
                    try
                    {
                        ((global::MetroTrack.View.ucJobDisplay)Field<object>(lWindow, "_jobDisplay")).RefreshColumns();
                        lMessage = null;
                        clMainWindowHarness.Answers.Enqueue(f => { lMessage = f.Text; f.Close(); });
                        // OnCellContentClick is protected on DataGridView, so it is invoked by
                        // reflection on the row of job 1001_1.
                        typeof(DataGridView).GetMethod("OnCellContentClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .Invoke(JobGrid(lWindow), new object[] { new DataGridViewCellEventArgs(lColumns.Count, JobGrid(lWindow).Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "1001_1").Index) });
                        Assert.Equal(global::TordaVik.Managers.clLanguageManager.GetInstance().GetString("ERROR_TEXT"), lMessage);
                    }
                    finally { lColumns.RemoveAt(lColumns.Count - 1); }

                    // Delete job 1001_2: yes to delete it, no to keep it.
                    SelectJob(lWindow, "1001_2");
                    // The answers only set DialogResult; on a modal form that is enough to close
                    // it with that result.
                    Click(lWindow, "btnDeleteJob", f => ((Form)f).DialogResult = DialogResult.Yes, f => ((Form)f).DialogResult = DialogResult.No);
                    Assert.Null(lModel.GetJobFromIDR("1001_2"));
                    // The gauge's job list loses 1001_2, and its Etirh is 3, the value of the
                    // remaining job 1001_1.
                    Assert.Equal("1001_1", lModel.GetToolFromSN(1001).AssociatedJobs);
                    Assert.Equal(3, lModel.GetToolFromSN(1001).Etirh);
                    Assert.Equal(new[] { "1001_1" }, JobGrid(lWindow).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray());
                });
            }
            finally { clDebugger.GetInstance().RemoveDebugMode((uint)DEBUG.DEVELOPPER); }
        }
    }
}

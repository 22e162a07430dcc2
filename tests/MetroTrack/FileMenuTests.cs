/*
 * Exercises the main window's File menu end to end and the model's record import directly. Each
 * window test builds record folders with clDataAccessLayer, opens the window over one folder
 * through clMainWindowHarness.Run, queues the answers for the modal windows a menu click will
 * open, clicks the item, and then reads the folder back from disk to check what was written.
 * Queued answers are taken in the order the windows appear, so the enqueue order must match the
 * dialogs a click produces. FileItem and GaugeList reach private controls by reflection through
 * ConfigurationTests helpers, so they depend on the field names written here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MetroTrack;
using MetroTrack.DAL;
using MetroTrack.Data;
using MetroTrack.Interfaces;
using MetroTrack.Model;
using MetroTrack.View;
using global::TordaVik.Managers;
using Xunit;

namespace Tests.MetroTrack
{
    public class FileMenuTests
    {
        private static ToolStripMenuItem FileItem(frmMetroTrack pWindow, string pItemKey)
        {
            return ConfigurationTests.MenuItem(pWindow, "MENU_FILE_TEXT", pItemKey);
        }

        /// <summary>
        /// Returns the gauge list entries sorted as text, not as numbers, so "424242" comes before
        /// "77", which is the order the import check below expects.
        /// </summary>
        private static string[] GaugeList(frmMetroTrack pWindow)
        {
            ComboBox lGauges = ConfigurationTests.Field<ComboBox>(ConfigurationTests.Field<ucGaugeSettings>(pWindow, "_gaugeSettings"), "cmbBoxGaugeList");
            return lGauges.Items.Cast<object>().Select(o => o.ToString()).OrderBy(s => s).ToArray();
        }

        [Fact]
        public void SaveExportsAndImportFromTheFileMenu()
        {
            // lFolder is the window's database, lExport receives the export, and lOther holds a
            // second database whose Tools.mtt is imported later.
            string lFolder = clMainWindowHarness.NewFolder(), lExport = clMainWindowHarness.NewFolder(), lOther = clMainWindowHarness.NewFolder();
            clDataAccessLayer lOtherRecords = new clDataAccessLayer(lOther);
            // Gauge 77 exists only in lOther, so seeing it in the gauge list after the import
            // shows that the import read that file.
            lOtherRecords.AddElement(new clToolRecord { SerialNumber = 77 });
            Assert.True(lOtherRecords.Save());
            clMainWindowHarness.Run(lFolder, lWindow =>
            {
                IModelMaintenance lModel = (IModelMaintenance)ConfigurationTests.Field<IModel>(lWindow, "mModel");
                // The tool is added in memory without saving, so it reaches disk only if the Save
                // menu item writes it.
                lModel.GetAccessLayerObject().AddElement(new clToolRecord { SerialNumber = 424242 });
                FileItem(lWindow, "MENU_FILE_SAVE_TEXT").PerformClick();
                // A fresh access layer reads the folder from disk, and Single() also checks that
                // exactly one tool was written.
                clDataAccessLayer lSaved = new clDataAccessLayer(lFolder);
                Assert.True(lSaved.Load());
                Assert.Equal(424242, lSaved.GetToolRecords().Single().SerialNumber);

                // Queued before the click because the export dialog opens modally inside
                // PerformClick, and this answer fills it in there.
                clMainWindowHarness.Answers.Enqueue(d =>
                {
                    ConfigurationTests.Field<TextBox>(d, "txtboxExportFolder").Text = lExport;
                    // Unchecks the fifth entry of the database list; the expected export below has
                    // four files and lacks Operators.mtt, which a new folder otherwise has.
                    ConfigurationTests.Field<CheckedListBox>(d, "chklstDatabases").SetItemChecked(4, false);
                    ConfigurationTests.Field<Button>(d, "btnOK").PerformClick();
                });
                FileItem(lWindow, "MENU_FILE_EXPORT_TEXT").PerformClick();
                // The export creates one subfolder whose name is six two-digit groups joined by
                // underscores; the pattern fixes only that shape.
                string lStamped = Directory.GetDirectories(lExport).Single();
                Assert.Matches(@"^\d\d_\d\d_\d\d_\d\d_\d\d_\d\d$", Path.GetFileName(lStamped));
                Assert.Equal(new[] { "Customers.mtt", "Jobs.mtt", "Tools.mtt", "Wells.mtt" },
                    Directory.GetFiles(lStamped).Select(Path.GetFileName).OrderBy(n => n).ToArray());

                // The import file dialog is answered with lOther's Tools.mtt.
                clMainWindowHarness.Answers.Enqueue(clMainWindowHarness.FileDialog(Path.Combine(lOther, "Tools.mtt")));
                FileItem(lWindow, "MENU_FILE_IMPORT_TEXT").PerformClick();
                // Gives the window time to handle the import before the checks; the empty queue
                // then confirms the file dialog answer was used.
                clMainWindowHarness.Pump(300);
                Assert.Empty(clMainWindowHarness.Answers);
                // The list now holds the tool added before saving and gauge 77 from the imported
                // file.
                Assert.Equal(new[] { "424242", "77" }, GaugeList(lWindow));
            });
            // Read again after the window has closed, this shows the imported tool was also
            // written to the folder, not only merged in memory.
            clDataAccessLayer lImported = new clDataAccessLayer(lFolder);
            Assert.True(lImported.Load());
            Assert.Equal(new long[] { 77, 424242 }, lImported.GetToolRecords().Select(t => t.SerialNumber).OrderBy(n => n).ToArray());
        }

        /// <summary>
        /// No measurement program can be started here (no COM under Mono), so importing its files,
        /// picked one by one or found in the last folder, ends in the program's import error.
        /// </summary>
        [Fact]
        public void ImportingMeasurementFilesEndsInTheImportErrorWithoutTheMeasurementProgram()
        {
            // The measurement file sits in a subfolder of the folder that becomes the stored last
            // folder.
            string lFiles = clMainWindowHarness.NewFolder();
            Directory.CreateDirectory(Path.Combine(lFiles, "sub"));
            File.WriteAllText(Path.Combine(lFiles, "sub", "run1.p3w"), "x");
            // Settings.Default is a single shared settings object, so this value stays set for
            // later tests in the same run.
            global::MetroTrack.Properties.Settings.Default.LAST_FOLDER_PATH = lFiles;
            List<string> lMessages = new List<string>();
            // One answer for the message window: it stores the window's lblText and closes it, so
            // each import attempt adds one entry.
            Action<Form> lResult = m => { lMessages.Add(ConfigurationTests.Field<Label>(m, "lblText").Text); m.Close(); };
            clMainWindowHarness.Run(clMainWindowHarness.NewFolder(), lWindow =>
            {
                // The file dialog is answered first with the measurement file, then the message
                // window that follows.
                clMainWindowHarness.Answers.Enqueue(clMainWindowHarness.FileDialog(Path.Combine(lFiles, "sub", "run1.p3w")));
                clMainWindowHarness.Answers.Enqueue(lResult);
                FileItem(lWindow, "MENU_FILE_IMPORT_METROWIN_RECORDS_TEXT").PerformClick();
                // Waits up to 50 rounds of Pump(200) for the first message, because it appears
                // after the click has returned.
                for (int i = 0; i < 50 && lMessages.Count < 1; i++) clMainWindowHarness.Pump(200);

                // Ctrl held on "from folder" reuses the last folder.
                clMainWindowHarness.Answers.Enqueue(lResult);
                // Calls the private callback directly with three flags; only the message answer is
                // queued, so no folder dialog may open on this path.
                typeof(frmMetroTrack).GetMethod("ImportExistingRecordsCallBack", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(lWindow, new object[] { true, false, true });
                for (int i = 0; i < 50 && lMessages.Count < 2; i++) clMainWindowHarness.Pump(200);
            });
            // Both messages must equal the text stored under the same language key, so the
            // single-file path and the folder path end in the same error.
            string lError = clLanguageManager.GetInstance().GetString("-1015");
            Assert.Equal(new[] { lError, lError }, lMessages);
        }

        /// <summary>
        /// A measurement file already in the database is asked about, and No skips it.
        /// </summary>
        [Fact]
        public void ANoToAFileAlreadyImportedSkipsIt()
        {
            string lFile = Path.Combine(clMainWindowHarness.NewFolder(), "run2.p3w");
            File.WriteAllText(lFile, "x");
            string lFolder = clMainWindowHarness.NewFolder();
            // The job record names lFile, which makes that file already imported; CleanUp is
            // called before the window opens the same folder.
            clModel lModel = new clModel(lFolder, null);
            ((IModelMaintenance)lModel).GetAccessLayerObject().AddElement(new clJobRecord { Idr = "7_1", FileName = lFile });
            lModel.SaveDataBase();
            lModel.CleanUp();
            List<string> lMessages = new List<string>();
            clMainWindowHarness.Run(lFolder, lWindow =>
            {
                clMainWindowHarness.Answers.Enqueue(clMainWindowHarness.FileDialog(lFile));
                // Answers the already-imported question by pressing the button whose text is the
                // translated No, searched among all the dialog's controls.
                clMainWindowHarness.Answers.Enqueue(f => MetrowinGateTests.All(f).OfType<Button>().First(b => b.Text == clLanguageManager.GetInstance().GetString("NO_TEXT")).PerformClick());
                clMainWindowHarness.Answers.Enqueue(m => { lMessages.Add(ConfigurationTests.Field<Label>(m, "lblText").Text); m.Close(); });
                FileItem(lWindow, "MENU_FILE_IMPORT_METROWIN_RECORDS_TEXT").PerformClick();
                for (int i = 0; i < 50 && lMessages.Count < 1; i++) clMainWindowHarness.Pump(200);
            });
            // Skipping the only file leaves zero imported, so the closing message is "0", a space
            // and the import-ok text.
            Assert.Equal(new[] { "0 " + clLanguageManager.GetInstance().GetString("LBL_IMPORT_FILE_OK_TEXT") }, lMessages);
        }

        /// <summary>
        /// Importing a record file merges each record into the one with the same key (serial
        /// number, well name...) and appends the others; a file that is no record file is refused.
        /// </summary>
        [Fact]
        public void ImportMergesRecordsByKeyAndRefusesAFileOfNoKnownDatabase()
        {
            string lFolder = clMainWindowHarness.NewFolder(), lOther = clMainWindowHarness.NewFolder();
            clDataAccessLayer lRecords = new clDataAccessLayer(lFolder);
            // Stored tool 1 has job J10 and recording time 50; the file to import has the same
            // serial with J1|J10 and 90, plus a new tool 2.
            lRecords.AddElement(new clToolRecord { SerialNumber = 1, AssociatedJobs = "J10", TotalRecordingTime = 50 });
            lRecords.AddElement(new clWellRecord { Name = "W", Field = "F" });
            Assert.True(lRecords.Save());
            clDataAccessLayer lImported = new clDataAccessLayer(lOther);
            lImported.AddElement(new clToolRecord { SerialNumber = 1, AssociatedJobs = "J1|J10", TotalRecordingTime = 90 });
            lImported.AddElement(new clToolRecord { SerialNumber = 2 });
            lImported.AddElement(new clWellRecord { Name = "W", Field = "G", Reservoir = "R" });
            Assert.True(lImported.Save());
            // The junk file has an .mtt name but no database content.
            string lJunk = Path.Combine(lOther, "junk.mtt");
            File.WriteAllText(lJunk, "not a database");

            clModel lModel = new clModel(lFolder, null);
            // The two real record files are accepted, and the junk file alone makes ImportData
            // return false.
            Assert.True(lModel.ImportData(new[] { Path.Combine(lOther, "Tools.mtt"), Path.Combine(lOther, "Wells.mtt") }));
            Assert.False(lModel.ImportData(new[] { lJunk }));
            lModel.CleanUp();

            clDataAccessLayer lMerged = new clDataAccessLayer(lFolder);
            Assert.True(lMerged.Load());
            clToolRecord lTool = lMerged.GetToolRecords().Single(t => t.SerialNumber == 1);
            // J10 is already present and stays first, and only J1 is appended, so the result is
            // J10|J1 with no repeated J10.
            Assert.Equal("J10|J1", lTool.AssociatedJobs);
            // The recording time ends at 90, the imported value, not the stored 50.
            Assert.Equal(90UL, lTool.TotalRecordingTime);
            // Tool 2 had no match, so it was appended next to tool 1.
            Assert.Equal(new long[] { 1, 2 }, lMerged.GetToolRecords().Select(t => t.SerialNumber).OrderBy(n => n).ToArray());
            clWellRecord lWell = lMerged.GetWellRecords().Single();
            // The well matched by name W keeps its Field F rather than the imported G, while its
            // empty Reservoir takes the imported R.
            Assert.Equal(new[] { "F", "R" }, new[] { lWell.Field, lWell.Reservoir });
        }
    }
}

/*
 * Tests the reports from the Reports menu against a small seeded database, shown in degF.
 * WithReportSettings sets known columns and units, runs the test, and restores the shared report
 * settings in a finally block. OpenReport queues the handler for the report window, and any
 * dialogs after it, before it clicks the menu item, then asserts that every handler was used.
 * PrintFirstPage renders one page into a bitmap so that the printed layout and HasMorePages can be
 * checked without a printer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MetroTrack;
using MetroTrack.Config;
using MetroTrack.DAL;
using MetroTrack.Data;
using MetroTrack.Interfaces;
using MetroTrack.Model;
using MetroTrack.Reports;
using global::TordaVik.GaugeStructure;
using global::TordaVik.Managers;
using Xunit;

namespace Tests.MetroTrack
{
    public class ReportTests
    {
        /// <summary>
        /// Delegates to the reflection helper of ConfigurationTests.
        /// </summary>
        private static T Field<T>(object pOwner, string pName) { return ConfigurationTests.Field<T>(pOwner, pName); }

        /// <summary>
        /// Gauges 101 and 102, each with one job (IDR 101_1/102_1, OID O1/O2, customer ACME/BETA, well
        /// W1/W2, maximum temperature 100/50 degC).
        /// </summary>
        private static string Seed()
        {
            string lFolder = clMainWindowHarness.NewFolder();
            clDataAccessLayer lRecords = new clDataAccessLayer(lFolder);
            string[] lCustomers = { "ACME", "BETA" }, lWells = { "W1", "W2" };
            for (int i = 0; i < 2; i++)
            {
                // For i = 0 this gives gauge 101 and job 101_1; for i = 1, gauge 102 and job
                // 102_1, each listed in its gauge's AssociatedJobs.
                lRecords.AddElement(new clToolRecord { SerialNumber = 101 + i, Type = "QMB", AssociatedJobs = (101 + i) + "_1" });
                // 100 / (i + 1) is integer division: 100 for the first job and 50 for the second;
                // in degF these show as 212 and 122.
                lRecords.AddElement(new clJobRecord { Idr = (101 + i) + "_1", Oid = "O" + (i + 1), Client = lCustomers[i], WellRecord = lWells[i], MaxTemperature = 100 / (i + 1) });
                lRecords.AddElement(new clCustomerRecord { Name = lCustomers[i] });
                lRecords.AddElement(new clWellRecord { Name = lWells[i] });
            }
            Assert.True(lRecords.Save());
            return lFolder;
        }

        private static ArrayList Columns(REPORT_TYPE pType, params int[] pIDs)
        {
            ArrayList lReference = clReport.GetInstance().GetReferenceColumns(pType);
            // Keeps the order of pIDs, not the reference order; First throws
            // InvalidOperationException if an ID is not a reference column.
            return new ArrayList(pIDs.Select(id => lReference.Cast<clColumn>().First(c => c.ID == id)).ToArray());
        }

        /// <summary>
        /// Sets the report columns and degF, runs pTest, then puts back the saved report settings
        /// and degC.
        /// </summary>
        private static void WithReportSettings(Action pTest)
        {
            clConfigReport lReport = clConfig.GetInstance().ReportConfig;
            // The five column lists, plus the bitmap settings below, are saved so the finally
            // block can put them back.
            ArrayList[] lSaved = { lReport.GaugeStatusReportColumns, lReport.GaugeHistoryReportColumns, lReport.CustomerHistoryReportColumns, lReport.WellHistoryReportColumns, lReport.JobHistoryReportColumns };
            bool lHeader = lReport.InsertBitmapInHeader;
            string lBitmap = lReport.BitmapPath;
            BITMAP_POSITION lPosition = lReport.BitmapPosition;
            try
            {
                lReport.GaugeStatusReportColumns = Columns(REPORT_TYPE.REPORT_TYPE_GAUGES_STATUS, 0, 1, 13);
                lReport.JobHistoryReportColumns = Columns(REPORT_TYPE.REPORT_TYPE_JOB_HISTORY, 0, 1, 13);
                lReport.GaugeHistoryReportColumns = Columns(REPORT_TYPE.REPORT_TYPE_THIS_GAUGE_HISTORY, 4, 6, 27);
                lReport.CustomerHistoryReportColumns = Columns(REPORT_TYPE.REPORT_TYPE_CUSTOMER_HISTORY, 4, 6, 27);
                lReport.WellHistoryReportColumns = Columns(REPORT_TYPE.REPORT_TYPE_WELL_HISTORY, 4, 6, 27);
                lReport.ExportIncludeHeader = true;
                lReport.ExportSeparator = "\t";
                // Factor 1.8 and offset 32 turn degC into degF, so 100 gives 212 and 50 gives 122.
                clConfig.GetInstance().SetTemperatureUnits(new clUnitRecord(teMainUnit.U_TEMPERATURE, 1.8, 32, "degF"));
                pTest();
            }
            finally
            {
                lReport.GaugeStatusReportColumns = lSaved[0];
                lReport.GaugeHistoryReportColumns = lSaved[1];
                lReport.CustomerHistoryReportColumns = lSaved[2];
                lReport.WellHistoryReportColumns = lSaved[3];
                lReport.JobHistoryReportColumns = lSaved[4];
                lReport.InsertBitmapInHeader = lHeader;
                lReport.BitmapPath = lBitmap;
                lReport.BitmapPosition = lPosition;
                clConfig.GetInstance().SetTemperatureUnits(new clUnitRecord(teMainUnit.U_TEMPERATURE, 1.0, 0.0, "degC"));
                // Saves the restored settings so that the next load does not pick up this test's
                // values.
                clConfig.GetInstance().Save();
            }
        }

        private static string[] Header(Form pReport)
        {
            return Field<DataGridView>(pReport, "dataGridView1").Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray();
        }

        private static string Rows(Form pReport)
        {
            // Rows are joined with '/' and cells with ','; a null cell value throws here.
            return string.Join("/", Field<DataGridView>(pReport, "dataGridView1").Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join(",", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString()))));
        }

        /// <summary>
        /// Opens the report of pItemKey from the Reports menu and answers its window with pAnswer.
        /// </summary>
        private static void OpenReport(frmMetroTrack pWindow, string pItemKey, Action<Form> pAnswer, params Action<Form>[] pMore)
        {
            // The finally block closes the report window even when an assertion inside pAnswer
            // fails.
            clMainWindowHarness.Answers.Enqueue(d => { try { pAnswer(d); } finally { d.Close(); } });
            foreach (Action<Form> lMore in pMore) clMainWindowHarness.Answers.Enqueue(lMore);
            ConfigurationTests.MenuItem(pWindow, "MENU_REPORT_TEXT", pItemKey).PerformClick();
            // An empty queue shows that each expected window opened and took its handler.
            Assert.Empty(clMainWindowHarness.Answers);
        }

        /// <summary>
        /// Renders the first printed page of the report shown in pReport (no printer needed).
        /// </summary>
        private static Bitmap PrintFirstPage(clAbstractReport pReport, Rectangle pMargins, out bool pMorePages)
        {
            // The page bounds of 850 by 1100, in the hundredths of an inch that printing uses, map
            // one unit to one pixel of this bitmap.
            Bitmap lPage = new Bitmap(850, 1100);
            using (Graphics lGraphics = Graphics.FromImage(lPage))
            {
                lGraphics.Clear(Color.White);
                // BeginPrint is called before PrintPage, as a print document would call them.
                pReport.BeginPrint(null, new PrintEventArgs());
                PrintPageEventArgs lArgs = new PrintPageEventArgs(lGraphics, pMargins, new Rectangle(0, 0, 850, 1100), null);
                pReport.PrintPage(null, lArgs);
                pMorePages = lArgs.HasMorePages;
            }
            return lPage;
        }

        [Fact]
        public void EachReportShowsRowsFromTheRecordsInTheConfiguredUnits()
        {
            clMainWindowHarness.Run(Seed(), lWindow => WithReportSettings(() =>
            {
                List<string> lSeen = new List<string>();
                // Gauge 102 is selected so that the single gauge history report shows only its
                // job.
                Field<IModel>(lWindow, "mModel").SelectGaugeBySerialNumber(102, false);
                foreach (string lKey in new[] { "MENU_REPORT_GAUGES_STATUS_TEXT", "MENU_REPORT_GAUGE_HISTORY_TEXT", "MENU_REPORT_ALL_GAUGE_HISTORY_TEXT",
                    "MENU_REPORT_CUSTOMER_HISTORY_TEXT", "MENU_REPORT_WELL_HISTORY_TEXT", "MENU_REPORT_JOB_HISTORY_TEXT" })
                    OpenReport(lWindow, lKey, d =>
                    {
                        // The last column's header ends with the temperature unit, which shows
                        // that the configured unit is applied.
                        Assert.EndsWith(" (degF)", Header(d).Last());
                        string lRows = Rows(d);
                        Button lNext = Field<Button>(d, "btnNext");
                        // Reports with a selector show one item at a time; Next moves to the
                        // second item, and its label and rows are appended after " > ".
                        if (lNext.Visible && lNext.Enabled) { lNext.PerformClick(); lRows += " > " + Field<Label>(d, "lblSelectorValue").Text + ": " + Rows(d); }
                        lSeen.Add(lRows);
                    });
                // In order: both gauges; gauge 102 only; then, for the all gauges, customer, well
                // and job reports, the first item followed by 102, BETA, W2 and O2.
                Assert.Equal(new[] { "101,QMB,212/102,QMB,122", "BETA,W2,122", "ACME,W1,212 > 102: BETA,W2,122",
                    "ACME,W1,212 > BETA: BETA,W2,122", "ACME,W1,212 > W2: BETA,W2,122", "101,QMB,212 > O2: 102,QMB,122" }, lSeen);
            }));
        }

        [Fact]
        public void ColumnSelectionAndSetupsTakeEffectInTheShownExportedCopiedAndPrintedReport()
        {
            string lLogo = Path.Combine(clMainWindowHarness.NewFolder(), "logo.png"), lExport = Path.Combine(clMainWindowHarness.NewFolder(), "status.txt");
            // A plain red 40 by 40 logo, so its pixels are easy to find on the printed page.
            using (Bitmap lRed = new Bitmap(40, 40)) { using (Graphics g = Graphics.FromImage(lRed)) g.Clear(Color.Red); lRed.Save(lLogo); }
            clMainWindowHarness.Run(Seed(), lWindow => WithReportSettings(() =>
            {
                string lType = clLanguageManager.GetInstance().GetString("TOOL_TYPE_TEXT"), lSN = clLanguageManager.GetInstance().GetString("TOOL_SN_TEXT");
                clMainWindowHarness.Answers.Enqueue(d =>
                {
                    CheckedListBox lColumns = Field<CheckedListBox>(d, "chklstColumns");
                    // Checks only the type and serial number columns and clears every other.
                    for (int i = 0; i < lColumns.Items.Count; i++) lColumns.SetItemChecked(i, (string)lColumns.Items[i] == lType || (string)lColumns.Items[i] == lSN);
                    Field<Button>(d, "btnOK").PerformClick();
                });
                ConfigurationTests.MenuItem(lWindow, "MENU_CONFIGURATION_TEXT", "MNU_REPORT_SELECT_COLUMNS_TEXT").PerformClick();
                // Handlers are dequeued in the order the windows open: the report setup first,
                // then the bitmap setup that its button opens.
                clMainWindowHarness.Answers.Enqueue(d =>
                {
                    Field<CheckBox>(d, "chkBoxInsertHeader").Checked = true;
                    Field<Button>(d, "btnBitmapSetup").PerformClick();
                    Field<Button>(d, "btnOK").PerformClick();
                });
                clMainWindowHarness.Answers.Enqueue(b =>
                {
                    Field<TextBox>(b, "txtBoxBitmapPath").Text = lLogo;
                    Field<RadioButton>(b, "rdButtonRight").Checked = true;
                    Field<Button>(b, "btnOK").PerformClick();
                });
                ConfigurationTests.MenuItem(lWindow, "MENU_CONFIGURATION_TEXT", "MENU_CONFIGURATION_REPORT_TEXT").PerformClick();
                Assert.Empty(clMainWindowHarness.Answers);

                string lCopied = null;
                Bitmap lPage = null;
                OpenReport(lWindow, "MENU_REPORT_GAUGES_STATUS_TEXT", d =>
                {
                    // The header lists the serial number before the type, whatever order the items
                    // were checked in.
                    Assert.Equal(new[] { lSN, lType }, Header(d));
                    Field<Button>(d, "btnExport").PerformClick();
                    Field<Button>(d, "btnClipboard").PerformClick();
                    lCopied = Clipboard.GetText();
                    bool lMore;
                    lPage = PrintFirstPage(Field<clAbstractReport>(d, "_report"), new Rectangle(50, 50, 750, 1000), out lMore);
                }, clMainWindowHarness.FileDialog(lExport));
                // Each cell is followed by the separator, so each line ends with a tab; the header
                // line is written because ExportIncludeHeader is on.
                Assert.Equal(new[] { lSN + "\t" + lType + "\t", "101\tQMB\t", "102\tQMB\t" }, File.ReadAllLines(lExport));
                Assert.Equal(lSN + "\t" + lType + "\t\r\n101\tQMB\t\r\n102\tQMB\t\r\n", lCopied);
                // The logo is drawn stretched in the header, on the right as set in the bitmap setup.
                clReport lLayout = clReport.GetInstance();
                // Middle of the header band, measured from the top margin at 50.
                int lY = 50 + lLayout.headerHeight / 2;
                // The right edge of the margins is 50 + 750 = 800; a point half a logo width and
                // two margins inside it must be red, and the same point measured from the left
                // edge must not be.
                Assert.Equal(Color.Red.ToArgb(), lPage.GetPixel(800 - lLayout.logoWidth / 2 - 2 * lLayout.logoMargin, lY).ToArgb());
                Assert.NotEqual(Color.Red.ToArgb(), lPage.GetPixel(50 + lLayout.logoMargin + lLayout.logoWidth / 2, lY).ToArgb());
            }));
        }

        /// <summary>
        /// The all-gauges history prints each visible gauge from a new page: the last gauge's rows
        /// go on over further pages, and with no visible gauge one page of headers is printed.
        /// </summary>
        [Fact]
        public void AllGaugesHistoryPrintsEveryRowOfTheLastGaugeAndAPageWithoutGauges()
        {
            string lFolder = clMainWindowHarness.NewFolder();
            clModel lEmpty = new clModel(lFolder, null);
            bool lMore;
            // A model on an empty folder has no gauges; the page must still print and report no
            // further page.
            PrintFirstPage(GaugesHistory(lEmpty), new Rectangle(50, 50, 750, 300), out lMore);
            Assert.False(lMore);
            lEmpty.CleanUp();

            clDataAccessLayer lRecords = new clDataAccessLayer(lFolder = clMainWindowHarness.NewFolder());
            // One gauge with 40 jobs, J0 to J39, in its '|' list, so its rows cannot fit in 300
            // units of printable height.
            lRecords.AddElement(new clToolRecord { SerialNumber = 5, AssociatedJobs = string.Join("|", Enumerable.Range(0, 40).Select(i => "J" + i)) });
            for (int i = 0; i < 40; i++) lRecords.AddElement(new clJobRecord { Idr = "J" + i, Client = "C" + i });
            Assert.True(lRecords.Save());
            clModel lModel = new clModel(lFolder, null);
            PrintFirstPage(GaugesHistory(lModel), new Rectangle(50, 50, 750, 300), out lMore);
            Assert.True(lMore);
            lModel.CleanUp();
        }

        private static clAbstractReport GaugesHistory(clModel pModel)
        {
            clAbstractReport lReport = new clReportGaugesHistory(Columns(REPORT_TYPE.REPORT_TYPE_GAUGES_HISTORY, 4), pModel, new clReportDataManager(pModel));
            // All the report's columns are displayed, here only column 4.
            lReport.SetDisplayedColumns(lReport.GetColumns());
            return lReport;
        }
    }
}

/*
 * Tests the gauge search: free text, the serial number list, deleted gauges and the advanced
 * filters, first on the model alone and then through the main window. NewDatabase writes a small
 * database of wells, customers, a job and three gauges, and each test opens it in its own folder.
 * The window test reads private controls by reflection, drives them the way a user would, and
 * pumps messages after each step so the window can react. Filters live in a shared manager, so the
 * tests clear them in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MetroTrack;
using MetroTrack.Data;
using MetroTrack.Data.Advanced_Search;
using MetroTrack.Interfaces;
using MetroTrack.Model;
using Xunit;

namespace Tests.MetroTrack
{
    public class SearchTests
    {
        /// <summary>
        /// A private field of pObject (or of its base classes), by name.
        /// </summary>
        internal static T Field<T>(object pObject, string pName)
        {
            // Type.GetField does not return private fields declared on a base class, so each type
            // up the chain is tried in turn.
            for (Type lType = pObject.GetType(); lType != null; lType = lType.BaseType)
            {
                FieldInfo lField = lType.GetField(pName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (lField != null) return (T)lField.GetValue(pObject);
            }
            // Reached when no type in the chain declares the field.
            throw new MissingFieldException(pName);
        }

        /// <summary>
        /// Writes gauges 1001 (on well NORTH-7 for ACME, job 1001_1), 2002 and a deleted 3003.
        /// </summary>
        internal static string NewDatabase()
        {
            string lFolder = clMainWindowHarness.NewFolder();
            clModel lModel = new clModel(lFolder, null);
            var lDal = ((IModelMaintenance)lModel).GetAccessLayerObject();
            lDal.AddElement(new clWellRecord { Name = "NORTH-7" });
            lDal.AddElement(new clCustomerRecord { Name = "ACME" });
            // Only job 1001_1 points to the well and the customer, so a search on either can only
            // find gauge 1001.
            lDal.AddElement(new clJobRecord { Idr = "1001_1", WellRecord = "NORTH-7", Client = "ACME", StartDate = new DateTime(2020, 1, 1) });
            lDal.AddElement(new clToolRecord { SerialNumber = 1001, Type = "QMB", GaugeStatus = GAUGE_STATUS.GAUGE_STATUS_STAND_BY, AssociatedJobs = "1001_1" });
            lDal.AddElement(new clToolRecord { SerialNumber = 2002, Type = "QPG", GaugeStatus = GAUGE_STATUS.GAUGE_STATUS_MAINTENANCE });
            // Deleted with a cause, unlike the gauge deleted without one later in this file.
            lDal.AddElement(new clToolRecord { SerialNumber = 3003, Type = "QMB", GaugeStatus = GAUGE_STATUS.GAUGE_STATUS_DELETED, GaugeDeleteCause = GAUGE_DELETE_CAUSE.GAUGE_DELETE_CAUSE_SCRAPPED });
            lModel.SaveDataBase();
            lModel.CleanUp();
            return lFolder;
        }

        /// <summary>
        /// Serial numbers of the gauge list's rows, and of the selected row.
        /// </summary>
        internal static long[] ListedGauges(frmMetroTrack pWindow, out long pSelected)
        {
            DataGridView lGrid = Field<DataGridView>(Field<object>(pWindow, "_gaugeDisplay"), "dataGridView1");
            // Column 0 holds the serial number as a boxed long, or the cast throws; -1 means that
            // no row is selected.
            pSelected = lGrid.SelectedRows.Count > 0 ? (long)lGrid.SelectedRows[0].Cells[0].Value : -1;
            return lGrid.Rows.Cast<DataGridViewRow>().Select(r => (long)r.Cells[0].Value).ToArray();
        }

        /// <summary>
        /// Waits for the first search, which start-up runs from a timer.
        /// </summary>
        internal static void WaitForList(frmMetroTrack pWindow)
        {
            long lSelected;
            // Gives up after about 5 s without failing; an empty list then shows up in the
            // caller's next assertion.
            for (int i = 0; i < 50 && ListedGauges(pWindow, out lSelected).Length == 0; i++)
                clMainWindowHarness.Pump(100);
        }

        private static long[] SerialNumbers(IEnumerable<clToolRecord> pTools)
        {
            return pTools.Select(t => t.SerialNumber).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void TextSearchMatchesWellsCustomersJobsAndGaugesButFindsADeletedGaugeOnlyByItsNumber()
        {
            clModel lModel = new clModel(NewDatabase(), null);
            try
            {
                // Lower case still finds the customer ACME, and "qPg" finds the QPG type, so the
                // text search ignores case.
                lModel.SearchFromString("acme");
                Assert.Equal(new long[] { 1001 }, SerialNumbers(lModel.GetCurrentSearchResult()));
                lModel.SearchFromString("qPg");
                Assert.Equal(new long[] { 2002 }, SerialNumbers(lModel.GetCurrentSearchResult()));
                // QMB is also the type of gauge 3003, which stays out because it is deleted.
                lModel.SearchFromString("QMB");
                Assert.Equal(new long[] { 1001 }, SerialNumbers(lModel.GetCurrentSearchResult()));
                // The deleted gauge is found only by its full serial number.
                lModel.SearchFromString("3003");
                Assert.Equal(new long[] { 3003 }, SerialNumbers(lModel.GetCurrentSearchResult()));
            }
            finally { lModel.CleanUp(); }
        }

        [Fact]
        public void TheSerialNumberListStaysInNumericOrderWhenTheRecordsChange()
        {
            clModel lModel = new clModel(NewDatabase(), null);
            ucGaugeSettings lPanel = new ucGaugeSettings(lModel, null);
            try
            {
                ((IModelMaintenance)lModel).GetAccessLayerObject().AddElement(new clToolRecord { SerialNumber = 999, Type = "QMB" });
                lPanel.RefreshFromDatabaseUpdated();
                // Text order would put "1001" before "999"; numeric order puts 999 first, and the
                // deleted 3003 is not listed.
                Assert.Equal(new object[] { "999", "1001", "2002" }, Field<ComboBox>(lPanel, "cmbBoxGaugeList").Items.Cast<object>().ToArray());
            }
            finally { lPanel.CleanUp(); lModel.CleanUp(); }
        }

        [Fact]
        public void AGaugeWithTheDeletedStatusIsLeftOutEvenWithoutADeleteCause()
        {
            clModel lModel = new clModel(NewDatabase(), null);
            try
            {
                // Deleted with no cause chosen in the delete dialog.
                clToolRecord lGauge = lModel.GetToolFromSN(2002);
                lGauge.GaugeStatus = GAUGE_STATUS.GAUGE_STATUS_DELETED;
                lModel.UpdateElement(lGauge);
                // GetAvailableSerialNumbers(false), like the search, leaves out the gauge with the
                // deleted status, while GetToolRecords(true) still returns all three.
                Assert.Equal(new object[] { "1001" }, lModel.GetAvailableSerialNumbers(false).ToArray());
                lModel.SearchFromString(string.Empty);
                Assert.Equal(new long[] { 1001 }, SerialNumbers(lModel.GetCurrentSearchResult()));
                Assert.Equal(new long[] { 1001, 2002, 3003 }, SerialNumbers(lModel.GetToolRecords(true)));
            }
            finally { lModel.CleanUp(); }
        }

        [Fact]
        public void FiltersOfOnePropertyAddUpAndFiltersOfSeveralPropertiesNarrowDown()
        {
            clModel lModel = new clModel(NewDatabase(), null);
            var lFilters = clAdvancedSearchFiltersManager.GetInstance();
            try
            {
                foreach (GAUGE_STATUS lStatus in new[] { GAUGE_STATUS.GAUGE_STATUS_STAND_BY, GAUGE_STATUS.GAUGE_STATUS_MAINTENANCE })
                    lFilters.AddFilter(new clGaugeStatusAdvancedSearchItem("GaugeStatus", "Status", SELECTION.SELECTION_TOOL) { PropertyValue = lStatus });
                Assert.True(lModel.ExecuteSearchByAdvancedFiltering(false));
                Assert.Equal(new long[] { 1001, 2002 }, SerialNumbers(lModel.GetCurrentSearchResult()));

                // A job property keeps the gauges of the jobs that have it.
                lFilters.AddFilter(new clAdvancedSearchItem("WellRecord", "Well", SELECTION.SELECTION_JOB) { PropertyValue = "NORTH-7" });
                Assert.True(lModel.ExecuteSearchByAdvancedFiltering(false));
                // The job filter on another property narrows the result to gauges that also pass
                // it.
                Assert.Equal(new long[] { 1001 }, SerialNumbers(lModel.GetCurrentSearchResult()));
            }
            finally { lFilters.ClearFilters(); lModel.CleanUp(); }
        }

        [Fact]
        public void FindsGaugesBySearchSerialNumberHistoryAndFilter()
        {
            try
            {
                clMainWindowHarness.Run(NewDatabase(), lWindow =>
                {
                    object lSettings = Field<object>(lWindow, "_gaugeSettings");
                    long lSelected;
                    WaitForList(lWindow);
                    // The deleted gauge 3003 is not listed.
                    Assert.Equal(new long[] { 1001, 2002 }, ListedGauges(lWindow, out lSelected));
                    ComboBox lHistory = Field<ComboBox>(lSettings, "cmbboxGaugeHistory");
                    DataGridView lJobs = Field<DataGridView>(Field<object>(Field<object>(lWindow, "_jobDisplay"), "_jobList"), "dataGridView1");

                    // Choosing a row selects its gauge: properties, job tab, history.
                    DataGridView lGauges = Field<DataGridView>(Field<object>(lWindow, "_gaugeDisplay"), "dataGridView1");
                    // Rows are in serial number order, so row 1 is gauge 2002.
                    lGauges.CurrentCell = lGauges.Rows[1].Cells[1];
                    // The pump lets the selection events run before the properties, job tab and
                    // history are read.
                    clMainWindowHarness.Pump(300);
                    Assert.EndsWith("#2002", Field<Control>(lSettings, "grpboxGaugeProperty").Text);
                    Assert.EndsWith("2002", Field<TabPage>(lWindow, "_jobPage").Text);
                    // Gauge 2002 has no job, so the job list is empty.
                    Assert.Empty(lJobs.Rows);
                    Assert.Equal("2002", lHistory.Items[0]);

                    // Text search on the well's name, with Enter: its gauge is listed and selected.
                    TextBox lSearch = Field<TextBox>(lSettings, "txtboxTextualSearch");
                    lSearch.Text = "north";
                    // OnKeyDown is protected, so it is invoked by reflection to act as if Enter
                    // were pressed in the box.
                    typeof(TextBox).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(lSearch, new object[] { new KeyEventArgs(Keys.Return) });
                    clMainWindowHarness.Pump(300);
                    Assert.Equal(new long[] { 1001 }, ListedGauges(lWindow, out lSelected));
                    Assert.Equal(1001, lSelected);
                    Assert.EndsWith("#1001", Field<Control>(lSettings, "grpboxGaugeProperty").Text);
                    // The job list now shows the job of 1001, the only job in the database.
                    Assert.Equal(new[] { "1001_1" }, lJobs.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray());

                    // Picking a serial number.
                    ComboBox lSerialNumbers = Field<ComboBox>(lSettings, "cmbBoxGaugeList");
                    Assert.Equal(new object[] { "1001", "2002" }, lSerialNumbers.Items.Cast<object>().ToArray());
                    lSerialNumbers.SelectedItem = "2002";
                    clMainWindowHarness.Pump(300);
                    Assert.Equal(new long[] { 2002 }, ListedGauges(lWindow, out lSelected));
                    // Picking from the serial number list both narrows the gauge list and selects
                    // that row.
                    Assert.Equal(2002, lSelected);

                    // The history holds the gauges selected, latest first; picking one finds it again.
                    Assert.Equal(new object[] { "2002", "1001" }, lHistory.Items.Cast<object>().Take(2).ToArray());
                    lHistory.SelectedItem = "1001";
                    clMainWindowHarness.Pump(300);
                    Assert.Equal(new long[] { 1001 }, ListedGauges(lWindow, out lSelected));
                    Assert.Equal(1001, lSelected);

                    // Filter panel: the menu offers the stored values; a status keeps its gauges only.
                    object lFiltering = Field<object>(lSettings, "_ucFiltering");
                    // OnClick is invoked on the add filter control, which opens the menu of
                    // filterable properties.
                    typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Control>(lFiltering, "_cmbAddFilter"), new object[] { EventArgs.Empty });
                    clMainWindowHarness.Pump(300);
                    ContextMenuStrip lMenu = Field<ContextMenuStrip>(lFiltering, "ctmnuFilter");
                    // Each menu item carries its search item in Tag; the status item is found by
                    // property name, not by its text.
                    ToolStripMenuItem lStatus = lMenu.Items.OfType<ToolStripMenuItem>().Single(i => ((clAbstractAdvancedSearchItem)i.Tag).PropertyName == "GaugeStatus");
                    // The menu is closed before the sub item is clicked, so no menu stays open
                    // while the test goes on.
                    lMenu.Close();
                    // The sub item is matched against the text the program makes for the
                    // maintenance status.
                    lStatus.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == global::MetroTrack.Utils.clMetroTrackUtils.ConvertGaugeStatusToString(GAUGE_STATUS.GAUGE_STATUS_MAINTENANCE)).PerformClick();
                    clMainWindowHarness.Pump(300);
                    Assert.Equal(new long[] { 2002 }, ListedGauges(lWindow, out lSelected));
                    DataGridView lFilters = Field<DataGridView>(lFiltering, "dtgridFilters");
                    Assert.Equal(1, lFilters.Rows.Count);
                    // Its remove cell takes the filter off.
                    typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(lFilters, new object[] { new DataGridViewCellEventArgs(2, 0) });
                    clMainWindowHarness.Pump(300);
                    Assert.Equal(0, lFilters.Rows.Count);
                    // With no filter left, both gauges that are not deleted are listed again.
                    Assert.Equal(new long[] { 1001, 2002 }, ListedGauges(lWindow, out lSelected));
                });
            }
            finally { clAdvancedSearchFiltersManager.GetInstance().ClearFilters(); }
        }
    }
}

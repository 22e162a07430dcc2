/*
 * Shows job records in a grid whose columns come from the configured job list columns, plus a
 * hidden first column holding each record's Idr. The constructor binds the grid to a filtered list
 * through a BindingSource and then builds the columns. SetJobList replaces the rows, filling each
 * row's Field from the model's well record, and reselects the row whose Idr was selected before.
 * Clicks on link-type columns treat the cell value as a file path to open, while double clicks go
 * to the caller's handler; RefreshDisplay, run on Load, fits the grid to the control.
 */
using MetroTrack.Config;
using MetroTrack.Data;
using MetroTrack.Interfaces;
using MetroTrack.Reports;
using TordaVik.Managers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace MetroTrack
{
    public partial class ucJobList : UserControl
    {
        private IModel _model;
        /// <summary>
        /// Written by the SelectionChanged handler only when a row is selected, so it keeps the
        /// last Idr when the selection becomes empty.
        /// </summary>
        private string _currentlySelectedIDR;
        private DataGridViewCellEventHandler _datagridHandler;
        private ArrayList _columns;
        private BindingSource _bindingSource;
        /// <summary>
        /// The grid gets its rows from this list through _bindingSource, so rows are replaced by
        /// changing this list rather than the grid.
        /// </summary>
        private clFilteredList<clDisplayedJobRecord> _data;
        /// <summary>
        /// Recreated by every RefreshColumns, which adds it first after clearing the columns, so
        /// its Index is 0 there; CurrentIDR and the selection handler read the Idr through it.
        /// </summary>
        private DataGridViewTextBoxColumn _dtgridviewColumnIDR;

        #region CONSTRUCTOR 
        /// <summary>
        /// The order matters: InitializeComponent creates dataGridView1, SetupGraphics binds it to
        /// _data, which must already exist, and RefreshColumns then creates _dtgridviewColumnIDR,
        /// which the selection code indexes into.
        /// </summary>
        public ucJobList(IModel pModel, DataGridViewCellEventHandler pHandler)
        {
            _model = pModel;
            _datagridHandler = pHandler; // e.g. when a job record is double clicked and displayed
            _columns = clConfig.GetInstance().MainDisplayConfig.JobListColumns;
            _data = new clFilteredList<clDisplayedJobRecord>();
            _currentlySelectedIDR = String.Empty;

            InitializeComponent();
            SetupGraphics();

            RefreshColumns();

            // Only double clicks go to the caller's handler; single clicks on link cells are
            // handled here.
            this.dataGridView1.CellDoubleClick += pHandler;
        }
        #endregion

        #region PRIVATE METHODS
        private void SetupGraphics()
        {
            clGraphicalSettings.GetInstance().ApplyColors(this.Controls,
                clAppearance.BackColorLevel2,
                clAppearance.BackColorLevel2,
                clAppearance.BackColorLevel3,
                clAppearance.TitleColor);
            clGraphicalSettings.GetInstance().ApplyFont(this.Controls, clGraphicalSettings.GetInstance().FontTextSmall);
            this.BackColor = clAppearance.BackColorLevel3;

            dataGridView1.ColumnHeadersDefaultCellStyle = clGraphicalSettings.GetInstance().HeaderStyle;
            this.dataGridView1.DefaultCellStyle.BackColor = clAppearance.CELL_BACKCOLOR;
            this.dataGridView1.DoubleBuffered(true);
            this.dataGridView1.CellContentClick += DataGridView1_CellContentClick;
            // With auto generation off, only the columns built in RefreshColumns appear, each
            // bound by its DataPropertyName.
            this.dataGridView1.AutoGenerateColumns = false;

            _bindingSource = new BindingSource(_data, null);            
            this.dataGridView1.DataSource = _bindingSource;

            this.dataGridView1.BackgroundColor = clAppearance.BackColorLevel3;
        }
        private void RefreshColumnWidth()
        {
            // ColumnCount includes the hidden IDR column, so the width is split among the
            // configured columns. For example, a width of 611 with IDR plus 5 columns gives 611 /
            // 5 = 122. Hidden configured columns still count. At least one configured column is
            // needed, because with only IDR the divisor is zero.
            int colWidth = dataGridView1.Width / (dataGridView1.ColumnCount - 1);

            // make all columns be the same size
            foreach (DataGridViewColumn col in dataGridView1.Columns)
            {
                col.Width = colWidth;
            }

            // and make the last column ignore this rule, to keep things in order:
            dataGridView1.Columns[dataGridView1.ColumnCount - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }
        /// <summary>
        /// Scans the rows in order and stops at the first whose IDR cell compares equal to the
        /// given Idr. If no row matches, the selection is left as the grid set it.
        /// </summary>
        private void RestoreCurrentSelection(string pCurrentlySelectedIDR)
        {
            foreach (DataGridViewRow dr in dataGridView1.Rows)
            {
                if (((string)dr.Cells[_dtgridviewColumnIDR.Index].Value).CompareTo(pCurrentlySelectedIDR) == 0)
                {
                    dr.Selected = true;
                    // CurrentCell is set for each visible cell in turn, so it ends on the row's
                    // last visible cell, which moves the grid's current row to the match.
                    foreach (DataGridViewCell cell in dr.Cells)
                    {
                        if (cell.Visible)
                            this.dataGridView1.CurrentCell = cell;
                    }                    
                    break;
                }
            }
        }
        #endregion

        #region INTERNAL METHODS
        internal void RefreshDisplay()
        {
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.Width = this.ClientRectangle.Width;
            this.dataGridView1.Height = this.ClientRectangle.Height;
            RefreshColumnWidth();
        }
        /// <summary>
        /// A null list returns early and leaves the displayed rows as they are. The previous Idr is
        /// read before clearing, because clearing the rows drops the selection.
        /// </summary>
        internal void SetJobList(List<clJobRecord> pRecords)
        {
            if (pRecords == null) return;
            string previousSelectedIDR = CurrentIDR();

            _data.RemoveFilter();           
            _data.Clear();
            foreach (clJobRecord jr in pRecords)
            {
                clDisplayedJobRecord djr = new clDisplayedJobRecord(jr);
                clWellRecord wr = _model.GetWellRecordFromName(jr.WellRecord);
                // Records whose well name the model can't resolve get an empty Field.
                djr.Field = wr != null ? wr.Field : String.Empty;
                _data.Add(djr);
            }
            
            RestoreCurrentSelection(previousSelectedIDR);
        }        
        /// <summary>
        /// MultiSelect is off, so at most one row is selected and SelectedRows[0] is that row.
        /// </summary>
        internal string CurrentIDR()
        {
            if (dataGridView1.SelectedRows.Count > 0)
                return (string)dataGridView1.SelectedRows[0].Cells[_dtgridviewColumnIDR.Index].Value;
            else
                return String.Empty;
        }
        /// <summary>
        /// Removes the rows only; the columns built by RefreshColumns stay.
        /// </summary>
        internal void Clear()
        {
            _data.Clear();
        }        
        /// <summary>
        /// Saves the current rows, empties the list, rebuilds every column from the configuration
        /// read again, then adds the same rows back so that they bind to the new columns. The
        /// selection isn't restored here.
        /// </summary>
        internal void RefreshColumns()
        {
            List<clDisplayedJobRecord> temp = _data.ToList<clDisplayedJobRecord>(); // enumerable
            _data.Clear();

            _columns = clConfig.GetInstance().MainDisplayConfig.JobListColumns;
            dataGridView1.Columns.Clear();

            _dtgridviewColumnIDR = new DataGridViewTextBoxColumn();
            _dtgridviewColumnIDR.HeaderText = "IDR";
            _dtgridviewColumnIDR.DataPropertyName = "Idr";
            _dtgridviewColumnIDR.Visible = false;
            _dtgridviewColumnIDR.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            // The hidden column is kept at its minimum width.
            _dtgridviewColumnIDR.Width = _dtgridviewColumnIDR.MinimumWidth;
            dataGridView1.Columns.Add(_dtgridviewColumnIDR);

            // Build columns according to the current configuration
            foreach (clColumn c in _columns)
            {
                if (c.MeasureType == REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_LINK)
                {
                    DataGridViewLinkColumn colLink = new DataGridViewLinkColumn();
                    colLink.HeaderText = c.LongName();
                    colLink.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    colLink.DataPropertyName = c.PropertyName;
                    colLink.Visible = c.Displayed;
                    // The Tag holds the column's configuration. The click handler treats a null
                    // Tag, as on the IDR column, as a column that is not configured.
                    colLink.Tag = c;
                    dataGridView1.Columns.Add(colLink);
                }
                else
                {
                    DataGridViewTextBoxColumn colText = new DataGridViewTextBoxColumn();
                    colText.HeaderText = c.LongName();
                    colText.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    colText.DataPropertyName = c.PropertyName;
                    colText.Visible = c.Displayed;
                    colText.Tag = c;
                    dataGridView1.Columns.Add(colText);
                }
            }

            foreach (clDisplayedJobRecord dr in temp)
            {
                _data.Add(dr);
            }

            RefreshColumnWidth();
        }
        #endregion

        #region EVENTHANDLERS
        /// <summary>
        /// Header clicks have RowIndex -1 and fail the row range test, so only data cells in link
        /// columns reach the file opening code.
        /// </summary>
        void DataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((this.dataGridView1.Columns[e.ColumnIndex]).Tag == null)
                return;

            if (e.ColumnIndex < 0 || e.ColumnIndex >= this.dataGridView1.Columns.Count)
                return;

            if (e.RowIndex < 0 || e.RowIndex >= this.dataGridView1.Rows.Count)
                return;
                        
            // The cell value is treated as a file path. It is opened with its default application
            // only if the file exists; otherwise, or when no application opens it (Process.Start
            // throws, as under Mono without xdg-open), an error box is shown.
            if ((this.dataGridView1.Columns[e.ColumnIndex].Tag as clColumn ).MeasureType == REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_LINK)
            {
                // Convert.ToString gives an empty string for a null cell value, so File.Exists is
                // false and the error box is shown.
                string pathFile = Convert.ToString(this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                bool lOpened = false;
                if (System.IO.File.Exists(pathFile))
                    try { System.Diagnostics.Process.Start(this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()); lOpened = true; }
                    catch (System.ComponentModel.Win32Exception) { }
                if (!lOpened)
                    MessageBox.Show(
                        clLanguageManager.GetInstance().GetString("ERROR_TEXT"),
                        clLanguageManager.GetInstance().GetString("ERROR_TEXT"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
            }
        }        
        void ucJobList_Load(object sender, EventArgs e)
        {
            RefreshDisplay();
        }
        /// <summary>
        /// Keeps _currentlySelectedIDR in step with the row the user picks.
        /// </summary>
        void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count > 0)
                _currentlySelectedIDR = (string)dataGridView1.SelectedRows[0].Cells[_dtgridviewColumnIDR.Index].Value;
        }
        #endregion
    }
}

/*
 * Shows the tool database as a one-column grid of serial numbers and lets the user add, edit or
 * remove records through dlgEditToolRecordElement. Each change goes through the access layer of
 * IModelMaintenance, then the model saves the database and RefreshDataSource reloads every record
 * and rebuilds the grid. _currentRecords is replaced on each reload and kept in grid row order,
 * which the edit and remove handlers rely on to turn a row index back into a record.
 * RefreshDisplay and the Resize handler fit the grid to its rows and keep the buttons along the
 * bottom.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TordaVik.Managers;
using MetroTrack.Data;
using MetroTrack.Interfaces;

namespace MetroTrack.View.Maintenance
{
    /// <summary>
    /// Maintenance view of the tool database: lists every gauge by serial number, and adds, edits
    /// (double click) and removes gauges, saving the database after each change.
    /// </summary>
    public class dlgEditToolDatabase : Form
    {
        #region Fields
        /// <summary>
        /// Holds the same object the constructor received as IModel, so the "as IModel" casts in
        /// the handlers give back that model.
        /// </summary>
        private IModelMaintenance _maintenanceObject;
        /// <summary>
        /// Filled in grid row order, so grid row i is _currentRecords[i].
        /// </summary>
        private List<clToolRecord> _currentRecords;

        private DataGridView dataGridView1;
        private Button btnRemoveItem;
        private Button btnAddItem;
        private Button btnExit;
        #endregion

        #region Constructor
        /// <summary>
        /// pModel must also implement IModelMaintenance, or this cast throws. SetupGraphics adds
        /// the grid's only column, which RefreshDataSource needs.
        /// </summary>
        public dlgEditToolDatabase(IModel pModel)
        {
            _maintenanceObject = (IModelMaintenance)pModel;
            InitializeComponent();
            SetupGraphics();
            SetStrings();
            // Unlike in the event handlers, the result is not checked here, so a failed first load
            // reports nothing.
            RefreshDataSource();
        }
        #endregion

        #region Methods
        private void SetupGraphics()
        {
            // The shared colours and font are applied first, so the grid and button colours set
            // below override them.
            this.BackColor = clAppearance.BackColorLevel1;
            clGraphicalSettings.GetInstance().ApplyColors(this.Controls, clAppearance.BackColorLevel1, clAppearance.BackColorLevel2, clAppearance.BackColorLevel3, clAppearance.TitleColor);
            clGraphicalSettings.GetInstance().ApplyFont(this.Controls, clGraphicalSettings.GetInstance().FontTextSmall);

            dataGridView1.ColumnHeadersDefaultCellStyle = clGraphicalSettings.GetInstance().HeaderStyle;
            dataGridView1.BackgroundColor = Color.White;
            dataGridView1.DefaultCellStyle.BackColor = clAppearance.CELL_BACKCOLOR;
            btnAddItem.BackColor = clAppearance.BUTTON_COLOR;
            btnRemoveItem.BackColor = clAppearance.BUTTON_COLOR;
            btnExit.BackColor = clAppearance.BUTTON_COLOR;

            // Each row added by RefreshDataSource carries one value, the serial number, for this
            // column.
            DataGridViewTextBoxColumn lColumn = new DataGridViewTextBoxColumn();
            lColumn.HeaderText = clLanguageManager.GetInstance().GetString("RECORDS_TEXT");
            lColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridView1.Columns.Add(lColumn);
        }

        private void SetStrings()
        {
            btnExit.Text = clLanguageManager.GetInstance().GetString("BTN_EXIT_TEXT");
            btnAddItem.Text = clLanguageManager.GetInstance().GetString("BTN_ADD_ELEMENT_TEXT");
            btnRemoveItem.Text = clLanguageManager.GetInstance().GetString("BTN_REMOVE_ELEMENT_TEXT");
            this.Text = clLanguageManager.GetInstance().GetString("MNU_MAINTENANCE_VIEW_TOOL_DATABASE_TEXT");
        }

        /// <summary>
        /// Reloads the records and rebuilds the grid. Returns false if anything throws, and the
        /// callers report error -1001.
        /// </summary>
        private bool RefreshDataSource()
        {
            bool lResult = true;
            try
            {
                // The list is replaced, not updated, and the grid is rebuilt in the same order,
                // which keeps row i matched to record i.
                _currentRecords = _maintenanceObject.GetAccessLayerObject().GetToolRecords();
                dataGridView1.Rows.Clear();
                foreach (clToolRecord lRecord in _currentRecords)
                    dataGridView1.Rows.Add(new Object[] { lRecord.SerialNumber });

                // Remove is disabled when no records are left, e.g. after the last one is removed.
                btnRemoveItem.Enabled = _currentRecords.Count != 0;
                // Called after the rows are added, so that the height it computes counts them.
                RefreshDisplay();
            }
            catch (Exception)
            {
                // Any exception, from loading or from filling the grid, ends here; the grid may
                // then be only partly filled.
                lResult = false;
            }
            return lResult;
        }

        /// <summary>
        /// Fits the grid height to the header and rows, capped so it stays above the buttons.
        /// </summary>
        private void RefreshDisplay()
        {
            int lHeight = 0;
            // Starts from the header cell's height; each pass reads column 0, which with the
            // single column here is the header height of 30.
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
                lHeight = Math.Max(lHeight, dataGridView1.Columns[0].HeaderCell.Size.Height);
            foreach (DataGridViewRow lRow in dataGridView1.Rows)
                lHeight += lRow.Height;
            lHeight += dataGridView1.Margin.Bottom;
            // Controls[0] of a DataGridView is its horizontal scroll bar, whose height counts only
            // while it is shown.
            if (dataGridView1.Controls[0].Visible)
                lHeight += dataGridView1.Controls[0].Height;
            // For example, a 30 header plus 20 rows of 22 plus a margin of 3 gives 473, which is
            // capped to btnAddItem.Top minus VERTICAL_SPACE so the grid never covers the buttons.
            dataGridView1.Height = Math.Min(lHeight, btnAddItem.Top - clAppearance.VERTICAL_SPACE);
            dataGridView1.Width = this.ClientRectangle.Width;
            dataGridView1.Location = new Point(0, 0);
        }

        /// <summary>
        /// The grid is read-only to the user and selects one full row at a time, so SelectedRows
        /// holds at most one row; btnExit's DialogResult.OK closes the form when it is shown
        /// modally.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            this.btnRemoveItem = new Button();
            this.btnAddItem = new Button();
            this.btnExit = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();

            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            this.dataGridView1.ColumnHeadersHeight = 30;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Dock = DockStyle.Top;
            this.dataGridView1.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(469, 359);
            this.dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);

            this.btnRemoveItem.Image = global::MetroTrack.Properties.Resources.ICON_REMOVE;
            this.btnRemoveItem.Location = new Point(316, 405);
            this.btnRemoveItem.Size = new Size(140, 45);
            this.btnRemoveItem.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnRemoveItem.Click += new EventHandler(this.btnRemoveItem_Click);

            this.btnAddItem.Image = global::MetroTrack.Properties.Resources.ICON_ADD;
            this.btnAddItem.Location = new Point(164, 405);
            this.btnAddItem.Size = new Size(140, 45);
            this.btnAddItem.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnAddItem.Click += new EventHandler(this.btnAddItem_Click);

            this.btnExit.DialogResult = DialogResult.OK;
            this.btnExit.Image = global::MetroTrack.Properties.Resources.ICON_EXIT;
            this.btnExit.Location = new Point(12, 405);
            this.btnExit.Size = new Size(140, 45);
            this.btnExit.TextImageRelation = TextImageRelation.ImageBeforeText;

            this.ClientSize = new Size(469, 462);
            this.Controls.Add(this.btnRemoveItem);
            this.Controls.Add(this.btnAddItem);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Resize += new EventHandler(this.dlgEditToolDatabase_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Events
        /// <summary>
        /// A null record makes the element dialog create a gauge with default values; the serial
        /// numbers already used, deleted gauges included, are refused.
        /// </summary>
        private void btnAddItem_Click(object sender, EventArgs e)
        {
            dlgEditToolRecordElement lDialog = new dlgEditToolRecordElement(null,
                (_maintenanceObject as IModel).GetAvailableSerialNumbers(true), false, true);
            if (lDialog.ShowDialog() == DialogResult.OK)
            {
                // Only an OK answer stores the dialog's new record; saving follows, then the
                // reload shows the stored state.
                _maintenanceObject.GetAccessLayerObject().AddElement(lDialog.Record);
                (_maintenanceObject as IModel).SaveDataBase();
                // The add and the save are already done when the reload fails; only error -1001 is
                // reported.
                if (!RefreshDataSource())
                    clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1001"));
            }
        }

        /// <summary>
        /// The element dialog edits the listed record in place; UpdateElement then stores it.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a header double-click.
            if (e.RowIndex < 0 || e.RowIndex >= _currentRecords.Count)
                return;
            dlgEditToolRecordElement lDialog = new dlgEditToolRecordElement(_currentRecords[e.RowIndex], null, true, true);
            if (lDialog.ShowDialog() == DialogResult.OK)
            {
                // Nothing is stored or saved unless the dialog ends with OK.
                _maintenanceObject.GetAccessLayerObject().UpdateElement(lDialog.Record);
                (_maintenanceObject as IModel).SaveDataBase();
                // The reload replaces _currentRecords, so the record just edited is dropped from
                // it and a fresh copy is listed.
                if (!RefreshDataSource())
                    clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1001"));
            }
        }

        private void btnRemoveItem_Click(object sender, EventArgs e)
        {
            // With no rows there is no selection and nothing happens.
            if (dataGridView1.SelectedRows.Count > 0)
            {
                int lRow = dataGridView1.SelectedRows[0].Index;
                if (lRow < 0)
                    return;
                // Uses the invariant that grid row i is _currentRecords[i].
                clToolRecord lRecord = _currentRecords[lRow];
                if (MessageBox.Show(clLanguageManager.GetInstance().GetString("REMOVE_ELEMENT_CONFIRMATION_TEXT"), clLanguageManager.GetInstance().GetString("WARNING_TEXT"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    // Runs only after the user answers Yes: remove, then save, then reload.
                    _maintenanceObject.GetAccessLayerObject().RemoveElement(lRecord);
                    (_maintenanceObject as IModel).SaveDataBase();
                    if (!RefreshDataSource())
                        clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1001"));
                }
            }
        }

        /// <summary>
        /// Places Exit at the bottom left and Add and Remove at the bottom right.
        /// </summary>
        private void dlgEditToolDatabase_Resize(object sender, EventArgs e)
        {
            // Exit moves first because the other two buttons take their top from it.
            btnExit.Location = new Point(clAppearance.HORIZONTAL_SPACE, this.ClientRectangle.Height - btnExit.Height - clAppearance.VERTICAL_SPACE);
            // Add sits far enough from the right edge to leave room for both buttons and two
            // spaces, e.g. 469 - 140 - 140 - 2 × HORIZONTAL_SPACE.
            btnAddItem.Location = new Point(this.ClientRectangle.Width - btnAddItem.Width - btnRemoveItem.Width - 2 * clAppearance.HORIZONTAL_SPACE, btnExit.Top);
            btnRemoveItem.Location = new Point(btnAddItem.Right + clAppearance.HORIZONTAL_SPACE, btnExit.Top);
            // Runs after the buttons move, because its height cap uses the new btnAddItem.Top.
            RefreshDisplay();
        }
        #endregion
    }
}

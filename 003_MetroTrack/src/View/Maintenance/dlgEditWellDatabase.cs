/*
 * Lists the well records from the maintenance model's access layer in a single-column grid and
 * lets the user add, edit or remove them. Each change goes through dlgEditwellRecordElement, is
 * written through the access layer, saved with SaveDataBase, and then RefreshDataSource reloads
 * _currentRecords and rebuilds the rows. Grid row i shows _currentRecords[i], so the handlers use
 * a row index directly as a list index. RefreshDisplay sizes the grid to its content above the
 * buttons, and the Resize handler moves the buttons before calling it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TordaVik.Managers;
using MetroTrack.Data;
using MetroTrack.Interfaces;

namespace MetroTrack.View.Maintenance
{
    public partial class dlgEditWellDatabase : Form
    {
        #region Fields
        /// <summary>
        /// The same model object seen as IModelMaintenance; the save calls cast it back to IModel.
        /// </summary>
        IModelMaintenance _maintenanceObject;
        /// <summary>
        /// Records from the last RefreshDataSource, in the same order as the grid rows; replaced as
        /// a whole on each refresh.
        /// </summary>
        List<clWellRecord> _currentRecords;
        #endregion

        #region Constructors
        public dlgEditWellDatabase(IModel pModel){
            // The cast throws InvalidCastException if the model does not implement
            // IModelMaintenance.
            _maintenanceObject = (IModelMaintenance)pModel;
            InitializeComponent();
            // SetupGraphics must run before RefreshDataSource because it adds the only grid
            // column, and Rows.Add(record.Name) needs a column to hold the value.
            SetupGraphics();
            SetStrings();
            RefreshDataSource();
        }
        #endregion

        #region Methods
        private void SetupGraphics()
        {
            this.BackColor = clAppearance.BackColorLevel1;
            clGraphicalSettings.GetInstance().ApplyColors(this.Controls, clAppearance.BackColorLevel1, clAppearance.BackColorLevel2, clAppearance.BackColorLevel3, clAppearance.TitleColor);
            clGraphicalSettings.GetInstance().ApplyFont(this.Controls, clGraphicalSettings.GetInstance().FontTextSmall);

            dataGridView1.ColumnHeadersDefaultCellStyle = clGraphicalSettings.GetInstance().HeaderStyle;
            dataGridView1.BackgroundColor = Color.White;
            dataGridView1.DefaultCellStyle.BackColor = clAppearance.CELL_BACKCOLOR;
            btnAddItem.BackColor = clAppearance.BUTTON_COLOR;
            btnRemoveItem.BackColor = clAppearance.BUTTON_COLOR;
            btnExit.BackColor = clAppearance.BUTTON_COLOR;

            // The single text column shows each record's Name; its header text comes from the
            // language manager.
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.HeaderText = clLanguageManager.GetInstance().GetString("RECORDS_TEXT");
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridView1.Columns.Add(col);
        }
        
        private void SetStrings()
        {
            btnExit.Text = clLanguageManager.GetInstance().GetString("BTN_EXIT_TEXT");
            btnAddItem.Text = clLanguageManager.GetInstance().GetString("BTN_ADD_ELEMENT_TEXT");
            btnRemoveItem.Text = clLanguageManager.GetInstance().GetString("BTN_REMOVE_ELEMENT_TEXT");
            this.Text = clLanguageManager.GetInstance().GetString("DLG_EDIT_WELL_TEXT");
        }

        /// <summary>
        /// Returns false if any step throws, and each caller then reports the "-1001" string
        /// through the error manager; otherwise returns true.
        /// </summary>
        private bool RefreshDataSource()
        {
            bool lSuccess = true;
            try
            {
                _currentRecords = _maintenanceObject.GetAccessLayerObject().GetWellRecords();
                // Rows are cleared and re-added in list order, which keeps each row index equal to
                // its list index.
                dataGridView1.Rows.Clear();
                foreach(clWellRecord record in _currentRecords)
                {
                    dataGridView1.Rows.Add(record.Name);
                }
                // With no records there is nothing to remove, so the Remove button is disabled.
                if (_currentRecords.Count == 0) btnRemoveItem.Enabled = false;
                else btnRemoveItem.Enabled = true;
                RefreshDisplay();
            }
            catch (Exception)
            {
                lSuccess = false;
            }
            return lSuccess;
        }

        /// <summary>
        /// Shrinks the grid to fit the header plus all rows, capped so the grid ends VERTICAL_SPACE
        /// above the buttons. For example, a 30-pixel header, four 22-pixel rows and a 3-pixel
        /// bottom margin give 121, which is used unless the cap is smaller.
        /// </summary>
        private void RefreshDisplay()
        {
            int lDesiredHeight = 0;
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
                lDesiredHeight = Math.Max(lDesiredHeight, dataGridView1.Columns[0].HeaderCell.Size.Height);
            foreach (DataGridViewRow row in dataGridView1.Rows)
                lDesiredHeight += row.Height;
            lDesiredHeight += dataGridView1.Margin.Bottom;
            // The grid's first child control adds its height only while it is visible.
            if (dataGridView1.Controls[0].Visible) lDesiredHeight += dataGridView1.Controls[0].Height;
            dataGridView1.Height = Math.Min(lDesiredHeight, btnAddItem.Top - clAppearance.VERTICAL_SPACE);
            // The width always follows the form's client width, so the grid spans the whole
            // dialog.
            dataGridView1.Width = this.ClientRectangle.Width;
            dataGridView1.Location = new Point(0, 0);
        }
        #endregion

        #region Events

        /// <summary>
        /// Passing null makes the element dialog start a new record with default values; the record
        /// is added and saved only on an OK result.
        /// </summary>
        private void btnAddItem_Click(object sender, EventArgs e)
        {
            dlgEditwellRecordElement lDialog = new dlgEditwellRecordElement(null, _maintenanceObject);
            if (lDialog.ShowDialog() == DialogResult.OK)
            {
                _maintenanceObject.GetAccessLayerObject().AddElement(lDialog.Record);
                (_maintenanceObject as IModel).SaveDataBase();
                if (!RefreshDataSource())
                    clErrorManager.GetInstance().SendError(-1 ,clLanguageManager.GetInstance().GetString("-1001"));
            }
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header double-click gives RowIndex -1; that index and any index outside the list
            // are ignored.
            if (e.RowIndex < 0 || e.RowIndex >= _currentRecords.Count) return;
            clWellRecord pSelectedRecord = _currentRecords[e.RowIndex];
            // The dialog edits this same record object, so on OK the list entry already holds the
            // new values before UpdateElement is called.
            dlgEditwellRecordElement dlgEditRecord = new dlgEditwellRecordElement(pSelectedRecord, _maintenanceObject);
            if (dlgEditRecord.ShowDialog() == DialogResult.OK)
            {
                _maintenanceObject.GetAccessLayerObject().UpdateElement(dlgEditRecord.Record);
                (_maintenanceObject as IModel).SaveDataBase();
                if (!RefreshDataSource())
                    clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1001"));
            }
        }

        private void btnRemoveItem_Click(object sender, EventArgs e)
        {
            // MultiSelect is off and selection is by full row, so at most one row is selected and
            // index 0 is that row.
            if (dataGridView1.SelectedRows.Count > 0)
            {
                int pRow = dataGridView1.SelectedRows[0].Index;
                if (pRow < 0) return;
                clWellRecord pSelectedRecord = _currentRecords[pRow];
                // Nothing is removed or saved unless the user confirms with Yes.
                if (MessageBox.Show(clLanguageManager.GetInstance().GetString("REMOVE_ELEMENT_CONFIRMATION_TEXT"), clLanguageManager.GetInstance().GetString("WARNING_TEXT"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    _maintenanceObject.GetAccessLayerObject().RemoveElement(pSelectedRecord);
                    (_maintenanceObject as IModel).SaveDataBase();
                    if (!RefreshDataSource())
                        clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1001"));
                }
            }
        }

        /// <summary>
        /// Exit is pinned bottom-left. Add and Remove sit bottom-right, side by side,
        /// HORIZONTAL_SPACE apart from each other and from the edge. Remove's position depends on
        /// Add's, so Add must be placed first. RefreshDisplay then caps the grid height against the
        /// new button top.
        /// </summary>
        private void dlgEditWellDatabase_Resize(object sender, EventArgs e)
        {
            btnExit.Location = new Point(clAppearance.HORIZONTAL_SPACE, this.ClientRectangle.Height - btnExit.Height - clAppearance.VERTICAL_SPACE);
            btnAddItem.Location = new Point(this.ClientRectangle.Width - btnAddItem.Width - btnRemoveItem.Width - 2 * clAppearance.HORIZONTAL_SPACE, btnExit.Top);
            btnRemoveItem.Location = new Point(btnAddItem.Right + clAppearance.HORIZONTAL_SPACE, btnExit.Top);
            RefreshDisplay();
        }
        #endregion
    }
}

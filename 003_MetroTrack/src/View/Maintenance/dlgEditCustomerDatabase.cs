/*
 * Shows every customer record's name in a one-column, read-only grid and lets the user add, edit
 * or remove records. Each change goes through a record-editing dialog or a confirmation box, is
 * applied to the access layer, and is saved with SaveDataBase. RefreshDataSource then reloads the
 * list and rebuilds the grid. The grid's row order matches the _currentRecords list, so a row
 * index is used directly as a list index. RefreshDisplay sizes the grid to fit its rows without
 * covering the buttons, and the Resize handler moves the buttons before calling it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TordaVik.Managers;
using MetroTrack.Data;
using MetroTrack.Interfaces;

namespace MetroTrack.View.Maintenance
{
    public partial class dlgEditCustomerDatabase : Form
    {
        /// <summary>
        /// The same model object is used both as IModelMaintenance for data access and as IModel
        /// for saving.
        /// </summary>
        private IModelMaintenance _maintenanceObject;
        /// <summary>
        /// Holds the last loaded records in the order their rows were added to the grid, so grid
        /// row i is record i.
        /// </summary>
        private List<clCustomerRecord> _currentRecords;

        public dlgEditCustomerDatabase(IModel pModel)
        {
            // This is an explicit cast, so a model that is not an IModelMaintenance throws here,
            // before any control is built.
            _maintenanceObject = (IModelMaintenance) pModel;

            InitializeComponent();
            SetupGraphics();
            SetStrings();

            // The return value is ignored here, so a failed first load leaves an empty grid with
            // no error message.
            RefreshDataSource();
        }

        #region Setup

        /// <summary>
        /// Colours are applied to all controls first, and the grid and buttons are then overridden
        /// individually. The single name column is added in code rather than in the designer.
        /// </summary>
        private void SetupGraphics()
        {
            this.BackColor = clAppearance.BackColorLevel1;

            TordaVik.Managers.clGraphicalSettings.GetInstance().
                    ApplyColors(this.Controls,
                                clAppearance.BackColorLevel1,
                                clAppearance.BackColorLevel2,
                                clAppearance.BackColorLevel3,
                                clAppearance.TitleColor);

            TordaVik.Managers.clGraphicalSettings.GetInstance().
                    ApplyFont(this.Controls, TordaVik.Managers.clGraphicalSettings.GetInstance().FontTextSmall);

            dataGridView1.ColumnHeadersDefaultCellStyle = clGraphicalSettings.GetInstance().HeaderStyle;
            dataGridView1.BackgroundColor = Color.White;
            dataGridView1.DefaultCellStyle.BackColor = clAppearance.CELL_BACKCOLOR;

            btnAddItem.BackColor = clAppearance.BUTTON_COLOR;
            btnRemoveItem.BackColor = clAppearance.BUTTON_COLOR;
            btnExit.BackColor = clAppearance.BUTTON_COLOR;

            DataGridViewTextBoxColumn lclNameColumn = new DataGridViewTextBoxColumn();
            lclNameColumn.HeaderText = clLanguageManager.GetInstance().GetString("RECORDS_TEXT");
            lclNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            dataGridView1.Columns.Add(lclNameColumn);            
        }

        private void SetStrings()
        {
            btnExit.Text = clLanguageManager.GetInstance().GetString("BTN_EXIT_TEXT");
            btnAddItem.Text = clLanguageManager.GetInstance().GetString("BTN_ADD_ELEMENT_TEXT");
            btnRemoveItem.Text = clLanguageManager.GetInstance().GetString("BTN_REMOVE_ELEMENT_TEXT");
            Text = clLanguageManager.GetInstance().GetString("DLG_EDIT_CUSTOMER_TEXT");
        }

        #endregion

        #region Data Methods

        /// <summary>
        /// Returns false if any step throws, and the callers then report error -1. On success, the
        /// grid holds exactly one row per record, in list order.
        /// </summary>
        private bool RefreshDataSource()
        {
            bool lclRetVal = true;

            try
            {
                _currentRecords = _maintenanceObject.GetAccessLayerObject().GetCustomerRecords();

                dataGridView1.Rows.Clear();

                foreach (clCustomerRecord lclIterator in _currentRecords)
                {
                    dataGridView1.Rows.Add(new Object[] { lclIterator.Name });
                }

                // With no records there is nothing to select, so Remove is disabled.
                if (_currentRecords.Count == 0)
                    btnRemoveItem.Enabled = false;
                else
                    btnRemoveItem.Enabled = true;

                RefreshDisplay();
            }
            catch (Exception)
            {
                lclRetVal = false;
            }

            return lclRetVal;
        }

        /// <summary>
        /// Fits the grid's height to its content. For example, a 30-pixel header, three 22-pixel
        /// rows and a bottom margin of 3 give 99, plus the first child control's height if it is
        /// visible. The result is then capped at btnAddItem.Top minus VERTICAL_SPACE, so the grid
        /// never reaches the buttons.
        /// </summary>
        private void RefreshDisplay()
        {
            int lclCalculatedHeight = 0;

            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                // Only the first column's header height is read, whatever the loop index.
                lclCalculatedHeight = Math.Max(lclCalculatedHeight, dataGridView1.Columns[0].HeaderCell.Size.Height);
            }

            foreach (DataGridViewRow lclIterator in dataGridView1.Rows)
            {
                lclCalculatedHeight += lclIterator.Height;
            }

            lclCalculatedHeight += dataGridView1.Margin.Bottom;
            
            if (dataGridView1.Controls[0].Visible)
                lclCalculatedHeight += dataGridView1.Controls[0].Height;            

            // This depends on btnAddItem already being in its final place, which is why the Resize
            // handler moves the buttons first.
            dataGridView1.Height = Math.Min(lclCalculatedHeight, btnAddItem.Top - clAppearance.VERTICAL_SPACE);
            dataGridView1.Width = ClientRectangle.Width;
            dataGridView1.Location = new Point(0, 0);
        }

        #endregion

        #region Event Handlers

        private void btnAddItem_Click(object sender, System.EventArgs e)
        {
            // Passing null makes the dialog create a new record filled with default values.
            dlgEditcustomerRecordElement lclDialog = new dlgEditcustomerRecordElement(null, _maintenanceObject);

            if (lclDialog.ShowDialog() == DialogResult.OK)
            {
                // The record is added and the database saved only when the user confirms with OK.
                // Cancel changes nothing.
                _maintenanceObject.GetAccessLayerObject().AddElement(lclDialog.Record);
                (_maintenanceObject as IModel).SaveDataBase();

                if (!RefreshDataSource())
                    clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1001"));
            }
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the header was double-clicked, which has no record behind
            // it.
            if (e.RowIndex < 0)
                return;

            // Relies on row order matching _currentRecords.
            clCustomerRecord lclRecord = _currentRecords[e.RowIndex];
            dlgEditcustomerRecordElement lclDialog = new dlgEditcustomerRecordElement(lclRecord, _maintenanceObject);

            if (lclDialog.ShowDialog() == DialogResult.OK)
            {
                _maintenanceObject.GetAccessLayerObject().UpdateElement(lclDialog.Record);
                (_maintenanceObject as IModel).SaveDataBase();

                if (!RefreshDataSource())
                    clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1001"));
            }
        }

        private void btnRemoveItem_Click(object sender, System.EventArgs e)
        {
            // MultiSelect is off, so at most one row can be selected and only the first selected
            // row is used.
            if (dataGridView1.SelectedRows.Count > 0)
            {
                int lclSelectedRow = dataGridView1.SelectedRows[0].Index;

                if (!(lclSelectedRow < 0))
                {
                    clCustomerRecord lclRecord = _currentRecords[lclSelectedRow];

                    if (MessageBox.Show(clLanguageManager.GetInstance().GetString("REMOVE_ELEMENT_CONFIRMATION_TEXT"),
                               clLanguageManager.GetInstance().GetString("WARNING_TEXT"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        _maintenanceObject.GetAccessLayerObject().RemoveElement(lclRecord);
                        (_maintenanceObject as IModel).SaveDataBase();

                        if (!RefreshDataSource())
                            clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1001"));
                    }
                }
            }
        }

        /// <summary>
        /// Puts Exit at the bottom left. Add and Remove sit side by side at the bottom right: Add's
        /// x is width − addW − removeW − 2·H, and Remove starts at Add.Right + H. This leaves
        /// Remove's right edge at width − H.
        /// </summary>
        private void dlgEditCustomerDatabase_Resize(object sender, EventArgs e)
        {
            btnExit.Location = new Point(clAppearance.HORIZONTAL_SPACE, this.ClientRectangle.Height - btnExit.Height -
                clAppearance.VERTICAL_SPACE);

            btnAddItem.Location = new Point(this.ClientRectangle.Width - btnAddItem.Width - btnRemoveItem.Width - (2*clAppearance.HORIZONTAL_SPACE),
                btnExit.Top);

            btnRemoveItem.Location = new Point(btnAddItem.Right + clAppearance.HORIZONTAL_SPACE,
                btnExit.Top);

            RefreshDisplay();
        }

        #endregion
    }
}

/*
 * Lists the job records from the model's data access layer in a one-column grid that shows each
 * record's Idr, and lets the user add, edit or remove a record. Adding and editing are passed to
 * the controller's EditJobRecord; removing asks for confirmation, deletes the record and saves the
 * database. After every action the grid is rebuilt from the access layer, so row i always matches
 * _currentRecords[i], and the handlers depend on that. The grid's height follows its content but
 * stops above the buttons, and resizing the form moves the buttons back to the bottom edge.
 */
namespace MetroTrack.View.Maintenance
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using global::MetroTrack.Data;
    using global::MetroTrack.Interfaces;
    using global::TordaVik.Managers;

    /// <summary>
    /// Description résumée de dlgEditJobDatabase.
    /// </summary>
    public class dlgEditJobDatabase : System.Windows.Forms.Form
    {

        #region Private Member Declarations
        /// <summary>
        /// The same model object as IModelMaintenance, used to reach the data access layer.
        /// </summary>
        IModelMaintenance _maintenanceObject;

        /// <summary>
        /// The records in grid row order; it is replaced on each refresh, and a row's index is used
        /// directly as an index into this list.
        /// </summary>
        private List<clJobRecord> _currentRecords;

        /// <summary>
        /// Opens the record editor for adding and editing.
        /// </summary>
        IControler _controler;
        #endregion

        #region Construction / Initialisation


         private System.Windows.Forms.DataGridView dataGridView1;
         private System.Windows.Forms.Button btnRemoveItem;
         private System.Windows.Forms.Button btnAddItem;
        private System.Windows.Forms.Button btnExit;
        private System.ComponentModel.IContainer components = null;

        public dlgEditJobDatabase(IModel pModel, IControler pControler)
        {
            // The cast throws InvalidCastException if the model does not implement
            // IModelMaintenance.
            _maintenanceObject = (IModelMaintenance)pModel;
            _controler = pControler;
            // Requis pour la prise en charge du Concepteur Windows Form
            InitializeComponent();

            SetupGraphics();
            SetStrings();

            // The first fill; a failure here goes unreported because the result is ignored.
            RefreshDataSource();

        }

        private void SetupGraphics()
        {
            this.BackColor = clAppearance.BackColorLevel1;
            clGraphicalSettings.GetInstance().ApplyColors(this.Controls, clAppearance.BackColorLevel1, clAppearance.BackColorLevel2, clAppearance.BackColorLevel3 ,clAppearance.TitleColor);
            clGraphicalSettings.GetInstance().ApplyFont(this.Controls, clGraphicalSettings.GetInstance().FontTextSmall);
            this.dataGridView1.ColumnHeadersDefaultCellStyle = clGraphicalSettings.GetInstance().HeaderStyle;
            this.dataGridView1.BackgroundColor = Color.White;
            this.dataGridView1.DefaultCellStyle.BackColor = clAppearance.CELL_BACKCOLOR;
            this.btnAddItem.BackColor = clAppearance.BUTTON_COLOR;
            this.btnRemoveItem.BackColor = clAppearance.BUTTON_COLOR;
            this.btnExit.BackColor = clAppearance.BUTTON_COLOR;

            // The only column is added here, in code, so each row holds one value, the record's
            // Idr.
            DataGridViewTextBoxColumn Column1 = new DataGridViewTextBoxColumn();
            Column1.HeaderText = clLanguageManager.GetInstance().GetString("RECORDS_TEXT");
            Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill; ;
            dataGridView1.Columns.Add(Column1);
                
        }

        private void SetStrings()
        {
            btnExit.Text = clLanguageManager.GetInstance().GetString("BTN_EXIT_TEXT");
            btnAddItem.Text  = clLanguageManager.GetInstance().GetString("BTN_ADD_ELEMENT_TEXT");
            btnRemoveItem.Text = clLanguageManager.GetInstance().GetString("BTN_REMOVE_ELEMENT_TEXT");
            this.Text = clLanguageManager.GetInstance().GetString("DLG_EDIT_JOB_TEXT");
        }


        /// <summary>
        /// Reloads the list and rebuilds every row from it. It returns false on any exception, and
        /// the callers then send error key -1001.
        /// </summary>
        private bool RefreshDataSource()
        {
            bool ret = true;
            try
            {
                _currentRecords = _maintenanceObject.GetAccessLayerObject().GetJobRecords();
                // Rows are cleared before being added again; otherwise rows and list indices would
                // no longer match.
                dataGridView1.Rows.Clear();
                foreach (clJobRecord record in _currentRecords)                
                {
                    dataGridView1.Rows.Add(new Object[] { record.Idr });
                }

                // The remove button is enabled only when there is at least one record to remove.
                if (_currentRecords.Count == 0)
                    btnRemoveItem.Enabled = false;
                else
                    btnRemoveItem.Enabled = true;

                RefreshDisplay();

            }
            catch (System.Exception)
            {                
                ret = false;
            }
            return ret;
        }

        private void RefreshDisplay()
        {
            // The height is the header height plus every row's height, plus the bottom margin,
            // plus the first child control when it is visible. For example, a 30-pixel header and
            // three 22-pixel rows give 96 plus the margin.
            int cHeight = 0;
        for (int i = 0; i < dataGridView1.Columns.Count; i++) {
            cHeight = Math.Max(cHeight, dataGridView1.Columns[0].HeaderCell.Size.Height);
        }
        foreach (DataGridViewRow row in dataGridView1.Rows) {
            cHeight += row.Height;
        }
        cHeight += dataGridView1.Margin.Bottom;
        if (dataGridView1.Controls[0].Visible) {
            cHeight += dataGridView1.Controls[0].Height;
        }
        // The result is capped so the grid ends VERTICAL_SPACE above the buttons.
        dataGridView1.Height = Math.Min(cHeight, btnAddItem.Top - clAppearance.VERTICAL_SPACE);
        dataGridView1.Width = this.ClientRectangle.Width;
        dataGridView1.Location = new Point(0, 0);
        }

        #endregion

        #region Push Button Event Handlers

        /// <summary>
        /// A null record with true tells the controller to create a new one; the grid is reloaded
        /// after the call so it shows the result.
        /// </summary>
        private void btnAddItem_Click(object sender, EventArgs e)
        {
            clJobRecord tmpRecord = null;
            _controler.EditJobRecord(tmpRecord, true);
            if (RefreshDataSource() == false)
                clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1001"));
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking the header row gives index -1, which has no record.
            if (e.RowIndex < 0)
                return;
            // This relies on the rows and the list having the same order.
            clJobRecord tmpRecord = this._currentRecords[e.RowIndex];
            _controler.EditJobRecord(tmpRecord, false);
            if (RefreshDataSource() == false)
                clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1001"));
        }

        private void btnRemoveItem_Click(object sender, EventArgs e)
        {
            // With full-row selection, the first selected row decides which record is removed.
            if (dataGridView1.SelectedRows.Count > 0)
            {
                int index = dataGridView1.SelectedRows[0].Index;
                if (index >= 0)
                {
                    clJobRecord tmpRecord = this._currentRecords[index];
                    if (MessageBox.Show(clLanguageManager.GetInstance().GetString("REMOVE_ELEMENT_CONFIRMATION_TEXT"), clLanguageManager.GetInstance().GetString("WARNING_TEXT"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        // The removal is saved to the database right away, before the grid is
                        // reloaded.
                        _maintenanceObject.GetAccessLayerObject().RemoveElement(tmpRecord);
                        (_maintenanceObject as IModel).SaveDataBase();
                        if (RefreshDataSource() == false)
                            clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1001"));
                    }
                }
            }

            }
    #endregion

        private void dlgEditJobDatabase_Resize(object sender, EventArgs e)
        {
            // The exit button goes to the bottom left, and Add and Remove are right-aligned on the
            // same line. With a 469-pixel width and 140-pixel buttons, Add starts at 189 -
            // 2×HORIZONTAL_SPACE.
            btnExit.Location = new Point(clAppearance.HORIZONTAL_SPACE, this.ClientRectangle.Height - btnExit.Height - clAppearance.VERTICAL_SPACE);
            btnAddItem.Location  = new Point(this.ClientRectangle.Width - btnAddItem.Width - btnRemoveItem.Width - 2 *clAppearance.HORIZONTAL_SPACE, btnExit.Top);
            btnRemoveItem.Location = new Point(btnAddItem.Right + clAppearance.HORIZONTAL_SPACE, btnExit.Top);
            // The grid height is computed again, since the buttons' top edge sets its limit.
            RefreshDisplay();
        }

        private void dlgEditJobDatabase_Load(object sender, EventArgs e)
        {
            // This runs again once the form has been laid out, because sizes measured in the
            // constructor may not be final yet.
            RefreshDisplay();
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is not assigned by InitializeComponent here, so only the base form's
            // disposal does any work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnRemoveItem = new System.Windows.Forms.Button();
            this.btnAddItem = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.dataGridView1.ColumnHeadersHeight = 30;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(469, 359);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // btnRemoveItem
            // 
            this.btnRemoveItem.Image = global::MetroTrack.Properties.Resources.ICON_REMOVE;
            this.btnRemoveItem.Location = new System.Drawing.Point(314, 405);
            this.btnRemoveItem.Name = "btnRemoveItem";
            this.btnRemoveItem.Size = new System.Drawing.Size(140, 45);
            this.btnRemoveItem.TabIndex = 3;
            this.btnRemoveItem.Text = "OK";
            this.btnRemoveItem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRemoveItem.UseVisualStyleBackColor = true;
            this.btnRemoveItem.Click += new System.EventHandler(this.btnRemoveItem_Click);
            // 
            // btnAddItem
            // 
            this.btnAddItem.Image = global::MetroTrack.Properties.Resources.ICON_ADD;
            this.btnAddItem.Location = new System.Drawing.Point(163, 405);
            this.btnAddItem.Name = "btnAddItem";
            this.btnAddItem.Size = new System.Drawing.Size(140, 45);
            this.btnAddItem.TabIndex = 2;
            this.btnAddItem.Text = "OK";
            this.btnAddItem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddItem.UseVisualStyleBackColor = true;
            this.btnAddItem.Click += new System.EventHandler(this.btnAddItem_Click);
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnExit.Image = global::MetroTrack.Properties.Resources.ICON_EXIT;
            this.btnExit.Location = new System.Drawing.Point(12, 405);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(140, 45);
            this.btnExit.TabIndex = 1;
            this.btnExit.Text = "OK";
            this.btnExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExit.UseVisualStyleBackColor = true;
            // 
            // dlgEditJobDatabase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(469, 462);
            this.Controls.Add(this.btnRemoveItem);
            this.Controls.Add(this.btnAddItem);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "dlgEditJobDatabase";
            this.Text = "dlgEditToolDatabase";
            this.Load += new System.EventHandler(this.dlgEditJobDatabase_Load);
            this.Resize += new System.EventHandler(this.dlgEditJobDatabase_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}

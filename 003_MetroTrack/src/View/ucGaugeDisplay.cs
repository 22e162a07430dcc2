using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TordaVik.Managers;
using MetroTrack.Config;
using MetroTrack.Data;
using MetroTrack.Interfaces;
using MetroTrack.Reports;

namespace MetroTrack.View
{
    /// <summary>
    /// Gauge list of the main window's first tab: one row per gauge of the current search result,
    /// with the columns of the main-view configuration. Selecting a row selects that gauge in the
    /// model, and the buttons below hand the controller's actions on the selected gauge to the user.
    /// </summary>
    public class ucGaugeDisplay : UserControl
    {
        #region Variables
        private IModel _model;
        private IControler _controler;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn _dtgridviewColumnSN;
        private BindingSource _bindingSource;
        private clFilteredList<clDisplayedToolRecord> _data;
        // The records behind the rows, kept so that a unit or column change rebuilds the rows.
        private List<clToolRecord> _records;
        // Set while the rows or the selection are changed by code, so the selection handler does
        // not send these changes back to the model.
        private bool _updating;
        private Button btnEditGauge;
        private Button btnDeleteGauge;
        private Button btnSendGauge;
        private Button btnReviveGauge;
        #endregion

        #region CONSTRUCTOR
        public ucGaugeDisplay(IModel pModel, IControler pControler)
        {
            _model = pModel;
            _controler = pControler;
            _records = new List<clToolRecord>();
            _data = new clFilteredList<clDisplayedToolRecord>();

            InitializeComponent();
            SetupGraphics();
            SetStrings();
            RefreshColumns();
            RefreshButtons();
        }
        #endregion

        #region INTERNAL METHODS
        /// <summary>
        /// Rebuilds the columns from the main-view configuration (a hidden serial number column
        /// first), then the rows, so that new units show in the headers and the values.
        /// </summary>
        internal void RefreshColumns()
        {
            _updating = true;
            _data.Clear();
            dataGridView1.Columns.Clear();

            _dtgridviewColumnSN = new DataGridViewTextBoxColumn();
            _dtgridviewColumnSN.HeaderText = "SN";
            _dtgridviewColumnSN.DataPropertyName = "SerialNumber";
            _dtgridviewColumnSN.Visible = false;
            dataGridView1.Columns.Add(_dtgridviewColumnSN);

            foreach (clColumn c in clConfig.GetInstance().MainDisplayConfig.GaugeListColumns)
            {
                DataGridViewTextBoxColumn colText = new DataGridViewTextBoxColumn();
                colText.HeaderText = c.LongName();
                colText.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                colText.DataPropertyName = c.PropertyName;
                colText.Visible = c.Displayed;
                colText.Tag = c;
                dataGridView1.Columns.Add(colText);
            }
            _updating = false;

            RefreshGaugeList(_records);
        }

        /// <summary>
        /// Shows the given gauges. The row of the gauge selected in the model stays selected; when
        /// that gauge is not in the list, the first row is selected, and so is its gauge.
        /// </summary>
        internal void RefreshGaugeList(List<clToolRecord> pRecords)
        {
            if (pRecords == null) return;
            _records = new List<clToolRecord>(pRecords);

            _updating = true;
            _data.RemoveFilter();
            _data.Clear();
            foreach (clToolRecord lRecord in _records)
            {
                clDisplayedToolRecord lRow = new clDisplayedToolRecord(lRecord);
                // The current job and well are those of the gauge's latest job.
                clJobRecord lLastJob = _model.GetJobRecordsFromSN(lRecord.SerialNumber).OrderBy(j => j.StartDate).LastOrDefault();
                lRow.CurrentJobID = lLastJob != null ? lLastJob.Oid : string.Empty;
                lRow.CurrentWell = lLastJob != null ? lLastJob.WellRecord : string.Empty;
                _data.Add(lRow);
            }
            dataGridView1.ClearSelection();
            _updating = false;

            RefreshColumnWidth();

            List<clToolRecord> lSelection = _model.GetCurrentGaugeSelection();
            if (lSelection.Count > 0 && SelectRow(lSelection[0].SerialNumber))
            {
                RefreshButtons();
                // Its jobs may have changed with the records (job edited, deleted, sent on job):
                // the job tab shows them again.
                _model.SelectJobs(lSelection[0].AssociatedJobs);
            }
            else if (dataGridView1.Rows.Count > 0)
                SelectRow((long)dataGridView1.Rows[0].Cells[_dtgridviewColumnSN.Index].Value);
            else
                RefreshButtons();
        }

        /// <summary>
        /// Called when the model's gauge selection changed: selects the gauge's row and sets which
        /// actions apply to it.
        /// </summary>
        internal void ResfreshGaugeSelection(clToolRecord pRecord)
        {
            if (pRecord != null)
            {
                _updating = true;
                SelectRow(pRecord.SerialNumber);
                _updating = false;
            }
            RefreshButtons();
        }
        #endregion

        #region PRIVATE METHODS
        /// <summary>
        /// Selects the row of the serial number; the selection handler passes it on to the model
        /// unless _updating is set. False when no row holds this serial number.
        /// </summary>
        private bool SelectRow(long pSerialNumber)
        {
            foreach (DataGridViewRow lRow in dataGridView1.Rows)
            {
                if ((long)lRow.Cells[_dtgridviewColumnSN.Index].Value == pSerialNumber)
                {
                    DataGridViewCell lCell = lRow.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                    if (lCell != null)
                        dataGridView1.CurrentCell = lCell;
                    lRow.Selected = true;
                    return true;
                }
            }
            return false;
        }

        private long CurrentSN()
        {
            if (dataGridView1.SelectedRows.Count > 0)
                return (long)dataGridView1.SelectedRows[0].Cells[_dtgridviewColumnSN.Index].Value;
            return -1;
        }

        /// <summary>
        /// Edit needs one selected gauge; delete and send a gauge that is not deleted; revive a
        /// deleted one.
        /// </summary>
        private void RefreshButtons()
        {
            bool lSelected = _model.GetCurrentGaugeSelection().Count == 1;
            bool lDeleted = _model.IsCurrentGaugeSelectedDeleted();
            btnEditGauge.Enabled = lSelected;
            btnDeleteGauge.Enabled = lSelected && !lDeleted;
            btnSendGauge.Enabled = lSelected && !lDeleted;
            btnReviveGauge.Enabled = lSelected && lDeleted;
        }

        private void RefreshColumnWidth()
        {
            List<DataGridViewColumn> lVisible = dataGridView1.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToList();
            if (lVisible.Count == 0) return;
            int lWidth = dataGridView1.Width / lVisible.Count;
            foreach (DataGridViewColumn lColumn in lVisible)
            {
                lColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                lColumn.Width = Math.Max(lWidth, 10);
            }
            lVisible[lVisible.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// The list fills the space above the buttons: Edit, Send and Revive from the left, Delete
        /// on the right, as in the job list.
        /// </summary>
        private void RefreshDisplay()
        {
            int lTop = ClientRectangle.Height - btnEditGauge.Height;
            btnEditGauge.Location = new Point(ClientRectangle.Left, lTop);
            btnSendGauge.Location = new Point(btnEditGauge.Right + clAppearance.HORIZONTAL_SPACE, lTop);
            btnReviveGauge.Location = new Point(btnSendGauge.Right + clAppearance.HORIZONTAL_SPACE, lTop);
            btnDeleteGauge.Location = new Point(ClientRectangle.Right - btnDeleteGauge.Width, lTop);
            dataGridView1.Location = new Point(ClientRectangle.Left, ClientRectangle.Top);
            dataGridView1.Width = ClientRectangle.Width;
            dataGridView1.Height = Math.Max(0, lTop - clAppearance.VERTICAL_SPACE);
            RefreshColumnWidth();
        }

        private void SetupGraphics()
        {
            clGraphicalSettings.GetInstance().ApplyColors(this.Controls, clAppearance.BackColorLevel2, clAppearance.BackColorLevel2, clAppearance.BackColorLevel3, clAppearance.TitleColor);
            clGraphicalSettings.GetInstance().ApplyFont(this.Controls, clGraphicalSettings.GetInstance().FontTextSmall);
            this.BackColor = clAppearance.BackColorLevel3;

            dataGridView1.ColumnHeadersDefaultCellStyle = clGraphicalSettings.GetInstance().HeaderStyle;
            dataGridView1.DefaultCellStyle.BackColor = clAppearance.CELL_BACKCOLOR;
            dataGridView1.BackgroundColor = clAppearance.BackColorLevel3;
            dataGridView1.DoubleBuffered(true);
            dataGridView1.AutoGenerateColumns = false;
            _bindingSource = new BindingSource(_data, null);
            dataGridView1.DataSource = _bindingSource;

            btnEditGauge.BackColor = clAppearance.BUTTON_COLOR;
            btnDeleteGauge.BackColor = clAppearance.BUTTON_COLOR;
            btnSendGauge.BackColor = clAppearance.BUTTON_COLOR;
            btnReviveGauge.BackColor = clAppearance.BUTTON_COLOR;
        }

        private void SetStrings()
        {
            btnEditGauge.Text = clLanguageManager.GetInstance().GetString("BTN_EDIT_GAUGE_TEXT");
            btnDeleteGauge.Text = clLanguageManager.GetInstance().GetString("BTN_DELETE_GAUGE_TEXT");
            btnSendGauge.Text = clLanguageManager.GetInstance().GetString("BTN_SEND_GAUGE_TEXT");
            btnReviveGauge.Text = clLanguageManager.GetInstance().GetString("BTN_REVIVE_GAUGE_TEXT");
        }

        private Button NewButton(Image pImage, EventHandler pClick)
        {
            Button lButton = new Button();
            lButton.Image = pImage;
            lButton.Size = new Size(180, 45);
            lButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            lButton.UseVisualStyleBackColor = true;
            lButton.Click += pClick;
            this.Controls.Add(lButton);
            return lButton;
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BorderStyle = BorderStyle.None;
            this.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            this.dataGridView1.ColumnHeadersHeight = 30;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(735, 270);
            this.dataGridView1.SelectionChanged += new EventHandler(this.dataGridView1_SelectionChanged);
            this.dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.Controls.Add(this.dataGridView1);

            this.btnEditGauge = NewButton(Properties.Resources.EDIT_ICON, btnEditGauge_Click);
            this.btnSendGauge = NewButton(Properties.Resources.RIGHT_ARROW, btnSendGauge_Click);
            this.btnReviveGauge = NewButton(Properties.Resources.REVIVE_ICON, btnReviveGauge_Click);
            this.btnDeleteGauge = NewButton(Properties.Resources.ICON_DELETE, btnDeleteGauge_Click);

            this.Name = "ucGaugeDisplay";
            this.Size = new Size(735, 322);
            this.Load += new EventHandler(this.ucGaugeDisplay_Load);
            this.ClientSizeChanged += new EventHandler(this.ucGaugeDisplay_ClientSizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region EVENTHANDLERS
        /// <summary>
        /// A row chosen by the user selects its gauge in the model, deleted gauges included since
        /// the list can show them; the model's notification then comes back to
        /// ResfreshGaugeSelection.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            if (_updating) return;
            long lSN = CurrentSN();
            if (lSN < 0) return;
            List<clToolRecord> lSelection = _model.GetCurrentGaugeSelection();
            if (lSelection.Count == 1 && lSelection[0].SerialNumber == lSN) return;
            _model.SelectGaugeBySerialNumber(lSN, true);
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && btnEditGauge.Enabled)
                btnEditGauge_Click(sender, e);
        }

        // A failed action is reported through the error manager, as the gauge settings panel does.
        private void btnEditGauge_Click(object sender, EventArgs e)
        {
            if (!_controler.EditCurrentGaugeSelection())
                clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1005"));
        }

        private void btnDeleteGauge_Click(object sender, EventArgs e)
        {
            if (!_controler.DeleteCurrentGaugeSelection())
                clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1006"));
        }

        private void btnSendGauge_Click(object sender, EventArgs e)
        {
            if (!_controler.SendCurrentGaugeSelection())
                clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1006"));
        }

        private void btnReviveGauge_Click(object sender, EventArgs e)
        {
            if (!_controler.ReviveCurrentSelection())
                clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1006"));
        }

        private void ucGaugeDisplay_Load(object sender, EventArgs e)
        {
            RefreshDisplay();
        }

        private void ucGaugeDisplay_ClientSizeChanged(object sender, EventArgs e)
        {
            RefreshDisplay();
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TordaVik.Managers;
using MetroTrack.Config;
using MetroTrack.Reports;

namespace MetroTrack.View
{
    /// <summary>
    /// Chooses the columns of the main window's gauge list and job list, in display order:
    /// checked columns come first, in their configured order, followed by the other available
    /// ones. OK stores both lists and saves the configuration, which tells the lists to rebuild
    /// their columns.
    /// </summary>
    public class dlgSelectMainViewColumns : Form
    {
        #region Fields
        private Label lblGaugeList;
        private Label lblJobList;
        private CheckedListBox chklstGaugeColumns;
        private CheckedListBox chklstJobColumns;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// The columns behind the rows of each list, in row order.
        /// </summary>
        private List<clColumn> _gaugeItems = new List<clColumn>();
        private List<clColumn> _jobItems = new List<clColumn>();
        #endregion

        #region Constructor
        public dlgSelectMainViewColumns()
        {
            InitializeComponent();
            SetStrings();
            SetupGraphics();

            // Columns are matched on ID and property name.
            dlgSelectReportColumns.FillColumns(chklstGaugeColumns, _gaugeItems, clConfig.GetInstance().MainDisplayConfig.GaugeListColumns,
                clReport.GetInstance().GetReferenceColumns(SELECTION.SELECTION_TOOL), true);
            dlgSelectReportColumns.FillColumns(chklstJobColumns, _jobItems, clConfig.GetInstance().MainDisplayConfig.JobListColumns,
                clReport.GetInstance().GetReferenceColumns(SELECTION.SELECTION_JOB), true);
        }
        #endregion

        #region Methods
        private void SetStrings()
        {
            Text = clLanguageManager.GetInstance().GetString("MNU_MAIN_SELECT_COLUMNS_TEXT");
            lblGaugeList.Text = clLanguageManager.GetInstance().GetString("GAUGE_PROPERTIES_LBL_GAUGE_LIST_TEXT");
            lblJobList.Text = clLanguageManager.GetInstance().GetString("JOB_LIST_TEXT");
        }

        private void SetupGraphics()
        {
            BackColor = clAppearance.BackColorLevel2;
            clGraphicalSettings.GetInstance().ApplyColors(Controls, clAppearance.BackColorLevel2, clAppearance.BackColorLevel2, clAppearance.BackColorLevel3, clAppearance.TitleColor);
            clGraphicalSettings.GetInstance().ApplyFont(Controls, clGraphicalSettings.GetInstance().FontTextSmall);
            btnOK.BackColor = clAppearance.BUTTON_COLOR;
            btnCancel.BackColor = clAppearance.BUTTON_COLOR;
        }

        private void InitializeComponent()
        {
            lblGaugeList = new Label();
            lblGaugeList.Location = new Point(12, 12);
            lblGaugeList.Size = new Size(250, 20);

            lblJobList = new Label();
            lblJobList.Location = new Point(274, 12);
            lblJobList.Size = new Size(250, 20);

            chklstGaugeColumns = new CheckedListBox();
            chklstGaugeColumns.CheckOnClick = true;
            chklstGaugeColumns.Location = new Point(12, 35);
            chklstGaugeColumns.Size = new Size(250, 420);

            chklstJobColumns = new CheckedListBox();
            chklstJobColumns.CheckOnClick = true;
            chklstJobColumns.Location = new Point(274, 35);
            chklstJobColumns.Size = new Size(250, 420);

            btnOK = clMessageBox.NewButton("OK_TEXT", DialogResult.OK);
            btnOK.Location = new Point(12, 467);
            btnOK.Click += new EventHandler(btnOK_Click);

            btnCancel = clMessageBox.NewButton("CANCEL_TEXT", DialogResult.Cancel);
            btnCancel.Location = new Point(406, 467);

            ClientSize = new Size(536, 524);
            Controls.AddRange(new Control[] { lblGaugeList, lblJobList, chklstGaugeColumns, chklstJobColumns, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            clMessageBox.SetFixedDialog(this);
        }
        #endregion

        #region Events
        /// <summary>
        /// Setting MainDisplayConfig marks the main columns as changed; Save then tells the
        /// observers, and the main window rebuilds both lists' columns.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            clConfigMainDisplay lDisplayConfig = clConfig.GetInstance().MainDisplayConfig;
            lDisplayConfig.GaugeListColumns = dlgSelectReportColumns.CollectColumns(chklstGaugeColumns, _gaugeItems);
            lDisplayConfig.JobListColumns = dlgSelectReportColumns.CollectColumns(chklstJobColumns, _jobItems);
            clConfig.GetInstance().MainDisplayConfig = lDisplayConfig;
            clConfig.GetInstance().Save();
        }
        #endregion
    }
}

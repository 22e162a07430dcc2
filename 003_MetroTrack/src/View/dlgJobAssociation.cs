using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TordaVik.Managers;
using MetroTrack.Config;
using MetroTrack.Data;
using MetroTrack.Interfaces;

namespace MetroTrack
{
    /// <summary>
    /// Asked when a gauge on job comes back from Metrowin with a record while it has more than one
    /// temporary job: the user picks the temporary job that the record completes. The model then
    /// merges the job details into the record and removes that temporary job.
    /// </summary>
    public class dlgJobAssociation : Form
    {
        #region Fields
        private Label lblQuestion;
        private ListView lstTemporaryJobs;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// In list order, so the selected row index is an index into this list.
        /// </summary>
        private List<clJobRecord> _temporaryJobs;
        private clJobRecord _userSelection;
        #endregion

        #region Properties
        /// <summary>
        /// The temporary job picked; null until OK is pressed with a row selected.
        /// </summary>
        public clJobRecord UserSelection
        {
            get { return _userSelection; }
        }
        #endregion

        #region Constructor
        /// <param name="pModel">Gives the temporary jobs of the gauge.</param>
        /// <param name="pToolRecord">The gauge of the record received.</param>
        /// <param name="pJobRecord">The job of the record received.</param>
        public dlgJobAssociation(IModel pModel, clToolRecord pToolRecord, clJobRecord pJobRecord)
        {
            _temporaryJobs = pModel.GetTemporaryJobs(pToolRecord.SerialNumber);
            InitializeComponent();
            SetStrings(pToolRecord, pJobRecord);
            SetupGraphics();
            FillList();
            // Shown from the thread that stores Metrowin records, without an owner window, so it
            // is kept above the others.
            TopMost = true;
        }
        #endregion

        #region Methods
        private string FormatDate(DateTime pDate)
        {
            return pDate.ToString(clConfig.GetInstance().DateFormat + " " + clConfig.GetInstance().TimeFormat);
        }

        private void SetStrings(clToolRecord pToolRecord, clJobRecord pJobRecord)
        {
            Text = clLanguageManager.GetInstance().GetString("DLG_JOB_ASSOCIATION_TEXT");
            lblQuestion.Text = clLanguageManager.GetInstance().GetString("DLG_JOB_ASSOCIATION_QUESTION_TEXT") + "\r\n"
                + clLanguageManager.GetInstance().GetString("TOOL_SN_TEXT") + " : " + pToolRecord.SerialNumber.ToString() + "\r\n"
                + clLanguageManager.GetInstance().GetString("JOB_IDR_TEXT") + " : " + pJobRecord.Idr + "\r\n"
                + clLanguageManager.GetInstance().GetString("JOB_START_DATE_TEXT") + " : " + FormatDate(pJobRecord.StartDate);

            string[] lColumnKeys = { "JOB_OID_TEXT", "JOB_START_DATE_TEXT", "CUSTOMER_NAME_TEXT", "JOB_WELL_TEXT", "JOB_TEST_NUMBER_TEXT", "JOB_TYPE_TEXT" };
            foreach (string lKey in lColumnKeys)
                lstTemporaryJobs.Columns.Add(clLanguageManager.GetInstance().GetString(lKey), 110);
        }

        private void SetupGraphics()
        {
            BackColor = clAppearance.BackColorLevel2;
            clGraphicalSettings.GetInstance().ApplyColors(Controls, clAppearance.BackColorLevel2, clAppearance.BackColorLevel2, clAppearance.BackColorLevel3, clAppearance.TitleColor);
            clGraphicalSettings.GetInstance().ApplyFont(Controls, clGraphicalSettings.GetInstance().FontTextSmall);
            lstTemporaryJobs.BackColor = clAppearance.CELL_BACKCOLOR;
            btnOK.BackColor = clAppearance.BUTTON_COLOR;
            btnCancel.BackColor = clAppearance.BUTTON_COLOR;
        }

        private void FillList()
        {
            foreach (clJobRecord lJob in _temporaryJobs)
            {
                lstTemporaryJobs.Items.Add(new ListViewItem(new string[] { lJob.Oid, FormatDate(lJob.StartDate), lJob.Client,
                    lJob.WellRecord, lJob.TestNumber.ToString(), lJob.JobType }));
            }
            btnOK.Enabled = false;
        }

        private void InitializeComponent()
        {
            lblQuestion = new Label();
            lblQuestion.Location = new Point(12, 12);
            lblQuestion.Size = new Size(660, 70);

            lstTemporaryJobs = new ListView();
            lstTemporaryJobs.View = System.Windows.Forms.View.Details;
            lstTemporaryJobs.FullRowSelect = true;
            lstTemporaryJobs.MultiSelect = false;
            lstTemporaryJobs.HideSelection = false;
            lstTemporaryJobs.Location = new Point(12, 90);
            lstTemporaryJobs.Size = new Size(660, 180);
            lstTemporaryJobs.SelectedIndexChanged += new EventHandler(lstTemporaryJobs_SelectedIndexChanged);
            lstTemporaryJobs.DoubleClick += new EventHandler(lstTemporaryJobs_DoubleClick);

            btnOK = clMessageBox.NewButton("OK_TEXT", DialogResult.OK);
            btnOK.Location = new Point(12, 282);
            btnOK.Click += new EventHandler(btnOK_Click);

            btnCancel = clMessageBox.NewButton("CANCEL_TEXT", DialogResult.Cancel);
            btnCancel.Location = new Point(554, 282);

            ClientSize = new Size(684, 339);
            Controls.AddRange(new Control[] { lblQuestion, lstTemporaryJobs, btnOK, btnCancel });
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
        }
        #endregion

        #region Events
        private void lstTemporaryJobs_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = lstTemporaryJobs.SelectedIndices.Count == 1;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _userSelection = _temporaryJobs[lstTemporaryJobs.SelectedIndices[0]];
        }

        private void lstTemporaryJobs_DoubleClick(object sender, EventArgs e)
        {
            if (lstTemporaryJobs.SelectedIndices.Count == 1)
            {
                btnOK_Click(sender, e);
                DialogResult = DialogResult.OK;
            }
        }
        #endregion
    }
}

/*
 * Lets the user move the first gauge of the model's current selection to either On Job or
 * Maintenance status. The constructor loads the gauge and fills, styles and lays out the controls,
 * then hides both detail panels until a status is picked; picking one shows the matching panel,
 * and both panels share one location. Confirming writes the new status onto the tool record:
 * Maintenance adds a comment naming who does the work, and On Job builds a temporary job record.
 * Callers read the results through ToolRecord and JobRecord. The two number boxes re-validate on
 * every edit and disable OK while either fails to parse.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TordaVik.Managers;
using MetroTrack.Data;
using MetroTrack.Utils;
using MetroTrack.Config;
using MetroTrack.Interfaces;

namespace MetroTrack
{
    /// <summary>
    /// Dialog to change the status of a gauge
    /// </summary>
    public partial class dlgChangeStatus : Form
    {
        #region Attributes
        /// <summary>
        /// Inset of left-column labels and gap between value controls and the status combo's right
        /// edge.
        /// </summary>
        private const int HORIZONTAL_MARGIN = 15;
        /// <summary>
        /// Also used as a horizontal inset and width reduction, not only vertically.
        /// </summary>
        private const int BIG_VERTICAL_MARGIN = 30;
        private const int VERTICAL_MARGIN = 5;
        private IModel _model;
        /// <summary>
        /// Stays null unless OK is confirmed with On Job chosen.
        /// </summary>
        private clJobRecord _jobRecord;
        private clToolRecord _toolRecord;
        /// <summary>
        /// Built in code rather than in the designer, and placed inside panelJob so it shows and
        /// hides with the job fields.
        /// </summary>
        private TordaVik.UC.ucDtComments _commentUC;
        #endregion
        #region Properties

        internal clToolRecord ToolRecord
        {
            get { return _toolRecord; }
        }

        /// <summary>
        /// Null unless the dialog was confirmed with On Job; callers should check before use.
        /// </summary>
        internal clJobRecord JobRecord
        {
            get { return _jobRecord; }
        }
        #endregion
        #region Constructors & Init
        /// <summary>
        /// Overload Constructor.
        /// </summary>
        public dlgChangeStatus(IModel pModel)
        {
            _model = pModel;
            //By Default initialize the first element
            _toolRecord = _model.GetCurrentGaugeSelection()[0];
            InitializeComponent();
            
            // Must follow InitializeComponent so panelJob exists, and precede SetupGraphics, which
            // styles and positions this control.
            _commentUC = new TordaVik.UC.ucDtComments(clConfig.GetInstance().DateFormat,
                                                               true);
            panelJob.Controls.Add(_commentUC);

            
            SetupGraphics();
            // Must run before the next line: SetStrings adds the maintenance choices, and setting
            // SelectedIndex on an empty combo throws.
            SetStrings();

            // Index 0 is the predefined maintenance choice, so the free-text name box starts
            // hidden.
            cmbboxGaugeToMaintenance.SelectedIndex = 0;

            // Both panels stay hidden until cmbboxNewStatus_SelectedIndexChanged shows one.
            panelMaintenance.Visible = false;
            panelJob.Visible = false;
        }
        #endregion
        #region Methods
        private void SetupGraphics()
        {
            this.BackColor = clAppearance.BackColorLevel2;
            clGraphicalSettings.GetInstance().ApplyColors(this.Controls, 
                                                          clAppearance.BackColorLevel2, 
                                                          clAppearance.BackColorLevel2, 
                                                          clAppearance.BackColorLevel3, 
                                                          clAppearance.TitleColor);
            clGraphicalSettings.GetInstance().ApplyFont(this.Controls, clGraphicalSettings.GetInstance().FontTextSmall);
            btnOK.BackColor = clAppearance.BUTTON_COLOR;
            btnCancel.BackColor = clAppearance.BUTTON_COLOR;

            panelMaintenance.Location = new Point(lblNewStatus.Left, lblNewStatus.Bottom + BIG_VERTICAL_MARGIN);
            panelJob.Location = panelMaintenance.Location;
            
            //Initializing defaut values
            txtboxTestNumberValue.Text = "0";
            // Order matters because each assignment fires a TextChanged validator: setting "0"
            // first disables OK because this box is still empty, then "1" here parses and finds
            // "0" valid, re-enabling OK.
            txtboxNumberOfGaugesInHoleExpectedValue.Text = "1";

            _commentUC.SetupGraphics(clAppearance.BackColorLevel2, 
                                     clAppearance.BackColorLevel3, 
                                     clAppearance.TitleColor,
                                     clGraphicalSettings.GetInstance().FontTextSmall);
            
            RefreshDisplay();

            //Filling Combobox
            foreach(String customerName in  _model.GetCustomerNames(false, false))
            {
                cmbboxCustomerValue.Items.Add(customerName);
            }

            foreach (String wellName in _model.GetWellNames(false))
            {
                cmbboxWellValue.Items.Add(wellName);
            }

            // The operator combo is editable, so besides these names the user may type a new one;
            // ManageOperatorName handles both.
            cmbboxOperatorNameValue.Items.Clear();
            foreach (String operatorName in _model.GetOperators())
            {
                cmbboxOperatorNameValue.Items.Add(operatorName);
            }
        }
        private void RefreshDisplay()
        {
            // Labels stack down the left, each row placed VERTICAL_MARGIN below the previous
            // label's Bottom; value controls are right-aligned against cmbboxNewStatus.Right.
            // Example at client width 505: the status combo (121 wide) sits at X 505-30-121 = 354,
            // Right 475, so a 170-wide value box goes to X 475-170-15 = 290.
            lblNewStatus.Location = new Point(BIG_VERTICAL_MARGIN, VERTICAL_MARGIN);
            cmbboxNewStatus.Location = new Point(this.ClientRectangle.Width - BIG_VERTICAL_MARGIN - cmbboxNewStatus.Width,
                                                 lblNewStatus.Top);

            panelMaintenance.Location = new Point(HORIZONTAL_MARGIN, BIG_VERTICAL_MARGIN + lblNewStatus.Height);
            panelJob.Location = panelMaintenance.Location;
            // At client width 505 the job panel becomes 475 wide.
            panelJob.Width = this.ClientRectangle.Width - BIG_VERTICAL_MARGIN;

            lblJobOIDText.Location = new Point(HORIZONTAL_MARGIN, VERTICAL_MARGIN);
            txtboxJobOIDValue.Location = new Point(cmbboxNewStatus.Right - txtboxJobOIDValue.Width - HORIZONTAL_MARGIN, VERTICAL_MARGIN);

            lblTestNumberText.Location = new Point(lblJobOIDText.Left, lblJobOIDText.Bottom + VERTICAL_MARGIN);
            txtboxTestNumberValue.Location = new Point(cmbboxNewStatus.Right - txtboxTestNumberValue.Width - HORIZONTAL_MARGIN, lblTestNumberText.Top);
            
            lblJobTypeText.Location = new Point(lblJobOIDText.Left, lblTestNumberText.Bottom + VERTICAL_MARGIN);
            txtboxJobTypeValue.Location = new Point(cmbboxNewStatus.Right - txtboxJobTypeValue.Width - HORIZONTAL_MARGIN, lblJobTypeText.Top);
            
            lblCustomerText.Location = new Point(lblJobOIDText.Left, lblJobTypeText.Bottom + VERTICAL_MARGIN);
            cmbboxCustomerValue.Location = new Point(cmbboxNewStatus.Right - cmbboxCustomerValue.Width - HORIZONTAL_MARGIN, lblCustomerText.Top);

            lblWellText.Location = new Point(lblJobOIDText.Left, lblCustomerText.Bottom + VERTICAL_MARGIN);
            cmbboxWellValue.Location = new Point(cmbboxNewStatus.Right - cmbboxWellValue.Width - HORIZONTAL_MARGIN, lblWellText.Top);

            lblOperatorNameText.Location = new Point(lblJobOIDText.Left, lblWellText.Bottom + VERTICAL_MARGIN);
            cmbboxOperatorNameValue.Location = new Point(cmbboxNewStatus.Right - cmbboxOperatorNameValue.Width - HORIZONTAL_MARGIN, lblOperatorNameText.Top);

            lblNumberOfGaugesInHoleExpectedText.Location = new Point(lblJobOIDText.Left, lblOperatorNameText.Bottom + VERTICAL_MARGIN);
            txtboxNumberOfGaugesInHoleExpectedValue.Location = new Point(cmbboxNewStatus.Right - txtboxNumberOfGaugesInHoleExpectedValue.Width - HORIZONTAL_MARGIN,
                                                                         lblNumberOfGaugesInHoleExpectedText.Top);

            lblCommentText.Location = new Point(lblJobOIDText.Left, lblNumberOfGaugesInHoleExpectedText.Bottom + BIG_VERTICAL_MARGIN);
            // The comment control goes under the comments label and spans the client width less
            // 60.
            _commentUC.Location = new Point(lblJobOIDText.Left, lblCommentText.Bottom + VERTICAL_MARGIN);
            _commentUC.Width = this.ClientRectangle.Width - 60;
              

            // With client height 516 and 45-high buttons, both sit at Y 516-45-5 = 466.
            btnOK.Location = new Point(lblNewStatus.Left, this.ClientRectangle.Height - btnOK.Height - VERTICAL_MARGIN);
            btnCancel.Location = new Point(cmbboxNewStatus.Right - btnCancel.Width, btnOK.Top);


            // The maintenance panel rows use the same left-label, right-aligned-value layout as
            // the job panel.
            lblGaugeToMaintenance.Location = new Point(HORIZONTAL_MARGIN, VERTICAL_MARGIN);
            cmbboxGaugeToMaintenance.Location = new Point(cmbboxNewStatus.Right - cmbboxGaugeToMaintenance.Width - HORIZONTAL_MARGIN,
                                                          VERTICAL_MARGIN);
            txtboxMaintenanceName.Location = new Point(cmbboxNewStatus.Right - txtboxMaintenanceName.Width - HORIZONTAL_MARGIN,
                                                       cmbboxGaugeToMaintenance.Bottom + VERTICAL_MARGIN);
        }
        private void SetStrings()
        {
            // Title is the localized text followed by " #" and the gauge's serial number.
            this.Text = clLanguageManager.GetInstance().GetString("BTN_SEND_GAUGE_TEXT") + " #" + _toolRecord.SerialNumber.ToString();
            btnCancel.Text = clLanguageManager.GetInstance().GetString("CANCEL_TEXT");
            btnOK.Text = clLanguageManager.GetInstance().GetString("OK_TEXT");
            lblNewStatus.Text = clLanguageManager.GetInstance().GetString("LBL_NEW_STATUS_TEXT") + " : ";

            // Only these two statuses are offered. Their display strings are matched again in
            // BtnOKPressed and cmbboxNewStatus_SelectedIndexChanged, so the two must convert to
            // different strings.
            cmbboxNewStatus.Items.Add(clMetroTrackUtils.ConvertGaugeStatusToString(GAUGE_STATUS.GAUGE_STATUS_ON_JOB));
            cmbboxNewStatus.Items.Add(clMetroTrackUtils.ConvertGaugeStatusToString(GAUGE_STATUS.GAUGE_STATUS_MAINTENANCE));

            lblGaugeToMaintenance.Text = clLanguageManager.GetInstance().GetString("LBL_GAUGE_TO_MAINTENANCE_TEXT") + " : ";
            // Index 0 supplies its own text as the maintenance company; any higher index means the
            // name typed in txtboxMaintenanceName is used.
            cmbboxGaugeToMaintenance.Items.Add(clLanguageManager.GetInstance().GetString("CMBBOX_GAUGE_TO_MAINTENANCE_1_TEXT"));
            cmbboxGaugeToMaintenance.Items.Add(clLanguageManager.GetInstance().GetString("CMBBOX_GAUGE_TO_MAINTENANCE_2_TEXT"));
           
            lblCommentText.Text = clLanguageManager.GetInstance().GetString("COMMENTS_TEXT");
            lblCustomerText.Text = clLanguageManager.GetInstance().GetString("CUSTOMER_NAME_TEXT");
            lblNumberOfGaugesInHoleExpectedText.Text = clLanguageManager.GetInstance().GetString("JOB_NUMBER_OF_GAUGE_IN_HOLE_EXPECTED_TEXT");
            lblJobOIDText.Text = clLanguageManager.GetInstance().GetString("JOB_OID_TEXT");
            lblOperatorNameText.Text = clLanguageManager.GetInstance().GetString("JOB_OPERATOR_NAME_TEXT");
            lblTestNumberText.Text = clLanguageManager.GetInstance().GetString("JOB_TEST_NUMBER_TEXT");
            lblJobTypeText.Text = clLanguageManager.GetInstance().GetString("JOB_TYPE_TEXT");
            lblWellText.Text = clLanguageManager.GetInstance().GetString("JOB_WELL_TEXT");
        }
        private void BtnOKPressed()
        {
            // With no new status chosen, OK leaves the gauge as it was.
            if (cmbboxNewStatus.SelectedItem == null)
                return;
            // Maps the display string back to the enum by trying each value; with no match the
            // status is left unchanged, and if two values shared a string the later one would win.
            foreach (GAUGE_STATUS item in Enum.GetValues(typeof(GAUGE_STATUS)))
            {
                if (clMetroTrackUtils.ConvertGaugeStatusToString(item) == cmbboxNewStatus.SelectedItem.ToString())
                    _toolRecord.GaugeStatus = item;
            }
            //Regarding to the new status we do some specific treatments
            switch (_toolRecord.GaugeStatus)
            {
                case GAUGE_STATUS.GAUGE_STATUS_MAINTENANCE:
                    // Example: with index 1 selected and "Acme" typed, the comment reads the
                    // localized maintenance text, " : " and "Acme".
                    String company = (cmbboxGaugeToMaintenance.SelectedIndex > 0) ? txtboxMaintenanceName.Text : cmbboxGaugeToMaintenance.SelectedItem.ToString();
                    _toolRecord.Comments.AddComment(clLanguageManager.GetInstance().GetString("MSG_MAINTENANCE_TEXT") + " : " + company);
                    break;
                case GAUGE_STATUS.GAUGE_STATUS_ON_JOB:
                    // Each confirmed OK builds a fresh record; any earlier one in _jobRecord is
                    // replaced.
                    _jobRecord = new clJobRecord();
              
                    //For all implementation
                    _jobRecord.StartDate = DateTime.Now;
                    // DateTime.MaxValue marks a job with no end yet.
                    _jobRecord.StopDate = DateTime.MaxValue;
                    _jobRecord.Idr = BuildTemporaryIDR(_toolRecord.SerialNumber);
                    _jobRecord.Oid = txtboxJobOIDValue.Text;
                    // Parse would throw on non-numeric text; the TextChanged validators keep OK
                    // disabled in that case, and the Enter handlers check btnOK.Enabled.
                    _jobRecord.TestNumber = Int32.Parse(txtboxTestNumberValue.Text);
                    _jobRecord.JobType = txtboxJobTypeValue.Text;
                    _jobRecord.IsTemporaryJob = true;
                    // Client and well stay unset when nothing is selected in their combos.
                    if(cmbboxCustomerValue.SelectedIndex >= 0)
                        _jobRecord.Client = cmbboxCustomerValue.SelectedItem.ToString();
                    if(cmbboxWellValue.SelectedIndex >= 0)
                        _jobRecord.WellRecord = cmbboxWellValue.SelectedItem.ToString();
                    _jobRecord.OperatorName = ManageOperatorName();
                    _jobRecord.NumberOfGaugesInHoleExpected = Int32.Parse(txtboxNumberOfGaugesInHoleExpectedValue.Text);
                    _jobRecord.Comments.MergeComments(_commentUC.GetComments());

                    // Job identifiers are appended to the gauge's list with "|" as separator.
                    _toolRecord.AssociatedJobs += "|" + _jobRecord.Idr;
                    break;
                default:
                    break;
            }


            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
        private void BtnCancelPressed()
        {
            // For a modally shown dialog, setting DialogResult is enough to close it.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
        private void RefreshMaintenanceDisplay()
        {
            // The name box is shown only for a custom maintenance choice while the combo itself is
            // visible; the VisibleChanged handler reruns this when the maintenance panel is shown
            // or hidden.
            txtboxMaintenanceName.Visible = (cmbboxGaugeToMaintenance.SelectedIndex > 0) && (cmbboxGaugeToMaintenance.Visible);
        }
        private String BuildTemporaryIDR(Int64 pSerialNumber)
        {
            // Example: serial 1234 gives "1234_Temp_" followed by the current tick count, which
            // makes repeated calls produce distinct values.
            return pSerialNumber + "_Temp_" + DateTime.Now.Ticks;
        }
        private String ManageOperatorName()
        {
            // Typed text wins and is also passed to the model as an operator; since picking an
            // item in an editable combo fills its Text, existing names normally go through that
            // branch too. Empty when nothing was typed or selected.
            String operatorNameRes = String.Empty;
            //if a name has been entered, we need to add it to the existing names
            if (cmbboxOperatorNameValue.Text != String.Empty)
            {
                _model.AddOperator(cmbboxOperatorNameValue.Text);
                operatorNameRes = cmbboxOperatorNameValue.Text;
            }
            //Otherwise we select the name present in the comboBox
            else if (cmbboxOperatorNameValue.SelectedItem != null)
            {
                operatorNameRes = cmbboxOperatorNameValue.SelectedItem.ToString();
            }

            return operatorNameRes;
        }
        #endregion
        #region Gui Event Methods

        private void btnOK_Click(object sender, EventArgs e)
        {
            BtnOKPressed();
        }
        /// <summary>
        /// Same key handling as txtboxSearchString_KeyDown, for key presses received by the form.
        /// </summary>
        private void dlgChangeStatus_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return && btnOK.Enabled)
                BtnOKPressed();
            else if (e.KeyData == Keys.Escape)
                BtnCancelPressed();
        }
        /// <summary>
        /// Shared by the value boxes and combos; Enter respects btnOK.Enabled so it cannot confirm
        /// while a number box is invalid, and Escape cancels.
        /// </summary>
        private void txtboxSearchString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return && btnOK.Enabled)
                BtnOKPressed();
            else if (e.KeyData == Keys.Escape)
                BtnCancelPressed();
        }
        private void cmbboxGaugeToMaintenance_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshMaintenanceDisplay();
        }
        private void cmbboxNewStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Panels are stacked at one location, so exactly one is made visible; a null selection
            // leaves visibility unchanged.
            if ((cmbboxNewStatus.SelectedItem != null) && (cmbboxNewStatus.SelectedItem.ToString() ==  clMetroTrackUtils.ConvertGaugeStatusToString(GAUGE_STATUS.GAUGE_STATUS_MAINTENANCE)))
            {
                panelMaintenance.Visible = true;
                panelJob.Visible = false;
            }
            else 
            if ((cmbboxNewStatus.SelectedItem != null) && (cmbboxNewStatus.SelectedItem.ToString() == clMetroTrackUtils.ConvertGaugeStatusToString(GAUGE_STATUS.GAUGE_STATUS_ON_JOB)))
            {
                panelMaintenance.Visible = false;
                panelJob.Visible = true;
            }
        }
        private void cmbboxGaugeToMaintenance_VisibleChanged(object sender, EventArgs e)
        {
            RefreshMaintenanceDisplay();
        }
        private void dlgChangeStatus_SizeChanged(object sender, EventArgs e)
        {
            RefreshDisplay();
        }
        private void dlgChangeStatus_Load(object sender, EventArgs e)
        {
            RefreshDisplay();
        }
        /// <summary>
        /// OK is enabled only when both number boxes parse as Int32. Example: "12a", an empty box
        /// or "3000000000" (beyond Int32) fails, shows the error and disables OK.
        /// </summary>
        private void txtboxTestNumberValue_TextChanged(object sender, EventArgs e)
        {
            int num;
            //We check if it is a number
            bool res = Int32.TryParse(txtboxTestNumberValue.Text, out num);
            if (!res)
            {
                errorProvider1.SetError(txtboxTestNumberValue, clLanguageManager.GetInstance().GetString("INVALID_VALUE_TEXT"));
                btnOK.Enabled = false;
            }
            else
            {
                // The other box is rechecked so fixing this one cannot re-enable OK while the
                // other is still invalid.
                btnOK.Enabled = Int32.TryParse(txtboxNumberOfGaugesInHoleExpectedValue.Text, out num);
                errorProvider1.SetError(txtboxTestNumberValue, String.Empty);
            }
        }
        private void txtboxNumberOfGaugesInHoleExpectedValue_TextChanged(object sender, EventArgs e)
        {
            int num;
            //We check if it is a number
            bool res = Int32.TryParse(txtboxNumberOfGaugesInHoleExpectedValue.Text, out num);
            if (!res)
            {
                btnOK.Enabled = false;
                errorProvider1.SetError(txtboxNumberOfGaugesInHoleExpectedValue, clLanguageManager.GetInstance().GetString("INVALID_VALUE_TEXT"));
            }
            else
            {
                // Mirror of the test-number check: OK returns only if the test number also parses.
                btnOK.Enabled = Int32.TryParse(txtboxTestNumberValue.Text, out num);
                errorProvider1.SetError(txtboxNumberOfGaugesInHoleExpectedValue, String.Empty);
            }
        }
        #endregion
    }
}

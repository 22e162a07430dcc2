/*
 * Lets the user enter each field of a clProg for the programming reset: two enum lists, four
 * numbers, a date and three switches, each on its own row of a two-column table filled by AddRow.
 * The caller shows it as a modal dialog and, after OK, reads CurrentProg, which builds a new
 * clProg from the controls on every read. The defaults are conventional mode, startup after
 * programming, a sampling rate and ratios of 1, no delay and the current date and time; of the
 * three switches, only data redundancy starts on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TordaVik.GaugeStructure;
using TordaVik.Managers;

namespace MetroToolBox.ResetMarker
{
    /// <summary>
    /// Asks for the programming written by the programming reset of a dump.
    /// </summary>
    public class dlgSetProg : Form
    {
        #region Attributes
        private TableLayoutPanel pnlFields;
        private ComboBox cmbProgrammingMode;
        private ComboBox cmbStartupMode;
        private CheckBox chkDataRedundancy;
        private CheckBox chkHighSamplingRate;
        private CheckBox chkMultishot;
        private NumericUpDown numSamplingRate;
        private NumericUpDown numDelay;
        private NumericUpDown numRatioP;
        private NumericUpDown numRatioT;
        private DateTimePicker dtpProgrammingDateTime;
        #endregion

        #region Properties
        /// <summary>
        /// The programming entered.
        /// </summary>
        public clProg CurrentProg
        {
            get
            {
                clProg lProg = new clProg();
                // SelectedItem holds the boxed enum value added by AddComboBox, so the cast gives
                // it back unchanged.
                lProg.ProgrammingMode = (eProgramMode)cmbProgrammingMode.SelectedItem;
                lProg.StartupMode = (eStartupMode)cmbStartupMode.SelectedItem;
                lProg.DataRedundancyOn = chkDataRedundancy.Checked;
                lProg.UseHighSamplingRate = chkHighSamplingRate.Checked;
                lProg.Multishot = chkMultishot.Checked;
                // Each box's Maximum is the largest value of the target type and its Minimum is 0,
                // so these casts stay in range.
                lProg.SamplingRate = (ushort)numSamplingRate.Value;
                lProg.Delay = (uint)numDelay.Value;
                lProg.RatioP = (byte)numRatioP.Value;
                lProg.RatioT = (byte)numRatioT.Value;
                // Takes the picker's full date and time, seconds included.
                lProg.ProgrammingDateTime = dtpProgrammingDateTime.Value;
                return lProg;
            }
        }
        #endregion

        #region Methods
        public dlgSetProg()
        {
            Text = clLanguageManager.GetInstance().GetString("BTN_REPAIR_PROG_TEXT");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            // CenterParent applies when the dialog is shown with ShowDialog over an owner.
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 370);

            pnlFields = new TableLayoutPanel();
            pnlFields.ColumnCount = 2;
            pnlFields.SetBounds(10, 10, 340, 315);
            // Rows appear in the order of these calls, since the table fills each row's two cells
            // from left to right.
            cmbProgrammingMode = AddComboBox("SET_PROG_MODE_TEXT", Enum.GetValues(typeof(eProgramMode)), eProgramMode.PG_CONVENTIONAL);
            cmbStartupMode = AddComboBox("SET_PROG_STARTUP_TEXT", Enum.GetValues(typeof(eStartupMode)), eStartupMode.SM_AFTER_PROGRAMMING);
            numSamplingRate = AddNumber("SET_PROG_SAMPLING_RATE_TEXT", ushort.MaxValue, 1);
            numDelay = AddNumber("SET_PROG_DELAY_TEXT", uint.MaxValue, 0);
            numRatioP = AddNumber("SET_PROG_RATIO_P_TEXT", byte.MaxValue, 1);
            numRatioT = AddNumber("SET_PROG_RATIO_T_TEXT", byte.MaxValue, 1);
            dtpProgrammingDateTime = new DateTimePicker();
            dtpProgrammingDateTime.Format = DateTimePickerFormat.Custom;
            // Shows the seconds as well, which the picker's default long date format leaves out.
            dtpProgrammingDateTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            AddRow("SET_PROG_DATE_TEXT", dtpProgrammingDateTime);
            chkDataRedundancy = AddCheckBox("SET_PROG_DATA_REDUNDANCY_TEXT", true);
            chkHighSamplingRate = AddCheckBox("SET_PROG_HIGH_SAMPLING_TEXT", false);
            chkMultishot = AddCheckBox("SET_PROG_MULTISHOT_TEXT", false);

            Button lBtnOk = new Button();
            lBtnOk.Text = clLanguageManager.GetInstance().GetString("OK_TEXT");
            lBtnOk.DialogResult = DialogResult.OK;
            lBtnOk.SetBounds(180, 335, 80, 25);
            Button lBtnCancel = new Button();
            lBtnCancel.Text = clLanguageManager.GetInstance().GetString("CANCEL_TEXT");
            lBtnCancel.DialogResult = DialogResult.Cancel;
            lBtnCancel.SetBounds(270, 335, 80, 25);
            AcceptButton = lBtnOk;
            // Enter accepts and Escape cancels; both buttons set DialogResult, so clicking either
            // one closes the dialog and ends ShowDialog with that result.
            CancelButton = lBtnCancel;
            Controls.AddRange(new Control[] { pnlFields, lBtnOk, lBtnCancel });
            BackColor = clGraphicalSettings.GetInstance().BackColor;
            clGraphicalSettings.GetInstance().ApplyColors(Controls);
            clGraphicalSettings.GetInstance().ApplyFont(Controls, clGraphicalSettings.GetInstance().FontText);
        }

        private void AddRow(string pTextKey, Control pControl)
        {
            Label lLabel = new Label();
            lLabel.Text = clLanguageManager.GetInstance().GetString(pTextKey);
            lLabel.AutoSize = true;
            lLabel.Anchor = AnchorStyles.Left;
            // Gives every field the same width so that the second column lines up.
            pControl.Width = 160;
            pnlFields.Controls.Add(lLabel);
            pnlFields.Controls.Add(pControl);
        }

        private ComboBox AddComboBox(string pTextKey, Array pValues, object pDefault)
        {
            ComboBox lComboBox = new ComboBox();
            lComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (object lValue in pValues)
                lComboBox.Items.Add(lValue);
            // Matching works because boxed enum values compare by value.
            lComboBox.SelectedItem = pDefault;
            AddRow(pTextKey, lComboBox);
            return lComboBox;
        }

        private NumericUpDown AddNumber(string pTextKey, decimal pMaximum, decimal pDefault)
        {
            NumericUpDown lNumber = new NumericUpDown();
            // Maximum is set before Value because a NumericUpDown rejects a Value outside its
            // range, and its default Maximum is 100.
            lNumber.Maximum = pMaximum;
            lNumber.Value = pDefault;
            AddRow(pTextKey, lNumber);
            return lNumber;
        }

        private CheckBox AddCheckBox(string pTextKey, bool pChecked)
        {
            CheckBox lCheckBox = new CheckBox();
            lCheckBox.Checked = pChecked;
            AddRow(pTextKey, lCheckBox);
            return lCheckBox;
        }
        #endregion
    }
}

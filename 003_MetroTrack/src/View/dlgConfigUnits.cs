using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TordaVik.GaugeStructure;
using TordaVik.Managers;
using MetroTrack.Config;
using MetroTrack.Utils;

namespace MetroTrack.View
{
    /// <summary>
    /// Configures the units values are shown in (pressure, temperature, length, weight) and the
    /// date and time formats. Values are stored in bar, degC, mm and kg; a unit shows a stored
    /// value x as Ca * x + Cb. OK sets the configuration and saves it.
    /// </summary>
    public class dlgConfigUnits : Form
    {
        #region Fields
        private const int ROW_HEIGHT = 30;

        private Label[] _labels;
        private ComboBox[] _unitCombos;
        /// <summary>
        /// The units offered in each combo, in item order (index = combo index, then item index).
        /// </summary>
        private List<clUnitRecord>[] _units;
        private ComboBox cmbboxDateFormat;
        private ComboBox cmbboxTimeFormat;
        private Button btnOK;
        private Button btnCancel;
        #endregion

        #region Constructor
        public dlgConfigUnits()
        {
            InitializeComponent();
            SetStrings();
            SetupGraphics();
            UpdateControlsFromConfig();
        }
        #endregion

        #region Methods
        /// <summary>
        /// The units offered for one family, from its base unit. Names fit the 16 characters of a
        /// unit record.
        /// </summary>
        private static List<clUnitRecord> GetUnits(teMainUnit pMainUnit)
        {
            List<clUnitRecord> lUnits = new List<clUnitRecord>();
            switch (pMainUnit)
            {
                case teMainUnit.U_PRESSURE:
                    lUnits.Add(new clUnitRecord(pMainUnit, 1.0, 0.0, "bar"));
                    lUnits.Add(new clUnitRecord(pMainUnit, 14.5038, 0.0, "psia"));
                    lUnits.Add(new clUnitRecord(pMainUnit, 100.0, 0.0, "kPa"));
                    lUnits.Add(new clUnitRecord(pMainUnit, 0.1, 0.0, "MPa"));
                    lUnits.Add(new clUnitRecord(pMainUnit, 1.01972, 0.0, "kg/cm2"));
                    break;
                case teMainUnit.U_TEMPERATURE:
                    lUnits.Add(new clUnitRecord(pMainUnit, 1.0, 0.0, "degC"));
                    lUnits.Add(new clUnitRecord(pMainUnit, 1.8, 32.0, "degF"));
                    lUnits.Add(new clUnitRecord(pMainUnit, 1.0, 273.15, "K"));
                    break;
                case teMainUnit.U_DEPTH:
                    lUnits.Add(new clUnitRecord(pMainUnit, 1.0, 0.0, "mm"));
                    lUnits.Add(new clUnitRecord(pMainUnit, 0.1, 0.0, "cm"));
                    lUnits.Add(new clUnitRecord(pMainUnit, 0.0393701, 0.0, "inch"));
                    break;
                case teMainUnit.U_WEIGHT:
                    lUnits.Add(new clUnitRecord(pMainUnit, 1.0, 0.0, "kg"));
                    lUnits.Add(new clUnitRecord(pMainUnit, 1000.0, 0.0, "g"));
                    lUnits.Add(new clUnitRecord(pMainUnit, 2.20462, 0.0, "lb"));
                    break;
            }
            return lUnits;
        }

        private static clUnitRecord GetConfiguredUnit(teMainUnit pMainUnit)
        {
            switch (pMainUnit)
            {
                case teMainUnit.U_PRESSURE: return clConfig.GetInstance().GetPressureUnits();
                case teMainUnit.U_TEMPERATURE: return clConfig.GetInstance().GetTemperatureUnits();
                case teMainUnit.U_DEPTH: return clConfig.GetInstance().GetLengthUnits();
                default: return clConfig.GetInstance().GetWeightUnits();
            }
        }

        /// <summary>
        /// Selects the configured unit in each combo. A unit that is not in the list (for example
        /// one sent by Metrowin) is added to it, so OK keeps it unchanged.
        /// </summary>
        private void UpdateControlsFromConfig()
        {
            teMainUnit[] lMainUnits = { teMainUnit.U_PRESSURE, teMainUnit.U_TEMPERATURE, teMainUnit.U_DEPTH, teMainUnit.U_WEIGHT };
            for (int i = 0; i < lMainUnits.Length; i++)
            {
                _units[i] = GetUnits(lMainUnits[i]);
                clUnitRecord lConfigured = GetConfiguredUnit(lMainUnits[i]);
                int lIndex = _units[i].FindIndex(u => u.CompareTo(lConfigured) == 0);
                if (lIndex < 0)
                {
                    _units[i].Add(lConfigured);
                    lIndex = _units[i].Count - 1;
                }
                foreach (clUnitRecord lUnit in _units[i])
                    _unitCombos[i].Items.Add(lUnit.Name);
                _unitCombos[i].SelectedIndex = lIndex;
            }

            cmbboxDateFormat.Items.AddRange(new object[] { "dd/MM/yyyy", "MM/dd/yyyy", "yyyy-MM-dd", "dd.MM.yyyy" });
            cmbboxDateFormat.Text = clConfig.GetInstance().DateFormat;
            cmbboxTimeFormat.Items.AddRange(new object[] { "HH:mm:ss", "HH:mm", "hh:mm:ss" });
            cmbboxTimeFormat.Text = clConfig.GetInstance().TimeFormat;
        }

        /// <summary>
        /// The unit setters tell the observers at once when a unit changes, so the lists show the
        /// new units; the whole configuration is then saved. A date or time format that cannot be
        /// read back is replaced by the language's own format.
        /// </summary>
        private void UpdateConfigFromControls()
        {
            clConfig.GetInstance().SetPressureUnits(_units[0][_unitCombos[0].SelectedIndex]);
            clConfig.GetInstance().SetTemperatureUnits(_units[1][_unitCombos[1].SelectedIndex]);
            clConfig.GetInstance().SetLengthUnits(_units[2][_unitCombos[2].SelectedIndex]);
            clConfig.GetInstance().SetWeightUnits(_units[3][_unitCombos[3].SelectedIndex]);
            clConfig.GetInstance().DateFormat = clMetroTrackUtils.CheckDateString(cmbboxDateFormat.Text);
            clConfig.GetInstance().TimeFormat = clMetroTrackUtils.CheckTimeString(cmbboxTimeFormat.Text);
            clConfig.GetInstance().Save();
        }

        private void SetStrings()
        {
            Text = clLanguageManager.GetInstance().GetString("MENU_CONFIGURATION_UNITS_TEXT");
            string[] lKeys = { "UNITS_PRESSURE_TEXT", "UNITS_TEMPERATURE_TEXT", "UNITS_LENGTH_TEXT", "UNITS_WEIGHT_TEXT",
                "UNITS_DATE_FORMAT_TEXT", "UNITS_TIME_FORMAT_TEXT" };
            for (int i = 0; i < _labels.Length; i++)
                _labels[i].Text = clLanguageManager.GetInstance().GetString(lKeys[i]);
        }

        private void SetupGraphics()
        {
            BackColor = clAppearance.BackColorLevel2;
            clGraphicalSettings.GetInstance().ApplyColors(Controls, clAppearance.BackColorLevel2, clAppearance.BackColorLevel2, clAppearance.BackColorLevel3, clAppearance.TitleColor);
            clGraphicalSettings.GetInstance().ApplyFont(Controls, clGraphicalSettings.GetInstance().FontTextSmall);
            btnOK.BackColor = clAppearance.BUTTON_COLOR;
            btnCancel.BackColor = clAppearance.BUTTON_COLOR;
        }

        /// <summary>
        /// Six rows of a label and a combo: four unit lists, then the date and time formats, which
        /// can also be typed.
        /// </summary>
        private void InitializeComponent()
        {
            _labels = new Label[6];
            _unitCombos = new ComboBox[4];
            _units = new List<clUnitRecord>[4];
            cmbboxDateFormat = new ComboBox();
            cmbboxTimeFormat = new ComboBox();
            ComboBox[] lCombos = { null, null, null, null, cmbboxDateFormat, cmbboxTimeFormat };

            for (int i = 0; i < _labels.Length; i++)
            {
                _labels[i] = new Label();
                _labels[i].Location = new Point(12, 15 + i * ROW_HEIGHT);
                _labels[i].Size = new Size(130, 20);
                if (i < _unitCombos.Length)
                {
                    lCombos[i] = _unitCombos[i] = new ComboBox();
                    _unitCombos[i].DropDownStyle = ComboBoxStyle.DropDownList;
                }
                lCombos[i].Location = new Point(150, 12 + i * ROW_HEIGHT);
                lCombos[i].Size = new Size(130, 21);
                Controls.Add(_labels[i]);
                Controls.Add(lCombos[i]);
            }

            int lButtonsTop = 12 + _labels.Length * ROW_HEIGHT + 5;
            btnOK = clMessageBox.NewButton("OK_TEXT", DialogResult.OK);
            btnOK.Location = new Point(12, lButtonsTop);
            btnOK.Click += new EventHandler(btnOK_Click);

            btnCancel = clMessageBox.NewButton("CANCEL_TEXT", DialogResult.Cancel);
            btnCancel.Location = new Point(162, lButtonsTop);

            ClientSize = new Size(292, lButtonsTop + 57);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            clMessageBox.SetFixedDialog(this);
        }
        #endregion

        #region Events
        private void btnOK_Click(object sender, EventArgs e)
        {
            UpdateConfigFromControls();
        }
        #endregion
    }
}

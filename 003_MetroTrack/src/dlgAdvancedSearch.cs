/*
 * Lets the user find one gauge serial number by picking a search criterion, then a value for it,
 * then one of the serial numbers the model returns for that pair; the chosen number is exposed
 * through SelectedSN. The constructor allocates the criterion arrays before SetupGraphics fills
 * them. The three combo handlers run as a chain: a value selection queries the model and fills the
 * result list, and a result selection parses the serial number and unlocks OK. The criteria
 * combo's SelectedIndex is used directly as an index into _advancedSearchItemsTool, so its items
 * are expected in the same order as that array.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;

using MetroTrack.Interfaces;
using MetroTrack.Data.Advanced_Search;

using MetroTrack.Config;

using TordaVik.Managers;

namespace MetroTrack
{
    public partial class dlgAdvancedSearch : Form
    {
        #region Attributes

        /// <summary>
        /// Ten tool criteria at fixed positions 0 to 9. Entry N is the criterion used when the
        /// criteria combo is at index N.
        /// </summary>
        private clAbstractAdvancedSearchItem[] _advancedSearchItemsTool;
        private clAbstractAdvancedSearchItem[] _advancedSearchItemsJob;
        private long                           _selectedSN;
        private IModel                         _model;

        #endregion

        #region Properties

        /// <summary>
        /// Serial number parsed from the last result selection that could be parsed. Stays 0, the
        /// default for long, until such a selection is made.
        /// </summary>
        internal long SelectedSN
        {
            get { return _selectedSN; }
        }

        #endregion


        #region Construction

        public dlgAdvancedSearch(IModel pModel)
        {
            _model = pModel;

            InitializeComponent();
            // Sized to exactly the ten tool entries and the one job entry that SetupGraphics
            // assigns.
            _advancedSearchItemsTool = new clAbstractAdvancedSearchItem[10];
            _advancedSearchItemsJob = new clAbstractAdvancedSearchItem[1];

            // The result combo is enabled later only when a model query returns at least one
            // serial number.
            cmbboxValue.Enabled = false;
            cmbboxResultValue.Enabled = false;

            // Must follow the array allocation above, because SetupGraphics writes the criterion
            // items into those arrays, and must follow InitializeComponent, because it styles the
            // Controls collection.
            SetupGraphics();
            SetStrings();
            // OK stays disabled until cmbboxResultValue_SelectedIndexChanged parses a serial
            // number.
            btnOK.Enabled = false;
        }

        #endregion

        #region Private Methods

        private void SetupGraphics()
        {
            BackColor = clAppearance.BackColorLevel2;
            clGraphicalSettings.GetInstance().ApplyColors(Controls, clAppearance.BackColorLevel2, clAppearance.BackColorLevel2, clAppearance.BackColorLevel3, clAppearance.TitleColor);
            clGraphicalSettings.GetInstance().ApplyFont(Controls, clGraphicalSettings.GetInstance().FontTextSmall);

            // Set after ApplyColors so the button color overrides whatever color the bulk pass
            // gave the two buttons.
            btnOK.BackColor = clAppearance.BUTTON_COLOR;
            btnCancel.BackColor = clAppearance.BUTTON_COLOR;

            // Each entry pairs a key string and a localized caption with a selection kind. The
            // subclass decides how the values for that criterion are handled.
            _advancedSearchItemsTool[0] = new clAdvancedSearchItem("Type", clLanguageManager.GetInstance().GetString("SEARCH_CRITERIA_TYPE_TEXT"), SELECTION.SELECTION_TOOL);
            _advancedSearchItemsTool[1] = new clGaugeStatusAdvancedSearchItem("GaugeStatus", clLanguageManager.GetInstance().GetString("TOOL_GAUGE_STATUS_TEXT"), SELECTION.SELECTION_TOOL);
            _advancedSearchItemsTool[2] = new clAdvancedSearchItem("ETIRH", clLanguageManager.GetInstance().GetString("TOOL_ETIRH_TEXT"), SELECTION.SELECTION_TOOL);
            // The date criterion also receives the configured date format.
            _advancedSearchItemsTool[3] = new clDateAdvancedSearchItem("CalibrationDate", clLanguageManager.GetInstance().GetString("TOOL_CALIBRATION_DATE_TEXT"), clConfig.GetInstance().DateFormat, SELECTION.SELECTION_TOOL);
            _advancedSearchItemsTool[4] = new clSensorTypeAdvancedSearchItem("SensorType", clLanguageManager.GetInstance().GetString("LBL_SENSOR_TYPE_TEXT"), SELECTION.SELECTION_TOOL);
            // The unit-based criteria also receive the unit list from the configuration for their
            // quantity, plus a trailing integer argument.
            _advancedSearchItemsTool[5] = new clUnitsAdvancedSearch("PressureRange", clLanguageManager.GetInstance().GetString("TOOL_PRESSURE_RANGE_TEXT"), clConfig.GetInstance().GetPressureUnits(), SELECTION.SELECTION_TOOL, 1);
            _advancedSearchItemsTool[6] = new clUnitsAdvancedSearch("TemperatureRange", clLanguageManager.GetInstance().GetString("TOOL_TEMPERATURE_RANGE_TEXT"), clConfig.GetInstance().GetTemperatureUnits(), SELECTION.SELECTION_TOOL, 2);
            _advancedSearchItemsTool[7] = new clUnitsAdvancedSearch("Od", clLanguageManager.GetInstance().GetString("TOOL_OD_TEXT"), clConfig.GetInstance().GetLengthUnits(), SELECTION.SELECTION_TOOL, -1);
            _advancedSearchItemsTool[8] = new clUnitsAdvancedSearch("Length", clLanguageManager.GetInstance().GetString("TOOL_LENGTH_TEXT"), clConfig.GetInstance().GetLengthUnits(), SELECTION.SELECTION_TOOL, -1);
            _advancedSearchItemsTool[9] = new clUnitsAdvancedSearch("Weight", clLanguageManager.GetInstance().GetString("TOOL_WEIGHT_TEXT"), clConfig.GetInstance().GetWeightUnits(), SELECTION.SELECTION_TOOL, -1);

            _advancedSearchItemsJob[0] = new clAdvancedSearchItem("WellRecord", clLanguageManager.GetInstance().GetString("SEARCH_CRITERIA_WELL_TEXT"), SELECTION.SELECTION_JOB);
        }

        /// <summary>
        /// Replaces the designer placeholder texts, such as "label1", with localized strings.
        /// </summary>
        private void SetStrings()
        {
            Text = clLanguageManager.GetInstance().GetString("GAUGE_PROPERTIES_BTN_ADVANCED_SEARCH_TEXT");
            btnCancel.Text = clLanguageManager.GetInstance().GetString("CANCEL_TEXT");
            btnOK.Text = clLanguageManager.GetInstance().GetString("OK_TEXT");
            lblSearchCriteriaText.Text = clLanguageManager.GetInstance().GetString("SEARCH_CRITERIA_TEXT");
            lblValueText.Text = clLanguageManager.GetInstance().GetString("SEARCH_CRITERIA_VALUE_TEXT");
            lblResultText.Text = clLanguageManager.GetInstance().GetString("SEARCH_CRITERIA_RESULT_TEXT");
        }

        private void RefreshComboBoxesAccordingToSearchCriteria(clAbstractAdvancedSearchItem pAdvancedSearchCriteria)
        {
        }

        #endregion

        #region Events

        private void cmbboxSearchCriteriaValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshComboBoxesAccordingToSearchCriteria(_advancedSearchItemsTool[cmbboxSearchCriteriaValue.SelectedIndex]);
        }

        private void cmbboxValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            clAbstractAdvancedSearchItem eItem = _advancedSearchItemsTool[cmbboxSearchCriteriaValue.SelectedIndex];
            // Sends the criterion's PropertyName and DataType, together with the selected value as
            // a string, to the model. The result is the list of matching serial numbers.
            ArrayList alGaugesSN = _model.GetSerialNumberFromPropertyNameAndValue(
                eItem.PropertyName,
                cmbboxValue.SelectedItem.ToString(),
                false,
                eItem.DataType,
                true);

            // Clears the list first, so a new value replaces the matches of the previous one
            // instead of appending to them.
            cmbboxResultValue.Items.Clear();
            cmbboxResultValue.Items.AddRange(alGaugesSN.ToArray());

            // For example, zero matches leave the result combo empty and disabled, while three
            // matches enable it with three entries.
            cmbboxResultValue.Enabled = (alGaugesSN.Count > 0);
        }

        private void cmbboxResultValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            // TryParse writes straight into _selectedSN. For example, the item "10452" stores
            // 10452. A text that does not parse stores 0 and shows the localized error next to the
            // combo.
            if (!long.TryParse(cmbboxResultValue.SelectedItem.ToString(), out _selectedSN))
                errorProvider1.SetError(cmbboxResultValue, clLanguageManager.GetInstance().GetString("INVALID_VALUE_TEXT"));
            else
            {
                // Removes the error icon set by an earlier failed parse before OK is enabled.
                errorProvider1.Clear();
                btnOK.Enabled = true;
            }
        }

        #endregion
    }
}

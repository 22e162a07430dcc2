/*
 * Windows Forms dialog that shows one tool record as labelled rows, lets the user edit them, and
 * on OK writes the parsed values back into that record. The constructor fills grouped control
 * arrays, loads localized captions and combo items, lays out every row in code, locks fields
 * outside maintenance mode, and then fills the controls either from the passed record or from
 * fixed defaults. Layout, loading and saving share the same row arrays and a per-slot mapping of
 * configured custom fields, so positions, tab order and values stay aligned by array index. Saving
 * converts user units back to system units and, on any parse failure, restores the record's
 * previous values.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using TordaVik.ToolsFileReader;
using TordaVik.Utils;
using MetroTrack.Utils;
using TordaVik.Managers;
using TordaVik.ToolSettingsFileReader;
using System.Drawing;

namespace MetroTrack.View.Maintenance
{
    /// <summary>
    /// btnCancel carries DialogResult.Cancel and is the form's CancelButton, so Cancel or Escape
    /// closes without a save. OK closes only after CreateRecordFromControls succeeds.
    /// </summary>
    public class dlgEditToolRecordElement : Form
    {
        #region MEMBERS

        /// <summary>
        /// When editing, this is the caller's own object rather than a copy, and when creating it
        /// is a fresh record. CreateRecordFromControls writes into it in place, so an edited record
        /// changes for the caller as soon as OK succeeds.
        /// </summary>
        private Data.clToolRecord _record;

        /// <summary>
        /// Consulted only when _update is false. The &amp;&amp; in CreateRecordFromControls keeps a
        /// null list from being touched in update mode.
        /// </summary>
        private ArrayList _alreadyDefinedSN;

        /// <summary>
        /// When false, the typed serial number must not already appear in _alreadyDefinedSN.
        /// </summary>
        private bool _update;

        /// <summary>
        /// Drives ManageReadOnlyState: when false most value controls are disabled, and the
        /// gauge-type combo is never written back on save.
        /// </summary>
        private bool _maintenanceMode;

        /// <summary>
        /// Parallel arrays: entry i of _leftControls, _leftControlsRightPart and
        /// _leftControlsUnitsPart form one row, and SetupGraphics centres the value and unit
        /// controls on label i. A null units entry means that row has no unit label. The three
        /// right-hand arrays follow the same rule with eight rows.
        /// </summary>
        Control[] _leftControls;
        Control[] _leftControlsRightPart;
        Control[] _leftControlsUnitsPart;
        Control[] _rightControls;
        Control[] _rightControlsRigthPart;
        Control[] _rigthControlsUnitsPart;

        /// <summary>
        /// Sized from the number of configured custom fields, but the controls themselves are
        /// created in SetupGraphics. Slot i maps to CustomFields[GetDefinedFieldsIndexes()[i]].
        /// </summary>
        Label[] _customFieldsNames;
        TextBox[] _customFieldsValues;

        /// <summary>
        /// Created in code rather than in InitializeComponent, so it is added to Controls in the
        /// constructor and positioned and sized in SetupGraphics.
        /// </summary>
        TordaVik.UC.ucDtComments _commentsUC;
        #endregion

        #region ACCESSORS
        /// <summary>
        /// The record which has been created or modified by this dialog box
        /// It should be used only when closing the dailog box with an OK status
        /// </summary>
        public Data.clToolRecord Record
        {
            get
            {
                return _record;
            }
        }
        #endregion

        #region CONSTRUCTOR / DESTRUCTOR

        /// <summary>
        /// Builds a dialog box to edit or create a tool in the user tool database
        /// </summary>
        /// <param name="pElementToEdit">The element to modify if not some, else a new element is created</param>
        /// <param name="pAlreadyDefinedSN">The serial numbers already defined in the tool database
        /// (null if pEditedElement is not null)</param>
        /// <param name="pUpdate">Indicates if we are creating a new tool or modify an existing one</param>
        /// <param name="pMaintenanceMode">True if accesses thanks to the
        /// maintenance module</param>
        public dlgEditToolRecordElement(Data.clToolRecord pElementToEdit, ArrayList pAlreadyDefinedSN,
            bool pUpdate, bool pMaintenanceMode)
        {
            _alreadyDefinedSN = pAlreadyDefinedSN;
            _update = pUpdate;
            _maintenanceMode = pMaintenanceMode;

            // The tools file reader singleton is initialized with the application folder before
            // any control is built.
            clToolsFileReader.GetInstance().Initialize(Application.StartupPath);

            // Builds the designer controls that every array below refers to, so it must run before
            // the arrays are filled.
            InitializeComponent();

            // Left part controls
            _leftControls = new Control[10];
            // Ten left rows in display order, top to bottom. A new row must be added at the same
            // index in all three left arrays, or labels, values and units fall out of line.
            _leftControls[0] = lblSerialNumberText;
            _leftControls[1] = lblTypeText;
            _leftControls[2] = lblGaugeStatusText;
            _leftControls[3] = lblETIRHText;
            _leftControls[4] = lblTimeToMaintenanceText;
            _leftControls[5] = lblCalibrationDateText;
            _leftControls[6] = lblSensorTypeText;
            _leftControls[7] = lblPressureRangeText;
            _leftControls[8] = lblTemperatureRangeText;
            _leftControls[9] = lblRedundancyText;

            // Value control for each left row; index i must match label i, because layout, tab
            // order and vertical centring all use that pairing.
            _leftControlsRightPart = new Control[10];
            _leftControlsRightPart[0] = txtboxSerialNumberValue;
            _leftControlsRightPart[1] = cmbboxGaugeType;
            _leftControlsRightPart[2] = cmbboxGaugeStatus;
            _leftControlsRightPart[3] = txtboxETIRHValue;
            _leftControlsRightPart[4] = txtboxTimeToMaintenanceValue;
            _leftControlsRightPart[5] = txtboxCalibrationDateValue;
            _leftControlsRightPart[6] = cmbboxSensorType;
            _leftControlsRightPart[7] = txtboxPressureRangeValue;
            _leftControlsRightPart[8] = txtboxTemperatureRangeValue;
            _leftControlsRightPart[9] = chkboxRedundancy;

            _leftControlsUnitsPart = new Control[10];
            // Rows without a unit stay null, and SetupGraphics skips them.
            _leftControlsUnitsPart[0] = null;
            _leftControlsUnitsPart[1] = null;
            _leftControlsUnitsPart[2] = null;
            _leftControlsUnitsPart[3] = lblETIRHUnits;
            _leftControlsUnitsPart[4] = lblTimeToMaintenanceUnits;
            _leftControlsUnitsPart[5] = null;
            _leftControlsUnitsPart[6] = null;
            _leftControlsUnitsPart[7] = lblPressureUnits;
            _leftControlsUnitsPart[8] = lblTemperatureUnits;
            _leftControlsUnitsPart[9] = null;

            // Right part controls
            _rightControls = new Control[8];
            // Eight right rows, paired by index with the two right-hand arrays below exactly as on
            // the left side.
            _rightControls[0] = lblMemorySizeText;
            _rightControls[1] = lblRecordingTimeText;
            _rightControls[2] = lblODText;
            _rightControls[3] = lblGaugeOwnerText;
            _rightControls[4] = lblPOText;
            _rightControls[5] = lblGaugeDeleteReasonText;
            _rightControls[6] = lblGaugeDeleteOtherReasonText;
            _rightControls[7] = lblAssociatedJobText;

            _rightControlsRigthPart = new Control[8];
            _rightControlsRigthPart[0] = txtboxMemorySizeValue;
            _rightControlsRigthPart[1] = txtboxRecordingTimeValue;
            _rightControlsRigthPart[2] = txtboxODValue;
            _rightControlsRigthPart[3] = txtboxGaugeOwnerValue;
            _rightControlsRigthPart[4] = txtboxPOValue;
            _rightControlsRigthPart[5] = cmbboxGaugeDeleteReasonValue;
            _rightControlsRigthPart[6] = txtboxGaugeDeleteOtherReasonValue;
            _rightControlsRigthPart[7] = txtboxAssociatedJobsValue;

            _rigthControlsUnitsPart = new Control[8];
            _rigthControlsUnitsPart[0] = lblMemorySizeUnits;
            _rigthControlsUnitsPart[1] = null;
            _rigthControlsUnitsPart[2] = lblODUnits;
            _rigthControlsUnitsPart[3] = null;
            _rigthControlsUnitsPart[4] = null;
            _rigthControlsUnitsPart[5] = null;
            _rigthControlsUnitsPart[6] = null;
            _rigthControlsUnitsPart[7] = null;

            // Create custom fields labels and textboxes in the tool database
            _customFieldsNames = new Label[Config.clConfig.GetInstance().CustomFieldsTool.GetNumberOfDefinedFields()];
            _customFieldsValues = new TextBox[Config.clConfig.GetInstance().CustomFieldsTool.GetNumberOfDefinedFields()];

            // Built with the configured date format and added to Controls before SetupGraphics, so
            // it is in the collection handed to ApplyColors and ApplyFont.
            _commentsUC = new TordaVik.UC.ucDtComments(Config.clConfig.GetInstance().DateFormat, true);
            this.Controls.Add(_commentsUC);

            // Must run before SetupGraphics: the autosized labels take their width from these
            // texts, and the combos need their items before any index is selected.
            SetStrings();
            
            // The graphical display must be setup before the control's values
            // are set to avoid delay because of the automatic resizing.
            SetupGraphics();

            // Runs while _record is still null, so the status combo's enabled state is not set
            // here. It is set at the end of UpdateControlsFromRecord, and for new records the
            // combo keeps its designer state.
            ManageReadOnlyState();

            // A null element means create mode: a blank record is made, and the controls get fixed
            // defaults. These defaults become record values only when OK succeeds.
            if (pElementToEdit != null)
            {
                _record = pElementToEdit;
                UpdateControlsFromRecord(_record);
            }
            else
            {
                _record = new Data.clToolRecord();
                SetDefaultValues();
            }
        }

        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Lays the dialog out in columns from left to right: left labels, values and units,
        /// separator panel1, right labels, values and units, separator panel3, then optional
        /// custom-field labels and textboxes. Each column starts at the previous column's widest
        /// Right plus a gap, so column widths follow the label text lengths. The form width is
        /// derived from the final x position, and the buttons, comments control and separators are
        /// placed from that width.
        /// </summary>
        private void SetupGraphics()
        {
            // Vertical pitch of every row. With ten left rows, the last label's top is
            // VERTICAL_BIG_SPACE + 9 × 26, which is VERTICAL_BIG_SPACE + 234.
            const int ROW_HEIGHT = 26;   
            // Running x position of the next column. After each column it becomes that column's
            // widest Right plus a spacing constant.
            int panelPart2Left = 0;
            this.BackColor = clAppearance.BackColorLevel2;
            
            // Set up colors and default font for all controls based on default
            // application graphical settings
            TordaVik.Managers.clGraphicalSettings.GetInstance().ApplyColors(this.Controls,
                clAppearance.BackColorLevel2, clAppearance.BackColorLevel2,
                clAppearance.BackColorLevel3, clAppearance.TitleColor);
            // Colours and font reach only the controls that exist now. The custom-field controls
            // are created later, so they get the same colours and font by hand.
            TordaVik.Managers.clGraphicalSettings.GetInstance()
                .ApplyFont(this.Controls, TordaVik.Managers.clGraphicalSettings.GetInstance().FontTextSmall);

            // For non defaults styles, override appearance
            panel1.BackColor = clAppearance.PANEL_SEPARATOR_COLOR;
            panel2.BackColor = clAppearance.PANEL_SEPARATOR_COLOR;
            panel3.BackColor = clAppearance.PANEL_SEPARATOR_COLOR;

            // Buttons with only images
            btnOK.BackColor = clAppearance.BUTTON_COLOR;
            btnCancel.BackColor = clAppearance.BUTTON_COLOR;

            _commentsUC.SetupGraphics(
                clAppearance.BackColorLevel2, clAppearance.BackColorLevel3,
                clAppearance.TitleColor, TordaVik.Managers.clGraphicalSettings.GetInstance().FontTextSmall);

            // Layout the items inside the dialog box
            // -------------------------------------
            // Left part controls
            int maxRight = 0;
            // Horizontal start point (Vertical start point defined in each loop)
            // Start just below the other ui
            int currentTop = clAppearance.VERTICAL_BIG_SPACE;
            // Every value control is forced to 135 × 20, including the combos and the checkbox.
            Size commonSize = new Size(135, 20);
            // Tab index must be incremented for textboxes to have 
            // textboxes follow label order. Code dynamic, don't modify
            // tabindex on UI
            int currentTabIndex = 0;
            // Labels keep the autosized width they got from SetStrings, and maxRight tracks the
            // widest one.
            for (int i = 0; i < _leftControls.Length; ++i)
            {
                _leftControls[i].Left = clAppearance.HORIZONTAL_BIG_SPACE;
                _leftControls[i].Top = currentTop;
                _leftControls[i].TabStop = false;
                if (_leftControls[i].Right > maxRight) maxRight = _leftControls[i].Right;

                currentTop += ROW_HEIGHT;
            }
            // The value column starts just past the widest label: a widest label ending at x = 150
            // gives a value column at 150 + HORIZONTAL_SPACE.
            panelPart2Left = maxRight + clAppearance.HORIZONTAL_SPACE;

            // Right part first column: textboxes
            maxRight = 0;
            for (int i = 0; i < _leftControlsRightPart.Length; ++i)
            {
                _leftControlsRightPart[i].Left = panelPart2Left;
                // Centres the control on its label's row using integer halves. A label at top 16
                // with height 13 and a 20-high textbox gives 16 + 6 − 10 = 12.
                _leftControlsRightPart[i].Top = _leftControls[i].Top +
                    (_leftControls[i].Height / 2) - (_leftControlsRightPart[i].Height / 2);
                _leftControlsRightPart[i].Size = commonSize;
                _leftControlsRightPart[i].TabStop = true;
                // Left value controls take tab indexes 0–9 in row order, so Tab walks down the
                // left column before the right one.
                _leftControlsRightPart[i].TabIndex = currentTabIndex++;
                if (_leftControlsRightPart[i].Right > maxRight) maxRight = _leftControlsRightPart[i].Right;
            }
            panelPart2Left = maxRight + clAppearance.HORIZONTAL_SPACE;
            
            // Right part second column: units labels (if needed)
            maxRight = 0;
            for (int i = 0; i < _leftControlsUnitsPart.Length; ++i)
            {
                // Only non-null unit labels count toward maxRight, so the separator sits past the
                // widest unit text.
                if (_leftControlsUnitsPart[i] != null)
                {
                    _leftControlsUnitsPart[i].Left = panelPart2Left;
                    _leftControlsUnitsPart[i].Top = _leftControls[i].Top
                                        + (_leftControls[i].Height / 2) - (_leftControlsUnitsPart[i].Height / 2);
                    _leftControlsUnitsPart[i].TabStop = false;
                    if (_leftControlsUnitsPart[i].Right > maxRight) maxRight = _leftControlsUnitsPart[i].Right;
                }
            }
            panelPart2Left = maxRight + clAppearance.HORIZONTAL_BIG_SPACE;

            // Separator
            panel1.Location = new Point(panelPart2Left, clAppearance.VERTICAL_BIG_SPACE);
            panelPart2Left += (panel1.Width + clAppearance.HORIZONTAL_BIG_SPACE);

            // Right part controls
            // Start just below the other ui.
            currentTop = clAppearance.VERTICAL_BIG_SPACE;
            maxRight = 0;
            // Right part first column: Labels
            for (int i = 0; i < _rightControls.Length; ++i)
            {
                _rightControls[i].Left = panelPart2Left;
                _rightControls[i].Top = currentTop;
                currentTop += ROW_HEIGHT;
                _rightControls[i].TabStop = false;
                if (_rightControls[i].Right > maxRight) maxRight = _rightControls[i].Right;
            }
            panelPart2Left = maxRight + clAppearance.HORIZONTAL_SPACE;

            // Textboxes
            maxRight = 0;
            for (int i = 0; i < _rightControlsRigthPart.Length; ++i)
            {
                _rightControlsRigthPart[i].Left = panelPart2Left;
                _rightControlsRigthPart[i].Top = _rightControls[i].Top +
                    (_rightControls[i].Height / 2) - (_rightControlsRigthPart[i].Height / 2);
                _rightControlsRigthPart[i].Size = commonSize;
                _rightControlsRigthPart[i].TabStop = true;
                // Right value controls continue the tab sequence, taking indexes 10–17.
                _rightControlsRigthPart[i].TabIndex = currentTabIndex++;
                if (_rightControlsRigthPart[i].Right > maxRight) maxRight = _rightControlsRigthPart[i].Right;
            }
            panelPart2Left = maxRight + clAppearance.HORIZONTAL_SPACE;

            // Second column: units labels (if needed)
            maxRight = 0;
            for (int i = 0; i < _rigthControlsUnitsPart.Length; ++i)
            {
                if (_rigthControlsUnitsPart[i] != null)
                {
                    _rigthControlsUnitsPart[i].Left = panelPart2Left;
                    _rigthControlsUnitsPart[i].Top = _rightControls[i].Top
                                        + (_rightControls[i].Height / 2) - (_rigthControlsUnitsPart[i].Height / 2);
                    _rigthControlsUnitsPart[i].TabStop = false;
                    if (_rigthControlsUnitsPart[i].Right > maxRight) maxRight = _rigthControlsUnitsPart[i].Right;
                }
            }
            panelPart2Left = maxRight + clAppearance.HORIZONTAL_BIG_SPACE;
            maxRight = 0;
            

            
            // Separator
            panel3.Location = new Point(panelPart2Left, clAppearance.VERTICAL_BIG_SPACE);

            // Comment comments on the bottom
            panel2.Location = new Point(_leftControls[0].Left,
                _leftControls[_leftControls.Length - 1].Bottom + clAppearance.VERTICAL_BIG_SPACE);
            // panel2 is the horizontal separator below the last left row. The comment caption and
            // then the comments control stack below it, each one big vertical gap lower.
            lblCommentText.Location = new Point(_leftControls[0].Left, panel2.Bottom + clAppearance.VERTICAL_BIG_SPACE);
            _commentsUC.Location = new Point(_leftControls[0].Left, lblCommentText.Bottom + clAppearance.VERTICAL_BIG_SPACE);

            // Custom fields
            if (Config.clConfig.GetInstance().CustomFieldsTool.GetNumberOfDefinedFields() > 0)
            {
                // Custom fields form a third block to the right of panel3, starting again at the
                // top row.
                currentTop = clAppearance.VERTICAL_BIG_SPACE;
                // Moves past the separator, because panel3 itself was placed at the previous
                // panelPart2Left.
                panelPart2Left += panel3.Width + clAppearance.HORIZONTAL_SPACE;
                maxRight = 0;
                // Vertical start point (Horizontal start point defined in each loop)
                // Start just below the other ui.
                for (int i = 0; i < _customFieldsNames.Length; ++i)
                {
                    // Labels are created and added to Controls on every call. The constructor is
                    // the only caller, so each label appears once.
                    _customFieldsNames[i] = new Label();
                    _customFieldsNames[i].AutoSize = true;
                    // Slot i shows the name of CustomFields[GetDefinedFieldsIndexes()[i]]. With
                    // defined indexes {0, 3}, for example, slot 1 shows the name of field 3.
                    _customFieldsNames[i].Location = new Point(panelPart2Left, currentTop);
                    // Get the names used in the config
                    _customFieldsNames[i].Text =
                        ((Config.clCustomField)Config.clConfig.GetInstance().CustomFieldsTool.CustomFields
                            [Config.clConfig.GetInstance().CustomFieldsTool.GetDefinedFieldsIndexes()[i]]).Name;
                    _customFieldsNames[i].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    // These controls did not exist when ApplyColors ran, so their colours and font
                    // are set explicitly here.
                    _customFieldsNames[i].BackColor = clAppearance.BackColorLevel2;
                    _customFieldsNames[i].ForeColor = clAppearance.TitleColor;
                    _customFieldsNames[i].Font = TordaVik.Managers.clGraphicalSettings.GetInstance().FontTextSmall;
                    _customFieldsNames[i].TabStop = false;
                    this.Controls.Add(_customFieldsNames[i]);

                    currentTop += ROW_HEIGHT;
                    if (_customFieldsNames[i].Right > maxRight) maxRight = _customFieldsNames[i].Right;
                }
                panelPart2Left = maxRight + clAppearance.HORIZONTAL_SPACE;

                maxRight = 0;
                currentTop = clAppearance.VERTICAL_BIG_SPACE;
                for (int i = 0; i < _customFieldsValues.Length; ++i)
                {
                    // Each textbox is centred on its label and takes the next tab index after the
                    // right column, so the first custom field gets 18.
                    _customFieldsValues[i] = new TextBox();
                    _customFieldsValues[i].Size = commonSize;
                    _customFieldsValues[i].Location = new Point(panelPart2Left, 
                        _customFieldsNames[i].Top + (_customFieldsNames[i].Height / 2) 
                        - (_customFieldsValues[i].Height / 2));
                    _customFieldsValues[i].BackColor = clAppearance.BackColorLevel3;
                    _customFieldsValues[i].ForeColor = clAppearance.TitleColor;
                    _customFieldsValues[i].Font = TordaVik.Managers.clGraphicalSettings.GetInstance().FontTextSmall;
                    _customFieldsValues[i].TabStop = true;
                    _customFieldsValues[i].TabIndex = currentTabIndex++;
                    this.Controls.Add(_customFieldsValues[i]);
                    if (_customFieldsValues[i].Right > maxRight) maxRight = _customFieldsValues[i].Right;
                    currentTop += ROW_HEIGHT;
                }
                panelPart2Left = maxRight + clAppearance.HORIZONTAL_BIG_SPACE;
            }
            else
            {
                // Without custom fields panel3 is hidden, and the form's right edge falls where
                // panel3 was placed.
                panel3.Visible = false;
            }

            // Size dialog box
            this.Width = panelPart2Left + this.Margin.Horizontal;

            // Anchored items
            // ------------------
            // padding from border (vertical border padding always countered
            // from the nonantialiazed border so use margin.bottom as padding
            btnOK.Location = new Point(clAppearance.HORIZONTAL_BIG_SPACE,
                this.ClientRectangle.Bottom - btnOK.Height - clAppearance.VERTICAL_BIG_SPACE);
            // Cancel aligns with the right client edge minus the big gap and shares OK's top. OK's
            // top comes from the client bottom, so both buttons depend on the width just assigned.
            btnCancel.Location = new Point(
                this.ClientRectangle.Width - clAppearance.HORIZONTAL_BIG_SPACE - btnCancel.Width,
                btnOK.Top);

            
            
            // Will stretch between anchors
            _commentsUC.Width = this.ClientRectangle.Width - 2 * clAppearance.HORIZONTAL_BIG_SPACE;
            // The comments control fills the height between its caption and the buttons, less
            // three small vertical gaps. Its width spans the client area minus a big gap on each
            // side.
            _commentsUC.Height = btnOK.Top - lblCommentText.Bottom - 3 * clAppearance.VERTICAL_SPACE;

            // Must re-do tab index because textboxes have been recreated, putting
            // them always at the very end of the tab index
            _commentsUC.TabIndex = currentTabIndex++;
            // With no custom fields, the comments control takes tab index 18, OK 19 and Cancel 20.
            // Each custom field shifts these up by one.
            btnOK.TabIndex = currentTabIndex++;
            btnCancel.TabIndex = currentTabIndex++;
            panel2.Width = this.ClientRectangle.Width - (2 * clAppearance.HORIZONTAL_BIG_SPACE);

            // Panel lenght
            int rightOrLeftBottom = Math.Max(_rightControls[_rightControls.Length - 1].Bottom,
                _leftControls[_leftControls.Length - 1].Bottom);
            // Both vertical separators run from the top row to the lower of the two last labels.
            // With 10 left rows against 8 right rows of equal label height, the left bottom is the
            // larger.
            panel3.Height = rightOrLeftBottom - _rightControls[0].Top;
            panel1.Height = rightOrLeftBottom - _leftControls[0].Top;
        }

        /// <summary>
        /// Set the strings displayed to the user taking into account the selected language.
        /// The string name in the language file is the same than the ui element's name.
        /// </summary>
        private void SetStrings()
        {
            // Left part controls
            lblSerialNumberText.Text = clLanguageManager.GetInstance().GetString("TOOL_SN_TEXT");
            lblTypeText.Text = clLanguageManager.GetInstance().GetString("TOOL_TYPE_TEXT");
            lblPressureRangeText.Text = clLanguageManager.GetInstance().GetString("TOOL_PRESSURE_RANGE_TEXT");
            lblTemperatureRangeText.Text = clLanguageManager.GetInstance().GetString("TOOL_TEMPERATURE_RANGE_TEXT");

            lblMemorySizeText.Text = clLanguageManager.GetInstance().GetString("TOOL_MEMORY_SIZE_TEXT");
            // The memory-size unit caption is a language string, but the value itself is written
            // and read as a plain integer.
            lblMemorySizeUnits.Text = clLanguageManager.GetInstance().GetString("MEMORY_CAPCITY_KPOINTS");

            lblRecordingTimeText.Text = clLanguageManager.GetInstance().GetString("TOOL_RECORDING_TIME_TEXT");
            lblRedundancyText.Text = clLanguageManager.GetInstance().GetString("TOOL_REDUNDANCY_TEXT");
            lblCalibrationDateText.Text = clLanguageManager.GetInstance().GetString("TOOL_CALIBRATION_DATE_TEXT");

            lblODText.Text = clLanguageManager.GetInstance().GetString("TOOL_OD_TEXT");
            // Unit captions for OD, length, weight, pressure and temperature come from the
            // configured unit objects. These are the same objects whose SystemToUser and
            // UserToSystem convert the values.
            lblODUnits.Text = Config.clConfig.GetInstance().GetLengthUnits().Name;

            lblGaugeOwnerText.Text = clLanguageManager.GetInstance().GetString("TOOL_GAUGE_OWNER_TEXT");
            lblPOText.Text = clLanguageManager.GetInstance().GetString("TOOL_PO_TEXT");

            lblLengthText.Text = clLanguageManager.GetInstance().GetString("TOOL_LENGTH_TEXT");
            lblLengthUnits.Text = Config.clConfig.GetInstance().GetLengthUnits().Name;

            lblWeightText.Text = clLanguageManager.GetInstance().GetString("TOOL_WEIGHT_TEXT");
            lblWeightUnits.Text = Config.clConfig.GetInstance().GetWeightUnits().Name;

            lblCommentText.Text = clLanguageManager.GetInstance().GetString("COMMENTS_TEXT") + " : ";
            
            lblGaugeStatusText.Text = clLanguageManager.GetInstance().GetString("TOOL_GAUGE_STATUS_TEXT");
            lblETIRHText.Text = clLanguageManager.GetInstance().GetString("TOOL_ETIRH_TEXT");
            lblETIRHUnits.Text = clLanguageManager.GetInstance().GetString("DAYS_TEXT");
            lblTimeToMaintenanceText.Text = clLanguageManager.GetInstance().GetString("TIME_TO_MAINTENANCE_TEXT");
            lblTimeToMaintenanceUnits.Text = clLanguageManager.GetInstance().GetString("DAYS_TEXT");
            lblTemperatureUnits.Text = Config.clConfig.GetInstance().GetTemperatureUnits().Name;
            lblPressureUnits.Text = Config.clConfig.GetInstance().GetPressureUnits().Name;

            lblAssociatedJobText.Text = clLanguageManager.GetInstance().GetString("TOOL_ASSOCIATED_JOBS_TEXT");
            lblGaugeDeleteReasonText.Text = clLanguageManager.GetInstance().GetString("LBL_DELETE_RAISON_TEXT");
            lblGaugeDeleteOtherReasonText.Text = clLanguageManager.GetInstance().GetString("LBL_DELETE_RAISON_OTHER_TEXT");
            lblSensorTypeText.Text = clLanguageManager.GetInstance().GetString("LBL_SENSOR_TYPE_TEXT");

            btnOK.Text = clLanguageManager.GetInstance().GetString("OK_TEXT");
            btnCancel.Text = clLanguageManager.GetInstance().GetString("CANCEL_TEXT");

            this.Text = clLanguageManager.GetInstance().GetString("DLG_EDIT_TOOL_TEXT");

            // Disabled tools deletion reasons
            cmbboxGaugeDeleteReasonValue.Items.Add(clLanguageManager.GetInstance().GetString("DLG_DELETE_GAUGE_RD0_SHORT_TEXT"));
            // Item positions matter. Save turns the selected position into a GAUGE_DELETE_CAUSE
            // with that numeric value, and load selects by casting the cause to int, so the fifth
            // item corresponds to value 4.
            cmbboxGaugeDeleteReasonValue.Items.Add(clLanguageManager.GetInstance().GetString("DLG_DELETE_GAUGE_RD1_SHORT_TEXT"));
            cmbboxGaugeDeleteReasonValue.Items.Add(clLanguageManager.GetInstance().GetString("DLG_DELETE_GAUGE_RD3_SHORT_TEXT"));
            cmbboxGaugeDeleteReasonValue.Items.Add(clLanguageManager.GetInstance().GetString("DLG_DELETE_GAUGE_RD4_SHORT_TEXT"));
            cmbboxGaugeDeleteReasonValue.Items.Add(clLanguageManager.GetInstance().GetString("DLG_DELETE_GAUGE_RD5_SHORT_TEXT"));

            // Tool states
            foreach (GAUGE_STATUS status in Enum.GetValues(typeof(GAUGE_STATUS)))
            {
                // Statuses are added in Enum.GetValues order. That same order maps between
                // SelectedIndex and GAUGE_STATUS on load, on save and on selection change.
                cmbboxGaugeStatus.Items.Add(Utils.clMetroTrackUtils.ConvertGaugeStatusToString(status));
            }
            // Tools types
            cmbboxGaugeType.Items.Clear();
            // Product names come from the settings reader in the application folder. If it lists
            // none, the combo stays empty, and the type is neither selected nor saved.
            foreach (string type in clSettingsFileReader.GetInstance().GetDefinedProducts(Application.StartupPath)) cmbboxGaugeType.Items.Add(type);

            // sensor type
            cmbboxSensorType.Items.Clear();
            // Three fixed entries whose positions are taken as the first three values of
            // Enum.GetValues(SENSOR_TYPE) on load and save.
            cmbboxSensorType.Items.Add(clLanguageManager.GetInstance().GetString("CMBBOX_SENSOR_TYPE_NONE"));
            cmbboxSensorType.Items.Add(clLanguageManager.GetInstance().GetString("CMBBOX_SENSOR_TYPE_QUARTZ"));
            cmbboxSensorType.Items.Add(clLanguageManager.GetInstance().GetString("CMBBOX_SENSOR_TYPE_PIEZO"));
        }

        /// <summary>
        /// Sets read-only access to the gauage record
        /// </summary>
        private void ManageReadOnlyState()
        {
            // Outside maintenance mode, the associated-jobs row is hidden and the listed value
            // controls are disabled. The owner, PO, custom-field textboxes and the comments
            // control are not touched here, so they stay editable in both modes.
            lblAssociatedJobText.Visible = _maintenanceMode;
            txtboxAssociatedJobsValue.Visible = _maintenanceMode;
            cmbboxGaugeDeleteReasonValue.Enabled = _maintenanceMode;
            txtboxGaugeDeleteOtherReasonValue.Enabled = _maintenanceMode;
            txtboxETIRHValue.Enabled = _maintenanceMode;
            txtboxTimeToMaintenanceValue.Enabled = _maintenanceMode;
            txtboxSerialNumberValue.Enabled = _maintenanceMode;
            cmbboxGaugeType.Enabled = _maintenanceMode;
            txtboxPressureRangeValue.Enabled = _maintenanceMode;
            txtboxTemperatureRangeValue.Enabled = _maintenanceMode;
            txtboxMemorySizeValue.Enabled = _maintenanceMode;
            txtboxRecordingTimeValue.Enabled = _maintenanceMode;
            chkboxRedundancy.Enabled = _maintenanceMode;
            txtboxCalibrationDateValue.Enabled = _maintenanceMode;
            txtboxODValue.Enabled = _maintenanceMode;
            txtboxLengthValue.Enabled = _maintenanceMode;
            txtboxWeightValue.Enabled = _maintenanceMode;
            cmbboxSensorType.Enabled = _maintenanceMode;

            lblAssociatedJobText.Visible = _maintenanceMode;
            txtboxAssociatedJobsValue.Visible = _maintenanceMode;
            // Status stays editable in maintenance mode, or for any record whose status is not
            // deleted.
            if (_record != null) cmbboxGaugeStatus.Enabled = _maintenanceMode || _record.GaugeStatus != GAUGE_STATUS.GAUGE_STATUS_DELETED;

            // Length and weight rows are always hidden, yet CreateRecordFromControls still parses
            // their text as doubles. Their loaded or default text therefore has to stay numeric.
            lblLengthText.Visible = false;
            txtboxLengthValue.Visible = false;
            lblLengthUnits.Visible = false;
            lblWeightText.Visible = false;
            txtboxWeightValue.Visible = false;
            lblWeightUnits.Visible = false;
        }

        /// <summary>
        /// Updates displayed controls from a given record, acoording to tool 
        /// managementmode
        /// </summary>
        /// <param name="pRecord">The editedrecord to display</param>
        private void UpdateControlsFromRecord(Data.clToolRecord pRecord)
        {
            // The whole fill sits in one try block. An exception on any line stops the fill there
            // and leaves the later controls as they were, with no message shown.
            try
            {
                // Left part controls
                txtboxSerialNumberValue.Text = pRecord.SerialNumber.ToString();
                string product;
                // Maps the record's ToolID to a product name through the settings reader, then
                // selects that exact name in the type combo.
                clSettingsFileReader.GetInstance().GetToolNameFromID(Application.StartupPath, pRecord.ToolID, out product);
                int index = cmbboxGaugeType.FindStringExact(product);
                // An unknown product falls back to the first type; with no product list (no
                // Settings.ini beside the exe) no type is selected.
                if (index >= 0) cmbboxGaugeType.SelectedIndex = index; else if (cmbboxGaugeType.Items.Count > 0) cmbboxGaugeType.SelectedIndex = 0;
                // Pressure and temperature are converted from system to user units, passed through
                // clMisc.AutoRoundUp, and then rounded with Math.Round to the configured NbDigits
                // places.
                txtboxPressureRangeValue.Text = Math.Round(clMisc.AutoRoundUp(
                    Config.clConfig.GetInstance().GetPressureUnits().SystemToUser
                    (pRecord.PressureRange), 1), Config.clConfig.GetInstance().NbDigits).ToString();
                txtboxTemperatureRangeValue.Text = Math.Round(clMisc.AutoRoundUp(
                    Config.clConfig.GetInstance().GetTemperatureUnits().SystemToUser
                    (pRecord.TemperatureRange), 2),
                    Config.clConfig.GetInstance().NbDigits).ToString();

                // Middle part controls
                txtboxMemorySizeValue.Text = pRecord.MemorySize.ToString();
                // Recording time is held in seconds and shown with the configured time format.
                // TimeStringToSeconds reverses this on save.
                txtboxRecordingTimeValue.Text = clMetroTrackUtils.GetUniqueInstance().
                    SecondsToTimeString(pRecord.TotalRecordingTime, Config.clConfig.GetInstance().TimeFormat);
                chkboxRedundancy.Checked = pRecord.RedundantMemories;
                // Uses the configured date format, the same pattern that DateTime.ParseExact
                // expects on save.
                txtboxCalibrationDateValue.Text = pRecord.CalibrationDate.ToString(Config.clConfig.GetInstance().DateFormat);

                // Right part controls
                txtboxODValue.Text = Config.clConfig.GetInstance().GetLengthUnits().SystemToUser(pRecord.Od).ToString();
                txtboxGaugeOwnerValue.Text = pRecord.GaugeOwner;
                txtboxPOValue.Text = pRecord.PoNumber;
                txtboxLengthValue.Text = pRecord.Length.ToString();
                txtboxWeightValue.Text = pRecord.Weight.ToString();
                _commentsUC.SetComments(pRecord.Comments);
                // Selects by position in Enum.GetValues; a value not found gives −1, which clears
                // the selection. Setting the index raises cmbboxGaugeStatus_SelectedIndexChanged,
                // so a deleted record disables OK straight away.
                cmbboxGaugeStatus.SelectedIndex = Array.IndexOf(
                    Enum.GetValues(typeof(GAUGE_STATUS)),
                    pRecord.GaugeStatus);

                txtboxETIRHValue.Text = pRecord.Etirh.ToString();
                txtboxTimeToMaintenanceValue.Text = pRecord.TimeToMaintenance.ToString();
                txtboxAssociatedJobsValue.Text = pRecord.AssociatedJobs;

                // Uses the cause's numeric value as the combo position. A value outside −1…4
                // throws, and the catch then ends the fill at this line.
                cmbboxGaugeDeleteReasonValue.SelectedIndex = (int)_record.GaugeDeleteCause;
                txtboxGaugeDeleteOtherReasonValue.Text = _record.GaugeDeleteOtherReason;

                cmbboxSensorType.SelectedIndex = Array.IndexOf(
                    Enum.GetValues(typeof(SENSOR_TYPE)),
                    pRecord.SensorType);

                // Custom fields
                for (int counter = 0; counter < Config.clConfig.GetInstance().CustomFieldsTool.GetNumberOfDefinedFields(); counter++)
                {
                    // Copies a configured slot only when the record has a custom-field array long
                    // enough for that mapped index. Otherwise that textbox stays empty.
                    if (_record != null
                        && _record.CustomFields != null && Config.clConfig.GetInstance().CustomFieldsTool.GetDefinedFieldsIndexes()[counter] < _record.CustomFields.Length)
                        _customFieldsValues[counter].Text = _record.CustomFields[Config.clConfig.GetInstance().CustomFieldsTool.GetDefinedFieldsIndexes()[counter]];
                }
                // Applies the rule from ManageReadOnlyState now that _record is set: outside
                // maintenance mode, a deleted record's status is locked.
                cmbboxGaugeStatus.Enabled = _maintenanceMode || _record.GaugeStatus != GAUGE_STATUS.GAUGE_STATUS_DELETED;
            }
            catch (Exception)
            {
                // Default value, do nothing
            }
        }

        /// <summary>
        /// Creates the edited record with the values currently displayed to the user
        /// in this dialog box, according to tool management or printing mode access.
        /// </summary>
        /// <returns>True if the reocrd has been created correctly, false otherwise
        /// (display a message box to the user with the error message)</returns>
        private bool CreateRecordFromControls()
        {
            // A parse failure puts every field back to its old value.
            Data.clToolRecord lOldValues = new Data.clToolRecord();
            // Update copies the current values into the snapshot before any field is overwritten.
            lOldValues.Update(_record);
            try
            {
                // Clears earlier error icons, including the one set by the status combo for a
                // deleted gauge.
                errorProvider1.Clear();
                double doubleValue = 0.0;

                long validation = 0;

                // A non-numeric serial sets an error icon but does not return. long.Parse below
                // then throws, so the catch restores the record and returns false with the icon
                // left in place.
                if (!long.TryParse(txtboxSerialNumberValue.Text, out validation))
                    errorProvider1.SetError(txtboxSerialNumberValue, clLanguageManager.GetInstance().GetString("INVALID_VALUE_TEXT"));
                // In create mode, the raw text is matched with ArrayList.Contains, which uses
                // Equals, so only an item equal to that exact text counts. A match returns before
                // any field is changed.
                if (!_update && _alreadyDefinedSN.Contains(txtboxSerialNumberValue.Text))
                {
                    errorProvider1.SetError(txtboxSerialNumberValue,
                        clLanguageManager.GetInstance().GetString("-1008"));
                    return (false);
                }
                _record.SerialNumber = long.Parse(txtboxSerialNumberValue.Text);
                // Type is saved only in maintenance mode and only when a product is selected;
                // otherwise the record keeps its previous type.
                if (_maintenanceMode && cmbboxGaugeType.SelectedItem != null)
                    _record.Type = cmbboxGaugeType.SelectedItem.ToString();
                // Pressure and temperature are read only when their boxes are enabled, which
                // happens in maintenance mode. The value goes to system units and then to an int
                // through Math.Round's default to-even rule, so 1399.5 and 1400.5 both become
                // 1400.
                if (txtboxPressureRangeValue.Enabled)
                {
                    doubleValue = double.Parse(clMisc.ConvertDecimalSeparator(
                        txtboxPressureRangeValue.Text));
                    _record.PressureRange = (int)Math.Round(Config.clConfig.GetInstance().GetPressureUnits().
                        UserToSystem(doubleValue));
                }
                if (txtboxTemperatureRangeValue.Enabled)
                {
                    doubleValue = double.Parse(clMisc.ConvertDecimalSeparator(
                        txtboxTemperatureRangeValue.Text));
                    _record.TemperatureRange = (int)Math.Round(Config.clConfig.GetInstance().GetTemperatureUnits().
                        UserToSystem(doubleValue));
                }
               // Unlike pressure and temperature, the remaining numeric fields are parsed whether
               // or not their boxes are enabled, so disabled fields round-trip their loaded text.
               _record.MemorySize = long.Parse(txtboxMemorySizeValue.Text);
                _record.TotalRecordingTime =
                    (ulong)clMetroTrackUtils.GetUniqueInstance().TimeStringToSeconds(txtboxRecordingTimeValue.Text,
                    Config.clConfig.GetInstance().TimeFormat);
                _record.RedundantMemories = chkboxRedundancy.Checked;
                // The text must match the configured date format exactly under the current
                // language culture. Any other text throws and fails the save.
                _record.CalibrationDate = DateTime.ParseExact(txtboxCalibrationDateValue.Text
                                                            , Config.clConfig.GetInstance().DateFormat
                                                            , clLanguageManager.GetInstance().GetCurrentCulture());
                _record.Od = Config.clConfig.GetInstance().GetLengthUnits().UserToSystem
                    (double.Parse(clMisc.ConvertDecimalSeparator(txtboxODValue.Text)));
                _record.GaugeOwner = txtboxGaugeOwnerValue.Text;
                _record.PoNumber = txtboxPOValue.Text;
                _record.Length = double.Parse(clMisc.ConvertDecimalSeparator(txtboxLengthValue.Text));
                _record.Weight = double.Parse(clMisc.ConvertDecimalSeparator(txtboxWeightValue.Text));
                _record.Comments = _commentsUC.GetComments();
                // The combo position maps back to GAUGE_STATUS through Enum.GetValues. An empty
                // selection (−1) throws and fails the save.
                _record.GaugeStatus = (GAUGE_STATUS)Enum.GetValues(typeof(GAUGE_STATUS)).GetValue(cmbboxGaugeStatus.SelectedIndex);
                _record.Etirh = double.Parse(clMisc.ConvertDecimalSeparator(txtboxETIRHValue.Text));
                _record.AssociatedJobs = txtboxAssociatedJobsValue.Text;

                // The selected position is turned into text and parsed as a numeric enum value, so
                // position 2 yields the cause whose value is 2.
                _record.GaugeDeleteCause = (GAUGE_DELETE_CAUSE)Enum.Parse(typeof(GAUGE_DELETE_CAUSE),
                    cmbboxGaugeDeleteReasonValue.SelectedIndex.ToString());
                _record.GaugeDeleteOtherReason = txtboxGaugeDeleteOtherReasonValue.Text;


                // Writes each slot's textbox back into the record's CustomFields array in place.
                // Slots whose mapped index lies past the end of that array are not saved.
                for (int counter = 0; counter < Config.clConfig.GetInstance().CustomFieldsTool.GetNumberOfDefinedFields(); counter++)
                {
                    if (_record != null
                        && _record.CustomFields != null && Config.clConfig.GetInstance().CustomFieldsTool.GetDefinedFieldsIndexes()[counter] < _record.CustomFields.Length)
                        _record.CustomFields[Config.clConfig.GetInstance().CustomFieldsTool.GetDefinedFieldsIndexes()[counter]] = _customFieldsValues[counter].Text;
                }

                // Sensor type is the last field set. If it throws, the catch still rolls back
                // every field assigned above it.
                _record.SensorType = (SENSOR_TYPE)Enum.GetValues(typeof(SENSOR_TYPE)).GetValue(cmbboxSensorType.SelectedIndex);
                
                return (true);
            }
            catch (Exception e)
            {
                // A failure is written only to the trace. The dialog stays open because
                // btnOK_Click returns when this method gives false.
                clExtendedTrace.GetInstance().TraceMessage("Error creating tool record : " + e.ToString());
                _record.Update(lOldValues);
                return (false);
            }
        }

        /// <summary>
        /// Sets a default value for all the fields
        /// </summary>
        private void SetDefaultValues()
        {
            // Left part controls
            txtboxSerialNumberValue.Text = "0";
            // Creation defaults, all stored as text that CreateRecordFromControls later parses.
            // Pressure 1400 and temperature 150 are therefore read as user units, not system
            // units.
            if (cmbboxGaugeType.Items.Count > 0)
                cmbboxGaugeType.SelectedIndex = 0;   // first cmbbox item
            txtboxPressureRangeValue.Text = "1400";
            txtboxTemperatureRangeValue.Text = "150";

            // Right part controls
            txtboxMemorySizeValue.Text = "1024";
            txtboxRecordingTimeValue.Text = "0";
            chkboxRedundancy.Checked = true;
            // Today's date in the configured format, so ParseExact accepts it unchanged.
            txtboxCalibrationDateValue.Text = DateTime.Now.ToString(Config.clConfig.GetInstance().DateFormat);

            txtboxODValue.Text = "1";
            txtboxGaugeOwnerValue.Text = "Metrolog";
            txtboxPOValue.Text = "0";
            txtboxLengthValue.Text = "100";
            txtboxWeightValue.Text = "100";
            _commentsUC.SetComments(new TordaVik.Utils.clComment());
            // Index 0 is the first Enum.GetValues status. Setting it raises the status handler,
            // which enables OK unless that first value is the deleted status.
            cmbboxGaugeStatus.SelectedIndex = 0;

            txtboxETIRHValue.Text = "0";
            // Time to maintenance starts at the configured EtirhErrorValue.
            txtboxTimeToMaintenanceValue.Text = Config.clConfig.GetInstance().EtirhErrorValue.ToString();
            txtboxAssociatedJobsValue.Text = string.Empty;
            // Position 0 maps to the delete cause with numeric value 0 on save.
            cmbboxGaugeDeleteReasonValue.SelectedIndex = 0;
            txtboxGaugeDeleteOtherReasonValue.Text = string.Empty;
            cmbboxSensorType.SelectedIndex = 0;
        }

        #endregion

        #region GUI EVENTS
        /// <summary>
        /// Called when the OK button is pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // On failure the dialog stays open with DialogResult unset, so the user can correct
            // the fields. Only a successful save sets OK and closes.
            if (!CreateRecordFromControls()) return;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
      
        // Deactivate some fields dependeing on item selected
        private void cmbboxGaugeStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Raised on every SelectedIndex change, including the programmatic selections made in
            // UpdateControlsFromRecord and SetDefaultValues.
            GAUGE_STATUS status = (GAUGE_STATUS)Enum.GetValues(typeof(GAUGE_STATUS)).GetValue(cmbboxGaugeStatus.SelectedIndex);
            if (status == GAUGE_STATUS.GAUGE_STATUS_DELETED)
            {
                // A deleted status puts the localized error beside the combo and disables OK, so
                // the record cannot be confirmed with that status.
                errorProvider1.SetError(cmbboxGaugeStatus,
                    clLanguageManager.GetInstance().GetString("-1016"));
                btnOK.Enabled = false;
            }
            else
            {
                // Clear removes every error icon, not only the status one, before OK is enabled
                // again.
                errorProvider1.Clear();
                btnOK.Enabled = true;
            }
        }
        #endregion

        #region AUTO-GENERATED CODE
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container owns errorProvider1. The child controls are released by
            // base.Dispose through the form's Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required designer method - do not use the code editor to modify its content
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.chkboxRedundancy = new System.Windows.Forms.CheckBox();
            this.txtboxCalibrationDateValue = new System.Windows.Forms.TextBox();
            this.lblCalibrationDateText = new System.Windows.Forms.Label();
            this.txtboxRecordingTimeValue = new System.Windows.Forms.TextBox();
            this.lblRedundancyText = new System.Windows.Forms.Label();
            this.lblRecordingTimeText = new System.Windows.Forms.Label();
            this.txtboxMemorySizeValue = new System.Windows.Forms.TextBox();
            this.lblMemorySizeText = new System.Windows.Forms.Label();
            this.txtboxTemperatureRangeValue = new System.Windows.Forms.TextBox();
            this.lblTemperatureRangeText = new System.Windows.Forms.Label();
            this.txtboxPressureRangeValue = new System.Windows.Forms.TextBox();
            this.lblPressureRangeText = new System.Windows.Forms.Label();
            this.lblTypeText = new System.Windows.Forms.Label();
            this.txtboxAssociatedJobsValue = new System.Windows.Forms.TextBox();
            this.txtboxETIRHValue = new System.Windows.Forms.TextBox();
            this.lblAssociatedJobText = new System.Windows.Forms.Label();
            this.txtboxWeightValue = new System.Windows.Forms.TextBox();
            this.lblETIRHText = new System.Windows.Forms.Label();
            this.lblCommentText = new System.Windows.Forms.Label();
            this.lblGaugeStatusText = new System.Windows.Forms.Label();
            this.txtboxLengthValue = new System.Windows.Forms.TextBox();
            this.lblWeightText = new System.Windows.Forms.Label();
            this.txtboxPOValue = new System.Windows.Forms.TextBox();
            this.lblLengthText = new System.Windows.Forms.Label();
            this.txtboxGaugeOwnerValue = new System.Windows.Forms.TextBox();
            this.lblPOText = new System.Windows.Forms.Label();
            this.lblGaugeOwnerText = new System.Windows.Forms.Label();
            this.txtboxODValue = new System.Windows.Forms.TextBox();
            this.lblODText = new System.Windows.Forms.Label();
            this.txtboxSerialNumberValue = new System.Windows.Forms.TextBox();
            this.lblSerialNumberText = new System.Windows.Forms.Label();
            this.lblPressureUnits = new System.Windows.Forms.Label();
            this.lblTemperatureUnits = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblGaugeDeleteReasonText = new System.Windows.Forms.Label();
            this.lblGaugeDeleteOtherReasonText = new System.Windows.Forms.Label();
            this.txtboxGaugeDeleteOtherReasonValue = new System.Windows.Forms.TextBox();
            this.cmbboxGaugeDeleteReasonValue = new System.Windows.Forms.ComboBox();
            this.cmbboxGaugeType = new System.Windows.Forms.ComboBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.cmbboxGaugeStatus = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblMemorySizeUnits = new System.Windows.Forms.Label();
            this.lblODUnits = new System.Windows.Forms.Label();
            this.lblLengthUnits = new System.Windows.Forms.Label();
            this.lblWeightUnits = new System.Windows.Forms.Label();
            this.lblETIRHUnits = new System.Windows.Forms.Label();
            this.lblSensorTypeText = new System.Windows.Forms.Label();
            this.cmbboxSensorType = new System.Windows.Forms.ComboBox();
            this.lblTimeToMaintenanceText = new System.Windows.Forms.Label();
            this.txtboxTimeToMaintenanceValue = new System.Windows.Forms.TextBox();
            this.lblTimeToMaintenanceUnits = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // chkboxRedundancy
            // 
            this.chkboxRedundancy.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkboxRedundancy.Location = new System.Drawing.Point(163, 253);
            this.chkboxRedundancy.Name = "chkboxRedundancy";
            this.chkboxRedundancy.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkboxRedundancy.Size = new System.Drawing.Size(17, 24);
            this.chkboxRedundancy.TabIndex = 9;
            this.chkboxRedundancy.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.chkboxRedundancy.UseVisualStyleBackColor = true;
            // 
            // txtboxCalibrationDateValue
            // 
            this.txtboxCalibrationDateValue.Location = new System.Drawing.Point(165, 149);
            this.txtboxCalibrationDateValue.Name = "txtboxCalibrationDateValue";
            this.txtboxCalibrationDateValue.Size = new System.Drawing.Size(135, 20);
            this.txtboxCalibrationDateValue.TabIndex = 5;
            // 
            // lblCalibrationDateText
            // 
            this.lblCalibrationDateText.AutoSize = true;
            this.lblCalibrationDateText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblCalibrationDateText.Location = new System.Drawing.Point(10, 153);
            this.lblCalibrationDateText.Name = "lblCalibrationDateText";
            this.lblCalibrationDateText.Size = new System.Drawing.Size(35, 13);
            this.lblCalibrationDateText.TabIndex = 16;
            this.lblCalibrationDateText.Text = "label1";
            this.lblCalibrationDateText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxRecordingTimeValue
            // 
            this.txtboxRecordingTimeValue.Location = new System.Drawing.Point(590, 39);
            this.txtboxRecordingTimeValue.Name = "txtboxRecordingTimeValue";
            this.txtboxRecordingTimeValue.Size = new System.Drawing.Size(135, 20);
            this.txtboxRecordingTimeValue.TabIndex = 11;
            // 
            // lblRedundancyText
            // 
            this.lblRedundancyText.AutoSize = true;
            this.lblRedundancyText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblRedundancyText.Location = new System.Drawing.Point(8, 259);
            this.lblRedundancyText.Name = "lblRedundancyText";
            this.lblRedundancyText.Size = new System.Drawing.Size(35, 13);
            this.lblRedundancyText.TabIndex = 18;
            this.lblRedundancyText.Text = "label1";
            this.lblRedundancyText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRecordingTimeText
            // 
            this.lblRecordingTimeText.AutoSize = true;
            this.lblRecordingTimeText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblRecordingTimeText.Location = new System.Drawing.Point(435, 43);
            this.lblRecordingTimeText.Name = "lblRecordingTimeText";
            this.lblRecordingTimeText.Size = new System.Drawing.Size(35, 13);
            this.lblRecordingTimeText.TabIndex = 19;
            this.lblRecordingTimeText.Text = "label1";
            this.lblRecordingTimeText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxMemorySizeValue
            // 
            this.txtboxMemorySizeValue.Location = new System.Drawing.Point(590, 8);
            this.txtboxMemorySizeValue.Name = "txtboxMemorySizeValue";
            this.txtboxMemorySizeValue.Size = new System.Drawing.Size(135, 20);
            this.txtboxMemorySizeValue.TabIndex = 10;
            // 
            // lblMemorySizeText
            // 
            this.lblMemorySizeText.AutoSize = true;
            this.lblMemorySizeText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblMemorySizeText.Location = new System.Drawing.Point(435, 12);
            this.lblMemorySizeText.Name = "lblMemorySizeText";
            this.lblMemorySizeText.Size = new System.Drawing.Size(35, 13);
            this.lblMemorySizeText.TabIndex = 21;
            this.lblMemorySizeText.Text = "label1";
            this.lblMemorySizeText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxTemperatureRangeValue
            // 
            this.txtboxTemperatureRangeValue.Location = new System.Drawing.Point(165, 227);
            this.txtboxTemperatureRangeValue.Name = "txtboxTemperatureRangeValue";
            this.txtboxTemperatureRangeValue.Size = new System.Drawing.Size(135, 20);
            this.txtboxTemperatureRangeValue.TabIndex = 8;
            // 
            // lblTemperatureRangeText
            // 
            this.lblTemperatureRangeText.AutoSize = true;
            this.lblTemperatureRangeText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblTemperatureRangeText.Location = new System.Drawing.Point(10, 231);
            this.lblTemperatureRangeText.Name = "lblTemperatureRangeText";
            this.lblTemperatureRangeText.Size = new System.Drawing.Size(35, 13);
            this.lblTemperatureRangeText.TabIndex = 23;
            this.lblTemperatureRangeText.Text = "label1";
            this.lblTemperatureRangeText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxPressureRangeValue
            // 
            this.txtboxPressureRangeValue.Location = new System.Drawing.Point(165, 201);
            this.txtboxPressureRangeValue.Name = "txtboxPressureRangeValue";
            this.txtboxPressureRangeValue.Size = new System.Drawing.Size(135, 20);
            this.txtboxPressureRangeValue.TabIndex = 7;
            // 
            // lblPressureRangeText
            // 
            this.lblPressureRangeText.AutoSize = true;
            this.lblPressureRangeText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblPressureRangeText.Location = new System.Drawing.Point(10, 205);
            this.lblPressureRangeText.Name = "lblPressureRangeText";
            this.lblPressureRangeText.Size = new System.Drawing.Size(35, 13);
            this.lblPressureRangeText.TabIndex = 26;
            this.lblPressureRangeText.Text = "label1";
            this.lblPressureRangeText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTypeText
            // 
            this.lblTypeText.AutoSize = true;
            this.lblTypeText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblTypeText.Location = new System.Drawing.Point(10, 42);
            this.lblTypeText.Name = "lblTypeText";
            this.lblTypeText.Size = new System.Drawing.Size(35, 13);
            this.lblTypeText.TabIndex = 27;
            this.lblTypeText.Text = "label1";
            this.lblTypeText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxAssociatedJobsValue
            // 
            this.txtboxAssociatedJobsValue.Location = new System.Drawing.Point(590, 205);
            this.txtboxAssociatedJobsValue.Name = "txtboxAssociatedJobsValue";
            this.txtboxAssociatedJobsValue.Size = new System.Drawing.Size(135, 20);
            this.txtboxAssociatedJobsValue.TabIndex = 17;
            // 
            // txtboxETIRHValue
            // 
            this.txtboxETIRHValue.Location = new System.Drawing.Point(164, 96);
            this.txtboxETIRHValue.Name = "txtboxETIRHValue";
            this.txtboxETIRHValue.Size = new System.Drawing.Size(135, 20);
            this.txtboxETIRHValue.TabIndex = 3;
            // 
            // lblAssociatedJobText
            // 
            this.lblAssociatedJobText.AutoSize = true;
            this.lblAssociatedJobText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblAssociatedJobText.Location = new System.Drawing.Point(433, 209);
            this.lblAssociatedJobText.Name = "lblAssociatedJobText";
            this.lblAssociatedJobText.Size = new System.Drawing.Size(35, 13);
            this.lblAssociatedJobText.TabIndex = 34;
            this.lblAssociatedJobText.Text = "label1";
            this.lblAssociatedJobText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxWeightValue
            // 
            this.txtboxWeightValue.Location = new System.Drawing.Point(587, 260);
            this.txtboxWeightValue.Name = "txtboxWeightValue";
            this.txtboxWeightValue.Size = new System.Drawing.Size(135, 20);
            this.txtboxWeightValue.TabIndex = 19;
            // 
            // lblETIRHText
            // 
            this.lblETIRHText.AutoSize = true;
            this.lblETIRHText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblETIRHText.Location = new System.Drawing.Point(7, 100);
            this.lblETIRHText.Name = "lblETIRHText";
            this.lblETIRHText.Size = new System.Drawing.Size(35, 13);
            this.lblETIRHText.TabIndex = 37;
            this.lblETIRHText.Text = "label1";
            this.lblETIRHText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCommentText
            // 
            this.lblCommentText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCommentText.AutoSize = true;
            this.lblCommentText.Location = new System.Drawing.Point(9, 309);
            this.lblCommentText.Name = "lblCommentText";
            this.lblCommentText.Size = new System.Drawing.Size(35, 13);
            this.lblCommentText.TabIndex = 38;
            this.lblCommentText.Text = "label1";
            this.lblCommentText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGaugeStatusText
            // 
            this.lblGaugeStatusText.AutoSize = true;
            this.lblGaugeStatusText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblGaugeStatusText.Location = new System.Drawing.Point(8, 72);
            this.lblGaugeStatusText.Name = "lblGaugeStatusText";
            this.lblGaugeStatusText.Size = new System.Drawing.Size(35, 13);
            this.lblGaugeStatusText.TabIndex = 39;
            this.lblGaugeStatusText.Text = "label1";
            this.lblGaugeStatusText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxLengthValue
            // 
            this.txtboxLengthValue.Location = new System.Drawing.Point(587, 234);
            this.txtboxLengthValue.Name = "txtboxLengthValue";
            this.txtboxLengthValue.Size = new System.Drawing.Size(135, 20);
            this.txtboxLengthValue.TabIndex = 18;
            // 
            // lblWeightText
            // 
            this.lblWeightText.AutoSize = true;
            this.lblWeightText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblWeightText.Location = new System.Drawing.Point(430, 264);
            this.lblWeightText.Name = "lblWeightText";
            this.lblWeightText.Size = new System.Drawing.Size(35, 13);
            this.lblWeightText.TabIndex = 41;
            this.lblWeightText.Text = "label1";
            this.lblWeightText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxPOValue
            // 
            this.txtboxPOValue.Location = new System.Drawing.Point(590, 127);
            this.txtboxPOValue.Name = "txtboxPOValue";
            this.txtboxPOValue.Size = new System.Drawing.Size(135, 20);
            this.txtboxPOValue.TabIndex = 14;
            // 
            // lblLengthText
            // 
            this.lblLengthText.AutoSize = true;
            this.lblLengthText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblLengthText.Location = new System.Drawing.Point(430, 238);
            this.lblLengthText.Name = "lblLengthText";
            this.lblLengthText.Size = new System.Drawing.Size(35, 13);
            this.lblLengthText.TabIndex = 43;
            this.lblLengthText.Text = "label1";
            this.lblLengthText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxGaugeOwnerValue
            // 
            this.txtboxGaugeOwnerValue.Location = new System.Drawing.Point(590, 100);
            this.txtboxGaugeOwnerValue.Name = "txtboxGaugeOwnerValue";
            this.txtboxGaugeOwnerValue.Size = new System.Drawing.Size(135, 20);
            this.txtboxGaugeOwnerValue.TabIndex = 13;
            // 
            // lblPOText
            // 
            this.lblPOText.AutoSize = true;
            this.lblPOText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblPOText.Location = new System.Drawing.Point(433, 131);
            this.lblPOText.Name = "lblPOText";
            this.lblPOText.Size = new System.Drawing.Size(35, 13);
            this.lblPOText.TabIndex = 45;
            this.lblPOText.Text = "label1";
            this.lblPOText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGaugeOwnerText
            // 
            this.lblGaugeOwnerText.AutoSize = true;
            this.lblGaugeOwnerText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblGaugeOwnerText.Location = new System.Drawing.Point(433, 104);
            this.lblGaugeOwnerText.Name = "lblGaugeOwnerText";
            this.lblGaugeOwnerText.Size = new System.Drawing.Size(35, 13);
            this.lblGaugeOwnerText.TabIndex = 46;
            this.lblGaugeOwnerText.Text = "label1";
            this.lblGaugeOwnerText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxODValue
            // 
            this.txtboxODValue.Location = new System.Drawing.Point(590, 67);
            this.txtboxODValue.Name = "txtboxODValue";
            this.txtboxODValue.Size = new System.Drawing.Size(135, 20);
            this.txtboxODValue.TabIndex = 12;
            // 
            // lblODText
            // 
            this.lblODText.AutoSize = true;
            this.lblODText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblODText.Location = new System.Drawing.Point(435, 71);
            this.lblODText.Name = "lblODText";
            this.lblODText.Size = new System.Drawing.Size(35, 13);
            this.lblODText.TabIndex = 48;
            this.lblODText.Text = "label1";
            this.lblODText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxSerialNumberValue
            // 
            this.txtboxSerialNumberValue.Location = new System.Drawing.Point(165, 12);
            this.txtboxSerialNumberValue.Name = "txtboxSerialNumberValue";
            this.txtboxSerialNumberValue.Size = new System.Drawing.Size(135, 20);
            this.txtboxSerialNumberValue.TabIndex = 0;
            // 
            // lblSerialNumberText
            // 
            this.lblSerialNumberText.AutoSize = true;
            this.lblSerialNumberText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblSerialNumberText.Location = new System.Drawing.Point(10, 16);
            this.lblSerialNumberText.Name = "lblSerialNumberText";
            this.lblSerialNumberText.Size = new System.Drawing.Size(35, 13);
            this.lblSerialNumberText.TabIndex = 50;
            this.lblSerialNumberText.Text = "label1";
            this.lblSerialNumberText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPressureUnits
            // 
            this.lblPressureUnits.AutoSize = true;
            this.lblPressureUnits.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblPressureUnits.Location = new System.Drawing.Point(323, 205);
            this.lblPressureUnits.Name = "lblPressureUnits";
            this.lblPressureUnits.Size = new System.Drawing.Size(35, 13);
            this.lblPressureUnits.TabIndex = 6;
            this.lblPressureUnits.Text = "label1";
            this.lblPressureUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTemperatureUnits
            // 
            this.lblTemperatureUnits.AutoSize = true;
            this.lblTemperatureUnits.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblTemperatureUnits.Location = new System.Drawing.Point(323, 231);
            this.lblTemperatureUnits.Name = "lblTemperatureUnits";
            this.lblTemperatureUnits.Size = new System.Drawing.Size(35, 13);
            this.lblTemperatureUnits.TabIndex = 13;
            this.lblTemperatureUnits.Text = "label1";
            this.lblTemperatureUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::MetroTrack.Properties.Resources.ICON_CANCEL;
            this.btnCancel.Location = new System.Drawing.Point(899, 450);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(118, 45);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.Image = global::MetroTrack.Properties.Resources.ICON_OK;
            this.btnOK.Location = new System.Drawing.Point(12, 450);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(118, 45);
            this.btnOK.TabIndex = 20;
            this.btnOK.Text = "OK";
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Location = new System.Drawing.Point(407, 11);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(2, 235);
            this.panel1.TabIndex = 5;
            // 
            // lblGaugeDeleteReasonText
            // 
            this.lblGaugeDeleteReasonText.AutoSize = true;
            this.lblGaugeDeleteReasonText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblGaugeDeleteReasonText.Location = new System.Drawing.Point(433, 157);
            this.lblGaugeDeleteReasonText.Name = "lblGaugeDeleteReasonText";
            this.lblGaugeDeleteReasonText.Size = new System.Drawing.Size(35, 13);
            this.lblGaugeDeleteReasonText.TabIndex = 33;
            this.lblGaugeDeleteReasonText.Text = "label1";
            this.lblGaugeDeleteReasonText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGaugeDeleteOtherReasonText
            // 
            this.lblGaugeDeleteOtherReasonText.AutoSize = true;
            this.lblGaugeDeleteOtherReasonText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblGaugeDeleteOtherReasonText.Location = new System.Drawing.Point(433, 184);
            this.lblGaugeDeleteOtherReasonText.Name = "lblGaugeDeleteOtherReasonText";
            this.lblGaugeDeleteOtherReasonText.Size = new System.Drawing.Size(35, 13);
            this.lblGaugeDeleteOtherReasonText.TabIndex = 31;
            this.lblGaugeDeleteOtherReasonText.Text = "label1";
            this.lblGaugeDeleteOtherReasonText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxGaugeDeleteOtherReasonValue
            // 
            this.txtboxGaugeDeleteOtherReasonValue.Location = new System.Drawing.Point(590, 180);
            this.txtboxGaugeDeleteOtherReasonValue.Name = "txtboxGaugeDeleteOtherReasonValue";
            this.txtboxGaugeDeleteOtherReasonValue.Size = new System.Drawing.Size(135, 20);
            this.txtboxGaugeDeleteOtherReasonValue.TabIndex = 16;
            // 
            // cmbboxGaugeDeleteReasonValue
            // 
            this.cmbboxGaugeDeleteReasonValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbboxGaugeDeleteReasonValue.FormattingEnabled = true;
            this.cmbboxGaugeDeleteReasonValue.Location = new System.Drawing.Point(590, 153);
            this.cmbboxGaugeDeleteReasonValue.Name = "cmbboxGaugeDeleteReasonValue";
            this.cmbboxGaugeDeleteReasonValue.Size = new System.Drawing.Size(135, 21);
            this.cmbboxGaugeDeleteReasonValue.TabIndex = 15;
            // 
            // cmbboxGaugeType
            // 
            this.cmbboxGaugeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbboxGaugeType.FormattingEnabled = true;
            this.cmbboxGaugeType.Location = new System.Drawing.Point(165, 38);
            this.cmbboxGaugeType.Name = "cmbboxGaugeType";
            this.cmbboxGaugeType.Size = new System.Drawing.Size(135, 21);
            this.cmbboxGaugeType.TabIndex = 1;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // cmbboxGaugeStatus
            // 
            this.cmbboxGaugeStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbboxGaugeStatus.FormattingEnabled = true;
            this.cmbboxGaugeStatus.Location = new System.Drawing.Point(165, 68);
            this.cmbboxGaugeStatus.Name = "cmbboxGaugeStatus";
            this.cmbboxGaugeStatus.Size = new System.Drawing.Size(135, 21);
            this.cmbboxGaugeStatus.TabIndex = 2;
            this.cmbboxGaugeStatus.SelectedIndexChanged += new System.EventHandler(this.cmbboxGaugeStatus_SelectedIndexChanged);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Black;
            this.panel2.Location = new System.Drawing.Point(13, 286);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1005, 2);
            this.panel2.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Black;
            this.panel3.Location = new System.Drawing.Point(808, 12);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(2, 235);
            this.panel3.TabIndex = 0;
            // 
            // lblMemorySizeUnits
            // 
            this.lblMemorySizeUnits.AutoSize = true;
            this.lblMemorySizeUnits.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblMemorySizeUnits.Location = new System.Drawing.Point(748, 12);
            this.lblMemorySizeUnits.Name = "lblMemorySizeUnits";
            this.lblMemorySizeUnits.Size = new System.Drawing.Size(35, 13);
            this.lblMemorySizeUnits.TabIndex = 12;
            this.lblMemorySizeUnits.Text = "label1";
            this.lblMemorySizeUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblODUnits
            // 
            this.lblODUnits.AutoSize = true;
            this.lblODUnits.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblODUnits.Location = new System.Drawing.Point(748, 71);
            this.lblODUnits.Name = "lblODUnits";
            this.lblODUnits.Size = new System.Drawing.Size(35, 13);
            this.lblODUnits.TabIndex = 11;
            this.lblODUnits.Text = "label1";
            this.lblODUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLengthUnits
            // 
            this.lblLengthUnits.AutoSize = true;
            this.lblLengthUnits.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblLengthUnits.Location = new System.Drawing.Point(732, 238);
            this.lblLengthUnits.Name = "lblLengthUnits";
            this.lblLengthUnits.Size = new System.Drawing.Size(35, 13);
            this.lblLengthUnits.TabIndex = 10;
            this.lblLengthUnits.Text = "label1";
            this.lblLengthUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWeightUnits
            // 
            this.lblWeightUnits.AutoSize = true;
            this.lblWeightUnits.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblWeightUnits.Location = new System.Drawing.Point(732, 264);
            this.lblWeightUnits.Name = "lblWeightUnits";
            this.lblWeightUnits.Size = new System.Drawing.Size(35, 13);
            this.lblWeightUnits.TabIndex = 9;
            this.lblWeightUnits.Text = "label1";
            this.lblWeightUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblETIRHUnits
            // 
            this.lblETIRHUnits.AutoSize = true;
            this.lblETIRHUnits.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblETIRHUnits.Location = new System.Drawing.Point(309, 100);
            this.lblETIRHUnits.Name = "lblETIRHUnits";
            this.lblETIRHUnits.Size = new System.Drawing.Size(35, 13);
            this.lblETIRHUnits.TabIndex = 8;
            this.lblETIRHUnits.Text = "label1";
            this.lblETIRHUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSensorTypeText
            // 
            this.lblSensorTypeText.AutoSize = true;
            this.lblSensorTypeText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblSensorTypeText.Location = new System.Drawing.Point(9, 177);
            this.lblSensorTypeText.Name = "lblSensorTypeText";
            this.lblSensorTypeText.Size = new System.Drawing.Size(35, 13);
            this.lblSensorTypeText.TabIndex = 25;
            this.lblSensorTypeText.Text = "label1";
            this.lblSensorTypeText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbboxSensorType
            // 
            this.cmbboxSensorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbboxSensorType.FormattingEnabled = true;
            this.cmbboxSensorType.Location = new System.Drawing.Point(164, 173);
            this.cmbboxSensorType.Name = "cmbboxSensorType";
            this.cmbboxSensorType.Size = new System.Drawing.Size(135, 21);
            this.cmbboxSensorType.TabIndex = 6;
            // 
            // lblTimeToMaintenanceText
            // 
            this.lblTimeToMaintenanceText.AutoSize = true;
            this.lblTimeToMaintenanceText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblTimeToMaintenanceText.Location = new System.Drawing.Point(7, 127);
            this.lblTimeToMaintenanceText.Name = "lblTimeToMaintenanceText";
            this.lblTimeToMaintenanceText.Size = new System.Drawing.Size(35, 13);
            this.lblTimeToMaintenanceText.TabIndex = 35;
            this.lblTimeToMaintenanceText.Text = "label1";
            this.lblTimeToMaintenanceText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxTimeToMaintenanceValue
            // 
            this.txtboxTimeToMaintenanceValue.Location = new System.Drawing.Point(164, 123);
            this.txtboxTimeToMaintenanceValue.Name = "txtboxTimeToMaintenanceValue";
            this.txtboxTimeToMaintenanceValue.Size = new System.Drawing.Size(135, 20);
            this.txtboxTimeToMaintenanceValue.TabIndex = 4;
            // 
            // lblTimeToMaintenanceUnits
            // 
            this.lblTimeToMaintenanceUnits.AutoSize = true;
            this.lblTimeToMaintenanceUnits.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblTimeToMaintenanceUnits.Location = new System.Drawing.Point(309, 127);
            this.lblTimeToMaintenanceUnits.Name = "lblTimeToMaintenanceUnits";
            this.lblTimeToMaintenanceUnits.Size = new System.Drawing.Size(35, 13);
            this.lblTimeToMaintenanceUnits.TabIndex = 7;
            this.lblTimeToMaintenanceUnits.Text = "label1";
            this.lblTimeToMaintenanceUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dlgEditToolRecordElement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(1028, 507);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.cmbboxSensorType);
            this.Controls.Add(this.cmbboxGaugeStatus);
            this.Controls.Add(this.cmbboxGaugeDeleteReasonValue);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblPressureUnits);
            this.Controls.Add(this.lblTimeToMaintenanceUnits);
            this.Controls.Add(this.lblETIRHUnits);
            this.Controls.Add(this.lblWeightUnits);
            this.Controls.Add(this.lblLengthUnits);
            this.Controls.Add(this.lblODUnits);
            this.Controls.Add(this.lblMemorySizeUnits);
            this.Controls.Add(this.lblTemperatureUnits);
            this.Controls.Add(this.chkboxRedundancy);
            this.Controls.Add(this.txtboxCalibrationDateValue);
            this.Controls.Add(this.lblCalibrationDateText);
            this.Controls.Add(this.txtboxRecordingTimeValue);
            this.Controls.Add(this.lblRedundancyText);
            this.Controls.Add(this.lblRecordingTimeText);
            this.Controls.Add(this.txtboxMemorySizeValue);
            this.Controls.Add(this.lblMemorySizeText);
            this.Controls.Add(this.txtboxTemperatureRangeValue);
            this.Controls.Add(this.lblTemperatureRangeText);
            this.Controls.Add(this.txtboxPressureRangeValue);
            this.Controls.Add(this.lblSensorTypeText);
            this.Controls.Add(this.lblPressureRangeText);
            this.Controls.Add(this.lblTypeText);
            this.Controls.Add(this.txtboxGaugeDeleteOtherReasonValue);
            this.Controls.Add(this.txtboxAssociatedJobsValue);
            this.Controls.Add(this.txtboxTimeToMaintenanceValue);
            this.Controls.Add(this.lblGaugeDeleteOtherReasonText);
            this.Controls.Add(this.txtboxETIRHValue);
            this.Controls.Add(this.lblGaugeDeleteReasonText);
            this.Controls.Add(this.lblAssociatedJobText);
            this.Controls.Add(this.lblTimeToMaintenanceText);
            this.Controls.Add(this.txtboxWeightValue);
            this.Controls.Add(this.lblETIRHText);
            this.Controls.Add(this.lblCommentText);
            this.Controls.Add(this.lblGaugeStatusText);
            this.Controls.Add(this.txtboxLengthValue);
            this.Controls.Add(this.lblWeightText);
            this.Controls.Add(this.txtboxPOValue);
            this.Controls.Add(this.lblLengthText);
            this.Controls.Add(this.txtboxGaugeOwnerValue);
            this.Controls.Add(this.lblPOText);
            this.Controls.Add(this.lblGaugeOwnerText);
            this.Controls.Add(this.txtboxODValue);
            this.Controls.Add(this.lblODText);
            this.Controls.Add(this.txtboxSerialNumberValue);
            this.Controls.Add(this.lblSerialNumberText);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cmbboxGaugeType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "dlgEditToolRecordElement";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "dlgAddToolRecordElement";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }



        /// <summary>
        /// Designer-created controls. SetupGraphics replaces their designer positions, sizes and
        /// tab indexes at runtime, and SetStrings replaces their captions.
        /// </summary>
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkboxRedundancy;
        private System.Windows.Forms.TextBox txtboxCalibrationDateValue;
        private System.Windows.Forms.Label lblCalibrationDateText;
        private System.Windows.Forms.TextBox txtboxRecordingTimeValue;
        private System.Windows.Forms.Label lblRedundancyText;
        private System.Windows.Forms.Label lblRecordingTimeText;
        private System.Windows.Forms.TextBox txtboxMemorySizeValue;
        private System.Windows.Forms.Label lblMemorySizeText;
        private System.Windows.Forms.TextBox txtboxTemperatureRangeValue;
        private System.Windows.Forms.Label lblTemperatureRangeText;
        private System.Windows.Forms.TextBox txtboxPressureRangeValue;
        private System.Windows.Forms.Label lblPressureRangeText;
        private System.Windows.Forms.Label lblTypeText;
        private System.Windows.Forms.TextBox txtboxAssociatedJobsValue;
        private System.Windows.Forms.TextBox txtboxETIRHValue;
        private System.Windows.Forms.Label lblAssociatedJobText;
        private System.Windows.Forms.TextBox txtboxWeightValue;
        private System.Windows.Forms.Label lblETIRHText;
        private System.Windows.Forms.Label lblCommentText;
        private System.Windows.Forms.Label lblGaugeStatusText;
        /// <summary>
        /// Hidden by ManageReadOnlyState, but still loaded and parsed as a double on save.
        /// </summary>
        private System.Windows.Forms.TextBox txtboxLengthValue;
        private System.Windows.Forms.Label lblWeightText;
        private System.Windows.Forms.TextBox txtboxPOValue;
        private System.Windows.Forms.Label lblLengthText;
        private System.Windows.Forms.TextBox txtboxGaugeOwnerValue;
        private System.Windows.Forms.Label lblPOText;
        private System.Windows.Forms.Label lblGaugeOwnerText;
        private System.Windows.Forms.TextBox txtboxODValue;
        private System.Windows.Forms.Label lblODText;
        private System.Windows.Forms.TextBox txtboxSerialNumberValue;
        private System.Windows.Forms.Label lblSerialNumberText;
        private System.Windows.Forms.Label lblPressureUnits;
        private System.Windows.Forms.Label lblTemperatureUnits;
        /// <summary>
        /// The vertical separators panel1 and panel3 and the horizontal panel2 get their final
        /// position and length in SetupGraphics.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblGaugeDeleteReasonText;
        private System.Windows.Forms.Label lblGaugeDeleteOtherReasonText;
        private System.Windows.Forms.TextBox txtboxGaugeDeleteOtherReasonValue;
        /// <summary>
        /// Drop-down list whose item positions equal GAUGE_DELETE_CAUSE numeric values in both
        /// directions.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbboxGaugeDeleteReasonValue;
        private System.Windows.Forms.ComboBox cmbboxGaugeType;
        /// <summary>
        /// Shows validation icons beside the serial number and the status combo. It is cleared at
        /// the start of each save and whenever a non-deleted status is chosen.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ComboBox cmbboxGaugeStatus;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblLengthUnits;
        private System.Windows.Forms.Label lblODUnits;
        private System.Windows.Forms.Label lblMemorySizeUnits;
        private System.Windows.Forms.Label lblWeightUnits;
        private System.Windows.Forms.Label lblETIRHUnits;
        private System.Windows.Forms.ComboBox cmbboxSensorType;
        private System.Windows.Forms.Label lblSensorTypeText;
        private System.Windows.Forms.Label lblTimeToMaintenanceUnits;
        private System.Windows.Forms.TextBox txtboxTimeToMaintenanceValue;
        private System.Windows.Forms.Label lblTimeToMaintenanceText;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion
    }
}

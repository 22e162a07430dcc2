/*
 * Shows one job record in a fixed-size WinForms dialog and writes the edits back into that same
 * record object. The dialog has a left column of job data, a right column of measurements, an
 * optional third column of configured custom fields, and a comments area. The constructor builds
 * the code-made controls, runs the designer setup, fills label texts, lays out every control in
 * SetupGraphics, then loads either the given record or defaults. That order matters: the
 * auto-sized labels get their widths from their texts, the layout reads those widths, and loading
 * selects combo-box items that the layout step fills. On OK, CreateRecordFromControls parses every
 * field into the record and puts back its old values if any parse fails. Customer, well and
 * operator names are handed to the maintenance model, and battery records are edited through a
 * child dialog.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MetroTrack.Data;
using MetroTrack.Interfaces;
using MetroTrack.Config;
using MetroTrack.Utils;
using TordaVik.UC;
using TordaVik.Utils;

using TordaVik.Managers;

namespace MetroTrack.View.Maintenance
{
    /// <summary>
    /// Modal editor for a clJobRecord; the caller reads the edited object back through Record after
    /// DialogResult.OK.
    /// </summary>
    public class dlgEditJobRecordElement : Form
    {
        /// <summary>
        /// The record being edited: the caller's own object when one was passed, otherwise a new
        /// clJobRecord. The file name and both battery records are written into it as soon as their
        /// dialogs return, while every other field is written only when OK succeeds.
        /// </summary>
        private clJobRecord _record;
        /// <summary>
        /// Source of the customer and well lists and the operator names, and the target of the
        /// AddCustomer, AddWell and AddOperator calls made when the record is saved.
        /// </summary>
        private IModelMaintenance _maintenanceModel;
        /// <summary>
        /// Loaded once in the constructor; only each entry's Name is used, to fill the customer
        /// combo box after its empty first item.
        /// </summary>
        private List<clCustomerRecord> _customers;
        /// <summary>
        /// Loaded once in the constructor; only each entry's Name is used, to fill the well combo
        /// box after its empty first item.
        /// </summary>
        private List<clWellRecord> _wells;
        /// <summary>
        /// Copied from pShowIDR. It shows the IDR field and the battery edit buttons, enables the
        /// ETIRH box, decides whether Idr is written back, and is passed on to dlgEditBattery.
        /// </summary>
        private bool _maintenanceMode;
        /// <summary>
        /// The 14 left-column caption labels in row order; SetupGraphics moves them to x = 15 and
        /// uses their widest right edge to place the value boxes.
        /// </summary>
        private Control[] _leftControls;
        /// <summary>
        /// The 14 right-column caption labels in row order; their widest right edge, after they are
        /// moved past the separator, decides where the right value boxes start.
        /// </summary>
        private Control[] _rightControls;
        /// <summary>
        /// The three-state controls are built in code rather than by the designer, so SetupGraphics
        /// sizes, places and adds them itself.
        /// </summary>
        private ucThreeState _successfullRunUC;
        private ucThreeState _successfullGaugeUC;
        private ucThreeState _dataToCustomerUC;
        /// <summary>
        /// Sized to the number of defined job custom fields. Slot i belongs to the configured field
        /// at GetDefinedFieldsIndexes()[i], and SetupGraphics creates the labels only when that
        /// count is above zero.
        /// </summary>
        private Label[] _customFieldsNames;
        /// <summary>
        /// Holds the value boxes for the same slots as _customFieldsNames; UpdateControlsFromRecord
        /// and CreateRecordFromControls copy between slot i and the record's CustomFields at the
        /// mapped index.
        /// </summary>
        private TextBox[] _customFieldsValues;
        /// <summary>
        /// Comment editor built with the configured date format; SetupGraphics places and sizes it
        /// below the horizontal separator.
        /// </summary>
        private ucDtComments _commentsUC;

        private System.ComponentModel.IContainer components = null;
        private Button btnOK;
        private Button btnCancel;
        private Label lblWellText;
        private TextBox txtboxTestNumberValue;
        private Label lblTestNumberText;
        private Label lblCustomerText;
        private TextBox txtboxJobEndDateValue;
        private Label lblJobEndDateText;
        private TextBox txtboxJobStartDateValue;
        private Label lblJobStartDateText;
        private TextBox txtboxJobOIDValue;
        private Label lblJobOIDText;
        private TextBox txtboxMaxTemperatureValue;
        private TextBox txtboxInHoleDurationValue;
        private TextBox txtboxAquisitionDurationValue;
        private Label lblMaxTemperatureText;
        private TextBox txtboxBatteryStopValue;
        private Label lblInHoleDurationText;
        private Label lblCommentText;
        private Label lblAcquisitionDurationText;
        private TextBox txtboxBatteryStartValue;
        private Label lblBatteryStopText;
        private TextBox txtboxMaxScanningRateValue;
        private Label lblBatteryStartText;
        private TextBox txtboxMinScanningRateValue;
        private Label lblMaxScanningRateText;
        private Label lblMinScanningRateText;
        private TextBox txtboxProgrammingTypeValue;
        private Label lblProgrammingTypeText;
        private Label lblFileNameText;
        private Label lblOperatorNameText;
        private Label lblJobTypeText;
        private TextBox txtboxJobTypeValue;
        private Label lblNumberOfGaugesInHoleExpectedText;
        private TextBox txtboxNumberOfGaugesInHoleExpectedValue;
        private Label lblSuccessfullRunText;
        private Label lblSuccessfulGaugeText;
        private Label lblDataToCustomerText;
        private Label lblTemperatureUnits;
        private Label lblTemperatureUnits2;
        private Label lblMaxPressureText;
        private TextBox txtboxMaxPressureValue;
        private Label lblPressureUnits;
        private Label lblNbPressureRecordsText;
        private TextBox txtboxNbPressureRecordsValue;
        private Label lblNbTemperatureRecordsText;
        private TextBox txtboxNbTemperatureRecordsValue;
        private Label lblMaxRunningSpeedText;
        private TextBox txtboxMaxRunningSpeedValue;
        private Label lblETIRHText;
        private TextBox txtboxETIRHValue;
        private Label lblMinTemperatureText;
        private TextBox txtboxMinTemperatureValue;
        private Label lblNumberOfGaugesInHoleFoundText;
        private TextBox txtboxNumberOfGaugesInHoleFoundValue;
        private Button btnEditStart;
        private Button btnEditEnd;
        private ComboBox cmbboxCustomerValue;
        private ComboBox cmbboxWellValue;
        private Panel panel1;
        private Label lblIDRText;
        private TextBox txtboxIDRValue;
        private Panel panel2;
        private LinkLabel lnklblFileName;
        private Button btnBrowse;
        private ToolTip toolTip1;
        private Panel panel3;
        private Label lblETIRHUnits;
        private ComboBox cmbboxOperatorNameValue;

        /// <summary>
        /// Returns the live record object, not a copy. After OK it holds the parsed values; after
        /// Cancel it can still hold a file name or battery record that was changed while the dialog
        /// was open.
        /// </summary>
        public clJobRecord Record
        {
            get
            {
                return _record;
            }
        }

        #region Construction/Destruction

        /// <summary>
        /// A null pElementToEdit creates a new record and fills the controls with defaults instead
        /// of loading from a record. pShowIDR turns on maintenance mode.
        /// </summary>
        public dlgEditJobRecordElement(clJobRecord pElementToEdit, IModelMaintenance pMaintenanceModel, bool pShowIDR)
        {
            _maintenanceModel = pMaintenanceModel;
            _maintenanceMode = pShowIDR;

            // Fetch well info
            _customers = _maintenanceModel.GetAccessLayerObject().GetCustomerRecords();
            // Both lists are read before the combo boxes are filled in SetupGraphics, which only
            // reads from them.
            _wells = _maintenanceModel.GetAccessLayerObject().GetWellRecords();

            _successfullRunUC = new ucThreeState();
            _successfullGaugeUC = new ucThreeState();
            _dataToCustomerUC = new ucThreeState();

            // The arrays hold nulls until SetupGraphics creates the controls, so nothing may index
            // them before that call.
            _customFieldsNames = new Label[clConfig.GetInstance().CustomFieldsJob.GetNumberOfDefinedFields()];
            _customFieldsValues = new TextBox[clConfig.GetInstance().CustomFieldsJob.GetNumberOfDefinedFields()];

            // Added to Controls before InitializeComponent, so ApplyColors and ApplyFont in
            // SetupGraphics reach it along with the designer controls.
            _commentsUC = new ucDtComments(clConfig.GetInstance().DateFormat, true);
            Controls.Add(_commentsUC);

            // The designer controls must exist before the label arrays below can take references
            // to them.
            InitializeComponent();

            // Row order here matches the designer's top-to-bottom order, but only the widths and
            // right edges of these labels are used, not their positions in the array.
            _leftControls = new Control[14];
            _leftControls[0] = lblFileNameText;
            _leftControls[1] = lblJobOIDText;
            _leftControls[2] = lblTestNumberText;
            _leftControls[3] = lblJobTypeText;
            _leftControls[4] = lblJobStartDateText;
            _leftControls[5] = lblJobEndDateText;
            _leftControls[6] = lblCustomerText;
            _leftControls[7] = lblWellText;
            _leftControls[8] = lblOperatorNameText;
            _leftControls[9] = lblNumberOfGaugesInHoleExpectedText;
            _leftControls[10] = lblNumberOfGaugesInHoleFoundText;
            _leftControls[11] = lblSuccessfullRunText;
            _leftControls[12] = lblSuccessfulGaugeText;
            _leftControls[13] = lblDataToCustomerText;

            _rightControls = new Control[14];
            _rightControls[0] = lblProgrammingTypeText;
            _rightControls[1] = lblMinScanningRateText;
            _rightControls[2] = lblMaxScanningRateText;
            _rightControls[3] = lblBatteryStartText;
            _rightControls[4] = lblBatteryStopText;
            _rightControls[5] = lblAcquisitionDurationText;
            _rightControls[6] = lblInHoleDurationText;
            _rightControls[7] = lblMinTemperatureText;
            _rightControls[8] = lblMaxTemperatureText;
            _rightControls[9] = lblMaxPressureText;
            _rightControls[10] = lblNbPressureRecordsText;
            _rightControls[11] = lblNbTemperatureRecordsText;
            _rightControls[12] = lblMaxRunningSpeedText;
            _rightControls[13] = lblETIRHText;

            // Texts must be set before layout because the labels auto-size to their text and
            // SetupGraphics measures them.
            SetStrings();
            SetupGraphics();

            // Loading comes after SetupGraphics because selecting combo-box items needs the item
            // lists it builds.
            if (pElementToEdit != null)
            {
                _record = pElementToEdit;
                // Inside this call _record and pRecord are the same object, which the custom-field
                // loop there relies on by reading _record.
                UpdateControlsFromRecord(_record);                
            } 
            else
            {
                _record = new clJobRecord();
                // A new record keeps its own initial values until OK; the defaults live only in
                // the controls until CreateRecordFromControls parses them.
                SetDefaultValues();
            }                        
        }

        /// <summary>
        /// Only the designer's component container is disposed here; base.Dispose disposes the
        /// child controls, including the ones added in code.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Methodes
        /// <summary>
        /// Positions every control from measured label widths rather than the designer coordinates.
        /// Worked example: left labels start at x = 15; if the widest ends at 165, value boxes
        /// start at 170 and end at 390. panel1 goes to 405, right labels start at 422, and right
        /// value boxes start 5 past the widest right label.
        /// </summary>
        private void SetupGraphics()
        {
            // 220 is the width of every value box. 26 is the row step for
            // custom fields.
            int vertfoScpacingBetweenControls = 26;
            int valueBoxWidth = 220;

            // Apply colors
            this.BackColor = clAppearance.BackColorLevel2;            
            // Colours and fonts are applied only to controls already in Controls at this point.
            // The three-state controls and custom fields are added later, so each gets its
            // appearance set explicitly.
            clGraphicalSettings.GetInstance().ApplyColors(this.Controls, clAppearance.BackColorLevel2, clAppearance.BackColorLevel2, clAppearance.BackColorLevel3, clAppearance.TitleColor);            
            clGraphicalSettings.GetInstance().ApplyFont(this.Controls, clGraphicalSettings.GetInstance().FontTextSmall);
            panel1.BackColor = clAppearance.PANEL_SEPARATOR_COLOR;
            panel2.BackColor = clAppearance.PANEL_SEPARATOR_COLOR;
            panel3.BackColor = clAppearance.PANEL_SEPARATOR_COLOR;

            btnOK.BackColor = clAppearance.BUTTON_COLOR;
            btnCancel.BackColor = clAppearance.BUTTON_COLOR;

            _commentsUC.SetupGraphics(clAppearance.BackColorLevel2, clAppearance.BackColorLevel3, clAppearance.TitleColor, clGraphicalSettings.GetInstance().FontTextSmall);

            // The empty item at index 0 stands for "none"; loading falls back to it and the
            // Manage*Name methods treat it as no choice.
            cmbboxCustomerValue.Items.Clear();
            cmbboxCustomerValue.Items.Add(string.Empty);
            foreach (clCustomerRecord customer in _customers)
            {
                cmbboxCustomerValue.Items.Add(customer.Name);
            }

            cmbboxWellValue.Items.Clear();
            cmbboxWellValue.Items.Add(string.Empty);
            foreach (clWellRecord well in _wells)
            {
                cmbboxWellValue.Items.Add(well.Name);
            }

            cmbboxOperatorNameValue.Items.Clear();
            cmbboxOperatorNameValue.Items.Add(string.Empty);
            // Operator names come from the model on each dialog creation, so names added by an
            // earlier save show up the next time the dialog opens.
            foreach (string operatorName in _maintenanceModel.GetOperators())
            {
                cmbboxOperatorNameValue.Items.Add(operatorName);
            }

            // The first Location is overwritten on the next line by fixed designer coordinates,
            // and the x value is replaced again by the column alignment below. Only the y values
            // 297, 323 and 349 survive, matching the other value rows.
            _successfullRunUC.Location = new Point(txtboxNumberOfGaugesInHoleFoundValue.Left, lblSuccessfullRunText.Top);
            _successfullRunUC.Location = new Point(223, 297);
            _successfullRunUC.Width = txtboxNumberOfGaugesInHoleFoundValue.Width;
            _successfullRunUC.Height = lblSuccessfullRunText.Height;
            _successfullRunUC.SetGraphicalAppearence(clAppearance.BackColorLevel2, clGraphicalSettings.GetInstance().FontTextSmall, clAppearance.TitleColor);
            this.Controls.Add(_successfullRunUC);
            _successfullGaugeUC.Location = new Point(txtboxNumberOfGaugesInHoleFoundValue.Left, lblSuccessfulGaugeText.Top);
            _successfullGaugeUC.Location = new Point(223, 323);
            _successfullGaugeUC.Width = txtboxNumberOfGaugesInHoleFoundValue.Width;
            _successfullGaugeUC.Height = lblSuccessfulGaugeText.Height;
            _successfullGaugeUC.SetGraphicalAppearence(clAppearance.BackColorLevel2, clGraphicalSettings.GetInstance().FontTextSmall, clAppearance.TitleColor);
            this.Controls.Add(_successfullGaugeUC);
            _dataToCustomerUC.Location = new Point(txtboxNumberOfGaugesInHoleFoundValue.Left, lblDataToCustomerText.Top);
            _dataToCustomerUC.Location = new Point(223, 349);
            _dataToCustomerUC.Width = txtboxNumberOfGaugesInHoleFoundValue.Width;
            _dataToCustomerUC.Height = lblDataToCustomerText.Height;            
            _dataToCustomerUC.SetGraphicalAppearence(clAppearance.BackColorLevel2, clGraphicalSettings.GetInstance().FontTextSmall, clAppearance.TitleColor);
            this.Controls.Add(_dataToCustomerUC);

            // Find max widths
            int leftMaxX = 0;
            // leftMaxX ends up as the right edge of the widest left caption, and every left value
            // control starts 5 pixels past it.
            int leftMaxWidth = 0;
            // Also used as a vertical gap between the comment label and the comment box, and
            // around the comment box height.
            int horizontalSpacingBetweenControls = 5;
            int rightMaxX = 0;
            int rightMaxWidth = 0;
            // A 15-pixel margin that doubles as the gap on each side of the separator panels and
            // below panel1.
            int startControlsLeft = 15;
            int columnsLeft = startControlsLeft;
            int columnsRight;

            // Moving each label to x = 15 before reading Right makes leftMaxX independent of the
            // designer x positions.
            for (int i = 0; i < _leftControls.Length; i++)
            {
                _leftControls[i].Left = startControlsLeft;
                if (_leftControls[i].Right > leftMaxX)
                    leftMaxX = _leftControls[i].Right;
                if (_leftControls[i].Width > leftMaxWidth)
                    leftMaxWidth = _leftControls[i].Width;
            }

            for (int i = 0; i < _rightControls.Length; i++)
            {
                if (_rightControls[i].Width > rightMaxWidth)
                    rightMaxWidth = _rightControls[i].Width;
            }

            // Align left controls with name titles
            lnklblFileName.Location = new Point(leftMaxX + horizontalSpacingBetweenControls, lnklblFileName.Top);
            // Every left value control shares the x value leftMaxX + 5, so the captions and values
            // line up however long the translated captions are.
            txtboxJobOIDValue.Location = new Point(leftMaxX + horizontalSpacingBetweenControls, txtboxJobOIDValue.Top);
            txtboxTestNumberValue.Location = new Point(leftMaxX + horizontalSpacingBetweenControls, txtboxTestNumberValue.Top);
            txtboxJobTypeValue.Location = new Point(leftMaxX + horizontalSpacingBetweenControls, txtboxJobTypeValue.Top);
            txtboxJobStartDateValue.Location = new Point(leftMaxX + horizontalSpacingBetweenControls, txtboxJobStartDateValue.Top);
            txtboxJobEndDateValue.Location = new Point(leftMaxX + horizontalSpacingBetweenControls, txtboxJobEndDateValue.Top);

            cmbboxCustomerValue.Location = new Point(leftMaxX + horizontalSpacingBetweenControls, cmbboxCustomerValue.Top);
            cmbboxWellValue.Location = new Point(leftMaxX + horizontalSpacingBetweenControls, cmbboxWellValue.Top);
            cmbboxOperatorNameValue.Location = new Point(leftMaxX + horizontalSpacingBetweenControls, cmbboxOperatorNameValue.Top);
            txtboxNumberOfGaugesInHoleExpectedValue.Location = new Point(leftMaxX + horizontalSpacingBetweenControls, txtboxNumberOfGaugesInHoleExpectedValue.Top);
            txtboxNumberOfGaugesInHoleFoundValue.Location = new Point(leftMaxX + horizontalSpacingBetweenControls, txtboxNumberOfGaugesInHoleFoundValue.Top);
            _successfullRunUC.Location = new Point(leftMaxX + horizontalSpacingBetweenControls, _successfullRunUC.Top);
            _successfullGaugeUC.Location = new Point(leftMaxX + horizontalSpacingBetweenControls, _successfullGaugeUC.Top);
            _dataToCustomerUC.Location = new Point(leftMaxX + horizontalSpacingBetweenControls, _dataToCustomerUC.Top);

            int columnsLeftTextBoxMaxWidth = valueBoxWidth;
            // The link is narrowed so that link, gap and browse button together span the same 220
            // pixels as a value box: 220 - 50 - 5 = 165, and the button then ends at x + 220.
            lnklblFileName.Width = columnsLeftTextBoxMaxWidth - btnBrowse.Width - horizontalSpacingBetweenControls;
            txtboxJobOIDValue.Width = columnsLeftTextBoxMaxWidth;
            txtboxTestNumberValue.Width = columnsLeftTextBoxMaxWidth;
            txtboxJobTypeValue.Width = columnsLeftTextBoxMaxWidth;
            txtboxJobStartDateValue.Width = columnsLeftTextBoxMaxWidth;
            txtboxJobEndDateValue.Width = columnsLeftTextBoxMaxWidth;
            cmbboxCustomerValue.Width = columnsLeftTextBoxMaxWidth;
            cmbboxWellValue.Width = columnsLeftTextBoxMaxWidth;
            cmbboxOperatorNameValue.Width = columnsLeftTextBoxMaxWidth;
            txtboxNumberOfGaugesInHoleExpectedValue.Width = columnsLeftTextBoxMaxWidth;
            txtboxNumberOfGaugesInHoleFoundValue.Width = columnsLeftTextBoxMaxWidth;
            _successfullRunUC.Width = columnsLeftTextBoxMaxWidth;
            _successfullGaugeUC.Width = columnsLeftTextBoxMaxWidth;
            _dataToCustomerUC.Width = columnsLeftTextBoxMaxWidth;

            btnBrowse.Location = new Point(lnklblFileName.Right + horizontalSpacingBetweenControls, lnklblFileName.Top);

            // The vertical separator follows the left value column, using the Job OID box's right
            // edge as the column's right edge.
            panel1.Location = new Point(txtboxJobOIDValue.Right + startControlsLeft, panel1.Top);

            for (int i = 0; i < _rightControls.Length; i++)
            {
                // Right captions are placed only after panel1 has moved, because their x depends
                // on panel1.Right.
                _rightControls[i].Left = panel1.Right + startControlsLeft;
                if (_rightControls[i].Right > rightMaxX)
                    rightMaxX = _rightControls[i].Right;
            }

            int columnsRightTextBoxMaxWidth = valueBoxWidth;
            txtboxProgrammingTypeValue.Width = columnsRightTextBoxMaxWidth;
            txtboxMinScanningRateValue.Width = columnsRightTextBoxMaxWidth;
            txtboxMaxScanningRateValue.Width = columnsRightTextBoxMaxWidth;
            txtboxBatteryStartValue.Width = columnsRightTextBoxMaxWidth;
            txtboxBatteryStopValue.Width = columnsRightTextBoxMaxWidth;
            txtboxAquisitionDurationValue.Width = columnsRightTextBoxMaxWidth;
            txtboxInHoleDurationValue.Width = columnsRightTextBoxMaxWidth;
            txtboxMinTemperatureValue.Width = columnsRightTextBoxMaxWidth;
            txtboxMaxTemperatureValue.Width = columnsRightTextBoxMaxWidth;
            txtboxMaxPressureValue.Width = columnsRightTextBoxMaxWidth;
            txtboxNbPressureRecordsValue.Width = columnsRightTextBoxMaxWidth;            
            txtboxNbTemperatureRecordsValue.Width = columnsRightTextBoxMaxWidth;
            txtboxMaxRunningSpeedValue.Width = columnsRightTextBoxMaxWidth;
            txtboxETIRHValue.Width = columnsRightTextBoxMaxWidth;

            // Align right controls with name titles
            txtboxProgrammingTypeValue.Location = new Point(rightMaxX + horizontalSpacingBetweenControls, txtboxProgrammingTypeValue.Top);
            txtboxMinScanningRateValue.Location = new Point(rightMaxX + horizontalSpacingBetweenControls, txtboxMinScanningRateValue.Top);
            txtboxMaxScanningRateValue.Location = new Point(rightMaxX + horizontalSpacingBetweenControls, txtboxMaxScanningRateValue.Top);
            txtboxBatteryStartValue.Location = new Point(rightMaxX + horizontalSpacingBetweenControls, txtboxBatteryStartValue.Top);
            // Each battery edit button sits just right of the start-battery box; both battery
            // boxes share the same x, so either box's edge gives the same position.
            btnEditStart.Location = new Point(txtboxBatteryStartValue.Right + horizontalSpacingBetweenControls, btnEditStart.Top);
            txtboxBatteryStopValue.Location = new Point(rightMaxX + horizontalSpacingBetweenControls, txtboxBatteryStopValue.Top);
            btnEditEnd.Location = new Point(txtboxBatteryStartValue.Right + horizontalSpacingBetweenControls, btnEditEnd.Top);
            txtboxAquisitionDurationValue.Location = new Point(rightMaxX + horizontalSpacingBetweenControls, txtboxAquisitionDurationValue.Top);
            txtboxInHoleDurationValue.Location = new Point(rightMaxX + horizontalSpacingBetweenControls, txtboxInHoleDurationValue.Top);
            txtboxMinTemperatureValue.Location = new Point(rightMaxX + horizontalSpacingBetweenControls, txtboxMinTemperatureValue.Top);
            // Unit labels follow their boxes by 5 pixels; their text comes from the configured
            // units in SetStrings.
            lblTemperatureUnits.Location = new Point(txtboxMinTemperatureValue.Right + horizontalSpacingBetweenControls, txtboxMinTemperatureValue.Top);
            txtboxMaxTemperatureValue.Location = new Point(rightMaxX + horizontalSpacingBetweenControls, txtboxMaxTemperatureValue.Top);
            lblTemperatureUnits2.Location = new Point(txtboxMaxTemperatureValue.Right + horizontalSpacingBetweenControls, txtboxMaxTemperatureValue.Top);
            txtboxMaxPressureValue.Location = new Point(rightMaxX + horizontalSpacingBetweenControls, txtboxMaxPressureValue.Top);
            lblPressureUnits.Location = new Point(txtboxMaxPressureValue.Right + horizontalSpacingBetweenControls, txtboxMaxPressureValue.Top);
            txtboxNbPressureRecordsValue.Location = new Point(rightMaxX + horizontalSpacingBetweenControls, txtboxNbPressureRecordsValue.Top);
            txtboxNbTemperatureRecordsValue.Location = new Point(rightMaxX + horizontalSpacingBetweenControls, txtboxNbTemperatureRecordsValue.Top);
            txtboxMaxRunningSpeedValue.Location = new Point(rightMaxX + horizontalSpacingBetweenControls, txtboxMaxRunningSpeedValue.Top);
            txtboxETIRHValue.Location = new Point(rightMaxX + horizontalSpacingBetweenControls, txtboxETIRHValue.Top);
            lblETIRHUnits.Location = new Point(txtboxETIRHValue.Right + horizontalSpacingBetweenControls, lblETIRHText.Top);

            // panel3 separates the right column from the custom-field column and follows the
            // battery buttons, the widest items in the right column.
            panel3.Location = new Point(btnEditStart.Right + startControlsLeft, panel1.Top);
            
            // The horizontal separator runs 15 pixels below the bottom of panel1, with the comment
            // caption and comment box stacked beneath it.
            panel2.Location = new Point(lblDataToCustomerText.Left, panel1.Bottom + startControlsLeft);
            lblCommentText.Location = new Point(lblDataToCustomerText.Left, panel2.Bottom + startControlsLeft);

            _commentsUC.Location = new Point(lblDataToCustomerText.Left, lblCommentText.Bottom + horizontalSpacingBetweenControls);

            // Custom fields part
            columnsLeft = txtboxProgrammingTypeValue.Top;
            // From here columnsLeft is reused as a running y coordinate, starting at the first
            // right-column row and stepping 26 per field. columnsRight is the x where custom value
            // boxes begin: at least rightMaxX plus a battery button width and gap, or further
            // right if a custom label reaches past that.
            columnsRight = rightMaxX + btnEditEnd.Width + horizontalSpacingBetweenControls;
            // With no defined custom fields, no custom controls are made, panel3 is hidden, and
            // the form width still uses the columnsRight lower bound.
            if (clConfig.GetInstance().CustomFieldsJob.GetNumberOfDefinedFields() > 0)
            {
                for (int i = 0; i < _customFieldsNames.Length; i++)
                {
                    _customFieldsNames[i] = new Label();
                    _customFieldsNames[i].AutoSize = true;
                    _customFieldsNames[i].Location = new Point(panel3.Right + startControlsLeft, columnsLeft);
                    // Slot i shows the configured field at the mapped index, so field names and
                    // values stay paired even when defined fields are not contiguous in
                    // CustomFields.
                    _customFieldsNames[i].Text = ((clCustomField)clConfig.GetInstance().CustomFieldsJob.CustomFields[clConfig.GetInstance().CustomFieldsJob.GetDefinedFieldsIndexes()[i]]).Name;
                    _customFieldsNames[i].TextAlign = ContentAlignment.MiddleLeft;
                    _customFieldsNames[i].BackColor = clAppearance.BackColorLevel2;
                    _customFieldsNames[i].ForeColor = clAppearance.TitleColor;
                    _customFieldsNames[i].Font = clGraphicalSettings.GetInstance().FontTextSmall;
                    this.Controls.Add(_customFieldsNames[i]);
                    columnsLeft += vertfoScpacingBetweenControls;
                }

                // Labels are auto-sized and already hold their text, so Right reflects the text
                // width; the widest pushes every custom value box further right.
                for (int i = 0; i < _customFieldsNames.Length; i++)
                {
                    if (_customFieldsNames[i].Right > columnsRight)
                        columnsRight = _customFieldsNames[i].Right;
                }

                columnsLeft = txtboxProgrammingTypeValue.Top;
                for (int i = 0; i < _customFieldsValues.Length; i++)
                {
                    _customFieldsValues[i] = new TextBox();
                    _customFieldsValues[i].Width = columnsRightTextBoxMaxWidth;
                    // All custom value boxes share one x, so they form a column aligned past the
                    // widest custom label.
                    _customFieldsValues[i].Location = new Point(columnsRight + horizontalSpacingBetweenControls, columnsLeft);
                    _customFieldsValues[i].Height = txtboxProgrammingTypeValue.Height;
                    _customFieldsValues[i].BackColor = clAppearance.BackColorLevel3;
                    _customFieldsValues[i].ForeColor = clAppearance.TitleColor;
                    _customFieldsValues[i].Font = clGraphicalSettings.GetInstance().FontTextSmall;
                    this.Controls.Add(_customFieldsValues[i]);
                    columnsLeft += vertfoScpacingBetweenControls;
                }
            }
            else
            {
                panel3.Visible = false;
            }

            // Form dimensions
            this.Width = columnsRight + horizontalSpacingBetweenControls + columnsRightTextBoxMaxWidth + startControlsLeft + this.Margin.Horizontal;
            // Client width is read after setting Width, so the comment box and separator span the
            // inner area less 15 pixels on each side.
            _commentsUC.Width = this.ClientRectangle.Width - 2 * startControlsLeft;
            // The comment box fills the space between its caption and the OK button, less 5 pixels
            // above and 5 below.
            _commentsUC.Height = btnOK.Top - lblCommentText.Bottom - 2 * horizontalSpacingBetweenControls;
            panel2.Width = this.ClientRectangle.Width - 2 * startControlsLeft;

            // Last minutes controls
            btnOK.Left = lblDataToCustomerText.Left;
            // Cancel is right-aligned with the 15-pixel margin, computed from the new client
            // width.
            btnCancel.Left = this.ClientRectangle.Width - btnCancel.Width - startControlsLeft;

            // IDR part, handle visibility
            lblIDRText.Visible = _maintenanceMode;
            txtboxIDRValue.Visible = _maintenanceMode;

            // Hide edit battery buttons if not in maintenance mode
            btnEditStart.Visible = _maintenanceMode;
            btnEditEnd.Visible = _maintenanceMode;

            // ECT RH is read-only for now to prevent people messing arround
            txtboxETIRHValue.Enabled = _maintenanceMode;
        }

        /// <summary>
        /// Fills captions from the language manager by key, and unit captions from the configured
        /// pressure and temperature units. It must run before SetupGraphics because the label
        /// widths drive the layout.
        /// </summary>
        private void SetStrings()
        {
            // Set language strings
            lblAcquisitionDurationText.Text = clLanguageManager.GetInstance().GetString("JOB_ACQ_DURATION_TEXT");
            lblBatteryStartText.Text = clLanguageManager.GetInstance().GetString("JOB_BATTERY_START_TEXT");
            lblBatteryStopText.Text = clLanguageManager.GetInstance().GetString("JOB_BATTERY_STOP_TEXT");
            lblCommentText.Text = clLanguageManager.GetInstance().GetString("COMMENTS_TEXT");
            lblCustomerText.Text = clLanguageManager.GetInstance().GetString("CUSTOMER_NAME_TEXT");            
            lblDataToCustomerText.Text = clLanguageManager.GetInstance().GetString("JOB_DATA_TO_CUSTOMER_TEXT");
            lblJobEndDateText.Text = clLanguageManager.GetInstance().GetString("JOB_END_DATE_TEXT");
            lblInHoleDurationText.Text = clLanguageManager.GetInstance().GetString("JOB_ETIRH_TEXT");
            lblIDRText.Text = clLanguageManager.GetInstance().GetString("JOB_IDR_TEXT");
            lblMaxPressureText.Text = clLanguageManager.GetInstance().GetString("JOB_MAX_PRESSURE_TEXT");
            // Pressure and temperature boxes show values in these user units;
            // UpdateControlsFromRecord and CreateRecordFromControls convert to and from system
            // units.
            lblPressureUnits.Text = clConfig.GetInstance().GetPressureUnits().Name;
            lblTemperatureUnits.Text = clConfig.GetInstance().GetTemperatureUnits().Name;
            lblTemperatureUnits2.Text = clConfig.GetInstance().GetTemperatureUnits().Name;
            lblMaxRunningSpeedText.Text = clLanguageManager.GetInstance().GetString("JOB_MAX_RUNNING_SPEED_TEXT");            
            lblMaxScanningRateText.Text = clLanguageManager.GetInstance().GetString("JOB_MAX_SCANNING_RATE_TEXT");
            lblMaxTemperatureText.Text = clLanguageManager.GetInstance().GetString("JOB_MAX_TEMPERATURE_TEXT");
            lblMinTemperatureText.Text = clLanguageManager.GetInstance().GetString("JOB_MIN_TEMPERATURE_TEXT");
            lblMinScanningRateText.Text = clLanguageManager.GetInstance().GetString("JOB_MIN_SCANNING_RATE_TEXT");
            lblNbPressureRecordsText.Text = clLanguageManager.GetInstance().GetString("JOB_NB_PRESSURE_RECORDS_TEXT");
            lblNbTemperatureRecordsText.Text = clLanguageManager.GetInstance().GetString("JOB_NB_TEMPERATURE_RECORDS_TEXT");
            lblNumberOfGaugesInHoleExpectedText.Text = clLanguageManager.GetInstance().GetString("JOB_NUMBER_OF_GAUGE_IN_HOLE_EXPECTED_TEXT");
            lblNumberOfGaugesInHoleFoundText.Text = clLanguageManager.GetInstance().GetString("JOB_NUMBER_OF_GAUGE_IN_HOLE_FOUND_TEXT");
            lblJobOIDText.Text = clLanguageManager.GetInstance().GetString("JOB_OID_TEXT");
            lblOperatorNameText.Text = clLanguageManager.GetInstance().GetString("JOB_OPERATOR_NAME_TEXT");
            lblProgrammingTypeText.Text = clLanguageManager.GetInstance().GetString("JOB_PROGRAMMING_TYPE_TEXT");
            lblJobStartDateText.Text = clLanguageManager.GetInstance().GetString("JOB_START_DATE_TEXT");
            lblSuccessfulGaugeText.Text = clLanguageManager.GetInstance().GetString("JOB_SUCCESSFUL_GAUGE_TEXT");
            lblSuccessfullRunText.Text = clLanguageManager.GetInstance().GetString("JOB_SUCCESSFUL_RUN_TEXT");
            lblTestNumberText.Text = clLanguageManager.GetInstance().GetString("JOB_TEST_NUMBER_TEXT");            
            lblJobTypeText.Text = clLanguageManager.GetInstance().GetString("JOB_TYPE_TEXT");
            lblInHoleDurationText.Text = clLanguageManager.GetInstance().GetString("JOB_WELL_DURATION_TEXT");
            lblWellText.Text = clLanguageManager.GetInstance().GetString("JOB_WELL_TEXT");
            lblETIRHText.Text = clLanguageManager.GetInstance().GetString("JOB_ETIRH_TEXT");
            lblFileNameText.Text = clLanguageManager.GetInstance().GetString("JOB_FILENAME_TEXT");
            // ETIRH is shown without unit conversion, and this caption labels the number as days.
            lblETIRHUnits.Text = clLanguageManager.GetInstance().GetString("DAYS_TEXT");
            btnOK.Text = clLanguageManager.GetInstance().GetString("OK_TEXT");
            btnCancel.Text = clLanguageManager.GetInstance().GetString("CANCEL_TEXT");
            btnEditStart.Text = clLanguageManager.GetInstance().GetString("VIEW_TEXT");
            btnEditEnd.Text = clLanguageManager.GetInstance().GetString("VIEW_TEXT");
            // Replaces the designer's placeholder form title.
            this.Text = clLanguageManager.GetInstance().GetString("DLG_EDIT_JOB_TEXT");
        }

        /// <summary>
        /// Copies the record into the controls. Any exception is swallowed, so every control after
        /// the failing step keeps its previous text and the dialog still opens.
        /// </summary>
        private void UpdateControlsFromRecord(clJobRecord pRecord)
        {
            try
            {
                txtboxIDRValue.Text = pRecord.Idr;
                txtboxJobOIDValue.Text = pRecord.Oid;
                // The date and time format joined by one space must match the pattern in
                // CreateRecordFromControls, or an untouched date fails to parse on OK.
                txtboxJobStartDateValue.Text = pRecord.StartDate.ToString(clConfig.GetInstance().DateFormat + " " + clConfig.GetInstance().TimeFormat);
                // DateTime.MaxValue is shown as an empty box, and CreateRecordFromControls leaves
                // StopDate unchanged when the box is empty, so the value survives a save.
                txtboxJobEndDateValue.Text = (pRecord.StopDate == DateTime.MaxValue) ? string.Empty : pRecord.StopDate.ToString(clConfig.GetInstance().DateFormat + " " + clConfig.GetInstance().TimeFormat);
                // FindStringExact returns -1 for a name not in the list, and the selection then
                // falls back to the empty item 0. On save the record's client then becomes empty
                // unless a name is entered.
                int customerIndex = cmbboxCustomerValue.FindStringExact(pRecord.Client); 
                if (customerIndex >= 0)
                    cmbboxCustomerValue.SelectedIndex = customerIndex;
                else
                    cmbboxCustomerValue.SelectedIndex = 0;
                txtboxTestNumberValue.Text = pRecord.TestNumber.ToString();
                int wellIndex = cmbboxWellValue.FindStringExact(pRecord.WellRecord);
                if (wellIndex >= 0)
                    cmbboxWellValue.SelectedIndex = wellIndex;
                else
                    cmbboxWellValue.SelectedIndex = 0;

                int operatorNameIndex = cmbboxOperatorNameValue.FindStringExact(pRecord.OperatorName);
                if (operatorNameIndex >= 0)
                    cmbboxOperatorNameValue.SelectedIndex = operatorNameIndex;
                else
                    cmbboxOperatorNameValue.SelectedIndex = 0;

                txtboxJobTypeValue.Text = pRecord.JobType;
                txtboxNumberOfGaugesInHoleExpectedValue.Text = pRecord.NumberOfGaugesInHoleExpected.ToString();
                txtboxNumberOfGaugesInHoleFoundValue.Text = pRecord.NumberOfGaugesInHoleFound.ToString();
                // The three-state controls take the record values directly; their current values
                // are read back with GetCurrentValue on OK.
                _successfullRunUC.UpdateValue(pRecord.SuccessfulRun);
                _successfullGaugeUC.UpdateValue(pRecord.SuccessfullGauge);
                _dataToCustomerUC.UpdateValue(pRecord.DataToCustomer);

                txtboxProgrammingTypeValue.Text = pRecord.ProgrammingType;
                // Scanning rates are stored as seconds and shown as short time strings;
                // ShortTimeStringToSeconds does the reverse on OK.
                txtboxMinScanningRateValue.Text = clMetroTrackUtils.GetUniqueInstance().SecondsToShortTimeString(pRecord.MinScanningRate, clConfig.GetInstance().TimeFormat);
                txtboxMaxScanningRateValue.Text = clMetroTrackUtils.GetUniqueInstance().SecondsToShortTimeString(pRecord.MaxScanningRate, clConfig.GetInstance().TimeFormat);
                txtboxBatteryStartValue.Text = pRecord.BatteryRecordStart.ToString();
                txtboxBatteryStopValue.Text = pRecord.BatteryRecordStop.ToString();
                // Durations use the full time-string form, with TimeStringToSeconds as the inverse
                // on save.
                txtboxAquisitionDurationValue.Text = clMetroTrackUtils.GetUniqueInstance().SecondsToTimeString(pRecord.AcquisitionTime, clConfig.GetInstance().TimeFormat);
                txtboxInHoleDurationValue.Text = clMetroTrackUtils.GetUniqueInstance().SecondsToTimeString(pRecord.TimeInHole, clConfig.GetInstance().TimeFormat);
                // Converted from system to user units and rounded to NbDigits for display. On save
                // the value is converted back and rounded to an int, so any fraction in system
                // units is lost on a round trip.
                txtboxMaxTemperatureValue.Text = Math.Round(clConfig.GetInstance().GetTemperatureUnits().SystemToUser(pRecord.MaxTemperature), clConfig.GetInstance().NbDigits).ToString();
                txtboxMinTemperatureValue.Text = Math.Round(clConfig.GetInstance().GetTemperatureUnits().SystemToUser(pRecord.MinTemperature), clConfig.GetInstance().NbDigits).ToString();
                txtboxMaxPressureValue.Text = Math.Round(clConfig.GetInstance().GetPressureUnits().SystemToUser(pRecord.MaxPressure), clConfig.GetInstance().NbDigits).ToString();
                txtboxNbPressureRecordsValue.Text = pRecord.NumberOfPresurePoints.ToString();
                txtboxNbTemperatureRecordsValue.Text = pRecord.NumberOfTemperaturePoints.ToString();
                txtboxMaxRunningSpeedValue.Text = pRecord.MaxRunningSpeed.ToString();

                _commentsUC.SetComments(pRecord.Comments);
                // ETIRH is only rounded to NbDigits, and on save it is parsed back as a double
                // without conversion.
                txtboxETIRHValue.Text = Math.Round(pRecord.Etirh, clConfig.GetInstance().NbDigits).ToString();
                // Only the file name is shown; the full path stays in the record and is what the
                // link handler opens.
                lnklblFileName.Text = Path.GetFileName(pRecord.FileName);

                // Custom fields
                for (int i = 0; i < clConfig.GetInstance().CustomFieldsJob.GetNumberOfDefinedFields(); i++)
                {
                    // A configured index at or beyond the record's CustomFields length, or a null
                    // array, leaves that box empty.
                    if ((_record != null) && (_record.CustomFields != null) && (clConfig.GetInstance().CustomFieldsJob.GetDefinedFieldsIndexes()[i] < _record.CustomFields.Length))
                        _customFieldsValues[i].Text = _record.CustomFields[clConfig.GetInstance().CustomFieldsJob.GetDefinedFieldsIndexes()[i]];
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies every control back into _record in place, in the order below. The first parse
        /// failure (int.Parse, double.Parse, DateTime.ParseExact) jumps to the catch, which puts
        /// every field back to its old value, traces the error at error level and returns false.
        /// </summary>
        private bool CreateRecordFromControls()
        {
            // A snapshot taken through Update, so the catch can put every field back after a
            // partial write.
            clJobRecord lOldValues = new clJobRecord();
            lOldValues.Update(_record);
            try
            {
                // Outside maintenance mode the IDR box is hidden and the record's Idr is left as
                // it was.
                if (_maintenanceMode)
                    _record.Idr = txtboxIDRValue.Text;
                _record.Oid = txtboxJobOIDValue.Text;
                // Parsed with the exact display pattern and the language manager's culture. Any
                // mismatch throws, and the catch restores the record.
                _record.StartDate = DateTime.ParseExact(txtboxJobStartDateValue.Text, clConfig.GetInstance().DateFormat + " " + clConfig.GetInstance().TimeFormat, clLanguageManager.GetInstance().GetCurrentCulture());
                // An empty end date leaves StopDate untouched, for example keeping
                // DateTime.MaxValue for a job with no end.
                if (txtboxJobEndDateValue.Text != string.Empty)
                    _record.StopDate = DateTime.ParseExact(txtboxJobEndDateValue.Text, clConfig.GetInstance().DateFormat + " " + clConfig.GetInstance().TimeFormat, clLanguageManager.GetInstance().GetCurrentCulture());
                // ManageCustomerName, ManageWellName and ManageOperatorName call the model's Add
                // methods as a side effect, and the catch does not undo those calls if a later
                // parse fails.
                _record.Client = ManageCustomerName();
                _record.TestNumber = int.Parse(txtboxTestNumberValue.Text);
                _record.WellRecord = ManageWellName();
                _record.OperatorName = ManageOperatorName();
                _record.JobType = txtboxJobTypeValue.Text; 
                _record.NumberOfGaugesInHoleExpected = int.Parse(txtboxNumberOfGaugesInHoleExpectedValue.Text);
                _record.NumberOfGaugesInHoleFound = int.Parse(txtboxNumberOfGaugesInHoleFoundValue.Text);
                _record.SuccessfulRun = _successfullRunUC.GetCurrentValue();
                _record.SuccessfullGauge = _successfullGaugeUC.GetCurrentValue();
                _record.DataToCustomer = _dataToCustomerUC.GetCurrentValue();
                _record.ProgrammingType = txtboxProgrammingTypeValue.Text;
                // These conversions throw on bad input (or not, depending on the helper), and a
                // throw lands in the same catch as the parses.
                _record.MinScanningRate = clMetroTrackUtils.GetUniqueInstance().ShortTimeStringToSeconds(txtboxMinScanningRateValue.Text, clConfig.GetInstance().TimeFormat);
                _record.MaxScanningRate = clMetroTrackUtils.GetUniqueInstance().ShortTimeStringToSeconds(txtboxMaxScanningRateValue.Text, clConfig.GetInstance().TimeFormat);
                _record.AcquisitionTime = clMetroTrackUtils.GetUniqueInstance().TimeStringToSeconds(txtboxAquisitionDurationValue.Text, clConfig.GetInstance().TimeFormat);
                _record.TimeInHole = clMetroTrackUtils.GetUniqueInstance().TimeStringToSeconds(txtboxInHoleDurationValue.Text, clConfig.GetInstance().TimeFormat);
                // Text goes through ConvertDecimalSeparator before double.Parse, then is converted
                // to system units and rounded to the nearest int.
                _record.MaxTemperature = (int)Math.Round(clConfig.GetInstance().GetTemperatureUnits().UserToSystem(double.Parse(clMisc.ConvertDecimalSeparator(txtboxMaxTemperatureValue.Text))));
                _record.MinTemperature = (int)Math.Round(clConfig.GetInstance().GetTemperatureUnits().UserToSystem(double.Parse(clMisc.ConvertDecimalSeparator(txtboxMinTemperatureValue.Text))));
                _record.MaxPressure = (int)Math.Round(clConfig.GetInstance().GetPressureUnits().UserToSystem(double.Parse(clMisc.ConvertDecimalSeparator(txtboxMaxPressureValue.Text))));
                _record.NumberOfPresurePoints = int.Parse(txtboxNbPressureRecordsValue.Text);
                _record.NumberOfTemperaturePoints = int.Parse(txtboxNbTemperatureRecordsValue.Text);
                _record.MaxRunningSpeed = int.Parse(txtboxMaxRunningSpeedValue.Text);
                _record.Comments = _commentsUC.GetComments();
                // ETIRH stays a double in the record and is the last parsed field before the
                // custom fields.
                _record.Etirh = double.Parse(clMisc.ConvertDecimalSeparator(txtboxETIRHValue.Text));

                // Custom fields
                for (int i = 0; i < clConfig.GetInstance().CustomFieldsJob.GetNumberOfDefinedFields(); i++)
                {
                    // Only slots whose mapped index fits inside the record's CustomFields array
                    // are written; other values typed into the dialog are dropped.
                    if ((_record != null) && (_record.CustomFields != null) && (clConfig.GetInstance().CustomFieldsJob.GetDefinedFieldsIndexes()[i] < _record.CustomFields.Length))
                        _record.CustomFields[clConfig.GetInstance().CustomFieldsJob.GetDefinedFieldsIndexes()[i]] = _customFieldsValues[i].Text;
                }            
                return true;
            }         
            catch (Exception ex)
            {
                // The full exception text is traced at error level before the old values are
                // restored, and the dialog stays open.
                clExtendedTrace.GetInstance().TraceMessage(ex.ToString(), EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);
                _record.Update(lOldValues);
                return false;
            }
        }

        /// <summary>
        /// Fills the controls for a new record. Every text that CreateRecordFromControls parses
        /// gets a value that parses, so an untouched new record can be saved.
        /// </summary>
        private void SetDefaultValues()
        {
            // IDR and OID both start as -1 in the boxes; Idr is written back only in maintenance
            // mode.
            txtboxIDRValue.Text = "-1";
            lnklblFileName.Text = "";
            txtboxJobOIDValue.Text = "-1";
            // Start and end both default to now in the display pattern, so saving an untouched new
            // record sets StopDate as well as StartDate.
            txtboxJobStartDateValue.Text = DateTime.Now.ToString(clConfig.GetInstance().DateFormat + " " + clConfig.GetInstance().TimeFormat);
            txtboxJobEndDateValue.Text = DateTime.Now.ToString(clConfig.GetInstance().DateFormat + " " + clConfig.GetInstance().TimeFormat);
            // The empty item at index 0 is chosen so the new record gets an empty client and well
            // unless the user picks or types one.
            if (cmbboxCustomerValue.Items.Count > 0)
                cmbboxCustomerValue.SelectedIndex = 0;
            if (cmbboxWellValue.Items.Count > 0)
                cmbboxWellValue.SelectedIndex = 0;
            txtboxTestNumberValue.Text = "0";
            txtboxJobTypeValue.Text = "Unknown";
            txtboxNumberOfGaugesInHoleExpectedValue.Text = "0";
            txtboxNumberOfGaugesInHoleFoundValue.Text = "0";
            // Each three-state control starts as unknown.
            _successfullRunUC.UpdateValue(THREE_STATE.THREE_STATE_UNKNOWN);
            _successfullGaugeUC.UpdateValue(THREE_STATE.THREE_STATE_UNKNOWN);
            _dataToCustomerUC.UpdateValue(THREE_STATE.THREE_STATE_UNKNOWN);

            txtboxProgrammingTypeValue.Text = "Unknown";
            txtboxMinScanningRateValue.Text = clMetroTrackUtils.GetUniqueInstance().SecondsToShortTimeString(0, clConfig.GetInstance().TimeFormat);
            txtboxMaxScanningRateValue.Text = clMetroTrackUtils.GetUniqueInstance().SecondsToShortTimeString(0, clConfig.GetInstance().TimeFormat);
            // The battery boxes are read-only and are never parsed back; only the battery dialogs
            // change the record's battery values.
            txtboxBatteryStartValue.Text = "Unknown";
            txtboxBatteryStopValue.Text = "Unknown";
            txtboxAquisitionDurationValue.Text = clMetroTrackUtils.GetUniqueInstance().SecondsToTimeString(0, clConfig.GetInstance().TimeFormat);
            txtboxInHoleDurationValue.Text = clMetroTrackUtils.GetUniqueInstance().SecondsToTimeString(0, clConfig.GetInstance().TimeFormat);
            txtboxMaxTemperatureValue.Text = 0.ToString(); 
            txtboxMinTemperatureValue.Text = 0.ToString(); 
            txtboxMaxPressureValue.Text = 0.ToString();
            txtboxNbPressureRecordsValue.Text = 0.ToString();
            txtboxNbTemperatureRecordsValue.Text = 0.ToString();
            txtboxMaxRunningSpeedValue.Text = 0.ToString();

            // A fresh clComment gives the comments control an empty starting value.
            _commentsUC.SetComments(new clComment());
            txtboxETIRHValue.Text = 0.ToString();
        }

        /// <summary>
        /// Lets the user pick one file. The full path goes into the record straight away, even if
        /// the dialog is later cancelled, and the link shows only the file name.
        /// </summary>
        private void BrowseForFile()
        {
            OpenFileDialog opendialog = new OpenFileDialog();
            opendialog.Multiselect = false;
            opendialog.InitialDirectory = lnklblFileName.Text;
            if (opendialog.ShowDialog() == DialogResult.OK)
            {
                _record.FileName = opendialog.FileName;
                lnklblFileName.Text = Path.GetFileName(_record.FileName);
            }
        }

        /// <summary>
        /// A non-empty combo text wins, whether typed or picked from the list, and is passed to
        /// AddOperator before being returned. The selected-item branch is reached only when the
        /// text is empty, and index 0 counts as no choice; with neither, an empty string is
        /// returned.
        /// </summary>
        private string ManageOperatorName()
        {
            string operatorName = string.Empty;

            if (cmbboxOperatorNameValue.Text != string.Empty)
            { // An operator name was typed in, take that one
                _maintenanceModel.AddOperator(cmbboxOperatorNameValue.Text);
                operatorName = cmbboxOperatorNameValue.Text;
            }
            else if ((cmbboxOperatorNameValue.SelectedItem != null) && (cmbboxOperatorNameValue.SelectedIndex > 0))
            {  // An existing item was selected
                operatorName = cmbboxOperatorNameValue.SelectedItem.ToString();
            }            

            return operatorName;
        }

        /// <summary>
        /// Same rule as ManageOperatorName: non-empty combo text becomes a new clCustomerRecord
        /// passed to AddCustomer and is returned as the client name; otherwise an item above index
        /// 0, or else an empty string.
        /// </summary>
        private string ManageCustomerName()
        {
            string customerName = string.Empty;

            if (cmbboxCustomerValue.Text != string.Empty)
            { // An name was typed in, take that one
                clCustomerRecord newCustomer = new clCustomerRecord();
                newCustomer.Name = cmbboxCustomerValue.Text;
                _maintenanceModel.AddCustomer(newCustomer);
                customerName = cmbboxCustomerValue.Text;
            }
            else if ((cmbboxCustomerValue.SelectedItem != null) && (cmbboxCustomerValue.SelectedIndex > 0))
            {  // An existing item was selected
                customerName = cmbboxCustomerValue.SelectedItem.ToString();
            }

            return customerName;
        }

        /// <summary>
        /// Same rule for wells: non-empty text is wrapped in a new clWellRecord and passed to
        /// AddWell; otherwise an item above index 0, or else an empty string.
        /// </summary>
        private string ManageWellName()
        {
            string wellRecordName = string.Empty;

            if (cmbboxWellValue.Text != string.Empty)
            { // An name was typed in, take that one
                clWellRecord newWellRecord = new clWellRecord();
                newWellRecord.Name = cmbboxWellValue.Text;
                _maintenanceModel.AddWell(newWellRecord);
                wellRecordName = cmbboxWellValue.Text;
            }
            else if ((cmbboxWellValue.SelectedItem != null) && (cmbboxWellValue.SelectedIndex > 0))
            {   // An existing item was selected
                wellRecordName = cmbboxWellValue.SelectedItem.ToString();
            }

            return wellRecordName;
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// An existing file is opened with Process.Start, that is, the shell's associated
        /// application; when none opens it (Process.Start throws, as under Mono without
        /// xdg-open), an error box says so. A missing one prompts whether to browse for it.
        /// </summary>
        private void lnklblFileName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The check uses the full path stored in the record, not the shortened name shown in
            // the link.
            if (!File.Exists(_record.FileName))
            {
                clMessageBox messageBox = new clMessageBox(clLanguageManager.GetInstance().GetString("JOB_FILENAME_TEXT"),
                                                           clLanguageManager.GetInstance().GetString("MSG_BROWSE_TEXT"),
                                                           MessageBoxButtons.YesNo);

                // Only a Yes answer opens the browse dialog; any other answer leaves the record's
                // file name unchanged.
                if (messageBox.ShowDialog() == DialogResult.Yes)
                {
                    BrowseForFile();
                } 
            }
            else
            {
                try { System.Diagnostics.Process.Start(_record.FileName); }
                catch (System.ComponentModel.Win32Exception)
                {
                    new clMessageBox(clLanguageManager.GetInstance().GetString("JOB_FILENAME_TEXT"), clLanguageManager.GetInstance().GetString("ERROR_TEXT"), MessageBoxButtons.OK).ShowDialog();
                }
            }
        }

        /// <summary>
        /// Wired in InitializeComponent. btnOK has no DialogResult of its own, so the dialog closes
        /// only through the assignment below.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The dialog closes with OK only when the record was built; otherwise it stays open
            // and the record keeps its old values.
            if (CreateRecordFromControls())
                this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Opens the battery dialog on the start record, placed at the button's position offset by
        /// the form's screen position. On OK the result replaces BatteryRecordStart at once and
        /// refreshes the read-only box.
        /// </summary>
        private void btnEditStart_Click(object sender, EventArgs e)
        {
            dlgEditBattery batteryDlg = new dlgEditBattery(_record.BatteryRecordStart, _maintenanceMode);
            batteryDlg.Location = new Point(btnEditStart.Location.X + this.Location.X, btnEditStart.Location.Y + this.Location.Y);
            if (batteryDlg.ShowDialog() == DialogResult.OK)
            {
                _record.BatteryRecordStart = batteryDlg.Record;
                txtboxBatteryStartValue.Text = _record.BatteryRecordStart.ToString() ;
            }
        }

        /// <summary>
        /// Same as the start button but for BatteryRecordStop; the result is written into the
        /// record immediately, not when OK is pressed.
        /// </summary>
        private void btnEditEnd_Click(object sender, EventArgs e)
        {
            dlgEditBattery batteryDlg = new dlgEditBattery(_record.BatteryRecordStop, _maintenanceMode);
            batteryDlg.Location = new Point(btnEditEnd.Location.X + this.Location.X, btnEditEnd.Location.Y + this.Location.Y);
            if (batteryDlg.ShowDialog() == DialogResult.OK)
            {
                _record.BatteryRecordStop = batteryDlg.Record;
                txtboxBatteryStopValue.Text = _record.BatteryRecordStop.ToString();
            }
        }

        /// <summary>
        /// The "..." button next to the file link; it shares BrowseForFile with the missing-file
        /// prompt in the link handler.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            BrowseForFile();
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Most sizes and positions here are overwritten by SetupGraphics. btnOK_Click sets
        /// DialogResult.OK only when the record was built. CancelButton maps Escape to btnCancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblWellText = new Label();
            this.txtboxTestNumberValue = new TextBox();
            this.lblTestNumberText = new Label();
            this.lblCustomerText = new Label();
            this.txtboxJobEndDateValue = new TextBox();
            this.lblJobEndDateText = new Label();
            this.txtboxJobStartDateValue = new TextBox();
            this.lblJobStartDateText = new Label();
            this.txtboxJobOIDValue = new TextBox();
            this.lblJobOIDText = new Label();
            this.txtboxMaxTemperatureValue = new TextBox();
            this.txtboxInHoleDurationValue = new TextBox();
            this.txtboxAquisitionDurationValue = new TextBox();
            this.lblMaxTemperatureText = new Label();
            this.txtboxBatteryStopValue = new TextBox();
            this.lblInHoleDurationText = new Label();
            this.lblCommentText = new Label();
            this.lblAcquisitionDurationText = new Label();
            this.txtboxBatteryStartValue = new TextBox();
            this.lblBatteryStopText = new Label();
            this.txtboxMaxScanningRateValue = new TextBox();
            this.lblBatteryStartText = new Label();
            this.txtboxMinScanningRateValue = new TextBox();
            this.lblMaxScanningRateText = new Label();
            this.lblMinScanningRateText = new Label();
            this.txtboxProgrammingTypeValue = new TextBox();
            this.lblProgrammingTypeText = new Label();
            this.lblFileNameText = new Label();
            this.lblOperatorNameText = new Label();
            this.lblJobTypeText = new Label();
            this.txtboxJobTypeValue = new TextBox();
            this.lblNumberOfGaugesInHoleExpectedText = new Label();
            this.txtboxNumberOfGaugesInHoleExpectedValue = new TextBox();
            this.lblSuccessfullRunText = new Label();
            this.lblSuccessfulGaugeText = new Label();
            this.lblDataToCustomerText = new Label();
            this.lblTemperatureUnits = new Label();
            this.lblTemperatureUnits2 = new Label();
            this.lblMaxPressureText = new Label();
            this.txtboxMaxPressureValue = new TextBox();
            this.lblPressureUnits = new Label();
            this.lblNbPressureRecordsText = new Label();
            this.txtboxNbPressureRecordsValue = new TextBox();
            this.lblNbTemperatureRecordsText = new Label();
            this.txtboxNbTemperatureRecordsValue = new TextBox();
            this.lblMaxRunningSpeedText = new Label();
            this.txtboxMaxRunningSpeedValue = new TextBox();
            this.lblETIRHText = new Label();
            this.txtboxETIRHValue = new TextBox();
            this.lblMinTemperatureText = new Label();
            this.txtboxMinTemperatureValue = new TextBox();
            this.lblNumberOfGaugesInHoleFoundText = new Label();
            this.txtboxNumberOfGaugesInHoleFoundValue = new TextBox();
            this.btnEditStart = new Button();
            this.btnEditEnd = new Button();
            this.cmbboxCustomerValue = new ComboBox();
            this.cmbboxWellValue = new ComboBox();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.panel1 = new Panel();
            this.lblIDRText = new Label();
            this.txtboxIDRValue = new TextBox();
            this.panel2 = new Panel();
            this.lnklblFileName = new LinkLabel();
            this.btnBrowse = new Button();
            this.toolTip1 = new ToolTip(this.components);
            this.panel3 = new Panel();
            this.lblETIRHUnits = new Label();
            this.cmbboxOperatorNameValue = new ComboBox();
            this.SuspendLayout();
            // 
            // lblWellText
            // 
            this.lblWellText.AutoSize = true;
            this.lblWellText.BackColor = SystemColors.ActiveCaption;
            this.lblWellText.Location = new Point(10, 196);
            this.lblWellText.Name = "lblWellText";
            this.lblWellText.Size = new Size(35, 13);
            this.lblWellText.TabIndex = 21;
            this.lblWellText.Text = "label1";
            this.lblWellText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtboxTestNumberValue
            // 
            this.txtboxTestNumberValue.Location = new Point(223, 63);
            this.txtboxTestNumberValue.Name = "txtboxTestNumberValue";
            this.txtboxTestNumberValue.Size = new Size(170, 20);
            this.txtboxTestNumberValue.TabIndex = 4;
            // 
            // lblTestNumberText
            // 
            this.lblTestNumberText.AutoSize = true;
            this.lblTestNumberText.BackColor = SystemColors.ActiveCaption;
            this.lblTestNumberText.Location = new Point(10, 67);
            this.lblTestNumberText.Name = "lblTestNumberText";
            this.lblTestNumberText.Size = new Size(35, 13);
            this.lblTestNumberText.TabIndex = 23;
            this.lblTestNumberText.Text = "label1";
            this.lblTestNumberText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblCustomerText
            // 
            this.lblCustomerText.AutoSize = true;
            this.lblCustomerText.BackColor = SystemColors.ActiveCaption;
            this.lblCustomerText.Location = new Point(10, 170);
            this.lblCustomerText.Name = "lblCustomerText";
            this.lblCustomerText.Size = new Size(35, 13);
            this.lblCustomerText.TabIndex = 25;
            this.lblCustomerText.Text = "label1";
            this.lblCustomerText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtboxJobEndDateValue
            // 
            this.txtboxJobEndDateValue.Location = new Point(223, 140);
            this.txtboxJobEndDateValue.Name = "txtboxJobEndDateValue";
            this.txtboxJobEndDateValue.Size = new Size(170, 20);
            this.txtboxJobEndDateValue.TabIndex = 7;
            // 
            // lblJobEndDateText
            // 
            this.lblJobEndDateText.AutoSize = true;
            this.lblJobEndDateText.BackColor = SystemColors.ActiveCaption;
            this.lblJobEndDateText.Location = new Point(10, 144);
            this.lblJobEndDateText.Name = "lblJobEndDateText";
            this.lblJobEndDateText.Size = new Size(35, 13);
            this.lblJobEndDateText.TabIndex = 18;
            this.lblJobEndDateText.Text = "label1";
            this.lblJobEndDateText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtboxJobStartDateValue
            // 
            this.txtboxJobStartDateValue.Location = new Point(223, 114);
            this.txtboxJobStartDateValue.Name = "txtboxJobStartDateValue";
            this.txtboxJobStartDateValue.Size = new Size(170, 20);
            this.txtboxJobStartDateValue.TabIndex = 6;
            // 
            // lblJobStartDateText
            // 
            this.lblJobStartDateText.AutoSize = true;
            this.lblJobStartDateText.BackColor = SystemColors.ActiveCaption;
            this.lblJobStartDateText.Location = new Point(10, 118);
            this.lblJobStartDateText.Name = "lblJobStartDateText";
            this.lblJobStartDateText.Size = new Size(35, 13);
            this.lblJobStartDateText.TabIndex = 12;
            this.lblJobStartDateText.Text = "label1";
            this.lblJobStartDateText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtboxJobOIDValue
            // 
            this.txtboxJobOIDValue.Location = new Point(223, 38);
            this.txtboxJobOIDValue.Name = "txtboxJobOIDValue";
            this.txtboxJobOIDValue.Size = new Size(170, 20);
            this.txtboxJobOIDValue.TabIndex = 3;
            // 
            // lblJobOIDText
            // 
            this.lblJobOIDText.AutoSize = true;
            this.lblJobOIDText.BackColor = SystemColors.ActiveCaption;
            this.lblJobOIDText.Location = new Point(10, 42);
            this.lblJobOIDText.Name = "lblJobOIDText";
            this.lblJobOIDText.Size = new Size(35, 13);
            this.lblJobOIDText.TabIndex = 9;
            this.lblJobOIDText.Text = "label1";
            this.lblJobOIDText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtboxMaxTemperatureValue
            // 
            this.txtboxMaxTemperatureValue.Location = new Point(660, 219);
            this.txtboxMaxTemperatureValue.Name = "txtboxMaxTemperatureValue";
            this.txtboxMaxTemperatureValue.Size = new Size(230, 20);
            this.txtboxMaxTemperatureValue.TabIndex = 27;
            // 
            // txtboxInHoleDurationValue
            // 
            this.txtboxInHoleDurationValue.Location = new Point(660, 167);
            this.txtboxInHoleDurationValue.Name = "txtboxInHoleDurationValue";
            this.txtboxInHoleDurationValue.Size = new Size(230, 20);
            this.txtboxInHoleDurationValue.TabIndex = 25;
            // 
            // txtboxAquisitionDurationValue
            // 
            this.txtboxAquisitionDurationValue.Location = new Point(660, 141);
            this.txtboxAquisitionDurationValue.Name = "txtboxAquisitionDurationValue";
            this.txtboxAquisitionDurationValue.Size = new Size(230, 20);
            this.txtboxAquisitionDurationValue.TabIndex = 24;
            // 
            // lblMaxTemperatureText
            // 
            this.lblMaxTemperatureText.AutoSize = true;
            this.lblMaxTemperatureText.BackColor = SystemColors.ActiveCaption;
            this.lblMaxTemperatureText.Location = new Point(467, 223);
            this.lblMaxTemperatureText.Name = "lblMaxTemperatureText";
            this.lblMaxTemperatureText.Size = new Size(35, 13);
            this.lblMaxTemperatureText.TabIndex = 16;
            this.lblMaxTemperatureText.Text = "label1";
            this.lblMaxTemperatureText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtboxBatteryStopValue
            // 
            this.txtboxBatteryStopValue.Location = new Point(660, 115);
            this.txtboxBatteryStopValue.Name = "txtboxBatteryStopValue";
            this.txtboxBatteryStopValue.ReadOnly = true;
            this.txtboxBatteryStopValue.Size = new Size(230, 20);
            this.txtboxBatteryStopValue.TabIndex = 22;
            // 
            // lblInHoleDurationText
            // 
            this.lblInHoleDurationText.AutoSize = true;
            this.lblInHoleDurationText.BackColor = SystemColors.ActiveCaption;
            this.lblInHoleDurationText.Location = new Point(467, 171);
            this.lblInHoleDurationText.Name = "lblInHoleDurationText";
            this.lblInHoleDurationText.Size = new Size(35, 13);
            this.lblInHoleDurationText.TabIndex = 14;
            this.lblInHoleDurationText.Text = "label1";
            this.lblInHoleDurationText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblCommentText
            // 
            this.lblCommentText.AutoSize = true;
            this.lblCommentText.Location = new Point(10, 395);
            this.lblCommentText.Name = "lblCommentText";
            this.lblCommentText.Size = new Size(35, 13);
            this.lblCommentText.TabIndex = 15;
            this.lblCommentText.Text = "label1";
            // 
            // lblAcquisitionDurationText
            // 
            this.lblAcquisitionDurationText.AutoSize = true;
            this.lblAcquisitionDurationText.BackColor = SystemColors.ActiveCaption;
            this.lblAcquisitionDurationText.Location = new Point(467, 145);
            this.lblAcquisitionDurationText.Name = "lblAcquisitionDurationText";
            this.lblAcquisitionDurationText.Size = new Size(35, 13);
            this.lblAcquisitionDurationText.TabIndex = 17;
            this.lblAcquisitionDurationText.Text = "label1";
            this.lblAcquisitionDurationText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtboxBatteryStartValue
            // 
            this.txtboxBatteryStartValue.Location = new Point(660, 89);
            this.txtboxBatteryStartValue.Name = "txtboxBatteryStartValue";
            this.txtboxBatteryStartValue.ReadOnly = true;
            this.txtboxBatteryStartValue.Size = new Size(230, 20);
            this.txtboxBatteryStartValue.TabIndex = 20;
            // 
            // lblBatteryStopText
            // 
            this.lblBatteryStopText.AutoSize = true;
            this.lblBatteryStopText.BackColor = SystemColors.ActiveCaption;
            this.lblBatteryStopText.Location = new Point(467, 119);
            this.lblBatteryStopText.Name = "lblBatteryStopText";
            this.lblBatteryStopText.Size = new Size(35, 13);
            this.lblBatteryStopText.TabIndex = 13;
            this.lblBatteryStopText.Text = "label1";
            this.lblBatteryStopText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtboxMaxScanningRateValue
            // 
            this.txtboxMaxScanningRateValue.Location = new Point(660, 63);
            this.txtboxMaxScanningRateValue.Name = "txtboxMaxScanningRateValue";
            this.txtboxMaxScanningRateValue.Size = new Size(230, 20);
            this.txtboxMaxScanningRateValue.TabIndex = 19;
            // 
            // lblBatteryStartText
            // 
            this.lblBatteryStartText.AutoSize = true;
            this.lblBatteryStartText.BackColor = SystemColors.ActiveCaption;
            this.lblBatteryStartText.Location = new Point(467, 93);
            this.lblBatteryStartText.Name = "lblBatteryStartText";
            this.lblBatteryStartText.Size = new Size(35, 13);
            this.lblBatteryStartText.TabIndex = 10;
            this.lblBatteryStartText.Text = "label1";
            this.lblBatteryStartText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtboxMinScanningRateValue
            // 
            this.txtboxMinScanningRateValue.Location = new Point(660, 37);
            this.txtboxMinScanningRateValue.Name = "txtboxMinScanningRateValue";
            this.txtboxMinScanningRateValue.Size = new Size(230, 20);
            this.txtboxMinScanningRateValue.TabIndex = 18;
            // 
            // lblMaxScanningRateText
            // 
            this.lblMaxScanningRateText.AutoSize = true;
            this.lblMaxScanningRateText.BackColor = SystemColors.ActiveCaption;
            this.lblMaxScanningRateText.Location = new Point(467, 67);
            this.lblMaxScanningRateText.Name = "lblMaxScanningRateText";
            this.lblMaxScanningRateText.Size = new Size(35, 13);
            this.lblMaxScanningRateText.TabIndex = 11;
            this.lblMaxScanningRateText.Text = "label1";
            this.lblMaxScanningRateText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblMinScanningRateText
            // 
            this.lblMinScanningRateText.AutoSize = true;
            this.lblMinScanningRateText.BackColor = SystemColors.ActiveCaption;
            this.lblMinScanningRateText.Location = new Point(467, 41);
            this.lblMinScanningRateText.Name = "lblMinScanningRateText";
            this.lblMinScanningRateText.Size = new Size(35, 13);
            this.lblMinScanningRateText.TabIndex = 24;
            this.lblMinScanningRateText.Text = "label1";
            this.lblMinScanningRateText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtboxProgrammingTypeValue
            // 
            this.txtboxProgrammingTypeValue.Location = new Point(660, 11);
            this.txtboxProgrammingTypeValue.Name = "txtboxProgrammingTypeValue";
            this.txtboxProgrammingTypeValue.Size = new Size(230, 20);
            this.txtboxProgrammingTypeValue.TabIndex = 17;
            // 
            // lblProgrammingTypeText
            // 
            this.lblProgrammingTypeText.AutoSize = true;
            this.lblProgrammingTypeText.BackColor = SystemColors.ActiveCaption;
            this.lblProgrammingTypeText.Location = new Point(467, 15);
            this.lblProgrammingTypeText.Name = "lblProgrammingTypeText";
            this.lblProgrammingTypeText.Size = new Size(35, 13);
            this.lblProgrammingTypeText.TabIndex = 22;
            this.lblProgrammingTypeText.Text = "label1";
            this.lblProgrammingTypeText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblFileNameText
            // 
            this.lblFileNameText.AutoSize = true;
            this.lblFileNameText.BackColor = SystemColors.ActiveCaption;
            this.lblFileNameText.Location = new Point(10, 16);
            this.lblFileNameText.Name = "lblFileNameText";
            this.lblFileNameText.Size = new Size(35, 13);
            this.lblFileNameText.TabIndex = 20;
            this.lblFileNameText.Text = "label1";
            this.lblFileNameText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblOperatorNameText
            // 
            this.lblOperatorNameText.AutoSize = true;
            this.lblOperatorNameText.BackColor = SystemColors.ActiveCaption;
            this.lblOperatorNameText.Location = new Point(10, 222);
            this.lblOperatorNameText.Name = "lblOperatorNameText";
            this.lblOperatorNameText.Size = new Size(35, 13);
            this.lblOperatorNameText.TabIndex = 21;
            this.lblOperatorNameText.Text = "label1";
            this.lblOperatorNameText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblJobTypeText
            // 
            this.lblJobTypeText.AutoSize = true;
            this.lblJobTypeText.BackColor = SystemColors.ActiveCaption;
            this.lblJobTypeText.Location = new Point(10, 93);
            this.lblJobTypeText.Name = "lblJobTypeText";
            this.lblJobTypeText.Size = new Size(35, 13);
            this.lblJobTypeText.TabIndex = 21;
            this.lblJobTypeText.Text = "label1";
            this.lblJobTypeText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtboxJobTypeValue
            // 
            this.txtboxJobTypeValue.Location = new Point(223, 89);
            this.txtboxJobTypeValue.Name = "txtboxJobTypeValue";
            this.txtboxJobTypeValue.Size = new Size(170, 20);
            this.txtboxJobTypeValue.TabIndex = 5;
            // 
            // lblNumberOfGaugesInHoleExpectedText
            // 
            this.lblNumberOfGaugesInHoleExpectedText.AutoSize = true;
            this.lblNumberOfGaugesInHoleExpectedText.BackColor = SystemColors.ActiveCaption;
            this.lblNumberOfGaugesInHoleExpectedText.Location = new Point(10, 250);
            this.lblNumberOfGaugesInHoleExpectedText.Name = "lblNumberOfGaugesInHoleExpectedText";
            this.lblNumberOfGaugesInHoleExpectedText.Size = new Size(35, 13);
            this.lblNumberOfGaugesInHoleExpectedText.TabIndex = 21;
            this.lblNumberOfGaugesInHoleExpectedText.Text = "label1";
            this.lblNumberOfGaugesInHoleExpectedText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtboxNumberOfGaugesInHoleExpectedValue
            // 
            this.txtboxNumberOfGaugesInHoleExpectedValue.Location = new Point(223, 246);
            this.txtboxNumberOfGaugesInHoleExpectedValue.Name = "txtboxNumberOfGaugesInHoleExpectedValue";
            this.txtboxNumberOfGaugesInHoleExpectedValue.Size = new Size(170, 20);
            this.txtboxNumberOfGaugesInHoleExpectedValue.TabIndex = 11;
            // 
            // lblSuccessfullRunText
            // 
            this.lblSuccessfullRunText.AutoSize = true;
            this.lblSuccessfullRunText.BackColor = SystemColors.ActiveCaption;
            this.lblSuccessfullRunText.Location = new Point(10, 301);
            this.lblSuccessfullRunText.Name = "lblSuccessfullRunText";
            this.lblSuccessfullRunText.Size = new Size(35, 13);
            this.lblSuccessfullRunText.TabIndex = 21;
            this.lblSuccessfullRunText.Text = "label1";
            this.lblSuccessfullRunText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblSuccessfulGaugeText
            // 
            this.lblSuccessfulGaugeText.AutoSize = true;
            this.lblSuccessfulGaugeText.BackColor = SystemColors.ActiveCaption;
            this.lblSuccessfulGaugeText.Location = new Point(10, 327);
            this.lblSuccessfulGaugeText.Name = "lblSuccessfulGaugeText";
            this.lblSuccessfulGaugeText.Size = new Size(35, 13);
            this.lblSuccessfulGaugeText.TabIndex = 21;
            this.lblSuccessfulGaugeText.Text = "label1";
            this.lblSuccessfulGaugeText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDataToCustomerText
            // 
            this.lblDataToCustomerText.AutoSize = true;
            this.lblDataToCustomerText.BackColor = SystemColors.ActiveCaption;
            this.lblDataToCustomerText.Location = new Point(10, 353);
            this.lblDataToCustomerText.Name = "lblDataToCustomerText";
            this.lblDataToCustomerText.Size = new Size(35, 13);
            this.lblDataToCustomerText.TabIndex = 21;
            this.lblDataToCustomerText.Text = "label1";
            this.lblDataToCustomerText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblTemperatureUnits
            // 
            this.lblTemperatureUnits.BackColor = SystemColors.ActiveCaption;
            this.lblTemperatureUnits.Location = new Point(927, 192);
            this.lblTemperatureUnits.Name = "lblTemperatureUnits";
            this.lblTemperatureUnits.Size = new Size(60, 23);
            this.lblTemperatureUnits.TabIndex = 16;
            this.lblTemperatureUnits.Text = "label1";
            this.lblTemperatureUnits.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblTemperatureUnits2
            // 
            this.lblTemperatureUnits2.BackColor = SystemColors.ActiveCaption;
            this.lblTemperatureUnits2.Location = new Point(927, 218);
            this.lblTemperatureUnits2.Name = "lblTemperatureUnits2";
            this.lblTemperatureUnits2.Size = new Size(60, 23);
            this.lblTemperatureUnits2.TabIndex = 16;
            this.lblTemperatureUnits2.Text = "label1";
            this.lblTemperatureUnits2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblMaxPressureText
            // 
            this.lblMaxPressureText.AutoSize = true;
            this.lblMaxPressureText.BackColor = SystemColors.ActiveCaption;
            this.lblMaxPressureText.Location = new Point(467, 249);
            this.lblMaxPressureText.Name = "lblMaxPressureText";
            this.lblMaxPressureText.Size = new Size(35, 13);
            this.lblMaxPressureText.TabIndex = 16;
            this.lblMaxPressureText.Text = "label1";
            this.lblMaxPressureText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtboxMaxPressureValue
            // 
            this.txtboxMaxPressureValue.Location = new Point(660, 245);
            this.txtboxMaxPressureValue.Name = "txtboxMaxPressureValue";
            this.txtboxMaxPressureValue.Size = new Size(230, 20);
            this.txtboxMaxPressureValue.TabIndex = 28;
            // 
            // lblPressureUnits
            // 
            this.lblPressureUnits.BackColor = SystemColors.ActiveCaption;
            this.lblPressureUnits.Location = new Point(927, 244);
            this.lblPressureUnits.Name = "lblPressureUnits";
            this.lblPressureUnits.Size = new Size(60, 23);
            this.lblPressureUnits.TabIndex = 16;
            this.lblPressureUnits.Text = "label1";
            this.lblPressureUnits.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblNbPressureRecordsText
            // 
            this.lblNbPressureRecordsText.AutoSize = true;
            this.lblNbPressureRecordsText.BackColor = SystemColors.ActiveCaption;
            this.lblNbPressureRecordsText.Location = new Point(467, 275);
            this.lblNbPressureRecordsText.Name = "lblNbPressureRecordsText";
            this.lblNbPressureRecordsText.Size = new Size(35, 13);
            this.lblNbPressureRecordsText.TabIndex = 16;
            this.lblNbPressureRecordsText.Text = "label1";
            this.lblNbPressureRecordsText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtboxNbPressureRecordsValue
            // 
            this.txtboxNbPressureRecordsValue.Location = new Point(660, 271);
            this.txtboxNbPressureRecordsValue.Name = "txtboxNbPressureRecordsValue";
            this.txtboxNbPressureRecordsValue.Size = new Size(230, 20);
            this.txtboxNbPressureRecordsValue.TabIndex = 29;
            // 
            // lblNbTemperatureRecordsText
            // 
            this.lblNbTemperatureRecordsText.AutoSize = true;
            this.lblNbTemperatureRecordsText.BackColor = SystemColors.ActiveCaption;
            this.lblNbTemperatureRecordsText.Location = new Point(467, 301);
            this.lblNbTemperatureRecordsText.Name = "lblNbTemperatureRecordsText";
            this.lblNbTemperatureRecordsText.Size = new Size(35, 13);
            this.lblNbTemperatureRecordsText.TabIndex = 16;
            this.lblNbTemperatureRecordsText.Text = "label1";
            this.lblNbTemperatureRecordsText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtboxNbTemperatureRecordsValue
            // 
            this.txtboxNbTemperatureRecordsValue.Location = new Point(660, 297);
            this.txtboxNbTemperatureRecordsValue.Name = "txtboxNbTemperatureRecordsValue";
            this.txtboxNbTemperatureRecordsValue.Size = new Size(230, 20);
            this.txtboxNbTemperatureRecordsValue.TabIndex = 30;
            // 
            // lblMaxRunningSpeedText
            // 
            this.lblMaxRunningSpeedText.AutoSize = true;
            this.lblMaxRunningSpeedText.BackColor = SystemColors.ActiveCaption;
            this.lblMaxRunningSpeedText.Location = new Point(467, 327);
            this.lblMaxRunningSpeedText.Name = "lblMaxRunningSpeedText";
            this.lblMaxRunningSpeedText.Size = new Size(35, 13);
            this.lblMaxRunningSpeedText.TabIndex = 16;
            this.lblMaxRunningSpeedText.Text = "label1";
            this.lblMaxRunningSpeedText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtboxMaxRunningSpeedValue
            // 
            this.txtboxMaxRunningSpeedValue.Location = new Point(660, 323);
            this.txtboxMaxRunningSpeedValue.Name = "txtboxMaxRunningSpeedValue";
            this.txtboxMaxRunningSpeedValue.Size = new Size(230, 20);
            this.txtboxMaxRunningSpeedValue.TabIndex = 31;
            // 
            // lblETIRHText
            // 
            this.lblETIRHText.AutoSize = true;
            this.lblETIRHText.BackColor = SystemColors.ActiveCaption;
            this.lblETIRHText.Location = new Point(467, 353);
            this.lblETIRHText.Name = "lblETIRHText";
            this.lblETIRHText.Size = new Size(35, 13);
            this.lblETIRHText.TabIndex = 16;
            this.lblETIRHText.Text = "label1";
            this.lblETIRHText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtboxETIRHValue
            // 
            this.txtboxETIRHValue.Location = new Point(660, 349);
            this.txtboxETIRHValue.Name = "txtboxETIRHValue";
            this.txtboxETIRHValue.Size = new Size(230, 20);
            this.txtboxETIRHValue.TabIndex = 32;
            // 
            // lblMinTemperatureText
            // 
            this.lblMinTemperatureText.AutoSize = true;
            this.lblMinTemperatureText.BackColor = SystemColors.ActiveCaption;
            this.lblMinTemperatureText.Location = new Point(467, 197);
            this.lblMinTemperatureText.Name = "lblMinTemperatureText";
            this.lblMinTemperatureText.Size = new Size(35, 13);
            this.lblMinTemperatureText.TabIndex = 14;
            this.lblMinTemperatureText.Text = "label1";
            this.lblMinTemperatureText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtboxMinTemperatureValue
            // 
            this.txtboxMinTemperatureValue.Location = new Point(660, 193);
            this.txtboxMinTemperatureValue.Name = "txtboxMinTemperatureValue";
            this.txtboxMinTemperatureValue.Size = new Size(230, 20);
            this.txtboxMinTemperatureValue.TabIndex = 26;
            // 
            // lblNumberOfGaugesInHoleFoundText
            // 
            this.lblNumberOfGaugesInHoleFoundText.AutoSize = true;
            this.lblNumberOfGaugesInHoleFoundText.BackColor = SystemColors.ActiveCaption;
            this.lblNumberOfGaugesInHoleFoundText.Location = new Point(10, 276);
            this.lblNumberOfGaugesInHoleFoundText.Name = "lblNumberOfGaugesInHoleFoundText";
            this.lblNumberOfGaugesInHoleFoundText.Size = new Size(35, 13);
            this.lblNumberOfGaugesInHoleFoundText.TabIndex = 21;
            this.lblNumberOfGaugesInHoleFoundText.Text = "label1";
            this.lblNumberOfGaugesInHoleFoundText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtboxNumberOfGaugesInHoleFoundValue
            // 
            this.txtboxNumberOfGaugesInHoleFoundValue.Location = new Point(223, 272);
            this.txtboxNumberOfGaugesInHoleFoundValue.Name = "txtboxNumberOfGaugesInHoleFoundValue";
            this.txtboxNumberOfGaugesInHoleFoundValue.Size = new Size(170, 20);
            this.txtboxNumberOfGaugesInHoleFoundValue.TabIndex = 12;
            // 
            // btnEditStart
            // 
            this.btnEditStart.Location = new Point(925, 88);
            this.btnEditStart.Name = "btnEditStart";
            this.btnEditStart.Size = new Size(100, 23);
            this.btnEditStart.TabIndex = 21;
            this.btnEditStart.Text = "button1";
            this.btnEditStart.UseVisualStyleBackColor = true;
            this.btnEditStart.Click += new EventHandler(this.btnEditStart_Click);
            // 
            // btnEditEnd
            // 
            this.btnEditEnd.Location = new Point(925, 114);
            this.btnEditEnd.Name = "btnEditEnd";
            this.btnEditEnd.Size = new Size(100, 23);
            this.btnEditEnd.TabIndex = 23;
            this.btnEditEnd.Text = "button1";
            this.btnEditEnd.UseVisualStyleBackColor = true;
            this.btnEditEnd.Click += new EventHandler(this.btnEditEnd_Click);
            // 
            // cmbboxCustomerValue
            // 
            this.cmbboxCustomerValue.FormattingEnabled = true;
            this.cmbboxCustomerValue.Location = new Point(223, 166);
            this.cmbboxCustomerValue.Name = "cmbboxCustomerValue";
            this.cmbboxCustomerValue.Size = new Size(170, 21);
            this.cmbboxCustomerValue.TabIndex = 8;
            // 
            // cmbboxWellValue
            // 
            this.cmbboxWellValue.FormattingEnabled = true;
            this.cmbboxWellValue.Location = new Point(223, 192);
            this.cmbboxWellValue.Name = "cmbboxWellValue";
            this.cmbboxWellValue.Size = new Size(170, 21);
            this.cmbboxWellValue.TabIndex = 9;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Image = global::MetroTrack.Properties.Resources.ICON_CANCEL;
            this.btnCancel.Location = new Point(1064, 537);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(118, 45);
            this.btnCancel.TabIndex = 34;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Image = global::MetroTrack.Properties.Resources.ICON_OK;
            this.btnOK.Location = new Point(10, 538);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(118, 45);
            this.btnOK.TabIndex = 33;
            this.btnOK.Text = "OK";
            this.btnOK.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Black;
            this.panel1.Location = new Point(458, 10);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(2, 362);
            this.panel1.TabIndex = 34;
            // 
            // lblIDRText
            // 
            this.lblIDRText.BackColor = SystemColors.ActiveCaption;
            this.lblIDRText.Location = new Point(223, 549);
            this.lblIDRText.Name = "lblIDRText";
            this.lblIDRText.Size = new Size(119, 23);
            this.lblIDRText.TabIndex = 20;
            this.lblIDRText.Text = "label1";
            this.lblIDRText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtboxIDRValue
            // 
            this.txtboxIDRValue.Location = new Point(354, 550);
            this.txtboxIDRValue.Name = "txtboxIDRValue";
            this.txtboxIDRValue.Size = new Size(193, 20);
            this.txtboxIDRValue.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.Black;
            this.panel2.Location = new Point(10, 384);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(869, 2);
            this.panel2.TabIndex = 35;
            // 
            // lnklblFileName
            // 
            this.lnklblFileName.Location = new Point(223, 11);
            this.lnklblFileName.Name = "lnklblFileName";
            this.lnklblFileName.Size = new Size(170, 20);
            this.lnklblFileName.TabIndex = 1;
            this.lnklblFileName.TabStop = true;
            this.lnklblFileName.Text = "linkLabel1";
            this.lnklblFileName.TextAlign = ContentAlignment.MiddleLeft;
            this.lnklblFileName.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnklblFileName_LinkClicked);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new Point(399, 11);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(50, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.Black;
            this.panel3.Location = new Point(1006, 10);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(2, 362);
            this.panel3.TabIndex = 35;
            // 
            // lblETIRHUnits
            // 
            this.lblETIRHUnits.AutoSize = true;
            this.lblETIRHUnits.BackColor = SystemColors.ActiveCaption;
            this.lblETIRHUnits.Location = new Point(927, 349);
            this.lblETIRHUnits.Name = "lblETIRHUnits";
            this.lblETIRHUnits.Size = new Size(35, 13);
            this.lblETIRHUnits.TabIndex = 44;
            this.lblETIRHUnits.Text = "label1";
            this.lblETIRHUnits.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cmbboxOperatorNameValue
            // 
            this.cmbboxOperatorNameValue.FormattingEnabled = true;
            this.cmbboxOperatorNameValue.Location = new Point(223, 219);
            this.cmbboxOperatorNameValue.Name = "cmbboxOperatorNameValue";
            this.cmbboxOperatorNameValue.Size = new Size(170, 21);
            this.cmbboxOperatorNameValue.TabIndex = 10;
            // 
            // dlgEditJobRecordElement
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(1191, 589);
            this.Controls.Add(this.cmbboxOperatorNameValue);
            this.Controls.Add(this.lblETIRHUnits);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.lnklblFileName);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.cmbboxWellValue);
            this.Controls.Add(this.cmbboxCustomerValue);
            this.Controls.Add(this.btnEditEnd);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnEditStart);
            this.Controls.Add(this.lblDataToCustomerText);
            this.Controls.Add(this.lblSuccessfulGaugeText);
            this.Controls.Add(this.lblSuccessfullRunText);
            this.Controls.Add(this.txtboxNumberOfGaugesInHoleFoundValue);
            this.Controls.Add(this.lblNumberOfGaugesInHoleFoundText);
            this.Controls.Add(this.txtboxNumberOfGaugesInHoleExpectedValue);
            this.Controls.Add(this.lblNumberOfGaugesInHoleExpectedText);
            this.Controls.Add(this.txtboxJobTypeValue);
            this.Controls.Add(this.lblJobTypeText);
            this.Controls.Add(this.lblOperatorNameText);
            this.Controls.Add(this.lblWellText);
            this.Controls.Add(this.txtboxTestNumberValue);
            this.Controls.Add(this.lblTestNumberText);
            this.Controls.Add(this.lblCustomerText);
            this.Controls.Add(this.txtboxJobEndDateValue);
            this.Controls.Add(this.lblJobEndDateText);
            this.Controls.Add(this.txtboxJobStartDateValue);
            this.Controls.Add(this.lblJobStartDateText);
            this.Controls.Add(this.txtboxJobOIDValue);
            this.Controls.Add(this.lblJobOIDText);
            this.Controls.Add(this.txtboxETIRHValue);
            this.Controls.Add(this.txtboxMaxRunningSpeedValue);
            this.Controls.Add(this.txtboxNbTemperatureRecordsValue);
            this.Controls.Add(this.txtboxNbPressureRecordsValue);
            this.Controls.Add(this.txtboxMaxPressureValue);
            this.Controls.Add(this.txtboxMaxTemperatureValue);
            this.Controls.Add(this.lblETIRHText);
            this.Controls.Add(this.txtboxMinTemperatureValue);
            this.Controls.Add(this.txtboxInHoleDurationValue);
            this.Controls.Add(this.lblMaxRunningSpeedText);
            this.Controls.Add(this.txtboxAquisitionDurationValue);
            this.Controls.Add(this.lblNbTemperatureRecordsText);
            this.Controls.Add(this.lblPressureUnits);
            this.Controls.Add(this.lblNbPressureRecordsText);
            this.Controls.Add(this.lblTemperatureUnits2);
            this.Controls.Add(this.lblMaxPressureText);
            this.Controls.Add(this.lblTemperatureUnits);
            this.Controls.Add(this.lblMaxTemperatureText);
            this.Controls.Add(this.lblMinTemperatureText);
            this.Controls.Add(this.txtboxBatteryStopValue);
            this.Controls.Add(this.lblInHoleDurationText);
            this.Controls.Add(this.lblCommentText);
            this.Controls.Add(this.lblAcquisitionDurationText);
            this.Controls.Add(this.txtboxBatteryStartValue);
            this.Controls.Add(this.lblBatteryStopText);
            this.Controls.Add(this.txtboxMaxScanningRateValue);
            this.Controls.Add(this.lblBatteryStartText);
            this.Controls.Add(this.txtboxMinScanningRateValue);
            this.Controls.Add(this.lblMaxScanningRateText);
            this.Controls.Add(this.lblMinScanningRateText);
            this.Controls.Add(this.txtboxProgrammingTypeValue);
            this.Controls.Add(this.lblProgrammingTypeText);
            this.Controls.Add(this.txtboxIDRValue);
            this.Controls.Add(this.lblIDRText);
            this.Controls.Add(this.lblFileNameText);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "dlgEditJobRecordElement";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "dlgAddJobRecordElement";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

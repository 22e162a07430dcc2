/*
 * A Windows Forms panel that lets the user find gauge records and shows the first record found.
 * The user can search by free text, by a serial number from a list, by a recent selection from the
 * history list, or through the embedded filtering control. Every search only asks the model to
 * search. The labels change only when RefreshGaugeProperties is called with records, and it may be
 * called from another thread because it marshals onto the UI thread with Invoke. Layout is done in
 * code: RefreshDisplay places the two outer group boxes, then RefreshLabelPositions spreads three
 * label columns and the comments panel inside the property box.
 */
using MetroTrack.Config;
using MetroTrack.Data;
using MetroTrack.Interfaces;
using TordaVik.Managers;
using TordaVik.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MetroTrack.Utils;

namespace MetroTrack
{
    public class ucGaugeSettings : UserControl, IConfigObserver, IFilteringObserver
    {
        /// <summary>
        /// Model that supplies serial numbers, runs the text, serial-number and filter searches,
        /// and returns the current selection.
        /// </summary>
        private IModel _model = null;
        /// <summary>
        /// Receives the edit, delete and send requests and reports success as a bool.
        /// </summary>
        private IControler _controler = null;
        /// <summary>
        /// Both handler delegates are built in the constructor before InitializeComponent and
        /// attached to the combo boxes in SetupGraphics.
        /// </summary>
        EventHandler _gaugeHistorySelectedIndexChanged = null;
        EventHandler _gaugeSNSelectedIndexChanged = null;

        /// <summary>
        /// Comments panel created in the constructor and added to the property group box;
        /// RefreshLabelPositions sizes it to fill the space below panel3.
        /// </summary>
        TordaVik.UC.ucDtComments _commentsUC = null;
        /// <summary>
        /// Filtering control placed in the selection group box; this control registers as its
        /// observer and is removed again in CleanUp.
        /// </summary>
        View.ucFiltering _ucFiltering = null;

        private ComboBox cmbBoxGaugeList;
        private Label lblGaugeListText;
        private ComboBox cmbboxGaugeHistory;
        private Label lblGaugeHistoryText;
        private Button btnEditGauge;
        private Button btnDeleteGauge;
        private TordaVik.UC.ExtendedGroupBox grpboxGaugeSelection;
        private TordaVik.UC.ExtendedGroupBox grpboxGaugeProperty;
        private TordaVik.UC.ExtendedGroupBox grpBoxHistory;
        private Label lblLastCalibrationText;
        private Label lblLastCalibrationValue;
        private TordaVik.UC.ExtendedGroupBox grpBoxETISH;
        private Label lblETISHValue;
        private Label lblETISHText;
        private TordaVik.UC.ExtendedGroupBox grpBoxMechanics;
        private Label lblODValue;
        private Label lblODText;
        private TordaVik.UC.ExtendedGroupBox grpBoxComments;
        private TordaVik.UC.ExtendedGroupBox grpBoxTemperature;
        private Label lblTemperatureRangeText;
        private Label lblTemperatureRangeValue;
        private TordaVik.UC.ExtendedGroupBox grpBoxMemory;
        private Label lblRedundancyValue;
        private Label lblRedundancyText;
        private TordaVik.UC.ExtendedGroupBox grpBoxPressure;
        private Label lblPressureRangeText;
        private Label lblPressureRangeValue;
        private Label lblFind;
        private Button btnSendGauge;
        private TordaVik.UC.ExtendedGroupBox grpboxGaugeStatus;
        private Label lblStatusValue;
        private TordaVik.UC.ExtendedGroupBox grpboxSensor;
        private Label lblSensorTypeValue;
        private Label lblSensorTypeText;
        private TextBox txtboxTextualSearch;
        private Button btnAdvancedSearch;
        private Button btnSearch;
        private Panel panel2;
        private Panel panel1;
        private Panel panel3;
        private Label lblStatusText;
        private Label lblLengthText;
        private Label lblLengthValue;
        private Label lblWeightText;
        private Label lblWeightValue;
        private Label lblMemorySizeText;
        private Label lblMemorySizeValue;
        private Label lblToolTypeNameText;
        private Label lblToolTypeNameValue;
        private Label lblTimeToMaintenanceText;
        private Label lblTimeToMaintenanceValue;
        private System.ComponentModel.IContainer components = null;

        internal ucGaugeSettings(IModel pModel, IControler pControler)
        {
            _model = pModel;
            _controler = pControler;
            _gaugeHistorySelectedIndexChanged+= CmbboxSelectedIndexChanged_History_Callback;
            _gaugeSNSelectedIndexChanged+= CmbboxSelectedIndexChanged_GaugeList_Callback;
            // InitializeComponent creates the group boxes, so it has to run before the comments
            // and filtering controls are added to them.
            InitializeComponent();

            _commentsUC = new TordaVik.UC.ucDtComments(clConfig.GetInstance().DateFormat, false);
            grpboxGaugeProperty.Controls.Add(_commentsUC);

            _ucFiltering = new View.ucFiltering(_model);
            grpboxGaugeSelection.Controls.Add(_ucFiltering);
            SetupGraphics();
            SetStrings();
            // Clearing the values replaces the designer placeholder texts; because the labels are
            // AutoSize, RefreshLabelPositions then measures widths from the real, empty texts.
            UpdateValues(null);
            RefreshLabelPositions();
            // The observer is registered after every other setup step.
            _ucFiltering.AddObserver(this);
        }

        private void SetupGraphics()
        {
            // The model returns an ArrayList; passing false is the same call RefreshGaugeSN makes
            // when the database changes.
            cmbBoxGaugeList.Items.AddRange(_model.GetAvailableSerialNumbers(false).ToArray());
            cmbBoxGaugeList.SelectedIndexChanged += _gaugeSNSelectedIndexChanged;
            cmbboxGaugeHistory.SelectedIndexChanged += _gaugeHistorySelectedIndexChanged;
            RefreshGaugeHistory();
            // Colors and font are applied to the whole control tree first, and the lines after it
            // override specific boxes, panels and buttons, so this order has to stay.
            clGraphicalSettings.GetInstance().ApplyColors(this.Controls, clAppearance.BackColorLevel1, clAppearance.BackColorLevel2, clAppearance.BackColorLevel3, clAppearance.TitleColor);
            clGraphicalSettings.GetInstance().ApplyFont(this.Controls, clGraphicalSettings.GetInstance().FontTextSmall);
            this.BackColor = clAppearance.BackColorLevel1;
            grpboxGaugeProperty.SetupGraphics(clAppearance.BorderColor, clAppearance.BORDER_SMALL, clAppearance.FontTitle, clAppearance.TitleColor, clAppearance.BackColorLevel2, clAppearance.BackColorLevel1, false);
            grpboxGaugeSelection.SetupGraphics(clAppearance.BorderColor, clAppearance.BORDER_SMALL, clAppearance.FontTitle, clAppearance.TitleColor, clAppearance.BackColorLevel2, clAppearance.BackColorLevel1, false);
            panel1.BackColor = clAppearance.PANEL_SEPARATOR_COLOR;
            panel2.BackColor = clAppearance.PANEL_SEPARATOR_COLOR;
            panel3.BackColor = clAppearance.PANEL_SEPARATOR_COLOR;
            btnSearch.BackColor = clAppearance.BUTTON_COLOR;
            btnAdvancedSearch.BackColor = clAppearance.BUTTON_COLOR;
            _commentsUC.SetupGraphics(clAppearance.BackColorLevel1, clAppearance.BackColorLevel2, clAppearance.TitleColor, clGraphicalSettings.GetInstance().FontTextSmall);
            _ucFiltering.SetupGraphics(clAppearance.BackColorLevel2, clGraphicalSettings.GetInstance().FontTextSmall, clAppearance.TitleColor);
            // Length and weight are hidden, but UpdateValues still fills them and lblLengthValue
            // still counts in the third column's width below.
            lblLengthText.Visible = false;
            lblLengthValue.Visible = false;
            lblWeightValue.Visible = false;
            lblWeightText.Visible = false;
        }
        /// <summary>
        /// Label widths depend on their text, so this runs after strings or values change and on
        /// every resize, after RefreshDisplay has set the property box width.
        /// </summary>
        private void RefreshLabelPositions()
        {
            //Refresh label text positions because the size of labels may change
            int widthMax = 0;
            // For each of the three columns, the text width is the widest caption and the value
            // width is the widest value; widthTotal sums all six.
            int widthCurrent = 0;
            int widthTotal = 0;
            //Find the text with max widthCurrent to have the maximum width of the first column
            widthMax = Math.Max(lblToolTypeNameText.Width, lblStatusText.Width); 
            widthMax = Math.Max(widthMax, lblETISHText.Width);
            widthMax = Math.Max(widthMax, lblTimeToMaintenanceText.Width);
            widthCurrent = Math.Max(lblToolTypeNameValue.Width, lblStatusValue.Width);
            widthCurrent = Math.Max(widthCurrent, lblETISHValue.Width);
            widthCurrent = Math.Max(widthCurrent, lblTimeToMaintenanceValue.Width);
            widthTotal = widthMax + widthCurrent;

            widthMax = Math.Max(lblSensorTypeText.Width, lblPressureRangeText.Width);
            widthMax = Math.Max(widthMax, lblTemperatureRangeText.Width);
            widthMax = Math.Max(widthMax, lblLastCalibrationText.Width);
            widthCurrent = Math.Max(lblSensorTypeValue.Width, lblPressureRangeValue.Width);
            widthCurrent = Math.Max(widthCurrent, lblTemperatureRangeValue.Width);
            widthCurrent = Math.Max(widthCurrent, lblLastCalibrationValue.Width);
            widthTotal += widthMax + widthCurrent;

            widthMax = Math.Max(lblODText.Width, lblMemorySizeText.Width);
            widthMax = Math.Max(widthMax, lblRedundancyText.Width);
            widthCurrent = Math.Max(lblODValue.Width, lblLengthValue.Width);
            widthCurrent = Math.Max(widthCurrent, lblRedundancyValue.Width);
            widthCurrent = Math.Max(widthCurrent, lblMemorySizeValue.Width);
            widthTotal += widthMax + widthCurrent;


            // The spare inner width, after the three caption-to-value gaps and all columns, is
            // split into six shares. With an inner width of 900, HORIZONTAL_SPACE 10 and
            // widthTotal 600, each share is (900-30-600)/6 = 45. Five shares go before column 1
            // and on each side of the two separators; the sixth is left on the right. Integer
            // division drops the remainder, and the value goes negative when the columns are wider
            // than the box.
            int overFlowWidth = ((int)grpboxGaugeProperty.InnerSize().Width - (3 * clAppearance.HORIZONTAL_SPACE) - widthTotal) / 6;
            int leftSpace = overFlowWidth;
            // All three columns start at the same top, so their rows line up.
            int topPos = (int)grpboxGaugeProperty.InnerSize().Top + clAppearance.VERTICAL_BIG_SPACE;

            //Left grpbox (1/3)
            Label[] lbls = { lblToolTypeNameText, lblStatusText, lblETISHText, lblTimeToMaintenanceText };
            // leftSpace is passed by ref, and the code after it treats the updated value as the
            // right edge of the column just placed. Captions are right-aligned against the values,
            // and the values are left-aligned.
            clMetroTrackUtils.DefineLabelPosition(ref lbls, ref leftSpace, topPos, ALIGNMENT.ALIGNMENT_RIGHT);
            leftSpace += clAppearance.HORIZONTAL_SPACE;
            // The same array is reused for the value column by replacing its elements in the same
            // row order as the captions.
            lbls[0] = lblToolTypeNameValue;
            lbls[1] = lblStatusValue;
            lbls[2] = lblETISHValue;
            lbls[3] = lblTimeToMaintenanceValue;
            clMetroTrackUtils.DefineLabelPosition(ref lbls, ref leftSpace, topPos, ALIGNMENT.ALIGNMENT_LEFT);
            leftSpace += overFlowWidth;
            //Left separator
            panel1.Left = leftSpace;
            // The separator's own width is added so the next column starts past it plus another
            // share.
            leftSpace += overFlowWidth + panel1.Width ;

            //Center grpbox (2/3)
            lbls = new Label[4];
            lbls[0] = lblLastCalibrationText;
            lbls[1] = lblSensorTypeText;
            lbls[2] = lblPressureRangeText;
            lbls[3] = lblTemperatureRangeText;
            clMetroTrackUtils.DefineLabelPosition(ref lbls, ref leftSpace, topPos, ALIGNMENT.ALIGNMENT_RIGHT);
            leftSpace += clAppearance.HORIZONTAL_SPACE;
            lbls[0] = lblLastCalibrationValue;
            lbls[1] = lblSensorTypeValue;
            lbls[2] = lblPressureRangeValue;
            lbls[3] = lblTemperatureRangeValue;
            clMetroTrackUtils.DefineLabelPosition(ref lbls, ref leftSpace, topPos, ALIGNMENT.ALIGNMENT_LEFT);
            leftSpace += overFlowWidth;
            //Right separator
            panel2.Left = leftSpace;
            leftSpace += overFlowWidth + panel2.Width;

            //Right grpbox (3/3)
            lbls = new Label[3];
            lbls[0] = lblRedundancyText;
            lbls[1] = lblMemorySizeText;
            lbls[2] = lblODText;
            clMetroTrackUtils.DefineLabelPosition(ref lbls, ref leftSpace, topPos, ALIGNMENT.ALIGNMENT_RIGHT);
            leftSpace += clAppearance.HORIZONTAL_SPACE;
            lbls[0] = lblRedundancyValue;
            lbls[1] = lblMemorySizeValue;
            lbls[2] = lblODValue;
            clMetroTrackUtils.DefineLabelPosition(ref lbls, ref leftSpace, topPos, ALIGNMENT.ALIGNMENT_LEFT);

            // The horizontal separator spans the inner width less a margin on each side and sits
            // below the last row of the first column, which has four rows like the second.
            panel3.Width = (int)grpboxGaugeProperty.InnerSize().Width - 2*clAppearance.HORIZONTAL_SPACE;
            panel3.Left = clAppearance.HORIZONTAL_SPACE;
            panel3.Top = lblTimeToMaintenanceText.Bottom + clAppearance.VERTICAL_BIG_SPACE;


            // The vertical separators run from the first row to the last row of the first column.
            panel1.Height = lblTimeToMaintenanceText.Bottom - lblToolTypeNameText.Top;
            panel1.Top = (int)grpboxGaugeProperty.InnerSize().Top + clAppearance.VERTICAL_BIG_SPACE;
            panel2.Height = panel1.Height;
            panel2.Top = panel1.Top;


            // The comments panel fills the space from just below panel3 to the bottom of the box,
            // with VERTICAL_BIG_SPACE kept above and below it.
            _commentsUC.Width = (int)grpboxGaugeProperty.InnerSize().Width - (2 * clAppearance.HORIZONTAL_SPACE);
            _commentsUC.Height = (int)grpboxGaugeProperty.InnerSize().Bottom - panel3.Bottom -  2 * clAppearance.VERTICAL_BIG_SPACE;
            _commentsUC.Location = new Point(clAppearance.HORIZONTAL_SPACE, panel3.Bottom + clAppearance.VERTICAL_BIG_SPACE);

        }

        private void SetStrings()
        {
            // Every text comes from the language manager by key; the selection labels end in " : "
            // and the property captions in ":".
            lblFind.Text = clLanguageManager.GetInstance().GetString("LBL_SEARCH_STRING_TEXT") + " : ";
            lblGaugeListText.Text = clLanguageManager.GetInstance().GetString("GAUGE_PROPERTIES_LBL_GAUGE_LIST_TEXT")+" : ";
            lblGaugeHistoryText.Text = clLanguageManager.GetInstance().GetString("GAUGE_HISTORY_TEXT")+" : ";
            btnEditGauge.Text = clLanguageManager.GetInstance().GetString("BTN_EDIT_GAUGE_TEXT");
            btnDeleteGauge.Text = clLanguageManager.GetInstance().GetString("BTN_DELETE_GAUGE_TEXT");
            btnSendGauge.Text = clLanguageManager.GetInstance().GetString("BTN_SEND_GAUGE_TEXT");
            grpboxGaugeSelection.Text = clLanguageManager.GetInstance().GetString("GRPBOX_GAUGE_SELECTION_TEXT");
            grpboxGaugeProperty.Text = clLanguageManager.GetInstance().GetString("PROPERTIES_TEXT");

            lblToolTypeNameText.Text = clLanguageManager.GetInstance().GetString("TOOL_TYPE_TEXT") + ":";
            lblStatusText.Text = clLanguageManager.GetInstance().GetString("TOOL_GAUGE_STATUS_TEXT") + ":";
            lblETISHText.Text = clLanguageManager.GetInstance().GetString("ETISH_TEXT")+":";
            lblTimeToMaintenanceText.Text = clLanguageManager.GetInstance().GetString("TIME_TO_MAINTENANCE_TEXT") + ":";
            lblLastCalibrationText.Text = clLanguageManager.GetInstance().GetString("TOOL_CALIBRATION_DATE_TEXT") + ":";
            lblSensorTypeText.Text = clLanguageManager.GetInstance().GetString("LBL_SENSOR_TYPE_TEXT") + ":";
            lblPressureRangeText.Text = clLanguageManager.GetInstance().GetString("TOOL_PRESSURE_RANGE_TEXT") + ":";
            lblTemperatureRangeText.Text = clLanguageManager.GetInstance().GetString("TOOL_TEMPERATURE_RANGE_TEXT") + ":";
            lblRedundancyText.Text = clLanguageManager.GetInstance().GetString("REDUNDANCY_TEXT") + ":";
            lblODText.Text = clLanguageManager.GetInstance().GetString("OD_TEXT") + ":";
            lblLengthText.Text = clLanguageManager.GetInstance().GetString("TOOL_LENGTH_TEXT") + ":";
            lblWeightText.Text = clLanguageManager.GetInstance().GetString("TOOL_WEIGHT_TEXT") + ":";
            lblMemorySizeText.Text = clLanguageManager.GetInstance().GetString("TOOL_MEMORY_SIZE_TEXT") + ":";

            btnAdvancedSearch.Text = clLanguageManager.GetInstance().GetString("GAUGE_PROPERTIES_BTN_ADVANCED_SEARCH_TEXT");
            // The search button shows only its icon.
            btnSearch.Text = string.Empty;

        }
        /// <summary>
        /// The selection box keeps its designer width and takes the full client height; the
        /// property box fills the rest of the width to its right.
        /// </summary>
        private void RefreshDisplay()
        {
            grpboxGaugeSelection.Location = new Point(clAppearance.HORIZONTAL_SPACE, clAppearance.VERTICAL_SPACE);
            grpboxGaugeSelection.Height = this.ClientRectangle.Height - 2*clAppearance.VERTICAL_SPACE;
            // The combo width is half of what remains after three horizontal gaps. An inner width
            // of 345 with a space of 10 gives (345-30)/2 = 157, truncated by integer division.
            int cmbboxWidth = (int)Math.Floor((double)(grpboxGaugeSelection.InnerSize().Width - 3 * clAppearance.HORIZONTAL_SPACE)) / 2;

            lblFind.Width = (int)grpboxGaugeSelection.InnerSize().Width - 2 * clAppearance.HORIZONTAL_SPACE;
            lblFind.Location = new Point((int)Math.Ceiling(grpboxGaugeSelection.InnerSize().Left) + clAppearance.HORIZONTAL_SPACE, (int)Math.Ceiling(grpboxGaugeSelection.InnerSize().Top) + clAppearance.VERTICAL_SPACE);
            // The text box takes four fifths of the find label's width and the search button the
            // rest less one gap. A width of 325 gives a 260 text box and a 55 button, centred
            // vertically on the text box.
            txtboxTextualSearch.Width = (lblFind.Width * 4)/5;
            txtboxTextualSearch.Location = new Point(lblFind.Left, lblFind.Bottom + clAppearance.VERTICAL_SPACE);
            btnSearch.Width = lblFind.Width-txtboxTextualSearch.Width-clAppearance.HORIZONTAL_SPACE;
            btnSearch.Location = new Point(txtboxTextualSearch.Right + clAppearance.HORIZONTAL_SPACE, txtboxTextualSearch.Top + (txtboxTextualSearch.Height / 2) - (btnSearch.Height / 2));
            
            lblGaugeListText.Width = cmbboxWidth;
            cmbBoxGaugeList.Width = cmbboxWidth;
            // The gauge list and history rows each put a caption and a combo of the same width
            // side by side, one row below the other.
            lblGaugeListText.Location = new Point(lblFind.Left, btnSearch.Bottom + clAppearance.VERTICAL_SPACE);
            cmbBoxGaugeList.Location = new Point(lblGaugeListText.Right+clAppearance.HORIZONTAL_SPACE, lblGaugeListText.Top);

            lblGaugeHistoryText.Width = cmbboxWidth;
            cmbboxGaugeHistory.Width = cmbboxWidth;
            lblGaugeHistoryText.Location = new Point(lblGaugeListText.Left , lblGaugeListText.Bottom+clAppearance.VERTICAL_SPACE);
            cmbboxGaugeHistory.Location = new Point(cmbBoxGaugeList.Left, lblGaugeHistoryText.Top);

            _ucFiltering.Width = (int)grpboxGaugeSelection.InnerSize().Width - (2 * clAppearance.HORIZONTAL_SPACE);
            // The filtering control fills from below the history row to the bottom of the group
            // box.
            _ucFiltering.Height = (int)grpboxGaugeSelection.InnerSize().Bottom - cmbboxGaugeHistory.Bottom - (2 * clAppearance.VERTICAL_SPACE);
            _ucFiltering.Location = new Point(lblGaugeListText.Left, lblGaugeHistoryText.Bottom + clAppearance.VERTICAL_SPACE);

            grpboxGaugeProperty.Location = new Point(grpboxGaugeSelection.Right + clAppearance.HORIZONTAL_SPACE, clAppearance.VERTICAL_SPACE);
            // Three horizontal gaps are taken: the left margin, the gap between the boxes and the
            // right margin.
            grpboxGaugeProperty.Width = this.ClientRectangle.Width - grpboxGaugeSelection.Width - 3 * clAppearance.HORIZONTAL_SPACE;
            grpboxGaugeProperty.Height = this.ClientRectangle.Height - 2 * clAppearance.VERTICAL_SPACE;
        }
        

        /// <summary>
        /// Setting SelectedIndex to -1, as the search and refresh methods do, also raises this
        /// event, and the index check stops a search in that case. The item text is parsed as a
        /// serial number; text that is not numeric makes Int64.Parse throw.
        /// </summary>
        private void CmbboxSelectedIndexChanged_GaugeList_Callback(object sender, EventArgs e)
        {
            ComboBox currentCombo = sender as ComboBox;
            if (currentCombo.SelectedIndex >= 0)
            {
                ExecuteSearchBySN(Int64.Parse(currentCombo.SelectedItem.ToString()));
            }
        }
        /// <summary>
        /// History items are the strings stored in the config's last selection and are parsed into
        /// serial numbers in the same way as the gauge list items.
        /// </summary>
        private void CmbboxSelectedIndexChanged_History_Callback(object sender, EventArgs e)
        {
            ComboBox currentCombo = sender as ComboBox;
            if (currentCombo.SelectedIndex >= 0)
            {
                ExecuteSearchBySN(Int64.Parse(currentCombo.SelectedItem.ToString()));
            }
        }
        private void RefreshGaugeSN()
        {
            cmbBoxGaugeList.Items.Clear();
            // The model gives them in numeric order (999 before 1001), which a text sort would undo.
            System.Collections.ArrayList items = _model.GetAvailableSerialNumbers(false);
            cmbBoxGaugeList.Items.AddRange(items.ToArray());
        }
        /// <summary>
        /// Must run on the UI thread; it rebuilds the history list from the config's last
        /// selection.
        /// </summary>
        private void RefreshGaugeHistory_CallBack()
        {
            cmbboxGaugeHistory.Items.Clear();
            foreach (string item in clConfig.GetInstance().GetLastSelection().Items)
            {
                cmbboxGaugeHistory.Items.Add(item);
            }
        }
        /// <summary>
        /// Invoke runs the rebuild on the control's thread and blocks the caller until it has
        /// finished.
        /// </summary>
        private void RefreshGaugeHistory()
        {
            if (this.InvokeRequired)
                this.Invoke(new delegateRefreshUserControl(RefreshGaugeHistory_CallBack));
            else
                RefreshGaugeHistory_CallBack();
        }
        /// <summary>
        /// A null record blanks every value and the comments; any other record fills each value,
        /// converted into the user's configured units.
        /// </summary>
        private void UpdateValues(clToolRecord pRecord )
        {
            if (pRecord == null)
            {
                lblToolTypeNameValue.Text = string.Empty;
                lblStatusValue.Text = string.Empty;
                lblPressureRangeValue.Text = string.Empty;
                lblTemperatureRangeValue.Text = string.Empty;
                lblODValue.Text = string.Empty;
                lblETISHValue.Text = string.Empty;
                lblODValue.Text = string.Empty;
                lblSensorTypeValue.Text = string.Empty;
                lblRedundancyValue.Text = string.Empty;
                lblLastCalibrationValue.Text = string.Empty;
                lblLengthValue.Text = string.Empty;
                lblWeightValue.Text = string.Empty;
                lblMemorySizeValue.Text = string.Empty;
                lblTimeToMaintenanceValue.Text = string.Empty;
                _commentsUC.SetComments(new TordaVik.Utils.clComment());
            }
            else
            {
                lblToolTypeNameValue.Text = pRecord.getToolNameAndVersion();
                // The title gets the serial number appended, for example "<properties text>
                // #1234".
                grpboxGaugeProperty.Text = clLanguageManager.GetInstance().GetString("PROPERTIES_TEXT") + " #" + pRecord.SerialNumber.ToString();
                lblStatusValue.Text = clMetroTrackUtils.ConvertGaugeStatusToString(pRecord.GaugeStatus);
                // Unknown and stand-by show the OK color, on-job and maintenance the warning
                // color, and deleted the error color; any other status keeps the previous color.
                switch(pRecord.GaugeStatus)
                {
                    case GAUGE_STATUS.GAUGE_STATUS_UNKNOWN:
                    case GAUGE_STATUS.GAUGE_STATUS_STAND_BY:
                        lblStatusValue.ForeColor = clAppearance.OK_COLOR;
                        break;
                    case GAUGE_STATUS.GAUGE_STATUS_ON_JOB:
                    case GAUGE_STATUS.GAUGE_STATUS_MAINTENANCE:
                        lblStatusValue.ForeColor = clAppearance.WARNING_COLOR;
                        break;
                    case GAUGE_STATUS.GAUGE_STATUS_DELETED:
                        lblStatusValue.ForeColor = clAppearance.ERROR_COLOR;
                        break;

                }
                // Pressure and temperature are converted from system to user units, passed through
                // AutoRoundUp with 1 and 2 respectively, then rounded to NbDigits. Outer diameter,
                // length and weight skip AutoRoundUp.
                lblPressureRangeValue.Text = Math.Round(clMisc.AutoRoundUp(clConfig.GetInstance().GetPressureUnits().SystemToUser(pRecord.PressureRange), 1),clConfig.GetInstance().NbDigits).ToString() + " " + clConfig.GetInstance().GetPressureUnits().Name;
                lblTemperatureRangeValue.Text = Math.Round(clMisc.AutoRoundUp(clConfig.GetInstance().GetTemperatureUnits().SystemToUser(pRecord.TemperatureRange),2), clConfig.GetInstance().NbDigits).ToString() + " " + clConfig.GetInstance().GetTemperatureUnits().Name;
                lblODValue.Text = Math.Round(clConfig.GetInstance().GetLengthUnits().SystemToUser(pRecord.Od), clConfig.GetInstance().NbDigits).ToString() + " " + clConfig.GetInstance().GetLengthUnits().Name;
                lblLengthValue.Text = Math.Round(clConfig.GetInstance().GetLengthUnits().SystemToUser(pRecord.Length), clConfig.GetInstance().NbDigits).ToString() + " " + clConfig.GetInstance().GetLengthUnits().Name;
                lblWeightValue.Text = Math.Round(clConfig.GetInstance().GetWeightUnits().SystemToUser(pRecord.Weight), clConfig.GetInstance().NbDigits).ToString() + " " + clConfig.GetInstance().GetWeightUnits().Name;
                lblSensorTypeValue.Text = clMetroTrackUtils.ConvertSensorTypeToString(pRecord.SensorType);
                lblETISHValue.Text = Math.Round(pRecord.Etirh, clConfig.GetInstance().NbDigits).ToString() + " "+ clLanguageManager.GetInstance().GetString("DAYS_TEXT");
                // Time to maintenance is the error threshold minus the current value. With a
                // threshold of 365 and a value of 300 it shows 65; it turns negative once the
                // threshold is passed.
                lblTimeToMaintenanceValue.Text = Math.Round(clConfig.GetInstance().EtirhErrorValue - pRecord.Etirh, clConfig.GetInstance().NbDigits).ToString() + " " + clLanguageManager.GetInstance().GetString("DAYS_TEXT");
                Color color = Color.Black;
                // The comparisons are strict. With a warning value of 300 and an error value of
                // 365, a value of 365 shows the warning color and 366 the error color. Both ETISH
                // labels share the chosen color, and the initial black is always replaced.
                if(pRecord.Etirh > clConfig.GetInstance().EtirhErrorValue)
                    color = clAppearance.ERROR_COLOR;
                else if(pRecord.Etirh > clConfig.GetInstance().EtirhWarningValue)
                    color = clAppearance.WARNING_COLOR;
                else
                    color = clAppearance.TitleColor;
                lblETISHValue.ForeColor = color;
                lblTimeToMaintenanceValue.ForeColor = color;

                lblMemorySizeValue.Text = pRecord.MemorySize.ToString() + " " + clLanguageManager.GetInstance().GetString("MEMORY_CAPCITY_KPOINTS");
                // Uses the same configured date format that was given to the comments control.
                lblLastCalibrationValue.Text = pRecord.CalibrationDate.ToString(clConfig.GetInstance().DateFormat);

                
                _commentsUC.SetComments(pRecord.Comments);

                lblRedundancyValue.Text = (pRecord.RedundantMemories)? clLanguageManager.GetInstance().GetString("YES_TEXT"): clLanguageManager.GetInstance().GetString("NO_TEXT");
            }
        }
        /// <summary>
        /// Both combos are cleared first; their handlers see index -1 and do not start a second
        /// search.
        /// </summary>
        private void ExecuteSearch(string pSearchText)
        {
            cmbboxGaugeHistory.SelectedIndex = -1;
            cmbBoxGaugeList.SelectedIndex = -1;
            _model.SearchFromString(pSearchText);
        }
        /// <summary>
        /// Unlike ExecuteSearch, this leaves the combo selection as it is;
        /// RefreshGaugeProperties_CallBack clears it when results arrive.
        /// </summary>
        private void ExecuteSearchBySN(Int64 pSN)
        {
            _model.SearchFromSN(pSN);
        }

        private void RefreshGaugeProperties_CallBack(List<clToolRecord> pRecords)
        {
            // Clearing the combos after each result means the chosen serial number does not stay
            // displayed, and a later pick of the same item still raises SelectedIndexChanged.
            cmbboxGaugeHistory.SelectedIndex = -1;
            cmbBoxGaugeList.SelectedIndex = -1;
            // Only the first record is shown; an empty list resets the panel.
            if (pRecords.Count > 0)
                UpdateValues(pRecords[0]);
            else
                UpdateValues(null);//Reset to default values

            // New values change the AutoSize label widths, so the columns are laid out again.
            RefreshLabelPositions();
        }

        /// <summary>
        /// The list is packed into a one-element object array to match the delegate's single
        /// parameter for Invoke.
        /// </summary>
        internal void RefreshGaugeProperties(List<clToolRecord> pRecords)
        {
            if (this.InvokeRequired)
            {
                object[] myArg = new object[1];
                myArg[0] = pRecords;
                this.Invoke(new delegateRefreshGaugeProperties(RefreshGaugeProperties_CallBack), myArg);
            }
            else
            {
                RefreshGaugeProperties_CallBack(pRecords);
            }
        }
       
        /// <summary>
        /// The serial-number list is refilled on the UI thread, and then the model's current
        /// selection is redrawn through RefreshGaugeProperties, which does its own marshalling.
        /// Clearing the list drops any selection in it.
        /// </summary>
        internal void RefreshFromDatabaseUpdated()
        {
            if (this.InvokeRequired)
                this.Invoke(new delegateRefreshUserControl(RefreshGaugeSN));
            else
                RefreshGaugeSN();
            RefreshGaugeProperties(_model.GetCurrentGaugeSelection());
        }
        /// <summary>
        /// The owner must call this to unregister from the filtering control, and that control
        /// from the config; Dispose does not do it.
        /// </summary>
        internal void CleanUp()
        {
            if(_ucFiltering != null)
                _ucFiltering.RemoveObserver(this);
            clConfig.GetInstance().RemoveObserver(_ucFiltering);
        }

        /// <summary>
        /// A false result from the controller is reported through the error manager with code -1
        /// and a localized message looked up by key; the button is created hidden.
        /// </summary>
        private void btnEditGauge_Click(object sender, EventArgs e)
        {
            if (!_controler.EditCurrentGaugeSelection())
                clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1005"));
        }

        /// <summary>
        /// Same failure path as the edit handler.
        /// </summary>
        private void btnDeleteGauge_Click(object sender, EventArgs e)
        {
            if (!_controler.DeleteCurrentGaugeSelection())
                clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1006"));
        }

        /// <summary>
        /// Same failure path as the edit and delete handlers.
        /// </summary>
        private void btnSendGauge_Click(object sender, EventArgs e)
        {
            if (!_controler.SendCurrentGaugeSelection())
                clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1006"));
        }

        /// <summary>
        /// The raw text, empty or not, goes to the model's string search; pressing Enter in the
        /// text box does the same.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            ExecuteSearch(txtboxTextualSearch.Text);
        }
        private void btnAdvancedSearch_Click(object sender, EventArgs e)
        {
        }

        private void ucGaugeSettings_Load(object sender, EventArgs e)
        {
            // Load lays out the outer boxes once the control has its size; the label columns were
            // already placed in the constructor.
            RefreshDisplay();
        }

        private void ucGaugeSettings_ClientSizeChanged(object sender, EventArgs e)
        {
            // RefreshDisplay has to run first because RefreshLabelPositions reads the property
            // box's new inner size.
            RefreshDisplay();
            RefreshLabelPositions();
        }

        private void txtboxTextualSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so only Enter without Shift, Ctrl or Alt starts a
            // search.
            if (e.KeyData == Keys.Return)
            {
                ExecuteSearch(txtboxTextualSearch.Text);
            }
        }
        public void UpdateDatabaseRequired(CONFIG_CHANGED pChangeType)
        {
            // Only a change to the last selections is handled, by rebuilding the history list on
            // the UI thread; other change types are ignored.
            switch(pChangeType)
            {
                case CONFIG_CHANGED.CONFIG_CHANGED_LAST_SELECTIONS:
                    RefreshGaugeHistory();
                    break;
            }
        }

        /// <summary>
        /// Called when the filters change: it clears both combos like a text search and asks the
        /// model for a filtered search, passing false.
        /// </summary>
        public void UpdateAppliedFilters()
        {
            cmbboxGaugeHistory.SelectedIndex = -1;
            cmbBoxGaugeList.SelectedIndex = -1;
            _model.ExecuteSearchByAdvancedFiltering(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls with designer positions that RefreshDisplay and
        /// RefreshLabelPositions replace at run time. The extra group boxes and the edit, delete,
        /// send and advanced search buttons are created hidden. Layout is suspended while the
        /// controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpboxGaugeProperty = new TordaVik.UC.ExtendedGroupBox();
            this.panel3 = new Panel();
            this.panel2 = new Panel();
            this.panel1 = new Panel();
            this.lblToolTypeNameText = new Label();
            this.lblStatusText = new Label();
            this.lblToolTypeNameValue = new Label();
            this.lblStatusValue = new Label();
            this.lblPressureRangeText = new Label();
            this.lblTemperatureRangeText = new Label();
            this.lblPressureRangeValue = new Label();
            this.lblTimeToMaintenanceText = new Label();
            this.lblETISHText = new Label();
            this.lblTemperatureRangeValue = new Label();
            this.lblTimeToMaintenanceValue = new Label();
            this.lblETISHValue = new Label();
            this.lblWeightText = new Label();
            this.lblLengthText = new Label();
            this.lblMemorySizeText = new Label();
            this.lblODText = new Label();
            this.lblWeightValue = new Label();
            this.lblLengthValue = new Label();
            this.lblMemorySizeValue = new Label();
            this.lblODValue = new Label();
            this.lblSensorTypeText = new Label();
            this.lblSensorTypeValue = new Label();
            this.lblRedundancyText = new Label();
            this.lblRedundancyValue = new Label();
            this.lblLastCalibrationValue = new Label();
            this.lblLastCalibrationText = new Label();
            this.grpBoxHistory = new TordaVik.UC.ExtendedGroupBox();
            this.grpBoxETISH = new TordaVik.UC.ExtendedGroupBox();
            this.grpBoxMechanics = new TordaVik.UC.ExtendedGroupBox();
            this.grpBoxComments = new TordaVik.UC.ExtendedGroupBox();
            this.grpBoxTemperature = new TordaVik.UC.ExtendedGroupBox();
            this.grpboxSensor = new TordaVik.UC.ExtendedGroupBox();
            this.grpBoxMemory = new TordaVik.UC.ExtendedGroupBox();
            this.grpboxGaugeStatus = new TordaVik.UC.ExtendedGroupBox();
            this.grpBoxPressure = new TordaVik.UC.ExtendedGroupBox();
            this.grpboxGaugeSelection = new TordaVik.UC.ExtendedGroupBox();
            this.txtboxTextualSearch = new TextBox();
            this.btnAdvancedSearch = new Button();
            this.btnSearch = new Button();
            this.cmbboxGaugeHistory = new ComboBox();
            this.lblGaugeHistoryText = new Label();
            this.cmbBoxGaugeList = new ComboBox();
            this.lblFind = new Label();
            this.lblGaugeListText = new Label();
            this.btnDeleteGauge = new Button();
            this.btnSendGauge = new Button();
            this.btnEditGauge = new Button();
            this.grpboxGaugeProperty.SuspendLayout();
            this.grpboxGaugeSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpboxGaugeProperty
            // 
            this.grpboxGaugeProperty.Anchor = AnchorStyles.None;
            this.grpboxGaugeProperty.Controls.Add(this.panel3);
            this.grpboxGaugeProperty.Controls.Add(this.panel2);
            this.grpboxGaugeProperty.Controls.Add(this.panel1);
            this.grpboxGaugeProperty.Controls.Add(this.lblToolTypeNameText);
            this.grpboxGaugeProperty.Controls.Add(this.lblStatusText);
            this.grpboxGaugeProperty.Controls.Add(this.lblToolTypeNameValue);
            this.grpboxGaugeProperty.Controls.Add(this.lblStatusValue);
            this.grpboxGaugeProperty.Controls.Add(this.lblPressureRangeText);
            this.grpboxGaugeProperty.Controls.Add(this.lblTemperatureRangeText);
            this.grpboxGaugeProperty.Controls.Add(this.lblPressureRangeValue);
            this.grpboxGaugeProperty.Controls.Add(this.lblTimeToMaintenanceText);
            this.grpboxGaugeProperty.Controls.Add(this.lblETISHText);
            this.grpboxGaugeProperty.Controls.Add(this.lblTemperatureRangeValue);
            this.grpboxGaugeProperty.Controls.Add(this.lblTimeToMaintenanceValue);
            this.grpboxGaugeProperty.Controls.Add(this.lblETISHValue);
            this.grpboxGaugeProperty.Controls.Add(this.lblWeightText);
            this.grpboxGaugeProperty.Controls.Add(this.lblLengthText);
            this.grpboxGaugeProperty.Controls.Add(this.lblMemorySizeText);
            this.grpboxGaugeProperty.Controls.Add(this.lblODText);
            this.grpboxGaugeProperty.Controls.Add(this.lblWeightValue);
            this.grpboxGaugeProperty.Controls.Add(this.lblLengthValue);
            this.grpboxGaugeProperty.Controls.Add(this.lblMemorySizeValue);
            this.grpboxGaugeProperty.Controls.Add(this.lblODValue);
            this.grpboxGaugeProperty.Controls.Add(this.lblSensorTypeText);
            this.grpboxGaugeProperty.Controls.Add(this.lblSensorTypeValue);
            this.grpboxGaugeProperty.Controls.Add(this.lblRedundancyText);
            this.grpboxGaugeProperty.Controls.Add(this.lblRedundancyValue);
            this.grpboxGaugeProperty.Controls.Add(this.lblLastCalibrationValue);
            this.grpboxGaugeProperty.Controls.Add(this.lblLastCalibrationText);
            this.grpboxGaugeProperty.Location = new Point(425, 22);
            this.grpboxGaugeProperty.Name = "grpboxGaugeProperty";
            this.grpboxGaugeProperty.Size = new Size(902, 295);
            this.grpboxGaugeProperty.TabIndex = 10;
            this.grpboxGaugeProperty.TabStop = false;
            this.grpboxGaugeProperty.Text = "groupBox1";
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.Black;
            this.panel3.Location = new Point(319, 142);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(100, 2);
            this.panel3.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.Black;
            this.panel2.Location = new Point(529, 19);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(2, 100);
            this.panel2.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Black;
            this.panel1.Location = new Point(257, 19);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(2, 100);
            this.panel1.TabIndex = 1;
            // 
            // lblToolTypeNameText
            // 
            this.lblToolTypeNameText.AutoSize = true;
            this.lblToolTypeNameText.FlatStyle = FlatStyle.Flat;
            this.lblToolTypeNameText.Location = new Point(65, 36);
            this.lblToolTypeNameText.Name = "lblToolTypeNameText";
            this.lblToolTypeNameText.Size = new Size(66, 13);
            this.lblToolTypeNameText.TabIndex = 0;
            this.lblToolTypeNameText.Text = "Status value";
            this.lblToolTypeNameText.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblStatusText
            // 
            this.lblStatusText.AutoSize = true;
            this.lblStatusText.FlatStyle = FlatStyle.Flat;
            this.lblStatusText.Location = new Point(65, 64);
            this.lblStatusText.Name = "lblStatusText";
            this.lblStatusText.Size = new Size(66, 13);
            this.lblStatusText.TabIndex = 0;
            this.lblStatusText.Text = "Status value";
            this.lblStatusText.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblToolTypeNameValue
            // 
            this.lblToolTypeNameValue.AutoSize = true;
            this.lblToolTypeNameValue.FlatStyle = FlatStyle.Flat;
            this.lblToolTypeNameValue.Location = new Point(171, 36);
            this.lblToolTypeNameValue.Name = "lblToolTypeNameValue";
            this.lblToolTypeNameValue.Size = new Size(66, 13);
            this.lblToolTypeNameValue.TabIndex = 0;
            this.lblToolTypeNameValue.Text = "Status value";
            this.lblToolTypeNameValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblStatusValue
            // 
            this.lblStatusValue.AutoSize = true;
            this.lblStatusValue.FlatStyle = FlatStyle.Flat;
            this.lblStatusValue.Location = new Point(171, 64);
            this.lblStatusValue.Name = "lblStatusValue";
            this.lblStatusValue.Size = new Size(66, 13);
            this.lblStatusValue.TabIndex = 0;
            this.lblStatusValue.Text = "Status value";
            this.lblStatusValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblPressureRangeText
            // 
            this.lblPressureRangeText.AutoSize = true;
            this.lblPressureRangeText.FlatStyle = FlatStyle.Flat;
            this.lblPressureRangeText.Location = new Point(295, 51);
            this.lblPressureRangeText.Name = "lblPressureRangeText";
            this.lblPressureRangeText.Size = new Size(78, 13);
            this.lblPressureRangeText.TabIndex = 0;
            this.lblPressureRangeText.Text = "Pressure range";
            this.lblPressureRangeText.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTemperatureRangeText
            // 
            this.lblTemperatureRangeText.AutoSize = true;
            this.lblTemperatureRangeText.Location = new Point(295, 69);
            this.lblTemperatureRangeText.Name = "lblTemperatureRangeText";
            this.lblTemperatureRangeText.Size = new Size(48, 13);
            this.lblTemperatureRangeText.TabIndex = 0;
            this.lblTemperatureRangeText.Text = "Range : ";
            this.lblTemperatureRangeText.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblPressureRangeValue
            // 
            this.lblPressureRangeValue.AutoSize = true;
            this.lblPressureRangeValue.Location = new Point(379, 51);
            this.lblPressureRangeValue.Name = "lblPressureRangeValue";
            this.lblPressureRangeValue.Size = new Size(106, 13);
            this.lblPressureRangeValue.TabIndex = 0;
            this.lblPressureRangeValue.Text = "pressure range value";
            this.lblPressureRangeValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblTimeToMaintenanceText
            // 
            this.lblTimeToMaintenanceText.AutoSize = true;
            this.lblTimeToMaintenanceText.Location = new Point(66, 106);
            this.lblTimeToMaintenanceText.Name = "lblTimeToMaintenanceText";
            this.lblTimeToMaintenanceText.Size = new Size(106, 13);
            this.lblTimeToMaintenanceText.TabIndex = 0;
            this.lblTimeToMaintenanceText.Text = "Time to maintenance";
            this.lblTimeToMaintenanceText.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblETISHText
            // 
            this.lblETISHText.AutoSize = true;
            this.lblETISHText.Location = new Point(66, 86);
            this.lblETISHText.Name = "lblETISHText";
            this.lblETISHText.Size = new Size(48, 13);
            this.lblETISHText.TabIndex = 0;
            this.lblETISHText.Text = "ETISH : ";
            this.lblETISHText.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTemperatureRangeValue
            // 
            this.lblTemperatureRangeValue.AutoSize = true;
            this.lblTemperatureRangeValue.Location = new Point(382, 69);
            this.lblTemperatureRangeValue.Name = "lblTemperatureRangeValue";
            this.lblTemperatureRangeValue.Size = new Size(122, 13);
            this.lblTemperatureRangeValue.TabIndex = 0;
            this.lblTemperatureRangeValue.Text = "temperature range value";
            this.lblTemperatureRangeValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblTimeToMaintenanceValue
            // 
            this.lblTimeToMaintenanceValue.AutoSize = true;
            this.lblTimeToMaintenanceValue.Location = new Point(122, 106);
            this.lblTimeToMaintenanceValue.Name = "lblTimeToMaintenanceValue";
            this.lblTimeToMaintenanceValue.Size = new Size(135, 13);
            this.lblTimeToMaintenanceValue.TabIndex = 0;
            this.lblTimeToMaintenanceValue.Text = "Time to maintenance value";
            this.lblTimeToMaintenanceValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblETISHValue
            // 
            this.lblETISHValue.AutoSize = true;
            this.lblETISHValue.Location = new Point(122, 86);
            this.lblETISHValue.Name = "lblETISHValue";
            this.lblETISHValue.Size = new Size(69, 13);
            this.lblETISHValue.TabIndex = 0;
            this.lblETISHValue.Text = "ETIRH value";
            this.lblETISHValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblWeightText
            // 
            this.lblWeightText.AutoSize = true;
            this.lblWeightText.Location = new Point(541, 101);
            this.lblWeightText.Name = "lblWeightText";
            this.lblWeightText.Size = new Size(41, 13);
            this.lblWeightText.TabIndex = 0;
            this.lblWeightText.Text = "Weight";
            this.lblWeightText.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblLengthText
            // 
            this.lblLengthText.AutoSize = true;
            this.lblLengthText.Location = new Point(541, 78);
            this.lblLengthText.Name = "lblLengthText";
            this.lblLengthText.Size = new Size(40, 13);
            this.lblLengthText.TabIndex = 0;
            this.lblLengthText.Text = "Length";
            this.lblLengthText.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblMemorySizeText
            // 
            this.lblMemorySizeText.AutoSize = true;
            this.lblMemorySizeText.Location = new Point(546, 29);
            this.lblMemorySizeText.Name = "lblMemorySizeText";
            this.lblMemorySizeText.Size = new Size(68, 13);
            this.lblMemorySizeText.TabIndex = 0;
            this.lblMemorySizeText.Text = "Memory size:";
            this.lblMemorySizeText.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblODText
            // 
            this.lblODText.AutoSize = true;
            this.lblODText.Location = new Point(546, 51);
            this.lblODText.Name = "lblODText";
            this.lblODText.Size = new Size(29, 13);
            this.lblODText.TabIndex = 0;
            this.lblODText.Text = "OD :";
            this.lblODText.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblWeightValue
            // 
            this.lblWeightValue.AutoSize = true;
            this.lblWeightValue.Location = new Point(587, 101);
            this.lblWeightValue.Name = "lblWeightValue";
            this.lblWeightValue.Size = new Size(70, 13);
            this.lblWeightValue.TabIndex = 0;
            this.lblWeightValue.Text = "Weight value";
            this.lblWeightValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblLengthValue
            // 
            this.lblLengthValue.AutoSize = true;
            this.lblLengthValue.Location = new Point(587, 78);
            this.lblLengthValue.Name = "lblLengthValue";
            this.lblLengthValue.Size = new Size(69, 13);
            this.lblLengthValue.TabIndex = 0;
            this.lblLengthValue.Text = "Length value";
            this.lblLengthValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblMemorySizeValue
            // 
            this.lblMemorySizeValue.AutoSize = true;
            this.lblMemorySizeValue.Location = new Point(629, 29);
            this.lblMemorySizeValue.Name = "lblMemorySizeValue";
            this.lblMemorySizeValue.Size = new Size(94, 13);
            this.lblMemorySizeValue.TabIndex = 0;
            this.lblMemorySizeValue.Text = "Memory size value";
            this.lblMemorySizeValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblODValue
            // 
            this.lblODValue.AutoSize = true;
            this.lblODValue.Location = new Point(587, 51);
            this.lblODValue.Name = "lblODValue";
            this.lblODValue.Size = new Size(52, 13);
            this.lblODValue.TabIndex = 0;
            this.lblODValue.Text = "OD value";
            this.lblODValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblSensorTypeText
            // 
            this.lblSensorTypeText.AutoSize = true;
            this.lblSensorTypeText.Location = new Point(295, 29);
            this.lblSensorTypeText.Name = "lblSensorTypeText";
            this.lblSensorTypeText.Size = new Size(63, 13);
            this.lblSensorTypeText.TabIndex = 0;
            this.lblSensorTypeText.Text = "Sensor type";
            this.lblSensorTypeText.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblSensorTypeValue
            // 
            this.lblSensorTypeValue.AutoSize = true;
            this.lblSensorTypeValue.Location = new Point(379, 28);
            this.lblSensorTypeValue.Name = "lblSensorTypeValue";
            this.lblSensorTypeValue.Size = new Size(90, 13);
            this.lblSensorTypeValue.TabIndex = 0;
            this.lblSensorTypeValue.Text = "sensor type value";
            this.lblSensorTypeValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblRedundancyText
            // 
            this.lblRedundancyText.AutoSize = true;
            this.lblRedundancyText.Location = new Point(284, 88);
            this.lblRedundancyText.Name = "lblRedundancyText";
            this.lblRedundancyText.Size = new Size(74, 13);
            this.lblRedundancyText.TabIndex = 0;
            this.lblRedundancyText.Text = "Redundancy :";
            this.lblRedundancyText.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblRedundancyValue
            // 
            this.lblRedundancyValue.AutoSize = true;
            this.lblRedundancyValue.Location = new Point(379, 88);
            this.lblRedundancyValue.Name = "lblRedundancyValue";
            this.lblRedundancyValue.Size = new Size(92, 13);
            this.lblRedundancyValue.TabIndex = 0;
            this.lblRedundancyValue.Text = "redundancy value";
            this.lblRedundancyValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblLastCalibrationValue
            // 
            this.lblLastCalibrationValue.AutoSize = true;
            this.lblLastCalibrationValue.Location = new Point(143, 129);
            this.lblLastCalibrationValue.Name = "lblLastCalibrationValue";
            this.lblLastCalibrationValue.Size = new Size(81, 13);
            this.lblLastCalibrationValue.TabIndex = 0;
            this.lblLastCalibrationValue.Text = "Last calib value";
            this.lblLastCalibrationValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblLastCalibrationText
            // 
            this.lblLastCalibrationText.AutoSize = true;
            this.lblLastCalibrationText.Location = new Point(48, 129);
            this.lblLastCalibrationText.Name = "lblLastCalibrationText";
            this.lblLastCalibrationText.Size = new Size(65, 13);
            this.lblLastCalibrationText.TabIndex = 0;
            this.lblLastCalibrationText.Text = "Last Calib. : ";
            this.lblLastCalibrationText.TextAlign = ContentAlignment.MiddleRight;
            // 
            // grpBoxHistory
            // 
            this.grpBoxHistory.Anchor = AnchorStyles.None;
            this.grpBoxHistory.Location = new Point(1006, 73);
            this.grpBoxHistory.Name = "grpBoxHistory";
            this.grpBoxHistory.Size = new Size(100, 50);
            this.grpBoxHistory.TabIndex = 2;
            this.grpBoxHistory.TabStop = false;
            this.grpBoxHistory.Text = "History";
            this.grpBoxHistory.Visible = false;
            // 
            // grpBoxETISH
            // 
            this.grpBoxETISH.Anchor = AnchorStyles.None;
            this.grpBoxETISH.Location = new Point(810, 195);
            this.grpBoxETISH.Name = "grpBoxETISH";
            this.grpBoxETISH.Size = new Size(78, 42);
            this.grpBoxETISH.TabIndex = 2;
            this.grpBoxETISH.TabStop = false;
            this.grpBoxETISH.Text = "ETISH";
            this.grpBoxETISH.Visible = false;
            // 
            // grpBoxMechanics
            // 
            this.grpBoxMechanics.Anchor = AnchorStyles.None;
            this.grpBoxMechanics.Location = new Point(798, 34);
            this.grpBoxMechanics.Name = "grpBoxMechanics";
            this.grpBoxMechanics.Size = new Size(122, 60);
            this.grpBoxMechanics.TabIndex = 2;
            this.grpBoxMechanics.TabStop = false;
            this.grpBoxMechanics.Text = "Mechanics";
            this.grpBoxMechanics.Visible = false;
            // 
            // grpBoxComments
            // 
            this.grpBoxComments.Anchor = AnchorStyles.None;
            this.grpBoxComments.Location = new Point(997, 247);
            this.grpBoxComments.Name = "grpBoxComments";
            this.grpBoxComments.Size = new Size(97, 45);
            this.grpBoxComments.TabIndex = 2;
            this.grpBoxComments.TabStop = false;
            this.grpBoxComments.Text = "Comments";
            this.grpBoxComments.Visible = false;
            // 
            // grpBoxTemperature
            // 
            this.grpBoxTemperature.Anchor = AnchorStyles.None;
            this.grpBoxTemperature.Location = new Point(903, 151);
            this.grpBoxTemperature.Name = "grpBoxTemperature";
            this.grpBoxTemperature.Size = new Size(115, 35);
            this.grpBoxTemperature.TabIndex = 2;
            this.grpBoxTemperature.TabStop = false;
            this.grpBoxTemperature.Text = "Temperature";
            this.grpBoxTemperature.Visible = false;
            // 
            // grpboxSensor
            // 
            this.grpboxSensor.Anchor = AnchorStyles.None;
            this.grpboxSensor.Location = new Point(918, 199);
            this.grpboxSensor.Name = "grpboxSensor";
            this.grpboxSensor.Size = new Size(100, 42);
            this.grpboxSensor.TabIndex = 2;
            this.grpboxSensor.TabStop = false;
            this.grpboxSensor.Text = "Memory";
            this.grpboxSensor.Visible = false;
            // 
            // grpBoxMemory
            // 
            this.grpBoxMemory.Anchor = AnchorStyles.None;
            this.grpBoxMemory.Location = new Point(907, 250);
            this.grpBoxMemory.Name = "grpBoxMemory";
            this.grpBoxMemory.Size = new Size(84, 42);
            this.grpBoxMemory.TabIndex = 2;
            this.grpBoxMemory.TabStop = false;
            this.grpBoxMemory.Text = "Memory";
            this.grpBoxMemory.Visible = false;
            // 
            // grpboxGaugeStatus
            // 
            this.grpboxGaugeStatus.Anchor = AnchorStyles.None;
            this.grpboxGaugeStatus.Location = new Point(1333, 22);
            this.grpboxGaugeStatus.Name = "grpboxGaugeStatus";
            this.grpboxGaugeStatus.Size = new Size(67, 42);
            this.grpboxGaugeStatus.TabIndex = 2;
            this.grpboxGaugeStatus.TabStop = false;
            this.grpboxGaugeStatus.Text = "Status";
            this.grpboxGaugeStatus.Visible = false;
            // 
            // grpBoxPressure
            // 
            this.grpBoxPressure.Anchor = AnchorStyles.None;
            this.grpBoxPressure.Location = new Point(810, 250);
            this.grpBoxPressure.Name = "grpBoxPressure";
            this.grpBoxPressure.Size = new Size(91, 42);
            this.grpBoxPressure.TabIndex = 2;
            this.grpBoxPressure.TabStop = false;
            this.grpBoxPressure.Text = "Pressure";
            this.grpBoxPressure.Visible = false;
            // 
            // grpboxGaugeSelection
            // 
            this.grpboxGaugeSelection.Anchor = AnchorStyles.None;
            this.grpboxGaugeSelection.Controls.Add(this.txtboxTextualSearch);
            this.grpboxGaugeSelection.Controls.Add(this.btnAdvancedSearch);
            this.grpboxGaugeSelection.Controls.Add(this.btnSearch);
            this.grpboxGaugeSelection.Controls.Add(this.cmbboxGaugeHistory);
            this.grpboxGaugeSelection.Controls.Add(this.lblGaugeHistoryText);
            this.grpboxGaugeSelection.Controls.Add(this.cmbBoxGaugeList);
            this.grpboxGaugeSelection.Controls.Add(this.lblFind);
            this.grpboxGaugeSelection.Controls.Add(this.lblGaugeListText);
            this.grpboxGaugeSelection.Location = new Point(13, 22);
            this.grpboxGaugeSelection.Name = "grpboxGaugeSelection";
            this.grpboxGaugeSelection.Size = new Size(345, 295);
            this.grpboxGaugeSelection.TabIndex = 9;
            this.grpboxGaugeSelection.TabStop = false;
            this.grpboxGaugeSelection.Text = "groupBox1";
            // 
            // txtboxTextualSearch
            // 
            this.txtboxTextualSearch.Location = new Point(15, 59);
            this.txtboxTextualSearch.Name = "txtboxTextualSearch";
            this.txtboxTextualSearch.Size = new Size(249, 20);
            this.txtboxTextualSearch.TabIndex = 1;
            this.txtboxTextualSearch.KeyDown += new KeyEventHandler(this.txtboxTextualSearch_KeyDown);
            // 
            // btnAdvancedSearch
            // 
            this.btnAdvancedSearch.Anchor = AnchorStyles.None;
            this.btnAdvancedSearch.Image = Properties.Resources.ADVANCED_SEARCH_ICON;
            this.btnAdvancedSearch.Location = new Point(182, 228);
            this.btnAdvancedSearch.Name = "btnAdvancedSearch";
            this.btnAdvancedSearch.Size = new Size(156, 45);
            this.btnAdvancedSearch.TabIndex = 2;
            this.btnAdvancedSearch.Text = "Adavanced Search";
            this.btnAdvancedSearch.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnAdvancedSearch.UseVisualStyleBackColor = true;
            this.btnAdvancedSearch.Visible = false;
            this.btnAdvancedSearch.Click += new EventHandler(this.btnAdvancedSearch_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = AnchorStyles.None;
            this.btnSearch.Image = Properties.Resources.SEARCH_ICON;
            this.btnSearch.Location = new Point(260, 51);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(56, 35);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // cmbboxGaugeHistory
            // 
            this.cmbboxGaugeHistory.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cmbboxGaugeHistory.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbboxGaugeHistory.FormattingEnabled = true;
            this.cmbboxGaugeHistory.Location = new Point(156, 123);
            this.cmbboxGaugeHistory.Name = "cmbboxGaugeHistory";
            this.cmbboxGaugeHistory.Size = new Size(156, 21);
            this.cmbboxGaugeHistory.TabIndex = 4;
            // 
            // lblGaugeHistoryText
            // 
            this.lblGaugeHistoryText.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblGaugeHistoryText.Location = new Point(10, 120);
            this.lblGaugeHistoryText.Name = "lblGaugeHistoryText";
            this.lblGaugeHistoryText.Size = new Size(156, 23);
            this.lblGaugeHistoryText.TabIndex = 0;
            this.lblGaugeHistoryText.Text = "label1";
            this.lblGaugeHistoryText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cmbBoxGaugeList
            // 
            this.cmbBoxGaugeList.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cmbBoxGaugeList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBoxGaugeList.FormattingEnabled = true;
            this.cmbBoxGaugeList.Location = new Point(156, 93);
            this.cmbBoxGaugeList.Name = "cmbBoxGaugeList";
            this.cmbBoxGaugeList.Size = new Size(156, 21);
            this.cmbBoxGaugeList.TabIndex = 3;
            // 
            // lblFind
            // 
            this.lblFind.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblFind.Location = new Point(15, 26);
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new Size(157, 23);
            this.lblFind.TabIndex = 0;
            this.lblFind.Text = "label1";
            this.lblFind.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblGaugeListText
            // 
            this.lblGaugeListText.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblGaugeListText.Location = new Point(10, 92);
            this.lblGaugeListText.Name = "lblGaugeListText";
            this.lblGaugeListText.Size = new Size(157, 23);
            this.lblGaugeListText.TabIndex = 0;
            this.lblGaugeListText.Text = "label1";
            this.lblGaugeListText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnDeleteGauge
            // 
            this.btnDeleteGauge.Anchor = AnchorStyles.None;
            this.btnDeleteGauge.Image = Properties.Resources.ICON_DELETE;
            this.btnDeleteGauge.Location = new Point(1053, 150);
            this.btnDeleteGauge.Name = "btnDeleteGauge";
            this.btnDeleteGauge.Size = new Size(156, 45);
            this.btnDeleteGauge.TabIndex = 2;
            this.btnDeleteGauge.Text = "Delete";
            this.btnDeleteGauge.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnDeleteGauge.UseVisualStyleBackColor = true;
            this.btnDeleteGauge.Visible = false;
            this.btnDeleteGauge.Click += new EventHandler(this.btnDeleteGauge_Click);
            // 
            // btnSendGauge
            // 
            this.btnSendGauge.Anchor = AnchorStyles.None;
            this.btnSendGauge.Image = Properties.Resources.RIGHT_ARROW;
            this.btnSendGauge.Location = new Point(1129, 211);
            this.btnSendGauge.Name = "btnSendGauge";
            this.btnSendGauge.Size = new Size(156, 45);
            this.btnSendGauge.TabIndex = 4;
            this.btnSendGauge.Text = "Send";
            this.btnSendGauge.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSendGauge.UseVisualStyleBackColor = true;
            this.btnSendGauge.Visible = false;
            this.btnSendGauge.Click += new EventHandler(this.btnSendGauge_Click);
            // 
            // btnEditGauge
            // 
            this.btnEditGauge.Anchor = AnchorStyles.None;
            this.btnEditGauge.Image = Properties.Resources.EDIT_ICON;
            this.btnEditGauge.Location = new Point(1146, 88);
            this.btnEditGauge.Name = "btnEditGauge";
            this.btnEditGauge.Size = new Size(156, 45);
            this.btnEditGauge.TabIndex = 3;
            this.btnEditGauge.Text = "Edit";
            this.btnEditGauge.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnEditGauge.UseVisualStyleBackColor = true;
            this.btnEditGauge.Visible = false;
            this.btnEditGauge.Click += new EventHandler(this.btnEditGauge_Click);
            // 
            // ucGaugeSettings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grpboxGaugeStatus);
            this.Controls.Add(this.grpboxGaugeProperty);
            this.Controls.Add(this.btnDeleteGauge);
            this.Controls.Add(this.grpBoxHistory);
            this.Controls.Add(this.btnSendGauge);
            this.Controls.Add(this.grpboxSensor);
            this.Controls.Add(this.grpBoxComments);
            this.Controls.Add(this.grpboxGaugeSelection);
            this.Controls.Add(this.btnEditGauge);
            this.Controls.Add(this.grpBoxMemory);
            this.Controls.Add(this.grpBoxMechanics);
            this.Controls.Add(this.grpBoxETISH);
            this.Controls.Add(this.grpBoxTemperature);
            this.Controls.Add(this.grpBoxPressure);
            this.Name = "ucGaugeSettings";
            this.Size = new Size(1419, 329);
            this.Load += new EventHandler(this.ucGaugeSettings_Load);
            this.ClientSizeChanged += new EventHandler(this.ucGaugeSettings_ClientSizeChanged);
            this.grpboxGaugeProperty.ResumeLayout(false);
            this.grpboxGaugeProperty.PerformLayout();
            this.grpboxGaugeSelection.ResumeLayout(false);
            this.grpboxGaugeSelection.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

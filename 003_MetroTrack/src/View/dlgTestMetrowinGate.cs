/*
 * A test dialog that builds tool, job and customer records from its form fields and sends them to
 * a MetrowinGate over a TCP proxy client. The constructor first initializes the tools file reader,
 * then builds the controls, then applies styling and default values, because SetupGraphics fills
 * the gauge-type list from that reader and writes into the controls. On Send, each record is
 * turned into a block and written in order (tool, job, customer) through one BinaryWriter into one
 * memory buffer, and the whole buffer goes out in a single SendData call. The battery start and
 * stop records live inside the job record; the Edit buttons open dlgEditBattery on them. The IDR
 * box is read-only and is rebuilt from the serial number and the current time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using TordaVik.MetrowinProxy.TCP;

using MetroTrack.View.Maintenance;
using MetroTrack.Data;

using TordaVik.Utils;

namespace MetroTrack.View
{
    /// <summary>
    /// Form TestMetrowinGate that sends request to MetrowinGate to check sendings from Metrotrack
    /// </summary>
	public class dlgTestMetrowinGate : System.Windows.Forms.Form
	{
        #region Internal objects
        private TordaVik.MetrowinProxy.TCP.clMetrowinTCPProxyClient _TCPClient;
        /// <summary>
        /// The four record objects are created once and reused by every Send click, so each click
        /// overwrites their fields from the form.
        /// </summary>
        private clToolRecord mToolRecord;
        private clJobRecord mJobRecord;
        private clWellRecord mWellRecord;
        private clCustomerRecord mCustomerRecord;
        #endregion

        #region Internal Components
        private Button btnSend;
        private TextBox txtboxSN;
        private Label lblSNText;
        private TextBox txtboxIDR;
        private Label lblIDRText;
        private TextBox txtboxCustomer;
        private Label lblCustomerText;
        private Label lblGaugeType;
        private ComboBox cmbboxGaugeType;
        private TextBox txtboxWell;
        private Label lblWellText;
        private TextBox txtboxOID;
        private Label lblOID;
        private Label lblStartDate;
        private DateTimePicker dtPickerStart;
        private Label lblStopDate;
        private DateTimePicker dtPickerStop;
        private TextBox txtboxTestNumber;
        private Label lblTestNumber;
        private TextBox txtboxOperator;
        private Label lblOperatorName;
        private TextBox txtboxJobType;
        private Label lblJobType;
        private TextBox txtboxNbGaugesExpected;
        private Label lblNumberOfGaugesExpected;
        private TextBox txtboxMinScanningRate;
        private Label lblMinScanningRate;
        private TextBox txtboxMaxScanningRate;
        private Label lblMaxScanningRate;
        private Label lblBatteryStart;
        private Button btnEditBatteryStart;
        private Label lblBatteryStop;
        private Button btnBatteryStop;
        private Label lblAcquisitionDuration;
        private TextBox txtboxAcquisitionDuration;
        private TextBox txtboxInHoleDuration;
        private Label lblInHoleDuration;
        private TextBox txtboxMaxTemperature;
        private Label lblMaxTemperature;
        private TextBox txtboxMinTemperature;
        private Label lblMinTemperature;
        private TextBox txtboxMaxPressure;
        private Label lblMaxPressure;
        private TextBox txtboxNbPressurePoints;
        private Label lblNbPressurePoints;
        private TextBox txtboxNbTemperaturePoints;
        private Label lblNbTemperaturePoints;
        private TextBox txtboxMaxRunningSpeed;
        private Label lblMaxRunningSpeed;
        private TextBox txtboxComments;
        private Label lblComments;
        private TextBox txtboxFileName;
        private Label lblFileName;
        private TextBox txtboxCountry;
        private Label lblCountry;
        private TextBox txtboxState;
        private Label lblState;
        private TextBox txtboxWellID;
        private Label lblWellID;
        private TextBox txtboxWellField;
        private Label lblWellField;
        private TextBox txtboxWellReservoir;
        private Label lblWellReservoir;
        private TextBox txtboxPressureRange;
        private Label lblPressureRange;
        private TextBox txtboxTemperatureRange;
        private Label lblTemperatureRange;
        private TextBox txtboxMemorySize;
        private Label lblMemorySize;
        private TextBox txtboxRecordingTime;
        private Label lblRecordingTime;
        private Label lblRedundantMemories;
        private CheckBox chkboxRedundant;
        private Label lblCalibrationDate;
        private DateTimePicker dtPickerCalibrationDate;
        private TextBox txtboxOD;
        private Label lblOD;
        private TextBox txtboxGaugeOwner;
        private Label lblGaugeOwner;
        private TextBox txtboxPoNumber;
        private Label lblPoNumber;
        private TextBox txtboxLength;
        private Label lblLength;
        private TextBox txtboxWeight;
        private Label lblWeight;
        private TextBox txtboxToolComments;
        private Label lblToolComments;
        private Button btnNewIDR;
        private TextBox txtboxETIRH;
        private Label lblETIRHText;
        private RadioButton rdbtnSI;
        private RadioButton rdbtnImperial;
        private IContainer components = null;
        #endregion

        /// <summary>
        /// Create a new TestMetrowinGate
        /// </summary>
		public dlgTestMetrowinGate()
		{
            // Init ToolsReader for product selection
            TordaVik.ToolsFileReader.clToolsFileReader.GetInstance().Initialize(Application.StartupPath);

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            
            // Must follow InitializeComponent, because it styles and fills controls that are
            // created there, and must follow the tools reader initialization, because it reads the
            // defined products.
            SetupGraphics();

            // Create the TCP client and connect it to the server
            _TCPClient = clMetrowinTCPProxy.GetInstance().GetClient("127.0.0.1", clMetrowinTCPProxy.SOCKET_PORT_DATA);

            // Création objet outil
            mToolRecord = new clToolRecord();
            // The job record must exist before the battery lines below, which write into its
            // BatteryRecordStart and BatteryRecordStop sub-records.
            mJobRecord = new clJobRecord();
            mWellRecord = new clWellRecord();
            mCustomerRecord = new clCustomerRecord();

            // Set battery level
            mJobRecord.BatteryRecordStart.SN = 0x7B;
            // Start and stop battery records get the same SN and Type and differ only in
            // Remaining; the Edit buttons can change them later.
            mJobRecord.BatteryRecordStart.Type = "P15";
            mJobRecord.BatteryRecordStart.Remaining = 0x4B0;
            mJobRecord.BatteryRecordStop.SN = 0x7B;
            mJobRecord.BatteryRecordStop.Type = "P15";
            mJobRecord.BatteryRecordStop.Remaining = 0x384;
        }

        /// <summary>
        /// Set up the appearance of graphical controls
        /// </summary>
        private void SetupGraphics()
        {
            // The form's own background is set directly; ApplyColors below works on the Controls
            // collection.
            BackColor = clAppearance.BackColorLevel2;

            // Backcolor, BackColor selected, "backcolor of Text-ComboBox and ListBox", TextColor
            TordaVik.Managers.clGraphicalSettings.GetInstance().ApplyColors(Controls,
                    clAppearance.BackColorLevel2,
                    clAppearance.BackColorLevel2,
                    clAppearance.BackColorLevel3,
                    clAppearance.TitleColor);

            // Set fonts
            TordaVik.Managers.clGraphicalSettings.GetInstance().ApplyFont(Controls, TordaVik.Managers.clGraphicalSettings.GetInstance().FontTextSmall);
            
            // Set after ApplyColors and ApplyFont so that this colour for the Send button is not
            // overwritten by the general pass.
            btnSend.BackColor = TordaVik.Managers.clGraphicalSettings.GetInstance().BackColorCombo;

            // Product selection
            cmbboxGaugeType.Items.AddRange(TordaVik.ToolsFileReader.clToolsFileReader.GetInstance().GetDefinedProducts());
            // With no defined products, nothing is selected; SelectedItem is then null, and
            // btnSend_Click throws on ToString, which its catch block reports.
            if (cmbboxGaugeType.Items.Count > 0)
                cmbboxGaugeType.SelectedIndex = 0;

            // Set default values
            SetDefaultValues();
        }

        /// <summary>
        /// Set up the default values for testing metrowin gate.
        /// </summary>
        private void SetDefaultValues()
        {
            // Checking SI fires rdbuttonSI_CheckedChanged, which unchecks Imperial, so the SI unit
            // set is the default.
            rdbtnSI.Checked = true;
            // Setting the SN text fires txtboxSN_TextChanged, which already fills the IDR box.
            txtboxSN.Text = "1";
            // The IDR depends on the SN, so it is set after the SN default.
            txtboxIDR.Text = GenerateIDR(txtboxSN.Text);
            txtboxPressureRange.Text = "690";
            txtboxTemperatureRange.Text = "150";
            txtboxMemorySize.Text = "1024";
            txtboxRecordingTime.Text = "0";
            chkboxRedundant.Checked = true;
            // All three date pickers start at the moment the dialog opens.
            dtPickerCalibrationDate.Value = DateTime.Now;
            txtboxOD.Text = "12";
            txtboxGaugeOwner.Text = "Gauge owner";
            txtboxPoNumber.Text = "PO Number";
            txtboxLength.Text = "1236";
            txtboxWeight.Text = "5";
            txtboxToolComments.Text = "comments";
            txtboxOID.Text = "OID1";
            dtPickerStart.Value = DateTime.Now;
            dtPickerStop.Value = DateTime.Now;
            txtboxTestNumber.Text = "1";
            txtboxOperator.Text = "Operator1";
            txtboxJobType.Text = "Job type";
            txtboxNbGaugesExpected.Text = "1";
            txtboxMinScanningRate.Text = "4";
            txtboxMaxScanningRate.Text = "4";
            // The labels give these two durations in milliseconds; both are parsed as doubles on
            // Send.
            txtboxAcquisitionDuration.Text = "100000";
            txtboxInHoleDuration.Text = "50000";
            txtboxMaxTemperature.Text = "138";
            txtboxMinTemperature.Text = "26";
            txtboxMaxPressure.Text = "1200";
            txtboxNbPressurePoints.Text = "2000";
            txtboxNbTemperaturePoints.Text = "3000";
            txtboxMaxRunningSpeed.Text = "10";
            txtboxComments.Text = "comments";
            txtboxFileName.Text = "FileName.p3w";
            // The decimal point here goes through clMisc.ConvertDecimalSeparator before parsing on
            // Send.
            txtboxETIRH.Text = "10.0";
            txtboxCustomer.Text = "Customer1";
            txtboxCountry.Text = "Country";
            txtboxState.Text = "State";
            txtboxWell.Text = "Well1";
            txtboxWellID.Text = "ID";
            txtboxWellField.Text = "Field";
            txtboxWellReservoir.Text = "Reservoir";
        }

        /// <summary>
        /// Generate IDR from SN and seconds from 1/1/2000
        /// </summary>
        private string GenerateIDR(string pSN)
        {
            // The result is the SN text, an underscore, then the seconds count; for example, SN
            // "1" with a seconds value of 500 gives "1_500". An empty SN yields a string that
            // starts with the underscore.
            return pSN + "_" + clDate.GetSecondsFromDateTime(DateTime.Now).ToString();
        }
        
        /// <summary>
        /// Builds the config block, then fills and writes the tool, job and customer blocks in that
        /// order into one buffer, and sends the buffer. Any exception on the way (a bad number, a
        /// missing product selection, a send failure) skips the rest and goes to the error manager.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            // One buffer collects every block, so the receiver gets them back to back in write
            // order within a single send.
            MemoryStream lMemoryStream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(lMemoryStream);
            try
            {
                
                // Configurateur
                MetroTrack.Data.MetrowinBlocks.clConfigBlock lConfigBlock = new MetroTrack.Data.MetrowinBlocks.clConfigBlock();

                // Create 3 units
                if (rdbtnSI.Checked)
                {
                    // Both branches create exactly three units (pressure, temperature, depth);
                    // only the factors and names differ.
                    lConfigBlock.NbUnits = 3;
                    lConfigBlock.Units = new MetroTrack.Config.clUnitRecord[3];

                    // SI units use factor 1 and offset 0: bar, degC and mm.
                    lConfigBlock.Units[0] = new MetroTrack.Config.clUnitRecord();
                    lConfigBlock.Units[0].MainUnit = TordaVik.GaugeStructure.teMainUnit.U_PRESSURE;
                    lConfigBlock.Units[0].Ca = 1;
                    lConfigBlock.Units[0].Cb = 0;
                    lConfigBlock.Units[0].Name = "bar";

                    lConfigBlock.Units[1] = new MetroTrack.Config.clUnitRecord();
                    lConfigBlock.Units[1].MainUnit = TordaVik.GaugeStructure.teMainUnit.U_TEMPERATURE;
                    lConfigBlock.Units[1].Ca = 1;
                    lConfigBlock.Units[1].Cb = 0;
                    lConfigBlock.Units[1].Name = "degC";

                    lConfigBlock.Units[2] = new MetroTrack.Config.clUnitRecord();
                    lConfigBlock.Units[2].MainUnit = TordaVik.GaugeStructure.teMainUnit.U_DEPTH;
                    lConfigBlock.Units[2].Ca = 1;
                    lConfigBlock.Units[2].Cb = 0;
                    lConfigBlock.Units[2].Name = "mm";
                }
                else
                {
                    lConfigBlock.NbUnits = 3;
                    lConfigBlock.Units = new MetroTrack.Config.clUnitRecord[3];

                    lConfigBlock.Units[0] = new MetroTrack.Config.clUnitRecord();
                    lConfigBlock.Units[0].MainUnit = TordaVik.GaugeStructure.teMainUnit.U_PRESSURE;
                    // The Imperial set pairs pressure with 14.5038 and the name psia; 10 with this
                    // factor gives 145.038.
                    lConfigBlock.Units[0].Ca = 14.5038;
                    lConfigBlock.Units[0].Cb = 0;
                    lConfigBlock.Units[0].Name = "psia";

                    lConfigBlock.Units[1] = new MetroTrack.Config.clUnitRecord();
                    lConfigBlock.Units[1].MainUnit = TordaVik.GaugeStructure.teMainUnit.U_TEMPERATURE;
                    // 1.8 and 32 are the standard Celsius-to-Fahrenheit factor and offset: 100
                    // degC gives 100 × 1.8 + 32 = 212.
                    lConfigBlock.Units[1].Ca = 1.8;
                    lConfigBlock.Units[1].Cb = 32;
                    lConfigBlock.Units[1].Name = "degF";

                    lConfigBlock.Units[2] = new MetroTrack.Config.clUnitRecord();
                    lConfigBlock.Units[2].MainUnit = TordaVik.GaugeStructure.teMainUnit.U_DEPTH;
                    // 0.0393701 is the mm-to-inch factor; 1236 mm gives about 48.66 inch.
                    lConfigBlock.Units[2].Ca = 0.0393701;
                    lConfigBlock.Units[2].Cb = 0;
                    lConfigBlock.Units[2].Name = "inch";
                }

                // Throws when no product is selected, because SelectedItem is null.
                mToolRecord.Type = cmbboxGaugeType.SelectedItem.ToString();
                // long.Parse throws FormatException on empty or non-numeric text; the catch below
                // reports it and nothing is sent.
                mToolRecord.SerialNumber = long.Parse(txtboxSN.Text);
                mToolRecord.PressureRange = int.Parse(txtboxPressureRange.Text);
                mToolRecord.TemperatureRange = int.Parse(txtboxTemperatureRange.Text);
                mToolRecord.MemorySize = int.Parse(txtboxMemorySize.Text);
                // UInt64.Parse rejects negative text with an exception, so a recording time such
                // as "-1" aborts the send.
                mToolRecord.TotalRecordingTime = UInt64.Parse(txtboxRecordingTime.Text);
                mToolRecord.RedundantMemories = chkboxRedundant.Checked;
                mToolRecord.CalibrationDate = dtPickerCalibrationDate.Value;
                // double.Parse uses the current culture, so the text first goes through
                // clMisc.ConvertDecimalSeparator.
                mToolRecord.Od = double.Parse(clMisc.ConvertDecimalSeparator(txtboxOD.Text));
                mToolRecord.GaugeOwner = txtboxGaugeOwner.Text;
                mToolRecord.PoNumber = txtboxPoNumber.Text;
                mToolRecord.Length = double.Parse(clMisc.ConvertDecimalSeparator(txtboxLength.Text));
                mToolRecord.Weight = double.Parse(clMisc.ConvertDecimalSeparator(txtboxWeight.Text));
                // AddComment runs on the same reused tool record on every click.
                mToolRecord.Comments.AddComment(txtboxToolComments.Text);

                // The tool block is filled from the record and written first, so it comes first in
                // the buffer.
                MetroTrack.Data.MetrowinBlocks.clToolRecordBlock lToolBlock = new MetroTrack.Data.MetrowinBlocks.clToolRecordBlock();
                lToolBlock.FromToolRecord(mToolRecord);
                lToolBlock.Write(writer);

                // Create workover record
                mJobRecord.Idr = txtboxIDR.Text;
                mJobRecord.Oid = txtboxOID.Text;
                mJobRecord.StartDate = dtPickerStart.Value;
                mJobRecord.StopDate = dtPickerStop.Value;
                // Integer fields use int.Parse, so text such as "4.5" throws and stops the send.
                mJobRecord.TestNumber = int.Parse(txtboxTestNumber.Text);
                mJobRecord.OperatorName = txtboxOperator.Text;
                mJobRecord.JobType = txtboxJobType.Text;
                mJobRecord.NumberOfGaugesInHoleExpected = int.Parse(txtboxNbGaugesExpected.Text);
                mJobRecord.MinScanningRate = int.Parse(txtboxMinScanningRate.Text);
                mJobRecord.MaxScanningRate = int.Parse(txtboxMaxScanningRate.Text);
                mJobRecord.AcquisitionTime = double.Parse(clMisc.ConvertDecimalSeparator(txtboxAcquisitionDuration.Text));
                mJobRecord.TimeInHole = double.Parse(clMisc.ConvertDecimalSeparator(txtboxInHoleDuration.Text));
                mJobRecord.MaxTemperature = int.Parse(txtboxMaxTemperature.Text);
                mJobRecord.MinTemperature = int.Parse(txtboxMinTemperature.Text);
                mJobRecord.MaxPressure = int.Parse(txtboxMaxPressure.Text);
                mJobRecord.NumberOfPresurePoints = int.Parse(txtboxNbPressurePoints.Text);
                mJobRecord.NumberOfTemperaturePoints = int.Parse(txtboxNbTemperaturePoints.Text);
                mJobRecord.MaxRunningSpeed = int.Parse(txtboxMaxRunningSpeed.Text);
                // As with the tool record, the comment is added to the same reused job record on
                // each click.
                mJobRecord.Comments.AddComment(txtboxComments.Text);
                mJobRecord.FileName = txtboxFileName.Text;
                mJobRecord.Etirh = double.Parse(clMisc.ConvertDecimalSeparator(txtboxETIRH.Text));

                // Written second, after the tool block; it is built from mJobRecord, which also
                // holds the battery records set in the constructor or by the Edit buttons.
                MetroTrack.Data.MetrowinBlocks.clJobRecordBlock lJobRecordBlock = new MetroTrack.Data.MetrowinBlocks.clJobRecordBlock();
                lJobRecordBlock.FromJobRecord(mJobRecord);
                lJobRecordBlock.Write(writer);

                // Create new well
                mWellRecord.Name = txtboxWell.Text;
                // The well record fields are filled from the well text boxes.
                mWellRecord.Reservoir = txtboxWellReservoir.Text;
                mWellRecord.ID = txtboxWellID.Text;
                mWellRecord.Field = txtboxWellField.Text;

                // Create new customer record
                mCustomerRecord.Name = txtboxCustomer.Text;
                mCustomerRecord.Country = txtboxCountry.Text;
                mCustomerRecord.State = txtboxState.Text;

                // Sends customer record
                MetroTrack.Data.MetrowinBlocks.clCustomerRecordBlock lCustomerRecordBlock = new MetroTrack.Data.MetrowinBlocks.clCustomerRecordBlock();
                // The customer block is the last block written into the buffer.
                lCustomerRecordBlock.FromCustomerRecord(mCustomerRecord);
                lCustomerRecordBlock.Write(writer);

                // Reached only when every parse and write above succeeded, so a failed click sends
                // nothing, not a partial buffer.
                _TCPClient.SendData(lMemoryStream.ToArray());
            }
            catch (Exception ex)
            {
                // Errors are reported through the error manager singleton with code -1 and the
                // exception, not thrown to the caller.
                TordaVik.Managers.clErrorManager.GetInstance().SendError(-1, "Error sending data", ex);
            }
            finally
            {
                // Runs on success and on failure, so the writer and buffer are closed after every
                // click.
                writer.Close();
                lMemoryStream.Close();
            }
        }

        /// <summary>
        /// Each edit of the SN, including every keystroke, builds a new IDR with the current time.
        /// </summary>
        private void txtboxSN_TextChanged(object sender, EventArgs e)
        {
            // Generate automatic IDR from SN
            txtboxIDR.Text = GenerateIDR(txtboxSN.Text);
        }

        private void btnEditBatteryStart_Click(object sender, EventArgs e)
        {
            // The dialog receives the job record's start battery record, which the next Send
            // writes as part of the job block.
            dlgEditBattery lBattery = new dlgEditBattery(mJobRecord.BatteryRecordStart, true);
            lBattery.ShowDialog();
        }

        private void btnBatteryStop_Click(object sender, EventArgs e)
        {
            // Same as the start button, but for BatteryRecordStop.
            dlgEditBattery lBattery = new dlgEditBattery(mJobRecord.BatteryRecordStop, true);
            lBattery.ShowDialog();
        }

        private void btnNewIDR_Click(object sender, EventArgs e)
        {
            // Builds a new IDR from the current SN without changing it, giving a new time part.
            txtboxIDR.Text = GenerateIDR(txtboxSN.Text);
        }

        private void rdbuttonSI_CheckedChanged(object sender, EventArgs e)
        {
            // Together with the Imperial handler this keeps exactly one box checked. Checking SI
            // sets Imperial to false; that handler then sets SI to true, which is unchanged, so no
            // further event fires and the chain stops.
            rdbtnImperial.Checked = !rdbtnSI.Checked;
        }

        private void rdbtnImperial_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of the SI handler; checking Imperial unchecks SI.
            rdbtnSI.Checked = !rdbtnImperial.Checked;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components is never assigned in InitializeComponent, so it stays null and this
				// check skips the call.
				if( components != null ) 
				{
					components.Dispose();
				}
			}
			// The base Form disposes the child controls it holds.
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnSend = new System.Windows.Forms.Button();
            this.txtboxSN = new System.Windows.Forms.TextBox();
            this.lblSNText = new System.Windows.Forms.Label();
            this.txtboxIDR = new System.Windows.Forms.TextBox();
            this.lblIDRText = new System.Windows.Forms.Label();
            this.txtboxCustomer = new System.Windows.Forms.TextBox();
            this.lblCustomerText = new System.Windows.Forms.Label();
            this.lblGaugeType = new System.Windows.Forms.Label();
            this.cmbboxGaugeType = new System.Windows.Forms.ComboBox();
            this.txtboxWell = new System.Windows.Forms.TextBox();
            this.lblWellText = new System.Windows.Forms.Label();
            this.txtboxOID = new System.Windows.Forms.TextBox();
            this.lblOID = new System.Windows.Forms.Label();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.dtPickerStart = new System.Windows.Forms.DateTimePicker();
            this.lblStopDate = new System.Windows.Forms.Label();
            this.dtPickerStop = new System.Windows.Forms.DateTimePicker();
            this.txtboxTestNumber = new System.Windows.Forms.TextBox();
            this.lblTestNumber = new System.Windows.Forms.Label();
            this.txtboxOperator = new System.Windows.Forms.TextBox();
            this.lblOperatorName = new System.Windows.Forms.Label();
            this.txtboxJobType = new System.Windows.Forms.TextBox();
            this.lblJobType = new System.Windows.Forms.Label();
            this.txtboxNbGaugesExpected = new System.Windows.Forms.TextBox();
            this.lblNumberOfGaugesExpected = new System.Windows.Forms.Label();
            this.txtboxMinScanningRate = new System.Windows.Forms.TextBox();
            this.lblMinScanningRate = new System.Windows.Forms.Label();
            this.txtboxMaxScanningRate = new System.Windows.Forms.TextBox();
            this.lblMaxScanningRate = new System.Windows.Forms.Label();
            this.lblBatteryStart = new System.Windows.Forms.Label();
            this.btnEditBatteryStart = new System.Windows.Forms.Button();
            this.lblBatteryStop = new System.Windows.Forms.Label();
            this.btnBatteryStop = new System.Windows.Forms.Button();
            this.lblAcquisitionDuration = new System.Windows.Forms.Label();
            this.txtboxAcquisitionDuration = new System.Windows.Forms.TextBox();
            this.txtboxInHoleDuration = new System.Windows.Forms.TextBox();
            this.lblInHoleDuration = new System.Windows.Forms.Label();
            this.txtboxMaxTemperature = new System.Windows.Forms.TextBox();
            this.lblMaxTemperature = new System.Windows.Forms.Label();
            this.txtboxMinTemperature = new System.Windows.Forms.TextBox();
            this.lblMinTemperature = new System.Windows.Forms.Label();
            this.txtboxMaxPressure = new System.Windows.Forms.TextBox();
            this.lblMaxPressure = new System.Windows.Forms.Label();
            this.txtboxNbPressurePoints = new System.Windows.Forms.TextBox();
            this.lblNbPressurePoints = new System.Windows.Forms.Label();
            this.txtboxNbTemperaturePoints = new System.Windows.Forms.TextBox();
            this.lblNbTemperaturePoints = new System.Windows.Forms.Label();
            this.txtboxMaxRunningSpeed = new System.Windows.Forms.TextBox();
            this.lblMaxRunningSpeed = new System.Windows.Forms.Label();
            this.txtboxComments = new System.Windows.Forms.TextBox();
            this.lblComments = new System.Windows.Forms.Label();
            this.txtboxFileName = new System.Windows.Forms.TextBox();
            this.lblFileName = new System.Windows.Forms.Label();
            this.txtboxCountry = new System.Windows.Forms.TextBox();
            this.lblCountry = new System.Windows.Forms.Label();
            this.txtboxState = new System.Windows.Forms.TextBox();
            this.lblState = new System.Windows.Forms.Label();
            this.txtboxWellID = new System.Windows.Forms.TextBox();
            this.lblWellID = new System.Windows.Forms.Label();
            this.txtboxWellField = new System.Windows.Forms.TextBox();
            this.lblWellField = new System.Windows.Forms.Label();
            this.txtboxWellReservoir = new System.Windows.Forms.TextBox();
            this.lblWellReservoir = new System.Windows.Forms.Label();
            this.txtboxPressureRange = new System.Windows.Forms.TextBox();
            this.lblPressureRange = new System.Windows.Forms.Label();
            this.txtboxTemperatureRange = new System.Windows.Forms.TextBox();
            this.lblTemperatureRange = new System.Windows.Forms.Label();
            this.txtboxMemorySize = new System.Windows.Forms.TextBox();
            this.lblMemorySize = new System.Windows.Forms.Label();
            this.txtboxRecordingTime = new System.Windows.Forms.TextBox();
            this.lblRecordingTime = new System.Windows.Forms.Label();
            this.lblRedundantMemories = new System.Windows.Forms.Label();
            this.chkboxRedundant = new System.Windows.Forms.CheckBox();
            this.lblCalibrationDate = new System.Windows.Forms.Label();
            this.dtPickerCalibrationDate = new System.Windows.Forms.DateTimePicker();
            this.txtboxOD = new System.Windows.Forms.TextBox();
            this.lblOD = new System.Windows.Forms.Label();
            this.txtboxGaugeOwner = new System.Windows.Forms.TextBox();
            this.lblGaugeOwner = new System.Windows.Forms.Label();
            this.txtboxPoNumber = new System.Windows.Forms.TextBox();
            this.lblPoNumber = new System.Windows.Forms.Label();
            this.txtboxLength = new System.Windows.Forms.TextBox();
            this.lblLength = new System.Windows.Forms.Label();
            this.txtboxWeight = new System.Windows.Forms.TextBox();
            this.lblWeight = new System.Windows.Forms.Label();
            this.txtboxToolComments = new System.Windows.Forms.TextBox();
            this.lblToolComments = new System.Windows.Forms.Label();
            this.btnNewIDR = new System.Windows.Forms.Button();
            this.txtboxETIRH = new System.Windows.Forms.TextBox();
            this.lblETIRHText = new System.Windows.Forms.Label();
            this.rdbtnSI = new System.Windows.Forms.RadioButton();
            this.rdbtnImperial = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(807, 444);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(216, 112);
            this.btnSend.TabIndex = 46;
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // txtboxSN
            // 
            this.txtboxSN.Location = new System.Drawing.Point(171, 9);
            this.txtboxSN.Name = "txtboxSN";
            this.txtboxSN.Size = new System.Drawing.Size(120, 20);
            this.txtboxSN.TabIndex = 1;
            this.txtboxSN.TextChanged += new System.EventHandler(this.txtboxSN_TextChanged);
            // 
            // lblSNText
            // 
            this.lblSNText.Location = new System.Drawing.Point(12, 9);
            this.lblSNText.Name = "lblSNText";
            this.lblSNText.Size = new System.Drawing.Size(153, 20);
            this.lblSNText.TabIndex = 2;
            this.lblSNText.Text = "SN";
            this.lblSNText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxIDR
            // 
            this.txtboxIDR.Location = new System.Drawing.Point(837, 296);
            this.txtboxIDR.Name = "txtboxIDR";
            this.txtboxIDR.ReadOnly = true;
            this.txtboxIDR.Size = new System.Drawing.Size(186, 20);
            this.txtboxIDR.TabIndex = 44;
            // 
            // lblIDRText
            // 
            this.lblIDRText.Location = new System.Drawing.Point(744, 296);
            this.lblIDRText.Name = "lblIDRText";
            this.lblIDRText.Size = new System.Drawing.Size(87, 20);
            this.lblIDRText.TabIndex = 2;
            this.lblIDRText.Text = "IDR";
            this.lblIDRText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxCustomer
            // 
            this.txtboxCustomer.Location = new System.Drawing.Point(903, 9);
            this.txtboxCustomer.Name = "txtboxCustomer";
            this.txtboxCustomer.Size = new System.Drawing.Size(120, 20);
            this.txtboxCustomer.TabIndex = 37;
            // 
            // lblCustomerText
            // 
            this.lblCustomerText.Location = new System.Drawing.Point(744, 9);
            this.lblCustomerText.Name = "lblCustomerText";
            this.lblCustomerText.Size = new System.Drawing.Size(153, 20);
            this.lblCustomerText.TabIndex = 2;
            this.lblCustomerText.Text = "Customer";
            this.lblCustomerText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGaugeType
            // 
            this.lblGaugeType.Location = new System.Drawing.Point(12, 35);
            this.lblGaugeType.Name = "lblGaugeType";
            this.lblGaugeType.Size = new System.Drawing.Size(153, 20);
            this.lblGaugeType.TabIndex = 2;
            this.lblGaugeType.Text = "Type";
            this.lblGaugeType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbboxGaugeType
            // 
            this.cmbboxGaugeType.FormattingEnabled = true;
            this.cmbboxGaugeType.Location = new System.Drawing.Point(171, 35);
            this.cmbboxGaugeType.Name = "cmbboxGaugeType";
            this.cmbboxGaugeType.Size = new System.Drawing.Size(121, 21);
            this.cmbboxGaugeType.TabIndex = 2;
            // 
            // txtboxWell
            // 
            this.txtboxWell.Location = new System.Drawing.Point(903, 139);
            this.txtboxWell.Name = "txtboxWell";
            this.txtboxWell.Size = new System.Drawing.Size(120, 20);
            this.txtboxWell.TabIndex = 40;
            // 
            // lblWellText
            // 
            this.lblWellText.Location = new System.Drawing.Point(744, 139);
            this.lblWellText.Name = "lblWellText";
            this.lblWellText.Size = new System.Drawing.Size(153, 20);
            this.lblWellText.TabIndex = 2;
            this.lblWellText.Text = "Well";
            this.lblWellText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxOID
            // 
            this.txtboxOID.Location = new System.Drawing.Point(538, 9);
            this.txtboxOID.Name = "txtboxOID";
            this.txtboxOID.Size = new System.Drawing.Size(120, 20);
            this.txtboxOID.TabIndex = 15;
            // 
            // lblOID
            // 
            this.lblOID.Location = new System.Drawing.Point(319, 9);
            this.lblOID.Name = "lblOID";
            this.lblOID.Size = new System.Drawing.Size(205, 20);
            this.lblOID.TabIndex = 2;
            this.lblOID.Text = "OID";
            this.lblOID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStartDate
            // 
            this.lblStartDate.Location = new System.Drawing.Point(319, 35);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(205, 20);
            this.lblStartDate.TabIndex = 2;
            this.lblStartDate.Text = "Start date";
            this.lblStartDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtPickerStart
            // 
            this.dtPickerStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPickerStart.Location = new System.Drawing.Point(538, 35);
            this.dtPickerStart.Name = "dtPickerStart";
            this.dtPickerStart.Size = new System.Drawing.Size(120, 20);
            this.dtPickerStart.TabIndex = 16;
            // 
            // lblStopDate
            // 
            this.lblStopDate.Location = new System.Drawing.Point(319, 61);
            this.lblStopDate.Name = "lblStopDate";
            this.lblStopDate.Size = new System.Drawing.Size(205, 20);
            this.lblStopDate.TabIndex = 2;
            this.lblStopDate.Text = "End date";
            this.lblStopDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtPickerStop
            // 
            this.dtPickerStop.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPickerStop.Location = new System.Drawing.Point(538, 61);
            this.dtPickerStop.Name = "dtPickerStop";
            this.dtPickerStop.Size = new System.Drawing.Size(120, 20);
            this.dtPickerStop.TabIndex = 17;
            // 
            // txtboxTestNumber
            // 
            this.txtboxTestNumber.Location = new System.Drawing.Point(538, 87);
            this.txtboxTestNumber.Name = "txtboxTestNumber";
            this.txtboxTestNumber.Size = new System.Drawing.Size(120, 20);
            this.txtboxTestNumber.TabIndex = 18;
            // 
            // lblTestNumber
            // 
            this.lblTestNumber.Location = new System.Drawing.Point(319, 87);
            this.lblTestNumber.Name = "lblTestNumber";
            this.lblTestNumber.Size = new System.Drawing.Size(205, 20);
            this.lblTestNumber.TabIndex = 2;
            this.lblTestNumber.Text = "Test number";
            this.lblTestNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxOperator
            // 
            this.txtboxOperator.Location = new System.Drawing.Point(538, 113);
            this.txtboxOperator.Name = "txtboxOperator";
            this.txtboxOperator.Size = new System.Drawing.Size(120, 20);
            this.txtboxOperator.TabIndex = 19;
            // 
            // lblOperatorName
            // 
            this.lblOperatorName.Location = new System.Drawing.Point(319, 113);
            this.lblOperatorName.Name = "lblOperatorName";
            this.lblOperatorName.Size = new System.Drawing.Size(205, 20);
            this.lblOperatorName.TabIndex = 2;
            this.lblOperatorName.Text = "Operator";
            this.lblOperatorName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxJobType
            // 
            this.txtboxJobType.Location = new System.Drawing.Point(538, 139);
            this.txtboxJobType.Name = "txtboxJobType";
            this.txtboxJobType.Size = new System.Drawing.Size(120, 20);
            this.txtboxJobType.TabIndex = 20;
            // 
            // lblJobType
            // 
            this.lblJobType.Location = new System.Drawing.Point(319, 139);
            this.lblJobType.Name = "lblJobType";
            this.lblJobType.Size = new System.Drawing.Size(205, 20);
            this.lblJobType.TabIndex = 2;
            this.lblJobType.Text = "Job type";
            this.lblJobType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxNbGaugesExpected
            // 
            this.txtboxNbGaugesExpected.Location = new System.Drawing.Point(538, 165);
            this.txtboxNbGaugesExpected.Name = "txtboxNbGaugesExpected";
            this.txtboxNbGaugesExpected.Size = new System.Drawing.Size(120, 20);
            this.txtboxNbGaugesExpected.TabIndex = 21;
            // 
            // lblNumberOfGaugesExpected
            // 
            this.lblNumberOfGaugesExpected.Location = new System.Drawing.Point(319, 165);
            this.lblNumberOfGaugesExpected.Name = "lblNumberOfGaugesExpected";
            this.lblNumberOfGaugesExpected.Size = new System.Drawing.Size(205, 20);
            this.lblNumberOfGaugesExpected.TabIndex = 2;
            this.lblNumberOfGaugesExpected.Text = "Nb gauges expected";
            this.lblNumberOfGaugesExpected.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxMinScanningRate
            // 
            this.txtboxMinScanningRate.Location = new System.Drawing.Point(538, 191);
            this.txtboxMinScanningRate.Name = "txtboxMinScanningRate";
            this.txtboxMinScanningRate.Size = new System.Drawing.Size(120, 20);
            this.txtboxMinScanningRate.TabIndex = 22;
            // 
            // lblMinScanningRate
            // 
            this.lblMinScanningRate.Location = new System.Drawing.Point(319, 191);
            this.lblMinScanningRate.Name = "lblMinScanningRate";
            this.lblMinScanningRate.Size = new System.Drawing.Size(205, 20);
            this.lblMinScanningRate.TabIndex = 2;
            this.lblMinScanningRate.Text = "Min scanning rate";
            this.lblMinScanningRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxMaxScanningRate
            // 
            this.txtboxMaxScanningRate.Location = new System.Drawing.Point(538, 217);
            this.txtboxMaxScanningRate.Name = "txtboxMaxScanningRate";
            this.txtboxMaxScanningRate.Size = new System.Drawing.Size(120, 20);
            this.txtboxMaxScanningRate.TabIndex = 23;
            // 
            // lblMaxScanningRate
            // 
            this.lblMaxScanningRate.Location = new System.Drawing.Point(319, 217);
            this.lblMaxScanningRate.Name = "lblMaxScanningRate";
            this.lblMaxScanningRate.Size = new System.Drawing.Size(205, 20);
            this.lblMaxScanningRate.TabIndex = 2;
            this.lblMaxScanningRate.Text = "Max scanning rate";
            this.lblMaxScanningRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBatteryStart
            // 
            this.lblBatteryStart.Location = new System.Drawing.Point(319, 243);
            this.lblBatteryStart.Name = "lblBatteryStart";
            this.lblBatteryStart.Size = new System.Drawing.Size(205, 20);
            this.lblBatteryStart.TabIndex = 2;
            this.lblBatteryStart.Text = "BatteryStart";
            this.lblBatteryStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnEditBatteryStart
            // 
            this.btnEditBatteryStart.Location = new System.Drawing.Point(538, 242);
            this.btnEditBatteryStart.Name = "btnEditBatteryStart";
            this.btnEditBatteryStart.Size = new System.Drawing.Size(120, 23);
            this.btnEditBatteryStart.TabIndex = 24;
            this.btnEditBatteryStart.Text = "Edit";
            this.btnEditBatteryStart.UseVisualStyleBackColor = true;
            this.btnEditBatteryStart.Click += new System.EventHandler(this.btnEditBatteryStart_Click);
            // 
            // lblBatteryStop
            // 
            this.lblBatteryStop.Location = new System.Drawing.Point(319, 269);
            this.lblBatteryStop.Name = "lblBatteryStop";
            this.lblBatteryStop.Size = new System.Drawing.Size(205, 20);
            this.lblBatteryStop.TabIndex = 2;
            this.lblBatteryStop.Text = "BatteryStop";
            this.lblBatteryStop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnBatteryStop
            // 
            this.btnBatteryStop.Location = new System.Drawing.Point(538, 268);
            this.btnBatteryStop.Name = "btnBatteryStop";
            this.btnBatteryStop.Size = new System.Drawing.Size(120, 23);
            this.btnBatteryStop.TabIndex = 25;
            this.btnBatteryStop.Text = "Edit";
            this.btnBatteryStop.UseVisualStyleBackColor = true;
            this.btnBatteryStop.Click += new System.EventHandler(this.btnBatteryStop_Click);
            // 
            // lblAcquisitionDuration
            // 
            this.lblAcquisitionDuration.Location = new System.Drawing.Point(319, 295);
            this.lblAcquisitionDuration.Name = "lblAcquisitionDuration";
            this.lblAcquisitionDuration.Size = new System.Drawing.Size(205, 20);
            this.lblAcquisitionDuration.TabIndex = 2;
            this.lblAcquisitionDuration.Text = "Acquisition duration (ms)";
            this.lblAcquisitionDuration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxAcquisitionDuration
            // 
            this.txtboxAcquisitionDuration.Location = new System.Drawing.Point(538, 295);
            this.txtboxAcquisitionDuration.Name = "txtboxAcquisitionDuration";
            this.txtboxAcquisitionDuration.Size = new System.Drawing.Size(120, 20);
            this.txtboxAcquisitionDuration.TabIndex = 26;
            // 
            // txtboxInHoleDuration
            // 
            this.txtboxInHoleDuration.Location = new System.Drawing.Point(538, 321);
            this.txtboxInHoleDuration.Name = "txtboxInHoleDuration";
            this.txtboxInHoleDuration.Size = new System.Drawing.Size(120, 20);
            this.txtboxInHoleDuration.TabIndex = 27;
            // 
            // lblInHoleDuration
            // 
            this.lblInHoleDuration.Location = new System.Drawing.Point(319, 321);
            this.lblInHoleDuration.Name = "lblInHoleDuration";
            this.lblInHoleDuration.Size = new System.Drawing.Size(205, 20);
            this.lblInHoleDuration.TabIndex = 2;
            this.lblInHoleDuration.Text = "In hole duration (ms)";
            this.lblInHoleDuration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxMaxTemperature
            // 
            this.txtboxMaxTemperature.Location = new System.Drawing.Point(538, 347);
            this.txtboxMaxTemperature.Name = "txtboxMaxTemperature";
            this.txtboxMaxTemperature.Size = new System.Drawing.Size(120, 20);
            this.txtboxMaxTemperature.TabIndex = 28;
            // 
            // lblMaxTemperature
            // 
            this.lblMaxTemperature.Location = new System.Drawing.Point(319, 347);
            this.lblMaxTemperature.Name = "lblMaxTemperature";
            this.lblMaxTemperature.Size = new System.Drawing.Size(205, 20);
            this.lblMaxTemperature.TabIndex = 2;
            this.lblMaxTemperature.Text = "Max temperature";
            this.lblMaxTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxMinTemperature
            // 
            this.txtboxMinTemperature.Location = new System.Drawing.Point(538, 374);
            this.txtboxMinTemperature.Name = "txtboxMinTemperature";
            this.txtboxMinTemperature.Size = new System.Drawing.Size(120, 20);
            this.txtboxMinTemperature.TabIndex = 29;
            // 
            // lblMinTemperature
            // 
            this.lblMinTemperature.Location = new System.Drawing.Point(319, 374);
            this.lblMinTemperature.Name = "lblMinTemperature";
            this.lblMinTemperature.Size = new System.Drawing.Size(205, 20);
            this.lblMinTemperature.TabIndex = 2;
            this.lblMinTemperature.Text = "Min temperature";
            this.lblMinTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxMaxPressure
            // 
            this.txtboxMaxPressure.Location = new System.Drawing.Point(538, 401);
            this.txtboxMaxPressure.Name = "txtboxMaxPressure";
            this.txtboxMaxPressure.Size = new System.Drawing.Size(120, 20);
            this.txtboxMaxPressure.TabIndex = 30;
            // 
            // lblMaxPressure
            // 
            this.lblMaxPressure.Location = new System.Drawing.Point(319, 401);
            this.lblMaxPressure.Name = "lblMaxPressure";
            this.lblMaxPressure.Size = new System.Drawing.Size(205, 20);
            this.lblMaxPressure.TabIndex = 2;
            this.lblMaxPressure.Text = "Max pressure";
            this.lblMaxPressure.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxNbPressurePoints
            // 
            this.txtboxNbPressurePoints.Location = new System.Drawing.Point(538, 428);
            this.txtboxNbPressurePoints.Name = "txtboxNbPressurePoints";
            this.txtboxNbPressurePoints.Size = new System.Drawing.Size(120, 20);
            this.txtboxNbPressurePoints.TabIndex = 31;
            // 
            // lblNbPressurePoints
            // 
            this.lblNbPressurePoints.Location = new System.Drawing.Point(319, 428);
            this.lblNbPressurePoints.Name = "lblNbPressurePoints";
            this.lblNbPressurePoints.Size = new System.Drawing.Size(205, 20);
            this.lblNbPressurePoints.TabIndex = 2;
            this.lblNbPressurePoints.Text = "Nb pressure points";
            this.lblNbPressurePoints.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxNbTemperaturePoints
            // 
            this.txtboxNbTemperaturePoints.Location = new System.Drawing.Point(538, 454);
            this.txtboxNbTemperaturePoints.Name = "txtboxNbTemperaturePoints";
            this.txtboxNbTemperaturePoints.Size = new System.Drawing.Size(120, 20);
            this.txtboxNbTemperaturePoints.TabIndex = 32;
            // 
            // lblNbTemperaturePoints
            // 
            this.lblNbTemperaturePoints.Location = new System.Drawing.Point(319, 454);
            this.lblNbTemperaturePoints.Name = "lblNbTemperaturePoints";
            this.lblNbTemperaturePoints.Size = new System.Drawing.Size(205, 20);
            this.lblNbTemperaturePoints.TabIndex = 2;
            this.lblNbTemperaturePoints.Text = "Nb temperature points";
            this.lblNbTemperaturePoints.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxMaxRunningSpeed
            // 
            this.txtboxMaxRunningSpeed.Location = new System.Drawing.Point(538, 480);
            this.txtboxMaxRunningSpeed.Name = "txtboxMaxRunningSpeed";
            this.txtboxMaxRunningSpeed.Size = new System.Drawing.Size(120, 20);
            this.txtboxMaxRunningSpeed.TabIndex = 33;
            // 
            // lblMaxRunningSpeed
            // 
            this.lblMaxRunningSpeed.Location = new System.Drawing.Point(319, 480);
            this.lblMaxRunningSpeed.Name = "lblMaxRunningSpeed";
            this.lblMaxRunningSpeed.Size = new System.Drawing.Size(205, 20);
            this.lblMaxRunningSpeed.TabIndex = 2;
            this.lblMaxRunningSpeed.Text = "Max running speed";
            this.lblMaxRunningSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxComments
            // 
            this.txtboxComments.Location = new System.Drawing.Point(538, 507);
            this.txtboxComments.Name = "txtboxComments";
            this.txtboxComments.Size = new System.Drawing.Size(120, 20);
            this.txtboxComments.TabIndex = 34;
            // 
            // lblComments
            // 
            this.lblComments.Location = new System.Drawing.Point(319, 507);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(205, 20);
            this.lblComments.TabIndex = 2;
            this.lblComments.Text = "Comments";
            this.lblComments.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxFileName
            // 
            this.txtboxFileName.Location = new System.Drawing.Point(538, 533);
            this.txtboxFileName.Name = "txtboxFileName";
            this.txtboxFileName.Size = new System.Drawing.Size(120, 20);
            this.txtboxFileName.TabIndex = 35;
            // 
            // lblFileName
            // 
            this.lblFileName.Location = new System.Drawing.Point(319, 533);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(205, 20);
            this.lblFileName.TabIndex = 2;
            this.lblFileName.Text = "File Name";
            this.lblFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxCountry
            // 
            this.txtboxCountry.Location = new System.Drawing.Point(903, 35);
            this.txtboxCountry.Name = "txtboxCountry";
            this.txtboxCountry.Size = new System.Drawing.Size(120, 20);
            this.txtboxCountry.TabIndex = 38;
            // 
            // lblCountry
            // 
            this.lblCountry.Location = new System.Drawing.Point(744, 35);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new System.Drawing.Size(153, 20);
            this.lblCountry.TabIndex = 2;
            this.lblCountry.Text = "Country";
            this.lblCountry.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxState
            // 
            this.txtboxState.Location = new System.Drawing.Point(903, 61);
            this.txtboxState.Name = "txtboxState";
            this.txtboxState.Size = new System.Drawing.Size(120, 20);
            this.txtboxState.TabIndex = 39;
            // 
            // lblState
            // 
            this.lblState.Location = new System.Drawing.Point(744, 61);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(153, 20);
            this.lblState.TabIndex = 2;
            this.lblState.Text = "State";
            this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxWellID
            // 
            this.txtboxWellID.Location = new System.Drawing.Point(903, 165);
            this.txtboxWellID.Name = "txtboxWellID";
            this.txtboxWellID.Size = new System.Drawing.Size(120, 20);
            this.txtboxWellID.TabIndex = 41;
            // 
            // lblWellID
            // 
            this.lblWellID.Location = new System.Drawing.Point(744, 165);
            this.lblWellID.Name = "lblWellID";
            this.lblWellID.Size = new System.Drawing.Size(153, 20);
            this.lblWellID.TabIndex = 2;
            this.lblWellID.Text = "ID";
            this.lblWellID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxWellField
            // 
            this.txtboxWellField.Location = new System.Drawing.Point(903, 191);
            this.txtboxWellField.Name = "txtboxWellField";
            this.txtboxWellField.Size = new System.Drawing.Size(120, 20);
            this.txtboxWellField.TabIndex = 42;
            // 
            // lblWellField
            // 
            this.lblWellField.Location = new System.Drawing.Point(744, 191);
            this.lblWellField.Name = "lblWellField";
            this.lblWellField.Size = new System.Drawing.Size(153, 20);
            this.lblWellField.TabIndex = 2;
            this.lblWellField.Text = "Field";
            this.lblWellField.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxWellReservoir
            // 
            this.txtboxWellReservoir.Location = new System.Drawing.Point(903, 217);
            this.txtboxWellReservoir.Name = "txtboxWellReservoir";
            this.txtboxWellReservoir.Size = new System.Drawing.Size(120, 20);
            this.txtboxWellReservoir.TabIndex = 43;
            // 
            // lblWellReservoir
            // 
            this.lblWellReservoir.Location = new System.Drawing.Point(744, 217);
            this.lblWellReservoir.Name = "lblWellReservoir";
            this.lblWellReservoir.Size = new System.Drawing.Size(153, 20);
            this.lblWellReservoir.TabIndex = 2;
            this.lblWellReservoir.Text = "Reservoir";
            this.lblWellReservoir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxPressureRange
            // 
            this.txtboxPressureRange.Location = new System.Drawing.Point(171, 61);
            this.txtboxPressureRange.Name = "txtboxPressureRange";
            this.txtboxPressureRange.Size = new System.Drawing.Size(120, 20);
            this.txtboxPressureRange.TabIndex = 3;
            // 
            // lblPressureRange
            // 
            this.lblPressureRange.Location = new System.Drawing.Point(12, 61);
            this.lblPressureRange.Name = "lblPressureRange";
            this.lblPressureRange.Size = new System.Drawing.Size(153, 20);
            this.lblPressureRange.TabIndex = 2;
            this.lblPressureRange.Text = "Pressure range";
            this.lblPressureRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxTemperatureRange
            // 
            this.txtboxTemperatureRange.Location = new System.Drawing.Point(171, 87);
            this.txtboxTemperatureRange.Name = "txtboxTemperatureRange";
            this.txtboxTemperatureRange.Size = new System.Drawing.Size(120, 20);
            this.txtboxTemperatureRange.TabIndex = 4;
            // 
            // lblTemperatureRange
            // 
            this.lblTemperatureRange.Location = new System.Drawing.Point(12, 87);
            this.lblTemperatureRange.Name = "lblTemperatureRange";
            this.lblTemperatureRange.Size = new System.Drawing.Size(153, 20);
            this.lblTemperatureRange.TabIndex = 2;
            this.lblTemperatureRange.Text = "Temperature range";
            this.lblTemperatureRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxMemorySize
            // 
            this.txtboxMemorySize.Location = new System.Drawing.Point(171, 113);
            this.txtboxMemorySize.Name = "txtboxMemorySize";
            this.txtboxMemorySize.Size = new System.Drawing.Size(120, 20);
            this.txtboxMemorySize.TabIndex = 5;
            // 
            // lblMemorySize
            // 
            this.lblMemorySize.Location = new System.Drawing.Point(12, 113);
            this.lblMemorySize.Name = "lblMemorySize";
            this.lblMemorySize.Size = new System.Drawing.Size(153, 20);
            this.lblMemorySize.TabIndex = 2;
            this.lblMemorySize.Text = "Memory size";
            this.lblMemorySize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxRecordingTime
            // 
            this.txtboxRecordingTime.Location = new System.Drawing.Point(171, 139);
            this.txtboxRecordingTime.Name = "txtboxRecordingTime";
            this.txtboxRecordingTime.Size = new System.Drawing.Size(120, 20);
            this.txtboxRecordingTime.TabIndex = 6;
            // 
            // lblRecordingTime
            // 
            this.lblRecordingTime.Location = new System.Drawing.Point(12, 139);
            this.lblRecordingTime.Name = "lblRecordingTime";
            this.lblRecordingTime.Size = new System.Drawing.Size(153, 20);
            this.lblRecordingTime.TabIndex = 2;
            this.lblRecordingTime.Text = "Total recording time";
            this.lblRecordingTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRedundantMemories
            // 
            this.lblRedundantMemories.Location = new System.Drawing.Point(13, 165);
            this.lblRedundantMemories.Name = "lblRedundantMemories";
            this.lblRedundantMemories.Size = new System.Drawing.Size(153, 20);
            this.lblRedundantMemories.TabIndex = 2;
            this.lblRedundantMemories.Text = "Redundant memories";
            this.lblRedundantMemories.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkboxRedundant
            // 
            this.chkboxRedundant.AutoSize = true;
            this.chkboxRedundant.Location = new System.Drawing.Point(171, 168);
            this.chkboxRedundant.Name = "chkboxRedundant";
            this.chkboxRedundant.Size = new System.Drawing.Size(15, 14);
            this.chkboxRedundant.TabIndex = 7;
            this.chkboxRedundant.UseVisualStyleBackColor = true;
            // 
            // lblCalibrationDate
            // 
            this.lblCalibrationDate.Location = new System.Drawing.Point(12, 191);
            this.lblCalibrationDate.Name = "lblCalibrationDate";
            this.lblCalibrationDate.Size = new System.Drawing.Size(153, 20);
            this.lblCalibrationDate.TabIndex = 2;
            this.lblCalibrationDate.Text = "Calibration date";
            this.lblCalibrationDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtPickerCalibrationDate
            // 
            this.dtPickerCalibrationDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPickerCalibrationDate.Location = new System.Drawing.Point(172, 191);
            this.dtPickerCalibrationDate.Name = "dtPickerCalibrationDate";
            this.dtPickerCalibrationDate.Size = new System.Drawing.Size(120, 20);
            this.dtPickerCalibrationDate.TabIndex = 8;
            // 
            // txtboxOD
            // 
            this.txtboxOD.Location = new System.Drawing.Point(171, 217);
            this.txtboxOD.Name = "txtboxOD";
            this.txtboxOD.Size = new System.Drawing.Size(120, 20);
            this.txtboxOD.TabIndex = 9;
            // 
            // lblOD
            // 
            this.lblOD.Location = new System.Drawing.Point(12, 217);
            this.lblOD.Name = "lblOD";
            this.lblOD.Size = new System.Drawing.Size(153, 20);
            this.lblOD.TabIndex = 2;
            this.lblOD.Text = "OD";
            this.lblOD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxGaugeOwner
            // 
            this.txtboxGaugeOwner.Location = new System.Drawing.Point(171, 243);
            this.txtboxGaugeOwner.Name = "txtboxGaugeOwner";
            this.txtboxGaugeOwner.Size = new System.Drawing.Size(120, 20);
            this.txtboxGaugeOwner.TabIndex = 10;
            // 
            // lblGaugeOwner
            // 
            this.lblGaugeOwner.Location = new System.Drawing.Point(12, 243);
            this.lblGaugeOwner.Name = "lblGaugeOwner";
            this.lblGaugeOwner.Size = new System.Drawing.Size(153, 20);
            this.lblGaugeOwner.TabIndex = 2;
            this.lblGaugeOwner.Text = "Gauge owner";
            this.lblGaugeOwner.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxPoNumber
            // 
            this.txtboxPoNumber.Location = new System.Drawing.Point(171, 269);
            this.txtboxPoNumber.Name = "txtboxPoNumber";
            this.txtboxPoNumber.Size = new System.Drawing.Size(120, 20);
            this.txtboxPoNumber.TabIndex = 11;
            // 
            // lblPoNumber
            // 
            this.lblPoNumber.Location = new System.Drawing.Point(12, 269);
            this.lblPoNumber.Name = "lblPoNumber";
            this.lblPoNumber.Size = new System.Drawing.Size(153, 20);
            this.lblPoNumber.TabIndex = 2;
            this.lblPoNumber.Text = "PO number";
            this.lblPoNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxLength
            // 
            this.txtboxLength.Location = new System.Drawing.Point(171, 295);
            this.txtboxLength.Name = "txtboxLength";
            this.txtboxLength.Size = new System.Drawing.Size(120, 20);
            this.txtboxLength.TabIndex = 12;
            // 
            // lblLength
            // 
            this.lblLength.Location = new System.Drawing.Point(12, 295);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(153, 20);
            this.lblLength.TabIndex = 2;
            this.lblLength.Text = "Length";
            this.lblLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxWeight
            // 
            this.txtboxWeight.Location = new System.Drawing.Point(172, 321);
            this.txtboxWeight.Name = "txtboxWeight";
            this.txtboxWeight.Size = new System.Drawing.Size(120, 20);
            this.txtboxWeight.TabIndex = 13;
            // 
            // lblWeight
            // 
            this.lblWeight.Location = new System.Drawing.Point(13, 321);
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.Size = new System.Drawing.Size(153, 20);
            this.lblWeight.TabIndex = 2;
            this.lblWeight.Text = "Weight";
            this.lblWeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxToolComments
            // 
            this.txtboxToolComments.Location = new System.Drawing.Point(171, 347);
            this.txtboxToolComments.Name = "txtboxToolComments";
            this.txtboxToolComments.Size = new System.Drawing.Size(120, 20);
            this.txtboxToolComments.TabIndex = 14;
            // 
            // lblToolComments
            // 
            this.lblToolComments.Location = new System.Drawing.Point(12, 347);
            this.lblToolComments.Name = "lblToolComments";
            this.lblToolComments.Size = new System.Drawing.Size(153, 20);
            this.lblToolComments.TabIndex = 2;
            this.lblToolComments.Text = "Comments";
            this.lblToolComments.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnNewIDR
            // 
            this.btnNewIDR.Location = new System.Drawing.Point(837, 321);
            this.btnNewIDR.Name = "btnNewIDR";
            this.btnNewIDR.Size = new System.Drawing.Size(186, 23);
            this.btnNewIDR.TabIndex = 45;
            this.btnNewIDR.Text = "new IDR";
            this.btnNewIDR.UseVisualStyleBackColor = true;
            this.btnNewIDR.Click += new System.EventHandler(this.btnNewIDR_Click);
            // 
            // txtboxETIRH
            // 
            this.txtboxETIRH.Location = new System.Drawing.Point(538, 563);
            this.txtboxETIRH.Name = "txtboxETIRH";
            this.txtboxETIRH.Size = new System.Drawing.Size(120, 20);
            this.txtboxETIRH.TabIndex = 36;
            // 
            // lblETIRHText
            // 
            this.lblETIRHText.Location = new System.Drawing.Point(319, 563);
            this.lblETIRHText.Name = "lblETIRHText";
            this.lblETIRHText.Size = new System.Drawing.Size(205, 20);
            this.lblETIRHText.TabIndex = 2;
            this.lblETIRHText.Text = "ETIRH";
            this.lblETIRHText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rdbtnSI
            // 
            this.rdbtnSI.AutoSize = true;
            this.rdbtnSI.Location = new System.Drawing.Point(33, 428);
            this.rdbtnSI.Name = "rdbtnSI";
            this.rdbtnSI.Size = new System.Drawing.Size(41, 17);
            this.rdbtnSI.TabIndex = 47;
            this.rdbtnSI.TabStop = true;
            this.rdbtnSI.Text = "S.I.";
            this.rdbtnSI.UseVisualStyleBackColor = true;
            this.rdbtnSI.CheckedChanged += new System.EventHandler(this.rdbuttonSI_CheckedChanged);
            // 
            // rdbtnImperial
            // 
            this.rdbtnImperial.AutoSize = true;
            this.rdbtnImperial.Location = new System.Drawing.Point(33, 456);
            this.rdbtnImperial.Name = "rdbtnImperial";
            this.rdbtnImperial.Size = new System.Drawing.Size(61, 17);
            this.rdbtnImperial.TabIndex = 47;
            this.rdbtnImperial.TabStop = true;
            this.rdbtnImperial.Text = "Imperial";
            this.rdbtnImperial.UseVisualStyleBackColor = true;
            this.rdbtnImperial.CheckedChanged += new System.EventHandler(this.rdbtnImperial_CheckedChanged);
            // 
            // dlgTestMetrowinGate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1035, 593);
            this.Controls.Add(this.rdbtnImperial);
            this.Controls.Add(this.rdbtnSI);
            this.Controls.Add(this.btnNewIDR);
            this.Controls.Add(this.chkboxRedundant);
            this.Controls.Add(this.btnBatteryStop);
            this.Controls.Add(this.btnEditBatteryStart);
            this.Controls.Add(this.dtPickerStop);
            this.Controls.Add(this.dtPickerCalibrationDate);
            this.Controls.Add(this.dtPickerStart);
            this.Controls.Add(this.cmbboxGaugeType);
            this.Controls.Add(this.lblWellReservoir);
            this.Controls.Add(this.lblWellField);
            this.Controls.Add(this.lblWellID);
            this.Controls.Add(this.lblWellText);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.lblCountry);
            this.Controls.Add(this.lblCustomerText);
            this.Controls.Add(this.lblIDRText);
            this.Controls.Add(this.lblStopDate);
            this.Controls.Add(this.lblETIRHText);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.lblComments);
            this.Controls.Add(this.lblMaxRunningSpeed);
            this.Controls.Add(this.lblNbTemperaturePoints);
            this.Controls.Add(this.lblNbPressurePoints);
            this.Controls.Add(this.lblMaxPressure);
            this.Controls.Add(this.lblMinTemperature);
            this.Controls.Add(this.lblMaxTemperature);
            this.Controls.Add(this.lblInHoleDuration);
            this.Controls.Add(this.lblAcquisitionDuration);
            this.Controls.Add(this.lblGaugeType);
            this.Controls.Add(this.lblBatteryStop);
            this.Controls.Add(this.lblStartDate);
            this.Controls.Add(this.lblBatteryStart);
            this.Controls.Add(this.lblMaxScanningRate);
            this.Controls.Add(this.lblMinScanningRate);
            this.Controls.Add(this.lblNumberOfGaugesExpected);
            this.Controls.Add(this.lblJobType);
            this.Controls.Add(this.lblOperatorName);
            this.Controls.Add(this.lblTestNumber);
            this.Controls.Add(this.lblOID);
            this.Controls.Add(this.lblRedundantMemories);
            this.Controls.Add(this.lblCalibrationDate);
            this.Controls.Add(this.lblToolComments);
            this.Controls.Add(this.lblWeight);
            this.Controls.Add(this.lblLength);
            this.Controls.Add(this.lblPoNumber);
            this.Controls.Add(this.lblGaugeOwner);
            this.Controls.Add(this.lblOD);
            this.Controls.Add(this.lblRecordingTime);
            this.Controls.Add(this.lblMemorySize);
            this.Controls.Add(this.lblTemperatureRange);
            this.Controls.Add(this.lblPressureRange);
            this.Controls.Add(this.lblSNText);
            this.Controls.Add(this.txtboxWellReservoir);
            this.Controls.Add(this.txtboxWellField);
            this.Controls.Add(this.txtboxWellID);
            this.Controls.Add(this.txtboxWell);
            this.Controls.Add(this.txtboxState);
            this.Controls.Add(this.txtboxCountry);
            this.Controls.Add(this.txtboxCustomer);
            this.Controls.Add(this.txtboxETIRH);
            this.Controls.Add(this.txtboxIDR);
            this.Controls.Add(this.txtboxFileName);
            this.Controls.Add(this.txtboxComments);
            this.Controls.Add(this.txtboxMaxRunningSpeed);
            this.Controls.Add(this.txtboxNbTemperaturePoints);
            this.Controls.Add(this.txtboxNbPressurePoints);
            this.Controls.Add(this.txtboxMaxPressure);
            this.Controls.Add(this.txtboxMinTemperature);
            this.Controls.Add(this.txtboxMaxTemperature);
            this.Controls.Add(this.txtboxInHoleDuration);
            this.Controls.Add(this.txtboxAcquisitionDuration);
            this.Controls.Add(this.txtboxMaxScanningRate);
            this.Controls.Add(this.txtboxMinScanningRate);
            this.Controls.Add(this.txtboxNbGaugesExpected);
            this.Controls.Add(this.txtboxJobType);
            this.Controls.Add(this.txtboxOperator);
            this.Controls.Add(this.txtboxTestNumber);
            this.Controls.Add(this.txtboxOID);
            this.Controls.Add(this.txtboxToolComments);
            this.Controls.Add(this.txtboxWeight);
            this.Controls.Add(this.txtboxLength);
            this.Controls.Add(this.txtboxPoNumber);
            this.Controls.Add(this.txtboxGaugeOwner);
            this.Controls.Add(this.txtboxOD);
            this.Controls.Add(this.txtboxRecordingTime);
            this.Controls.Add(this.txtboxMemorySize);
            this.Controls.Add(this.txtboxTemperatureRange);
            this.Controls.Add(this.txtboxPressureRange);
            this.Controls.Add(this.txtboxSN);
            this.Controls.Add(this.btnSend);
            this.Name = "dlgTestMetrowinGate";
            this.ShowIcon = false;
            this.Text = "Test Metrowin Gate";
            this.ResumeLayout(false);
            this.PerformLayout();
        
        }
		#endregion

    }
}

using System;
using System.Collections;
using System.IO.Ports;
using System.Windows.Forms;
using TordaVik.BatteryDataFileReader;
using TordaVik.Managers;
using MetroToolBox.Utils;

namespace MetroToolBox.BatteryRescue
{
    public partial class BatteryRescueForm : TordaVik.Managers.dlgChild
    {
        /// <summary>
        /// Only this array is declared here; the upload always passes "230400" to the model.
        /// </summary>
        private int[]      BAUD_RATES = { 1200, 9600, 19200, 115200 };

        private clUploadModel   mModel;

        /// <summary>
        /// Written only by ResetDebugMode; the constructor hands its debug mode straight to the
        /// model.
        /// </summary>
        private     uint       mDebugMode;
        /// <summary>
        /// Bit 0x100 of the debug mode turns on this mode, which shows the COM port picker and uses
        /// its selection instead of mComPort.
        /// </summary>
        private     bool       mIsSuperDebugMode;
        private     string     mComPort;

        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        /// <param name="pDebugMode">Mode de débug à utiliser</param>
        /// <param name="pIsStandAlone">Est-ce que le dlg est appellé en standalone</param>
        /// <param name="pComPort">Le port COM à utiliser si appellé en standalone</param>
        /// <param name="pReference"> La référence de la MainForm</param>
        public BatteryRescueForm(uint pDebugMode, bool pIsStandAlone, string pComPort, IMainForm pReference)
            : base(pReference)
        {
            //Dans le cas du SmartTester, les batteries sont toujours disponibles
            clBatteryDataFileReader.GetInstance().Initialize(Application.StartupPath);

            //Etat du super debugging mode
            mIsSuperDebugMode = ((pDebugMode & (uint)TordaVik.Debugger.DEBUG.SUPER_DEBUG) != 0);
            //Assigner le com port si en standalon
            mComPort = pComPort;
           

            //Désactiver le DlgChild parent (MainForm) s'il est en Standalone
            if (pIsStandAlone)
            {
                // In standalone mode the settings dialog runs before InitializeComponent, so the
                // language is set before SetString reads any text.
                dlgInputSettings inputSettings = new dlgInputSettings(!mIsSuperDebugMode, false);
                inputSettings.ShowDialog();
                clLanguageManager.GetInstance().SetLanguage(inputSettings.Language);
                // Outside the super debug mode the COM port comes from the settings dialog, since
                // the port picker stays hidden.
                if (!mIsSuperDebugMode)
                {
                    //Elle pourrait etre assigner dans la version non cachee
                    mComPort = inputSettings.ComPort;
                }
            }


            // SetupGraphics and SetString write to controls, so both must run after
            // InitializeComponent.
            InitializeComponent();
            SetupGraphics();
			SetString();

            // Selecting index 0 below raises SelectedIndexChanged, so the battery list must be
            // filled first; with no batteries, setting index 0 throws.
            PopulateComboBoxes();

            // "0" parses as a ulong, so Start stays enabled after the serial number TextChanged
            // handler runs.
            txtBoxSerialNumberValue.Text = "0";

            // The model is built after the combo boxes are filled, so handlers raised while
            // filling see mModel as null.
            mModel = new clUploadModel();

            //Debug Mode Setup
            mModel.SetDebugMode(pDebugMode);
        }

        /// <summary>
        /// Fonction privée qui va chercher les battery names
        /// dans le fichier xml pour les mettres dans la combobox.
        /// On ajoute également tous les com ports du PC dans la combobox
        /// </summary>
        private void PopulateComboBoxes()
        {
            // With no port on the PC the list is empty, and setting index 0 below would throw in
            // the super debug mode.
            cmbBoxComPort.Items.AddRange(SerialPort.GetPortNames());

            // A saved port that is no longer present leaves no selection, and Start would then
            // fail on the null SelectedItem.
            if (mIsSuperDebugMode)
            {
                //Load last combo com Port
                if (Settings1.Default.COM_PORT != string.Empty)
                {
                    //Try to get previously saved COM Port
                    int index = cmbBoxComPort.FindStringExact(Settings1.Default.COM_PORT);
                    //Set seleted COM port
                    if (index >= 0)
                        cmbBoxComPort.SelectedIndex = index;
                }
                else
                    cmbBoxComPort.SelectedIndex = 0;
            }
            //Populate Battery type
            ArrayList batteriesList = clBatteryDataFileReader.GetInstance().GetBatteries();
            foreach (clAbstractBattery battery in batteriesList)
            {
                //Ajout du nom des batteries dans la comboBox
                cmbBoxBatteryName.Items.Add(battery.Name);
            }
            //Séléctionnner le premier item
            cmbBoxBatteryName.SelectedIndex = 0;

            // The list is not DropDownList, so a free value can be typed; the TextChanged handler
            // limits it to 0..100.
            cmbBoxPercentageValue.Items.Add("0");
            cmbBoxPercentageValue.Items.Add("25");
            cmbBoxPercentageValue.Items.Add("50");
            cmbBoxPercentageValue.Items.Add("75");
            cmbBoxPercentageValue.Items.Add("100");
            cmbBoxPercentageValue.SelectedIndex = 0;
        }

        /// <summary>
        /// Fonction privée qui assigne les couleurs (back color) aux controls
        /// déclarés ds le .designer. S'occupe egalement des fonts.
        /// </summary>
        private void SetupGraphics()
        {
            BackColor = clGraphicalSettings.GetInstance().BackColor;

            clGraphicalSettings.GetInstance().ApplyColors(this.Controls);

            btnStart.BackColor = System.Drawing.Color.White;

            lblBatteryType.Font = clGraphicalSettings.GetInstance().FontText;
            cmbBoxBatteryName.Font = clGraphicalSettings.GetInstance().FontText;
            lblComPortText.Font = clGraphicalSettings.GetInstance().FontText;
            cmbBoxComPort.Font = clGraphicalSettings.GetInstance().FontText;
            lblSerialNumberText.Font = clGraphicalSettings.GetInstance().FontText;
            txtBoxSerialNumberValue.Font = clGraphicalSettings.GetInstance().FontText;
            btnExit.Font = clGraphicalSettings.GetInstance().FontText;
            btnStart.Font = clGraphicalSettings.GetInstance().FontText;
            cmbBoxPercentageValue.Font = clGraphicalSettings.GetInstance().FontText;
            lblPercentage.Font = clGraphicalSettings.GetInstance().FontText;

            #region Standalone
            // The port picker is shown only in the super debug mode; otherwise the remaining
            // controls are laid out again over the whole height.
            if (mIsSuperDebugMode)
            {
                lblComPortText.Visible = true;
                cmbBoxComPort.Visible = true;
            }
            else
            {
                lblComPortText.Visible = false;
                cmbBoxComPort.Visible = false;

                //5th Margin 

                int fifthOY = 5;
                int fifthOX = lblBatteryType.Location.X;

                // The usable height: the client height minus a 5 px margin at top and bottom.
                int TotalHeight = this.ClientSize.Height - (fifthOY * 2);
                int TotSpace = (lblBatteryType.Height +
                                cmbBoxBatteryName.Height +
                                lblSerialNumberText.Height +
                                txtBoxSerialNumberValue.Height +
                                lblPercentage.Height +
                                cmbBoxPercentageValue.Height +
                                btnExit.Height);
                int LeftOver = TotalHeight - TotSpace;
                // Three equal gaps split the free space between the four label/control groups, for
                // example (218 - 199) / 3 = 6 px.
                int gaps = LeftOver / 3;

                int OY = fifthOY;

                lblBatteryType.Location = new System.Drawing.Point(fifthOX, OY);
                OY += lblBatteryType.Height;
                cmbBoxBatteryName.Location = new System.Drawing.Point(fifthOX, OY);
                OY += (cmbBoxBatteryName.Height + gaps);
                lblSerialNumberText.Location = new System.Drawing.Point(fifthOX, OY);
                OY += lblSerialNumberText.Height;
                txtBoxSerialNumberValue.Location = new System.Drawing.Point(fifthOX, OY);
                OY += (txtBoxSerialNumberValue.Height + gaps);
                lblPercentage.Location = new System.Drawing.Point(fifthOX, OY);
                OY += lblPercentage.Height;
                cmbBoxPercentageValue.Location = new System.Drawing.Point(fifthOX, OY);
                OY += (cmbBoxPercentageValue.Height + gaps);
                btnExit.Location = new System.Drawing.Point(fifthOX, OY);
                btnExit.Width = cmbBoxBatteryName.Width;
                // The Exit button takes whatever height is left, so rounding in gaps never leaves
                // space at the bottom.
                btnExit.Height = this.ClientSize.Height - OY - fifthOY;
                btnStart.Height = this.ClientSize.Height - (2 * fifthOY);
                btnStart.Location = new System.Drawing.Point(btnStart.Location.X, fifthOY);
            }
#endregion

        }

		/// <summary>
		/// Fonction privée qui assigne à chaque controle le texte traduit
		/// par le Language Manager
		/// </summary>
		private void SetString()
		{
			Text = clLanguageManager.GetInstance().GetString("BATTERY_RESCUE_TEXT");
			// The leading line break pushes the text below the image on the Start button.
			btnStart.Text = "\r\n"+ clLanguageManager.GetInstance().GetString("UPLOADER_START_TEXT");
            btnExit.Text = clLanguageManager.GetInstance().GetString("BTN_EXIT_TEXT");
			lblComPortText.Text = clLanguageManager.GetInstance().GetString("UPLOADER_COM_PORT_TEXT");
            lblBatteryType.Text = clLanguageManager.GetInstance().GetString("BATTERY_TYPE_TEXT");
            lblSerialNumberText.Text = clLanguageManager.GetInstance().GetString("BATTERY_SN_TEXT");
            lblPercentage.Text = clLanguageManager.GetInstance().GetString("BATTERY_RESCUE_USAGE_TEXT");
		}

        /// <summary>
        /// Fonction privée qui remet le mode de débug à zéro, pour le log
        /// et pour le model
        /// </summary>
        private void ResetDebugMode()
        {
            mDebugMode = 0;
            TordaVik.Utils.clDebugLog.GetInstance().SetDebugMode(mDebugMode);
            if (mModel != null)
                mModel.SetDebugMode(mDebugMode);
        }

        /// <summary>
        /// Fonction qui gets the integer value in the combo-box pPercentageValue
        /// </summary>
        /// <returns></returns>
        private int GetPerventageUsedValue()
        {
            // A chosen list item is always one of the fixed values 0..100 and parses directly.
            if (cmbBoxPercentageValue.SelectedItem != null)
                return int.Parse(cmbBoxPercentageValue.SelectedItem.ToString());
            else
            {
                int newValue = 0;
                // Typed text outside 0..100 shows an error and is sent as 0.
                if (!int.TryParse(cmbBoxPercentageValue.Text, out newValue) || newValue > 100 || newValue < 0)
                {
                    MessageBox.Show(clLanguageManager.GetInstance().GetString("BATTERY_RESCUE_USAGE_TEXT") + " : " + clLanguageManager.GetInstance().GetString("ERROR_INVALID_ENTRY"), clLanguageManager.GetInstance().GetString("ERROR"));
                    return 0;
                }
                else
                    return int.Parse(cmbBoxPercentageValue.Text);
            }
        }
        /// <summary>
        /// Fermeture de la boite de dialogue
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Fonction appelée si on clique sur le bouton btnStart.
        /// S'occupe d'appeler le model afin de de transmettre la batterie
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStart_Click(object sender, EventArgs e)
        {
            ulong serialNumber;
            
            //Check if valid serial number
            if (!ulong.TryParse(txtBoxSerialNumberValue.Text, out serialNumber))
            {
                MessageBox.Show(clLanguageManager.GetInstance().GetString("BATTERY_RESCUE_INVALID_SERIAL_NUMBER_TEXT"), clLanguageManager.GetInstance().GetString("BATTERY_RESCUE_TEXT"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (mModel != null)
            {
                // On envoi les blocks au SmartTester
                string comPort = mComPort;
                // In the super debug mode the port picked in the combo box replaces the one given
                // at construction.
                if (mIsSuperDebugMode)
                {
                    comPort = cmbBoxComPort.SelectedItem.ToString();
                }

                // The serial number is parsed again here; TryParse above already proved it valid.
                mModel.UploadBatteryBlocks(comPort, "230400", ulong.Parse(txtBoxSerialNumberValue.Text), cmbBoxBatteryName.SelectedItem.ToString(), GetPerventageUsedValue());
                
            }
        }

        /// <summary>
        /// Sauvegarder la nouvelle selection du com port.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbBoxComPort_SelectedIndexChanged(object sender, EventArgs e)
        {    
            // Every change of port is saved so the next start in the super debug mode selects it
            // again.
            Settings1.Default.COM_PORT = cmbBoxComPort.SelectedItem.ToString();
            Settings1.Default.Save();
        }

        /// <summary>
        /// Also wired to the percentage combo box; it always reads the battery combo box, whatever
        /// the sender.
        /// </summary>
        private void cmbBoxBatteryName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Batteries without a serial number disable the S/N box, but its text is still parsed
            // and sent.
            string batteryName = cmbBoxBatteryName.SelectedItem.ToString();
            clAbstractBattery battery = clBatteryDataFileReader.GetInstance().GetBattery(batteryName);
            if (battery != null)
                //Enable txtBoxSerialNumberValue if battery has S/N
                txtBoxSerialNumberValue.Enabled = battery.HasSerialNumber;
        }

        private void cmbBoxPercentageValue_TextChanged(object sender, EventArgs e)
        {
            int percentageValue = 0;
            // The button is enabled or disabled from this field alone, so a bad S/N followed by a
            // good percentage enables Start again.
            if (!int.TryParse(cmbBoxPercentageValue.Text, out percentageValue) || percentageValue > 100 || percentageValue < 0)
            {
                errorProvider1.SetError(cmbBoxPercentageValue, clLanguageManager.GetInstance().GetString("ERROR_INVALID_ENTRY"));
                btnStart.Enabled = false;
            }
            else
            {
                // Clear removes the error from every control, including one still shown on the
                // serial number box.
                errorProvider1.Clear();
                btnStart.Enabled = true;
            }
        }

        private void txtBoxSerialNumberValue_TextChanged(object sender, EventArgs e)
        {
            ulong newValue;
            if(!ulong.TryParse(txtBoxSerialNumberValue.Text,out newValue))
            {
                errorProvider1.SetError(txtBoxSerialNumberValue, clLanguageManager.GetInstance().GetString("ERROR_INVALID_ENTRY"));
                btnStart.Enabled = false;
            }
            else
            {
                errorProvider1.Clear();
                btnStart.Enabled = true;
            }


        }
    }
}

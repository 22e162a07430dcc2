/*
 * Lets the user set thirteen GPIO lines in a grid, one row per line with enable, input/output and
 * configuration choices, and on OK packs the grid into three uint words. The constructor builds
 * the controls, applies the shared colours and font, then fills the grid with rows whose choice
 * cells all start at 0u. btnOK_Click reads row i as GPIO i, so the row order built by
 * SetupControls decides each pin's bit slot. ParamsValue holds the result: three words after OK,
 * an empty list after Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// Boitee de dialogue pour la gestion des paramètres servant a modifier le GPIOConfiguration
    /// </summary>
    public class dlgDisplayGPIOConfigurationParameters : Form
    {
        #region Attribut(s)

        /// <summary>
        /// Nombre de GPIO
        /// </summary>
        private const int NB_GPIO = 13;
        /// <summary>
        /// Liste de paramètres a renvoyer
        /// </summary>
        private List<uint> _paramsValue;

        #endregion Attribut(s)

        #region Propriete(s)

        /// <summary>
        /// Accesseur de la liste de paramètres a renvoyer
        /// </summary>
        public List<uint> ParamsValue
        {
            // Returns the live list rather than a copy, so a caller reading it after the dialog
            // closes sees what the button handlers left in it.
            get { return (_paramsValue); }
            // The assigned list becomes the one both click handlers clear and refill; a null list
            // would make either click throw at Clear.
            set { _paramsValue = value; }
        }

        #endregion Propriete(s)

        #region Constructeur(s)

        /// <summary>
        /// Constructeur de dlgDisplayGPIOConfigurationParameters
        /// </summary>
        public dlgDisplayGPIOConfigurationParameters()
        {
            // Must run first, because SetupGraphics and SetupControls work on the grid and buttons
            // created here.
            InitializeComponent();

            _paramsValue = new List<uint>();

            SetupGraphics();
            SetupControls();
        }

        /// <summary>
        /// Initialise les parametres graphiques
        /// </summary>
        void SetupGraphics()
        {
            BackColor = clAppearence.BackColorLevel1;

            Managers.clGraphicalSettings.GetInstance().ApplyColors(Controls, clAppearence.BackColorLevel1, clAppearence.BackColorLevel2, clAppearence.BackColorLevel3, clAppearence.ForeColor);
            Managers.clGraphicalSettings.GetInstance().ApplyFont(Controls, clAppearence.FontText);
        }

        /// <summary>
        /// Initialise les controles
        /// </summary>
        private void SetupControls()
        {
            // Clearing before the loop keeps exactly one row per GPIO, with row i labelled GPIOi.
            dataGridView1.Rows.Clear();

            for (int i = 0; i < NB_GPIO; i++)
            {
                DataGridViewRow newRow = new DataGridViewRow();

                // Cells are added in column order: the text label, then the enable, direction and
                // configuration combos at indexes 1, 2 and 3, which are the indexes btnOK_Click
                // reads.
                DataGridViewCell cell0 = new DataGridViewTextBoxCell();
                cell0.Value = "GPIO" + i.ToString();
                newRow.Cells.Add(cell0);

                DataGridViewComboBoxCell cell1 = new DataGridViewComboBoxCell();
                // Each combo cell shows the Name member of its list and stores the Value member as
                // the cell value.
                cell1.DataSource = GPIOActivation.GetGPIOActivation();
                cell1.DisplayMember = "Name";
                cell1.ValueMember = "Value";
                newRow.Cells.Add(cell1);

                DataGridViewComboBoxCell cell2 = new DataGridViewComboBoxCell();
                cell2.DataSource = GPIOOutput.GetGPIOOutputs();
                cell2.DisplayMember = "Name";
                cell2.ValueMember = "Value";
                newRow.Cells.Add(cell2);

                DataGridViewComboBoxCell cell3 = new DataGridViewComboBoxCell();
                cell3.DataSource = GPIOConfig.GetGPIOConfigs();
                cell3.DisplayMember = "Name";
                cell3.ValueMember = "Value";
                newRow.Cells.Add(cell3);

                dataGridView1.Rows.Add(newRow);
            }


            // With AllowUserToAddRows false there is no trailing new-row entry, so this count
            // equals NB_GPIO and every row gets its defaults.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // Every pin starts disabled with all choices at 0u; btnOK_Click casts each cell
                // value to uint, so the defaults are stored as uint.
                dataGridView1.Rows[i].Cells[1].Value = 0u;
                dataGridView1.Rows[i].Cells[2].Value = 0u;

                dataGridView1.Rows[i].Cells[3].Value = 0u;
            }
        }
        #endregion Constructeur(s)

        #region Evenement(s)

        /// <summary>
        /// Click sur le bouton OK
        /// </summary>
        /// <param name="sender">Objet emetteur</param>
        /// <param name="e">Parametres</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            _paramsValue.Clear();

            uint lgpioActivationToSend = 0;
            uint lgpioConfigToSend = 0;
            uint pinAssignementToSend = 0;

            // The loop walks from GPIO12 down to GPIO0, ORing in each pin and then shifting
            // (except after GPIO0), so GPIO n ends up in slot n. Each value must fit its slot: one bit for
            // enable and direction, two bits for the pin configuration. A wider value spills into
            // the next GPIO's slot. Thirteen pins at two bits each stay within the 32 bits of a
            // uint.
            for (int i = NB_GPIO - 1; i >= 0; i--)
            {
                // Enable is ORed in for every pin, but direction and configuration only for
                // enabled pins, so a disabled pin leaves zeros in its slots whatever its combos
                // show. Example with only GPIO1 enabled, direction 1, configuration 2: at i = 1
                // the words become 1, 1 and 2, and the shifts make them 2, 2 and 8; at i = 0
                // nothing is added, so the result is activation 2, direction 2, configuration 8.
                lgpioActivationToSend = lgpioActivationToSend | (uint)dataGridView1.Rows[i].Cells[1].Value;

                if ((uint)dataGridView1.Rows[i].Cells[1].Value != 0u)
                {
                    lgpioConfigToSend = lgpioConfigToSend | (uint)dataGridView1.Rows[i].Cells[2].Value;

                    pinAssignementToSend = pinAssignementToSend | (uint)dataGridView1.Rows[i].Cells[3].Value;
                }

                if (i > 0)
                {
                    lgpioActivationToSend = lgpioActivationToSend << 1;
                    lgpioConfigToSend = lgpioConfigToSend << 1;
                    pinAssignementToSend = pinAssignementToSend << 2;
                }
            }

            // After OK the list always holds three entries, in this order.
            _paramsValue.Add(lgpioActivationToSend);
            _paramsValue.Add(lgpioConfigToSend);
            _paramsValue.Add(pinAssignementToSend);

            // btnOK carries DialogResult OK from InitializeComponent, so a modal caller can also
            // tell OK from Cancel by the result.
            Close();
        }

        /// <summary>
        /// Click sur le bouton Cancel
        /// </summary>
        /// <param name="sender">Objet emetteur</param>
        /// <param name="e">Parametres</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // An empty list is how a cancel shows to a caller that reads only ParamsValue.
            _paramsValue.Clear();

            Close();
        }
        #endregion Evenement(s)

        #region Controle(s)

        /// <summary>
        /// Conteneur des composants
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Row i is GPIO i; columns 1 to 3 hold the enable, direction and configuration values as
        /// uint.
        /// </summary>
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn clmnGPIONumber;
        private DataGridViewComboBoxColumn clmnGPIOEnabled;
        private DataGridViewComboBoxColumn clmnGPIOInpOut;
        private DataGridViewComboBoxColumn clmnGPIOConfiguration;

        /// <summary>
        /// Libere les ressources utilisees
        /// </summary>
        /// <param name="disposing">true si les ressources managees doivent etre liberees</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on explicit disposal, then lets the Form
            // release its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Construit les controles de la boite de dialogue
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.dataGridView1 = new DataGridView();
            this.clmnGPIONumber = new DataGridViewTextBoxColumn();
            this.clmnGPIOEnabled = new DataGridViewComboBoxColumn();
            this.clmnGPIOInpOut = new DataGridViewComboBoxColumn();
            this.clmnGPIOConfiguration = new DataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.ImeMode = ImeMode.NoControl;
            this.btnOK.Location = new Point(137, 353);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(118, 45);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ImeMode = ImeMode.NoControl;
            this.btnCancel.Location = new Point(278, 353);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(118, 45);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.clmnGPIONumber,
            this.clmnGPIOEnabled,
            this.clmnGPIOInpOut,
            this.clmnGPIOConfiguration});
            this.dataGridView1.Dock = DockStyle.Top;
            this.dataGridView1.EditMode = DataGridViewEditMode.EditOnKeystroke;
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.ScrollBars = ScrollBars.None;
            this.dataGridView1.ShowEditingIcon = false;
            this.dataGridView1.Size = new Size(533, 336);
            this.dataGridView1.TabIndex = 5;
            // 
            // clmnGPIONumber
            // 
            this.clmnGPIONumber.HeaderText = "GPIO Number";
            this.clmnGPIONumber.Name = "clmnGPIONumber";
            this.clmnGPIONumber.Resizable = DataGridViewTriState.False;
            this.clmnGPIONumber.Width = 130;
            // 
            // clmnGPIOEnabled
            // 
            this.clmnGPIOEnabled.HeaderText = "GPIO Enable";
            this.clmnGPIOEnabled.Name = "clmnGPIOEnabled";
            this.clmnGPIOEnabled.Resizable = DataGridViewTriState.False;
            this.clmnGPIOEnabled.Width = 130;
            // 
            // clmnGPIOInpOut
            // 
            this.clmnGPIOInpOut.HeaderText = "GPIO Input/Output";
            this.clmnGPIOInpOut.Name = "clmnGPIOInpOut";
            this.clmnGPIOInpOut.Resizable = DataGridViewTriState.False;
            this.clmnGPIOInpOut.Width = 130;
            // 
            // clmnGPIOConfiguration
            // 
            this.clmnGPIOConfiguration.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.clmnGPIOConfiguration.HeaderText = "GPIO Configuration";
            this.clmnGPIOConfiguration.Name = "clmnGPIOConfiguration";
            this.clmnGPIOConfiguration.Resizable = DataGridViewTriState.False;
            // 
            // dlgDisplayGPIOConfigurationParameters
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(533, 410);
            this.ControlBox = false;
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "dlgDisplayGPIOConfigurationParameters";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Define parameters";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Controle(s)
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// Boitee de dialogue pour la gestion des paramètres servant a modifier l'Adresse Byte de la mémoire SPI
    /// </summary>
    public class dlgDisplaySPIMemoryParameters : Form
    {
        #region Attribut(s)
        /// <summary>
        /// Liste des noms des onglets de parametres
        /// </summary>
        private List<string> _paramNames;
        /// <summary>
        /// Liste de valeurs permettant de définir le premier paramètre
        /// </summary>
        private List<tsValues> _bitParam1Values;
        /// <summary>
        /// Liste de paramètres a renvoyer
        /// </summary>
        private List<uint> _paramsValue;

        /// <summary>
        /// Controle utilisateur gérant l'affichage du premier paramètre
        /// </summary>
        private View.ucDisplayBitParameter _ucBitDisplay;

        #endregion Attribut(s)

        #region Propriete(s)

        /// <summary>
        /// Accesseur de la liste de paramètres a renvoyer
        /// </summary>
        public List<uint> ParamsValue
        {
            get { return (_paramsValue); }
            set { _paramsValue = value; }
        }

        #endregion Propriete(s)
        #region Constructeur(s)

        /// <summary>
        /// Constructeur de dlgDisplaySPIMemoryParameters
        /// </summary>
        /// <param name="pParamNames">Noms des onglets de paramètres</param>
        /// <param name="pParam1Values">Liste des valeurs permettant de définir le premier paramètre</param>
        public dlgDisplaySPIMemoryParameters(List<string> pParamNames, List<tsValues> pParam1Values)
        {
            InitializeComponent();

            // The names list needs at least two entries, because SetupControls reads names 0 and
            // 1.
            _paramNames = pParamNames;
            _bitParam1Values = pParam1Values;


            // Empty, not null, until OK fills it.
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

            tbpage1.BackColor = clAppearence.BackColorLevel1;
            tbpage2.BackColor = clAppearence.BackColorLevel1;
        }

        /// <summary>
        /// Initialise les controles
        /// </summary>
        private void SetupControls()
        {
            // Initialisation premier parametre
            tbpage1.UseVisualStyleBackColor = true;
            tbpage1.Text = _paramNames[0];

            // This is built here, after the constructor stores _bitParam1Values, because the
            // control takes that list.
            _ucBitDisplay = new View.ucDisplayBitParameter(_bitParam1Values, 0u, false);
            _ucBitDisplay.Dock = DockStyle.Fill;

            tbpage1.Controls.Add(_ucBitDisplay);

            // Initialisation deuxieme parametre
            tbpage2.Text = _paramNames[1];
            // A default of "0" lets OK parse an address even if the user never types one.
            txtboxByteAddressValue.Text = "0";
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
            // Cleared first so a second OK replaces the values instead of appending to them.
            _paramsValue.Clear();

            _paramsValue.Add(_ucBitDisplay.GetValue());
            // Only decimal text is accepted, with optional surrounding whitespace. Empty or
            // non-numeric text, or a value below zero or above 4294967295, is refused: the dialog
            // stays open so the address can be corrected, and Close is not reached.
            uint lByteAddress;
            if (!uint.TryParse(txtboxByteAddressValue.Text, out lByteAddress))
            {
                tabControl1.SelectedTab = tbpage2;
                txtboxByteAddressValue.Focus();
                return;
            }

            // The order is fixed: the bit value first, the byte address second.
            _paramsValue.Add(lByteAddress);

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Click sur le bouton Cancel
        /// </summary>
        /// <param name="sender">Objet emetteur</param>
        /// <param name="e">Parametres</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // An empty list tells the caller that nothing was chosen.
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
        private TabControl tabControl1;
        private TabPage tbpage1;
        private TabPage tbpage2;
        private Label lblByteAddressText;
        private TextBox txtboxByteAddressValue;

        /// <summary>
        /// Libere les ressources utilisees
        /// </summary>
        /// <param name="disposing">true si les ressources managees doivent etre liberees</param>
        protected override void Dispose(bool disposing)
        {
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
            this.tabControl1 = new TabControl();
            this.tbpage1 = new TabPage();
            this.tbpage2 = new TabPage();
            this.lblByteAddressText = new Label();
            this.txtboxByteAddressValue = new TextBox();
            this.tabControl1.SuspendLayout();
            this.tbpage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnOK.ImeMode = ImeMode.NoControl;
            this.btnOK.Location = new Point(72, 525);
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
            this.btnCancel.Location = new Point(213, 525);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(118, 45);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tbpage1);
            this.tabControl1.Controls.Add(this.tbpage2);
            this.tabControl1.Dock = DockStyle.Top;
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(402, 514);
            this.tabControl1.TabIndex = 6;
            // 
            // tbpage1
            // 
            this.tbpage1.Location = new Point(4, 22);
            this.tbpage1.Name = "tbpage1";
            this.tbpage1.Padding = new Padding(3);
            this.tbpage1.Size = new Size(394, 488);
            this.tbpage1.TabIndex = 0;
            this.tbpage1.Text = "Parameter1";
            this.tbpage1.UseVisualStyleBackColor = true;
            // 
            // tbpage2
            // 
            this.tbpage2.Controls.Add(this.lblByteAddressText);
            this.tbpage2.Controls.Add(this.txtboxByteAddressValue);
            this.tbpage2.Location = new Point(4, 22);
            this.tbpage2.Name = "tbpage2";
            this.tbpage2.Padding = new Padding(3);
            this.tbpage2.Size = new Size(394, 488);
            this.tbpage2.TabIndex = 1;
            this.tbpage2.Text = "Parameter2";
            this.tbpage2.UseVisualStyleBackColor = true;
            // 
            // lblByteAddressText
            // 
            this.lblByteAddressText.Location = new Point(40, 34);
            this.lblByteAddressText.Name = "lblByteAddressText";
            this.lblByteAddressText.Size = new Size(162, 23);
            this.lblByteAddressText.TabIndex = 1;
            this.lblByteAddressText.Text = "Byte Address";
            this.lblByteAddressText.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtboxByteAddressValue
            // 
            this.txtboxByteAddressValue.Location = new Point(208, 37);
            this.txtboxByteAddressValue.Name = "txtboxByteAddressValue";
            this.txtboxByteAddressValue.Size = new Size(147, 20);
            this.txtboxByteAddressValue.TabIndex = 0;
            // 
            // dlgDisplaySPIMemoryParameters
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(402, 582);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "dlgDisplaySPIMemoryParameters";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Define parameters";
            this.tabControl1.ResumeLayout(false);
            this.tbpage2.ResumeLayout(false);
            this.tbpage2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Controle(s)
    }
}

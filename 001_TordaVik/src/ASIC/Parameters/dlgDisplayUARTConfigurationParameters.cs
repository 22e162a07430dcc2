/*
 * Collects three UART settings on separate tabs and returns their values as uints. The constructor
 * stores the tab names and three value lists, then SetupControls puts a bit-parameter control on
 * the first tab and fills two drop-down lists from the entry names of the second and third lists.
 * On OK, the bit control's value and the Value of each selected entry go into ParamsValue in tab
 * order; on Cancel the list is left empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// Boitee de dialogue pour la gestion des paramètres servant a modifier le UARTConfiguration
    /// </summary>
    public class dlgDisplayUARTConfigurationParameters : Form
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
        /// Liste de valeurs permettant de définir le deuxième paramètre
        /// </summary>
        private List<tsValues> _param2Values;
        /// <summary>
        /// Liste de valeurs permettant de définir le troisième paramètre
        /// </summary>
        private List<tsValues> _param3Values;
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
            // Returns the live list: three entries after OK, none after Cancel or before any
            // click.
            get { return (_paramsValue); }
            // Both click handlers clear and refill whatever list is assigned here; a null list
            // makes them throw.
            set { _paramsValue = value; }
        }

        #endregion Propriete(s)
        #region Constructeur(s)

        /// <summary>
        /// Constructeur de dlgDisplayUARTConfigurationParameters
        /// </summary>
        /// <param name="pParamNames">Noms des onglets de paramètres</param>
        /// <param name="pParam1Values">Liste des valeurs permettant de définir le premier paramètre</param>
        /// <param name="pParam2Values">Liste des valeurs permettant de définir le deuxième paramètre</param>
        /// <param name="pParam3Values">Liste des valeurs permettant de définir le troisième paramètre</param>
        public dlgDisplayUARTConfigurationParameters(List<string> pParamNames, List<tsValues> pParam1Values, List<tsValues> pParam2Values, List<tsValues> pParam3Values)
        {
            // Runs before the fields are stored, while SetupControls runs after them, because it
            // reads both the controls and the stored lists.
            InitializeComponent();

            // The lists are kept by reference; btnOK_Click indexes the second and third with the
            // combo selections, so changing them after construction can put combo items and values
            // out of step.
            _paramNames = pParamNames;
            _bitParam1Values = pParam1Values;
            _param2Values = pParam2Values;
            _param3Values = pParam3Values;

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
            // _paramNames needs at least three entries, because indexes 0, 1 and 2 are read.
            tbpage1.Text = _paramNames[0];

            // Built here rather than in InitializeComponent because it needs the first value list;
            // btnOK_Click reads its result through GetValue.
            _ucBitDisplay = new View.ucDisplayBitParameter(_bitParam1Values, 0u, false);
            _ucBitDisplay.Dock = DockStyle.Fill;

            tbpage1.Controls.Add(_ucBitDisplay);

            // Initialisation deuxieme parametre
            tbpage2.Text = _paramNames[1];
            lblParameter2Text.Text = _paramNames[1];

            // Only the names go into the combo, in list order, so combo item k is entry k of
            // _param2Values; btnOK_Click maps back by that index.
            cmbboxParameter2.Items.Clear();

            foreach (tsValues lValue in _param2Values)
                cmbboxParameter2.Items.Add(lValue.Name);

            // Needs a non-empty _param2Values, otherwise selecting index 0 throws
            // ArgumentOutOfRangeException; the DropDownList style then lets the user pick only
            // listed items, so SelectedIndex stays valid for btnOK_Click.
            cmbboxParameter2.SelectedIndex = 0;

            // Initialisation troisieme parametre
            tbpage3.Text = _paramNames[2];
            lblParameter3Text.Text = _paramNames[2];

            cmbboxParameter3.Items.Clear();

            foreach (tsValues lValue in _param3Values)
                cmbboxParameter3.Items.Add(lValue.Name);

            // Same rule for _param3Values: it must hold at least one entry.
            cmbboxParameter3.SelectedIndex = 0;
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
            // Clearing first makes the list hold only this click's three values.
            _paramsValue.Clear();

            _paramsValue.Add(_ucBitDisplay.GetValue());
            // Example: if the second entry of _param2Values is selected, SelectedIndex is 1 and
            // _param2Values[1].Value is added.
            _paramsValue.Add(_param2Values[cmbboxParameter2.SelectedIndex].Value);
            _paramsValue.Add(_param3Values[cmbboxParameter3.SelectedIndex].Value);

            // A modal caller also sees DialogResult OK, which InitializeComponent sets on the
            // button.
            Close();
        }

        /// <summary>
        /// Click sur le bouton Cancel
        /// </summary>
        /// <param name="sender">Objet emetteur</param>
        /// <param name="e">Parametres</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Leaves ParamsValue empty, which is how a cancel shows to a caller that reads only
            // the list.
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
        private TabPage tbpage3;
        /// <summary>
        /// DropDownList style allows no free text, so the returned value always comes from
        /// _param2Values.
        /// </summary>
        private ComboBox cmbboxParameter2;
        private Label lblParameter2Text;
        private ComboBox cmbboxParameter3;
        private Label lblParameter3Text;

        /// <summary>
        /// Libere les ressources utilisees
        /// </summary>
        /// <param name="disposing">true si les ressources managees doivent etre liberees</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on explicit disposal; the base Form then
            // releases its child controls, including the bit-parameter control added to tbpage1.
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
            this.cmbboxParameter2 = new ComboBox();
            this.lblParameter2Text = new Label();
            this.tbpage3 = new TabPage();
            this.cmbboxParameter3 = new ComboBox();
            this.lblParameter3Text = new Label();
            this.tabControl1.SuspendLayout();
            this.tbpage2.SuspendLayout();
            this.tbpage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnOK.DialogResult = DialogResult.OK;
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
            this.tabControl1.Controls.Add(this.tbpage3);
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
            this.tbpage2.Controls.Add(this.cmbboxParameter2);
            this.tbpage2.Controls.Add(this.lblParameter2Text);
            this.tbpage2.Location = new Point(4, 22);
            this.tbpage2.Name = "tbpage2";
            this.tbpage2.Padding = new Padding(3);
            this.tbpage2.Size = new Size(394, 488);
            this.tbpage2.TabIndex = 1;
            this.tbpage2.Text = "Parameter2";
            this.tbpage2.UseVisualStyleBackColor = true;
            // 
            // cmbboxParameter2
            // 
            this.cmbboxParameter2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbboxParameter2.FormattingEnabled = true;
            this.cmbboxParameter2.Location = new Point(181, 26);
            this.cmbboxParameter2.Name = "cmbboxParameter2";
            this.cmbboxParameter2.Size = new Size(193, 21);
            this.cmbboxParameter2.TabIndex = 8;
            // 
            // lblParameter2Text
            // 
            this.lblParameter2Text.Location = new Point(10, 24);
            this.lblParameter2Text.Name = "lblParameter2Text";
            this.lblParameter2Text.Size = new Size(165, 23);
            this.lblParameter2Text.TabIndex = 7;
            this.lblParameter2Text.Text = "Parameter2";
            this.lblParameter2Text.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbpage3
            // 
            this.tbpage3.Controls.Add(this.cmbboxParameter3);
            this.tbpage3.Controls.Add(this.lblParameter3Text);
            this.tbpage3.Location = new Point(4, 22);
            this.tbpage3.Name = "tbpage3";
            this.tbpage3.Size = new Size(394, 488);
            this.tbpage3.TabIndex = 2;
            this.tbpage3.Text = "Parameter3";
            this.tbpage3.UseVisualStyleBackColor = true;
            // 
            // cmbboxParameter3
            // 
            this.cmbboxParameter3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbboxParameter3.FormattingEnabled = true;
            this.cmbboxParameter3.Location = new Point(181, 26);
            this.cmbboxParameter3.Name = "cmbboxParameter3";
            this.cmbboxParameter3.Size = new Size(193, 21);
            this.cmbboxParameter3.TabIndex = 10;
            // 
            // lblParameter3Text
            // 
            this.lblParameter3Text.Location = new Point(10, 24);
            this.lblParameter3Text.Name = "lblParameter3Text";
            this.lblParameter3Text.Size = new Size(165, 23);
            this.lblParameter3Text.TabIndex = 9;
            this.lblParameter3Text.Text = "Parameter3";
            this.lblParameter3Text.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // dlgDisplayUARTConfigurationParameters
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(402, 582);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "dlgDisplayUARTConfigurationParameters";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Define parameters";
            this.tabControl1.ResumeLayout(false);
            this.tbpage2.ResumeLayout(false);
            this.tbpage3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Controle(s)
    }
}

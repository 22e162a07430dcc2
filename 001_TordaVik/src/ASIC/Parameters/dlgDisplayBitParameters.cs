using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// Boite de dialogue pour la gestion des paramètres definis bit a bit : un onglet par
    /// paramètre, chacun avec les cases de ses bits
    /// </summary>
    public class dlgDisplayBitParameters : Form
    {
        #region Attribut(s)
        /// <summary>
        /// Liste des noms des onglets de parametres
        /// </summary>
        private List<string> _paramNames;
        /// <summary>
        /// Listes des bits de chaque paramètre (null : pas de paramètre)
        /// </summary>
        private List<tsValues>[] _bitParamValues;
        /// <summary>
        /// Liste de paramètres a renvoyer
        /// </summary>
        private List<uint> _paramsValue;

        /// <summary>
        /// Controles utilisateur gérant l'affichage de chaque paramètre
        /// </summary>
        private List<View.ucDisplayBitParameter> _ucBitDisplays = new List<View.ucDisplayBitParameter>();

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
        /// Constructeur de dlgDisplayBitParameters
        /// </summary>
        /// <param name="pParamNames">Noms des onglets de paramètres</param>
        /// <param name="pParam1Values">Bits du premier paramètre</param>
        /// <param name="pParam2Values">Bits du deuxième paramètre, ou null</param>
        /// <param name="pParam3Values">Bits du troisième paramètre, ou null</param>
        /// <param name="pParam4Values">Bits du quatrième paramètre, ou null</param>
        public dlgDisplayBitParameters(List<string> pParamNames, List<tsValues> pParam1Values, List<tsValues> pParam2Values, List<tsValues> pParam3Values, List<tsValues> pParam4Values)
        {
            InitializeComponent();

            _paramNames = pParamNames;
            _bitParamValues = new List<tsValues>[] { pParam1Values, pParam2Values, pParam3Values, pParam4Values };

            // Empty, not null, until OK fills it.
            _paramsValue = new List<uint>();

            SetupControls();
            SetupGraphics();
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
        /// Initialise les controles : un onglet par liste non nulle, dans l'ordre des noms
        /// </summary>
        private void SetupControls()
        {
            for (int i = 0; i < _bitParamValues.Length; i++)
            {
                if (_bitParamValues[i] == null) continue;

                TabPage lPage = new TabPage(_paramNames[i]);
                AddParameterControls(lPage, _paramNames[i], _bitParamValues[i]);
                tabControl1.TabPages.Add(lPage);
            }
        }

        /// <summary>
        /// Remplit l'onglet d'un paramètre : les cases de ses bits
        /// </summary>
        /// <param name="pPage">Onglet du paramètre</param>
        /// <param name="pName">Nom du paramètre</param>
        /// <param name="pValues">Bits du paramètre</param>
        protected virtual void AddParameterControls(TabPage pPage, string pName, List<tsValues> pValues)
        {
            pPage.BackColor = clAppearence.BackColorLevel1;

            View.ucDisplayBitParameter lBitDisplay = new View.ucDisplayBitParameter(pValues, 0u, false);
            lBitDisplay.Dock = DockStyle.Fill;
            pPage.Controls.Add(lBitDisplay);

            _ucBitDisplays.Add(lBitDisplay);
        }

        /// <summary>
        /// Valeur choisie pour un paramètre : ses bits coches
        /// </summary>
        /// <param name="pIndex">Rang du paramètre parmi les onglets</param>
        protected virtual uint GetParameterValue(int pIndex)
        {
            return _ucBitDisplays[pIndex].GetValue();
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

            // One value per parameter, in the order of the names.
            for (int i = 0; i < tabControl1.TabPages.Count; i++)
                _paramsValue.Add(GetParameterValue(i));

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
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(72, 525);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(118, 45);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(213, 525);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(118, 45);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = DockStyle.Top;
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new Size(402, 514);
            this.tabControl1.TabIndex = 6;
            // 
            // dlgDisplayBitParameters
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(402, 582);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "dlgDisplayBitParameters";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Define parameters";
            this.ResumeLayout(false);
        }

        #endregion Controle(s)
    }
}

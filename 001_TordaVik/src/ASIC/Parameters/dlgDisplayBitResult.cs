using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// Boite de dialogue affichant un resultat bit a bit : une case cochée par bit a 1
    /// </summary>
    public class dlgDisplayBitResult : Form
    {
        #region Attribut(s)
        /// <summary>
        /// Controle utilisateur affichant les bits du resultat
        /// </summary>
        private View.ucDisplayBitParameter _ucBitDisplay;
        #endregion Attribut(s)

        #region Constructeur(s)

        /// <summary>
        /// Constructeur de dlgDisplayBitResult
        /// </summary>
        /// <param name="pBitNames">Noms des bits du resultat</param>
        /// <param name="pResult">Resultat a afficher</param>
        public dlgDisplayBitResult(List<tsValues> pBitNames, uint pResult)
        {
            InitializeComponent();

            // Display mode: the boxes of the listed bits show the result's bits.
            _ucBitDisplay = new View.ucDisplayBitParameter(pBitNames, pResult, true);
            _ucBitDisplay.Dock = DockStyle.Top;
            _ucBitDisplay.Height = 514;
            Controls.Add(_ucBitDisplay);

            BackColor = clAppearence.BackColorLevel1;
            Managers.clGraphicalSettings.GetInstance().ApplyColors(Controls, clAppearence.BackColorLevel1, clAppearence.BackColorLevel2, clAppearence.BackColorLevel3, clAppearence.ForeColor);
            Managers.clGraphicalSettings.GetInstance().ApplyFont(Controls, clAppearence.FontText);
        }
        #endregion Constructeur(s)

        #region Controle(s)

        /// <summary>
        /// Conteneur des composants
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Button btnOK;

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
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(142, 525);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(118, 45);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // dlgDisplayBitResult
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(402, 582);
            this.ControlBox = false;
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "dlgDisplayBitResult";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Result";
            this.ResumeLayout(false);
        }

        #endregion Controle(s)
    }
}

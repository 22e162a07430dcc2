/*
 * Builds a fixed About dialog whose texts come from the assembly's attributes and the language
 * manager. The constructor first creates and places the controls, then fills their texts, then
 * applies colors and fonts. Both later steps use the fields that InitializeComponent creates, so
 * it must run first. The single OK button is both the accept and the cancel button, so Enter and
 * Escape both close the dialog with OK.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using TordaVik.Managers;
using TordaVik.Utils;

namespace MetroTrack.View
{
    /// <summary>
    /// Shows the product's logo, name, version and copyright, read from the program's assembly
    /// attributes.
    /// </summary>
    public class dlgAbout : Form
    {
        #region Fields
        private PictureBox picLogo;
        private Label lblProduct;
        private Label lblVersion;
        private Label lblCopyright;
        private Button btnOK;
        #endregion

        #region Constructor
        public dlgAbout()
        {
            InitializeComponent();
            SetStrings();
            SetupGraphics();
        }
        #endregion

        #region Methods
        /// <summary>
        /// An empty product attribute falls back to the assembly title, then the file name.
        /// </summary>
        private void SetStrings()
        {
            Assembly lAssembly = typeof(dlgAbout).Assembly;
            string lProduct = clAssemblyTools.GetAssemblyProduct(lAssembly);
            if (lProduct == string.Empty)
                lProduct = clAssemblyTools.GetAssemblyName(lAssembly);

            Text = clLanguageManager.GetInstance().GetString("MENU_HELP_ABOUT_TEXT");
            lblProduct.Text = lProduct;
            // The localized version word and the assembly version are joined with a space.
            lblVersion.Text = clLanguageManager.GetInstance().GetString("VERSION_TEXT") + " " + clAssemblyTools.GetAssemblyVersion(lAssembly);
            lblCopyright.Text = clAssemblyTools.GetAssemblyCopyRight(lAssembly) + "\r\n" + clAssemblyTools.GetAssemblyCompany(lAssembly);
        }

        private void SetupGraphics()
        {
            BackColor = clAppearance.BackColorLevel2;
            clGraphicalSettings.GetInstance().ApplyColors(Controls, clAppearance.BackColorLevel2, clAppearance.BackColorLevel2, clAppearance.BackColorLevel3, clAppearance.TitleColor);
            clGraphicalSettings.GetInstance().ApplyFont(Controls, clGraphicalSettings.GetInstance().FontTextSmall);
            // This is set after ApplyFont, which gives every control the small text font, so the
            // product name alone keeps the title font.
            lblProduct.Font = clAppearance.FontTitle;
            btnOK.BackColor = clAppearance.BUTTON_COLOR;
        }

        private void InitializeComponent()
        {
            picLogo = new PictureBox();
            picLogo.Image = global::MetroTrack.Properties.Resources.LOGO_METROLOG;
            picLogo.SizeMode = PictureBoxSizeMode.Zoom;
            picLogo.Location = new Point(12, 12);
            picLogo.Size = new Size(300, 80);

            lblProduct = new Label();
            lblProduct.Location = new Point(12, 100);
            lblProduct.Size = new Size(300, 22);

            lblVersion = new Label();
            lblVersion.Location = new Point(12, 125);
            lblVersion.Size = new Size(300, 20);

            lblCopyright = new Label();
            lblCopyright.Location = new Point(12, 150);
            lblCopyright.Size = new Size(300, 36);

            btnOK = clMessageBox.NewButton("OK_TEXT", DialogResult.OK);
            btnOK.Location = new Point(194, 195);

            ClientSize = new Size(324, 252);
            Controls.AddRange(new Control[] { picLogo, lblProduct, lblVersion, lblCopyright, btnOK });
            AcceptButton = btnOK;
            CancelButton = btnOK;
            clMessageBox.SetFixedDialog(this);
            StartPosition = FormStartPosition.CenterParent;
        }
        #endregion
    }
}

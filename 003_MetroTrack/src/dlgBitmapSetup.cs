/*
 * Lets the user choose a bitmap file, whether it sits left or right, and whether it keeps its
 * aspect ratio, all stored in the ReportConfig of the clConfig singleton. The constructor styles
 * the controls, sets their localized texts, then copies the current config values into the
 * controls and shows a preview. Browsing and toggling the checkbox only refresh the preview. OK
 * copies the control values back into ReportConfig and saves the config, while Cancel closes the
 * dialog without this class writing anything back.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TordaVik.Managers;

using MetroTrack.Config;

namespace MetroTrack
{
    public partial class dlgBitmapSetup : Form
    {
        /// <summary>
        /// InitializeComponent must run first because every later step touches the controls it
        /// creates. UpdateControlsFromObject runs last so the preview is drawn into the picture box
        /// after SetupGraphics has sized it.
        /// </summary>
        public dlgBitmapSetup()
        {
            InitializeComponent();
            SetupGraphics();
            SetStrings();
            UpdateControlsFromObject();
        }

        private void SetupGraphics()
        {
            // FORM
            this.BackColor = clAppearance.BackColorLevel2;
            clGraphicalSettings.GetInstance().ApplyColors(this.Controls, clAppearance.BackColorLevel2, clAppearance.BackColorLevel2,
                                                            clAppearance.BackColorLevel3, clAppearance.TitleColor);
            clGraphicalSettings.GetInstance().ApplyFont(this.Controls, clGraphicalSettings.GetInstance().FontTextSmall);

            // BUTTONS
            btnOK.BackColor = clAppearance.BUTTON_COLOR;
            btnCancel.BackColor = clAppearance.BUTTON_COLOR;
            btnBrowse.BackColor = clAppearance.BUTTON_COLOR;

            // GROUPBOXES
            grpBoxExample.SetupGraphics(clAppearance.BorderColor, clAppearance.BORDER_SMALL, clAppearance.FontTitle, clAppearance.TitleColor,
                                    clAppearance.BackColorLevel3, clAppearance.BackColorLevel2, false);
            grpBoxOptions.SetupGraphics(clAppearance.BorderColor, clAppearance.BORDER_SMALL, clAppearance.FontTitle, clAppearance.TitleColor,
                                    clAppearance.BackColorLevel3, clAppearance.BackColorLevel2, false);
            grpboxPath.SetupGraphics(clAppearance.BorderColor, clAppearance.BORDER_SMALL, clAppearance.FontTitle, clAppearance.TitleColor,
                                    clAppearance.BackColorLevel3, clAppearance.BackColorLevel2, false);
            grpBoxPosition.SetupGraphics(clAppearance.BorderColor, clAppearance.BORDER_SMALL, clAppearance.FontTitle, clAppearance.TitleColor,
                                clAppearance.BackColorLevel3, clAppearance.BackColorLevel2, false);

            // TEXTBOX
           txtBoxBitmapPath.BackColor = clGraphicalSettings.GetInstance().BackColorCombo;

           // PICTUREBOX
            pboxBitmap.Width = (int)Math.Floor(grpBoxExample.InnerSize().Width - 6);
            // Together with the width line above, the box is the group box's inner area minus 6,
            // and the location below is offset by 3, leaving a 3-pixel margin on each side. For
            // example, an inner width of 230 gives a 224-wide box starting 3 past the inner left
            // edge.
            pboxBitmap.Height = (int)Math.Floor(grpBoxExample.InnerSize().Height - 6);
            pboxBitmap.Location = new Point( (int)Math.Floor(grpBoxExample.InnerSize().Left + 3),
                (int)Math.Floor(grpBoxExample.InnerSize().Top + 3));
        }

        private void SetStrings()
        {
            this.Text = clLanguageManager.GetInstance().GetString("DLG_BITMAP_SETUP_TEXT");
            btnOK.Text = clLanguageManager.GetInstance().GetString("OK_TEXT");
            btnCancel.Text = clLanguageManager.GetInstance().GetString("CANCEL_TEXT");
            btnBrowse.Text = clLanguageManager.GetInstance().GetString("CFG_BTN_BROWSE_TEXT");
            grpboxPath.Text = clLanguageManager.GetInstance().GetString("DLG_BITMAP_SETUP_PATH_TEXT");
            grpBoxPosition.Text = clLanguageManager.GetInstance().GetString("DLG_BITMAP_SETUP_POSITION_TEXT");
            grpBoxOptions.Text = clLanguageManager.GetInstance().GetString("DLG_BITMAP_SETUP_OPTIONS_TEXT");
            grpBoxExample.Text = clLanguageManager.GetInstance().GetString("DLG_BITMAP_SETUP_SAMPLE_TEXT");

            rdbuttonLeft.Text = clLanguageManager.GetInstance().GetString("LEFT_TEXT");
            rdButtonRight.Text = clLanguageManager.GetInstance().GetString("RIGHT_TEXT");
            chkBoxKeepRatio.Text = clLanguageManager.GetInstance().GetString("DLG_BITMAP_SETUP_KEEP_ASPECT_TEXT");
        }

        private void UpdateControlsFromObject()
        {
            // If the stored position matches neither case, both radio buttons stay unchecked,
            // because the designer never sets Checked.
            switch (clConfig.GetInstance().ReportConfig.BitmapPosition)
            {
                case global::MetroTrack.Config.BITMAP_POSITION.BITMAP_POSITION_LEFT:
                    rdbuttonLeft.Checked = true;
                    rdButtonRight.Checked = false;
                    break;
                case global::MetroTrack.Config.BITMAP_POSITION.BITMAP_POSITION_RIGHT:
                    rdbuttonLeft.Checked = false;
                    rdButtonRight.Checked = true;
                    break;
            }
            txtBoxBitmapPath.Text = clConfig.GetInstance().ReportConfig.BitmapPath;
            chkBoxKeepRatio.Checked = clConfig.GetInstance().ReportConfig.KeepAspectRatio;

            // Loads the preview from the path just placed in the text box, using the ratio setting
            // just applied.
            UpdatePictureBox();
        }

        private void UpdateObjectFromControls()
        {
            // Anything other than a checked left button, including neither button being checked,
            // is saved as the right position.
            if (rdbuttonLeft.Checked)
                clConfig.GetInstance().ReportConfig.BitmapPosition = global::MetroTrack.Config.BITMAP_POSITION.BITMAP_POSITION_LEFT;
            else
                clConfig.GetInstance().ReportConfig.BitmapPosition = global::MetroTrack.Config.BITMAP_POSITION.BITMAP_POSITION_RIGHT;

            clConfig.GetInstance().ReportConfig.BitmapPath = txtBoxBitmapPath.Text;
            clConfig.GetInstance().ReportConfig.KeepAspectRatio = chkBoxKeepRatio.Checked;
        }

        private void UpdatePictureBox()
        {
            // The preview is only replaced when the path is non-empty and the file exists.
            // Otherwise the previous image, if any, stays on screen.
            if (txtBoxBitmapPath.Text != string.Empty && System.IO.File.Exists(txtBoxBitmapPath.Text))
            {
                pboxBitmap.Image = Image.FromFile(txtBoxBitmapPath.Text);      
                // Normal draws the image at its own size from the top-left corner, clipped to the
                // box. StretchImage scales it to fill the box regardless of its proportions.
                if (chkBoxKeepRatio.Checked)
                    pboxBitmap.SizeMode = PictureBoxSizeMode.Normal;
                else
                    pboxBitmap.SizeMode = PictureBoxSizeMode.StretchImage;

            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The control values must be copied into ReportConfig before Save, or the old values
            // would be written. The dialog then closes through btnOK's DialogResult.
            UpdateObjectFromControls();
            clConfig.GetInstance().Save();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            // Only BMP, JPG and GIF files are listed.
            openFileDialog1.Filter = "Image Files(*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF";

            openFileDialog1.InitialDirectory = clConfig.GetInstance().ReportConfig.BitmapPath;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // A new path only changes the text box and the preview. ReportConfig is not
                // touched until OK is clicked.
                txtBoxBitmapPath.Text = openFileDialog1.FileName;
                UpdatePictureBox();
            }
        }

        private void chkBoxKeepRatio_CheckedChanged(object sender, EventArgs e)
        {
            // Reloads the image so the new size mode takes effect immediately.
            UpdatePictureBox();
        }
    }
}

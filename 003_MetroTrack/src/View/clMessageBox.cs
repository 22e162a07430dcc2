using System;
using System.Drawing;
using System.Windows.Forms;

using TordaVik.Managers;

namespace MetroTrack
{
    /// <summary>
    /// Message box drawn with the application's colours. ShowDialog returns the DialogResult of
    /// the button pressed, as MessageBox.Show does. Optional details (for example the files that
    /// failed an import) are shown in a read-only box under the text.
    /// </summary>
    public class clMessageBox : Form
    {
        #region Fields
        private const int MARGIN = 12;
        private const int MAX_TEXT_WIDTH = 450;
        private const int DETAILS_HEIGHT = 150;

        private Label lblText;
        private TextBox txtDetails;
        /// <summary>
        /// In display order, left to right.
        /// </summary>
        private System.Collections.Generic.List<Button> _buttons = new System.Collections.Generic.List<Button>();
        #endregion

        #region Constructors
        public clMessageBox(string pTitle, string pText, MessageBoxButtons pButtons)
            : this(pTitle, pText, pButtons, string.Empty)
        {
        }

        /// <summary>
        /// Only OK, OKCancel, YesNo and YesNoCancel have their own buttons; any other value shows
        /// OK. Escape answers Cancel where there is a Cancel button, and OK on an OK box; it does
        /// nothing on a YesNo box, whose close box returns Cancel (neither answer).
        /// </summary>
        public clMessageBox(string pTitle, string pText, MessageBoxButtons pButtons, string pDetails)
            : this(pTitle, pText, pDetails)
        {
            switch (pButtons)
            {
                case MessageBoxButtons.OKCancel:
                    AddButton("OK_TEXT", DialogResult.OK);
                    CancelButton = AddButton("CANCEL_TEXT", DialogResult.Cancel);
                    break;
                case MessageBoxButtons.YesNo:
                    AddButton("YES_TEXT", DialogResult.Yes);
                    AddButton("NO_TEXT", DialogResult.No);
                    break;
                case MessageBoxButtons.YesNoCancel:
                    AddButton("YES_TEXT", DialogResult.Yes);
                    AddButton("NO_TEXT", DialogResult.No);
                    CancelButton = AddButton("CANCEL_TEXT", DialogResult.Cancel);
                    break;
                default:
                    CancelButton = AddButton("OK_TEXT", DialogResult.OK);
                    break;
            }
            AcceptButton = _buttons[0];
        }

        /// <summary>
        /// Builds the text and details without any button; derived boxes add their own with
        /// AddButton.
        /// </summary>
        protected clMessageBox(string pTitle, string pText, string pDetails)
        {
            Text = pTitle;
            SetFixedDialog(this);
            BackColor = clAppearance.BackColorLevel2;

            lblText = new Label();
            lblText.Text = pText;
            Controls.Add(lblText);

            // The details box exists only when there is something to show.
            if (!string.IsNullOrEmpty(pDetails))
            {
                txtDetails = new TextBox();
                txtDetails.Multiline = true;
                txtDetails.ReadOnly = true;
                txtDetails.ScrollBars = ScrollBars.Both;
                txtDetails.WordWrap = false;
                txtDetails.Text = pDetails;
                Controls.Add(txtDetails);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Adds a button after the existing ones. Pressing it closes the box with pResult.
        /// </summary>
        protected Button AddButton(string pTextKey, DialogResult pResult)
        {
            Button lButton = NewButton(pTextKey, pResult);
            _buttons.Add(lButton);
            Controls.Add(lButton);
            return lButton;
        }

        /// <summary>
        /// A button of the application's dialogs, 118 x 45, with its text: OK and Yes show the OK
        /// icon, Cancel and No the cancel icon. Pressing it closes its dialog with pResult.
        /// </summary>
        internal static Button NewButton(string pTextKey, DialogResult pResult)
        {
            Button lButton = new Button();
            lButton.Text = clLanguageManager.GetInstance().GetString(pTextKey);
            lButton.DialogResult = pResult;
            lButton.Size = new Size(118, 45);
            if (pResult == DialogResult.OK || pResult == DialogResult.Yes)
                lButton.Image = global::MetroTrack.Properties.Resources.ICON_OK;
            else if (pResult == DialogResult.Cancel || pResult == DialogResult.No)
                lButton.Image = global::MetroTrack.Properties.Resources.ICON_CANCEL;
            lButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            return lButton;
        }

        /// <summary>
        /// Makes pDialog a fixed dialog in the middle of the screen, with no icon, no taskbar entry
        /// and no maximise or minimise box.
        /// </summary>
        internal static void SetFixedDialog(Form pDialog)
        {
            pDialog.FormBorderStyle = FormBorderStyle.FixedDialog;
            pDialog.MaximizeBox = false;
            pDialog.MinimizeBox = false;
            pDialog.ShowIcon = false;
            pDialog.ShowInTaskbar = false;
            pDialog.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Lays out the text, the details and the button row, once the fonts are known. The box is
        /// as wide as the widest of the three, e.g. 4 buttons of 118 with 5 between give 487.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            clGraphicalSettings.GetInstance().ApplyColors(Controls, clAppearance.BackColorLevel2, clAppearance.BackColorLevel2, clAppearance.BackColorLevel3, clAppearance.TitleColor);
            clGraphicalSettings.GetInstance().ApplyFont(Controls, clGraphicalSettings.GetInstance().FontTextSmall);
            foreach (Button lButton in _buttons)
                lButton.BackColor = clAppearance.BUTTON_COLOR;

            Size lTextSize = lblText.GetPreferredSize(new Size(MAX_TEXT_WIDTH, 0));
            int lButtonsWidth = _buttons.Count * 118 + (_buttons.Count - 1) * clAppearance.HORIZONTAL_SPACE;
            int lWidth = Math.Max(Math.Min(lTextSize.Width, MAX_TEXT_WIDTH), lButtonsWidth);
            if (txtDetails != null)
                lWidth = Math.Max(lWidth, MAX_TEXT_WIDTH);

            lblText.AutoSize = false;
            lblText.Location = new Point(MARGIN, MARGIN);
            lblText.Size = new Size(lWidth, lTextSize.Height);
            int lTop = lblText.Bottom + MARGIN;

            if (txtDetails != null)
            {
                txtDetails.Location = new Point(MARGIN, lTop);
                txtDetails.Size = new Size(lWidth, DETAILS_HEIGHT);
                lTop = txtDetails.Bottom + MARGIN;
            }

            // The buttons are right-aligned, as in the system message box.
            int lLeft = MARGIN + lWidth - lButtonsWidth;
            foreach (Button lButton in _buttons)
            {
                lButton.Location = new Point(lLeft, lTop);
                lLeft = lButton.Right + clAppearance.HORIZONTAL_SPACE;
            }

            ClientSize = new Size(lWidth + 2 * MARGIN, lTop + 45 + MARGIN);
            // The first button has the focus, not the details box.
            ActiveControl = _buttons[0];
            base.OnLoad(e);
        }
        #endregion
    }
}

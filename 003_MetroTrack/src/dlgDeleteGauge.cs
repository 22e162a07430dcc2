/*
 * Asks the user why a gauge is being deleted and exposes the answer through DeleteCause and
 * OtherText. Each radio button's handler records its cause only when that button becomes checked.
 * The Other button also toggles the free-text box. The OK click, which runs before the dialog
 * closes with DialogResult.OK, fixes OtherText, so callers read both properties after ShowDialog
 * returns.
 */
using System;
using System.Data;
using System.Windows.Forms;

using MetroTrack.Interfaces;

using TordaVik.Managers;

namespace MetroTrack
{
    public partial class dlgDeleteGauge : Form
    {
        #region Attributes

        /// <summary>
        /// Keeps the enum's default value if no radio button is ever checked.
        /// </summary>
        private GAUGE_DELETE_CAUSE _deleteCause;
        private string             _otherText;

        #endregion

        #region Properties

        public GAUGE_DELETE_CAUSE DeleteCause
        {
            get { return _deleteCause; }
        }

        public string OtherText
        {
            get { return _otherText; }
        }

        #endregion

        #region Construction

        public dlgDeleteGauge()
        {
            InitializeComponent();
            SetupGraphics();
            SetStrings();
            // The text box is enabled only while the Other radio button is checked.
            txtboxOther.Enabled = false;
        }

        #endregion

        #region Privates Methods

        private void SetupGraphics()
        {
            BackColor = clAppearance.BackColorLevel2;
            clGraphicalSettings.GetInstance().ApplyColors(Controls, clAppearance.BackColorLevel2, clAppearance.BackColorLevel2, clAppearance.BackColorLevel3, clAppearance.TitleColor);
            clGraphicalSettings.GetInstance().ApplyFont(Controls, clGraphicalSettings.GetInstance().FontTextSmall);

            btnOK.BackColor = clAppearance.BUTTON_COLOR;
            btnCancel.BackColor = clAppearance.BUTTON_COLOR;

            // Starts both the box and OtherText empty, so OtherText is empty if the dialog is
            // cancelled.
            txtboxOther.Text = string.Empty;
            _otherText = string.Empty;
        }

        private void SetStrings()
        {
            btnOK.Text = clLanguageManager.GetInstance().GetString("OK_TEXT");
            btnCancel.Text = clLanguageManager.GetInstance().GetString("CANCEL_TEXT");
            Text = clLanguageManager.GetInstance().GetString("BTN_DELETE_GAUGE_TEXT");

            rdbuttonGaugeSent.Text = clLanguageManager.GetInstance().GetString("DLG_DELETE_GAUGE_RD1_TEXT");
            rdbuttonLostInHole.Text = clLanguageManager.GetInstance().GetString("DLG_DELETE_GAUGE_RD3_TEXT");
            rdbuttonscrapped.Text = clLanguageManager.GetInstance().GetString("DLG_DELETE_GAUGE_RD4_TEXT");
            rdbuttonOther.Text = clLanguageManager.GetInstance().GetString("DLG_DELETE_GAUGE_RD5_TEXT");
        }

        #endregion

        #region Events

        /// <summary>
        /// CheckedChanged fires on the button losing its check as well as on the one gaining it.
        /// The Checked test lets only the newly checked button write the cause.
        /// </summary>
        private void rdbuttonGaugeSent_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbuttonGaugeSent.Checked)
                _deleteCause = GAUGE_DELETE_CAUSE.GAUGE_DELETE_CAUSE_SENT;
        }

        private void rdbuttonGaugeLost_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbuttonLostInHole.Checked)
                _deleteCause = GAUGE_DELETE_CAUSE.GAUGE_DELETE_CAUSE_LOST_IN_HOLE;
        }

        private void rdbuttonGaugescrapped_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbuttonscrapped.Checked)
                _deleteCause = GAUGE_DELETE_CAUSE.GAUGE_DELETE_CAUSE_SCRAPPED;
        }

        private void rdbuttonGaugeOther_CheckedChanged(object sender, EventArgs e)
        {
            // Follows the Checked state both ways, so choosing another cause disables the box
            // again.
            txtboxOther.Enabled = rdbuttonOther.Checked;

            if (rdbuttonOther.Checked)
                _deleteCause = GAUGE_DELETE_CAUSE.GAUGE_DELETE_CAUSE_OTHER;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Typed text is kept only for the Other cause. For example, typing a note and then
            // switching to Scrapped gives an empty OtherText.
            if (_deleteCause == GAUGE_DELETE_CAUSE.GAUGE_DELETE_CAUSE_OTHER)
                _otherText = txtboxOther.Text;
            else
                _otherText = string.Empty;
        }

        #endregion
    }
}

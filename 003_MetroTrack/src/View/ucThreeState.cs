/*
 * A yes/no control with a third, unknown state shown as neither radio button checked. The two
 * CheckedChanged handlers keep the buttons opposite each other, so once a user picks one, the
 * control can return to unknown only through UpdateValue. UpdateValue raises _clearingButtons to
 * silence those handlers while both buttons are cleared. _currentValue caches the state after each
 * change and is what GetCurrentValue returns. The buttons are laid out side by side only when the
 * control's size changes.
 */
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using TordaVik.Managers;

namespace MetroTrack.View
{
    public partial class ucThreeState : UserControl
    {
        /// <summary>
        /// Starts as unknown to match both buttons being cleared in SetupGraphics.
        /// </summary>
        THREE_STATE _currentValue;
        /// <summary>
        /// True only while UpdateValue clears both buttons, and the handlers return early while it
        /// is set.
        /// </summary>
        bool _clearingButtons;

        public ucThreeState()
        {
            _currentValue = THREE_STATE.THREE_STATE_UNKNOWN;
            
            InitializeComponent();
            
            SetupGraphics();
            
            SetStrings();
        }


        private void SetupGraphics()
        {
            rdbtnNo.Checked = false;
            rdbtnYes.Checked = false;
        }

        private void SetStrings()
        {
            rdbtnYes.Text = clLanguageManager.GetInstance().GetString("YES_TEXT");
            rdbtnNo.Text = clLanguageManager.GetInstance().GetString("NO_TEXT");
        }

        private void RefreshDisplay()
        {
            int spaceBetweenCtrl = 3;
            
            // Example: a width of 160 gives (160 - 9) / 2 = 75 for each button, with Yes at x 3
            // and No at x 81; a height of 24 and a 17-high button give y 12 - 8 = 4.
            rdbtnYes.Width = (this.Width - 3 * spaceBetweenCtrl) / 2;
            rdbtnNo.Width = rdbtnYes.Width;

            rdbtnYes.Location = new Point(spaceBetweenCtrl, this.Height/ 2 -  rdbtnYes.Height / 2);
            rdbtnNo.Location = new Point(rdbtnYes.Right + spaceBetweenCtrl, rdbtnYes.Top);
        }

        private void RefreshCurrentValue()
        {
            if (rdbtnYes.Checked) _currentValue = THREE_STATE.THREE_STATE_YES;
            else if (rdbtnNo.Checked) _currentValue = THREE_STATE.THREE_STATE_NO;
            else _currentValue = THREE_STATE.THREE_STATE_UNKNOWN;
        }


        internal void SetGraphicalAppearence(Color pBackColor, Font pFont, Color pForeColor)
        {
            this.BackColor = pBackColor;
            // Child radio buttons that set no font or colors of their own take these up as ambient
            // properties.
            this.Font = pFont;
            this.ForeColor = pForeColor;
        }

        internal void UpdateValue(THREE_STATE pNewValue)
        {
            switch(pNewValue)
            {
                case THREE_STATE.THREE_STATE_YES : 
                    // Setting Checked fires the handlers, which keep the other button opposite and
                    // refresh _currentValue, so no explicit refresh is needed in these two cases.
                    rdbtnYes.Checked = true;
                    rdbtnNo.Checked = false;
                    break;
                
                case THREE_STATE.THREE_STATE_NO :
                    rdbtnYes.Checked = false;
                    rdbtnNo.Checked = true;
                    break;

                // UNKNOWN clears both buttons, which resets an earlier yes or no.
                case THREE_STATE.THREE_STATE_UNKNOWN :
                    // Without the flag, clearing Yes would make its handler check No, leaving the
                    // control at no instead of unknown.
                    _clearingButtons = true;
                    rdbtnYes.Checked = false;
                    rdbtnNo.Checked = false;
                    _clearingButtons = false;
                    // Needed because the handlers returned early and did not update _currentValue.
                    RefreshCurrentValue();
                    break;

            }
        }

        internal THREE_STATE GetCurrentValue()
        {
            return _currentValue;
        }

        #region Events handler
        private void ucThreeState_SizeChanged(object sender, EventArgs e)
        {
            RefreshDisplay();
        }

        private void rdbtnYes_CheckedChanged(object sender, EventArgs e)
        {
            if (_clearingButtons) return;
            // Setting No to the opposite fires its handler, which sets Yes to the value it already
            // holds, so no further event follows and the pair settles.
            rdbtnNo.Checked = !rdbtnYes.Checked;
            RefreshCurrentValue();
        }

        private void rdbtnNo_CheckedChanged(object sender, EventArgs e)
        {
            if (_clearingButtons) return;
            rdbtnYes.Checked = !rdbtnNo.Checked;
            RefreshCurrentValue();
        }
        #endregion
    }
}

using System.Windows.Forms;

namespace MetroTrack
{
    /// <summary>
    /// Question with four answers: yes, yes to all, no and no to all. It is asked when a record
    /// from Metrowin carries an IDR that is already stored; the model keeps the answer so that
    /// the "to all" answers settle the following duplicates without asking again.
    /// </summary>
    public class cl4ButtonsMessageBox : clMessageBox
    {
        #region Fields
        private DIALOG_RESULT _result = DIALOG_RESULT.DIALOG_RESULT_NONE;
        #endregion

        #region Properties
        /// <summary>
        /// The answer picked; DIALOG_RESULT_NONE until the box is answered.
        /// </summary>
        public DIALOG_RESULT Result
        {
            get { return _result; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The box has no close button, so it can only end with one of the four answers.
        /// </summary>
        public cl4ButtonsMessageBox(string pTitle, string pText)
            : base(pTitle, pText, string.Empty)
        {
            AddAnswer("YES_TEXT", DialogResult.Yes, DIALOG_RESULT.DIALOG_RESULT_YES);
            AddAnswer("YES_TO_ALL_TEXT", DialogResult.Yes, DIALOG_RESULT.DIALOG_RESULT_YES_TO_ALL);
            AddAnswer("NO_TEXT", DialogResult.No, DIALOG_RESULT.DIALOG_RESULT_NO);
            AddAnswer("NO_TO_ALL_TEXT", DialogResult.No, DIALOG_RESULT.DIALOG_RESULT_NO_TO_ALL);
            ControlBox = false;
        }
        #endregion

        #region Methods
        private void AddAnswer(string pTextKey, DialogResult pDialogResult, DIALOG_RESULT pResult)
        {
            Button lButton = AddButton(pTextKey, pDialogResult);
            lButton.Click += (sender, e) => _result = pResult;
        }
        #endregion
    }
}

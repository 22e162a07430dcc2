using System;
using System.Windows.Forms;

namespace TordaVik.Managers
{
    /// <summary>
    /// Base of the child windows opened from a main window: the main window disables its
    /// controls while the child is open, and cleans up when it closes.
    /// </summary>
    public class dlgChild : Form
    {
        #region Fields
        /// <summary>
        /// the main window that opened this child.
        /// </summary>
        protected IMainForm mReference;
        #endregion

        #region Constructor
        /// <summary>
        /// Needed by the designer only.
        /// </summary>
        protected dlgChild()
        {
        }

        /// <summary>
        /// Creates a child window of pReference.
        /// </summary>
        /// <param name="pReference">the main window</param>
        public dlgChild(IMainForm pReference)
        {
            mReference = pReference;
        }
        #endregion

        #region Protected Methods
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (mReference != null) mReference.DisableControls();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (mReference != null) mReference.Cleanup();
        }
        #endregion
    }
}

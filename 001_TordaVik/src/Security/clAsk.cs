using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TordaVik.Security
{
    /// <summary>
    /// Asks for the maintenance password before a protected action.
    /// </summary>
    public static class clAsk
    {
        #region Fields
        /// <summary>
        /// The maintenance password. It is not held in these sources, so no entry matches it.
        /// </summary>
        private static byte[] mMaintenancePassword = null;
        #endregion

        #region Public Methods
        /// <summary>
        /// Shows the password dialog at the given screen point.
        /// </summary>
        /// <param name="pX">screen abscissa</param>
        /// <param name="pY">screen ordinate</param>
        /// <returns>true when the maintenance password was entered</returns>
        public static bool AskForAuthentification(int pX, int pY)
        {
            using (dlgAsk lDlgAsk = new dlgAsk())
            {
                lDlgAsk.StartPosition = FormStartPosition.Manual;
                lDlgAsk.Location = new Point(pX, pY);
                if (lDlgAsk.ShowDialog() != DialogResult.OK)
                    return false;
                return mMaintenancePassword != null && lDlgAsk.PasswordEntry.SequenceEqual(mMaintenancePassword);
            }
        }
        #endregion
    }
}

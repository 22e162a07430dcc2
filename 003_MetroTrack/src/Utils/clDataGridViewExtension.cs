using System.Reflection;
using System.Windows.Forms;

namespace MetroTrack
{
    /// <summary>
    /// Extension giving access to the protected DoubleBuffered property of a grid.
    /// </summary>
    internal static class clDataGridViewExtension
    {
        /// <summary>
        /// Turns double buffering of the grid on or off, to avoid flicker on refresh.
        /// </summary>
        /// <param name="pGrid">the grid</param>
        /// <param name="pValue">true to turn it on</param>
        internal static void DoubleBuffered(this DataGridView pGrid, bool pValue)
        {
            typeof(DataGridView).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(pGrid, pValue, null);
        }
    }
}

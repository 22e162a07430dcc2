/*
 * Delegate types: one passes an icon, date-time text and a message; the other passes text only.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TordaVik.Utils
{
    internal delegate void delegateRefreshDataGridView(Icon pIcon, String pDateTimeString, String pMessage);

    internal delegate void delegateRefreshTextBox(String pMessage);
}

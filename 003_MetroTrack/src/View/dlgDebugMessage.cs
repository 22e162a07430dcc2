using System.Drawing;
using System.Windows.Forms;

using TordaVik.Managers;
using TordaVik.Utils;

namespace MetroTrack.View
{
    /// <summary>
    /// Window opened when maintenance mode turns on the extended log: it shows every trace
    /// message as it is written, until it is closed.
    /// </summary>
    public class dlgDebugMessage : Form
    {
        #region Fields
        private TextBox txtboxMessages;
        private clTextBoxTraceListener _listener;
        #endregion

        #region Constructor
        public dlgDebugMessage()
        {
            txtboxMessages = new TextBox();
            txtboxMessages.Multiline = true;
            txtboxMessages.ReadOnly = true;
            txtboxMessages.ScrollBars = ScrollBars.Both;
            txtboxMessages.WordWrap = false;
            txtboxMessages.Dock = DockStyle.Fill;
            txtboxMessages.BackColor = clAppearance.CELL_BACKCOLOR;
            txtboxMessages.Font = clGraphicalSettings.GetInstance().FontDebug;
            Controls.Add(txtboxMessages);

            Text = clLanguageManager.GetInstance().GetString("DLG_DEBUG_MESSAGE_TEXT");
            ClientSize = new Size(700, 300);
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;

            // The listener takes every level and is removed when the window closes, so no trace
            // is sent to a closed window.
            _listener = new clTextBoxTraceListener(txtboxMessages, EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER, 1000);
            clExtendedTrace.GetInstance().AddListener(_listener);
            FormClosed += (sender, e) => clExtendedTrace.GetInstance().RemoveListener(_listener);
        }
        #endregion
    }
}

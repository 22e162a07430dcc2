using System.Drawing;
using System.Windows.Forms;
using TordaVik.Managers;

namespace TordaVik.Utils
{
    /// <summary>
    /// Window that shows every trace message as it is written, until it is closed.
    /// </summary>
    public class dlgLog : Form
    {
        #region Fields
        private TextBox txtLog;
        private clTextBoxTraceListener mListener;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates the window; it receives the trace until it closes.
        /// </summary>
        public dlgLog()
        {
            txtLog = new TextBox();
            txtLog.Multiline = true;
            txtLog.ReadOnly = true;
            txtLog.ScrollBars = ScrollBars.Both;
            txtLog.WordWrap = false;
            txtLog.Dock = DockStyle.Fill;
            txtLog.Font = clGraphicalSettings.GetInstance().FontDebug;
            Controls.Add(txtLog);
            Text = "Log";
            ClientSize = new Size(600, 300);
            mListener = new clTextBoxTraceListener(txtLog, EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER, 1000);
            clExtendedTrace.GetInstance().AddListener(mListener);
            FormClosed += delegate { clExtendedTrace.GetInstance().RemoveListener(mListener); };
        }
        #endregion
    }
}

using System.Drawing;
using System.Windows.Forms;

namespace TordaVik.Utils
{
    /// <summary>
    /// Window that shows the trace while the debug log is on.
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
            txtLog.Dock = DockStyle.Fill;
            txtLog.Font = new Font(FontFamily.GenericMonospace, 8);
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

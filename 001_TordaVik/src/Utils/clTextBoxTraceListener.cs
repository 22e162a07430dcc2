namespace TordaVik.Utils
{
    using System;
    using System.Windows.Forms;
    using System.Diagnostics;

    /// <summary>
    /// cette classe a pour seul but d'écrire les traces dans une textbox.
    /// </summary>
    public class clTextBoxTraceListener: TraceListener, IExtendedListener
    {
        // Private Fields (3) 

        private TextBox _associatedControl;
        private EXTENDED_TRACE_LEVEL _traceLevel;
        private int _maxLines;

        // Constructors (1) 

        /// <summary>
        /// constructor.
        /// </summary>
        /// <param name="pControl">textbox à mettre à jour.</param>
        /// <param name="pLevel">only traces >= to pLevel will be processed.</param>
        /// <param name="pMaxLines">max. number of lines allowed for this listener.</param>
        public clTextBoxTraceListener(TextBox pControl,EXTENDED_TRACE_LEVEL pLevel, int pMaxLines)
            : base()
        {
            this._associatedControl = pControl;
            this._traceLevel = pLevel;
            this._maxLines = pMaxLines;
        }

        /// <summary>
        /// The whole Text is reassigned on each line, which grows more costly as the box fills.
        /// Only the last _maxLines lines are kept when _maxLines is positive.
        /// </summary>
        private void AddLineCallBack(String pMessage)
        {
            this._associatedControl.Text += pMessage + "\r\n";
            if (this._maxLines > 0)
            {
                String[] lLines = this._associatedControl.Lines;
                int lCount = lLines.Length;
                if (lCount > 0 && lLines[lCount - 1].Length == 0)
                    lCount--;
                if (lCount > this._maxLines)
                    this._associatedControl.Text = String.Join("\r\n", lLines, lCount - this._maxLines, this._maxLines) + "\r\n";
            }
        }

        /// <summary>
        /// called by TRACEMESSAGE - trace listener interface implementation is not useful.
        /// </summary>
        /// <param name="message">ignored message.</param>
        public override void Write(String message)
        {
            // Implementation not useful
        }
        /// <summary>
        /// called by TRACEMESSAGE - trace listener interface implementation is not useful.
        /// </summary>
        /// <param name="message">ignored message.</param>
        public override void WriteLine(String message)
        {
            // Implementation not useful
        }

        // Public Methods (1) 

        /// <summary>
        /// this method is called by TraceMessage.
        /// </summary>
        /// <param name="pMessage">text of the trace.</param>
        /// <param name="pLevel">level of the trace message.</param>
        public void WriteLine(String pMessage, EXTENDED_TRACE_LEVEL pLevel)
        {
            String lMessage;
            String lDateTime;

            if (pLevel < this._traceLevel)
                return;

            lDateTime = DateTime.Now.ToString("HH:mm:ss:fff");
            // The date and time are taken again here rather than reusing lDateTime, so the two
            // values can differ by a few milliseconds.
            lMessage = DateTime.Now.ToString("HH:mm:ss:fff") + "\t" + pMessage;
            
            if (_associatedControl.InvokeRequired)
            {
                // Invoke marshals the update to the UI thread and blocks until it finishes.
                _associatedControl.Invoke(new delegateRefreshTextBox(AddLineCallBack), new object[] { lMessage });
            }
            else
                AddLineCallBack(lMessage);
        }
    }
}

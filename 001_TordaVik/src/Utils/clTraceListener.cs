namespace TordaVik.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.Drawing;
    using System.IO;
    using TordaVik.Properties;

    #region Class (1) 

    /// <summary>
    /// in memory only listener, keeps no more than MAXLines trace strings in a list for export if necessary.
    /// </summary>
    public class clMemoryTraceListener : TraceListener, IExtendedListener
    {
        #region Methods (6) 

        // Constructors (1)

        /// <summary>
        /// default constructor.
        /// </summary>
        /// <param name="pLevel">only traces higher than pLevel will be handled.</param>
        /// <param name="pMaxLines">max lines to keep in memory.</param>
        public clMemoryTraceListener(EXTENDED_TRACE_LEVEL pLevel, int pMaxLines)
            : base()
        {
            this._traces = new List<string>();
            _traceLevel = pLevel;
            _maxLines = pMaxLines;
        }

        // Public Methods (5) 

        /// <summary>
        /// export current memory traces to a file.
        /// </summary>
        /// <param name="pFileFullPath">dest file name.</param>
        /// <param name="pPurge">should we empty the list after exporting.</param>
        /// <returns>true if successful.</returns>
        public Boolean ExportToFile(String pFileFullPath, Boolean pPurge)
        {
            Boolean lResult = true;
            FileStream lFile = null;
            StreamWriter lSw = null;

            try
            {
                // Append mode creates the file if needed and adds to any existing content instead
                // of overwriting it.
                lFile = new FileStream(pFileFullPath, FileMode.Append);
                lSw = new StreamWriter(lFile);

                foreach (String st in this._traces)
                {
                    lSw.WriteLine(st);
                }
            }
            catch (Exception )
            {
                lResult = false;
            }
            finally
            {
                if (lSw != null)
                    lSw.Close();
                if (lFile != null)
                    lFile.Close();
            }

            // The list is purged even when the export failed, so those traces are lost.
            if (pPurge)
                this._traces.Clear();

            return lResult;
        }

        /// <summary>
        /// when trace listener's level is not high enough an message is send the listener, this method will not handle it.
        /// </summary>
        /// <param name="message">ignored message.</param>
        public override void Write(String message)
        {
            //Do Nothing
        }

        /// <summary>
        /// other classes should only use this method to send trace strings.
        /// </summary>
        /// <param name="pMessage">text of the trace.</param>
        /// <param name="pLevel">level of the trace.</param>
        public void WriteLine(String pMessage, EXTENDED_TRACE_LEVEL pLevel)
        {
            String lMessage;

            // Levels below the listener's threshold are ignored; the enum ordering from VERBOSE=0
            // up to FATAL defines "higher".
            if (pLevel < this._traceLevel)
                return;

            // The time is written before the date, e.g. "14:03:07:125 25/01/2010" followed by a
            // tab. The two Now calls can straddle midnight.
            lMessage = DateTime.Now.ToString("HH:mm:ss:fff") + " " + DateTime.Now.ToShortDateString() + "\t";
            lMessage += pMessage;

            this._traces.Add(lMessage);

            // Oldest-first eviction keeps at most _maxLines entries. Removing at index 0 costs
            // O(n) per line.
            if (this._traces.Count > this._maxLines)
                this._traces.RemoveAt(0);
        }

        /// <summary>
        /// internal use  - is here for implementing listener interface.
        /// </summary>
        /// <param name="message">ignored message.</param>
        public override void WriteLine(String message)
        {
            //Do Nothing
        }

        /// <summary>
        /// purge the trace list.
        /// </summary>
        public void ClearLog()
        {
            this._traces.Clear();
        }
        #endregion Methods 

        #region Fields (3) 

        // Private Fields (3) 

        private EXTENDED_TRACE_LEVEL _traceLevel;
        private int _maxLines;
        private List<String> _traces;

        #endregion Fields 
    }
    #endregion Class 

    #region Class (1)

    /// <summary>
    /// this class's purpose is to write the traces into a datagridview control.
    /// </summary>
    public class clDataGridViewTraceListener : TraceListener, IExtendedListener
    {
        // Private Fields (3) 

        private DataGridView _associatedControl;
        private EXTENDED_TRACE_LEVEL _traceLevel;
        private int _maxLines;

        // Constructors (1) 

        /// <summary>
        /// constructor.
        /// </summary>
        /// <param name="pControl">datagridview to update with trace.</param>
        /// <param name="pLevel">only traces >= to pLevel will be processed.</param>
        /// <param name="pMaxLines">max. number of lines allowed for this listener.</param>
        public clDataGridViewTraceListener(DataGridView pControl, EXTENDED_TRACE_LEVEL pLevel, int pMaxLines)
            : base()
        {
            this._associatedControl = pControl;
            this._traceLevel = pLevel;
            this._maxLines = pMaxLines;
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

        private void AddLineCallBack(Icon pIcon,String pDateTimeMessage, String pMessage)
        {
            // Rows are added as icon, time, text, so the grid must have those three columns in
            // that order.
            this._associatedControl.Rows.Add(pIcon,pDateTimeMessage, pMessage);

            // The check uses >=, so the grid holds at most _maxLines - 1 rows after a removal.
            if (this._associatedControl.Rows.Count >= this._maxLines)
                this._associatedControl.Rows.RemoveAt(0);

            // The grid scrolls to the newest row and selects only that row.
            this._associatedControl.FirstDisplayedScrollingRowIndex = this._associatedControl.RowCount - 1;
            this._associatedControl.ClearSelection();
            this._associatedControl.Rows[this._associatedControl.RowCount - 1].Selected = true;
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
            Icon  icone;

            if (pLevel < this._traceLevel)
                return;

            lDateTime = DateTime.Now.ToString("HH:mm:ss:fff");
            lMessage = pMessage;

            // Levels without a specific icon, including MAX and NONE, fall through to the help
            // icon.
            switch (pLevel)
            {
                case EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_WARNING:
                    icone = Resources.ICON_WARNING;
                    break;
                case EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR:
                case EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_FATAL:
                    icone = Resources.ICON_ERROR;
                    break;
                case EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEBUG:
                case EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_VERBOSE:
                case EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_INFO:
                default:
                    icone = Resources.ICON_HELP;
                    break;
            }
            // Controls must be updated on their UI thread; Invoke blocks the trace caller until
            // the row has been added.
            if (_associatedControl.InvokeRequired)
            {
                _associatedControl.Invoke(new delegateRefreshDataGridView(AddLineCallBack), new object[] { icone, lDateTime, lMessage });
            }
            else
                AddLineCallBack(icone, lDateTime, lMessage);
        }
    }
    #endregion Class 
}

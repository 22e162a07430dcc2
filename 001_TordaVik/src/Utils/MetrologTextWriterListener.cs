using System;
using System.Diagnostics;




namespace TordaVik.Utils
{
    

    /// <summary>
    /// TraceListener class to use a trace class.
    /// It manages the trace level and log file rotation.
    /// </summary>
    public class clExtendedTextWriterListener : TextWriterTraceListener, IExtendedListener
    {
        #region Public Properties
        /// <summary>
        /// Get the full path file name of the trace listener
        /// </summary>
        internal string FileFullPath { get { return _FileFullPath; } }

        /// <summary>
        /// Get the max length of the log file
        /// </summary>
        internal int MaxLength { get { return _MaxLength; } }
        #endregion Public Properties

        #region Private attributes
        EXTENDED_TRACE_LEVEL _Level;
        string _FileFullPath;
        int _MaxLength;
        bool _AddTimeStamp;
        #endregion Private attributes

        #region Public constructor
        /// <summary>
        /// Parameterized constructor
        /// </summary>
        /// <param name="pPath">full path file name</param>
        /// <param name="pLevel">trace level</param>
        /// <param name="pMaxLength">max length of the log file (in Octets)</param>
        /// <param name="pAddTimeStamp">true to add time stamp to the trace</param>
        public clExtendedTextWriterListener(string pPath, EXTENDED_TRACE_LEVEL pLevel, int pMaxLength, bool pAddTimeStamp)
            : base(pPath)
        {
            _Level = pLevel;
            _FileFullPath = pPath;
            _MaxLength = pMaxLength;
            _AddTimeStamp = pAddTimeStamp;
        }
        #endregion Public constructor

        #region Public methods
        /// <summary>
        /// Write a trace event
        /// </summary>
        /// <param name="pMessage">message to print</param>
        /// <param name="pLevel">trace level</param>
        public void WriteLine(string pMessage, EXTENDED_TRACE_LEVEL pLevel)
        {
            // The comparison relies on the enum values rising with severity. Messages below the
            // configured level are dropped.
            if (pLevel >= _Level)
            {
                string _Sep = string.Empty;
                // Critical, error and warning lines get a row of exclamation marks so they stand
                // out in the file.
                if ((pLevel == EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_CRITICAL) || (pLevel == EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR) || (pLevel == EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_WARNING))
                    _Sep = "!!!!!!!!!!!!!!!!!!!!";
                if (_AddTimeStamp)
                    _Sep += DateTime.Now.ToString("HH:mm:ss:fff") + " " + DateTime.Now.ToShortDateString() + "\t";
                _Sep += pMessage;
                // The base writer is used directly. Nothing here checks MaxLength, so the file
                // grows with no rotation in this class.
                base.WriteLine(_Sep);
            }
        }
        #endregion Public methods
    }
}

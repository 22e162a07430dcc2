/*
 * Shows the tool records for one job OID at a time. InitializeSelector picks the OID at the
 * current index from the model's list. NextRecord and PreviousRecord move the index, rebuild the
 * rows and report whether further moves are possible. Each row maps a tool record through
 * REPORT_GAUGE_STATUS_COLUMNS, and the title includes the current OID.
 */
using TordaVik.Managers;
using MetroTrack.Data;
using MetroTrack.Interfaces;
using MetroTrack.Model;
using System;
using System.Collections;

namespace MetroTrack.Reports
{
    internal class clReportJobHistory : clAbstractReport
    {
        #region Constructor

        internal clReportJobHistory(ArrayList pColumns, IModel pModel, IReportDataManager pReportDataManager)
            : base(pColumns, pModel, pReportDataManager, clLanguageManager.GetInstance().GetString("REPORT_JOB_HISTORY_TEXT"), clLanguageManager.GetInstance().GetString("JOB_OID_TEXT"))
        {
            // Starting at 0 makes InitializeSelector select the first available OID.
            _currentSelectorIndex = 0;
        }

        #endregion Constructor

        #region Variables

        /// <summary>
        /// Stays null until InitializeSelector finds at least one OID, so BuildReport called
        /// earlier queries the model with null.
        /// </summary>
        string _currentOID;

        #endregion Variables

        #region Internal functions

        internal override bool BuildReport()
        {
            bool lRes = true;
            _reportRecords.Clear();
            var lRecords = _model.GetToolRecordsFromOID(_currentOID, false, true);
            _reportRecords.Clear();

            foreach (clToolRecord lRecord in lRecords)
            {
                object[] lRow = new object[_columns.Count];
                int i = 0;
                foreach (clColumn lColumn in _columns)
                {
                    // The column ID must name a REPORT_GAUGE_STATUS_COLUMNS member or value,
                    // otherwise Enum.Parse throws.
                    lRow[i] = GetReportElementValue((REPORT_GAUGE_STATUS_COLUMNS)Enum.Parse(typeof(REPORT_GAUGE_STATUS_COLUMNS), lColumn.ID.ToString()), lRecord);
                    i++;
                }
                _reportRecords.Add(lRow);
            }
            return lRes;
        }

        internal override void GetSummaryInformation(out string pMaxTemperature, out string pEtirh)
        {
            pMaxTemperature = string.Empty;
            pEtirh = string.Empty;
        }

        /// <summary>
        /// When the list is empty, _currentOID is left unchanged and a count of 0 is returned. The
        /// list is refetched on every call, so the index always refers to the current list.
        /// </summary>
        internal override string InitializeSelector(out int pCollectionCount)
        {
            ArrayList lOID = _model.GetAvailableOID(false);
            if (lOID.Count > 0)
                _currentOID = (string)lOID[_currentSelectorIndex];

            pCollectionCount = lOID.Count;
            return _currentOID;
        }

        /// <summary>
        /// Return example with 3 OIDs: moving from index 0 to 1 gives 1 &lt; 2, true; moving from 1
        /// to 2 gives 2 &lt; 2, false, so no further next step is offered.
        /// </summary>
        internal override bool NextRecord(out string pSelectorValue)
        {
            ArrayList lOID = _model.GetAvailableOID(false);
            _currentSelectorIndex++;

            _currentOID = (string)lOID[_currentSelectorIndex];
            pSelectorValue = _currentOID;
            BuildReport();
            return _currentSelectorIndex < (lOID.Count - 1);
        }

        /// <summary>
        /// Return example: moving from index 1 to 0 gives 0 &gt; 0, false, so the first OID is
        /// reached.
        /// </summary>
        internal override bool PreviousRecord(out string pSelectorValue)
        {
            ArrayList lOID = _model.GetAvailableOID(false);
            _currentSelectorIndex--;

            _currentOID = (string)lOID[_currentSelectorIndex];
            pSelectorValue = _currentOID;
            BuildReport();
            return _currentSelectorIndex > 0;
        }

        /// <summary>
        /// The OID is appended so that the title shows which job the rows belong to.
        /// </summary>
        internal override string GetReportTitle()
        {
            return GetReportName() + " : " + _currentOID;
        }

        #endregion Internal functions
    }
}

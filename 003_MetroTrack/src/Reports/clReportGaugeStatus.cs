/*
 * Lists one row per tool record from the model, with a value for each configured column parsed as
 * a gauge-status column. The report has no selector: the selector methods return empty strings and
 * a zero count, the summary values are empty, and the title is the report name alone.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;

using System.Windows.Forms;

using MetroTrack.Interfaces;
using MetroTrack.Config;
using MetroTrack.Data;
using MetroTrack.Utils;

using TordaVik.Managers;

namespace MetroTrack.Reports
{
    class clReportGaugeStatus : clAbstractReport
    {
        #region Constructeurs

        /// <summary>
        /// An empty selector label is passed to the base, in line with the report having nothing to
        /// select.
        /// </summary>
        internal clReportGaugeStatus(ArrayList pColumns, IModel pModel, IReportDataManager pReportDataManager)
            :base (pColumns, pModel, pReportDataManager, clLanguageManager.GetInstance().GetString("REPORT_GAUGE_STATUS_TEXT"), String.Empty)
        {
        }

        #endregion

        #region Méthodes

        internal override bool BuildReport()
        {
            bool statut = true;

            // On vide les records
            List<clToolRecord> aToolRecords = _model.GetToolRecords(false);
            _reportRecords.Clear();
            foreach (clToolRecord aToolRecord in aToolRecords)
            {
                object[] aReportRecord = new object[_columns.Count];
                int i = 0;
                foreach (clColumn aColumn in _columns)
                {
                    // Every column ID must name a gauge-status column, or Enum.Parse throws. Here
                    // the value comes from a tool record, not from a job record.
                    aReportRecord[i] = this.GetReportElementValue((REPORT_GAUGE_STATUS_COLUMNS)Enum.Parse(typeof(REPORT_GAUGE_STATUS_COLUMNS), aColumn.ID.ToString()), aToolRecord);
                    i++;
                }
                // One row is added per tool, so the row count follows the model's current tool
                // list each time the report is rebuilt.
                _reportRecords.Add(aReportRecord);
            }

            return statut;
        }

        internal override void GetSummaryInformation(out string pMaxTemperature, out string pEtirh)
        {
            pMaxTemperature = String.Empty;
            pEtirh = String.Empty;
        }

        internal override string InitializeSelector(out int pCollectionCount)
        {
            pCollectionCount = 0;

            return String.Empty;
        }

        internal override bool NextRecord(out string pSelectorValue)
        {
            pSelectorValue = String.Empty;

            // Always returns true with an empty value, so stepping through selectors changes
            // nothing in this report.
            return true;
        }

        internal override bool PreviousRecord(out string pSelectorValue)
        {
            pSelectorValue = String.Empty;

            return true;
        }

        internal override string GetReportTitle()
        {
            return GetReportName();
        }

        #endregion
    }
}

/*
 * Builds the battery report with one row per battery that has records. Each cell is filled from
 * the battery's first record, by parsing the column ID as a REPORT_BATTERY_HISTORY_COLUMNS value.
 * This report has no selector: the selector and navigation methods return empty values, the
 * summary is empty, and the title is just the report name.
 */
using TordaVik.Managers;
using MetroTrack.Data;
using MetroTrack.Interfaces;
using MetroTrack.Model;
using System;
using System.Collections;

namespace MetroTrack.Reports
{
    internal class clReportBattery : clAbstractReport
    {
        #region Constructor

        internal clReportBattery(ArrayList pColumns, IModel pModel, IReportDataManager pReportDataManager)
            : base(pColumns, pModel, pReportDataManager, clLanguageManager.GetInstance().GetString("REPORT_BATTERY_TEXT"), clLanguageManager.GetInstance().GetString("REPORT_BATTERY_TEXT"))
        {
        }

        #endregion Constructor

        internal override bool BuildReport()
        {
            bool lRes = true;
            ArrayList lBatteryIDs = _model.GetBatteries();
            _reportRecords.Clear();
            // The ArrayList elements are unboxed to int, so any non-int entry throws
            // InvalidCastException.
            foreach (int lBatteriID in lBatteryIDs)
            {
                string[] lRow = new string[_columns.Count];
                int i = 0;
                ArrayList lBatteryRecords = _model.GetBatteryRecord(lBatteriID);
                // Batteries with no records produce no row, so the row count can be lower than the
                // number of IDs.
                if (lBatteryRecords.Count == 0)
                    continue;

                foreach (clColumn lColumn in _columns)
                {
                    // Only element 0 is used. Enum.Parse throws ArgumentException if the column ID
                    // matches no member name or value, and a non-clBatteryRecord element is passed
                    // as null.
                    lRow[i] = GetReportElementValue((REPORT_BATTERY_HISTORY_COLUMNS)Enum.Parse(typeof(REPORT_BATTERY_HISTORY_COLUMNS), lColumn.ID.ToString()), lBatteryRecords[0] as clBatteryRecord);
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
        /// A count of 0 tells the caller there is nothing to step through; NextRecord and
        /// PreviousRecord return true without changing state.
        /// </summary>
        internal override string InitializeSelector(out int pCollectionCount)
        {
            pCollectionCount = 0;
            return string.Empty;
        }

        internal override bool NextRecord(out string pSelectorValue)
        {
            pSelectorValue = string.Empty;
            return true;
        }

        internal override bool PreviousRecord(out string pSelectorValue)
        {
            pSelectorValue = string.Empty;
            return true;
        }

        internal override string GetReportTitle()
        {
            return GetReportName();
        }
    }
}

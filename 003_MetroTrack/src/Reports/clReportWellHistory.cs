/*
 * Builds a job-history report for one well at a time, selected by index from the model's list of
 * well names. InitializeSelector sets the current well from the selector index. PreviousRecord and
 * NextRecord move the index and store the new well name but do not rebuild rows, so BuildReport
 * must be called afterwards to refresh them. Rows use the gauge-history column set, and the
 * summary values are empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;

using System.Windows.Forms;

using MetroTrack.Interfaces;
using MetroTrack.Config;
using MetroTrack.Data;

using TordaVik.Managers;

namespace MetroTrack.Reports
{
    class clReportWellHistory : clAbstractReport
    {
        #region Membres

        /// <summary>
        /// Empty until InitializeSelector finds at least one well.
        /// </summary>
        private string _wellName;

        #endregion

        #region Constructeurs

        internal clReportWellHistory(ArrayList pColumns, IModel pModel, IReportDataManager pReportDataManager)
            : base(pColumns, pModel, pReportDataManager, clLanguageManager.GetInstance().GetString("REPORT_WELL_HISTORY_TEXT"), clLanguageManager.GetInstance().GetString("JOB_WELL_TEXT"))
        {
            _wellName = String.Empty;
        }

        #endregion

        #region Méthodes

        internal override bool BuildReport()
        {
            bool statut = true;

            // Rows are cleared and refilled from the jobs of the current well on every call.
            List<clJobRecord> aJobRecords = _model.GetJobRecordFromWellName(_wellName,true);
            _reportRecords.Clear();
            foreach (clJobRecord aJobRecord in aJobRecords)
            {
                object[] aReportRecord = new object[_columns.Count];
                int i = 0;
                foreach (clColumn aColumn in _columns)
                {
                    // Every column ID must parse as a gauge-history column name, or Enum.Parse
                    // throws.
                    aReportRecord[i] = this.GetReportElementValue((REPORT_GAUGE_HISTORY_COLUMNS)Enum.Parse(typeof(REPORT_GAUGE_HISTORY_COLUMNS), aColumn.ID.ToString()), aJobRecord);
                    i++;
                }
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
            ArrayList aDefinedWells = _model.GetWellNames(false); // note : only visible gauges taken into account
            if (aDefinedWells.Count > 0)
                _wellName = (String)aDefinedWells[_currentSelectorIndex];

            pCollectionCount = aDefinedWells.Count;
            return _wellName;
        }

        internal override bool PreviousRecord(out string pSelectorValue)
        {
            ArrayList aDefinedWells = _model.GetWellNames(false); // note : only visible gauges taken into account
            _currentSelectorIndex--;
            string aFirstSelectorItemValue = (String)aDefinedWells[_currentSelectorIndex];
            pSelectorValue = aFirstSelectorItemValue;

            // On met a jour le nom de puits qui sera utilisé pour la construction du rapport
            this._wellName = aFirstSelectorItemValue;

            // Tells the caller whether another step back is possible; landing on index 0 returns
            // false.
            return (_currentSelectorIndex > 0);
        }

        internal override bool NextRecord(out string pSelectorValue)
        {
            ArrayList aDefinedWells = _model.GetWellNames(false); // note : only visible gauges taken into account
            _currentSelectorIndex++;
            string aFirstSelectorItemValue = (String)aDefinedWells[_currentSelectorIndex];

            pSelectorValue = aFirstSelectorItemValue;

            // On met a jour le nom de puits qui sera utilisé pour la construction du rapport
            this._wellName = aFirstSelectorItemValue;

            // Tells the caller whether another step forward is possible. With 3 wells, moving from
            // 0 to 1 returns true and moving from 1 to 2 returns false.
            return (_currentSelectorIndex < aDefinedWells.Count-1);
        }

        internal override string GetReportTitle()
        {
            // The title always shows the stored name, even before the rows have been rebuilt for
            // it.
            return this.GetReportName() + " : " + this._wellName;
        }

        #endregion
    }
}

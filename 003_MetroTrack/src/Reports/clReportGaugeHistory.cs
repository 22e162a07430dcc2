/*
 * Builds the job history of a single gauge: the first gauge in the model's current selection,
 * captured once at construction. BuildReport turns each job recorded under that serial number into
 * a row of gauge-history column values. GetSummaryInformation supplies the gauge's maximum
 * temperature with its unit name and its rounded Etirh. The selector methods return empty values
 * and a zero count, so the serial number never changes after construction.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;

using System.Windows.Forms;

using MetroTrack.Data;
using MetroTrack.Interfaces;
using MetroTrack.Config;

using TordaVik.Managers;


namespace MetroTrack.Reports
{
    class clReportGaugeHistory : clAbstractReport
    {
        #region Membres

        /// <summary>
        /// Stays 0 when the selection was empty at construction, after the warning has been shown.
        /// </summary>
        private long _serialNumber;

        #endregion

        #region Constructeurs

        internal clReportGaugeHistory(ArrayList pColumns, IModel pModel, IReportDataManager pReportDataManager)
            : base(pColumns, pModel, pReportDataManager, clLanguageManager.GetInstance().GetString("REPORT_GAUGE_HISTORY_TEXT"), clLanguageManager.GetInstance().GetString("REPORT_GAUGE_HISTORY_TEXT"))
        {
            // Only the first selected gauge is used. With none selected, a modal warning is shown
            // and construction still completes.
            if (_model.GetCurrentGaugeSelection().Count > 0)
                _serialNumber = _model.GetCurrentGaugeSelection()[0].SerialNumber;
            else
            {
                // On affiche un message d'erreur
                clMessageBox aMessageBox = new clMessageBox(clLanguageManager.GetInstance().GetString("WARNING_TEXT"), clLanguageManager.GetInstance().GetString("-1010"), MessageBoxButtons.OK);
                aMessageBox.ShowDialog();
            }
        }

        #endregion

        #region Methodes

        internal override bool BuildReport()
        {
            bool statut = true;

            // On vide les records
            List<clJobRecord> aJobRecords = _model.GetJobRecordsFromSN(this._serialNumber);
            _reportRecords.Clear();
            foreach (clJobRecord aJobRecord in aJobRecords)
            {
                object[] aReportRecord = new object[_columns.Count];
                int i = 0;
                foreach (clColumn aColumn in _columns)
                {
                    // Every column ID must parse as a gauge-history column name; each value is
                    // taken from the current job record.
                    aReportRecord[i] = this.GetReportElementValue((REPORT_GAUGE_HISTORY_COLUMNS)Enum.Parse(typeof(REPORT_GAUGE_HISTORY_COLUMNS), aColumn.ID.ToString()), aJobRecord);                    
                    i++;
                }
                _reportRecords.Add(aReportRecord);
            }

            return statut;
        }

        internal override void GetSummaryInformation(out string pMaxTemperature, out string pEtirh)
        {
            clToolRecord aToolRecord = _model.GetToolFromSN(_serialNumber);

            // A serial number with no tool record gives two empty strings instead of summary
            // values.
            if (aToolRecord != null)
            {
                // The maximum comes from the data manager, already in user units and rounded,
                // followed by the unit name in parentheses.
                pMaxTemperature = this._reportDataManager.GetMaxTemperature(aToolRecord).ToString() + " (" + clConfig.GetInstance().GetTemperatureUnits().Name + ")";
                pEtirh = Math.Round(aToolRecord.Etirh, clConfig.GetInstance().NbDigits).ToString();
            }
            else
            {
                pMaxTemperature = String.Empty;
                pEtirh = String.Empty;
            }
        }

        internal override string InitializeSelector(out int pCollectionCount)
        {
            pCollectionCount = 0;

            return String.Empty;
        }

        internal override bool NextRecord(out string pSelectorValue)
        {
            pSelectorValue = String.Empty;

            // Returns true with an empty value; navigation has no effect on this report.
            return true;
        }

        internal override bool PreviousRecord(out string pSelectorValue)
        {
            pSelectorValue = String.Empty;

            return true;
        }

        internal override string GetReportTitle()
        {
            // On spécifie le nom + le numéro de série de la galette
            return this.GetReportName() + " : " + this._serialNumber.ToString();
        }

        #endregion
    }
}

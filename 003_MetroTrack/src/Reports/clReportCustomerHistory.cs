/*
 * Builds a job-history report for one customer at a time and lets the caller step through customer
 * names. InitializeSelector takes the name at the current selector index from the model's customer
 * list. PreviousRecord and NextRecord move that index, and SelectNewRecord stores the new name and
 * rebuilds the rows. BuildReport turns each job of the selected customer into one row, with one
 * value per configured column, using the gauge-history column set. No summary values are produced,
 * and the title appends the current customer name.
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
    class clReportCustomerHistory : clAbstractReport
    {
        #region Membres

        /// <summary>
        /// Customer whose jobs fill the report. It stays empty until InitializeSelector finds at
        /// least one customer, so a BuildReport call before that queries with an empty name.
        /// </summary>
        private string _customerName;

        #endregion

        #region Constructeurs

        internal clReportCustomerHistory(ArrayList pColumns, IModel pModel, IReportDataManager pReportDataManager)
            : base(pColumns, pModel, pReportDataManager, clLanguageManager.GetInstance().GetString("REPORT_CUSTOMER_HISTORY_TEXT"), clLanguageManager.GetInstance().GetString("CUSTOMER_NAME_TEXT"))
        {
            _customerName = String.Empty;
        }

        #endregion

        #region Méthodes

        internal override bool BuildReport()
        {
            bool statut = true;

            List<clJobRecord> aJobRecords = _model.GetJobRecordFromCustomerName(_customerName,true); // note : only visible gauges taken into account
            // Rows are cleared before the refill, so each call shows only the jobs of the customer
            // selected now.
            _reportRecords.Clear();
            foreach (clJobRecord aJobRecord in aJobRecords)
            {
                object[] aReportRecord = new object[_columns.Count];
                int i = 0;
                foreach (clColumn aColumn in _columns)
                {
                    // Each column ID is turned into its name and parsed as a gauge-history column.
                    // Every configured column ID must therefore match a member of that enum, or
                    // Enum.Parse throws.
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
            // With an empty list the current name is kept as it is and the reported count is 0.
            ArrayList aDefinedCustomers = _model.GetCustomerNames(false,false); // note : only visible gauges taken into account
            if (aDefinedCustomers.Count > 0)            
                _customerName = (String)aDefinedCustomers[_currentSelectorIndex];

            pCollectionCount = aDefinedCustomers.Count;
            return _customerName;
        }

        internal override bool PreviousRecord(out string pSelectorValue)
        {
            ArrayList aDefinedCustomers = _model.GetCustomerNames(false, false); // note : only visible gauges taken into account            
            _currentSelectorIndex--;
            pSelectorValue = this.SelectNewRecord(aDefinedCustomers);

            // Tells the caller whether another step back is possible: landing on index 1 returns
            // true, landing on index 0 returns false.
            return (_currentSelectorIndex > 0);
        }

        internal override bool NextRecord(out string pSelectorValue)
        {
            ArrayList aDefinedCustomers = _model.GetCustomerNames(false, false); // note : only visible gauges taken into account                        
            _currentSelectorIndex++;
            pSelectorValue = this.SelectNewRecord(aDefinedCustomers);

            // Tells the caller whether another step forward is possible. With 3 customers, moving
            // from 0 to 1 returns true (1 < 2), and moving from 1 to 2 returns false.
            return (_currentSelectorIndex < aDefinedCustomers.Count-1);
        }

        internal override string GetReportTitle()
        {
            return this.GetReportName() + " : " + this._customerName;
        }

       /// <summary>
       /// Reads the name at the index the caller has already moved, makes it current and rebuilds
       /// the rows, so the displayed data always follows the selector.
       /// </summary>
       private string SelectNewRecord(ArrayList mDefinedCustomers)
       {
          string aFirstSelectorItemValue = (String)mDefinedCustomers[_currentSelectorIndex];

          // On met a jour le nom du client qui sera utilisé pour la construction du rapport
          this._customerName = aFirstSelectorItemValue;

          // On re-construit le rapport
          this.BuildReport();

          return aFirstSelectorItemValue;
       }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using MetroTrack.Data;

namespace MetroTrack.DAL.Filters
{
    /// <summary>
    /// Tool filter by job identifier. The identifier is expected in the form "SN_Count"; the part
    /// before the first underscore is taken as the tool serial number.
    /// </summary>
    public class clToolFilterIDR : clFilter<clToolRecord>
    {
        /// <summary>
        ///  A JobRecord IDR we are looking for in any AssociatedJobs string element inside the ToolRecord.
        /// </summary>
        private readonly string mIDR;
        /// <summary>
        /// When false, tools that are marked deleted or have a delete cause are left out.
        /// </summary>
        private readonly bool mShowDeletedRecords;
        /// <summary>
        /// Serial number equivalent to the IDR passed as parameter of the class constructor.
        /// </summary>
        private long mSN;


        /// <summary>
        /// Default constructor of clToolFilterIDR. Initializes IDR to search
        /// and the flag that decides whether filtered records are displayed, or deleted records too.
        /// </summary>
        /// <param name="pIDR">Job identifier (IDR). ("SN_Count")</param>
        /// <param name="pShowDeleted">True if deleted items are displayed (too).</param>
        public clToolFilterIDR(string pIDR, bool pShowDeleted)
        {
            mIDR = pIDR;
            // Only the first underscore counts, so "123_4_5" gives serial number 123. Int64.Parse
            // throws if that prefix is not a number, for example "_4" or "ab_4".
            int underscoreIndex = mIDR.IndexOf("_");
            if (underscoreIndex >= 0)
                mSN = Int64.Parse(mIDR.Substring(0, underscoreIndex));
            else
                mSN = -1;
            mShowDeletedRecords = pShowDeleted;
        }


        /// <summary>
        /// Applies the filter to the ToolRecord database and returns the records which came pass the filter.
        /// </summary>
        /// <param name="pDatabase">Database to filter.</param>
        /// <returns>Listo of ToolRecord elements satisfying the filter.</returns>
        public override List<clToolRecord> ApplyFilter(clDatabase<clToolRecord> pDatabase)
        {
            //Filters ToolRecord Elements if their serial number is equal to that of an IDR and if the job identifier is present among the AssociatedJobs
            //If Deleted tools should not be displayed, they are filtered as well.
            if(!mShowDeletedRecords)
                return
                    (from mToolRecord in
                        (
                            //From
                            from record in pDatabase.Cast<clToolRecord>()
                            //Where
                            where (record.SerialNumber == mSN) && (record.GaugeStatus != GAUGE_STATUS.GAUGE_STATUS_DELETED) && (record.GaugeDeleteCause == GAUGE_DELETE_CAUSE.GAUGE_DELETE_CAUSE_NONE)
                            //Selects that particular record
                            select record
                        ).ToList<clToolRecord>()
                    where mToolRecord.AssociatedJobs.IndexOf(mIDR) >= 0
                    select mToolRecord).ToList<clToolRecord>();
                        
            else
                return
                    (from mToolRecord in
                        (
                            from record in pDatabase.Cast<clToolRecord>()
                            where record.SerialNumber == mSN
                            select record
                        ).ToList<clToolRecord>()
                    where mToolRecord.AssociatedJobs.IndexOf(mIDR) >= 0
                    select mToolRecord).ToList<clToolRecord>();

        }
    }
}

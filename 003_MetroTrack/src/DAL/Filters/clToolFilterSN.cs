using System;
using System.Collections.Generic;
using System.Linq;
using MetroTrack.Data;
using MetroTrack.Utils;

namespace MetroTrack.DAL.Filters
{
    /// <summary>
    /// Tool filter by serial number, using equality, an inclusive lower or upper bound, or an
    /// inclusive range.
    /// </summary>
    public class clToolFilterSN : clFilter<clToolRecord>
    {
        #region Atributtes
        private readonly long mSerialFilter;
        /// <summary>
        /// Used only by FILTER_SN_BETWEEN, as the upper end of the range.
        /// </summary>
        private readonly long mSerialFilter_2;
        private readonly FILTER_SN mFilterType;
        private readonly bool mShowDeletedItems;
        #endregion

        /// <summary>
        /// Creates a new SN Filter in which we can especify the type of filter we are going
        /// to perform (=, <, > or between)
        /// </summary>
        /// <param name="pSerialNumber">Serial number we look for in the database</param>
        /// <param name="pSerialNumber_2">Serial number only used when we want an interval between
        /// pSerialNumber and this actual value.</param>
        /// <param name="pFilterType">Type of filter we apply (=, <, > or between)</param>
        /// <param name="pShowDeletedItems">Should we display deleted items?</param>
        public clToolFilterSN(long pSerialNumber , long pSerialNumber_2 , FILTER_SN pFilterType, bool pShowDeletedItems)
        {
            mSerialFilter = pSerialNumber;
            mSerialFilter_2 = pSerialNumber_2;
            mFilterType = pFilterType;
            mShowDeletedItems = pShowDeletedItems;
        }


        /// <summary>
        /// This method requests a list of recrods of ToolRecord type that match some criteria
        /// </summary>
        /// <param name="pDatabase">Database to perform the request</param>
        /// <returns>A list of ToolRecord that satsify the filter, and the deleted items option</returns>
        public override List<clToolRecord> ApplyFilter(clDatabase<clToolRecord> pDatabase)
        {
            // Every case applies CheckDeletedItems with the same flag, so deleted handling is the
            // same across all comparison types.
            switch (mFilterType)
            {
                //Only displays item whose SN is equal to mSerialFilter
                case FILTER_SN.FILTER_SN_EQUALS:
                    return (
                                         //From
                                         from record in pDatabase.Cast<clToolRecord>()
                                             //Where...
                                         where (record.SerialNumber == mSerialFilter) && (clMetroTrackUtils.CheckDeletedItems(record , mShowDeletedItems)) //The SN of the ToolRecord equals the given SN in the filter.
                                             //Selects that particular record
                                         select record
                                   ).ToList<clToolRecord>();
                //Only displays item whose SN is lower than or equal to mSerialFilter
                case FILTER_SN.FILTER_SN_LOWER:
                    // The bound is inclusive: with 100, a tool numbered 100 is returned.
                    return
                        (
                            //From
                            from record in pDatabase.Cast<clToolRecord>()
                            //Where...
                            where (record.SerialNumber <= mSerialFilter) && (clMetroTrackUtils.CheckDeletedItems(record, mShowDeletedItems)) //The SN of the ToolRecord is lower than or equal to the given SN in the filter.
                            //Selects that particular record
                            select record
                        ).ToList<clToolRecord>();
                //Only displays item whose SN is greater than or equal to mSerialFilter
                case FILTER_SN.FILTER_SN_GREATER:
                    // This bound is also inclusive: with 100, a tool numbered 100 is returned.
                    return
                        (
                            //From
                            from record in pDatabase.Cast<clToolRecord>()
                            //Where...
                            where (record.SerialNumber >= mSerialFilter) && (clMetroTrackUtils.CheckDeletedItems(record, mShowDeletedItems)) //The SN of the ToolRecord is greater than or equal to the given SN in the filter.
                            //Selects that particular record
                            select record
                        ).ToList<clToolRecord>();
                //Only displays item whose SN is between mSerialFilter and mSerialFilter_2
                case FILTER_SN.FILTER_SN_BETWEEN:
                    // Both ends are inclusive, so 100 to 200 returns both 100 and 200. If the
                    // first value is greater than the second, the result is always empty.
                    return
                        (
                            //From
                            from record in pDatabase.Cast<clToolRecord>()
                            //Where...
                            where (record.SerialNumber >= mSerialFilter) && (record.SerialNumber <= mSerialFilter_2) && (clMetroTrackUtils.CheckDeletedItems(record, mShowDeletedItems)) //The SN of the ToolRecord is between the two given SNs in the filter.
                            //Selects that particular record
                            select record
                        ).ToList<clToolRecord>();
                 //Not a valid input number. 
                 default:
                {
                    // An unknown filter type returns null rather than an empty list, so callers
                    // must check for null before using the result.
                    return null;
                }

            }
        }

    }
}

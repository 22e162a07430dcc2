using System.Collections;
using MetroTrack.Data;
using MetroTrack.DAL.Filters;

namespace MetroTrack.DAL
{
    /// <summary>
    /// Single shared factory for tool filters, created lazily; most filters take a flag that
    /// decides whether deleted tools are included.
    /// </summary>
    public class clToolFilterFactory
    {
        private static clToolFilterFactory mUniqueInstance;
        private clToolFilterFactory()
        {
        }

        public static clToolFilterFactory GetInstance()
        {
            if (mUniqueInstance == null)
            {
                mUniqueInstance = new clToolFilterFactory();
            }
            return mUniqueInstance;
        }

        /// <summary>
        /// Gets the filter SN.
        /// </summary>
        /// <param name="pSerialNumber">The p serial number.</param>
        /// <param name="pFilterType">Type of the p filter.</param>
        /// <param name="pShowDeletedItems">if set to <c>true</c> [p show deleted items].</param>
        /// <returns></returns>
        public clFilter<clToolRecord> GetFilterSN(long pSerialNumber, long pSerialNumber2, FILTER_SN pFilterType, bool pShowDeletedItems = false)
        {
            return new clToolFilterSN(pSerialNumber, pSerialNumber2, pFilterType, pShowDeletedItems);
        }
        /// <summary>
        /// Gets the filter all records.
        /// </summary>
        /// <param name="pShowDeleted">if set to <c>true</c> [p show deleted].</param>
        /// <returns></returns>
        public clFilter<clToolRecord> GetFilterAllRecords(bool pShowDeleted)
        {
            return new clToolFilterAllRecords(pShowDeleted);
        }

        /// <summary>
        /// Gets the filter IDR.
        /// </summary>
        /// <param name="pIDR">The p IDR.</param>
        /// <param name="pShowDeleted">if set to <c>true</c> [p show deleted].</param>
        /// <returns></returns>
        public clFilter<clToolRecord> GetFilterIDR(string pIDR, bool pShowDeleted)
        {
            return new clToolFilterIDR(pIDR, pShowDeleted);
        }

        /// <summary>
        /// Gets the filter type.
        /// </summary>
        /// <param name="pType">The p type.</param>
        /// <param name="pShowDeleted">if set to <c>true</c> [p show deleted].</param>
        /// <returns></returns>
        public clFilter<clToolRecord> GetFilterType(string pType, bool pShowDeleted)
        {
            return new clToolFilterType(pType, pShowDeleted);
        }

        /// <summary>
        /// Gets the filter list of sn.
        /// </summary>
        /// <param name="pSerialNumbers">The p serial numbers.</param>
        /// <param name="pShowDeletedItems">if set to <c>true</c> [p show deleted items].</param>
        /// <returns></returns>
        public clFilter<clToolRecord> GetFilterListOfSn(ArrayList pSerialNumbers,bool pShowDeletedItems)
        {
            return new clToolFilterSNList(pSerialNumbers, pShowDeletedItems);
        }
        
    }
}

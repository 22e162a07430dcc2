using System.Collections.Generic;
using MetroTrack.Data;
using MetroTrack.DAL.Filters;

namespace MetroTrack.DAL
{
    /// <summary>
    /// Single shared factory for job filters; each Get method returns a new filter object.
    /// </summary>
    public class clJobFilterFactory
    {
        private static clJobFilterFactory mUniqueInstance;

        /// <summary>
        /// Initializes a new instance of the <see cref="clJobFilterFactory"/> class.
        /// </summary>
        private clJobFilterFactory()
        {
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <returns></returns>
        public static clJobFilterFactory GetInstance()
        {
            if (mUniqueInstance == null)
            {
                mUniqueInstance = new clJobFilterFactory();
            }
            return mUniqueInstance;
        }


        /// <summary>
        /// Gets the filter idr.
        /// </summary>
        /// <param name="pIDR">The p IDR.</param>
        /// <returns></returns>
        public clFilter<clJobRecord> GetFilterIdr(string pIDR)
        {
            return new clJobFilterIdr(pIDR);
        }
        /// <summary>
        /// Gets the filter well name.
        /// </summary>
        /// <param name="pWellName">The p well name.</param>
        /// <returns></returns>
        public clFilter<clJobRecord> GetFilterWellName(string pWellName)
        {
            return new clJobFilterWellName(pWellName);
        }

        /// <summary>
        /// These battery filters return ArrayLists through clGenericFilter and must go through the
        /// ArrayList overload of RequestData.
        /// </summary>
        public clGenericFilter<clJobRecord> GetFilterBatteryRemaining(int pSN)
        {
            return new clJobFilterBatteryRemaining(pSN);
        }

        public clGenericFilter<clJobRecord> GetFilterBatteryRecords(int pSN)
        {
            return new clJobFilterBatterySN(pSN);
        }
        /// <summary>
        /// Returns the distinct battery serial numbers from the start and stop battery records of
        /// all jobs.
        /// </summary>
        public clGenericFilter<clJobRecord> GetFilterBatterySNs()
        {
            return new clJobFilterBatteryNames();
        }

        public clFilter<clJobRecord> GetFilterCustomerName(string pCustomerName)
        {
            return new clJobFilterCustomerName(pCustomerName);
        }
        public clFilter<clJobRecord> GetFilterFileName(string pFileName)
        {
            return new clJobFilterFileName(pFileName);
        }

        /// <summary>
        /// Gets the filter for all records.
        /// </summary>
        /// <returns></returns>
        public clFilter<clJobRecord> GetAllRecords()
        {
            return new clJobFilterAllRecords();
        }

        /// <summary>
        /// Gets the filter for OID.
        /// </summary>
        /// <param name="pOID">The p OID.</param>
        /// <param name="pShowEmptyOID">if set to <c>true</c> [p show empty OID].</param>
        /// <returns></returns>
        public clFilter<clJobRecord> GetFilterOID(string pOID, bool pShowEmptyOID = false)
        {
            return new clJobFilterOid(pOID, pShowEmptyOID);
        }


        /// <summary>
        /// Gets the filter temporary.
        /// </summary>
        /// <param name="pSN">The p SN.</param>
        /// <returns></returns>
        public clFilter<clJobRecord> GetFilterTemporary(long pSN)
        {
            return new clJobFilterTemporary(pSN);
        }

        /// <summary>
        /// Builds a filter from the given tool records; the list is passed to the filter as is.
        /// </summary>
        public clFilter<clJobRecord> GetFilterToolSNs(List<clToolRecord> pRecords)
        {
            return new clJobFilterToolSns(pRecords);
        }
    }
}

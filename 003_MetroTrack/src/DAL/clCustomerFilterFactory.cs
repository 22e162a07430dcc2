/*
 * Lazily created single factory for customer filters, matching a given name or returning all
 * customers, with a new filter object built on each call.
 */
using MetroTrack.Data;
using MetroTrack.DAL.Filters;

namespace MetroTrack.DAL
{
    public class clCustomerFilterFactory
    {
        private static clCustomerFilterFactory mUniqueInstance;
        private clCustomerFilterFactory()
        {
        }

        public static clCustomerFilterFactory GetInstance()
        {
            if (mUniqueInstance == null)
            {
                mUniqueInstance = new clCustomerFilterFactory();
            }
            return mUniqueInstance;
        }

        /// <summary>
        /// clDataAccessLayer.UpdateElement uses this filter to find the stored customer that it
        /// then overwrites.
        /// </summary>
        public clFilter<clCustomerRecord> GetFilterName(string pName)
        {
            return new clCustomerFilterName(pName);
        }

        public clFilter<clCustomerRecord> GetFilterAll()
        {
            return new clCustomerFilterAll();
        }
    }
}

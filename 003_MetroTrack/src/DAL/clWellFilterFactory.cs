/*
 * Lazily created single factory for well filters, either by name or returning all wells.
 * clDataAccessLayer.UpdateElement uses the name filter to locate the stored well before
 * overwriting it.
 */
using MetroTrack.Data;
using MetroTrack.DAL.Filters;

namespace MetroTrack.DAL
{
    public class clWellFilterFactory
    {
        private static clWellFilterFactory mUniqueInstance;
        private clWellFilterFactory()
        {
        }

        public static clWellFilterFactory GetInstance()
        {
            if (mUniqueInstance == null)
            {
                mUniqueInstance = new clWellFilterFactory();
            }
            return mUniqueInstance;
        }

        public clFilter<clWellRecord> GetFilterName(string pName)
        {
            return new clWellFilterName(pName);
        }
        public clFilter<clWellRecord> GetFilterAll()
        {
            return new clWellFilterAll();
        }
    }
}

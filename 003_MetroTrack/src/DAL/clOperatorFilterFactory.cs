/*
 * Lazily created single factory for operator filters. Its only filter returns all operator
 * records, and each call builds a new filter object.
 */
using MetroTrack.Data;
using MetroTrack.DAL.Filters;

namespace MetroTrack.DAL
{
    public class clOperatorFilterFactory
    {
        private static clOperatorFilterFactory mUniqueInstance;

        private clOperatorFilterFactory()
        {
        }

        public static clOperatorFilterFactory GetInstance()
        {
            if (mUniqueInstance == null)
            {
                mUniqueInstance = new clOperatorFilterFactory();
            }
            return mUniqueInstance;
        }

        public clFilter<clOperatorRecord> GetFilterAll()
        {
            return new clOperatorFilterAll();
        }
    }
}

/*
 * Returns every well record in the given database as a new list, with no condition applied.
 */
using System.Collections.Generic;
using System.Linq;
using MetroTrack.Data;

namespace MetroTrack.DAL.Filters
{
    public class clWellFilterAll : clFilter<clWellRecord>
    {
        public clWellFilterAll()
        {

        }

        public override List<clWellRecord> ApplyFilter(clDatabase<clWellRecord> pDatabase)
        {
            // A new list is built on each call, so an empty database gives an empty list.
            return ( //From
                     // From
                     from record in pDatabase.Cast<clWellRecord>()
                     select record
                   ).ToList<clWellRecord>();
        }
    }
}

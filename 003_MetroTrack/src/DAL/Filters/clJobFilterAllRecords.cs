/*
 * Filter that returns every job record in the database as a new list, in the order the database
 * enumerates them.
 */
using System.Collections.Generic;
using System.Linq;
using MetroTrack.Data;

namespace MetroTrack.DAL.Filters
{
    public class clJobFilterAllRecords : clFilter<clJobRecord>
    {
        public override List<clJobRecord> ApplyFilter(clDatabase<clJobRecord> pDatabase)
        {
            return pDatabase.Cast<clJobRecord>().Select(record => record).ToList();
        }
    }
}

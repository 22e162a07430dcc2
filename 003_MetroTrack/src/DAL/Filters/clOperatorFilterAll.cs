/*
 * Returns all operator records from the given database as a new list, with no condition applied.
 */
using System.Collections.Generic;
using System.Linq;
using MetroTrack.Data;

namespace MetroTrack.DAL.Filters
{
    public class clOperatorFilterAll : clFilter<clOperatorRecord>
    {
        public clOperatorFilterAll()
        {
        
        }

        public override List<clOperatorRecord> ApplyFilter(clDatabase<clOperatorRecord> pDatabase)
        {
            // Cast throws if the database holds an element that is not an operator record.
            return
                ( //From
             // From
                        from record in pDatabase.Cast<clOperatorRecord>()
                            select record
                        ).ToList<clOperatorRecord>();
                }
    }
}

/*
 * Returns every customer record in the given database as a new list, with no condition applied.
 */
using System.Collections.Generic;
using System.Linq;
using MetroTrack.Data;

namespace MetroTrack.DAL.Filters
{
    public class clCustomerFilterAll : clFilter<clCustomerRecord>
    {
        public clCustomerFilterAll()
        {
          
        }

        public override List <clCustomerRecord> ApplyFilter(clDatabase<clCustomerRecord> pDatabase)
        {
            // ToList builds a fresh list on each call, so an empty database gives an empty list.
            return ( //From
                     // From
                     from record in pDatabase.Cast<clCustomerRecord>()
                     select record
                   ).ToList<clCustomerRecord>();
            }
    }
}

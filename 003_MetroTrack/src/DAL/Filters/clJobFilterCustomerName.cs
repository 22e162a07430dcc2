/*
 * Selects the job records whose Client field equals a customer name fixed at construction and
 * returns them as a new list.
 */
using System.Collections.Generic;
using System.Linq;
using MetroTrack.Data;

namespace MetroTrack.DAL.Filters
{
    public class clJobFilterCustomerName:clFilter<clJobRecord>
    {
        private readonly string mCustomerName;

        public clJobFilterCustomerName(string pCustomerName)
        {
            mCustomerName = pCustomerName;
        }

        public override List<clJobRecord> ApplyFilter(clDatabase<clJobRecord> pDatabase)
        {
            // Matching uses string ==, so case and spacing must agree exactly; for example "North"
            // does not match "north".
            return (
                        //From
                        from record in pDatabase.Cast<clJobRecord>()
                        //Where
                        where record.Client == mCustomerName
                        //Selects that particular record
                        select record
                    ).ToList<clJobRecord>();
        }
    }
}

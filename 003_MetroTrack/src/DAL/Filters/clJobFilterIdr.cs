using System;
using System.Collections.Generic;
using System.Linq;
using MetroTrack.Data;

namespace MetroTrack.DAL.Filters
{
    /// <summary>
    /// Job filter that takes several job identifiers joined with '|'.
    /// </summary>
    public class clJobFilterIdr : clFilter<clJobRecord>
    {
        private readonly string[] mIDR; // List of IDR strings
                                          

        /// <summary>
        /// Default constructor of clJobFilterIdr. Initializes the list of IDRs to search.
        /// </summary>
        /// <param name="pIDR">Job identifiers (IDR) separated by '|'. ("SN_Count")</param>
        public clJobFilterIdr(string pIDR)
        {
            // "12_1|12_2" becomes two identifiers. An empty input gives one empty identifier, and
            // a null input throws here.
            mIDR = pIDR.Split(new char[] { '|' });
        }

        public override List<clJobRecord> ApplyFilter(clDatabase<clJobRecord> pDatabase)
        {
            return (from record in pDatabase.Cast<clJobRecord>()
                    where Array.IndexOf(mIDR, record.Idr) >= 0 //The IDR of the record is found in the given IDR list.
                    select record).ToList<clJobRecord>();
        }
    }
}

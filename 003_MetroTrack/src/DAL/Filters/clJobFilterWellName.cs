/*
 * Filter that keeps the jobs whose well record equals the well name given to the constructor,
 * compared with the == operator.
 */
using System.Collections.Generic;
using System.Linq;
using MetroTrack.Data;

namespace MetroTrack.DAL.Filters
{
    public class clJobFilterWellName : clFilter<clJobRecord>
    {
        private readonly string mWellName;
        public clJobFilterWellName(string pWellName)
        {
            mWellName = pWellName;
        }
        public override List<clJobRecord> ApplyFilter(clDatabase<clJobRecord> pDatabase)
        {
            return pDatabase.Cast<clJobRecord>().Where(record => record.WellRecord == mWellName).ToList();
        }
    }
}

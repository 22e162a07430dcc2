using System.Collections.Generic;
using System.Linq;
using MetroTrack.Data;


namespace MetroTrack.DAL.Filters
{
    /// <summary>
    /// Returns all tools, or only those with no delete cause when deleted tools are hidden.
    /// </summary>
    public class clToolFilterAllRecords : clFilter<clToolRecord>
    {
        private readonly bool _showDeleted;
        public clToolFilterAllRecords(bool pShowDeleted)
        {
            _showDeleted = pShowDeleted;
        }

        public override List<clToolRecord> ApplyFilter(clDatabase<clToolRecord> pDatabase)
        {
            // Deleted here means a delete cause other than NONE, not the gauge status the search
            // checks.
            return _showDeleted ?
                pDatabase.Cast<clToolRecord>().Select(record => record).ToList() :
                pDatabase.Cast<clToolRecord>().Where(record => record.GaugeDeleteCause == GAUGE_DELETE_CAUSE.GAUGE_DELETE_CAUSE_NONE).ToList();
        }
    }
}

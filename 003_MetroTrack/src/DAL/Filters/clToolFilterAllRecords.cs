using System.Collections.Generic;
using System.Linq;
using MetroTrack.Data;


namespace MetroTrack.DAL.Filters
{
    /// <summary>
    /// Returns all tools, or only those not deleted when deleted tools are hidden.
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
            // Deleted means a delete cause other than NONE or the Deleted status, as in the other
            // tool filters.
            return _showDeleted ?
                pDatabase.Cast<clToolRecord>().Select(record => record).ToList() :
                pDatabase.Cast<clToolRecord>().Where(record => record.GaugeDeleteCause == GAUGE_DELETE_CAUSE.GAUGE_DELETE_CAUSE_NONE && record.GaugeStatus != GAUGE_STATUS.GAUGE_STATUS_DELETED).ToList();
        }
    }
}

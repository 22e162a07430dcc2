/*
 * Gathers the job records linked to any tool in a list, where each tool's AssociatedJobs string
 * holds job Idr values separated by '|'.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MetroTrack.Data;

namespace MetroTrack.DAL.Filters
{
    public class clJobFilterToolSns : clFilter<clJobRecord>
    {
        #region Private variables

        private List<clToolRecord> _listOfToolRecords;

        #endregion

        #region Constructor

        public clJobFilterToolSns(List<clToolRecord> pRecords)
        {
            _listOfToolRecords = pRecords;
        }

        #endregion



        #region Public methods

        public override List<clJobRecord> ApplyFilter(clDatabase<clJobRecord> pDatabase)
        {
            List<clJobRecord> mListFromPdatabase = new List<clJobRecord>();

            // Each tool causes a full rescan of the database, and Union merges the new matches
            // while dropping repeats, so a job linked to two tools appears once. An empty tool
            // list gives an empty result.
            foreach (var item in _listOfToolRecords)
            {
                String[] mIDR = item.AssociatedJobs.Split(new char[] { '|' });

                mListFromPdatabase = mListFromPdatabase.Union((from record in pDatabase.Cast<clJobRecord>()
                                      where (Array.IndexOf(mIDR, record.Idr) >= 0)
                                      select record).ToList<clJobRecord>()).ToList<clJobRecord>();
            }

            return mListFromPdatabase;
        }

        #endregion
    }
}

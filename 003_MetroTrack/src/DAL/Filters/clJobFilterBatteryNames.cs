/*
 * Collects the serial numbers of the start and stop battery records across all jobs into an
 * untyped ArrayList, for callers that want values rather than job records.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MetroTrack.Data;

namespace MetroTrack.DAL.Filters
{
    public class clJobFilterBatteryNames : clGenericFilter<clJobRecord>
    {
        public override ArrayList ApplyFilter(clDatabase<clJobRecord> pDatabase)
        {

            List<clBatteryRecord> records = pDatabase.Cast<clJobRecord>().Select(mRecord => mRecord.BatteryRecordStart).ToList();
            List<clBatteryRecord> records2 = pDatabase.Cast<clJobRecord>().Select(mRecord => mRecord.BatteryRecordStop).ToList();
            ArrayList result = new ArrayList();
            foreach (var record in records)
            {
                // The Contains check keeps each SN only once: start SNs come first in job order,
                // then any stop SNs not already seen.
                if (!result.Contains(record.SN))
                    result.Add(record.SN);
            }
            foreach (var record2 in records2)
            {
                if (!result.Contains(record2.SN))
                    result.Add(record2.SN);
            }

            return result;
        }
    }
}

/*
 * Selects tool records whose Type equals a gauge type string, can leave out deleted tools, and
 * returns them as a new list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MetroTrack.Data;

namespace MetroTrack.DAL.Filters
{
    public class clToolFilterType : clFilter<clToolRecord>
    {
        private readonly string mType;
        private readonly bool mShowDeleted;
       

        public clToolFilterType(string pGaugeType , bool pShowDeleted)
        {
            mType = pGaugeType;
            mShowDeleted = pShowDeleted;
        }

        public override List<clToolRecord> ApplyFilter(clDatabase<clToolRecord> pDatabase)
        {
            // When deleted tools are hidden, a record must both lack the deleted status and have
            // no delete cause, so failing either test drops it.
            if (!mShowDeleted)
            {
                return
      (
              //From
              from record in pDatabase.Cast<clToolRecord>()
                  //Where
              where (record.Type.CompareTo(mType) == 0) && (record.GaugeStatus != GAUGE_STATUS.GAUGE_STATUS_DELETED) && (record.GaugeDeleteCause == GAUGE_DELETE_CAUSE.GAUGE_DELETE_CAUSE_NONE)
                  //Selects that particular record
              select record
      ).ToList<clToolRecord>();
            }
            else
            {
                // Only the type test applies here. CompareTo uses the current culture, so its zero
                // result can differ from ordinal equality.
                return
    (
            //From
            from record in pDatabase.Cast<clToolRecord>()
                //Where
            where (record.Type.CompareTo(mType) == 0)
                //Selects that particular record
            select record
    ).ToList<clToolRecord>();
            }
        
        }
    }
}

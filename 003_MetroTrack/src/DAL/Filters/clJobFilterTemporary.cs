/*
 * Finds temporary job records whose Idr starts with a given serial number followed by "_Temp" and
 * returns them as a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MetroTrack.Data;

namespace MetroTrack.DAL.Filters
{
    public class clJobFilterTemporary : clFilter<clJobRecord>
    {
        private long _SN;

        public clJobFilterTemporary(long pSerialNumber)
        {
            _SN = pSerialNumber;
        }

        public override List<clJobRecord> ApplyFilter(clDatabase<clJobRecord> pDatabase)
        {
            // The && stops early, so Substring runs only on temporary jobs, and those must contain
            // "_Temp" in their Idr because a -1 from IndexOf would make Substring throw. For
            // serial 512, the Idr "512_Temp" yields "512", which matches.
            return
                (
                        //From
                        from record in pDatabase.Cast<clJobRecord>()
                        //Where...
                        where (
                              //Record is a temporary one
                              record.IsTemporaryJob
                              //And its serial number matches
                              &&
                              //Gets IDT numbers
                              record.Idr.Substring(0, record.Idr.IndexOf("_Temp")).CompareTo(_SN.ToString()) == 0
                            )
                        //Selects that particular record
                        select record
                ).ToList<clJobRecord>();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using MetroTrack.Data;

namespace MetroTrack.DAL.Filters
{
    public class clJobFilterFileName : clFilter<clJobRecord>
    {
        private readonly string mFileName;
        

        public clJobFilterFileName(string pFileName)
        {
            mFileName = pFileName;
        }


        /// <summary>
        /// Job filter by file name.
        /// </summary>
        public override List<clJobRecord> ApplyFilter(clDatabase<clJobRecord> pDatabase)
        {
            return
                (
                        //From
                        from record in pDatabase.Cast<clJobRecord>()
                        //Where...
                        where record.FileName.Equals(mFileName) //This file name has to match the file name passed as parameter
                        //Selects that particular record
                        select record
                ).ToList<clJobRecord>(); //Gets it as a list
        }
    }
}

/*
 * Keeps the well records whose Name equals the name passed to the constructor and returns them as
 * a new list.
 */
using System.Collections.Generic;
using System.Linq;
using MetroTrack.Data;

namespace MetroTrack.DAL.Filters
{
    public class clWellFilterName : clFilter<clWellRecord>
    {
        #region Private variables

        /// <summary>
        /// Set once at construction, so each instance tests a single name.
        /// </summary>
        private readonly string mName;

        #endregion

        #region Constructor

        public clWellFilterName(string pName)
        {
            mName= pName;
        }

        #endregion 

        public override List<clWellRecord> ApplyFilter(clDatabase<clWellRecord> pDatabase)
        {
            // String == is exact and case-sensitive, so a null name matches only wells whose Name
            // is null.
            return (//From
                     // From
                     from record in pDatabase.Cast<clWellRecord>()
                     //Where...
                     where record.Name == mName //Compares WellRecord Names. 
                     //Selects that particular record
                     select record
                   ).ToList<clWellRecord>(); //Renders it as a list
        }
    }
}

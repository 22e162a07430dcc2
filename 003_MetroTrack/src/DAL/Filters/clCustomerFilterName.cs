/*
 * Keeps the customer records whose Name equals the name given to the constructor and returns them
 * as a new list.
 */
using System.Collections.Generic;
using System.Linq;
using MetroTrack.Data;

namespace MetroTrack.DAL.Filters
{
    public class clCustomerFilterName : clFilter<clCustomerRecord>
    {
        #region Private variables

        /// <summary>
        /// Set once at construction, so each instance tests a single name.
        /// </summary>
        private readonly string mName;

        #endregion

        #region Constructor

        public clCustomerFilterName(string pName)
        {
            mName= pName;
        }

        #endregion 

        public override List<clCustomerRecord> ApplyFilter(clDatabase<clCustomerRecord> pDatabase)
        {
            // The == test is an exact, case-sensitive string comparison, so a null name matches
            // only records whose Name is also null.
            return (//From
                     // From
                     from record in pDatabase.Cast<clCustomerRecord>()
                     //Where...
                     where record.Name == mName //Compares CustomerRecord Names. 
                     //Selects that particular record
                     select record
                   ).ToList<clCustomerRecord>(); //Renders it as a list
        }
    }
}

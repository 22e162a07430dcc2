using System;
using System.Collections.Generic;
using System.Linq;
using MetroTrack.Data;

namespace MetroTrack.DAL.Filters
{
    /// <summary>
    /// Filter by Oid. 
    /// </summary>
    public class clJobFilterOid : clFilter<clJobRecord>
    {
        #region Atrributes
        private readonly string mOid;
        /// <summary>
        /// When false, an empty search OID never matches, even against jobs whose Oid is also
        /// empty.
        /// </summary>
        private readonly bool mShowEmptyOID; 
        #endregion

        /// <summary>
        /// Default constrctor. Used to indicate what OID we are looking for and if we should display
        /// empty OIDs
        /// </summary>
        /// <param name="pOid">Oid we are going to search</param>
        /// <param name="pShowEmptyOID">Should display jobs with empty OID or not?</param>
        public clJobFilterOid(string pOid, bool pShowEmptyOID)
        {
            mOid = pOid;
            mShowEmptyOID = pShowEmptyOID;
        }

        /// <summary>
        /// This methods looks for all the records which have:
        ///     -Oid passed as parameter.
        ///     -Choose to display or not, empty OIDs
        /// </summary>
        /// <param name="pDatabase">Job database</param>
        /// <returns>A list of jobs that have at least "pOid" Oid</returns>
        public override List<clJobRecord> ApplyFilter(clDatabase<clJobRecord> pDatabase)
        {
            // When true, an empty search OID returns every job with an empty Oid. Otherwise the
            // match is an exact equality.
            if(mShowEmptyOID)
                // If the OID is empty the filter will return all the jobs that have an empty OID.
                return
                    //From
                    (from record in pDatabase.Cast<clJobRecord>()
                                //Where....
                        where mOid == record.Oid //The Id passed as the constructors paramet is same as the ID contained in the given job
                        //Selects that particular record
                        select record
                    ).ToList<clJobRecord>() //View it as a list
                ;
            else
                return
                    (from record in pDatabase.Cast<clJobRecord>()
                     where mOid == record.Oid && mOid!=String.Empty
                     select record
                     ).ToList<clJobRecord>(); //View it as a list
                ; 
                   
        }



    }
}

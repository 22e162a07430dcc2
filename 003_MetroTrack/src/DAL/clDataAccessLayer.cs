/*
 * Opens five record databases (tools, jobs, wells, customers, operators) as .mtt files in one
 * folder and keeps them in a shared list. Create, save, backup, export and load then walk that
 * list in a fixed order. Add, update and remove are overloaded per record type. Updates find the
 * stored record through a filter from the matching singleton factory and overwrite it. Queries
 * pass a filter straight to the right database. A free-text search chains well, customer, job and
 * tool matches to collect tools linked to the search text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TordaVik.Managers;
using TordaVik.Utils;
using MetroTrack.Data;
using MetroTrack.Interfaces;
using MetroTrack.Utils;

namespace MetroTrack.DAL
{
    /// <summary>
    /// Data Access Layer. Manages the Databases.
    /// </summary>
    public class clDataAccessLayer
    {

        #region Private Variables

        private clDatabase<clToolRecord> mToolDatabase; //!< Tools database. */
        private clDatabase<clJobRecord> mJobDatabase; //!< Jobs database. */
        private clDatabase<clWellRecord> mWellDatabase; //!< Wells database. */
        private clDatabase<clCustomerRecord> mCustomerDatabase; //!< Customers database. */
        private clDatabase<clOperatorRecord> mOperatorsDatabase; //!< Operators database. */

        /// <summary>
        /// Holds the five databases in the order the constructor adds them (tools, jobs, wells,
        /// customers, operators). Every bulk operation below visits them in that order through the
        /// IDatabase interface.
        /// </summary>
        private ArrayList mDatabaseCollection; //!< List of databases. */

        #endregion

        #region Constructor

        /// <summary>
        /// Each database is built from an ID in clDALDefines and a fixed file name joined to
        /// pDatabaseFolder, then added to the collection so bulk operations include it.
        /// </summary>
        public clDataAccessLayer(string pDatabaseFolder)
        {
            mDatabaseCollection = new ArrayList();
            mToolDatabase = new clDatabase<clToolRecord>(clDALDefines.TOOL_DATABASE_ID, Path.Combine(pDatabaseFolder, "Tools.mtt"));
            mDatabaseCollection.Add(mToolDatabase);

            mJobDatabase = new clDatabase<clJobRecord>(clDALDefines.JOB_DATABASE_ID, Path.Combine(pDatabaseFolder, "Jobs.mtt"));
            mDatabaseCollection.Add(mJobDatabase);

            mWellDatabase = new clDatabase<clWellRecord>(clDALDefines.WELL_DATABASE_ID, Path.Combine(pDatabaseFolder, "Wells.mtt"));
            mDatabaseCollection.Add(mWellDatabase);

            mCustomerDatabase = new clDatabase<clCustomerRecord>(clDALDefines.CUSTOMER_DATABASE_ID, Path.Combine(pDatabaseFolder, "Customers.mtt"));
            mDatabaseCollection.Add(mCustomerDatabase);

            mOperatorsDatabase = new clDatabase<clOperatorRecord>(clDALDefines.OPERATOR_DATABASE_ID, Path.Combine(pDatabaseFolder, "Operators.mtt"));
            mDatabaseCollection.Add(mOperatorsDatabase);

            // A failed initialization does not throw: the constructor reports an error code
            // through the error manager and the object is still returned.
            if (!InitializeDatabases())
                clErrorManager.GetInstance().SendError(-1000, string.Empty);
        }

        #endregion



        #region Create and Save and Load
        /// <summary>
        /// Creates only the databases that report they are not yet created and leaves existing ones
        /// untouched.
        /// </summary>
        public bool InitializeDatabases()
        {
            bool result = true;
            foreach (IDatabase database in mDatabaseCollection)
            {
                // Because &= on bool does not short-circuit, Create still runs for later databases
                // after an earlier one fails. The result is true only if every needed Create
                // succeeded.
                if (!database.IsDatabaseCreated())
                    result &= database.Create();
            }

            return result;

        }
        /// <summary>
        /// Saves the databases.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if all databases are saved successfully; otherwise, <c>false</c>.
        /// </returns>
        public bool Save()
        {
            bool result = true;
            foreach (IDatabase database in mDatabaseCollection)
            {
                // Every database is saved even after a failure, and one false makes the whole
                // result false.
                result &= database.Save(true);
            }

            return result;
        }

        public bool Backup(string pBackupPath)
        {
            bool result = true;
            foreach (IDatabase database in mDatabaseCollection)
            {
                // All five databases are backed up into the same path, and any single failure
                // yields false.
                result &= database.Backup(pBackupPath);
            }

            return result;
        }

        /// <summary>
        /// Exports only the selected databases, writing each with Backup into the target folder.
        /// </summary>
        public bool Export(string pFolderFullPath, ArrayList pDatabasesID)
        {
            bool result = true;
            try
            {
                foreach (IDatabase database in mDatabaseCollection)
                {
                    // ArrayList.IndexOf compares with Equals, so the IDs in pDatabasesID must
                    // compare equal to what GetDatabaseID returns. A null list throws here and is
                    // caught below.
                    if (pDatabasesID.IndexOf(database.GetDatabaseID()) >= 0)
                        result &= database.Backup(pFolderFullPath);
                }
            }
            catch (Exception)
            {
                // Any exception stops the remaining exports and makes the method return false.
                // Files already written stay in place.
                result = false;
            }

            return result;

        }


        public bool Load()
        {
            bool result = true;
            foreach (IDatabase database in mDatabaseCollection)
            {
                result &= database.Load();
            }

            return result;
        }

        /// <summary>
        /// Imports a file into exactly one database, chosen by its ID.
        /// </summary>
        public bool Import(int pDatabaseID, string pFileFullPath)
        {
            bool result = true;
            switch (pDatabaseID)
            {
                case clDALDefines.CUSTOMER_DATABASE_ID:
                    result = mCustomerDatabase.Import(pFileFullPath);
                    break;

                case clDALDefines.WELL_DATABASE_ID:
                    result = mWellDatabase.Import(pFileFullPath);
                    break;

                case clDALDefines.TOOL_DATABASE_ID:
                    result = mToolDatabase.Import(pFileFullPath);
                    break;

                case clDALDefines.JOB_DATABASE_ID:
                    result = mJobDatabase.Import(pFileFullPath);
                    break;

                case clDALDefines.OPERATOR_DATABASE_ID:
                    result = mOperatorsDatabase.Import(pFileFullPath);
                    break;

                // An ID that matches none of the five databases returns false and imports nothing.
                default:
                    result = false;
                    break;
            }

            return result;
        }
        #endregion



        #region Add and Remove

        /// <summary>
        /// Adds the element.
        /// </summary>
        /// <param name="mElement">The m element.</param>
        /// <returns></returns>
        public bool AddElement(clToolRecord mElement)
        {
            if (mToolDatabase == null)
                return false;
            // Serial numbers of zero or below, such as 0 or -5, are rejected before the database
            // is touched.
            if (mElement.SerialNumber <= 0) return false;
            return mToolDatabase.AddElement(mElement);
        }

        public bool UpdateElement(clToolRecord pElement)
        {
            if (pElement == null)
                return false;
            // Finds the stored tool by an exact SN match. The second SN argument 0 is passed
            // alongside FILTER_SN_EQUALS, and true includes deleted tools, so a deleted tool can
            // still be updated.
            List<clToolRecord> tempRecord = mToolDatabase.RequestData(
                    clToolFilterFactory.GetInstance().GetFilterSN(pElement.SerialNumber, 0,
                                                                       FILTER_SN.FILTER_SN_EQUALS, true));
            // Exactly one match is required: no match, or two stored tools with the same SN,
            // returns false and changes nothing.
            if (tempRecord.Count == 1)
            {
                tempRecord[0].Update(pElement);
                // The incoming values are applied to the stored record through Update, and that
                // stored record, not pElement, is the one saved.
                return mToolDatabase.SaveElement(tempRecord[0]);
            }
            return false;

        }

        /// <summary>
        /// Removes the element.
        /// </summary>
        /// <param name="mElement">The m element.</param>
        /// <returns></returns>
        public bool RemoveElement(clToolRecord mElement)
        {
            if (mToolDatabase == null)
                return false;
            return mToolDatabase.RemoveElement(mElement);
        }

        /// <summary>
        /// Adds the element.
        /// </summary>
        /// <param name="mElement">The m element.</param>
        /// <returns></returns>
        public bool AddElement(clJobRecord mElement)
        {
            if (mJobDatabase == null)
                return false;
            // Only an empty Idr is rejected. A null Idr does not equal string.Empty and passes
            // this check.
            if (mElement.Idr == string.Empty)
                return false;
            return mJobDatabase.AddElement(mElement);
        }

        public bool UpdateElement(clJobRecord pElement)
        {
            if (pElement == null)
                return false;
            // The Idr filter locates the stored job. As with tools, the update is made only when
            // exactly one job has that Idr.
            List<clJobRecord> tempRecord = mJobDatabase.RequestData(
                    clJobFilterFactory.GetInstance().GetFilterIdr(pElement.Idr));
            if (tempRecord.Count == 1)
            {
                tempRecord[0].Update(pElement);
                return mJobDatabase.SaveElement(tempRecord[0]);
            }
            return false;

        }

        /// <summary>
        /// Removes the element.
        /// </summary>
        /// <param name="mElement">The m element.</param>
        /// <returns></returns>
        public bool RemoveElement(clJobRecord mElement)
        {
            if (mJobDatabase == null)
                return false;
            return mJobDatabase.RemoveElement(mElement);
        }

        /// <summary>
        /// Adds the element.
        /// </summary>
        /// <param name="mElement">The m element.</param>
        /// <returns></returns>
        public bool AddElement(clWellRecord mElement)
        {
            if (mWellDatabase == null)
                return false;
            // Wells are keyed by name: an empty name is refused here, and UpdateElement finds the
            // stored well by the same name.
            if (mElement.Name == string.Empty)
                return false;
            return mWellDatabase.AddElement(mElement);
        }

        public bool UpdateElement(clWellRecord pElement)
        {
            if (pElement == null)
                return false;
            // Renaming a well through this method is not possible, because the lookup uses the
            // incoming name. A new name matches no stored record and returns false.
            List<clWellRecord> tempRecord = mWellDatabase.RequestData(
                    clWellFilterFactory.GetInstance().GetFilterName(pElement.Name));
            if (tempRecord.Count == 1)
            {
                tempRecord[0].Update(pElement);
                return mWellDatabase.SaveElement(tempRecord[0]);
            }
            return false;

        }
        /// <summary>
        /// Removes the element.
        /// </summary>
        /// <param name="mElement">The m element.</param>
        /// <returns></returns>
        public bool RemoveElement(clWellRecord mElement)
        {
            if (mWellDatabase == null)
                return false;
            return mWellDatabase.RemoveElement(mElement);
        }

        /// <summary>
        /// Adds the element.
        /// </summary>
        /// <param name="mElement">The m element.</param>
        /// <returns></returns>
        public bool AddElement(clCustomerRecord mElement)
        {
            if (mCustomerDatabase == null)
                return false;
            if (mElement.Name == string.Empty)
                return false;
            return mCustomerDatabase.AddElement(mElement);
        }

        public bool UpdateElement(clCustomerRecord pElement)
        {
            if (pElement == null)
                return false;
            // Customers follow the well pattern: the stored record is found by name, and exactly
            // one match is required.
            List<clCustomerRecord> tempRecord = mCustomerDatabase.RequestData(
                    clCustomerFilterFactory.GetInstance().GetFilterName(pElement.Name));
            if (tempRecord.Count == 1)
            {
                tempRecord[0].Update(pElement);
                return mCustomerDatabase.SaveElement(tempRecord[0]);
            }
            return false;

        }
        /// <summary>
        /// Removes the element.
        /// </summary>
        /// <param name="mElement">The m element.</param>
        /// <returns></returns>
        public bool RemoveElement(clCustomerRecord mElement)
        {
            if (mCustomerDatabase == null)
                return false;
            return mCustomerDatabase.RemoveElement(mElement);
        }

        public bool AddElement(clOperatorRecord mElement)
        {
            if (mOperatorsDatabase == null)
                return false;
            // Unlike the other AddElement overloads, this one also saves the operators database
            // right away.
            if (mElement.Name == string.Empty)
                return false;
            bool result = mOperatorsDatabase.AddElement(mElement);
            // The single & does not short-circuit, so Save runs even when AddElement failed. The
            // result is true only when both succeed.
            return result & mOperatorsDatabase.Save(true);
        }
        public bool RemoveElement(clOperatorRecord mElement)
        {
            if (mOperatorsDatabase == null)
                return false;
            return mOperatorsDatabase.RemoveElement(mElement);
        }

        #endregion

        #region Data

        /// <summary>
        /// This overload serves filters that return untyped values, such as the battery SN list,
        /// rather than job records.
        /// </summary>
        public ArrayList RequestData(clGenericFilter<clJobRecord> pFilter)
        {
            return mJobDatabase.RequestData(pFilter);
        }
        public List<clToolRecord> RequestData(clFilter<clToolRecord> pFilter)
        {
            return mToolDatabase.RequestData(pFilter);
        }

        public List<clJobRecord> RequestData(clFilter<clJobRecord> pFilter)
        {
            return mJobDatabase.RequestData(pFilter);
        }

        public List<clWellRecord> RequestData(clFilter<clWellRecord> pFilter)
        {
            return mWellDatabase.RequestData(pFilter);
        }
        public List<clCustomerRecord> RequestData(clFilter<clCustomerRecord> pFilter)
        {
            return mCustomerDatabase.RequestData(pFilter);
        }

        public List<clOperatorRecord> RequestData(clFilter<clOperatorRecord> pFilter)
        {
            return mOperatorsDatabase.RequestData(pFilter);
        }
        #endregion

        #region Get Records
        /// <summary>
        /// Returns a new list holding every stored tool, deleted ones included, because no filter
        /// is applied. Changing the list does not change the database's contents.
        /// </summary>
        public List<clToolRecord> GetToolRecords()
        {
            return mToolDatabase.Cast<clToolRecord>().Select(record => record).ToList();
        }

        public List<clJobRecord> GetJobRecords()
        {
            return mJobDatabase.Cast<clJobRecord>().Select(record => record).ToList();
        }

        public List<clCustomerRecord> GetCustomerRecords()
        {
            return mCustomerDatabase.Cast<clCustomerRecord>().Select(record => record).ToList();
        }
        public List<clWellRecord> GetWellRecords()
        {
            return mWellDatabase.Cast<clWellRecord>().Select(record => record).ToList();
        }
        #endregion

        #region Search
        /// <summary>
        /// Builds the set of tools related to a search text by joining the results of several
        /// lookups with Union.
        /// </summary>
        public List<clToolRecord> SearchFromString(string pSearchString)
        {
            List<clToolRecord> result = new List<clToolRecord>();
            List<clJobRecord> matchingJobs = new List<clJobRecord>();

            // An empty search returns all tools that are not deleted.
            if (pSearchString == string.Empty)
                return RequestData(clToolFilterFactory.GetInstance().GetFilterAllRecords(false));

            // First search for a SN
            long snSearch = 0;
            // A text that parses as a whole number, such as "1042", is first tried as an exact
            // serial number, with deleted tools included.
            if (long.TryParse(pSearchString, out snSearch))
            {
                result = RequestData(clToolFilterFactory.GetInstance().GetFilterSN(snSearch,
                                                                                             snSearch,
                                                                                             FILTER_SN.
                                                                                                 FILTER_SN_EQUALS, true));
                // Only a single deleted tool found by SN ends the search early and is returned by
                // itself.
                if (result.Count == 1 && result[0].GaugeStatus == GAUGE_STATUS.GAUGE_STATUS_DELETED)
                    return result;
                // Otherwise the SN hits are discarded, and the search falls through to the text
                // matches below.
                result.Clear();
            }


            // Search via Well Name
            List<clWellRecord> wellsMatch =
                mWellDatabase.Cast<clWellRecord>().Where(
                    record => (record.ToString().ToUpper().Contains(pSearchString.ToUpper()))).ToList();
            // Wells match when their ToString contains the text, ignoring case. For example,
            // "ab12" matches a well shown as "AB12-North", and every job on that well by name is
            // then collected.
            if (wellsMatch.Count > 0)
            {
                foreach (var well in wellsMatch)
                {
                    matchingJobs.AddRange(mJobDatabase.RequestData(clJobFilterFactory.GetInstance().GetFilterWellName(well.Name)));
                }
            }

            // Search via Customer Name
            List<clCustomerRecord> customerMatch =
                mCustomerDatabase.Cast<clCustomerRecord>().Where(
                    record => (record.ToString().ToUpper().Contains(pSearchString.ToUpper()))).ToList();
            if (customerMatch.Count > 0)
            {
                foreach (var customer in customerMatch)
                {
                    // Jobs of each customer whose ToString contains the text are added. Duplicates
                    // from overlapping well and customer matches are removed by the Union that
                    // follows.
                    matchingJobs.AddRange(mJobDatabase.RequestData(clJobFilterFactory.GetInstance().GetFilterCustomerName(customer.Name)));
                }
            }

            //Search jobs
            matchingJobs = matchingJobs.Union(mJobDatabase.Cast<clJobRecord>().Where(
                    record =>
                    (record.ToString().ToUpper().Contains(pSearchString.ToUpper())))).ToList();

            // For each matching job, the tools carrying its Idr are added. Deleted tools are
            // excluded, and Union keeps each tool once according to the records' equality.
            foreach (var job in matchingJobs)
            {
                result = result.Union(
                mToolDatabase.RequestData(clToolFilterFactory.GetInstance().
                    GetFilterIDR(job.Idr, false))).ToList();
            }

            //Finally search the tool database
            result = result.Union(
            mToolDatabase.Cast<clToolRecord>().Where(
                record => (record.ToString().ToUpper().Contains(pSearchString.ToUpper()) && clMetroTrackUtils.CheckDeletedItems(record,false)))).ToList();
            // The result lists tools reached through jobs first, then tools whose own text matched
            // and that pass the deleted-item check.
            return result;
        }

        #endregion

    }
}

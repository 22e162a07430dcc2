/*
 * Keeps a list of records in memory and stores it as a binary file: an int database ID, an int
 * record count, then each record as written by its own Write method. Load replaces the list from
 * the file, or creates an empty file when none exists. Save moves the old file aside to a ".~mtt"
 * backup, writes the whole list, can read the file back to check it, and deletes the backup only
 * on success. Import reads another file and merges or appends its records. clDatabaseRecord gives
 * every record an object ID and version prefix, and clJobRecord uses that version to read older
 * layouts of its fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using MetroTrack.Config;
using MetroTrack.DAL;
using TordaVik.Managers;
using TordaVik.Utils;

namespace MetroTrack.Data
{
    /// <summary>
    /// Edits made through AddElement, RemoveElement, SaveElement and Import change only the
    /// in-memory list; they reach disk on the next successful Save, which rewrites the file in
    /// full. The new() constraint lets Load and LoadForImport build an empty TRecord for each
    /// stored record and ask it to read itself.
    /// </summary>
    public class clDatabase<TRecord> : IEnumerable<TRecord>, MetroTrack.Interfaces.IDatabase
        where TRecord : clDatabaseRecord,new()
    {
        #region Internal types

        /// <summary>
        /// Tells OpenDatabase whether to wrap the shared stream in a reader or a writer.
        /// </summary>
        private enum OPEN_MODE
        {
            OPEN_MODE_READ,
            OPEN_MODE_WRITE,
        }

        #endregion

        #region Field attributes

        /// <summary>
        /// A file with this extension holds the previous database file while a save is under way,
        /// and is left on disk if that save fails.
        /// </summary>
        private const string SAVE_FILE_EXTENSION = ".~mtt";
        private const string DATABASE_FILE_EXTENSION = ".mtt";

        /// <summary>
        /// Set by every method that changes the list and by Create; Save returns true without
        /// touching the file while it is false.
        /// </summary>
        private bool mIsDirty;
        /// <summary>
        /// Holds the record count from the header of the last file read by Load, including the read
        /// done by CheckDatabase.
        /// </summary>
        private int mNumberOfRecords = 0;
        /// <summary>
        /// Written as the first int of the file and compared on Load, so a file that starts with a
        /// different ID is refused.
        /// </summary>
        private readonly int mDatabaseID;

        /// <summary>
        /// These three fields are shared by Load, Save and CheckDatabase, so only one file open can
        /// exist at a time; OpenDatabase refuses while any of them is non-null, and CloseDatabase
        /// sets them back to null.
        /// </summary>
        private FileStream mFs = null;
        private BinaryReader mBr = null;
        private BinaryWriter mBw = null;

        private readonly string mFilePath;
        private readonly string mFileBackupPath;

        /// <summary>
        /// Untyped list of clDatabaseRecord items; GetElementAtIndex and the generic enumerator
        /// cast them to TRecord when handing them out.
        /// </summary>
        private ArrayList mRecords;

        #endregion
        #region Thread sync attributes
        /// <summary>
        /// Only Save and the file copy in Backup take this lock; the methods that change the list
        /// do not.
        /// </summary>
        private Object mLockOjbect;
        #endregion

        #region Properties

        /// <summary>
        /// The public setter lets a caller force the next Save to write, or make it skip writing.
        /// </summary>
        public bool IsDirty
        {
            get { return mIsDirty; }
            set { mIsDirty = value; }
        }

        #endregion

        #region Constructors/Destructors

        public clDatabase(int pDatabaseID, string pFileFullPath)
        {
            mDatabaseID = pDatabaseID;
            mFilePath = pFileFullPath;
            // The backup path is the same path with the extension text swapped, e.g.
            // "C:\data\jobs.mtt" becomes "C:\data\jobs.~mtt".
            mFileBackupPath = mFilePath.Replace(DATABASE_FILE_EXTENSION, SAVE_FILE_EXTENSION);
            IsDirty = false;
            mLockOjbect = new Object();
            mRecords = new ArrayList();
        }

        #endregion

        #region IDatabase Members

        /// <summary>
        /// Returns false when the file already exists, so an existing database is never overwritten
        /// by this call.
        /// </summary>
        public bool Create()
        {
            if (File.Exists(mFilePath))
                return false;

            if (!Directory.Exists(Path.GetDirectoryName(mFilePath)))
                Directory.CreateDirectory(Path.GetDirectoryName(mFilePath));

            // Setting the flag is needed because Save returns at once on a clean database; with an
            // empty list the new file holds only the ID and a count of 0.
            mIsDirty = true;
            return Save(false);
        }

        public bool IsDatabaseCreated()
        {
            return File.Exists(mFilePath);
        }

        /// <summary>
        /// When no file exists, Create writes one from the current list (empty after construction)
        /// and its result is returned; the list itself is not reloaded.
        /// </summary>
        public bool Load()
        {
            if (!File.Exists(mFilePath))
                return Create();

            // The out parameter replaces mRecords with a new list even on failure; on an ID
            // mismatch the list is left empty, and on a bad record it holds the records read
            // before it.
            return Load(out mRecords);
        }

        /// <summary>
        /// Save function. This function writes the database id and the number of records in first place.
        /// One tricky part is that if you have multiple thread trying to contact this function at the same time
        /// database szeObject could overlap and you may have nasty error.
        /// WE MUST USE A LOCK ON DATABASE SAVE!!!
        /// </summary>
        /// <returns></returns>
        public bool Save(bool pCheckWritting)
        {
            bool lRetVal = true;


            // Save on an unchanged database does nothing and reports success, so the check step
            // below also does not run.
            if (!mIsDirty)
                return true;

            lock (mLockOjbect)
            {
                // SAVE PREVIOUS DATABSE IF EXIST TO BACK UP DATABASE. A backup left by a failed
                // save still holds the last good file, so it is kept and the bad file dropped.
                if (File.Exists(mFilePath))
                {
                    if (File.Exists(mFileBackupPath))
                        File.Delete(mFilePath);
                    else
                        File.Move(mFilePath, mFileBackupPath);
                }

                //Open database for writing
                if (!OpenDatabase(OPEN_MODE.OPEN_MODE_WRITE))
                {
                    // At this point the old file has already been moved to the backup or deleted,
                    // so the backup is the only copy left. mIsDirty stays true, and the next Save
                    // keeps that backup.
                    CloseDatabase();
                    return false;
                }

                try
                {
                    // The layout written here is what Load reads back: the ID, the count, then the
                    // records in list order.
                    mBw.Write(mDatabaseID);
                    mBw.Write(mRecords.Count);

                    foreach (clDatabaseRecord currentRecord in mRecords)
                    {
                        // The &= form still calls Write on every record after one fails, so the
                        // whole list is written and the result is false if any record failed.
                        lRetVal &= currentRecord.Write(mBw);
                    }
                }
                catch (Exception)
                {
                    clExtendedTrace.GetInstance().TraceMessage("Error writting common record", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_FATAL);
                    lRetVal = false;
                }
                finally // ensures that in any case, conext will be freed
                {
                    // Close database for writing
                    CloseDatabase();
                }

                bool lSaveOperationSucceded = lRetVal;
                // When the check is requested, the file just written is read back and compared
                // with the in-memory records. The backup copy is removed only if the write
                // succeeded and, when a check was asked for, that check passes.
                if (pCheckWritting && lSaveOperationSucceded)
                    lSaveOperationSucceded = CheckDatabase();
                // REMOVE BACKUP ONLY WHEN THE SAVE SUCCEEDED
                if (lSaveOperationSucceded)
                {
                    if (File.Exists(mFileBackupPath))
                        File.Delete(mFileBackupPath);
                }
                else
                    lRetVal = false;
            }

            // The dirty flag is cleared only when the save and the check succeeded, so a retry
            // after a failure writes the records again.
            if (lRetVal)
                mIsDirty = false;

            // True means the file was written, any requested check passed, and the backup was
            // removed.
            return lRetVal;
        }

        /// <summary>
        /// Copies the database file on disk into pBackupPath, so changes still held only in memory
        /// are not in the copy.
        /// </summary>
        public bool Backup(string pBackupPath)
        {
            bool lRetVal = true;

            // The copy keeps the database file name, e.g. "jobs.mtt" inside the target folder.
            string lDatabaseBackupPath = Path.Combine(pBackupPath, Path.GetFileName(mFilePath));
            try
            {
                if (!Directory.Exists(pBackupPath))
                    Directory.CreateDirectory(pBackupPath);

                if (File.Exists(lDatabaseBackupPath))
                {
                    // When that name is taken, the current tick count is added before the
                    // extension, giving a name like "jobs_<ticks>.mtt", so an earlier backup is
                    // not replaced.
                    lDatabaseBackupPath = Path.Combine(pBackupPath, Path.GetFileNameWithoutExtension(mFilePath))
                                            + "_" + DateTime.Now.Ticks.ToString() + Path.GetExtension(mFilePath);
                }
                // The lock keeps the copy from running while Save is rewriting or moving the file.
                lock (mLockOjbect)
                {
                    // File.Copy without an overwrite flag throws if the target exists, and a
                    // missing source file also throws; both are caught below and turn into false.
                    File.Copy(mFilePath, lDatabaseBackupPath);
                }
            }
            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error backup databases", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_FATAL);
                lRetVal = false;
            }

            return lRetVal;
        }

        /// <summary>
        /// A null record is not added, yet the database is still marked dirty and true is returned.
        /// There is no duplicate check, so adding the same instance twice writes it twice.
        /// </summary>
        public bool AddElement(clDatabaseRecord pRecordToAdd)
        {
            if (pRecordToAdd != null)
                mRecords.Add(pRecordToAdd);

            mIsDirty = true;

            return true;
        }

        /// <summary>
        /// ArrayList.Remove drops the first matching entry only and does nothing when there is
        /// none; the dirty flag is set in every case.
        /// </summary>
        public bool RemoveElement(clDatabaseRecord pRecordToRemove)
        {
            if (pRecordToRemove != null)
                mRecords.Remove(pRecordToRemove);

            mIsDirty = true;

            return true;
        }

        /// <summary>
        /// A record that is not in the list is appended through AddElement.
        /// </summary>
        public bool SaveElement(clDatabaseRecord pElementToSave)
        {
            if (mRecords.IndexOf(pElementToSave) < 0)
                return AddElement(pElementToSave);

            // ArrayList.IndexOf matches with Equals, which clJobRecord does not override, so for
            // job records it finds the same instance. This line then puts that instance back in
            // place, and its effect is to mark the database dirty so the changed record gets
            // written.
            mRecords[mRecords.IndexOf(pElementToSave)] = pElementToSave;
            mIsDirty = true;

            return true;
        }

        public int GetNumberOfElement()
        {
            // The list is created in the constructor and replaced by Load, so the zero branch
            // applies only if it has been set to null.
            if (mRecords != null)
                return mRecords.Count;
            else
                return 0;
        }

        /// <summary>
        /// Returns null both for an index outside 0..Count-1 and for an entry that is not a
        /// TRecord, because of the "as" cast.
        /// </summary>
        public TRecord GetElementAtIndex(int pIndex)
        {
            if (pIndex < 0 || pIndex >= mRecords.Count)
                return null;

            return mRecords[pIndex] as TRecord;
        }

        /// <summary>
        /// The filter receives this database and returns its own result list.
        /// </summary>
        public List<TRecord> RequestData(clFilter<TRecord> pFilter)
        {
            return pFilter.ApplyFilter(this);
        }

        public ArrayList RequestData(clGenericFilter<TRecord> pFilter)
        {
            return pFilter.ApplyFilter(this);
        }

        public int GetDatabaseID()
        {
            return mDatabaseID;
        }

        #endregion

        #region SpecificMethods
        /// <summary>
        /// This method import data from a given file. File is from same origin as oiginal. Don't allow from another type of database.
        /// Add imported date to database.
        /// </summary>
        /// <param name="pFileFullPath"></param>
        /// <returns></returns>
        public bool Import(string pFileFullPath)
        {
            bool lRetVal=true;

            try
            {
                // If the import file can't be read in full, false is returned before anything
                // changes; the records read up to that point are discarded.
                ArrayList lList = new ArrayList();
                if (!LoadForImport(pFileFullPath, out lList))
                    return false;

                bool lFound = false;
                clDatabaseRecord lPartnerRecord = null;
                // Each imported record is checked against the current list. The first existing
                // record that reports a conflict is merged with it; if none does, the imported
                // record is appended.
                foreach (clDatabaseRecord lCurrentViewRecord in lList)
                {
                    lFound = false;
                    foreach (clDatabaseRecord lRecord in mRecords)
                    {
                        // For job records a conflict means the two have the same Idr, so the first
                        // existing record with that Idr is chosen.
                        lFound |= lRecord.IsConflictDetected(lCurrentViewRecord);
                        if (lFound)
                        {
                            lPartnerRecord = lRecord;
                            break;
                        }
                    }

                    if (lFound)
                    {
                        if (lPartnerRecord != null)
                        {
                            // clJobRecord.Merge returns true and changes nothing, so for job
                            // records a conflicting imported record leaves the existing one as it
                            // was and is not added.
                            lRetVal = lPartnerRecord.Merge(lCurrentViewRecord);
                            if (lRetVal)
                                lRetVal = SaveElement(lPartnerRecord);
                        }
                    }
                    else
                    {
                        // The appended object is the instance read from the import file.
                        lRetVal = AddElement(lCurrentViewRecord);
                    }
                }
            }
            catch (Exception)
            {
                // Records merged or added before the exception stay in the list.
                lRetVal = false;
            }

            // The value is overwritten for each imported record, so it shows the result of the
            // last one handled. Import does not save; the caller must call Save to write the
            // merged list.
            return lRetVal;
        }
        #endregion

        #region Private specific methods for loading database

        /// <summary>
        /// This method load all element from database file and decode them with generic function.
        /// </summary>
        /// <returns></returns>
        private bool Load(out ArrayList pArrayToFill)
        {
            // Reads the file through the shared stream fields, so it needs no other file open on
            // this object; Save's finally block closes its writer before CheckDatabase calls this.
            bool lRetVal = true;
            pArrayToFill = new ArrayList();

            //Open database for reading
            if (!OpenDatabase(OPEN_MODE.OPEN_MODE_READ))
            {
                CloseDatabase();
                return false;
            }

            try
            {
                // ReadInt32 throws at end of file, e.g. on an empty file, and that is caught
                // below.
                int lReadDatabaseID = mBr.ReadInt32();

                if (lReadDatabaseID != mDatabaseID)
                {
                    // Returning inside the try still runs the finally block, which calls
                    // CloseDatabase again; that second call finds every field null and does
                    // nothing.
                    lRetVal &= CloseDatabase();
                    return false;
                }
                // The loop trusts this header count; if the file holds fewer records, a read
                // throws and is caught as a load error.
                mNumberOfRecords = mBr.ReadInt32();

                for (int i = 0; i < mNumberOfRecords; i++)
                {
                    // The parameterless constructor sets the object ID that CommonRead checks
                    // against the file.
                    clDatabaseRecord lRecord = new TRecord();
                    if (!lRecord.Read(mBr))
                    {
                        // Records read before the failing one stay in the list, and false is
                        // returned.
                        lRetVal = false;
                        break;
                    }
                    pArrayToFill.Add(lRecord);
                }
            }
            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error loading database", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_FATAL);
                lRetVal = false;
            }
            finally // ensures that in any case, conext will be freed
            {
                // Close database for reading
                CloseDatabase();
            }

            return lRetVal;
        }

        /// <summary>
        /// Uses local streams instead of the shared fields, so it does not clash with
        /// OpenDatabase's state and is not called under the lock.
        /// </summary>
        private bool LoadForImport(string pFilePath, out ArrayList pArrayToFill)
        {
            bool lRetVal = true;
            pArrayToFill = new ArrayList();

            //Open database for reading
            FileStream lFs = null;
            BinaryReader lBr = null;

            try
            {
                //Open database for reading
                lFs = new FileStream(pFilePath, FileMode.Open, FileAccess.Read);
                lBr = new BinaryReader(lFs);

                // The ID is read only to move past it and is not compared with mDatabaseID. The
                // object ID check that each record makes in CommonRead is the only thing that
                // refuses records of another type.
                int lReadDatabaseID = lBr.ReadInt32();
                int lNumberOfRecords = lBr.ReadInt32();

                for (int i = 0; i < lNumberOfRecords; i++)
                {
                    clDatabaseRecord lRecord = new TRecord();
                    if (!lRecord.Read(lBr))
                    {
                        lRetVal = false;
                        break;
                    }
                    pArrayToFill.Add(lRecord);
                }
            }
            catch (Exception)
            {
                lRetVal = false;
                clExtendedTrace.GetInstance().TraceMessage("Error loading database", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_FATAL);
            }
            finally
            {
                // Close database
                if (lBr != null)
                    lBr.Close();
                if (lFs != null)
                    lFs.Close();
            }

            return lRetVal;
        }

        /// <summary>
        /// Returns false without opening anything when a reader, writer or stream is still set.
        /// This is why Save and Load call CloseDatabase on every exit path.
        /// </summary>
        private bool OpenDatabase(OPEN_MODE pMode)
        {
            if (mFs != null || mBr != null || mBw != null)
                return false;

            try
            {
                switch (pMode)
                {
                    case OPEN_MODE.OPEN_MODE_READ:
                        {
                            mFs = new FileStream(mFilePath, System.IO.FileMode.Open, FileAccess.Read);
                            mBr = new BinaryReader(mFs);
                        }
                        break;
                    case OPEN_MODE.OPEN_MODE_WRITE:
                        {
                            // FileMode.Create creates the file, or empties an existing one before
                            // writing.
                            mFs = new FileStream(mFilePath, System.IO.FileMode.Create, FileAccess.Write);
                            mBw = new BinaryWriter(mFs);
                        }
                        break;
                }
            }
            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error opening database", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_FATAL);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The writer is closed first so its buffered bytes are flushed. Closing a BinaryWriter or
        /// BinaryReader also closes the stream under it, and the later mFs.Close on the already
        /// closed stream does nothing.
        /// </summary>
        private bool CloseDatabase()
        {
            try
            {
                if (mBw != null)
                {
                    mBw.Close();
                    mBw = null;
                }
                if (mBr != null)
                {
                    mBr.Close();
                    mBr = null;
                }
                if (mFs != null)
                {
                    mFs.Close();
                    mFs = null;
                }
            }
            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error closing database", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_FATAL);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Use this methode to check that writting database was correct.
        /// You can use this methode after file saving. (in critical config for example)
        /// </summary>
        /// <returns></returns>
        private bool CheckDatabase()
        {
            bool lRetCode = true;

            try
            {
                ArrayList lArrayList;

                // Reads into a separate list, so mRecords is not replaced by the check.
                lRetCode = Load(out lArrayList);

                // First check is about number of records
                if (lRetCode)
                {
                    // Count 3 in memory but 2 read back, e.g. because a record failed to write,
                    // makes the check fail before any record is compared.
                    if (lArrayList.Count != mRecords.Count)
                        lRetCode = false;
                    else // GENERIC COMPARE FUNCTION IS USED TO COMPARE RECORDS
                    {
                        for (int i = 0; i < lArrayList.Count; i++)
                        {
                            // Records are compared by position, which works because Save writes
                            // them in list order. A record type that does not implement
                            // IComparable throws here, and the check fails through the catch.
                            if (((IComparable)lArrayList[i]).CompareTo(mRecords[i]) != 0)
                            {
                                lRetCode = false;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error checking database", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_FATAL);
                lRetCode = false;
            }

            return lRetCode;
        }

        #endregion

        #region IEnumerable<TRecord> Members

        /// <summary>
        /// Reached through IEnumerable&lt;TRecord&gt;, e.g. by the filters or LINQ. It reads
        /// mRecords.Count on each step, so records added during the loop are also returned; a
        /// record that is not a TRecord throws on the cast.
        /// </summary>
        IEnumerator<TRecord> IEnumerable<TRecord>.GetEnumerator()
        {
            for (int i = 0; i < mRecords.Count; i++)
                yield return (TRecord)mRecords[i];
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// A foreach written directly on a clDatabase variable binds to this public method, so
        /// items come out as object. The ArrayList enumerator throws if the list changes during the
        /// loop.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return mRecords.GetEnumerator();
        }

        #endregion
    }

    /// <summary>
    /// Abstract class used to define generic Database Record to heritate from.
    /// Major methods are pure virtual to ensure they are also in daughter class and personalized.
    /// Methods read and write may not be pure virtual as base method do not have much to do and this can be done in daughter class without trouble.
    /// This class doesn't derived itself from MetroSerialize class because of the design which is a bit more complicated.
    /// Instead of it, Binary POD are used.
    /// </summary>
    public abstract class clDatabaseRecord
    {
        #region Field attributes

        /// <summary>
        /// Identifies the record type in the file; CommonRead refuses a record whose stored ID is
        /// not this value.
        /// </summary>
        protected int mObjectID;
        /// <summary>
        /// The layout version written with every record.
        /// </summary>
        protected int mCurrentObjectVersion;
        /// <summary>
        /// The version found in the file by CommonRead, which subclasses use to skip fields that
        /// older layouts did not contain.
        /// </summary>
        protected int mReadObjectVersion;

        #endregion

        #region Methods

        /// <summary>
        /// Must read fields in the same order and with the same types that Write writes them,
        /// starting with CommonRead.
        /// </summary>
        public abstract bool Read(BinaryReader pStream);

        public abstract bool Write(BinaryWriter pStream);

        public abstract bool IsConflictDetected(clDatabaseRecord pRecordToCheck);

        public abstract bool Merge(clDatabaseRecord pRecordToMerge);

        /// <summary>
        /// Writes the object ID and current version as two ints, the prefix that CommonRead expects
        /// before the subclass fields.
        /// </summary>
        protected bool CommonWrite(BinaryWriter pStream)
        {
            try
            {
                pStream.Write(mObjectID);
                pStream.Write(mCurrentObjectVersion);
            }
            catch (Exception )
            {
                clExtendedTrace.GetInstance().TraceMessage("Error writting common record", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_FATAL);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Must run before the subclass fields are read, because it sets mReadObjectVersion, which
        /// tells the subclass which fields to expect.
        /// </summary>
        protected bool CommonRead(BinaryReader pStream)
        {
            try
            {
                int lReadeObjectID = pStream.ReadInt32();

                // On a mismatch, false is returned with nothing logged, and the stream is left
                // just past the 4 bytes read.
                if (mObjectID != lReadeObjectID)
                    return false;

                mReadObjectVersion = pStream.ReadInt32();
            }
            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error reading common record", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_FATAL);
                return false;
            }

            return true;
        }

        #endregion
    }

    #region JOB RECORD

    /// <summary>
    /// A job record: its Write and Read give the field layout, CompareTo checks field by field that
    /// a record read back matches one in memory, and IsConflictDetected matches records by Idr.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class clJobRecord : clDatabaseRecord, IComparable
    {
        #region Field attributes

        /// <summary>
        /// Written with each record and compared in Read: fields added in versions 2, 4 and 5 are
        /// read only when the stored version is at least that number, and version 3 changed how
        /// comments are stored.
        /// </summary>
        private const int CURRENT_OBJECT_VERSION = 5;
        /// <summary>
        /// Written before every job record, so CommonRead refuses any record that starts with
        /// another ID.
        /// </summary>
        private const int OBJECT_ID = 541749090;

        #endregion

        #region Properties

        public string Idr { get; set; }
        public string Oid { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime StopDate { get; set; }
        public int TestNumber { get; set; }
        public string OperatorName { get; set; }
        public string JobType { get; set; }
        public int NumberOfGaugesInHoleExpected { get; set; }
        public int NumberOfGaugesInHoleFound { get; set; }
        public THREE_STATE SuccessfulRun { get; set; }
        public THREE_STATE SuccessfullGauge { get; set; }
        public THREE_STATE DataToCustomer { get; set; }
        public string ProgrammingType { get; set; }
        public int MinScanningRate { get; set; }
        public int MaxScanningRate { get; set; }
        public clBatteryRecord BatteryRecordStart { get; set; }
        public clBatteryRecord BatteryRecordStop { get; set; }
        public double AcquisitionTime { get; set; }
        public double TimeInHole { get; set; }
        public int MaxTemperature { get; set; }
        public int MinTemperature { get; set; }
        public int MaxPressure { get; set; }
        public int NumberOfPresurePoints { get; set; }
        public int NumberOfTemperaturePoints { get; set; }
        public int MaxRunningSpeed { get; set; }
        public clComment Comments { get; set; }
        public double Etirh { get; set; }
        public string WellRecord { get; set; }
        public string Client { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// A public field whose length comes from the configuration when the record is constructed;
        /// every method below loops over this length.
        /// </summary>
        public string[] CustomFields;
        public bool IsTemporaryJob { get; set; }

        public string JobNumber { get; set; }
        public string P_T { get; set; }
        public string Result { get; set; }

        #endregion

        #region Constructors/Destructors

        /// <summary>
        /// Every string starts empty instead of null, because BinaryWriter.Write(string) and the
        /// string CompareTo calls below need a non-null value.
        /// </summary>
        public clJobRecord()
        {
            mObjectID = clJobRecord.OBJECT_ID;
            mCurrentObjectVersion = CURRENT_OBJECT_VERSION;

            BatteryRecordStart = new clBatteryRecord();
            BatteryRecordStop = new clBatteryRecord();
            Idr = string.Empty;
            Oid = string.Empty;
            OperatorName = string.Empty;
            JobType = string.Empty;
            SuccessfulRun = THREE_STATE.THREE_STATE_UNKNOWN;
            SuccessfullGauge = THREE_STATE.THREE_STATE_UNKNOWN;
            DataToCustomer = THREE_STATE.THREE_STATE_UNKNOWN;
            ProgrammingType = string.Empty;
            Comments = new clComment();
            WellRecord = string.Empty;
            Client = string.Empty;
            FileName = string.Empty;
            // The number of custom fields is not stored in the file, so reading it back needs the
            // configured count to match the one used when the file was written.
            CustomFields = new string[clConfig.GetInstance().CustomFieldsJob.NumberOfCustomFields];
            for (int i = 0; i < CustomFields.Length; i++)
                CustomFields[i] = string.Empty;
            IsTemporaryJob = false;
            JobNumber = string.Empty;
            P_T = string.Empty;
            Result = string.Empty;
        }

        #endregion

        #region Virtual methods

        /// <summary>
        /// The order of these writes must stay the same as in Read; a new field has to be written
        /// after Result, with a higher version and a version check in Read.
        /// </summary>
        public override bool Write(BinaryWriter pStream)
        {
            if (!CommonWrite(pStream))
                return false;

            try
            {
                pStream.Write(Idr);
                pStream.Write(Oid);
                // ToBinary packs the ticks and the DateTimeKind into one long, which FromBinary in
                // Read turns back into the same value.
                pStream.Write(StartDate.ToBinary());
                pStream.Write(StopDate.ToBinary());
                pStream.Write(TestNumber);
                pStream.Write(OperatorName);
                pStream.Write(JobType);
                pStream.Write(NumberOfGaugesInHoleExpected);
                pStream.Write(NumberOfGaugesInHoleFound);
                // The three-state values are stored as their int values.
                pStream.Write((int)SuccessfulRun);
                pStream.Write((int)SuccessfullGauge);
                pStream.Write((int)DataToCustomer);
                pStream.Write(ProgrammingType);
                pStream.Write(MinScanningRate);
                pStream.Write(MaxScanningRate);
                BatteryRecordStart.Write(pStream);
                BatteryRecordStop.Write(pStream);
                pStream.Write(AcquisitionTime);
                pStream.Write(TimeInHole);
                pStream.Write(MaxTemperature);
                pStream.Write(MinTemperature);
                pStream.Write(MaxPressure);
                pStream.Write(NumberOfPresurePoints);
                pStream.Write(NumberOfTemperaturePoints);
                pStream.Write(MaxRunningSpeed);
                Comments.Write(pStream);
                pStream.Write(Etirh);
                pStream.Write(WellRecord);
                pStream.Write(Client);
                pStream.Write(FileName);
                // Only the strings are written, with no count before them.
                for (int i = 0; i < CustomFields.Length; i++)
                {
                    pStream.Write(CustomFields[i]);
                }
                pStream.Write(IsTemporaryJob);
                pStream.Write(JobNumber);
                pStream.Write(P_T);
                pStream.Write(Result);
            }
            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error writing job record", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_FATAL);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Always writes the current layout, but reads any older version by checking
        /// mReadObjectVersion before the fields that were added later.
        /// </summary>
        public override bool Read(BinaryReader pStream)
        {
            if (!CommonRead(pStream))
                return false;

            try
            {
                Idr = pStream.ReadString();
                Oid = pStream.ReadString();
                StartDate = DateTime.FromBinary(pStream.ReadInt64());
                StopDate = DateTime.FromBinary(pStream.ReadInt64());
                TestNumber = pStream.ReadInt32();
                OperatorName = pStream.ReadString();
                JobType = pStream.ReadString();
                NumberOfGaugesInHoleExpected = pStream.ReadInt32();
                NumberOfGaugesInHoleFound = pStream.ReadInt32();
                // Enum.Parse turns the stored int, written as text, back into the enum value.
                SuccessfulRun = (THREE_STATE)Enum.Parse(typeof(THREE_STATE), pStream.ReadInt32().ToString());
                SuccessfullGauge = (THREE_STATE)Enum.Parse(typeof(THREE_STATE), pStream.ReadInt32().ToString());
                DataToCustomer = (THREE_STATE)Enum.Parse(typeof(THREE_STATE), pStream.ReadInt32().ToString());
                ProgrammingType = pStream.ReadString();
                MinScanningRate = pStream.ReadInt32();
                MaxScanningRate = pStream.ReadInt32();
                // New battery objects are created, so a record that was read does not share them
                // with anything else.
                BatteryRecordStart = new clBatteryRecord();
                BatteryRecordStart.Read(pStream);
                BatteryRecordStop = new clBatteryRecord();
                BatteryRecordStop.Read(pStream);
                AcquisitionTime = pStream.ReadDouble();
                TimeInHole = pStream.ReadDouble();
                MaxTemperature = pStream.ReadInt32();
                MinTemperature = pStream.ReadInt32();
                MaxPressure = pStream.ReadInt32();
                NumberOfPresurePoints = pStream.ReadInt32();
                NumberOfTemperaturePoints = pStream.ReadInt32();
                MaxRunningSpeed = pStream.ReadInt32();
                // Files older than version 3 held the comment as one string, which is added as a
                // single comment; later files hold the full serialized comment object.
                if (mReadObjectVersion < 3)
                    Comments.AddComment(pStream.ReadString());
                else
                    Comments.Read(pStream);
                Etirh = pStream.ReadDouble();
                WellRecord = pStream.ReadString();
                Client = pStream.ReadString();
                FileName = pStream.ReadString();
                // Older files have no custom fields, so the strings set in the constructor stay
                // empty; the same holds for the flag and the three strings checked below.
                if (mReadObjectVersion >= 2)
                    for (int i = 0; i < CustomFields.Length; i++)
                    {
                        CustomFields[i] = pStream.ReadString();
                    }
                if (mReadObjectVersion >= 4)
                    IsTemporaryJob = pStream.ReadBoolean();
                if (mReadObjectVersion >= 5)
                {
                    JobNumber = pStream.ReadString();
                    P_T = pStream.ReadString();
                    Result = pStream.ReadString();
                }
            }
            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error reading job record", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_FATAL);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds one tab-separated row. Its column order is not the file order, and
        /// ProgrammingType is not included.
        /// </summary>
        public override string ToString()
        {
            string lRetVal = string.Empty;

            lRetVal += Idr + "\t";
            lRetVal += Oid + "\t";
            lRetVal += StartDate.ToString(clConfig.GetInstance().DateFormat) + "\t";
            // A StopDate of DateTime.MaxValue is shown as an empty cell.
            lRetVal += (StopDate == DateTime.MaxValue ? string.Empty : StopDate.ToString(clConfig.GetInstance().DateFormat)) + "\t";
            lRetVal += TestNumber.ToString() + "\t";
            lRetVal += OperatorName + "\t";
            lRetVal += JobType + "\t";
            lRetVal += NumberOfGaugesInHoleExpected.ToString() + "\t";
            lRetVal += NumberOfGaugesInHoleFound.ToString() + "\t";
            lRetVal += SuccessfulRun + "\t";
            lRetVal += SuccessfullGauge + "\t";
            lRetVal += DataToCustomer + "\t";
            lRetVal += MinScanningRate.ToString() + "\t";
            lRetVal += MaxScanningRate.ToString() + "\t";
            lRetVal += BatteryRecordStart.ToString() + "\t";
            lRetVal += BatteryRecordStop.ToString() + "\t";
            lRetVal += AcquisitionTime.ToString() + "\t";
            lRetVal += TimeInHole.ToString() + "\t";
            lRetVal += MaxTemperature.ToString() + "\t";
            lRetVal += MinTemperature.ToString() + "\t";
            lRetVal += MaxPressure.ToString() + "\t";
            lRetVal += NumberOfPresurePoints.ToString() + "\t";
            lRetVal += NumberOfTemperaturePoints.ToString() + "\t";
            lRetVal += MaxRunningSpeed.ToString() + "\t";
            // Comments are formatted with the configured date and time formats joined by a space.
            lRetVal += Comments.GetString(clConfig.GetInstance().DateFormat + " " + clConfig.GetInstance().TimeFormat) + "\t";
            lRetVal += Etirh.ToString() + "\t";
            lRetVal += WellRecord + "\t";
            lRetVal += Client + "\t";
            lRetVal += FileName;
            for (int i = 0; i < CustomFields.Length; i++)
            {
                lRetVal += "\t" + CustomFields[i];
            }
            lRetVal += "\t";
            // The flag is shown as the language manager's yes or no text, not as true or false.
            lRetVal += IsTemporaryJob ? clLanguageManager.GetInstance().GetString("YES_TEXT") : clLanguageManager.GetInstance().GetString("NO_TEXT");
            lRetVal += "\t";
            lRetVal += JobNumber;
            lRetVal += "\t";
            lRetVal += P_T;
            lRetVal += "\t";
            lRetVal += Result;
            return lRetVal;
        }

        /// <summary>
        /// Two job records conflict when their Idr strings are equal (ordinal compare); any other
        /// record type never conflicts.
        /// </summary>
        public override bool IsConflictDetected(clDatabaseRecord pRecordToCheck)
        {
            clJobRecord lJobRecord = pRecordToCheck as clJobRecord;

            if (lJobRecord != null)
                return lJobRecord.Idr == this.Idr;

            return false;
        }

        /// <summary>
        /// Returns true without changing this record, so in Import the existing record wins.
        /// </summary>
        public override bool Merge(clDatabaseRecord pRecordToMerge)
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Copies every field from pElement. The battery records and Comments are shared by
        /// reference, so later changes made through either record are seen by both.
        /// </summary>
        public void Update(clJobRecord pElement)
        {
            Idr = pElement.Idr;
            Oid = pElement.Oid;
            StartDate = pElement.StartDate;
            StopDate = pElement.StopDate;
            TestNumber = pElement.TestNumber;
            OperatorName = pElement.OperatorName;
            JobType = pElement.JobType;
            NumberOfGaugesInHoleExpected = pElement.NumberOfGaugesInHoleExpected;
            NumberOfGaugesInHoleFound = pElement.NumberOfGaugesInHoleFound;
            SuccessfulRun = pElement.SuccessfulRun;
            SuccessfullGauge = pElement.SuccessfullGauge;
            DataToCustomer = pElement.DataToCustomer;
            ProgrammingType = pElement.ProgrammingType;
            MinScanningRate = pElement.MinScanningRate;
            MaxScanningRate = pElement.MaxScanningRate;
            BatteryRecordStart = pElement.BatteryRecordStart;
            BatteryRecordStop = pElement.BatteryRecordStop;
            AcquisitionTime = pElement.AcquisitionTime;
            TimeInHole = pElement.TimeInHole;
            MaxTemperature = pElement.MaxTemperature;
            MinTemperature = pElement.MinTemperature;
            MaxPressure = pElement.MaxPressure;
            NumberOfPresurePoints = pElement.NumberOfPresurePoints;
            NumberOfTemperaturePoints = pElement.NumberOfTemperaturePoints;
            MaxRunningSpeed = pElement.MaxRunningSpeed;
            Comments = pElement.Comments;
            Etirh = pElement.Etirh;
            WellRecord = pElement.WellRecord;
            Client = pElement.Client;
            FileName = pElement.FileName;
            // Loops over this record's array length, so pElement needs at least that many custom
            // fields.
            for (int i = 0; i < CustomFields.Length; i++)
            {
                CustomFields[i] = pElement.CustomFields[i];
            }
            IsTemporaryJob = pElement.IsTemporaryJob;
            JobNumber = pElement.JobNumber;
            P_T = pElement.P_T;
            Result = pElement.Result;
        }

        #region IComparable Members

        /// <summary>
        /// Returns only 0 (all fields equal) or -1, so it tests equality and does not sort.
        /// CheckDatabase calls it on the reloaded record with the in-memory record as the argument.
        /// </summary>
        public int CompareTo(object obj)
        {
            clJobRecord lJobRecord = obj as clJobRecord;
            if (lJobRecord == null)
                return -1;

            bool lRetVal = true;
            lRetVal &= lJobRecord.Idr == Idr;
            lRetVal &= lJobRecord.Oid == Oid;
            lRetVal &= lJobRecord.StartDate == StartDate;
            lRetVal &= lJobRecord.StopDate == StopDate;
            lRetVal &= lJobRecord.TestNumber == TestNumber;
            lRetVal &= lJobRecord.OperatorName == OperatorName;
            lRetVal &= lJobRecord.JobType == JobType;
            lRetVal &= lJobRecord.NumberOfGaugesInHoleExpected == NumberOfGaugesInHoleExpected;
            lRetVal &= lJobRecord.NumberOfGaugesInHoleFound == NumberOfGaugesInHoleFound;
            lRetVal &= lJobRecord.SuccessfulRun == SuccessfulRun;
            lRetVal &= lJobRecord.SuccessfullGauge == SuccessfullGauge;
            lRetVal &= lJobRecord.DataToCustomer == DataToCustomer;
            lRetVal &= lJobRecord.ProgrammingType == ProgrammingType;
            lRetVal &= lJobRecord.MinScanningRate == MinScanningRate;
            lRetVal &= lJobRecord.MaxScanningRate == MaxScanningRate;
            // Nested objects are compared through their own CompareTo, where 0 means equal.
            lRetVal &= lJobRecord.BatteryRecordStart.CompareTo(BatteryRecordStart) == 0;
            lRetVal &= lJobRecord.BatteryRecordStop.CompareTo(BatteryRecordStop) == 0;
            // Doubles are compared exactly; this holds after a save and reload because
            // BinaryWriter and BinaryReader keep all the bits.
            lRetVal &= lJobRecord.AcquisitionTime == AcquisitionTime;
            lRetVal &= lJobRecord.TimeInHole == TimeInHole;
            lRetVal &= lJobRecord.MaxTemperature == MaxTemperature;
            lRetVal &= lJobRecord.MinTemperature == MinTemperature;
            lRetVal &= lJobRecord.MaxPressure == MaxPressure;
            lRetVal &= lJobRecord.NumberOfPresurePoints == NumberOfPresurePoints;
            lRetVal &= lJobRecord.NumberOfTemperaturePoints == NumberOfTemperaturePoints;
            lRetVal &= lJobRecord.MaxRunningSpeed == MaxRunningSpeed;
            lRetVal &= lJobRecord.Comments.CompareTo(Comments) == 0;
            lRetVal &= lJobRecord.Etirh == Etirh;
            lRetVal &= lJobRecord.WellRecord.CompareTo(WellRecord) == 0;
            lRetVal &= lJobRecord.Client.CompareTo(Client) == 0;
            lRetVal &= lJobRecord.FileName.CompareTo(FileName) == 0;
            for (int i = 0; i < CustomFields.Length; i++)
            {
                lRetVal &= lJobRecord.CustomFields[i].CompareTo(CustomFields[i]) == 0;
            }
            lRetVal &= lJobRecord.IsTemporaryJob.CompareTo(IsTemporaryJob) == 0;
            lRetVal &= lJobRecord.JobNumber.CompareTo(JobNumber) == 0;
            lRetVal &= lJobRecord.P_T.CompareTo(P_T) == 0;
            lRetVal &= lJobRecord.Result.CompareTo(Result) == 0;

            // The &= chain checks every field before giving its answer; one differing field, e.g.
            // a different Client, gives -1.
            return lRetVal ? 0 : -1;
        }

        #endregion
    }

    #endregion
}

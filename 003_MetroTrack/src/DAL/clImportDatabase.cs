using System;
using System.Collections;
using System.IO;

using TordaVik.Utils;

namespace MetroTrack.DAL
{
    internal class clImportDatabase
    {
        // The data access layer to put information in
        clDataAccessLayer _dataAccessLayer;

        #region constructor
        internal clImportDatabase(clDataAccessLayer pDAL)
        {
            //Store a reference to the data access layer where the imported data will be stored
            _dataAccessLayer = pDAL;
        }
        #endregion

        #region internal methods

        /// <summary>
        /// Stops at the first missing or failed file. Save runs only when every file succeeded, but
        /// records from files imported before the failure may already be in the data access layer.
        /// </summary>
        internal bool ImportData(string[] pFullDataPath)
        {
            bool mRet = true;

            if (pFullDataPath == null || pFullDataPath.Length == 0)
                return false;

            foreach (string mTempStr in pFullDataPath)
            {
                // A missing file returns at once without running Save.
                if (!File.Exists(mTempStr))
                    return false;

                mRet = ImportDatabase(mTempStr);

                if (!mRet)
                {
                    break;
                }
            }

            // If everything went good, save the data
            if (mRet)
                mRet = _dataAccessLayer.Save();

            return mRet;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Import the database contained in the given file.
        /// </summary>
        /// <param name="pFileFullPath">The full path to this database</param>
        private bool ImportDatabase(string pFileFullPath)
        {
            bool mRet = true;
            ArrayList mImportedRecordList = new ArrayList();

            try
            {
                //Guess the kind of database we have to load from the file
                int dbtype = GuessDatabase(pFileFullPath);
                // The type read from the header, including -1 when it could not be read, is passed
                // on to Import.
                mRet = _dataAccessLayer.Import(dbtype, pFileFullPath);
            }
            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error loading database for import", EXTENDED_TRACE_LEVEL.ERROR, 0);
                mRet = false;
            }

            return mRet;
        }

        /// <summary>
        /// Use the file header to guess the database type we are opening
        /// </summary>
        /// <param name="pFileFullPath">The file name which should be loaded as db</param>
        private int GuessDatabase(string pFileFullPath)
        {
            // -1 is returned when the file cannot be opened or is shorter than four bytes.
            int mDbType = -1;
            
            FileStream lIf = null;
            BinaryReader lBr = null;

            try
            {
                //Open the file to read the header and determine the database type
                lIf = new FileStream(pFileFullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                lBr = new BinaryReader(lIf);

		        //Get the first int in the file. This will tell whether we got a Metrowin BD or a MetroTrack one.
                mDbType = lBr.ReadInt32();
            }
            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error identifying the database for import", EXTENDED_TRACE_LEVEL.ERROR, 0);
                mDbType = -1;
            }
            finally
            {
                if (lBr != null)
                    lBr.Close();
                if (lIf != null)
                    lIf.Close();
	        }

	        //Return the database type to the caller
	        return mDbType;
        }

        #endregion
    }
}

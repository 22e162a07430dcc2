namespace MetroTrack.Controler
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    using MetroTrack.Config;
    using MetroTrack.Interfaces;
    using MetroTrack.Model;

    using TordaVik.Managers;
    using TordaVik.MetrowinProxy;
    using TordaVik.Utils;
    using TordaVik.Worker;

    /// <summary>
    /// Drives one import of recorded .p3w/.k1w files. The files are picked by hand or collected
    /// from a folder tree, optionally kept only when newer than a date the user enters, then pushed
    /// one by one on a background worker while a progress dialog follows along.
    /// </summary>
    internal class clImportMetrowinFilesControler
    {
        #region Variables
        private DlgProcessJob _dlgProcessJob;
        /// <summary>
        /// Holds IBackgroundWorkerObserver items. Notify walks this list from the worker thread, so
        /// observers are added before the job starts and removed only once it has completed.
        /// </summary>
        private ArrayList _backgroundWorkerObservers;
        /// <summary>
        /// Counter of the number of the files imported.
        /// </summary>
        private int _numberOfFileImported;
		/// <summary>
		/// True means the folder path is taken and searched recursively. False means the user picks
		/// the files in an open-file dialog.
		/// </summary>
		private bool _folderMode;
        /// <summary>
        /// Flag when true indicates that we only want to import the files that are new
        /// </summary>
        private bool _onlyNewFiles;
        /// <summary>
        /// List containing the name of the files that could not be imported
        /// </summary>
        private List<string> _filesInError;
        /// <summary>
        /// Interface on the model. 
        /// </summary>
        private IModel _model;
        /// <summary>
        /// Shared with the model. The worker switches it into import mode, waits on its
        /// LastRecordFinished flag, then restores single-record mode.
        /// </summary>
        private clAddRecordManager _addRecordManager;
        /// <summary>
        /// Main view reference
        /// </summary>
        private IMainView _mainView;
        /// <summary>
        /// Only honoured in folder mode. It skips the folder dialog when a previous folder path is
        /// stored in the settings.
        /// </summary>
        private bool _useLastFolder;
        #endregion

        #region Contructor
        /// <summary>
        /// Public constructor that will instantiate the clImportMetrowinFilesControler class.
        /// </summary>
        /// <param name="pUseFolder">True to import an entire folder, false to import a selection of files</param>
        /// <param name="pOnlyNewFiles">True to import only the files that are new</param>
        /// <param name="pUseLastFolder">True to reuse the last folder selected</param>
        /// <param name="pModel">model associated with the current controller.</param>
        /// <param name="pMainView">Main view reference</param>
		internal clImportMetrowinFilesControler(bool pUseFolder, bool pOnlyNewFiles, bool pUseLastFolder, IModel pModel, IMainView pMainView)
        {
            _backgroundWorkerObservers = new ArrayList();
            _numberOfFileImported = 0;
			_folderMode = pUseFolder;
			_useLastFolder = pUseLastFolder;
            _onlyNewFiles = pOnlyNewFiles;
            _model = pModel;
            _addRecordManager = _model.GetAddRecordManager();
            _filesInError = new List<string>();
            _mainView = pMainView;
        }
        #endregion
        #region Functions
        /// <summary>
        /// Function allowing to import the metrowin files either from a folder or from a selection list.
        /// </summary>
        internal void ImportFiles()
        {
            // Starts empty, so a cancelled dialog or an empty folder reaches the length check
            // below and returns without starting any work.
            String[] mFilesToImport = new String[0];

            // Import files selected by the user
            if (!_folderMode)
            {
                OpenFileDialog mFileBrowser = new OpenFileDialog();
                mFileBrowser.CheckFileExists = true;
                mFileBrowser.CheckPathExists = true;
                mFileBrowser.Multiselect = true;
                mFileBrowser.InitialDirectory = clConfig.GetInstance().LastImportMetrowinFilePath;
                // The display text comes from the language table. The pattern after the bar
                // restricts the list to the two recorded file extensions.
                mFileBrowser.Filter = clLanguageManager.GetInstance().GetString("METROWIN_FILE_TEXT") + " .p3w; .k1w" + @"|*.p3w;*.k1w";

                if (mFileBrowser.ShowDialog() == DialogResult.OK)
                {
                    // The path is saved only when at least one file was picked. A cancelled dialog
                    // keeps the previous initial directory.
                    if (mFileBrowser.FileNames.Length > 0)
                    {
                        // Save the path of the last file selected
                        clConfig.GetInstance().LastImportMetrowinFilePath = Path.GetDirectoryName(mFileBrowser.FileNames[0]);
                        // The directory of the first selected file becomes the next initial
                        // directory. With multi-select, every file shares that folder.
                        clConfig.GetInstance().Save();

                        // Get the array of the selected files
                        mFilesToImport = mFileBrowser.FileNames;
                    }
                }
            }
            // Import of entire folder
            else
            {
                string mFolderPath = String.Empty;

                // The folder dialog is shown when reuse is off, or when no folder has been stored
                // yet. In that second case, asking for "last folder" with an empty setting still
                // prompts the user.
                if (_useLastFolder == false || Properties.Settings.Default.LAST_FOLDER_PATH == String.Empty)
                {
                    FolderBrowserDialog mFolderBrowser = new FolderBrowserDialog();
                    if (mFolderBrowser.ShowDialog() == DialogResult.OK)
                    {
                        mFolderPath = mFolderBrowser.SelectedPath;
                        Properties.Settings.Default.LAST_FOLDER_PATH = mFolderPath;
                        // The chosen folder is stored even when reuse is off, so a later run with
                        // reuse on starts from it.
                        Properties.Settings.Default.Save();
                    }
                }
                else
                {
                    mFolderPath = Properties.Settings.Default.LAST_FOLDER_PATH;
                }

                ArrayList mFolderFiles = new ArrayList();
                // An empty path means the user cancelled the folder dialog. Browsing is skipped
                // and the zero-length array makes the method return.
                if (mFolderPath != String.Empty)
                    BrowseDirectories(mFolderPath, ref mFolderFiles, ".p3w");

                // Copies the untyped ArrayList into a string array, because the worker expects
                // String[] as its argument.
                mFilesToImport = new String[mFolderFiles.Count];
                for (int i = 0; i < mFilesToImport.Length; i++)
                {
                    mFilesToImport[i] = (String)mFolderFiles[i];
                }
            }

            // Verify that some files are to be imported
            if (mFilesToImport.Length == 0) return;

            // Verify if they are new files
            mFilesToImport = ValidateFileDateTime(mFilesToImport);
            // The date filter can drop every file, or return nothing when its dialog is cancelled.
            // Either way no worker or progress window is created.
            if (mFilesToImport.Length == 0) return;

            /// Reset the counter of imported files to zero.
            _numberOfFileImported = 0;
            // Clears any "yes/no to all" answer from an earlier run, so the first duplicate file
            // in this batch prompts again.
            _model.SetOverwriteFlag(DIALOG_RESULT.DIALOG_RESULT_NONE);

            /// Prepare a worker thread to do the job in background.
            delegateWorkToExecute mWorker = new delegateWorkToExecute(ProcessJob_CallBack);
            /// Assign backgroundWorkerObservers that will get pushed the progress notifications.
            _dlgProcessJob = new DlgProcessJob(clLanguageManager.GetInstance().GetString("MENU_FILE_IMPORT_METROWIN_RECORDS_TEXT"),
                                            clLanguageManager.GetInstance().GetString("LBL_IMPORT_FILE_TEXT"),
                                            new RunWorkerCompletedEventHandler(ImportMetrowinFiles_WorkCompleteCallBack),
                                            clLanguageManager.GetInstance().GetCurrentCulture(),
                                            clAppearance.BackColorLevel2,
                                            clAppearance.BackColorLevel3,
                                            clAppearance.BackColorLevel3,
                                            clAppearance.TitleColor,
                                            clGraphicalSettings.GetInstance().FontTextSmall);
            // Kept on top so the progress window stays visible over the main form during the
            // background job.
            _dlgProcessJob.TopMost = true;
            _dlgProcessJob.Show();
            // Subscribed before Start, so the first Notify from the worker already reaches the
            // dialog.
            AddObserver(_dlgProcessJob);

            // Create and start a worker thread to do the job
            _dlgProcessJob.Start(mWorker, mFilesToImport);
        }

        /// <summary>
        /// Function that browse all the directories and sub directories of a path in order to get the list of files
        /// with the requested extention
        /// </summary>
        /// <param name="pPathToBrowse">path to browse</param>
        /// <param name="pFiles">List with the browsed files</param>
        /// <param name="pFileExtension">Extension of the file we want to get</param>
        private void BrowseDirectories(string pPathToBrowse, ref ArrayList pFiles, string pFileExtension)
        {
            foreach (String mFile in Directory.GetFiles(pPathToBrowse))
            {
                // Matching uses Contains on the wanted extension string, not equality. With
                // ".p3w", an extension such as ".p3" or ".p" also matches, while files with no
                // extension are excluded by the first test.
                if ((Path.GetExtension(mFile) != String.Empty) && (pFileExtension.Contains(Path.GetExtension(mFile))))
                    pFiles.Add(mFile);
            }

            // Recurses depth first into every subfolder. Any access error from Directory.GetFiles
            // or GetDirectories propagates to the caller.
            foreach (String mDirectory in Directory.GetDirectories(pPathToBrowse))
            {
                BrowseDirectories(mDirectory, ref pFiles, pFileExtension);
            }
        }

        /// <summary>
        /// Returns the input untouched unless only-new mode is on. Otherwise it asks for a cutoff
        /// date and keeps only existing files whose last write time is strictly later than that
        /// date. A cancelled dialog returns an empty array, so nothing is imported.
        /// </summary>
        private string[] ValidateFileDateTime(string[] pFilesToCheck)
        {
            if (!_onlyNewFiles)
            {
                return pFilesToCheck;
            }

            using (var mImportDateDialog = new dlgAskImportDate())
            {
                // We need to get a valid date time from the user. The user will not be able to import all the files in the directory
                if (mImportDateDialog.ShowDialog() != DialogResult.OK)
                {
                    return new string[0];
                }

                // Files that vanished since they were listed are dropped here, and a file written
                // exactly at the cutoff is excluded.
                var mNewFiles = from mFilePath in pFilesToCheck
                                where File.Exists(mFilePath) && (File.GetLastWriteTime(mFilePath) > mImportDateDialog.ImportDateTime)
                                select mFilePath;

                return mNewFiles.ToArray();
            }
        }

        /// <summary>
        /// Method called when the the thread is executed. This function will do the work. This function will be executed asynchronously
        /// and will not block the UI thread.
        /// </summary>
        /// <param name="pWorker">Background worker that is executing this request.</param>
        /// <param name="pArgs">Argument send by the calling class.</param>
        /// <returns>True if the function executed correctly, otherwise false.</returns>
        private bool ProcessJob_CallBack(BackgroundWorker pWorker, object pArgs)
        {
            // Runs on the worker thread. Per-file failures set the result to false but the loop
            // continues. Only an exception outside the per-file handler stops the run early, and
            // the external application is always told to quit in the finally block.
            bool mResult = true;

            try
            {
                Int32 mFileIndex = 0;
                // The argument is the array handed to Start. If it is not a String[], it becomes
                // null and the foreach throws, which the outer catch turns into a false result.
                String[] mFilesToImport = pArgs as String[];

                /// Clear the list of files in error at the beginning
                _filesInError.Clear();

                /// Set the add record manager in import mode.
                _addRecordManager.PushFilesFinished = false;
                // Both flags are reset before files are pushed, so the wait loop below cannot see
                // a leftover "finished" state from a previous run.
                _addRecordManager.LastRecordFinished = false;
                _addRecordManager.AddRecordMethod = ADD_RECORD_METHOD.ADD_RECORD_METHOD_IMPORT;
                // Reaches only the observers subscribed so far, which is the progress dialog.
                this.Notify(clLanguageManager.GetInstance().GetString("LBL_IMPORT_FILE_INIT_TEXT"));

                // Create the proxy and tell it to load the application the way MetroTrack wants it to work.
                clMetrowinProxy.GetInstance().LoadApplication(OLE_SERVER.OLE_SERVER_METROWIN);

                // Cancelling before any file is processed returns true. Cancelling during the loop
                // returns false.
                if (pWorker.CancellationPending)
                {
                    return true;
                }
                
                /// Read all the Metrowin record selected and send notification back to the view to display current progress.
                foreach (String mFileNameToImport in mFilesToImport)
                {
                    /// Test is the user wants to quit early.
                    if (pWorker.CancellationPending)
                    {
                        // The finally block restores the add-record manager to single-record mode
                        // and quits the external application.
                        return false;
                    }

                    /// Validate if the file to import truly exists.
                    if (File.Exists(mFileNameToImport))
                    {
                        /// Check if the file already exists in the database and ask the user what he wants to do. 
                        if (_model.GetOverwriteFlag() != DIALOG_RESULT.DIALOG_RESULT_YES_TO_ALL)
                        {
                            // The database lookup and prompt happen only while no "yes to all"
                            // answer is stored. Once yes-to-all is given, later duplicates are
                            // overwritten without asking.
                            if (_model.IsFileAlreadyContainedInDatabase(mFileNameToImport))
                            {
                                /// Skip the file if the user does not want to replace it
                                if (_model.GetOverwriteFlag() == DIALOG_RESULT.DIALOG_RESULT_NO_TO_ALL)
                                {
                                    // A stored "no to all" skips every later duplicate without
                                    // prompting, and progress is not reported for it.
                                    continue;
                                }

                                DIALOG_RESULT mResultReplace = _mainView.DisplayIDRExistsWarningMessage(mFileNameToImport);
                                // The answer is stored on the model, so "yes to all" and "no to
                                // all" carry over to the remaining files in this batch.
                                _model.SetOverwriteFlag(mResultReplace);
                                if (mResultReplace == DIALOG_RESULT.DIALOG_RESULT_NO || mResultReplace == DIALOG_RESULT.DIALOG_RESULT_NO_TO_ALL)
                                {
                                    continue;
                                }
                            }
                        }

                        // Reports the short file name only. The full path is kept for the error
                        // list.
                        this.Notify(clLanguageManager.GetInstance().GetString("LBL_CURRENT_FILE_IMPORTED_TEXT") + " : " + Path.GetFileName(mFileNameToImport));
                        try
                        {
                            INVOKE_STATUS mParsingResult = clMetrowinProxy.GetInstance().ExportDataToMetroTrack(mFileNameToImport);
                            if (mParsingResult == INVOKE_STATUS.INVOKE_STATUS_SERVER_KO)
                            {
                                // On a connection error the external application is reloaded once
                                // and the export retried. If the reload fails, the file is skipped
                                // without being added to the error list.
                                if (clMetrowinProxy.GetInstance().LoadApplication(OLE_SERVER.OLE_SERVER_METROWIN) == false)
                                {
                                    continue;
                                }

                                // Only this one retry is made. A second connection error is
                                // neither counted as imported nor recorded as an error.
                                mParsingResult = clMetrowinProxy.GetInstance().ExportDataToMetroTrack(mFileNameToImport);
                            }

                            if (mParsingResult == INVOKE_STATUS.INVOKE_STATUS_NOK)
                            {
                                mResult = false;
                                clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1015"));
                                clExtendedTrace.GetInstance().TraceMessage("Error importing old records " + mFileNameToImport, EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);
                                _filesInError.Add(mFileNameToImport);
                            }

                            // Only an OK status increments the count shown in the final message.
                            if (mParsingResult == INVOKE_STATUS.INVOKE_STATUS_OK)
                            {
                                _numberOfFileImported += 1;
                            }
                        }
                        catch (Exception)
                        {
                            mResult = false;
                            clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1015"));
                            clExtendedTrace.GetInstance().TraceMessage("Error importing old records " + mFileNameToImport, EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);
                            _filesInError.Add(mFileNameToImport);
                        }

                        // The index is that of the current file before increment, so with 4 files
                        // the reports are 0, 25, 50 and 75 percent. Skipped or missing files send
                        // no report but still advance the index.
                        pWorker.ReportProgress(100 * mFileIndex / mFilesToImport.Length);
                    }

                    mFileIndex++;
                }

                // Signals that no more files will be pushed. The manager then finishes adding the
                // queued records and raises LastRecordFinished.
                _addRecordManager.PushFilesFinished = true;
                this.Notify(clLanguageManager.GetInstance().GetString("LBL_IMPORT_FILE_FINISH_TEXT"));

                /// Wait for all the record to be parsed and added
                while (!pWorker.CancellationPending && !_addRecordManager.LastRecordFinished)
                {
                    /// Wait 500 milliseconds between checks.
                    System.Threading.Thread.Sleep(500);
                }
            }
            catch (Exception e)
            {
                mResult = false;
                clExtendedTrace.GetInstance().TraceMessage("Error importing old records : " + e.ToString(), EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);
            }
            finally
            {
                // Every exit, a cancel or an error included, leaves import mode.
                _addRecordManager.PushFilesFinished = false;
                _addRecordManager.LastRecordFinished = false;
                _addRecordManager.AddRecordMethod = ADD_RECORD_METHOD.ADD_RECORD_METHOD_SINGLE;
                /// Quit whatever the situation.
                clMetrowinProxy.GetInstance().QuitApplication();
            }
            // The worker framework turns this into e.Result, which the completion callback reads.
            return mResult;
        }

        /// <summary>
        /// This callback function will be called when the worker thread is done.
        /// </summary>
        /// <param name="sender">Wworker thread that raises the event.</param>
        /// <param name="e">Event argument containing important information about the return.</param>
        private void ImportMetrowinFiles_WorkCompleteCallBack(object sender, RunWorkerCompletedEventArgs e)
        {
            /// Unsubscribe the process job observer and close the window.
            if (_dlgProcessJob != null)
            {
                this.RemoveObserver(_dlgProcessJob);
                _dlgProcessJob.Close();
                // Nulled so that a second call does not close the same dialog again.
                _dlgProcessJob = null;
            }

            /// Notify the user that an error occured during the execution of the method or that gauges could not be imported and why.
            string mMessage;
            string mLogMessage = String.Empty;
            // On a negative result or a cancellation, the generic error text is shown and each
            // failed path becomes one CRLF-terminated line of the detail log.
            if ((Int32)e.Result < 0 || e.Cancelled)
            {
                mMessage = clLanguageManager.GetInstance().GetString("-1015");

                /// Format messages
                foreach (var mFileInError in _filesInError)
                {
                    mLogMessage = mLogMessage + mFileInError + "\r\n";
                }
            }
            else
            {
                // The count includes only files whose export returned OK. For example, 7 files
                // with 2 duplicates skipped shows 5.
                mMessage = _numberOfFileImported + " " + clLanguageManager.GetInstance().GetString("LBL_IMPORT_FILE_OK_TEXT");
            }

            clMessageBox mDisplayResults = new clMessageBox(clLanguageManager.GetInstance().GetString("MENU_FILE_IMPORT_METROWIN_RECORDS_TEXT"),
                                                            mMessage, MessageBoxButtons.OK, mLogMessage);
            mDisplayResults.TopMost = true;
            mDisplayResults.ShowDialog();

            /// Reset the overwrite flag
            _model.SetOverwriteFlag(DIALOG_RESULT.DIALOG_RESULT_NONE);
        }
        #endregion
        #region Notifier functions
        /// <summary>
        /// Fucntion that allows the subscription of a new observer.
        /// </summary>
        /// <param name="pObserver">Observer that wants to receive progress updates.</param>
        public void AddObserver(IBackgroundWorkerObserver pObserver)
        {
            // Null observers are ignored. The same observer added twice is notified twice.
            if (pObserver != null) _backgroundWorkerObservers.Add(pObserver);
        }
        
        /// <summary>
        /// Fucntion that allows the unsubscription of a new observer.
        /// </summary>
        /// <param name="pObserver">Observer that wants to remove serve progress updates.</param>
        public void RemoveObserver(IBackgroundWorkerObserver pObserver)
        {
            // ArrayList.Remove drops only the first match. A missing or null observer is ignored.
            if (pObserver != null) _backgroundWorkerObservers.Remove(pObserver);
        }

        /// <summary>
        /// Function that will notify all the observer that need to display a message to the user.
        /// </summary>
        /// <param name="pMessageToSend">Message to display</param>
        public void Notify(string pMessageToSend)
        {
            // Called from the worker thread. Each observer's SetMessage runs on that thread.
            foreach (IBackgroundWorkerObserver mListener in _backgroundWorkerObservers)
            {
                mListener.SetMessage(pMessageToSend);
            }
        }
        #endregion
    }
}

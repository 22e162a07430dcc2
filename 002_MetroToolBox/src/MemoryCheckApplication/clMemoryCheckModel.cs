/*
 * Checks and repairs the redundant memory copies stored inside a dump file. LoadDumpFile reads the
 * dump header, chooses the data or parameter region and its copy count, and resets the per-area
 * copy selection. CheckMemoryRedundancy then starts a job that reads all copies byte by byte,
 * votes with clUtils.CheckBytes and hands one status array per copy to the model observers. Repair
 * uses the per-area copy choices made through SetSelectedSubMemory to write repaired dump files,
 * plus a data file for each when the Metrowin OLE server is available. Both jobs are started
 * through a DlgProcessJob dialog, which the matching completion callback closes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using TordaVik.Utils; 

using TordaVik.ToolsFileReader;
using TordaVik.GaugeStructure;
using TordaVik.MetrowinProxy;
using TordaVik.Managers;
using TordaVik.Worker;

namespace MetroToolBox.MemoryCheckApplication
{
    /// <summary>
    /// Keeps two separate observer lists: model observers get load, unload, selection and
    /// byte-status updates, while background-worker observers get only the status text sent by
    /// Notify.
    /// </summary>
    public class clMemoryCheckModel : IMemoryCheckModelSubject, IMemoryCheckModel , IBackgroundWorkerSubject
    {
        #region Attributes
        /// <summary>
        /// Count of redundant copies in the loaded region. It comes from the constructor for data
        /// memory and from the dump for parameter memory, and it is the divisor that gives the size
        /// of one copy.
        /// </summary>
        int mNumberOfMemory;
        /// <summary>
        /// Copy count given to the constructor, put back into mNumberOfMemory whenever a data
        /// region is loaded after a parameter one.
        /// </summary>
        readonly int mTheoreticalNumberOfMemory;
        /// <summary>
        /// Model observers. After a check, the entry at index i receives the status array of copy
        /// i, so the first mNumberOfMemory observers must be registered in copy order.
        /// </summary>
        readonly ArrayList mObservers;

        /// <summary>
        /// File offset of the first byte of the first copy; copy k starts at mMemoryStart + k *
        /// (mMemorySize / mNumberOfMemory).
        /// </summary>
        long mMemoryStart;
        string mFileFullPath;
        /// <summary>
        /// Total size of all copies together, not the size of one copy.
        /// </summary>
        long mMemorySize;
        
        /// <summary>
        /// One entry per sub-memory area, holding the copy index chosen for that area, or -1 while
        /// none is chosen.
        /// </summary>
        int[]  mSelectedSubMemories;
        /// <summary>
        /// Set only when a redundancy check runs to its end, so it means a check result exists, not
        /// merely that a file is open.
        /// </summary>
        bool mDataLoaded;
        /// <summary>
        /// Path of the last data file built during a repair; it is overwritten for each repaired
        /// dump.
        /// </summary>
        string mDataFileFullPath;
        /// <summary>
        /// Progress dialog of the running job; the completion callbacks close it and set it back to
        /// null.
        /// </summary>
        DlgProcessJob m_Form;
        
        ArrayList mBackgroundWorkerObservers;
        /// <summary>
        /// Selects which region of the dump is checked; the constructor and UnloadData both reset
        /// it to data memory.
        /// </summary>
        MEMORY_TYPE eTypeOfMemory ;
        clDump mCurrentDump;
        /// <summary>
        /// Transfer size of the loaded region, only handed back to callers through
        /// GetFileInformation.
        /// </summary>
        uint mTransfertSize;

        /// <summary>
        /// Offset inside one copy of the last byte whose first status was not NOT_APPLICABLE during
        /// the latest check. ResetJobCount passes it to the dump. With data memory this is the last
        /// offset where the copies were not all 255.
        /// </summary>
        uint mLastValidDataOffset = 0; 

        #endregion

        #region Properties

        public string CurrentFileName
        {
            get { return mFileFullPath; }
        }

        /// <summary>
        /// Must be set before LoadDumpFile, which reads it to choose the region; UnloadData sets it
        /// back to data memory.
        /// </summary>
        public MEMORY_TYPE TypeOfMemory
        {
            set { eTypeOfMemory = value; }
        }
        #endregion

        #region Public functions
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pNumberOfMemory">number of memory for redundancy check</param>
        public clMemoryCheckModel(int pNumberOfMemory)
        {
            mFileFullPath = string.Empty;
            mNumberOfMemory = pNumberOfMemory;
            mTheoreticalNumberOfMemory = pNumberOfMemory;
            mObservers = new ArrayList();
            mBackgroundWorkerObservers = new ArrayList();
            mDataLoaded = false;
            eTypeOfMemory = MEMORY_TYPE.MEMORY_TYPE_DATA;
        }

        /// <summary>
        /// Reloads the current path from scratch. UnloadData resets the memory type to data, so the
        /// reload always reads the data region, even when the file was first loaded as parameters.
        /// With no file loaded, the empty path makes LoadDumpFile return ERROR_TYPE_FILE_MISSING.
        /// </summary>
        public TordaVik.GaugeStructure.ERROR_TYPE ReLoadDumpFile()
        {
            // The path is saved first because UnloadData clears mFileFullPath.
            string lFileFullName = mFileFullPath;
            UnloadData();

            return LoadDumpFile(lFileFullName);
        }

        /// <summary>
        /// Load a Metrowin dump file
        /// </summary>
        /// <param name="pDumpFileFullPath">Path of the dump file</param>
        public TordaVik.GaugeStructure.ERROR_TYPE LoadDumpFile(string pDumpFileFullPath)
        {
            // Returns before any field changes, so a missing file leaves the previously loaded
            // dump in place.
            if (!File.Exists(pDumpFileFullPath))
                return TordaVik.GaugeStructure.ERROR_TYPE.ERROR_TYPE_FILE_MISSING;

            mFileFullPath = pDumpFileFullPath;
            mCurrentDump = new clDump();

            // A header error clears the path, so UnloadData and Repair then treat the model as
            // having no file.
            TordaVik.GaugeStructure.ERROR_TYPE errType = mCurrentDump.ReadInformation(pDumpFileFullPath);
            if (errType != TordaVik.GaugeStructure.ERROR_TYPE.ERROR_TYPE_NO_ERROR)
            {
                mFileFullPath = string.Empty ;
                return errType;
            }

            // get the memory size
            if (eTypeOfMemory == MEMORY_TYPE.MEMORY_TYPE_DATA)
            {
                mMemorySize = mCurrentDump.DataMemorySize;
                mMemoryStart = mCurrentDump.DataMemoryStart;
                mTransfertSize = mCurrentDump.DataTransfertSize;
                // Restores the constructor's count in case an earlier parameter load replaced it.
                mNumberOfMemory = mTheoreticalNumberOfMemory;
                clMetroToolBoxDebugger.GetInstance().DbgDataPointer = mCurrentDump.DataPointer;

                // Returning here keeps the path and sizes, but neither rebuilds the selection
                // array nor notifies observers.
                if (!mCurrentDump.HasDataRedundancy)
                    return TordaVik.GaugeStructure.ERROR_TYPE.ERROR_TYPE_REDUNDANCY_DISABLED;
            }
            else
            {
                mMemorySize = mCurrentDump.ParameterMemorySize;
                mMemoryStart = mCurrentDump.ParameterMemoryStart;
                mTransfertSize = mCurrentDump.ParameterTransfertSize;
                mNumberOfMemory = mCurrentDump.NumberOfParameterRedundantMemories;
                // Parameter regions carry no data pointer, which matches GetFileInformation.
                clMetroToolBoxDebugger.GetInstance().DbgDataPointer = 0;

                // A single parameter copy leaves nothing to compare, so it is reported the same
                // way as disabled redundancy.
                if (!mCurrentDump.HasParameterRedundancy || mNumberOfMemory == 1)
                    return TordaVik.GaugeStructure.ERROR_TYPE.ERROR_TYPE_REDUNDANCY_DISABLED;
            }

            // One selection slot per sub-memory area of the tool; for parameter memory this is
            // always 1.
            int lNumberOfMemoryToSelect = GetNumberOfMemoryFromToolType(mCurrentDump.ToolType);
            mSelectedSubMemories = new int[lNumberOfMemoryToSelect];
            for (int i = 0; i < mSelectedSubMemories.Length; ++i)
            {
                // -1 marks an area with no chosen copy, and IsMemorySelectionValid rejects the
                // selection until every slot is set.
                mSelectedSubMemories[i] = -1 ;
            }
            
            // Observers are told only after the sizes and the selection array are in place, so any
            // observer that reads the model in response sees the new dump.
            NotifyDataLoaded();
            // errType is ERROR_TYPE_NO_ERROR at this point.
            return errType;
        }


        /// <summary>
        /// Starts the redundancy check
        /// </summary>
        public void CheckMemoryRedundancy()
        {
            // The work is done by CheckMemoryRedundancyCallback, which is started through the
            // dialog; CheckMemoryRedundancy_WorkCompleteCallBack closes the dialog afterwards.
            delegateWorkToExecute lDelegateBackgroundJob = CheckMemoryRedundancyCallback;

            m_Form = new DlgProcessJob(clLanguageManager.GetInstance().GetString("MEMORY_CHECK_TEXT"),
                                                     clLanguageManager.GetInstance().GetString("MEMORY_CHECK_REDUNDANCY_CHECK_TEXT"),
                                                     CheckMemoryRedundancy_WorkCompleteCallBack,
                                                     clLanguageManager.GetInstance().GetCurrentCulture(),
                                                     clGraphicalSettings.GetInstance().BackColor,
                                                     clGraphicalSettings.GetInstance().BackColorCombo,
                                                     clGraphicalSettings.GetInstance().BackColorCombo,
                                                     clGraphicalSettings.GetInstance().ForeColor,
                                                     clGraphicalSettings.GetInstance().FontText);

            m_Form.TopMost = true;
            m_Form.Show();

            // Registers the dialog before Start so it is already among the observers when the job
            // begins sending notifications.
            AddObserver(m_Form);

            // No parameter is needed, because the callback reads sizes and paths from the fields
            // set by LoadDumpFile.
            m_Form.Start(lDelegateBackgroundJob, null);
        }

        /// <summary>
        /// Function that repais the dump file regarding the selection
        /// must be called after the checkRedundancy function
        /// </summary>
        public void Repair(REPAIR_TYPE pRepairType)
        {
            // check if file is still there
            if ( mFileFullPath == string.Empty || !File.Exists(mFileFullPath) )
            {
                clErrorManager.GetInstance().SendError(0, clLanguageManager.GetInstance().GetString("ERROR_REPAIR_DUMP_FILE_NOK"));
                return ;
            }

            // check if selection is valid
            if ( !IsMemorySelectionValid())
            {
                clErrorManager.GetInstance().SendError(0, clLanguageManager.GetInstance().GetString("ERROR_REPAIR_DUMP_SELECTION_NOK"));
                return;
            }

            // Each entry is an int[] with one copy index per area, and RepairDumpFile writes one
            // repaired dump per entry.
            ArrayList lSelectedSubMemories =  new ArrayList() ;
            switch ( pRepairType )
            {
                case REPAIR_TYPE.SINGLE_MEMORY :
                    // Uses the user's selection as it stands, which gives a single output file.
                    lSelectedSubMemories.Add(mSelectedSubMemories);
                    break ;

                // Builds every combination of one copy per area instead of using the user's
                // selection.
                case REPAIR_TYPE.ALL_MEMORIES :
                    int[] lTmp = null;

                    // Tool types with an area count other than 1 or 2 add no arrays here, so the
                    // list stays empty.
                    switch (GetNumberOfMemoryFromToolType(mCurrentDump.ToolType))
                    {
                        case 1:
                            // One area: one array per copy, so 3 copies give 3 files.
                            for (int i = 0; i < mNumberOfMemory; ++i)
                            {
                                lTmp = new int[GetNumberOfMemoryFromToolType(mCurrentDump.ToolType)];
                                lTmp[0] = i;

                                lSelectedSubMemories.Add(lTmp);
                            }
                            
                            break;
                        case 2:
                            // Two areas: every pair, with area 0 taken from copy i and area 1 from
                            // copy j, so 3 copies give 9 files.
                            for (int i = 0; i < mNumberOfMemory; ++i)
                            {
                                for (int j = 0; j < mNumberOfMemory; ++j)
                                {
                                    lTmp = new int[GetNumberOfMemoryFromToolType(mCurrentDump.ToolType)];
                                    lTmp[0] = i;
                                    lTmp[1] = j ;

                                    lSelectedSubMemories.Add(lTmp);
                                }
                            }
                            break ;
                    }
                    break ;
                default:
                    // An unknown repair type does nothing.
                    return ;
            }

            RepairDumpFile(lSelectedSubMemories);
        }

        /// <summary>
        /// Acts only while a path is set, so repeated calls notify observers only once.
        /// </summary>
        public void UnloadData()
        {
            if (mFileFullPath != string.Empty)
            {
                mFileFullPath = string.Empty;
                mDataLoaded = false;

                eTypeOfMemory = MEMORY_TYPE.MEMORY_TYPE_DATA;
                NotifyDataUnLoaded();
            }
        }

        /// <summary>
        /// Requires a loaded dump. The offset passed is the last one recorded by any redundancy
        /// check, or 0 before the first check.
        /// </summary>
        public void ResetJobCount(string pFileFullPath)
        {
            mCurrentDump.ResetJobCount(mLastValidDataOffset,pFileFullPath );
        }

        public void GetFileInformation(ref long pSingleMemorySize, ref uint pDataBlockSize , ref int pNumberOfSubMemory, ref uint pDataPointer, out int pNumberOfParametersRedundancyMemories)
        {
            // Example: 3 copies over 3000 bytes give 1000 bytes per copy.
            pSingleMemorySize = mMemorySize / mNumberOfMemory;
            pDataBlockSize = mTransfertSize;
            pNumberOfSubMemory = GetNumberOfMemoryFromToolType(mCurrentDump.ToolType);
            // Parameter regions report no data pointer.
            pDataPointer = eTypeOfMemory == MEMORY_TYPE.MEMORY_TYPE_DATA ? mCurrentDump.DataPointer : 0;
            // Receives the copy count of whichever region is loaded, data or parameters.
            pNumberOfParametersRedundancyMemories = mNumberOfMemory;
        }


        /// <summary>
        /// Getter for SelectedSubMemories
        /// </summary>
        public int[] GetSelectedSubMemories()
        {
            // Returns the live array, so a caller that changes it bypasses NotifySelectionChanged.
            return mSelectedSubMemories;
        }

        /// <summary>
        /// Setter for the selected SubMemories
        /// </summary>
        public void SetSelectedSubMemory(int pSubMemoryID , int pMemoryToUse)
         {
             // Out-of-range area indexes are ignored without any notification. The copy index
             // itself is not checked, and a negative value marks the area as unselected again.
             if (pSubMemoryID >= 0 && pSubMemoryID < mSelectedSubMemories.Length)
             {
                 mSelectedSubMemories[pSubMemoryID] = pMemoryToUse;
                 NotifySelectionChanged();
             }
         }

        public bool IsMemorySelectionValid()
        {
            // Null before the first load that reaches the selection setup.
            if (mSelectedSubMemories == null || mSelectedSubMemories.Length == 0)
                return false;

            for (int i = 0; i < mSelectedSubMemories.Length; ++i)
            {
                if ( mSelectedSubMemories[i] < 0 )
                    return false;
            }

            return true;
        }
        /// <summary>
        /// Check if data have been correctly loaded
        /// </summary>
        public bool IsDataLoaded()
        {
            return mDataLoaded;
        }

        #endregion

        #region Private functions

        /// <summary>
        /// Asks for an output path, then runs RepairDumpFileCallBack through the dialog, with the
        /// arrays and the chosen path packed, in that order, into a two-element object array.
        /// </summary>
        private void RepairDumpFile(ArrayList pSelectedSubMemoriesArrays)
        {
            object[] lParametersToPass = new object[2];
            lParametersToPass[0] = pSelectedSubMemoriesArrays;

            SaveFileDialog lSaveDialog = new SaveFileDialog();
            lSaveDialog.InitialDirectory = Path.GetDirectoryName(mFileFullPath);
            lSaveDialog.Filter = "dmp files (*.dmp)|*.dmp";
            lSaveDialog.FilterIndex = 2;
            // Proposes the loaded dump's name in its own folder. The chosen name is only the base
            // for the numbered output files built by GetNewFileFullPath.
            lSaveDialog.FileName = Path.GetFileNameWithoutExtension(mFileFullPath);

            // Cancelling the dialog starts no job.
            if (lSaveDialog.ShowDialog() != DialogResult.OK )
                return;

            lParametersToPass[1] = lSaveDialog.FileName ;

            delegateWorkToExecute lDelegateRepairDumpFile = RepairDumpFileCallBack;

            m_Form = new DlgProcessJob(clLanguageManager.GetInstance().GetString("MEMORY_CHECK_TEXT"),
                                       clLanguageManager.GetInstance().GetString("MEMORY_CHECK_REDUNDANCY_SAVE_DATA_FILE_TEXT"),
                                       RepairDumpFile_WorkCompleteCallBack,
                                       clLanguageManager.GetInstance().GetCurrentCulture(),
                                       clGraphicalSettings.GetInstance().BackColor,
                                       clGraphicalSettings.GetInstance().BackColorCombo,
                                       clGraphicalSettings.GetInstance().BackColorCombo,
                                       clGraphicalSettings.GetInstance().ForeColor,
                                       clGraphicalSettings.GetInstance().FontText);

            m_Form.TopMost = true;
            m_Form.Show();

            AddObserver(m_Form);

            m_Form.Start(lDelegateRepairDumpFile, lParametersToPass);
        }

        /// <summary>
        /// Drives the Metrowin proxy in a fixed order: start the application, load the dump, write
        /// the tool data to the data file, then unload the dump. Each step runs only if the
        /// previous one succeeded and no cancellation is pending, and QuitApplication runs whatever
        /// happened. On cancellation it returns true if the steps already done all succeeded.
        /// </summary>
        private bool CreateDataFileFromDumpFile(string pDumpFileFullPath , string pDataFileFullPath , BackgroundWorker pReference)
        {
            bool lStatus = clMetrowinProxy.GetInstance().LoadApplication(OLE_SERVER.OLE_SERVER_MTWUX);

            // load dump file amd read tool informations
            if (lStatus && !pReference.CancellationPending)
                lStatus = clMetrowinProxy.GetInstance().LoadDumpFile(pDumpFileFullPath);

            if (lStatus && !pReference.CancellationPending)
                lStatus = clMetrowinProxy.GetInstance().ReadToolData(pDataFileFullPath);

            if ( lStatus && !pReference.CancellationPending)
                lStatus = clMetrowinProxy.GetInstance().UnloadDumpFile(); 

            // quit the application
            clMetrowinProxy.GetInstance().QuitApplication();

            return lStatus;
        }

        /// <summary>
        /// CallBack for the repair dumpfile : repair dump file and generate 
        /// data file
        /// </summary>
        /// <param name="pReference">self reference</param>
        /// <param name="pParameter">optional parameter pass to the callback</param>
        private bool RepairDumpFileCallBack(BackgroundWorker pReference, object pParameter)
        {
            // For each selection array this copies the dump to a fresh path and assembles one
            // repaired copy from the chosen areas. It writes that copy over every copy in the new
            // file and, when possible, builds the data file. It returns false on bad parameters,
            // on any exception, or when a data file cannot be built; a cancellation stops before
            // the next array and still returns true.
            string lNewFileFullPath = string.Empty;

            FileStream lDumpFileStream = null;
            FileStream lRepairedDumpFileStream = null;

            BinaryReader lDumpFileReader = null;
            BinaryWriter lRepairedDumpFileWriter = null;

            bool lReturnValue = true;

            try
            {
                // Unpacks the object array in the same order RepairDumpFile packed it.
                ArrayList lSelectedSubMemoriesArrays = (pParameter as object[])[0] as ArrayList;
                string lFileNameToSave = (pParameter as object[])[1] as string;

                if (lSelectedSubMemoriesArrays == null || lFileNameToSave == null || lFileNameToSave == string.Empty)
                    return false;

                for (int j = 0; j < lSelectedSubMemoriesArrays.Count ; ++j)
                {
                    if (pReference.CancellationPending)
                    {
                        break;
                    }

                    // offsete dans le tableau = offset memoire * taille memoire + digit de la memoire a selectionner pour obtenir cet octet
                    // offset memoire = offset du debut memoire + offset dans la memoire
                    int[] lSelectedSubMemories = (int[])lSelectedSubMemoriesArrays[j];
                    // Total areas over all arrays, used only for progress. Example: 9 arrays of 2
                    // areas give 18, so array j = 3 reports 100 * 3 * 2 / 18 = 33 percent before
                    // copying.
                    int lTotalMemories = lSelectedSubMemories.Length * lSelectedSubMemoriesArrays.Count;

                    // copy de ce qu'on trouvera dans le nouveau fichier (file ouput)
                    lNewFileFullPath = GetNewFileFullPath(lSelectedSubMemories, lFileNameToSave);
                    // File.Copy does not overwrite, and GetNewFileFullPath has already picked a
                    // path that does not exist.
                    System.IO.File.Copy(mFileFullPath , lNewFileFullPath);
                    pReference.ReportProgress(100 * j * lSelectedSubMemories.Length / lTotalMemories);

                    // update of the view
                    Notify(clLanguageManager.GetInstance().GetString("MEMORY_CHECK_PROCESSING_TEXT") + " : " + System.IO.Path.GetFileName(lNewFileFullPath));

                    // calcul of various memory size
                    // taille d'une redondance = taille totale des redondances / le nombre des redondances
                    // taille d'une zone memoire = taille d'une redondance / la rapidite d'acces de l'application
                    long lSingleMemorySize = mMemorySize / mNumberOfMemory;
                    // Each copy is split into equal areas, one per sub-memory, and any remainder
                    // from the integer division is added to the last area. For example, 1000 bytes with 2
                    // areas gives 500-byte areas.
                    long lSingleMemoryAreaSize = lSingleMemorySize / lSelectedSubMemories.Length;

                    // creation du tableau qui receptionnera les datas
                    byte[] lRepairedByteArray = new byte[lSingleMemorySize];

                    // streams d'ouverture/creation des fichiers
                    lDumpFileStream = new FileStream(mFileFullPath, System.IO.FileMode.Open, FileAccess.Read);
                    // The copy already exists, so opening it for writing keeps every byte outside
                    // the redundant region as it was in the original dump.
                    lRepairedDumpFileStream = new FileStream(lNewFileFullPath, System.IO.FileMode.Open, FileAccess.Write);

                    // lecture / Copie du dump file dans le fichier ouput
                    lDumpFileReader = new BinaryReader(lDumpFileStream);

                    // Fills the buffer area by area, reading area i from copy
                    // lSelectedSubMemories[i] at the same position inside that copy. With start
                    // 256, copy size 1000, areas of 500 and selection {1, 0}, area 0 is read from
                    // 1256 and area 1 from 756.
                    for (int i = 0; i < lSelectedSubMemories.Length; ++i)
                    {
                        // selection de la zone
                        lDumpFileReader.BaseStream.Seek(mMemoryStart + (lSelectedSubMemories[i] * lSingleMemorySize) + (i * lSingleMemoryAreaSize), SeekOrigin.Begin);

                        // lecture de la zone
                        long lAreaSize = (i == lSelectedSubMemories.Length - 1) ? lSingleMemorySize - (i * lSingleMemoryAreaSize) : lSingleMemoryAreaSize;
                        // Example with a copy size of 1000 and 3 areas: areas are 333 bytes and
                        // the last one takes 1000 - 666 = 334, so the buffer is filled exactly.
                        byte[] lByteArray = lDumpFileReader.ReadBytes((int)lAreaSize);

                        // dats in array to repair
                        Array.Copy(lByteArray, 0, lRepairedByteArray, i * lSingleMemoryAreaSize, lAreaSize);
                    }

                    // repair original file in output
                    lRepairedDumpFileWriter = new BinaryWriter(lRepairedDumpFileStream);

                    // Writes the same buffer at the start of every copy, so all copies in the
                    // output agree.
                    for (int i = 0; i < mNumberOfMemory; ++i)
                    {
                        lRepairedDumpFileWriter.BaseStream.Seek(mMemoryStart + (i * lSingleMemorySize), SeekOrigin.Begin);
                        lRepairedDumpFileWriter.Write(lRepairedByteArray);
                    }

                    // close the files before generating the data file
                    lDumpFileReader.Close();
                    // Clearing these references keeps the finally block from closing them a second
                    // time.
                    lDumpFileReader = null;
                    lRepairedDumpFileWriter.Close();
                    lRepairedDumpFileWriter = null;

                    // build the data file name
                    mDataFileFullPath = Path.Combine(Path.GetDirectoryName(lFileNameToSave), Path.GetFileNameWithoutExtension(lNewFileFullPath) + GetFileExtensionFromToolType(mCurrentDump.ToolType));
                    
                    // Without the OLE server, only the repaired dump is written for this array.
                    if (clMetrowinProxy.GetInstance().IsOLEServerAvailable(OLE_SERVER.OLE_SERVER_MTWUX))
                    {
                        // Second progress step for this array; with 18 areas and j = 3 it reports
                        // 100 * 7 / 18 = 38 percent.
                        pReference.ReportProgress(100 * (j * lSelectedSubMemories.Length + 1) / lTotalMemories);

                        // update of the view
                        Notify(clLanguageManager.GetInstance().GetString("MEMORY_CHECK_PROCESSING_TEXT") + " : " + System.IO.Path.GetFileName(mDataFileFullPath));

                        System.Windows.Forms.Application.DoEvents();
                        // A failed data file ends the whole loop, and dumps already written stay
                        // on disk.
                        if (!CreateDataFileFromDumpFile(lNewFileFullPath, mDataFileFullPath , pReference))
                        {
                            lReturnValue = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, such as an unreadable dump, makes the job report failure; files
                // already written are not removed.
                lReturnValue = false;
            }
            finally
            {
                // Runs on early returns and exceptions too, closing whatever the last iteration
                // left open.
                if (lDumpFileReader != null)
                    lDumpFileReader.Close();

                if (lRepairedDumpFileWriter != null)
                    lRepairedDumpFileWriter.Close();

                if (lDumpFileStream != null)
                    lDumpFileStream.Close();

                if (lRepairedDumpFileStream != null)
                    lRepairedDumpFileStream.Close();

            }

            return lReturnValue;
        }

        /// <summary>
        /// Runs when the repair job ends. It unregisters and closes the dialog, then treats a
        /// negative Result or a cancelled job as failure and anything else as success, telling the
        /// user which.
        /// </summary>
        private void RepairDumpFile_WorkCompleteCallBack(object sender, RunWorkerCompletedEventArgs e)
        {
            if (m_Form != null)
            {
                RemoveObserver(m_Form);
                m_Form.Close();
                m_Form = null;
            }

            if ((int)e.Result < 0 || e.Cancelled)
            {
                MessageBox.Show(clLanguageManager.GetInstance().GetString("ERROR_REPAIR_NOK"), clLanguageManager.GetInstance().GetString("MEMORY_CHECK_TEXT"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                MessageBox.Show(clLanguageManager.GetInstance().GetString("MEMORY_CHECK_REPAIR_OK_TEXT"), clLanguageManager.GetInstance().GetString("MEMORY_CHECK_TEXT"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Callback that checks the redudancy
        /// </summary>
        /// <param name="pReference">self reference</param>
        /// <param name="pParameter">optionnal parameter</param>
        private bool CheckMemoryRedundancyCallback(BackgroundWorker pReference, object pParameter)
        {
            // Ensures each multiple of 10 percent is reported once, even though many consecutive
            // offsets give that same percentage.
            bool lFiredEventOnProgressChange = false;
            bool lReturnValue = true;

            // With no redundancy in the chosen region there is nothing to compare, so it returns
            // success without notifying observers or setting mDataLoaded.
            if (eTypeOfMemory == MEMORY_TYPE.MEMORY_TYPE_DATA && !mCurrentDump.HasDataRedundancy)
            {
                return true;
            }
            if (eTypeOfMemory == MEMORY_TYPE.MEMORY_TYPE_PARAMETERS && !mCurrentDump.HasParameterRedundancy)
            {
                return true;
            }

            // One stream per copy gives each copy its own position, so reading one byte from every
            // reader compares the same offset in all copies without seeking again.
            FileStream[] lDumpFileStreamArray = new FileStream[mNumberOfMemory];
            BinaryReader[] lBinaryReaderArray = new BinaryReader[mNumberOfMemory];

            try
            {
                for (int i = 0; i < mNumberOfMemory; ++i)
                {
                    lDumpFileStreamArray[i] = new FileStream(mFileFullPath, System.IO.FileMode.Open, FileAccess.Read);
                    lBinaryReaderArray[i] = new BinaryReader(lDumpFileStreamArray[i]);
                }

                long lSingleMemorySize = mMemorySize / mNumberOfMemory;

                // selection des memoires a comparer
                for (int i = 0; i < lBinaryReaderArray.Length; ++i)
                {
                    // Copy i starts i copy sizes after mMemoryStart; with a start of 256 and a
                    // copy size of 1000, reader 2 starts at 2256.
                    lBinaryReaderArray[i].BaseStream.Seek(mMemoryStart + (i * lSingleMemorySize), SeekOrigin.Begin);
                }

                // le parcours des memoire demarre...
                uint lOffset = 0;
                byte[] lByteArrayToCheck = new byte[mNumberOfMemory];

                // Status of each copy at the current offset; CheckBytes refills it for every byte.
                BYTE_REDUNDANCY_STATUS[] lStatusArray = new BYTE_REDUNDANCY_STATUS[mNumberOfMemory];
                // Full result for each copy, with one status per byte offset, handed to the
                // observers at the end.
                BYTE_REDUNDANCY_STATUS[][] lObserversByteStatus = new BYTE_REDUNDANCY_STATUS[mNumberOfMemory][];

                for (int i = 0; i < mNumberOfMemory; ++i)
                {
                    lObserversByteStatus[i] = new BYTE_REDUNDANCY_STATUS[lSingleMemorySize];
                }

                // notify the graphical components
                Notify(clLanguageManager.GetInstance().GetString("MEMORY_CHECK_CHECKING_BYTES_TEXT"));

                // Walks every offset of one copy, and each pass advances all readers together. A
                // cancellation returns true at once, before observers receive any result.
                while (lOffset < lSingleMemorySize)
                {
                    // user cancel the task
                    if (pReference.CancellationPending )
                        return true ;


                    // Example: with a 1000-byte copy, offsets 100 to 109 all give 10 percent. The
                    // flag lets only offset 100 report, and it is cleared at offset 110, when the
                    // value becomes 11.
                    int lCurrentProgress = (int)((lOffset * 100) / lSingleMemorySize);
                    if (lCurrentProgress > 0 && lCurrentProgress % 10 == 0 && !lFiredEventOnProgressChange)
                    {
                        pReference.ReportProgress(lCurrentProgress);
                        Application.DoEvents();
                        lFiredEventOnProgressChange = true;
                    }

                    if (lCurrentProgress % 10 != 0 && lFiredEventOnProgressChange)
                        lFiredEventOnProgressChange = false;

                    // ...et parcours les bytes dans l'ordre de lecture/ecriture
                    for (int i = 0; i < lBinaryReaderArray.Length; i++)
                    {
                        lByteArrayToCheck[i] = lBinaryReaderArray[i].ReadByte();
                    }

                    // ...mais peut egalement exclure les bytes concernes
                    clUtils.CheckBytes(lByteArrayToCheck, lStatusArray, eTypeOfMemory);

                    // In developer mode any NOK status logs the stream positions, which already
                    // point one byte past the compared byte, together with the compared values.
                    if (clMetroToolBoxDebugger.GetInstance().IsDevelopperMode() && IsErrorDetected(lStatusArray))
                    {
                        long[] lPositions = new long[lBinaryReaderArray.Length];
                        for (int i = 0; i < lPositions.Length; ++i)
                        {
                            lPositions[i] = lBinaryReaderArray[i].BaseStream.Position;
                        }

                        clDebugLog.GetInstance().LogMemorCheckErrorsToFile(lPositions, lByteArrayToCheck);
                    }

                    // The first status is NOT_APPLICABLE only when CheckBytes finds every copy at
                    // 255 outside parameter memory, so this keeps the last offset that holds real
                    // data.
                    if (lStatusArray[0] != BYTE_REDUNDANCY_STATUS.NOT_APPLICABLE)
                        mLastValidDataOffset = lOffset;

                    // Turns the per-offset statuses into one array per copy.
                    for (int j = 0; j < lStatusArray.Length; ++j)
                    {
                        lObserversByteStatus[j][lOffset] = lStatusArray[j];
                    }

                    // offset augmente
                    lOffset++;
                }

                // notify the graphical components
                pReference.ReportProgress(100);
                Notify(clLanguageManager.GetInstance().GetString("MEMORY_CHECK_GENERATE_GRAPHICS_TEXT"));

                // Observer i gets the statuses of copy i through a direct call, without the Invoke
                // marshalling that NotifyByteStatus applies to user controls.
                for (int i = 0; i < lStatusArray.Length; ++i)
                {
                    (mObservers[i] as IMemoryCheckModelObserver).Update(lObserversByteStatus[i]);
                }

                // Marks a completed check, which IsDataLoaded then reports.
                mDataLoaded = true;
            }
            catch (Exception lException)
            {
                // normalement on ne devrait jamais etre dedans
                clErrorManager.GetInstance().SendError(0, lException.Message );
                // The error goes to the error manager and the job reports failure.
                lReturnValue = false;
            }
            finally
            {
                foreach ( BinaryReader lReadder in lBinaryReaderArray)
                {
                    lReadder.Close();
                }

                foreach ( FileStream lStream in lDumpFileStreamArray)
                {
                    lStream.Close();
                }
                
            }

            return lReturnValue;
        }

        /// <summary>
        /// True when any copy is NOK at this offset.
        /// </summary>
        private bool IsErrorDetected(BYTE_REDUNDANCY_STATUS[] pByteStatus)
        {
            for ( int i = 0 ; i < pByteStatus.Length ; ++ i)
            {
                if (pByteStatus[i] == BYTE_REDUNDANCY_STATUS.NOK)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Checks the memory redundancy callback.(cancel, progress bar handling,..)
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        private void CheckMemoryRedundancy_WorkCompleteCallBack(object sender, RunWorkerCompletedEventArgs e)
        {
            // The dialog is unregistered and closed before any message box appears.
            if (m_Form != null)
            {
                RemoveObserver(m_Form);
                m_Form.Close();
                m_Form = null;
            }

            // A failed or cancelled check unloads the file, so it must be loaded again before
            // Repair will accept it.
            if ((int)e.Result < 0  || e.Cancelled)
            {
                MessageBox.Show(clLanguageManager.GetInstance().GetString("ERROR_MEMORY_CHECK_REDUNDANCY_TEXT"), clLanguageManager.GetInstance().GetString("MEMORY_CHECK_TEXT"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                UnloadData();
            }
        }

        /// <summary>
        /// Return the number of submemory occurency for a given tool type
        /// </summary>
        /// <param name="pToolType">Tool type used </param>
        private int GetNumberOfMemoryFromToolType(byte pToolType)
        {
            // Parameter memory is always treated as a single area.
            if (eTypeOfMemory == MEMORY_TYPE.MEMORY_TYPE_PARAMETERS)
                return 1;

            clTool lCurrentTool = clToolsFileReader.GetInstance().GetToolByID(pToolType);
            
            // A tool with no positive sub-memory count in the tools file falls back to
            // clGaugeUtil.
            if (lCurrentTool.NumberOfSubMemories <= 0 )
                return clGaugeUtil.GetNumberOfMemoryFromToolType(pToolType);

            return lCurrentTool.NumberOfSubMemories;
        }

        private string GetFileExtensionFromToolType( int pToolType )
        {
            // Every tool type gets the same extension.
            return ".p3w" ;
        }

        /// <summary>
        /// build the output file full path
        /// </summary>
        /// <param name="pSelectedSubMemories">array containing the selected submemories</param>
        /// <param name="pFileFullPath">file output full path</param>
        private string GetNewFileFullPath(int[] pSelectedSubMemories, string pFileFullPath)
        {
            // Base path made of the chosen folder and the file name without its extension.
            string lNewFileName = Path.Combine(Path.GetDirectoryName(pFileFullPath), Path.GetFileNameWithoutExtension(pFileFullPath));

            for (int i = 0; i < mSelectedSubMemories.Length; ++i)
            {
                // Each area adds a number equal to copy index times area count plus area index
                // plus 1, so selection {1, 0} with 2 areas gives _Memory_3_Memory_2.
                lNewFileName += @"_Memory_" + (pSelectedSubMemories[i] * pSelectedSubMemories.Length + i + 1 );
            }

            string lNewFileNameFullPath  = lNewFileName + Path.GetExtension(pFileFullPath);

            int lSubindex = 1;

            // Appends _1, _2 and so on until the name is unused, for example dump_Memory_1_1.dmp.
            while (System.IO.File.Exists(lNewFileNameFullPath))
            {
                lNewFileNameFullPath = lNewFileName + "_" + lSubindex + Path.GetExtension(pFileFullPath);
                lSubindex++;
            }

            return lNewFileNameFullPath;
        }
        #endregion

        #region IMemoryCheckModelSubject implementation

        /// <summary>
        /// Null observers are ignored. Duplicates are kept, so an observer added twice is notified
        /// twice and shifts the copy indexes used after a check.
        /// </summary>
        public void AddObserver( IMemoryCheckModelObserver pObserver )
        {
            if (pObserver != null)
                mObservers.Add(pObserver);
        }

        /// <summary>
        /// ArrayList.Remove drops only the first matching entry.
        /// </summary>
        public void RemoveObserver(IMemoryCheckModelObserver pObserver)
        {
            if (pObserver != null)
                mObservers.Remove(pObserver);
        }

        public void NotifyByteStatus(BYTE_REDUNDANCY_STATUS[] pStatus)
        {
            // User controls that require it are updated through Invoke on the thread owning their
            // handle; every other observer is called directly.
            foreach (IMemoryCheckModelObserver lObserver in mObservers)
            {
                if ( lObserver is UserControl )
                {
                    UserControl lUcObserver = (UserControl)lObserver;
                    if (lUcObserver.InvokeRequired)
                    {
                        object[] lParameters = new object[1] { pStatus };
                        lUcObserver.Invoke(new delegateRefreshUserControl(lObserver.Update), lParameters);
                    }
                    else
                    {
                        lObserver.Update(pStatus);
                    }
                }
                else
                    lObserver.Update(pStatus);
            }
        }

        /// <summary>
        /// Same marshalling pattern as NotifyByteStatus, asking each observer to fetch the newly
        /// loaded data.
        /// </summary>
        public void NotifyDataLoaded()
        {
            foreach (IMemoryCheckModelObserver lObserver in mObservers)
            {
                if (lObserver is UserControl && (lObserver as UserControl).InvokeRequired)
                {
                    (lObserver as UserControl).Invoke(new delegateNotifyDataLoaded(lObserver.GetDataRequested));
                }
                else
                    lObserver.GetDataRequested();
            }
        }

        /// <summary>
        /// Same marshalling pattern, asking each observer to drop its data.
        /// </summary>
        public void NotifyDataUnLoaded()
        {
            foreach (IMemoryCheckModelObserver lObserver in mObservers)
            {
                if (lObserver is UserControl && (lObserver as UserControl).InvokeRequired)
                {
                    (lObserver as UserControl).Invoke(new delegateNotifyDataLoaded(lObserver.UnloadDataRequested));
                }
                else
                    lObserver.UnloadDataRequested();
            }
        }

        /// <summary>
        /// Same marshalling pattern, asking each observer to fetch the current selection.
        /// </summary>
        public void NotifySelectionChanged()
        {
            foreach (IMemoryCheckModelObserver lObserver in mObservers)
            {
                if (lObserver is UserControl && (lObserver as UserControl).InvokeRequired)
                {
                    (lObserver as UserControl).Invoke(new delegateNotifyDataLoaded(lObserver.GetSelectedSubMemoriesRequested));
                }
                else
                    lObserver.GetSelectedSubMemoriesRequested();
            }
        }

        #endregion

        #region IBackgroundWorkerSubject implementation

        /// <summary>
        /// Status-text observers, kept apart from the model observers.
        /// </summary>
        public void AddObserver(IBackgroundWorkerObserver pObserver)
        {
            if (pObserver != null)
                mBackgroundWorkerObservers.Add(pObserver);

        }

        public void RemoveObserver(IBackgroundWorkerObserver pObserver)
        {
            if (pObserver != null)
                mBackgroundWorkerObservers.Remove(pObserver);

        }

        /// <summary>
        /// Sends the text to every status-text observer on the calling thread, with no marshalling.
        /// </summary>
        public void Notify(string pMessageToSend)
        {
            foreach (IBackgroundWorkerObserver lObserver in mBackgroundWorkerObservers)
            {
                lObserver.SetMessage(pMessageToSend);
            }

        }

        #endregion
    }
}

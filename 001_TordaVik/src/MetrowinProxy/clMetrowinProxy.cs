#region USING

using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using TordaVik.Utils;

#endregion


namespace TordaVik.MetrowinProxy
{
    /// <summary>
    /// Provide help to deal with Metrowin in Com Server mode.
    /// </summary>
    public class clMetrowinProxy:IMetrowinProxy
    {
        #region CONSTANTS
        /// <summary>
        /// Name of the OleServer application.
        /// </summary>
        private const string CONNECTION_STRING_METROWIN = "Metrowin.Application";
        /// <summary>
        /// ProgID of the data-logger automation server. It is used only when LoadApplication or
        /// IsOLEServerAvailable is called with OLE_SERVER_STLGWIN.
        /// </summary>
        private const string CONNECTION_STRING_STLGWIN = "StlgWin.Application";
        /// <summary>
        /// Name of the method to call for execution of a command.
        /// </summary>
        private const string METHOD_NAME = "SendCommand";
        /// <summary>
        /// Name of the property that collects the result from a command.
        /// </summary>
        private const string PROPERTY_RESULT = "Result";
        #endregion

        #region CONSTRUCTORS-DESTRUCTORS
        /// <summary>
        /// Default constructor.
        /// </summary>
        private clMetrowinProxy()
        {
        }
        #endregion

        #region PUBLIC_METHODS
        /// <summary>
        /// Returns the unique instance of the class.
        /// </summary>
        /// <returns>Reference on the class.</returns>
        public static clMetrowinProxy GetInstance()
        {
            // This check is not synchronized. Two threads that arrive here together could each
            // create an instance, and each instance would have its own COM object.
            if (mUniqueInstance == null)
            {
                mUniqueInstance = new clMetrowinProxy();
            }
            return mUniqueInstance;
        }

        /// <summary>
        /// Loads a dump file in Stlgwin.
        /// </summary>
        /// <param name="pDumpFileFullPath">Full path of the dump file.</param>
        /// <returns>True if the file is loaded, false else.</returns>
        public bool LoadDumpFile(string pDumpFileFullPath)
        {
            // Every command is sent as two arguments: the OLE_COMMAND code and a single string
            // payload. The server returns a short status, and 0 means success.
            object[] lParameters = new object[2];
            // mInstanceFromType stays null until LoadApplication succeeds. Until then every
            // command returns false without contacting the server.
            if (mInstanceFromType != null)
            {
                lParameters[0] = OLE_COMMAND.oleCmdLoadDumpFile;
                lParameters[1] = pDumpFileFullPath;
                // The status is unboxed straight to short. If the server returns any other type,
                // this cast throws, and the exception reaches the caller uncaught.
                short lResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                return (lResult == 0);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Loads a SPA calibration file into stlgwin.
        /// </summary>
        /// <param name="pCalibFileFullPath">String of the calibration file.</param>
        /// <param name="pFileName">Name of the file.</param>
        /// <param name="pIsDigital">Is Digital file ?</param>
        /// <returns>True if the file is loaded, false else.</returns>
        public bool LoadSPACalibrationFile(string pCalibFileFullPath, string pFileName, bool pIsDigital)
        {
            object[] lParameters = new object[2];
            if (mInstanceFromType != null)
            {
                lParameters[0] = OLE_COMMAND.oleCmdCalibrationSPA;
                // The payload is packed as comma-separated fields, with the flag sent as 0 or 1.
                // For example, ("C:\a.cal", "a", true) becomes "C:\a.cal,a,1". A comma inside a
                // path would shift the fields.
                lParameters[1] = pCalibFileFullPath + "," + pFileName + "," + Convert.ToInt32(pIsDigital);
                short lResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                return (lResult == 0);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Opens a new port for Com connection.
        /// </summary>
        /// <param name="pCOM">Name of the port to open.</param>
        /// <returns>True if opened port are changed, false else.</returns>
        public bool ChangeMWSerialPort(string pCOM)
        {
            object[] lParameters = new object[2];
            if (mInstanceFromType != null)
            {
                lParameters[0] = OLE_COMMAND.oleCmdSelectSerialPort;
                lParameters[1] = pCOM;
                short lResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                return (lResult == 0);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the job file.
        /// </summary>
        /// <param name="pPathFile">Full path of the file to read.</param>
        /// <returns>True if the file has been read, false else.</returns>
        public bool ReadJob(string pPathFile)
        {
            object[] lParameters = new object[2];
            if (mInstanceFromType != null)
            {
                // This uses the same command code as ReadToolData. The two methods send identical
                // requests.
                lParameters[0] = OLE_COMMAND.oleCmdReadTool;
                lParameters[1] = pPathFile;
                short lResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                return (lResult == 0);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Launches the export of a 3w file.
        /// </summary>
        /// <param name="pPathP3WFile">Name of the 3w file to export.</param>
        /// <param name="pPathOutputFile">File to creates.</param>
        /// <returns>True if the process has successfully done, false else.</returns>
        public bool ExportP3W(string pPathP3WFile, string pPathOutputFile)
        {
            object[] lParameters = new object[2];
            if (mInstanceFromType != null)
            {
                lParameters[0] = OLE_COMMAND.oleCmdExportCount;
                // The payload is "source,output". Neither path may contain a comma.
                lParameters[1] = pPathP3WFile + "," + pPathOutputFile;
                short lResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                return (lResult == 0);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Launches the injection of a 3w settings file.
        /// </summary>
        /// <param name="pPortCOM">Name of the port to use for configuration.</param>
        /// <param name="pPathCRF">Name of the crf file to read.</param>
        /// <param name="pPathCRT">Name of the crt file to read.</param>
        /// <returns>True if the process has successfully done, false else.</returns>
        public bool InjectSettingsP3W(string pPortCOM, string pPathCRF, string pPathCRT)
        {
            object[] lParameters = new object[2];
            if (mInstanceFromType != null)
            {
                lParameters[0] = OLE_COMMAND.oleCmdInjectSettings;
                // Fields are sent in the order port, crf, crt, for example
                // "COM3,C:\x.crf,C:\x.crt".
                lParameters[1] = pPortCOM + "," + pPathCRF + "," + pPathCRT;
                short lResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                return (lResult == 0);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Launches the selection of datas a 3w file.
        /// </summary>
        /// <param name="pPathP3W">Name of the p3w file which will been modified.</param>
        /// <param name="pPathDatasSelection">Name of the dat file containing selection.</param>
        /// <param name="pPathTimingSelection">Name of the crt file containing timings selection.</param>
        /// <returns>True if the process has successfully done, false else.</returns>
        public bool UpdateSelectionP3W(string pPathP3W, string pPathDatasSelection, string pPathTimingSelection)
        {
            object[] lParameters = new object[2];
            if (mInstanceFromType != null)
            {
                lParameters[0] = OLE_COMMAND.oleCmdUpdateP3W;
                lParameters[1] = pPathP3W + "," + pPathDatasSelection + "," + pPathTimingSelection;
                short lResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                return (lResult == 0);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Loads a file in Stlgwin.
        /// </summary>
        /// <param name="pFileFullPath">Full path of the file to load.</param>
        /// <returns>True if the file is loaded, false else.</returns>
        public bool LoadDataFile(string pFileFullPath)
        {
            // A missing local file returns false before the server is contacted. A path that
            // exists only from the server's point of view is therefore refused here.
            if (File.Exists(pFileFullPath) == false)
            {
                return false;
            }
            else
            {
                object[] lParameters = new object[2];
                if (mInstanceFromType != null)
                {
                    lParameters[0] = OLE_COMMAND.oleCmdLoadFile;
                    lParameters[1] = pFileFullPath;
                    short lResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                    return (lResult == 0);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Export temperatures in STLGWIN OLE mode
        /// </summary>
        /// <returns></returns>
        public bool GetCalibrationTemperatures()
        {
            object[] lParameters = new object[2];
            if (mInstanceFromType != null)
            {
                lParameters[0] = OLE_COMMAND.oleCmdGetCalibrationTemperatures;
                // The target is always a fixed file named Stlgwin.Tmp in the user's temp folder.
                // Callers read the temperatures from that file, and each call overwrites it.
                lParameters[1] = Path.Combine(Path.GetTempPath(), "Stlgwin.Tmp");
                short lResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                return (lResult == 0);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Unloads a file in Stlgwin
        /// </summary>
        /// <param name="pFileFullPath"></param>
        /// <returns></returns>
        public bool UnLoadDataFile(string pFileFullPath)
        {
            // The file must still exist on disk to be unloaded. If it was deleted after loading,
            // the server is never asked to unload it.
            if (File.Exists(pFileFullPath) == false)
            {
                return false;
            }
            else
            {
                object[] lParameters = new object[2];
                if (mInstanceFromType != null)
                {
                    lParameters[0] = OLE_COMMAND.oleCmdUnloadFile;
                    lParameters[1] = pFileFullPath;
                    short lResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                    return (lResult == 0);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Exports the data from the application to an external file.
        /// </summary>
        /// <param name="pDestinationFile">Destination to export.</param>
        /// <returns>True if the export has been doen, false else.</returns>
        public bool ExportData(string pDestinationFile)
        {
            object[] lParameters = new object[2];
            if (mInstanceFromType != null)
            {
                lParameters[0] = OLE_COMMAND.oleCmdExportDataToFile;
                lParameters[1] = pDestinationFile;
                short lResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                return (lResult == 0);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Exports the data from the application to an external file.
        /// </summary>
        /// <param name="pDestinationFile">Destination to export.</param>
        /// <returns>True if the export has been doen, false else.</returns>
        public bool ExportData2(string pDestinationFile)
        {
            object[] lParameters = new object[2];
            if (mInstanceFromType != null)
            {
                lParameters[0] = OLE_COMMAND.oleCmdExportSoftDrift;
                lParameters[1] = pDestinationFile;
                short lResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                return (lResult == 0);
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Asks for a read of a xyz file.
        /// </summary>
        /// <param name="pDataFileFullPath">XYZ file to read.</param>
        /// <returns>True if the read has been done, false else.</returns>
        public bool ReadToolData(string pDataFileFullPath)
        {
            object[] lParameters = new object[2];
            if (mInstanceFromType != null)
            {
                lParameters[0] = OLE_COMMAND.oleCmdReadTool;
                lParameters[1] = pDataFileFullPath;
                short lResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                return (lResult == 0);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the count of xyz files in job file.
        /// </summary>
        /// <returns>Count of xyz files in job file.</returns>
        public int GetJobCount()
        {
            object[] lParameters = new object[2];
            if (mInstanceFromType != null)
            {
                lParameters[0] = OLE_COMMAND.oleCmdGetJobCount;
                // Commands without an argument still send an empty string, because the server
                // expects two arguments.
                lParameters[1] = string.Empty;
                short lOperationResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                // On a failed command the Result property is not read, since it may hold a value
                // from a previous command.
                if (lOperationResult != 0)
                {
                    return 0;
                }
                else
                {
                    // The command's output is fetched afterwards from the Result property, as a
                    // string.
                    string lStringResult = (string)mType.InvokeMember(PROPERTY_RESULT, BindingFlags.GetProperty, null, mInstanceFromType, new object[0]);
                    int lIntResult;
                    bool lConvertResult = int.TryParse(lStringResult, out lIntResult);
                    if (lConvertResult == true)
                    {
                        return lIntResult;
                    }
                    else
                    {
                        // A non-numeric result is reported as 0, the same as "no jobs" or "server
                        // not loaded".
                        return 0;
                    }
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads one xyz file.
        /// </summary>
        /// <param name="pFilePath">Full path to read.</param>
        public bool ReadFile(string pFilePath)
        {
            if (File.Exists(pFilePath) == false)
            {
                return false;
            }
            else
            {
                object[] lParameters = new object[2];
                if (mInstanceFromType != null)
                {
                    lParameters[0] = OLE_COMMAND.oleCmdLoadFile;
                    lParameters[1] = pFilePath;
                    short lResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                    return (lResult == 0);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Export the plot in wmf format.
        /// </summary>
        /// <param name="pExportFilePath">Export the plot in wmf format.</param>
        /// <returns>True if the export has successfully done.</returns>
        public bool ExportWMF(string pExportFilePath)
        {
            object[] lParameters = new object[2];
            if (mInstanceFromType != null)
            {
                lParameters[0] = OLE_COMMAND.oleCmdExportPlotToWMF;
                lParameters[1] = pExportFilePath;
                short lResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                return (lResult == 0);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Unloads a dump file in stlgwin.
        /// </summary>
        /// <returns>True if the dump file is unloaded.</returns>
        public bool UnloadDumpFile()
        {
            object[] lParameters = new object[2];
            if (mInstanceFromType != null)
            {
                lParameters[0] = OLE_COMMAND.oleCmdUnLoadDumpFile;
                lParameters[1] = string.Empty;
                short lResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                return (lResult == 0);
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Loads Metrowin or StlgWin according to the sent parameter.
        /// </summary>
        /// <returns>True if the application has been successfully loaded.</returns>
        public bool LoadApplication(OLE_SERVER pServer)
        {
            //Depends on enum
            switch (pServer)
            {
                case OLE_SERVER.OLE_SERVER_METROWIN:
                    // Resolves the ProgID from the registry. It returns null when the server is
                    // not registered.
                    mType = GetTypeFromProgID(CONNECTION_STRING_METROWIN);
                    break;
                case OLE_SERVER.OLE_SERVER_STLGWIN:
                    mType = GetTypeFromProgID(CONNECTION_STRING_STLGWIN);
                    break;
                // Any unknown enum value clears mType, so a previously loaded server can no longer
                // receive commands through it. mInstanceFromType is left as it was.
                default:
                    mType = null;
                    break;
            }
            if (mType == null)
            {
                return false;
            }
            else
            {
                // This starts a new COM server instance each time it is called. The previous
                // instance is dropped without a quit command.
                mInstanceFromType = Activator.CreateInstance(mType);
                return (mInstanceFromType == null) ? false : true;
            }
        }


        /// <summary>
        /// Quits the application.
        /// </summary>
        /// <returns>False if the application was not opened. True if the application has be opened and closed.</returns>
        public bool QuitApplication()
        {
            object[] lParameters = new object[2];
            if (mInstanceFromType != null)
            {
                lParameters[0] = OLE_COMMAND.oleCmdQuit;
                lParameters[1] = string.Empty;
                short lResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                return (lResult == 0);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Check if the OLE Server is available on the PC.
        /// </summary>
        /// <param name="pServer">pServer</param>
        /// <returns>True if okay</returns>
        public bool IsOLEServerAvailable(OLE_SERVER pServer)
        {
            bool lAvailable = false;
            switch (pServer)
            {
                case OLE_SERVER.OLE_SERVER_METROWIN:
                    // This only checks the registry. It does not start the server.
                    lAvailable = (GetTypeFromProgID(CONNECTION_STRING_METROWIN) != null);
                    break;
                case OLE_SERVER.OLE_SERVER_STLGWIN:
                    lAvailable = (GetTypeFromProgID(CONNECTION_STRING_STLGWIN) != null);
                    break;
            }
            return lAvailable;
        }

        /// <summary>
		/// Launches the export in a file formatted for MetroTrack.
		/// </summary>
		/// <param name="pFileName"></param>
		/// <returns></returns>
        public INVOKE_STATUS ExportDataToMetroTrack(string pFileName)
        {
            object[] lParameters = new object[2];
            // Any exception, including a COM failure inside LoadDataFile or the command itself, is
            // reported as SERVER_KO rather than NOK.
            try
            {
                if (File.Exists(pFileName))
                {
                    // The file must be loaded into the server before exporting. The export command
                    // carries no path, so it acts on the loaded file.
                    if (LoadDataFile(pFileName))
                    {
                        //Export to Metrotrack
                        if (mInstanceFromType != null)
                        {
                            lParameters[0] = OLE_COMMAND.oleCmdExportToMetroTrack;
                            lParameters[1] = string.Empty;
                            short lResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                            if (lResult != 0)
                            {
                                clExtendedTrace.GetInstance().TraceMessage("Error Metrowin proxy : " + lResult.ToString(), EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
                            }
                            // The file is unloaded whatever the export result was, so the server
                            // does not keep it open. This unload result is ignored.
                            UnLoadDataFile(pFileName);
                            return (lResult == 0) ? INVOKE_STATUS.INVOKE_STATUS_OK : INVOKE_STATUS.INVOKE_STATUS_NOK;
                        }
                        else
                        {
                            return INVOKE_STATUS.INVOKE_STATUS_NOK;
                        }
                    }
                    else
                    {
                        return INVOKE_STATUS.INVOKE_STATUS_NOK;
                    }
                }
                else
                {
                    return INVOKE_STATUS.INVOKE_STATUS_NOK;
                }
            }
            catch (Exception)
            {
                return INVOKE_STATUS.INVOKE_STATUS_SERVER_KO;
            }
        }

        /// <summary>
        /// Charges the program in the gauge.
        /// </summary>
        /// <param name="pScanningRate">Scanning rate to use.</param>
        /// <returns>True if the gauge has been programmed, false else.</returns>
        public bool ProgramGauge(int pScanningRate)
        {
            object[] lParameters = new object[2];
            if (mInstanceFromType != null)
            {
                lParameters[0] = OLE_COMMAND.oleCmdGaugeProgramming;
                // The scanning rate is passed as a boxed int, not a string like the other
                // payloads.
                lParameters[1] = pScanningRate;
                short lResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                return (lResult == 0);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Computes the calibration.
        /// </summary>
        /// <param name="pInputDataFile">Input data file.</param>
        /// <param name="pInputCalibrationData">Input calibration data.</param>
        /// <param name="pOutputCalibrationError">Output calibration error.</param>
        /// <param name="pOutputDataFile">Output data file.</param>
        /// <returns>True if the computing has been done.</returns>
        public bool ComputeCalibrationMatrix(string pInputDataFile, string pInputCalibrationData, string pOutputCalibrationError, string pOutputDataFile)
        {
            object[] lParameters = new object[2];
            if (mInstanceFromType != null)
            {
                lParameters[0] = OLE_COMMAND.oleCmdComputeCalibrationMatrix;
                // The four paths are sent in the order input data, calibration data, error output,
                // data output. Changing the order changes their meaning on the server side.
                lParameters[1] = pInputDataFile + "," + pInputCalibrationData + "," + pOutputCalibrationError + "," + pOutputDataFile;
                short lResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                return (lResult == 0);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Proceeds to eh control of a calibration.
        /// </summary>
        /// <param name="pInputDataFile">Input data file.</param>
        /// <param name="pInputControlData">Input control data file.</param>
        /// <param name="pOutputControlError">Output error file.</param>
        /// <param name="pOutputDataFile">Output data file.</param>
        /// <returns>True if the control has been done.</returns>
        public bool AuditCalibration(string pInputDataFile, string pInputControlData, string pOutputControlError, string pOutputDataFile)
        {
            object[] lParameters = new object[2];
            if (mInstanceFromType != null)
            {
                lParameters[0] = OLE_COMMAND.oleCmdControlCalibration;
                lParameters[1] = pInputDataFile + "," + pInputControlData + "," + pOutputControlError + "," + pOutputDataFile;
                short lResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                return (lResult == 0);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Updates the settings in the 3D dump file.
        /// </summary>
        /// <param name="pDataFile">Control data file</param>
        /// <returns>True if the modification has been done, false else.</returns>
        public bool UpdateGaugeSettings(string pDataFile)
        {
            object[] lParameters = new object[2];
            if (mInstanceFromType != null)
            {
                lParameters[0] = OLE_COMMAND.oleCmdUpdateGaugeSettings;
                lParameters[1] = pDataFile;
                short lResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                return (lResult == 0);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Selects the serial port to use.
        /// </summary>
        /// <param name="pNewCOMPort">Port to use.</param>
        /// <returns>True if the port has been changed, false else.</returns>
        public bool SelectCOMPort(string pNewCOMPort)
        {
            object[] lParameters = new object[2];
            if (mInstanceFromType != null)
            {
                lParameters[0] = OLE_COMMAND.oleCmdSelectSerialPort;
                lParameters[1] = pNewCOMPort;
                short lResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                return (lResult == 0);
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Gets the serial number of the opened tool.
        /// </summary>
        /// <returns>Serial number of the tool.</returns>
        public int GetToolSerialNumber()
        {
            object[] lParameters = new object[2];
            if (mInstanceFromType != null)
            {
                lParameters[0] = OLE_COMMAND.oleCmdGetSerialNumber;
                lParameters[1] = string.Empty;
                // On a failed command the Result property is not read, since it may hold a value
                // from a previous command.
                short lOperationResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                if (lOperationResult != 0)
                {
                    return -1;
                }
                string lResult = (string)mType.InvokeMember(PROPERTY_RESULT, BindingFlags.GetProperty, null, mInstanceFromType, new object[0]);
                int lIntResult;
                bool lConvertResult = int.TryParse(lResult, out lIntResult);
                if (lConvertResult == true)
                {
                    return lIntResult;
                }
                else
                {
                    // -1 is the only value that means no serial number was obtained.
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Starts the tool.
        /// </summary>
        /// <returns>True if the tool has been started.</returns>
        public bool StartTool()
        {
            object[] lParameters = new object[2];
            if (mInstanceFromType != null)
            {
                lParameters[0] = OLE_COMMAND.oleCmdStartTool;
                lParameters[1] = string.Empty;
                short lResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                return (lResult == 0);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Method used to make some tests.
        /// </summary>
        /// <returns></returns>
        public bool Test()
        {
            object[] lParameters = new object[2];
            if (mInstanceFromType != null)
            {
                string lps = @"C:\Test.m1w";
                // This is a fixed comma-separated argument list for the analysis command, with
                // hard-coded input and output paths.
                lps += ",121.0,00:05:00,3.0,1.0,2.0,00:15:00,300.0,0.5,121.1,10,F0,60.0,5.0,10.0,c:\\Ste17665.txt";
                lParameters[0] = OLE_COMMAND.oleCmdSterilisation17665Analysis;
                lParameters[1] = lps;
                short lResult = (short)mType.InvokeMember(METHOD_NAME, BindingFlags.InvokeMethod, null, mInstanceFromType, lParameters);
                // This shows a modal box and blocks the calling thread until it is dismissed.
                MessageBox.Show(lResult.ToString());
                return (lResult == 0);
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region PRIVATE_METHODS
        /// <summary>
        /// Resolves a ProgID; null when the server is not registered, and also where there is no
        /// COM at all (Mono's Type.GetTypeFromProgID throws NotImplementedException).
        /// </summary>
        private static Type GetTypeFromProgID(string pProgID)
        {
            try
            {
                return Type.GetTypeFromProgID(pProgID);
            }
            catch (NotImplementedException)
            {
                return null;
            }
        }
        #endregion

        #region PRIVATE_MEMBERS
        private static clMetrowinProxy mUniqueInstance;
        private Type mType;
        private object mInstanceFromType;
        #endregion
    }
}

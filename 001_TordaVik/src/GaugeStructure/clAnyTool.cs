using System;
using TordaVik.GaugeStructure.Mapping;
using TordaVik.GaugeCommunication;
using TordaVik.Utils;
using System.Collections;
using System.IO;
using TordaVik.ToolSettingsFileReader;

namespace TordaVik.GaugeStructure
{
    /// <summary>
    /// This class encapsulates all DWPress tools structure.
    /// This class also encapsulates all methods used to establish a communication
    /// with the DWPress tools.
    /// </summary>
    public class clAnyTool
    {
        /**
         * The tool chains spec.
         */
        private clSpec _spec;

        /**
         * The tool chains param.
         */
        private clParam _param;

        /**
         * The tool chains env.
         */
        private clEnv _env;

        /**
         * The tool chains syst.
         */
        private clSyst _syst;

        /**
         * The tool chains marktable.
         */
        private clMarkTable _markerTable;

        /**
         * The tool chains stat.
         */
        private clStat _stat;

        /**
         * The serial communication object.
         */
        private clSerialCommunication _serialCommunication;

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="pDebugMode">The debug mode.</param>
        /// <param name="pComPort">The com port.</param>
        /// <param name="pDebugFilePath">The debug file path.</param>
        public clAnyTool(uint pDebugMode, String pComPort, String pDebugFilePath)
        {
            _param = null;
            // All four constructors leave every structure unset until a read or a reset; only the
            // communication object is created here, and methods that need _spec, _syst, _env or
            // _param either return null/false or dereference it, so ReadStructures should come
            // first.
            this._serialCommunication = new clSerialCommunication(pDebugMode, pComPort, pDebugFilePath,String.Empty,0, true);// Prolivv will use serial com by default
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="pDebugMode">The debug mode.</param>
        /// <param name="pComPort">The com port.</param>
        /// <param name="pDebugFilePath">The debug file path.</param>
        /// <param name="pNbRetry">The nb retry.</param>
        /// <param name="pDisableTimeOut">if set to <c>true</c> the time out is disabled.</param>
        public clAnyTool(uint pDebugMode, String pComPort, String pDebugFilePath,
                        Int32 pNbRetry, Boolean pDisableTimeOut)
        {
            _param = null;
            this._serialCommunication = new clSerialCommunication(pDebugMode, pComPort, pDebugFilePath,
                                                                  pNbRetry, pDisableTimeOut, String.Empty, 0, true);// Prolivv will use serial com by default
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="pDebugMode">The debug mode.</param>
        /// <param name="pComPort">The com port.</param>
        /// <param name="pDebugFilePath">The debug file path.</param>
        /// <param name="pNbRetry">The nb retry.</param>
        /// <param name="pDisableTimeOut">if set to <c>true</c> the time out is disabled.</param>
        /// <param name="pIPAddress">The IP address.</param>
        /// <param name="pIPPort">The IP port.</param>
        /// <param name="pUseSerial">if set to <c>true</c> the use serial.</param>
        public clAnyTool(uint pDebugMode, String pComPort, String pDebugFilePath,
                Int32 pNbRetry, Boolean pDisableTimeOut, String pIPAddress, int pIPPort, bool pUseSerial)
        {
            _param = null;
            this._serialCommunication = new clSerialCommunication(pDebugMode, pComPort, pDebugFilePath,
                                                                  pNbRetry, pDisableTimeOut, pIPAddress, pIPPort, pUseSerial);
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="pDebugMode">The debug mode.</param>
        /// <param name="pIPAddress">The IP address.</param>
        /// <param name="pIPPort">The IP port.</param>
        /// <param name="pDebugFilePath">The debug file path.</param>
        public clAnyTool(uint pDebugMode, String pIPAddress, int pIPPort, String pDebugFilePath)
        {
            _param = null;
            // This overload passes an empty COM port and false for the serial flag, so the link
            // goes over TCP to pIPAddress:pIPPort.
            this._serialCommunication = new clSerialCommunication(pDebugMode, String.Empty, pDebugFilePath, 
                                                            pIPAddress, pIPPort, false);//The user want to use TCP by default
        }

        /// <summary>
        /// Reads the structures.
        /// </summary>
        /// <returns></returns>
        public Boolean ReadStructures()
        {
            return ReadStructures_p();
        }

        /// <summary>
        /// Reads the env structure from the tool with the specified index.
        /// </summary>
        /// <returns> success of the operation. </returns>
        public Boolean ReadEnv()
        {
            return ReadEnv_p();
        }

        /// <summary>
        /// Reads the param structure from the tool with the specified index.
        /// </summary>
        /// <param name="pCloseSerial">if set to <c>true</c> close the serial port after the read is done.</param>
        /// <returns> success of the operation. </returns>
        public Boolean ReadParam(bool pCloseSerial)
        {
            return ReadParam_p(pCloseSerial);
        }

        /// <summary>
        /// Writes the EEPROM env block in the tool specified by his toolindex.
        /// </summary>
        /// <returns></returns>
        public Boolean WriteEnv()
        {
            return WriteEnv_p();
        }

        /// <summary>
        /// Writes the EEPROM param block in the tool specified by his toolindex.
        /// </summary>
        /// <returns></returns>
        public Boolean WriteParam()
        {
            return WriteParam_p();
        }

        /// <summary>
        /// Resets the parameters from file.
        /// </summary>
        /// <param name="pToolSettingsPath">The p tool settings path.</param>
        /// <param name="pSerialNumber">The p  serial number.</param>
        /// <returns></returns>
        public Boolean ResetParametersFromFile(String pToolSettingsPath, String pSerialNumber)
        {
            return ResetParametersFromFile_p(pToolSettingsPath, pSerialNumber);
        }

        /// <summary>
        /// Writes all tool configurations (env and param) in the EEPROM of the tool
        /// specified by this toolindex.
        /// </summary>
        /// <returns> success of the operation. </returns>
        public Boolean WriteStructures()
        {
            return WriteStructures_p();
        }

        /// <summary>
        /// Gets the job.
        /// </summary>
        /// <returns></returns>
        public clJobs GetJob()
        {
            // Both the system block and the mark table must have been read (ReadStructures or
            // ResetParametersFromFile); otherwise there is no job to report and null is returned.
            if (_syst == null || _markerTable == null)
                return null;
            clJobs lJob = new clJobs();
            lJob.DataPointer = _syst.mDataPointer;
            lJob.MesureCompte = this._syst.mMesureCompte;
            lJob.NbJobs = this._syst.uCptrJob;
            // The marker array is sized from the system block's job counter, so the mark table
            // must hold at least uCptrJob entries or the loop below indexes past it.
            lJob.MarkerJobs = new clMarkerJob[lJob.NbJobs];

            for (int r = 0; r < lJob.MarkerJobs.Length; r++)
            {
                lJob.MarkerJobs[r] = new clMarkerJob();
                lJob.MarkerJobs[r].CptrRecordedMeasure = this._markerTable.mMarkers[r].CptrRecordedMeasure;
                lJob.MarkerJobs[r].CptrSkippedMeasure = this._markerTable.mMarkers[r].CptrSkippedMeasure;
                lJob.MarkerJobs[r].DataPointer = this._markerTable.mMarkers[r].mDataPointer;
                lJob.MarkerJobs[r].MarkType = this._markerTable.mMarkers[r].uMarkType;
                // Marker start times are stored as seconds and converted to DateTime here.
                lJob.MarkerJobs[r].StartTime = clDate.GetDateTimeFromSeconds(this._markerTable.mMarkers[r].mStartTime);
            }

            return lJob;
        }

        /// <summary>
        /// Sets the programming.
        /// </summary>
        /// <param name="pProg">The p prog.</param>
        /// <returns></returns>
        public Boolean SetProgramming(clProg pProg)
        {
            return SetProgramming_p(pProg);
        }

        /// <summary>
        /// Gets the tool data.
        /// </summary>
        /// <returns> success of the operation. </returns>
        public clDataPoint[] GetToolData()
        {
            return GetToolData_p();
        }

        /// <summary>
        /// Starts the tool.
        /// </summary>
        /// <param name="pReadBeeps">The buffer in which the beep answer must be written.</param>
        /// <param name="pIsMUMTool">if set to <c>true</c> this instance is EM tool.</param>
        /// <param name="pNumberOfBeeps">The number of beeps.</param>
        /// <returns> success of the operation. </returns>
        public bool StartTool(out ArrayList pReadBeeps, bool pIsMUMTool, int pNumberOfBeeps)
        {
            return StartTool_p(out pReadBeeps, pIsMUMTool, pNumberOfBeeps);
        }

        /// <summary>
        /// Gets the listen data.
        /// </summary>
        /// <param name="pReadBeeps">The buffer in which the beep answer must be written.</param>
        /// <returns> success of the operation. </returns>
        public bool GetListen(out ArrayList pReadBeeps)
        {
            return GetListen_p(out pReadBeeps);
        }

        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <param name="pStatusData">The status data.</param>
        /// <returns></returns>
        public Boolean GetStatus(out byte[] pStatusData)
        {
            return GetStatus_p(out pStatusData);
        }

        /// <summary>
        /// Erases the tool memory flash.
        /// </summary>
        /// <returns></returns>
        public bool EraseFlash()
        {
            return EraseFlash_p();
        }

        /// <summary>
        /// Stops the tool.
        /// </summary>
        /// <returns></returns>
        public bool StopTool()
        {
            return StopTool_p();
        }

        /// <summary>
        /// Starts the interface.
        /// </summary>
        /// <returns> success of the operation. </returns>
        public bool StartInterface()
        {
            return StartInterface_p();
        }

        /// <summary>
        /// Gets the serial object.
        /// </summary>
        /// <returns></returns>
        public clSerialCommunication GetSerialObject()
        {
            return this._serialCommunication;
        }

        /// <summary>
        /// Gets the reading.
        /// </summary>
        /// <param name="pChannelNumber"> never used ? </param>
        /// <param name="pCount"> raw data to calculate pressure from</param>
        /// <param name="pMeasure">measure </param>
        /// <returns> success of the operation. </returns>
        public bool GetReading(int pChannelNumber, out uint pCount, out double pMeasure)
        {
            return GetReading_p(pChannelNumber, out pCount, out pMeasure);
        }

        /// <summary>
        /// Gets the real time.
        /// </summary>
        /// <param name="pTimeStamp">time stamp of the measure</param>
        /// <param name="pPressureMeasure">pressure measure </param>
        /// <param name="pTemperatureMeasure">temperature measure </param>
        /// <param name="pRawPressure">raw data to calculate pressure from</param>
        /// <param name="pRawTemperature">raw data to calculate temperature from</param>
        /// <returns> success of the operation. </returns>
        public bool GetRealTime(out ulong pTimeStamp, out double pPressureMeasure, out double pTemperatureMeasure, out ulong pRawPressure, out ulong pRawTemperature)
        {
            return GetRealTime_p(out pTimeStamp, out pPressureMeasure, out pTemperatureMeasure, out pRawPressure, out pRawTemperature);
        }

        /// <summary>
        /// Sets the baud rate for the real time communication protocol.
        /// </summary>
        /// <param name="pBaudRate"> the baud rate </param>
        /// <returns> success of the operation. </returns>
        public bool SetBaudRateRealTime(String pBaudRate)
        {
            return SetBaudRateRealTime_p(pBaudRate);
        }

        /// <summary>
        /// Sets the baud rate for the regular communication protocol.
        /// </summary>
        /// <param name="pBaudRate"> the baud rate </param>
        /// <returns> success of the operation. </returns>
        public bool SetBaudRate(String pBaudRate)
        {
            return SetBaudRate_p(pBaudRate);
        }

        /// <summary>
        /// Selects the port and baud rate.
        /// </summary>
        /// <param name="pBaudRate">the baud rate </param>
        /// <returns></returns>
        public bool SelectPortBaudRate(String pBaudRate)
        {
            return SelectPortBaudRate_p(pBaudRate);
        }

        /// <summary>
        /// Determines whether [is port com available].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is port com available]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsPortComAvailable()
        {
            return IsPortComAvailable_p();
        }

        /// <summary>
        /// Gets a specific parameter part of the spec.
        /// </summary>
        /// <param name="pParameterName"> array of name of the spec's parameters to get. </param>
        /// <param name="pParameterValue"> array of values of the spec's parameters to get. </param>
        /// <returns> success of the operation </returns>
        public Boolean GetSpecParameter(String[] pParameterName, out object[] pParameterValue)
        {
            return GetSpecParameter_p(pParameterName, out pParameterValue);
        }

        /// <summary>
        /// Adds a serial communication observer.
        /// </summary>
        /// <param name="pObserver"> the observer to add </param>
        public void AddISerialObserver(ISerialObserver pObserver)
        {
            if (_serialCommunication != null)
                _serialCommunication.AddObserver(pObserver);
        }

        /// <summary>
        /// Removes a serial communication observer.
        /// </summary>
        /// <param name="pObserver">the observer to remove </param>
        public void RemoveISerialObserver(ISerialObserver pObserver)
        {
            if (_serialCommunication != null)
                _serialCommunication.RemoveObserver(pObserver);
        }

        /// <summary>
        /// Gets the reading.
        /// </summary>
        /// <param name="pChannelNumber"> never used ? </param>
        /// <param name="pCount"> raw data to calculate pressure from</param>
        /// <param name="pMeasure">measure </param>
        /// <returns> success of the operation. </returns>
        private Boolean GetReading_p(int pChannelNumber, out uint pCount, out double pMeasure)
        {
            Boolean lRetour = true;
            pCount = 0;
            pMeasure = 0d;
            try
            {
                //read the param to get the calibration matrix of ss tool
                if (_param == null)
                {
                    // The calibration matrix lives in the param block, so it is fetched once on
                    // first use; false keeps the link open at 1200 baud for the Get that follows.
                    lRetour = ReadParam(false);
                    if (!lRetour)
                        return false;
                }
                Byte[] lGetData;
                // The result of Get is not checked before lGetData is used; a null buffer throws
                // and the catch turns it into false.
                lRetour = this._serialCommunication.Get(out lGetData, 0);
                //get the count value in the msb/lsb or lsb/msb order depending on the tool
                pCount = 0x00000000;
                // Byte 0 of the answer is the checksum and is skipped in both orders. Example with
                // answer {cs, 0x12, 0x34}: swapped gives 0x1234, unswapped gives 0x3412.
                if (_spec.SwapBytes)
                {
                    //start at index 1 for the chksum to be ignored
                    for (int i = 1; i < lGetData.Length; i++)
                        pCount = (pCount << 8) | (0x000000FF & (UInt32)lGetData[i]);
                }
                else
                {
                    for (int i = lGetData.Length - 1; i > 0; i--)
                        pCount = (pCount << 8) | (0x000000FF & (UInt32)lGetData[i]);
                }

                float lFloat = 0.0f;
                // Even when the counts are assembled, the conversion result is and-ed in so a
                // failed calibration also reports false.
                lRetour &= _param.CalibrationMatrix.CountToTemperatureMeasure(pCount, out lFloat);
                pMeasure = (double)lFloat;

            }
            catch (Exception)
            {
                lRetour = false;
            }

            return lRetour;
        }

        /// <summary>
        /// Stops the tool and puts it in low power mode.
        /// </summary>
        /// <returns> success of the operation. </returns>
        private bool StopTool_p()
        {
            // StartInterface_p closes the port when it returns, so it is reopened here before the
            // command; the port is closed whatever the outcome.
            bool lRetour = StartInterface_p();
            this._serialCommunication.Open();
            if (lRetour)
                lRetour = this._serialCommunication.StopTool();
            this._serialCommunication.Close(false);

            return lRetour;
        }

        /// <summary>
        /// Erases the tool flash memory.
        /// </summary>
        /// <returns> success of the operation </returns>
        private bool EraseFlash_p()
        {
            bool lRetour = StartInterface_p();
            this._serialCommunication.Open();
            if (lRetour)
                lRetour = this._serialCommunication.EraseFlash();
            // Erase closes with true, unlike stop and start which close with false.
            this._serialCommunication.Close(true);

            return lRetour;
        }

        /// <summary>
        /// Starts the tool and receives the beep read when the tool wakes up.
        /// </summary>
        /// <param name="pReadBeeps"> list used to return back the read beeps </param>
        /// <param name="pIsMUMTool">if set to <c>true</c> this instance is EM tool.</param>
        /// <param name="pNumberOfBeeps">The number of beeps.</param>
        /// <returns> success of the operation </returns>
        private bool StartTool_p(out ArrayList pReadBeeps, bool pIsMUMTool, int pNumberOfBeeps)
        {
            // pReadBeeps is always assigned so callers get an empty list when the interface cannot
            // be started.
            pReadBeeps = new ArrayList();
            bool lRetour = StartInterface_p();
            this._serialCommunication.Open();
            if (lRetour)
                lRetour = this._serialCommunication.StartTool(out pReadBeeps,pIsMUMTool, pNumberOfBeeps);
            this._serialCommunication.Close(false);

            return lRetour;
        }

        /// <summary>
        /// Gets the data in the I2C buffer.
        /// </summary>
        /// <param name="pReadBeeps"> list used to return back the read beeps </param>
        /// <returns> success of the operation </returns>
        private bool GetListen_p(out ArrayList pReadBeeps)
        {
            pReadBeeps = new ArrayList();
            this._serialCommunication.Open();
            bool lRetour = this._serialCommunication.GetListen(out pReadBeeps);
            this._serialCommunication.Close(false);

            return lRetour;
        }

        /// <summary>
        /// Gets the tool status.
        /// </summary>
        /// <param name="pStatusData"> list of bytes containing the status bits </param>
        /// <returns> success of the operation </returns>
        private bool GetStatus_p(out byte[] pStatusData)
        {
            bool lRetour = true;

            this._serialCommunication.Open();
            lRetour = this._serialCommunication.GetStatus(out pStatusData);
            this._serialCommunication.Close(false);

            return lRetour;
        }

        /// <summary>
        /// Gets the data (all records).
        /// </summary>
        /// <returns> the list of data records </returns>
        private clDataPoint[] GetToolData_p()
        {
            // The data pointer and the transfer size both come from blocks read earlier, so
            // without ReadStructures there is nothing to size the download with.
            if (_syst == null || _spec == null || _env == null)
                return null;

            // One block more than the whole blocks covered by the data pointer is read so the
            // partial last block is included; for example DataPointer 1000 and DataTransferSize
            // 256 give 3 + 1 = 4 blocks, a 1024-byte buffer.
            UInt16 lwNbBlocks = (UInt16)((this._syst.DataPointer / this._spec.DataTransferSize) + 1);

            Byte[] lData = new Byte[(lwNbBlocks * this._spec.DataTransferSize)];
            bool lRetour = StartInterface_p();
            this._serialCommunication.Open();

            if (lRetour)
                lRetour = this._serialCommunication.SelectBaudRate(this._spec.FastBaudRate.ToString());
            if(lRetour)
                lRetour = this._serialCommunication.ReadBlockData(this._spec.DataStart, lwNbBlocks, ref lData);
            this._serialCommunication.Close(true);

            if (lRetour)
            {
                teToolType lToolType = clGaugeUtil.ConvertToolType(this._spec.ToolType);
                clDataPoint[] lDataTable;
                // Parsing also depends on _env, which is checked at the top of this method.
                if (clDataParser.GetInstance().ParseRawData
                                                            (lData,
                                                            this._env.uStorageType,
                                                            lToolType,
                                                            this._env,
                                                            this._syst.DataPointer,
                                                            out lDataTable))
                    return lDataTable;
                else
                    return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Sets the tool's programmation.
        /// </summary>
        /// <param name="pProg"> the programmation to set </param>
        private bool SetProgramming_p(clProg pProg)
        {
            // The environment is applied to the param block before the programming so that
            // settings in pProg are the ones left in place.
            if (_env == null || _param == null)
                return false;
            bool lRetour = _param.Update(_env);
            if (lRetour)
                lRetour = _param.Update(pProg);
            return lRetour;
        }

        /// <summary>
        /// Resets the parameters to their factory settings.
        /// </summary>
        /// <param name="pToolSettingsPath">The folder path of the tool environ and spec factory files.</param>
        /// <param name="pSerialNumber">The tool's serial number, to be written in its EEPROM</param>
        /// <returns>Returns a bool informing whether or not the operation was successful</returns>
        private Boolean ResetParametersFromFile_p(String pToolSettingsPath, String pSerialNumber)
        {
            Boolean lRetour = true;
            try
            {
                // _spec is only set by a read from the tool, so at least one structure read must
                // have happened before a factory reset.
                if (_spec == null)//this fails when parameters are written and the user hasn't called ReadStructures() earlier to get the _spec, if we want to allow that, we can use a pToolSpecFilePath
                    return false;

                clToolSettingsFileReader.GetInstance().Initialize(pToolSettingsPath);
                // Factory settings are looked up under the tool type followed by "_1".
                clToolSettings lFactorySettings = clToolSettingsFileReader.GetInstance().GetToolSettings(_spec.ToolType + "_1");

                if (lFactorySettings == null)
                    return false;

                // Fresh env, stat, syst and mark table objects replace whatever was read from the
                // tool; nothing is written until WriteStructures is called.
                _env = clStructureFactory.GetInstance().GetToolEnv(_spec.ToolType);
                lRetour = _env.Reset(lFactorySettings, pSerialNumber);
                _stat = clStructureFactory.GetInstance().GetToolStat(_spec.ToolType);
                _syst = clStructureFactory.GetInstance().GetToolSyst(_spec.ToolType);
                _markerTable = clStructureFactory.GetInstance().GetMarkTable(_spec.ToolType);

                if (lRetour)
                {
                    _param = clStructureFactory.GetInstance().GetToolParam(_spec.ToolType);
                    lRetour = _param.Update(_env);
                    if (lRetour)
                    {
                        // Default programming applied after a factory reset; its return value is
                        // not folded into the result.
                        clProg lProg = new clProg();
                        lProg.DataRedundancyOn = true;
                        lProg.Delay = 0;
                        lProg.ProgrammingMode = eProgramMode.PG_CONVENTIONAL;
                        lProg.Multishot = true;
                        lProg.RatioP = 1;
                        lProg.RatioT = 1;
                        lProg.SamplingRate = 1;
                        lProg.StartupMode = eStartupMode.SM_AFTER_PROGRAMMING;
                        lProg.UseHighSamplingRate = false;
                        _param.Update(lProg);
                    }
                }
            }
            catch (Exception)
            {
                lRetour = false;
            }

            return lRetour;
        }

        /// <summary>
        /// Reads the required structures when communication is established (Spec, Env, Param, Marktable, Statistics and System) using the fastest baudrate.
        /// </summary>
        /// <returns> success of the operation </returns>
        private bool ReadStructures_p()
        {
            bool lRetour = StartInterface_p();

            this._serialCommunication.Open();
            Byte[] lRawStruct;
            
            // read spec
            if (lRetour)
            {
                // The spec block is read first because every address range, transfer size and the
                // fast baud rate below come from it.
                lRetour = this._serialCommunication.GetToolBlock(out lRawStruct);

                if (lRetour)
                    this._spec = clDataParser.GetInstance().ParseToolSpec(lRawStruct);
            }

            if (lRetour)
                lRetour = this._serialCommunication.SelectBaudRate(this._spec.FastBaudRate.ToString());

            if (lRetour)
            {
                // read syst
                lRawStruct = new Byte[(((this._spec.SystemEnd - this._spec.SystemStart) + 1) * this._spec.SetupTransferSize)];
                lRetour = this._serialCommunication.ReadEEProm(this._spec.SystemStart, (ushort)(this._spec.SystemEnd - this._spec.SystemStart + 1), ref lRawStruct);

                if (lRetour)
                    this._syst = clDataParser.GetInstance().ParseToolSyst(lRawStruct, this._spec.ToolType);
            }
            if (lRetour)
            {
                 //read mark table
                lRawStruct = new Byte[(((this._spec.MarktableEnd - this._spec.MarktableStart) + 1) * this._spec.SetupTransferSize)];
                lRetour = this._serialCommunication.ReadEEProm(this._spec.MarktableStart, (ushort)(this._spec.MarktableEnd - this._spec.MarktableStart + 1), ref lRawStruct);

                if (lRetour)
                {
                   
                    this._markerTable = clDataParser.GetInstance().ParseMarkTable(lRawStruct, this._spec.ToolType);
                }
            }
            if (lRetour)
            {
                 //read param
                lRawStruct = new Byte[(((this._spec.ParamEnd - this._spec.ParamStart) + 1) * this._spec.SetupTransferSize)];
                lRetour = this._serialCommunication.ReadEEProm(this._spec.ParamStart, (ushort)(this._spec.ParamEnd - this._spec.ParamStart + 1), ref lRawStruct);

                if (lRetour)
                    this._param = clDataParser.GetInstance().ParseToolParam(lRawStruct, this._spec.ToolType);
            }
            if (lRetour)
            {
                // read stat
                lRawStruct = new Byte[(((this._spec.StatisticsEnd - this._spec.StatisticsStart) + 1) * this._spec.SetupTransferSize)];
                lRetour = this._serialCommunication.ReadEEProm(this._spec.StatisticsStart, (ushort)(this._spec.StatisticsEnd - this._spec.StatisticsStart + 1), ref lRawStruct);

                if (lRetour)
                    this._stat = clDataParser.GetInstance().ParseToolStat(lRawStruct, this._spec.ToolType);
            }
            if (lRetour)
            {
               

                // Only these tool types read the full environ range from the spec; all others read
                // a fixed 45 setup blocks.
                if ((this._spec.ToolType == 56) ||
                    (this._spec.ToolType == 57) ||
                    (this._spec.ToolType == 58) ||
                    (this._spec.ToolType == 65) ||
                    (this._spec.ToolType == 66)
                     )
                {
                    lRawStruct = new Byte[(((this._spec.EnvironEnd - this._spec.EnvironStart) + 1) * this._spec.SetupTransferSize)];
                }
                else
                {
                    lRawStruct = new Byte[(45 * this._spec.SetupTransferSize)];

                }

                // read env
                lRetour = this._serialCommunication.ReadEEProm(this._spec.EnvironStart, (ushort)((lRawStruct.Length / this._spec.SetupTransferSize)), ref lRawStruct);
                if (lRetour)
                    this._env = clDataParser.GetInstance().ParseToolEnv(lRawStruct, this._spec.ToolType);
                // A signature of 0xFFFF is taken as an unwritten environ block and its checksum is
                // not checked; any other signature must match the recomputed checksum or the read
                // fails.
                if (this._env != null && this._env.wSignature != 0xFFFF)
                {
                    UInt16 lCalculatedChecksum = this._env.CalcEnvironmentChecksum(lRawStruct);
                    if (lCalculatedChecksum != this._env.wChecksum)
                        lRetour = false;
                }
            }
            // Whatever step failed, the port is closed with true at the end.
            this._serialCommunication.Close(true);
            return lRetour;
        }

        /// <summary>
        /// Writes all tool configurations (env and param) in the EEPROM using the lowest baudrate.
        /// </summary>
        /// <returns> success of the operation </returns>
        private bool WriteStructures_p()
        {
            bool lRetour = StartInterface_p();
            this._serialCommunication.Open();

            // read spec
            if (lRetour)
            {
                Byte[] lRawStruct;
                lRetour = this._serialCommunication.GetToolBlock(out lRawStruct);

                if (lRetour)
                    this._spec = clDataParser.GetInstance().ParseToolSpec(lRawStruct);
            }

            if (lRetour)
                lRetour = this._serialCommunication.SelectBaudRate(this._spec.FastBaudRate.ToString());
            
            if (lRetour)
            {
                //write syst
                Byte[] lWriteStruct = new Byte[(((this._spec.SystemEnd - this._spec.SystemStart) + 1) * this._spec.SetupTransferSize)];

                MemoryStream lWriteMemoryStream = new MemoryStream(lWriteStruct);
                BinaryWriter lWriteBinWriter = new BinaryWriter(lWriteMemoryStream);

                this._syst.Write(lWriteBinWriter);

                lWriteBinWriter.Close();
                lWriteMemoryStream.Close();

                lRetour = this._serialCommunication.SetEEPROMBlock(this._spec.SystemStart, (uint)(this._spec.SystemEnd - this._spec.SystemStart + 1), lWriteStruct);
             }
            // System is always written; param, stat, mark table and env are written only when
            // present, and any failed write stops the remaining ones.
            if (lRetour && this._param != null)
            {
                 //write param
                Byte[] lWriteStruct = new Byte[(((this._spec.ParamEnd - this._spec.ParamStart) + 1) * this._spec.SetupTransferSize)];

                MemoryStream lWriteMemoryStream = new MemoryStream(lWriteStruct);
                BinaryWriter lWriteBinWriter = new BinaryWriter(lWriteMemoryStream);

                this._param.Write(lWriteBinWriter);

                lWriteBinWriter.Close();
                lWriteMemoryStream.Close();

                lRetour = this._serialCommunication.SetEEPROMBlock(this._spec.ParamStart, (uint)(this._spec.ParamEnd - this._spec.ParamStart + 1), lWriteStruct);
            }
            if (lRetour && this._stat != null)
            {
                 //write stat
                Byte[] lWriteStruct = new Byte[(((this._spec.StatisticsEnd - this._spec.StatisticsStart) + 1) * this._spec.SetupTransferSize)];

                MemoryStream lWriteMemoryStream = new MemoryStream(lWriteStruct);
                BinaryWriter lWriteBinWriter = new BinaryWriter(lWriteMemoryStream);

                this._stat.Write(lWriteBinWriter);

                lWriteBinWriter.Close();
                lWriteMemoryStream.Close();

                lRetour = this._serialCommunication.SetEEPROMBlock(this._spec.StatisticsStart, (uint)(this._spec.StatisticsEnd - this._spec.StatisticsStart + 1), lWriteStruct);
            }
            if (lRetour && this._markerTable != null)
            {
                //write marktable
                Byte[] lWriteStruct = new Byte[(((this._spec.MarktableEnd - this._spec.MarktableStart) + 1) * this._spec.SetupTransferSize)];

                MemoryStream lWriteMemoryStream = new MemoryStream(lWriteStruct);
                BinaryWriter lWriteBinWriter = new BinaryWriter(lWriteMemoryStream);

                this._markerTable.Write(lWriteBinWriter);

                lWriteBinWriter.Close();
                lWriteMemoryStream.Close();

                lRetour = this._serialCommunication.SetEEPROMBlock(this._spec.MarktableStart, (uint)(this._spec.MarktableEnd - this._spec.MarktableStart + 1), lWriteStruct);
            }
            if (lRetour && this._env != null)
            {
                //write env
                Byte[] lWriteStruct = new Byte[(((this._spec.EnvironEnd - this._spec.EnvironStart) + 1) * this._spec.SetupTransferSize)];

                MemoryStream lWriteMemoryStream = new MemoryStream(lWriteStruct);
                BinaryWriter lWriteBinWriter = new BinaryWriter(lWriteMemoryStream);

                this._env.Write(lWriteBinWriter);

                lWriteBinWriter.Close();
                lWriteMemoryStream.Close();

                //calc checksum and write it
                UInt16 envChecksum = this._env.CalcEnvironmentChecksum(lWriteStruct);
                Byte[] checksumBytes = System.BitConverter.GetBytes(envChecksum);
                // The checksum is stored little-endian in the two bytes just before the
                // consumption coefficients at the end of the block, after the rest is serialized,
                // so it covers the final content.
                lWriteStruct[lWriteStruct.Length - 2 - this._env.GetConsumptionCoeffSize()] = checksumBytes[0];
                lWriteStruct[lWriteStruct.Length - 1 - this._env.GetConsumptionCoeffSize()] = checksumBytes[1];

                lRetour = this._serialCommunication.SetEEPROMBlock(this._spec.EnvironStart, (uint)(this._spec.EnvironEnd - this._spec.EnvironStart + 1), lWriteStruct);
            }
            this._serialCommunication.Close(true);
            return lRetour;
        }

        /// <summary>
        /// Reads the env structure when communication is established using the lowest baudrate.
        /// </summary>
        /// <returns> success of the operation </returns>
        private bool ReadEnv_p()
        {
            bool lRetour = StartInterface_p();

            this._serialCommunication.Open();
            Byte[] lRawStruct;

            // read spec
            if (lRetour)
            {
                lRetour = this._serialCommunication.GetToolBlock(out lRawStruct);

                if (lRetour)
                    this._spec = clDataParser.GetInstance().ParseToolSpec(lRawStruct);
            }

            if (lRetour)
                lRetour = this._serialCommunication.SelectBaudRate(this._spec.FastBaudRate.ToString());

            if (lRetour)
            {
                // read env
                lRawStruct = new Byte[(((this._spec.EnvironEnd - this._spec.EnvironStart) + 1) * this._spec.SetupTransferSize)];
                lRetour = this._serialCommunication.ReadEEProm(this._spec.EnvironStart, (ushort)(this._spec.EnvironEnd - this._spec.EnvironStart + 1), ref lRawStruct);

                if (lRetour)
                    this._env = clDataParser.GetInstance().ParseToolEnv(lRawStruct, this._spec.ToolType);
                // Same rule as the full read: 0xFFFF signature skips the checksum check.
                if (this._env != null && this._env.wSignature != 0xFFFF)
                {
                    UInt16 lCalculatedChecksum = this._env.CalcEnvironmentChecksum(lRawStruct);
                    if (lCalculatedChecksum != this._env.wChecksum)
                        lRetour = false;
                }
            }
            this._serialCommunication.Close(true);
            return lRetour;
        }

        /// <summary>
        /// Reads the param structure when communication is established using the lowest baudrate.
        /// </summary>
        /// <param name="pCloseSerial">if set to <c>true</c> close the serial port after the read is done.</param>
        /// <returns> success of the operation </returns>
        private bool ReadParam_p(bool pCloseSerial)
        {
            bool lRetour = StartInterface_p();

            this._serialCommunication.Open();
            Byte[] lRawStruct;

            // read spec
            if (lRetour)
            {
                lRetour = this._serialCommunication.GetToolBlock(out lRawStruct);

                if (lRetour)
                    this._spec = clDataParser.GetInstance().ParseToolSpec(lRawStruct);
            }

            if (lRetour)
                lRetour = this._serialCommunication.SelectBaudRate(this._spec.FastBaudRate.ToString());

            if (lRetour)
            {
                // read param
                lRawStruct = new Byte[(((this._spec.ParamEnd - this._spec.ParamStart) + 1) * this._spec.SetupTransferSize)];
                lRetour = this._serialCommunication.ReadEEProm(this._spec.ParamStart, (ushort)(this._spec.ParamEnd - this._spec.ParamStart + 1), ref lRawStruct);

                if (lRetour)
                    this._param = clDataParser.GetInstance().ParseToolParam(lRawStruct, this._spec.ToolType);
            }

            // When the port is kept open the tool is put back to 1200 baud so the caller can keep
            // talking at the default rate.
            if (pCloseSerial == true)
                this._serialCommunication.Close(true);
            else
                this._serialCommunication.SelectBaudRate("1200");
            return lRetour;
        }

        /// <summary>
        /// Writes the env structure when communication is established using the lowest baudrate.
        /// </summary>
        /// <returns> success of the operation</returns>
        private bool WriteEnv_p()
        {
            if (_env == null || _spec == null)
                return false;

            bool lRetour = StartInterface_p();
            this._serialCommunication.Open();

            // read spec
            if (lRetour)
            {
                Byte[] lRawStruct;
                lRetour = this._serialCommunication.GetToolBlock(out lRawStruct);

                if (lRetour)
                    this._spec = clDataParser.GetInstance().ParseToolSpec(lRawStruct);
            }

            if (lRetour)
                lRetour = this._serialCommunication.SelectBaudRate(this._spec.FastBaudRate.ToString());

            if (lRetour)
            {
                // write env
                Byte[] lWriteStruct = new Byte[(((this._spec.EnvironEnd - this._spec.EnvironStart) + 1) * this._spec.SetupTransferSize)];

                MemoryStream lWriteMemoryStream = new MemoryStream(lWriteStruct);
                BinaryWriter lWriteBinWriter = new BinaryWriter(lWriteMemoryStream);

                this._env.Write(lWriteBinWriter);

                lWriteBinWriter.Close();
                lWriteMemoryStream.Close();

                //calc checksum and write it
                UInt16 envChecksum = this._env.CalcEnvironmentChecksum(lWriteStruct);
                Byte[] checksumBytes = System.BitConverter.GetBytes(envChecksum);
                lWriteStruct[lWriteStruct.Length - 2 - this._env.GetConsumptionCoeffSize()] = checksumBytes[0];
                lWriteStruct[lWriteStruct.Length - 1 - this._env.GetConsumptionCoeffSize()] = checksumBytes[1];

                lRetour = this._serialCommunication.SetEEPROMBlock(this._spec.EnvironStart, (uint)(this._spec.EnvironEnd - this._spec.EnvironStart + 1), lWriteStruct);
            }
            this._serialCommunication.Close(true);
            return lRetour;
        }

        /// <summary>
        /// Writes the param structure when communication is established using the lowest baudrate.
        /// </summary>
        /// <returns> success of the operation </returns>
        private bool WriteParam_p()
        {
            // _env, _spec and _param must all have been read before the param block is written.
            if (_env == null || _spec == null || _param == null)
                return false;

            bool lRetour = StartInterface_p();
            this._serialCommunication.Open();

            // read spec
            if (lRetour)
            {
                Byte[] lRawStruct;
                lRetour = this._serialCommunication.GetToolBlock(out lRawStruct);

                if (lRetour)
                    this._spec = clDataParser.GetInstance().ParseToolSpec(lRawStruct);
            }

            if (lRetour)
                lRetour = this._serialCommunication.SelectBaudRate(this._spec.FastBaudRate.ToString());

            if (lRetour)
            {
                // write param
                Byte[] lWriteStruct = new Byte[(((this._spec.ParamEnd - this._spec.ParamStart) + 1) * this._spec.SetupTransferSize)];

                MemoryStream lWriteMemoryStream = new MemoryStream(lWriteStruct);
                BinaryWriter lWriteBinWriter = new BinaryWriter(lWriteMemoryStream);

                this._param.Write(lWriteBinWriter);

                lWriteBinWriter.Close();
                lWriteMemoryStream.Close();

                lRetour = this._serialCommunication.SetEEPROMBlock(this._spec.ParamStart, (uint)(this._spec.ParamEnd - this._spec.ParamStart + 1), lWriteStruct);
            }
            this._serialCommunication.Close(true);
            return lRetour;
        }

        /// <summary>
        /// Starts the interface and selects the fastest baud rate.
        /// </summary>
        /// <returns> success of the operation </returns>
        private bool StartInterface_p()
        {
            bool lRetour = this._serialCommunication.Open();
            if (lRetour)
                lRetour = this._serialCommunication.SetModeCom();
            if (!lRetour)
                lRetour = this._serialCommunication.TryBaudRates();

            // The port is always left closed, so every caller reopens it before its own command.
            this._serialCommunication.Close(false);

            return lRetour;
        }

        /// <summary>
        /// Gets the real time.
        /// </summary>
        /// <param name="pTimeStamp">time stamp of the measure</param>
        /// <param name="pPressureMeasure">pressure measure </param>
        /// <param name="pTemperatureMeasure">temperature measure </param>
        /// <param name="pRawPressure">raw data to calculate pressure from</param>
        /// <param name="pRawTemperature">raw data to calculate temperature from</param>
        /// <returns> success of the operation. </returns>
        private bool GetRealTime_p(out ulong pTimeStamp, out double pPressureMeasure, out double pTemperatureMeasure, out ulong pRawPressure, out ulong pRawTemperature)
        {
            return this._serialCommunication.GetRealTimeData(out pTimeStamp, out pPressureMeasure, out pTemperatureMeasure, out pRawPressure, out pRawTemperature);
        }

        /// <summary>
        /// Sets the baud rate of the serial port for real time communication protocol.
        /// </summary>
        /// <param name="pBaudRate"> the baud rate </param>
        /// <returns> success of the operation </returns>
        private bool SetBaudRateRealTime_p(String pBaudRate)
        {
            bool lRetour = true;
            // Opened only if not already open, unlike the other baud rate setters which always
            // call Open.
            if (!this._serialCommunication.IsOpened())
            {
                this._serialCommunication.Open();
            }
            lRetour = this._serialCommunication.SelectBaudRateRealTime(pBaudRate);
            this._serialCommunication.Close(false);
            return lRetour;
        }

        /// <summary>
        /// Sets the baud rate of the serial port for regular communication protocol.
        /// </summary>
        /// <param name="pBaudRate"> the baud rate </param>
        /// <returns> success of the operation </returns>
        private bool SetBaudRate_p(String pBaudRate)
        {
            bool lRetour = true;
            this._serialCommunication.Open();
            lRetour = this._serialCommunication.SelectBaudRate(pBaudRate);
            this._serialCommunication.Close(false);
            return lRetour;
        }

        /// <summary>
        /// Selects the port and baud rate.
        /// </summary>
        /// <param name="pBaudRate"> the baud rate </param>
        /// <returns> success of the operation </returns>
        public bool SelectPortBaudRate_p(String pBaudRate)
        {
            bool lRetour = true;
            this._serialCommunication.Open();
            lRetour = this._serialCommunication.SelectPortBaudRate(pBaudRate);
            this._serialCommunication.Close(false);
            return lRetour;
        }

        /// <summary>
        /// Determines whether [is port COM available].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is port COM available]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsPortComAvailable_p()
        {
            // Closing first makes the probe open a fresh connection; the port is left closed in
            // both outcomes.
            this._serialCommunication.Close(false);
            if (!_serialCommunication.Open())
            {
                return false;
            }
            else
            {
                this._serialCommunication.Close(false);
                return true;
            }
        }

        /// <summary>
        /// Gets a specific parameter part of the spec.
        /// </summary>
        /// <param name="pParameterName"> array of name of the spec's parameters to get. </param>
        /// <param name="pParameterValue"> array of values of the spec's parameters to get. </param>
        /// <returns> success of the operation </returns>
        private Boolean GetSpecParameter_p(String[] pParameterName, out object[] pParameterValue)
        {
            return this._serialCommunication.GetSpecParameter(pParameterName, out pParameterValue);
        }
    }
}

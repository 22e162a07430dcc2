/*
 * Exposes tool and gauge operations, such as port control, baud rate choice, memory block reads
 * and writes, erasing, starting and stopping the tool, real-time readings and observer
 * registration, as methods that forward to one clLowSerialCommunication object. That object is
 * created in the constructor and is the only state the class holds. Port state, timeouts, retry
 * count, the last error and registered observers therefore all live in the low-level object and
 * are shared by every call made through this wrapper. Apart from observer registration, which
 * ignores null, and the non-formatted wait, which also traces received bytes, each method is a
 * direct one-line call.
 */
using System;
using System.Collections;
using TordaVik.GaugeStructure.Mapping;
using TordaVik.Utils;

namespace TordaVik.GaugeCommunication
{
    public class clSerialCommunication
    {	
		/// <summary>
		/// Retry count passed down by the shorter constructor; the longer constructor passes its
		/// own count instead.
		/// </summary>
		private const int NB_RETRY = 3;		
		/// <summary>
		/// Assigned in both constructors and nowhere else, so every method below works on the same
		/// low-level object.
		/// </summary>
		private clLowSerialCommunication mCommunicationLowLevel = null;

        /// <summary>
        /// Shorter form: uses NB_RETRY (3) retries and false for the disable-timeout flag; the COM
        /// port, debug settings, IP address, IP port and pUseSerial flag are forwarded as given.
        /// </summary>
        public clSerialCommunication(uint pDebugMode, string pComPort, string pDebugFilePath, string pIPAddress, int pIPPort, bool pUseSerial)
        {
            mCommunicationLowLevel = new clLowSerialCommunication(pDebugMode, pComPort, pDebugFilePath, NB_RETRY, false, pIPAddress, pIPPort, pUseSerial);
        }

        /// <summary>
        /// Same as the other constructor but lets the caller choose the retry count and the
        /// disable-timeout flag, for example 5 and true instead of the fixed 3 and false.
        /// </summary>
        public clSerialCommunication(uint pDebugMode, string pComPort, string pDebugFilePath, int pNbRetry, bool pDisableTimeOut, string pIPAddress, int pIPPort, bool pUseSerial)
        {
            mCommunicationLowLevel = new clLowSerialCommunication(pDebugMode, pComPort, pDebugFilePath, pNbRetry, pDisableTimeOut, pIPAddress, pIPPort, pUseSerial);
        }

        /// <summary>
        /// The read and write timeouts are handed to the shared low-level object rather than stored
        /// here.
        /// </summary>
        public void SetTimeOuts( int pTimeOutRead , int pTimeOutWrite)
        {
            mCommunicationLowLevel.SetTimeOuts(pTimeOutRead, pTimeOutWrite);
        }

        /// <summary>
        /// pWaitForAnswer is passed as is; any waiting for a reply happens in the low layer.
        /// </summary>
        public bool SendBytes(byte[] pBytesToSend, bool pWaitForAnswer)
        {
            return mCommunicationLowLevel.SendBytes(pBytesToSend, pWaitForAnswer);
        }

		/// <summary>
		/// Returns the low layer's DefaultBaudRate property as a string, whereas GetBaudRate
		/// returns an int.
		/// </summary>
		public string GetDefaultBaudRate()
		{
            return mCommunicationLowLevel.DefaultBaudRate;
		}

		public bool Open()
		{
			return mCommunicationLowLevel.Open();
 		}

        /// <summary>
        /// Named IsOpened here but calls IsOpen on the low layer.
        /// </summary>
        public bool IsOpened()
        {
            return mCommunicationLowLevel.IsOpen();
        }

		public bool ReinitPort()
		{
			return mCommunicationLowLevel.ReinitPort();
		}		

		public void Cancel()
		{
            mCommunicationLowLevel.Cancel();
		}

		public bool TryBaudRates()
		{
			return mCommunicationLowLevel.TryBaudRates();
		}

		/// <summary>
		/// The flag is forwarded to the low layer's Close unchanged.
		/// </summary>
		public bool Close(bool pReinitToDefaultBaudRate)
		{		
			return mCommunicationLowLevel.Close(pReinitToDefaultBaudRate);			
		}      
        
        /// <summary>
        /// pData is passed by reference, so the low layer can fill or replace the caller's array;
        /// its int result is returned unchanged.
        /// </summary>
        public int WaitForBytes( ref byte[] pData , ulong pTimeOut )
		{			
			return mCommunicationLowLevel.WaitForBytes(ref pData, pTimeOut);
		}

        public int WaitForNonFormattedBytes(ref byte[] pData, ulong pTimeOut)
        {
            // Reads through the low layer first, so the count is known before deciding whether to
            // trace.
            int lNbBytes = mCommunicationLowLevel.WaitForNonFormattedBytes(ref pData, pTimeOut);

            // Traces only when the count is positive; a result of zero or less writes nothing. The
            // bytes go to the extended trace singleton marked as a reception, with lNbBytes passed
            // as the length and EXTENDED_TRACE_LEVEL_ERROR as the level.
            if (lNbBytes > 0)
                clExtendedTrace.GetInstance().TraceMessage(pData, lNbBytes, DIRECTION.DIRECTION_RECEPTION, EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);

            return 0;
        }

        public bool SetModeCom()
        {
            return mCommunicationLowLevel.SetModeCom();
        }

        /// <summary>
        /// SelectBaudRate, SelectBaudRateRealTime and SelectPortBaudRate all take the rate as a
        /// string and each calls the low-level method of the same name.
        /// </summary>
        public bool SelectBaudRate(string pBaudRate)
        {
            return mCommunicationLowLevel.SelectBaudRate(pBaudRate);
        }

        public bool SendTestMode(byte pTestModeNumber)
        {
		    return mCommunicationLowLevel.SendTestMode(pTestModeNumber);
        }

        public bool SelectBaudRateRealTime(string pBaudRate)
        {
            return mCommunicationLowLevel.SelectBaudRateRealTime(pBaudRate);
        }

        public int GetBaudRate()
        {
		    return mCommunicationLowLevel.GetBaudRate();
        }

        public bool SelectPortBaudRate(string pBaudRate)
        {
            return mCommunicationLowLevel.SelectPortBaudRate(pBaudRate);
        }

        public bool SetUploadState()
        {
            return mCommunicationLowLevel.SetUploadState();
        }

        public bool SetOMAPUploadState()
        {
            return mCommunicationLowLevel.SetOMAPUploadState();
        }

        public bool SetOMAPUploadState_Recup()
        {
            return mCommunicationLowLevel.SetOMAPUploadState_Recup();
        }

        public bool SendUploadBlock(byte[] pBlockToSend)
        {
            return mCommunicationLowLevel.SendUploadBlock(pBlockToSend);
        }

        /// <summary>
        /// Writes to flash with the same long-block call as SetEEPROMBlock; only the first argument
        /// differs, CMD_SET_FLASH_BLOCK here and CMD_SETBLOCK there. Address swapping is off in this
        /// overload.
        /// </summary>
        public bool SetFlashBlock(uint pStartBlock, uint pNumberOfBlock, byte[] pDataToSend)
        {		
		    return mCommunicationLowLevel.SetToolLongBlock((byte)TOOL_CMD.CMD_SET_FLASH_BLOCK, pStartBlock, pNumberOfBlock, pDataToSend, false);
        }

        /// <summary>
        /// Lets the caller set the address-swap flag that the three-argument overload fixes at
        /// false.
        /// </summary>
        public bool SetFlashBlock(uint pStartBlock, uint pNumberOfBlock, byte[] pDataToSend, bool pSwappAddress)
        {		
		    return mCommunicationLowLevel.SetToolLongBlock((byte)TOOL_CMD.CMD_SET_FLASH_BLOCK, pStartBlock, pNumberOfBlock, pDataToSend, pSwappAddress);
        }

        /// <summary>
        /// Same long-block call with CMD_SETBLOCK as the first argument and no address swap.
        /// </summary>
        public bool SetEEPROMBlock(uint pStartBlock, uint pNumberOfBlock, byte[] pDataToSend)
        {		
		    return mCommunicationLowLevel.SetToolLongBlock((byte)TOOL_CMD.CMD_SETBLOCK, pStartBlock, pNumberOfBlock, pDataToSend, false);
        }

        /// <summary>
        /// Calls WriteFlashWamerCallBack on the low layer, not a method of the same name.
        /// </summary>
        public bool WriteFlashWamer(uint pflashAdress, byte[] pData)
        {
            return mCommunicationLowLevel.WriteFlashWamerCallBack(pflashAdress, pData);
        }

        public bool EraseFlash()
        {
            return mCommunicationLowLevel.EraseFlash();
        }

        public bool EraseEEPROM()
        {
		    return mCommunicationLowLevel.EraseEEPROM();
        }

        /// <summary>
        /// pReadBeeps is an out parameter, so the low layer must assign it on any normal return;
        /// pIsMUMTool and pNumberOfBeeps are passed through unchanged.
        /// </summary>
        public bool StartTool(out ArrayList pReadBeeps, bool pIsMUMTool, int pNumberOfBeeps)
        {						
            return mCommunicationLowLevel.StartTool(out pReadBeeps, pIsMUMTool, pNumberOfBeeps);
        }

        /// <summary>
        /// Overload with no beep list; calls the low layer's one-argument StartTool.
        /// </summary>
        public bool StartTool(bool pIsMUMTool)
        {
            return mCommunicationLowLevel.StartTool(pIsMUMTool);
        }

        public bool Disconnect_Channel()
        {
            return mCommunicationLowLevel.Disconnect_Channel();
        }

        public bool StopTool()
        {	         
		    return mCommunicationLowLevel.StopTool();
        }

        public bool BootOK()
        {
            return mCommunicationLowLevel.BootOK();
        }

        /// <summary>
        /// Block number and count are ushort here, so both range from 0 to 65535 at this layer.
        /// </summary>
        public bool ReadEEProm(ushort pBlockNumber, ushort pNumberOfBlocks, ref byte[] pData)
        {					
		    return mCommunicationLowLevel.ReadEEProm(pBlockNumber, pNumberOfBlocks, ref pData);
        }

        public bool WriteEEProm(ushort pBlockNumber, byte[] pData)
        {
		    return mCommunicationLowLevel.WriteEEProm(pBlockNumber, pData);
        }

        /// <summary>
        /// Sector reads mirror the EEPROM read: a ushort position, a ushort count and a ref buffer
        /// the low layer fills.
        /// </summary>
        public bool ReadSector(ushort pSectorNumber, ushort pNumberOfBlocks, ref byte[] pData)
        {
		    return mCommunicationLowLevel.ReadSector(pSectorNumber, pNumberOfBlocks, ref pData);				
        } 

        public bool WriteSector(ushort pSectorNumber, ushort pOffset, byte[] pData)
        {
		    return mCommunicationLowLevel.WriteSector(pSectorNumber, pOffset, pData);
        }        

        public bool EraseSector(ushort pSectorNumber)
        {
		    return mCommunicationLowLevel.EraseSector(pSectorNumber);
        }

        /// <summary>
        /// Unlike ReadEEProm, the starting block is a uint, so it can go beyond 65535, while the
        /// count stays a ushort.
        /// </summary>
        public bool ReadBlockData(uint pBlockNumber, ushort pNumberOfBlocks, ref byte[] pData)
        {	
		    return mCommunicationLowLevel.ReadBlockData(pBlockNumber, pNumberOfBlocks, ref pData);					         
        }

        /// <summary>
        /// GetLastErrorCode further down calls this same low-level GetLastError, so both return the
        /// same code.
        /// </summary>
        public SERIAL_ERRORS GetLastError()
        {
            return mCommunicationLowLevel.GetLastError();
        }

        public string GetLastErrorMessage()
        {
            return mCommunicationLowLevel.GetLastErrorMessage();
        }

        /// <summary>
        /// Block number and, in GetBatteryBlock, the start and count are bytes, limiting them to 0
        /// to 255 at this layer.
        /// </summary>
        public bool SetBatteryBlock(byte pBlockNumber, byte[] pBatteryBlock)
        {
		    return mCommunicationLowLevel.SetBatteryBlock(pBlockNumber, pBatteryBlock);
        }

        public bool FillSerialPort(int pMaxFill)
        {
            return mCommunicationLowLevel.FillSerialPort(pMaxFill);
        }

        public bool GetBatteryBlock(byte pStartRead, byte pNumberOfBlocks, ref byte[] pData)
        {
		    return mCommunicationLowLevel.GetBatteryBlock(pStartRead, pNumberOfBlocks, ref pData);					         
        }

        public void ClearInputBuffer()
        {
		    mCommunicationLowLevel.ClearInputBuffer();
        }

        /// <summary>
        /// Tool ID, maximum baud rate and firmware version are out parameters, so the low layer
        /// assigns all three.
        /// </summary>
        public bool GetToolIdAndMaxBaudRate(out byte pToolID, out long pMaxBaudRate, out double pFirmwareVersion)
        {
		    return mCommunicationLowLevel.GetToolIdAndMaxBaudRate(out pToolID, out pMaxBaudRate, out pFirmwareVersion);
        }

        /// <summary>
        /// Parameter names go down as an array, and the values come back through an object array
        /// the low layer assigns.
        /// </summary>
        public bool GetSpecParameter(string[] pParameterName, out object[] pParameterValue)
        {
		    return mCommunicationLowLevel.GetSpecParameter(pParameterName, out pParameterValue);					         
        }        

        /// <summary>
        /// Named GetToolBlock but calls ReadBlockTool on the low layer.
        /// </summary>
        public bool GetToolBlock(out byte[] pReadBytes)
        {		
		    return mCommunicationLowLevel.ReadBlockTool(out pReadBytes);
        }

        public bool SwitchRS232Slot(SWITCH_RS232_SLOT_MODE pMode, int pGaugeNumber, bool pUseTimeOut)
        {
            return mCommunicationLowLevel.SwitchRS232Slot(pMode, pGaugeNumber, pUseTimeOut);
        }

        #region Implementation of Observer Design Pattern
        /// <summary>
        /// A null observer is dropped here and never reaches the low layer.
        /// </summary>
        public void AddObserver(ISerialObserver pObserver)
        {
            if (pObserver != null)
                mCommunicationLowLevel.AddObserver(pObserver);
        }
        
        /// <summary>
        /// Same null check as AddObserver, so removing null does nothing.
        /// </summary>
        public void RemoveObserver(ISerialObserver pObserver)
        {
            if (pObserver != null)
                mCommunicationLowLevel.RemoveObserver(pObserver);
        }
        #endregion
       
        /// <summary>
        /// The low layer assigns the list of MappingMemoryAdress entries for the given slot through
        /// the out parameter.
        /// </summary>
        public bool ReadMapping(int pSlotNumber, out System.Collections.Generic.List<MappingMemoryAdress> pAddresses)
        {
            return mCommunicationLowLevel.ReadMapping(pSlotNumber, out pAddresses);
        }

        /// <summary>
        /// All five readings are out parameters filled by one low-level call.
        /// </summary>
        public bool GetRealTimeData(out ulong pTimeStamp, out double pPressureMeasure, out double pTemperatureMeasure, out ulong pRawPressure, out ulong pRawTemperature)
        {
            return mCommunicationLowLevel.GetRealTimeData(out pTimeStamp, out pPressureMeasure, out pTemperatureMeasure, out pRawPressure, out pRawTemperature);
        }

        public bool ChangeSamplingTime(byte pNewSamplingTime)
        {
            return mCommunicationLowLevel.ChangeSamplingTime(pNewSamplingTime);
        }

        /// <summary>
        /// The low layer fills pNearestDateTime together with the raw pressure and temperature from
        /// the requested pDateTime.
        /// </summary>
        public bool SetRealTimeDateTime(DateTime pDateTime, out ulong pRawPressure, out ulong pRawTemperature, out DateTime pNearestDateTime)
        {
            return mCommunicationLowLevel.SetRealTimeDateTime(pDateTime, out pRawPressure, out pRawTemperature, out pNearestDateTime);
        }

        public bool SetRTS(bool pState)
        {
            return mCommunicationLowLevel.SetRTS(pState);
        }

        public bool GetIdentifier(out byte[] pIdentifier)
        {
            return mCommunicationLowLevel.GetIdentifier(out pIdentifier);
        }

        public bool GetPhysicalReadings(out byte[] pPhysicalReadings)
        {
            return mCommunicationLowLevel.GetPhysicalReadings(out pPhysicalReadings);
        }

        public bool GetBeep(out byte[] pBeepData)
        {
            return mCommunicationLowLevel.GetBeep(out pBeepData);
        }

        public bool GetListen(out ArrayList pReadBeeps)
        {
            return mCommunicationLowLevel.GetListen(out pReadBeeps);
        }

        public bool GetStatus(out byte[] pStatusData)
        {
            return mCommunicationLowLevel.GetStatus(out pStatusData);
        }

        public bool SetIdentifier(byte[] pIdentifier)
        {
            return mCommunicationLowLevel.SetIdentifier(pIdentifier);
        }

        public bool GetCableIdentifier(out byte[] pReadBytes)
        {
            return mCommunicationLowLevel.GetCableIdentifier(out pReadBytes);
        }

        /// <summary>
        /// pChannel is passed with the out buffer to the low layer's Get.
        /// </summary>
        public bool Get(out byte[] pReadBytes, byte pChannel)
        {
            return mCommunicationLowLevel.Get(out pReadBytes, pChannel);
        }

        public bool SelectChannel(byte pChannel)
        {
            return mCommunicationLowLevel.SelectChannel(pChannel);
        }

        /// <summary>
        /// Same call as GetLastError, giving a second name for the same result.
        /// </summary>
        public SERIAL_ERRORS GetLastErrorCode()
        {
            return mCommunicationLowLevel.GetLastError();
        }

    }
}

using TordaVik.GaugeStructure.Mapping;
namespace TordaVik.GaugeCommunication
{
	using TordaVik.Debugger;
	using TordaVik.GaugeStructure;
	using TordaVik.Utils;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.IO;
	using System.Threading;
	using System.Windows.Forms;
	
	
	
	/// <summary>
	/// Low level serial communication class
	/// </summary>
	internal class clLowSerialCommunication
	{
		/// <summary>
		/// Gets the default serial baud rate which is used by all gauges.
		/// </summary>
		/// <value>
		/// The default serial baud rate.
		/// </value>
		internal string DefaultBaudRate { get { return clLowSerialCommunication.DEFAULT_BAUD_RATE; } }
        private const string DEFAULT_BAUD_RATE = "1200";
		private const int DELAY_BETWEEN_BLOCKS = 5;
		private const int DELAY_TRY_BAUD_RATES = 100;
		private const int TIMEOUT_TRANSMIT = 500;
		private const int SHORT_TIMEOUT_READ = 1000;
		private const int TIMEOUT_READ = 7000;
		private const int LONG_TIMEOUT_READ = 10000;
		private const int WAIT_BEFORE_RETRY = 1000;
		private const int TIMEOUT_DISABLED = 300000;
		private const int FLASH_BLOCK_SIZE = 1024;		// Best Transferable Block
		private const int EEPROM_BLOCK_SIZE = 32;		// Best Transferable Block
		private const int XTA_SECTOR_SIZE = 4096;
		private const int ANY_TOOL_SPEC_SIZE = 4;
		private readonly string mComPort;
		private readonly UInt32 mDebugMode;
		private ArrayList mObservers;
		private string mDebugFilePath;
		private byte[] mDummyData;
		private SERIAL_ERRORS mLastError;
		private int mNbRetryCommandsInError;
		/// <summary>
		/// A single 2048-byte buffer is shared by every receive path. It caps the answer length,
		/// and it means two exchanges must not run at the same time on one instance.
		/// </summary>
		private byte[] mReceiveBuffer = new byte[2048];
		/// <summary>
		/// 1200 appears at both ends, so TryBaudRates probes the default rate first and again last.
		/// </summary>
		private ulong[] mCommonlyUSedBaudRates = {1200, 9600, 19200, 115200, 230400, 460800, 512000, 1200};
		private bool mSpecialTimeOut;
		private Int32 _timeOutRead;
		private Int32 _timeOutWrite;
		internal clLowSerialCommunication(UInt32 pDebugMode, string pComPort, string pDebugFilePath, int pNbRetry,
		                                  bool pSpecialTimeOut, string pIPAddress, int pIPPort, bool pUseSerial)
		{


			// Serial mode passes debug flag 0x20 to the port object as well. TCP mode uses
			// SHORT_TIMEOUT_READ for its own reads.
			if (pUseSerial)
				_serialComObject = new clSerialCommunicationObject((pDebugMode & (uint)DEBUG.SIMULATION_ON) != 0);
			else
				_serialComObject = new clTCPSerialCommunicationObject(pIPAddress, pIPPort, SHORT_TIMEOUT_READ, false);
			mObservers = new ArrayList();

			mComPort = pComPort;
			mDebugMode = pDebugMode;
            mDebugFilePath = pDebugFilePath;
			mLastError = SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR;
			mNbRetryCommandsInError = pNbRetry;
			mSpecialTimeOut = pSpecialTimeOut;
			// Both stored timeouts start at TIMEOUT_DISABLED. They only take effect when
			// mSpecialTimeOut is set.
			_timeOutWrite = TIMEOUT_DISABLED;
			_timeOutRead = TIMEOUT_DISABLED;
		}


		#region Public methods

		/// <summary>
		/// Opens this instance.
		/// </summary>
		/// <returns></returns>
		internal bool Open()
		{
			return Open_p();

		}

		/// <summary>
		/// Determines whether the communication object is connected.
		/// </summary>
		/// <returns>
		///   <c>true</c> if connected; otherwise, <c>false</c>.
		/// </returns>
		internal bool IsOpen()
		{
			return _serialComObject.IsConnected();
		}


		/// <summary>
		/// Reinitializes the com Port.
		/// </summary>
		/// <returns></returns>
		internal bool ReinitPort()
		{
			return _serialComObject.ReinitSerialPort();
		}

		/// <summary>
		/// Cancels this instance.
		/// </summary>
		internal void Cancel()
		{

			_serialComObject.Abort();

		}


		/// <summary>
		/// Tries all baud rate.
		/// </summary>
		/// <returns></returns>
		internal bool TryBaudRates()
		{
			return TryBaudRates_p();

		}

		/// <summary>
		/// Closes the Communications serial port
		/// </summary>
		/// <param name="pReinitToDefaultBaudRate"></param>
		/// <returns></returns>
		internal bool Close(bool pReinitToDefaultBaudRate)
		{
			return Close_p(pReinitToDefaultBaudRate);
		}

		/// <summary>
		/// Waits for bytes.
		/// </summary>
		/// <param name="pData">The pData.</param>
		/// <param name="pTimeOut">The pTimeOut.</param>
		/// <returns></returns>
		internal int WaitForBytes(ref byte[] pData, ulong pTimeOut)
		{
			// Maps the boolean receive result to 0 for success and 1 for failure.
			return ((_serialComObject.ReceiveSlave(ref pData, pTimeOut)) ? 0 : 1);
		}

		/// <summary>
		/// Waits for non formatted bytes.
		/// </summary>
		/// <param name="pData">The pData.</param>
		/// <param name="pTimeOut">The pTimeOut.</param>
		/// <returns></returns>
		internal int WaitForNonFormattedBytes(ref byte[] pData, ulong pTimeOut)
		{
			return ((_serialComObject.ReceiveBytes(ref pData, pTimeOut)));
		}

		/// <summary>
		/// Set the gauge in Com mode
		/// </summary>
		/// <returns></returns>
		internal bool SetModeCom()
		{
			return SetModeCom_p();
		}

		/// <summary>
		/// Selects the pBaudRate.
		/// </summary>
		/// <param name="pBaudRate">The pBaudRate.</param>
		/// <returns></returns>
		internal bool SelectBaudRate(string pBaudRate)
		{
            return SelectBaudRate_p(pBaudRate);
		}

		/// <summary>
		/// Sends the test mode.
		/// </summary>
		/// <param name="pTestModeNumber">The test mode number.</param>
		/// <returns></returns>
		internal bool SendTestMode(byte pTestModeNumber)
		{
            return SendTestMode_p(pTestModeNumber);
		}

		/// <summary>
		/// Selects the pBaudRate in real time mode
		/// </summary>
		/// <param name="pBaudRate">The pBaudRate.</param>
		/// <returns></returns>
		internal bool SelectBaudRateRealTime(string pBaudRate)
		{
            return SelectBaudRateRealTime_p(pBaudRate);
		}

		/// <summary>
		/// Gets the baud rate.
		/// </summary>
		/// <returns></returns>
		internal int GetBaudRate()
		{
            return GetBaudRate_p();
		}

		/// <summary>
		/// Selects the port pBaudRate.
		/// </summary>
		/// <param name="pBaudRate">The pBaudRate.</param>
		/// <returns></returns>
		internal bool SelectPortBaudRate(string pBaudRate)
		{
			// The rate string must parse as an int, or int.Parse throws. This changes only the
			// local port, not the gauge.
			return _serialComObject.SelectBaudRatePort(int.Parse(pBaudRate));
		}

		/// <summary>
		/// Sets the upload state.
		/// </summary>
		/// <returns></returns>
		internal bool SetUploadState()
		{
			return SetUploadState_p();

		}

		/// <summary>
		/// Sets the OMAP upload state.
		/// </summary>
		/// <returns></returns>
		internal bool SetOMAPUploadState()
		{
            return SetOMAPUploadState_p();
		}

		/// <summary>
		/// Sets the OMAP upload state_ recup.
		/// </summary>
		/// <returns></returns>
		internal bool SetOMAPUploadState_Recup()
		{
            return SetOMAPUploadStateRecup_p();
		}

		/// <summary>
		/// Sends the upload block.
		/// </summary>
		/// <param name="pBlockToSend">The pBlockToSend.</param>
		/// <returns></returns>
        internal bool SendUploadBlock(byte[] pBlockToSend)
        {
            return SendUploadBlock_p(pBlockToSend);        
        }
		/// <summary>
		/// Sets the tool long block.
		/// </summary>
		/// <param name="pCommand">The pCommand.</param>
		/// <param name="pStartBlock">The p start block.</param>
		/// <param name="pNumberOfBlocks">The p number of blocks.</param>
		/// <param name="pDataToSend">The p data to send.</param>
		/// <param name="pSwappAddress">if set to <c>true</c> [p swapp address].</param>
		/// <returns></returns>
		internal bool SetToolLongBlock(byte pCommand, UInt32 pStartBlock, UInt32 pNumberOfBlocks, byte[] pDataToSend,
		                               bool pSwappAddress)
		{
            return SetToolLongBlock_p(pCommand, pStartBlock, pNumberOfBlocks, pDataToSend, pSwappAddress);
		}

		/// <summary>
		/// Writes the flash wamer call back.
		/// </summary>
		/// <param name="pStartAddress">The pStartAddress.</param>
		/// <param name="pDataToSend">The pDataToSend.</param>
		/// <returns></returns>
		internal bool WriteFlashWamerCallBack(UInt32 pStartAddress, byte[] pDataToSend)
		{
            return WriteFlashWamerCallBack_p(pStartAddress, pDataToSend);
		}

		/// <summary>
		/// Erases the eep rom.
		/// </summary>
		/// <returns></returns>
		internal bool EraseEEPROM()
		{

			return EraseEEPROM_p();

		}

		/// <summary>
		/// Erases the flash.
		/// </summary>
		/// <returns></returns>
		internal bool EraseFlash()
		{

			return EraseFlash_p();

		}

		/// <summary>
		/// Starts the tool.
		/// </summary>
		/// <param name="pReadBeeps">The pReadBeeps.</param>
		/// <param name="pIsMUMTool">if set to <c>true</c> [pIsMUMTool].</param>
		/// <param name="pNumberOfBeeps">The pNumberOfBeeps.</param>
		/// <returns></returns>
		internal bool StartTool(out ArrayList pReadBeeps, bool pIsMUMTool, int pNumberOfBeeps)
		{
            return StartTool_p(out pReadBeeps, pIsMUMTool, pNumberOfBeeps);
		}

		internal bool StartTool(bool pIsMUMTool)
		{
            return StartTool_p(pIsMUMTool);
		}

		internal bool Disconnect_Channel()
		{
			return Disconnect_Channel_p();
		}
		#endregion
		#region memory functions

		/// <summary>
		/// Reads the aeep rom.
		/// </summary>
		/// <param name="pBlockNumber">The pBlockNumber.</param>
		/// <param name="pNumberOfBlocks">The p number of blocks.</param>
		/// <param name="pData">The pData.</param>
		/// <returns></returns>
		internal bool ReadEEProm(UInt16 pBlockNumber, UInt16 pNumberOfBlocks, ref byte[] pData)
		{
            return ReadEEProm_p(pBlockNumber, pNumberOfBlocks, ref pData);
		}

		/// <summary>
		/// Writes the eep rom.
		/// </summary>
		/// <param name="pBlockNumber">The pBlockNumber.</param>
		/// <param name="pData">The pData.</param>
		/// <returns></returns>
		internal bool WriteEEProm(UInt16 pBlockNumber, byte[] pData)
		{
            return WriteEEProm_p(pBlockNumber, pData);
		}

		/// <summary>
		/// Reads the sector.
		/// </summary>
		/// <param name="pSectorNumber">The p sector number.</param>
		/// <param name="pNumberOfBlocks">The p number of blocks.</param>
		/// <param name="pData">The pData.</param>
		/// <returns></returns>
		internal bool ReadSector(UInt16 pSectorNumber, UInt16 pNumberOfBlocks, ref byte[] pData)
		{
            return ReadSector_p(pSectorNumber, pNumberOfBlocks, ref pData);
		}

		/// <summary>
		/// Writes the sector.
		/// </summary>
		/// <param name="pSectorNumber">The pSectorNumber.</param>
		/// <param name="pOffset">The pOffset.</param>
		/// <param name="pData">The pData.</param>
		/// <returns></returns>
		internal bool WriteSector(UInt16 pSectorNumber, UInt16 pOffset, byte[] pData)
		{
            return WriteSector_p(pSectorNumber, pOffset, pData);
		}

		/// <summary>
		/// Erases the sector.
		/// </summary>
		/// <param name="pSectorNumber">The pSectorNumber.</param>
		/// <returns></returns>
		internal bool EraseSector(UInt16 pSectorNumber)
		{

            return EraseSector_p(pSectorNumber);
		}

		/// <summary>
		/// Reads the block data.
		/// </summary>
		/// <param name="pBlockNumber">The pBlockNumber.</param>
		/// <param name="pNumberOfBlocks">The p number of blocks.</param>
		/// <param name="pData">The pData.</param>
		/// <returns></returns>
		internal bool ReadBlockData(UInt32 pBlockNumber, UInt16 pNumberOfBlocks, ref byte[] pData)
		{
            return ReadBlockData_p(pBlockNumber, pNumberOfBlocks, ref pData);		
        }
		#endregion

		#region Commands functions

		/// <summary>
		/// Gets the last error.
		/// </summary>
		/// <returns></returns>
		internal SERIAL_ERRORS GetLastError()
		{
			return mLastError;
		}

		/// <summary>
		/// Gets the last error message.
		/// </summary>
		/// <returns></returns>
		internal string GetLastErrorMessage()
		{
			return GetLastErrorMessage_p();

		}

		/// <summary>
		/// Sets the battery block.
		/// </summary>
		/// <param name="pBlockNumber">The pBlockNumber.</param>
		/// <param name="pBatteryBlock">The pBatteryBlock.</param>
		/// <returns></returns>
		internal bool SetBatteryBlock(byte pBlockNumber, byte[] pBatteryBlock)
		{
			return SetBatteryBlock_p(pBlockNumber, pBatteryBlock);
		}

		/// <summary>
		/// Fills the serial port with messages.
		/// </summary>
		/// <param name="pMaxFill">The max amount of messages that is sent to the gauge</param>
		/// <returns></returns>
		internal bool FillSerialPort(int pMaxFill)
		{
			return FillSerialPort_p(pMaxFill);
		}

		/// <summary>
		/// Clear the COM Port input buffer
		/// </summary>
		internal void ClearInputBuffer()
		{
			_serialComObject.ClearRXBuffer();
		}


		/// <summary>
		/// Selects the Tool Type
		/// </summary>
		/// <param name="pToolID"></param>
		/// <returns></returns>
		internal bool GetToolIdAndMaxBaudRate(out byte pToolID, out long pMaxBaudRate, out double pFirmwareVersion)
		{
			return GetToolIdAndMaxBaudRate_p(out pToolID, out pMaxBaudRate, out pFirmwareVersion);

		}

		/// <summary>
		/// Gets the spec parameter.
		/// </summary>
		/// <param name="pParameterName">The p parameter name.</param>
		/// <param name="pParameterValue">The p parameter value.</param>
		/// <returns></returns>
		internal bool GetSpecParameter(string[] pParameterName, out object[] pParameterValue)
		{
			return GetSpecParameter_p(pParameterName, out pParameterValue);

		}

		/// <summary>
		/// Reads the block tool.
		/// </summary>
		/// <param name="pData">The pData.</param>
		/// <returns></returns>
		internal bool ReadBlockTool(out byte[] pData)
		{
            return ReadBlockTool_p(out pData);
		}

		/// <summary>
		/// Gets the battery block.
		/// </summary>
		/// <param name="pStartRead">The pStartRead.</param>
		/// <param name="pNumberOfBlocks">The p number of blocks.</param>
		/// <param name="pData">The pData.</param>
		/// <returns></returns>
		internal bool GetBatteryBlock(byte pStartRead, byte pNumberOfBlocks, ref byte[] pData)
		{
			return GetBatteryBlock_p(pStartRead, pNumberOfBlocks, ref pData);

		}

		/// <summary>
		/// Stops the tool.
		/// </summary>
		/// <returns></returns>
		internal bool StopTool()
		{
            return StopTool_p();
		}

		/// <summary>
		/// Returns whether the boot transmission went ok and the tool answered to us after boot.
		/// </summary>
		/// <returns></returns>
		internal bool BootOK()
		{
			return BootOK_p();
		}

		/// <summary>
		/// Switches the RS232 slot.
		/// </summary>
		/// <param name="pMode">The pMode.</param>
		/// <param name="pGaugeNumber">The pGaugeNumber.</param>
		/// <param name="pUseTimeOut">if set to <c>true</c> [pUseTimeOut].</param>
		/// <returns></returns>
		internal bool SwitchRS232Slot(SWITCH_RS232_SLOT_MODE pMode, int pGaugeNumber, bool pUseTimeOut)
		{
            return SwitchRS232Slot_p(pMode, pGaugeNumber, pUseTimeOut);
		}


		/// <summary>
		/// Sends the bytes.
		/// </summary>
		/// <param name="pBytesToSend">The pBytesToSend.</param>
		/// <param name="pWaitForAnswer">if set to <c>true</c> [pWaitForAnswer].</param>
		/// <returns></returns>
		internal bool SendBytes(byte[] pBytesToSend, bool pWaitForAnswer)
		{

            return SendBytes_p(pBytesToSend, pWaitForAnswer);
		
        }

		/// <summary>
		/// Sets timeouts actually used
		/// </summary>
		/// <param name="pTimeOutRead">The p time out read.</param>
		/// <param name="pTimeOutWrite">The p time out write.</param>
		internal void SetTimeOuts(int pTimeOutRead, int pTimeOutWrite)
		{

			SetTimeOuts_p(pTimeOutRead, pTimeOutWrite);

		}

		/// <summary>
		/// Reads the mapping.
		/// </summary>
		/// <param name="pSlotNumber">The p slot number.</param>
		/// <param name="pAddresses">The addresses read.</param>
		/// <returns></returns>
		internal bool ReadMapping(int pSlotNumber, out List<MappingMemoryAdress> pAddresses)
		{
            return ReadMapping_p(pSlotNumber, out pAddresses);
		}

		/// <summary>
		/// Gets the real time data.
		/// </summary>
		/// <param name="pTimeStamp">The p time stamp.</param>
		/// <param name="pPressureMeasure">The p pressure measure.</param>
		/// <param name="pTemperatureMeasure">The p temperature measure.</param>
		/// <param name="pRawPressure">The p raw pressure.</param>
		/// <param name="pRawTemperature">The p raw temperature.</param>
		/// <returns></returns>
		internal bool GetRealTimeData(out ulong pTimeStamp, out double pPressureMeasure, out double pTemperatureMeasure, out ulong pRawPressure, out ulong pRawTemperature)
		{
            return GetRealTimeData_p(out pTimeStamp, out pPressureMeasure, out pTemperatureMeasure, out pRawPressure, out pRawTemperature);
		}

		/// <summary>
		/// Changes the sampling time.
		/// </summary>
		/// <param name="pNewSamplingTime">The p new sampling time.</param>
		/// <returns></returns>
		internal bool ChangeSamplingTime(byte pNewSamplingTime)
		{
			return ChangeSamplingTime_p(pNewSamplingTime);
		}


		/// <summary>
		/// Sets the real time date time.
		/// </summary>
		/// <param name="pDateTime">The p date time.</param>
		/// <param name="pRawPressure">The p raw pressure.</param>
		/// <param name="pRawTemperature">The p raw temperature.</param>
		/// <param name="pNearestDateTime">The p nearest date time.</param>
		/// <returns></returns>
		internal bool SetRealTimeDateTime(DateTime pDateTime, out ulong pRawPressure, out ulong pRawTemperature,
		                                  out DateTime pNearestDateTime)
		{
			return SetRealTimeDateTime_p(pDateTime, out pRawPressure, out pRawTemperature, out pNearestDateTime);
		}

		/// <summary>
		/// Sets the RTS.
		/// </summary>
		/// <param name="pState">if set to <c>true</c> [state].</param>
		/// <returns></returns>
		internal bool SetRTS(bool pState)
		{
			return _serialComObject.SetRTS(pState);
		}

		/// <summary>
		/// Gets the identifier.
		/// </summary>
		/// <param name="pIdentifier">The pIdentifier.</param>
		/// <returns></returns>
		internal bool GetIdentifier(out byte[] pIdentifier)
		{
            return GetIdentifier_p(out pIdentifier);
		}

		/// <summary>
		/// Gets the physical readings.
		/// </summary>
		/// <param name="pPhysicalReadings">The pPhysicalReadings.</param>
		/// <returns></returns>
		internal bool GetPhysicalReadings(out byte[] pPhysicalReadings)
		{
			return GetPhysicalReadings_p(out pPhysicalReadings);
		}

		/// <summary>
		/// Gets the beep.
		/// </summary>
		/// <param name="pBeepData">The pBeepData.</param>
		/// <returns></returns>
		internal bool GetBeep(out byte[] pBeepData)
		{
            return GetBeep_p(out pBeepData);
		}

		/// <summary>
		/// Gets the listen.
		/// </summary>
		/// <param name="pReadBeeps">The pReadBeeps.</param>
		/// <returns></returns>
		internal bool GetListen(out ArrayList pReadBeeps)
		{
            return GetListen_p(out pReadBeeps);
		}

		/// <summary>
		/// Gets the status.
		/// </summary>
		/// <param name="pStatusData">The pStatusData.</param>
		/// <returns></returns>
		internal bool GetStatus(out byte[] pStatusData)
		{
            return GetStatus_p(out pStatusData);
		}

		/// <summary>
		/// Sets the identifier.
		/// </summary>
		/// <param name="pIdentifier">The pIdentifier.</param>
		/// <returns></returns>
		internal bool SetIdentifier(byte[] pIdentifier)
		{
			return SetIdentifier_p(pIdentifier);
		}


		/// <summary>
		/// Gets the cable identifier.
		/// </summary>
		/// <param name="pReadBytes">The p read bytes.</param>
		/// <returns></returns>
		internal bool GetCableIdentifier(out byte[] pReadBytes)
		{
			return GetCableIdentifier_p(out pReadBytes);
		}

		/// <summary>
		/// Gets the specified p read bytes.
		/// </summary>
		/// <param name="pReadBytes">The p read bytes.</param>
		/// <param name="pChannel"></param>
		/// <returns></returns>
		internal bool Get(out byte[] pReadBytes, byte pChannel)
		{
			return Get_p(out pReadBytes, pChannel);
		}

		/// <summary>
		/// Selects the channel.
		/// </summary>
		/// <param name="pChannel">The pChannel.</param>
		/// <returns></returns>
		internal bool SelectChannel(byte pChannel)
		{
			return SelectChannel_p(pChannel);
		}

		#endregion
		#region private methods

		/// <summary>
		/// Gets the beep_p.
		/// </summary>
		/// <param name="mBeepData">The beep data.</param>
		/// <returns></returns>
		internal bool GetBeep_p(out byte[] mBeepData)
		{
			bool ret = true;
			if (SendCommand(COMMAND.PC_REQUEST_BEEP.GetValue(), null, TIMEOUT_READ, out mBeepData, false, null, true) !=
				SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR)
			{
				ret = false;
			}

			return ret;
		}

		/// <summary>
		/// Gets the listen_p.
		/// </summary>
		/// <param name="pReadBeeps">The p read beeps.</param>
		/// <returns></returns>
		internal bool GetListen_p(out ArrayList pReadBeeps)
		{
			bool result = true;
			pReadBeeps = new ArrayList();

			clBeepBlock[] readBeep;

			// Listen request parameters are 0x01 and 0x05. Three beep frames are then read.
			byte[] mParameters = new byte[2];
			mParameters[0] = 0x01;
			mParameters[1] = 0x05;

			if (SendCommand(COMMAND.PC_REQUEST_BEEP.GetValue(), mParameters, TIMEOUT_READ, out mDummyData, false, null, true) !=
				SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR)
			{
				result = false;
			}

			if (result)
			{
				result = ToolBeep(out readBeep, 3);

				for (int lLoop = 0; lLoop < readBeep.Length; lLoop++)
				{
					if (readBeep[lLoop] != null)
						pReadBeeps.Add(readBeep[lLoop].GetString());
				}
			}

			return result;
		}

		/// <summary>
		/// Gets the status_p.
		/// </summary>
		/// <param name="pStatusData">The p status data.</param>
		/// <returns></returns>
		internal bool GetStatus_p(out byte[] pStatusData)
		{
			bool ret = true;
			if (SendCommand(COMMAND.PC_REQUEST_STATUS.GetValue(), null, TIMEOUT_READ, out pStatusData, false, null, true) !=
				SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR)
				ret = false;
			return ret;
		}

		/// <summary>
		/// Selects the channel_p.
		/// </summary>
		/// <param name="pChannel">The p channel.</param>
		/// <returns></returns>
		internal bool SelectChannel_p(byte pChannel)
		{
			bool ret = true;

			byte[] mReadBytes;
			byte[] mParameters = new byte[1];
			mParameters[0] = pChannel;

			if (SendCommand(COMMAND.PC_SELECT_CHANNEL_COMMAND.GetValue(), mParameters, TIMEOUT_READ, out mReadBytes, false,
			                null, true) != SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR)
			{
				ret = false;
			}

			return ret;
		}

		/// <summary>
		/// Gets the physical readings_p.
		/// </summary>
		/// <param name="pPhysicalReadings">The p physical readings.</param>
		/// <returns></returns>
		internal bool GetPhysicalReadings_p(out byte[] pPhysicalReadings)
		{
			bool ret = true;

			byte[] mPhysicalReadings;
			if (SendCommand(COMMAND.PC_PHYSICAL_READING.GetValue(), null, LONG_TIMEOUT_READ, out mPhysicalReadings, false,
			                null, true) != SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR)
				ret = false;
			// The result is always 252 bytes: a shorter reply is zero-padded and a longer one is
			// cut. In loopback mode it stays all zero.
			pPhysicalReadings = new byte[252];
			if (!IsLoopbackMode())
				Array.Copy(mPhysicalReadings, 0, pPhysicalReadings, 0, Math.Min(pPhysicalReadings.Length, mPhysicalReadings.Length));
			return ret;
		}

		/// <summary>
		/// Gets the identifier_p.
		/// </summary>
		/// <param name="pIdentifier">The pIdentifier.</param>
		/// <returns></returns>
		internal bool GetIdentifier_p(out byte[] pIdentifier)
		{
			bool ret = true;


			byte[] mIdentifierBytes;
			if (SendCommand(COMMAND.PC_READ_NAME_AND_SERIAL.GetValue(), null, TIMEOUT_READ, out mIdentifierBytes, false, null, true) !=
				SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR)
				ret = false;
			// The identifier is always one 32-byte EEPROM block, padded or cut to that size.
			pIdentifier = new byte[EEPROM_BLOCK_SIZE];
			if (!IsLoopbackMode())
				Array.Copy(mIdentifierBytes, 0, pIdentifier, 0, Math.Min(pIdentifier.Length, mIdentifierBytes.Length));
			return ret;
		}

		/// <summary>
		/// Sets the identifier_p.
		/// </summary>
		/// <param name="pIdentifier">The pIdentifier.</param>
		/// <returns></returns>
		internal bool SetIdentifier_p(byte[] pIdentifier)
		{
			bool ret = true;

			byte[] mReadBytes;
			byte[] mParametersIdent = new byte[pIdentifier.Length + 1];
			// A 0x00 byte goes in front of the identifier bytes in the write frame.
			mParametersIdent[0] = 0x00;
			Array.Copy(pIdentifier, 0, mParametersIdent, 1, pIdentifier.Length);

			if (SendCommand(COMMAND.PC_WRITE_NAME_AND_SERIAL.GetValue(), mParametersIdent, TIMEOUT_READ, out mReadBytes, false,
			                null, true) != SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR)
			{
				ret = false;
			}

			return ret;
		}

		/// <summary>
		/// Gets the cable identifier_p.
		/// </summary>
		/// <param name="pReadBytes">The p read bytes.</param>
		/// <returns></returns>
		internal bool GetCableIdentifier_p(out byte[] pReadBytes)
		{
			bool ret = true;


			byte[] mCableIdentifierBytes;
			// The cable identifier read waits up to 30 s. The reply is fitted into 32 bytes.
			if (SendCommand(COMMAND.PC_GET.GetValue(), null, 30000, out mCableIdentifierBytes, false, null, true) !=
				SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR)
				ret = false; // Cable Data
			pReadBytes = new byte[EEPROM_BLOCK_SIZE];
			if (!IsLoopbackMode())
				Array.Copy(mCableIdentifierBytes, 0, pReadBytes, 0, Math.Min(pReadBytes.Length, mCableIdentifierBytes.Length));
			return ret;
		}

		/// <summary>
		/// Gets the specified pReadBytes.
		/// </summary>
		/// <param name="pReadBytes">The p read bytes.</param>
		/// <returns></returns>
		internal bool Get_p(out byte[] pReadBytes, byte pChannel)
		{
			bool ret = true;

			byte[] mParameters = null;
			mParameters = new byte[1];
			mParameters[0] = pChannel;

			byte[] mCableIdentifierBytes;
			if (SendCommand(COMMAND.PC_GET.GetValue(), mParameters, LONG_TIMEOUT_READ, out mCableIdentifierBytes, false, null,
			                true) != SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR)
				ret = false; // Cable Data
			// Unlike the fixed-size reads, this returns exactly the reply length, and it is empty
			// on failure.
			pReadBytes = new byte[mCableIdentifierBytes.Length];
			if (!IsLoopbackMode())
				Array.Copy(mCableIdentifierBytes, 0, pReadBytes, 0, mCableIdentifierBytes.Length);
			return ret;
		}

		/// <summary>
		/// Sets the real time date time_p.
		/// </summary>
		/// <param name="pDateTime">The p date time.</param>
		/// <param name="pRawPressure">The p raw pressure.</param>
		/// <param name="pRawTemperature">The p raw temperature.</param>
		/// <param name="pNearestDateTime">The p nearest date time.</param>
		/// <returns></returns>
		private bool SetRealTimeDateTime_p(DateTime pDateTime, out ulong pRawPressure, out ulong pRawTemperature,
		                                   out DateTime pNearestDateTime)
		{
			bool ret = true;

			pRawPressure = 0;
			pRawTemperature = 0;
			pNearestDateTime = DateTime.Now;

			try
			{


				// The time goes out as 32-bit seconds in the platform byte order. The result is
				// false if the value does not fit in 32 bits.
				byte[] parameters = BitConverter.GetBytes((UInt32) clDate.GetSecondsFromDateTime(pDateTime));

				byte[] mRealTimeData;
				SERIAL_ERRORS err = SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR;
				err = SendCommand(COMMAND.PC_SET_TIME.GetValue(), parameters, TIMEOUT_READ, out mRealTimeData, false, null, false);
				if (err != SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR)
				{
					// A failure shows a message box, so this must run where a UI message loop is
					// allowed.
					MessageBox.Show(err.ToString());
					return false;
				}

				byte[] bRawPressure = new byte[4];
				byte[] bRawTemperature = new byte[4];
				byte[] bTimeStamp = new byte[4];


				// Reply layout: byte 0 is skipped, raw pressure is at 1–3, raw temperature at 4–6,
				// and the timestamp at 7–10. A shorter reply throws, and the catch turns that into
				// false.
				int indexRead = 1;

				/* Pressure */
				Array.Copy(mRealTimeData, indexRead, bRawPressure, 0, 3);

				// Each 3-byte raw value is copied into a zeroed 4-byte buffer and read as
				// little-endian on this platform. For example, bytes 10 20 30 (hex) give 0x302010.
				pRawPressure = BitConverter.ToUInt32(bRawPressure, 0);
				indexRead += 3;

				/* Temperature */
				Array.Copy(mRealTimeData, indexRead, bRawTemperature, 0, 3);

				pRawTemperature = BitConverter.ToUInt32(bRawTemperature, 0);
				indexRead += 3;


				/* Time Stamp */
				Array.Copy(mRealTimeData, indexRead, bTimeStamp, 0, 4);
				pNearestDateTime = clDate.GetDateTimeFromSeconds(BitConverter.ToUInt32(bTimeStamp, 0));
			}
			catch (Exception)
			{
				ret = false;
			}

			return ret;
		}

		/// <summary>
		/// Changes the sampling time_p.
		/// </summary>
		/// <param name="pNewSamplingTime">The p new sampling time.</param>
		/// <returns></returns>
		private bool ChangeSamplingTime_p(byte pNewSamplingTime)
		{
			bool ret = true;

			try
			{
				byte[] mParameter = new byte[1];
				mParameter[0] = pNewSamplingTime;

				byte[] mRealTimeData;
				SERIAL_ERRORS err = SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR;
				err = SendCommand(COMMAND.PC_CHANGE_AUDIT_TIME.GetValue(), mParameter, TIMEOUT_READ, out mRealTimeData, false,
				                  null, false);
				if (err != SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR)
				{
					MessageBox.Show(err.ToString());
					return false;
				}
			}
			catch (Exception)
			{
				ret = false;
			}

			return ret;
		}


		/// <summary>
		/// Disables the RTS call back.
		/// </summary>
		private void DisableRTSCallBack()
		{
			// The pause before raising RTS uses the same 100 ms delay as baud rate probing.
			Thread.Sleep(DELAY_TRY_BAUD_RATES);
			SetRTS(true);
		}

		/// <summary>
		/// Gets the real time data_p.
		/// </summary>
		/// <param name="pTimeStamp">The p time stamp.</param>
		/// <param name="pPressureMeasure">The p pressure measure.</param>
		/// <param name="pTemperatureMeasure">The p temperature measure.</param>
		/// <param name="pRawPressure">The p raw pressure.</param>
		/// <param name="pRawTemperature">The p raw temperature.</param>
		/// <returns></returns>
		private bool GetRealTimeData_p(out ulong pTimeStamp, out double pPressureMeasure, out double pTemperatureMeasure,
		                               out ulong pRawPressure, out ulong pRawTemperature)
		{
			bool ret = true;
			pTimeStamp = 0;
			pPressureMeasure = 0;
			pTemperatureMeasure = 0;
			pRawPressure = 0;
			pRawTemperature = 0;


			try
			{
				// Reconnect if the connection was closed in the meantime
				if (!(_serialComObject.IsConnected()))
				{
					_serialComObject.OpenCOM(mComPort);
				}

				byte[] mRealTimeData;
				SERIAL_ERRORS err = SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR;
				err = SendCommand(COMMAND.PC_REAL_TIME_MEASURES.GetValue(), null, SHORT_TIMEOUT_READ, out mRealTimeData, false,
				                  null, false);
				if (err != SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR)
				{
					return false;
				}

				// In loopback mode no bytes arrive, so fixed readings of 1 and 20 with the current
				// time are returned.
				if (IsLoopbackMode())
				{
					pTimeStamp = clDate.GetSecondsFromDateTime(DateTime.Now);
					pPressureMeasure = 1;
					pTemperatureMeasure = 20;
					pRawPressure = 0;
					pRawTemperature = 0;
					return true;
				}

				// Reply layout: timestamp uint32 at 0, pressure float at 4, temperature float at
				// 8, raw pressure 3 bytes at 12, raw temperature 3 bytes at 15. That is 18 bytes,
				// and a shorter reply ends in the catch with false.
				int indexRead = 0;

				/* Time Stamp */
				pTimeStamp = BitConverter.ToUInt32(mRealTimeData, indexRead);
				indexRead += 4;
				/* Pressure */
				pPressureMeasure = BitConverter.ToSingle(mRealTimeData, indexRead);
				indexRead += 4;

				/* Temperature */
				pTemperatureMeasure = BitConverter.ToSingle(mRealTimeData, indexRead);
				indexRead += 4;

				byte[] bRawPressure = new byte[4];
				byte[] bRawTemperature = new byte[4];

				Array.Copy(mRealTimeData, indexRead, bRawPressure, 0, 3);

				pRawPressure = BitConverter.ToUInt32(bRawPressure, 0);
				indexRead += 3;

				/* Raw Temperature */
				Array.Copy(mRealTimeData, indexRead, bRawTemperature, 0, 3);

				pRawTemperature = BitConverter.ToUInt32(bRawTemperature, 0);
			}
			catch (Exception)
			{
				ret = false;
			}

			return ret;
		}

		/// <summary>
		/// Reads the mapping_p.
		/// </summary>
		/// <param name="pSlotNumber">The p slot number.</param>
		/// <param name="pAddresses">The addresses read.</param>
		/// <returns></returns>
		private bool ReadMapping_p(int pSlotNumber, out List<MappingMemoryAdress> pAddresses)
		{
			bool ret = true;

			pAddresses = new List<MappingMemoryAdress>();

			clMapping lMap = new clMapping();

			//Mapping is at the beginning of the block
			UInt16 lMappingAddress = (UInt16) (0x0258 + pSlotNumber*64);


			byte[] lData = new byte[FLASH_BLOCK_SIZE];

			MemoryStream mem = new MemoryStream(lData);
			BinaryReader reader = new BinaryReader(mem);

			ret = ReadBlockData_p(lMappingAddress, 1, ref lData); //Read the first block
			if (!ret)
				return ret;


			// The first block is parsed only for the header. The header says how many space
			// mappings follow, and that decides how many more blocks must be fetched.
			ret = lMap.ParseHeaderFromReader(reader);
			reader.Close();
			mem.Close();


			if (!ret)
				return ret;

			// Rounds the header plus all space mappings up to whole 1024-byte blocks. For example,
			// a 1100-byte total gives 2 blocks, and exactly 1024 bytes gives 1 block.
			int lFactor =
				(int)
				Math.Ceiling((lMap.GetHeaderMappingSize() + lMap.GetNumberOfSpaceMappingToRead()*lMap.GetSpaceMappingSize())/
				             (double) FLASH_BLOCK_SIZE);

			byte[] lData2 = new byte[lFactor*FLASH_BLOCK_SIZE];
			Array.Copy(lData, lData2, FLASH_BLOCK_SIZE);

			if (lFactor > 1)
			{
				//We have to read more
				byte[] lData3 = new byte[(lFactor - 1)*FLASH_BLOCK_SIZE];
				// The follow-up blocks start right after the first block. A failed read ends the
				// method with false.
				ret = ReadBlockData_p((UInt16) (lMappingAddress + 1), (UInt16) (lFactor - 1), ref lData3);
				if (!ret)
					return ret;
				Array.Copy(lData3, 0, lData2, FLASH_BLOCK_SIZE, lData3.Length);
			}


			//Reread the header
			mem = new MemoryStream(lData2);
			reader = new BinaryReader(mem);

			// The combined buffer is parsed again from offset zero of a new stream. The seek skips
			// the header that was already parsed, so the space mappings are read contiguously
			// across block boundaries.
			mem.Seek((long) lMap.GetHeaderMappingSize(), SeekOrigin.Begin);
			ret = lMap.ParseSpaceMappings(reader);
			if (!ret)
				return ret;
			pAddresses = lMap.GetBlocksToRead();


			reader.Close();
			mem.Close();

			return ret;
		}

		/// <summary>
		/// Sets the time outs_p.
		/// </summary>
		/// <param name="pTimeOutRead">The p time out read.</param>
		/// <param name="pTimeOutWrite">The p time out write.</param>
		private void SetTimeOuts_p(int pTimeOutRead, int pTimeOutWrite)
		{
			_timeOutRead = pTimeOutRead;
			_timeOutWrite = pTimeOutWrite;
		}

		/// <summary>
		/// Sends the bytes_p.
		/// </summary>
		/// <param name="pBytesToSend">The p bytes to send.</param>
		/// <param name="pWaitForAnswer">if set to <c>true</c> [p wait for answer].</param>
		/// <returns></returns>
		private bool SendBytes_p(byte[] pBytesToSend, bool pWaitForAnswer)
		{
			// The bytes are sent exactly as given, without framing. When pWaitForAnswer is false,
			// the zero timeout makes this fire and forget.
			return ((SendCommandDebug(pBytesToSend, ((pWaitForAnswer) ? TIMEOUT_READ : 0), out mDummyData, false) == 0));
		}

		/// <summary>
		/// Stops the tool_p.
		/// </summary>
		/// <returns></returns>
		private bool StopTool_p()
		{
			bool ret = true;

			if (ret)
				ret = (SendCommand(COMMAND.PC_STOP_TOOL.GetValue(), null, TIMEOUT_READ, out mDummyData, false, null, true) ==
				       SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR);
			// PCStopTool
			return ret;
		}

		/// <summary>
		/// Boots the OK_p.
		/// </summary>
		/// <returns></returns>
		private bool BootOK_p()
		{
			return (SendCommand(COMMAND.PC_BOOT_OK.GetValue(), null, TIMEOUT_READ, out mDummyData, false, null, true) ==
			        SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR); // PCBootOk
		}

		/// <summary>
		/// Reads the block data_p.
		/// </summary>
		/// <param name="pBlockNumber">The p block number.</param>
		/// <param name="pNumberOfBlocks">The p number of blocks.</param>
		/// <param name="pData">The p data.</param>
		/// <returns></returns>
		private bool ReadBlockData_p(UInt32 pBlockNumber, UInt16 pNumberOfBlocks, ref byte[] pData)
		{
			bool ret = true;

			UInt32 lCurrentBlock = pBlockNumber;

			do
			{
				SERIAL_ERRORS lres = SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR;
				byte[] lParameters = new byte[0];
				byte[] lReadBytes;
				byte lToolID;

				long lMaxBaudRate;
				double lFirmWareVersion;
				// The tool spec is read on every loop pass, so each data block costs extra round
				// trips. The tool ID chooses between the two read commands below.
				if (!GetToolIdAndMaxBaudRate_p(out lToolID, out lMaxBaudRate, out lFirmWareVersion))
					return false;

				// Tool type 66 uses the flash-warmer read with the full 32-bit start block,
				// byte-swapped. Other tools take a 16-bit block number that advances per block, so
				// block numbers above 65535 wrap for them.
				if (lToolID != 66)
				{
					lParameters = clByteConversion.UshortToBytes((UInt16) lCurrentBlock, false);
					lres = SendCommand(COMMAND.PC_GET_BLOCK.GetValue(), lParameters, TIMEOUT_READ, out lReadBytes, true, null, true);
					// PCGetBlock PCGetBlockMGP
				}
				else
				{
					lParameters = clByteConversion.swapUIntBytes(BitConverter.GetBytes(pBlockNumber));
					lres = SendCommand(COMMAND.PC_GET_FLASH_WARMER_DATA.GetValue(), lParameters, TIMEOUT_READ, out lReadBytes, true,
					                   null, true);
				}

				if (lres != SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR)
				{
					MessageBox.Show(lres.ToString());
					ret = false;
					break;
				}
				// Each answer must be exactly one 1024-byte block and must fit in pData at its
				// offset. For example, reading 3 blocks needs pData of at least 3072 bytes. In
				// loopback mode the answer is empty and pData is left untouched.
				if (!IsLoopbackMode() && ((lCurrentBlock - pBlockNumber)*FLASH_BLOCK_SIZE + lReadBytes.Length > pData.Length
				    || lReadBytes.Length != FLASH_BLOCK_SIZE)) return false;
				if (!IsLoopbackMode()) Array.Copy(lReadBytes, 0, pData, (lCurrentBlock - pBlockNumber)*FLASH_BLOCK_SIZE, FLASH_BLOCK_SIZE);

				lCurrentBlock++;
			} while ((lCurrentBlock - pBlockNumber) < pNumberOfBlocks);

			return ret;
		}

		/// <summary>
		/// Reads the eep rom_p.
		/// </summary>
		/// <param name="pBlockNumber">The p block number.</param>
		/// <param name="pNumberOfBlocks">The p number of blocks.</param>
		/// <param name="pData">The p data.</param>
		/// <returns></returns>
		private bool ReadEEProm_p(UInt16 pBlockNumber, UInt16 pNumberOfBlocks, ref byte[] pData)
		{
			bool ret = true;

			UInt16 lCurrentBlock = 0;

			do
			{
				// Block numbers are absolute (start plus index), while the offset in pData is
				// relative to the first block read.
				byte[] lParameters = clByteConversion.UshortToBytes((UInt16) (lCurrentBlock + pBlockNumber), false);
				// for operator it seem easier to deal with address of block than number of block
				byte[] lReadBytes;
				if (SendCommand(COMMAND.PC_GET_EEPROM_BLOCK.GetValue(), lParameters, TIMEOUT_READ, out lReadBytes, false, null,
				                true) != SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR) //PCGetEEPromBlock
				{
					ret = false;
					break;
				}
				// Every reply must be exactly 32 bytes, so pData must hold pNumberOfBlocks × 32
				// bytes. With pNumberOfBlocks 0, the do-while still reads one block.
				if (!IsLoopbackMode() &&
				    (lCurrentBlock*EEPROM_BLOCK_SIZE + lReadBytes.Length > pData.Length
				    || lReadBytes.Length != EEPROM_BLOCK_SIZE))
					return false;
				if (!IsLoopbackMode()) Array.Copy(lReadBytes, 0, pData, lCurrentBlock*EEPROM_BLOCK_SIZE, EEPROM_BLOCK_SIZE);

				lCurrentBlock++;
			} while (lCurrentBlock < pNumberOfBlocks);

			return ret;
		}

		/// <summary>
		/// Reads the sector_p.
		/// </summary>
		/// <param name="pSectorNumber">The p sector number.</param>
		/// <param name="pNumberOfBlocks">The p number of blocks.</param>
		/// <param name="pData">The p data.</param>
		/// <returns></returns>
		private bool ReadSector_p(UInt16 pSectorNumber, UInt16 pNumberOfBlocks, ref byte[] pData)
		{
			bool ret = true;

			UInt16 lCurrentBlock = 0;

			do
			{
				// Preparing the parameter to send
				byte[] lTmp1 = clByteConversion.UshortToBytes(pSectorNumber, true);
				// The offset sent is a byte offset inside the sector: block index × 32. For
				// example, index 4 gives 128 and index 8 gives 256.
				byte[] lTmp2 = clByteConversion.UshortToBytes((UInt16) (lCurrentBlock*EEPROM_BLOCK_SIZE), true);
				byte[] lParameters = new byte[4];

				Array.Copy(lTmp1, 0, lParameters, 0, 2);
				Array.Copy(lTmp2, 0, lParameters, 2, 2);

				byte[] lReadBytes;

				SERIAL_ERRORS err = SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR;
				err = SendCommand(COMMAND.PC_GET_SECTOR.GetValue(), lParameters, TIMEOUT_READ, out lReadBytes, false, null, true);
				if (err != SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR)
				{
					MessageBox.Show(err.ToString());
					ret = false;
					break;
				}

				// One request returns 128 bytes, which is four 32-byte blocks. That is why the
				// index advances by 4.
				if (!IsLoopbackMode() &&
				    (lCurrentBlock*EEPROM_BLOCK_SIZE + lReadBytes.Length > pData.Length
				    || lReadBytes.Length != 128))
					return false;
				if (!IsLoopbackMode()) Array.Copy(lReadBytes, 0, pData, lCurrentBlock*EEPROM_BLOCK_SIZE, 128);

				// A count that is not a multiple of 4 is rounded up to the next full 128-byte
				// request, so pData must be sized for that.
				lCurrentBlock += 4;
			} while (lCurrentBlock < pNumberOfBlocks);
			return ret;
		}

		/// <summary>
		/// Writes the sector_p.
		/// </summary>
		/// <param name="pSectorNumber">The p sector number.</param>
		/// <param name="pOffset">The p offset.</param>
		/// <param name="pData">The p data.</param>
		/// <returns></returns>
		private bool WriteSector_p(UInt16 pSectorNumber, UInt16 pOffset, byte[] pData)
		{
			bool ret = true;
			// Preparing the parameter to send
			byte[] lTmp1 = clByteConversion.UshortToBytes(pSectorNumber, true);
			// pOffset counts 32-byte blocks and is sent as a byte offset. For example, pOffset 3
			// is sent as 96.
			byte[] lTmp2 = clByteConversion.UshortToBytes((UInt16) (pOffset*EEPROM_BLOCK_SIZE), true);
			byte[] lParameters = new byte[4];

			Array.Copy(lTmp1, 0, lParameters, 0, 2);
			Array.Copy(lTmp2, 0, lParameters, 2, 2);

			// The frame is always 4 address bytes plus clConst.xAnyToolBlockSize data bytes. A
			// shorter pData is zero-padded, and a longer one throws from Array.Copy.
			byte[] lDataSend = new byte[clConst.xAnyToolBlockSize + lParameters.Length];

			Array.Copy(lParameters, 0, lDataSend, 0, lParameters.Length);
			Array.Copy(pData, 0, lDataSend, lParameters.Length, pData.Length);

			byte[] lReadBytes;

			ret = (SendCommand(COMMAND.PC_BURN_SECTOR.GetValue(), lDataSend, TIMEOUT_TRANSMIT, out lReadBytes, false, null, true) ==
			       SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR); //PCBurnSector
			return ret;
		}

		/// <summary>
		/// Erases the sector_p.
		/// </summary>
		/// <param name="pSectorNumber">The p sector number.</param>
		/// <returns></returns>
		private bool EraseSector_p(UInt16 pSectorNumber)
		{
			bool ret = true;
			// Preparing the parameter to send
			byte[] lTmp1 = clByteConversion.UshortToBytes(pSectorNumber, true);
			byte[] lParameters = new byte[2];

			Array.Copy(lTmp1, 0, lParameters, 0, 2);

			byte[] lReadBytes;

			ret = (SendCommand(COMMAND.PC_ERASE_SECTOR.GetValue(), lParameters, TIMEOUT_TRANSMIT, out lReadBytes, false, null, true) ==
			       SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR);
			return ret;
		}

		/// <summary>
		/// Writes the eep rom_p.
		/// </summary>
		/// <param name="pBlockNumber">The p block number.</param>
		/// <param name="pData">The p data.</param>
		/// <returns></returns>
		private bool WriteEEProm_p(UInt16 pBlockNumber, byte[] pData)
		{
			bool ret = true;
			byte[] lTmp1 = clByteConversion.UshortToBytes(pBlockNumber, false);
			// Two block-number bytes plus a fixed-size data block. pData must not be longer than
			// clConst.xAnyToolBlockSize, and shorter data is zero-padded.
			byte[] lDataSend = new byte[clConst.xAnyToolBlockSize + 2];

			Array.Copy(lTmp1, 0, lDataSend, 0, lTmp1.Length);
			Array.Copy(pData, 0, lDataSend, lTmp1.Length, pData.Length);

			byte[] lReadBytes;

			ret = (SendCommand(COMMAND.PC_BURN_BLOCK.GetValue(), lDataSend, TIMEOUT_TRANSMIT, out lReadBytes, false, null, true) ==
			       SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR); //PCBurnEEPromBlock
			return ret;
		}

		/// <summary>
		/// Reads the block tool_p.
		/// </summary>
		/// <param name="pData">The p data.</param>
		/// <returns></returns>
		private bool ReadBlockTool_p(out byte[] pData)
		{
			bool ret = true;

			byte lCurrentBlock = 0;
			byte lNumberOfBlocks = 4;

			byte[] lParameters = new byte[1];

			// The spec is read as four 32-byte blocks numbered from 1, for 128 bytes in total.
			pData = new byte[ANY_TOOL_SPEC_SIZE*EEPROM_BLOCK_SIZE];

			do
			{
				lParameters[0] = (byte) (lCurrentBlock + 1);
				byte[] lReadBytes;

				if (SendCommand(COMMAND.PC_GET_TOOL_SPEC1.GetValue(), lParameters, TIMEOUT_READ, out lReadBytes, false, null, true) !=
				    SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR) //PCGetToolSpec1
				{
					ret = false;
					break;
				}

				if (!IsLoopbackMode() &&
				    (lCurrentBlock*EEPROM_BLOCK_SIZE + lReadBytes.Length > pData.Length
				    || lReadBytes.Length != EEPROM_BLOCK_SIZE))
					return false;
				if (!IsLoopbackMode()) Array.Copy(lReadBytes, 0, pData, lCurrentBlock*EEPROM_BLOCK_SIZE, EEPROM_BLOCK_SIZE);

				lCurrentBlock++;
			} while (lCurrentBlock < lNumberOfBlocks);

			return ret;
		}

		/// <summary>
		/// Gets the spec parameter_p.
		/// </summary>
		/// <param name="pParameterName">The p parameter name.</param>
		/// <param name="pParameterValue">The p parameter value.</param>
		/// <returns></returns>
		private bool GetSpecParameter_p(string[] pParameterName, out object[] pParameterValue)
		{
			bool ret = true;
			pParameterValue = new object[0];
			clSpec cSpec = null;

			// This method opens the port itself and closes it at the end with a reset to the
			// default baud rate. A caller that has already switched to a fast rate loses that
			// rate. The early returns leave the port open.
			Open();

			byte[] pData;
			if (!ReadBlockTool(out pData))
				return false;

			if (!IsLoopbackMode())
			{
				MemoryStream memblock = new MemoryStream(pData);
				BinaryReader reader = new BinaryReader(memblock);

				cSpec = clDataParser.GetInstance().ParseToolSpec(reader);

				if (cSpec == null)
					return false;
			}

			pParameterValue = new object[pParameterName.Length];

			for (int i = 0; i < pParameterName.Length; i++)
			{
				// In loopback mode no spec is parsed, so each name gets the fixed value given
				// here. Names that are not recognized leave a null in their slot.
				if (pParameterName[i] == "SetupSize") //Tool Spec Block Size
					pParameterValue[i] = (IsLoopbackMode() ? (ushort) 1280 : cSpec.SetupSize);
				if (pParameterName[i] == "SetupTransfertSize") //Tool Setup Block Size
					pParameterValue[i] = (IsLoopbackMode() ? (ushort) EEPROM_BLOCK_SIZE : cSpec.SetupTransferSize);
				if (pParameterName[i] == "DataTransferSize") //Tool Data Block Size
					pParameterValue[i] = (IsLoopbackMode() ? (ushort) FLASH_BLOCK_SIZE : cSpec.DataTransferSize);
				if (pParameterName[i] == "EnvironStart") //Start Offset for Environnement Data
					pParameterValue[i] = (IsLoopbackMode() ? (ushort) 204 : cSpec.EnvironStart);
				if (pParameterName[i] == "EnvironEnd") //End Offset for Environment Data
					pParameterValue[i] = (IsLoopbackMode() ? (ushort) 249 : cSpec.EnvironEnd);
				if (pParameterName[i] == "FastBaudRate") //Maximum Baud Rate
					pParameterValue[i] = (IsLoopbackMode() ? 230400L : cSpec.FastBaudRate);
				if (pParameterName[i] == "RedundancyBlockOffset") //Calibration Setup
					pParameterValue[i] = (IsLoopbackMode() ? (ushort) 341 : cSpec.RedundancyBlockOffset);
				if (pParameterName[i] == "NbRedundantMemories") //Number of redundancies
					pParameterValue[i] = (IsLoopbackMode() ? 3 : cSpec.GetNumberOfRedundantMemories());
				if (pParameterName[i] == "CompilationDate") //Compilation date
					pParameterValue[i] = (IsLoopbackMode() ? "" : cSpec.CompilationDate);
				if (pParameterName[i] == "StringVersion") //Tool version number
					pParameterValue[i] = (IsLoopbackMode() ? "" : cSpec.StringToolVersion);
				if (pParameterName[i] == "ToolType") //Tool ID
					pParameterValue[i] = (IsLoopbackMode() ? (byte) 0 : cSpec.ToolType);
				if (pParameterName[i] == "IsRealTimeEnabled") //Does Tool have Real Time Functionality
					pParameterValue[i] = (!IsLoopbackMode() && cSpec.HasRealTimeEnabled);
			}

			Close(true);

			return ret;
		}


		/// <summary>
		/// Gets the tool id and max baud rate_p.
		/// </summary>
		/// <param name="pToolID">The p tool ID.</param>
		/// <param name="pFirmWareVersion">The Current Software Version Read.</param>
		/// <param name="pMaxBaudRate">The p max baud rate.</param>
		/// <returns></returns>
		private bool GetToolIdAndMaxBaudRate_p(out byte pToolID, out long pMaxBaudRate, out double pFirmWareVersion)
		{
			bool ret = true;

			pToolID = 0;
			pFirmWareVersion = 0;
			// Defaults when the spec cannot be read or in loopback mode: tool ID 0, version 0, and
			// the default 1200 baud.
			pMaxBaudRate = Int64.Parse(DEFAULT_BAUD_RATE);

			byte[] lData;

			if (!ReadBlockTool(out lData))
				return false;

			if (IsLoopbackMode())
				return true;
			MemoryStream memblock = new MemoryStream(lData);
			BinaryReader reader = new BinaryReader(memblock);

			clSpec cSpec;

			cSpec = clDataParser.GetInstance().ParseToolSpec(reader);

			if (cSpec == null)
				return false;

			pToolID = cSpec.ToolType;
			pMaxBaudRate = cSpec.FastBaudRate;

			// The version string is padded with NUL bytes. The number after the first 'V' is
			// parsed with the local decimal separator, and when parsing fails the version stays 0.
			string stringVersion = cSpec.StringToolVersion;
			char[] charsToTrim = {'\0'};
			stringVersion = stringVersion.Trim(charsToTrim);
			//Version identifier
			int index = stringVersion.IndexOf("V");
			if (index >= 0)
			{
				stringVersion = clMisc.ConvertDecimalSeparator(stringVersion.Substring(index + 1));
				Double.TryParse(stringVersion, out pFirmWareVersion);
			}

			return ret;
		}

		/// <summary>
		/// Erases the EEPROM_p.
		/// </summary>
		/// <returns></returns>
		private bool EraseEEPROM_p()
		{
			return (SendCommand(COMMAND.PC_ERASE_EEPROM.GetValue(), null, LONG_TIMEOUT_READ, out mDummyData, false, null, true) ==
			        SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR);
		}

		/// <summary>
		/// Erases the flash_p.
		/// </summary>
		/// <returns></returns>
		private bool EraseFlash_p()
		{
			int lTimeOut;
			byte[] lRet;

			// The gauge reports its erase time in seconds, which becomes the burn timeout. For
			// example, 12 gives 12000 ms and 45 is capped at 30000 ms. A reply shorter than 2
			// bytes gives 0, which means the burn command is sent without waiting for an answer. A
			// failed query falls back to LONG_TIMEOUT_READ.
			SERIAL_ERRORS lres = SendCommand(COMMAND.PC_GET_BLOCK_ERASE_TIME.GetValue(), null, TIMEOUT_READ, out lRet, false,
			                                 null, true);
			if (lres ==
			    SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR)
			{
				if (lRet.Length >= 2)
				{
					lTimeOut = Math.Min(clByteConversion.BytesToUshort((lRet[0]), (lRet[1])) * 1000, 30000);
				}
				else
				{
					lTimeOut = 0;
				}
			}
			else
				lTimeOut = LONG_TIMEOUT_READ;

			return (SendCommand(COMMAND.PC_BURN_FLASH.GetValue(), null, lTimeOut, out mDummyData, false, null, true) ==
			        SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR); //PCBurnFlash
		}

		/// <summary>
		/// Starts the tool_p.
		/// </summary>
		/// <param name="pReadBeeps">The p read beeps.</param>
		/// <param name="pIsMUMTool">if set to <c>true</c> [p is MUM tool].</param>
		/// <param name="pNumberOfBeeps">The p number of beeps.</param>
		/// <returns></returns>
		private bool StartTool_p(out ArrayList pReadBeeps, bool pIsMUMTool, int pNumberOfBeeps)
		{
			pReadBeeps = new ArrayList();
			bool ret = StartTool_p(pIsMUMTool);

			if (ret)
			{
				clBeepBlock[] readBeep;

				ret = ToolBeep(out readBeep, pNumberOfBeeps);

				for (int lLoop = 0; lLoop < readBeep.Length; lLoop++)
				{
					if (readBeep[lLoop] != null)
						pReadBeeps.Add(readBeep[lLoop].GetString());
				}
			}
			return ret;
		}

		/// <summary>
		/// Starts the tool_p.
		/// </summary>
		/// <param name="pIsMUMTool">if set to <c>true</c> [p is MUM tool].</param>
		/// <returns></returns>
		private bool StartTool_p(bool pIsMUMTool)
		{
			byte[] mParameters;
			if (!pIsMUMTool)
				mParameters = clByteConversion.UlongToBytes(clDate.GetSecondsFromDateTime(DateTime.Now), true);
			else
			{
				// Frame for MUM tools: 21 bytes set to 0xFF, the current time in seconds at the
				// start, and 1 in the last byte.
				mParameters = new byte[21];
				for (int lCounterArray = 0; lCounterArray < mParameters.Length; lCounterArray++)
				{
					mParameters[lCounterArray] = 0xff;
				}
				byte[] lDateToByte = clByteConversion.UlongToBytes(clDate.GetSecondsFromDateTime(DateTime.Now), true);
				Array.Copy(lDateToByte, 0, mParameters, 0, lDateToByte.Length);
				mParameters[mParameters.Length - 1] = 1;
			}
			// A zero timeout means the start command is only transmitted. A success here means the
			// bytes left the port, not that the gauge answered.
			bool result =
				SendCommand(COMMAND.PC_START_TOOL.GetValue(), mParameters, 0, out mDummyData, false, null, true) ==
				SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR;
			return result;
		}

		/// <summary>
		/// Disconnect channel to the tool
		/// </summary>
		/// <returns></returns>
		private bool Disconnect_Channel_p()
		{
			// This sends the same start command as a non-MUM start with the current time, but it
			// waits for an answer.
			byte[] lDateToByte = clByteConversion.UlongToBytes(clDate.GetSecondsFromDateTime(DateTime.Now), true);
			bool result =
				SendCommand(COMMAND.PC_START_TOOL.GetValue(), lDateToByte, TIMEOUT_READ, out mDummyData, false, null, true) ==
				SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR;
			return result;
		}


		/// <summary>
		/// Writes the flash wamer call back_p.
		/// </summary>
		/// <param name="pStartAddress">The p start address.</param>
		/// <param name="pDataToSend">The p data to send.</param>
		/// <returns></returns>
		private bool WriteFlashWamerCallBack_p(UInt32 pStartAddress, byte[] pDataToSend)
		{
			// At most one 32-byte EEPROM block per call. The frame is a 4-byte address, a length
			// byte, then the data, so 32 bytes of data give a 37-byte frame.
			if (pDataToSend == null || pDataToSend.Length > EEPROM_BLOCK_SIZE)
				return false;

			byte[] lSend = new byte[pDataToSend.Length + 4 + 1];

			byte[] lAddr = clByteConversion.UlongToBytes(pStartAddress, false);

			Array.Copy(lAddr, 0, lSend, 0, lAddr.Length);
			lSend[lAddr.Length] = (byte) pDataToSend.Length;
			Array.Copy(pDataToSend, 0, lSend, lAddr.Length + 1, pDataToSend.Length);

			if (SendCommand(COMMAND.PC_BURN_FLASH_WARMER.GetValue(), lSend, TIMEOUT_READ, out mDummyData, false, null, true) !=
			    SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR) //PCBurnFlashWarmer
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Sets the tool long block_p.
		/// </summary>
		/// <param name="pCommand">The p command.</param>
		/// <param name="pStartBlock">The p start block.</param>
		/// <param name="pNumberOfBocks">The p number of bocks.</param>
		/// <param name="pDataToSend">The p data to send.</param>
		/// <param name="pSwappAddressByte">if set to <c>true</c> [p swapp address byte].</param>
		/// <returns></returns>
		private bool SetToolLongBlock_p(byte pCommand, UInt32 pStartBlock, UInt32 pNumberOfBocks, byte[] pDataToSend,
		                                bool pSwappAddressByte)
		{
			// pNumberOfBocks must be non-zero, because the unsigned remainder by zero throws. The
			// data is split evenly. For example, 96 bytes in 3 blocks gives 32 bytes each, sent in
			// 34-byte frames with a 2-byte block number in front.
			if (pDataToSend == null || pDataToSend.Length%pNumberOfBocks != 0)
				return false; // data to send doesn't match with number of block
			int blockNumber = 0;
			int blockSize = (int) (pDataToSend.Length/pNumberOfBocks);
			byte[] lSend = new byte[blockSize + 2];
			do
			{
				// The block number is truncated to 16 bits. pSwappAddressByte selects the byte
				// order of those two bytes.
				byte[] lBlockNumberBytes = clByteConversion.UshortToBytes((UInt16) (pStartBlock + blockNumber), pSwappAddressByte);
				Array.Copy(lBlockNumberBytes, 0, lSend, 0, lBlockNumberBytes.Length);

				Array.Copy(pDataToSend, blockNumber*blockSize, lSend, 2, blockSize);

				if (SendCommand(pCommand, lSend, TIMEOUT_READ, out mDummyData, false, null, true) != SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR)
				{
					return false;
				}

				blockNumber++;
				// The short pause gives the gauge time between consecutive burns, and it also
				// follows the last block.
				Thread.Sleep(DELAY_BETWEEN_BLOCKS);
			} while (pNumberOfBocks > blockNumber);

			return true;
		}

		/// <summary>
		/// Sends the upload block_p.
		/// </summary>
		/// <param name="pBlockToSend">The p block to send.</param>
		/// <returns></returns>
        private bool SendUploadBlock_p(byte[] pBlockToSend)
        {
            bool ret = false;
            // The upload block is sent raw, without BuildCommandArray framing, and its answer is
            // the fixed three-byte acknowledge.
            clExtendedTrace.GetInstance().TraceMessage(pBlockToSend, DIRECTION.DIRECTION_EMISSION);
            if (!IsLoopbackMode())
                ret = _serialComObject.Transmit(pBlockToSend, pBlockToSend.Length);
            Notify(TRANSMISSION_LED.TRANSMISSION_LED_TX);
            if (ret)
            {
                if (WaitForAknoledge(false))
                    return true;
                else
                    return false;
            }

            // This is reached only when transmit failed or in loopback mode, so it returns true
            // only in loopback mode.
            return IsLoopbackMode();
        }

		/// <summary>
		/// Sets the upload state_p.
		/// </summary>
		/// <returns></returns>
		private bool SetUploadState_p()
		{
			return (SendCommand(COMMAND.PC_SET_UPLOAD_STATE.GetValue(), null, 1000, out mDummyData, false, null, true) ==
			        SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR);

		}

		/// <summary>
		/// Sets the OMAP upload state_p.
		/// </summary>
		/// <returns></returns>
		private bool SetOMAPUploadState_p()
		{
			byte[] lParameters = new byte[2]; //fix for OMAP
			lParameters[0] = (byte) 'J'; //fix for OMAP
			lParameters[1] = (byte) 'D'; //fix for OMAP
			return (SendCommand(COMMAND.PC_OMAP_SPECIAL_CMD.GetValue(), lParameters, 0, out mDummyData, false, null, true) ==
			        SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR); //fix for OMAP tools //PCOmapSpecialCmd
		}

		/// <summary>
		/// Sets the OMAP upload state_ recup_p.
		/// </summary>
		/// <returns></returns>
		private bool SetOMAPUploadStateRecup_p()
		{
			byte[] lParameters = new byte[2]; //fix for OMAP
			lParameters[0] = (byte) 'L'; //fix for OMAP
			lParameters[1] = (byte) 0; //fix for OMAP special recup tools 
			return (SendCommand(COMMAND.PC_OMAP_SPECIAL_CMD.GetValue(), lParameters, 0, out mDummyData, false, null, true) ==
			        SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR); //fix for OMAP tools //PCOmapSpecialCmd
		}

		/// <summary>
		/// Selects the pBaudRate_p.
		/// </summary>
		/// <param name="pBaudRate">The p baud rate.</param>
		/// <returns></returns>
		private bool SelectBaudRate_p(string pBaudRate)
		{
			byte[] lParameters = new byte[1];
			lParameters[0] = GetBaudRateParameter(pBaudRate);
			// The gauge is switched first and the local port second, because the command and its
			// answer must travel at the old rate. Any non-zero error counts as failure.
			if (SendCommand(COMMAND.PC_SET_COMMUNICATION_BAUD_RATE.GetValue(), lParameters, 1000, out mDummyData, false, null,
			                true) > 0)
			{
				return false;
			}
			if (IsLoopbackMode())
				return true;

			return _serialComObject.SelectBaudRatePort(Int32.Parse(pBaudRate));
		}

		/// <summary>
		/// Sends the test mode_p.
		/// </summary>
		/// <returns></returns>
		private bool SendTestMode_p(byte pTestModeNumber)
		{
			byte[] lParameters = new byte[1];
			lParameters[0] = pTestModeNumber;
			if (SendCommand(COMMAND.PC_MODELCO_SPECIFIC.GetValue(), lParameters, 1000, out mDummyData, false, null, true) > 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Selects the pBaudRate_p in real time mode.
		/// </summary>
		/// <param name="pBaudRate">The p baud rate.</param>
		/// <returns></returns>
		private bool SelectBaudRateRealTime_p(string pBaudRate)
		{
			byte[] lParameters = new byte[1];
			lParameters[0] = GetBaudRateParameter(pBaudRate);

			if (SendCommand(COMMAND.PC_SET_COMMUNICATION_REALTIME_BAUD_RATE.GetValue(), lParameters, TIMEOUT_READ, out mDummyData,
			                false, null, true) > 0)
			{
				return false;
			}
			if (IsLoopbackMode())
				return true;

			return _serialComObject.SelectBaudRatePort(Int32.Parse(pBaudRate));
		}

		/// <summary>
		/// Gets the baud rate_p.
		/// </summary>
		/// <returns></returns>
		private int GetBaudRate_p()
		{
			return (_serialComObject.GetBaudRate());
		}

		/// <summary>
		/// Sets the mode com_p.
		/// </summary>
		/// <returns></returns>
		private bool SetModeCom_p()
		{
			return (SendCommand(COMMAND.PC_SET_COM_MODE.GetValue(), null, 1000, out mDummyData, false, null, true) ==
			        SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR);
		}

		/// <summary>
		/// Switches the RS232 slot_p.
		/// </summary>
		/// <param name="pMode">The p mode.</param>
		/// <param name="pGaugeNumber">The p gauge number.</param>
		/// <param name="pUseTimeOut">if set to <c>true</c> [p use time out].</param>
		/// <returns></returns>
		private bool SwitchRS232Slot_p(SWITCH_RS232_SLOT_MODE pMode, int pGaugeNumber, bool pUseTimeOut)
		{
			byte lByteMode = (byte) pMode;

			// For slot modes other than OMAP-PC and MSP-OMAP, the gauge number is added to the
			// mode byte. For example, mode base 0x10 and gauge 2 send 0x12. The byte wraps if the
			// sum passes 255.
			if ((pMode != SWITCH_RS232_SLOT_MODE.SWITCH_RS232_SLOT_OMAP_PC)
			    && (pMode != SWITCH_RS232_SLOT_MODE.SWITCH_RS232_SLOT_MSP_OMAP))
				lByteMode += (byte) pGaugeNumber;

			byte[] lParameters = new byte[1];
			lParameters[0] = lByteMode;

			// A switch that uses the timeout waits up to 20 s for the answer, compared with 7 s
			// otherwise.
			return (SendCommand(COMMAND.PC_RS232_SWITCH_SLOT.GetValue(), lParameters, ((pUseTimeOut) ? (20000) : (TIMEOUT_READ)),
			                    out mDummyData, false, null, true) == SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR);
		}

		/// <summary>
		/// Tries the baud rates_p.
		/// </summary>
		/// <returns></returns>
		private bool TryBaudRates_p()
		{
			// Probes each rate until the gauge accepts the com-mode command. 1200 is both first
			// and last, so the default rate is tried again after all faster ones. The buffer is
			// cleared and a 100 ms pause follows each switch, so leftover bytes from the previous
			// rate are not read as an answer.
			for (int i = 0; i < mCommonlyUSedBaudRates.Length; ++i)
			{
				ClearInputBuffer();
				_serialComObject.SelectBaudRatePort((Int32) mCommonlyUSedBaudRates[i]);
				Thread.Sleep(DELAY_TRY_BAUD_RATES);
				if (SetModeCom())
				{
					// Once the rate is found, the gauge is moved back to the default rate. The
					// result of that step is not checked, so true only means a rate answered.
					SelectBaudRate(DEFAULT_BAUD_RATE);
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Closes the Communications a serial port_p.
		/// </summary>
		/// <param name="pReinitToDefaultBaudRate"></param>
		/// <returns></returns>
		private bool Close_p(bool pReinitToDefaultBaudRate)
		{
			// The LED is stopped and the close traced before the loopback check, so observers see
			// the stop in both modes.
			Notify(TRANSMISSION_LED.TRANSMISSION_LED_STOP);
			clExtendedTrace.GetInstance().TraceMessage("Close Com", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
			if (IsLoopbackMode())
				return true;

			// The gauge is returned to the default rate before the port closes, because afterwards
			// no command can reach it.
			if (pReinitToDefaultBaudRate)
				SelectBaudRate(DEFAULT_BAUD_RATE);

			return (_serialComObject.CloseComms());
		}

		/// <summary>
		/// Gets the last error message_p.
		/// </summary>
		/// <returns></returns>
		private string GetLastErrorMessage_p()
		{
			switch (mLastError)
			{
				case SERIAL_ERRORS.SERIAL_ERRORS_ACCESSIBLE:
					{
						return "Error accessible";
					}
				case SERIAL_ERRORS.SERIAL_ERRORS_CHECKSUM:
					{
						return "Checksum error";
					}
				case SERIAL_ERRORS.SERIAL_ERRORS_DEGRADED:
					{
						return "Degraded mode";
					}
				case SERIAL_ERRORS.SERIAL_ERRORS_FUNCTION:
					{
						return "Function error";
					}
				case SERIAL_ERRORS.SERIAL_ERRORS_OVERFLOW:
					{
						return "Overflow";
					}
				case SERIAL_ERRORS.SERIAL_ERRORS_PARAMETERS:
					{
						return "Bad parameters";
					}
				case SERIAL_ERRORS.SERIAL_ERRORS_REDUNDANCY:
					{
						return "Redundancy";
					}
				case SERIAL_ERRORS.SERIAL_ERRORS_TIMEOUT:
					{
						return "TimeOut";
					}
				default:
					{
						return String.Empty;
					}
			}
		}

		/// <summary>
		/// Opens the serial port_p.
		/// </summary>
		/// <returns></returns>
		private bool Open_p()
		{
			clExtendedTrace.GetInstance().TraceMessage("Open Com", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
			if (IsLoopbackMode())
				return true;
			return _serialComObject.OpenCOM(mComPort);
		}

		/// <summary>
		/// Sets the battery block_p.
		/// </summary>
		/// <param name="pBlockNumber">The p block number.</param>
		/// <param name="pBatteryBlock">The p battery block.</param>
		/// <returns></returns>
		private bool SetBatteryBlock_p(byte pBlockNumber, byte[] pBatteryBlock)
		{
			if (pBatteryBlock == null)
				return false;

			// Frame: block number followed by the block bytes. A null block is refused before
			// anything is sent.
			byte[] lData = new byte[pBatteryBlock.Length + 1];
			lData[0] = pBlockNumber;
			Array.Copy(pBatteryBlock, 0, lData, 1, pBatteryBlock.Length);

			if (SendCommand(COMMAND.PC_BURN_BATTERY_BLOCK.GetValue(), lData, TIMEOUT_READ, out mDummyData, false, null, true)
			    != SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR)
			{
				return false;
			}
			Thread.Sleep(DELAY_BETWEEN_BLOCKS);

			return true;
		}

		/// <summary>
		/// Reads a number of battery blocks.
		/// </summary>
		/// <param name="pStartRead">offset of battery block to read.</param>
		/// <param name="pNumberOfBlocks">Total number of blocks to read.</param>
		/// <param name="pData">The p data.</param>
		/// <returns></returns>
		private bool GetBatteryBlock_p(byte pStartRead, byte pNumberOfBlocks, ref byte[] pData)
		{
			bool ret = true;

			byte lNumberOfBlockRead = 0;

			do
			{
				byte[] lParameters = new byte[1];
				lParameters[0] = (byte) (lNumberOfBlockRead + pStartRead);
				byte[] lReadBytes;
				if (SendCommand(COMMAND.PC_GET_BATTERY_BLOCK.GetValue(), lParameters, TIMEOUT_READ, out lReadBytes, false, null, true)
				    != SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR)
				{
					ret = false;
					break;
				}
				// Each battery block reply must be exactly 32 bytes and fit in pData. For example,
				// 4 blocks need 128 bytes. The block index is a byte, so pStartRead plus the count
				// wraps past 255.
				if (!IsLoopbackMode() && (lNumberOfBlockRead*EEPROM_BLOCK_SIZE + lReadBytes.Length > pData.Length
				    || lReadBytes.Length != EEPROM_BLOCK_SIZE))
					return false;
				if (!IsLoopbackMode()) Array.Copy(lReadBytes, 0, pData, lNumberOfBlockRead*EEPROM_BLOCK_SIZE, EEPROM_BLOCK_SIZE);

				lNumberOfBlockRead++;
			} while (lNumberOfBlockRead < pNumberOfBlocks);

			return ret;
		}

		/// <summary>
		/// Determines whether [is loopback mode].
		/// </summary>
		/// <returns>
		/// 	<c>true</c> if [is loopback mode]; otherwise, <c>false</c>.
		/// </returns>
		private bool IsLoopbackMode()
		{
			return (mDebugMode & (uint)DEBUG.LOOPBACK) != 0;
		}

		/// <summary>
		/// Gets the baud rate parameter.
		/// </summary>
		/// <param name="pSelectedBaudRate">The p selected baud rate.</param>
		/// <returns></returns>
		private byte GetBaudRateParameter(string pSelectedBaudRate)
		{
			// Encodes a baud rate as one byte by dividing by 100 and then by 10 until it fits. For
			// example, 1200 gives 12, 9600 gives 96, 19200 gives 192, 115200 gives 1152 and then
			// 115, and 460800 gives 4608, then 460, then 46. Rates that differ only in digits
			// dropped here share the same code.
			Int64 lBaudRate = Int64.Parse(pSelectedBaudRate)/100;
			while (lBaudRate >= 256)
				lBaudRate = lBaudRate/10;
			return ((byte)(lBaudRate));
		}

		/// <summary>
		/// Tools the beep.
		/// </summary>
		/// <param name="pReadBeep">The p read beep.</param>
		/// <param name="pNumberOfBeeps">The p number of beeps.</param>
		/// <returns></returns>
		private bool ToolBeep(out clBeepBlock[] pReadBeep, int pNumberOfBeeps)
		{
			bool ok = true;

			bool readStatus = false;
			byte[] lLengthBytes;
			int lReadTimeOut = LONG_TIMEOUT_READ;

			// Each beep arrives unrequested as a length-prefixed frame, with a 10 s wait for each
			// one. A zero length, or no byte at all, leaves that entry null, and callers skip null
			// entries. This method always returns true.
			pReadBeep = null;
			pReadBeep = new clBeepBlock[pNumberOfBeeps];

			DateTime time;

			for (int i = 0; i < pNumberOfBeeps; i++)
			{
				Array.Clear(mReceiveBuffer, 0, mReceiveBuffer.Length);
				ushort expected = 0;
				readStatus = _serialComObject.ReceiveBytes(ref mReceiveBuffer, 1, lReadTimeOut);
				time = DateTime.Now;
				if (readStatus)
				{
					expected = mReceiveBuffer[0];
					lLengthBytes = new byte[1];
					lLengthBytes[0] = mReceiveBuffer[0];
					Array.Clear(mReceiveBuffer, 0, mReceiveBuffer.Length);
					if (expected != 0)
					{
						readStatus = _serialComObject.ReceiveBytes(ref mReceiveBuffer, expected - 1, lReadTimeOut);
						byte[] answeredCommand = new byte[(int) expected];
						Array.Copy(lLengthBytes, 0, answeredCommand, 0, lLengthBytes.Length);
						Array.Copy(mReceiveBuffer, 0, answeredCommand, lLengthBytes.Length, expected - lLengthBytes.Length);

						clExtendedTrace.GetInstance().TraceMessage(answeredCommand, (int) expected, DIRECTION.DIRECTION_RECEPTION);
						// The parser receives the buffer after the length byte, and byte 1 of that
						// buffer is passed separately.
						pReadBeep[i] = clDataParser.GetInstance().ParseToolBeep(mReceiveBuffer, mReceiveBuffer[1], time);
					}
				}
			}

			return ok;
		}
		/// <summary>
		/// Sends the command.
		/// </summary>
		/// <param name="mCommand">The p command.</param>
		/// <param name="pParameters">The p parameters.</param>
		/// <param name="pTimeOut">The p time out.</param>
		/// <param name="pData">The p data.</param>
		/// <param name="pEodChecksum">if set to <c>true</c> [p eod checksum].</param>
		/// <param name="pDelegate">The p delegate.</param>
		/// <returns></returns>
		private SERIAL_ERRORS SendCommand(byte mCommand, byte[] pParameters, int pTimeOut, out byte[] pData, bool pEodChecksum,
		                                  OnTransmissionFinished pDelegate, bool pbIsClearBufferWanted)
		{
			// Sends one framed command and reads its framed answer, retrying up to
			// mNbRetryCommandsInError times with a one second pause and an input flush between
			// attempts. If the retry count is zero or less, nothing is sent and the method returns
			// SERIAL_ERRORS_NO_ERROR with pData empty, so callers treat that as success. On any
			// return path that is not a success, pData stays as the empty array set here.
			byte[] mCommandArray;
			int mRetryNumber = 0;
			bool transmitStatus = false;
			pData = new byte[0];

			// When mSpecialTimeOut is set, the per-call timeout is ignored and the value from
			// SetTimeOuts is used instead, which starts at TIMEOUT_DISABLED (300000 ms). The same
			// override also turns a caller's zero, meaning fire and forget, into a real wait.
			Int32 lReadTimeOut = (mSpecialTimeOut ? _timeOutRead : pTimeOut);
			Int32 lWriteTimeOut = (mSpecialTimeOut ? _timeOutWrite : TIMEOUT_TRANSMIT);

			mLastError = SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR;

			// Debug flag 0x20 is the same bit the serial object receives in the constructor. With
			// it set, nothing is sent and success is reported with an empty pData, so callers that
			// index into pData must not run in this mode.
			if ((mDebugMode & (uint)DEBUG.SIMULATION_ON) != 0) // just print frame mode so disable send
				return mLastError;

			// The frame is built once, before the loop, so every retry resends identical bytes.
			BuildCommandArray(mCommand, pParameters, out mCommandArray);

			// Flushing here drops stale bytes from an earlier exchange. Without the flush, the
			// first byte read below could be taken as the length of this answer.
			if (pbIsClearBufferWanted)//Clears .NET'c internal RX buffer and the port's internal RX buffer
			{
				_serialComObject.ClearRXBuffer();
			}

			mRetryNumber = 0;
			while (mRetryNumber < mNbRetryCommandsInError)//Command Processing
			{
				// In loopback mode no byte reaches the port. The frame is only traced and the TX
				// light blinked, and the command counts as a success with an empty pData.
				if (!IsLoopbackMode())
				{
					transmitStatus = _serialComObject.Transmit(mCommandArray, mCommandArray.Length);
				}
				else
				{
					Thread.Sleep(DELAY_TRY_BAUD_RATES);
					Notify(TRANSMISSION_LED.TRANSMISSION_LED_TX);
					clExtendedTrace.GetInstance().TraceMessage(mCommandArray, DIRECTION.DIRECTION_EMISSION);
					return SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR;
				}

				if (pDelegate != null)
					pDelegate();

				if (!transmitStatus)
				{
					clExtendedTrace.GetInstance().TraceMessage(mCommandArray, DIRECTION.DIRECTION_EMISSION,
					                                           EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
					mLastError = SERIAL_ERRORS.SERIAL_ERRORS_TRANSMIT;
				}
				else
					clExtendedTrace.GetInstance().TraceMessage(mCommandArray, DIRECTION.DIRECTION_EMISSION);

				Notify(TRANSMISSION_LED.TRANSMISSION_LED_TX);
              
                // A read timeout of zero means the caller wants no answer. The method returns
                // right after the first transmit attempt, even when that transmit failed and
                // mLastError is SERIAL_ERRORS_TRANSMIT, and it does no retry.
                if (lReadTimeOut == 0)
                    return mLastError;
              	if (transmitStatus)
              	{ 
                    //Wait for the first two bytes of the answer: "length" and "command echo"
					Array.Clear(mReceiveBuffer, 0, mReceiveBuffer.Length);
					byte[] lLengthBytes;
					UInt16 lExpected = 0;
					transmitStatus = _serialComObject.ReceiveBytes(ref mReceiveBuffer, 1, lReadTimeOut);
					if (transmitStatus)
					{
						Notify(TRANSMISSION_LED.TRANSMISSION_LED_RX);
						// A first byte of 0xFF marks an extended length. The next two bytes carry
						// a 16-bit length, and 2 is subtracted from it for the 0xFF and the extra
						// length byte. For example, 0xFF 0x00 0x40 gives 0x0040 - 2 = 62, if
						// BytesToUshort takes its first argument as the high byte.
						if (mReceiveBuffer[0] == 0xff)
						{
							lLengthBytes = new byte[3];
							lLengthBytes[0] = mReceiveBuffer[0];
							transmitStatus = _serialComObject.ReceiveBytes(ref mReceiveBuffer, 2, lReadTimeOut);

							lExpected = (UInt16)(clByteConversion.BytesToUshort(mReceiveBuffer[1], mReceiveBuffer[0]) - 2);
							lLengthBytes[1] = mReceiveBuffer[0];
							lLengthBytes[2] = mReceiveBuffer[1];
						}
						else
						{
							// A zero length byte cannot start a valid frame. It ends the command
							// at once as a transmit error, without retrying and without setting
							// mLastError.
							if (mReceiveBuffer[0] == 0)
							{
								return SERIAL_ERRORS.SERIAL_ERRORS_TRANSMIT;
							}
							lLengthBytes = new byte[1];
							lLengthBytes[0] = mReceiveBuffer[0];
							lExpected = mReceiveBuffer[0];
						}

						// The length must cover at least the length byte or bytes plus a checksum,
						// and it must fit in the 2048-byte receive buffer. Otherwise the attempt
						// is treated as a timeout and retried.
						if (transmitStatus &&
						    (lExpected < 2 || lExpected < lLengthBytes.Length || lExpected > mReceiveBuffer.Length))
						{
							transmitStatus = false;
						}

						if (transmitStatus) //Wait for the rest of the answer
						{
							Notify(TRANSMISSION_LED.TRANSMISSION_LED_RX);
							Array.Clear(mReceiveBuffer, 0, mReceiveBuffer.Length);
							// The rest of the frame is the length minus the one byte already
							// consumed. It lands at index 0 of the cleared buffer, so from here on
							// mReceiveBuffer[0] is the byte that followed the length.
							transmitStatus = _serialComObject.ReceiveBytes(ref mReceiveBuffer, lExpected - 1, lReadTimeOut);
							byte[] answeredCommand = new byte[0];
							if (lExpected <= mReceiveBuffer.Length)
							{
								answeredCommand = new byte[lExpected];
								Array.Copy(lLengthBytes, 0, answeredCommand, 0, lLengthBytes.Length);
								Array.Copy(mReceiveBuffer, 0, answeredCommand, lLengthBytes.Length, lExpected - lLengthBytes.Length);
								if (!transmitStatus)
								{
									clExtendedTrace.GetInstance().TraceMessage(answeredCommand, lExpected, DIRECTION.DIRECTION_EMISSION,
									                                           EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
									mLastError = SERIAL_ERRORS.SERIAL_ERRORS_TIMEOUT;
								}
								else
								{
									clExtendedTrace.GetInstance().TraceMessage(answeredCommand, lExpected, DIRECTION.DIRECTION_RECEPTION);
								}
							}
							else
							{
								transmitStatus = false;
								mLastError = SERIAL_ERRORS.SERIAL_ERRORS_TIMEOUT;
							}

							if (transmitStatus) //Check the checksums
							{
								Notify(TRANSMISSION_LED.TRANSMISSION_LED_RX);

								// End-of-data checksum variant, used for block reads. The checksum
								// is the last byte of the frame. It is compared with the byte sum
								// of the first lExpected-2 bytes, plus 255, plus both bytes of
								// (lExpected + 2), all wrapping modulo 256. The payload is the
								// first lExpected-2 bytes.
								if (pEodChecksum)
								{
									byte checkSum = 0;

									for (int i = 0; i <= lExpected - 2 - 1; i++)
									{
										checkSum += mReceiveBuffer[i];
									}

									byte[] Length = clByteConversion.UshortToBytes((UInt16) (lExpected + 2), true);
									checkSum += 255;

									for (int i = 0; i < Length.Length; i++)
									{
										checkSum += Length[i];
									}

									if (checkSum == mReceiveBuffer[lExpected - 2])
									{
										pData = new byte[lExpected - 2];
										Array.Copy(mReceiveBuffer, 0, pData, 0, lExpected - 2);
										return (SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR);
									}
									mLastError = SERIAL_ERRORS.SERIAL_ERRORS_CHECKSUM;
								}
								else
								{
									// Default variant: the byte right after the length is the
									// checksum. It must equal the modulo-256 sum of the remaining
									// lExpected-1 bytes plus the length byte itself. For example,
									// with length 4 and bytes 0x10 0x20, the checksum must be 0x34
									// (0x10 + 0x20 + 4).
									byte checkSum = 0;

									for (int i = 1; i < lExpected; i++)
									{
										checkSum += mReceiveBuffer[i];
									}

									checkSum += (byte) (lExpected);

									if (checkSum == mReceiveBuffer[0])
									{
										// A three-byte answer whose command byte has bit 7 set is
										// an error report from the gauge. Timeout and checksum
										// reports are retried like local failures, while every
										// other code ends the command at once with that error.
										if (lExpected == 3 && (mReceiveBuffer[1] & (byte) 0x80) != 0)
										{
											mLastError = GetErrorFromID(mReceiveBuffer[1]);
											clExtendedTrace.GetInstance().TraceMessage(answeredCommand, lExpected, DIRECTION.DIRECTION_EMISSION,
											                                           EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
											switch (mLastError)
											{
												case SERIAL_ERRORS.SERIAL_ERRORS_TIMEOUT:
												case SERIAL_ERRORS.SERIAL_ERRORS_CHECKSUM:
													break;
												default:
													return (mLastError);
											}
										}
										else
										{
											// The payload skips the checksum at index 0 and drops
											// the length and checksum from the count. For example,
											// a frame of length 10 gives 8 data bytes.
											pData = new byte[lExpected - 2];
											Array.Copy(mReceiveBuffer, 1, pData, 0, lExpected - 2);
											return SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR;
										}
									}
									else
										mLastError = SERIAL_ERRORS.SERIAL_ERRORS_CHECKSUM;
								}
							}
						}
						else
						{
							mLastError = SERIAL_ERRORS.SERIAL_ERRORS_TIMEOUT;
						}
					}
					else
					{
						mLastError = SERIAL_ERRORS.SERIAL_ERRORS_TIMEOUT;
					}
				}

				// This pause runs after every failed attempt, including the last one, so a command
				// that always fails takes at least one second per retry.
				Thread.Sleep(WAIT_BEFORE_RETRY);
				ClearInputBuffer();

				mRetryNumber++;
			}
			return mLastError;
		}

		/// <summary>
		/// Fills the serial port_p.
		/// </summary>
		/// <param name="pMaxFill">The p max fill.</param>
		/// <returns></returns>
		private bool FillSerialPort_p(int pMaxFill)
		{
			return (FillSerialPort_Callback(pMaxFill) == SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR);
		}

		/// <summary>
		/// Sends the command debug.
		/// </summary>
		/// <param name="pBytes">The p bytes.</param>
		/// <param name="pTimeOut">The p time out.</param>
		/// <param name="pData">The p data.</param>
		/// <param name="pEodChecksum">if set to <c>true</c> [p eod checksum].</param>
		/// <returns></returns>
		private int SendCommandDebug(byte[] pBytes, int pTimeOut, out byte[] pData, bool pEodChecksum)
		{
			// This uses the same receive and length logic as SendCommand, but it checks no
			// checksum and does not set mLastError. It returns 0 on success and 1 on failure. The
			// payload keeps the checksum byte at index 0.
			int retry = 0;
			bool ok = false;

			pData = new byte[0];

			Int32 lReadTimeOut = (mSpecialTimeOut ? _timeOutRead : pTimeOut);
			Int32 lWriteTimeOut = (mSpecialTimeOut ? _timeOutWrite : TIMEOUT_TRANSMIT);

			mLastError = SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR;

			while (retry < mNbRetryCommandsInError)
			{
				if (!IsLoopbackMode())
					ok = _serialComObject.Transmit(pBytes, pBytes.Length);
				else
				{
					Thread.Sleep(DELAY_TRY_BAUD_RATES);
					Notify(TRANSMISSION_LED.TRANSMISSION_LED_TX);
					clExtendedTrace.GetInstance().TraceMessage(pBytes, DIRECTION.DIRECTION_EMISSION);
					return 0;
				}

				if (ok)
					clExtendedTrace.GetInstance().TraceMessage(pBytes, DIRECTION.DIRECTION_EMISSION);
				else
					clExtendedTrace.GetInstance().TraceMessage(pBytes, DIRECTION.DIRECTION_EMISSION,
					                                           EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);


				clExtendedTrace.GetInstance().TraceMessage("Transmit status : " + ok.ToString(),
				                                           EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
				Notify(TRANSMISSION_LED.TRANSMISSION_LED_TX);
				
				if (lReadTimeOut == 0)
					return 0;

				if (ok)
				{
					Array.Clear(mReceiveBuffer, 0, mReceiveBuffer.Length);

					byte[] lLengthBytes;
					UInt16 expected = 0;
					ok = _serialComObject.ReceiveBytes(ref mReceiveBuffer, 1, lReadTimeOut);
					clExtendedTrace.GetInstance().TraceMessage("Receive status #1 : " + ok.ToString(),
					                                           EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);

					if (ok)
					{
						Notify(TRANSMISSION_LED.TRANSMISSION_LED_RX);

						if (mReceiveBuffer[0] == 0xff)
						{
							lLengthBytes = new byte[3];
							lLengthBytes[0] = mReceiveBuffer[0];
							ok = _serialComObject.ReceiveBytes(ref mReceiveBuffer, 2, lReadTimeOut);

							expected = (UInt16)(clByteConversion.BytesToUshort(mReceiveBuffer[1], mReceiveBuffer[0]) - 2);
							lLengthBytes[1] = mReceiveBuffer[0];
							lLengthBytes[2] = mReceiveBuffer[1];
							clExtendedTrace.GetInstance().TraceMessage("Receive status #2 : " + ok.ToString(),
							                                           EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
						}
						else
						{
							lLengthBytes = new byte[1];
							lLengthBytes[0] = mReceiveBuffer[0];
                            expected = mReceiveBuffer[0];
						}

						// The same length limits as SendCommand apply: at least 2, at least the
						// header already read, and at most 2048.
						if (ok && (expected < 2 || expected < lLengthBytes.Length || expected > mReceiveBuffer.Length))
						{
							ok = false;
						}

						if (ok) //Wait for the rest of the answer
						{
							Notify(TRANSMISSION_LED.TRANSMISSION_LED_RX);
							Array.Clear(mReceiveBuffer, 0, mReceiveBuffer.Length);

							ok = _serialComObject.ReceiveBytes(ref mReceiveBuffer, expected - 1, lReadTimeOut);
							clExtendedTrace.GetInstance().TraceMessage("Receive status #3 : " + ok.ToString(),
							                                           EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
							byte[] temp = new byte[expected];
							Array.Copy(lLengthBytes, 0, temp, 0, lLengthBytes.Length);
							Array.Copy(mReceiveBuffer, 0, temp, lLengthBytes.Length, expected - lLengthBytes.Length);
							if (ok)
								clExtendedTrace.GetInstance().TraceMessage(temp, expected, DIRECTION.DIRECTION_RECEPTION);
							else
								clExtendedTrace.GetInstance().TraceMessage(temp, expected, DIRECTION.DIRECTION_RECEPTION,
								                                           EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);

							if (ok) //Check the checksums
							{
								Notify(TRANSMISSION_LED.TRANSMISSION_LED_RX);
								pData = new byte[expected - 2];
								Array.Copy(mReceiveBuffer, 0, pData, 0, expected - 2);
								return (0);
							}
						}
					}
					else
						clExtendedTrace.GetInstance().TraceMessage("Error TimeOut", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);
				}

				Thread.Sleep(WAIT_BEFORE_RETRY);
				ClearInputBuffer();

				retry++;
			}

			return 1;
		}

		/// <summary>
		/// Fills the serial port_ callback.
		/// </summary>
		/// <param name="pMaxFill">The max amount of messages that is sent</param>
		/// <returns></returns>
		private SERIAL_ERRORS FillSerialPort_Callback(int pMaxFill)
		{
			// Sends single 0x01 bytes, up to pMaxFill times, until some complete frame comes back.
			// Every read waits only 100 ms. The result starts as timeout, so pMaxFill ≤ 0 returns
			// SERIAL_ERRORS_TIMEOUT without sending.
			int mRetryNumber = 0;
			bool transmitStatus = false;

			int TimeOutRead = DELAY_TRY_BAUD_RATES;
			int TimeOutWrite = DELAY_TRY_BAUD_RATES;
			byte[] byteArray;

			mLastError = SERIAL_ERRORS.SERIAL_ERRORS_TIMEOUT;
			_serialComObject.ClearRXBuffer();

			byteArray = new byte[1];
			byteArray[0] = 0x01;

			while (mLastError == SERIAL_ERRORS.SERIAL_ERRORS_TIMEOUT && mRetryNumber < pMaxFill)
			{
				if (!IsLoopbackMode())
					transmitStatus = _serialComObject.Transmit(byteArray, byteArray.Length);
				else
				{
					Thread.Sleep(DELAY_TRY_BAUD_RATES);
					Notify(TRANSMISSION_LED.TRANSMISSION_LED_TX);
					clExtendedTrace.GetInstance().TraceMessage(byteArray, DIRECTION.DIRECTION_EMISSION);
					return SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR;
				}

				Notify(TRANSMISSION_LED.TRANSMISSION_LED_TX);

				if (transmitStatus)
				{
					Array.Clear(mReceiveBuffer, 0, mReceiveBuffer.Length);

					UInt16 expected = 0;
					transmitStatus = _serialComObject.ReceiveBytes(ref mReceiveBuffer, 1, TimeOutRead);
					clExtendedTrace.GetInstance().TraceMessage("Receive status #1 : " + transmitStatus.ToString(),
					                                           EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
					if (transmitStatus)
					{
						Notify(TRANSMISSION_LED.TRANSMISSION_LED_RX);

						if (mReceiveBuffer[0] == 0xff)
						{
							transmitStatus = _serialComObject.ReceiveBytes(ref mReceiveBuffer, 2, TimeOutRead);

							expected = (UInt16) (clByteConversion.BytesToUshort(mReceiveBuffer[1], mReceiveBuffer[0]) - 2);
						}
						else
						{
							expected = mReceiveBuffer[0];
						}

						// Here the length may be 1, unlike in SendCommand, and no checksum is
						// checked, because any full answer ends the filling.
						if (transmitStatus && (expected < 1 || expected > mReceiveBuffer.Length))
						{
							transmitStatus = false;
						}

						if (transmitStatus) //Wait for the rest of the answer
						{
							clExtendedTrace.GetInstance().TraceMessage("Waiting for : " + (expected - 1u).ToString() + " bytes",
							                                           EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEBUG);

							Notify(TRANSMISSION_LED.TRANSMISSION_LED_RX);
							Array.Clear(mReceiveBuffer, 0, mReceiveBuffer.Length);

							transmitStatus = _serialComObject.ReceiveBytes(ref mReceiveBuffer, expected - 1, TimeOutRead);

							if (transmitStatus)
								mLastError = SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR;
						}
						else
						{
							mLastError = SERIAL_ERRORS.SERIAL_ERRORS_TIMEOUT;
						}
					}
					else
					{
						clExtendedTrace.GetInstance().TraceMessage("TimeOut", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR, 3);
						mLastError = SERIAL_ERRORS.SERIAL_ERRORS_TIMEOUT;
					}
				}

				Thread.Sleep(DELAY_TRY_BAUD_RATES);

				ClearInputBuffer();

				mRetryNumber++;
			}

			return mLastError;
		}

		/// <summary>
		/// Gets the error_from_ ID.
		/// </summary>
		/// <param name="pErrorCode">The p error code.</param>
		/// <returns></returns>
		private SERIAL_ERRORS GetErrorFromID(byte pErrorCode)
		{
			// Gauge error codes 0x80 to 0x87 map to local errors. An unknown code maps to no
			// error, so SendCommand returns it as success with an empty pData.
			switch (pErrorCode)
			{
				case 0x80:
					{
						return SERIAL_ERRORS.SERIAL_ERRORS_TIMEOUT;
					}
				case 0x81:
					{
						return SERIAL_ERRORS.SERIAL_ERRORS_OVERFLOW;
					}
				case 0x82:
					{
						return SERIAL_ERRORS.SERIAL_ERRORS_CHECKSUM;
					}
				case 0x83:
					{
						return SERIAL_ERRORS.SERIAL_ERRORS_ACCESSIBLE;
					}
				case 0x84:
					{
						return SERIAL_ERRORS.SERIAL_ERRORS_FUNCTION;
					}
				case 0x85:
					{
						return SERIAL_ERRORS.SERIAL_ERRORS_PARAMETERS;
					}
				case 0x86:
					{
						return SERIAL_ERRORS.SERIAL_ERRORS_REDUNDANCY;
					}
				case 0x87:
					{
						return SERIAL_ERRORS.SERIAL_ERRORS_DEGRADED;
					}
				default:
					{
						return SERIAL_ERRORS.SERIAL_ERRORS_NO_ERROR;
					}
			}
		}

		/// <summary>
		/// Builds the command array.
		/// </summary>
		/// <param name="pCommand">The p command.</param>
		/// <param name="pParameters">The p parameters.</param>
		/// <param name="pCommandArray">The p command array.</param>
		private void BuildCommandArray(byte pCommand, byte[] pParameters, out byte[] pCommandArray)
		{
			// Frame layout: [0] total length, [1] checksum, [2] command, [3..] parameters. With no
			// parameters the frame is 3 bytes, and with 2 parameters it is 5. The length is a
			// single byte, so the total must stay at or below 255.
			byte lLength = 3; //Value for size of command [message length-header-CKS] + overhead bytes
			// +n-byte command data
			// +1-byte checksum

			if (pParameters != null && pParameters.Length != 0)
				lLength = (byte) (lLength + pParameters.Length); // + command parameters if exists

			pCommandArray = new byte[lLength];

			pCommandArray[0] = lLength; // Message Length
			pCommandArray[2] = pCommand; // Command number

			if (pParameters != null && pParameters.Length != 0)
				Array.Copy(pParameters, 0, pCommandArray, 3, pParameters.Length); //Parameters

			// The checksum goes in last because it is computed over the whole array, including the
			// length and the parameters already in place. Byte 1 is still zero at that point.
			pCommandArray[1] = clMisc.ComputeChecksum(pCommandArray); //CKS
		}

		/// <summary>
		/// Waits for aknoledge.
		/// </summary>
		/// <param name="pUseShortTimeOut">if set to <c>true</c> [p use short time out].</param>
		/// <returns></returns>
		private bool WaitForAknoledge(bool pUseShortTimeOut)
		{
			int mTimeOut;
			bool mReceiveStatus;

			// In loopback mode the acknowledge 3 3 0 is traced as received.
			if (IsLoopbackMode())
			{
				byte[] lBytes = { 3, 3, 0 };
				clExtendedTrace.GetInstance().TraceMessage(lBytes, DIRECTION.DIRECTION_RECEPTION);
				// fake answer
				Thread.Sleep(DELAY_TRY_BAUD_RATES);
				Notify(TRANSMISSION_LED.TRANSMISSION_LED_RX);
				return true;
			}

			Array.Clear(mReceiveBuffer, 0, mReceiveBuffer.Length);

			// The acknowledge is exactly three bytes: the first must be 3 and the third 0, and the
			// middle byte is not checked.
			mTimeOut = (pUseShortTimeOut ? SHORT_TIMEOUT_READ : TIMEOUT_READ);

			mReceiveStatus = _serialComObject.ReceiveBytes(ref mReceiveBuffer, 3, mTimeOut);

			if (!mReceiveStatus)
				return false;

			clExtendedTrace.GetInstance().TraceMessage(mReceiveBuffer, 3, DIRECTION.DIRECTION_RECEPTION);
			Notify(TRANSMISSION_LED.TRANSMISSION_LED_RX);

			if (mReceiveBuffer[0] != 3 || mReceiveBuffer[2] != 0) return false;
			return true;
		}

		#endregion

		#region "observable related"

		internal void AddObserver(ISerialObserver pObserver)
		{
			// A null observer is ignored. Adding the same observer twice makes it receive each
			// notification twice.
			if (pObserver != null)
				mObservers.Add(pObserver);
		}

		internal void RemoveObserver(ISerialObserver pObserver)
		{
			if (pObserver != null)
				mObservers.Remove(pObserver);
		}

		/// <summary>
		/// Notifies the specified p led to notify.
		/// </summary>
		/// <param name="pLedToNotify">The p led to notify.</param>
		internal void Notify(TRANSMISSION_LED pLedToNotify)
		{
			// Observers that are UserControls are updated through Invoke, so LED changes reach the
			// UI thread while the serial work runs on another thread.
			foreach (ISerialObserver lObserver in mObservers)
			{
				if (lObserver is System.Windows.Forms.UserControl)
				{
					System.Windows.Forms.UserControl control = lObserver as System.Windows.Forms.UserControl;

					if (control.InvokeRequired)
					{
						control.Invoke(new UpdateLEDStatusDelegate(lObserver.UpdateLedStatus), new object[] {pLedToNotify});
						return;
					}
				}

				lObserver.UpdateLedStatus(pLedToNotify);
			}
		}

		#endregion

        private ICommunicationObject _serialComObject;

	}


}

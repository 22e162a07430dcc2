/*
 * Runs command/reply exchanges with a device over a serial port. OpenCOM creates the port and
 * attaches the event handlers. Query holds a lock while it calls Write and then Read, so exchanges
 * from different threads never interleave. The DataReceived event only raises a flag. Read polls
 * that flag, takes the first byte as the reply's total length and then collects the remaining
 * bytes. Abort sets a flag that both wait loops in Read check. In simulation mode Read returns a
 * fixed reply without touching the port.
 */
using System;
using System.IO.Ports;
using System.Runtime;
using TordaVik.Utils;

namespace TordaVik.ASIC
{
	internal class clSerialCommunication
	{
		#region Constants
		private const int		INIT_BAUD_RATE = 1200;
		private const Parity	INIT_PARITY = Parity.None;
		private const int		INIT_DATA_BITS = 8;
		private const StopBits	INIT_STOP_BITS = StopBits.One;
		private const int		READ_TIMEOUT = 5000;
		private const int		WRITE_TIMEOUT = 5000;
		#endregion
		#region Attributes
		/// <summary>
		/// Created by OpenCOM. Write and Read return false while it is null, but CloseCOM and the
		/// Set methods use it directly.
		/// </summary>
		private SerialPort				_serialPort;
		/// <summary>
		/// Held by Query for a whole write/read pair.
		/// </summary>
		private Object					_lockObject;
		private bool					_simulationEnabled;
		/// <summary>
		/// Raised by Abort and polled by both wait loops in Read, which clears it again before
		/// returning on its main path.
		/// </summary>
		private bool					_abortRequired;
		private byte[]					_serialBuffer;
		// receiving data flag
		private bool                    _dataReceived;
		// lock flag to avoid multiple thread concurrent access
		private Object                  _lockFlag;
		// error detected flag
		private bool                    _errorDetected;
		// lock flag to avoid multiple thread concurrent access
		private Object                  _lockError;
		#endregion

		internal clSerialCommunication(bool pSimulationEnabled)
		{
			_simulationEnabled = pSimulationEnabled;
			_lockObject = new Object();
			_abortRequired = false;
			_serialBuffer = new byte[2048];
			
			_dataReceived = false;
			_lockFlag = new Object();
			
			_errorDetected = false;
			_lockError = new Object();
		}
		
		#region Open / Close Communication
		internal bool OpenCOM(string pCOMPort)
		{
			bool retCode = true;
			
			try
			{
				// Parity is then set to Odd, so the port opens with odd parity rather than
				// INIT_PARITY. ReadTimeout also bounds every later ReadByte and Read call.
				_serialPort = new SerialPort(pCOMPort, INIT_BAUD_RATE, INIT_PARITY, INIT_DATA_BITS, INIT_STOP_BITS);
				_serialPort.ReadTimeout = READ_TIMEOUT;
				_serialPort.WriteTimeout = WRITE_TIMEOUT;
				_serialPort.BaudRate = INIT_BAUD_RATE;
				_serialPort.Parity = Parity.Odd;
				_serialPort.Open();
				
				// data received event
				_serialPort.DataReceived += new SerialDataReceivedEventHandler(_serialPort_DataReceived);
				_serialPort.ErrorReceived += new SerialErrorReceivedEventHandler(_serialPort_ErrorReceived);
				
				clExtendedTrace.GetInstance().TraceMessage("Opening COM " + pCOMPort.ToString(), EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
			}
			catch(Exception )
			{
				retCode = false;
				clExtendedTrace.GetInstance().TraceMessage("Error opening COM " + pCOMPort.ToString(), EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);
			}
			
			return retCode;
		}
		
		
		internal bool CloseCOM()
		{
			bool retCode = true;
			
			try
			{
				_serialPort.Close();
				clExtendedTrace.GetInstance().TraceMessage("Closing COM ", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
			}
			catch(Exception )
			{
				retCode = false;
				clExtendedTrace.GetInstance().TraceMessage("Error closing COM", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);
			}
			
			return retCode;
		}
		#endregion Open / Close Communication
		
		
		#region Communication
		internal bool Write(byte[] pDataToWrite)
		{
			bool  retCode = true;
			
			try
			{
				// Returns false without throwing when OpenCOM was never called, failed, or the
				// port was closed. Stale input is then discarded so that the next Read sees only
				// the reply to this command.
				if (_serialPort == null || !_serialPort.IsOpen)
					return false;
				
				//Flush Input Buffer
				_serialPort.ReadExisting();
				
				// sending trace
				clExtendedTrace.GetInstance().TraceMessage(pDataToWrite, DIRECTION.DIRECTION_EMISSION);

				// writting to COM
				_serialPort.Write(pDataToWrite, 0, pDataToWrite.Length);
			}
			catch(Exception )
			{
				retCode = false;
				clExtendedTrace.GetInstance().TraceMessage(pDataToWrite, DIRECTION.DIRECTION_EMISSION, EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);
			}
			
			return retCode;
		}
		
		/// <summary>
		/// Runs on the port's event thread and consumes no bytes; Read does the actual reading
		/// after it sees the flag.
		/// </summary>
		private void _serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{ 
			lock (_lockFlag)
			{
				_dataReceived = true;
			}
		}
		
		#region ErrorReceived
        private void _serialPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            clExtendedTrace.GetInstance().TraceMessage("Serial Port Error : " + e.EventType.ToString(), EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);
            
            // The flag stays raised only while pending input is discarded below. Read's first wait
            // loop stops only if it checks during that window.
            lock (_lockError)
            {
                _errorDetected = true;
            }
			
			_serialPort.ReadExisting();

            _errorDetected = false;
        }
		#endregion
		
		/// <summary>
		/// Reply format: the first byte is the total frame length, itself included, and it is
		/// stored back into pReadData[0]. A timeout of -1 selects READ_TIMEOUT. Returns false on
		/// timeout before the first byte or on abort during that wait, and when the rest of the
		/// frame does not fully arrive.
		/// </summary>
		internal bool Read(out byte[] pReadData, int pReadTimeOut, bool pDisplayErrorMessage)
		{
			bool retCode = true;
			int iRead = 0;
			int iDataLength = 1;
			
			// -1 selects 5000 ms. The same timeout applies separately to the length-byte wait and
			// to the body wait.
			if (pReadTimeOut == -1)
				pReadTimeOut = READ_TIMEOUT;
			
			pReadData = new byte[0];
			
			try
			{
				if (_simulationEnabled)
				{
					// Returns early without resetting the abort flag.
					pReadData = new byte[22];
					pReadData[0]	= 0x0B;	pReadData[1] = 0x00;
					pReadData[2]	= 0xAA;	pReadData[3] = 0x2E;
					pReadData[4]	= 0x2C;	pReadData[5] = 0x1A;
					pReadData[6]	= 0x00;	pReadData[7] = 0x51;
					pReadData[8]	= 0x11;	pReadData[9] = 0x55;
					
					pReadData[10]	= 0x00;	pReadData[11] = 0x0B;
					pReadData[12]	= 0x00;	pReadData[13] = 0xAA;
					pReadData[14]	= 0x93;	pReadData[15] = 0x2C;
					pReadData[16]	= 0x1A;	pReadData[17] = 0x00;
					pReadData[18]	= 0xC4;	pReadData[19] = 0x0A;
					
					pReadData[20]	= 0x55;	pReadData[21] = 0x00;
					return true;
				}
				
				// serial object undefined
				if (_serialPort == null)
					return false;
				
				// resetting :
				//	- - receiving data flag
				_dataReceived = false;
				
				// This local flag records that the length byte was actually read. The shared flag,
				// cleared just above, only says that the event fired after this call started.
				bool  dataReceived = false;
				// length of next frame
				int iNextFrameLength = 0;
				
				// Polls every millisecond and pumps the Windows Forms message loop, so a UI-thread
				// caller stays responsive and can call Abort. The loop ends on data, timeout,
				// abort or a flagged serial error.
				DateTime timeOutStart = DateTime.Now;
				while (!dataReceived && (DateTime.Now - timeOutStart).TotalMilliseconds < pReadTimeOut && !_abortRequired && !_errorDetected)
				{
					// try to get the length of next frame
					try
					{
						lock(_lockFlag)
						{
							if (_dataReceived)
							{
								// Read under the lock so that the handler cannot change the flag
								// mid-read. A ReadByte timeout just keeps the loop going.
								iNextFrameLength = _serialPort.ReadByte();
								dataReceived = true;
							}
						}
					}
					catch(TimeoutException )
					{
						dataReceived = false;
					}
					
					System.Threading.Thread.Sleep(1);
					System.Windows.Forms.Application.DoEvents();
				}
				
				// Timeout, abort and serial error all reach this branch and are traced alike.
				if (!dataReceived)
				{
					clExtendedTrace.GetInstance().TraceMessage("Error receiving bytes", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);
					_abortRequired = false;
					return false;
				}
				
				// if aborted by user, leave and resets the flag
				if (_abortRequired)
				{
					clExtendedTrace.GetInstance().TraceMessage("Operation aborted by user", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);
					_abortRequired = false;
					return false;
				}
				
				// if next frame length > 0 read the frame data
				if (iNextFrameLength > 0)
				{
					clExtendedTrace.GetInstance().TraceMessage("Waiting for : " + iNextFrameLength.ToString() + " bytes", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_VERBOSE);
					
					// A length byte of 0 skips this block and returns true with an empty array.
					// With a length byte of 11, index 0 holds the length and the loop fills
					// indexes 1 to 10, which is why iDataLength starts at 1.
					pReadData = new byte[iNextFrameLength];
					pReadData[0] = (byte)iNextFrameLength;
					timeOutStart = DateTime.Now;
					// When this times out before iDataLength reaches the length, the result is
					// false.
					while (iDataLength < iNextFrameLength && (DateTime.Now - timeOutStart).TotalMilliseconds < pReadTimeOut && !_abortRequired)
					{
						try
						{
							// Read may return fewer bytes than asked, so the loop adds each count
							// and requests only the remainder. A timeout counts as zero bytes and
							// the loop retries until its own deadline.
							iRead = _serialPort.Read(pReadData, iDataLength, iNextFrameLength - iDataLength);
						}
						catch(TimeoutException )
						{
							iRead = 0;
						}
							
						iDataLength += iRead;
						System.Windows.Forms.Application.DoEvents();
					}
					
					// The whole buffer is traced even when incomplete, with unfilled bytes still
					// zero.
					clExtendedTrace.GetInstance().TraceMessage(pReadData, iNextFrameLength, DIRECTION.DIRECTION_RECEPTION);

					if (iDataLength < iNextFrameLength)
					{
						clExtendedTrace.GetInstance().TraceMessage("Error receiving bytes", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);
						retCode = false;
					}

					// if aborted by user, leave and resets the flag
					if (_abortRequired)
					{
						// Here an abort only clears the flag; the result still depends on whether
						// every byte arrived.
						clExtendedTrace.GetInstance().TraceMessage("Operation aborted by user", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);
						_abortRequired = false;
					}
				}
			}
			catch(Exception )
			{
				retCode = false;
				if (pDisplayErrorMessage)
					clExtendedTrace.GetInstance().TraceMessage("Error receiving bytes", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);
			}
			// Cleared on every path that gets this far, so an Abort during one Read does not
			// cancel the next.
			_abortRequired = false;
			return retCode;
		}
		
		internal void	Abort()
		{
			// Takes effect at Read's next loop check and is cleared by Read.
			_abortRequired = true;
		}
		
		internal bool Query(byte[] pCommand, out byte[] pReadByte, int pReadTimeOut)
		{
			bool  retCode = true;

			lock (_lockObject)
			{
				pReadByte = new byte[0];
				
				try
				{
					// Read runs only after a successful Write; otherwise pReadByte stays empty.
					retCode = Write(pCommand);
					if (retCode)
	                    retCode = Read(out pReadByte, pReadTimeOut, true);
				}
				catch(Exception )
				{
					retCode = false;
				}
			}
			
			return retCode;
		}
		#endregion Communication
		
		/// <summary>
		/// These change the live port and throw if OpenCOM has not created it.
		/// </summary>
		internal void SetBaudRate(uint pBaudRate)
		{
			_serialPort.BaudRate = (int)pBaudRate;
		}
		
		internal void SetParity(Parity pParity)
		{
			_serialPort.Parity = pParity;
		}
		
		internal void SetDataSize(int pSize)
		{
			_serialPort.DataBits = pSize;
		}
	}
}

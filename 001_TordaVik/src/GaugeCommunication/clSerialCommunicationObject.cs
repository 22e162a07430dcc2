/*
 * Drives a serial port for gauge traffic: opening, reconfiguring and closing it, sending bytes,
 * and receiving them with a timeout. In simulation mode every call returns at once with success,
 * or zero for the byte count, and never touches a port. Receives poll the port in short reads with
 * a 100 ms port timeout and loop until the requested data arrives, the overall timeout passes or
 * another thread calls Abort. The abort flag is shared between threads under a lock and is cleared
 * again when the port is opened or reopened.
 */
using System;
using System.IO.Ports;

namespace TordaVik.GaugeCommunication
{
    class clSerialCommunicationObject : ICommunicationObject
    {

        /// <summary>
        /// Current baud rate, 1200 until changed; it is kept even before a port exists and is used
        /// when the port is created.
        /// </summary>
        int _baudRate;

        SerialPort _serialPort;

        /// <summary>
        /// Set by Abort from any thread and polled by the receive loops through GetAbort.
        /// </summary>
        bool  _abortRequired;
        object _lockObject;

        bool _isSimulation;

        #region === constructor ===

        internal clSerialCommunicationObject(bool pIsSimulation)
        {
            _isSimulation = pIsSimulation;
            _baudRate = 1200;
            _abortRequired = false;
            _lockObject = new object();
        }

        #endregion
        #region === private thread safe functions ===
        bool GetAbort()
        {
            lock(_lockObject)
            {
                return _abortRequired;
            }
        }
        #endregion
        #region === public interface methods ===

        #region COMMS

        /// <summary>
        /// Creates a new port object on each call; any failure, such as an unknown or busy port
        /// name, gives false.
        /// </summary>
        public bool OpenCOM(string pComName)
        {
            bool lRetval = true;

            if (_isSimulation)
                return true;

            try
            {
                _serialPort = new SerialPort(pComName, _baudRate);
                // The short port timeouts make each Read return or throw within 100 ms, so the
                // receive loops can check the abort flag and their own time limit between reads.
                _serialPort.ReadTimeout = 100;
                _serialPort.WriteTimeout = 100;
                _serialPort.Open();

                _abortRequired = false;
            }
            catch (Exception e)
            {
                lRetval = false;
            }

            return lRetval;
        }

        /// <summary>
        /// Closes and disposes the port; calling it before any OpenCOM throws on the null port,
        /// which is caught and gives false.
        /// </summary>
        public bool CloseComms()
        {
            bool lRetVal = true;

            if (_isSimulation)
                return true;

            try
            {
                _serialPort.Close();
                _serialPort.Dispose();
            }
            catch (Exception e)
            {
                lRetVal = false;
            }

            return lRetVal;
        }

        /// <summary>
        /// Reopens the existing port and clears a pending abort; with no port yet it does nothing
        /// and still returns true.
        /// </summary>
        public bool ReinitSerialPort()
        {
            bool lRetVal = true;
            if (_isSimulation)
                return true;

            try
            {
                if (_serialPort != null)
                {
                    _serialPort.Close();
                    _serialPort.Open();

                    _abortRequired = false;
                }
            }
            catch (Exception e)
            {
                lRetVal = false;
            }
            return lRetVal;
        }


        public void Abort()
        {
            lock (_lockObject)
            {
                _abortRequired = true;
            }
        }

        #endregion

        #region === Get / Set ===

        public int GetBaudRate()
        {
            return _baudRate;
        }

        /// <summary>
        /// With a port object that is closed, neither the port nor _baudRate changes, yet true is
        /// returned; with no port object, the rate is only stored for the next OpenCOM.
        /// </summary>
        public bool SelectBaudRatePort(int pBaudRate)
        {
            bool lRetVal = true;

            if (_isSimulation)
            {
                _baudRate = pBaudRate;
                return true;
            }

            try
            {
                if (_serialPort != null)
                {
                    if (_serialPort.IsOpen)
                    {
                        _serialPort.BaudRate = pBaudRate;
                        _baudRate = pBaudRate;
                    } 
                }
                else
                    _baudRate = pBaudRate;
            }
            catch (Exception e)
            {
                lRetVal = false;
            }

            return lRetVal;
        }

        #endregion

        #region === Direct serial access ===

        public void ClearRXBuffer()
        {
            if (_isSimulation)
                return;

            if (_serialPort != null)
                if (_serialPort.IsOpen)
                    _serialPort.DiscardInBuffer();
        }

        public void ClearTXBuffer()
        {
            if (_isSimulation)
                return;

            if (_serialPort != null)
                if (_serialPort.IsOpen)
                    _serialPort.DiscardOutBuffer();
        }

        /// <summary>
        /// Ignored, with success, when no port is open.
        /// </summary>
        public bool SetRTS(bool AbOn)
        {
            bool lRetVal = true;

            if (_isSimulation)
                return true;

            try
            {
                if (_serialPort != null)
                    if (_serialPort.IsOpen)
                        _serialPort.RtsEnable = AbOn;
                   
            }
            catch (Exception e)
            {
                lRetVal = false;
            }

            return lRetVal;

        }

        /// <summary>
        /// Sends the first pNumberOfBytes bytes of p_data; with no open port nothing is sent and
        /// true is still returned.
        /// </summary>
        public bool Transmit(byte[] p_data, int pNumberOfBytes)
        {
            bool lRetVal = true;

            if (_isSimulation)
                return true;

            try
            {
                if (_serialPort != null)
                    if (_serialPort.IsOpen)
                    {
                        _serialPort.Write(p_data, 0, pNumberOfBytes);
                    }
            }
            catch (Exception e)
            {
                lRetVal = false;
            }
            return lRetVal;
        }

        public bool IsConnected()
        {
            if (_isSimulation)
                return true;

            if( (_serialPort != null) && ( _serialPort.IsOpen))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Fills p_data from index 0 with exactly pNumberOfBytes bytes. Example: asking for 10
        /// bytes with pTimeOut 500, if 6 bytes come and then nothing, the loop retries until 500 ms
        /// have passed and returns false with j at 6.
        /// </summary>
        public bool ReceiveBytes(ref byte[] p_data, int pNumberOfBytes, long pTimeOut)
        {
            bool lRetVal = true;
            DateTime now = DateTime.Now;
            int length = 0, j = 0;

            if (_isSimulation)
                return true;
                           
            try
            {

                // Abort is checked before each read, so an abort stops the loop within about one
                // 100 ms port timeout.
                while ((!GetAbort()) && ((DateTime.Now - now).TotalMilliseconds < pTimeOut)
                                     && ((j < pNumberOfBytes)))
                {
                    try
                    {
                        // After a timeout, length is cleared so nothing is added to j.
                        length = _serialPort.Read(p_data, j, pNumberOfBytes - j);
                    }
                    catch (TimeoutException)
                    {
                      //probably timeout
                      length = 0;
                    }

                    j += length;

                }
            }
            catch (Exception e)
            {
                lRetVal=false;
            }

           // Also false when the loop stops early on abort or when an exception other than a
           // timeout was caught.
           if ( j != pNumberOfBytes)
                lRetVal = false;

            return lRetVal;
        }

        /// <summary>
        /// Reads single bytes until the time limit or an abort, with no stop on a byte count, so it
        /// waits out the whole pTimeOut unless aborted; the return value is how many bytes landed
        /// in p_data from index 0. Once p_data is full, the next Read throws and the outer catch
        /// ends the loop with that count.
        /// </summary>
        public int ReceiveBytes(ref byte[] p_data, ulong pTimeOut)
        {
            DateTime now = DateTime.Now;
            int length = 0, j = 0;
            if (_isSimulation)
                return 0;
            
            try
            {

                while ((!GetAbort()) && ((DateTime.Now - now).TotalMilliseconds < pTimeOut))
                {
                    try
                    {
                        length = _serialPort.Read(p_data, j, 1);
                    }
                    catch (TimeoutException)
                    {
                        //probably timeout
                        length = 0;
                    }
                    j += length;
                }
            }
            catch(Exception e)
            {
               
            }

            return j;
        }

        /// <summary>
        /// Reads a frame whose first byte is its total length, the length byte included: first byte
        /// 5 means 4 more bytes. A missing or bad first byte gives false, and so does a frame whose
        /// rest does not fully arrive.
        /// </summary>
        public bool ReceiveSlave(ref byte[] p_data, ulong pTimeOut)
        {
            bool lRetVal = true;
            DateTime now = DateTime.Now;

            int length = 0, j = 0;

            if (_isSimulation)
                return true;
            
            try
            {
                // First phase: wait for just the length byte, stopping as soon as one byte
                // arrives.
                while ((!GetAbort()) && ((DateTime.Now - now).TotalMilliseconds < pTimeOut) && (length == 0))
                {
                    try
                    {
                        length = _serialPort.Read(p_data, j, 1);
                    }
                    catch (TimeoutException)
                    {
                        //probably timeout
                    }
                    j += length;
                }
            }
            catch(Exception e)
            {
                //do nothing
            }

            // length stays zero when no byte arrived in time or the wait was aborted.
            if (length == 0)
                return false;           
            int numberOfBytes = (int)p_data[0]  - 1 ;           
            // A first byte of 0 gives -1 and is rejected.
            if ((numberOfBytes < 0) || (numberOfBytes > 255))
                return false;

            // The timer restarts, so the body gets its own full pTimeOut after the length byte.
            now = DateTime.Now;
            
            try
            {
                // Example: a first byte of 3 leaves j at 1, so the first read asks for 2 bytes and
                // the loop ends once j reaches 3.
                while ((!GetAbort()) && ((DateTime.Now - now).TotalMilliseconds < pTimeOut) && (j < numberOfBytes + 1))
                {
                    try
                    {                       
                            // Asks only for the part of the body that is still missing.
                            length = _serialPort.Read(p_data, j, numberOfBytes + 1 - j);                       
                    }
                    catch (TimeoutException)
                    {
                        //probably timeout
                        length = 0;
                    }
                    j += length;
                }
          }
            catch (Exception e)
            {

            }

            // An abort or a caught exception that leaves the frame short also gives false.
            if (j < numberOfBytes + 1)
                lRetVal = false;

            return lRetVal;
        }
        #endregion

        #endregion
    }
}

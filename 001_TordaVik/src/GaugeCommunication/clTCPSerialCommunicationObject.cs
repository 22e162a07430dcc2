/*
 * Offers the same communication interface as the serial object but sends and receives over a TCP
 * connection to a fixed address and port. OpenCOM connects and CloseComms disconnects, both
 * ignoring any port name. Transmit writes to the network stream, and the counted ReceiveBytes
 * reads byte by byte under a lock with a per-call timeout. Serial-only calls such as baud rate,
 * RTS and abort do nothing beyond storing or returning values, and the slave frame read and the
 * timed byte-count read return fixed results without reading.
 */
using System;
using System.Net.Sockets;
using System.Net;
using TordaVik.Utils;

namespace TordaVik.GaugeCommunication
{
    class clTCPSerialCommunicationObject : ICommunicationObject
    {
        TcpClient _client;
        protected string _ipAddress;
        protected int _portNumber;
        /// <summary>
        /// Receive timeout in milliseconds, applied on connect; each counted read overwrites it
        /// with that read's timeout.
        /// </summary>
        private int _timeOutForRead;
        object _synchroObject;
        int _baudRate;

        #region === constructor ===

        /// <summary>
        /// The simulation flag is accepted but not used by this class.
        /// </summary>
        internal clTCPSerialCommunicationObject(string pIPAdress, int pPortNumber, int pTimeOutForRead, bool pSimulationEnabled)
        {
            _ipAddress = pIPAdress;
            _portNumber = pPortNumber;
            _timeOutForRead = pTimeOutForRead;
            _synchroObject = new object();

            _baudRate = 1200;
        }

        #endregion

        #region === interface implementation ===
        #region === communication management ===

        public bool ReceiveBytes(ref byte[] p_data, int pNumberOfBytes, long pTimeOut)
        {
          return Read_p(ref p_data, pNumberOfBytes, pTimeOut);
        }

        public bool OpenCOM(string pComName)
        {
            return Connect();
        }

        public bool CloseComms()
        {
            return Disconnect();
        }

        public bool ReceiveSlave(ref byte[] p_data, ulong pTimeOut)
        {
            return true;
        }

        public Int32 ReceiveBytes(ref byte[] p_data, UInt64 pTimeOut)
        {
            return 0;
        }

        /// <summary>
        /// Copies the first pNumberOfBytes bytes so only those are sent, even if p_data is longer.
        /// </summary>
        public bool Transmit(byte[] p_data, int pNumberOfBytes)
        {
            byte[] bytesToSend = new byte[pNumberOfBytes];
            Array.Copy(p_data, bytesToSend, pNumberOfBytes);
            return Write_p(bytesToSend);
        }

        public void Abort()
        {
            //do nothing
        }

        public bool ReinitSerialPort()
        {
            return true;
        }

        #endregion
        #region === get / set ===

        public bool SelectBaudRatePort(int pBaudRate)
        {
            _baudRate = pBaudRate;
            //do nothing in TCP
            return true;
        }
        #endregion

        #region === direct serial access ===

        public void ResetLog()
        {
        }
        public void ClearRXBuffer()
        {
            ClearBuffer();
        }

        public void ClearTXBuffer()
        {
            ClearBuffer();
        }

        public bool SetRTS( bool AbOn)
        {
           //do nothing
           return true;
        }

        public int GetBaudRate()
        {
            return _baudRate;
        }

        /// <summary>
        /// A client that has never been created counts as connected; only an existing client that
        /// has lost its connection gives false.
        /// </summary>
        public bool IsConnected()
        {
            if ((_client == null) || (_client.Connected)) {
                return true;
            } else {
                return false;
            }
        }

        #endregion
        #endregion
        #region === connection functions ===

        /// <summary>
        /// Each call replaces _client with a new one; an unparsable address or a refused connection
        /// returns false.
        /// </summary>
        bool Connect()
        {
            try
            {
                _client = new TcpClient();
                IPEndPoint serverEndPoint = new IPEndPoint(IPAddress.Parse(_ipAddress), _portNumber);
                
                _client.Connect(serverEndPoint);
                _client.ReceiveTimeout = _timeOutForRead;

                clExtendedTrace.GetInstance().TraceMessage("TCP client connected : " + _ipAddress, EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
                return _client.Connected;
            }
            catch(Exception e)
            {
                return false;
            }
        }

        public bool Disconnect()
        {
            // Having nothing to close counts as success.
            if ((_client == null) || (!(_client.Connected)))
                return true;

            try
            {
                _client.Close();
                clExtendedTrace.GetInstance().TraceMessage("TCP client disconnected.", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
                return true; 
            }
            catch(Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Refuses to write, with an error trace, when there is no connected client.
        /// </summary>
        private bool Write_p(Byte[] pBytesToWrite)
        {

            if (_client == null || !_client.Connected)
            {
                clExtendedTrace.GetInstance().TraceMessage("Client disconnected", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);
                return false;
            }

            try
            {
                _client.GetStream().Write(pBytesToWrite, 0, pBytesToWrite.Length);

                return true;
            }
            catch (Exception e)
            {
                return false;
            }

        }

        #endregion
        #region === private methods ===

        /// <summary>
        /// Collects bytes one at a time into a 4096-byte scratch buffer until the count is reached,
        /// the stream ends or the time limit passes, then copies them into the caller's buffer.
        /// True is returned even when fewer bytes than asked for arrived; a socket timeout inside
        /// ReadByte throws and gives false.
        /// </summary>
        private bool Read_p(ref byte[] pReadBytes, int pNumberOfBytesToRead, long pTimeOut)
        {

            byte[] readBytes = new byte[4096];
            int numberOfBytesRead = 0;
            int numberRead;

            // The caller's timeout applies only to this read; the previous socket timeout is put
            // back on both the success and failure paths.
            int savedTotOutMS = _client.ReceiveTimeout;

            _timeOutForRead = (int)pTimeOut;
            _client.ReceiveTimeout = _timeOutForRead;

            try
            {
                // The lock keeps two reads from interleaving bytes from the same stream.
                lock(_synchroObject)
                {
                    DateTime timeNow = DateTime.Now;

                    do
                    {
                        numberRead = _client.GetStream().ReadByte();
                        if (numberRead >= 0)
                            readBytes[numberOfBytesRead++] = (byte)numberRead;
                        else
                        {
                            break;
                        }
                    }
                    while ((numberOfBytesRead < pNumberOfBytesToRead) && ((DateTime.Now - timeNow).TotalMilliseconds < _timeOutForRead));

                    // A missing or too small buffer is replaced by one of exactly the received
                    // length; a larger one is kept and filled to its full length from the scratch
                    // buffer, so positions past the received bytes get zeros.
                    if ((pReadBytes == null) || (pReadBytes.Length < numberOfBytesRead))
                        pReadBytes = new byte[numberOfBytesRead];

                    Array.Copy(readBytes, pReadBytes, pReadBytes.Length);
                }

                _client.ReceiveTimeout = savedTotOutMS;

                return true;
            }
            catch (Exception e)
            {
                clExtendedTrace.GetInstance().TraceMessage("Exception occured during read process in TCP", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);
                // The caller's buffer is kept as it is: it is the shared receive buffer the next
                // answers are read into.

                _client.ReceiveTimeout = savedTotOutMS;
                return false;
            }
           
        }

        /// <summary>
        /// Both buffer-clearing calls map here and flush the network stream when connected.
        /// </summary>
        void ClearBuffer()
        {
            if(_client != null && _client.Connected)
              _client.GetStream().Flush();
        }

        #endregion
    }
}

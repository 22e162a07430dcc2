/*
 * A singleton factory hands out TCP clients and servers. A client opens a new connection on each
 * SendData call, writes one byte array and closes it. A server polls for pending connections on a
 * background thread and takes one connection at a time: it reads a single message, passes it to
 * the first registered observer (through Invoke when that observer is a UserControl needing it),
 * writes back any non-empty reply, then closes the connection. A message of exactly four bytes is
 * treated as a connection test and never reaches the observers. Stop sets a flag the polling
 * thread checks each pass, and waits up to five seconds for the thread to leave.
 */
#region USING DIRECTIVES

using System;
using System.Windows.Forms;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using TordaVik.Utils;

#endregion

namespace TordaVik.MetrowinProxy.TCP
{
    /// <summary>
    /// Implementation of the Factory pattern : Client or server instanciation.
    /// </summary>
    public class clMetrowinTCPProxy
    {
        /// <summary>
        /// Shared instance, created on the first GetInstance call.
        /// </summary>
        private static clMetrowinTCPProxy _uniqueInstance;
        /// <summary>
        /// Port numbers exposed for callers; nothing in this class reads them itself.
        /// </summary>
        public const int SOCKET_PORT_DATA = 4000;
        public const int SOCKET_PORT_CONFIG = 4001;

        private clMetrowinTCPProxy()
        { }

        public static clMetrowinTCPProxy GetInstance()
        {
            if (_uniqueInstance == null)
                _uniqueInstance = new clMetrowinTCPProxy();
            return _uniqueInstance;
        }

        /// <summary>
        /// Each call builds a new client, so no connection state is shared between callers.
        /// </summary>
        public clMetrowinTCPProxyClient GetClient(string pIPAddress, int pPort)
        {
            return new clMetrowinTCPProxyClient(pIPAddress, pPort);
        }

        /// <summary>
        /// Returns an unstarted server; the caller must call Start to listen and Stop to release
        /// the port.
        /// </summary>
        public clMetrowinTCPProxyServer GetServer(int pPort)
        {
            return new clMetrowinTCPProxyServer(pPort);
        }
    }

    public class clMetrowinTCPProxyClient
    {
        private TcpClient _client;
        private string _IPAddress;
        private int _port;

        /// <summary>
        /// Only stores the values; the address text is parsed at each connect, so a malformed
        /// address shows up as a false return from SendData rather than here.
        /// </summary>
        public clMetrowinTCPProxyClient(string pIPAddress, int pPort)
        {
            _port = pPort;
            _IPAddress = pIPAddress;
        }

        /// <summary>
        /// Uses exactly one connection per call: connect, one write of the whole array, then close
        /// in finally. False means the connect failed, the socket was not connected or writable, or
        /// the write threw.
        /// </summary>
        public bool SendData(byte[] pDataToSend)
        {
            bool _ok = true;
            if (!Connect())
                return false;

            if (_client == null || !_client.Connected)
            {
                clExtendedTrace.GetInstance().TraceMessage("Client. Not Connected to a server.", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
                return false;
            }
            NetworkStream _stream = _client.GetStream();
            if (!_stream.CanWrite)
            {
                clExtendedTrace.GetInstance().TraceMessage("Client. Stream not writable.", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
                return false;
            }

            try
            {
                _stream.Write(pDataToSend, 0, pDataToSend.Length);
            }
            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Client. Exception during write process.", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
                _ok = false;
            }
            finally
            {
                // The client never reads a reply; stream and socket are closed right after the
                // write, whether or not it succeeded.
                _stream.Close();
                _client.Close();
            }
            return _ok;
        }

        #region PRIVATE METHODS

        #region SEND_DATA

        /// <summary>
        /// Replaces _client with a fresh TcpClient each time; any exception, such as an unparsable
        /// address or a refused connection, is traced and turned into false.
        /// </summary>
        private bool Connect()
        {
            bool _ok = true;
            try
            {
                IPEndPoint _endPoint = new IPEndPoint(IPAddress.Parse(_IPAddress), _port);
                _client = new TcpClient();
                _client.Connect(_endPoint);
                clExtendedTrace.GetInstance().TraceMessage("Client. Connected to the server : " + _IPAddress, EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
            }
            catch (Exception)
            {
                _ok = false;
                clExtendedTrace.GetInstance().TraceMessage("Client. Error connecting server.", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
            }
            return _ok;
        }


        #endregion
        #endregion
    }

    public class clMetrowinTCPProxyServer : ITCPServerSubject
    {

        #region CONSTANTS
        /// <summary>
        /// Milliseconds Stop waits for the connection thread to leave its loop.
        /// </summary>
        private const int END_THREAD_TIME_OUT = 5000;
        /// <summary>
        /// Milliseconds, counted from just after accept, within which the message must start
        /// arriving and be read.
        /// </summary>
        private const int TIME_OUT_START_RECEIVING_DATA = 5000;
        /// <summary>
        /// Size of the per-connection receive buffer, and so the most bytes one message can hand to
        /// observers.
        /// </summary>
        private const int MAX_RECEIVE_BUFFER_SIZE = 8192;
        #endregion

        #region PRIVATE MEMBERS

        private TcpListener _listener;
        private Thread _threadConnection;
        /// <summary>
        /// Set by Stop and read by the connection thread on each loop pass, which comes at most
        /// every 500 ms while idle.
        /// </summary>
        private bool _stopRequired;
        private TcpClient _client;
        /// <summary>
        /// Holds ITCPServerObserver entries; Notify only ever calls the first one.
        /// </summary>
        private ArrayList _observers;
        private int _port;
        private NetworkStream _stream;
        /// <summary>
        /// Reply for the current message: null for a test message, otherwise what Notify returned.
        /// </summary>
        private byte[] _answerBytes;
        #endregion

        #region PUBLIC METHODS

        public clMetrowinTCPProxyServer(int pPort)
        {
            _observers = new ArrayList();
            _port = pPort;
            _stream = null;

        }

        /// <summary>
        /// Builds a new listener on all interfaces and a new thread on every call, so Start after
        /// Stop binds the port again. The flag is cleared before the thread starts so its loop does
        /// not exit at once; a failure such as the port being in use returns false.
        /// </summary>
        public bool Start()
        {
            try
            {
                _stream = null;
                IPEndPoint _endPoint = new IPEndPoint(IPAddress.Any, _port);
                _listener = new TcpListener(_endPoint);
                _threadConnection = new Thread(new ThreadStart(ConnectionCallback));
                _stopRequired = false;
                _listener.Start();
                _threadConnection.Start();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns at once if Start was never called; otherwise polls the thread state in 100 ms
        /// steps for up to 5000 ms.
        /// </summary>
        public void Stop()
        {

            if (_threadConnection == null)
                return;
            _stopRequired = true;
            DateTime _timeout = DateTime.Now;
            while ((_threadConnection.ThreadState == System.Threading.ThreadState.Running)
                &&
                ((DateTime.Now - _timeout).TotalMilliseconds < END_THREAD_TIME_OUT)
                )
            {
                Thread.Sleep(100);
            }

            if (_threadConnection.ThreadState == ThreadState.Running)
                clExtendedTrace.GetInstance().TraceMessage("Cannot end the listening main server thread", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
            // The listener is stopped even when the thread did not end in time.
            _listener.Stop();
            _stream = null;
        }

        /// <summary>
        /// Polls Pending instead of blocking in AcceptTcpClient so the stop flag is seen; each
        /// client is handled to completion before the next one is looked for.
        /// </summary>
        private void ConnectionCallback()
        {
            try
            {
                while (!_stopRequired)
                {
                    if (_listener.Pending())
                    {
                        _client = _listener.AcceptTcpClient();
                        clExtendedTrace.GetInstance().TraceMessage("Server. Connected to client : " + _client.Client.LocalEndPoint.ToString(), EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
                        _stream = _client.GetStream();
                        byte[] _receivedBytes = new byte[MAX_RECEIVE_BUFFER_SIZE];
                        if (_stream.CanRead)
                        {
                            //Wait for data
                            int _counter = 0;
                            try
                            {
                                DateTime _timeOut = DateTime.Now;
                                // The client may be accepted before its payload arrives: wait for
                                // the first bytes, then read what has arrived.
                                while (!_stream.DataAvailable && ((DateTime.Now - _timeOut).TotalMilliseconds < TIME_OUT_START_RECEIVING_DATA))
                                    Thread.Sleep(10);
                                // Reading ends as soon as DataAvailable is false, so the message
                                // is whatever has arrived by then, within the same 5000 ms window.
                                while (_stream.DataAvailable && ((DateTime.Now - _timeOut).TotalMilliseconds < TIME_OUT_START_RECEIVING_DATA))
                                {
                                    // Appends at _counter, with the count limited to the buffer
                                    // space left.
                                    _counter += _stream.Read(_receivedBytes, _counter, _receivedBytes.Length - _counter);
                                }
                                byte[] _usedBytes = new byte[_counter];
                                if (_counter > 0)
                                {
                                    Array.Copy(_receivedBytes, 0, _usedBytes, 0, _usedBytes.Length);
                                    if (_usedBytes != null)
                                    {
                                        // Exactly four bytes means a connection test: they are
                                        // compared as hex text from BitConverter.ToString, of the
                                        // form "AA-BB-CC-DD", a mismatch is only traced, and no
                                        // reply is sent either way.
                                        if (_usedBytes.Length == 4)
                                        {
                                            string _bytes = BitConverter.ToString(_usedBytes);
                                            if (_bytes.CompareTo("54-65-73-74") != 0)
                                            {
                                                clExtendedTrace.GetInstance().TraceMessage("Server. Test communication received but not valid : " + _bytes, EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
                                            }
                                            _answerBytes = null;
                                        }
                                        else
                                            _answerBytes = Notify(_usedBytes);
                                    }
                                    if (_answerBytes != null)
                                    {
                                        // An empty reply, which Notify returns when there are no
                                        // observers, writes nothing.
                                        if ((_answerBytes.Length != 0) && (_stream.CanWrite))
                                        {
                                            try
                                            {
                                                _stream.Write(_answerBytes, 0, _answerBytes.Length);
                                            }
                                            catch (Exception ex)
                                            {
                                                clExtendedTrace.GetInstance().TraceMessage("Server. Exception in write stream" + ex.ToString(), EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
                                            }
                                            // Traced even when the write above threw.
                                            clExtendedTrace.GetInstance().TraceMessage("Server. Nb bytes written : " + _answerBytes.Length.ToString(), EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
                                        }
                                    }
                                    clExtendedTrace.GetInstance().TraceMessage("Server. Nb bytes received : " + _usedBytes.Length.ToString(), EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
                                }
                                else
                                {
                                    clExtendedTrace.GetInstance().TraceMessage("No data received from server", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
                                }
                            }
                            catch (SocketException)
                            {
                                clExtendedTrace.GetInstance().TraceMessage("Server. Socket exception during read", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
                            }
                            catch (Exception)
                            {
                                clExtendedTrace.GetInstance().TraceMessage("Server. Error during connection process. Catch inside the loop", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
                            }
                        }
                        // One message per connection: the client and its stream are closed once
                        // it is answered.
                        _client.Close();
                    }
                    else
                    {
                        // Idle poll interval; it also bounds how soon Stop's flag is noticed.
                        Thread.Sleep(500);
                    }
                }
            }
            catch (Exception)
            {
                // An exception outside the per-client try, for example from accept, ends the loop
                // and the thread, so no further clients are accepted until Start is called again.
                clExtendedTrace.GetInstance().TraceMessage("Server. Error during connection process", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEVELOPPER);
            }
        }
        #endregion

        /// <summary>
        /// Null is ignored; the same observer can be added twice, since ArrayList.Add does not
        /// check.
        /// </summary>
        public void AddObserver(ITCPServerObserver pObserver)
        {
            if (pObserver != null)
                _observers.Add(pObserver);
        }

        /// <summary>
        /// ArrayList.Remove drops only the first matching entry.
        /// </summary>
        public void RemoveObserver(ITCPServerObserver pObserver)
        {
            if (pObserver != null)
                _observers.Remove(pObserver);
        }

        /// <summary>
        /// Returns the reply of the first observer only, since the return inside the loop ends it;
        /// the port is passed so an observer can tell servers apart. With no observers it returns
        /// an empty array.
        /// </summary>
        public byte[] Notify(byte[] pData)
        {
            foreach (ITCPServerObserver _observer in _observers)
            {
                if (_observer is UserControl)
                {
                    UserControl _userControl = _observer as UserControl;
                    if (_userControl.InvokeRequired)
                    {
                        // Invoke blocks the connection thread until the UI thread runs
                        // DataReceived, and returns object, hence the cast back to byte[].
                        return (byte[])(_userControl.Invoke(new delegateDataReceived(_observer.DataReceived), pData, _port));
                    }
                    else
                    {
                        return _observer.DataReceived(pData, _port);
                    }
                }
                else
                {
                    return _observer.DataReceived(pData, _port);
                }
            }
            return new byte[0];
        }

    }
}

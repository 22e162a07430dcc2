using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace TordaVik.ASIC
{
    /// <summary>
    /// This class Wrapper to low level communication on the serial port
    /// the class manages a simltation mode which do not call the serial port
    /// </summary>
    public class clASICCommunication
    {
        /// <summary>
        /// Serial port communication class
        /// </summary>
        private clSerialCommunication _communication;

        /// <summary>
        /// Enable the simulation mode
        /// </summary>
        private bool _simulationEnabled;

        #region thread to send command syncronously

        /// <summary>
        /// Received bytes not yet decoded into an answer
        /// </summary>
        private Byte[] _remainingBytes;

        /// <summary>
        /// Thread for async send command
        /// </summary>
        private Thread _sendTestThead;

        /// <summary>
        /// Command queue for thread
        /// Oldest in the list arrives first in the thread.
        /// </summary>
        private Queue<clCommand> _commandToSend;

        /// <summary>
        /// Thread status
        /// </summary>
        private bool _stopThread;

        /// <summary>
        /// Results of operation in progress.
        /// </summary>
        private bool _commandStatus;

        /// <summary>
        /// Results of operation in progress.
        /// </summary>
        private clAnswer _commandAnswer;
                
        /// <summary>
        /// Timout of operation in progress.
        /// </summary>
        private int _commandTimeOut;

        /// <summary>
        /// Indicates if operation is in progress
        /// </summary>
        private bool _operationInProgress;
        #endregion

        #region Constructor and destructor
        /// <summary>
        /// constructor, creates a serial port communcaiton
        /// </summary>
        /// <param name="pSimulationEnabled"></param>
        public clASICCommunication(bool pSimulationEnabled)
        {
            _simulationEnabled = pSimulationEnabled;

            _communication = new clSerialCommunication(pSimulationEnabled);

            _remainingBytes = new byte[0];

            //Init queue
            _commandToSend = new Queue<clCommand>();

            _stopThread = false;
            _commandStatus = true;
            _operationInProgress = false;

            //Create Thread and start it - Passing it the statring procedure.
            _sendTestThead = new Thread(this.sendTestCallback);
            // The thread is a foreground thread, so it keeps the process alive until _stopThread
            // is set.
            _sendTestThead.Start();
        }

        /// <summary>
        /// Set configuration of communication Baudrate
        /// </summary>
        /// <param name="pBaudRate"></param>
        public void SetBaudRate(uint pBaudRate)
        {
            _communication.SetBaudRate(pBaudRate);
        }

        /// <summary>
        /// Set configuration of communication Parity
        /// </summary>
        /// <param name="pParity"></param>
        public void SetParity(System.IO.Ports.Parity pParity)
        {
            _communication.SetParity(pParity);
        }

        /// <summary>
        /// Set configuration of communication Data size
        /// </summary>
        /// <param name="pSize">DAta size in bits</param>
        public void SetDataSize(int pSize)
        {
            _communication.SetDataSize(pSize);
        }
        #endregion

        /// <summary>
        /// Open the COM
        /// </summary>
        /// <param name="pCOMPort">the name of the COM port</param>
        /// <returns>true if success, false otherwise</returns>
        internal bool Initialize(string pCOMPort)
        {
            // Simulation never opens a port and always reports success.
            if (_simulationEnabled) return true;

            bool status = true;
            
            //open the COM
            status &= _communication.OpenCOM(pCOMPort);
            return status;
        }

        /// <summary>
        /// Close the COM
        /// </summary>
        /// <returns>true if success, false otherwise</returns>
        internal bool CleanUp()
        {
            // The thread reads this flag on its next pass, in simulation too. Nothing here waits
            // for the thread to end.
            _stopThread = true;
            if (_simulationEnabled) return true;
            bool retVal = true;
            //close COM
            retVal &= _communication.CloseCOM();
            return retVal;
        }

        #region Asynchron function    
        /// <summary>
        /// Routine for async function.
        /// </summary>
        /// <param name="pArgs"></param>
        private void sendTestCallback(object pArgs)
        {
            while (!_stopThread)
            {
                // The queue is checked under its lock, since Abort may empty it.
                clCommand lCommand = null;
                lock (_commandToSend)
                    if (_commandToSend.Count > 0)
                        lCommand = _commandToSend.Dequeue();
                if (lCommand != null)
                {
                    // Runs one command at a time. The result goes into shared fields that
                    // SendCommand reads once _operationInProgress falls back to false.
                    _commandStatus = SendCommand_Callback(lCommand, out _commandAnswer, _commandTimeOut);
                    _operationInProgress = false;
                }
                else
                {
                    Thread.Sleep(1);
                    // Called from a thread that is not the UI thread. It pumps that thread's
                    // messages, not the form's.
                    Application.DoEvents();
                }
            }
        }
        #endregion
        #region Send Command
        /// <summary>
        /// send a command to the ASIC test API and read the received answer
        /// </summary>
        /// <param name="pCommandToSend">command to ASIC</param>
        /// <param name="pReceivedAnswer">answer from ASIC</param>
        /// <param name="pReadTimeOut">time out waiting the ASIC answer after which the method return</param>
        /// <returns>false if not successfull</returns>
        internal bool SendCommand(clCommand pCommandToSend, out clAnswer pReceivedAnswer, int pReadTimeOut)
        {
            // A call made by an event handler while another call waits (DoEvents below runs such
            // handlers) first lets the waiting command finish, and gives its answer back to it
            // at the end.
            while (_operationInProgress)
            {
                Thread.Sleep(1);
                Application.DoEvents();
            }
            bool lWaitingStatus = _commandStatus;
            clAnswer lWaitingAnswer = _commandAnswer;

            // This is set before the command is queued, so the worker cannot finish it before the
            // wait begins. The worker sets it false once the command is done.
            _operationInProgress = true;        //Operation in progress - Stays TRUE until async is complete.
            // The timeout is stored in a shared field; one command is queued at a time, so the
            // worker takes it with this call's command.
            _commandTimeOut = pReadTimeOut;
            lock (_commandToSend)
                _commandToSend.Enqueue(pCommandToSend);
            
            while (_operationInProgress) //Loop until operation is finished.
            {
                Thread.Sleep(1);
                // Pumps UI messages while it waits, so the form stays responsive. This also lets
                // event handlers run again while a call is still waiting.
                Application.DoEvents();
            }

            pReceivedAnswer = _commandAnswer;
            bool lStatus = _commandStatus;
            _commandStatus = lWaitingStatus;
            _commandAnswer = lWaitingAnswer;
            return(lStatus);
        }

        /// <summary>
        /// The ASYNCHRON part to send a command to the ASIC test API and read the received answer
        /// </summary>
        /// <param name="pCommandToSend">command to ASIC</param>
        /// <param name="pReceivedAnswer">answer from ASIC</param>
        /// <param name="pReadTimeOut">time out waiting the ASIC answer after which the method return</param>
        /// <returns>false if not successfull</returns>
        private bool SendCommand_Callback(clCommand pCommandToSend, out clAnswer pReceivedAnswer, int pReadTimeOut)
        {            
            bool status = true;

            if (_simulationEnabled)
            {
                pReceivedAnswer = new clAnswer();
                pReceivedAnswer.Status = ANSWER_STATUS.ANSWER_STATUS_TEST_OK;
                // Simulated answers are TEST_OK with four results set to 0xFFFFFFFF.
                for (int i = 0; i < 4; i++)
                    pReceivedAnswer.Results.Add(0xffffffff);

                return true;
            }

            status = true;

            //init
            pReceivedAnswer = null;
            Byte[] bytesReceived = new Byte[0];

            //call
            status = _communication.Query(pCommandToSend.GetBytes(), out bytesReceived, pReadTimeOut);
            if (!status) return false;
            pReceivedAnswer = new clAnswer();

            //decode
            pReceivedAnswer.FromBytes(bytesReceived);

            return status;
        }
        
        internal void Abort()
        {
            // No body is waiting for the response. Skip aborting, otherwise a further send of data could fail.
            if (!_operationInProgress)
                return;

            lock (_commandToSend)
            {
                // A command the worker has not taken yet is dropped, and its caller stops waiting
                // with a failure; nothing is on the line to abort.
                if (_commandToSend.Count > 0)
                {
                    _commandToSend.Clear();
                    _commandAnswer = null;
                    _commandStatus = false;
                    _operationInProgress = false;
                    return;
                }
            }
            _communication.Abort();
        }

        /// <summary>
        /// Read the recieved bytes from the serial port
        /// the method waits for the number of byte corresponding to an answer to be available
        /// then decodes the received bytes into an answer
        /// </summary>
        /// <param name="pReceivedAnswer"></param>
        /// <returns></returns>
        internal bool ReadExisting(out clAnswer pReceivedAnswer, uint pPeriod)
        {
            //the method returns a boolean
            //the receive status
            bool status = true;

            if (_simulationEnabled)
            {
                pReceivedAnswer = new clAnswer();
                pReceivedAnswer.Status = ANSWER_STATUS.ANSWER_STATUS_TEST_OK;
                for (int i = 0; i < 4; i++)
                    pReceivedAnswer.Results.Add((uint)DateTime.Now.Millisecond);

                return true;
            }

            //init
            pReceivedAnswer = null;
            Byte[] bytesReceived = new Byte[0];

            //call
            //the expected length is the size of an answer
            status = _communication.Read(out bytesReceived, (int)pPeriod + 1000, false);
            if (!status) return false;
            pReceivedAnswer = new clAnswer();

            //decode
            pReceivedAnswer.FromBytes(bytesReceived);

            return status;
        }

        /// <summary>
        /// Clears the existing data. 
        /// Some data might be remainig when bad data decoding was received.
        /// </summary>
        internal void ClearRemaining()
        {
            _remainingBytes = new byte[0];
        }

        /// <summary>
        /// Read the recieved bytes from the serial port
        /// the method waits for the number of byte corresponding to an answer to be available
        /// then decodes the received bytes into an answer
        /// </summary>
        /// <param name="pReceivedAnswer"></param>
        /// <returns></returns>
        internal bool ReadExistingRealTime(out List<clAnswer> pReceivedAnswers, uint pPeriod)
        {
            //the method returns a boolean
            //the receive status
            bool status = true;

            //init
            pReceivedAnswers = new List<clAnswer>();
            // Unlike ReadExisting, this has no simulation branch, so the real port is always used.
            Byte[] bytesReceived = new Byte[0];

            //call
            //the expected length is the size of an answer
            status = _communication.Read(out bytesReceived, (int)pPeriod, false);
            if (!status) return false;

            //decode
            Byte[] bytesRemaining = new Byte[_remainingBytes.Length + bytesReceived.Length];
            Array.Copy(_remainingBytes, 0, bytesRemaining, 0, _remainingBytes.Length);
            Array.Copy(bytesReceived, 0, bytesRemaining, _remainingBytes.Length, bytesReceived.Length);

            Int32 pos = 0;
            pReceivedAnswers = GetAnswers(bytesRemaining, out pos);

            // Keeps the bytes from pos onward for next time. If nothing decoded, every byte is
            // carried forward.
            _remainingBytes = new byte[bytesRemaining.Length - pos];
            Array.Copy(bytesRemaining, pos, _remainingBytes, 0, _remainingBytes.Length);

            return status;
        }

        /// <summary>
        /// Decodes answers one after another until FromBytes fails. pIndex gives the number of
        /// bytes used.
        /// </summary>
        private List<clAnswer> GetAnswers(Byte[]pBytesToDecode, out Int32 pIndex)
        {
            List<clAnswer> lAnswers = new List<clAnswer>();
            clAnswer lAnswer = new clAnswer();

            pIndex = 0;

            Byte[] bytesToDecode = new byte[pBytesToDecode.Length];
            Array.Copy(pBytesToDecode, bytesToDecode, pBytesToDecode.Length);
            while (lAnswer.FromBytes(bytesToDecode))
            {
                lAnswers.Add(lAnswer);

                pIndex += lAnswer.Length;
                lAnswer = new clAnswer();

                // The loop works on a copy starting at the first byte not yet decoded, so each
                // answer's Length has to count all the bytes it took up.
                bytesToDecode = new byte[pBytesToDecode.Length - pIndex];
                Array.Copy(pBytesToDecode, pIndex, bytesToDecode, 0, bytesToDecode.Length);
            }

            return lAnswers;
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;

namespace TordaVik.ASIC
{
    /// <summary>
    /// This class describe the software interface for communicate with the ASIC
    /// The ASIC is plug to the COM, this class allows to read/write over the COM
    /// </summary>
    public class clASIC
    {
        /// <summary>
        /// a ref to the communication class
        /// </summary>
        private clASICCommunication _asicCommunication;

        #region Constructor and Destructor

        /// <summary>
        /// constructor, create the serial communication
        /// </summary>
        /// <param name="pCOMPort">the port connect to the ASIC</param>
        /// <param name="pSimulationEnabled">enable use of simulation without a ASIC</param>
        public clASIC(string pCOMPort, bool pSimulationEnabled)
        {
            
            // The constructor starts the worker thread in clASICCommunication, so CloseCOM has to
            // be called to stop it.
            _asicCommunication = new clASICCommunication(pSimulationEnabled);
            //open the com
            _asicCommunication.Initialize(pCOMPort);

        }
        #endregion
        #region Send Command
        /// <summary>
        /// send a command and read the answer within a time out
        /// </summary>
        /// <param name="pCommand">the command to send</param>
        /// <param name="pAnswer">the received answer</param>
        /// <returns>true if read correctly(status ok), false when error such as com port or read error(time out)</returns>
        public bool SendTest(clCommand pCommandToSend, out clAnswer pAnswer, int pReadTimeOut)
        {
            bool status = true;
            pAnswer = new clAnswer();
            
            //pass the command to the communication class
            status = _asicCommunication.SendCommand(pCommandToSend, out pAnswer, pReadTimeOut);
            // A transport failure returns here. pAnswer can then be null, even though it was given
            // a value before the call.
            if (!status) return status;
            //check the status
            if ((pAnswer.Status != ANSWER_STATUS.ANSWER_STATUS_ACK) 
                &&(pAnswer.Status != ANSWER_STATUS.ANSWER_STATUS_TEST_OK))
            {
                status = false;
            }

            return status;
        }

        /// <summary>
        /// Read the receive buffer
        /// </summary>
        /// <returns>true if success, false otherwise</returns>
        public bool ReadSerial(out clAnswer pAnswer, uint pPeriod)
        {
            return _asicCommunication.ReadExisting(out pAnswer, pPeriod);
        }

        /// <summary>
        /// Clears the existing data. 
        /// Some data might be remainig when bad data decoding was received.
        /// </summary>
        public void ClearRemaining()
        {
            _asicCommunication.ClearRemaining();
        }

        /// <summary>
        /// Read the receive buffer as much as there is data
        /// The call always return after the pPeriod time out
        /// List of answer is returned.
        /// </summary>
        /// <returns>true if success, false otherwise</returns>
        public bool ReadSerialRealTime(out List<clAnswer> pAnswers, uint pPeriod)
        {
            return _asicCommunication.ReadExistingRealTime(out pAnswers, pPeriod);
        }

        /// <summary>
        /// Set configuration of communication BaudRate
        /// </summary>
        /// <param name="pBaudRate"></param>
        public void SetBaudRate(uint pBaudRate)
        {
            _asicCommunication.SetBaudRate(pBaudRate);
        }

        /// <summary>
        /// Set configuration of communication Parity
        /// </summary>
        /// <param name="pParity"></param>
        public void SetParity(System.IO.Ports.Parity pParity)
        {
            _asicCommunication.SetParity(pParity);
        }

        /// <summary>
        /// Set configuration of communication Data size
        /// </summary>
        /// <param name="pSize">Data size in bits</param>
        public void SetDataSize(int pSize)
        {
            _asicCommunication.SetDataSize(pSize);
        }
        #endregion

        #region Standard commands
        /// <summary>
        /// This method send the standard command abort to the firnware
        /// </summary>
        public bool AbortTest()
        {
            clASICTest cmd = new clASICTest();
            cmd.Name = "Abort";
            cmd.SetFunctionality(COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_ABORT);
            cmd.SetTestNumber(0);                        
            
            clAnswer answer = new clAnswer();

            // Uses a 60-second read timeout. The answer is thrown away, and only the status is
            // returned.
            return SendTest(cmd.GetCommand(), out answer, 60000);
        }

        /// <summary>
        /// Abort the current command
        /// </summary>
        public void AbortCommand()
        {
            _asicCommunication.Abort();
        }

        /// <summary>
        /// This method send the standard command get software id
        /// </summary>
        public bool GetSoftwareID(out string pSoftwareID)
        {
            pSoftwareID = string.Empty;

            clASICTest cmd = new clASICTest();
            cmd.Name = "Software ID";
            cmd.SetFunctionality(COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_SWID);
            cmd.SetTestNumber(0);

            clAnswer answer = new clAnswer();

            bool status = SendTest(cmd.GetCommand(), out answer, 60000);

            if (!status) return status;

            // Each uint result gives 4 ASCII characters in the machine's byte order, which is
            // little-endian on Windows. Four results make a 16-character ID.
            foreach (uint value in answer.Results)
            {
                pSoftwareID += Encoding.ASCII.GetString(BitConverter.GetBytes(value));
            }

            return true;
        }
        
        #endregion

        /// <summary>
        /// Stops the worker thread and, out of simulation, closes the COM port.
        /// </summary>
        public void CloseCOM()
        {
            //the communication class is resposible to close the COM port
            _asicCommunication.CleanUp();
        }
    }
}

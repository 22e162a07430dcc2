using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace TordaVik.GaugeCommunication
{
    #region interface : ICommunicationObject
     /*!
      * \interface ICommunicationObject
      *  Description : An Interface to the Serial communication Object (serial port)
     */
    internal interface ICommunicationObject
    {
        #region Opening/Closing Serial port

        /**
          * \brief OpenCOM
          *  Description : Opens a serial port with default settings (9600,no parity,8 bits,1 stop bit)
         */
        bool OpenCOM(string pComName);

        /**
         * \brief CloseComms
         *  Description : Closes a serial port
        */
        bool CloseComms();

        /**
        * \brief ReinitSerialPort
        *  Description : Re-Init a serial port after a big time out
       */
        bool ReinitSerialPort();

        #endregion

        #region Communication Transmit/Receive
        /**
          * \brief Abort
          *  Description :  Triggers an event Abort
         */
        void Abort();

        /**
         * \brief GetBaudRate
         *  Description :  Get the activated Baud Rate 
        */
        int GetBaudRate();

        /**
         * \brief SelectBaudRatePort
         *  Description : Select the Baud Rate for Serial Port and inform Led 
        */
        bool SelectBaudRatePort(int pBaudRate);
        /**
         * \brief ClearRXBuffer
         *  Description :  Clears Serial Port Input
        */
        void ClearRXBuffer();

        /**
         * \brief ClearTxBuffer
         *  Description :  Clears Serial Port Output
        */
        void ClearTXBuffer();

        /**
         * \brief SetRTS
         *  Description :  Set the RTS
        */
        bool SetRTS(bool AbOn);

        /**
         * \brief Transmit
         *  Description : Transmits a n bytes table on serial port
        */
        bool Transmit(Byte[] p_data, int pNumberOfBytes);

        /**
         * \brief ReceiveBytes
         *  Description :  Gets series of bytes through serial port
        */
        bool ReceiveBytes(ref Byte[] p_data, int pNumberOfBytes, long pTimeOut);

        /**
         * \brief ReceiveBytes
         *  Description :  Gets series of bytes through serial port
        */
        int ReceiveBytes(ref Byte[] p_data, UInt64 pTimeOut);

        /**
         * \brief ReceiveSlave
         *  Description :  Gets header, to trigger an event OnBufferReceived
        */
        bool ReceiveSlave(ref Byte[] p_data, UInt64 pTimeOut);

        /// <summary>
        /// IsConnected
        /// return true is the serial port is connected
        /// </summary>
        /// <returns></returns>
        bool IsConnected();
        #endregion
    }
    #endregion

    #region interface : ISerialSubject
    /// <summary>
    /// Sequential states, not flags: STOP (3) equals TX|RX, so states must never be OR-ed. START is
    /// 0, the default value.
    /// </summary>
    public enum TRANSMISSION_LED
    {
        TRANSMISSION_LED_START = 0x00,
        TRANSMISSION_LED_TX = 0x01,
        TRANSMISSION_LED_RX = 0x02,
        TRANSMISSION_LED_STOP = 0x03,
    };
    /*!
      * \interface ISerialObserver
      *  Description : Interface of an Observateur for Serial Object
    */
    public interface ISerialObserver
    {
        #region Public methods
        void UpdateLedStatus(TRANSMISSION_LED pLED);
        #endregion
    }
    /*!
     * \interface ISerialSubject
     *  Description : Interface of a Subject for Serial Object
    */
    internal interface ISerialSubject
    {
        #region Public methods
        void AddObserver(ISerialObserver pObserver);
        void RemoveObserver(ISerialObserver pObserver);
        void Notify(TRANSMISSION_LED pLedToNotify);
        #endregion
    }
    /*!
     * \interface OnTransmissionFinished
     *  Description : called when tansmission is finished
    */
    internal delegate void OnTransmissionFinished();
    #endregion

    #region enum : TOOL_CMD
    /// <summary>
    /// The Byte base keeps every code to one byte. Codes are sparse, so a received byte cast to
    /// TOOL_CMD may match no member; check it with Enum.IsDefined before switching on it.
    /// </summary>
    internal enum TOOL_CMD : Byte
    {
        /// <summary>
        /// CMD_OK is 0, the default value of TOOL_CMD, so an unset command reads as OK.
        /// </summary>
        CMD_OK = 0x00,
        CMD_GETTOOL = 0x01,
        CMD_GETBLOCK = 0x02,
        CMD_SETBLOCK = 0x03,
        CMD_RAZ_GTI = 0x04,
        CMD_BAUD = 0x05,
        CMD_COMM_PRIORITY = 0x06,
        CMD_GET = 0x08,
        CMD_STOP = 0x09,
        CMD_GETBATTERY = 0x0B,
        CMD_SETBATTERY = 0x0C,
        CMD_START = 0x0D,
        CMD_READ_BLOCK_DATA = 0x0E,
        CMD_SET_BEEP = 0x10,
        CMD_SET_BEEP_SPECIAL = 0x11,
        CMD_GET_STATUS = 0x14,
        CMD_SET_FLASH_BLOCK = 0x15,
        CMD_GET_RAZ_TIMEOUT = 0x17,
        CMD_GETIDENTIFIER = 0x18,
        CMD_TOOLSELECTION = 0x1E,
        CMD_GETIDENTIFIERBLOCK = 0x24, // PC->Meteor2: request an identifier block
        CMD_SETIDENTIFIERBLOCK = 0x25, // PC->Meteor2: set an identifier block
        CMD_GETPHYSICALREADING = 0x26, // (PC->DGR) Send the data fields containing the last pressure and temperature measurement on A/D
        CMD_WRITE_FLASH_WAMER = 0x28,
        CMD_RAZ_EEPROM = 0x2D, // PC->Meteor2: Reinit of the data collection of the Meteor tool	
        CMD_UPLOAD = 0x32,
        CMD_REAL_TIME = 0x3C,
        CMD_CHANGE_SAMPLING = 0x3D,
        CMD_SET_REAL_TIME_DATETIME = 0x3F,
        CMD_SWITCH_RS232_SLOT = 0x40, // PC->Meteor2: command for switching the slot link
        CMD_BOOT_OK = 0x41,
        CMD_BAUD_RATE_REAL_TIME = 0x50,
        CMD_MATS_3G = 0x55,
        CMD_TEST_MODE = 0x60, // Entering test mode: 0x60 followed by a byte to select the test to do
        CMD_ERASE_SECTOR = 0x70, // Erase a sector of a flash
        CMD_WRITE_SECTOR = 0x71,
        CMD_READ_SECTOR = 0x72,
        CMD_GETFASTBLOCKXTA = 0x73,
        CMD_SETFASTBLOCKXTA = 0x74,
    }
    #endregion

    #region enum : SERIAL_ERRORS
    /// <summary>
    /// Plain codes, not flags: values such as 3 equal 1|2, so errors must not be combined.
    /// </summary>
    public enum SERIAL_ERRORS
    {
        /// <summary>
        /// Zero, so a zeroed SERIAL_ERRORS reads as success.
        /// </summary>
        SERIAL_ERRORS_NO_ERROR = 0x00,
        SERIAL_ERRORS_TIMEOUT = 0x01,
        SERIAL_ERRORS_OVERFLOW = 0x02,
        SERIAL_ERRORS_CHECKSUM = 0x03,
        SERIAL_ERRORS_ACCESSIBLE = 0x04,
        SERIAL_ERRORS_FUNCTION = 0x05,
        SERIAL_ERRORS_PARAMETERS = 0x06,
        SERIAL_ERRORS_REDUNDANCY = 0x07,
        SERIAL_ERRORS_DEGRADED = 0x08,
        SERIAL_ERRORS_TRANSMIT = 0x09,
    };
    #endregion

    #region enum : SWITCH_RS232_SLOT_MODE
    /**
     * Switch RS232 Slot
     */
    public enum SWITCH_RS232_SLOT_MODE
    {
        // DGR <-> PC
        SWITCH_RS232_SLOT_PC_GAUGE	        = 0x00,
        // DGR <-> MSP430
        SWITCH_RS232_SLOT_MSP_GAUGE        = 0x10,
        // DGR <-> OMAP5
        SWITCH_RS232_SLOT_OMAP_GAUGE        = 0x20,
        // OMAP5 <-> MSP430
        SWITCH_RS232_SLOT_MSP_OMAP          = 0x40,
        // OMAP5 <-> PC
        SWITCH_RS232_SLOT_OMAP_PC           = 0x80,
        // Toolbox names: the default slot (DGR <-> PC, plus the gauge number) and the recovery slot (OMAP5 <-> PC)
        SWITCH_RS232_SLOT_MODE_DEFAULT = SWITCH_RS232_SLOT_PC_GAUGE, SWITCH_RS232_SLOT_MODE_RECUP = SWITCH_RS232_SLOT_OMAP_PC,
    };
    #endregion

    #region delegate : UpdateLEDStatus
    /*!
     * \delegate UpdateLEDStatus
     *  Description : A delegate to inform File manager 
     *  Object if the serial port is communicating or not
    */
    internal delegate void UpdateLEDStatusDelegate(TRANSMISSION_LED pLed);
    #endregion
} /* End of namespace TordaVik.GaugeCommunication */

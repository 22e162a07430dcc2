/*
 * Wraps one networked power supply box: it keeps a name and connection settings, opens a link
 * through a clAnyTool serial object, switches the active cable channel and exchanges fixed binary
 * records with the box. Connect has to run first, because every other device method uses _tool.
 * Mode changes, channel switches and record transfers run inside a lock on _lockObject. Read
 * methods clear the input buffer, fetch a byte buffer and parse it with a BinaryReader into the
 * record's Read method. _currentChannel remembers the selected channel, so a switch can release
 * the old one first and CleanUp or Disconnect can send channel 0.
 */
using System;
using TordaVik.GaugeStructure;
using System.IO;
using System.Windows.Forms;

namespace TordaVik.PowerSupplyBox
{
    public class clPowerSupplyBox:IPowerSupplyBox
    {

        /// <summary>
        /// Holds IPAdress and IPport, which Connect uses. Initialize writes the address into this
        /// object, so replacing it afterwards drops that address.
        /// </summary>
        private clPowerSupplyBoxConfiguration _configuration;
        public clPowerSupplyBoxConfiguration Configuration
        {
            get
            {
                return _configuration;
            }
            set
            {
                _configuration = value;
            }
        }

        private string _name;
        private bool _reachable;
        /// <summary>
        /// Starts at -1 for no channel selected. Only values above 0 make SelectChannel release the
        /// previous channel and make CleanUp act.
        /// </summary>
        private int _currentChannel;
        /// <summary>
        /// Null until Connect creates it and again after Disconnect. Connect assigns it before
        /// opening, so a failed open still leaves it set and IsConnected still returns true.
        /// </summary>
        private clAnyTool _tool;
        /// <summary>
        /// Serializes the device commands issued through the shared serial object.
        /// </summary>
        private object _lockObject;

        public bool Reachable
        {
            get
            {
                return _reachable;
            } set
            {
                _reachable = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public clPowerSupplyBox()
        {
            _name = string.Empty;
            _tool = null;
            _currentChannel = -1;
            _reachable = false;
            Configuration = new clPowerSupplyBoxConfiguration();
            _lockObject = new object();
        }

        /// <summary>
        /// Call before Connect, because Connect reads the address from Configuration.
        /// </summary>
        public void Initialize(string pName,string pIPAddress)
        {
            _name = pName;
            Configuration.IPAdress = pIPAddress;
        }

        public override string ToString()
        {
            return _name;
        }

        public bool IsConnected()
        {
            return (_tool != null);
        }

        /// <summary>
        /// Returns true only when both the open and the switch to command mode succeed. Any
        /// exception is turned into false.
        /// </summary>
        public bool Connect()
        {
            bool tempResult = true;

            try
            {
                _tool = new clAnyTool(0, string.Empty, string.Empty, 1, false, this.Configuration.IPAdress, this.Configuration.IPport, false);

                tempResult = _tool.GetSerialObject().Open();

                if (tempResult)
                    lock (_lockObject)
                        tempResult = (_tool.GetSerialObject()).SetModeCom();

            }
            catch (Exception)
            {
                tempResult = false;
            }

            return tempResult;
        }

        /// <summary>
        /// Returns false without touching the device when there is no tool or the channel is above
        /// 12. Otherwise it sets command mode, releases the old channel and selects the new one.
        /// For example, with channel 3 current, SelectChannel(5) disconnects channel 3, selects 5
        /// and stores 5.
        /// </summary>
        public bool SelectChannel(byte pChannel)
        {
            bool tempResult = true;

            if ((_tool == null) || (pChannel<0) || (pChannel > 12))
                return false;

            try
            {

                lock (_lockObject)
                    tempResult = (_tool.GetSerialObject()).SetModeCom();
                
                
                // Selecting 0 stores 0, so the next call skips this release step.
                if (_currentChannel > 0)
                {
                    lock (_lockObject)
                        tempResult = (_tool.GetSerialObject()).Disconnect_Channel();

                    // A parameter error from the release is treated as success, so the new
                    // selection still goes ahead.
                    if ((!tempResult) && (_tool.GetSerialObject().GetLastError() == GaugeCommunication.SERIAL_ERRORS.SERIAL_ERRORS_PARAMETERS))
                    {
                        tempResult = true;
                    }
                }

                // The new channel is selected only if the release step succeeded or counted as
                // success.
                if (tempResult)
                    lock (_lockObject)
                        tempResult = (_tool.GetSerialObject()).SelectChannel(pChannel);


                // An accessible error shows a dialog and returns false, leaving _currentChannel
                // unchanged.
                if ((!tempResult) && (_tool.GetSerialObject().GetLastError() == GaugeCommunication.SERIAL_ERRORS.SERIAL_ERRORS_ACCESSIBLE))
                {
                    MessageBox.Show("No cable connected on this channel", "Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if(tempResult)
                    _currentChannel = pChannel;
            }
            catch (Exception)
            {
                tempResult = false;
            }

            return tempResult;
        }

        /// <summary>
        /// Asks the box for the cable identifier and parses the reply with clCableIdentifier.Read.
        /// A failed request shows a message, and an exception makes the method return false.
        /// </summary>
        public bool GetCableInformation(out clCableIdentifier pCableInformation)
        {
            pCableInformation = new clCableIdentifier();
            byte[] tempReadBuffer;
            bool tempResult = true;

            try
            {
                // Discards pending input so the reply read afterwards belongs to this request.
                _tool.GetSerialObject().ClearInputBuffer();

                lock (_lockObject)
                    tempResult = (_tool.GetSerialObject()).GetCableIdentifier(out tempReadBuffer);

                if (!tempResult)
                    MessageBox.Show("Error getting values", "Error");

                // Transform serial buffer into data struct
                MemoryStream memStream = new MemoryStream(tempReadBuffer);
                // The record's Read method decides how many bytes it takes and in what order.
                BinaryReader binStream = new BinaryReader(memStream);
                pCableInformation.Read(binStream);
                binStream.Close();
                memStream.Close();

            }
            catch (Exception)
            {
                tempResult = false;
            }

            return tempResult;
        }

        /// <summary>
        /// Uses the same request-and-parse sequence as GetCableInformation, with clPhysicalReadings
        /// as the record.
        /// </summary>
        public bool GetPhysicalReadings(out clPhysicalReadings pPhysicalReadings)
        {
            pPhysicalReadings = new clPhysicalReadings();
            byte[] tempReadBuffer;
            bool tempResult = true;

            try
            {
                _tool.GetSerialObject().ClearInputBuffer();

                lock (_lockObject)
                    tempResult = (_tool.GetSerialObject()).GetPhysicalReadings(out tempReadBuffer);

                if (!tempResult)
                    MessageBox.Show("Error getting values", "Error");

                // Transform serial buffer into data struct
                MemoryStream memStream = new MemoryStream(tempReadBuffer);
                BinaryReader binStream = new BinaryReader(memStream);
                pPhysicalReadings.Read(binStream);
                binStream.Close();
                memStream.Close();
            }
            catch (Exception)
            {
                tempResult = false;
            }

            return tempResult;
        }

        /// <summary>
        /// Uses the RAM identifier command and parses the reply into a clCableRAMIdentifier.
        /// </summary>
        public bool GetCableRAMInformation(out clCableRAMIdentifier pCableInformation)
        {
            pCableInformation = new clCableRAMIdentifier();
            byte[] tempReadBuffer;
            bool tempResult = true;

            try
            {
                _tool.GetSerialObject().ClearInputBuffer();

                lock (_lockObject)
                    tempResult = (_tool.GetSerialObject()).GetIdentifier(out tempReadBuffer);
                
                if (!tempResult)
                    MessageBox.Show("Error getting values", "Error");

                // Transform serial buffer into data struct
                MemoryStream memStream = new MemoryStream(tempReadBuffer);
                BinaryReader binStream = new BinaryReader(memStream);
                pCableInformation.Read(binStream);
                binStream.Close();
                memStream.Close();
            }
            catch (Exception)
            {
                tempResult = false;
            }

            return tempResult;
        }

        /// <summary>
        /// Unlike the other readers, a false result from Read also shows a decoding error and makes
        /// the method return false.
        /// </summary>
        public bool GetBeep(out clPowerSupplyBoxBeep pBeep)
        {
            pBeep = new clPowerSupplyBoxBeep();
            byte[] tempReadBuffer;
            bool tempResult = true;

            try
            {
                _tool.GetSerialObject().ClearInputBuffer();

                lock (_lockObject)
                    tempResult = (_tool.GetSerialObject()).GetBeep(out tempReadBuffer);

                if (!tempResult)
                    MessageBox.Show("Error getting beep values", "Error");

                // Transform serial buffer into data struct
                MemoryStream memStream = new MemoryStream(tempReadBuffer);
                BinaryReader binStream = new BinaryReader(memStream);

                if (!pBeep.Read(binStream))
                {
                    MessageBox.Show("Error decoding beep values", "Error", MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    tempResult = false;
                }

                binStream.Close();
                memStream.Close();
            }
            catch (Exception)
            {
                tempResult = false;
            }

            return tempResult;
        }

        /// <summary>
        /// Serializes the record into a fixed 32-byte buffer and sends it with SetIdentifier. A
        /// MemoryStream over a fixed array cannot grow, so writing past 32 bytes throws and the
        /// method returns false. If Write returns false, the method returns early and sends
        /// nothing.
        /// </summary>
        public bool SetCableRAMInformation(clCableRAMIdentifier pCableInformation)
        {
            byte[] tempWriteBuffer;
            bool tempResult = true;

            try
            {
                tempWriteBuffer = new Byte[32];
                //1 - Serialize the parameter to the serial I/O buffer
                MemoryStream memStream = new MemoryStream(tempWriteBuffer);
                BinaryWriter binStream = new BinaryWriter(memStream);
                if (!pCableInformation.Write(binStream))
                {
                    MessageBox.Show("Error converting values", "Error");
                    return false;
                }

                _tool.GetSerialObject().ClearInputBuffer();
                lock (_lockObject)
                    tempResult = (_tool.GetSerialObject()).SetIdentifier(tempWriteBuffer);

                if (!tempResult)
                    MessageBox.Show("Error setting values", "Error");

                binStream.Close();
                memStream.Close();
            }
            catch (Exception)
            {
                tempResult = false;
            }

            return tempResult;
        }

        /// <summary>
        /// Sends channel 0 before closing the serial object, then drops the tool so IsConnected
        /// reports false. Without a tool, the dereference throws and the method returns false.
        /// </summary>
        public bool Disconnect()
        {
            bool tempResult = true;

            try
            {
                SelectChannel(0);
                _tool.GetSerialObject().Close(false);
                _tool = null;
            }
            catch (Exception)
            {
                tempResult = false;
            }

            return tempResult;
        }

        /// <summary>
        /// Releases the channel by selecting 0 only when one above 0 is active. Otherwise it
        /// returns true without contacting the device.
        /// </summary>
        public bool CleanUp()
        {
            bool tempResult = true;

            if (_currentChannel > 0)
            {
                tempResult = SelectChannel(0);
            }

            return tempResult;
        }
    }
}

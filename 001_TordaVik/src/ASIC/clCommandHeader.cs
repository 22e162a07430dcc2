using System;
using System.Text;

namespace TordaVik.ASIC
{
        /// <summary>
        /// The class describes the common header of any command
        /// this is the common teader to all command
        /// </summary>
    public class clCommandHeader
    {
        /// <summary>
        /// header length
        /// </summary>
        private const int HEADER_LENGTH = 8;

        /// <summary>
        /// The length of the command
        /// </summary>
        private Byte _length;

        public Byte Length
        {
            get { return _length; }
            set { _length = value; }
        }

        /// <summary>
        /// Dummy for alignment
        /// </summary>
        private Byte _dummy;

        public Byte Dummy
        {
            get { return _dummy; }
            set { _dummy = value; }
        }

        /// <summary>
        /// The functionality of the command
        /// </summary>
        private COMMAND_FUNCTIONALITY _fonctionnality;

        public COMMAND_FUNCTIONALITY Fonctionnality
        {
            get { return _fonctionnality; }
            set { _fonctionnality = value; }
        }

        /// <summary>
        /// The test number
        /// </summary>
        private Byte _testNumber;

        public Byte TestNumber
        {
            get { return _testNumber; }
            set { _testNumber = value; }
        }

        /// <summary>
        /// The period
        /// </summary>
        private UInt32 _period;

        public UInt32 Period
        {
            get { return _period; }
            set { _period = value; }
        }

        /// <summary>
        /// init dummy
        /// </summary>
        public clCommandHeader()
        {
            _dummy = 0;
        }

        /// <summary>
        /// return the fields as a table of bytes to be send.
        /// </summary>
        /// <returns></returns>
        public Byte[] ToBytes()
        {
            Byte[] retVal = new Byte[HEADER_LENGTH];

            // clCommand.GetBytes replaces this byte with the real size, so the value set here is
            // never sent as it stands.
            retVal[0] = _length;
            retVal[1] = _dummy;
            // The enum is cut down to one byte, so any value above 255 loses its high bits.
            retVal[2] = (byte)_fonctionnality;
            retVal[3] = _testNumber;
            // The period is written in the machine's byte order into bytes 4..7.
            Array.Copy(BitConverter.GetBytes(_period), 0, retVal, 4, 4);

            return retVal;
        }
    }
}

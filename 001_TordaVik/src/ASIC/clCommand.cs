using System;
using System.Collections;
using System.Text;

namespace TordaVik.ASIC
{
    /// <summary>
    /// This class describes a command to send
    /// It is composed by a header and a list of parameters
    /// </summary>
    public class clCommand
    {
        /// <summary>
        /// Command length
        /// </summary>
        private const int COMMAND_LENGTH = 24;

        /// <summary>
        /// The data of the command
        /// </summary>
        private clCommandHeader _header;
        public clCommandHeader Header
        {
            get { return _header; }
            set { _header = value; }
        }
        private ArrayList _params;
        public ArrayList Params
        {
            get { return _params; }
            set { _params = value; }
        }

        /// <summary>
        /// Constructor
        /// create an header and an empty list of parameters
        /// (the size is computed when the command is transformed into bytes)
        /// </summary>
        public clCommand()
        {
            _params = new ArrayList();
            _header = new clCommandHeader();
        }

        /// <summary>
        /// Transform the command into a table of Byte to send
        /// </summary>
        /// <returns>table of Byte</returns>
        public Byte[] GetBytes()
        {
            // The buffer fits the header plus 4 parameters. A fifth parameter makes Array.Copy
            // throw.
            Byte[] retVal = new Byte[COMMAND_LENGTH];
            Byte[] retValResult;
            Byte size = 0;
            Byte[] headerVal = _header.ToBytes();

            Array.Copy(headerVal, 0, retVal, 0, headerVal.Length);
            size += (Byte)headerVal.Length;
            for (int i = 0; i < _params.Count; i ++)
            {
                //each param is on 4 bytes
                Array.Copy(BitConverter.GetBytes((uint)_params[i]), 0, retVal, headerVal.Length + (4 * i), 4);
                size += 4;
            }

            // Byte 0 is overwritten with the real size. For example, two parameters give 8 + 2 × 4
            // = 16.
            retVal[0] = size;

            retValResult = new Byte[size];
            Array.Copy(retVal, 0, retValResult, 0, size);

            return retValResult;
        }
    }

}

using System;

using System.IO;
using TordaVik.Utils;
using TordaVik.GaugeStructure;

namespace TordaVik.GaugeStructure.Mapping
{
    /// <summary>
    /// Structure used to strore beep information
    /// </summary>
    class clCmdBeep 
    {
        /// <summary>
        ///  Type of the tool
        /// </summary>
        private byte _toolType;

        /// <summary>
        ///  Type of the beep
        /// </summary>
        private byte _bepType;

        /// <summary>
        ///  Serial number
        /// </summary>
        private uint _serialNumber;

        /// <summary>
        ///  Pressure
        /// </summary>
        private float _pressFloat;

        /// <summary>
        ///  Temperature
        /// </summary>
        private float _tempFloat;

        /// <summary>
        ///  Battery signature
        /// </summary>
        private char _batterySignature;

        /// <summary>
        ///  Battery version
        /// </summary>
        private byte _batteryVersion;

        /// <summary>
        ///  Battery type
        /// </summary>
        private byte _batteryType;

        /// <summary>
        ///  Battery display description
        /// </summary>
        private string _batteryDisplay;

        /// <summary>
        ///  Battery remaining capacity (repre)
        /// </summary>
        private int _batteryCapacityRemaining;

        /// <summary>
        ///  Battery initial capacity
        /// </summary>
        private int _batteryCapacityInitial;

        internal clCmdBeep()
        {
        }

        /// <summary>
        /// Get the size of the beep
        /// </summary>
        /// <returns> beep's size in bytes </returns>
        internal int GetSize()
        {
            // Fixed wire size: 1+1+4+4+4 bytes, a char, 2 bytes, 13 chars and two 4-byte ints; 38
            // holds only when each char takes one byte in the reader's encoding.
            return 38;
        }

        /// <summary>
        /// Read the structure from the binary reader
        /// </summary>
        /// <param name="pBr"> binary reader from dedicated stream </param>
        /// <returns> success of the operation </returns>
        internal bool Read(BinaryReader pBr)
        {
            bool lRetour = true;
            try
            {
                _toolType = pBr.ReadByte();
                _bepType = pBr.ReadByte();
                _serialNumber = pBr.ReadUInt32();
                _pressFloat = pBr.ReadSingle();
                _tempFloat = pBr.ReadSingle();
                // ReadChar depends on the BinaryReader encoding, so the byte count read here may
                // vary with the stream's encoding.
                _batterySignature = pBr.ReadChar();
                _batteryVersion = pBr.ReadByte();
                _batteryType = pBr.ReadByte();

                // The battery display text is a fixed 13-char field; Write pads or cuts to the
                // same length so the layout stays aligned.
                char[] lBuff = new char[13];
                lBuff = pBr.ReadChars(lBuff.Length);
                _batteryDisplay = clMisc.ArrayOfCharToString(lBuff);


                _batteryCapacityRemaining = pBr.ReadInt32();
                _batteryCapacityInitial = pBr.ReadInt32();

            }
            catch (Exception)
            {
                lRetour = false;
            }
            return lRetour;
        }

        /// <summary>
        /// Write the structure using the binary writer
        /// </summary>
        /// <param name="pBw"> binary writer in dedicated stream </param>
        /// <returns> success of the operation </returns>
        internal bool Write(BinaryWriter pBw)
        {
            bool lRetour = true;
            try
            {
                pBw.Write(_toolType);
                pBw.Write(_bepType);
                pBw.Write(_serialNumber);
                pBw.Write(_pressFloat);
                pBw.Write(_tempFloat);
                pBw.Write(_batterySignature);
                pBw.Write(_batteryVersion);
                pBw.Write(_batteryType);

                char[] lBuff = new char[13];
                clMisc.StringToArrayOfChar(ref lBuff, _batteryDisplay);

                pBw.Write(lBuff);
                pBw.Write(_batteryCapacityRemaining);
                pBw.Write(_batteryCapacityInitial);
            }
            catch (Exception)
            {
                lRetour = false;
            }

            return lRetour;
        }

        public override string ToString()
        {
            string toReturn;
            string s = "/";
            // Fields are joined with '/' and a trailing '/'; beep type and battery signature and
            // version are left out.
            toReturn = clGaugeUtil.GetToolNameFromType(_toolType) + s;
            toReturn += this._serialNumber.ToString() + s;
            toReturn += this._pressFloat.ToString() + s;
            toReturn += this._tempFloat.ToString() + s;
            toReturn += this._batteryType.ToString() + s;
            toReturn += this._batteryDisplay + s;
            toReturn += this._batteryCapacityRemaining.ToString() + s;
            toReturn += this._batteryCapacityInitial.ToString() + s;

            return toReturn;
        }
    }
}

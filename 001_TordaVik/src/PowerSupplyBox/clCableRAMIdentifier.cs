/*
 * Holds a cable type, voltage and communication type that can be decoded from or encoded to a
 * binary stream. Read and Write use the same field order: 13 chars, a UInt16 and one byte. Both
 * catch exceptions and return false instead of throwing.
 */
using System;
using System.IO;
using TordaVik.Utils;

namespace TordaVik.PowerSupplyBox
{
    public class clCableRAMIdentifier
    {
        #region Fields
        private String _type;
        private UInt16 _voltage;
        private COM_TYPE _typeCom;
        #endregion

        #region Properties
        public UInt16 Voltage
        {
            get
            {
                return _voltage;
            }
        }

        public COM_TYPE TypeCom
        {
            get
            {
                return _typeCom;
            }
        }

        public String Type
        {
            get
            {
                return _type;
            }
        }
        #endregion

        #region Constructor
        public clCableRAMIdentifier()
        {
            _type = String.Empty;
            _voltage = 0;
            _typeCom = COM_TYPE.COM_TYPE_2_WIRES;
        }
        #endregion

        #region Methods
        public void GenerateTestValues()
        {
            _type = "Type";
            _voltage = 4;
            _typeCom = COM_TYPE.COM_TYPE_RS232;
        }

        /// <summary>
        /// Stops after the com byte. Fields assigned before an exception keep their new values.
        /// </summary>
        internal bool Read(BinaryReader mBr)
        {
            Boolean OK = true;
            try
            {
                Char[] Type_Carte = new Char[13];
                Type_Carte = mBr.ReadChars(13);
                _type = new String(Type_Carte);
                _voltage = mBr.ReadUInt16();
                
                _typeCom = (COM_TYPE)mBr.ReadByte();
            }
            catch (Exception)
            {
                OK = false;
            }
            return OK;
        }

        internal bool Write(BinaryWriter mBw)
        {
            Boolean OK = true;
            try
            {
                Char[] Type_Carte = new Char[13];
                // Type_Carte is passed by ref, so Write emits whatever array the helper leaves in
                // it, which is 13 chars unless the helper replaces it.
                TordaVik.Utils.clMisc.StringToArrayOfChar(ref Type_Carte, _type);
                mBw.Write(Type_Carte);
                mBw.Write(_voltage);
                mBw.Write((byte)_typeCom);

                //Spare bytes
                byte[] tempArr = new byte[16];
                // Sixteen zero bytes follow the com byte. Read does not consume them, so a reader
                // placed after a record written here must skip them.
                mBw.Write(tempArr);
            }
            catch (Exception)
            {
                OK = false;
            }
            return OK;
        }
        #endregion
    }
}

/*
 * Decodes one cable identification record from a binary stream into a type string, a voltage, a
 * communication type and three consumption values, exposed through read-only properties. Read
 * fills them in stream order and returns false on failure, while GenerateTestValues sets fixed
 * sample values instead.
 */
using System;
using System.IO;
using TordaVik.Utils;

namespace TordaVik.PowerSupplyBox
{
    public class clCableIdentifier
    {
        #region Constants
        private const int NB_DECIMAL = 3;
        #endregion

        #region Fields
        private String _type;
        private UInt16 _voltage;
        private COM_TYPE _typeCom;
        private Single _consoMeasure;
        private Single _consoStdBy;
        private Single _consoStdBy2;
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

        public Single ConsoMeasure
        {
            get
            {
                return _consoMeasure;
            }
        }

        public Single ConsoStdBy
        {
            get
            {
                return _consoStdBy;
            }
        }

        public Single ConsoStdBy2
        {
            get
            {
                return _consoStdBy2;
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
        /// <summary>
        /// These defaults stay until Read or GenerateTestValues overwrites them.
        /// </summary>
        public clCableIdentifier()
        {
            _type = String.Empty;
            _voltage = 0;
            _typeCom = COM_TYPE.COM_TYPE_2_WIRES;

            _consoMeasure = 0;
            _consoStdBy = 0;
            _consoStdBy2 = 0;
        }
        #endregion

        #region Methods
        public void GenerateTestValues()
        {
            _consoMeasure = 1;
            _consoStdBy = 2;
            _consoStdBy2 = 3;

            _type = "Type";
            _typeCom = COM_TYPE.COM_TYPE_RS232;
            _voltage = 4;
        }

        /// <summary>
        /// Consumes 13 chars, a UInt16, one byte and three Singles in that order. On any exception
        /// it returns false, and fields assigned before the failure keep their new values.
        /// </summary>
        internal bool Read(BinaryReader mBr)
        {
            Boolean OK = true;
            try
            {
                Char[] Type_Carte = new Char[13];
                // At end of stream ReadChars returns fewer than 13 chars, which gives a shorter
                // type string.
                Type_Carte = mBr.ReadChars(13);
                _type = new String(Type_Carte);
                _voltage = mBr.ReadUInt16();
                
                // The byte is cast without a range check, so a value outside COM_TYPE's named
                // members is stored as it is.
                _typeCom = (COM_TYPE)mBr.ReadByte();

                // Each raw Single is multiplied by 1000 and then rounded to NB_DECIMAL places. For
                // example, 0.0123456 becomes 12.3456 and then 12.346.
                _consoMeasure = (Single)Math.Round(mBr.ReadSingle() * 1000, NB_DECIMAL);
                _consoStdBy = (Single)Math.Round(mBr.ReadSingle() * 1000, NB_DECIMAL);
                _consoStdBy2 = (Single)Math.Round(mBr.ReadSingle() * 1000, NB_DECIMAL);
            }
            catch (Exception)
            {
                OK = false; // On affiche l'erreur en dehors de cette fonction
            }
            return OK;
        }
        #endregion
    }
}

/*
 * Holds one option entry, an integer ID and a validity date, and reads or writes it as a fixed
 * 12-byte record: a 4-byte ID followed by an 8-byte count of seconds converted through clDate.
 */
namespace TordaVik.Security
{
    using System;
    using System.IO;

    internal class clOptionRecord
    {
        private int _iD;
        private System.DateTime _validityDate;

        internal int ID
        {
            get { return _iD; }
            set { _iD = value; }
        }
        internal System.DateTime ValidityDate
        {
            get { return _validityDate; }
            set { _validityDate = value; }
        }

        internal bool Load(BinaryReader pStream)
        {
            try
            {
                _iD = pStream.ReadInt32();
                // The date is read as an unsigned 64-bit value, so Save must emit 8 bytes for the
                // next record to stay aligned; a short stream gives false, possibly after ID was
                // already set.
                _validityDate = TordaVik.Utils.clDate.GetDateTimeFromSeconds(pStream.ReadUInt64());
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        internal bool Save(BinaryWriter pStream)
        {
            try
            {
                pStream.Write(_iD);
                pStream.Write(TordaVik.Utils.clDate.GetSecondsFromDateTime(_validityDate));
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}

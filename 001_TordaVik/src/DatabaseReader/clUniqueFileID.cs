/*
 * Holds an 8-byte file identifier made of one 32-bit and two 16-bit integers, read and written in
 * that order. Each method reports failure by returning false instead of letting a stream exception
 * through.
 */
using System;
using System.IO;

namespace TordaVik.DatabaseReader
{
    public class clUniqueFileID
    {
        #region === attributes ===

        private Int32 _lID1;
        private Int16 _lID2;
        private Int16 _lID3;

        #endregion

        #region === public methods ===
        public bool Read(BinaryReader pBr)
        {
            return Read_p(pBr);
        }

        internal bool Write(BinaryWriter pBw)
        {
            return Write_p(pBw);
        }

        private bool Read_p(BinaryReader pBr)
        {
            try
            {
                // A stream that ends part way leaves the earlier fields updated and the rest
                // unchanged.
                _lID1 = pBr.ReadInt32();
                _lID2 = pBr.ReadInt16();
                _lID3 = pBr.ReadInt16();
            }
            catch (Exception e)
            {
                return false;
            }
            return true;
        }

        private bool Write_p(BinaryWriter pBw)
        {
            try
            {
            pBw.Write(_lID1);
            pBw.Write(_lID2);
            pBw.Write(_lID3);
            }
            catch (Exception e)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}

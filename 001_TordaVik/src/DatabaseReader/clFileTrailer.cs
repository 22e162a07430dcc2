/*
 * Reads and writes the block marker that frames records in a database file: a 16-bit signature, a
 * 32-bit block length and a fixed-length identifier text. The pEOF flag selects the closing form.
 * On read, the closing identifier is skipped. On write, the closing length is forced to zero and
 * the end-of-file text is written instead of the stored identifier. The signature string passed in
 * is only stored here, for the caller to test whether framing is used.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using TordaVik.Utils;

namespace TordaVik.DatabaseReader
{
    class clFileTrailer
    {
         //const
        private const uint BLOCK_SIGNATURE = 12315;
        private const string END_OF_FILE = "EndOfFile";

        #region attributes

        //variable
        UInt16 uBlockSignature; //2bytes
        char[] szBlockIdentifier;
        private int LEN_BLOCK_ID = 32;
        internal Int32 lBlockLength;
        internal String _signature;
        #endregion
        #region === constructor ===
        internal clFileTrailer(String pSignature)
        { 
            szBlockIdentifier = new char[LEN_BLOCK_ID];
            _signature = pSignature;
        }
        #endregion
        #region === internal methods ===

        internal bool Read(BinaryReader pBr, bool pEOF)
        {
            return Read_p(pBr, pEOF);
        }

        internal bool Write(BinaryWriter pBw, bool pEOF)
        {
            return Write_p(pBw, pEOF);
        }
        #endregion
        #region === private methods ===
        private bool Read_p(BinaryReader pBr, bool pEOF)
        {
            bool lRetVal = true;
            try
            {
                uBlockSignature = pBr.ReadUInt16();
                // A wrong signature marks the read as failed, but the length and identifier are
                // still consumed, so the stream moves past the whole block.
                if (uBlockSignature != BLOCK_SIGNATURE)
                    lRetVal = false;

                lBlockLength = pBr.ReadInt32();

                if (!pEOF)
                    szBlockIdentifier = clMisc.GetChars((UInt16)szBlockIdentifier.Length, pBr);
                else
                    clMisc.GetChars((UInt16)szBlockIdentifier.Length, pBr); 
            }
            catch (Exception e)
            {
                lRetVal = false;
            }

            return lRetVal;
        }

        private bool Write_p(BinaryWriter pBw,bool pEOF)
        {
            bool lRetVal = true;

            try
            {
                pBw.Write(uBlockSignature);
                if (!pEOF)
                {
                    // lBlockLength is set by the caller before each per-record write.
                    pBw.Write(lBlockLength);
                    clMisc.WriteChars(szBlockIdentifier, pBw);
                }
                else
                {
                    // The end-of-file block always carries length zero; this also resets the
                    // field, which the per-record writes set again before use.
                    lBlockLength = 0;
                    pBw.Write(lBlockLength);
                    clMisc.WriteChars(END_OF_FILE.ToCharArray(0, END_OF_FILE.Length), pBw);
                }
             }
            catch (Exception e)
            {
                lRetVal = false;
            }
             return lRetVal;
        }
        #endregion
    }
}

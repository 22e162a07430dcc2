/*
 * Reads and writes a variant of the versioned file header that starts with an 8-character file
 * signature and has no database signature field. After the signature, its layout follows the same
 * version thresholds as the regular header: data version from 600, data stamp when the data
 * version is at least 518, product version and stamp from 603, unique id from 604 and four flag
 * words from 606. Read and Write apply identical conditions in identical order, so a header that
 * is read in is written back with the same layout.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using TordaVik.Utils;

namespace TordaVik.DatabaseReader
{
    class clOptFileHeader
    {

        private const int LEN_DATA_STAMP = 32;
        private const int LEN_PRODUCT_STAMP = 32;
        private const int LEN_FILE_SIGNATURE = 8;
        private UInt16 _version;
        private UInt16 _dataVersion;
        private UInt32 _dwProductVersionMS;
        private UInt32 _dwProductVersionLS;
        private char[] _szDataStamp; 
        private char[] _szProductStamp;
        private clUniqueFileID _sUniqueFileId;
        private UInt32[] _adwAppDefinedFlags;
        private char[] _szFileSignature;

         
        internal clOptFileHeader()
        {
            _szFileSignature = new char[LEN_FILE_SIGNATURE];
            _szDataStamp = new char[LEN_DATA_STAMP];
            _szProductStamp = new char[LEN_PRODUCT_STAMP];
            _sUniqueFileId = new clUniqueFileID();

            _adwAppDefinedFlags = new UInt32[4];
        }

        internal bool Read(BinaryReader pBr)
        {
             return Read_p(pBr);
        }
 
        internal bool Write(BinaryWriter pBw)
        {
            return Write_p(pBw);     
        }

        private bool Read_p(BinaryReader pBr)
        {
            bool lRetVal = true;

            try
            {
                // The signature is read before the version, so it is present in every version of
                // this header.
                _szFileSignature = clMisc.GetChars((UInt16)_szFileSignature.Length, pBr);                   
                _version = pBr.ReadUInt16();
                // Below version 600, _dataVersion keeps its prior value, zero on a new object, so
                // the data stamp is then skipped.
                if (_version >= 600)
                    _dataVersion = pBr.ReadUInt16();

                if (_dataVersion >= 518)
                    _szDataStamp = clMisc.GetChars((UInt16)_szDataStamp.Length, pBr);
               
				if (_version >= 603){
					_dwProductVersionMS = pBr.ReadUInt32();
					_dwProductVersionLS = pBr.ReadUInt32();
					_szProductStamp = clMisc.GetChars((UInt16)_szProductStamp.Length, pBr);
                }
				if (_version >= 604) { 
                    // A failed unique id read turns the result false, but the flags after it are
                    // still read.
                    lRetVal &= _sUniqueFileId.Read(pBr);
                }
				if (_version >= 606) { 
                    _adwAppDefinedFlags = clMisc.GetUInt32((UInt16)_adwAppDefinedFlags.Length, pBr);
                }
            }
            catch (Exception e)
            {
                lRetVal = false;
            }

            return lRetVal;
        }

        private bool Write_p(BinaryWriter pBw)
        {
            bool lRetVal = true;

            try
            {
                // Writes the stored 8 characters; on a header that was never read these are the
                // array's default characters.
                clMisc.WriteChars(_szFileSignature, pBw);

                pBw.Write(_version);
                if (_version >= 600)
                    pBw.Write(_dataVersion);

                if (_dataVersion >= 518)
                    clMisc.WriteChars(_szDataStamp, pBw);
               
				if (_version >= 603){
					pBw.Write(_dwProductVersionMS);
					pBw.Write(_dwProductVersionLS);
					clMisc.WriteChars(_szProductStamp, pBw);
                }
				if (_version >= 604){ 
                    lRetVal &= _sUniqueFileId.Write(pBw);
                }
				if (_version >= 606) { 
                    clMisc.WriteUInt32(_adwAppDefinedFlags, pBw);
                }

            }
            catch (Exception e)
            {
                lRetVal = false;
            }

            return lRetVal;
        }
    }
}

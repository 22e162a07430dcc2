/*
 * Reads and writes a versioned file header whose layout grows with its version numbers. Each
 * optional part is present only when a version threshold is met. Read and Write test the same
 * thresholds in the same order, so a header read from a file is written back with the same layout.
 * The stamps, flags and unique id are fixed-size parts whose lengths come from the arrays
 * allocated in the constructor.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using TordaVik.Utils;

namespace TordaVik.DatabaseReader
{
    class clFileHeader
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
        /// <summary>
        /// Four 32-bit flags, read and written only from version 606 on.
        /// </summary>
        private UInt32[] _adwAppDefinedFlags;
        private char[] _szFileSignature;
        private UInt16 _wDbaseSignature;


        internal clFileHeader()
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
                _version = pBr.ReadUInt16();
                // The data version is present only from version 600; below that it keeps its
                // previous value, zero on a new header, which also rules out the data stamp.
                if (_version >= 600)
                    _dataVersion = pBr.ReadUInt16();

                _wDbaseSignature = pBr.ReadUInt16();
                // The data stamp depends on the data version, not on the main version: for
                // example, version 601 with data version 518 includes it.
                if (_dataVersion >= 518)
                    _szDataStamp = clMisc.GetChars((UInt16)_szDataStamp.Length, pBr);
               
				if (_version >= 603){
					_dwProductVersionMS = pBr.ReadUInt32();
					_dwProductVersionLS = pBr.ReadUInt32();
					_szProductStamp = clMisc.GetChars((UInt16)_szProductStamp.Length, pBr);
                }
				if (_version >= 604) { 
                    // The unique id's read result is folded in, so a failed id read makes the
                    // whole header read false.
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
                pBw.Write(_version);
                if (_version >= 600)
                    pBw.Write(_dataVersion);

                pBw.Write(_wDbaseSignature);
                // Write repeats Read's conditions on the stored versions. A header that was never
                // read has zero versions and writes only its version and database signature.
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

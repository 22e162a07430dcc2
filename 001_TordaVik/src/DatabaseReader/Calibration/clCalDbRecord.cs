/*
 * Reads and writes calibration database records in a binary layout and adapts them for display.
 * clCalDbRecord reads a 4-byte marker, a version, a clDbRecord header from version 583 on, tool
 * type, serial number, calibration day count, a coefficient collection, a 256-character comment
 * and a collection of clCalibrationMaxErrorRecord entries, and Write_p emits them in the same
 * order. When the marker does not match, the reader scans forward for the next marker and resumes
 * there. clDisplayCalDBRecord turns a loaded record into strings.
 */
using System;
using System.Text;

namespace TordaVik.DatabaseReader.Calibration
{
    public class clCalDbRecord : IdBRecord
    {
        #region Constructeurs
        #region Internal
        public clCalDbRecord()
        {
            _dbRecord = new clDbRecord();
            _comment = new Char[256];
            _coeffs = new clobjectCollection<GaugeStructure.clCoefficientMatrixRecord>();
            _errorRecord = new clobjectCollection<clCalibrationMaxErrorRecord>();
        }
        #endregion
        #endregion

        #region Methodes Publiques

        #region Interaction avec le fichier
        //-------------------- read from file --------------------
        public bool Read(System.IO.BinaryReader pBr)
        {
            return Read_p(pBr);
        }
        //-------------------- write on file --------------------
        public bool Write(System.IO.BinaryWriter pBw)
        {
            return Write_p(pBw);
        }

        public int GetRecordLength()
        {
            return 0;
        }
        
        /// <summary>
        /// The calibration date is stored as a day count and converted by
        /// clDate.GetDateTimeFromDays before formatting.
        /// </summary>
        public override string ToString()
        {
            return "SN : " + _serialNumber.ToString() + " Type : " + _toolType.ToString() +
                " Calibration date : " + TordaVik.Utils.clDate.GetDateTimeFromDays(_calibrationDate).ToShortDateString();
        }

        #endregion
        #endregion

        #region Methodes Privees

        //-------------------- read from file --------------------
        private bool Read_p(System.IO.BinaryReader pBr)
        {
            bool lbResult = true;
            try
            {
                _id = pBr.ReadUInt32();
                //Si l'id n'est pas correct : ce n'est pas un fichier CalDB
                if (_id != ID)
                {
                    // A wrong marker is not fatal: TryToSynchronize skips ahead past the next
                    // marker, reading resumes with the version, and _id keeps the value first
                    // read.
                    if (!TryToSynchronize(pBr)) return false;
                }

                _version = pBr.ReadUInt16();
                // Only version 583 and later hold the clDbRecord header; older records go straight
                // from version to tool type.
                if (_version >= 583)
                {
                    if (!_dbRecord.Read(pBr)) return false;
                }
                _toolType = pBr.ReadUInt16();
                _serialNumber = pBr.ReadInt32();
                _calibrationDate = pBr.ReadUInt16();
                // A false from a nested read ends the method with false, leaving the fields read
                // so far filled in.
                if (!_coeffs.Read(pBr)) return false;
                // The current array length, 256 from the constructor, is the character count
                // handed to GetChars.
                _comment = TordaVik.Utils.clMisc.GetChars((UInt16)_comment.Length, pBr);
                if (!_errorRecord.Read(pBr)) return false;
            }
            catch (Exception e)
            {
                lbResult = false;
            }

            return lbResult;
        }
        //-------------------- write on file --------------------
        private bool Write_p(System.IO.BinaryWriter pBw)
        {
            bool lbResult = true;

            try
            {
                // Writes the constant marker rather than _id, so a record found by resynchronizing
                // is saved with the expected marker.
                pBw.Write(ID);
                pBw.Write(_version);
                // Uses the same version test as Read_p, so the written layout can be read back by
                // it.
                if (_version >= 583)
                {
                    if (!_dbRecord.Write(pBw)) return false;
                }

                pBw.Write(_toolType);
                pBw.Write(_serialNumber);
                pBw.Write(_calibrationDate);
                if (!_coeffs.Write(pBw)) return false;
                TordaVik.Utils.clMisc.WriteChars(_comment, pBw);
                if (!_errorRecord.Write(pBw)) return false;
            }
            catch (Exception e)
            {
                lbResult = false;
            }

            return lbResult;
        }
        //------------------- TryToSynchronize
        private bool TryToSynchronize(System.IO.BinaryReader pBr)
        {
            // Reads one byte at a time until a 5 is followed by 0x0E, 0x97, 0x52, which is ID
            // stored least significant byte first, leaving the stream just after the marker. The
            // three bytes after a 5 are consumed even when they do not match. Running past the end
            // of the stream throws, which returns false.
            bool lResult = false;
            bool lFound = false;
            try
            {
                while (!lFound)
                {
                    byte lPrevVal = pBr.ReadByte();
                    if (lPrevVal == 5)
                    {
                        byte[] lIdBytes = pBr.ReadBytes(3);
                        if (lIdBytes[0] == 0x0E && lIdBytes[1] == 0x97 && lIdBytes[2] == 0x52)
                        {
                            lResult = true;
                            lFound = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                lResult = false;
            }

            return lResult;
        }
        #endregion

        #region Champs
        private const uint ID = 0x52970E05;

        public uint _id;
        public int _serialNumber;
        public UInt16 _toolType;
        public UInt16 _version;

        public clDbRecord _dbRecord;

        public UInt16 _calibrationDate;

        public Char[] _comment;

        internal clobjectCollection<clCalibrationMaxErrorRecord> _errorRecord;

        public clobjectCollection<GaugeStructure.clCoefficientMatrixRecord> _coeffs;
        #endregion
    }

    /// <summary>
    /// One entry of the error collection: a fixed marker followed by three doubles, 28 bytes on
    /// disk as GetLength adds up (4 + 8 + 8 + 8).
    /// </summary>
    class clCalibrationMaxErrorRecord : TordaVik.GaugeStructure.IObjectCollectionRecord
    {
        #region Constructeurs
        #region Internal
        /// <summary>
        /// Constructeur par default
        /// </summary>
        public clCalibrationMaxErrorRecord()
        {
        }
        #endregion
        #endregion

        #region Methodes Publiques

        #region Interface IObjectCollectionRecord
        //-------------------- read from file --------------------
        public bool Read(System.IO.BinaryReader pBr)
        {
            bool lResult = true;
            try
            {
                uint ID = pBr.ReadUInt32();
                // A different marker returns false before the doubles are read, leaving the stream
                // 4 bytes past the record start.
                if (ID != 0x6CBE5297u) return false;
                _fError = pBr.ReadDouble();
                _fMeasureCorr = pBr.ReadDouble();
                _fMeasureMain = pBr.ReadDouble();
            }
            catch (Exception e)
            {
                lResult = false;
            }
            return lResult;
        }
        //-------------------- write on file --------------------
        public bool Write(System.IO.BinaryWriter pBw)
        {
            bool lResult = true;
            try
            {
                pBw.Write(0x6CBE5297u);
                pBw.Write(_fError);
                pBw.Write(_fMeasureCorr);
                pBw.Write(_fMeasureMain);
            }
            catch (Exception e)
            {
                lResult = false;
            }
            return lResult;
        }
        //-------------------- get length --------------------
        public int GetLength()
        {
            //Id
            int lLength = sizeof(uint);
            lLength += sizeof(double);
            lLength += sizeof(double);
            lLength += sizeof(double);
            return lLength;
        }

        #region Interface IObjectCollectionRecord
        #endregion
        #endregion
        #endregion

        #region Methodes Privees
        #endregion

        #region Champs
        #region Prive
        private double _fError;
        private double _fMeasureCorr;
        private double _fMeasureMain;
        #endregion
        #endregion
    }

    public class clDisplayCalDBRecord
    {
        public string ID { get; set; }

        public string SerialNumber { get; set; }

        public string ToolType { get; set; }

        public string CalibrationDate { get; set; }

        public string Comment { get; set; }

        /// <summary>
        /// Copies the record's fields into strings; the tool type is narrowed to a byte before
        /// clGaugeUtil.GetToolNameFromType looks up its name.
        /// </summary>
        public clDisplayCalDBRecord(clCalDbRecord pReferenceRecord)
        {
            ID = pReferenceRecord._id.ToString();
            SerialNumber = pReferenceRecord._serialNumber.ToString();
            Comment = TordaVik.Utils.clMisc.ArrayOfCharToString(pReferenceRecord._comment);
            CalibrationDate = TordaVik.Utils.clDate.GetDateTimeFromDays(pReferenceRecord._calibrationDate).ToShortDateString();
            ToolType = TordaVik.GaugeStructure.clGaugeUtil.GetToolNameFromType((byte)pReferenceRecord._toolType);
        }
    }
}

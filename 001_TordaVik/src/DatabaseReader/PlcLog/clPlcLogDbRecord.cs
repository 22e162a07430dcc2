/*
 * Reads and writes one PLC log database record and reports its on-disk size. Read_p follows the
 * stored version: records before version 4 carry four 16-bit values that are read and discarded,
 * later ones a collection of clPlcLogDbAnalysisStatus, and the acceptance status, deleted flag and
 * update fields appear only from versions 1, 2 and 3. Write_p always writes the version 4 layout
 * with OBJECT_VERSION, whatever version was read, and GetLength_p sizes that same layout.
 * Timestamps are stored as 32-bit second counts converted through clDate.
 */
using System;
using System.Text;

namespace TordaVik.DatabaseReader.PlcLog
{
    public class clPlcLogDbRecord : IdBRecord
    {
        #region Constructeurs
        #region Internal
        public clPlcLogDbRecord()
        {
            _dbRecord = new clDbRecord();
            _clAnalysisStatus = new clobjectCollection<clPlcLogDbAnalysisStatus>();
            _zsCycle = new Char[256];
            _zsAutoclave = new Char[256];
            _zsOperator = new Char[256];
            _zsFilename = new Char[256];
            _zsNotes = new Char[256];
            _zsUpdatedByOperator = new Char[256];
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
            return GetLength_p();
        }
        
        public override string ToString()
        {
            // Shows the cycle number, the cycle time and the cycle name converted from its
            // character array.
            return "Cycle ID : " + _lCycleNumber.ToString() + " DateTime : " + _dtCycleDatetime.ToString() + " Cycle : " + TordaVik.Utils.clMisc.ArrayOfCharToString(_zsCycle);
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
                // A wrong marker fails at once; no forward scan is tried here, unlike the
                // calibration record.
                if (_id != ID) return false;

                _version = pBr.ReadUInt16();

                // The clDbRecord header is present in every version of this record.
                if (!_dbRecord.Read(pBr)) return false;

                _lCycleNumber		= pBr.ReadInt32();
				_dtCycleDatetime	= TordaVik.Utils.clDate.GetDateTimeFromSeconds(pBr.ReadUInt32());
                _zsCycle			= TordaVik.Utils.clMisc.GetChars((UInt16)_zsCycle.Length, pBr);
                _zsAutoclave		= TordaVik.Utils.clMisc.GetChars((UInt16)_zsAutoclave.Length, pBr);
                _zsOperator			= TordaVik.Utils.clMisc.GetChars((UInt16)_zsOperator.Length, pBr);
                _zsFilename			= TordaVik.Utils.clMisc.GetChars((UInt16)_zsFilename.Length, pBr);

				// Versions 0 to 3 store four shorts here; reading them keeps the stream aligned
				// with the notes that follow, while the analysis status collection stays empty.
				if(_version<4)
				{
					Int16 nTemp1=0;	//Sauvegarde temporaire right
					Int16 nTemp2=0; //left
					Int16 nTemp3=0; //layFlat
					Int16 nTemp4=0; //ventilator
					nTemp1=pBr.ReadInt16();
					nTemp2=pBr.ReadInt16();
					nTemp3=pBr.ReadInt16();
					nTemp4=pBr.ReadInt16();
				}
				else
				{
					//Lecture de 4 clPlcLogDbAnalysisStatus apres _zsFilename (valeurs right, left, laFlat et ventilator initialement)
					if(!_clAnalysisStatus.Read(pBr)) return false;
				}

                _zsNotes = TordaVik.Utils.clMisc.GetChars((UInt16)_zsNotes.Length, pBr);
				
				// Each later version appends fields, so an older record ends after the last field
				// its version includes and the fields not read keep their constructor or default
				// values.
				if(_version>=1)
					_nAcceptationStatus = pBr.ReadInt16();

                if (_version >= 2)
                    m_cDeleted = pBr.ReadChar();

                if (_version >= 3)
                {
                    _nUpdatedCount = pBr.ReadInt16();
                    m_dtUpdatedDatetime = TordaVik.Utils.clDate.GetDateTimeFromSeconds(pBr.ReadUInt32());
                    _zsUpdatedByOperator = TordaVik.Utils.clMisc.GetChars((UInt16)_zsUpdatedByOperator.Length, pBr);
                }

                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        //-------------------- write on file --------------------
        private bool Write_p(System.IO.BinaryWriter pBw)
        {
            bool lbResult = true;

            try
            {
                pBw.Write(ID);
                // OBJECT_VERSION (4) is written instead of _version, so a record read from an
                // older version is saved in the current layout with every optional field.
                pBw.Write((UInt16)OBJECT_VERSION);
                if (!_dbRecord.Write(pBw)) return false;

				pBw.Write(_lCycleNumber);
				pBw.Write((UInt32)TordaVik.Utils.clDate.GetSecondsFromDateTime(_dtCycleDatetime));
				TordaVik.Utils.clMisc.WriteChars(_zsCycle, pBw);
				TordaVik.Utils.clMisc.WriteChars(_zsAutoclave, pBw);
				TordaVik.Utils.clMisc.WriteChars(_zsOperator, pBw);
				TordaVik.Utils.clMisc.WriteChars(_zsFilename, pBw);

				// Written for every record; one read from a version below 4 writes its empty
				// collection here.
				if (!_clAnalysisStatus.Write(pBw)) return false;

				TordaVik.Utils.clMisc.WriteChars(_zsNotes, pBw);

				pBw.Write(_nAcceptationStatus);

                pBw.Write(m_cDeleted);

                pBw.Write(_nUpdatedCount);
                pBw.Write((UInt32)TordaVik.Utils.clDate.GetSecondsFromDateTime(m_dtUpdatedDatetime));
                TordaVik.Utils.clMisc.WriteChars(_zsUpdatedByOperator, pBw);
            }
            catch (Exception e)
            {
                lbResult = false;
            }

            return lbResult;
        }
        //-------------------- get length --------------------
        private int GetLength_p()
        {
            // Mirrors Write_p field by field: the fixed fields add 24 bytes (4 + 2 + 4 + 4 + 2 + 2
            // + 2 + 4), so the result is 23 plus the header, the six string lengths and the
            // collection length once the final decrement is applied.
            int lLength = 0;
            //ID
            lLength += 4;
            //version
            lLength += 2;
            //dbRecord
            lLength += _dbRecord.GetLength();

			//_lCycleNumber
			lLength += 4;
			//_dtCycleDatetime
			lLength += 4;

            //Cycle
            lLength += TordaVik.Utils.clMisc.GetCharsLengthOnDisk(_zsCycle);
            //Autoclavbe
            lLength += TordaVik.Utils.clMisc.GetCharsLengthOnDisk(_zsAutoclave);
            //Operateur
            lLength += TordaVik.Utils.clMisc.GetCharsLengthOnDisk(_zsOperator);
            //Filename
            lLength += TordaVik.Utils.clMisc.GetCharsLengthOnDisk(_zsFilename);
            //clPlcLogDbAnalysisStatus
            lLength += _clAnalysisStatus.GetLength();
            //Notes
            lLength += TordaVik.Utils.clMisc.GetCharsLengthOnDisk(_zsNotes);
            //_nAcceptationStatus
            lLength += 2;
            //m_cDeleted
            lLength += 2;

            //_nUpdatedCount
            lLength += 2;
            //m_dtUpdatedDatetime
            lLength += 4;
            //_zsUpdatedByOperator
            lLength += TordaVik.Utils.clMisc.GetCharsLengthOnDisk(_zsUpdatedByOperator);

            //moins 1 a cause de l'operateur dans le fichier automate
            lLength--;

            return lLength;
        }
        #endregion

        #region Champs
        private const uint ID = 0x700BB8A0;
        public UInt32 _id;
		/// <summary>
		/// Version written by Write_p; Read_p accepts lower versions by testing _version.
		/// </summary>
		private const Int32 OBJECT_VERSION = 4;
		public UInt16 _version;
		public Int32 _lCycleNumber; //Maintenant un numero de cycle / index //int autoclave ID
		public DateTime _dtCycleDatetime;

		public clDbRecord _dbRecord;

		public Char[] _zsCycle;
		public Char[] _zsAutoclave;
		public Char[] _zsOperator;
		public Char[] _zsFilename; //Ancien DataLogName

		public clobjectCollection<clPlcLogDbAnalysisStatus>	_clAnalysisStatus;
		public Char[] _zsNotes;
		public Int16 _nAcceptationStatus;

        private Int16 _nUpdatedCount;
        private DateTime m_dtUpdatedDatetime;
        public Char[] _zsUpdatedByOperator;

        private Char m_cDeleted;
        
        #endregion
    };
}

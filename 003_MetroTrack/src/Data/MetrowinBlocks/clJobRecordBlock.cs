using System;
using System.IO;
using System.Text;

using TordaVik.Utils;
using TordaVik.Managers;
using MetroTrack.Utils;
using MetroTrack.Config;

namespace MetroTrack.Data.MetrowinBlocks
{
    /// <summary>
    /// Converts one job record between its binary block layout and a job record. Read and Write
    /// must visit the fields in the same order, since the stream carries no field tags.
    /// </summary>
    internal class clJobRecordBlock
    {
        //Fields
        private char[] _IDR;
        private DateTime _startDateTime;
        private DateTime _stopDateTime;
        private byte _programmingMode;
        private int _minScanningRate;
        private int _maxScanningRate;
        private clBatteryBlock _batteryStart;
        private clBatteryBlock _batteryStop;
        // Acquisition duration in ms.
        private Int64 _acquisitionDuration;
        // In hole duration in ms.
        private Int64 _inHoleDuration;
        private int _maxTemperature;
        private int _minTemperature;
        private int _maxPressure;
        private int _nbPressurePoints;
        private int _nbTemperaturePoints;
        private char[] _fileName;
        private char[] _wellName;
        private double _ETIRH;
        private char[] _notes;

        #region internal methods

        internal clJobRecordBlock()
        {
            // These array lengths fix how many chars Read consumes for each text field, so
            // changing one shifts every later field in the stream.
            _IDR = new char[32];
            _batteryStart = new clBatteryBlock();
            _batteryStop = new clBatteryBlock();
            _fileName = new char[256];
            _ETIRH = 0;
            _wellName = new char[10];
            _notes = new char[256];
        }

        /// <summary>
        /// Returns false instead of throwing when the stream ends early or is malformed; fields
        /// read before the failure keep their new values.
        /// </summary>
        internal bool Read(BinaryReader pBr)
        {
            bool aRetVal = true;
            try
            {
                // Revision 1 blocks end after the well name, while revision 2 and later also carry
                // the notes.
                int mRevision = pBr.ReadInt32();
                //Read the char[] buffer containing the IDR
                _IDR = pBr.ReadChars(_IDR.Length);
                //Read the starting date
                _startDateTime = clDate.GetDateTimeFromMilliSeconds(pBr.ReadInt64());
                //Read the end date
                _stopDateTime = clDate.GetDateTimeFromMilliSeconds(pBr.ReadInt64());
                //Read the programming mode
                _programmingMode = (byte)pBr.ReadInt32();
                //Read the min scanning rate
                _minScanningRate = pBr.ReadInt32();
                //Read the max scanning rate
                _maxScanningRate = pBr.ReadInt32();
                //Read the battery records for the start and stop
                _batteryStart.Read(pBr); _batteryStop.Read(pBr);
                //Read the acquisition and in-hole durations
                _acquisitionDuration = pBr.ReadInt64();
                _inHoleDuration = pBr.ReadInt64();
                //Read the max and min temperature
                _maxTemperature = pBr.ReadInt32();
                _minTemperature = pBr.ReadInt32();
                //Read the max pressure
                _maxPressure = pBr.ReadInt32();
                //Read the number of pressure and temperature points
                _nbPressurePoints = pBr.ReadInt32();
                _nbTemperaturePoints = pBr.ReadInt32();
                //Read the name of the file
                _fileName = clMetroTrackUtils.ReadCharsFromReader(pBr, _fileName.Length);
                // ETIRH sits between the file name and the well name, so it must be read at
                // exactly this point.
                _ETIRH = pBr.ReadDouble();
                _wellName = clMetroTrackUtils.ReadCharsFromReader(pBr, _wellName.Length);
                
                //If revision >= 2, the notes are present => we can read them
                if (mRevision >= 2)
                    _notes = clMetroTrackUtils.ReadCharsFromReader(pBr, _notes.Length);
            }

            catch (Exception)
            {
                aRetVal = false;
            }

            return aRetVal;
        }

        /// <summary>
        /// Always writes revision 2, so the notes are always written and Read on any block written
        /// here will read them back.
        /// </summary>
        internal bool Write(BinaryWriter pBw)
        {
            //Return value
            bool aRetVal = true;
            //For the moment, the revision is always set to 2 : we want to always include the notes
            int mRevision = 2;

            try
            {
                //Write the revision
                pBw.Write(mRevision);
                //Write the array of chars containing the IDR
                pBw.Write(_IDR);
                //Write the start and the finish dates
                pBw.Write(clDate.GetMilliSecondsFromDateTime(_startDateTime));
                // Dates are stored as Int64 milliseconds through clDate, matching the conversion
                // used in Read.
                pBw.Write(clDate.GetMilliSecondsFromDateTime(_stopDateTime));

                //Write the programming mode
                pBw.Write((int)_programmingMode);
                
                //Write the min scanning rate
                pBw.Write(_minScanningRate);
                //Write the max scanning rate
                pBw.Write(_maxScanningRate);
                
                //Write the battery record for the start and stop states
                _batteryStart.Write(pBw);
                _batteryStop.Write(pBw);

                //Write the acquisition and in-hole durations
                pBw.Write(_acquisitionDuration);
                pBw.Write(_inHoleDuration);

                //Write the max and min temperature
                pBw.Write(_maxTemperature);
                pBw.Write(_minTemperature);

                //Write the max pressure
                pBw.Write(_maxPressure);

                //Write the number of pressure and temperature points
                pBw.Write(_nbPressurePoints);
                pBw.Write(_nbTemperaturePoints);

                //Write the name of the file
                pBw.Write(_fileName);

                //Write the ETIRH level
                pBw.Write(_ETIRH);

                //Write the well name
                pBw.Write(_wellName);

                //Write the notes 
                pBw.Write(_notes);
            }
            catch (Exception)
            {
                aRetVal = false;
            }

            return aRetVal;
        }

        /// <summary>
        /// Create a MetroTrack record based on the information in this block.
        /// </summary>
        /// <returns>A MetroTrack Job Record</returns>
        internal clJobRecord ToJobRecord()
        {
    	    clJobRecord record = new clJobRecord();

            // Clamps corrupt values first, so the record never gets future dates or negative
            // rates, durations, pressure or point counts.
            RemoveStrangeValues();

            //Set the record information
            record.Idr = clMisc.ArrayOfCharToString(_IDR);
            record.StartDate = _startDateTime;
            record.StopDate = _stopDateTime;
            record.ProgrammingType = ConvertProgrammingToString(_programmingMode);
            record.MinScanningRate = _minScanningRate;
            record.MaxScanningRate = _maxScanningRate;
            record.BatteryRecordStart = GetBatteryRecord(_batteryStart);
            record.BatteryRecordStop = GetBatteryRecord(_batteryStop);
            //Convert the duration from milliseconds to seconds.
            record.AcquisitionTime = _acquisitionDuration / 1000;
            record.TimeInHole = _inHoleDuration / 1000;
            record.MaxTemperature = _maxTemperature;
            record.MinTemperature = _minTemperature;
            record.MaxPressure = _maxPressure;
            record.NumberOfPresurePoints = _nbPressurePoints;
            record.NumberOfTemperaturePoints = _nbTemperaturePoints;
            record.FileName = clMisc.ArrayOfCharToString(_fileName);
            // ETIRH is rounded to the configured number of digits, so a round trip can change its
            // stored value.
            record.Etirh = Math.Round(_ETIRH, clConfig.GetInstance().NbDigits);
            // An empty well name leaves WellRecord at the record's default rather than setting an
            // empty string.
            if (clMisc.ArrayOfCharToString(_wellName) != string.Empty)
                record.WellRecord = clMisc.ArrayOfCharToString(_wellName);

            //Get the notes;
            string[] lNotes = clMisc.ArrayOfCharToString(_notes).Split(new string[] { "\r\n" }, StringSplitOptions.None);

            //If we have enough strings, set the values in the record
            if (lNotes.Length > 0)
                record.JobNumber = lNotes[0];

            if (lNotes.Length > 1)
                record.P_T = lNotes[1];

            if (lNotes.Length > 2)
                record.Result = lNotes[2];

            return record;
        }

        /// <summary>
        /// Update this block with the information from the passed job record.
        /// </summary>
        /// <param name="pRecord">The Metrotrack record for which a block must be created.</param>
        internal void FromJobRecord(clJobRecord pRecord)
        {
            clMisc.StringToArrayOfChar(ref _IDR, pRecord.Idr);
            _startDateTime = pRecord.StartDate;
            _stopDateTime = pRecord.StopDate;
            _programmingMode = ConvertProgrammingToByte(pRecord.ProgrammingType);
            _minScanningRate = pRecord.MinScanningRate;
            _maxScanningRate = pRecord.MaxScanningRate;
            _batteryStart = GetBatteryBlock(pRecord.BatteryRecordStart);
            _batteryStop = GetBatteryBlock(pRecord.BatteryRecordStop);
            // Seconds become milliseconds here; the Int64 cast is applied before the multiply so
            // the result is computed in 64 bits.
            _acquisitionDuration = (Int64)pRecord.AcquisitionTime * 1000;
            _inHoleDuration = (Int64)pRecord.TimeInHole * 1000;
            _minTemperature = pRecord.MinTemperature;
            _maxTemperature = pRecord.MaxTemperature;
            _maxPressure = pRecord.MaxPressure;
            _nbPressurePoints = pRecord.NumberOfPresurePoints;
            _nbTemperaturePoints = pRecord.NumberOfTemperaturePoints;
            clMisc.StringToArrayOfChar(ref _fileName, pRecord.FileName);
            _ETIRH = pRecord.Etirh;

            //In the Wellbore information, there is a "Name" : this is the name that has to be stored in the block
            clMisc.StringToArrayOfChar(ref _wellName, pRecord.WellRecord);

            //Build a string to store all the notes
            string mTempNote = pRecord.JobNumber + "\r\n" + pRecord.P_T + "\r\n" + pRecord.Result;
            clMisc.StringToArrayOfChar(ref _notes, mTempNote);
        }

        #endregion

        #region private methods

        private clBatteryRecord GetBatteryRecord(clBatteryBlock pBlock)
        {
            clBatteryRecord mRecord = new clBatteryRecord();
            mRecord.Type = clMisc.ArrayOfCharToString(pBlock.Display);
            mRecord.Remaining = pBlock.CapacityRemaining;
            // The serial number changes between uint in the block and int in the record, so values
            // above int.MaxValue turn negative.
            mRecord.SN = (int)pBlock.SerialNumber;
            return mRecord;
        }

        private clBatteryBlock GetBatteryBlock(clBatteryRecord pRecord)
        {
            clBatteryBlock mBlock = new clBatteryBlock();
            clMisc.StringToArrayOfChar(ref mBlock.Display, pRecord.Type);
            mBlock.CapacityRemaining = (int)pRecord.Remaining;
            mBlock.SerialNumber = (uint)pRecord.SN;
            return mBlock;
        }

        //Programming modes
        private byte ConvertProgrammingToByte(string pProgrammingMode)
        {
            byte lRet = 0;
            // Compares against the strings of the current language, so a label saved under another
            // language falls back to 0.
            if (pProgrammingMode.CompareTo(clLanguageManager.GetInstance().GetString("PROGRAMMING_CONVENTIONAL_TEXT")) == 0)
                lRet = (byte)teProgramMode.PG_CONVENTIONAL;
            if (pProgrammingMode.CompareTo(clLanguageManager.GetInstance().GetString("PROGRAMMING_ADVANCED_TEXT")) == 0)
                lRet = (byte)teProgramMode.PG_ADVANCED;
            if (pProgrammingMode.CompareTo(clLanguageManager.GetInstance().GetString("PROGRAMMING_AUTOMATIC_TEXT")) == 0)
                lRet = (byte)teProgramMode.PG_AUTOMATIC;
            return lRet;
        }

        /// <summary>
        /// Reverse of ConvertProgrammingToByte; an unknown code gives an empty string.
        /// </summary>
        private string ConvertProgrammingToString(byte pProgrammingMode)
        {
            string mRet = string.Empty;
            switch (pProgrammingMode)
            {
                case (byte)teProgramMode.PG_CONVENTIONAL:
                    mRet = clLanguageManager.GetInstance().GetString("PROGRAMMING_CONVENTIONAL_TEXT");
                    break;
                case (byte)teProgramMode.PG_ADVANCED:
                    mRet = clLanguageManager.GetInstance().GetString("PROGRAMMING_ADVANCED_TEXT");
                    break;
                case (byte)teProgramMode.PG_AUTOMATIC:
                    mRet = clLanguageManager.GetInstance().GetString("PROGRAMMING_AUTOMATIC_TEXT");
                    break;
                default:
                    break;
            }
            return mRet;
        }

        /// <summary>
        /// Any char other than 'Y' or 'N' reads as unknown.
        /// </summary>
        private THREE_STATE ConvertCharToThreeState(char pValue)
        {
            switch (pValue)
            {
                case 'Y':
                    return THREE_STATE.THREE_STATE_YES;
                case 'N':
                    return THREE_STATE.THREE_STATE_NO;
                case '?':
                default:
                    return THREE_STATE.THREE_STATE_UNKNOWN;
            }
        }

        private char ConvertThreeStateToChar(THREE_STATE pValue)
        {
            switch (pValue)
            {
                case THREE_STATE.THREE_STATE_YES:
                    return 'Y';
                case THREE_STATE.THREE_STATE_NO:
                    return 'N';
                case THREE_STATE.THREE_STATE_UNKNOWN:
                default:
                    return 'U';
            }
        }

        /// <summary>
        /// A future date is taken as corrupt and reset to DateTime ticks 0. Temperatures are not
        /// clamped because they can legitimately be negative.
        /// </summary>
        private void RemoveStrangeValues()
        {
            if (_startDateTime > DateTime.Now)   //When DateTime == 0, the record is corrupt
                _startDateTime = new DateTime(0);

            if (_stopDateTime > DateTime.Now)
                _stopDateTime = new DateTime(0);

            _minScanningRate = Math.Max(0, _minScanningRate);
            _maxScanningRate = Math.Max(0, _maxScanningRate);

            _acquisitionDuration = Math.Max(0, _acquisitionDuration);
            _inHoleDuration = Math.Max(0, _inHoleDuration);

            _maxPressure = Math.Max(0, _maxPressure);
            _nbPressurePoints = Math.Max(0, _nbPressurePoints);
            _nbTemperaturePoints = Math.Max(0, _nbTemperaturePoints);
        }

        #endregion
    }
}

/*
 * Converts a tool record between a fixed binary block and clToolRecord. Read and Write move ten
 * fields in one order behind a leading int32, so both must change together. ToToolRecord clamps
 * the fields in place and narrows the ID and calibration value. It then takes Od, length, weight
 * and sensor type from the settings file found by tool ID. FromToolRecord copies back only the
 * block fields, narrowing the wider clToolRecord values.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using MetroTrack.Config;
using MetroTrack.Data;
using TordaVik.Utils;
using MetroTrack.Utils;
using TordaVik.ToolSettingsFileReader;

namespace MetroTrack.Data.MetrowinBlocks
{
    internal class clToolRecordBlock
    {
        private int _ID;
        private uint _Version;
        private int _serialNumber;
        /// <summary>
        /// This is a fixed 21-character buffer whose length sets how many characters Read consumes;
        /// FromToolRecord fills it by reference.
        /// </summary>
        private char[] _toolType;
        private int _pressureRange;
        private int _temperatureRange;
        private int _memorySize;
        private uint _totalRecordingTime;
        private bool _hasRedundantMemories;
        private uint _calibrationDate;

        internal clToolRecordBlock()
        {
            _toolType = new char[21];
        }

        internal bool Read(BinaryReader pBr)
        {
            bool bRet = true;            
            try
            {
                // The leading int32 is read and discarded; Write puts 1 in this slot so the field
                // layout stays aligned.
                int iUnusedInt = pBr.ReadInt32();
                _ID = pBr.ReadInt32();
                _Version = pBr.ReadUInt32();
                _serialNumber = pBr.ReadInt32();
                // The character count is the buffer's current length, which is 21 after
                // construction.
                _toolType = clMetroTrackUtils.ReadCharsFromReader(pBr, _toolType.Length);
                _pressureRange = pBr.ReadInt32();
                _temperatureRange = pBr.ReadInt32();
                _memorySize = pBr.ReadInt32();
                _totalRecordingTime = pBr.ReadUInt32();
                _hasRedundantMemories = pBr.ReadBoolean();
                _calibrationDate = pBr.ReadUInt32(); 
            }
            catch (Exception)
            {
                // Any exception, including reaching the end of the stream, returns false; fields
                // read before the failure keep their new values.
                bRet = false;
            }
            return bRet;
        }

        internal bool Write(BinaryWriter pBw)
        {
            bool bRet = true;            
            // This value fills the leading slot that Read skips.
            int iUnusedInt = 1;
            try
            {
                pBw.Write(iUnusedInt);
                pBw.Write(_ID);
                pBw.Write(_Version);
                pBw.Write(_serialNumber);
                pBw.Write(_toolType);
                pBw.Write(_pressureRange);
                pBw.Write(_temperatureRange);
                pBw.Write(_memorySize);
                pBw.Write(_totalRecordingTime);
                pBw.Write(_hasRedundantMemories);
                pBw.Write(_calibrationDate);
            }
            catch (Exception)
            {
                bRet = false;
            }
            return bRet;
        }

        internal clToolRecord ToToolRecord()
        {
            clToolRecord lToolRecord = new clToolRecord();
            // Clamping happens on this block's own fields, so the conversion changes the block as
            // well as producing the record.
            RemoveStrangeValues();
            lToolRecord.SerialNumber = _serialNumber;
            // The cast keeps only the low byte: an ID of 300 becomes 44.
            lToolRecord.ToolID = (byte)_ID;
            lToolRecord.Type = clMisc.ArrayOfCharToString(_toolType);
            lToolRecord.Version = _Version;
            lToolRecord.PressureRange = _pressureRange;
            lToolRecord.TemperatureRange = _temperatureRange;
            lToolRecord.MemorySize = _memorySize;
            lToolRecord.TotalRecordingTime = _totalRecordingTime;
            lToolRecord.RedundantMemories = _hasRedundantMemories;
            // Only the low 16 bits reach clDate: a stored 70000 becomes 4464.
            lToolRecord.CalibrationDate = clDate.GetDateTimeFromDays((UInt16)_calibrationDate);

            // Recuperation donnees du fichier de conf
            double dOd;
            double dLength;
            double dWeight;
            String sSensorType;

            // The same byte ID is used to search the settings file under the executable's folder;
            // these four values come from there, not from the block.
            clSettingsFileReader.GetInstance().SearchForToolSettings(Path.GetDirectoryName(Application.ExecutablePath), (byte)_ID,
                                                                        out dOd, out dLength, out dWeight, out sSensorType);

            lToolRecord.Od = dOd;
            lToolRecord.Length = dLength;
            lToolRecord.Weight = dWeight;
            lToolRecord.SensorType = clMetroTrackUtils.ConvertStringToSensorType(sSensorType);

            return lToolRecord;
        }

        internal void FromToolRecord(clToolRecord pRecord)
        {
            // These are narrowing casts: serial numbers and memory sizes beyond int range, and
            // recording times beyond uint range, lose their high bits.
            _serialNumber = (int)pRecord.SerialNumber;
            _Version = pRecord.Version;
            _ID = pRecord.ToolID;
            clMisc.StringToArrayOfChar(ref _toolType, pRecord.Type);
            _pressureRange = pRecord.PressureRange;
            _temperatureRange = pRecord.TemperatureRange;
            _memorySize = (int)pRecord.MemorySize;
            _totalRecordingTime = (uint)pRecord.TotalRecordingTime;
            _hasRedundantMemories = pRecord.RedundantMemories;
            _calibrationDate = clDate.GetDaysFromDateTime(pRecord.CalibrationDate);
        }

        private void RemoveStrangeValues()
        {
            // Negative int fields become 0, so -5 becomes 0; the two uint fields cannot be
            // negative, so Math.Max leaves them unchanged.
            _serialNumber = Math.Max(0, _serialNumber);
            _ID = Math.Max(0, _ID);
            _pressureRange = Math.Max(0,_pressureRange);
            _temperatureRange = Math.Max(0, _temperatureRange);
            _memorySize = Math.Max(0, _memorySize);
            _totalRecordingTime = Math.Max(0, _totalRecordingTime);
            _calibrationDate = Math.Max(0, _calibrationDate);
        }

    }
}

using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

using TordaVik.GaugeStructure;
using TordaVik.Utils;
using MetroTrack.Utils;
using MetroTrack.Config;

namespace MetroTrack.Data.MetrowinBlocks
{
    /// <summary>
    /// Customer block used to convert the binary customer block into a block which can be understood by MetroTrack.
    /// This class is only for import
    /// </summary>
    internal class clCustomerRecordBlock
    {
        //Fields
        private char[] _name;
        private char[] _country;
        private char[] _state;

        #region internal methods

        internal clCustomerRecordBlock()
        {
            _name = new char[256];
            _country = new char[256];
            _state = new char[256];
        }

        internal bool Read(BinaryReader pBr)
        {
            bool aRetVal = true;
            try
            {
                int mRevision = pBr.ReadInt32();
                // The chars are read into the fields so ToCustomerRecord gives the stored values.
                _name = clMetroTrackUtils.ReadCharsFromReader(pBr, _name.Length);
                _country = clMetroTrackUtils.ReadCharsFromReader(pBr, _country.Length);
                _state = clMetroTrackUtils.ReadCharsFromReader(pBr, _state.Length);
            }

            catch (Exception)
            {
                aRetVal = false;
            }

            return aRetVal;
        }

        internal bool Write(BinaryWriter pBw)
        {
            //Return value
            bool aRetVal = true;
            //For the moment, the revision is always set to 1
            int mRevision = 1;

            try
            {
                pBw.Write(mRevision);
                pBw.Write(_name);
                pBw.Write(_country);
                pBw.Write(_state);
            }

            catch (Exception)
            {
                aRetVal = false;
            }

            return aRetVal;
        }

        /// <summary>
        /// Create a customer record based on the information in this block.
        /// </summary>
        /// <returns>A customer record</returns>
        internal clCustomerRecord ToCustomerRecord()
        {
            clCustomerRecord mRecord = new clCustomerRecord();
            mRecord.Name = clMisc.ArrayOfCharToString(_name);
            mRecord.Country = clMisc.ArrayOfCharToString(_country);
            mRecord.State = clMisc.ArrayOfCharToString(_state);
            return mRecord;
        }

        /// <summary>
        /// Update this block with the information from the passed customer record.
        /// </summary>
        /// <param name="pRecord">The customer record to store in the block</param>
        internal void FromCustomerRecord(clCustomerRecord pRecord)
        {
            clMisc.StringToArrayOfChar(ref _name, pRecord.Name);
            clMisc.StringToArrayOfChar(ref _country, pRecord.Country);
            clMisc.StringToArrayOfChar(ref _state, pRecord.State);
        }
        #endregion
    }

    /// <summary>
    /// Well block used to convert the binary well block into a well record.
    /// </summary>
    internal class clWellBlock
    {
        //Fields
        internal char[] Name;
        internal char[] Identifier;
        internal char[] Reservoir;
        internal char[] Field;

        #region internal methods

        /// <summary>
        /// These lengths fix the on-disk layout of the block; the name length matches the 10-char
        /// well name in the job block.
        /// </summary>
        internal clWellBlock()
        {
            Name = new char[10];
            Identifier = new char[20];
            Reservoir = new char[30];
            Field = new char[30];
        }

        internal bool Read(BinaryReader pBr)
        {
            try
            {
                Name = clMetroTrackUtils.ReadCharsFromReader(pBr, Name.Length);
                Identifier = clMetroTrackUtils.ReadCharsFromReader(pBr, Identifier.Length);
                Reservoir = clMetroTrackUtils.ReadCharsFromReader(pBr, Reservoir.Length);
                Field = clMetroTrackUtils.ReadCharsFromReader(pBr, Field.Length);
                return true;
            }

            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error reading well block", EXTENDED_TRACE_LEVEL.ERROR, 0);
                return false;
            }
        }

        internal bool Write(BinaryWriter pBw)
        {
            try
            {
                pBw.Write(Name);
                pBw.Write(Identifier);
                pBw.Write(Reservoir);
                pBw.Write(Field);
                return true;
            }

            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error writing well block", EXTENDED_TRACE_LEVEL.ERROR, 0);
                return false;
            }
        }

        /// <summary>
        /// Create a well record based on the information in this block.
        /// </summary>
        /// <returns>A well record</returns>
        internal clWellRecord ToWellRecord()
        {
            clWellRecord mRecord = new clWellRecord();
            mRecord.Name = clMisc.ArrayOfCharToString(Name);
            mRecord.ID = clMisc.ArrayOfCharToString(Identifier);
            mRecord.Field = clMisc.ArrayOfCharToString(Field);
            mRecord.Reservoir = clMisc.ArrayOfCharToString(Reservoir);
            return mRecord;
        }

        /// <summary>
        /// Update this block with the information from the passed well record.
        /// </summary>
        /// <param name="pRecord">The well record to store in the block</param>
        internal void FromWellRecord(clWellRecord pRecord)
        {
            clMisc.StringToArrayOfChar(ref Name, pRecord.Name);
            clMisc.StringToArrayOfChar(ref Identifier, pRecord.ID);
            clMisc.StringToArrayOfChar(ref Field, pRecord.Field);
            clMisc.StringToArrayOfChar(ref Reservoir, pRecord.Reservoir);
        }
        #endregion
    }

    /// <summary>
    /// Configuration block holding the unit records.
    /// </summary>
    internal class clConfigBlock
    {
        #region properties

        internal int NbUnits { get; set; }

        internal clUnitRecord[] Units { get; set; }

        #endregion

        #region internal methods

        internal clConfigBlock()
        {
        }

        internal bool Read(BinaryReader pBr)
        {
            bool aRetVal = true;
            try
            {
                int mRevision = pBr.ReadInt32();
                NbUnits = pBr.ReadInt32();
                // If the count is zero or negative, Units stays null and no records are read.
                if (NbUnits > 0)
                {
                    Units = new clUnitRecord[NbUnits];
                    for (int i = 0; i < NbUnits; i++)
                    {
                        Units[i] = new clUnitRecord();
                        // Keeps reading after a unit fails so the stream position still covers
                        // every record; any single failure makes the result false.
                        aRetVal &= Units[i].Read(pBr);
                    }
                }
            }

            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error reading config block", EXTENDED_TRACE_LEVEL.ERROR, 0);
                aRetVal = false;
            }

            return aRetVal;
        }

        internal bool Write(BinaryWriter pBw)
        {
            //Return value
            bool aRetVal = true;
            //For the moment, the revision is always set to 1
            int mRevision = 1;

            try
            {
                pBw.Write(mRevision);
                pBw.Write(NbUnits);
                // Writes NbUnits records, so NbUnits must not exceed Units.Length, and Units must
                // be set whenever NbUnits is greater than zero.
                for (int i = 0; i < NbUnits; i++)
                    aRetVal &= Units[i].Write(pBw);
            }

            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error writing config block", EXTENDED_TRACE_LEVEL.ERROR, 0);
                aRetVal = false;
            }

            return aRetVal;
        }

        /// <summary>
        /// Get the first unit record matching the given main unit.
        /// </summary>
        /// <param name="pMainUnits">The main unit to look for</param>
        /// <returns>The matching unit record, or null if none</returns>
        internal clUnitRecord GetUnitFromMainUnit(teMainUnit pMainUnits)
        {
            if (Units == null)
                return null;

            // Only the first match is returned when several units share a main unit.
            List<clUnitRecord> mUnits = Units.Where(mRecord => mRecord.MainUnit == pMainUnits).ToList();

            if (mUnits.Count > 0)
                return mUnits[0];
            else
                return null;
        }

        #endregion
    }
}

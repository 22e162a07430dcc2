/*
 * Stores one battery reading (a type text, an integer serial and a remaining percentage) as a
 * database record that serialises itself to and from a binary stream. Write and Read each run the
 * base class's common header step first and then handle the three battery fields in one fixed
 * order, so the two must stay in step. Errors are traced and reported as a false return rather
 * than thrown. Conflict detection and merging do nothing for this type, and ToString builds a
 * localized one-line description.
 */
using System;
using System.Linq;
using System.Text;
using System.Reflection;
using System.IO;

using TordaVik.Utils;
using TordaVik.Managers;

namespace MetroTrack.Data
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class clBatteryRecord : clDatabaseRecord, IComparable
    {
        #region Constant members

        // Currently handled version for record format
        private const int CURRENT_OBJECT_VERSION = 1;

        // Object identifier for record
        private const int OBJECT_ID = 0x42617474;

        #endregion

        #region Public properties

        // Battery type
        public string Type { get; set; }

        // Battery serial number
        public int SN { get; set; }

        // Remaining battery life (percent)
        public long Remaining { get; set; }

        #endregion

        #region CTOR

        public clBatteryRecord()
        {
            // Gives the base fields this record type's identifier and format version; the defaults
            // below let a new record be written without first setting any field.
            mObjectID             = OBJECT_ID;
            mCurrentObjectVersion = CURRENT_OBJECT_VERSION;

            Type = string.Empty;
            SN = 0;
            Remaining = 0;
        }

        #endregion

        #region Read/Write methods

        // Write battery record in the soecified binary stream
        public override bool Write(BinaryWriter pStream)
        {
            // The common header goes first; if it fails, this method writes nothing further.
            if (CommonWrite(pStream) == false)
                return false;

            try
            {
                // Field order and types must match Read exactly: a length-prefixed string, then 4
                // bytes for SN and 8 for Remaining; a null Type makes BinaryWriter throw, which
                // lands in the catch below.
                pStream.Write(Type);
                pStream.Write(SN);
                pStream.Write(Remaining);
            }
            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error writing Battery record",
               EXTENDED_TRACE_LEVEL.TRACE_ERROR, 0);

                return false;
            }

            return true;
        }

        // Read battery record from specified binary stream
        public override bool Read(BinaryReader pStream)
        {
            if (CommonRead(pStream) == false)
                return false;

            try
            {
                // Reads back in the order Write used; a truncated stream throws
                // EndOfStreamException, so the method returns false with any fields already read
                // left assigned.
                Type = pStream.ReadString();
                SN= pStream.ReadInt32();
                Remaining = pStream.ReadInt64();
            }
            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error reading Battery record",
                EXTENDED_TRACE_LEVEL.TRACE_ERROR, 0);

                return false;
            }

            return true;
        }

        #endregion

        #region Equality/Conflict handling

        // Print battery
        public override string ToString()
        {
            // Example: Type "AA", SN 12, Remaining 80 gives "AA / ", the serial label, " : 12 / ",
            // the remaining label, then " : 80%".
            return Type + " / " + clLanguageManager.GetInstance().GetString("BATTERY_SN_TEXT") + " : " +
                SN.ToString() + " / " + clLanguageManager.GetInstance().GetString("BATTERY_LEFT_TEXT") + " : " +
                Remaining.ToString() + "%";
        }

        // Returns true if the record to be written is
        // alreay present in the database, false otherwise
        public override bool IsConflictDetected(clDatabaseRecord pRecordToCheck)
        {
            // Never reports a conflict, so every battery record is handled as new.
            return false;
        }

        // Merge conflicting record into DB
        public override bool Merge(clDatabaseRecord pRecordToMerge)
        {
            // Leaves this record unchanged and reports success.
            return true;
        }

        /// <summary>
        /// Copies only the three data fields; the new instance's identifier and version come from
        /// its constructor.
        /// </summary>
        public clBatteryRecord Clone()
        {
            clBatteryRecord lResult = new clBatteryRecord();
            lResult.Remaining = Remaining;
            lResult.SN = SN;
            lResult.Type = Type;

            return lResult;
        }

        public int CompareTo(object obj)
        {
            // Yields 0 only when Remaining, SN and Type all match, with strings compared
            // ordinally; any difference, or an argument that is not a battery record, yields -1.
            clBatteryRecord lRef = obj as clBatteryRecord;
            if (lRef == null)
                return -1;

            bool lResult = true;

            lResult &= (lRef.Remaining == Remaining);
            lResult &= (lRef.SN == SN);
            lResult &= (lRef.Type == Type);

            return (lResult == true) ? 0 : -1;
        }

        #endregion
    }
}

/*
 * Keeps an operator's name as a binary-serialised database record: Write and Read handle the base
 * header first, then the single name string. Two records conflict when their names match exactly,
 * Merge changes nothing, and Update copies the name across.
 */
using System;
using System.Linq;
using System.Reflection;
using System.IO;

using TordaVik.Utils;
using TordaVik.Managers;

namespace MetroTrack.Data
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class clOperatorRecord : clDatabaseRecord, IComparable
    {
        #region Constant members

        // Currently handled version for record format
        private const int CURRENT_OBJECT_VERSION = 1;

        // Object identifier for record
        private const int OBJECT_ID = 0x4F706572;

        #endregion

        #region Public properties

        public string Name { get; set; }

        #endregion

        #region CTOR

        public clOperatorRecord()
        {
            // Sets this type's identifier and version in the base fields; the empty name lets a
            // fresh record be written, since BinaryWriter throws on a null string.
            mObjectID             = OBJECT_ID;
            mCurrentObjectVersion = CURRENT_OBJECT_VERSION;

            Name = string.Empty;
        }

        #endregion

        #region Read/Write methods

        // Write operator record in the soecified binary stream
        public override bool Write(BinaryWriter pStream)
        {
            // A failed header write stops before the name is written.
            if (CommonWrite(pStream) == false)
                return false;

            try
            {
                pStream.Write(Name);
            }
            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error writting operaor record",
                EXTENDED_TRACE_LEVEL.TRACE_ERROR, 0);

                return false;
            }

            return true;
        }

        // Read operator record from specified binary stream
        public override bool Read(BinaryReader pStream)
        {
            if (CommonRead(pStream) == false)
                return false;

            try
            {
                // Must mirror Write: one length-prefixed string after the header; a short stream
                // makes this throw and the method return false.
                Name = pStream.ReadString();
            }
            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error reading operator record",
                EXTENDED_TRACE_LEVEL.TRACE_ERROR, 0);

                return false;
            }

            return true;
        }

        #endregion

        #region Equality/Conflict handling

        // Print operator
        public override string ToString()
        {
            string lString = string.Empty;

            // The result always ends with a tab: a name "Op1" gives "Op1" followed by a tab.
            lString += Name + "\t";

            return lString;
        }

        // Returns true if the record to be written is
        // alreay present in the database, false otherwise
        public override bool IsConflictDetected(clDatabaseRecord pRecordToCheck)
        {
            clOperatorRecord lRecordBeingChecked =
                pRecordToCheck as clOperatorRecord;

            if (lRecordBeingChecked != null)
            {
                // A conflict means an exact, case-sensitive name match; a record of another type
                // never conflicts.
                return (lRecordBeingChecked.Name == Name);
            }

            // Should not get there
            return false;
        }

        // Merge conflicting record into DB
        public override bool Merge(clDatabaseRecord pRecordToMerge)
        {
            // Keeps this record as it is and reports success.
            return true;
        }

        public void Update(clOperatorRecord pElement)
        {
            Name = pElement.Name;
        }

        public int CompareTo(object obj)
        {
            clOperatorRecord lRef = obj as clOperatorRecord;
            if (lRef == null)
                return -1;

            bool lResult = true;

            // Uses culture-sensitive string.CompareTo rather than ==, so names equal under the
            // current culture count as equal; a null Name on the argument throws.
            lResult &= (lRef.Name.CompareTo(Name) == 0);

            return (lResult == true) ? 0 : -1;
        }

        #endregion
    }
}

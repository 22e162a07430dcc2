/*
 * Holds a customer's name and location text as a binary-serialised database record. Write and Read
 * handle the base header through CommonWrite and CommonRead, then the four strings in one fixed
 * order. Records count as the same customer when their names match exactly, and Merge then fills
 * this record's empty location fields from the other one. Update overwrites every field, while
 * CompareTo tests all four for equality.
 */
using System;
using System.Linq;
using System.Reflection;
using System.IO;

using TordaVik.Utils;

namespace MetroTrack.Data
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class clCustomerRecord: clDatabaseRecord, IComparable
    {
        #region Constant members

        // Currently handled version for record format
        private const int CURRENT_OBJECT_VERSION = 1;

        // Object identifier for record
        private const int OBJECT_ID = 0x43757374;

        #endregion

        #region Public properties

        public string Name { get; set; }
        public string Country { get; set; }
        public string State { get; set; }
        public string Province { get; set; }
        #endregion

        #region CTOR

        public clCustomerRecord()
        {
            // Empty strings make a new record writable straight away, since BinaryWriter throws on
            // a null string.
            mObjectID             = OBJECT_ID;
            mCurrentObjectVersion = CURRENT_OBJECT_VERSION;

            Name = string.Empty;
            Country = string.Empty;
            State = string.Empty;
            Province = string.Empty;
        }

        #endregion

        #region Read/Write methods

        // Write customer record in the soecified binary stream
        public override bool Write(BinaryWriter pStream)
        {
            // Header first; on failure none of the customer strings are written.
            if (CommonWrite(pStream) == false)
                return false;

            try
            {
                // Order must match Read: Name, Country, State, Province, each a length-prefixed
                // string.
                pStream.Write(Name);
                pStream.Write(Country);
                pStream.Write(State);
                pStream.Write(Province);
            }
            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error writting customer record",
                EXTENDED_TRACE_LEVEL.TRACE_ERROR, 0);

                return false;
            }

            return true;
        }

        // Read customer record from specified binary stream
        public override bool Read(BinaryReader pStream)
        {
            if (CommonRead(pStream) == false)
                return false;

            try
            {
                // Reads in Write's order; a short stream throws, leaving earlier fields set and
                // the method returning false.
                Name     = pStream.ReadString();
                Country     = pStream.ReadString();
                State     = pStream.ReadString();
                Province     = pStream.ReadString();
            }
            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error reading customer record",
                EXTENDED_TRACE_LEVEL.TRACE_ERROR, 0);

                return false;
            }

            return true;
        }

        #endregion

        #region Equality/Conflict handling

        // Returns true if the record to be written is
        // alreay present in the database, false otherwise
        public override bool IsConflictDetected(clDatabaseRecord pRecordToCheck)
        {
            clCustomerRecord lRecordBeingChecked =
                pRecordToCheck as clCustomerRecord;

            if (lRecordBeingChecked != null)
            {
                // Only names are compared, exactly and case-sensitively: "ACME" and "Acme" do not
                // conflict.
                return (lRecordBeingChecked.Name == Name);
            }

            // Should not get there
            return false;
        }

        // Merge conflicting record into DB
        public override bool Merge(clDatabaseRecord pRecordToMerge)
        {
            clCustomerRecord lRecordToMerge =
                pRecordToMerge as clCustomerRecord;

            if (lRecordToMerge != null)
            {
                // Only empty fields of this record take the other's values; fields already set,
                // and Name, stay. Example: this Country "" and State "TX" with other Country "US"
                // and State "OK" gives Country "US", State "TX".
                if (State == string.Empty) State = lRecordToMerge.State;
                if (Province == string.Empty) Province = lRecordToMerge.Province;
                if (Country == string.Empty) Country = lRecordToMerge.Country;
            }

            // Reports success even when the argument is not a customer record and nothing was
            // merged.
            return true;
        }

        #endregion

        public void Update(clCustomerRecord pElement)
        {
            // Overwrites all four fields, empty values included, unlike Merge.
            Name = pElement.Name;
            Country = pElement.Country;
            State = pElement.State;
            Province = pElement.Province;
        }

        // Print customer
        public override string ToString()
        {
            string lString = string.Empty;

            // Tab-separated, with no trailing tab after Province.
            lString += Name + "\t";
            lString += Country + "\t";
            lString += State + "\t";
            lString += Province;

            return lString;
        }

        public int CompareTo(object obj)
        {
            clCustomerRecord lRef = obj as clCustomerRecord;
            if (lRef == null)
                return -1;

            bool lResult = true;

            // 0 only when all four fields match exactly; otherwise, or for another type, -1.
            lResult &= (lRef.Name == Name);
            lResult &= (lRef.Province == Province);
            lResult &= (lRef.Country == Country);
            lResult &= (lRef.State == State);

            return (lResult == true) ? 0 : -1;
        }
    }
}

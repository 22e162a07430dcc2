/*
 * Holds timestamped text comments kept newest first and serializes them with BinaryWriter and
 * BinaryReader. Every add, merge and read re-sorts the list through CompareElements. Write emits a
 * version, a count and each clcommentRecord in turn, the layout Read expects. CompareTo reports
 * only whether two lists hold the same records in the same order.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TordaVik.Utils
{
    public class clComment : IComparable
    {
        #region Constants

        private const int VERSION = 1;

        #endregion
        #region Attributes

        /// <summary>
        /// Read overwrites this with the stored version, so a later Write repeats the version that
        /// was read.
        /// </summary>
        private int _readVersion;

        private int _nbItems;
        private List<clcommentRecord> _records;
        /// <summary>
        /// Assigning a list does not re-sort it, so the newest-first order then depends on the
        /// caller.
        /// </summary>
        public List<clcommentRecord> Records
        {
            get { return _records; }
            set
            {
                _records = value;
            }
        }

        #endregion
        #region Constructors

        public clComment()
        {
            _records = new List<clcommentRecord>();
            _readVersion = VERSION;
            _nbItems = 0;
        }



        #endregion
        #region Methods

        public void AddComment(string pCommentToAdd)
        {
            // The timestamp is clDate's seconds value for the current time, cast to uint.
            _records.Add(new clcommentRecord((uint)clDate.GetSecondsFromDateTime(DateTime.Now), pCommentToAdd));
            _records.Sort(CompareElements);
        }

        public void AddComment(uint pTimeStamp, string pCommentToAdd)
        {
            _records.Add(new clcommentRecord(pTimeStamp, pCommentToAdd));
            _records.Sort(CompareElements);
        }

        /// <summary>
        /// Adds the other instance's record objects themselves, not copies, and keeps duplicates.
        /// </summary>
        public void MergeComments(clComment pComments)
        {
            foreach (clcommentRecord t in pComments.Records)
            {
                _records.Add(t);
            }

            _records.Sort(CompareElements);
                
        }

        public bool Write(BinaryWriter pBw)
        {
            bool ret = true;

            try
            {
                _nbItems = _records.Count;

                pBw.Write(_readVersion);
                pBw.Write(_nbItems);

                foreach (clcommentRecord t in _records)
                {
                    // The &= keeps writing the remaining records after one fails while still
                    // reporting the failure.
                    ret &= t.Write(pBw);
                }
            }
            catch (Exception)
            {
                ret = false;
            }


            return ret;
        }

        /// <summary>
        /// Records are appended to any already held rather than replacing them. A record whose read
        /// fails is still added and the loop continues.
        /// </summary>
        public bool Read(BinaryReader pBr)
        {
            bool ret = true;

            try
            {
                _readVersion = pBr.ReadInt32();
                _nbItems = pBr.ReadInt32();

                for (int i = 0; i < _nbItems; i++)
                {
                    clcommentRecord r = new clcommentRecord();

                    ret &= r.Read(pBr);
                    _records.Add(r);
                }

                _records.Sort(CompareElements);
            }
            catch (Exception)
            {
                ret = false;
            }

            return ret;
        }

        public string GetString(string pTimeFormatString)
        {
            string retval = string.Empty;

            foreach (clcommentRecord t in _records)
            {
                retval += clDate.GetDateTimeFromSeconds(t.TimeStamp).ToString(pTimeFormatString) + " : " + t.Value + "\r\n";
            }

            return retval;
        }

        #region Comparer
        /// <summary>
        /// Negating the timestamp comparison sorts descending: for 10 and 20, 10.CompareTo(20) is
        /// -1, negated to 1, so 20 comes first. Null records sort last.
        /// </summary>
        private static int CompareElements(clcommentRecord x, clcommentRecord y)
        {
            //tri decroissant
            if (x == null)
            {
                if (y == null)
                { return 0; }
                else
                { return 1; }
            }
            else
            {
                if (y == null)
                { return -1; }
                else
                {
                    return ((x.TimeStamp.CompareTo(y.TimeStamp))*-1);
                }
            }
        }

        #endregion
        
        /// <summary>
        /// This is not an ordering: it returns 0 only for equal counts with matching timestamp and
        /// text at each position. Otherwise it returns -1, including for null or non-clComment
        /// arguments.
        /// </summary>
        public int CompareTo(object obj)
        {
            clComment other = obj as clComment;
            if (other == null) return -1;

            bool equality = true;
            equality &= other.Records.Count == this.Records.Count;

            if (equality)
            {
                for (int i = 0; i < this.Records.Count; i++)
                {
                    equality &= other.Records[i].TimeStamp == this.Records[i].TimeStamp;
                    equality &= other.Records[i].Value == this.Records[i].Value;
                }
            }

            return equality ? 0 : -1;
        }

        #endregion
    }

    /// <summary>
    /// One comment, stored by Write as a uint timestamp followed by a length-prefixed string. A
    /// failed Read leaves any field already read updated.
    /// </summary>
    public class clcommentRecord
    {
        public uint TimeStamp { get; set; }
        public string Value { get; set; }


        public clcommentRecord()
        {
            TimeStamp = 0;
            Value = string.Empty;
        }

        public clcommentRecord(uint pStamp, string pValue)
        {
            TimeStamp = pStamp;
            Value = pValue;
        }


        public bool Write(BinaryWriter pBw)
        {
            try
            {
                pBw.Write(TimeStamp);
                pBw.Write(Value);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        public bool Read(BinaryReader pBr)
        {
            try
            {
                TimeStamp = pBr.ReadUInt32();
                Value = pBr.ReadString();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}

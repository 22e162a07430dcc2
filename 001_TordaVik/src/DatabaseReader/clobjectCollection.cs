/*
 * Reads and writes a counted list of items that share one record format: a version, an item count,
 * the items themselves and, from version 1 on, a current-item index. Read rebuilds the list from
 * the stream. Write and GetLength walk the first _nbItems entries of the list, so the count must
 * be no larger than the list size before writing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TordaVik.Utils;
using TordaVik.GaugeStructure;

namespace TordaVik.DatabaseReader
{
    public class clobjectCollection<K> where K : IObjectCollectionRecord, new()
    {
        #region === Attributes ===
        public List<K> _records;
        internal UInt16 _version;
        internal UInt16 _nbItems;
        internal Int16 _current;
        #endregion

        #region === Constructor ===
        public clobjectCollection()
        {
            _records = new List<K>();
        }
        #endregion

        #region === internal methods ===

        internal bool Read(BinaryReader pBr)
        {
            return Read_p(pBr);
        }

        internal bool Write(BinaryWriter pBw)
        {
            return Write_p(pBw);
        }

        /// <summary>
        /// Example: version 1 with two 28-byte items gives 2 + 2 + 56 + 2 = 62 bytes.
        /// </summary>
        internal int GetLength()
        {
            int lLength = 0;
            lLength += sizeof(UInt16);//_version
            lLength += sizeof(UInt16);//NbItems
            for (int i = 0; i < _nbItems; i++)
            {
                lLength += _records[i].GetLength();
            }
            // Counted only from version 1 on, as that field is only read and written from then.
            if (_version >= 1)
                lLength += sizeof(UInt16); //_current
            return lLength;
        }

        #endregion

        #region === private methods ===

        private bool Read_p(BinaryReader pBr)
        {
            bool lRetVal = true;

            try
            {
                // The list is replaced up front, so a failed read leaves only the items read
                // before the failure.
                _records = new List<K>();

                _version = pBr.ReadUInt16();
                _nbItems = pBr.ReadUInt16();
 
                for (int i = 0; i < _nbItems; i++)
                {
                    K lItem = new K();
                    // Reading stops at the first item that fails, and false is returned.
                    lRetVal = lItem.Read(pBr);
                    if (!lRetVal)
                        break;
                    _records.Add(lItem);
                }

                // The index is skipped after a failed item, so _current then keeps its old value.
                if (lRetVal && _version >= 1)
                    _current = pBr.ReadInt16();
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
                // The stored count is written, not _records.Count.
                pBw.Write(_nbItems);

                for (int i = 0; i < _nbItems; i++)
                {
                    _records[i].Write(pBw);
                }

                if (_version >= 1)
                    pBw.Write(_current);
            }
            catch (Exception e)
            {
                lRetVal = false;
            }

            return lRetVal;
        }

        #endregion
    }
}

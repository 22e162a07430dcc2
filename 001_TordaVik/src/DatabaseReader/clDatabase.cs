/*
 * Reads and writes a whole file of same-typed records: a file header, a version and item count,
 * the records, and a closing trailer. When the trailer was given a non-empty signature, each
 * record is preceded by a block trailer carrying that record's length; with an empty signature the
 * records follow one another directly. The record list is the in-memory copy that AddElement and
 * RemoveElement edit, and both keep the stored count equal to the list size.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TordaVik.Utils;
using TordaVik.GaugeStructure;

namespace TordaVik.DatabaseReader
{
    /// <summary>
    /// K supplies the per-record format; a fresh K is created for each record read.
    /// </summary>
    public class clDatabase<K> where K : IdBRecord, new()
    {
        #region === Attributes ===
        private UInt16 _version;
        private Int16 _nbItems;
        private clFileHeader _fileHeader;
        private clFileTrailer _fileTrailer;
        public List<K> _records;
        #endregion

        #region === Properties ===
        public Int16 NbItems
        {
            get { return _nbItems; }
            set { _nbItems = value; }
        }
        #endregion

        #region === Constructor ===
        internal clDatabase(String pSignature)
        {
          _fileHeader = new clFileHeader();
          _fileTrailer = new clFileTrailer(pSignature);
          _records = new List<K>();
        }
        #endregion

        #region === Public methodes ===

        public bool Read(BinaryReader pBr)
        {
            // A failed header read leaves lRetVal false, and the body is still read; afterwards
            // only an exception changes the result.
            bool lRetVal = _fileHeader.Read(pBr);;
          
            try
            {

                _version = pBr.ReadUInt16();
                _nbItems = pBr.ReadInt16();

                _records = new List<K>();
                
                int                 cnt = 0;
                for (int i = 0; i < _nbItems; i++)
                {
                    // Without a signature there is no per-record trailer, so the record is read as
                    // if a trailer had passed.
                    bool ltrailer = true;

                    if (_fileTrailer._signature != String.Empty)
                        ltrailer = _fileTrailer.Read(pBr,false);

                    K RecTypeDB = new K();
                    // A record whose trailer or own read fails is left out of the list, but the
                    // loop goes on, so the list can end up shorter than _nbItems.
                    if ( ltrailer && RecTypeDB.Read(pBr))
                         _records.Add(RecTypeDB); 

                    cnt++;
                }
                if (cnt != _nbItems)
                    System.Windows.Forms.MessageBox.Show("Erreur lors de la lecture de la base de données", "Erreur");

                // The closing trailer is read with pEOF true, so its identifier text is skipped
                // rather than stored.
                _fileTrailer.Read(pBr,true);

            }
            catch (Exception e)
            {
                lRetVal = false;
            }

            return lRetVal;

        }

        public bool Write(BinaryWriter pBw)
        {
            bool lRetVal = _fileHeader.Write(pBw); ;

            try
            {
                // The count written is taken from the list, so changes made directly on _records
                // are counted too; a list longer than Int16.MaxValue would wrap when cast.
                _nbItems = (short)_records.Count;

                pBw.Write(_version);
                pBw.Write(_nbItems);

                for (int i = 0; i < _nbItems; i++)
                {
                    if (_fileTrailer._signature != String.Empty)
                    {
                        // Each record's trailer carries that record's own length from
                        // GetRecordLength, which is set just before the trailer is written.
                        _fileTrailer.lBlockLength = _records[i].GetRecordLength();
                        lRetVal &= _fileTrailer.Write(pBw,false);
                    }

                    lRetVal &= _records[i].Write(pBw);
                }

                // The end-of-file trailer is written only when the header and every record wrote
                // successfully.
                if (lRetVal)
                    _fileTrailer.Write(pBw, true);

            }
            catch (Exception e)
            {
                lRetVal = false;
            }

            return lRetVal;

        }

        public void RemoveElement(int pIndex)
        {
            // An out-of-range index is ignored, with no trace and no error.
            if ((pIndex >= 0) && (pIndex < _records.Count))
            {
                clExtendedTrace.GetInstance().TraceMessage("Record remove : " + _records[pIndex].ToString(), EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_INFO);

                _records.RemoveAt(pIndex);
                _nbItems = (short)_records.Count;
            }
        }

        public void AddElement(K pElement)
        {
            clExtendedTrace.GetInstance().TraceMessage("Record added : " + pElement.ToString(), EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_INFO);
            _records.Add(pElement);
            _nbItems = (short)_records.Count;
        }

        #endregion
    }
}

namespace TordaVik.Security
{
    using System;
    using System.IO;
    using TordaVik.DatabaseReader;

    /// <summary>
    /// Reads and rewrites the measurement program's option file (Metrowin.opt): the option file
    /// header (clOptFileHeader), then the option records in the layout clOption reads (file id,
    /// format version, record count, then per record its ID and validity date). The MTT entry is
    /// the record whose ID is teOptions.opMetroTrackEnabled. Any bytes after the records are kept
    /// as read.
    /// </summary>
    public class clMWOptReader
    {
        #region Fields
        private clOptFileHeader mHeader;
        private clOption mOptions;
        private byte[] mTrailingBytes;
        /// <summary>
        /// True only after a file was read whole; Save writes nothing otherwise, so a file that is
        /// not an option file is never overwritten.
        /// </summary>
        private bool mLoaded;
        #endregion

        #region Creators
        public clMWOptReader()
        {
            mHeader = new clOptFileHeader();
            mOptions = new clOption();
            mTrailingBytes = new byte[0];
            mLoaded = false;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Reads the file; a missing or unreadable file leaves the reader with no entries.
        /// </summary>
        public void Load(string pPath)
        {
            mHeader = new clOptFileHeader();
            mOptions = new clOption();
            mTrailingBytes = new byte[0];
            mLoaded = false;
            try
            {
                using (BinaryReader lReader = new BinaryReader(new FileStream(pPath, FileMode.Open, FileAccess.Read)))
                {
                    mLoaded = mHeader.Read(lReader) && mOptions.Load(lReader);
                    if (mLoaded)
                        mTrailingBytes = lReader.ReadBytes((int)(lReader.BaseStream.Length - lReader.BaseStream.Position));
                    else
                        mOptions = new clOption();
                }
            }
            catch (Exception)
            {
                mOptions = new clOption();
                mLoaded = false;
            }
        }

        /// <summary>
        /// Whether the loaded file holds the MTT entry, whatever its validity date.
        /// </summary>
        public bool HasMTT()
        {
            return mOptions.GetValidOptions().Contains((int)teOptions.opMetroTrackEnabled);
        }

        /// <summary>
        /// Adds the MTT entry, with no expiry, unless it is already there.
        /// </summary>
        public void AddMTT()
        {
            if (HasMTT())
                return;
            clOptionRecord lRecord = new clOptionRecord();
            lRecord.ID = (int)teOptions.opMetroTrackEnabled;
            lRecord.ValidityDate = DateTime.MaxValue.Date;
            mOptions.AddOption(lRecord);
        }

        /// <summary>
        /// Writes the loaded header, the entries and the kept bytes back to pPath. Does nothing
        /// when no file was loaded.
        /// </summary>
        public void Save(string pPath)
        {
            if (!mLoaded)
                return;
            using (MemoryStream lStream = new MemoryStream())
            {
                BinaryWriter lWriter = new BinaryWriter(lStream);
                if (!mHeader.Write(lWriter) || !mOptions.Save(lWriter))
                    return;
                lWriter.Write(mTrailingBytes);
                lWriter.Flush();
                File.WriteAllBytes(pPath, lStream.ToArray());
            }
        }
        #endregion
    }
}

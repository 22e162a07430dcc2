namespace TordaVik.Security
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    /***********************************************************************
    clOption , File format : 1920230733:dword,1:dword,OptionCount:dword,Options:Record of clOptionRecord[OptionCount], value returned : false if error
    Option record :  ID(4 byte) , ValidityDate (8 byte)
    ***********************************************************************/
    internal class clOption
    {
        //hard coded ID identifying an option file
        private const int FILE_ID = 1920230733;

        //version of the file format (not the version of the software)
        private const int FILE_VERSION = 1;

        //Options list
        private ArrayList _options;
        private int _version;
        #region CTOR
        public clOption()
        {
            _options = new System.Collections.ArrayList();
            _version = FILE_VERSION;
        }
        #endregion CTOR

        #region Internals
            /// <summary>
            /// This method return true if the pID is a valid option
            /// </summary>
        internal bool IsValidOption(string pID)
        {
            return IsValidOption_p(pID);
        }
        /// <summary>
        /// This method return a list of valid Module ID found in the file
        /// </summary>
        internal System.Collections.ArrayList GetValidOptions()
        {
            System.Collections.ArrayList aResult = new System.Collections.ArrayList();
            foreach (clOptionRecord aRecord in _options)
            {
                // Every stored ID is returned without checking ValidityDate; expired records are
                // excluded only after CheckForOutDatedOptions has removed them.
                aResult.Add(aRecord.ID);
            }
            return aResult;
        }
        /// <summary>
        /// This method look for multiple record with the same ID in the collection and remove them
        /// returned value suggest that something wrong happened in the function 
        /// </summary>
        internal bool CheckForMultipleEntries()
        {
            bool aResult = true;

            int aOptionCounter = 0;
            // Without this, the do-while would index element 0 of an empty list.
            if (_options.Count == 0)
                return aResult;

            do
            {
                // The record at aOptionCounter is kept and every other record with its ID is
                // removed, so the first occurrence wins. For example, IDs 5,7,5,9 become 5,7,9.
                int aIDToRemove = ((clOptionRecord)_options[(int)aOptionCounter]).ID;
                for (int aCounter = 0; aCounter < _options.Count; aCounter++)
                {
                    if (aCounter == aOptionCounter)
                        continue;
                    if (((clOptionRecord)_options[aCounter]).ID == aIDToRemove)
                    {
                        _options.RemoveAt(aCounter);
                        // RemoveAt shifts later items down one slot, so step back to test the item
                        // that moved into aCounter.
                        --aCounter;
                    }
                }
                ++aOptionCounter;
            } while (aOptionCounter < _options.Count);
            return aResult;
        }
        /// <summary>
        /// Look for outdated options, remove them and return true if outdated found
        /// returned value set to false suggest that options are not up to date 
        /// </summary>
        internal bool CheckForOutDatedOptions(out bool pOutDatedOptionFound)
        {
            bool aResult = true;
            pOutDatedOptionFound = false;
            try
            {
                // Records are collected first, because removing from an ArrayList inside its
                // foreach throws InvalidOperationException.
                List<clOptionRecord> aRecordToRemove = new List<clOptionRecord>();

                foreach (clOptionRecord aOption in _options)
                {
                    // A record expiring exactly now counts as outdated, matching the strict > in
                    // IsValidOption_p.
                    if (aOption.ValidityDate <= System.DateTime.Now)
                        aRecordToRemove.Add(aOption);

                }
                pOutDatedOptionFound = aRecordToRemove.Count > 0;
                foreach (clOptionRecord aOption in aRecordToRemove)
                {
                    _options.Remove(aOption);
                }
            }
            catch (Exception)
            {
                aResult = false; ;
            }
            return aResult;
        }

        internal bool Load(BinaryReader pStream)
        {
            bool aResult = true;
            try
            {
                _options.Clear();
                //validation of input Id,
                int aInt32Read = pStream.ReadInt32();
                // _options is already cleared, so a wrong header leaves the collection empty.
                if (aInt32Read != FILE_ID) return false;
                aInt32Read = pStream.ReadInt32();
                // The version read is not compared with FILE_VERSION, and Save writes it back
                // unchanged.
                _version = aInt32Read;

                int aRecordCount = pStream.ReadInt32();
                for (int aCounter = 0; aCounter < aRecordCount; ++aCounter)
                {
                    clOptionRecord aRecord = new clOptionRecord();
                    // A failing record stops the load but keeps the records already added.
                    if (!aRecord.Load(pStream)) return false;
                    _options.Add(aRecord);
                }

            }
            catch (Exception)
            {
                aResult = false;
            }
            return aResult;
        }
        internal bool Save(BinaryWriter pStream)
        {
            try
            {
                // The order must mirror Load: ID, version, count, then records.
                pStream.Write(FILE_ID);
                pStream.Write(_version);
                pStream.Write(_options.Count);
                for (int aCounter = 0; aCounter < _options.Count; ++aCounter)
                {
                    clOptionRecord aRecord = (clOptionRecord)_options[aCounter];
                    if (!aRecord.Save(pStream)) return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        internal void ClearCollection()
        {
            _options.Clear();
        }
        internal void AddOption(clOptionRecord pRecordToAdd)
        {
            // A null record is silently ignored.
            if (pRecordToAdd == null) return;
            _options.Add(pRecordToAdd);
        }
        #endregion Internals
        #region private
        private bool IsValidOption_p(string pID)
        {
            foreach (clOptionRecord aRecord in _options)
            {
                // int.Parse throws on a non-numeric pID, and nothing here catches it; with an
                // empty list no parse happens and false is returned. Only the first record with a
                // matching ID decides.
                if (int.Parse(pID) == aRecord.ID)
                {
                    return (aRecord.ValidityDate > System.DateTime.Now);
                }
            }
            return false;
        }
        private clOptionRecord GetRecordFromID(int pID)
        {
            if (_options == null || _options.Count == 0) return null;
            for (int aCounter = 0; aCounter < _options.Count; ++aCounter)
            {
                if (((clOptionRecord)_options[aCounter]).ID == pID)
                    return (clOptionRecord)_options[aCounter];
            }
            return null;
        }
        #endregion private
    }
}

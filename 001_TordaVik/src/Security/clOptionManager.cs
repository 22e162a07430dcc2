/*
 * Keeps one process-wide set of option records, each an ID with a validity date, and stores it as
 * an AES-encrypted file in a folder given to Initialize. Callers take the shared object from
 * GetInstance, call Initialize to set the path and reset the set, then LoadOptions to decrypt the
 * file, drop duplicate and expired entries and rewrite the file when entries expired. Options can
 * also arrive as a string that AddOptionFromString decrypts and saves, and GetStringFromOptions
 * builds such a string. All reading and writing passes through DeserializeOptions and
 * SerializeOptions, which use the one key and IV made in the constructor.
 */
namespace TordaVik.Security
{
    using System;
    using System.Security.Cryptography;
    using System.Text;
    using System.Collections;
    using System.IO;
    using System.Security;
    using System.Runtime.InteropServices;
    using TordaVik.Managers;

    /// <summary>
    /// This class is a singleton to prevent multiple instanciation of a same file
    /// It uses by default the ToolBox.opt file.
    /// The method Initialize should be used to load a file for a specific module
    /// </summary>
    public class clOptionManager
    {
        /// <summary>
        /// Default file name used by the one-argument Initialize; the folder always comes from the
        /// caller.
        /// </summary>
        private const string FILENAME = @"ToolBox.opt";
        /// <summary>
        /// Path used by every load and save; null until Initialize runs.
        /// </summary>
        private string _fileFullPath;
        /// <summary>
        /// In-memory records shared by the load, add and save paths; each Initialize call replaces
        /// it with an empty set.
        /// </summary>
        private clOption _options;
        public string Key
        {
            get
            {
                // These bytes become both the password and the salt for key derivation in the
                // constructor, so changing them makes existing option files and strings
                // unreadable.
                return System.Text.ASCIIEncoding.ASCII.GetString(_sKey);
            }
        }
        #region private
        /// <summary>
        /// Rfc2898DeriveBytes rejects a salt shorter than 8 bytes, and the salt is these same
        /// bytes, hence the lower bound.
        /// </summary>
        private byte[] _sKey = new byte[]{ //must not exceed 32 characters, must exceed 8
                    0x43, //'C'
                    0x48, //'H'
                    0x41, //'A'
                    0x4E, //'N'
                    0x47, //'G'
                    0x45, //'E'
                    0x5F, //'_'
                    0x4D, //'M'
                    0x45  //'E'
                    };
        /// <summary>
        /// Built once in the constructor and reused by every deserialization and serialization.
        /// </summary>
        private ICryptoTransform aesDecryptor;
        private ICryptoTransform aesEncryptor;
        /// <summary>
        /// Kept as fields so the finally blocks can close them; each call overwrites them.
        /// </summary>
        CryptoStream mCryptoStreamDecr = null;
        CryptoStream mCryptoStreamEncr = null;
        private clOptionManager()
        {
            // Password and salt are both the Key text, so the derived key and IV are identical on
            // every run, which is what lets a file written earlier be read later.
            Rfc2898DeriveBytes aDeriveBytes = new Rfc2898DeriveBytes(Key, Encoding.UTF8.GetBytes(Key));
            byte[] aKey = aDeriveBytes.GetBytes(16);
            // A second GetBytes call continues the derived stream, so the IV is the 16 bytes after
            // the key, not a copy of it.
            byte[] aIV = aDeriveBytes.GetBytes(16);

            RijndaelManaged aCryptoProvider = new RijndaelManaged();

            // With the default 128-bit block and a 16-byte key this is AES-128 in CBC; padding
            // stays at the default PKCS7, so a 36-byte plaintext (12-byte header plus two 12-byte
            // records) is written as 48 bytes.
            aCryptoProvider.Mode = System.Security.Cryptography.CipherMode.CBC;

            //Initiate interfaces
            aesDecryptor = aCryptoProvider.CreateDecryptor(aKey, aIV);
            aesEncryptor = aCryptoProvider.CreateEncryptor(aKey, aIV);
        }
        #endregion private
        private static clOptionManager mUniqueInstance;

        #region UniqueInstance
        //fill to prevent construction by other classes
        public static clOptionManager GetInstance()
        {
            // Created on the first call; every later call returns the same object, so Initialize
            // on it changes the path for all users.
            if (mUniqueInstance == null)
            {
                mUniqueInstance = new clOptionManager();
            }
            return mUniqueInstance;
        }
        /// <summary>
        /// Use for the default toolbox.opt file
        /// </summary>
        public void Initialize(string pFolderPath)
        {
            _fileFullPath = System.IO.Path.Combine(pFolderPath, FILENAME);
            // Any previously loaded records are discarded; LoadOptions must follow to read the
            // file.
            _options = new clOption();
        }
        /// <summary>
        /// Use for specific file name.
        /// </summary>
        public void Initialize(string pFolderPath, string pFileName)
        {
            // Path.Combine ignores the folder when pFileName is a rooted path.
            _fileFullPath = System.IO.Path.Combine(pFolderPath, pFileName);

            _options = new clOption();
        }
        public bool IsValidOption(string pID)
        {
            // Before Initialize there is no set, so every ID is reported invalid instead of
            // throwing.
            if (_options == null) return false;
            return _options.IsValidOption(pID);
        }
        /// <summary>
        /// This method returns the valid options
        /// </summary>
        public System.Collections.ArrayList GetValidOptions()
        {
            // No null check here, so Initialize must have been called first.
            return _options.GetValidOptions();
        }
        /// <summary>
        /// This method load the string to a File then load the options. 
        /// </summary>
        /// <param name="pOptionToAdd">The string, represemting new options</param>
        /// <param name="pOverrideFile">True if the file should be first cleared before saving new options</param>
        /// <returns></returns>
        public bool AddOptionFromString(string pOptionToAdd, bool pOverrideFile)
        {
            return AddOptionFromString_p(pOptionToAdd, pOverrideFile);
        }
        /// <summary>
        /// Load the options from the file
        /// </summary>
        /// <returns></returns>
        public bool LoadOptions()
        {
            return LoadOptions_p();
        }
        #endregion UniqueInstance
        #region Internals
        internal bool AddOption(System.Collections.ArrayList pOptions)
        {
            return AddOption_p(pOptions);
        }
        internal void ClearOptions()
        {
            // Only memory is cleared; the file keeps its records until the next save.
            _options.ClearCollection();
        }
        internal string GetStringFromOptions(System.Collections.ArrayList pOptions)
        {
            return GetStringFromOptions_p(pOptions);
        }
        #endregion Internals
        #region ptivate
        private string GetStringFromOptions_p(System.Collections.ArrayList pOptions)
        {
            // 4096 is only the initial capacity; the stream grows as needed.
            System.IO.MemoryStream aMemoryStream = new System.IO.MemoryStream(4096);
            clOption aOptions = new clOption();
            foreach (object aOpt in pOptions)
            {
                aOptions.AddOption((clOptionRecord)aOpt);
            }
            // SerializeOptions closes the writer, which writes the final padded block; ToArray
            // still works on the closed memory stream.
            if (!SerializeOptions(aOptions, aMemoryStream)) return string.Empty;

            return TordaVik.Utils.clByteConversion.ToHexString(aMemoryStream.ToArray(), false);
        }
        internal bool AddOption_p(System.Collections.ArrayList pOptions)
        {
            try
            {
                // A non-record element throws an InvalidCastException, caught below, after earlier
                // elements have already been added.
                foreach (object aRecordToAdd in pOptions)
                {
                    _options.AddOption((clOptionRecord)aRecordToAdd);
                }
                Save(_fileFullPath, true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
        private bool LoadOptions_p()
        {
            // False when the file is missing or cannot be decrypted and parsed.
            bool aResult = Load(_fileFullPath);
            if (!aResult) return false;
            // Keeps the first record of each ID and drops later ones.
            aResult = _options.CheckForMultipleEntries();
            bool aOutDatedOptionFound = false;
            // Records dated now or earlier are removed, and &= keeps a false from either check;
            // duplicate removal alone does not rewrite the file, only expired removals do.
            aResult &= _options.CheckForOutDatedOptions(out aOutDatedOptionFound);
            //save file only if the collection has been changed
            if (aOutDatedOptionFound)
                Save(_fileFullPath, true);
            return aResult;
        }
        private bool Load(string pFileFullPath)
        {
            // A missing file gives false with no error report, unlike the failures below.
            if (!File.Exists(pFileFullPath))
            {
                return false;
            }

            FileStream aStream = null;
            bool aResult = true;
            try
            {
                aStream = new FileStream(pFileFullPath, FileMode.Open, FileAccess.Read);
                aResult = DeserializeOptions(_options, aStream);

            }
            catch (Exception e)
            {
                // Errors are reported with code 0 and the exception message.
                clErrorManager.GetInstance().SendError(0, e.Message);
                aResult = false;
            }
            finally
            {
                if (aStream != null)
                    aStream.Close();
            }
            return aResult;
        }
        private bool Save(string pFileFullPath, bool pOverrideFile)
        {
            FileStream aStream = null;
            bool aResult = true;
            try
            {
                // With pOverrideFile the old file is deleted first, so writing starts from an
                // empty file.
                if (pOverrideFile && File.Exists(pFileFullPath))
                    File.Delete(pFileFullPath);

                aStream = new FileStream(pFileFullPath, FileMode.OpenOrCreate, FileAccess.Write);
                aResult = SerializeOptions(_options, aStream);

            }
            catch (Exception e)
            {
                clErrorManager.GetInstance().SendError(0, e.Message);
                aResult = false;
            }
            finally
            {
                if (aStream != null)
                    aStream.Close();
            }
            return aResult;
        }
        private bool AddOptionFromString_p(string pOptionToAdd, bool pOverrideFile)
        {
            MemoryStream aStream = null;
            bool aResult = true;
            try
            {
                aStream = new MemoryStream(4096);
                int idx = 0;
                byte[] aStringAsByte = TordaVik.Utils.clByteConversion.GetBytes(pOptionToAdd, out idx); ;
                // A nonzero idx from the conversion or an empty result counts as bad input before
                // any decryption.
                if (idx > 0 || aStringAsByte.Length == 0) return false;
                aStream.Write(aStringAsByte, 0, aStringAsByte.Length);
                // Rewind so decryption reads from the first written byte.
                aStream.Seek(0, SeekOrigin.Begin);
                if (pOverrideFile)
                    _options.ClearCollection();
                // clOption.Load clears the collection before reading, so afterwards it holds only
                // the records decoded from the string; pOverrideFile then decides whether the old
                // file is deleted before writing.
                if (!DeserializeOptions(_options, aStream)) return false;
                // Duplicates inside the string are reduced to their first occurrence; expired
                // records stay until the next LoadOptions.
                _options.CheckForMultipleEntries();
                aResult = Save(_fileFullPath, pOverrideFile);
            }
            catch (Exception e)
            {
                clErrorManager.GetInstance().SendError(0, e.Message);
                aResult = false;
            }
            finally
            {
                if (aStream != null)
                    aStream.Close();
            }
            return aResult;
        }
        private bool DeserializeOptions(clOption pOptions, System.IO.Stream pStream)
        {
            bool aResult = true;
            BinaryReader aStreamReader = null;
            try
            {
                this.mCryptoStreamDecr = new CryptoStream(pStream, aesDecryptor, CryptoStreamMode.Read);
                // The reader pulls plaintext through the decryptor, so clOption.Load sees the
                // decrypted header and records.
                aStreamReader = new BinaryReader(this.mCryptoStreamDecr);

                aResult = pOptions.Load(aStreamReader);

            }
            catch (Exception e)
            {
                aResult = false;
                clErrorManager.GetInstance().SendError(0, e.Message);
            }
            finally
            {
                // Closing the reader also closes the crypto stream and the stream passed in, so
                // pStream cannot be reused afterwards.
                if (aStreamReader != null)
                    aStreamReader.Close();
                if (this.mCryptoStreamDecr != null)
                {
                    this.mCryptoStreamDecr.Close();
                }
            }
            return aResult;
        }
        private bool SerializeOptions(clOption pOptions, System.IO.Stream pStream)
        {
            bool aResult = true;
            BinaryWriter aStreamWriter = null;
            try
            {
                mCryptoStreamEncr = new CryptoStream(pStream, aesEncryptor, CryptoStreamMode.Write);
                aStreamWriter = new BinaryWriter(mCryptoStreamEncr);
                aResult = pOptions.Save(aStreamWriter);

            }
            catch (Exception e)
            {
                aResult = false;
                clErrorManager.GetInstance().SendError(0, e.Message);
            }
            finally
            {
                // Closing the writer closes the crypto stream, which flushes the last padded block
                // and also closes pStream.
                if (aStreamWriter != null)
                    aStreamWriter.Close();
                if (this.mCryptoStreamDecr != null)
                {
                    this.mCryptoStreamDecr.Close();
                }
            }
            return aResult;
        }
        #endregion private
    }
}

using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace TordaVik.Utils
{
    /// <summary>
    /// Class to manage INI file
    /// </summary>
    public class clIniFile
    {
        #region Fields

        /// <summary>
        /// The single shared instance; it holds no path until Initialize is called, so every read
        /// and write before that passes a null file path to the profile API.
        /// </summary>
        private static clIniFile mUniqueInstance = null;
        /// <summary>
        /// path of the INI file
        /// </summary>
        private string mPath;

        #endregion

        #region Properties
        #endregion

        #region Creators

        /// <summary>
        /// Private constructor for singleton
        /// </summary>
        private clIniFile()
	    {
	    }

        /// <summary>
        /// Allow to get the singleton's unique instance
        /// </summary>
        /// <returns>The singleton's instance</returns>
        public static clIniFile GetInstance()
        {
            // The check and the creation are not locked, so two threads calling this for the first
            // time at once can each build an instance.
            if (mUniqueInstance == null)
            {
                mUniqueInstance = new clIniFile();
            }
            return mUniqueInstance;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Method to initialize the ini file path
        /// </summary>
        /// <param name="pIniPath">path of the INI file</param>
        public void Initialize(string pIniPath)
        {
            this.mPath = pIniPath;
        }

        /// <summary>
        /// Method to write in the ini file
        /// </summary>
        /// <param name="Section">section where to add data</param>
        /// <param name="Key">key where to add data</param>
        /// <param name="Value">data to store</param>
        public void IniWriteValue(string pSection, string pKey, string pValue)
        {
            WritePrivateProfileString(pSection, pKey, pValue, this.mPath);
        }

        /// <summary>
        /// Method to read a value from the ini file
        /// </summary>
        /// <param name="Section">section where to get the key's value</param>
        /// <param name="Key">key where to get the value</param>
        /// <returns>the string value (to be progamatically converted in int, double...)</returns>
        public string IniReadValue(string pSection, string pKey)
        {
            StringBuilder temp = new StringBuilder(255);
            // Values longer than 254 characters come back cut short, because the buffer holds 255
            // characters including the terminating null. A missing key gives the empty default.
            int i = GetPrivateProfileString(pSection, pKey, String.Empty, temp, 255, this.mPath);
            return temp.ToString();
        }

        /// <summary>
        /// Method to write a double value in the ini file
        /// </summary>
        /// <param name="pSection">section where to add data</param>
        /// <param name="pKey">key where to add data</param>
        /// <param name="pValue">data to store</param>
        public void IniWriteValueDouble(string pSection, string pKey, double pValue)
        {
            // ToString uses the current culture, so on a comma culture 3,5 is stored as "3.5". The
            // file always holds a dot, whatever the machine's settings.
            WritePrivateProfileString(pSection, pKey, SetDecimalSeparatorToDot(pValue.ToString()), this.mPath);
        }

        /// <summary>
        /// Method to read a double value from the ini file
        /// </summary>
        /// <param name="Section">section where to get the key's value</param>
        /// <param name="Key">key where to get the value</param>
        /// <returns>the double value (to be progamatically stored in the right variable)</returns>
        public double IniReadValueDouble(string pSection, string pKey)
        {
            StringBuilder temp = new StringBuilder(255);
            int i = GetPrivateProfileString(pSection, pKey, String.Empty, temp, 255, this.mPath);

            // A missing or empty key reads as 0. Any other text that cannot be parsed makes
            // Double.Parse throw rather than fall back to 0.
            if(temp.ToString() != String.Empty)
                return Double.Parse(SetDecimalSeparatorToCurrentCulture(temp.ToString()));

            else return 0;
        }

        /// <summary>
        /// Method to read an unsigned short value from the ini file
        /// </summary>
        /// <param name="Section">section where to get the key's value</param>
        /// <param name="Key">key where to get the value</param>
        /// <returns>the unsigned short value (to be progamatically stored in the right variable)</returns>
        public ushort IniReadValueUShort(string pSection, string pKey)
        {
            ushort res;
            string strOut = this.IniReadValue(pSection, pKey);
            // A missing key, an empty value, a negative number or text above 65535 all read as 0,
            // so 0 cannot be told apart from "not set".
            if (ushort.TryParse(strOut, out res) == true)
            {
                return res;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Method to read a double value from the ini file
        /// </summary>
        /// <param name="Section">section where to get the key's value</param>
        /// <param name="Key">key where to get the value</param>
        /// <returns>the double value (to be progamatically stored in the right variable)</returns>
        public float IniReadValueFloat(string pSection, string pKey)
        {
            float limit = 0;
            //Returns the value of a string as a floating point number.
            string strOut = IniReadValue(pSection, pKey);

            // The dot stored in the file is swapped for the culture separator before parsing,
            // because TryParse uses the current culture. Any failure returns 0.
            if (float.TryParse(SetDecimalSeparatorToCurrentCulture(strOut), out limit) == true)
            {
                return limit;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Method to read a short value from the ini file
        /// </summary>
        /// <param name="Section">section where to get the key's value</param>
        /// <param name="Key">key where to get the value</param>
        /// <returns>the short value (to be progamatically stored in the right variable)</returns>
        public short IniReadValueShort(string pSection, string pKey)
        {
            short limit;
            string strOut = IniReadValue(pSection, pKey);

            if (short.TryParse(strOut, out limit) == true)
            {
                return limit;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Method to read a byte value from the ini file
        /// </summary>
        /// <param name="Section">section where to get the key's value</param>
        /// <param name="Key">key where to get the value</param>
        /// <returns>the byte value (to be progamatically stored in the right variable)</returns>
        public byte IniReadValueByte(string pSection, string pKey)
        {
            byte res;
            string strOut = IniReadValue(pSection, pKey);

            if (byte.TryParse(strOut, out res) == true)
            {
                return res;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Method to read a char value from the ini file
        /// </summary>
        /// <param name="Section">section where to get the key's value</param>
        /// <param name="Key">key where to get the value</param>
        /// <returns>the char value (to be progamatically stored in the right variable)</returns>
        public char IniReadValueChar(string pSection, string pKey)
        {
            char res;
            string strOut = IniReadValue(pSection, pKey);

            // Only a value of exactly one character parses. Anything else returns the character
            // '0', not the null character.
            if (char.TryParse(strOut, out res) == true)
            {
                return res;
            }
            else
            {
                return '0';
            }
        }

        /// <summary>
        /// Method to read a int value from the ini file
        /// </summary>
        /// <param name="Section">section where to get the key's value</param>
        /// <param name="Key">key where to get the value</param>
        /// <returns>the int value (to be progamatically stored in the right variable)</returns>
        public int IniReadValueInt(string pSection, string pKey)
        {
            int res;
            string strOut = IniReadValue(pSection, pKey);

            if (int.TryParse(strOut, out res) == true)
            {
                return res;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Method to read a uint value from the ini file
        /// </summary>
        /// <param name="Section">section where to get the key's value</param>
        /// <param name="Key">key where to get the value</param>
        /// <returns>the int value (to be progamatically stored in the right variable)</returns>
        public uint IniReadValueUInt(string pSection, string pKey)
        {
            uint res;
            string strOut = this.IniReadValue(pSection, pKey);

            if (uint.TryParse(strOut, out res) == true)
            {
                return res;
            }
            else
            {
                return 0;
            }
        }
        #endregion


        #region staticMethods



        /// <summary>
        /// Get the metrowin.ini full path
        /// </summary>
        /// <returns></returns>
        public string GetMetroWinIniPath()
        {
            string lIniPath = string.Empty;
            string lAppDataPath = string.Empty;


            // When the common application data folder does not exist on disk, the path is taken
            // from the registry Shell Folders value instead. If that value is missing too, the
            // path stays empty.
            if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)))
            {
                // Dans le cas d'une mise a jour de Windows 7 vers Vist, les données de l'utilisateurs 
                // sont dupliquées dans le répertoire windows 7 (C:\\Users\Public\Documents)
                // et dans le répertoire Vista (C:\\Documents and Settings\All Users\Documents)
                // cet appel retourne le chemain du répertoire Windows 7
                lAppDataPath = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", "Common AppData", string.Empty);

            }
            else
            {
                // Cet api retourne le chemain par défaut pour le système d’exploitation 
                lAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            }
            // An empty string is returned when no base folder was found. Callers must check for it
            // before passing it to Initialize.
            if (lAppDataPath != string.Empty)
            {
                lIniPath = lAppDataPath + "\\Metrolog\\Metrolog.ini";
            }
            return lIniPath;
        }


        /// <summary>
        /// Get the metrowin current section
        /// if multiple metrowin sections, get the one wih the biggest number
        /// </summary>
        /// <returns></returns>
        public string GetCurrentMetrowinSection()
        {
            int lIndexMetrowin = 0;
            double localMetrowinNumber = 0;

            string[] lAllSectionNames = this.GetIniSections();
            for (int i = 0; i < lAllSectionNames.Length; i++)
            {
                // The match is case-sensitive and must start the name. The version is read from
                // the 3 characters after the first 8, so "MetroWin1.5" gives 1.5; a name with no
                // such version, such as "MetroWin", is skipped.
                double tempMetroWinNumber;
                if (lAllSectionNames[i].StartsWith("MetroWin") && lAllSectionNames[i].Length >= 11
                    && Double.TryParse(SetDecimalSeparatorToCurrentCulture(lAllSectionNames[i].Substring(8, 3)), out tempMetroWinNumber))
                {
                    // The comparison is strict, so only a number greater than 0 is selected, and
                    // the first of two equal numbers wins. If nothing qualifies, index 0 is
                    // returned, which may not be a MetroWin section at all.
                    if (localMetrowinNumber < tempMetroWinNumber)
                    {
                        localMetrowinNumber = tempMetroWinNumber;
                        lIndexMetrowin = i;
                    }
                }
            }
            return lAllSectionNames[lIndexMetrowin];
        }
        
        
        /// <summary>
        /// Get all the sections names from the file
        /// </summary>
        /// <returns></returns>
        public string[] GetIniSections()
        {
            StringBuilder sections = new StringBuilder();
            // Names that go past 2048 bytes are truncated by the API. Each byte is read as one
            // character, which assumes the names are single-byte text.
            IntPtr ptr = Marshal.AllocCoTaskMem(2048);
            try
            {
                int numBytes = GetPrivateProfileSectionNames(ptr, 2048, this.mPath);
                // The final byte is skipped because the list ends with a double null. This leaves
                // a single trailing null, so the split below still yields one empty last element.
                for (int i = 0; i < numBytes - 1; ++i) sections.Append((char)Marshal.ReadByte(ptr, i));
            }
            finally
            {
                // The unmanaged buffer is freed in finally, so an exception while copying does not
                // leak it.
                Marshal.FreeCoTaskMem(ptr);
            }
            return sections.ToString().Split('\0');
        }

        private string SetDecimalSeparatorToDot(string pValueToConvert)
        {
            string valueConverted = pValueToConvert;
            string current = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            string dot = ".";
            if (current != dot)
            {
                // This is a plain text replace. Group separators are left as they are, so any
                // value formatted with thousands separators would not round-trip.
                valueConverted = pValueToConvert.Replace(current, dot);
            }

            return valueConverted;
        }


        private string SetDecimalSeparatorToCurrentCulture(string pValueToConvert)
        {
            string valueConverted = pValueToConvert;
            string dot = ".";
            string current = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if (current != dot)
            {
                valueConverted = pValueToConvert.Replace(dot, current);
            }

            return valueConverted;
        }

        #endregion

        /// <summary>
        /// Import of the !WritePrivateIniFile functions of the KERNEL32.DLL
        /// Write value in Private Ini / section / key
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section,
            string key, string val, string filePath);

        /// <summary>
        /// Import of the !GetPrivateProfileString functions of the KERNEL32.DLL
        /// Read value in Private Ini / section / key
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="def"></param>
        /// <param name="retVal"></param>
        /// <param name="size"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section,
            string key, string def, StringBuilder retVal,
            int size, string filePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileSectionNames(IntPtr lpszReturnBuffer, int nSize, string lpFileName);

    }
}

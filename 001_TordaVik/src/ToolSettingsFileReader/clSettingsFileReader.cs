/*
 * Looks up per-tool entries in a "Settings.ini" file inside a given directory, where each section
 * name is read as a tool number. One shared instance is handed out by GetInstance, and each public
 * method builds the full path, returns early if the file is absent, then points the shared
 * clIniFile instance at that file before walking its sections. Because clIniFile is re-initialized
 * on each call, it is left pointing at whichever file was read last. Read errors are caught and
 * turned into a false result or an empty list.
 */
using System;
using System.Collections;

using System.IO;
using TordaVik.Utils;

namespace TordaVik.ToolSettingsFileReader
{
    /************************************************************************/
    public class clSettingsFileReader
    {
        /*********************************************************************/
        private string mFileFullPath;
        /// <summary>
        /// Created on the first GetInstance call; the private constructor makes GetInstance the
        /// only way to get an object.
        /// </summary>
        private static clSettingsFileReader _uniqueInstance;

        /*************************************************************************/
        private clSettingsFileReader()
        {
        }

        /*************************************************************************/
        public static clSettingsFileReader GetInstance()
        {
            if (_uniqueInstance == null)
                _uniqueInstance = new clSettingsFileReader();

            return _uniqueInstance;          
        }

        /*************************************************************************/
        public bool SearchForToolSettings(string pDirectoryPath, byte pToolID, out double pOD, out double pLength, out double pWeight, out string pSensor)
        {
            // Becomes true only when a section number equals pToolID, so a file without a matching
            // section returns false with the zero and empty defaults set below.
            bool resul = false;

            /* initialize the out values */
            pOD = 0;
            pLength = 0;
            pWeight = 0;
            pSensor = String.Empty;

            try
            {
                mFileFullPath = Path.Combine(pDirectoryPath, "Settings.ini");
                if (File.Exists(mFileFullPath) == false)
                    return false;

                clIniFile.GetInstance().Initialize(mFileFullPath);

                string[] sections = clIniFile.GetInstance().GetIniSections();
                for (int i = 0; i < sections.Length; i++)
                {
                    // Byte.Parse throws for a section name that is not a whole number from 0 to
                    // 255, which jumps to the catch and returns false even if another section
                    // would match. There is no break, so if "7" and "07" both parse to 7, the
                    // later section's values are returned.
                    if (Byte.Parse(sections[i]) == pToolID)
                    {
                        resul = true;
                        pOD = clIniFile.GetInstance().IniReadValueDouble(sections[i], "OD");
                        pLength = clIniFile.GetInstance().IniReadValueDouble(sections[i], "Length");
                        pWeight = clIniFile.GetInstance().IniReadValueDouble(sections[i], "Weight");
                        pSensor = clIniFile.GetInstance().IniReadValue(sections[i], "Sensor");                       
                    }
                }
            }            
            catch (System.Exception)
            {
                resul = false;
            }
            return resul;
        }

        /*****************************************************************************/
        public bool GetToolNameFromID(string pDirectoryPath, byte pToolID, out string pToolName)
        {
            // Starts true, so once the file is read without an exception the method returns true
            // even when no section matches, leaving pToolName empty.
            bool resul = true;

            pToolName = String.Empty;
            try
            {
                mFileFullPath = Path.Combine(pDirectoryPath, "Settings.ini");
                if (File.Exists(mFileFullPath) == false)
                    return false;

                clIniFile.GetInstance().Initialize(mFileFullPath);

                string[] sections = clIniFile.GetInstance().GetIniSections();
                for (int i = 0; i < sections.Length; i++)
                {
                    // Same numeric match as in SearchForToolSettings, but the loop stops at the
                    // first matching section.
                    if (Byte.Parse(sections[i]) == pToolID)
                    {
                       pToolName = clIniFile.GetInstance().IniReadValue(sections[i], "Name");
                       break; 
                    }
                }
            }
            catch (System.Exception)
            {
                resul = false;
            }
            return resul;
        }

        /************************************************************************/
        public ArrayList GetDefinedProducts(string pDirectoryPath)
        {
            ArrayList resul = new ArrayList();
            
            try
            {
                mFileFullPath = Path.Combine(pDirectoryPath, "Settings.ini");
                if (File.Exists(mFileFullPath) == false)
                    return resul;

                clIniFile.GetInstance().Initialize(mFileFullPath);

                string[] sections = clIniFile.GetInstance().GetIniSections();
                for (int i = 0; i < sections.Length; i++)
                {
                    // Every section contributes its Name value, and IndexOf keeps only the first
                    // occurrence of each, so the list holds distinct names in file order.
                    string name = clIniFile.GetInstance().IniReadValue(sections[i], "Name");
                    if (resul.IndexOf(name) < 0)
                        resul.Add(name);
                }
            }
            catch (System.Exception)
            {
                // A failure part-way discards the names gathered so far and returns an empty list
                // instead of null.
                resul = new ArrayList();
            }
            return resul;
        }

        /************************************************************************/
    }
}

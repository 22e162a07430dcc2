/*
 * Builds an in-memory list of tool descriptions from "Tools.ini" in a given folder, one clTool per
 * section, and answers lookups against that list. LoadFile must run first; until it does, the list
 * is empty, the lookups return a fresh default clTool and GetDefinedTools returns an empty array.
 * Reading goes through the shared clIniFile instance, which LoadFile re-points at this file.
 */
using System;
using System.Collections;
using System.IO;
using TordaVik.Utils;

namespace TordaVik.ToolsFileReader
{
    /******************************************************************************/
    internal class clToolsDataFile
    {
        /// <summary>
        /// Holds clTool objects in section order; filled only by LoadFile and read by the lookup
        /// methods.
        /// </summary>
        private ArrayList mTools;

        /**************************************************************************/
        public clToolsDataFile()
        {
            mTools = new ArrayList();
        }

        /*************************************************************************/
        public bool LoadFile(string pFolderPath)
        {
            bool resul = true;

            try
            {
                string lFileFullPath = Path.Combine(pFolderPath, "Tools.ini");

                if (File.Exists(lFileFullPath) == false)
                    return false;

                clIniFile.GetInstance().Initialize(lFileFullPath);

                string[] sections = clIniFile.GetInstance().GetIniSections();
                foreach (string section in sections)
                {
                    clTool tool = new clTool();

                    /* read section values */
                    tool.ConsoAnaOff = clIniFile.GetInstance().IniReadValueDouble(section, "ConsoAnaOff");
                    tool.ConsoAnaOn = clIniFile.GetInstance().IniReadValueDouble(section, "ConsoAnaOn");
                    tool.DisplayName = clIniFile.GetInstance().IniReadValue(section, "DisplayName");
                    tool.Id = clIniFile.GetInstance().IniReadValue(section, "ToolID");
                    // The (int) casts drop the fraction toward zero, e.g. a MinTemp of -5.7
                    // becomes -5.
                    tool.MinTemperature = (int)clIniFile.GetInstance().IniReadValueDouble(section, "MinTemp");
                    tool.MaxTemperature = (int)clIniFile.GetInstance().IniReadValueDouble(section, "MaxTemp");
                    tool.DefaultWarmup = clIniFile.GetInstance().IniReadValueDouble(section, "DefaultWarmup");
                    tool.FlashDuration = clIniFile.GetInstance().IniReadValueDouble(section, "FlashDuration");
                    // Boolean.Parse accepts only "True" or "False" in any case; any other text
                    // throws, which ends the load with false while tools from earlier sections
                    // stay in the list.
                    tool.HighSamplingCapable = Boolean.Parse(clIniFile.GetInstance().IniReadValue(section, "HighSamplingCapable"));
                    tool.HighResolutionCapable = Boolean.Parse(clIniFile.GetInstance().IniReadValue(section, "HighResolutionCapable"));
                    tool.GateTimeCapable = Boolean.Parse(clIniFile.GetInstance().IniReadValue(section, "GateTimeCapable"));
                    tool.NumberOfSubMemories = (int)clIniFile.GetInstance().IniReadValueDouble(section, "SubMemories");
                    // The battery count is found first so the array can be sized, then each
                    // numbered key is read again to fill it.
                    int numbatteries = GetNumberOfBatteries(section);
                    tool.Batteries = new string[numbatteries];
                    for (int i = 0; i < tool.Batteries.Length; i++)
                    {
                        tool.Batteries[i] = clIniFile.GetInstance().IniReadValue(section, GetBatteryArrayKey(i));
                    }

                    mTools.Add(tool);
                }
            }
            catch (System.Exception)
            {
                resul = false;
            }
            return resul;
        }

        /*************************************************************************/
        public clTool GetToolByName(string pName)
        {
            clTool resul = new clTool();

            foreach (clTool tool in mTools)
            {
                // The match ignores letter case by upper-casing both sides, and the first tool in
                // load order wins.
                if (tool.DisplayName.ToUpper() == pName.ToUpper())
                {
                    resul = tool;
                    break;
                }
            }
            return resul;
        }

        /*************************************************************************/
        public clTool GetToolByToolID(byte pToolID)
        {
            clTool resul = new clTool();

            foreach (clTool tool in mTools)
            {
                // Id must start with the tool number followed by an underscore; an Id with no
                // underscore makes IndexOf return -1 and Substring throw, and that exception is
                // not caught in this method.
                string toolIdPrefix = tool.Id.Substring(0, tool.Id.IndexOf("_"));
                // Compares text, not numbers: pToolID 12 gives "12", which matches an Id of "12_A"
                // but not "012_A".
                if (pToolID.ToString().CompareTo(toolIdPrefix) == 0)
                {
                    resul = tool;
                    break;
                }
            }
            return resul;
        }

        /************************************************************************/
        public string[] GetDefinedTools()
        {
            string[] products = new string[mTools.Count];

            for (int i = 0; i < products.Length; i++)
            {
                products[i] = (mTools[i] as clTool).DisplayName;
            }
            return products;
        }

        /************************************************************************/
        private int GetNumberOfBatteries(string pSection)
        {
            int found = 0;

            // Probes Battery[0], Battery[1] and onward, stopping at the first index whose read
            // comes back empty, so a missing Battery[1] also hides Battery[2] and later keys.
            while (clIniFile.GetInstance().IniReadValue(pSection, GetBatteryArrayKey(found)) != String.Empty)
            {
                found++;
            }
            return found;
        }

        /************************************************************************/
        private string GetBatteryArrayKey(int pIndex)
        {
            // Builds the key for a zero-based index, e.g. 2 gives "Battery[2]".
            return "Battery[" + pIndex + "]";
        }
    }
    /****************************************************************************/
}

using System;
using System.Collections.Generic;
using System.IO;
using TordaVik.GaugeStructure;
using TordaVik.Utils;

namespace TordaVik.ToolSettingsFileReader
{
    /************************************************************************/
    /// <summary>
    /// Reads the factory settings of a tool type from Settings.ini, the file clSettingsFileReader
    /// reads too. Each tool type has one section named by its tool ID (0 to 255) holding Name, OD,
    /// Length, Weight, Sensor and the factory settings below, keyed by clToolSettings' field
    /// names. Arrays are keys Key[0], Key[1] and so on, ending at the first missing index; sensor
    /// and coefficient matrix records are keys clSensorEnv[i].field and
    /// clCoefficientMatrix[i].field. Decimals are written with a dot.
    /// </summary>
    public class clToolSettingsFileReader
    {
        /*********************************************************************/
        private const string FILENAME = "Settings.ini";
        private static clToolSettingsFileReader _uniqueInstance;
        /// <summary>
        /// Folder of Settings.ini; the program's folder until Initialize is called.
        /// </summary>
        private string mFolderPath;

        /*************************************************************************/
        private clToolSettingsFileReader()
        {
            mFolderPath = System.Windows.Forms.Application.StartupPath;
        }

        /*************************************************************************/
        public static clToolSettingsFileReader GetInstance()
        {
            if (_uniqueInstance == null)
                _uniqueInstance = new clToolSettingsFileReader();

            return _uniqueInstance;
        }

        /*************************************************************************/
        /// <summary>
        /// Sets the folder that holds Settings.ini.
        /// </summary>
        public void Initialize(string pToolSettingsPath)
        {
            mFolderPath = pToolSettingsPath;
        }

        /*************************************************************************/
        /// <summary>
        /// Returns the settings of a tool type, or null when Settings.ini or its section is missing
        /// or a value cannot be read. The id is the tool ID, optionally followed by an underscore
        /// and a variant number as in Tools.ini ("52_1"); the section is the part before the
        /// underscore. The file is read again on each call, and the shared clIniFile is left
        /// pointing at it.
        /// </summary>
        public clToolSettings GetToolSettings(string pId)
        {
            try
            {
                string lFileFullPath = Path.Combine(mFolderPath, FILENAME);
                if (pId == null || File.Exists(lFileFullPath) == false)
                    return null;

                string lSection = (pId.IndexOf("_") >= 0) ? pId.Substring(0, pId.IndexOf("_")) : pId;
                clIniFile.GetInstance().Initialize(lFileFullPath);
                if (Array.IndexOf(clIniFile.GetInstance().GetIniSections(), lSection) < 0)
                    return null;

                return ReadSettings(lSection);
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /*************************************************************************/
        private clToolSettings ReadSettings(string pSection)
        {
            clIniFile lIni = clIniFile.GetInstance();
            clToolSettings lSettings = new clToolSettings();

            lSettings.szToolName = lIni.IniReadValue(pSection, "Name");
            lSettings.uStorageType = lIni.IniReadValueByte(pSection, "uStorageType");
            lSettings.wLockDate = lIni.IniReadValueUShort(pSection, "wLockDate");
            lSettings.uToolSubType = lIni.IniReadValueByte(pSection, "uToolSubType");
            lSettings.wDefaultWarmup = lIni.IniReadValueUShort(pSection, "wDefaultWarmup");
            lSettings.uSmoothingCount = lIni.IniReadValueByte(pSection, "uSmoothingCount");
            lSettings.wSmoothingThreshold = lIni.IniReadValueUShort(pSection, "wSmoothingThreshold");
            lSettings.uSmoothingTemperatureCount = lIni.IniReadValueByte(pSection, "uSmoothingTemperatureCount");
            lSettings.wSmoothingTemperatureThreshold = lIni.IniReadValueUShort(pSection, "wSmoothingTemperatureThreshold");
            lSettings.wConsoAnaOff = lIni.IniReadValueUShort(pSection, "wConsoAnaOff");
            lSettings.wConsoAnaOn = lIni.IniReadValueUShort(pSection, "wConsoAnaOn");
            lSettings.lCustomerNo = lIni.IniReadValueInt(pSection, "lCustomerNo");
            lSettings.uSleepModeThreshold = lIni.IniReadValueByte(pSection, "uSleepModeThreshold");
            lSettings.wEepromSavingRate = lIni.IniReadValueUShort(pSection, "wEepromSavingRate");
            lSettings.wMemoryCapacity = lIni.IniReadValueUInt(pSection, "wMemoryCapacity");
            lSettings.lAutoControlLow = lIni.IniReadValueUInt(pSection, "lAutoControlLow");
            lSettings.lAutoControlHigh = lIni.IniReadValueUInt(pSection, "lAutoControlHigh");
            lSettings.bAutoControlOn = ReadBool(pSection, "bAutoControlOn");
            lSettings.lStopTemperature = lIni.IniReadValueUInt(pSection, "lStopTemperature");
            lSettings.wBeepDuration = lIni.IniReadValueUInt(pSection, "wBeepDuration");
            lSettings.bUseReglageDiviseurBT = lIni.IniReadValueByte(pSection, "bUseReglageDiviseurBT");
            lSettings.wReglageDiviseurBT = lIni.IniReadValueUInt(pSection, "wReglageDiviseurBT");
            lSettings.fCircuitBoardLifeTempMax = lIni.IniReadValueFloat(pSection, "fCircuitBoardLifeTempMax");
            lSettings.fCircuitBoardLifeTempMin = lIni.IniReadValueFloat(pSection, "fCircuitBoardLifeTempMin");
            lSettings.fCircuitBoardLifeTempDelta = lIni.IniReadValueFloat(pSection, "fCircuitBoardLifeTempDelta");
            lSettings.fCircuitBoardLifeAtMaxTemp = lIni.IniReadValueFloat(pSection, "fCircuitBoardLifeAtMaxTemp");
            lSettings.mFlashMeasureDuration = lIni.IniReadValueUShort(pSection, "mFlashMeasureDuration");
            lSettings.uStorageFrequency = lIni.IniReadValueByte(pSection, "uStorageFrequency");
            lSettings.uTempoAutoStop = lIni.IniReadValueUInt(pSection, "uTempoAutoStop");
            lSettings._memorySize = (long)lIni.IniReadValueDouble(pSection, "MemorySize");

            lSettings._temperatures = ReadFloatArray(pSection, "Temperatures");
            lSettings._acquisitionArray = ReadFloatArray(pSection, "AcquisitionArray");
            lSettings._standbyArray = ReadFloatArray(pSection, "StandbyArray");

            // Modes are written by name (PG_CONVENTIONAL) or by value.
            for (int i = 0; HasKey(pSection, "vAllowedProgrammingMode[" + i + "]"); i++)
                lSettings.vAllowedProgrammingMode.Add((eProgramMode)Enum.Parse(typeof(eProgramMode), lIni.IniReadValue(pSection, "vAllowedProgrammingMode[" + i + "]"), true));

            for (int i = 0; HasKey(pSection, "clSensorEnv[" + i + "].eSensorType"); i++)
                lSettings.clSensorEnv.Add(ReadSensor(pSection, "clSensorEnv[" + i + "]."));

            for (int i = 0; HasKey(pSection, "clCoefficientMatrix[" + i + "].cOrder"); i++)
                lSettings.clCoefficientMatrix.Add(ReadCoefficientMatrix(pSection, "clCoefficientMatrix[" + i + "]."));

            return lSettings;
        }

        /*************************************************************************/
        /// <summary>
        /// One sensor record; missing keys keep the record's defaults. The name is padded to the 12
        /// characters the environment block stores.
        /// </summary>
        private clSensorEnvRecord ReadSensor(string pSection, string pPrefix)
        {
            clIniFile lIni = clIniFile.GetInstance();
            clSensorEnvRecord lSensor = new clSensorEnvRecord();

            lSensor.zsName = lIni.IniReadValue(pSection, pPrefix + "zsName").PadRight(12, '\0');
            lSensor.uCoefficientTable = lIni.IniReadValueByte(pSection, pPrefix + "uCoefficientTable");
            lSensor.bOffOn = ReadBool(pSection, pPrefix + "bOffOn");
            lSensor.eSensorType = (eSensor)Enum.Parse(typeof(eSensor), lIni.IniReadValue(pSection, pPrefix + "eSensorType"), true);
            if (HasKey(pSection, pPrefix + "af0"))
                lSensor.af0 = lIni.IniReadValueFloat(pSection, pPrefix + "af0");
            if (HasKey(pSection, pPrefix + "af1"))
                lSensor.af1 = lIni.IniReadValueFloat(pSection, pPrefix + "af1");
            if (HasKey(pSection, pPrefix + "af2"))
                lSensor.af2 = lIni.IniReadValueFloat(pSection, pPrefix + "af2");
            lSensor.uCorrection = lIni.IniReadValueByte(pSection, pPrefix + "uCorrection");
            lSensor.bShow = ReadBool(pSection, pPrefix + "bShow");
            lSensor.iRangeMin = lIni.IniReadValueShort(pSection, pPrefix + "iRangeMin");
            lSensor.iRangeMax = lIni.IniReadValueShort(pSection, pPrefix + "iRangeMax");
            return lSensor;
        }

        /*************************************************************************/
        /// <summary>
        /// One coefficient matrix record, with the fields the environment block stores; missing
        /// coefficients stay undefined (afCo[j][k] keys).
        /// </summary>
        private clCoefficientMatrixRecord ReadCoefficientMatrix(string pSection, string pPrefix)
        {
            clIniFile lIni = clIniFile.GetInstance();
            clCoefficientMatrixRecord lMatrix = new clCoefficientMatrixRecord();

            for (int j = 0; j < lMatrix.afCo.Length; j++)
                for (int k = 0; k < lMatrix.afCo[j].Length; k++)
                    if (HasKey(pSection, pPrefix + "afCo[" + j + "][" + k + "]"))
                        lMatrix.afCo[j][k] = lIni.IniReadValueDouble(pSection, pPrefix + "afCo[" + j + "][" + k + "]");
            if (HasKey(pSection, pPrefix + "fM"))
                lMatrix.fM = lIni.IniReadValueDouble(pSection, pPrefix + "fM");
            if (HasKey(pSection, pPrefix + "fMCorrection"))
                lMatrix.fMCorrection = lIni.IniReadValueDouble(pSection, pPrefix + "fMCorrection");
            lMatrix.ctF0 = lIni.IniReadValueInt(pSection, pPrefix + "ctF0");
            lMatrix.ctF0Correction = lIni.IniReadValueInt(pSection, pPrefix + "ctF0Correction");
            lMatrix.ctCountMin = lIni.IniReadValueInt(pSection, pPrefix + "ctCountMin");
            lMatrix.ctCountMax = lIni.IniReadValueInt(pSection, pPrefix + "ctCountMax");
            lMatrix.ctCountMinCorrection = lIni.IniReadValueInt(pSection, pPrefix + "ctCountMinCorrection");
            lMatrix.ctCountMaxCorrection = lIni.IniReadValueInt(pSection, pPrefix + "ctCountMaxCorrection");
            lMatrix.cOrder = (sbyte)lIni.IniReadValueShort(pSection, pPrefix + "cOrder");
            lMatrix.cOrderCorrection = (sbyte)lIni.IniReadValueShort(pSection, pPrefix + "cOrderCorrection");
            lMatrix.bUnsuccessfullCalibration = ReadBool(pSection, pPrefix + "bUnsuccessfullCalibration");
            return lMatrix;
        }

        /*************************************************************************/
        /// <summary>
        /// Values Key[0], Key[1]... up to the first missing index; none gives an empty array.
        /// </summary>
        private float[] ReadFloatArray(string pSection, string pKey)
        {
            List<float> lValues = new List<float>();
            for (int i = 0; HasKey(pSection, pKey + "[" + i + "]"); i++)
                lValues.Add(clIniFile.GetInstance().IniReadValueFloat(pSection, pKey + "[" + i + "]"));
            return lValues.ToArray();
        }

        /*************************************************************************/
        /// <summary>
        /// "1" or "True" (any case) reads as true; anything else, or no key, as false.
        /// </summary>
        private bool ReadBool(string pSection, string pKey)
        {
            string lValue = clIniFile.GetInstance().IniReadValue(pSection, pKey).Trim();
            return lValue == "1" || String.Compare(lValue, "True", true) == 0;
        }

        /*************************************************************************/
        private bool HasKey(string pSection, string pKey)
        {
            return clIniFile.GetInstance().IniReadValue(pSection, pKey) != String.Empty;
        }

        /************************************************************************/
    }
}

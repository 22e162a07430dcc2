using System;
using System.Collections.Generic;
using TordaVik.GaugeStructure;

namespace TordaVik.ToolSettingsFileReader
{
    /************************************************************************/
    /// <summary>
    /// Factory settings of one tool type, as read from its Settings.ini section by
    /// clToolSettingsFileReader. clEnv.Reset copies them into a fresh environment block; the
    /// consumption tables and the memory size also feed the toolbox's battery and memory estimates.
    /// </summary>
    public class clToolSettings
    {
        #region Fields
        internal List<clSensorEnvRecord> clSensorEnv;
        internal List<clCoefficientMatrixRecord> clCoefficientMatrix;
        internal byte uStorageType;
        /// <summary>
        /// Lock date as a day count (clDate.GetDateTimeFromDays).
        /// </summary>
        internal ushort wLockDate;
        internal byte uToolSubType;
        internal ushort wDefaultWarmup;
        internal byte uSmoothingCount;
        internal ushort wSmoothingThreshold;
        internal byte uSmoothingTemperatureCount;
        internal ushort wSmoothingTemperatureThreshold;
        internal ushort wConsoAnaOff;
        internal ushort wConsoAnaOn;
        internal int lCustomerNo;
        internal byte uSleepModeThreshold;
        internal List<eProgramMode> vAllowedProgrammingMode;
        internal ushort wEepromSavingRate;
        internal uint wMemoryCapacity;
        internal uint lAutoControlLow;
        internal uint lAutoControlHigh;
        internal bool bAutoControlOn;
        internal uint lStopTemperature;
        internal uint wBeepDuration;
        internal byte bUseReglageDiviseurBT;
        internal uint wReglageDiviseurBT;
        internal float fCircuitBoardLifeTempMax;
        internal float fCircuitBoardLifeTempMin;
        internal float fCircuitBoardLifeTempDelta;
        internal float fCircuitBoardLifeAtMaxTemp;
        internal float[] _temperatures;
        internal float[] _acquisitionArray;
        internal float[] _standbyArray;
        internal ushort mFlashMeasureDuration;
        internal byte uStorageFrequency;
        internal uint uTempoAutoStop;
        internal string szToolName;
        internal long _memorySize;
        #endregion

        #region Properties
        /// <summary>
        /// Temperature axis of the consumption tables.
        /// </summary>
        public float[] Temperatures
        {
            get { return _temperatures; }
        }

        /// <summary>
        /// Standby consumption, one value per entry of Temperatures.
        /// </summary>
        public float[] StandbyArray
        {
            get { return _standbyArray; }
        }

        /// <summary>
        /// Acquisition consumption, one value per entry of Temperatures. Empty when the tool has no
        /// consumption table.
        /// </summary>
        public float[] AcquisitionArray
        {
            get { return _acquisitionArray; }
        }

        /// <summary>
        /// Data memory size in bytes.
        /// </summary>
        public long MemorySize
        {
            get { return _memorySize; }
        }
        #endregion

        #region Creators
        internal clToolSettings()
        {
            clSensorEnv = new List<clSensorEnvRecord>();
            clCoefficientMatrix = new List<clCoefficientMatrixRecord>();
            vAllowedProgrammingMode = new List<eProgramMode>();
            _temperatures = new float[0];
            _acquisitionArray = new float[0];
            _standbyArray = new float[0];
            szToolName = String.Empty;
        }
        #endregion
    }
    /************************************************************************/
}

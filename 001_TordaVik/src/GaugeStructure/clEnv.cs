/*
 * Abstract base for gauge environment blocks. It holds the decoded fields shared by the layouts
 * and declares the parse, write, size, reset and checksum operations that a subclass implements
 * for its own byte layout. The constructor only allocates empty lists and the tool-name buffer;
 * subclasses fill the lists and size the arrays.
 */
using System;
using System.Collections.Generic;

namespace TordaVik.GaugeStructure
{
    abstract class clEnv
    {
        internal byte uVersion;
        internal int lSerialNumber;
        internal List<clSensorEnvRecord> clSensorEnv;
        internal List<clCoefficientMatrixRecord> clCoefficientMatrix;
        internal DateTime daLastCalibration;
        internal DateTime daLastSetup;
        internal byte uStorageType;
        internal DateTime daLockDate;
        internal byte uToolSubType;
        internal ushort wDefaultWarmup;
        internal byte uSmoothingCount;
        internal ushort wSmoothingThreshold;
        internal ushort wConsoAnaOff;
        internal ushort wConsoAnaOn;
        internal int lCustomerNo;
        internal byte uSleepModeThreshold;
        internal List<eProgramMode> vAllowedProgrammingMode;
        internal ushort wEepromSavingRate;
        internal bool bChecksumError;
        internal uint wMemoryCapacity;
        internal uint lAutoControlLow;
        internal uint lAutoControlHigh;
        internal bool bAutoControlOn;
        internal uint lStopTemperature;
        internal uint wBeepDuration;
		internal uint uTempoAutoStop;
        internal byte bStopRecordEnabled;
        internal byte bUseReglageDiviseurBT;
        internal uint wReglageDiviseurBT;
        internal float fCircuitBoardLifeTempMax;
        internal float fCircuitBoardLifeTempMin;
        internal float fCircuitBoardLifeTempDelta;
        internal float fCircuitBoardLifeAtMaxTemp;
        internal ushort wSignature;
        internal ushort wChecksum;
        /// <summary>
        /// Consumption tables; clCGM5Env sizes them in its constructor, and its Reset replaces them
        /// with the settings' arrays.
        /// </summary>
        internal float[] bgfConsumptionTemperature;
        internal float[] bgfConsumptionAcquisition;
        internal float[] bgfConsumptionStandby;
        internal ushort mFlashMeasureDuration;
        internal byte uStorageFrequency;
        internal char[] szToolTypeName;
        internal byte uSmoothingTemperatureCount;
        internal ushort wSmoothingTemperatureThreshold;
        internal uint lAdvancedThresholdMinPoints;
        internal byte uCuttOffDateEnabled;
        internal byte uAdcGainWarmupQuartz;
        internal byte uAdcGainPiezo;
        internal byte uASICApplicationMode;
        internal byte uDataMemConfig;
        internal bool uIsQMR6;

        internal abstract bool ParseFromReader(System.IO.BinaryReader pReader);
        internal abstract bool Write(System.IO.BinaryWriter pWriter);
        internal abstract int GetConsumptionCoeffSize();
        internal abstract int GetCalibrationCoeffSize();
        internal abstract bool Reset(TordaVik.ToolSettingsFileReader.clToolSettings pSettings, string pSerialNumber);
        /// <summary>
        /// Receives the serialized block and returns a 16-bit sum; the subclass decides which byte
        /// ranges count.
        /// </summary>
        internal abstract ushort CalcEnvironmentChecksum(byte[] pEnvBytes);
        /// <summary>
        /// Instance field initializers run before the constructor body, so szToolTypeName below is
        /// allocated with 21 chars.
        /// </summary>
        protected int TOOL_NAME_LENGTH = 21;
        internal clEnv()
            : base()
        {
            this.szToolTypeName = new char[TOOL_NAME_LENGTH];
            this.clSensorEnv = new List<clSensorEnvRecord>();
            this.clCoefficientMatrix = new List<clCoefficientMatrixRecord>();
            this.vAllowedProgrammingMode = new List<eProgramMode>();
        }

    }
}

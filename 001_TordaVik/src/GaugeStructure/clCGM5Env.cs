/*
 * Converts one gauge environment block between its binary layout and the fields of clEnv, and
 * rebuilds it from tool settings. ParseFromReader and Write walk the same byte sequence field by
 * field, so a change to one must be mirrored in the other, in GetCalibrationCoeffSize when it
 * touches the matrix records, and in CalcEnvironmentChecksum when it moves the signature, checksum
 * or consumption tables. Several values are stored more than once: the serial number as a plain
 * value plus two masked copies, the tool name as a checksummed pair, and the sub-type and memory
 * capacity twice. Private helpers build these copies on write and choose among them on read. The
 * constructor pre-fills the sensor and matrix lists so that later code can assign by index.
 */
using System;
using System.Collections.Generic;


namespace TordaVik.GaugeStructure
{
    /// <summary>
    /// The fields below are kept only in this class, not in clEnv, and exist to mirror extra slots
    /// of this byte layout.
    /// </summary>
    class clCGM5Env : clEnv
    {
        /// <summary>
        /// Serial number XORed with xPrm4SerialNumberMask1, as stored in the block; Write
        /// recomputes it from lSerialNumber and ExtractSerialNumber unmasks it on read.
        /// </summary>
        int lSerialNumberCopy1;
        /// <summary>
        /// Range pair of mSensorRecord4, stored right after that record rather than in its
        /// iRangeMin/iRangeMax fields.
        /// </summary>
        Int16 aiRangeMin4;
        Int16 aiRangeMax4;
        /// <summary>
        /// Second masked serial copy, masked with xPrm4SerialNumberMask2 and stored near the end of
        /// the block.
        /// </summary>
        int lSerialNumberCopy2;
        /// <summary>
        /// The sub-type and memory capacity are each stored twice; Reset sets both copies from
        /// uToolSubType and wMemoryCapacity, while parsing keeps them here without copying them
        /// back into the base fields.
        /// </summary>
        byte uToolSubTypeCopy1;
        UInt16 wMemoryCapacityCopy1;
        byte uToolSubTypeCopy2;
        UInt16 wMemoryCapacityCopy2;
        /// <summary>
        /// An extra sensor record serialized after lStopTemperature, outside the clSensorEnv list
        /// and with the same 37-byte layout.
        /// </summary>
        clSensorEnvRecord mSensorRecord4;

        internal clCGM5Env()
            : base()
        {
            mSensorRecord4 = new clSensorEnvRecord();
            // The consumption arrays are sized to xConsumptionTableSizeHT, the count that the read
            // and write loops iterate over.
            bgfConsumptionTemperature = new float[clConst.xConsumptionTableSizeHT];
            bgfConsumptionAcquisition = new float[clConst.xConsumptionTableSizeHT];
            bgfConsumptionStandby = new float[clConst.xConsumptionTableSizeHT];
            // Pre-filling xPrm4Sensor default records, and the matrix records below, lets Reset
            // and the range loops in ParseFromReader assign by index; indexing a List past its
            // Count would throw.
            for (int i = 0; i < clConst.xPrm4Sensor; i++)
            {
                clSensorEnv.Add(new clSensorEnvRecord());
            }
            for (int i = 0; i < clConst.xPrm4CoefficientMatrix; i++)
            {
                clCoefficientMatrix.Add(new clCoefficientMatrixRecord());
            }
        }

        /// <summary>
        /// Reads the block in one fixed order. A short or malformed stream throws inside the try
        /// and yields false, leaving the fields read so far updated and the lists possibly shorter
        /// than their constants.
        /// </summary>
        internal override bool ParseFromReader(System.IO.BinaryReader pReader)
        {
            try
            {
                this.uVersion = pReader.ReadByte();
                // Provisional value: it is replaced at the end by ExtractSerialNumber, which
                // checks it against the two masked copies read later.
                this.lSerialNumber = pReader.ReadInt32();

                // Clearing and re-adding replaces the placeholder records, so the list must again
                // hold xPrm4Sensor entries before the range loops below index into it.
                this.clSensorEnv.Clear();
                for (int i = 0; i < clConst.xPrm4Sensor; i++)
                {
                    clSensorEnvRecord vSSEnreg = new clSensorEnvRecord();
                    // Each sensor record is a 12-char name, three single bytes, three floats, two
                    // single bytes and 8 skipped bytes, the 37 bytes clSensorEnvRecord.GetSize
                    // adds up.
                    vSSEnreg.zsName = new string(pReader.ReadChars(12));
                    vSSEnreg.uCoefficientTable = pReader.ReadByte();
                    // Only the byte value 1 maps to true; any other value, 2 included, reads as
                    // false.
                    vSSEnreg.bOffOn = (pReader.ReadByte() == 1);
                    // The byte is turned into its decimal text and parsed, so a stored 3 becomes
                    // the eSensor value 3.
                    vSSEnreg.eSensorType = (eSensor)System.Enum.Parse(typeof(eSensor), pReader.ReadByte().ToString());
                    vSSEnreg.af0 = pReader.ReadSingle();
                    vSSEnreg.af1 = pReader.ReadSingle();
                    vSSEnreg.af2 = pReader.ReadSingle();
                    vSSEnreg.uCorrection = pReader.ReadByte();
                    vSSEnreg.bShow = (pReader.ReadByte() == 1);
                    pReader.ReadBytes(8);
                    this.clSensorEnv.Add(vSSEnreg);
                }

                this.clCoefficientMatrix.Clear();
                for (int i = 0; i < clConst.xPrm4CoefficientMatrix; i++)
                {
                    // Each matrix here uses the raw 259-byte form counted by
                    // GetCalibrationCoeffSize, not the magic-prefixed format of
                    // clCoefficientMatrixRecord.Read.
                    clCoefficientMatrixRecord vECMRecord = new clCoefficientMatrixRecord();
                    for (int j = 0; j < 5; j++)
                    {
                        for (int k = 0; k < 5; k++)
                        {
                            // Row by row: afCo[0][0..4] first, then afCo[1][0..4], the same order
                            // Write uses.
                            vECMRecord.afCo[j][k] = pReader.ReadDouble();
                        }
                    }
                    vECMRecord.fM = pReader.ReadDouble();
                    vECMRecord.ctF0 = pReader.ReadInt32();
                    vECMRecord.fMCorrection = pReader.ReadDouble();
                    vECMRecord.ctF0Correction = pReader.ReadInt32();
                    vECMRecord.ctCountMin = pReader.ReadInt32();
                    vECMRecord.ctCountMax = pReader.ReadInt32();
                    vECMRecord.ctCountMinCorrection = pReader.ReadInt32();
                    vECMRecord.ctCountMaxCorrection = pReader.ReadInt32();
                    vECMRecord.cOrder = pReader.ReadSByte();
                    vECMRecord.cOrderCorrection = pReader.ReadSByte();
                    vECMRecord.bUnsuccessfullCalibration = (pReader.ReadByte() == 1);
                    pReader.ReadBytes(16);
                    this.clCoefficientMatrix.Add(vECMRecord);
                }
                // Dates are stored as a 16-bit day count and converted by clDate.
                this.daLastCalibration = TordaVik.Utils.clDate.GetDateTimeFromDays(pReader.ReadUInt16());
                pReader.ReadBytes(4);
                lSerialNumberCopy1 = pReader.ReadInt32();
                this.uStorageType = pReader.ReadByte();
                this.daLockDate = TordaVik.Utils.clDate.GetDateTimeFromDays(pReader.ReadUInt16());
                pReader.ReadBytes(1);
                // The ranges follow as two arrays of xPrm4Sensor values, all minima then all
                // maxima, applied to the records just added in the same index order.
                for (int i = 0; i < clConst.xPrm4Sensor; i++)
                {
                    this.clSensorEnv[i].iRangeMin = pReader.ReadInt16();
                }
                for (int i = 0; i < clConst.xPrm4Sensor; i++)
                {
                    this.clSensorEnv[i].iRangeMax = pReader.ReadInt16();
                }
                this.wDefaultWarmup = pReader.ReadUInt16();
                this.uSmoothingCount = pReader.ReadByte();
                this.wSmoothingThreshold = pReader.ReadUInt16();
                this.wConsoAnaOff = pReader.ReadUInt16();
                this.wConsoAnaOn = pReader.ReadUInt16();
                this.lCustomerNo = pReader.ReadInt32();
                this.uSleepModeThreshold = pReader.ReadByte();
                // Four mode bytes are read; AddProgrammingModes decodes only the first.
                AddProgrammingModes(pReader.ReadBytes(4), this.vAllowedProgrammingMode);
                this.wEepromSavingRate = pReader.ReadUInt16();
                this.daLastSetup = TordaVik.Utils.clDate.GetDateTimeFromDays(pReader.ReadUInt16());
                this.lAutoControlLow = pReader.ReadUInt32();
                this.lAutoControlHigh = pReader.ReadUInt32();
                this.bAutoControlOn = (pReader.ReadByte() == 1);
                this.lStopTemperature = pReader.ReadUInt32();
                // The extra sensor record is parsed exactly like those in the loop above, and its
                // ranges come from the two Int16 values after it.
                mSensorRecord4 = new clSensorEnvRecord();
                mSensorRecord4.zsName = new string(pReader.ReadChars(12));
                mSensorRecord4.uCoefficientTable = pReader.ReadByte();
                mSensorRecord4.bOffOn = (pReader.ReadByte() == 1);
                mSensorRecord4.eSensorType = (eSensor)System.Enum.Parse(typeof(eSensor), pReader.ReadByte().ToString());
                mSensorRecord4.af0 = pReader.ReadSingle();
                mSensorRecord4.af1 = pReader.ReadSingle();
                mSensorRecord4.af2 = pReader.ReadSingle();
                mSensorRecord4.uCorrection = pReader.ReadByte();
                mSensorRecord4.bShow = (pReader.ReadByte() == 1);
                pReader.ReadBytes(8);
                aiRangeMin4 = pReader.ReadInt16();
                aiRangeMax4 = pReader.ReadInt16();
                this.bUseReglageDiviseurBT = pReader.ReadByte(); ;
                this.wReglageDiviseurBT = pReader.ReadUInt32();
                this.fCircuitBoardLifeTempMax = pReader.ReadSingle();
                this.fCircuitBoardLifeTempMin = pReader.ReadSingle();
                this.fCircuitBoardLifeTempDelta = pReader.ReadSingle();
                this.fCircuitBoardLifeAtMaxTemp = pReader.ReadSingle();
                // Primary tool name: TOOL_NAME_LENGTH bytes whose last byte is a checksum. It is
                // checked only after the second copy, stored 64 reserved bytes later, has been
                // read.
                byte[] vToolNameA = new byte[TOOL_NAME_LENGTH];
                vToolNameA = pReader.ReadBytes(vToolNameA.Length);
                this.uSmoothingTemperatureCount = pReader.ReadByte();
                this.wSmoothingTemperatureThreshold = pReader.ReadUInt16();
                this.lAdvancedThresholdMinPoints = pReader.ReadUInt32();
                this.uCuttOffDateEnabled = pReader.ReadByte();
                this.uDataMemConfig = pReader.ReadByte();
                this.uAdcGainWarmupQuartz = pReader.ReadByte();
                this.uAdcGainPiezo = pReader.ReadByte();
                pReader.ReadByte(); // Reserved
                this.uASICApplicationMode = pReader.ReadByte();
                pReader.ReadBytes(64);
                byte[] vToolNameB = new byte[TOOL_NAME_LENGTH];
                vToolNameB = pReader.ReadBytes(vToolNameA.Length);
                // If neither copy passes its checksum, GetToolName returns an empty string,
                // nothing is copied, and szToolTypeName keeps its earlier contents.
                char[] vToolName = GetToolName(vToolNameA, vToolNameB).ToCharArray();
                Array.Copy(vToolName, 0, this.szToolTypeName, 0, Math.Min(vToolName.Length, szToolTypeName.Length));
                this.uStorageFrequency = pReader.ReadByte();
                this.mFlashMeasureDuration = pReader.ReadUInt16();
                this.lSerialNumberCopy2 = pReader.ReadInt32();
                // These copies go only into the private fields; the base uToolSubType and
                // wMemoryCapacity are not set by parsing.
                this.uToolSubTypeCopy1 = pReader.ReadByte();
                this.wMemoryCapacityCopy1 = pReader.ReadUInt16();
                this.uToolSubTypeCopy2 = pReader.ReadByte();
                this.wMemoryCapacityCopy2 = pReader.ReadUInt16();
                // Signature and checksum are read but not checked here. They sit right before the
                // consumption tables, and they are the 4-byte gap that CalcEnvironmentChecksum
                // leaves out.
                this.wSignature = pReader.ReadUInt16();
                this.wChecksum = pReader.ReadUInt16();

                for (int i = 0; i < clConst.xConsumptionTableSizeHT; i++)
                {
                    // Temperatures are not stored in the block. They are rebuilt as 5, 10, 15 and
                    // so on (entry i is 5*(i+1)), while the acquisition values are read.
                    this.bgfConsumptionTemperature[i] = 5 * (i + 1);
                    this.bgfConsumptionAcquisition[i] = pReader.ReadSingle();
                }
                for (int i = 0; i < clConst.xConsumptionTableSizeHT; i++)
                {
                    this.bgfConsumptionStandby[i] = pReader.ReadSingle();
                }
                
                // Unmasks the two copies and keeps the value that at least two of the three agree
                // on, or -1 if all three differ.
                this.lSerialNumber = this.ExtractSerialNumber(this.lSerialNumber, this.lSerialNumberCopy1, this.lSerialNumberCopy2);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Emits the same field order that ParseFromReader reads. Any exception, including one from
        /// a missing list entry, returns false with part of the block possibly already written.
        /// </summary>
        internal override bool Write(System.IO.BinaryWriter pWriter)
        {
            byte[] vBytes = null;
            try
            {
                // The masked copies are refreshed from lSerialNumber before writing, so that on
                // the next read ExtractSerialNumber sees all three values agree.
                this.lSerialNumberCopy1 = this.lSerialNumber;
                this.lSerialNumberCopy2 = this.lSerialNumber;
                this.lSerialNumberCopy1 ^= (int)clConst.xPrm4SerialNumberMask1;
                this.lSerialNumberCopy2 ^= (int)clConst.xPrm4SerialNumberMask2;

                pWriter.Write(this.uVersion);
                pWriter.Write(this.lSerialNumber);
                // sensors
                for (int i = 0; i < clConst.xPrm4Sensor; i++)
                {
                    clSensorEnvRecord vSSEnreg = this.clSensorEnv[i];
                    // Names are cut or zero-padded to 12 chars; a null zsName throws and ends the
                    // write with false.
                    char[] vNameToWrite = new char[12];
                    char[] vCurrentName = vSSEnreg.zsName.ToCharArray();
                    int len = Math.Min(vNameToWrite.Length, vCurrentName.Length);
                    Array.Copy(vCurrentName, 0, vNameToWrite, 0, len);
                    pWriter.Write(vNameToWrite);
                    pWriter.Write(vSSEnreg.uCoefficientTable);
                    pWriter.Write((vSSEnreg.bOffOn) ? (byte)1 : (byte)0);
                    // The enum is cast to a single byte, the inverse of the Enum.Parse in
                    // ParseFromReader.
                    pWriter.Write((byte)vSSEnreg.eSensorType);
                    pWriter.Write(vSSEnreg.af0);
                    pWriter.Write(vSSEnreg.af1);
                    pWriter.Write(vSSEnreg.af2);
                    pWriter.Write(vSSEnreg.uCorrection);
                    pWriter.Write((vSSEnreg.bShow) ? (byte)1 : (byte)0);
                    // Fresh zero arrays supply the reserved padding that the reader skips.
                    vBytes = new byte[8];
                    pWriter.Write(vBytes);
                }
                // CM matrix
                for (int i = 0; i < clConst.xPrm4CoefficientMatrix; i++)
                {
                    clCoefficientMatrixRecord vECMRecord = this.clCoefficientMatrix[i];
                    for (int j = 0; j < 5; j++)
                    {
                        for (int k = 0; k < 5; k++)
                        {
                            pWriter.Write(vECMRecord.afCo[j][k]);
                        }
                    }
                    pWriter.Write(vECMRecord.fM);
                    pWriter.Write(vECMRecord.ctF0);
                    pWriter.Write(vECMRecord.fMCorrection);
                    pWriter.Write(vECMRecord.ctF0Correction);
                    pWriter.Write(vECMRecord.ctCountMin);
                    pWriter.Write(vECMRecord.ctCountMax);
                    pWriter.Write(vECMRecord.ctCountMinCorrection);
                    pWriter.Write(vECMRecord.ctCountMaxCorrection);
                    pWriter.Write(vECMRecord.cOrder);
                    pWriter.Write(vECMRecord.cOrderCorrection);
                    pWriter.Write((vECMRecord.bUnsuccessfullCalibration) ? (byte)1 : (byte)0);
                    vBytes = new byte[16];
                    pWriter.Write(vBytes);
                }
                pWriter.Write(TordaVik.Utils.clDate.GetDaysFromDateTime(this.daLastCalibration));
                vBytes = new byte[4];
                pWriter.Write(vBytes);
                pWriter.Write(lSerialNumberCopy1);
                pWriter.Write(this.uStorageType);
                pWriter.Write(TordaVik.Utils.clDate.GetDaysFromDateTime(this.daLockDate));

                // Single reserved byte, matching ReadBytes(1) in ParseFromReader.
                vBytes = new byte[1];
                pWriter.Write(vBytes);
                for (int i=0; i<clConst.xPrm4Sensor; i++)
                {
                    pWriter.Write(clSensorEnv[i].iRangeMin);
                }
                for (int i = 0; i < clConst.xPrm4Sensor; i++)
                {
                    pWriter.Write(clSensorEnv[i].iRangeMax);
                }
                pWriter.Write(wDefaultWarmup);
                pWriter.Write(uSmoothingCount);
                pWriter.Write(wSmoothingThreshold);
                pWriter.Write(wConsoAnaOff);
                pWriter.Write(wConsoAnaOn);
                pWriter.Write(lCustomerNo);
                pWriter.Write(uSleepModeThreshold);
                // Every allowed mode is ORed into the first of four bytes and the other three stay
                // zero. Duplicates in the list collapse, and on read AddProgrammingModes restores
                // the modes in its own fixed order.
                vBytes = new byte[4];
                foreach (eProgramMode e in this.vAllowedProgrammingMode)
                {
                    vBytes[0] |= (byte)e;
                }
                pWriter.Write(vBytes);
                pWriter.Write(this.wEepromSavingRate);
                pWriter.Write(TordaVik.Utils.clDate.GetDaysFromDateTime(this.daLastSetup));
                pWriter.Write(this.lAutoControlLow);
                pWriter.Write(this.lAutoControlHigh);
                pWriter.Write((this.bAutoControlOn) ? (byte)1 : (byte)0);
                pWriter.Write(this.lStopTemperature);
                // The name is cut or zero-padded to exactly 12 chars. After Reset the name is 12
                // NULs.
                char[] vNameToWrite2 = new char[12];
                TordaVik.Utils.clMisc.StringToArrayOfChar(ref vNameToWrite2, mSensorRecord4.zsName);
                pWriter.Write(vNameToWrite2);
                pWriter.Write(mSensorRecord4.uCoefficientTable);
                pWriter.Write((mSensorRecord4.bOffOn) ? (byte)1 : (byte)0);
                pWriter.Write((byte)mSensorRecord4.eSensorType);
                pWriter.Write(mSensorRecord4.af0);
                pWriter.Write(mSensorRecord4.af1);
                pWriter.Write(mSensorRecord4.af2);
                pWriter.Write(mSensorRecord4.uCorrection);
                pWriter.Write((mSensorRecord4.bShow) ? (byte)1 : (byte)0);
                vBytes = new byte[8];
                pWriter.Write(vBytes);
                pWriter.Write(aiRangeMin4);
                pWriter.Write(aiRangeMax4);
                pWriter.Write(this.bUseReglageDiviseurBT);
                pWriter.Write(this.wReglageDiviseurBT);
                pWriter.Write(this.fCircuitBoardLifeTempMax);
                pWriter.Write(this.fCircuitBoardLifeTempMin);
                pWriter.Write(this.fCircuitBoardLifeTempDelta);
                pWriter.Write(this.fCircuitBoardLifeAtMaxTemp);
                // EncodeToolName gives the plain name with a checksum in its last byte and a
                // XOR-masked copy with its own checksum; the two are written 64 reserved bytes
                // apart.
                byte[] vEncodedToolName;
                byte[] vEncodedToolNameCopy;
                EncodeToolName(szToolTypeName, out vEncodedToolName, out vEncodedToolNameCopy);
                pWriter.Write(vEncodedToolName);
                pWriter.Write(uSmoothingTemperatureCount);
                pWriter.Write(wSmoothingTemperatureThreshold);
                pWriter.Write(lAdvancedThresholdMinPoints);
                pWriter.Write(uCuttOffDateEnabled);
                pWriter.Write(uDataMemConfig);
                pWriter.Write(uAdcGainWarmupQuartz);
                pWriter.Write(uAdcGainPiezo);
                pWriter.Write(new byte[1]); // Reserved
                pWriter.Write(uASICApplicationMode);
                vBytes = new byte[64];
                pWriter.Write(vBytes);
                pWriter.Write(vEncodedToolNameCopy);
                pWriter.Write(uStorageFrequency);
                pWriter.Write(mFlashMeasureDuration);
                pWriter.Write(lSerialNumberCopy2);
                // Written from the private copies, which only Reset or an earlier parse sets.
                pWriter.Write(this.uToolSubTypeCopy1);
                pWriter.Write(this.wMemoryCapacityCopy1);
                pWriter.Write(this.uToolSubTypeCopy2);
                pWriter.Write(this.wMemoryCapacityCopy2);
                // wSignature and wChecksum are written as they stand; this method does not compute
                // the checksum.
                pWriter.Write(this.wSignature);
                pWriter.Write(this.wChecksum);

                // write conso array
                for (int i = 0; i < clConst.xConsumptionTableSizeHT; i++)
                {
                    pWriter.Write(this.bgfConsumptionAcquisition[i]);
                }
                for (int i = 0; i < clConst.xConsumptionTableSizeHT; i++)
                {
                    pWriter.Write(this.bgfConsumptionStandby[i]);
                }
                
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Byte length of the two consumption tables at the end of the block, taken from the
        /// current arrays. For example, two tables of 10 floats give (10+10)*4 = 80.
        /// </summary>
        internal override int GetConsumptionCoeffSize()
        {
            return (bgfConsumptionAcquisition.Length + bgfConsumptionStandby.Length) * sizeof(float);
        }

        /// <summary>
        /// Adds up the raw matrix size used in this block: 27 doubles (216), 6 ints (24), 3 single
        /// bytes and 16 reserved bytes give 259 bytes per record, times xPrm4CoefficientMatrix.
        /// </summary>
        internal override int GetCalibrationCoeffSize()
        {
            int vSize = 0;
            for (int i = 0; i < clConst.xPrm4CoefficientMatrix; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    for (int k = 0; k < 5; k++)
                    {
                        vSize += sizeof(double);
                    }
                }
                vSize += sizeof(double);
                vSize += sizeof(Int32);
                vSize += sizeof(double);
                vSize += sizeof(Int32);
                vSize += sizeof(Int32);
                vSize += sizeof(Int32);
                vSize += sizeof(Int32);
                vSize += sizeof(Int32);
                vSize += sizeof(sbyte);
                vSize += sizeof(sbyte);
                vSize += sizeof(byte);
                vSize += 16;

            }
            return vSize;
        }

        /// <summary>
        /// Rebuilds the environment from tool settings and a serial number. If any step throws it
        /// returns false, and the assignments made before that step stay in place.
        /// </summary>
        internal override bool Reset(TordaVik.ToolSettingsFileReader.clToolSettings pSettings, string pSerialNumber)
        {
            bool ret = true;

            try
            {
                // Settings with fewer records than the constant leave default records in the
                // remaining slots, and extra settings records are ignored. The stored records are
                // the settings' own objects, not copies.
                for (int i = 0; i < clConst.xPrm4Sensor; i++)
                {
                    if (i < pSettings.clSensorEnv.Count)
                        this.clSensorEnv[i] = pSettings.clSensorEnv[i];
                    else
                        this.clSensorEnv[i] = new clSensorEnvRecord();
                }
                for (int i = 0; i < clConst.xPrm4CoefficientMatrix; i++)
                {
                    if (i < pSettings.clCoefficientMatrix.Count)
                        this.clCoefficientMatrix[i] = pSettings.clCoefficientMatrix[i];
                    else
                        this.clCoefficientMatrix[i] = new clCoefficientMatrixRecord();
                }

                this.uStorageType = pSettings.uStorageType;
                this.daLockDate = TordaVik.Utils.clDate.GetDateTimeFromDays(pSettings.wLockDate);
                this.uToolSubType = pSettings.uToolSubType;
                this.wDefaultWarmup = pSettings.wDefaultWarmup;
                this.uSmoothingCount = pSettings.uSmoothingCount;
                this.wSmoothingThreshold = pSettings.wSmoothingThreshold;
                this.uSmoothingTemperatureCount = pSettings.uSmoothingTemperatureCount;
                this.wSmoothingTemperatureThreshold = pSettings.wSmoothingTemperatureThreshold;
                this.wConsoAnaOff = pSettings.wConsoAnaOff;
                this.wConsoAnaOn = pSettings.wConsoAnaOn;
                this.lCustomerNo = pSettings.lCustomerNo;
                this.uSleepModeThreshold = pSettings.uSleepModeThreshold;
                // This list and the consumption arrays below are assigned by reference, so they
                // are shared with pSettings. Parsing later clears and refills the mode list in
                // place.
                this.vAllowedProgrammingMode = pSettings.vAllowedProgrammingMode;
                this.wEepromSavingRate = pSettings.wEepromSavingRate;
                this.wMemoryCapacity = pSettings.wMemoryCapacity;
                this.lAutoControlLow = pSettings.lAutoControlLow;
                this.lAutoControlHigh = pSettings.lAutoControlHigh;
                this.bAutoControlOn = pSettings.bAutoControlOn;
                this.lStopTemperature = pSettings.lStopTemperature;
                this.wBeepDuration = pSettings.wBeepDuration;
                this.bUseReglageDiviseurBT = pSettings.bUseReglageDiviseurBT;
                this.wReglageDiviseurBT = pSettings.wReglageDiviseurBT;
                this.fCircuitBoardLifeTempMax = pSettings.fCircuitBoardLifeTempMax;
                this.fCircuitBoardLifeTempMin = pSettings.fCircuitBoardLifeTempMin;
                this.fCircuitBoardLifeTempDelta = pSettings.fCircuitBoardLifeTempDelta;
                this.fCircuitBoardLifeAtMaxTemp = pSettings.fCircuitBoardLifeAtMaxTemp;
                this.bgfConsumptionTemperature = pSettings._temperatures;
                this.bgfConsumptionAcquisition = pSettings._acquisitionArray;
                this.bgfConsumptionStandby = pSettings._standbyArray;
                this.mFlashMeasureDuration = pSettings.mFlashMeasureDuration;
                this.uStorageFrequency = pSettings.uStorageFrequency;
				this.uTempoAutoStop = pSettings.uTempoAutoStop;
                // Version and signature come from constants, not from the settings.
                this.uVersion = clConst.xCgm5EnvironmentVersion;

                this.wSignature = clConst.xPrm4EnvSignature;
                // The extra sensor record is reset to defaults, while aiRangeMin4 and aiRangeMax4
                // keep their current values.
                this.mSensorRecord4 = new clSensorEnvRecord();
                
                // An empty string gives serial 0; a null or non-numeric string makes int.Parse
                // throw, so Reset returns false.
                if (pSerialNumber != String.Empty)
                    this.lSerialNumber = int.Parse(pSerialNumber);
                else
                    this.lSerialNumber = 0;
                // The masked copies are zeroed here, and Write recomputes them from lSerialNumber
                // before writing.
                this.lSerialNumberCopy1 = 0;
                this.lSerialNumberCopy2 = 0;
                // The stored copies of the sub-type and memory capacity take the new values.
                this.uToolSubTypeCopy1 = this.uToolSubTypeCopy2 = this.uToolSubType;
                this.wMemoryCapacityCopy1 = this.wMemoryCapacityCopy2 = (UInt16)this.wMemoryCapacity;
                // A fresh 21-char buffer is filled from the settings name, cut at
                // TOOL_NAME_LENGTH, and shorter names leave trailing NULs. On disk, the last
                // position holds the checksum that EncodeToolName computes.
                this.szToolTypeName = new char[TOOL_NAME_LENGTH];
                char[] vToolNameCopyFromToolXMl = pSettings.szToolName.ToCharArray();
                Array.Copy(vToolNameCopyFromToolXMl, 0, this.szToolTypeName, 0, Math.Min(vToolNameCopyFromToolXMl.Length, szToolTypeName.Length));
                // The calibration and setup dates are set to the current local time.
                this.daLastCalibration = System.DateTime.Now;
                this.daLastSetup = System.DateTime.Now;
                this.bChecksumError = false;
                this.bStopRecordEnabled = 0;
            }
            catch (System.Exception)
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Sums bytes into a ushort that wraps modulo 65536 in the default unchecked context. It
        /// starts at index 1, which skips the first byte (uVersion in Write's layout), and stops
        /// before the 4 bytes that precede the consumption tables, which in Write's order are
        /// wSignature and wChecksum. It then adds all consumption bytes. Example: a 1000-byte block
        /// with 80 consumption bytes sums indices 1..915 and 920..999.
        /// </summary>
        internal override ushort CalcEnvironmentChecksum(byte[] pEnvBytes)
        {
            ushort wTemp = 0;
            int offset;
            for (int i = 1; i < pEnvBytes.Length - 4 - GetConsumptionCoeffSize(); i++)
                wTemp += pEnvBytes[i];
            offset = pEnvBytes.Length - GetConsumptionCoeffSize();
            for (int i = offset; i < (pEnvBytes.Length); i++)
            {
                wTemp += pEnvBytes[i];
            }
            return wTemp;
        }

        /// <summary>
        /// Un-XORs bytes 0..n-2 of the second copy in place with 165. It then sums each array's
        /// bytes 0..n-2 plus their index as a wrapping byte and compares that sum with the array's
        /// last byte. The primary is used when it matches, the copy is tried next, and an empty
        /// string is returned when neither matches or an exception occurs. The returned text
        /// includes the last byte as a character.
        /// </summary>
        private string GetToolName(byte[] pReadBytes, byte[] pReadBytesCopy)
        {
            byte toolNameChechsum = 0;
            byte toolNameCopyChechsum = 0;
            string toolName = string.Empty;
            try
            {
                for (int i = pReadBytesCopy.Length - 2; i >= 0; i--)
                {
                    pReadBytesCopy[i] ^= 165; // 0xa5 (or 10100101)

                    // calcul the corresponding checksum
                    toolNameChechsum += (byte)(pReadBytes[i] + (byte)i);
                    toolNameCopyChechsum += (byte)(pReadBytesCopy[i] + (byte)i);
                }
                if (toolNameChechsum == pReadBytes[pReadBytes.Length - 1])
                {
                    toolName = System.Text.Encoding.ASCII.GetString(pReadBytes);
                }
                else if (toolNameCopyChechsum == pReadBytesCopy[pReadBytesCopy.Length - 1])
                {
                    toolName = System.Text.Encoding.ASCII.GetString(pReadBytesCopy);
                }
            }
            catch (System.Exception)
            {
                toolName = string.Empty;
            }

            return toolName;
        }
        /// <summary>
        /// Clears pList and adds, in a fixed order, each of the five listed modes whose bit is set
        /// in the first byte; bytes 1..3 and any other bits are ignored. For example, a first byte
        /// with the PG_ADVANCED and PG_MULTIWELL bits set yields exactly those two modes.
        /// </summary>
        private void AddProgrammingModes(byte[] pReadBytes, List<eProgramMode> pList)
        {
            pList.Clear();

            // PG_ADVANCED
            if ((pReadBytes[0] & (int)eProgramMode.PG_ADVANCED) != 0)
            {
                pList.Add(eProgramMode.PG_ADVANCED);
            }
            // PG_AUTOMATIC
            if ((pReadBytes[0] & (int)eProgramMode.PG_AUTOMATIC) != 0)
            {
                pList.Add(eProgramMode.PG_AUTOMATIC);
            }
            // PG_REALTIME
            if ((pReadBytes[0] & (int)eProgramMode.PG_REALTIME) != 0)
            {
                pList.Add(eProgramMode.PG_REALTIME);
            }
            // PG_CONVENTIONAL
            if ((pReadBytes[0] & (int)eProgramMode.PG_CONVENTIONAL) != 0)
            {
                pList.Add(eProgramMode.PG_CONVENTIONAL);
            }
            // PG_MULTIWELL
            if ((pReadBytes[0] & (int)eProgramMode.PG_MULTIWELL) != 0)
            {
                pList.Add(eProgramMode.PG_MULTIWELL);
            }
        }
        /// <summary>
        /// Copies TOOL_NAME_LENGTH chars as bytes into both arrays, keeping the low 8 bits of each
        /// char. It then XORs bytes 0..n-2 of the copy with 165 and stores in each array's last
        /// byte the wrapping sum of its bytes 0..n-2 plus their indices. Example: 'A','B' then 18
        /// zeros gives 65 + (66+1) + (2+...+19) = 321, stored as 65.
        /// </summary>
        private void EncodeToolName(char[] pToolName, out byte[] pEncodedToolName, out byte[] pEncodedToolNameCopy)
        {
            pEncodedToolName = new byte[TOOL_NAME_LENGTH];
            pEncodedToolNameCopy = new byte[TOOL_NAME_LENGTH];
            try
            {
                for (int i = 0; i < pEncodedToolName.Length; i++)
                {
                    pEncodedToolName[i] = (byte)pToolName[i];
                    pEncodedToolNameCopy[i] = (byte)pToolName[i];
                }
                byte toolNameChechsum = 0;
                byte toolNameCopyChechsum = 0;
                // The checksum loop and positions use pToolName.Length, so they line up with the
                // arrays only when the name is exactly TOOL_NAME_LENGTH long, as szToolTypeName is
                // when built by clEnv or Reset. An index error is swallowed and the arrays come
                // back without checksums.
                for (int i = pToolName.Length - 2; i >= 0; i--)
                {
                    pEncodedToolNameCopy[i] ^= 165; // 0xa5 (or 10100101)
                    // calcul the corresponding checksum
                    toolNameChechsum += (byte)(pEncodedToolName[i] + (byte)i);
                    toolNameCopyChechsum += (byte)(pEncodedToolNameCopy[i] + (byte)i);
                }
                pEncodedToolName[pToolName.Length - 1] = toolNameChechsum;
                pEncodedToolNameCopy[pToolName.Length - 1] = toolNameCopyChechsum;
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Unmasks both copies, then returns the primary if either copy equals it, otherwise the
        /// copies' common value if they agree, otherwise -1. Example: a primary corrupted to 99
        /// with both copies decoding to 1234 returns 1234.
        /// </summary>
        private int ExtractSerialNumber(int pSerialNumber, int pSerialNumberCopy1, int pSerialNumberCopy2)
        {
            pSerialNumberCopy1 ^= (int)clConst.xPrm4SerialNumberMask1;
            pSerialNumberCopy2 ^= (int)clConst.xPrm4SerialNumberMask2;
            if (pSerialNumber == pSerialNumberCopy1)
                return pSerialNumber;
            else if (pSerialNumber == pSerialNumberCopy2)
                return pSerialNumber;
            else if (pSerialNumberCopy1 == pSerialNumberCopy2)
                return pSerialNumberCopy1;
            else return -1;
        }
    }
}

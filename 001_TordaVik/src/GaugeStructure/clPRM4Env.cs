/*
 * Reads and writes a tool's environment block as a fixed-order binary record, and can rebuild it
 * from a settings profile. ParseFromReader and Write walk the same field sequence: sensor records,
 * coefficient matrices, dates and thresholds, an extra sensor record, a reserved area, the tool
 * name, duplicated fields, signature, checksum and then two consumption tables. A field added to
 * one method must be added to the other at the same position. The serial number and tool name are
 * stored redundantly, and on read the helpers pick whichever stored form checks out.
 * CalcEnvironmentChecksum and the two size methods compute sums and byte lengths over a serialized
 * block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using TordaVik.Utils;

namespace TordaVik.GaugeStructure
{
    /// <summary>
    /// Environment block whose sensor list and coefficient matrix list have fixed lengths,
    /// xPrm4Sensor and xPrm4CoefficientMatrix; the fields below hold the redundant stored values
    /// and an extra sensor record that lives outside those lists.
    /// </summary>
    class clPRM4Env : clEnv
    {
        /// <summary>
        /// Serial number XOR-masked with xPrm4SerialNumberMask1; Write recomputes it from
        /// lSerialNumber, so any other value set here is replaced on save.
        /// </summary>
        private int lSerialNumberCopy1;
        /// <summary>
        /// Range limits for mSensorRecord4, kept apart from the iRangeMin/iRangeMax of the list
        /// records and stored right after that record's padding.
        /// </summary>
        private Int16 aiRangeMin4;
        private Int16 aiRangeMax4;
        /// <summary>
        /// Serial number XOR-masked with xPrm4SerialNumberMask2, recomputed by Write just like the
        /// first masked value.
        /// </summary>
        private int lSerialNumberCopy2;
        /// <summary>
        /// Sub-type and memory capacity are stored twice in the block; Reset sets both pairs from
        /// the settings, ParseFromReader loads them as read, and Write emits them unchanged.
        /// </summary>
        private Byte uToolSubTypeCopy1;
        private UInt16 wMemoryCapacityCopy1;
        private Byte uToolSubTypeCopy2;
        private UInt16 wMemoryCapacityCopy2;
        /// <summary>
        /// Sensor record stored after lStopTemperature, outside clSensorEnv; Reset replaces it with
        /// a blank record.
        /// </summary>
        private clSensorEnvRecord mSensorRecord4;

        /// <summary>
        /// Prefills both lists with blank records, so Reset and the range loops, which assign by
        /// index, find the full counts; the three consumption arrays get the table size.
        /// </summary>
        internal clPRM4Env()
        {
            mSensorRecord4 = new clSensorEnvRecord();
            bgfConsumptionTemperature = new float[clConst.xConsumptionTableSize];
            bgfConsumptionAcquisition = new float[clConst.xConsumptionTableSize];
            bgfConsumptionStandby = new float[clConst.xConsumptionTableSize];
            for (int i = 0; i < clConst.xPrm4Sensor; ++i)
            {
                clSensorEnv.Add(new clSensorEnvRecord());
            }
            for (int i = 0; i < clConst.xPrm4CoefficientMatrix; ++i)
            {
                clCoefficientMatrix.Add(new clCoefficientMatrixRecord());
            }
        }

        /// <summary>
        /// Fills the object in exactly the order Write uses and returns false on any exception,
        /// such as end of stream; fields read before the failure keep their new values. The serial
        /// number is resolved only at the end, once both masked values have been read.
        /// </summary>
        internal override bool ParseFromReader(BinaryReader pReader)
        {
            try
            {
                uVersion = pReader.ReadByte();
                lSerialNumber = pReader.ReadInt32();
                // The lists are rebuilt rather than overwritten, so they end with exactly the
                // configured counts.
                clSensorEnv.Clear();
                for (int i = 0; i < clConst.xPrm4Sensor; ++i)
                {
                    clSensorEnvRecord env = new clSensorEnvRecord();
                    // Names are fixed 12-char fields; the zero padding written by Write comes back
                    // as '\0' characters inside the string.
                    env.zsName = new string(pReader.ReadChars(12));
                    env.uCoefficientTable = pReader.ReadByte();
                    // Only the byte value 1 counts as true; any other value reads as false.
                    env.bOffOn = pReader.ReadByte() == 1;
                    // Enum.Parse accepts the numeric text of the byte, so a value with no named
                    // member still parses instead of throwing.
                    env.eSensorType = (eSensor)Enum.Parse(typeof(eSensor), pReader.ReadByte().ToString(), false);
                    env.af0 = pReader.ReadSingle();
                    env.af1 = pReader.ReadSingle();
                    env.af2 = pReader.ReadSingle();
                    env.uCorrection = pReader.ReadByte();
                    env.bShow = pReader.ReadByte() == 1;
                    // Skips the 8 reserved bytes that Write fills with zeros.
                    pReader.ReadBytes(8);
                    clSensorEnv.Add(env);
                }
                clCoefficientMatrix.Clear();
                for (int i = 0; i < clConst.xPrm4CoefficientMatrix; ++i)
                {
                    clCoefficientMatrixRecord matrix = new clCoefficientMatrixRecord();
                    // Coefficients form a 5x5 block of doubles read row by row, 200 bytes per
                    // matrix.
                    for (int l = 0; l < 5; ++l)
                    {
                        for (int m = 0; m < 5; ++m)
                        {
                            matrix.afCo[l][m] = pReader.ReadDouble();
                        }
                    }
                    matrix.fM = pReader.ReadDouble();
                    matrix.ctF0 = pReader.ReadInt32();
                    matrix.fMCorrection = pReader.ReadDouble();
                    matrix.ctF0Correction = pReader.ReadInt32();
                    matrix.ctCountMin = pReader.ReadInt32();
                    matrix.ctCountMax = pReader.ReadInt32();
                    matrix.ctCountMinCorrection = pReader.ReadInt32();
                    matrix.ctCountMaxCorrection = pReader.ReadInt32();
                    matrix.cOrder = pReader.ReadSByte();
                    matrix.cOrderCorrection = pReader.ReadSByte();
                    matrix.bUnsuccessfullCalibration = pReader.ReadByte() == 1;
                    // Skips 16 reserved bytes; with them each matrix takes 259 bytes, the same
                    // figure GetCalibrationCoeffSize computes.
                    pReader.ReadBytes(16);
                    clCoefficientMatrix.Add(matrix);
                }
                // Dates are stored as a 16-bit day count converted through clDate.
                daLastCalibration = clDate.GetDateTimeFromDays(pReader.ReadUInt16());
                pReader.ReadBytes(4);
                // First masked serial value; ExtractSerialNumber unmasks it later.
                lSerialNumberCopy1 = pReader.ReadInt32();
                uStorageType = pReader.ReadByte();
                daLockDate = clDate.GetDateTimeFromDays(pReader.ReadUInt16());
                pReader.ReadBytes(1);
                // All sensor minima come first, then all maxima, not interleaved per sensor; the
                // list must already hold every record from the loop above.
                for (int i = 0; i < clConst.xPrm4Sensor; ++i)
                {
                    clSensorEnv[i].iRangeMin = pReader.ReadInt16();
                }
                for (int i = 0; i < clConst.xPrm4Sensor; ++i)
                {
                    clSensorEnv[i].iRangeMax = pReader.ReadInt16();
                }
                // From here to lStopTemperature the fields map one-to-one onto Write's sequence,
                // so changing the width of any of them shifts everything after it.
                wDefaultWarmup = pReader.ReadUInt16();
                uSmoothingCount = pReader.ReadByte();
                wSmoothingThreshold = pReader.ReadUInt16();
                wConsoAnaOff = pReader.ReadUInt16();
                wConsoAnaOn = pReader.ReadUInt16();
                lCustomerNo = pReader.ReadInt32();
                uSleepModeThreshold = pReader.ReadByte();
                // Four bytes are read, but AddProgrammingModes looks only at the first.
                AddProgrammingModes(pReader.ReadBytes(4), vAllowedProgrammingMode);
                wEepromSavingRate = pReader.ReadUInt16();
                daLastSetup = clDate.GetDateTimeFromDays(pReader.ReadUInt16());
                lAutoControlLow = pReader.ReadUInt32();
                lAutoControlHigh = pReader.ReadUInt32();
                bAutoControlOn = pReader.ReadByte() == 1;
                lStopTemperature = pReader.ReadUInt32();
                // The extra sensor record uses the same field layout as the list records,
                // including the 8 reserved bytes.
                mSensorRecord4 = new clSensorEnvRecord();
                mSensorRecord4.zsName = new string(pReader.ReadChars(12));
                mSensorRecord4.uCoefficientTable = pReader.ReadByte();
                mSensorRecord4.bOffOn = pReader.ReadByte() == 1;
                mSensorRecord4.eSensorType = (eSensor)Enum.Parse(typeof(eSensor), pReader.ReadByte().ToString(), false);
                mSensorRecord4.af0 = pReader.ReadSingle();
                mSensorRecord4.af1 = pReader.ReadSingle();
                mSensorRecord4.af2 = pReader.ReadSingle();
                mSensorRecord4.uCorrection = pReader.ReadByte();
                mSensorRecord4.bShow = pReader.ReadByte() == 1;
                pReader.ReadBytes(8);
                aiRangeMin4 = pReader.ReadInt16();
                aiRangeMax4 = pReader.ReadInt16();
                bUseReglageDiviseurBT = pReader.ReadByte();
                wReglageDiviseurBT = pReader.ReadUInt32();
                fCircuitBoardLifeTempMax = pReader.ReadSingle();
                fCircuitBoardLifeTempMin = pReader.ReadSingle();
                fCircuitBoardLifeTempDelta = pReader.ReadSingle();
                fCircuitBoardLifeAtMaxTemp = pReader.ReadSingle();
                // Plain tool name; it is decoded only after the masked form, stored past the
                // reserved area, has also been read.
                Byte[] toolName = new byte[TOOL_NAME_LENGTH];
                toolName = pReader.ReadBytes(toolName.Length);
                uSmoothingTemperatureCount = pReader.ReadByte();
                wSmoothingTemperatureThreshold = pReader.ReadUInt16();
                lAdvancedThresholdMinPoints = pReader.ReadUInt32();
                uCuttOffDateEnabled = pReader.ReadByte();
                // Skips the reserved area; Write uses the identical expression, so both must
                // change together if clSensorEnvRecord.GetSize() or any counted size changes.
                pReader.ReadBytes(184 - clSensorEnvRecord.GetSize() - 4 - 5 - 16 - 2 - 42 - 1 - 3 - 4 - 1);
                Byte[] toolNameCopy = new byte[TOOL_NAME_LENGTH];
                toolNameCopy = pReader.ReadBytes(toolName.Length);
                // GetToolName takes whichever stored form passes its checksum, or an empty string
                // if neither does; the result is cut to szToolTypeName's length, and positions
                // past its end keep their earlier contents.
                char[] str = GetToolName(toolName, toolNameCopy).ToCharArray();
                Array.Copy(str, 0, szToolTypeName, 0, Math.Min(str.Length, szToolTypeName.Length));
                // Fields after the masked name; the two sub-type/capacity pairs are stored as
                // read, without comparing them.
                uStorageFrequency = pReader.ReadByte();
                mFlashMeasureDuration = pReader.ReadUInt16();
                lSerialNumberCopy2 = pReader.ReadInt32();
                uToolSubTypeCopy1 = pReader.ReadByte();
                wMemoryCapacityCopy1 = pReader.ReadUInt16();
                uToolSubTypeCopy2 = pReader.ReadByte();
                wMemoryCapacityCopy2 = pReader.ReadUInt16();
                // Signature and checksum sit just before the consumption tables;
                // CalcEnvironmentChecksum leaves out exactly these four bytes.
                wSignature = pReader.ReadUInt16();
                wChecksum = pReader.ReadUInt16();
                for (int i = 0; i < clConst.xConsumptionTableSize; ++i)
                {
                    // Temperatures are not stored but generated: index 0 gives 5, index 3 gives
                    // 20.
                    bgfConsumptionTemperature[i] = 5 * (i + 1);
                    bgfConsumptionAcquisition[i] = pReader.ReadSingle();
                }
                for (int i = 0; i < clConst.xConsumptionTableSize; ++i)
                {
                    bgfConsumptionStandby[i] = pReader.ReadSingle();
                }
                // Keeps a serial number that agrees with at least one other stored value, or -1 if
                // none agree.
                lSerialNumber = ExtractSerialNumber(lSerialNumber, lSerialNumberCopy1, lSerialNumberCopy2);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Serializes every field in the order ParseFromReader expects; returns false on any
        /// exception, possibly after part of the block has already reached the stream.
        /// </summary>
        internal override bool Write(BinaryWriter pWriter)
        {
            byte[] reserved = null;
            try
            {
                // Refreshes both masked values from the current serial number so all three stored
                // values agree; ExtractSerialNumber applies the same XOR to undo them.
                lSerialNumberCopy1 = lSerialNumberCopy2 = lSerialNumber;
                lSerialNumberCopy1 ^= (int)clConst.xPrm4SerialNumberMask1;
                lSerialNumberCopy2 ^= (int)clConst.xPrm4SerialNumberMask2;
                pWriter.Write(uVersion);
                pWriter.Write(lSerialNumber);
                for (int i = 0; i < clConst.xPrm4Sensor; ++i)
                {
                    clSensorEnvRecord sensor = clSensorEnv[i];
                    // Names shorter than 12 chars are zero-padded and longer ones cut, keeping the
                    // field width fixed.
                    char[] name = new char[12];
                    char[] nameFrom = sensor.zsName.ToCharArray();
                    int num = Math.Min(name.Length, nameFrom.Length);
                    Array.Copy(nameFrom, 0, name, 0, num);
                    pWriter.Write(name);
                    pWriter.Write(sensor.uCoefficientTable);
                    pWriter.Write(sensor.bOffOn ? (byte)1 : (byte)0);
                    // The enum is written as its numeric byte, which the Enum.Parse on read turns
                    // back into the enum.
                    pWriter.Write((byte)(int)sensor.eSensorType);
                    pWriter.Write(sensor.af0);
                    pWriter.Write(sensor.af1);
                    pWriter.Write(sensor.af2);
                    pWriter.Write(sensor.uCorrection);
                    pWriter.Write(sensor.bShow ? (byte)1 : (byte)0);
                    reserved = new byte[8];
                    pWriter.Write(reserved);
                }
                for (int i = 0; i < clConst.xPrm4CoefficientMatrix; ++i)
                {
                    clCoefficientMatrixRecord matrix = clCoefficientMatrix[i];
                    for (int j = 0; j < 5; ++j)
                    {
                        for (int k = 0; k < 5; ++k)
                        {
                            pWriter.Write(matrix.afCo[j][k]);
                        }
                    }
                    pWriter.Write(matrix.fM);
                    pWriter.Write(matrix.ctF0);
                    pWriter.Write(matrix.fMCorrection);
                    pWriter.Write(matrix.ctF0Correction);
                    pWriter.Write(matrix.ctCountMin);
                    pWriter.Write(matrix.ctCountMax);
                    pWriter.Write(matrix.ctCountMinCorrection);
                    pWriter.Write(matrix.ctCountMaxCorrection);
                    pWriter.Write(matrix.cOrder);
                    pWriter.Write(matrix.cOrderCorrection);
                    pWriter.Write(matrix.bUnsuccessfullCalibration ? (byte)1 : (byte)0);
                    reserved = new byte[16];
                    pWriter.Write(reserved);
                }
                pWriter.Write(clDate.GetDaysFromDateTime(daLastCalibration));
                reserved = new byte[4];
                pWriter.Write(reserved);
                pWriter.Write(lSerialNumberCopy1);
                pWriter.Write(uStorageType);
                pWriter.Write(clDate.GetDaysFromDateTime(daLockDate));
                reserved = new byte[1];
                pWriter.Write(reserved);
                // All minima, then all maxima, matching the read order.
                for (int i = 0; i < clConst.xPrm4Sensor; ++i)
                {
                    pWriter.Write(clSensorEnv[i].iRangeMin);
                }
                for (int i = 0; i < clConst.xPrm4Sensor; ++i)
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
                // Only byte 0 carries the OR of the allowed mode flags, and the other three stay
                // zero; allowing PG_ADVANCED and PG_REALTIME, for example, sets both of their bits
                // in byte 0.
                byte[] allowedBytes = new byte[4];
                foreach (eProgramMode mode in vAllowedProgrammingMode)
                {
                    allowedBytes[0] |= (byte)mode;
                }
                pWriter.Write(allowedBytes);
                pWriter.Write(wEepromSavingRate);
                pWriter.Write(clDate.GetDaysFromDateTime(daLastSetup));
                pWriter.Write(lAutoControlLow);
                pWriter.Write(lAutoControlHigh);
                pWriter.Write(bAutoControlOn ? (byte)1 : (byte)0);
                pWriter.Write(lStopTemperature);
                // The name is cut or zero-padded to exactly 12 chars like the main sensor records;
                // after Reset the record has been replaced by a fresh one.
                char[] sensor4 = new char[12];
                clMisc.StringToArrayOfChar(ref sensor4, mSensorRecord4.zsName);
                pWriter.Write(sensor4);
                pWriter.Write(mSensorRecord4.uCoefficientTable);
                pWriter.Write(mSensorRecord4.bOffOn ? (byte)1 : (byte)0);
                pWriter.Write((byte)(int)mSensorRecord4.eSensorType);
                pWriter.Write(mSensorRecord4.af0);
                pWriter.Write(mSensorRecord4.af1);
                pWriter.Write(mSensorRecord4.af2);
                pWriter.Write(mSensorRecord4.uCorrection);
                pWriter.Write(mSensorRecord4.bShow ? (byte)1 : (byte)0);
                reserved = new byte[8];
                pWriter.Write(reserved);
                pWriter.Write(aiRangeMin4);
                pWriter.Write(aiRangeMax4);
                pWriter.Write(bUseReglageDiviseurBT);
                pWriter.Write(wReglageDiviseurBT);
                pWriter.Write(fCircuitBoardLifeTempMax);
                pWriter.Write(fCircuitBoardLifeTempMin);
                pWriter.Write(fCircuitBoardLifeTempDelta);
                pWriter.Write(fCircuitBoardLifeAtMaxTemp);
                Byte[] toolName;
                Byte[] toolNameCopy;
                // Produces the plain name with its checksum, written now, and the masked form,
                // written after the reserved area.
                EncodeToolName(szToolTypeName, out toolName, out toolNameCopy);
                pWriter.Write(toolName);
                pWriter.Write(uSmoothingTemperatureCount);
                pWriter.Write(wSmoothingTemperatureThreshold);
                pWriter.Write(lAdvancedThresholdMinPoints);
                pWriter.Write(uCuttOffDateEnabled);
                // Must equal the byte count skipped in ParseFromReader.
                reserved = new byte[184 - clSensorEnvRecord.GetSize() - 4 - 5 - 16 - 2 - 42 - 1 - 3 - 4 - 1];
                pWriter.Write(reserved);
                pWriter.Write(toolNameCopy);
                pWriter.Write(uStorageFrequency);
                pWriter.Write(mFlashMeasureDuration);
                pWriter.Write(lSerialNumberCopy2);
                pWriter.Write(uToolSubTypeCopy1);
                pWriter.Write(wMemoryCapacityCopy1);
                pWriter.Write(uToolSubTypeCopy2);
                pWriter.Write(wMemoryCapacityCopy2);
                pWriter.Write(wSignature);
                pWriter.Write(wChecksum);
                // Only acquisition and standby values are written; bgfConsumptionTemperature is
                // regenerated on read.
                for (int k = 0; k < clConst.xConsumptionTableSize; ++k)
                {
                    pWriter.Write(bgfConsumptionAcquisition[k]);
                }
                for (int k = 0; k < clConst.xConsumptionTableSize; ++k)
                {
                    pWriter.Write(bgfConsumptionStandby[k]);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Byte length of the two float tables at the end of the block, 4 bytes per value; two
        /// tables of 10 values would give 80.
        /// </summary>
        internal override int GetConsumptionCoeffSize()
        {
            return (bgfConsumptionAcquisition.Length + bgfConsumptionStandby.Length) * 4;
        }

        /// <summary>
        /// Per matrix: 25 doubles (200) + fM and fMCorrection (16) + six Int32 (24) + two SByte and
        /// the flag byte (3) + 16 reserved = 259 bytes, multiplied by xPrm4CoefficientMatrix.
        /// </summary>
        internal override int GetCalibrationCoeffSize()
        {
            int lCalibrationSize = 0;

            for(int i = 0; i < clConst.xPrm4CoefficientMatrix; ++i)
            {
                for(int j=0; j<5;++j)
                {
                    for(int k=0; k<5;++k)
                        lCalibrationSize += sizeof(Double);
                }

                lCalibrationSize += sizeof(Double);
                lCalibrationSize += sizeof(Int32);
                lCalibrationSize += sizeof(Double);
                lCalibrationSize += sizeof(Int32);
                lCalibrationSize += sizeof(Int32);
                lCalibrationSize += sizeof(Int32);
                lCalibrationSize += sizeof(Int32);
                lCalibrationSize += sizeof(Int32);
                lCalibrationSize += sizeof(SByte);
                lCalibrationSize += sizeof(SByte);
                lCalibrationSize += sizeof(Boolean);
                lCalibrationSize += sizeof(Byte) * 16;
            }
            return lCalibrationSize;
        }

        /// <summary>
        /// Rebuilds the environment from a settings profile and serial-number text. Returns false
        /// if any step throws, for example on a null or non-numeric serial, with the assignments
        /// made before that point already applied.
        /// </summary>
        internal override bool Reset(ToolSettingsFileReader.clToolSettings pSettings, string pSerialNumber)
        {
            bool lResult = true;

            try
            {
                // Settings with fewer records than the fixed count are padded with blank records,
                // and extra records are ignored; indexed assignment relies on the lists the
                // constructor prefilled.
                for (int i = 0; i < clConst.xPrm4Sensor; i++)
                {
                    if (i < pSettings.clSensorEnv.Count)
                        clSensorEnv[i] = pSettings.clSensorEnv[i];
                    else
                        clSensorEnv[i] = new clSensorEnvRecord();
                }

                for (int i = 0; i < clConst.xPrm4CoefficientMatrix; i++)
                {
                    if (i < pSettings.clCoefficientMatrix.Count)
                        clCoefficientMatrix[i] = pSettings.clCoefficientMatrix[i];
                    else
                        clCoefficientMatrix[i] = new clCoefficientMatrixRecord();
                }

                uStorageType = pSettings.uStorageType;
                daLockDate = clDate.GetDateTimeFromDays(pSettings.wLockDate);
                uToolSubType = pSettings.uToolSubType;
                wDefaultWarmup = pSettings.wDefaultWarmup;
                uSmoothingCount = pSettings.uSmoothingCount;
                wSmoothingThreshold = pSettings.wSmoothingThreshold;
                uSmoothingTemperatureCount = pSettings.uSmoothingTemperatureCount;
                wSmoothingTemperatureThreshold = pSettings.wSmoothingTemperatureThreshold;
                wConsoAnaOff = pSettings.wConsoAnaOff;
                wConsoAnaOn = pSettings.wConsoAnaOn;
                lCustomerNo = pSettings.lCustomerNo;
                uSleepModeThreshold = pSettings.uSleepModeThreshold;
                vAllowedProgrammingMode = pSettings.vAllowedProgrammingMode;
                wEepromSavingRate = pSettings.wEepromSavingRate;
                wMemoryCapacity = pSettings.wMemoryCapacity;
                lAutoControlLow = pSettings.lAutoControlLow;
                lAutoControlHigh = pSettings.lAutoControlHigh;
                bAutoControlOn = pSettings.bAutoControlOn;
                lStopTemperature = pSettings.lStopTemperature;
                wBeepDuration = pSettings.wBeepDuration;
                bUseReglageDiviseurBT = pSettings.bUseReglageDiviseurBT;
                wReglageDiviseurBT = pSettings.wReglageDiviseurBT;
                fCircuitBoardLifeTempMax = pSettings.fCircuitBoardLifeTempMax;
                fCircuitBoardLifeTempMin = pSettings.fCircuitBoardLifeTempMin;
                fCircuitBoardLifeTempDelta = pSettings.fCircuitBoardLifeTempDelta;
                fCircuitBoardLifeAtMaxTemp = pSettings.fCircuitBoardLifeAtMaxTemp;
                // These are the settings' own array objects, so later changes through either side
                // are seen by the other.
                bgfConsumptionTemperature = pSettings._temperatures;
                bgfConsumptionAcquisition = pSettings._acquisitionArray;
                bgfConsumptionStandby = pSettings._standbyArray;
                mFlashMeasureDuration = pSettings.mFlashMeasureDuration;
                uStorageFrequency = pSettings.uStorageFrequency;
                uTempoAutoStop = pSettings.uTempoAutoStop;

                uVersion = clConst.xCgm4EnvironmentVersion;
                wSignature = clConst.xPrm4EnvSignature;
                mSensorRecord4 = new clSensorEnvRecord();
                // An empty string gives serial 0; Int32.Parse throws on any other non-numeric
                // text.
                if (pSerialNumber != String.Empty)
                    this.lSerialNumber = Int32.Parse(pSerialNumber);
                else
                    lSerialNumber = 0;
                // Cleared here; Write recomputes both from lSerialNumber before storing them.
                lSerialNumberCopy1 = 0;
                lSerialNumberCopy2 = 0;
                // The stored copies of the sub-type and memory capacity take the new values.
                uToolSubTypeCopy1 = uToolSubTypeCopy2 = uToolSubType;
                wMemoryCapacityCopy1 = wMemoryCapacityCopy2 = (UInt16)wMemoryCapacity;
                // A fresh array, so no characters from an earlier name survive; longer names are
                // cut to TOOL_NAME_LENGTH.
                szToolTypeName = new char[TOOL_NAME_LENGTH];
                char[] lArray = pSettings.szToolName.ToCharArray();
                Array.Copy(lArray, 0, szToolTypeName, 0, Math.Min(lArray.Length, szToolTypeName.Length));

                // Both dates take the local current time.
                daLastCalibration = DateTime.Now;
                daLastSetup = DateTime.Now;
                bChecksumError = false;
                bStopRecordEnabled = 0;
            }
            catch (Exception)
            {
                lResult = false;
            }
            return lResult;
        }

        /// <summary>
        /// Adds bytes into a ushort that wraps past 65535 in the default unchecked context. It
        /// covers the whole block except byte 0, the signature and the checksum, then adds every
        /// consumption-table byte. For a 1000-byte block with 80 table bytes, bytes 1..915 and
        /// 920..999 are summed.
        /// </summary>
        internal override ushort CalcEnvironmentChecksum(byte[] pEnvBytes)
        {
            ushort lChecksum = 0;
            for (int i = 1; i < pEnvBytes.Length - sizeof(UInt16) - sizeof(UInt16) - GetConsumptionCoeffSize(); i++)
                lChecksum += pEnvBytes[i];
            int lConsumStart = pEnvBytes.Length - GetConsumptionCoeffSize();
            for (int i = lConsumStart; i < pEnvBytes.Length; ++i)
            {
                lChecksum += pEnvBytes[i];
            }
            return lChecksum;
        }

        /// <summary>
        /// Checks both stored forms of the name. The masked array is unmasked in place with XOR
        /// 0xA5. Each array's checksum is the sum of value plus index, wrapping at 256. The plain
        /// array wins if its last byte matches, otherwise the unmasked one, otherwise the result is
        /// empty; the whole array, checksum byte included, is decoded as ASCII.
        /// </summary>
        private string GetToolName(Byte[] pReadBytes, Byte[] pReadBytesCopy)
        {
            byte lChecksum1 = 0;
            byte lChecksum2 = 0;
            string lReadStr = string.Empty;
            try
            {
                int i = pReadBytesCopy.Length - 1;
                // The pre-decrement starts the loop at Length-2, leaving the checksum byte out of
                // both sums and not unmasked.
                while (--i >= 0)
                {
                    pReadBytesCopy[i] ^= 0xA5;
                    lChecksum1 += (byte)(pReadBytes[i] + i);
                    lChecksum2 += (byte)(pReadBytesCopy[i] + i);
                }
                if (lChecksum1 == pReadBytes[pReadBytes.Length - 1])
                {
                    lReadStr = System.Text.Encoding.ASCII.GetString(pReadBytes);
                }
                else if (lChecksum2 == pReadBytesCopy[pReadBytesCopy.Length - 1])
                {
                    lReadStr = System.Text.Encoding.ASCII.GetString(pReadBytesCopy);
                }
            }
            catch (Exception)
            {
                lReadStr = string.Empty;
            }
            return lReadStr;
        }

        /// <summary>
        /// Clears the list and refills it from the flag bits of byte 0 only, in a fixed order; the
        /// other three bytes are ignored.
        /// </summary>
        private void AddProgrammingModes(byte[] pReadBytes, List<eProgramMode> pList)
        {
            pList.Clear();
            if ((pReadBytes[0] & (int)eProgramMode.PG_ADVANCED) != 0)
                pList.Add(eProgramMode.PG_ADVANCED);
            if ((pReadBytes[0] & (int)eProgramMode.PG_AUTOMATIC) != 0)
                pList.Add(eProgramMode.PG_AUTOMATIC);
            if ((pReadBytes[0] & (int)eProgramMode.PG_REALTIME) != 0)
                pList.Add(eProgramMode.PG_REALTIME);
            if ((pReadBytes[0] & (int)eProgramMode.PG_CONVENTIONAL) != 0)
                pList.Add(eProgramMode.PG_CONVENTIONAL);
            if ((pReadBytes[0] & (int)eProgramMode.PG_MULTIWELL) != 0)
                pList.Add(eProgramMode.PG_MULTIWELL);
        }

        /// <summary>
        /// Reverses GetToolName. The low 8 bits of each char go into both arrays, the second array
        /// is masked with 0xA5 except its last byte, and the last byte of each is overwritten with
        /// its value-plus-index checksum. If pToolName is shorter than TOOL_NAME_LENGTH, the copy
        /// loop throws, the exception is swallowed, and the arrays are returned as far as they were
        /// filled.
        /// </summary>
        private void EncodeToolName(char[] pToolName, out Byte[] pEncodedToolName, out Byte[] pEncodedToolNameCopy)
        {
            pEncodedToolName = new byte[TOOL_NAME_LENGTH];
            pEncodedToolNameCopy = new byte[TOOL_NAME_LENGTH];
            try
            {
                for (int i = 0; i < pEncodedToolName.Length; ++i)
                {
                    pEncodedToolName[i] = (byte)pToolName[i];
                    pEncodedToolNameCopy[i] = (byte)pToolName[i];
                }
                byte lChecksum1 = 0;
                byte lChecksum2 = 0;

                int k = pToolName.Length - 1;
                while (--k >= 0)
                {
                    pEncodedToolNameCopy[k] ^= 0xA5;
                    lChecksum1 += (byte)(pEncodedToolName[k] + k);
                    lChecksum2 += (byte)(pEncodedToolNameCopy[k] + k);
                }
                pEncodedToolName[pToolName.Length - 1] = lChecksum1;
                pEncodedToolNameCopy[pToolName.Length - 1] = lChecksum2;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unmasks both stored values and returns one that agrees with another: the main value if
        /// it matches either, else the unmasked value if both match each other, else -1. If the
        /// main value is damaged but both others unmask to 1234, the result is 1234.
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
            else
                return -1;
        }
    }
}

/*
 * Converts a gauge environment block to and from a fixed-order binary layout. ParseFromReader
 * reads the fields in sequence, Write emits them in the same sequence, and Reset fills them from a
 * clToolSettings object plus a serial-number string. Some values are stored more than once: the
 * serial number appears as a plain value and two XOR-masked copies, which ExtractSerialNumber
 * reconciles. The tool name is stored twice, each with a trailing checksum byte, and GetToolName
 * picks between them. CalcEnvironmentChecksum sums a serialized block, using the two size helpers
 * to find where the tail begins. The sensor and coefficient lists and the consumption arrays are
 * shared by all of these methods, so each method relies on them holding the counts the others
 * produce.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using TordaVik.ToolSettingsFileReader;
using TordaVik.Utils;

namespace TordaVik.GaugeStructure
{
    /// <summary>
    /// Adds to clEnv the values only this layout carries: two masked serial copies, two stored
    /// copies each of the sub-type and memory capacity, an extra sensor record with its own range,
    /// and a 26-byte gap.
    /// </summary>
    class clXTAEnv : clEnv
    {
        /// <summary>
        /// Serial number as stored in the block, XORed with xPrm4SerialNumberMask1. Write rebuilds
        /// it from lSerialNumber, and ExtractSerialNumber removes the mask before comparing.
        /// </summary>
        int lSerialNumberCopy1;                              
        /// <summary>
        /// Range minimum for mSensorRecord4. It is stored right after that record, not in the
        /// per-sensor range lists.
        /// </summary>
        Int16        aiRangeMin4;   
        /// <summary>
        /// Range maximum paired with aiRangeMin4 and read or written immediately after it.
        /// </summary>
        Int16        aiRangeMax4;   
        /// <summary>
        /// Second masked serial copy, XORed with xPrm4SerialNumberMask2 and placed near the end of
        /// the block, far from the first copy.
        /// </summary>
        int lSerialNumberCopy2;         
        /// <summary>
        /// Stored copy of the tool sub-type. ParseFromReader only keeps the byte it reads, and
        /// Reset sets both copies from uToolSubType.
        /// </summary>
        byte uToolSubTypeCopy1;  
        /// <summary>
        /// Stored copy of the memory capacity, narrowed to 16 bits when Reset assigns it.
        /// </summary>
        UInt16 wMemoryCapacityCopy1;  
        /// <summary>
        /// Second sub-type and capacity pair, written right after the first; nothing in this class
        /// compares the two pairs.
        /// </summary>
        byte uToolSubTypeCopy2;  
        UInt16 wMemoryCapacityCopy2;       
        /// <summary>
        /// Sensor record kept outside clSensorEnv. It uses the same field order as the listed
        /// sensors (37 bytes when the name is 12 single-byte characters) but sits after
        /// lStopTemperature.
        /// </summary>
        clSensorEnvRecord mSensorRecord4;
        /// <summary>
        /// Bytes written as the 26-byte gap before the two trailing coefficient records.
        /// ParseFromReader skips that gap without storing it.
        /// </summary>
        byte[]      filler3;  

        /// <summary>
        /// Sizes the shared collections. The three consumption arrays get xConsumptionTableSizeHT
        /// entries, and the lists receive xPrm4Sensor and xPrm4CoefficientMatrix default records,
        /// which Reset needs because it assigns by index. The two trailing coefficient records that
        /// Write also indexes are added only by ParseFromReader.
        /// </summary>
        internal clXTAEnv()
        {
            mSensorRecord4                  = new clSensorEnvRecord();
            bgfConsumptionTemperature       = new float[clConst.xConsumptionTableSizeHT];
            bgfConsumptionAcquisition       = new float[clConst.xConsumptionTableSizeHT];
            bgfConsumptionStandby           = new float[clConst.xConsumptionTableSizeHT];

            for (int i = 0; i < clConst.xPrm4Sensor; i ++)
                clSensorEnv.Add(new clSensorEnvRecord());
            for (int i = 0; i < clConst.xPrm4CoefficientMatrix; i++)
                clCoefficientMatrix.Add(new clCoefficientMatrixRecord());

            // Allocated here and never filled, so Write always emits 26 zero bytes at this
            // position.
            filler3 = new byte[26];
        }

        /// <summary>
        /// Reads every field in the exact order Write emits it, so a change to one method must be
        /// mirrored in the other and in the tail arithmetic of CalcEnvironmentChecksum. Any
        /// exception, such as the stream ending early, makes it return false. Fields and list
        /// entries set before the failure keep their new values.
        /// </summary>
        internal override bool ParseFromReader(BinaryReader pReader)
        {
            try
            {
                // Byte 0 of the block; CalcEnvironmentChecksum starts its sum after it.
                uVersion                            = pReader.ReadByte();                   // Version number
                lSerialNumber                       = pReader.ReadInt32();                  // Serial number 
                
                // The list is emptied and refilled with fresh records, so records it held before,
                // possibly shared through Reset, are dropped rather than overwritten.
                clSensorEnv.Clear();
                for (int idx = 0; idx < clConst.xPrm4Sensor; idx++)                   // Sensors parameter
                {
                    clSensorEnvRecord mSensorRecord = new clSensorEnvRecord();
                    mSensorRecord.zsName            = new string(pReader.ReadChars(12));    // Name of sensor (in ASCII)
                    mSensorRecord.uCoefficientTable = pReader.ReadByte();                   // Coefficient matrix index for this sensor
                    mSensorRecord.bOffOn            = pReader.ReadByte() == 1;              // OFF (FALSE) / ON (TRUE)
                    mSensorRecord.eSensorType       = (eSensor) Enum.Parse(typeof(eSensor),pReader.ReadByte().ToString(),false);                // extensometer=0 / temperature=1
                    mSensorRecord.af0               = pReader.ReadSingle();                 // Equation coefficient
                    mSensorRecord.af1               = pReader.ReadSingle();                 // Equation coefficient
                    mSensorRecord.af2               = pReader.ReadSingle();                 // Equation coefficient
                    mSensorRecord.uCorrection       = pReader.ReadByte();                   // Correction matrix index for this sensor
                    mSensorRecord.bShow             = pReader.ReadByte() == 1;              // Do not show (FALSE) / Show (TRUE)
                    pReader.ReadBytes(8);                                                   // Unused
                    clSensorEnv.Add(mSensorRecord);
                }
                
                // Only xPrm4CoefficientMatrix records are read here; two more are appended after
                // the consumption tables near the end.
                clCoefficientMatrix.Clear();
                for (int idx = 0; idx < clConst.xPrm4CoefficientMatrix; idx++)        // Coefficient matrix
                {
                    clCoefficientMatrixRecord cCoefficientRecord = new clCoefficientMatrixRecord();
                
                	// The matrix is read as 25 doubles in row-major order, afCo[0][0] first and
                	// afCo[4][4] last, 200 bytes in all. The whole record is 259 bytes, matching
                	// GetCalibrationCoeffSize.
                	for (int i=0; i<5; i++)
                		for (int j=0; j<5; j++)
                             cCoefficientRecord.afCo[i][j] = pReader.ReadDouble();
                    cCoefficientRecord.fM                   = pReader.ReadDouble();                 // masse du materiau
                    cCoefficientRecord.ctF0                 = pReader.ReadInt32();                  // Empty water frequency
                    cCoefficientRecord.fMCorrection         = pReader.ReadDouble();                 // masse du materiau
                    cCoefficientRecord.ctF0Correction       = pReader.ReadInt32();                  // Empty water frequency
                    cCoefficientRecord.ctCountMin           = pReader.ReadInt32();                  // Min for absolute measure frequency
                    cCoefficientRecord.ctCountMax           = pReader.ReadInt32();                  // Max for absolute measure frequency
                    cCoefficientRecord.ctCountMinCorrection = pReader.ReadInt32();                  // Min for absolute measure frequency
                    cCoefficientRecord.ctCountMaxCorrection = pReader.ReadInt32();                  // Max for absolute measure frequency
                    cCoefficientRecord.cOrder               = pReader.ReadSByte();                  // FUTURE : polynom order could be needed for some curve fitting methods
                    cCoefficientRecord.cOrderCorrection     = pReader.ReadSByte();                  // FUTURE : polynom order could be needed for some curve fitting methods
                    cCoefficientRecord.bUnsuccessfullCalibration = pReader.ReadByte() == 1;         // Flag set to OUI each time a calibration coefficient type record is received
                    cCoefficientRecord.fRange               = pReader.ReadDouble();                 // mechanical range of gauge (in MICRONS )                              
                    cCoefficientRecord.uStorageSize         = pReader.ReadSByte();                  // Type of pa transmited by gauge operator (pa or nt ...)
                    cCoefficientRecord.ctPA                 = pReader.ReadInt32();                  // PA in Pa
                    pReader.ReadBytes(3);                                                           // Unused
               
                    clCoefficientMatrix.Add(cCoefficientRecord);
                }

                // Dates are stored as 16-bit day counts that clDate converts in both directions.
                daLastCalibration               = clDate.GetDateTimeFromDays(pReader.ReadUInt16());    
                pReader.ReadBytes(4);                                                                   // Unused
                // The first masked serial copy is kept raw here and only unmasked inside
                // ExtractSerialNumber at the end of the read.
                lSerialNumberCopy1              = pReader.ReadInt32();  
                uStorageType                    = pReader.ReadByte();   
                daLockDate                      = clDate.GetDateTimeFromDays(pReader.ReadUInt16());
                pReader.ReadBytes(1); // Unused

                // Ranges are stored as all xPrm4Sensor minima followed by all maxima, not as
                // pairs. They are attached to the records rebuilt above, which is why the sensor
                // loop must run first.
                for (int i=0; i<clConst.xPrm4Sensor; i++)
                    clSensorEnv[i].iRangeMin    = pReader.ReadInt16();    
                for (int i=0; i<clConst.xPrm4Sensor; i++)
                    clSensorEnv[i].iRangeMax    = pReader.ReadInt16();    
                
                wDefaultWarmup                  = pReader.ReadUInt16(); 
                uSmoothingCount                 = pReader.ReadByte();   
                wSmoothingThreshold             = pReader.ReadUInt16(); 
                wConsoAnaOff                    = pReader.ReadUInt16(); 
                wConsoAnaOn                     = pReader.ReadUInt16(); 
                lCustomerNo                     = pReader.ReadInt32();  
                uSleepModeThreshold             = pReader.ReadByte();   
                // Four bytes are consumed to keep later offsets right, but AddProgrammingModes
                // inspects only the first.
                AddProgrammingModes(pReader.ReadBytes(4),vAllowedProgrammingMode);
                wEepromSavingRate               = pReader.ReadUInt16(); 
                daLastSetup                     = clDate.GetDateTimeFromDays(pReader.ReadUInt16());
                lAutoControlLow                 = pReader.ReadUInt32();  
                lAutoControlHigh                = pReader.ReadUInt32();    
                bAutoControlOn                  = pReader.ReadByte() == 1;
                lStopTemperature                = pReader.ReadUInt32();

                // mSensorRecord4 is replaced by a default record before its fields are read, so
                // none of its earlier values are kept.
                mSensorRecord4                  = new clSensorEnvRecord();
                mSensorRecord4.zsName           = new string(pReader.ReadChars(12));      // Name of sensor (in ASCII)
                mSensorRecord4.uCoefficientTable = pReader.ReadByte();                      // Coefficient matrix index for this sensor
                mSensorRecord4.bOffOn           = pReader.ReadByte() == 1;                  // OFF (FALSE) / ON (TRUE)
                mSensorRecord4.eSensorType      = (eSensor)Enum.Parse(typeof(eSensor), pReader.ReadByte().ToString(), false);  // extensometer=0 / temperature=1
                mSensorRecord4.af0              = pReader.ReadSingle();                     // Equation coefficient
                mSensorRecord4.af1              = pReader.ReadSingle();                     // Equation coefficient
                mSensorRecord4.af2              = pReader.ReadSingle();                     // Equation coefficient
                mSensorRecord4.uCorrection      = pReader.ReadByte();                       // Correction matrix index for this sensor
                mSensorRecord4.bShow            = pReader.ReadByte() == 1;                  // Do not show (FALSE) / Show (TRUE)
                pReader.ReadBytes(8);                                                       // Unused
                aiRangeMin4                     = pReader.ReadInt16();    
                aiRangeMax4                     = pReader.ReadInt16();    
                bUseReglageDiviseurBT           = pReader.ReadByte();
                wReglageDiviseurBT              = pReader.ReadUInt32();

                this.fCircuitBoardLifeTempMax   = pReader.ReadSingle();
                this.fCircuitBoardLifeTempMin   = pReader.ReadSingle();
                this.fCircuitBoardLifeTempDelta = pReader.ReadSingle();
                this.fCircuitBoardLifeAtMaxTemp = pReader.ReadSingle();

                // The main tool-name bytes are held until the encoded copy is read further on,
                // because GetToolName needs both arrays to choose one.
                byte[]      pReadBytes          = new byte[TOOL_NAME_LENGTH];
                pReadBytes                      = pReader.ReadBytes(pReadBytes.Length);

                uSmoothingTemperatureCount      = pReader.ReadByte();
                wSmoothingTemperatureThreshold  = pReader.ReadUInt16();
                lAdvancedThresholdMinPoints     = pReader.ReadUInt32();

                uCuttOffDateEnabled             = pReader.ReadByte();
                pReader.ReadByte(); // filler1
                uAdcGainWarmupQuartz            = pReader.ReadByte();
                uAdcGainPiezo                   = pReader.ReadByte();

                pReader.ReadByte(); // alignment filler
                uASICApplicationMode            = pReader.ReadByte();
                uIsQMR6                         = pReader.ReadByte() == 1?true:false;
                pReader.ReadBytes(63);  //filler2

                int length = TOOL_NAME_LENGTH;

                // The copy is read using the actual length of the main field; GetToolName then
                // XOR-decodes it in place.
                byte[] pReadBytesCopy           = new byte[length];
                pReadBytesCopy                  = pReader.ReadBytes(pReadBytes.Length);

                // When neither checksum matches, GetToolName returns an empty string, Array.Copy
                // copies nothing, and szToolTypeName keeps its earlier contents. An accepted name
                // still carries its checksum byte as the final character.
                char[] tmpToolName = GetToolName(pReadBytes,pReadBytesCopy).ToCharArray();
                Array.Copy(tmpToolName, 0, szToolTypeName, 0, Math.Min(tmpToolName.Length, szToolTypeName.Length));

                uStorageFrequency               = pReader.ReadByte();
                mFlashMeasureDuration           = pReader.ReadUInt16();

                lSerialNumberCopy2              = pReader.ReadInt32();
                // Both sub-type and capacity pairs go only into the copy fields; uToolSubType and
                // wMemoryCapacity are not set from them here.
                uToolSubTypeCopy1               = pReader.ReadByte();
                wMemoryCapacityCopy1            = pReader.ReadUInt16();

                uToolSubTypeCopy2               = pReader.ReadByte();
                wMemoryCapacityCopy2            = pReader.ReadUInt16();

                // These 4 bytes (signature, then checksum) are the only ones besides the version
                // byte that CalcEnvironmentChecksum leaves out.
                wSignature                      = pReader.ReadUInt16();   
                wChecksum                       = pReader.ReadUInt16();   

                // The temperature column is not in the stream. It is filled as 5 × (index + 1), so
                // index 0 gets 5 and index 3 gets 20. The arrays must hold at least
                // xConsumptionTableSizeHT entries, which after Reset means the arrays taken from
                // the settings.
                for (int i = 0; i < clConst.xConsumptionTableSizeHT; i++)
                {
                    bgfConsumptionTemperature[i]    = 5 * (i+1);
                    bgfConsumptionAcquisition[i]    = pReader.ReadSingle();
                }
                for (int i = 0; i < clConst.xConsumptionTableSizeHT; i++)
                    bgfConsumptionStandby[i]        = pReader.ReadSingle();
                pReader.ReadBytes(26);                                                      // Unused
                // Two more coefficient records follow the 26-byte gap and are appended after the
                // first xPrm4CoefficientMatrix. This leaves the list with xPrm4CoefficientMatrix +
                // 2 entries, the count Write indexes up to.
                for (int idx = 0; idx < 2; idx++)      
                {
                    clCoefficientMatrixRecord cCoefficientRecord = new clCoefficientMatrixRecord();
                
                    for (int i=0; i<5; i++)
                        for (int j=0; j<5; j++)
                            cCoefficientRecord.afCo[i][j] = pReader.ReadDouble();
                    cCoefficientRecord.fM                   = pReader.ReadDouble();                 // masse du materiau
                    cCoefficientRecord.ctF0                 = pReader.ReadInt32();                  // Empty water frequency
                    cCoefficientRecord.fMCorrection         = pReader.ReadDouble();                 // masse du materiau
                    cCoefficientRecord.ctF0Correction       = pReader.ReadInt32();                  // Empty water frequency
                    cCoefficientRecord.ctCountMin           = pReader.ReadInt32();                  // Min for absolute measure frequency
                    cCoefficientRecord.ctCountMax           = pReader.ReadInt32();                  // Max for absolute measure frequency
                    cCoefficientRecord.ctCountMinCorrection = pReader.ReadInt32();                  // Min for absolute measure frequency
                    cCoefficientRecord.ctCountMaxCorrection = pReader.ReadInt32();                  // Max for absolute measure frequency
                    cCoefficientRecord.cOrder               = pReader.ReadSByte();                  // FUTURE : polynom order could be needed for some curve fitting methods
                    cCoefficientRecord.cOrderCorrection     = pReader.ReadSByte();                  // FUTURE : polynom order could be needed for some curve fitting methods
                    cCoefficientRecord.bUnsuccessfullCalibration = pReader.ReadByte() == 1;         // Flag set to OUI each time a calibration coefficient type record is received
                    cCoefficientRecord.fRange               = pReader.ReadDouble();                 // mechanical range of gauge (in MICRONS )                              
                    cCoefficientRecord.uStorageSize         = pReader.ReadSByte();                  // Type of pa transmited by gauge operator (pa or nt ...)
                    cCoefficientRecord.ctPA                 = pReader.ReadInt32();                  // PA in Pa
                    pReader.ReadBytes(3);                                                           // Unused
                
                    clCoefficientMatrix.Add(cCoefficientRecord);
                }

                // The serial number is settled last, once both masked copies are known. It becomes
                // -1 when no two of the three stored values agree.
                lSerialNumber                   = ExtractSerialNumber(lSerialNumber, lSerialNumberCopy1, lSerialNumberCopy2);
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Emits the fields in the order ParseFromReader reads them, using zero-filled arrays for
        /// every unused or alignment gap. wSignature and wChecksum are written as currently held;
        /// this method does not compute them. Any exception, such as a null sensor name or too few
        /// coefficient records, returns false, and bytes already written stay in the stream.
        /// </summary>
        internal override bool Write(BinaryWriter pWriter)
        {
            byte[] pWriteBytes      = null;

            try
            {
                // Both masked copies are derived from lSerialNumber before writing starts, because
                // copy 1 goes out mid-block and copy 2 near the end. Applying the same XOR mask
                // again on read restores each one.
                lSerialNumberCopy1              = lSerialNumber;
                lSerialNumberCopy2              = lSerialNumber;
                lSerialNumberCopy1              ^= (Int32)clConst.xPrm4SerialNumberMask1;
                lSerialNumberCopy2              ^= (Int32)clConst.xPrm4SerialNumberMask2;

                pWriter.Write(uVersion);                                                // Version Number
                pWriter.Write(lSerialNumber);                                           // Serial number

                for (int idx=0 ; idx<clConst.xPrm4Sensor ; idx++)
                {
                    clSensorEnvRecord mSensorRecord = clSensorEnv[idx];
                    // Names longer than 12 characters are truncated and shorter ones padded with
                    // '\0'. The layout assumes these 12 characters become 12 bytes, which holds
                    // for ASCII text under the writer's encoding.
                    char[] charArray                = new char[12];
                    char[] sensorName               = mSensorRecord.zsName.ToCharArray();
                    int length                      = Math.Min(charArray.Length, sensorName.Length);
                    Array.Copy(sensorName, 0, charArray, 0, length);
                    pWriter.Write(charArray);                                           // utci
                    pWriter.Write(mSensorRecord.uCoefficientTable);                     // ui8
                    pWriter.Write(mSensorRecord.bOffOn ? (byte)1 : (byte)0);            // utci
                    pWriter.Write((byte)mSensorRecord.eSensorType);                     // utci
                    pWriter.Write(mSensorRecord.af0);                                   // fp32
                    pWriter.Write(mSensorRecord.af1);                                   // fp32
                    pWriter.Write(mSensorRecord.af2);                                   // fp32
                    pWriter.Write(mSensorRecord.uCorrection);                           // ui8
                    pWriter.Write(mSensorRecord.bShow ? (byte)1 : (byte)0);             // utci
                    pWriteBytes = new byte[8];
                    pWriter.Write(pWriteBytes);                                         // Unused 
                }

                // Only the first xPrm4CoefficientMatrix records go here; the two trailing records
                // are written after filler3.
                for (int i = 0; i < clConst.xPrm4CoefficientMatrix; i++)
                {
                    clCoefficientMatrixRecord cCoefficientRecord = clCoefficientMatrix[i];
                    for (int j = 0; j < 5; j++)
                        for (int k = 0; k < 5; k++)
                            pWriter.Write(cCoefficientRecord.afCo[j][k]);                   // fp64
                    pWriter.Write(cCoefficientRecord.fM);                                   // fp64
                    pWriter.Write(cCoefficientRecord.ctF0);                                 // ui32
                    pWriter.Write(cCoefficientRecord.fMCorrection);                         // fp64
                    pWriter.Write(cCoefficientRecord.ctF0Correction);                       // ui32
                    pWriter.Write(cCoefficientRecord.ctCountMin);                           // ui32
                    pWriter.Write(cCoefficientRecord.ctCountMax);                           // ui32
                    pWriter.Write(cCoefficientRecord.ctCountMinCorrection);                 // ui32
                    pWriter.Write(cCoefficientRecord.ctCountMaxCorrection);                 // ui32
                    pWriter.Write(cCoefficientRecord.cOrder);                               // char
                    pWriter.Write(cCoefficientRecord.cOrderCorrection);                     // char
                    pWriter.Write(cCoefficientRecord.bUnsuccessfullCalibration ? (byte)1 : (byte)0);    // bool
                    pWriter.Write(cCoefficientRecord.fRange);                               // fp64
                    pWriter.Write(cCoefficientRecord.uStorageSize);                         // ui8
                    pWriter.Write(cCoefficientRecord.ctPA);                                 // ui32
                    pWriteBytes = new byte[3];                                              // A structure is aligned to its longest basic type
                    pWriter.Write(pWriteBytes);                                             // Unused 
                }

                pWriter.Write(clDate.GetDaysFromDateTime(daLastCalibration));           // ui16
                pWriteBytes = new byte[4];                                              // Unused
                pWriter.Write(pWriteBytes);                                             // ui32 align
                pWriter.Write(lSerialNumberCopy1);                                      // ssn
                pWriter.Write(uStorageType);                                            // utci
                pWriter.Write(clDate.GetDaysFromDateTime(daLockDate));                  // ui16
                pWriteBytes = new byte[1]; // Unused
                pWriter.Write(pWriteBytes);                                             // align

                // All minima, then all maxima, matching the read order.
                for (int i = 0; i < clConst.xPrm4Sensor; i++)
                    pWriter.Write(clSensorEnv[i].iRangeMin);
                for (int i = 0; i < clConst.xPrm4Sensor; i++)
                    pWriter.Write(clSensorEnv[i].iRangeMax);

                pWriter.Write(wDefaultWarmup);                                          // ui16
                pWriter.Write(uSmoothingCount);                                         // ui8
                pWriter.Write(wSmoothingThreshold);                                     // ui16
                pWriter.Write(wConsoAnaOff);                                            // ui16
                pWriter.Write(wConsoAnaOn);                                             // ui16
                pWriter.Write(lCustomerNo);                                             // ui32
                pWriter.Write(uSleepModeThreshold);                                     // ui8

                // Every allowed mode is ORed into the first byte, and the other three bytes stay
                // zero. Each mode is cast to byte, so only its low 8 bits survive.
                // AddProgrammingModes tests the same bits on read.
                byte[] b                        = new byte[4];
                foreach (eProgramMode mode in vAllowedProgrammingMode)
                    b[0] |= (byte)mode;
                pWriter.Write(b);                                                       // ui32
                pWriter.Write(wEepromSavingRate);                                       // ui16
                pWriter.Write(clDate.GetDaysFromDateTime(daLastSetup));                 // Last setup (date)
                pWriter.Write(lAutoControlLow);                                         // ui32
                pWriter.Write(lAutoControlHigh);                                        // ui32
                pWriter.Write(bAutoControlOn ? (byte)1 : (byte)0);                      // utci
                pWriter.Write(lStopTemperature);                                        // ui32

                // The name is cut or zero-padded to exactly 12 characters.
                char[] mSensorName              = new char[12];
                clMisc.StringToArrayOfChar(ref mSensorName, mSensorRecord4.zsName);
                pWriter.Write(mSensorName);
                pWriter.Write(mSensorRecord4.uCoefficientTable);                        // ui8
                pWriter.Write(mSensorRecord4.bOffOn ? (byte)1 : (byte)0);               // utci
                pWriter.Write((byte)mSensorRecord4.eSensorType);                        // utci
                pWriter.Write(mSensorRecord4.af0);                                      // fp32
                pWriter.Write(mSensorRecord4.af1);                                      // fp32
                pWriter.Write(mSensorRecord4.af2);                                      // fp32
                pWriter.Write(mSensorRecord4.uCorrection);                              // ui8
                pWriter.Write(mSensorRecord4.bShow ? (byte)1 : (byte)0);                // utci
                pWriteBytes = new byte[8];
                pWriter.Write(pWriteBytes);                                             // Unused 

                // The extra record's range goes right after that record, not with the per-sensor
                // ranges written earlier.
                pWriter.Write(aiRangeMin4);
                pWriter.Write(aiRangeMax4);
                pWriter.Write(bUseReglageDiviseurBT);
                pWriter.Write(wReglageDiviseurBT);

                pWriter.Write(fCircuitBoardLifeTempMax);
                pWriter.Write(fCircuitBoardLifeTempMin);
                pWriter.Write(fCircuitBoardLifeTempDelta);
                pWriter.Write(fCircuitBoardLifeAtMaxTemp);

                byte[] pEncodedToolName;
                byte[] pEncodedToolNameCopy;

                // Both encodings are built from szToolTypeName up front. The plain one is written
                // here and the XORed copy only after filler2, matching where ParseFromReader reads
                // them.
                EncodeToolName(szToolTypeName, out pEncodedToolName, out pEncodedToolNameCopy);

                pWriter.Write(pEncodedToolName);

                pWriter.Write(uSmoothingTemperatureCount);
                pWriter.Write(wSmoothingTemperatureThreshold);
                pWriter.Write(lAdvancedThresholdMinPoints);

                pWriter.Write(uCuttOffDateEnabled);
                pWriter.Write(new byte[1]); // filler1
                pWriter.Write(uAdcGainWarmupQuartz);
                pWriter.Write(uAdcGainPiezo);

                pWriter.Write(new byte[1]); // alignment filler
                pWriter.Write(uASICApplicationMode);
                pWriter.Write(uIsQMR6 ? (byte)1 : (byte)0);

                pWriteBytes                     = new byte[63];
                pWriter.Write(pWriteBytes);   //filler2

                pWriter.Write(pEncodedToolNameCopy);

                pWriter.Write(uStorageFrequency);

                pWriter.Write(mFlashMeasureDuration);

                pWriter.Write(lSerialNumberCopy2);                                      // ssn

                pWriter.Write(uToolSubTypeCopy1);                                       // ui8
                pWriter.Write(wMemoryCapacityCopy1);                                    // ui16

                pWriter.Write(uToolSubTypeCopy2);                                       // ui8
                pWriter.Write(wMemoryCapacityCopy2);                                    // ui16

                // Written as held. CalcEnvironmentChecksum excludes exactly these 4 bytes, so the
                // stored sum is not part of its own input.
                pWriter.Write(wSignature);                                              // ui16
                pWriter.Write(wChecksum);                                               // ui16

                // Only the acquisition and standby tables are written; the temperature column is
                // regenerated on read.
                for (int i = 0; i < clConst.xConsumptionTableSizeHT; i++)
                    pWriter.Write(bgfConsumptionAcquisition[i]);
                for (int i = 0; i < clConst.xConsumptionTableSizeHT; i++)
                    pWriter.Write(bgfConsumptionStandby[i]);

                pWriter.Write(filler3);

                // Indexes xPrm4CoefficientMatrix and xPrm4CoefficientMatrix + 1 are the two
                // records ParseFromReader appends after the 26-byte gap, so the list must already
                // hold them.
                for (int i = clConst.xPrm4CoefficientMatrix; i < clConst.xPrm4CoefficientMatrix + 2; i++)
                {
                    clCoefficientMatrixRecord cCoefficientRecord    = clCoefficientMatrix[i];
                    for (int j = 0; j < 5; j++)
                        for (int k = 0; k < 5; k++)
                            pWriter.Write(cCoefficientRecord.afCo[j][k]);                   // fp64
                    pWriter.Write(cCoefficientRecord.fM);                                   // fp64
                    pWriter.Write(cCoefficientRecord.ctF0);                                 // ui32
                    pWriter.Write(cCoefficientRecord.fMCorrection);                         // fp64
                    pWriter.Write(cCoefficientRecord.ctF0Correction);                       // ui32
                    pWriter.Write(cCoefficientRecord.ctCountMin);                           // ui32
                    pWriter.Write(cCoefficientRecord.ctCountMax);                           // ui32
                    pWriter.Write(cCoefficientRecord.ctCountMinCorrection);                 // ui32
                    pWriter.Write(cCoefficientRecord.ctCountMaxCorrection);                 // ui32
                    pWriter.Write(cCoefficientRecord.cOrder);                               // char
                    pWriter.Write(cCoefficientRecord.cOrderCorrection);                     // char
                    pWriter.Write(cCoefficientRecord.bUnsuccessfullCalibration ? (byte)1 : (byte)0);        // utci
                    pWriter.Write(cCoefficientRecord.fRange);                               // fp64
                    pWriter.Write(cCoefficientRecord.uStorageSize);                         // ui8
                    pWriter.Write(cCoefficientRecord.ctPA);                                 // ui32
                    pWriteBytes = new byte[3];                                              // A structure is aligned to its longest basic type
                    pWriter.Write(pWriteBytes);                                             // Unused 
                }
            }
            catch(Exception ex)
            {
                return false;
            }
 
            return true;
        }
        
        /// <summary>
        /// Byte length of the two consumption tables at 4 bytes per float, taken from the arrays'
        /// current lengths; for example, two 10-entry arrays give 80. Reset can swap in arrays of
        /// other lengths, which changes the result.
        /// </summary>
        internal override int GetConsumptionCoeffSize()
        {
            return (bgfConsumptionAcquisition.Length + bgfConsumptionStandby.Length) * 4;
        }

        /// <summary>
        /// Size of one coefficient record as Write lays it out: 200 bytes for the 25 matrix
        /// doubles, 40 for two doubles and six 32-bit ints, 3 single bytes, 8 for fRange, 1 for
        /// uStorageSize, 4 for ctPA and 3 padding bytes, 259 in all.
        /// </summary>
        internal override int GetCalibrationCoeffSize()
        {
            int size = 0;

            for (int i = 0; i < 5; i++)
                for (int j = 0; j < 5; j++)
                    size += 8;                                              // sizeof(f64);
            size    += 8;                                                   // f64
            size    += 4;                                                   // ui32
            size    += 8;                                                   // f64
            size    += 4;                                                   // ui32
            size    += 4;                                                   // ui32
            size    += 4;                                                   // ui32
            size    += 4;                                                   // ui32
            size    += 4;                                                   // ui32
            size++;                                                         // c
            size++;                                                         // c
            size++;                                                         // utci 
            size    += 8;                                                   // f64
            size++;                                                         // ui8 
            size    += 4;                                                   // ui32 
            size    += 3;                                                   // Unused

            return size;
        }

        /// <summary>
        /// Loads values from a clToolSettings object and a serial-number string, then sets the
        /// version and signature constants and stamps the current time as both calibration and
        /// setup date. Sensor records, the consumption arrays and the mode list are taken by
        /// reference, so this object and pSettings share them afterwards. Any exception returns
        /// false, and fields assigned before it keep their new values.
        /// </summary>
        internal override bool Reset(clToolSettings pSettings, string pSerialNumber)
        {
            bool bResult                        = true;

            try
            {
                // Assigns by index, so clSensorEnv must already hold xPrm4Sensor entries, supplied
                // by the constructor or ParseFromReader. Slots beyond the settings' count get
                // default records.
                for (int idx = 0; idx < clConst.xPrm4Sensor; idx++)
                {
                    if (idx < pSettings.clSensorEnv.Count)
                        clSensorEnv[idx] = pSettings.clSensorEnv[idx];
                    else
                        clSensorEnv[idx] = new clSensorEnvRecord();
                }

                // Only the first xPrm4CoefficientMatrix records are replaced; the two trailing
                // records from ParseFromReader, if present, are left as they were.
                for (int idx = 0; idx < clConst.xPrm4CoefficientMatrix; idx++)        // Coefficient matrix
                {
                    if (idx < pSettings.clCoefficientMatrix.Count)
                        clCoefficientMatrix[idx] = pSettings.clCoefficientMatrix[idx];
                    else
                        clCoefficientMatrix[idx] = new clCoefficientMatrixRecord();
                }

                uStorageType                    = pSettings.uStorageType;
                daLockDate                      = clDate.GetDateTimeFromDays(pSettings.wLockDate);
                uToolSubType                    = pSettings.uToolSubType;
                wDefaultWarmup                  = pSettings.wDefaultWarmup;
                uSmoothingCount                 = pSettings.uSmoothingCount;
                wSmoothingThreshold             = pSettings.wSmoothingThreshold;
                uSmoothingTemperatureCount      = pSettings.uSmoothingTemperatureCount;
                wSmoothingTemperatureThreshold  = pSettings.wSmoothingTemperatureThreshold;
                wConsoAnaOff                    = pSettings.wConsoAnaOff;
                wConsoAnaOn                     = pSettings.wConsoAnaOn;
                lCustomerNo                     = pSettings.lCustomerNo;
                uSleepModeThreshold             = pSettings.uSleepModeThreshold;
                vAllowedProgrammingMode         = pSettings.vAllowedProgrammingMode;
                wEepromSavingRate               = pSettings.wEepromSavingRate;
                wMemoryCapacity                 = pSettings.wMemoryCapacity;
                lAutoControlLow                 = pSettings.lAutoControlLow;
                lAutoControlHigh                = pSettings.lAutoControlHigh;
                bAutoControlOn                  = pSettings.bAutoControlOn;
                lStopTemperature                = pSettings.lStopTemperature;
                wBeepDuration                   = pSettings.wBeepDuration;
                bUseReglageDiviseurBT           = pSettings.bUseReglageDiviseurBT;
                wReglageDiviseurBT              = pSettings.wReglageDiviseurBT;
                fCircuitBoardLifeTempMax        = pSettings.fCircuitBoardLifeTempMax;
                fCircuitBoardLifeTempMin        = pSettings.fCircuitBoardLifeTempMin;
                fCircuitBoardLifeTempDelta      = pSettings.fCircuitBoardLifeTempDelta;
                fCircuitBoardLifeAtMaxTemp      = pSettings.fCircuitBoardLifeAtMaxTemp;
                // The settings' temperature table replaces the generated 5, 10, 15 column,
                // although Write never emits it.
                bgfConsumptionTemperature       = pSettings._temperatures ;
                bgfConsumptionAcquisition       = pSettings._acquisitionArray ;
                bgfConsumptionStandby           = pSettings._standbyArray ;
                mFlashMeasureDuration           = pSettings.mFlashMeasureDuration;
                uStorageFrequency               = pSettings.uStorageFrequency;
                uTempoAutoStop                  = pSettings.uTempoAutoStop;

                uVersion                        = clConst.xCgm5EnvironmentVersion; 
                wSignature                      = clConst.xPrm4EnvSignature;                                     
                // mSensorRecord4 starts over as a default record, while aiRangeMin4 and
                // aiRangeMax4 keep their current values.
                mSensorRecord4                  = new clSensorEnvRecord();

                // An empty string gives serial 0. A null or non-numeric string makes Int32.Parse
                // throw, so Reset returns false after most fields have already changed.
                if (pSerialNumber != string.Empty)
                    lSerialNumber               = Int32.Parse(pSerialNumber);
                else
                    lSerialNumber               = 0;

                // The masked copies are cleared here, but Write recomputes both from lSerialNumber
                // before writing them.
                lSerialNumberCopy1              = 0;
                lSerialNumberCopy2              = 0;
                // The stored copies of the sub-type and memory capacity take the new values.
                uToolSubTypeCopy1               = uToolSubTypeCopy2 = uToolSubType;
                wMemoryCapacityCopy1            = wMemoryCapacityCopy2 = (UInt16)wMemoryCapacity;

                // The name is cut to TOOL_NAME_LENGTH characters, and shorter names leave '\0' in
                // the remaining slots. In the stream, the character in the last slot is replaced
                // by the checksum from EncodeToolName.
                szToolTypeName                  = new char[TOOL_NAME_LENGTH];
                char[] tmpToolName = pSettings.szToolName.ToCharArray();
                Array.Copy(tmpToolName, 0, szToolTypeName, 0, Math.Min(tmpToolName.Length, szToolTypeName.Length));
                daLastCalibration               = DateTime.Now;
                daLastSetup                     = DateTime.Now;
                bChecksumError                  = false;
                bStopRecordEnabled              = 0;       
            }
            catch (Exception ex)
            {
                bResult                         = false;
            }
            return bResult;
        }

        /// <summary>
        /// Chooses between the two stored name encodings. The last byte of each array is a
        /// checksum: the byte-wrapped sum of every earlier byte plus its index. The main array is
        /// tried first and the copy, XOR-decoded with 0xA5 in place, is the fallback. An empty
        /// string means neither matched or an exception occurred.
        /// </summary>
        private string GetToolName(byte[] pReadBytes, byte[] pReadBytesCopy)
        {
            byte checksum = 0;
            byte checksumCopy = 0;
            string toolName = string.Empty;
            try
            {
                // Starting at Length - 1 with a pre-decrement visits indexes Length - 2 down to 0,
                // so the checksum byte is neither summed nor decoded. For example, main bytes 'A',
                // 'B' give (65 + 0) + (66 + 1) = 132.
                int i = pReadBytesCopy.Length - 1;
                while (--i >= 0)
                {
                    pReadBytesCopy[i] ^= 0xA5;
                    checksum += (byte)((int)pReadBytes[i] + i);
                    checksumCopy += (byte)((int)pReadBytesCopy[i] + i);
                }
                // A match on the main array wins without looking at the copy.
                if (checksum == pReadBytes[pReadBytes.Length - 1])
                {
                    // ASCII decoding keeps every byte, so the checksum becomes the final character
                    // and any byte above 127 becomes '?'.
                    toolName = Encoding.ASCII.GetString(pReadBytes);
                }
                else
                {
                    // The copy's checksum is summed over its decoded bytes and compared with its
                    // raw last byte, which the loop did not XOR.
                    if (checksumCopy == (int)pReadBytesCopy[pReadBytesCopy.Length - 1])
                        toolName = Encoding.ASCII.GetString(pReadBytesCopy);
                }
            }
            catch (Exception ex)
            {
                // For example, a zero-length array makes the last-byte index -1, which throws and
                // lands here.
                toolName = string.Empty;
            }
            return toolName;
        }

        /// <summary>
        /// Rebuilds pList from the bit flags of the first byte only, in the fixed order advanced,
        /// automatic, realtime, conventional, multiwell. Bytes 1 to 3 are ignored, and clearing
        /// first means no mode from an earlier state remains.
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
        /// Builds the two name encodings Write stores: a plain byte array and a copy XORed with
        /// 0xA5, each ending in a checksum byte. Both arrays are allocated before the try, so even
        /// if encoding throws, Write still emits TOOL_NAME_LENGTH bytes for each and later offsets
        /// stay in place.
        /// </summary>
        private void EncodeToolName(char[] pToolName, out byte[] pEncodedToolName, out byte[] pEncodedToolNameCopy)
        {
            pEncodedToolName = new byte[TOOL_NAME_LENGTH];
            pEncodedToolNameCopy = new byte[TOOL_NAME_LENGTH];
            try
            {
                byte checksum;
                byte checksumCopy;

                for (int i = 0; i < pEncodedToolName.Length; i++)
                {
                    // Each char is narrowed to its low byte. pToolName needs at least
                    // TOOL_NAME_LENGTH entries; otherwise the index throws, the catch swallows it,
                    // and the rest of both arrays stays zero.
                    pEncodedToolName[i] = (byte)pToolName[i];
                    pEncodedToolNameCopy[i] = (byte)pToolName[i];
                }
                checksum = (byte)0;
                checksumCopy = (byte)0;
                // The bound comes from pToolName.Length, and indexes Length - 2 down to 0 are
                // visited. Each copy byte is XORed before it is added to checksumCopy, and
                // whatever sat in the last slot is then overwritten by the checksums.
                int j = pToolName.Length - 1;
                while (--j >= 0)
                {
                    pEncodedToolNameCopy[j] ^= (byte)0xA5;
                    checksum += (byte)((int)pEncodedToolName[j] + j);
                    checksumCopy += (byte)((int)pEncodedToolNameCopy[j] + j);
                }
                pEncodedToolName[pToolName.Length - 1] = checksum;
                pEncodedToolNameCopy[pToolName.Length - 1] = checksumCopy;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Resolves the serial number from its three stored forms by agreement. The plain value is
        /// kept if it equals either unmasked copy; otherwise the copies are used if they match each
        /// other, and -1 means no two agree. For example, plain 9999 with both copies decoding to
        /// 1234 gives 1234, and plain 1234 with copy 1 decoding to 1234 gives 1234 whatever copy 2
        /// holds.
        /// </summary>
        private int ExtractSerialNumber(int pSerialNumber, int pSerialNumberCopy1, int pSerialNumberCopy2)
        {
            // XOR with the same masks Write applies restores the plain values. The parameters are
            // copies, so the caller's fields stay masked.
            pSerialNumberCopy1 ^= (Int32)clConst.xPrm4SerialNumberMask1;
            pSerialNumberCopy2 ^= (Int32)clConst.xPrm4SerialNumberMask2;

            /*
             * If SN equals either of the 2 copies it is a valid SN which can be saved 
             */
            if (pSerialNumber == pSerialNumberCopy1)
                return pSerialNumber;
            else
            {
                if (pSerialNumber == pSerialNumberCopy2)
                    return pSerialNumber;
                else
                {
                    if (pSerialNumberCopy1 == pSerialNumberCopy2)
                        return pSerialNumberCopy1;
                    else
                        return -1;
                }
            }
        }

        /// <summary>
        /// Sums the bytes of a serialized block into 16 bits, wrapping on overflow. It leaves out
        /// byte 0 (the version) and the 4 bytes of wSignature and wChecksum. The offsets assume
        /// pEnvBytes is exactly the layout Write produces and use the current consumption table
        /// lengths.
        /// </summary>
        internal override UInt16 CalcEnvironmentChecksum(byte[] pEnvBytes)
        {
            // This local shadows the wChecksum field, so the method only returns the sum and never
            // stores it.
            UInt16 wChecksum                = (ushort)0;

            // The first range stops just before the 4 signature and checksum bytes. After them
            // come the consumption tables, 26 gap bytes and two 259-byte records. For example,
            // with 10-entry tables that tail is 80 + 26 + 518 = 624 bytes, so this loop ends at
            // Length - 628.
            for (int i = 1 ; i < pEnvBytes.Length - 4 - GetConsumptionCoeffSize() - 26 - 2 * GetCalibrationCoeffSize() ; i++)		// Not included in checksum calculation
                wChecksum                   += pEnvBytes[i] ;

            // The second range restarts right after wChecksum and runs to the end, so the whole
            // tail is included in the sum.
            int j = pEnvBytes.Length - GetConsumptionCoeffSize() - 26 - 2 * GetCalibrationCoeffSize();
            for (int i = j; i < pEnvBytes.Length; i++)  // Last ones written should remain unchanged !
            {
                wChecksum               += pEnvBytes[i];
            }
            return wChecksum ; 
        }
    }

}

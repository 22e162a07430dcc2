/*
 * Turns raw byte buffers received from a tool into typed structures and decoded data points. Most
 * structure kinds come in two overloads: one that wraps a byte array in a MemoryStream and
 * BinaryReader, then closes them, and one that asks clStructureFactory for the object matching the
 * tool type and lets it parse itself. Both return null when the factory knows no such tool type or
 * parsing fails. ParseRawData cuts a sample buffer into fixed-width words and RawdataToPoint
 * decodes each word into a sensor number and a count, using a bit layout chosen by storage width
 * and tool type. It then hides samples whose sensor is out of range or whose value is blank.
 * Callers share one parser obtained through GetInstance.
 */
using System;
using System.IO;
using TordaVik.Utils;


namespace TordaVik.GaugeStructure
{
    /// <summary>
    /// Parses the data structures read from a tool.
    /// </summary>
    internal class clDataParser
    {
        // ***********************
        // ** Private attributes *
        // ***********************
        private static clDataParser mUniqueInstance;

        /// <summary>
        /// Private so that instances come only from GetInstance.
        /// </summary>
        private clDataParser() { }

        public static clDataParser GetInstance()
        {
            if (mUniqueInstance == null)
            {
                mUniqueInstance = new clDataParser();
            }

            return mUniqueInstance;
        }

        /// <summary>
        /// Any exception, including one from building the MemoryStream, yields null; the finally
        /// block closes the reader and then the stream whether or not parsing succeeded.
        /// </summary>
        internal clSpec ParseToolSpec(byte[] pData)
        {
            clSpec NewSpec = null;

            System.IO.MemoryStream mem = null;
            System.IO.BinaryReader mem_reader = null;

            try
            {
                mem = new MemoryStream(pData);
                mem_reader = new System.IO.BinaryReader(mem);

                NewSpec = ParseToolSpec(mem_reader);
            }
            catch (Exception)
            {
                NewSpec = null;
            }
            finally
            {
                if (mem_reader != null) mem_reader.Close();
                if (mem != null) mem.Close();
            }

            return NewSpec;
        }

        /// <summary>
        /// Parses a tool's specification contained in the reader
        /// </summary>
        /// <param name="pReader">Data buffer reader</param>
        /// <returns>The tool's specification</returns>
        internal clSpec ParseToolSpec(System.IO.BinaryReader pReader)
        {
            // Built directly instead of through the factory, which is why this parse needs no tool
            // type.
            clSpec NewSpec = new clSpec();

            if (NewSpec.ParseFromStream(pReader) == false)
                return null;

            return NewSpec;
        }

        /// <summary>
        /// Parses the header of a tool's dump packet received from the logger
        /// </summary>
        /// <param name="pReader">Data buffer reader</param>
        /// <returns>The tool's dump header</returns>
        internal clDumpHeader ParseDumpHeader(System.IO.BinaryReader pReader)
        {
            clDumpHeader NewDumpHeader = new clDumpHeader();

            if (NewDumpHeader.ParseFromReader(pReader) == false)
                return null;

            return NewDumpHeader;
        }

        /// <summary>
        /// Parses a tool's fixed setup contained in the reader
        /// </summary>
        /// <param name="pReader">Data buffer reader</param>
        /// <returns>The tool's fixed setup</returns>
        internal clSyst ParseToolSyst(System.IO.BinaryReader pReader, byte pToolType)
        {
            clSyst NewSyst;

            // The factory returns the subclass for the tool type; the next check covers both an
            // unknown type (null) and a failed parse, and short-circuits so ParseFromReader is
            // never called on null.
            NewSyst = clStructureFactory.GetInstance().GetToolSyst(pToolType);

            if (NewSyst == null || NewSyst.ParseFromReader(pReader) == false)
                return null;

            return NewSyst;
        }

        internal clSyst ParseToolSyst(byte[] pBytes, byte pToolType)
        {
            clSyst NewSyst = null;

            System.IO.MemoryStream mem = null;
            System.IO.BinaryReader mem_reader = null;

            try
            {
                mem = new MemoryStream(pBytes);
                mem_reader = new System.IO.BinaryReader(mem);

                NewSyst = ParseToolSyst(mem_reader, pToolType);
            }
            catch (Exception)
            {
                NewSyst = null;
            }
            finally
            {
                if (mem_reader != null) mem_reader.Close();
                if (mem != null) mem.Close();
            }

            return NewSyst;
        }

        /// <summary>
        /// Parses a tool's parameters contained in the reader
        /// </summary>
        /// <param name="pReader">Data buffer reader</param>
        /// <returns>The tool's parameters</returns>
        internal clParam ParseToolParam(System.IO.BinaryReader pReader, byte pToolType)
        {
            clParam NewParam = clStructureFactory.GetInstance().GetToolParam(pToolType);

            if (NewParam == null || NewParam.ParseFromReader(pReader) == false)
                return null;

            return NewParam;
        }

        internal clParam ParseToolParam(byte[] pReadbytes, byte pToolType)
        {
            clParam NewParam = null;

            System.IO.MemoryStream mem = null;
            System.IO.BinaryReader mem_reader = null;

            try
            {
                mem = new MemoryStream(pReadbytes);
                mem_reader = new System.IO.BinaryReader(mem);

                NewParam = ParseToolParam(mem_reader, pToolType);
            }
            catch (Exception)
            {
                NewParam = null;
            }
            finally
            {
                if (mem_reader != null) mem_reader.Close();
                if (mem != null) mem.Close();
            }

            return NewParam;
        }

        /// <summary>
        /// Parses a tool's mark table contained in the reader
        /// </summary>
        /// <param name="pReader">Data buffer reader</param>
        /// <returns>The tool's mark table</returns>
        internal clMarkTable ParseMarkTable(System.IO.BinaryReader pReader, byte pToolType)
        {
            clMarkTable NewMarkTable = clStructureFactory.GetInstance().GetMarkTable(pToolType);

            if (NewMarkTable == null || NewMarkTable.ParseFromReader(pReader) == false)
                return null;

            return NewMarkTable;
        }

        /// <summary>
        /// Unlike the other byte-array overloads there is no try/catch here, so an exception raised
        /// while building the stream or parsing reaches the caller.
        /// </summary>
        internal clMarkTable ParseMarkTable(byte[] pReadBytes, byte pToolType)
        {
            System.IO.MemoryStream mem = new System.IO.MemoryStream(pReadBytes);
            System.IO.BinaryReader mem_reader = new System.IO.BinaryReader(mem);

            clMarkTable NewMarkTable = ParseMarkTable(mem_reader, pToolType);

            mem_reader.Close();
            mem.Close();

            return NewMarkTable;
        }
        /// <summary>
        /// Parses a tool's environment contained in the byte array
        /// </summary>
        /// <param name="pBytes">Data buffer</param>
        /// <returns>The tool's environment</returns>
        internal clEnv ParseToolEnv(byte[] pBytes, byte pToolType)
        {
            clEnv NewEnv = null;

            System.IO.MemoryStream mem = null;
            System.IO.BinaryReader mem_reader = null;

            try
            {
                mem = new MemoryStream(pBytes);
                mem_reader = new System.IO.BinaryReader(mem);

                NewEnv = ParseToolEnv(mem_reader, pToolType);
            }
            catch (Exception)
            {
                NewEnv = null;
            }
            finally
            {
                if (mem_reader != null) mem_reader.Close();
                if (mem != null) mem.Close();
            }

            return NewEnv;
        }

        /// <summary>
        /// Parses a tool's environment contained in the reader
        /// </summary>
        /// <param name="pReader">Data buffer reader</param>
        /// <returns>The tool's environment</returns>
        internal clEnv ParseToolEnv(System.IO.BinaryReader pReader, byte pToolType)
        {
            clEnv NewEnv = clStructureFactory.GetInstance().GetToolEnv(pToolType);

            if (NewEnv == null || NewEnv.ParseFromReader(pReader) == false)
                return null;

            return NewEnv;
        }

        /// <summary>
        /// Parses a tool's beep block contained in the byte array
        /// </summary>
        /// <param name="pReadBytes">Data buffer</param>
        /// <returns>The tool's beep block</returns>
        internal clBeepBlock ParseToolBeep(byte[] pReadBytes, byte pToolType, System.DateTime pdtReceived)
        {
            // The factory picks the clBeepBlock subclass whose layout matches pToolType.
            clBeepBlock NewBeep = clStructureFactory.GetInstance().GetToolBeep(pToolType);
            System.IO.MemoryStream mem = new System.IO.MemoryStream(pReadBytes);
            System.IO.BinaryReader mem_reader = new System.IO.BinaryReader(mem);

            // The timestamp is assigned before parsing because the byte stream does not carry it
            // and GetString prints it first.
            if (NewBeep != null)
                NewBeep.dtReceived = pdtReceived;

            if (NewBeep == null || NewBeep.ParseFromReader(mem_reader) == false)
                return null;

            mem_reader.Close();
            mem.Close();

            return NewBeep;
        }

        /// <summary>
        /// Parses a tool's dataset contained in the raw data buffer
        /// </summary>
        /// <param name="pRawData">Raw data buffer</param>
        /// <param name="pStorageType">The tool's storage type (in bytes)</param>
        /// <param name="pToolType">The tool's type</param>
        /// <param name="pEnv">The tool's environment</param>
        /// <param name="pDataPointer">The tool's data size (in bytes)</param>
        /// <param name="pConvertedPoints">The converted points</param>
        /// <returns>Success value</returns>
        internal bool ParseRawData(byte[] pRawData, byte pStorageType, teToolType pToolType, clEnv pEnv, uint pDataPointer, out clDataPoint[] pConvertedPoints)
        {
            bool bSuccess = true;

            pConvertedPoints = null;
            try
            {
                // Point count is an integer division: 10 bytes at width 3 gives 3 points and the
                // last byte is ignored. A width of 0 throws DivideByZeroException here, which is
                // caught, so the method returns false with pConvertedPoints still null.
                pConvertedPoints = new clDataPoint[pDataPointer / pStorageType];
                for (int i = 0; i < pConvertedPoints.Length; i++)
                {
                    pConvertedPoints[i] = new clDataPoint();
                    // A new four-byte buffer for each point keeps the unused high bytes zero for
                    // widths under 4; a width above 4 makes the copy below throw, which ends the
                    // loop with false and a partly filled array.
                    byte[] adtaDataPoint = new byte[4];

                    // The sample for point i starts at byte i * width; if pRawData is shorter than
                    // pDataPointer the copy throws and the method returns false.
                    Array.Copy(pRawData, (i * pStorageType), adtaDataPoint, 0, pStorageType);
                    long lFilteredRaw = clByteConversion.BytesToInteger(adtaDataPoint, true);
                    // The &= records a failed conversion but does not stop the loop, so every
                    // point still gets an entry and later points are still decoded.
                    bSuccess &= RawdataToPoint(pToolType, pStorageType, lFilteredRaw, pEnv, out pConvertedPoints[i]);
                }
            }
            catch (Exception exc)
            {
                bSuccess = false;
            }

            return bSuccess;
        }

        /// <summary>
        /// Parses a tool's statistics contained in the reader
        /// </summary>
        /// <param name="pReader">Data buffer reader</param>
        /// <returns>The tool's statistics</returns>
        internal clStat ParseToolStat(System.IO.BinaryReader pReader, byte pToolType)
        {
            clStat NewStat = clStructureFactory.GetInstance().GetToolStat(pToolType);

            if (NewStat == null || NewStat.ParseFromReader(pReader) == false)
                return null;

            return NewStat;
        }

        /// <summary>
        /// No try/catch here either, so exceptions from stream creation or parsing propagate to the
        /// caller.
        /// </summary>
        internal clStat ParseToolStat(byte[] pReadBytes, byte pToolType)
        {
            System.IO.MemoryStream mem = new System.IO.MemoryStream(pReadBytes);
            System.IO.BinaryReader mem_reader = new System.IO.BinaryReader(mem);

            clStat NewStat = ParseToolStat(mem_reader, pToolType);

            mem_reader.Close();
            mem.Close();

            return NewStat;
        }

        /// <summary>
        /// Converts a tool's raw data value into a point
        /// </summary>
        /// <param name="AeToolType">The tool's type</param>
        /// <param name="AuStorageType">The tool's storage type (in bytes)</param>
        /// <param name="AlRawdata">The raw data value</param>
        /// <param name="pEnv">The tool's environment</param>
        /// <param name="pDataPoint">The converted point</param>
        /// <returns>Success value</returns>
        private bool RawdataToPoint(teToolType AeToolType, byte AuStorageType, long AlRawdata, clEnv pEnv, out clDataPoint pDataPoint)
        {
            // A new point starts with SensorNumber -1; if no case below matches the tool type, -1
            // remains and the range check after the switch hides the point.
            pDataPoint = new clDataPoint();

            switch (AuStorageType)
            {
                case 2:
                    switch (AeToolType)
                    {
                        case teToolType.TL_MICROLOG:    // Microlog
                        case teToolType.TL_MICROLOGc:   // Microlog mk4 & mk5 & HT (80m & 150m)
                        case teToolType.TL_MICROLOGd:
                        case teToolType.TL_MICROLOGb:   // Microlog HP/HT
                        case teToolType.TL_MICROLOGe:   // Microlog iHT & AToolR3/3M
                            // Bit 15 says whether a sensor field is present. 0xC123 has bits 15
                            // and 14 set, giving sensor 2 and count 0x0123 (291), while 0x1234
                            // gives sensor 0 and count 0x1234. Other tool types with width 2 match
                            // no case and stay at -1.
                            if ((AlRawdata & 0x8000) != 0)
                            {
                                pDataPoint.SensorNumber = (sbyte)(((AlRawdata & 0x4000) >> 14) + 1);
                                pDataPoint.Count = AlRawdata & 0x3FFF;
                            }
                            else
                            {
                                pDataPoint.SensorNumber = 0;
                                pDataPoint.Count = AlRawdata & 0x7FFF;
                            }
                            break;
                    }
                    break;
                case 3:
                    switch (AeToolType)
                    {
                        case teToolType.TL_MICROLOG:    // Microlog
                        case teToolType.TL_MICROLOGc:   // Microlog mk4 & mk5 & HT (80m & 150m)
                            // Same scheme widened to 24 bits: 0xC00010 has bits 23 and 22 set,
                            // giving sensor 2 and count 0x10 (16).
                            if ((AlRawdata & 0x800000) != 0)
                            {
                                pDataPoint.SensorNumber = (sbyte)(((AlRawdata & 0x400000) >> 22) + 1);
                                pDataPoint.Count = AlRawdata & 0x3FFFFF;
                            }
                            else
                            {
                                pDataPoint.SensorNumber = 0;
                                pDataPoint.Count = AlRawdata & 0x7FFFFF;
                            }
                            break;
                        case teToolType.TL_DEPTHOLOG:
                            pDataPoint.SensorNumber = 0;
                            // Sign and magnitude: bit 23 is the sign, so 0x800010 gives count -16
                            // and 0x000010 gives 16.
                            if ((AlRawdata & 0x800000) != 0)
                                pDataPoint.Count = -(AlRawdata & 0x7FFFFF);
                            else
                                pDataPoint.Count = AlRawdata;
                            break;
                        case teToolType.TL_CGM:         // CGM stress and load
                        case teToolType.TL_CGMBF:
                        case teToolType.TL_PRTRQUARTZ:  // PRT4Q
                        case teToolType.TL_IGAUGEQUARTZ:// IGQ4
                        case teToolType.TL_CGM4B:
                        case teToolType.TL_CGM4HT:
                        case teToolType.TL_CGM4N:       // HighT
                        case teToolType.TL_PRM5:
                        case teToolType.TL_PRM5U:
                        case teToolType.TL_IGAUGE2:     // New IGP mk2
                        case teToolType.TL_IQUARTZ5:    // IQUARTZ5
                        case teToolType.TL_CGM5:        // CGM1
                        case teToolType.TL_IQUARTZ5xHT:
                        case teToolType.TL_HYBRID:      // Hybrid
                        case teToolType.TL_IGAUGE_HP_HT:
                        case teToolType.TL_ENDURO_NG:   // A-Tool raw data tool
                        case teToolType.TL_AMETROLOG5_075:
                        case teToolType.TL_XTA:
                            // One sensor bit above a 23-bit count: 0x812345 gives sensor 1 and
                            // count 0x012345.
                            pDataPoint.SensorNumber = (sbyte)((AlRawdata & 0x800000) >> 23);
                            pDataPoint.Count = AlRawdata & 0x7FFFFF;
                            break;
                        case teToolType.TL_FLOWLOG:
                        case teToolType.TL_MULTILOG:    // Multilog
                        case teToolType.TL_MULTILOGB:   // Multilog HP/HT
                        case teToolType.TL_FLOLOGB:
                        case teToolType.TL_TAMETROLOGB: // TA Metrolog HP/HT
                        case teToolType.TL_PRTRPIEZO:   // PRTR4P
                        case teToolType.TL_RAU:         // RAU-1(3000psi)
                        case teToolType.TL_IGAUGEPIEZO: // IGP4P
                        case teToolType.TL_PRM4:        // PRM4
                        case teToolType.TL_SAS:
                        // At width 3 these Microlog variants use the two-bit sensor layout below,
                        // not the Microlog layout above.
                        case teToolType.TL_MICROLOGd:   // Microlog 200m
                        case teToolType.TL_MULTILOG4:   // Multilog mk4
                        case teToolType.TL_MICROLOGb:   // Microlog HP/HT
                        case teToolType.TL_MICROLOGe:   // Microlog iHT,TA/PTOOL Plus and Rplus
                        case teToolType.TL_MULTILOG5_HP_HT:
                            // Two sensor bits above a 22-bit count: 0xC00001 gives sensor 3 and
                            // count 1.
                            pDataPoint.SensorNumber = (sbyte)((AlRawdata & 0xC00000) >> 22);
                            pDataPoint.Count = AlRawdata & 0x3FFFFF;
                            break;
                        case teToolType.TL_PRM2:        // PRM2
                        default:                        // Default
                            // Four sensor bits above a 20-bit count: 0x312345 gives sensor 3 and
                            // count 0x12345.
                            pDataPoint.SensorNumber = (sbyte)((AlRawdata & 0xF00000) >> 20);
                            pDataPoint.Count = AlRawdata & 0xFFFFF;
                            break;
                    }
                    break;
                case 4:
                    switch (AeToolType)
                    {
                        case teToolType.TL_DEPTHOLOG4:
                            pDataPoint.SensorNumber = 0;
                            // 32-bit sign and magnitude: 0x80000005 gives count -5.
                            if ((AlRawdata & 0x80000000) != 0)
                                pDataPoint.Count = -(AlRawdata & 0x7FFFFFFF);
                            else
                                pDataPoint.Count = AlRawdata;
                            break;
                        default:
                            // Top nibble is the sensor and the low 28 bits the count: 0x20000010
                            // gives sensor 2 and count 16.
                            pDataPoint.SensorNumber = (sbyte)((AlRawdata & 0xF0000000) >> 28);
                            pDataPoint.Count = AlRawdata & 0x0FFFFFFF;
                            break;
                    }
                    break;
                default:
                    // Widths other than 2, 3 or 4 cannot be decoded; this is the only false
                    // return, and ParseRawData folds it into its result.
                    pDataPoint.SensorNumber = 0;
                    pDataPoint.Count = 0;
                    return false;
            }

            // Valid sensors run from 0 up to, but not including, GetSensorCountMax for the tool
            // type; anything else, including the -1 left by an unmatched case, is hidden and reset
            // to sensor 0.
            if (pDataPoint.SensorNumber < 0 || pDataPoint.SensorNumber >= clGaugeUtil.GetSensorCountMax(AeToolType))
            {
                pDataPoint.Hidden = true;
                pDataPoint.SensorNumber = 0;
            }
            else
            {
                // The blank-sample check applies to widths 2 and 3 only; raw 0 or 0xFFFFFF marks
                // an empty sample.
                if (AuStorageType != 4)
                {
                    if (AlRawdata == 0xFFFFFF || AlRawdata == 0)
                    {
                        bool bIsMl4Compliant = false;
                        switch (AeToolType)
                        {
                            case teToolType.TL_MULTILOG:
                            case teToolType.TL_MULTILOGB:
                            case teToolType.TL_MULTILOG4:
                                bIsMl4Compliant = true;
                                break;
                        }
                        // Multilog, Multilog B and Multilog mk4 keep a blank sample when that
                        // sensor's environment entry is SS_SPINNER. Because || short-circuits,
                        // pEnv is read only for those tool types, so it may be null for any other.
                        if (!bIsMl4Compliant || pEnv.clSensorEnv[pDataPoint.SensorNumber].eSensorType != eSensor.SS_SPINNER)
                        {
                            pDataPoint.Hidden = true;
                            pDataPoint.SensorNumber = 0;
                        }
                    }
                }
            }

            // Hidden points still return true: hiding is reported through the flag, not as a
            // failure.
            return true;
        }
    }

    /// <summary>
    /// A data point converted from a tool's raw data.
    /// </summary>
    public class clDataPoint
    {
        public sbyte SensorNumber;
        /// <summary>
        /// A long so that the negative counts produced by the sign-and-magnitude layouts fit.
        /// </summary>
        public long Count;
        public bool Hidden;

        /// <summary>
        /// SensorNumber starts at -1, the value RawdataToPoint leaves when no layout applies, which
        /// its range check then hides.
        /// </summary>
        public clDataPoint()
        {
            Hidden		= false;
            Count		= 0;
            SensorNumber= -1;
        }
    }
}

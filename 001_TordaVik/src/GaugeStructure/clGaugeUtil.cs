/*
 * Static lookups and text parsers for tool and sensor data. Tool-type bytes become enum values,
 * display names and memory counts, and sensor description text becomes an eSensor value. Sensor
 * types map to measured quantities through an index table, which lets a sensor list be searched by
 * measurement. All state is read-only static tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TordaVik.Utils;

namespace TordaVik.GaugeStructure
{
    public static class clGaugeUtil
    {


        /// <summary>
        /// Indexed by the numeric eSensor value; the position of each entry, not its comment,
        /// decides which measurement a sensor type reports.
        /// </summary>
        private static teMeasureType[] GaeSensorMeasureType = new teMeasureType[]{
		    teMeasureType.M_NONE,			//SS_NONE
		    teMeasureType.M_PRESSURE,		//SS_COUNT_PRESSURE
		    teMeasureType.M_TEMPERATURE,	//SS_COUNT_TEMPERATURE
		    teMeasureType.M_TEMPERATURE,	//SS_FREQUENCE_TEMPERATURE
		    teMeasureType.M_TEMPERATURE,	//SS_FREQUENCE_PRESSURE
		    teMeasureType.M_PRESSURE,		//SS_PRESSION_AD590
		    teMeasureType.M_TEMPERATURE,	//SS_TEMPERATURE_AD590
		    teMeasureType.M_WEIGHT,			//SS_WEIGHT
		    teMeasureType.M_NONE,			//SS_DUMMY
		    teMeasureType.M_NONE,			//SS_SPINNER
		    teMeasureType.M_PRESSURE,			//SS_PSEUDOSENSOR
		    teMeasureType.M_TEMPERATURE,		//SS_PT_100
		    teMeasureType.M_HUMIDITY,			//SS_COUNT_HUMIDITY
		    teMeasureType.M_RPS  ,			//SS_ANEMOMETER
		    teMeasureType.M_DEPTH,			//SS_DEPTH
		    teMeasureType.M_NONE,			//SS_FREQUENCE
		    teMeasureType.M_TENSION,			//SS_TENSION
		    teMeasureType.M_RESISTANCE			//SS_RESISTANCE
	    };

        /// <summary>
        /// Indexed directly by the raw tool-type byte, so each name's position is its type number;
        /// for example type 33 gives "SAS".
        /// </summary>
        private static String[] ToolNames = new string[]{
		    "TL_NONE",		
		    "TL_PRM2",		
		    "TL_PRM",		
		    "TL_ANY",		
		    "TL_PRM2T",  	
		    "TL_VACQ",		
		    "TL_MIVACQ", 	
		    "CGM",		
		    "PRM3",		
		    "TAMETROLOG", 	
		    "AMETROLOG",  	
		    "STERILOG",  	
		    "TL_FLOWLOG",	
		    "PT100",		
		    "DEPTHOLOG",  	
		    "TL_WATERLOG",	
		    "MULTILOG",		
		    "TL_MIAMESPECIAL",
		    "MICROLOG",  	
		    "CGMBF",		
		    "AMETROLOGBF",	
		    "MULTILOGB",  	
		    "FLOLOGB",		
		    "TAMETROLOGB",	
		    "GTIB",		
		    "MICROLOGc", 	
		    "MIT",		
		    "PRTRPIEZO", 	
		    "RAU",		
		    "PRTRQUARTZ", 	
		    "IGAUGEPIEZO", 	
		    "IGAUGEQUARTZ", 	
		    "PRM4", 		
		    "SAS",		
		    "REALTIME", 	
		    "PT100SAS", 	
		    "IGAUGECREATEC", 
		    "LMMB", 		
		    "CGM4B",		
		    "MICROLOGd", 	
		    "TRIGGER",		
		    "POWERSUPPLY",	
		    "CGMB2",		
		    "ECOUTEUR", 	
		    "STERILOGb", 	
		    "CGMC",		
		    "CGM4HT",		
		    "MULTILOG4", 	
		    "MICROLOGb", 	
		    "MICROLOGe", 	
		    "DEPTHOLOG4",	
		    "CGM4N",		
        	"PRM5",
        	"PRM5U",
        	"IGAUGE2",
        	"IQUARTZ5",
        	"CGM5",
        	"IQUARTZ5xHT",
        	"HYBRID",
        	"IGAUGE_HPHT",
        	"MUM",
        	"DAD",
        	"ENDURO_NG",
        	"MULTILOG5_HPHT",
        	"AMetrolog075",	
	    };

        public static int GetNumberOfMemoryFromToolType(byte pToolType)
        {
            return GetNumberOfMemoryFromToolType_p(pToolType);
        }

        public static String GetToolNameFromType(byte pToolType)
        {
            return GetToolNameFromType_p(pToolType);
        }

        internal static void ParseProgrammingModes(String pProgrammingString, List<eProgramMode> pList)
        {
            ParseProgrammingModes_p(pProgrammingString, pList);
        }

        internal static eSensor ParseSensorType(String pSensorType)
        {
            return ParseSensorType_p(pSensorType);
        }

        internal static int FindSensorFromMeasure(List<clSensorEnvRecord> pSensors, teMeasureType AeMeasureType, SByte AcIgnoreSensorNo)
        {
            return FindSensorFromMeasure_p(pSensors, AeMeasureType, AcIgnoreSensorNo);
        }

        /// <summary>
        /// Maps 0 to 0, 1 to 0xFF and any other value to one less, so 5 becomes 4.
        /// </summary>
        internal static Byte SetToolFlag(byte Ab)
        {
            switch (Ab)
            {
                case 0:
                    return 0;
                case 1:
                    return 0xFF;
                default:
                    return (Byte)(Ab - 1);
            }
        }

        /// <summary>
        /// MULTILOG4 uses its own sensor limit; every other tool type gets the PRM4 limit.
        /// </summary>
        internal static UInt32 GetSensorCountMax(teToolType pToolType)
        {
            switch (pToolType)
            {
                case teToolType.TL_MULTILOG4:
                    return clConst.xMultilog4Sensor;
                default:
                    return clConst.xPrm4Sensor;
            }
        }

        /// <summary>
        /// Parses the byte's decimal text, so a number with no named teToolType member still
        /// converts to that numeric value instead of failing.
        /// </summary>
        internal static teToolType ConvertToolType(byte pToolType)
        {
            return (teToolType)Enum.Parse(typeof(teToolType), pToolType.ToString(), false);
        }

        /// <summary>
        /// Any byte past the end of the name table gives "Unknown" instead of throwing.
        /// </summary>
        private static String GetToolNameFromType_p(byte pToolType)
        {
            if (pToolType < ToolNames.Length)
                return ToolNames[pToolType];
            else
                return "Unknown";
        }

        /// <summary>
        /// Linear scan that returns the index of the first sensor measuring the requested quantity,
        /// skipping the sensor at AcIgnoreSensorNo, or -1 if none matches. Passing -1 as the ignore
        /// index skips nothing, because the counter starts at 0.
        /// </summary>
        private static int FindSensorFromMeasure_p(List<clSensorEnvRecord> pSensors, teMeasureType AeMeasureType, SByte AcIgnoreSensorNo)
        {
            SByte i = 0;
            while (i < pSensors.Count)
            {
                if (i == AcIgnoreSensorNo)
                {
                    //rien à faire
                }
                else if (GetSensorMeasureType(pSensors[i].eSensorType) == AeMeasureType)
                    return (int)i;
                    
                i++;
            }

            return -1;
        }

        private static teMeasureType GetSensorMeasureType(eSensor AeSensorType)
        {
            // Sensor values outside the table count as M_NONE, so they never match a real
            // measurement.
            if (AeSensorType < 0 || (int)AeSensorType >= GaeSensorMeasureType.Length)
                return teMeasureType.M_NONE;

            return GaeSensorMeasureType[(int)AeSensorType];
        }

        /// <summary>
        /// Every test runs in order and the last match wins, so "Count Temp AD590" first matches
        /// SS_COUNT_TEMPERATURE and then SS_TEMPERATURE_AD590. Matching is case-sensitive, and text
        /// with no known keyword gives SS_NONE.
        /// </summary>
        private static eSensor ParseSensorType_p(string pSensorType)
        {
            eSensor lRetVal = eSensor.SS_NONE;

            if (pSensorType.IndexOf("Count") >= 0 && pSensorType.IndexOf("Pres") >= 0)
            {
                lRetVal = eSensor.SS_COUNT_PRESSURE;
            }    
            if (pSensorType.IndexOf("Count") >= 0 && pSensorType.IndexOf("Temp") >= 0)
            {
                lRetVal = eSensor.SS_COUNT_TEMPERATURE;
            }    
            if (pSensorType.IndexOf("Freq") >= 0 && pSensorType.IndexOf("Pres") >= 0)
            {
                lRetVal = eSensor.SS_FREQUENCY_PRESSURE;
            }    
            if (pSensorType.IndexOf("Freq") >= 0 && pSensorType.IndexOf("Temp") >= 0)
            {
                lRetVal = eSensor.SS_FREQUENCY_TEMPERATURE;
            }    
            if (pSensorType.IndexOf("Anemometer") >= 0)
            {
                lRetVal = eSensor.SS_ANEMOMETER;
            }    
            if (pSensorType.IndexOf("Humidity") >= 0)
            {
                lRetVal = eSensor.SS_COUNT_HUMIDITY;
            }    
            if (pSensorType.IndexOf("Depth") >= 0)
            {
                lRetVal = eSensor.SS_DEPTH;
            }    
            if (pSensorType.IndexOf("Pres") >= 0 && pSensorType.IndexOf("AD590") >= 0)
            {
                lRetVal = eSensor.SS_PRESSION_AD590;
            }    
            if (pSensorType.IndexOf("Temp") >= 0 && pSensorType.IndexOf("AD590") >= 0)
            {
                lRetVal = eSensor.SS_TEMPERATURE_AD590;
            }    
            if (pSensorType.IndexOf("Tens") >= 0 && pSensorType.IndexOf("AD590") >= 0)
            {
                lRetVal = eSensor.SS_TENSION;
            }    
            if (pSensorType.IndexOf("Thermocouple") >= 0)
            {
                lRetVal = eSensor.SS_THERMOCOUPLE;
            }    
            if (pSensorType.IndexOf("PT-100") >= 0)
            {
                lRetVal = eSensor.SS_PT_100;
            }    
            if (pSensorType.IndexOf("Weight") >= 0)
            {
                lRetVal = eSensor.SS_WEIGHT;
            }    
            if (pSensorType.IndexOf("Dummy") >= 0)
            {
                lRetVal = eSensor.SS_DUMMY;
            }    
            if (pSensorType.IndexOf("Spinner") >= 0)
            {
                lRetVal = eSensor.SS_SPINNER;
            }    
            if (pSensorType.IndexOf("PseudoSensor") >= 0)
            {
                lRetVal = eSensor.SS_PSEUDOSENSOR;
            }    
            if (pSensorType.IndexOf("Resistance") >= 0)
            {
                lRetVal = eSensor.SS_RESISTANCE;
            }    

            return lRetVal;
        }

        /// <summary>
        /// PRM5, PRM5U, CGM5, HYBRID, MULTILOG5 HP/HT and AMETROLOG5 075 hold two memories, and
        /// every other tool type holds one; clDump's parameter memory size scales with this count.
        /// </summary>
        private static int GetNumberOfMemoryFromToolType_p(byte pToolType)
        {
            teToolType lToolType = ConvertToolType(pToolType);

            switch  (lToolType)
            {
                case teToolType.TL_PRM5: 
                case teToolType.TL_PRM5U:      
                case teToolType.TL_CGM5:		
                case teToolType.TL_HYBRID:
                case teToolType.TL_MULTILOG5_HP_HT:
                case teToolType.TL_AMETROLOG5_075:
                    return 2;
            }

            return 1;
        }

        /// <summary>
        /// Replaces the list contents with the modes named in a comma-separated string. Each entry
        /// must match exactly, with the same case and no surrounding spaces, since nothing is
        /// trimmed, so "Conventional, Advanced" yields only PG_CONVENTIONAL. Unknown entries are
        /// skipped, repeated names are added again, and a null list leaves the method doing
        /// nothing.
        /// </summary>
        private static void ParseProgrammingModes_p(String pProgrammingString, List<eProgramMode> pList)
        {
            if (pList == null)
                return;

            pList.Clear();
            String[] lProgrammingTable = pProgrammingString.Split(new char[] { ',' });
            
            for (int i = 0; i < lProgrammingTable.Length; i++)
            {
                if (lProgrammingTable[i] == "Conventional")
                    pList.Add(eProgramMode.PG_CONVENTIONAL);
                if (lProgrammingTable[i] == "Advanced")
                    pList.Add(eProgramMode.PG_ADVANCED);
                if (lProgrammingTable[i] == "Automatic")
                    pList.Add(eProgramMode.PG_AUTOMATIC);
                if (lProgrammingTable[i] == "Clock Module") 
                    pList.Add(eProgramMode.PG_REALTIME);
                if (lProgrammingTable[i] == "Multi Well") 
                    pList.Add(eProgramMode.PG_MULTIWELL);
            }
        }
    }
}

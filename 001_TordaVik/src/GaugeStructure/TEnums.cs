/*
 * Defines numeric codes for gauge program modes, sensor kinds, startup modes, window flags, main
 * units, measure types and tool models. Four lists count up from zero and close with a _LAST entry
 * equal to the number of members before it: eSensor, teMainUnit, teMeasureType and teToolType.
 * eProgramMode and eWindowType instead start from single-bit values. eProgramMode, eStartupMode
 * and teMainUnit are public, and the other enums are internal to the assembly.
 */
namespace TordaVik.GaugeStructure
{
    public enum eProgramMode
    {
        PG_CONVENTIONAL = 0x01,
        PG_AUTOMATIC = 0x02,
        PG_ADVANCED = 0x04,
        PG_REALTIME = 0x08,
        PG_MULTIWELL = 0x10,
        /// <summary>
        /// The first five members are single bits, but from here the values count up by one. PG_05
        /// is 0x11, PG_30 is 0x2A, PG_STANDBY is 0x2B and PG_LAST is 0x2C. Because 0x11 equals
        /// PG_CONVENTIONAL | PG_MULTIWELL, a bitwise test for PG_CONVENTIONAL also matches PG_05.
        /// </summary>
        PG_05 = PG_MULTIWELL + 1,
        PG_06,
        PG_07,
        PG_08,
        PG_09,
        PG_10,
        PG_11,
        PG_12,
        PG_13,
        PG_14,
        PG_15,
        PG_16,
        PG_17,
        PG_18,
        PG_19,
        PG_20,
        PG_21,
        PG_22,
        PG_23,
        PG_24,
        PG_25,
        PG_26,
        PG_27,
        PG_28,
        PG_29,
        PG_30,
        PG_STANDBY,
        PG_LAST
    }

    enum eSensor
    {
        SS_NONE,
        SS_FREQUENCY_PRESSURE,
        SS_FREQUENCY_TEMPERATURE,
        SS_THERMOCOUPLE,
        SS_PT_100,
        SS_PRESSION_AD590,
        SS_TEMPERATURE_AD590,
        SS_WEIGHT,
        SS_ANEMOMETER,
        SS_DUMMY,
        SS_COUNT_PRESSURE,
        SS_COUNT_TEMPERATURE,
        SS_COUNT_HUMIDITY,
        SS_SPINNER,
        SS_DEPTH,
        SS_PSEUDOSENSOR,
        SS_TENSION,
        SS_RESISTANCE,
        /// <summary>
        /// SS_LAST is 18, one past SS_RESISTANCE. It stays the count of valid kinds only as long as
        /// new kinds are added before it.
        /// </summary>
        SS_LAST,
        /// <summary>
        /// Marks a sensor whose type is not valid; outside the counted kinds.
        /// </summary>
        S_WRONG = 0xFF
    }

    public enum eStartupMode
    {
        SM_AFTER_PROGRAMMING,
        SN_BATTERY_CONNECTION,
        SM_ON_BUTTON,
        ST_RECORD,
        SU_PERMANENT
    }

    enum eWindowType
    {
        /// <summary>
        /// Each member is one bit within a byte, so window types can be OR-ed together; WT_NONE,
        /// zero, means no bit is set.
        /// </summary>
        WT_NONE            = 0x00,
        WT_NORMAL          = 0x01,
        WT_DELTAP          = 0x02,
        WT_REALTIME        = 0x04,
        WT_PRESSTRIG       = 0x08,
        WT_PRESSTHRESHOLD  = 0x10,
        WT_UNUSED          = 0x20,
        WT_HIGHFREQUENCY   = 0x40,
        WT_SINGLESHOT      = 0x80
    }

    public enum teMainUnit
    {
        /// <summary>
        /// U_NONE to U_TEMPERATURE share the values 0 to 4 with M_NONE to M_TEMPERATURE, but the
        /// two lists part after that. U_DEPTH and M_DELTATIME are both 5, so a cast between the two
        /// enums keeps only the number.
        /// </summary>
        U_NONE = 0,
        U_DATE,
        U_TIME,
        U_PRESSURE,
        U_TEMPERATURE,
        U_DEPTH,
        U_HUMIDITY,
        U_RPS,
        U_DATETIME,
        U_DELTATIME,
        U_COUNT,
        U_TUBINGDIAMETER,
        U_TUBINGWEIGHT,
        U_FLOWRATE,
        U_LOGGINGSPEED,
        U_WEIGHT,
        U_RESISTANCE,
        U_PROPORTION,
        U_CABLEDIAMETER,
        U_WHEELDIAMETER,
        U_LAST
    }

    enum teMeasureType
    {
        M_NONE = 0,
        M_DATE,
        M_TIME,
        M_PRESSURE,
        M_TEMPERATURE,
        M_DELTATIME,
        M_DELTA_P,
        M_HORNER,
        M_LOGDELTATIME,
        M_LOG_DELTA_P,
        M_LOG_HORNER,
        M_EVENT,
        M_STREAM,
        M_AHGSTEP,
        M_TVGSTEP,
        M_PRES_GRADIENT,
        M_TEMP_GRADIENT,
        M_DEPTH_DESC,
        M_GRADIENT_TYPE,
        M_HUMIDITY,
        M_RPS,
        M_FUNCTION,
        M_AHDEPTH,
        M_TVDEPTH,
        M_EVENT_NO,
        M_DEPTH,
        M_FLOWRATE,
        M_LOGGINGSPEED,
        M_TENSION,
        M_WEIGHT,
        M_RESISTANCE,
        /// <summary>
        /// From here the values no longer match the numbers in the names: M_FREE14 is 31 and
        /// M_FREE18 is 35, with M_LAST at 37.
        /// </summary>
        M_FREE14,
        M_FREE15,
        M_FREE16,
        M_FREE17,
        M_FREE18,
        M_DONTDEFINED,
        M_LAST
    }

    enum teToolType
    {
        TL_NONE = 0,
        TL_PRM2,
        TL_PRM,
        TL_ANY,
        TL_PRM2T,
        TL_VACQ,
        TL_MIVACQ,
        TL_CGM,
        TL_PRM3,
        TL_TAMETROLOG,
        TL_AMETROLOG,
        TL_STERILOG,
        TL_FLOWLOG,
        TL_PT100,
        TL_DEPTHOLOG,
        TL_WATERLOG,
        TL_MULTILOG,
        TL_MIAMESPECIAL,
        TL_MICROLOG,
        TL_CGMBF,
        TL_AMETROLOGBF,
        TL_MULTILOGB,
        TL_FLOLOGB,
        TL_TAMETROLOGB,
        TL_GTIB,
        TL_MICROLOGc,
        TL_MIT,
        TL_PRTRPIEZO,
        TL_RAU,
        TL_PRTRQUARTZ,
        TL_IGAUGEPIEZO,
        TL_IGAUGEQUARTZ,
        TL_PRM4,
        TL_SAS,                 // Well sensor
        TL_REALTIME,            // Depthogram
        TL_PT100SAS,            // Ametrolog v4+ sensor computed value
        TL_IGAUGECREATEC,
        TL_LMMB,
        TL_CGM4B,
        TL_MICROLOGd,
        TL_TRIGGER,
        TL_POWERSUPPLY,
        TL_CGMB2,
        TL_ECOUTEUR,
        TL_STERILOGb,
        TL_CGMC,
        TL_CGM4HT,
        TL_MULTILOG4,
        TL_MICROLOGb,
        TL_MICROLOGe,
        TL_DEPTHOLOG4,
        TL_CGM4N,
        TL_PRM5,
        TL_PRM5U,
        TL_IGAUGE2,             // Well Tracker
        TL_IQUARTZ5,            // Well Tracker
        TL_CGM5,                // Casing Collar Locator 5
        TL_IQUARTZ5xHT,         // Well Tracker HP HT
        TL_HYBRID,              // Well Tracker : Dope
        TL_IGAUGE_HP_HT,        // Well Tracker HP/HT
        TL_WOOS_MUM,            // Well Owner Orientation System Mechanical Unit Module
        TL_WOOS_DAD,            // Well Owner Orientation System Directional Analogue Data
        TL_ENDURO_NG,           // Metro ENDURO Next Generation
        TL_MULTILOG5_HP_HT,     // MultiLog 5 High Pressure High Temperature
        TL_AMETROLOG5_075,      // Ametrolog 5 077.8
        TL_QMR4,                // Quick Magnetic Reader
        TL_XTA,                 // Xtreme Temperature Acquisition
        TL_LAST,
        /// <summary>
        /// This alias is placed after TL_LAST, so TL_LAST stays 67. TL_CGM4xHT equals TL_CGM4HT
        /// (46), and formatting the value 46 as a name may give either name.
        /// </summary>
        TL_CGM4xHT = TL_CGM4HT
    }
}

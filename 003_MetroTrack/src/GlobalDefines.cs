using System;
using System.Collections.Generic;
using MetroTrack.Data;

namespace MetroTrack
{
    #region Delegates

    /// <summary>
    /// Delegate used to refresh the user control displayed in the main window.
    /// </summary>
    public delegate void delegateRefreshUserControl();
    /// <summary>
    /// Delegate used to give focus to the main window.
    /// </summary>
    public delegate bool delegateSetFocus();
    /// <summary>
    /// Delegate used to update the IModel observers.
    /// </summary>
    public delegate void delegateUpdateImodelObservers();
    /// <summary>
    /// Delegate used to refresh attributes in the tool record page for safety aspects.
    /// </summary>
    public delegate void delegateRefreshGaugeProperties(List<clToolRecord> pRecords);

    #endregion

    /// <summary>
    /// Represents the three state for yes no things (default, yes, no).
    /// </summary>
    public enum THREE_STATE
    {
        /// <summary>
        /// The first member is the default value, so an uninitialised field reads as unknown rather
        /// than yes or no.
        /// </summary>
        THREE_STATE_UNKNOWN, THREE_STATE_YES, THREE_STATE_NO
    }

    /// <summary>
    /// Represents the kind of reports.
    /// </summary>
    public enum REPORT_TYPE
    {        
        REPORT_TYPE_GAUGES_STATUS,
        REPORT_TYPE_THIS_GAUGE_HISTORY,
        REPORT_TYPE_GAUGES_HISTORY,
        REPORT_TYPE_CUSTOMER_HISTORY,
        REPORT_TYPE_WELL_HISTORY,
        REPORT_TYPE_JOB_HISTORY,
        REPORT_TYPE_BATTERY
    }

    /// <summary>
    /// The selection possibilities.
    /// </summary>
    public enum SELECTION
    {
        /// <summary>
        /// SELECTION_NONE is the default value of an unset field.
        /// </summary>
        SELECTION_NONE, SELECTION_TOOL, SELECTION_JOB
    }

    /// <summary>
    /// Gauge attributes used for search and selection.
    /// </summary>
    public enum SELECTION_CRITERIA
    {
        SELECTION_CRITERIA_SN, 
        SELECTION_CRITERIA_TYPE, 
        SELECTION_CRITERIA_WELL, 
        SELECTION_CRITERIA_PRESSURE_RANGE, 
        SELECTION_CRITERIA_TEMPERATURE_RANGE, 
        SELECTION_CRITERIA_CALIBRATION_DATE,
        SELECTION_CRITERIA_OD,
        SELECTION_CRITERIA_LENGTH,
        SELECTION_CRITERIA_WEIGHT,
        SELECTION_CRITERIA_GAUGE_STATUS,
        SELECTION_CRITERIA_SENSOR_TYPE
    }

    /// <summary>
    /// The tool database fields.
    /// </summary>
    public enum REPORT_GAUGE_STATUS_COLUMNS
    {
        /// <summary>
        /// Values are explicit because they are used as column indexes; keep them contiguous from 0
        /// and append new columns at the end.
        /// </summary>
        REPORT_GAUGE_STATUS_COLUMNS_SN=0,
        REPORT_GAUGE_STATUS_COLUMNS_TYPE=1,
        REPORT_GAUGE_STATUS_COLUMNS_PRESSURE_RANGE=2,
        REPORT_GAUGE_STATUS_COLUMNS_TEMPERATURE_RANGE=3,
        REPORT_GAUGE_STATUS_COLUMNS_LAST_CAL_DATE=4,
        REPORT_GAUGE_STATUS_COLUMNS_NB_JOB_PERFORMED=5,
        REPORT_GAUGE_STATUS_COLUMNS_GAUGE_STATUS=6,
        REPORT_GAUGE_STATUS_COLUMNS_FIRST_JOB=7,
        REPORT_GAUGE_STATUS_COLUMNS_LAST_JOB=8,
        REPORT_GAUGE_STATUS_COLUMNS_AVERAGE_DURATION=9,
        REPORT_GAUGE_STATUS_COLUMNS_MAX_DURATION=10,
        REPORT_GAUGE_STATUS_COLUMNS_MIN_DURATION=11,
        REPORT_GAUGE_STATUS_COLUMNS_AVERAGE_TEMPERATURE=12,
        REPORT_GAUGE_STATUS_COLUMNS_MAX_TEMPERATURE=13,
        REPORT_GAUGE_STATUS_COLUMNS_MIN_TEMPERATURE=14,
        REPORT_GAUGE_STATUS_COLUMNS_LOCATION=15,
        REPORT_GAUGE_STATUS_COLUMNS_ETIRH=16,
        REPORT_GAUGE_STATUS_COLUMNS_TIME_TO_MAINTENANCE=17,
        REPORT_GAUGE_STATUS_COLUMNS_SENSOR_TYPE=18,
        REPORT_GAUGE_STATUS_COLUMNS_REDUNDANCY=19,
        REPORT_GAUGE_STATUS_COLUMNS_MEMORY_SIZE=20,
        REPORT_GAUGE_STATUS_COLUMNS_OD=21,
        REPORT_GAUGE_STATUS_COLUMNS_LENGTH=22,
        REPORT_GAUGE_STATUS_COLUMNS_WEIGHT=23,
        REPORT_GAUGE_STATUS_COLUMNS_TOTAL_RECORDING_TIME=24
    };

    /// <summary>
    /// The sensor types.
    /// </summary>
    public enum SENSOR_TYPE
    {
        /// <summary>
        /// SENSOR_TYPE_NONE is the default value of an unset field.
        /// </summary>
        SENSOR_TYPE_NONE, SENSOR_TYPE_QUARTZ, SENSOR_TYPE_PIEZO
    }

    /// <summary>
    /// Values are numbered explicitly so each mode keeps its integer value; PG_LAST marks the end
    /// of the range 0 to 31.
    /// </summary>
    public enum teProgramMode
    {
        PG_CONVENTIONAL=0,
        PG_AUTOMATIC=1,
        PG_ADVANCED=2,
        PG_CLOCKMODULE=3,
        PG_MULTIWELL=4,
        PG_05=5,
        PG_06=6,
        PG_07=7,
        PG_08=8,
        PG_09=9,
        PG_10=10,
        PG_11=11,
        PG_12=12,
        PG_13=13,
        PG_14=14,
        PG_15=15,
        PG_16=16,
        PG_17=17,
        PG_18=18,
        PG_19=19,
        PG_20=20,
        PG_21=21,
        PG_22=22,
        PG_23=23,
        PG_24=24,
        PG_25=25,
        PG_26=26,
        PG_27=27,
        PG_28=28,
        PG_29=29,
        PG_30=30,
        /// <summary>
        /// Keep PG_LAST as the highest value so range checks against it still cover every mode.
        /// </summary>
        PG_LAST=31,
    }

    /// <summary>
    /// The structure for a filter information (property name, operator, value)
    /// </summary>
    public struct SingleFilterInfo
    {
        /// <summary>
        /// The property name to use.
        /// </summary>
        internal string PropName;
        /// <summary>
        /// The property descriptor to use.
        /// </summary>
        internal System.ComponentModel.PropertyDescriptor PropDesc;
        /// <summary>
        /// The value to compare.
        /// </summary>
        internal object CompareValue;
        /// <summary>
        /// The operator value.
        /// </summary>
        internal FilterOperator OperatorValue;
    }

    /// <summary>
    /// Debug flags of MetroTrack, added to the debugger's mode. None of them equals a flag of
    /// TordaVik.Debugger.DEBUG, so they never turn on the developer or simulation modes.
    /// </summary>
    [Flags]
    public enum DebuggingCode : uint
    {
        DEBUG_MODE_LOG_YUKON_EXTENDED = 0x1000,
        DEBUG_MODE_LOG_TO_FILE = 0x2000,
        DEBUG_MODE_LOG_ACTIONS = 0x4000,
        DEBUG_MODE_LOG_COMMANDS = 0x8000,
        DEBUG_MODE_LOG_MEMORY = 0x10000
    }
}

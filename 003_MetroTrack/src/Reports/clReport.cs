/*
 * Builds the ordered column lists for each report type and for the tool and job selection lists,
 * with every column title looked up through the language manager. It also reads and stores the
 * columns a user has chosen for a report type in the shared configuration. A single instance,
 * created on first request, carries fixed layout sizes, two fill colours and a StringFormat that
 * centres text, all exposed through read-only properties. The usual sequence is
 * GetReferenceColumns to get every possible column, then GetConfiguration or UpdateConfiguration
 * to read or save the chosen subset; GetSelectionHeader supplies the title of the window in which
 * that choice is made. Some report types share one column set or one stored setting, so a change
 * made for one of them also shows up for the others.
 */
using System.Collections;
using System.Drawing;
using MetroTrack.Config;
using TordaVik.Managers;

namespace MetroTrack.Reports
{
    /************************************************* Classe principale *************************************************/
    internal class clReport
    {
        /// <summary>
        /// Stays null until the first GetInstance call creates the object; that same object is
        /// returned on every later call.
        /// </summary>
        private static clReport _uniqueInstance;

        /// <summary>
        /// Fixed layout measures exposed only through the read-only properties below. Nothing in
        /// this class reads them itself, so changing a value only changes what callers receive.
        /// </summary>
        private const int COLUMN_WIDTH = 100;
        private const int HEADER_COLUMN_HEIGHT = 50;
        private const int HEADER_HEIGHT = 100;
        private const int LINE_HEIGHT = 10;
        private const int LOGO_WIDTH = 200;
        private const int LOGO_MARGIN = 1;
        private const int SPACE_AFTER_HEADER = 20;

        /// <summary>
        /// Built once in the constructor and handed out by reference through the StringFormat
        /// property. A caller that changes its alignment therefore changes it for every later
        /// caller.
        /// </summary>
        private System.Drawing.StringFormat _stringFormat;

        /// <summary>
        /// C# cannot declare Color values as const, so these are ordinary instance fields despite
        /// their constant-style names. Nothing in this class reassigns them.
        /// </summary>
        private Color HEADER_COLOR = Color.LightGray;
        private Color SUMMARY_COLOR = Color.Gainsboro;

        /// <summary>
        /// Returns the same StringFormat object on every call, not a new one, so callers share its
        /// settings.
        /// </summary>
        public System.Drawing.StringFormat StringFormat
        {
            get { return _stringFormat; }
        }

        public Color summaryColor
        {
            get { return SUMMARY_COLOR; }
        }

        public Color headerColor
        {
            get { return HEADER_COLOR; }
        }

        internal int spaceAfterHeader
        {
            get { return SPACE_AFTER_HEADER; }
        }

        internal int logoMargin
        {
            get { return LOGO_MARGIN; }
        }

        internal int logoWidth
        {
            get { return LOGO_WIDTH; }
        }

        internal int lineHeigth
        {
            get { return LINE_HEIGHT; }
        }

        internal int columnWidth
        {
            get { return COLUMN_WIDTH; }
        }

        internal int headerColumnHeigth
        {
            get { return HEADER_COLUMN_HEIGHT; }
        }

        internal int headerHeight
        {
            get { return HEADER_HEIGHT; }
        }

        //#################################################################################################################
        //######  constructeur prive - texte centre horizontalement et verticalement
        private clReport()
        {
            // The only StringFormat the class creates. The two alignments below centre the text
            // both across and down the layout rectangle it is drawn into.
            _stringFormat = new System.Drawing.StringFormat();
            _stringFormat.Alignment = StringAlignment.Center;
            _stringFormat.LineAlignment = StringAlignment.Center;
        }

        public static clReport GetInstance()
        {
            // The first call builds the instance and runs the private constructor. Later calls
            // skip it and return the stored object, so the constructor runs once per process in
            // normal use.
            if (_uniqueInstance == null)
                _uniqueInstance = new clReport();
            return _uniqueInstance;
        }

        // texte traduit pour une cle donnee
        private static string GetText(string pKey)
        {
            // The text is fetched at call time, so a column list holds titles in the language that
            // was active when the list was built. Lists built before a language change keep the
            // old titles.
            return clLanguageManager.GetInstance().GetString(pKey);
        }

        // ajout d'une colonne de rapport
        private static void AddColumn(ArrayList pColumns, int pId, string pTextKey, REPORT_COLUMN_MEASURE_TYPE pMeasureType)
        {
            // pColumns.Count is read before the Add, so the position given to each column equals
            // its index in the list: 0 for the first, 1 for the second. This position is
            // independent of pId. For example, id 16 lands at position 3 in the gauge status list.
            pColumns.Add(new clColumn(pId, GetText(pTextKey), pColumns.Count, pMeasureType));
        }

        // ajout d'une colonne de selection liee a une propriete
        private static void AddColumn(ArrayList pColumns, int pId, string pTextKey, REPORT_COLUMN_MEASURE_TYPE pMeasureType, string pPropertyName, bool pVisible)
        {
            // Same position rule as the overload above. This overload also passes the name of the
            // property that supplies the column's value and the column's initial visible flag.
            pColumns.Add(new clColumn(pId, GetText(pTextKey), pColumns.Count, pMeasureType, pPropertyName, pVisible));
        }

        // ajout des 10 champs personnalises, a partir de l'identifiant donne
        private static void AddCustomFieldColumns(ArrayList pColumns, IList pCustomFields, int pFirstId)
        {
            // Always adds exactly ten columns. pCustomFields must therefore hold at least ten
            // entries, or the indexer throws. An entry that is not a clCustomField becomes null
            // through the 'as' cast, and reading its Name then throws.
            for (int i = 0; i < 10; i++)
            {
                clCustomField field = pCustomFields[i] as clCustomField;
                // Ids run from pFirstId to pFirstId+9, and property names from "CustomFields_0" to
                // "CustomFields_9". The title is the field's own Name rather than a translation
                // key. The visible flag copies field.Defined, so fields that are not defined are
                // added with visible set to false.
                pColumns.Add(new clColumn(pFirstId + i, field.Name, pColumns.Count, REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "CustomFields_" + i, field.Defined));
            }
        }

        //#################################################################################################################
        //######  colonnes de reference pour un type de rapport
        public ArrayList GetReferenceColumns(REPORT_TYPE pReportType)
        {
            // A new list is built on each call, so a caller can reorder or trim it without
            // affecting later calls.
            ArrayList columns = new ArrayList();

            switch (pReportType)
            {
                // Gauge status and job history use the same 22 columns and the same order; only
                // their stored selections differ. List order is the display order, while the id
                // identifies the column. For example, ids 16 and 17 come right after id 6, and id
                // 24 comes last.
                case REPORT_TYPE.REPORT_TYPE_GAUGES_STATUS:
                case REPORT_TYPE.REPORT_TYPE_JOB_HISTORY:
                    AddColumn(columns, 0, "TOOL_SN_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 1, "TOOL_TYPE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 6, "TOOL_GAUGE_STATUS_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 16, "COLUMN_REPORT_GAUGE_STATUS_17", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_DAYS);
                    AddColumn(columns, 17, "TIME_TO_MAINTENANCE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_DAYS);
                    AddColumn(columns, 4, "TOOL_CALIBRATION_DATE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 18, "LBL_SENSOR_TYPE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 2, "TOOL_PRESSURE_RANGE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_PRESSURE);
                    AddColumn(columns, 3, "TOOL_TEMPERATURE_RANGE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_TEMPERATURE);
                    AddColumn(columns, 19, "REDUNDANCY_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 20, "TOOL_MEMORY_SIZE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_KPOINTS);
                    AddColumn(columns, 21, "TOOL_OD_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_LENGTH);
                    AddColumn(columns, 5, "COLUMN_REPORT_GAUGE_STATUS_6", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 7, "COLUMN_REPORT_GAUGE_STATUS_8", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 8, "COLUMN_REPORT_GAUGE_STATUS_9", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 9, "COLUMN_REPORT_GAUGE_STATUS_10", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 10, "COLUMN_REPORT_GAUGE_STATUS_11", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 11, "COLUMN_REPORT_GAUGE_STATUS_12", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 12, "COLUMN_REPORT_GAUGE_STATUS_13", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_TEMPERATURE);
                    AddColumn(columns, 13, "COLUMN_REPORT_GAUGE_STATUS_14", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_TEMPERATURE);
                    AddColumn(columns, 14, "COLUMN_REPORT_GAUGE_STATUS_15", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_TEMPERATURE);
                    AddColumn(columns, 24, "TOOL_RECORDING_TIME_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    break;

                // These four history reports share one set of 29 columns, with ids running from 1
                // to 29 and no id 0. The order is not strictly by id: id 27, the maximum
                // temperature, sits before id 21, the minimum temperature.
                case REPORT_TYPE.REPORT_TYPE_THIS_GAUGE_HISTORY:
                case REPORT_TYPE.REPORT_TYPE_GAUGES_HISTORY:
                case REPORT_TYPE.REPORT_TYPE_CUSTOMER_HISTORY:
                case REPORT_TYPE.REPORT_TYPE_WELL_HISTORY:
                    AddColumn(columns, 1, "COLUMN_REPORT_GAUGE_HISTORY_2", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 2, "COLUMN_REPORT_GAUGE_HISTORY_3", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 3, "COLUMN_REPORT_GAUGE_HISTORY_4", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 4, "CUSTOMER_NAME_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 5, "JOB_TEST_NUMBER_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 6, "SEARCH_CRITERIA_WELL_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 7, "COLUMN_REPORT_GAUGE_HISTORY_8", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 8, "TYPE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 9, "COLUMN_REPORT_GAUGE_HISTORY_10", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 10, "COLUMN_REPORT_GAUGE_HISTORY_11", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 11, "COLUMN_REPORT_GAUGE_HISTORY_12", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 12, "COLUMN_REPORT_GAUGE_HISTORY_13", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 13, "JOB_DATA_TO_CUSTOMER_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 14, "JOB_PROGRAMMING_TYPE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 15, "JOB_MIN_SCANNING_RATE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 16, "JOB_MAX_SCANNING_RATE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 17, "COLUMN_REPORT_GAUGE_HISTORY_18", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 18, "COLUMN_REPORT_GAUGE_HISTORY_19", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 19, "JOB_ACQ_DURATION_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 20, "COLUMN_REPORT_GAUGE_HISTORY_21", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 27, "JOB_MAX_TEMPERATURE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_TEMPERATURE);
                    AddColumn(columns, 21, "JOB_MIN_TEMPERATURE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_TEMPERATURE);
                    AddColumn(columns, 22, "JOB_MAX_PRESSURE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_PRESSURE);
                    AddColumn(columns, 23, "JOB_NB_PRESSURE_RECORDS_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 24, "JOB_NB_TEMPERATURE_RECORDS_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 25, "JOB_MAX_RUNNING_SPEED_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 26, "COMMENTS_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 28, "COLUMN_REPORT_GAUGE_HISTORY_29", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_DAYS);
                    AddColumn(columns, 29, "COLUMN_REPORT_GAUGE_HISTORY_30", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    break;

                // The battery report has only three columns, with ids 0 to 2 in list order.
                case REPORT_TYPE.REPORT_TYPE_BATTERY:
                    AddColumn(columns, 0, "COLUMN_REPORT_BATTERY_HISTORY_1", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 1, "COLUMN_REPORT_BATTERY_HISTORY_2", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    AddColumn(columns, 2, "COLUMN_REPORT_BATTERY_HISTORY_3", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE);
                    break;
            }

            // A report type with no matching case leaves the list empty, so the caller receives a
            // list of zero columns rather than null.
            return columns;
        }

        //#################################################################################################################
        //######  titre de la fenetre de selection des colonnes
        public string GetSelectionHeader(REPORT_TYPE pReportType)
        {
            // Starts as an empty string, so a report type with no matching case returns "" rather
            // than null.
            string header = string.Empty;

            switch (pReportType)
            {
                case REPORT_TYPE.REPORT_TYPE_GAUGES_STATUS:
                    // The gauge status title reuses the key of the gauge status column itself
                    // instead of a separate window-title key.
                    header = GetText("TOOL_GAUGE_STATUS_TEXT");
                    break;
                case REPORT_TYPE.REPORT_TYPE_THIS_GAUGE_HISTORY:
                case REPORT_TYPE.REPORT_TYPE_GAUGES_HISTORY:
                    header = GetText("DLG_REPORT_SELECT_COLUMNS_GAUGE_HISTORY_TEXT");
                    break;
                case REPORT_TYPE.REPORT_TYPE_CUSTOMER_HISTORY:
                    header = GetText("DLG_REPORT_SELECT_COLUMNS_CUSTOMER_HISTORY_TEXT");
                    break;
                case REPORT_TYPE.REPORT_TYPE_WELL_HISTORY:
                    header = GetText("DLG_REPORT_SELECT_COLUMNS_WELL_HISTORY_TEXT");
                    break;
                case REPORT_TYPE.REPORT_TYPE_JOB_HISTORY:
                    header = GetText("DLG_REPORT_SELECT_COLUMNS_JOB_HISTORY_TEXT");
                    break;
                case REPORT_TYPE.REPORT_TYPE_BATTERY:
                    header = GetText("DLG_REPORT_SELECT_COLUMNS_BATTERY_HISTORY_TEXT");
                    break;
            }

            return header;
        }

        //#################################################################################################################
        //######  enregistrement des colonnes choisies dans la configuration
        public void UpdateConfiguration(ArrayList pUpdatedColumns, REPORT_TYPE pReportType)
        {
            // Passes the caller's list to the matching configuration setter, selecting the setting
            // by report type. A report type with no matching case stores nothing, and the call
            // returns without any sign of that.
            switch (pReportType)
            {
                case REPORT_TYPE.REPORT_TYPE_GAUGES_STATUS:
                    clConfig.GetInstance().ReportConfig.GaugeStatusReportColumns = pUpdatedColumns;
                    break;
                case REPORT_TYPE.REPORT_TYPE_THIS_GAUGE_HISTORY:
                // Both gauge history report types write to the same setting, so saving a choice
                // for one replaces the choice for the other. GetConfiguration reads them back with
                // the same pairing.
                case REPORT_TYPE.REPORT_TYPE_GAUGES_HISTORY:
                    clConfig.GetInstance().ReportConfig.GaugeHistoryReportColumns = pUpdatedColumns;
                    break;
                case REPORT_TYPE.REPORT_TYPE_CUSTOMER_HISTORY:
                    clConfig.GetInstance().ReportConfig.CustomerHistoryReportColumns = pUpdatedColumns;
                    break;
                case REPORT_TYPE.REPORT_TYPE_WELL_HISTORY:
                    clConfig.GetInstance().ReportConfig.WellHistoryReportColumns = pUpdatedColumns;
                    break;
                case REPORT_TYPE.REPORT_TYPE_JOB_HISTORY:
                    clConfig.GetInstance().ReportConfig.JobHistoryReportColumns = pUpdatedColumns;
                    break;
                case REPORT_TYPE.REPORT_TYPE_BATTERY:
                    clConfig.GetInstance().ReportConfig.BatteryHistoryReportColumns = pUpdatedColumns;
                    break;
            }
        }

        //#################################################################################################################
        //######  lecture des colonnes choisies dans la configuration
        public ArrayList GetConfiguration(REPORT_TYPE pReportType)
        {
            // Mirrors the pairing in UpdateConfiguration, so each report type reads back the
            // setting it wrote. Job history and gauge status share their reference columns but
            // keep separate stored selections.
            switch (pReportType)
            {
                case REPORT_TYPE.REPORT_TYPE_GAUGES_STATUS:
                    return clConfig.GetInstance().ReportConfig.GaugeStatusReportColumns;
                case REPORT_TYPE.REPORT_TYPE_THIS_GAUGE_HISTORY:
                case REPORT_TYPE.REPORT_TYPE_GAUGES_HISTORY:
                    return clConfig.GetInstance().ReportConfig.GaugeHistoryReportColumns;
                case REPORT_TYPE.REPORT_TYPE_CUSTOMER_HISTORY:
                    return clConfig.GetInstance().ReportConfig.CustomerHistoryReportColumns;
                case REPORT_TYPE.REPORT_TYPE_WELL_HISTORY:
                    return clConfig.GetInstance().ReportConfig.WellHistoryReportColumns;
                case REPORT_TYPE.REPORT_TYPE_JOB_HISTORY:
                    return clConfig.GetInstance().ReportConfig.JobHistoryReportColumns;
                case REPORT_TYPE.REPORT_TYPE_BATTERY:
                    return clConfig.GetInstance().ReportConfig.BatteryHistoryReportColumns;
                // A report type with no matching case gets a new empty list, so this branch never
                // returns null. Callers can add to that list without touching the configuration.
                default:
                    return new ArrayList();
            }
        }

        //#################################################################################################################
        //######  colonnes de reference pour une liste de selection (outils ou jobs)
        public ArrayList GetReferenceColumns(SELECTION pSelectionType)
        {
            // Unlike the report lists, each selection column names the property its values are
            // read from and carries an initial visible flag. The tool list ends with 30 columns:
            // 20 fixed ones followed by 10 custom ones.
            ArrayList columns = new ArrayList();

            switch (pSelectionType)
            {
                case SELECTION.SELECTION_TOOL:
                    // The id order differs from the list order here as well. Ids 20 to 29 are left
                    // unused by the fixed tool columns, so the custom field ids that follow do not
                    // collide with them.
                    AddColumn(columns, 0, "TOOL_SN_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "SerialNumber", true);
                    AddColumn(columns, 1, "TOOL_TYPE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "Type", true);
                    AddColumn(columns, 14, "TOOL_GAUGE_STATUS_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "GaugeStatus", true);
                    AddColumn(columns, 15, "TOOL_ETIRH_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_DAYS, "Etirh", true);
                    AddColumn(columns, 16, "TIME_TO_MAINTENANCE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_DAYS, "TimeToMaintenance", true);
                    AddColumn(columns, 7, "TOOL_CALIBRATION_DATE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "CalibrationDate", true);
                    AddColumn(columns, 30, "LBL_SENSOR_TYPE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "SensorType", true);
                    AddColumn(columns, 2, "TOOL_PRESSURE_RANGE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_PRESSURE, "PressureRange", true);
                    AddColumn(columns, 3, "TOOL_TEMPERATURE_RANGE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_TEMPERATURE, "TemperatureRange", true);
                    AddColumn(columns, 6, "TOOL_REDUNDANCY_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "RedundantMemories", true);
                    AddColumn(columns, 4, "TOOL_MEMORY_SIZE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_KPOINTS, "MemorySize", true);
                    AddColumn(columns, 8, "TOOL_OD_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_LENGTH, "Od", true);
                    AddColumn(columns, 5, "TOOL_RECORDING_TIME_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "TotalRecordingTime", true);
                    AddColumn(columns, 9, "TOOL_GAUGE_OWNER_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "GaugeOwner", true);
                    AddColumn(columns, 10, "TOOL_PO_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "PoNumber", true);
                    AddColumn(columns, 13, "COMMENTS_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "Comments", true);
                    AddColumn(columns, 18, "LBL_DELETE_RAISON_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "GaugeDeleteCause", true);
                    AddColumn(columns, 19, "LBL_DELETE_RAISON_OTHER_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "GaugeDeleteOtherReason", true);
                    AddColumn(columns, 31, "CURRENT_WELL_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "CurrentWell", true);
                    AddColumn(columns, 32, "CURRENT_OID_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "CurrentJobID", true);
                    // The ten tool custom fields take ids 20 to 29, in the gap left by the fixed
                    // columns. They take positions 20 to 29, after the fixed columns. The
                    // configuration's tool custom field list must hold at least ten entries.
                    AddCustomFieldColumns(columns, clConfig.GetInstance().CustomFieldsTool.CustomFields, 20);
                    break;

                case SELECTION.SELECTION_JOB:
                    // Idr is the only fixed column in either selection list that is created with
                    // visible set to false.
                    AddColumn(columns, 0, "JOB_IDR_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "Idr", false);
                    AddColumn(columns, 1, "JOB_OID_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "Oid", true);
                    AddColumn(columns, 2, "JOB_START_DATE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "StartDate", true);
                    AddColumn(columns, 3, "JOB_END_DATE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "StopDate", true);
                    AddColumn(columns, 5, "JOB_TEST_NUMBER_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "TestNumber", true);
                    AddColumn(columns, 7, "JOB_OPERATOR_NAME_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "OperatorName", true);
                    AddColumn(columns, 8, "JOB_TYPE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "JobType", true);
                    AddColumn(columns, 9, "JOB_NUMBER_OF_GAUGE_IN_HOLE_EXPECTED_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "NumberOfGaugesInHoleExpected", true);
                    AddColumn(columns, 10, "JOB_NUMBER_OF_GAUGE_IN_HOLE_FOUND_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "NumberOfGaugesInHoleFound", true);
                    AddColumn(columns, 11, "JOB_SUCCESSFUL_RUN_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "SuccessfulRun", true);
                    AddColumn(columns, 12, "JOB_SUCCESSFUL_GAUGE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "SuccessfullGauge", true);
                    AddColumn(columns, 13, "JOB_DATA_TO_CUSTOMER_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "DataToCustomer", true);
                    AddColumn(columns, 14, "JOB_PROGRAMMING_TYPE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "ProgrammingType", true);
                    AddColumn(columns, 15, "JOB_MIN_SCANNING_RATE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "MinScanningRate", true);
                    AddColumn(columns, 16, "JOB_MAX_SCANNING_RATE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "MaxScanningRate", true);
                    AddColumn(columns, 17, "JOB_BATTERY_START_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "BatteryRecordStart", true);
                    AddColumn(columns, 18, "JOB_BATTERY_STOP_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "BatteryRecordStop", true);
                    AddColumn(columns, 19, "JOB_ACQ_DURATION_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "AcquisitionTime", true);
                    AddColumn(columns, 20, "JOB_WELL_DURATION_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "TimeInHole", true);
                    AddColumn(columns, 27, "JOB_MAX_TEMPERATURE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_TEMPERATURE, "MaxTemperature", true);
                    AddColumn(columns, 21, "JOB_MIN_TEMPERATURE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_TEMPERATURE, "MinTemperature", true);
                    AddColumn(columns, 22, "JOB_MAX_PRESSURE_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_PRESSURE, "MaxPressure", true);
                    AddColumn(columns, 23, "JOB_NB_PRESSURE_RECORDS_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "NumberOfPresurePoints", true);
                    AddColumn(columns, 24, "JOB_NB_TEMPERATURE_RECORDS_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "NumberOfTemperaturePoints", true);
                    AddColumn(columns, 25, "JOB_MAX_RUNNING_SPEED_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "MaxRunningSpeed", true);
                    AddColumn(columns, 26, "COMMENTS_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "Comments", true);
                    AddColumn(columns, 28, "JOB_ETIRH_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_DAYS, "Etirh", true);
                    AddColumn(columns, 6, "JOB_WELL_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "WellRecord", true);
                    AddColumn(columns, 4, "CUSTOMER_NAME_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "Client", true);
                    // This is the only column in the class that uses the LINK measure type.
                    AddColumn(columns, 29, "JOB_FILENAME_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_LINK, "FileName", true);
                    // Ids 41 to 43 skip past the range 30 to 39, which the job custom fields added
                    // below take.
                    AddColumn(columns, 41, "JOB_NUMBER_TEXT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "JobNumber", true);
                    AddColumn(columns, 42, "JOB_P_T", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "P_T", true);
                    AddColumn(columns, 43, "JOB_RESULT", REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "Result", true);
                    // The ten job custom fields take ids 30 to 39 and positions 33 to 42. That
                    // brings the job list to 43 columns: 33 fixed ones and 10 custom ones.
                    AddCustomFieldColumns(columns, clConfig.GetInstance().CustomFieldsJob.CustomFields, 30);
                    break;
            }

            // A selection type with no matching case returns an empty list, and no custom field
            // columns are added.
            return columns;
        }
    }
}
//~~~~~~~~~~~~~~~~~~~~ fin Classe principale ~~~~~~~~~~~~~~~~~~~~

/*
 * Holds the program's settings as one shared object, fills them with defaults in its private
 * constructor and reads them from, or writes them to, a single XML file under the common
 * application data folder. Load reads the file element by element, so tag order does not matter,
 * and overwrites only the fields whose tags it meets. Some setters only record a pending change
 * kind, which Save reports to the registered observers after it writes the file. The unit setters
 * and SetLastSelection notify the observers at once. Observers that are UserControls are called on
 * their own UI thread.
 */
using TordaVik;
using TordaVik.GaugeStructure;
using TordaVik.Managers;
using TordaVik.Utils;
using MetroTrack.Interfaces;
using MetroTrack.Utils;
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
namespace MetroTrack.Config
{

    /// <summary>
    /// Callers reach the single instance through GetInstance; the constructor is private. Observers
    /// registered with AddObserver are told through IConfigObserver.UpdateDatabaseRequired when a
    /// setting that affects them changes.
    /// </summary>
    internal class clConfig : IConfigSubject
    {

        private string _databasePath;
        private clConfigBackup _backupConfig;
        private clConfigReport _reportConfig;
        private double _etirhReferenceTemperature;
        private int _etirhWarningValue;
        private int _etirhErrorValue;
        private clUnitRecord _pressureUnits;
        private clUnitRecord _temperatureUnits;
        private clUnitRecord _lengthUnits;
        private clUnitRecord _weightUnits;
        private string _dateFormat;
        private string _timeFormat;
        private clGaugeHistory _lastGaugeSelection;
        private string _lastSearchString;
        /// <summary>
        /// The kind of change still waiting to be reported by Save. It holds one value, so a later
        /// assignment replaces an earlier one: setting DatabasePath and then MainDisplayConfig
        /// before a Save reports only CONFIG_CHANGED_MAIN_COLUMNS.
        /// </summary>
        private CONFIG_CHANGED _changeRequired;
        /// <summary>
        /// Holds IConfigObserver entries. ArrayList accepts duplicates, so an observer added twice
        /// is notified twice.
        /// </summary>
        private ArrayList _configObservers;
        private string _language;
        /// <summary>
        /// Read-only through NbDigits. It is neither loaded nor saved, so it stays 2.
        /// </summary>
        private int _nbDigits = 2;
        private clConfigCustomFields _customFieldsTool;
        private clConfigCustomFields _customFieldsJob;
        private clConfigMainDisplay _mainDisplayConfig = new clConfigMainDisplay();
        /// <summary>
        /// Starts as the executable's path until Load or the setter replaces it.
        /// </summary>
        private string _lastImportMetrowinFilePath = Application.ExecutablePath;
        private DateTime _lastImportDateTime = new DateTime(1940, 1, 1, 0, 0, 0);
        /// <summary>
        /// Guards the file write in Save and the read-and-reset of _changeRequired. Load and the
        /// setters do not take it.
        /// </summary>
        private object _lockObject = new object();
        /// <summary>
        /// Empty until METROWIN_PATH is loaded or the property is set.
        /// </summary>
        private string _metrowinPath = string.Empty;
        internal DateTime LastImportDateTime
        {
            get
            {
                return _lastImportDateTime;
            }

            set
            {
                _lastImportDateTime = value;
            }
        }

        internal string LastImportMetrowinFilePath
        {
            get
            {
                return _lastImportMetrowinFilePath;
            }

            set
            {
                _lastImportMetrowinFilePath = value;
            }
        }

        /// <summary>
        /// Assigning a new object flags CONFIG_CHANGED_MAIN_COLUMNS, which is reported on the next
        /// Save. Changing the returned object in place does not set the flag.
        /// </summary>
        internal clConfigMainDisplay MainDisplayConfig
        {
            get
            {
                return _mainDisplayConfig;
            }

            set
            {
                _mainDisplayConfig = value;
                _changeRequired = CONFIG_CHANGED.CONFIG_CHANGED_MAIN_COLUMNS;
            }
        }

        /// <summary>
        /// Unlike DatabasePath and MainDisplayConfig, assigning this does not flag a change, so
        /// Save notifies no observer for it.
        /// </summary>
        internal clConfigCustomFields CustomFieldsTool
        {
            get
            {
                return _customFieldsTool;
            }

            set
            {
                _customFieldsTool = value;
            }
        }

        internal clConfigCustomFields CustomFieldsJob
        {
            get
            {
                return _customFieldsJob;
            }

            set
            {
                _customFieldsJob = value;
            }
        }

        /// <summary>
        /// Always 2, because nothing in this class changes _nbDigits after construction.
        /// </summary>
        public int NbDigits
        {
            get
            {
                return _nbDigits;
            }
        }

        public string Language
        {
            get
            {
                return _language;
            }

            set
            {
                _language = value;
            }
        }
        public string LastSearchString
        {
            get
            {
                return _lastSearchString;
            }

            set
            {
                _lastSearchString = value;
            }
        }
        public string DateFormat
        {
            get
            {
                return _dateFormat;
            }

            set
            {
                _dateFormat = value;
            }
        }
        public string TimeFormat
        {
            get
            {
                return _timeFormat;
            }

            set
            {
                _timeFormat = value;
            }
        }
        public double EtirhReferenceTemperature
        {
            get
            {
                return _etirhReferenceTemperature;
            }

            set
            {
                _etirhReferenceTemperature = value;
            }
        }
        public int EtirhErrorValue
        {
            get
            {
                return _etirhErrorValue;
            }

            set
            {
                _etirhErrorValue = value;
            }
        }
        public int EtirhWarningValue
        {
            get
            {
                return _etirhWarningValue;
            }

            set
            {
                _etirhWarningValue = value;
            }
        }
        /// <summary>
        /// The new path is not reported at once. Save reports CONFIG_CHANGED_DATABASE after it
        /// writes the file, unless a later assignment has replaced the pending kind.
        /// </summary>
        internal string DatabasePath
        {
            get
            {
                return _databasePath;
            }

            set
            {
                _databasePath = value;
                _changeRequired = CONFIG_CHANGED.CONFIG_CHANGED_DATABASE;
            }
        }

        internal clConfigBackup BackupConfig
        {
            get
            {
                return _backupConfig;
            }

            set
            {
                _backupConfig = value;
            }
        }
        internal clConfigReport ReportConfig
        {
            get
            {
                return _reportConfig;
            }

            set
            {
                _reportConfig = value;
            }
        }

        internal string MetrowinPath
        {
            get
            {
                return _metrowinPath;
            }

            set
            {
                _metrowinPath = value;
            }
        }
        /// <summary>
        /// Sets every default that Load later overwrites tag by tag, so a missing or partial file
        /// still leaves a usable configuration. The date and time patterns come from the culture
        /// that clLanguageManager reports.
        /// </summary>
        private clConfig()
        {
            _configObservers = new ArrayList();
            _changeRequired = CONFIG_CHANGED.CONFIG_CHANGED_NONE;
            // By default the databases live in a "Databases" folder beside the executable.
            _databasePath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Databases");
            _etirhReferenceTemperature = 110;
            _etirhWarningValue = 300;
            _etirhErrorValue = 600;
            _pressureUnits = new clUnitRecord(teMainUnit.U_PRESSURE, 1.0, 0.0, "bar");
            _temperatureUnits = new clUnitRecord(teMainUnit.U_TEMPERATURE, 1.0, 0.0, "degC");
            _lengthUnits = new clUnitRecord(teMainUnit.U_DEPTH, 1.0, 0.0, "mm");
            _weightUnits = new clUnitRecord(teMainUnit.U_WEIGHT, 1.0, 0.0, "kg");
            _dateFormat = clLanguageManager.GetInstance().GetPreviouslyDefinedCulture().DateTimeFormat.ShortDatePattern;
            _timeFormat = clLanguageManager.GetInstance().GetPreviouslyDefinedCulture().DateTimeFormat.LongTimePattern;
            // Anything from the "tt" designator onward is cut off. For example "h:mm:ss tt"
            // becomes "h:mm:ss " with its trailing space kept.
            int pos_tt = _timeFormat.IndexOf("tt");
            if (pos_tt >= 0)
            {
                _timeFormat = _timeFormat.Substring(0, pos_tt);
            }         
            _backupConfig = new clConfigBackup();
            _reportConfig = new clConfigReport();
            _lastGaugeSelection = new clGaugeHistory();
            _lastSearchString = string.Empty;
            _language = "English";
            _nbDigits = 2;
            _customFieldsTool = new clConfigCustomFields();
            _customFieldsJob = new clConfigCustomFields();
        }
        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static clConfig GetInstance()
        {
            if (_uniqueInstance == null)
                _uniqueInstance = new clConfig();
            return _uniqueInstance;
        }

        /// <summary>
        /// Returns true when the file is absent, leaving the defaults in place. On any exception it
        /// returns false. Settings read before the failing element stay applied and the later ones
        /// keep their previous values. The final format checks are also skipped in that case.
        /// </summary>
        internal bool Load()
        {
            bool rv = true;
            XmlReader reader = null;
            try
            {
                // Check if the file exists
                if (File.Exists(GetConfigurationFileFullPath()) == false)
                    return true;

                // Create a reader for the config file
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // Fragment conformance lets the reader accept the content without requiring a
                // single document root. Ignoring whitespace makes sure that the node after an
                // element's start tag is its text and not the indentation Save writes.
                readerSettings.ConformanceLevel = ConformanceLevel.Fragment;
                readerSettings.IgnoreWhitespace = true;
                readerSettings.IgnoreComments = true;                
                reader = XmlReader.Create(GetConfigurationFileFullPath(), readerSettings);

                // Till the end of the file
                while (reader.Read())
                {
                    // Only element nodes are matched. The "Configuration" root and any tag not
                    // listed fall through the switch and are ignored. A tag that appears twice
                    // ends with the later value.
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "LANGUAGE":
                                // Each case relies on the element's text being the very next node.
                                // reader.Read() moves onto that text node, and Value returns its
                                // content.
                                reader.Read();
                                _language = reader.Value;
                                break;
                            case "DATABASES_PATH":
                                reader.Read();
                                _databasePath = reader.Value;
                                break;
                            case "ETIRH_REF_TEMPERATURE":
                                reader.Read();
                                double etirhReference;
                                // A value that does not parse keeps the previous temperature
                                // without failing the load. Save writes it with the current
                                // culture's ToString, so a file written under a culture with a
                                // different decimal separator is not read back.
                                if (double.TryParse(reader.Value, out etirhReference))
                                    _etirhReferenceTemperature = etirhReference;
                                break;
                            case "ETIRH_WARNING":
                                reader.Read();
                                // int.Parse throws on a malformed value. This ends the whole load
                                // with false, and the later tags go unread.
                                _etirhWarningValue = int.Parse(reader.Value);
                                break;
                            case "ETIRH_ERROR":
                                reader.Read();
                                _etirhErrorValue = int.Parse(reader.Value);
                                break;
                            case "BACKUP_PATH":
                                reader.Read();
                                _backupConfig.BackupPath = reader.Value;
                                break;
                            case "BACKUP_ENABLED":
                                reader.Read();
                                _backupConfig.Enabled = Boolean.Parse(reader.Value);
                                break;
                            case "BACKUP_TIME":
                                reader.Read();
                                // The time is stored as a tick count. For example 6:30 is saved as
                                // 234000000000 and read back exactly, with no dependence on
                                // culture.
                                _backupConfig.BackupTime = TimeSpan.FromTicks(long.Parse(reader.Value));
                                break;
                            case "LAST_BACKUP_TIME":
                                reader.Read();
                                // A date that does not parse under the current culture keeps its
                                // default, so the settings after it still load.
                                DateTime lastBackup;
                                if (DateTime.TryParse(reader.Value, out lastBackup))
                                    _backupConfig.LastBackup = lastBackup;
                                break;
                            case "PRESSURE_UNITS":
                                reader.Read();
                                _pressureUnits.DeSerialize(reader.Value);
                                break;
                            case "WEIGHT_UNITS":
                                reader.Read();
                                _weightUnits.DeSerialize(reader.Value);
                                break;
                            case "LENGTH_UNITS":
                                reader.Read();
                                _lengthUnits.DeSerialize(reader.Value);
                                break;
                            case "TEMPERATURE_UNITS":
                                reader.Read();
                                _temperatureUnits.DeSerialize(reader.Value);
                                break;
                            case "DATE_FORMAT":
                                reader.Read();
                                _dateFormat = reader.Value;
                                break;
                            case "TIME_FORMAT":
                                reader.Read();
                                _timeFormat = reader.Value;
                                break;
                            case "REPORT_PRINTER":
                                reader.Read();
                                _reportConfig.PrinterName = reader.Value;
                                break;
                            case "REPORT_PAGE_SETTINGS":
                                reader.Read();
                                _reportConfig.DeSerializePageSettings(reader.Value);
                                break;
                            case "REPORT_FONT_NAME":
                                reader.Read();
                                _reportConfig.FontName = reader.Value;
                                break;
                            case "REPORT_FONT_SIZE":
                                reader.Read();
                                float fontSize;
                                if (float.TryParse(reader.Value, out fontSize))
                                    _reportConfig.FontSize = fontSize;
                                break;
                            case "REPORT_FONT_STYLE":
                                reader.Read();
                                // This resolves to Enum.Parse, which also accepts the
                                // comma-separated flag list that FontStyle.ToString writes, such
                                // as "Bold, Italic".
                                _reportConfig.FontStyle = (FontStyle)FontStyle.Parse(typeof(FontStyle), reader.Value);                            
                                break;
                            case "REPORT_PRINT_HEADER":
                                reader.Read();
                                _reportConfig.InsertBitmapInHeader = bool.Parse(reader.Value);
                                break;
                            case "REPORT_PRINT_PAGE_NUMBER":
                                reader.Read();
                                _reportConfig.PrintPageNumber = bool.Parse(reader.Value);
                                break;
                            case "REPORT_PRINT_HEADER_FIRST_PAGE":
                                reader.Read();
                                _reportConfig.PrintHeaderOnFirstPage = bool.Parse(reader.Value);
                                break;
                            case "REPORT_BITMAP_PATH":
                                reader.Read();
                                _reportConfig.BitmapPath = reader.Value;
                                break;
                            case "REPORT_BITMAP_POSITION":
                                reader.Read();
                                _reportConfig.BitmapPosition = (BITMAP_POSITION)BITMAP_POSITION.Parse(typeof(BITMAP_POSITION), reader.Value);
                                break;
                            case "REPORT_BITMAP_KEEP_ASPECT":
                                reader.Read();
                                _reportConfig.KeepAspectRatio = bool.Parse(reader.Value);
                                break;
                            case "REPORT_GAUGE_STATUS_COLUMNS":
                                reader.Read();
                                _reportConfig.DeSerializeGaugeStatusReportColumns(reader.Value);
                                break;
                            case "REPORT_GAUGE_HISTORY_COLUMNS":
                                reader.Read();
                                _reportConfig.DeSerializeGaugeHistoryReportColumns(reader.Value);
                                break;
                            case "REPORT_CUSTOMER_HISTORY_COLUMNS":
                                reader.Read();
                                _reportConfig.DeSerializeCustomerHistoryReportColumns(reader.Value);
                                break;
                            case "REPORT_WELL_HISTORY_COLUMNS":
                                reader.Read();
                                _reportConfig.DeSerializeWellHistoryReportColumns(reader.Value);
                                break;
                            case "REPORT_JOB_HISTORY_COLUMNS":
                                reader.Read();
                                _reportConfig.DeSerializeJobHistoryReportColumns(reader.Value);
                                break;
                            case "LAST_GAUGE_SELECTION":
                                reader.Read();
                                _lastGaugeSelection.DeSerialize(reader.Value);
                                break;
                            case "LAST_SEARCH_STRING":
                                reader.Read();
                                _lastSearchString = reader.Value;
                                break;
                            case "CUSTOM_FIELDS_TOOL":
                                reader.Read();
                                _customFieldsTool.Deserialize(reader.Value);
                                break;
                            case "CUSTOM_FIELDS_JOB":
                                reader.Read();
                                _customFieldsJob.Deserialize(reader.Value);
                                break;
                            case "GAUGE_LIST_COLUMNS":
                                reader.Read();
                                _mainDisplayConfig.DeSerializeGaugeListColumns(reader.Value);
                                break;
                            case "JOB_LIST_COLUMNS":
                                reader.Read();
                                _mainDisplayConfig.DeSerializeJobListColumns(reader.Value);
                                break;
                            case "LAST_IMPORT_PATH":
                                reader.Read();
                                _lastImportMetrowinFilePath = reader.Value;
                                break;
                            case "LAST_IMPORT_DATE":
                                reader.Read();
                                // The import date is stored as ticks, unlike LAST_BACKUP_TIME, so
                                // it round-trips exactly under any culture.
                                _lastImportDateTime = new DateTime(long.Parse(reader.Value));
                                break;
                            case "METROWIN_PATH":
                                reader.Read();
                                _metrowinPath = reader.Value;
                                break;
                        }
                    }
                }

                // Check time & date format
                _timeFormat = clMetroTrackUtils.CheckTimeString(_timeFormat);
                _dateFormat = clMetroTrackUtils.CheckDateString(_dateFormat);
            }
            catch (Exception)
            {
                rv = false;
            }
            finally
            {
                // Close the reader
                if (reader != null)
                    reader.Close();
            }
            return rv;
        }
        /// <summary>
        /// Writes every setting to the file, replacing its content. Afterwards it reports and
        /// clears the change kind that the DatabasePath or MainDisplayConfig setters left pending.
        /// It returns false on any exception. In that case _changeRequired is not cleared, so the
        /// kind is still reported by a later successful Save.
        /// </summary>
        internal bool Save()
        {
            bool rv = true;
            XmlTextWriter writer = null;
            CONFIG_CHANGED pendingChange = CONFIG_CHANGED.CONFIG_CHANGED_NONE;
            try
            {
                lock (_lockObject)
                {
                    // Verify the path exists
                    if (Directory.Exists(GetConfigurationFileFullPath()) == false)
                    {
                        // CreateDirectory does nothing when the folder already exists, so calling
                        // it is harmless even if the folder is there.
                        Directory.CreateDirectory(Path.GetDirectoryName(GetConfigurationFileFullPath()));
                    }

                    XmlWriterSettings writerSettings = new XmlWriterSettings();
                    writerSettings.Indent = true;
                    writerSettings.IndentChars = "    ";
                    // XmlWriter.Create truncates an existing file. The using block closes the file
                    // before observers are notified.
                    using (XmlWriter writer2 = XmlWriter.Create(GetConfigurationFileFullPath(), writerSettings))
                    {
                        // General parameters
                        writer2.WriteStartElement("Configuration");
                        // Tags may be written in any order because Load matches them by name. Each
                        // one must match a case in Load's switch, or the value is written but
                        // never read back.
                        WriteStringElement(writer2, "LANGUAGE", _language);
                        WriteStringElement(writer2, "DATABASES_PATH", _databasePath);
                        // These numbers are written with the current culture's formatting. Load
                        // reads the temperature with double.TryParse and the two limits with
                        // int.Parse.
                        WriteStringElement(writer2, "ETIRH_REF_TEMPERATURE", _etirhReferenceTemperature.ToString());
                        WriteStringElement(writer2, "ETIRH_WARNING", _etirhWarningValue.ToString());
                        WriteStringElement(writer2, "ETIRH_ERROR", _etirhErrorValue.ToString());
                        WriteStringElement(writer2, "LENGTH_UNITS", _lengthUnits.Serialize());
                        WriteStringElement(writer2, "PRESSURE_UNITS", _pressureUnits.Serialize());
                        WriteStringElement(writer2, "WEIGHT_UNITS", _weightUnits.Serialize());
                        WriteStringElement(writer2, "TEMPERATURE_UNITS", _temperatureUnits.Serialize());
                        WriteStringElement(writer2, "DATE_FORMAT", _dateFormat);
                        WriteStringElement(writer2, "TIME_FORMAT", _timeFormat);

                        // Backup parameters
                        WriteStringElement(writer2, "BACKUP_PATH", _backupConfig.BackupPath);
                        WriteStringElement(writer2, "BACKUP_ENABLED", _backupConfig.Enabled.ToString());
                        WriteStringElement(writer2, "BACKUP_TIME", _backupConfig.BackupTime.Ticks.ToString());
                        // The date is written with the current culture's default format, and Load
                        // reads it back with DateTime.TryParse under the current culture. A file
                        // saved under one culture may not load under another; the date then keeps
                        // its default.
                        WriteStringElement(writer2, "LAST_BACKUP_TIME", _backupConfig.LastBackup.ToString());

                        // Report parameters
                        WriteStringElement(writer2, "REPORT_PRINTER", _reportConfig.PrinterName);
                        WriteStringElement(writer2, "REPORT_PAGE_SETTINGS", _reportConfig.SerializePageSettings());
                        WriteStringElement(writer2, "REPORT_FONT_NAME", _reportConfig.FontName);
                        WriteStringElement(writer2, "REPORT_FONT_SIZE", _reportConfig.FontSize.ToString());
                        WriteStringElement(writer2, "REPORT_FONT_STYLE", _reportConfig.FontStyle.ToString());

                        WriteStringElement(writer2, "REPORT_PRINT_HEADER", _reportConfig.InsertBitmapInHeader.ToString());
                        WriteStringElement(writer2, "REPORT_PRINT_PAGE_NUMBER", _reportConfig.PrintPageNumber.ToString());
                        WriteStringElement(writer2, "REPORT_PRINT_HEADER_FIRST_PAGE", _reportConfig.PrintHeaderOnFirstPage.ToString());
                        WriteStringElement(writer2, "REPORT_BITMAP_PATH", _reportConfig.BitmapPath);
                        WriteStringElement(writer2, "REPORT_BITMAP_POSITION", _reportConfig.BitmapPosition.ToString());
                        WriteStringElement(writer2, "REPORT_BITMAP_KEEP_ASPECT", _reportConfig.KeepAspectRatio.ToString());

                        WriteStringElement(writer2, "REPORT_GAUGE_STATUS_COLUMNS", _reportConfig.SerializeGaugeStatusReportColumns());
                        WriteStringElement(writer2, "REPORT_GAUGE_HISTORY_COLUMNS", _reportConfig.SerializeGaugeHistoryReportColumns());
                        WriteStringElement(writer2, "REPORT_CUSTOMER_HISTORY_COLUMNS", _reportConfig.SerializeCustomerHistoryReportColumns());
                        WriteStringElement(writer2, "REPORT_WELL_HISTORY_COLUMNS", _reportConfig.SerializeWellHistoryReportColumns());
                        WriteStringElement(writer2, "REPORT_JOB_HISTORY_COLUMNS", _reportConfig.SerializeJobHistoryReportColumns());

                        // Last gauge selection
                        WriteStringElement(writer2, "LAST_GAUGE_SELECTION", GetLastSelection().Serialize());

                        // Last search string
                        WriteStringElement(writer2, "LAST_SEARCH_STRING", _lastSearchString);

                        // Custom fields
                        WriteStringElement(writer2, "CUSTOM_FIELDS_TOOL", _customFieldsTool.Serialize());
                        WriteStringElement(writer2, "CUSTOM_FIELDS_JOB", _customFieldsJob.Serialize());

                        // Main window parameters
                        WriteStringElement(writer2, "GAUGE_LIST_COLUMNS", _mainDisplayConfig.SerializeGaugeListColumns());
                        WriteStringElement(writer2, "JOB_LIST_COLUMNS", _mainDisplayConfig.SerializeJobListColumns());

                        WriteStringElement(writer2, "LAST_IMPORT_PATH", _lastImportMetrowinFilePath);
                        WriteStringElement(writer2, "LAST_IMPORT_DATE", _lastImportDateTime.Ticks.ToString());

                        // Metrowin parameters
                        WriteStringElement(writer2, "METROWIN_PATH", _metrowinPath);

                        // Close
                        writer2.WriteEndElement();
                        writer2.Flush();
                    }
                    // The pending kind is copied and reset inside the lock, so two concurrent
                    // Saves cannot both report the same change.
                    if (_changeRequired != CONFIG_CHANGED.CONFIG_CHANGED_NONE)
                    {
                        pendingChange = _changeRequired;
                        _changeRequired = CONFIG_CHANGED.CONFIG_CHANGED_NONE;
                    }
                }
                // Observers are notified after the lock is released. Their callbacks run without
                // _lockObject held.
                if (pendingChange != CONFIG_CHANGED.CONFIG_CHANGED_NONE)
                    NotifyUpdateDatabaseRequired(pendingChange);
            }
            catch (Exception)
            {
                rv = false;
            }
            finally
            {
                // Close the writer
                if (writer != null)
                    writer.Close();
            }
            return rv;
        }
        /// <summary>
        /// Builds the path as CommonApplicationData, then the executing assembly's company folder,
        /// then the assembly name with ".xml" added. Load and Save both call it, so they always use
        /// the same file.
        /// </summary>
        private string GetConfigurationFileFullPath()
        {
            // Create the file path
            string pathExe = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            string mainFolder = clAssemblyTools.GetAssemblyCompany(Assembly.GetExecutingAssembly());
            string fileName = clAssemblyTools.GetAssemblyName(Assembly.GetExecutingAssembly()) + ".xml";

            return Path.Combine(Path.Combine(pathExe, mainFolder), fileName);

        }
        /// <summary>
        /// Writes one element holding pValue as escaped text. Load reads that text back as the node
        /// that follows the start tag.
        /// </summary>
        private void WriteStringElement(XmlWriter pWriter, string pElement, string pValue)
        {
            pWriter.WriteStartElement(pElement);
            pWriter.WriteString(pValue);
            pWriter.WriteEndElement();
        }
        /// <summary>
        /// CompareTo decides whether anything changed. An equal record is ignored, while a
        /// different one replaces the stored reference and notifies observers right away with
        /// CONFIG_CHANGED_UNITS. Unlike DatabasePath, the change is not held back for Save. The
        /// caller's object is stored as it is. The same pattern holds for the weight, pressure and
        /// temperature setters.
        /// </summary>
        internal void SetLengthUnits(clUnitRecord pLengthUnits)
        {
            if (_lengthUnits.CompareTo(pLengthUnits) != 0)
            {
                _lengthUnits = pLengthUnits;
                NotifyUpdateDatabaseRequired(CONFIG_CHANGED.CONFIG_CHANGED_UNITS);
            }
        }
        internal clUnitRecord GetLengthUnits()
        {
            return _lengthUnits;
        }
        internal void SetWeightUnits(clUnitRecord pWeightUnits)
        {
            if (_weightUnits.CompareTo(pWeightUnits) != 0)
            {
                _weightUnits = pWeightUnits;
                NotifyUpdateDatabaseRequired(CONFIG_CHANGED.CONFIG_CHANGED_UNITS);
            }
        }
        internal clUnitRecord GetWeightUnits()
        {
            return _weightUnits;
        }
        internal void SetPressureUnits(clUnitRecord pPressureUnits)
        {
            if (_pressureUnits.CompareTo(pPressureUnits) != 0)
            {
                _pressureUnits = pPressureUnits;
                NotifyUpdateDatabaseRequired(CONFIG_CHANGED.CONFIG_CHANGED_UNITS);
            }
        }
        internal clUnitRecord GetPressureUnits()
        {
            return _pressureUnits;
        }
        internal void SetTemperatureUnits(clUnitRecord pTemperatureUnits)
        {
            if (_temperatureUnits.CompareTo(pTemperatureUnits) != 0)
            {
                _temperatureUnits = pTemperatureUnits;
                NotifyUpdateDatabaseRequired(CONFIG_CHANGED.CONFIG_CHANGED_UNITS);
            }
        }
        internal clUnitRecord GetTemperatureUnits()
        {
            return _temperatureUnits;
        }

        /// <summary>
        /// Unlike the unit setters, this does not compare the values first. Every call replaces the
        /// selection and notifies observers with CONFIG_CHANGED_LAST_SELECTIONS.
        /// </summary>
        internal void SetLastSelection(clGaugeHistory pLastSelection)
        {
            _lastGaugeSelection = pLastSelection;
            NotifyUpdateDatabaseRequired(CONFIG_CHANGED.CONFIG_CHANGED_LAST_SELECTIONS);
        }

        internal clGaugeHistory GetLastSelection()
        {
            return _lastGaugeSelection;
        }

        /// <summary>
        /// A null observer is ignored. Adding the same observer again creates a second entry.
        /// </summary>
        public void AddObserver(IConfigObserver pObserver)
        {
            if (pObserver != null)
                _configObservers.Add(pObserver);
        }

        /// <summary>
        /// ArrayList.Remove deletes only the first matching entry, so an observer added twice stays
        /// registered once.
        /// </summary>
        public void RemoveObserver(IConfigObserver pObserver)
        {
            if (pObserver != null)
                if (_configObservers.Contains(pObserver))
                    _configObservers.Remove(pObserver);
        }
        /// <summary>
        /// Observers are notified in the order they were added, on the caller's thread. A
        /// UserControl created on another thread is instead called through Invoke, which blocks
        /// until its UI thread has run UpdateDatabaseRequired. If an observer adds or removes
        /// observers during this loop, the ArrayList enumerator throws InvalidOperationException.
        /// </summary>
        public void NotifyUpdateDatabaseRequired(CONFIG_CHANGED pChangeType)
        {
            foreach (IConfigObserver observer in _configObservers)
            {
                if (observer is UserControl)
                {
                    UserControl ctrl = (UserControl)observer;

                    if (ctrl.InvokeRequired)
                    {
                        ctrl.Invoke(new delegateUpdateConfig(observer.UpdateDatabaseRequired), new object[] { pChangeType });
                    }
                    else
                    {
                        observer.UpdateDatabaseRequired(pChangeType);
                    }
                }
                else
                {
                    observer.UpdateDatabaseRequired(pChangeType);
                }
            }
        }
        /// <summary>
        /// Set by the first GetInstance call and never cleared.
        /// </summary>
        private static clConfig _uniqueInstance;
    }
}

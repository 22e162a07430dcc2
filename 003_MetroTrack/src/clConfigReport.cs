/*
 * Holds the report printing and export settings: printer and page setup, header bitmap and page
 * numbering options, the font, the columns chosen for each report type, and the export header flag
 * and separator. The constructor fills in defaults, including a first installed printer and a few
 * columns taken from each report type's reference column list. The page settings and the column
 * lists can each be turned into a hex string with BinaryFormatter and read back from one, so they
 * can be kept as text. The page settings round trip leaves out the printer settings, which the
 * printer name stands in for.
 */
using System.Collections;
using MetroTrack.Reports;
using System.Drawing.Printing;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TordaVik.Utils;

namespace MetroTrack
{
    namespace Config
    {
        /// <summary>
        /// Printing and export settings for reports; the properties expose the fields directly
        /// without any checks.
        /// </summary>
        internal class clConfigReport
        {
            #region Attributes

            #region Common

            /// <summary>
            /// Kept apart from the page settings, whose printer settings are not part of the
            /// serialized data.
            /// </summary>
            private string _printerName;
            private PageSettings _reportPagesSettings;
            private bool _insertBitmapInHeader;
            private bool _printPageNumber;
            private bool _printHeaderOnFirstPage;

            private string _bitmapPath;
            /// <summary>
            /// Where the header bitmap is placed; matters only when InsertBitmapInHeader is true
            /// and BitmapPath is set.
            /// </summary>
            private BITMAP_POSITION _bitmapPosition;
            private bool _keepAspectRatio;

            private string _fontName;
            private float _fontSize;
            private FontStyle _fontStyle;

            #endregion

            #region Reports

            /// <summary>
            /// Each list holds entries taken from clReport's reference columns for one report type;
            /// they are replaced whole by the matching DeSerialize method.
            /// </summary>
            private ArrayList _gaugeStatusReportColumns;
            private ArrayList _gaugeHistoryReportColumns;
            private ArrayList _customerHistoryReportColumns;
            private ArrayList _wellHistoryReportColumns;
            private ArrayList _jobHistoryReportColumns;
            private ArrayList _batteryHistoryReportColumns;

            #endregion

            private bool _exportIncludeHeader;
            /// <summary>
            /// Text put between values in exported rows; a tab by default.
            /// </summary>
            private string _exportSeparator;
            #endregion

            #region Accesseurs/Mutateurs
            public Font TitleFont
            {
                // Builds a new Font on each call from the printing font's name at 14 points bold,
                // so changing FontName also changes the title font.
                get { return new Font(PrintingFont.Name, 14, FontStyle.Bold); }
            }

            public bool ExportIncludeHeader
            {
                get { return _exportIncludeHeader; }
                set { _exportIncludeHeader = value; }
            }

            public string ExportSeparator
            {
                get { return _exportSeparator; }
                set { _exportSeparator = value; }
            }

            public ArrayList GaugeStatusReportColumns
            {
                get { return _gaugeStatusReportColumns; }
                set { _gaugeStatusReportColumns = value; }
            }

            public ArrayList GaugeHistoryReportColumns
            {
                get { return _gaugeHistoryReportColumns; }
                set { _gaugeHistoryReportColumns = value; }
            }

            public ArrayList CustomerHistoryReportColumns
            {
                get { return _customerHistoryReportColumns; }
                set { _customerHistoryReportColumns = value; }
            }

            public ArrayList WellHistoryReportColumns
            {
                get { return _wellHistoryReportColumns; }
                set { _wellHistoryReportColumns = value; }
            }

            public ArrayList JobHistoryReportColumns
            {
                get { return _jobHistoryReportColumns; }
                set { _jobHistoryReportColumns = value; }
            }

            public ArrayList BatteryHistoryReportColumns
            {
                get { return _batteryHistoryReportColumns; }
                set { _batteryHistoryReportColumns = value; }
            }

            public FontStyle FontStyle
            {
                get { return _fontStyle; }
                set { _fontStyle = value; }
            }

            public float FontSize
            {
                get { return _fontSize; }
                set { _fontSize = value; }
            }

            public string FontName
            {
                get { return _fontName; }
                set { _fontName = value; }
            }

            public string BitmapPath
            {
                get { return _bitmapPath; }
                set { _bitmapPath = value; }
            }

            public BITMAP_POSITION BitmapPosition
            {
                get { return _bitmapPosition; }
                set { _bitmapPosition = value; }
            }

            public bool KeepAspectRatio
            {
                get { return _keepAspectRatio; }
                set { _keepAspectRatio = value; }
            }

            public bool PrintHeaderOnFirstPage
            {
                get { return _printHeaderOnFirstPage; }
                set { _printHeaderOnFirstPage = value; }
            }

            public bool PrintPageNumber
            {
                get { return _printPageNumber; }
                set { _printPageNumber = value; }
            }

            public bool InsertBitmapInHeader
            {
                get { return _insertBitmapInHeader; }
                set { _insertBitmapInHeader = value; }
            }

            public string PrinterName
            {
                get { return _printerName; }
                set { _printerName = value; }
            }

            public PageSettings ReportPagesSettings
            {
                get { return _reportPagesSettings; }
                set { _reportPagesSettings = value; }
            }

            public Font PrintingFont
            {
                // Each call builds a new Font from the three separate font fields, so callers get
                // their own instance rather than a cached one.
                get { return new Font(FontName, FontSize, FontStyle); }
            }
            #endregion

            #region Methodes

            #region Contructeur
            /// <summary>
            /// Sets every field to a default; these are the values used when nothing stored has
            /// been read back into them.
            /// </summary>
            internal clConfigReport()
            {
                // Uses the first installed printer, or an empty name if none is installed.
                _printerName = clPrintingTools.GetInstance().GetInstalledPrinters().Count > 0 ? (string)clPrintingTools.GetInstance().GetInstalledPrinters()[0] : string.Empty;
                _reportPagesSettings = new PageSettings();

                _fontName = "Arial";
                _fontSize = 10;
                _fontStyle = FontStyle.Regular;
                _insertBitmapInHeader = true;
                _printPageNumber = true;
                _printHeaderOnFirstPage = false;

                _bitmapPath = string.Empty;
                _bitmapPosition = BITMAP_POSITION.BITMAP_POSITION_LEFT;
                _keepAspectRatio = false;

                _gaugeStatusReportColumns = new ArrayList();
                // The defaults are fixed positions in the reference column lists, so the gauge
                // status and job history lists need at least seven reference columns and the
                // battery list at least three, or the constructor fails.
                _gaugeStatusReportColumns.Add(clReport.GetInstance().GetReferenceColumns(REPORT_TYPE.REPORT_TYPE_GAUGES_STATUS)[0]);
                _gaugeStatusReportColumns.Add(clReport.GetInstance().GetReferenceColumns(REPORT_TYPE.REPORT_TYPE_GAUGES_STATUS)[1]);
                _gaugeStatusReportColumns.Add(clReport.GetInstance().GetReferenceColumns(REPORT_TYPE.REPORT_TYPE_GAUGES_STATUS)[6]);

                _gaugeHistoryReportColumns = new ArrayList();
                _gaugeHistoryReportColumns.Add(clReport.GetInstance().GetReferenceColumns(REPORT_TYPE.REPORT_TYPE_THIS_GAUGE_HISTORY)[0]);
                _gaugeHistoryReportColumns.Add(clReport.GetInstance().GetReferenceColumns(REPORT_TYPE.REPORT_TYPE_THIS_GAUGE_HISTORY)[1]);

                _customerHistoryReportColumns = new ArrayList();
                _customerHistoryReportColumns.Add(clReport.GetInstance().GetReferenceColumns(REPORT_TYPE.REPORT_TYPE_CUSTOMER_HISTORY)[0]);
                _customerHistoryReportColumns.Add(clReport.GetInstance().GetReferenceColumns(REPORT_TYPE.REPORT_TYPE_CUSTOMER_HISTORY)[1]);

                _wellHistoryReportColumns = new ArrayList();
                _wellHistoryReportColumns.Add(clReport.GetInstance().GetReferenceColumns(REPORT_TYPE.REPORT_TYPE_WELL_HISTORY)[0]);
                _wellHistoryReportColumns.Add(clReport.GetInstance().GetReferenceColumns(REPORT_TYPE.REPORT_TYPE_WELL_HISTORY)[1]);

                _jobHistoryReportColumns = new ArrayList();
                _jobHistoryReportColumns.Add(clReport.GetInstance().GetReferenceColumns(REPORT_TYPE.REPORT_TYPE_JOB_HISTORY)[0]);
                _jobHistoryReportColumns.Add(clReport.GetInstance().GetReferenceColumns(REPORT_TYPE.REPORT_TYPE_JOB_HISTORY)[1]);
                _jobHistoryReportColumns.Add(clReport.GetInstance().GetReferenceColumns(REPORT_TYPE.REPORT_TYPE_JOB_HISTORY)[6]);

                _batteryHistoryReportColumns = new ArrayList();
                _batteryHistoryReportColumns.Add(clReport.GetInstance().GetReferenceColumns(REPORT_TYPE.REPORT_TYPE_BATTERY)[0]);
                _batteryHistoryReportColumns.Add(clReport.GetInstance().GetReferenceColumns(REPORT_TYPE.REPORT_TYPE_BATTERY)[1]);
                _batteryHistoryReportColumns.Add(clReport.GetInstance().GetReferenceColumns(REPORT_TYPE.REPORT_TYPE_BATTERY)[2]);

                // Exports start with a header row and tab-separated values.
                _exportIncludeHeader = true;
                _exportSeparator = "\t";
            }
            #endregion
            #region ReportPagesSettings

            /// <summary>
            /// Returns the page setup as a hex string of its BinaryFormatter bytes, without printer
            /// settings.
            /// </summary>
            internal string SerializePageSettings()
            {
                MemoryStream ms = new MemoryStream();
                BinaryFormatter bf = new BinaryFormatter();
                // The printer is kept apart (PrinterName): Mono's PrinterSettings can't be serialized.
                PageSettings lPageSettings = (PageSettings)_reportPagesSettings.Clone();
                lPageSettings.PrinterSettings = null;
                bf.Serialize(ms, lPageSettings);
                return clByteConversion.ToHexString(ms.GetBuffer(), false);
            }

            /// <summary>
            /// Reads a string made by SerializePageSettings back into the page setup, replacing the
            /// current object.
            /// </summary>
            internal void DeSerializePageSettings(string pString)
            {
                int intLength;
                byte[] myByteArray = clByteConversion.GetBytes(pString, out intLength);

                BinaryFormatter binaryFormatter = new BinaryFormatter();
                MemoryStream ms = new MemoryStream(myByteArray);
                _reportPagesSettings = (PageSettings)binaryFormatter.Deserialize(ms);
                // The stored data has no printer settings, so a fresh PrinterSettings object is
                // attached here; the printer itself comes from PrinterName.
                _reportPagesSettings.PrinterSettings = new PrinterSettings();
            }
            #endregion
            #region GaugeStatusReportColumns

            /// <summary>
            /// Each list is written the same way: BinaryFormatter bytes of the whole ArrayList
            /// turned into a hex string by clByteConversion.
            /// </summary>
            internal string SerializeGaugeStatusReportColumns()
            {
                MemoryStream ms = new MemoryStream();
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, _gaugeStatusReportColumns);
                return clByteConversion.ToHexString(ms.GetBuffer(), false);
            }

            /// <summary>
            /// Replaces the list with the one decoded from the hex string; a string that does not
            /// decode to an ArrayList makes the cast or the deserializer throw and leaves the old
            /// list in place.
            /// </summary>
            internal void DeSerializeGaugeStatusReportColumns(string pString)
            {
                int intLength;
                byte[] myByteArray = clByteConversion.GetBytes(pString, out intLength);

                BinaryFormatter binaryFormatter = new BinaryFormatter();
                MemoryStream ms = new MemoryStream(myByteArray);

                _gaugeStatusReportColumns = (ArrayList)binaryFormatter.Deserialize(ms);
            }
            #endregion
            #region GaugeHistoryReportColumns

            /// <summary>
            /// Same hex and BinaryFormatter round trip as the gauge status columns, for the gauge
            /// history list.
            /// </summary>
            internal string SerializeGaugeHistoryReportColumns()
            {
                MemoryStream ms = new MemoryStream();
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, _gaugeHistoryReportColumns);
                return clByteConversion.ToHexString(ms.GetBuffer(), false);
            }

            /// <summary>
            /// Inverse of SerializeGaugeHistoryReportColumns; the previous list is replaced, not
            /// merged.
            /// </summary>
            internal void DeSerializeGaugeHistoryReportColumns(string pString)
            {
                int intLength;
                byte[] myByteArray = clByteConversion.GetBytes(pString, out intLength);

                BinaryFormatter binaryFormatter = new BinaryFormatter();
                MemoryStream ms = new MemoryStream(myByteArray);

                _gaugeHistoryReportColumns = (ArrayList)binaryFormatter.Deserialize(ms);
            }
            #endregion
            #region CustomerHistoryReportColumns

            /// <summary>
            /// Serializes the customer history column list the same way as the other column lists.
            /// </summary>
            internal string SerializeCustomerHistoryReportColumns()
            {
                MemoryStream ms = new MemoryStream();
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, _customerHistoryReportColumns);
                return clByteConversion.ToHexString(ms.GetBuffer(), false);
            }

            /// <summary>
            /// Inverse of SerializeCustomerHistoryReportColumns; the field keeps its old list if
            /// decoding throws.
            /// </summary>
            internal void DeSerializeCustomerHistoryReportColumns(string pString)
            {
                int intLength;
                byte[] myByteArray = clByteConversion.GetBytes(pString, out intLength);

                BinaryFormatter binaryFormatter = new BinaryFormatter();
                MemoryStream ms = new MemoryStream(myByteArray);

                _customerHistoryReportColumns = (ArrayList)binaryFormatter.Deserialize(ms);
            }
            #endregion
            #region WellHistoryReportColumns

            /// <summary>
            /// Serializes the well history column list the same way as the other column lists.
            /// </summary>
            internal string SerializeWellHistoryReportColumns()
            {
                MemoryStream ms = new MemoryStream();
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, _wellHistoryReportColumns);
                return clByteConversion.ToHexString(ms.GetBuffer(), false);
            }

            /// <summary>
            /// Inverse of SerializeWellHistoryReportColumns; the decoded list replaces the old one.
            /// </summary>
            internal void DeSerializeWellHistoryReportColumns(string pString)
            {
                int intLength;
                byte[] myByteArray = clByteConversion.GetBytes(pString, out intLength);

                BinaryFormatter binaryFormatter = new BinaryFormatter();
                MemoryStream ms = new MemoryStream(myByteArray);

                _wellHistoryReportColumns = (ArrayList)binaryFormatter.Deserialize(ms);
            }
            #endregion
            #region JobHistoryReportColumns

            /// <summary>
            /// Serializes the job history column list, including its third default column if it has
            /// not been changed.
            /// </summary>
            internal string SerializeJobHistoryReportColumns()
            {
                MemoryStream ms = new MemoryStream();
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, _jobHistoryReportColumns);
                return clByteConversion.ToHexString(ms.GetBuffer(), false);
            }

            /// <summary>
            /// Inverse of SerializeJobHistoryReportColumns; the field is assigned only after
            /// Deserialize and the cast both succeed.
            /// </summary>
            internal void DeSerializeJobHistoryReportColumns(string pString)
            {
                int intLength;
                byte[] myByteArray = clByteConversion.GetBytes(pString, out intLength);

                BinaryFormatter binaryFormatter = new BinaryFormatter();
                MemoryStream ms = new MemoryStream(myByteArray);

                _jobHistoryReportColumns = (ArrayList)binaryFormatter.Deserialize(ms);
            }
            #endregion
            #endregion
        }

    }
}

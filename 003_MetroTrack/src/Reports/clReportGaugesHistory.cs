/*
 * Shows the job history of one visible gauge at a time on screen, while printing and exporting
 * cover every visible gauge in turn. The selector index picks a serial number from the model's
 * list of available serial numbers; NextRecord and PreviousRecord move it and rebuild the
 * on-screen rows over all configured columns. Printing walks a separate gauge index. BeginPrint
 * resets it, and each PrintPage call loads the next gauge's rows over the displayed columns once
 * the previous gauge's rows are used up, then draws a summary band and the rows and sets
 * HasMorePages. ExportData and ExportToclipBoard write a label line and separator-joined rows for
 * each gauge.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;

using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Printing;


using MetroTrack.Data;
using MetroTrack.Interfaces;
using MetroTrack.Config;

using TordaVik.Managers;
using MetroTrack.Utils;

namespace MetroTrack.Reports
{
    class clReportGaugesHistory : clAbstractReport
    {
        #region Membres

        /// <summary>
        /// Serial number shown on screen: the first available one at construction, otherwise 0.
        /// </summary>
        private long _serialNumber;
        /// <summary>
        /// Count of visible gauges, captured in BeginPrint and compared with _currentGaugeIndex to
        /// decide when printing ends.
        /// </summary>
        private int _nbGaugeRecords;

        /// <summary>
        /// Rows of the gauge being printed. It is null right after BeginPrint, which forces
        /// PrintPage to load the first gauge.
        /// </summary>
        List<object[]> mPrintingRecords;

        /// <summary>
        /// Serial number whose rows are in mPrintingRecords; it is passed to DrawGaugeSummary on
        /// every page of that gauge.
        /// </summary>
        private long _currentPrintedSN;
        /// <summary>
        /// Print-only position in the serial number list, separate from _currentSelectorIndex. It
        /// is -1 after BeginPrint, so the first increment lands on 0.
        /// </summary>
        private int _currentGaugeIndex;

        #endregion

        #region Constructeurs

        internal clReportGaugesHistory(ArrayList pColumns, IModel pModel, IReportDataManager pReportDataManager)
            : base(pColumns, pModel, pReportDataManager, clLanguageManager.GetInstance().GetString("REPORT_GAUGE_HISTORY_TEXT"), clLanguageManager.GetInstance().GetString("GAUGE_NUMBER_TEXT"))
        {
            _currentGaugeIndex = 0;
            _currentSelectorIndex = 0;
            ArrayList aDefinedSerialNumbers = _model.GetAvailableSerialNumbers(false); // On ne veut prendre que les galettes visibles
            // Serial numbers arrive as strings and are parsed to long, so a non-numeric entry
            // makes long.Parse throw.
            if (aDefinedSerialNumbers.Count > 0)
                this._serialNumber = long.Parse((String)aDefinedSerialNumbers[0]);
        }

        #endregion

        #region Méthodes

        internal override bool BuildReport()
        {
            bool statut = true;

            // On vide les records
            _reportRecords.Clear();
            // On-screen rows use all configured columns, unlike the printing rows, which are built
            // from the displayed columns only.
            _reportRecords = this.BuildReportRecords(_serialNumber);

            return statut;
        }

        internal override void GetSummaryInformation(out string pMaxTemperature, out string pEtirh)
        {
            clToolRecord aToolRecord = _model.GetToolFromSN(_serialNumber);

            if (aToolRecord != null)
            {
                pMaxTemperature = this._reportDataManager.GetMaxTemperature(aToolRecord).ToString() + " (" + clConfig.GetInstance().GetTemperatureUnits().Name + ")";
                pEtirh = Math.Round(aToolRecord.Etirh, clConfig.GetInstance().NbDigits).ToString();
            }
            else
            {
                pMaxTemperature = String.Empty;
                pEtirh = String.Empty;
            }
        }

        internal override string InitializeSelector(out int pCollectionCount)
        {
            ArrayList aDefinedSN = _model.GetAvailableSerialNumbers(false); // On ne veut prendre en compte que les galettes visibles
            string aFirstSelectorItemValue = String.Empty;
            if (aDefinedSN.Count > 0)
            {
                // _currentSelectorIndex keeps its value across calls, so re-initializing shows the
                // gauge last navigated to; the constructor starts it at 0.
                aFirstSelectorItemValue = (String)aDefinedSN[_currentSelectorIndex];
                _serialNumber = long.Parse(aFirstSelectorItemValue);
            }
            pCollectionCount = aDefinedSN.Count;

            return aFirstSelectorItemValue;
        }

        internal override bool NextRecord(out string pSelectorValue)
        {
            ArrayList aDefinedSN = _model.GetAvailableSerialNumbers(false); // On ne veut prendre en compte que les galettes visibles            
            _currentSelectorIndex++;
            pSelectorValue = this.SelectNewRecord(aDefinedSN);

            // Tells the caller whether another step forward is possible. With 4 serial numbers,
            // moving to index 2 returns true and moving to index 3 returns false.
            return (_currentSelectorIndex < aDefinedSN.Count-1);
        }

        internal override bool PreviousRecord(out string pSelectorValue)
        {
            ArrayList aDefinedSN = _model.GetAvailableSerialNumbers(false); // On ne veut prendre en compte que les galettes visibles            
            _currentSelectorIndex--;
            pSelectorValue = this.SelectNewRecord(aDefinedSN);

            // Tells the caller whether another step back is possible; landing on index 0 returns
            // false.
            return (_currentSelectorIndex > 0);
        }

        internal override void BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Page and line counters are reset so that printing the same document again starts at
            // page 1 with the first gauge.
            this._pageNumber = 1;
            this._lineNumber = 0;

            this._currentGaugeIndex = -1;
            this._nbGaugeRecords = _model.GetAvailableSerialNumbers(false).Count; // On ne veut prendre en compte que les galettes visibles

            this._columnsWidth = new ArrayList();

            this.mPrintingRecords = null;
        }
           
        internal override void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            int yPos;
            yPos = ev.MarginBounds.Top;

            if (this.mPrintingRecords == null || this._lineNumber == this.mPrintingRecords.Count)
            {
                this._currentGaugeIndex++;
                this._lineNumber = 0;
                // With no visible gauge one page of headers is printed (serial number 0 has no rows).
                ArrayList lSerialNumbers = _model.GetAvailableSerialNumbers(false);
                _currentPrintedSN = this._currentGaugeIndex < lSerialNumbers.Count ? long.Parse((String)lSerialNumbers[this._currentGaugeIndex]) : 0;
                this.mPrintingRecords = this.BuildReportRecordsForPrinting(_currentPrintedSN);
            }

            // On determine si on imprime un en-tete ou non
            if (clConfig.GetInstance().ReportConfig.PrintHeaderOnFirstPage)
            {
                // With PrintHeaderOnFirstPage set, the bitmap header is drawn on page 1 only;
                // otherwise it is drawn on every page. Either way it requires
                // InsertBitmapInHeader, and yPos moves down by the header height plus the spacing.
                if ((this._pageNumber == 1) && clConfig.GetInstance().ReportConfig.InsertBitmapInHeader)
                {
                    this.DrawReportHeader(ev);
                    yPos += clReport.GetInstance().headerHeight + clReport.GetInstance().spaceAfterHeader;
                }
            }
            else
            {
               if (clConfig.GetInstance().ReportConfig.InsertBitmapInHeader)
               {
                 this.DrawReportHeader(ev);
                 yPos += clReport.GetInstance().headerHeight + clReport.GetInstance().spaceAfterHeader;
               }                             
            }

            // On trace le sous-titre renseignant sur la galette en cours d'impression
            this.DrawGaugeSummary(ev, ref yPos, _currentPrintedSN);
            // The summary band and column headers are drawn on every page, so a gauge spanning
            // several pages repeats them.
            this.DrawColumnsHeader(ev, ref yPos);

            // On imprime chaque ligne de résultat
            while (yPos < ev.MarginBounds.Height && _lineNumber < mPrintingRecords.Count)
            {
                // Nothing in this loop advances yPos or _lineNumber itself, so it ends only as
                // DrawDataGridViewLine moves them. Rows stop at the margin height or at the end of
                // the gauge's rows.
                object[] result = mPrintingRecords[_lineNumber];
                this.DrawDataGridViewLine(ev, ref yPos, result);
            }

            // On determine si on doit ajouter le numero de page
            if (clConfig.GetInstance().ReportConfig.PrintPageNumber)
                this.DrawFooter(ev, this._pageNumber);

            // Ends once the last gauge's rows are all printed.
            ev.HasMorePages = this._currentGaugeIndex < this._nbGaugeRecords - 1 || this._lineNumber < this.mPrintingRecords.Count;
            this._pageNumber++;
        }

        internal override string GetReportTitle()
        {
            return this.GetReportName();
        }

        internal override void ExportData(StreamWriter pStream)
        {
            try
            {
                // The separator follows every field, including the last, so each written row ends
                // with a separator.
                string aLineSeparator = clConfig.GetInstance().ReportConfig.ExportSeparator;

                string aLine;

                ArrayList aDefinedSN = _model.GetAvailableSerialNumbers(false);

                // Each visible gauge gets a label line, its rows over the displayed columns, then
                // two blank lines.
                foreach (string aSN in aDefinedSN)
                {
                    // The label text and the serial number are joined with nothing between them,
                    // unlike the printed summary, which adds " : ".
                    aLine = clLanguageManager.GetInstance().GetString("GAUGE_NUMBER_TEXT") + aSN;
                    pStream.WriteLine(aLine);

                    List<object[]> aResults = this.BuildReportRecordsForPrinting(long.Parse(aSN));
                    foreach (object[] aRecord in aResults)
                    {
                        aLine = String.Empty;
                        for (int i = 0; i < aRecord.Length; i++)
                        {
                            aLine += aRecord[i] + aLineSeparator;
                        }
                        pStream.WriteLine(aLine);
                    }
                    pStream.WriteLine(String.Empty);
                    pStream.WriteLine(String.Empty);
                }

            }
            catch (Exception ex)
            {
                // Any failure is reported through the error manager and the method returns
                // normally, leaving already written lines in the stream.
                clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1009"), ex);
            }
        }

        internal override string ExportToclipBoard()
        {
            try
            {
                string anExportString = String.Empty;

                string aLineSeparator = clConfig.GetInstance().ReportConfig.ExportSeparator;

                ArrayList aDefinedSN = _model.GetAvailableSerialNumbers(false);

                foreach (string aSN in aDefinedSN)
                {
                    // Lines end with an explicit "\r\n" here, while ExportData uses WriteLine.
                    anExportString += clLanguageManager.GetInstance().GetString("GAUGE_NUMBER_TEXT") + aSN + "\r\n";

                    List<object[]> aResults = this.BuildReportRecordsForPrinting(long.Parse(aSN));
                    foreach (object[] aRecord in aResults)
                    {
                        for (int i = 0; i < aRecord.Length; i++)
                        {
                            anExportString += aRecord[i] + aLineSeparator;
                        }
                        anExportString += "\r\n";
                    }
                    anExportString += "\r\n";
                    anExportString += "\r\n";
                }
                return anExportString;
            }
            catch (Exception ex)
            {
                // On failure the text built so far is dropped and an empty string is returned.
                clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1011"), ex);
                return String.Empty;
            }
        }

        /// <summary>
        /// Parses the serial number at the already-moved index, makes it current and rebuilds the
        /// on-screen rows.
        /// </summary>
        private string SelectNewRecord(ArrayList mDefinedSN)
        {
            string aFirstSelectorItemValue = (String)mDefinedSN[_currentSelectorIndex];

            // On met a jour le numero de série qui sera utilisé pour la construction du rapport
            this._serialNumber = long.Parse(aFirstSelectorItemValue);

            // On re-construit le rapport
            this.BuildReport();

            return aFirstSelectorItemValue;
        }

        private void DrawGaugeSummary(System.Drawing.Printing.PrintPageEventArgs printingSettings, ref int pCurrentOffset, long pCurrentSN)
        {
            // When the serial number has no tool record, nothing is drawn and the offset stays
            // unchanged.
            clToolRecord aToolRecord = _model.GetToolFromSN(pCurrentSN);
            if (aToolRecord != null)
            {
                Font anHeaderFont = clConfig.GetInstance().ReportConfig.PrintingFont;
                // The summary text holds the serial number, the maximum temperature with its unit
                // name, and Etirh with a days label, separated by slashes. Etirh is not rounded
                // here, unlike in GetSummaryInformation.
                string aRecord = clLanguageManager.GetInstance().GetString("GAUGE_NUMBER_TEXT") + " : " + pCurrentSN.ToString() + " / "+
                                 clLanguageManager.GetInstance().GetString("JOB_MAX_TEMPERATURE_TEXT")+ " : "+
                                 this._reportDataManager.GetMaxTemperature(aToolRecord) + " " + clConfig.GetInstance().GetTemperatureUnits().Name + " / " +
                                 clLanguageManager.GetInstance().GetString("TOOL_ETIRH_TEXT") + " : " +
                                 aToolRecord.Etirh + " " + clLanguageManager.GetInstance().GetString("DAYS_TEXT");


                // Measuring with the margin width as the wrap limit lets a long summary take
                // several lines, and the band height grows to fit.
                SizeF layoutSize = printingSettings.Graphics.MeasureString(aRecord, anHeaderFont, printingSettings.MarginBounds.Width,
                                   clReport.GetInstance().StringFormat);
                int fontHeight = (int)(Math.Ceiling(layoutSize.Height));
                int fontWidth = (int)(Math.Ceiling(layoutSize.Width));

                // The band spans the full margin width while the text uses its measured width; the
                // offset then advances by text height plus header spacing.
                printingSettings.Graphics.FillRectangle(new SolidBrush(clReport.GetInstance().summaryColor), new Rectangle(printingSettings.MarginBounds.Left, pCurrentOffset, printingSettings.MarginBounds.Width, fontHeight));
                printingSettings.Graphics.DrawString(aRecord, anHeaderFont, Brushes.Black, new Rectangle(printingSettings.MarginBounds.Left, pCurrentOffset, fontWidth, fontHeight));
                pCurrentOffset += fontHeight + clReport.GetInstance().spaceAfterHeader;
            }
        }

        /// <summary>
        /// Builds rows over all configured columns for the given serial number; used for the
        /// on-screen report only.
        /// </summary>
        private List<object[]> BuildReportRecords(long pSerialNumber)
        {
            List<object[]> aReportRecords = new List<object[]>();

            List<clJobRecord> aJobRecords = _model.GetJobRecordsFromSN(pSerialNumber);
            foreach (clJobRecord aJobRecord in aJobRecords)
            {
                object[] aReportRecord = new object[_columns.Count];
                int i = 0;
                foreach (clColumn aColumn in _columns)
                {
                    aReportRecord[i] = this.GetReportElementValue((REPORT_GAUGE_HISTORY_COLUMNS)Enum.Parse(typeof(REPORT_GAUGE_HISTORY_COLUMNS), aColumn.ID.ToString()), aJobRecord);
                    i++;
                }
                aReportRecords.Add(aReportRecord);
            }

            return aReportRecords;
        }

        /// <summary>
        /// Same row building as BuildReportRecords, but over the displayed columns only; used by
        /// printing and both exports.
        /// </summary>
        private List<object[]> BuildReportRecordsForPrinting(long pSerialNumber)
        {
            List<object[]> aReportRecords = new List<object[]>();

            List<clJobRecord> aJobRecords = _model.GetJobRecordsFromSN(pSerialNumber);
            foreach (clJobRecord aJobRecord in aJobRecords)
            {
                object[] aReportRecord = new object[_displayedColumns.Count];
                int i = 0;
                foreach (clColumn aColumn in _displayedColumns)
                {
                    aReportRecord[i] = this.GetReportElementValue((REPORT_GAUGE_HISTORY_COLUMNS)Enum.Parse(typeof(REPORT_GAUGE_HISTORY_COLUMNS), aColumn.ID.ToString()), aJobRecord);
                    i++;
                }
                aReportRecords.Add(aReportRecord);
            }

            return aReportRecords;
        }

        #endregion
    }
}

/*
 * Shows a report in a read-only grid and drives printing, preview, text export and clipboard copy
 * through the report object itself. The constructor stores the report and flags, builds the
 * controls in code, sets texts and colours, puts the report on its first selector value and then
 * calls RefreshReport. RefreshReport rebuilds the report, keeps only the columns marked displayed,
 * hands the filtered columns and rows back to the report, and fills the grid and the summary line.
 * The report holds the shared state: its selector position, moved by the previous/next handlers,
 * and its displayed lists, which GetHeaderLine reads back. Printer, page settings, export
 * separator and header flag come from the configuration singleton.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

using TordaVik.Managers;
using MetroTrack.Config;
using MetroTrack.Interfaces;
using MetroTrack.Reports;

namespace MetroTrack
{
    /// <summary>
    /// Report window: shows the rows built by a report, lets the user step through the report's
    /// selector (customer, well, gauge, job ID) and prints, previews, exports to a text file or
    /// copies to the clipboard through the report's own methods.
    /// </summary>
    internal class dlgReport : Form
    {
        #region Variables
        /// <summary>
        /// Holds the selector position and, after each RefreshReport, the displayed columns and
        /// rows that the header line and the report's own print and export methods use.
        /// </summary>
        private clAbstractReport _report;
        private IModel _model;
        /// <summary>
        /// Read only by SetupGraphics to hide controls; RefreshReport builds the summary text
        /// whether or not it is shown.
        /// </summary>
        private bool _showSelector;
        private bool _showSummary;

        private Panel pnlTop;
        private Label lblTitle;
        private Label lblSelectorText;
        private Label lblSelectorValue;
        private Button btnPrevious;
        private Button btnNext;
        private Label lblSummary;
        private DataGridView dataGridView1;
        private FlowLayoutPanel pnlButtons;
        private Button btnPrint;
        private Button btnPreview;
        private Button btnExport;
        private Button btnClipboard;
        private Button btnExit;
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Builds the window over the report.
        /// </summary>
        /// <param name="pReport">The report to show.</param>
        /// <param name="pModel">The model the report reads.</param>
        /// <param name="pShowSelector">True for a report browsed one selector value at a time
        /// (previous/next).</param>
        /// <param name="pShowSummary">True to show the report's summary (maximum temperature and
        /// ETIRH) for the current selector value.</param>
        internal dlgReport(clAbstractReport pReport, IModel pModel, bool pShowSelector, bool pShowSummary)
        {
            _report = pReport;
            _model = pModel;
            _showSelector = pShowSelector;
            _showSummary = pShowSummary;

            // InitializeComponent must run first because SetStrings and SetupGraphics write to the
            // controls it creates; InitializeSelector comes before RefreshReport so the first
            // build is for the first selector value.
            InitializeComponent();
            SetStrings();
            SetupGraphics();
            InitializeSelector();
            RefreshReport();
        }
        #endregion

        #region PRIVATE METHODS
        /// <summary>
        /// Places the report on its first selector value; Previous starts disabled and Next is
        /// enabled when there is more than one value.
        /// </summary>
        private void InitializeSelector()
        {
            int lCount;
            // The report returns the text of its first selector value and, through lCount, how
            // many values there are.
            string lValue = _report.InitializeSelector(out lCount);
            lblSelectorValue.Text = lValue;
            btnPrevious.Enabled = false;
            // For example, 3 values enable Next; with 0 or 1 value both arrows stay disabled.
            btnNext.Enabled = lCount > 1;
        }

        /// <summary>
        /// Builds the report again and shows its displayed columns and rows. The displayed
        /// columns are the configured ones marked displayed; the rows keep only their values.
        /// Printing and export read the same lists.
        /// </summary>
        private void RefreshReport()
        {
            // The report is rebuilt on every refresh, so after a previous/next step the rows
            // belong to the new selector value.
            _report.BuildReport();

            ArrayList lColumns = _report.GetColumns();
            ArrayList lDisplayedColumns = new ArrayList();
            List<int> lIndexes = new List<int>();
            // Keeps the positions of the displayed columns in the full record. For example,
            // columns A (displayed), B (hidden), C (displayed) give lIndexes [0, 2].
            for (int i = 0; i < lColumns.Count; i++)
            {
                if (((clColumn)lColumns[i]).Displayed)
                {
                    lDisplayedColumns.Add(lColumns[i]);
                    lIndexes.Add(i);
                }
            }

            List<object[]> lDisplayedRecords = new List<object[]>();
            foreach (object[] lRecord in _report.GetRecords())
            {
                // Each record is projected through lIndexes. With the example above, record [x, y,
                // null] becomes [x, ""]. A null value becomes an empty string, so the grid and the
                // lists handed to the report hold no nulls.
                object[] lRow = new object[lIndexes.Count];
                for (int i = 0; i < lIndexes.Count; i++)
                    lRow[i] = lRecord[lIndexes[i]] ?? string.Empty;
                lDisplayedRecords.Add(lRow);
            }
            // The report keeps these lists. GetHeaderLine reads the columns back, so the header
            // for export or clipboard follows the columns shown on screen.
            _report.SetDisplayedColumns(lDisplayedColumns);
            _report.SetDisplayedRecords(lDisplayedRecords);

            // Rows are cleared before columns, and the grid is rebuilt from nothing on every
            // refresh.
            dataGridView1.Rows.Clear();
            dataGridView1.Columns.Clear();
            foreach (clColumn lColumn in lDisplayedColumns)
            {
                DataGridViewTextBoxColumn lGridColumn = new DataGridViewTextBoxColumn();
                lGridColumn.HeaderText = lColumn.LongName();
                // With sorting off, the grid keeps the same row order as the list handed to the
                // report.
                lGridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns.Add(lGridColumn);
            }
            // DataGridView.Rows.Add throws when the grid has no columns. When no column is
            // displayed, the rows are skipped and the grid stays empty.
            if (dataGridView1.Columns.Count > 0)
            {
                foreach (object[] lRow in lDisplayedRecords)
                    dataGridView1.Rows.Add(lRow);
            }

            lblTitle.Text = _report.GetReportTitle();

            string lMaxTemperature, lEtirh;
            _report.GetSummaryInformation(out lMaxTemperature, out lEtirh);
            // Builds text of the form "<max temperature text> : value / <ETIRH text> : value <days
            // text>" from language strings and the report's summary values. It is recomputed even
            // when lblSummary is hidden.
            lblSummary.Text = clLanguageManager.GetInstance().GetString("JOB_MAX_TEMPERATURE_TEXT") + " : " + lMaxTemperature + " / " +
                clLanguageManager.GetInstance().GetString("TOOL_ETIRH_TEXT") + " : " + lEtirh + " " + clLanguageManager.GetInstance().GetString("DAYS_TEXT");
        }

        /// <summary>
        /// A print document over the report, on the printer and page settings of the report setup.
        /// </summary>
        private PrintDocument CreatePrintDocument()
        {
            // A new document is made for each print or preview, so the report's handlers are
            // attached exactly once per document.
            PrintDocument lDocument = new PrintDocument();
            lDocument.DocumentName = _report.GetReportTitle();
            if (clConfig.GetInstance().ReportConfig.ReportPagesSettings != null)
                lDocument.DefaultPageSettings = (PageSettings)clConfig.GetInstance().ReportConfig.ReportPagesSettings.Clone();
            // With an empty name, the printer already chosen by the new document's PrinterSettings
            // is kept.
            if (clConfig.GetInstance().ReportConfig.PrinterName != string.Empty)
                lDocument.PrinterSettings.PrinterName = clConfig.GetInstance().ReportConfig.PrinterName;
            // Page layout and drawing are done by the report's own BeginPrint and PrintPage
            // handlers.
            lDocument.BeginPrint += new PrintEventHandler(_report.BeginPrint);
            lDocument.PrintPage += new PrintPageEventHandler(_report.PrintPage);
            return lDocument;
        }

        /// <summary>
        /// The column names of the displayed columns, for an export that includes the header.
        /// </summary>
        private string GetHeaderLine()
        {
            // Each column name is followed by the separator, including the last one. For example,
            // with separator ";" and columns Depth and Time the result is "Depth;Time;". It reads
            // the report's displayed columns, so RefreshReport must have run first.
            string lLine = string.Empty;
            foreach (clColumn lColumn in _report.GetDisplayedColumns())
                lLine += lColumn.LongName() + clConfig.GetInstance().ReportConfig.ExportSeparator;
            return lLine;
        }

        private void SetStrings()
        {
            // The window caption is the report name; the title label, set in RefreshReport, is the
            // report title.
            this.Text = _report.GetReportName();
            lblSelectorText.Text = _report.GetSelectorText() + " :";
            btnPrint.Text = clLanguageManager.GetInstance().GetString("DLG_REPORT_BTN_PRINT_TEXT");
            btnPreview.Text = clLanguageManager.GetInstance().GetString("DLG_REPORT_BTN_PREVIEW_TEXT");
            btnExport.Text = clLanguageManager.GetInstance().GetString("DLG_REPORT_BTN_EXPORT_TEXT");
            btnClipboard.Text = clLanguageManager.GetInstance().GetString("DLG_REPORT_BTN_CLIPBOARD_TEXT");
            btnExit.Text = clLanguageManager.GetInstance().GetString("BTN_EXIT_TEXT");
        }

        private void SetupGraphics()
        {
            this.BackColor = clAppearance.BackColorLevel2;
            // Colours and font are applied to every control first. The title, grid and button
            // settings below override them, so they must come after.
            clGraphicalSettings.GetInstance().ApplyColors(this.Controls, clAppearance.BackColorLevel2, clAppearance.BackColorLevel2,
                clAppearance.BackColorLevel3, clAppearance.TitleColor);
            clGraphicalSettings.GetInstance().ApplyFont(this.Controls, clGraphicalSettings.GetInstance().FontTextSmall);

            lblTitle.Font = clAppearance.FontTitle;
            lblTitle.ForeColor = clAppearance.TitleColor;
            dataGridView1.ColumnHeadersDefaultCellStyle = clGraphicalSettings.GetInstance().HeaderStyle;
            dataGridView1.DefaultCellStyle.BackColor = clAppearance.CELL_BACKCOLOR;
            dataGridView1.BackgroundColor = clAppearance.BackColorLevel3;
            foreach (Button lButton in new Button[] { btnPrevious, btnNext, btnPrint, btnPreview, btnExport, btnClipboard, btnExit })
                lButton.BackColor = clAppearance.BUTTON_COLOR;

            // Only visibility depends on the constructor flags; the controls exist either way.
            lblSelectorText.Visible = _showSelector;
            lblSelectorValue.Visible = _showSelector;
            btnPrevious.Visible = _showSelector;
            btnNext.Visible = _showSelector;
            lblSummary.Visible = _showSummary;
        }

        /// <summary>
        /// Adds a 150 x 45 button with its image before the text to pParent and wires the click
        /// handler. The text is set later by SetStrings, and the arrow buttons are resized by the
        /// caller.
        /// </summary>
        private Button NewButton(Control pParent, Image pImage, EventHandler pClick)
        {
            Button lButton = new Button();
            lButton.Image = pImage;
            lButton.Size = new Size(150, 45);
            lButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            lButton.UseVisualStyleBackColor = true;
            lButton.Click += pClick;
            pParent.Controls.Add(lButton);
            return lButton;
        }

        /// <summary>
        /// An auto-sized label whose 15-pixel top margin moves it down within its flow row.
        /// </summary>
        private Label NewLabel(Control pParent)
        {
            Label lLabel = new Label();
            lLabel.AutoSize = true;
            lLabel.Margin = new Padding(10, 15, 10, 0);
            pParent.Controls.Add(lLabel);
            return lLabel;
        }

        /// <summary>
        /// Builds the whole layout in code: the title and selector row in the top panel, the grid,
        /// and the button bar. btnExit is both the CancelButton and has DialogResult Cancel, so
        /// Escape closes the window. Layout is suspended while controls are added and resumed once
        /// at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            pnlTop = new Panel();
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Height = 80;
            lblTitle = new Label();
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Height = 30;
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            FlowLayoutPanel lSelectorRow = new FlowLayoutPanel();
            lSelectorRow.Dock = DockStyle.Fill;
            lblSelectorText = NewLabel(lSelectorRow);
            btnPrevious = NewButton(lSelectorRow, Properties.Resources.ARROW_LEFT_ICON, btnPrevious_Click);
            btnPrevious.Size = new Size(45, 35);
            lblSelectorValue = NewLabel(lSelectorRow);
            lblSelectorValue.MinimumSize = new Size(200, 0);
            btnNext = NewButton(lSelectorRow, Properties.Resources.ARROW_RIGHT_ICON, btnNext_Click);
            btnNext.Size = new Size(45, 35);
            lblSummary = NewLabel(lSelectorRow);
            pnlTop.Controls.Add(lSelectorRow);
            pnlTop.Controls.Add(lblTitle);

            dataGridView1 = new DataGridView();
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToResizeRows = false;
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.EnableHeadersVisualStyles = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            pnlButtons = new FlowLayoutPanel();
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Height = 55;
            pnlButtons.Padding = new Padding(5);
            btnPrint = NewButton(pnlButtons, Properties.Resources.PRINT_ICON, btnPrint_Click);
            btnPreview = NewButton(pnlButtons, Properties.Resources.PREVIEW_ICON, btnPreview_Click);
            btnExport = NewButton(pnlButtons, Properties.Resources.EXPORT_ICON, btnExport_Click);
            btnClipboard = NewButton(pnlButtons, Properties.Resources.CLIPBOARD_ICON, btnClipboard_Click);
            btnExit = NewButton(pnlButtons, Properties.Resources.ICON_EXIT, btnExit_Click);
            btnExit.DialogResult = DialogResult.Cancel;

            // The grid is added first so that it fills what the docked panels leave.
            this.Controls.Add(dataGridView1);
            this.Controls.Add(pnlTop);
            this.Controls.Add(pnlButtons);
            this.CancelButton = btnExit;
            this.ClientSize = new Size(900, 600);
            this.MinimumSize = new Size(840, 300);
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.Name = "dlgReport";
            this.ResumeLayout(false);
        }
        #endregion

        #region EVENTHANDLERS
        /// <summary>
        /// Previous stays enabled while an earlier value exists; Next is enabled again.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            // PreviousRecord returns whether an earlier value still exists. For example, with
            // values A, B, C at C: the first click shows B and returns true; the second shows A
            // and returns false, which disables Previous.
            string lValue;
            btnPrevious.Enabled = _report.PreviousRecord(out lValue);
            btnNext.Enabled = true;
            lblSelectorValue.Text = lValue;
            RefreshReport();
        }

        /// <summary>
        /// Mirrors btnPrevious_Click: NextRecord returns false on the last value, which disables
        /// Next. Previous is enabled because a step forward always leaves an earlier value.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            string lValue;
            btnNext.Enabled = _report.NextRecord(out lValue);
            btnPrevious.Enabled = true;
            lblSelectorValue.Text = lValue;
            RefreshReport();
        }

        /// <summary>
        /// Prints on the printer of the report setup; a missing printer is reported as an error.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Any exception from printing, including those thrown by the report's print handlers,
            // is passed with its message to the error manager instead of escaping the click
            // handler.
            try
            {
                CreatePrintDocument().Print();
            }
            catch (Exception ex)
            {
                clErrorManager.GetInstance().SendError(-1, ex.Message, ex);
            }
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            try
            {
                // The preview is sized like this window, uses a fresh document, and is disposed
                // when it closes.
                using (PrintPreviewDialog lPreview = new PrintPreviewDialog())
                {
                    lPreview.Document = CreatePrintDocument();
                    lPreview.Width = this.Width;
                    lPreview.Height = this.Height;
                    lPreview.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                clErrorManager.GetInstance().SendError(-1, ex.Message, ex);
            }
        }

        /// <summary>
        /// Writes the report to the chosen text file, after the column names when the report
        /// configuration asks for them.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog lSaveFile = new SaveFileDialog())
            {
                lSaveFile.Filter = "Text files (*.txt)|*.txt";
                // The suggested file name is the report name with ".txt".
                lSaveFile.FileName = _report.GetReportName() + ".txt";
                // If the dialog is cancelled, nothing is written.
                if (lSaveFile.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    // StreamWriter(path) creates the file or replaces an existing one.
                    using (StreamWriter lWriter = new StreamWriter(lSaveFile.FileName))
                    {
                        // The optional header line comes first; the report then writes its own
                        // rows to the same writer.
                        if (clConfig.GetInstance().ReportConfig.ExportIncludeHeader)
                            lWriter.WriteLine(GetHeaderLine());
                        _report.ExportData(lWriter);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure opening or writing the file is reported with the message from
                    // the language string "-1009".
                    clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1009"), ex);
                }
            }
        }

        private void btnClipboard_Click(object sender, EventArgs e)
        {
            // When the report gives no text, nothing is copied, not even the header.
            string lText = _report.ExportToclipBoard();
            if (lText == string.Empty) return;
            if (clConfig.GetInstance().ReportConfig.ExportIncludeHeader)
                lText = GetHeaderLine() + "\r\n" + lText;
            try
            {
                // Clipboard access can throw, for example when the clipboard is held elsewhere.
                // The failure is reported with the "-1011" language string.
                Clipboard.SetText(lText);
            }
            catch (Exception ex)
            {
                clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1011"), ex);
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Escape reaches the same result through CancelButton.
            Close();
        }
        #endregion
    }
}

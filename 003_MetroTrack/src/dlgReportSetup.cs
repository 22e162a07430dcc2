using TordaVik.Managers;
using TordaVik.Utils;
using MetroTrack.Config;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MetroTrack
{
    //============================================================================================================================
    /// <summary>
    /// Dialog window to setup the report window.
    /// </summary>
    public partial class dlgReportSetup : Form
    {
        #region Private variables

        private Font _temporaryFont;
        private System.Drawing.Printing.PageSettings _temporaryPageSettings;

        #endregion

        #region Constructors

        //------------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Class constructor.
        /// </summary>
        public dlgReportSetup()
        {
            InitializeComponent();            

            SetupGraphics();
            // This must run before UpdateControlsFromDataStructure, because it fills the printer
            // combo box that the saved printer name is looked up in.
            SetStrings();
            UpdateControlsFromDataStructure();

            // The page setup dialog needs PageSettings set before it is shown, or ShowDialog
            // throws. This object is fresh and separate from _temporaryPageSettings, so changes
            // inside that dialog reach the temporary settings only through the copy made on OK.
            pageSetupDialog1.PageSettings = new System.Drawing.Printing.PageSettings();

        }

        #endregion

        #region Private functions

        //------------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Update the look and feel of the control.
        /// </summary>
        private void SetupGraphics()
        {
            //
            // background
            //
            this.BackColor = clAppearance.BackColorLevel2;

            //
            // references
            //
            clGraphicalSettings.GetInstance().ApplyColors(this.Controls, clAppearance.BackColorLevel2, clAppearance.BackColorLevel2, clAppearance.BackColorLevel3, clAppearance.TitleColor);
            clGraphicalSettings.GetInstance().ApplyFont(this.Controls, clGraphicalSettings.GetInstance().FontTextSmall);

            //
            // Buttons
            //            
            btnOK.BackColor = clAppearance.BUTTON_COLOR;
            btnCancel.BackColor = clAppearance.BUTTON_COLOR;
            btnBitmapSetup.BackColor = clAppearance.BUTTON_COLOR;
            btnChangeFont.BackColor = clAppearance.BUTTON_COLOR;
            btnPageSetup.BackColor = clAppearance.BUTTON_COLOR;

            //
            // Group boxes
            //
            grpBoxDevice.SetupGraphics(clAppearance.BorderColor, clAppearance.BORDER_SMALL, clAppearance.FontTitle, clAppearance.TitleColor, clAppearance.BackColorLevel3, clAppearance.BackColorLevel2, false);
            grpBoxFont.SetupGraphics(clAppearance.BorderColor, clAppearance.BORDER_SMALL, clAppearance.FontTitle, clAppearance.TitleColor, clAppearance.BackColorLevel3, clAppearance.BackColorLevel2, false);
            grpBoxOptions.SetupGraphics(clAppearance.BorderColor, clAppearance.BORDER_SMALL, clAppearance.FontTitle, clAppearance.TitleColor, clAppearance.BackColorLevel3, clAppearance.BackColorLevel2, false);
        }        

        //------------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Update the strings displayed in the control.
        /// </summary>
        private void SetStrings()
        {
            //
            // Window
            //
            this.Text = clLanguageManager.GetInstance().GetString("DLG_REPORT_SETUP_TEXT");

            //
            // Buttons
            //
            btnOK.Text = clLanguageManager.GetInstance().GetString("OK_TEXT");
            btnCancel.Text = clLanguageManager.GetInstance().GetString("CANCEL_TEXT");

            //
            // Group boxes
            //
            grpBoxDevice.Text = clLanguageManager.GetInstance().GetString("DLG_REPORT_SETUP_DEVICE_TEXT");
            grpBoxFont.Text = clLanguageManager.GetInstance().GetString("DLG_REPORT_SETUP_FONT_TEXT");
            grpBoxOptions.Text = clLanguageManager.GetInstance().GetString("DLG_REPORT_SETUP_OPTIONS_TEXT");

            //
            // Labels 
            //
            lblPrinterNameText.Text = clLanguageManager.GetInstance().GetString("DLG_REPORT_SETUP_PRINTER_NAME_TEXT");
            lblFontSelectionText.Text = clLanguageManager.GetInstance().GetString("DLG_REPORT_SETUP_CURRENT_FONT_TEXT");

            //
            // Buttons
            //
            btnPageSetup.Text = clLanguageManager.GetInstance().GetString("DLG_REPORT_SETUP_PAGE_SETUP_TEXT");
            btnChangeFont.Text = clLanguageManager.GetInstance().GetString("DLG_REPORT_SETUP_BTN_CHANGE_TEXT");
            btnBitmapSetup.Text = clLanguageManager.GetInstance().GetString("DLG_REPORT_SETUP_BTN_BITMAP_SETUP_TEXT");

            //
            // TextBoxes
            //
            txtBoxCurrentFont.Text = string.Empty;

            //
            // Combo Boxes
            //
            cmbBoxSelectedPrinterName.Items.AddRange(clPrintingTools.GetInstance().GetInstalledPrinters().ToArray());

            //
            // Check boxes
            //
            chkBoxInsertHeader.Text = clLanguageManager.GetInstance().GetString("DLG_REPORT_SETUP_INSERT_HEADER_TEXT");
            chkBoxPrintPageNumber.Text = clLanguageManager.GetInstance().GetString("DLG_REPORT_SETUP_INSERT_PAGE_NUMBER_TEXT");
            chkBoxPrintHeaderFirstPage.Text = clLanguageManager.GetInstance().GetString("DLG_REPORT_SETUP_INSERT_HEADER_FIRST_PAGE_TEXT");
        }

        //------------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Updates the controls status using the attributes in the data structure.
        /// </summary>
        private void UpdateControlsFromDataStructure()
        {
            //
            // Printer name
            if (clConfig.GetInstance().ReportConfig.PrinterName != String.Empty)
            {
                // FindStringExact returns -1 when the saved printer is no longer installed. In
                // that case the first installed printer is selected instead. With no printers
                // installed, nothing is selected.
                int index = cmbBoxSelectedPrinterName.FindStringExact(clConfig.GetInstance().ReportConfig.PrinterName);
                if (index >= 0)
                    cmbBoxSelectedPrinterName.SelectedIndex = index;
                else if (cmbBoxSelectedPrinterName.Items.Count > 0)
                    cmbBoxSelectedPrinterName.SelectedIndex = 0;
            }
            else if (cmbBoxSelectedPrinterName.Items.Count > 0)
                cmbBoxSelectedPrinterName.SelectedIndex = 0;

            _temporaryPageSettings = (System.Drawing.Printing.PageSettings) clConfig.GetInstance().ReportConfig.ReportPagesSettings.Clone();

            //
            // Font
            _temporaryFont = clConfig.GetInstance().ReportConfig.PrintingFont;
            // _temporaryFont must be non-null here and at saving, since both read its Name and
            // size.
            UpdateTextBoxFontName();

            // checkboxes
            chkBoxInsertHeader.Checked = clConfig.GetInstance().ReportConfig.InsertBitmapInHeader;
            chkBoxPrintPageNumber.Checked = clConfig.GetInstance().ReportConfig.PrintPageNumber;
            chkBoxPrintHeaderFirstPage.Checked = clConfig.GetInstance().ReportConfig.PrintHeaderOnFirstPage;


        }

        //------------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Update the data structure using the attributes of the controls.
        /// </summary>
        private void UpdateDataStructureFromControls()
        {
            // SelectedItem is null only when no printer is selected, for example when none are
            // installed. The empty name saved then makes the next opening fall back to the first
            // printer.
            clConfig.GetInstance().ReportConfig.PrinterName = cmbBoxSelectedPrinterName.SelectedItem != null ? cmbBoxSelectedPrinterName.SelectedItem.ToString() : String.Empty;

            // Only the OK button calls this method, so cancelling the report dialog writes none of
            // these values to the configuration.
            clConfig.GetInstance().ReportConfig.ReportPagesSettings = _temporaryPageSettings;

            // The font is stored as name, size in points and style rather than as a Font object.
            // SizeInPoints keeps the stored size in points whatever unit the chosen font uses.
            clConfig.GetInstance().ReportConfig.FontName = _temporaryFont.Name;
            clConfig.GetInstance().ReportConfig.FontSize = _temporaryFont.SizeInPoints;
            clConfig.GetInstance().ReportConfig.FontStyle = _temporaryFont.Style;

            clConfig.GetInstance().ReportConfig.InsertBitmapInHeader = chkBoxInsertHeader.Checked;
            clConfig.GetInstance().ReportConfig.PrintPageNumber = chkBoxPrintPageNumber.Checked;
            clConfig.GetInstance().ReportConfig.PrintHeaderOnFirstPage = chkBoxPrintHeaderFirstPage.Checked;
        }
        
        //------------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Updates the display of the font text box.
        /// </summary>
        private void UpdateTextBoxFontName()
        {
            // This shows the font name and point size joined by a comma, for example "Arial,10".
            txtBoxCurrentFont.Text = _temporaryFont.Name + "," + _temporaryFont.SizeInPoints.ToString();
        }
        
        //------------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Event handler function executed when the user clicks the button to open the page setup window.
        /// </summary>
        private void btnPageSetup_Click(object sender, EventArgs e)
        {
            //
            // Page setup dialog displays the values in inches.
            // The values in the data structure are expressed in hundredths of inches. In order to keep values displayed in mm
            // in the dialog simply the value need to be divided by 10.
            pageSetupDialog1.PageSettings.PaperSize = _temporaryPageSettings.PaperSize;
            pageSetupDialog1.PageSettings.PaperSource = _temporaryPageSettings.PaperSource;
            pageSetupDialog1.PageSettings.Landscape = _temporaryPageSettings.Landscape;

            // Margins are passed as Math.Round of the helper's result times 10, so the dialog
            // always receives a multiple of 10. For example, a stored top margin of 100 is passed
            // to the helper as 10.0.
            pageSetupDialog1.PageSettings.Margins.Top = (int) (10.0 * Math.Round((double)clMisc.ConvertInchesToMillimeters(_temporaryPageSettings.Margins.Top / 10.0)));
            pageSetupDialog1.PageSettings.Margins.Left = (int) (10.0 * Math.Round((double)clMisc.ConvertInchesToMillimeters(_temporaryPageSettings.Margins.Left / 10.0)));
            pageSetupDialog1.PageSettings.Margins.Right = (int) (10.0 * Math.Round((double)clMisc.ConvertInchesToMillimeters(_temporaryPageSettings.Margins.Right / 10.0)));
            pageSetupDialog1.PageSettings.Margins.Bottom = (int) (10.0 * Math.Round((double)clMisc.ConvertInchesToMillimeters(_temporaryPageSettings.Margins.Bottom / 10.0)));

            //
            // Show the dialog
            if (pageSetupDialog1.ShowDialog() == DialogResult.OK)
            {
                // If the user clicks OK, then the new configuration is saved in the temporary page settings.                
                _temporaryPageSettings.PaperSize = pageSetupDialog1.PageSettings.PaperSize;
                // Values are copied back only when the user clicks OK. Cancelling the page setup
                // dialog leaves the temporary settings as they were.
                _temporaryPageSettings.PaperSource = pageSetupDialog1.PageSettings.PaperSource;
                _temporaryPageSettings.Landscape = pageSetupDialog1.PageSettings.Landscape;
                _temporaryPageSettings.Margins.Top = pageSetupDialog1.PageSettings.Margins.Top;
                _temporaryPageSettings.Margins.Bottom = pageSetupDialog1.PageSettings.Margins.Bottom;
                _temporaryPageSettings.Margins.Left = pageSetupDialog1.PageSettings.Margins.Left;
                _temporaryPageSettings.Margins.Right = pageSetupDialog1.PageSettings.Margins.Right;                
            }
        }

        //------------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Event handler function executed when the user clicks the button to change the font.
        /// </summary>
        private void btnChangeFont_Click(object sender, EventArgs e)
        {
            // Initialize the font dialog settings with the values in the temporary font.
            fontDialog1.Font = _temporaryFont;

            // Open the dialog
            if (fontDialog1.ShowDialog() == DialogResult.OK)
            {
                // If OK we save the settings in the temporary font and update the display employing it.
                _temporaryFont = fontDialog1.Font;
                UpdateTextBoxFontName();
            }
        }

        //------------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Event handler function executed when the user clicks the button to open the bitmap setup dialog window.
        /// </summary>
        private void btnBitmapSetup_Click(object sender, EventArgs e)
        {
            //
            // Open the dialog as a message box
            dlgBitmapSetup dialog = new dlgBitmapSetup();
            // The dialog's result is not read here, and nothing on this form depends on it.
            dialog.ShowDialog();
        }

        //------------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Event handler function executed when the user clicks the ok button.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //
            // Updates the data structure in order to keep the values available for other classes
            UpdateDataStructureFromControls();

            //
            // Save all in the hard disk
            clConfig.GetInstance().Save();
        }
        #endregion
    }
}

namespace MetroTrack
{
    partial class dlgReportSetup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpBoxDevice = new TordaVik.UC.ExtendedGroupBox();
            this.btnPageSetup = new System.Windows.Forms.Button();
            this.cmbBoxSelectedPrinterName = new System.Windows.Forms.ComboBox();
            this.lblPrinterNameText = new System.Windows.Forms.Label();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.grpBoxFont = new TordaVik.UC.ExtendedGroupBox();
            this.btnChangeFont = new System.Windows.Forms.Button();
            this.txtBoxCurrentFont = new System.Windows.Forms.TextBox();
            this.lblFontSelectionText = new System.Windows.Forms.Label();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.grpBoxOptions = new TordaVik.UC.ExtendedGroupBox();
            this.btnBitmapSetup = new System.Windows.Forms.Button();
            this.chkBoxPrintHeaderFirstPage = new System.Windows.Forms.CheckBox();
            this.chkBoxPrintPageNumber = new System.Windows.Forms.CheckBox();
            this.chkBoxInsertHeader = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpBoxDevice.SuspendLayout();
            this.grpBoxFont.SuspendLayout();
            this.grpBoxOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBoxDevice
            // 
            this.grpBoxDevice.Controls.Add(this.btnPageSetup);
            this.grpBoxDevice.Controls.Add(this.cmbBoxSelectedPrinterName);
            this.grpBoxDevice.Controls.Add(this.lblPrinterNameText);
            this.grpBoxDevice.Location = new System.Drawing.Point(12, 12);
            this.grpBoxDevice.Name = "grpBoxDevice";
            this.grpBoxDevice.Size = new System.Drawing.Size(767, 59);
            this.grpBoxDevice.TabIndex = 1;
            this.grpBoxDevice.TabStop = false;
            this.grpBoxDevice.Text = "groupBox1";
            // 
            // btnPageSetup
            // 
            this.btnPageSetup.Location = new System.Drawing.Point(626, 23);
            this.btnPageSetup.Name = "btnPageSetup";
            this.btnPageSetup.Size = new System.Drawing.Size(132, 25);
            this.btnPageSetup.TabIndex = 3;
            this.btnPageSetup.Text = "button1";
            this.btnPageSetup.UseVisualStyleBackColor = true;
            this.btnPageSetup.Click += new System.EventHandler(this.btnPageSetup_Click);
            // 
            // cmbBoxSelectedPrinterName
            // 
            this.cmbBoxSelectedPrinterName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxSelectedPrinterName.FormattingEnabled = true;
            this.cmbBoxSelectedPrinterName.Location = new System.Drawing.Point(151, 23);
            this.cmbBoxSelectedPrinterName.Name = "cmbBoxSelectedPrinterName";
            this.cmbBoxSelectedPrinterName.Size = new System.Drawing.Size(469, 21);
            this.cmbBoxSelectedPrinterName.TabIndex = 2;
            // 
            // lblPrinterNameText
            // 
            this.lblPrinterNameText.BackColor = System.Drawing.SystemColors.ControlText;
            this.lblPrinterNameText.Location = new System.Drawing.Point(6, 21);
            this.lblPrinterNameText.Name = "lblPrinterNameText";
            this.lblPrinterNameText.Size = new System.Drawing.Size(139, 23);
            this.lblPrinterNameText.TabIndex = 10;
            this.lblPrinterNameText.Text = "Pressure units";
            this.lblPrinterNameText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpBoxFont
            // 
            this.grpBoxFont.Controls.Add(this.btnChangeFont);
            this.grpBoxFont.Controls.Add(this.txtBoxCurrentFont);
            this.grpBoxFont.Controls.Add(this.lblFontSelectionText);
            this.grpBoxFont.Location = new System.Drawing.Point(12, 77);
            this.grpBoxFont.Name = "grpBoxFont";
            this.grpBoxFont.Size = new System.Drawing.Size(767, 59);
            this.grpBoxFont.TabIndex = 4;
            this.grpBoxFont.TabStop = false;
            this.grpBoxFont.Text = "groupBox1";
            // 
            // btnChangeFont
            // 
            this.btnChangeFont.Location = new System.Drawing.Point(626, 20);
            this.btnChangeFont.Name = "btnChangeFont";
            this.btnChangeFont.Size = new System.Drawing.Size(132, 25);
            this.btnChangeFont.TabIndex = 6;
            this.btnChangeFont.Text = "button1";
            this.btnChangeFont.UseVisualStyleBackColor = true;
            this.btnChangeFont.Click += new System.EventHandler(this.btnChangeFont_Click);
            // 
            // txtBoxCurrentFont
            // 
            this.txtBoxCurrentFont.Location = new System.Drawing.Point(151, 23);
            this.txtBoxCurrentFont.Name = "txtBoxCurrentFont";
            this.txtBoxCurrentFont.ReadOnly = true;
            this.txtBoxCurrentFont.Size = new System.Drawing.Size(469, 20);
            this.txtBoxCurrentFont.TabIndex = 5;
            // 
            // lblFontSelectionText
            // 
            this.lblFontSelectionText.BackColor = System.Drawing.SystemColors.ControlText;
            this.lblFontSelectionText.Location = new System.Drawing.Point(6, 20);
            this.lblFontSelectionText.Name = "lblFontSelectionText";
            this.lblFontSelectionText.Size = new System.Drawing.Size(139, 23);
            this.lblFontSelectionText.TabIndex = 10;
            this.lblFontSelectionText.Text = "Pressure units";
            this.lblFontSelectionText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpBoxOptions
            // 
            this.grpBoxOptions.Controls.Add(this.btnBitmapSetup);
            this.grpBoxOptions.Controls.Add(this.chkBoxPrintHeaderFirstPage);
            this.grpBoxOptions.Controls.Add(this.chkBoxPrintPageNumber);
            this.grpBoxOptions.Controls.Add(this.chkBoxInsertHeader);
            this.grpBoxOptions.Location = new System.Drawing.Point(12, 142);
            this.grpBoxOptions.Name = "grpBoxOptions";
            this.grpBoxOptions.Size = new System.Drawing.Size(767, 95);
            this.grpBoxOptions.TabIndex = 7;
            this.grpBoxOptions.TabStop = false;
            this.grpBoxOptions.Text = "groupBox1";
            // 
            // btnBitmapSetup
            // 
            this.btnBitmapSetup.Location = new System.Drawing.Point(519, 19);
            this.btnBitmapSetup.Name = "btnBitmapSetup";
            this.btnBitmapSetup.Size = new System.Drawing.Size(239, 25);
            this.btnBitmapSetup.TabIndex = 11;
            this.btnBitmapSetup.Text = "button1";
            this.btnBitmapSetup.UseVisualStyleBackColor = true;
            this.btnBitmapSetup.Click += new System.EventHandler(this.btnBitmapSetup_Click);
            // 
            // chkBoxPrintHeaderFirstPage
            // 
            this.chkBoxPrintHeaderFirstPage.AutoSize = true;
            this.chkBoxPrintHeaderFirstPage.Location = new System.Drawing.Point(9, 65);
            this.chkBoxPrintHeaderFirstPage.Name = "chkBoxPrintHeaderFirstPage";
            this.chkBoxPrintHeaderFirstPage.Size = new System.Drawing.Size(80, 17);
            this.chkBoxPrintHeaderFirstPage.TabIndex = 10;
            this.chkBoxPrintHeaderFirstPage.Text = "checkBox1";
            this.chkBoxPrintHeaderFirstPage.UseVisualStyleBackColor = true;
            // 
            // chkBoxPrintPageNumber
            // 
            this.chkBoxPrintPageNumber.AutoSize = true;
            this.chkBoxPrintPageNumber.Location = new System.Drawing.Point(9, 42);
            this.chkBoxPrintPageNumber.Name = "chkBoxPrintPageNumber";
            this.chkBoxPrintPageNumber.Size = new System.Drawing.Size(80, 17);
            this.chkBoxPrintPageNumber.TabIndex = 9;
            this.chkBoxPrintPageNumber.Text = "checkBox1";
            this.chkBoxPrintPageNumber.UseVisualStyleBackColor = true;
            // 
            // chkBoxInsertHeader
            // 
            this.chkBoxInsertHeader.AutoSize = true;
            this.chkBoxInsertHeader.Location = new System.Drawing.Point(9, 19);
            this.chkBoxInsertHeader.Name = "chkBoxInsertHeader";
            this.chkBoxInsertHeader.Size = new System.Drawing.Size(80, 17);
            this.chkBoxInsertHeader.TabIndex = 8;
            this.chkBoxInsertHeader.Text = "checkBox1";
            this.chkBoxInsertHeader.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::MetroTrack.Properties.Resources.ICON_CANCEL;
            this.btnCancel.Location = new System.Drawing.Point(661, 243);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(118, 45);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Image = global::MetroTrack.Properties.Resources.ICON_OK;
            this.btnOK.Location = new System.Drawing.Point(12, 243);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(118, 45);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "OK";
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // dlgReportSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(794, 294);
            this.Controls.Add(this.grpBoxOptions);
            this.Controls.Add(this.grpBoxFont);
            this.Controls.Add(this.grpBoxDevice);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgReportSetup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "dlgReportSetup";
            this.grpBoxDevice.ResumeLayout(false);
            this.grpBoxFont.ResumeLayout(false);
            this.grpBoxFont.PerformLayout();
            this.grpBoxOptions.ResumeLayout(false);
            this.grpBoxOptions.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private TordaVik.UC.ExtendedGroupBox grpBoxDevice;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private System.Windows.Forms.Button btnPageSetup;
        private System.Windows.Forms.Label lblPrinterNameText;
        private System.Windows.Forms.ComboBox cmbBoxSelectedPrinterName;
        private TordaVik.UC.ExtendedGroupBox grpBoxFont;
        private System.Windows.Forms.Label lblFontSelectionText;
        private System.Windows.Forms.Button btnChangeFont;
        private System.Windows.Forms.TextBox txtBoxCurrentFont;
        private System.Windows.Forms.FontDialog fontDialog1;
        private TordaVik.UC.ExtendedGroupBox grpBoxOptions;
        private System.Windows.Forms.Button btnBitmapSetup;
        private System.Windows.Forms.CheckBox chkBoxPrintHeaderFirstPage;
        private System.Windows.Forms.CheckBox chkBoxPrintPageNumber;
        private System.Windows.Forms.CheckBox chkBoxInsertHeader;
    }
}

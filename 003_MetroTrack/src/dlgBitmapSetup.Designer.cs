namespace MetroTrack
{
    partial class dlgBitmapSetup
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpboxPath = new TordaVik.UC.ExtendedGroupBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtBoxBitmapPath = new System.Windows.Forms.TextBox();
            this.grpBoxPosition = new TordaVik.UC.ExtendedGroupBox();
            this.rdButtonRight = new System.Windows.Forms.RadioButton();
            this.rdbuttonLeft = new System.Windows.Forms.RadioButton();
            this.grpBoxOptions = new TordaVik.UC.ExtendedGroupBox();
            this.chkBoxKeepRatio = new System.Windows.Forms.CheckBox();
            this.grpBoxExample = new TordaVik.UC.ExtendedGroupBox();
            this.pboxBitmap = new System.Windows.Forms.PictureBox();
            this.grpboxPath.SuspendLayout();
            this.grpBoxPosition.SuspendLayout();
            this.grpBoxOptions.SuspendLayout();
            this.grpBoxExample.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pboxBitmap)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::MetroTrack.Properties.Resources.ICON_CANCEL;
            this.btnCancel.Location = new System.Drawing.Point(488, 224);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(118, 45);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Image = global::MetroTrack.Properties.Resources.ICON_OK;
            this.btnOK.Location = new System.Drawing.Point(12, 224);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(118, 45);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpboxPath
            // 
            this.grpboxPath.Controls.Add(this.btnBrowse);
            this.grpboxPath.Controls.Add(this.txtBoxBitmapPath);
            this.grpboxPath.Location = new System.Drawing.Point(12, 12);
            this.grpboxPath.Name = "grpboxPath";
            this.grpboxPath.Size = new System.Drawing.Size(594, 100);
            this.grpboxPath.TabIndex = 9;
            this.grpboxPath.TabStop = false;
            this.grpboxPath.Text = "groupBox1";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Image = global::MetroTrack.Properties.Resources.ICON_BROWSE;
            this.btnBrowse.Location = new System.Drawing.Point(467, 25);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(118, 45);
            this.btnBrowse.TabIndex = 13;
            this.btnBrowse.Text = "button1";
            this.btnBrowse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtBoxBitmapPath
            // 
            this.txtBoxBitmapPath.Location = new System.Drawing.Point(6, 38);
            this.txtBoxBitmapPath.Name = "txtBoxBitmapPath";
            this.txtBoxBitmapPath.Size = new System.Drawing.Size(455, 20);
            this.txtBoxBitmapPath.TabIndex = 12;
            // 
            // grpBoxPosition
            // 
            this.grpBoxPosition.Controls.Add(this.rdButtonRight);
            this.grpBoxPosition.Controls.Add(this.rdbuttonLeft);
            this.grpBoxPosition.Location = new System.Drawing.Point(12, 118);
            this.grpBoxPosition.Name = "grpBoxPosition";
            this.grpBoxPosition.Size = new System.Drawing.Size(105, 100);
            this.grpBoxPosition.TabIndex = 10;
            this.grpBoxPosition.TabStop = false;
            this.grpBoxPosition.Text = "groupBox1";
            // 
            // rdButtonRight
            // 
            this.rdButtonRight.AutoSize = true;
            this.rdButtonRight.Location = new System.Drawing.Point(6, 53);
            this.rdButtonRight.Name = "rdButtonRight";
            this.rdButtonRight.Size = new System.Drawing.Size(85, 17);
            this.rdButtonRight.TabIndex = 11;
            this.rdButtonRight.TabStop = true;
            this.rdButtonRight.Text = "radioButton1";
            this.rdButtonRight.UseVisualStyleBackColor = true;
            // 
            // rdbuttonLeft
            // 
            this.rdbuttonLeft.AutoSize = true;
            this.rdbuttonLeft.Location = new System.Drawing.Point(6, 30);
            this.rdbuttonLeft.Name = "rdbuttonLeft";
            this.rdbuttonLeft.Size = new System.Drawing.Size(85, 17);
            this.rdbuttonLeft.TabIndex = 11;
            this.rdbuttonLeft.TabStop = true;
            this.rdbuttonLeft.Text = "radioButton1";
            this.rdbuttonLeft.UseVisualStyleBackColor = true;
            // 
            // grpBoxOptions
            // 
            this.grpBoxOptions.Controls.Add(this.chkBoxKeepRatio);
            this.grpBoxOptions.Location = new System.Drawing.Point(123, 118);
            this.grpBoxOptions.Name = "grpBoxOptions";
            this.grpBoxOptions.Size = new System.Drawing.Size(229, 100);
            this.grpBoxOptions.TabIndex = 10;
            this.grpBoxOptions.TabStop = false;
            this.grpBoxOptions.Text = "groupBox1";
            // 
            // chkBoxKeepRatio
            // 
            this.chkBoxKeepRatio.AutoSize = true;
            this.chkBoxKeepRatio.Location = new System.Drawing.Point(6, 31);
            this.chkBoxKeepRatio.Name = "chkBoxKeepRatio";
            this.chkBoxKeepRatio.Size = new System.Drawing.Size(80, 17);
            this.chkBoxKeepRatio.TabIndex = 0;
            this.chkBoxKeepRatio.Text = "checkBox1";
            this.chkBoxKeepRatio.UseVisualStyleBackColor = true;
            this.chkBoxKeepRatio.CheckedChanged += new System.EventHandler(this.chkBoxKeepRatio_CheckedChanged);
            // 
            // grpBoxExample
            // 
            this.grpBoxExample.Controls.Add(this.pboxBitmap);
            this.grpBoxExample.Location = new System.Drawing.Point(364, 118);
            this.grpBoxExample.Name = "grpBoxExample";
            this.grpBoxExample.Size = new System.Drawing.Size(242, 100);
            this.grpBoxExample.TabIndex = 10;
            this.grpBoxExample.TabStop = false;
            this.grpBoxExample.Text = "groupBox1";
            // 
            // pboxBitmap
            // 
            this.pboxBitmap.Location = new System.Drawing.Point(8, 16);
            this.pboxBitmap.Name = "pboxBitmap";
            this.pboxBitmap.Size = new System.Drawing.Size(225, 74);
            this.pboxBitmap.TabIndex = 0;
            this.pboxBitmap.TabStop = false;
            // 
            // dlgBitmapSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(617, 276);
            this.Controls.Add(this.grpBoxExample);
            this.Controls.Add(this.grpBoxOptions);
            this.Controls.Add(this.grpBoxPosition);
            this.Controls.Add(this.grpboxPath);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgBitmapSetup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "dlgBitmapSetup";
            this.grpboxPath.ResumeLayout(false);
            this.grpboxPath.PerformLayout();
            this.grpBoxPosition.ResumeLayout(false);
            this.grpBoxPosition.PerformLayout();
            this.grpBoxOptions.ResumeLayout(false);
            this.grpBoxOptions.PerformLayout();
            this.grpBoxExample.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pboxBitmap)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private TordaVik.UC.ExtendedGroupBox grpboxPath;
        private System.Windows.Forms.TextBox txtBoxBitmapPath;
        private System.Windows.Forms.Button btnBrowse;
        private TordaVik.UC.ExtendedGroupBox grpBoxPosition;
        private TordaVik.UC.ExtendedGroupBox grpBoxOptions;
        private TordaVik.UC.ExtendedGroupBox grpBoxExample;
        private System.Windows.Forms.RadioButton rdButtonRight;
        private System.Windows.Forms.RadioButton rdbuttonLeft;
        private System.Windows.Forms.CheckBox chkBoxKeepRatio;
        private System.Windows.Forms.PictureBox pboxBitmap;
    }
}

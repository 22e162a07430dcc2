namespace MetroTrack
{
    partial class dlgChangeStatus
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.cmbboxNewStatus = new System.Windows.Forms.ComboBox();
            this.lblNewStatus = new System.Windows.Forms.Label();
            this.cmbboxGaugeToMaintenance = new System.Windows.Forms.ComboBox();
            this.lblGaugeToMaintenance = new System.Windows.Forms.Label();
            this.txtboxMaintenanceName = new System.Windows.Forms.TextBox();
            this.cmbboxWellValue = new System.Windows.Forms.ComboBox();
            this.cmbboxCustomerValue = new System.Windows.Forms.ComboBox();
            this.txtboxNumberOfGaugesInHoleExpectedValue = new System.Windows.Forms.TextBox();
            this.lblNumberOfGaugesInHoleExpectedText = new System.Windows.Forms.Label();
            this.txtboxJobTypeValue = new System.Windows.Forms.TextBox();
            this.lblJobTypeText = new System.Windows.Forms.Label();
            this.lblOperatorNameText = new System.Windows.Forms.Label();
            this.lblWellText = new System.Windows.Forms.Label();
            this.txtboxTestNumberValue = new System.Windows.Forms.TextBox();
            this.lblTestNumberText = new System.Windows.Forms.Label();
            this.lblCustomerText = new System.Windows.Forms.Label();
            this.txtboxJobOIDValue = new System.Windows.Forms.TextBox();
            this.lblJobOIDText = new System.Windows.Forms.Label();
            this.lblCommentText = new System.Windows.Forms.Label();
            this.panelJob = new System.Windows.Forms.Panel();
            this.cmbboxOperatorNameValue = new System.Windows.Forms.ComboBox();
            this.panelMaintenance = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.panelJob.SuspendLayout();
            this.panelMaintenance.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::MetroTrack.Properties.Resources.ICON_CANCEL;
            this.btnCancel.Location = new System.Drawing.Point(375, 459);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(118, 45);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "OK";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Image = global::MetroTrack.Properties.Resources.ICON_OK;
            this.btnOK.Location = new System.Drawing.Point(12, 459);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(118, 45);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "OK";
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // cmbboxNewStatus
            // 
            this.cmbboxNewStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbboxNewStatus.FormattingEnabled = true;
            this.cmbboxNewStatus.Location = new System.Drawing.Point(362, 9);
            this.cmbboxNewStatus.Name = "cmbboxNewStatus";
            this.cmbboxNewStatus.Size = new System.Drawing.Size(121, 21);
            this.cmbboxNewStatus.TabIndex = 1;
            this.cmbboxNewStatus.SelectedIndexChanged += new System.EventHandler(this.cmbboxNewStatus_SelectedIndexChanged);
            // 
            // lblNewStatus
            // 
            this.lblNewStatus.Location = new System.Drawing.Point(29, 9);
            this.lblNewStatus.Name = "lblNewStatus";
            this.lblNewStatus.Size = new System.Drawing.Size(180, 23);
            this.lblNewStatus.TabIndex = 11;
            this.lblNewStatus.Text = "New Status";
            this.lblNewStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbboxGaugeToMaintenance
            // 
            this.cmbboxGaugeToMaintenance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbboxGaugeToMaintenance.FormattingEnabled = true;
            this.cmbboxGaugeToMaintenance.Location = new System.Drawing.Point(347, 16);
            this.cmbboxGaugeToMaintenance.Name = "cmbboxGaugeToMaintenance";
            this.cmbboxGaugeToMaintenance.Size = new System.Drawing.Size(121, 21);
            this.cmbboxGaugeToMaintenance.TabIndex = 2;
            this.cmbboxGaugeToMaintenance.SelectedIndexChanged += new System.EventHandler(this.cmbboxGaugeToMaintenance_SelectedIndexChanged);
            this.cmbboxGaugeToMaintenance.VisibleChanged += new System.EventHandler(this.cmbboxGaugeToMaintenance_VisibleChanged);
            this.cmbboxGaugeToMaintenance.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtboxSearchString_KeyDown);
            // 
            // lblGaugeToMaintenance
            // 
            this.lblGaugeToMaintenance.Location = new System.Drawing.Point(14, 15);
            this.lblGaugeToMaintenance.Name = "lblGaugeToMaintenance";
            this.lblGaugeToMaintenance.Size = new System.Drawing.Size(207, 23);
            this.lblGaugeToMaintenance.TabIndex = 11;
            this.lblGaugeToMaintenance.Text = "New Status";
            this.lblGaugeToMaintenance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxMaintenanceName
            // 
            this.txtboxMaintenanceName.Location = new System.Drawing.Point(281, 44);
            this.txtboxMaintenanceName.Name = "txtboxMaintenanceName";
            this.txtboxMaintenanceName.Size = new System.Drawing.Size(187, 20);
            this.txtboxMaintenanceName.TabIndex = 3;
            this.txtboxMaintenanceName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtboxSearchString_KeyDown);
            // 
            // cmbboxWellValue
            // 
            this.cmbboxWellValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbboxWellValue.FormattingEnabled = true;
            this.cmbboxWellValue.Location = new System.Drawing.Point(298, 114);
            this.cmbboxWellValue.Name = "cmbboxWellValue";
            this.cmbboxWellValue.Size = new System.Drawing.Size(170, 21);
            this.cmbboxWellValue.TabIndex = 6;
            this.cmbboxWellValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtboxSearchString_KeyDown);
            // 
            // cmbboxCustomerValue
            // 
            this.cmbboxCustomerValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbboxCustomerValue.FormattingEnabled = true;
            this.cmbboxCustomerValue.Location = new System.Drawing.Point(298, 88);
            this.cmbboxCustomerValue.Name = "cmbboxCustomerValue";
            this.cmbboxCustomerValue.Size = new System.Drawing.Size(170, 21);
            this.cmbboxCustomerValue.TabIndex = 5;
            this.cmbboxCustomerValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtboxSearchString_KeyDown);
            // 
            // txtboxNumberOfGaugesInHoleExpectedValue
            // 
            this.txtboxNumberOfGaugesInHoleExpectedValue.Location = new System.Drawing.Point(298, 168);
            this.txtboxNumberOfGaugesInHoleExpectedValue.Name = "txtboxNumberOfGaugesInHoleExpectedValue";
            this.txtboxNumberOfGaugesInHoleExpectedValue.Size = new System.Drawing.Size(170, 20);
            this.txtboxNumberOfGaugesInHoleExpectedValue.TabIndex = 8;
            this.txtboxNumberOfGaugesInHoleExpectedValue.TextChanged += new System.EventHandler(this.txtboxNumberOfGaugesInHoleExpectedValue_TextChanged);
            this.txtboxNumberOfGaugesInHoleExpectedValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtboxSearchString_KeyDown);
            // 
            // lblNumberOfGaugesInHoleExpectedText
            // 
            this.lblNumberOfGaugesInHoleExpectedText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblNumberOfGaugesInHoleExpectedText.Location = new System.Drawing.Point(14, 167);
            this.lblNumberOfGaugesInHoleExpectedText.Name = "lblNumberOfGaugesInHoleExpectedText";
            this.lblNumberOfGaugesInHoleExpectedText.Size = new System.Drawing.Size(200, 23);
            this.lblNumberOfGaugesInHoleExpectedText.TabIndex = 47;
            this.lblNumberOfGaugesInHoleExpectedText.Text = "label1";
            this.lblNumberOfGaugesInHoleExpectedText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxJobTypeValue
            // 
            this.txtboxJobTypeValue.Location = new System.Drawing.Point(298, 61);
            this.txtboxJobTypeValue.Name = "txtboxJobTypeValue";
            this.txtboxJobTypeValue.Size = new System.Drawing.Size(170, 20);
            this.txtboxJobTypeValue.TabIndex = 4;
            this.txtboxJobTypeValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtboxSearchString_KeyDown);
            // 
            // lblJobTypeText
            // 
            this.lblJobTypeText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblJobTypeText.Location = new System.Drawing.Point(14, 60);
            this.lblJobTypeText.Name = "lblJobTypeText";
            this.lblJobTypeText.Size = new System.Drawing.Size(200, 23);
            this.lblJobTypeText.TabIndex = 46;
            this.lblJobTypeText.Text = "label1";
            this.lblJobTypeText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOperatorNameText
            // 
            this.lblOperatorNameText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblOperatorNameText.Location = new System.Drawing.Point(14, 139);
            this.lblOperatorNameText.Name = "lblOperatorNameText";
            this.lblOperatorNameText.Size = new System.Drawing.Size(200, 23);
            this.lblOperatorNameText.TabIndex = 49;
            this.lblOperatorNameText.Text = "label1";
            this.lblOperatorNameText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWellText
            // 
            this.lblWellText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblWellText.Location = new System.Drawing.Point(14, 113);
            this.lblWellText.Name = "lblWellText";
            this.lblWellText.Size = new System.Drawing.Size(200, 23);
            this.lblWellText.TabIndex = 50;
            this.lblWellText.Text = "label1";
            this.lblWellText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxTestNumberValue
            // 
            this.txtboxTestNumberValue.Location = new System.Drawing.Point(298, 37);
            this.txtboxTestNumberValue.Name = "txtboxTestNumberValue";
            this.txtboxTestNumberValue.Size = new System.Drawing.Size(170, 20);
            this.txtboxTestNumberValue.TabIndex = 3;
            this.txtboxTestNumberValue.TextChanged += new System.EventHandler(this.txtboxTestNumberValue_TextChanged);
            this.txtboxTestNumberValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtboxSearchString_KeyDown);
            // 
            // lblTestNumberText
            // 
            this.lblTestNumberText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblTestNumberText.Location = new System.Drawing.Point(14, 34);
            this.lblTestNumberText.Name = "lblTestNumberText";
            this.lblTestNumberText.Size = new System.Drawing.Size(200, 23);
            this.lblTestNumberText.TabIndex = 51;
            this.lblTestNumberText.Text = "label1";
            this.lblTestNumberText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCustomerText
            // 
            this.lblCustomerText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblCustomerText.Location = new System.Drawing.Point(14, 87);
            this.lblCustomerText.Name = "lblCustomerText";
            this.lblCustomerText.Size = new System.Drawing.Size(200, 23);
            this.lblCustomerText.TabIndex = 52;
            this.lblCustomerText.Text = "label1";
            this.lblCustomerText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxJobOIDValue
            // 
            this.txtboxJobOIDValue.Location = new System.Drawing.Point(298, 9);
            this.txtboxJobOIDValue.Name = "txtboxJobOIDValue";
            this.txtboxJobOIDValue.Size = new System.Drawing.Size(170, 20);
            this.txtboxJobOIDValue.TabIndex = 2;
            this.txtboxJobOIDValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtboxSearchString_KeyDown);
            // 
            // lblJobOIDText
            // 
            this.lblJobOIDText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblJobOIDText.Location = new System.Drawing.Point(14, 9);
            this.lblJobOIDText.Name = "lblJobOIDText";
            this.lblJobOIDText.Size = new System.Drawing.Size(200, 23);
            this.lblJobOIDText.TabIndex = 40;
            this.lblJobOIDText.Text = "label1";
            this.lblJobOIDText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCommentText
            // 
            this.lblCommentText.Location = new System.Drawing.Point(17, 194);
            this.lblCommentText.Name = "lblCommentText";
            this.lblCommentText.Size = new System.Drawing.Size(200, 23);
            this.lblCommentText.TabIndex = 44;
            this.lblCommentText.Text = "label1";
            this.lblCommentText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelJob
            // 
            this.panelJob.Controls.Add(this.lblJobOIDText);
            this.panelJob.Controls.Add(this.lblCommentText);
            this.panelJob.Controls.Add(this.cmbboxOperatorNameValue);
            this.panelJob.Controls.Add(this.cmbboxWellValue);
            this.panelJob.Controls.Add(this.txtboxJobOIDValue);
            this.panelJob.Controls.Add(this.cmbboxCustomerValue);
            this.panelJob.Controls.Add(this.txtboxNumberOfGaugesInHoleExpectedValue);
            this.panelJob.Controls.Add(this.lblNumberOfGaugesInHoleExpectedText);
            this.panelJob.Controls.Add(this.lblCustomerText);
            this.panelJob.Controls.Add(this.txtboxJobTypeValue);
            this.panelJob.Controls.Add(this.lblTestNumberText);
            this.panelJob.Controls.Add(this.lblJobTypeText);
            this.panelJob.Controls.Add(this.txtboxTestNumberValue);
            this.panelJob.Controls.Add(this.lblWellText);
            this.panelJob.Controls.Add(this.lblOperatorNameText);
            this.panelJob.Location = new System.Drawing.Point(15, 43);
            this.panelJob.Name = "panelJob";
            this.panelJob.Size = new System.Drawing.Size(478, 410);
            this.panelJob.TabIndex = 2;
            // 
            // cmbboxOperatorNameValue
            // 
            this.cmbboxOperatorNameValue.FormattingEnabled = true;
            this.cmbboxOperatorNameValue.Location = new System.Drawing.Point(298, 140);
            this.cmbboxOperatorNameValue.Name = "cmbboxOperatorNameValue";
            this.cmbboxOperatorNameValue.Size = new System.Drawing.Size(170, 21);
            this.cmbboxOperatorNameValue.TabIndex = 7;
            this.cmbboxOperatorNameValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtboxSearchString_KeyDown);
            // 
            // panelMaintenance
            // 
            this.panelMaintenance.Controls.Add(this.cmbboxGaugeToMaintenance);
            this.panelMaintenance.Controls.Add(this.lblGaugeToMaintenance);
            this.panelMaintenance.Controls.Add(this.txtboxMaintenanceName);
            this.panelMaintenance.Location = new System.Drawing.Point(15, 68);
            this.panelMaintenance.Name = "panelMaintenance";
            this.panelMaintenance.Size = new System.Drawing.Size(478, 109);
            this.panelMaintenance.TabIndex = 55;
            // 
            // dlgChangeStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(505, 516);
            this.Controls.Add(this.lblNewStatus);
            this.Controls.Add(this.cmbboxNewStatus);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.panelJob);
            this.Controls.Add(this.panelMaintenance);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgChangeStatus";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "dlgChangeStatus";
            this.Load += new System.EventHandler(this.dlgChangeStatus_Load);
            this.SizeChanged += new System.EventHandler(this.dlgChangeStatus_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dlgChangeStatus_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.panelJob.ResumeLayout(false);
            this.panelJob.PerformLayout();
            this.panelMaintenance.ResumeLayout(false);
            this.panelMaintenance.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Label lblNewStatus;
        private System.Windows.Forms.ComboBox cmbboxNewStatus;
        private System.Windows.Forms.Label lblGaugeToMaintenance;
        private System.Windows.Forms.ComboBox cmbboxGaugeToMaintenance;
        private System.Windows.Forms.TextBox txtboxMaintenanceName;
        private System.Windows.Forms.ComboBox cmbboxWellValue;
        private System.Windows.Forms.ComboBox cmbboxCustomerValue;
        private System.Windows.Forms.TextBox txtboxNumberOfGaugesInHoleExpectedValue;
        private System.Windows.Forms.Label lblNumberOfGaugesInHoleExpectedText;
        private System.Windows.Forms.TextBox txtboxJobTypeValue;
        private System.Windows.Forms.Label lblJobTypeText;
        private System.Windows.Forms.Label lblOperatorNameText;
        private System.Windows.Forms.Label lblWellText;
        private System.Windows.Forms.TextBox txtboxTestNumberValue;
        private System.Windows.Forms.Label lblTestNumberText;
        private System.Windows.Forms.Label lblCustomerText;
        private System.Windows.Forms.TextBox txtboxJobOIDValue;
        private System.Windows.Forms.Label lblJobOIDText;
        private System.Windows.Forms.Label lblCommentText;
        private System.Windows.Forms.Panel panelMaintenance;
        private System.Windows.Forms.Panel panelJob;
        private System.Windows.Forms.ComboBox cmbboxOperatorNameValue;
    }
}

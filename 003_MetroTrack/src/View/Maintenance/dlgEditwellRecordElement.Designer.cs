namespace MetroTrack.View.Maintenance
{
    partial class dlgEditwellRecordElement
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
            this.txtboxFieldValue = new System.Windows.Forms.TextBox();
            this.lblFieldText = new System.Windows.Forms.Label();
            this.txtboxIDValue = new System.Windows.Forms.TextBox();
            this.lblIDText = new System.Windows.Forms.Label();
            this.txtboxWellNameValue = new System.Windows.Forms.TextBox();
            this.lblWellNameText = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblReservoirText = new System.Windows.Forms.Label();
            this.txtboxReservoirValue = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtboxFieldValue
            // 
            this.txtboxFieldValue.Location = new System.Drawing.Point(165, 64);
            this.txtboxFieldValue.Name = "txtboxFieldValue";
            this.txtboxFieldValue.Size = new System.Drawing.Size(119, 20);
            this.txtboxFieldValue.TabIndex = 3;
            // 
            // lblFieldText
            // 
            this.lblFieldText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblFieldText.Location = new System.Drawing.Point(10, 63);
            this.lblFieldText.Name = "lblFieldText";
            this.lblFieldText.Size = new System.Drawing.Size(149, 23);
            this.lblFieldText.TabIndex = 12;
            this.lblFieldText.Text = "label1";
            this.lblFieldText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxIDValue
            // 
            this.txtboxIDValue.Location = new System.Drawing.Point(165, 38);
            this.txtboxIDValue.Name = "txtboxIDValue";
            this.txtboxIDValue.Size = new System.Drawing.Size(119, 20);
            this.txtboxIDValue.TabIndex = 2;
            // 
            // lblIDText
            // 
            this.lblIDText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblIDText.Location = new System.Drawing.Point(10, 37);
            this.lblIDText.Name = "lblIDText";
            this.lblIDText.Size = new System.Drawing.Size(149, 23);
            this.lblIDText.TabIndex = 9;
            this.lblIDText.Text = "label1";
            this.lblIDText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxWellNameValue
            // 
            this.txtboxWellNameValue.Location = new System.Drawing.Point(165, 12);
            this.txtboxWellNameValue.Name = "txtboxWellNameValue";
            this.txtboxWellNameValue.Size = new System.Drawing.Size(119, 20);
            this.txtboxWellNameValue.TabIndex = 1;
            // 
            // lblWellNameText
            // 
            this.lblWellNameText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblWellNameText.Location = new System.Drawing.Point(10, 11);
            this.lblWellNameText.Name = "lblWellNameText";
            this.lblWellNameText.Size = new System.Drawing.Size(149, 23);
            this.lblWellNameText.TabIndex = 20;
            this.lblWellNameText.Text = "label1";
            this.lblWellNameText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::MetroTrack.Properties.Resources.ICON_CANCEL;
            this.btnCancel.Location = new System.Drawing.Point(166, 122);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(118, 45);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Image = global::MetroTrack.Properties.Resources.ICON_OK;
            this.btnOK.Location = new System.Drawing.Point(10, 122);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(118, 45);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblReservoirText
            // 
            this.lblReservoirText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblReservoirText.Location = new System.Drawing.Point(10, 89);
            this.lblReservoirText.Name = "lblReservoirText";
            this.lblReservoirText.Size = new System.Drawing.Size(149, 23);
            this.lblReservoirText.TabIndex = 12;
            this.lblReservoirText.Text = "label1";
            this.lblReservoirText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxReservoirValue
            // 
            this.txtboxReservoirValue.Location = new System.Drawing.Point(165, 90);
            this.txtboxReservoirValue.Name = "txtboxReservoirValue";
            this.txtboxReservoirValue.Size = new System.Drawing.Size(119, 20);
            this.txtboxReservoirValue.TabIndex = 4;
            // 
            // dlgEditwellRecordElement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(296, 175);
            this.Controls.Add(this.txtboxReservoirValue);
            this.Controls.Add(this.lblReservoirText);
            this.Controls.Add(this.txtboxFieldValue);
            this.Controls.Add(this.lblFieldText);
            this.Controls.Add(this.txtboxIDValue);
            this.Controls.Add(this.lblIDText);
            this.Controls.Add(this.txtboxWellNameValue);
            this.Controls.Add(this.lblWellNameText);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "dlgEditwellRecordElement";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "dlgAddWellRecordElement";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtboxFieldValue;
        private System.Windows.Forms.Label lblFieldText;
        private System.Windows.Forms.TextBox txtboxIDValue;
        private System.Windows.Forms.Label lblIDText;
        private System.Windows.Forms.TextBox txtboxWellNameValue;
        private System.Windows.Forms.Label lblWellNameText;
        private System.Windows.Forms.Label lblReservoirText;
        private System.Windows.Forms.TextBox txtboxReservoirValue;
    }
}

namespace MetroTrack.View.Maintenance
{
    partial class dlgEditcustomerRecordElement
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
            this.txtboxStateValue = new System.Windows.Forms.TextBox();
            this.lblStateText = new System.Windows.Forms.Label();
            this.txtboxCountryValue = new System.Windows.Forms.TextBox();
            this.lblCountryText = new System.Windows.Forms.Label();
            this.txtboxCustomerNameValue = new System.Windows.Forms.TextBox();
            this.lblCustomerNameText = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblProvinceText = new System.Windows.Forms.Label();
            this.txtboxProvinceValue = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtboxStateValue
            // 
            this.txtboxStateValue.Location = new System.Drawing.Point(165, 64);
            this.txtboxStateValue.Name = "txtboxStateValue";
            this.txtboxStateValue.Size = new System.Drawing.Size(119, 20);
            this.txtboxStateValue.TabIndex = 3;
            // 
            // lblStateText
            // 
            this.lblStateText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblStateText.Location = new System.Drawing.Point(10, 63);
            this.lblStateText.Name = "lblStateText";
            this.lblStateText.Size = new System.Drawing.Size(149, 23);
            this.lblStateText.TabIndex = 12;
            this.lblStateText.Text = "label1";
            this.lblStateText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            
            // 
            // txtboxCountryValue
            // 
            this.txtboxCountryValue.Location = new System.Drawing.Point(165, 38);
            this.txtboxCountryValue.Name = "txtboxCountryValue";
            this.txtboxCountryValue.Size = new System.Drawing.Size(119, 20);
            this.txtboxCountryValue.TabIndex = 2;
            // 
            // lblCountryText
            // 
            this.lblCountryText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblCountryText.Location = new System.Drawing.Point(10, 37);
            this.lblCountryText.Name = "lblCountryText";
            this.lblCountryText.Size = new System.Drawing.Size(149, 23);
            this.lblCountryText.TabIndex = 9;
            this.lblCountryText.Text = "label1";
            this.lblCountryText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
           
            // 
            // txtboxCustomerNameValue
            // 
            this.txtboxCustomerNameValue.Location = new System.Drawing.Point(165, 12);
            this.txtboxCustomerNameValue.Name = "txtboxCustomerNameValue";
            this.txtboxCustomerNameValue.Size = new System.Drawing.Size(119, 20);
            this.txtboxCustomerNameValue.TabIndex = 1;
            // 
            // lblCustomerNameText
            // 
            this.lblCustomerNameText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblCustomerNameText.Location = new System.Drawing.Point(10, 11);
            this.lblCustomerNameText.Name = "lblCustomerNameText";
            this.lblCustomerNameText.Size = new System.Drawing.Size(149, 23);
            this.lblCustomerNameText.TabIndex = 20;
            this.lblCustomerNameText.Text = "label1";
            this.lblCustomerNameText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            // lblProvinceText
            // 
            this.lblProvinceText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblProvinceText.Location = new System.Drawing.Point(10, 89);
            this.lblProvinceText.Name = "lblProvinceText";
            this.lblProvinceText.Size = new System.Drawing.Size(149, 23);
            this.lblProvinceText.TabIndex = 12;
            this.lblProvinceText.Text = "label1";
            this.lblProvinceText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          
            // 
            // txtboxProvinceValue
            // 
            this.txtboxProvinceValue.Location = new System.Drawing.Point(165, 90);
            this.txtboxProvinceValue.Name = "txtboxProvinceValue";
            this.txtboxProvinceValue.Size = new System.Drawing.Size(119, 20);
            this.txtboxProvinceValue.TabIndex = 4;
           
            // 
            // dlgEditcustomerRecordElement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(296, 175);
            this.Controls.Add(this.txtboxProvinceValue);
            this.Controls.Add(this.lblProvinceText);
            this.Controls.Add(this.txtboxStateValue);
            this.Controls.Add(this.lblStateText);
            this.Controls.Add(this.txtboxCountryValue);
            this.Controls.Add(this.lblCountryText);
            this.Controls.Add(this.txtboxCustomerNameValue);
            this.Controls.Add(this.lblCustomerNameText);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "dlgEditcustomerRecordElement";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "dlgAddToolRecordElement";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        private System.Windows.Forms.TextBox txtboxStateValue;
        private System.Windows.Forms.Label lblStateText;
        private System.Windows.Forms.TextBox txtboxCountryValue;
        private System.Windows.Forms.Label lblCountryText;
        private System.Windows.Forms.TextBox txtboxCustomerNameValue;
        private System.Windows.Forms.Label lblCustomerNameText;

        private System.Windows.Forms.Label lblProvinceText;
        private System.Windows.Forms.TextBox txtboxProvinceValue;
    }
}

namespace MetroTrack.View.Maintenance
{
    partial class dlgViewDatabasesStats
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
            this.lblNumberOfToolRecordsText = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnOK = new System.Windows.Forms.Button();
            this.lblNumberOfToolRecordsValue = new System.Windows.Forms.Label();
            this.lblNumberOfJobRecordsText = new System.Windows.Forms.Label();
            this.lblNumberOfJobRecordsValue = new System.Windows.Forms.Label();
            this.lblNumberOfCustomerRecordsText = new System.Windows.Forms.Label();
            this.lblNumberOfCustomerRecordsValue = new System.Windows.Forms.Label();
            this.lblNumberOfWellRecordsText = new System.Windows.Forms.Label();
            this.lblNumberOfWellRecordsValue = new System.Windows.Forms.Label();
            this.lblNumberOfOperatorRecordsText = new System.Windows.Forms.Label();
            this.lblNumberOfOperatorRecordsValue = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblNumberOfToolRecordsText
            // 
            this.lblNumberOfToolRecordsText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblNumberOfToolRecordsText.Location = new System.Drawing.Point(12, 9);
            this.lblNumberOfToolRecordsText.Name = "lblNumberOfToolRecordsText";
            this.lblNumberOfToolRecordsText.Size = new System.Drawing.Size(220, 23);
            this.lblNumberOfToolRecordsText.TabIndex = 22;
            this.lblNumberOfToolRecordsText.Text = "Number of tool records : ";
            this.lblNumberOfToolRecordsText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Image = global::MetroTrack.Properties.Resources.ICON_OK;
            this.btnOK.Location = new System.Drawing.Point(125, 184);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(118, 45);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // lblNumberOfToolRecordsValue
            // 
            this.lblNumberOfToolRecordsValue.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblNumberOfToolRecordsValue.Location = new System.Drawing.Point(238, 9);
            this.lblNumberOfToolRecordsValue.Name = "lblNumberOfToolRecordsValue";
            this.lblNumberOfToolRecordsValue.Size = new System.Drawing.Size(119, 23);
            this.lblNumberOfToolRecordsValue.TabIndex = 22;
            this.lblNumberOfToolRecordsValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNumberOfJobRecordsText
            // 
            this.lblNumberOfJobRecordsText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblNumberOfJobRecordsText.Location = new System.Drawing.Point(12, 44);
            this.lblNumberOfJobRecordsText.Name = "lblNumberOfJobRecordsText";
            this.lblNumberOfJobRecordsText.Size = new System.Drawing.Size(220, 23);
            this.lblNumberOfJobRecordsText.TabIndex = 22;
            this.lblNumberOfJobRecordsText.Text = "Number of job records : ";
            this.lblNumberOfJobRecordsText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNumberOfJobRecordsValue
            // 
            this.lblNumberOfJobRecordsValue.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblNumberOfJobRecordsValue.Location = new System.Drawing.Point(238, 44);
            this.lblNumberOfJobRecordsValue.Name = "lblNumberOfJobRecordsValue";
            this.lblNumberOfJobRecordsValue.Size = new System.Drawing.Size(119, 23);
            this.lblNumberOfJobRecordsValue.TabIndex = 22;
            this.lblNumberOfJobRecordsValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNumberOfCustomerRecordsText
            // 
            this.lblNumberOfCustomerRecordsText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblNumberOfCustomerRecordsText.Location = new System.Drawing.Point(12, 79);
            this.lblNumberOfCustomerRecordsText.Name = "lblNumberOfCustomerRecordsText";
            this.lblNumberOfCustomerRecordsText.Size = new System.Drawing.Size(220, 23);
            this.lblNumberOfCustomerRecordsText.TabIndex = 22;
            this.lblNumberOfCustomerRecordsText.Text = "Number of Customer records : ";
            this.lblNumberOfCustomerRecordsText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNumberOfCustomerRecordsValue
            // 
            this.lblNumberOfCustomerRecordsValue.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblNumberOfCustomerRecordsValue.Location = new System.Drawing.Point(238, 79);
            this.lblNumberOfCustomerRecordsValue.Name = "lblNumberOfCustomerRecordsValue";
            this.lblNumberOfCustomerRecordsValue.Size = new System.Drawing.Size(119, 23);
            this.lblNumberOfCustomerRecordsValue.TabIndex = 22;
            this.lblNumberOfCustomerRecordsValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNumberOfWellRecordsText
            // 
            this.lblNumberOfWellRecordsText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblNumberOfWellRecordsText.Location = new System.Drawing.Point(12, 114);
            this.lblNumberOfWellRecordsText.Name = "lblNumberOfWellRecordsText";
            this.lblNumberOfWellRecordsText.Size = new System.Drawing.Size(220, 23);
            this.lblNumberOfWellRecordsText.TabIndex = 22;
            this.lblNumberOfWellRecordsText.Text = "Number of well records : ";
            this.lblNumberOfWellRecordsText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNumberOfWellRecordsValue
            // 
            this.lblNumberOfWellRecordsValue.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblNumberOfWellRecordsValue.Location = new System.Drawing.Point(238, 114);
            this.lblNumberOfWellRecordsValue.Name = "lblNumberOfWellRecordsValue";
            this.lblNumberOfWellRecordsValue.Size = new System.Drawing.Size(119, 23);
            this.lblNumberOfWellRecordsValue.TabIndex = 22;
            this.lblNumberOfWellRecordsValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNumberOfOperatorRecordsText
            // 
            this.lblNumberOfOperatorRecordsText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblNumberOfOperatorRecordsText.Location = new System.Drawing.Point(12, 149);
            this.lblNumberOfOperatorRecordsText.Name = "lblNumberOfOperatorRecordsText";
            this.lblNumberOfOperatorRecordsText.Size = new System.Drawing.Size(220, 23);
            this.lblNumberOfOperatorRecordsText.TabIndex = 22;
            this.lblNumberOfOperatorRecordsText.Text = "Number of operator records : ";
            this.lblNumberOfOperatorRecordsText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNumberOfOperatorRecordsValue
            // 
            this.lblNumberOfOperatorRecordsValue.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblNumberOfOperatorRecordsValue.Location = new System.Drawing.Point(238, 149);
            this.lblNumberOfOperatorRecordsValue.Name = "lblNumberOfOperatorRecordsValue";
            this.lblNumberOfOperatorRecordsValue.Size = new System.Drawing.Size(119, 23);
            this.lblNumberOfOperatorRecordsValue.TabIndex = 22;
            this.lblNumberOfOperatorRecordsValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dlgViewDatabasesStats
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(369, 241);
            this.Controls.Add(this.lblNumberOfOperatorRecordsValue);
            this.Controls.Add(this.lblNumberOfOperatorRecordsText);
            this.Controls.Add(this.lblNumberOfWellRecordsValue);
            this.Controls.Add(this.lblNumberOfWellRecordsText);
            this.Controls.Add(this.lblNumberOfCustomerRecordsValue);
            this.Controls.Add(this.lblNumberOfCustomerRecordsText);
            this.Controls.Add(this.lblNumberOfJobRecordsValue);
            this.Controls.Add(this.lblNumberOfJobRecordsText);
            this.Controls.Add(this.lblNumberOfToolRecordsValue);
            this.Controls.Add(this.lblNumberOfToolRecordsText);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgViewDatabasesStats";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "View databases stats";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblNumberOfToolRecordsText;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Label lblNumberOfToolRecordsValue;
        private System.Windows.Forms.Label lblNumberOfOperatorRecordsValue;
        private System.Windows.Forms.Label lblNumberOfOperatorRecordsText;
        private System.Windows.Forms.Label lblNumberOfWellRecordsValue;
        private System.Windows.Forms.Label lblNumberOfWellRecordsText;
        private System.Windows.Forms.Label lblNumberOfCustomerRecordsValue;
        private System.Windows.Forms.Label lblNumberOfCustomerRecordsText;
        private System.Windows.Forms.Label lblNumberOfJobRecordsValue;
        private System.Windows.Forms.Label lblNumberOfJobRecordsText;
    }
}

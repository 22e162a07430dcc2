namespace MetroTrack
{
    partial class dlgEditCustomFields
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dtgridviewTool = new System.Windows.Forms.DataGridView();
            this.columnCustomFieldNameTool = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnEnabledTool = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.columnValueTool = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dtgridviewJob = new System.Windows.Forms.DataGridView();
            this.columnCustomFieldNameJob = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnEnabledjob = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.columnValueJob = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewCheckBoxColumn2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dtgridviewTool)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtgridviewJob)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Image = global::MetroTrack.Properties.Resources.ICON_OK;
            this.btnOK.Location = new System.Drawing.Point(12, 316);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(118, 45);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::MetroTrack.Properties.Resources.ICON_CANCEL;
            this.btnCancel.Location = new System.Drawing.Point(465, 316);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(118, 45);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dtgridviewTool
            // 
            this.dtgridviewTool.AllowUserToAddRows = false;
            this.dtgridviewTool.AllowUserToDeleteRows = false;
            this.dtgridviewTool.AllowUserToResizeColumns = false;
            this.dtgridviewTool.AllowUserToResizeRows = false;
            this.dtgridviewTool.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dtgridviewTool.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dtgridviewTool.ColumnHeadersHeight = TAB_HEADER_HEIGTH;
            this.dtgridviewTool.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dtgridviewTool.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnCustomFieldNameTool,
            this.columnEnabledTool,
            this.columnValueTool});
            this.dtgridviewTool.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dtgridviewTool.EnableHeadersVisualStyles = false;
            this.dtgridviewTool.Location = new System.Drawing.Point(0, 25);
            this.dtgridviewTool.MultiSelect = false;
            this.dtgridviewTool.Name = "dtgridviewTool";
            this.dtgridviewTool.RowHeadersVisible = false;
            this.dtgridviewTool.RowTemplate.Height = 25;
            this.dtgridviewTool.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dtgridviewTool.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dtgridviewTool.Size = new System.Drawing.Size(523, 289);
            this.dtgridviewTool.TabIndex = 11;
            this.dtgridviewTool.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dtgridviewTool_CellValidated);
            // 
            // columnCustomFieldNameTool
            // 
            this.columnCustomFieldNameTool.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.columnCustomFieldNameTool.HeaderText = "Field ID";
            this.columnCustomFieldNameTool.Name = "columnCustomFieldNameTool";
            this.columnCustomFieldNameTool.Width = 68;
            // 
            // columnEnabledTool
            // 
            this.columnEnabledTool.HeaderText = "Enabled";
            this.columnEnabledTool.Name = "columnEnabledTool";
            // 
            // columnValueTool
            // 
            this.columnValueTool.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnValueTool.HeaderText = "Name";
            this.columnValueTool.Name = "columnValueTool";
            // 
            // dtgridviewJob
            // 
            this.dtgridviewJob.AllowUserToAddRows = false;
            this.dtgridviewJob.AllowUserToDeleteRows = false;
            this.dtgridviewJob.AllowUserToResizeColumns = false;
            this.dtgridviewJob.AllowUserToResizeRows = false;
            this.dtgridviewJob.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dtgridviewJob.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dtgridviewJob.ColumnHeadersHeight = TAB_HEADER_HEIGTH;
            this.dtgridviewJob.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dtgridviewJob.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnCustomFieldNameJob,
            this.columnEnabledjob,
            this.columnValueJob});
            this.dtgridviewJob.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dtgridviewJob.EnableHeadersVisualStyles = false;
            this.dtgridviewJob.Location = new System.Drawing.Point(21, 12);
            this.dtgridviewJob.MultiSelect = false;
            this.dtgridviewJob.Name = "dtgridviewJob";
            this.dtgridviewJob.RowHeadersVisible = false;
            this.dtgridviewJob.RowTemplate.Height = 25;
            this.dtgridviewJob.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dtgridviewJob.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dtgridviewJob.Size = new System.Drawing.Size(523, 289);
            this.dtgridviewJob.TabIndex = 12;
            this.dtgridviewJob.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dtgridviewTool_CellValidated);
            // 
            // columnCustomFieldNameJob
            // 
            this.columnCustomFieldNameJob.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.columnCustomFieldNameJob.HeaderText = "Field ID";
            this.columnCustomFieldNameJob.Name = "columnCustomFieldNameJob";
            this.columnCustomFieldNameJob.Width = 68;
            // 
            // columnEnabledjob
            // 
            this.columnEnabledjob.HeaderText = "Enabled";
            this.columnEnabledjob.Name = "columnEnabledjob";
            // 
            // columnValueJob
            // 
            this.columnValueJob.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnValueJob.HeaderText = "Name";
            this.columnValueJob.Name = "columnValueJob";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn1.HeaderText = "Field ID";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.HeaderText = "Enabled";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.HeaderText = "Name";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn3.HeaderText = "Field ID";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewCheckBoxColumn2
            // 
            this.dataGridViewCheckBoxColumn2.HeaderText = "Enabled";
            this.dataGridViewCheckBoxColumn2.Name = "dataGridViewCheckBoxColumn2";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn4.HeaderText = "Name";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // dlgEditCustomFields
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(595, 373);
            this.Controls.Add(this.dtgridviewJob);
            this.Controls.Add(this.dtgridviewTool);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgEditCustomFields";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "dlgEditCustomFields";
            this.Load += new System.EventHandler(this.dlgEditCustomFields_Load);
            this.SizeChanged += new System.EventHandler(this.dlgEditCustomFields_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dtgridviewTool)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtgridviewJob)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridView dtgridviewTool;
        private System.Windows.Forms.DataGridView dtgridviewJob;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnCustomFieldNameTool;
        private System.Windows.Forms.DataGridViewCheckBoxColumn columnEnabledTool;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnValueTool;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnCustomFieldNameJob;
        private System.Windows.Forms.DataGridViewCheckBoxColumn columnEnabledjob;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnValueJob;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
    }
}

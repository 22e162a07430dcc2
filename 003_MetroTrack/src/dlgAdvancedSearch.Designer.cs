namespace MetroTrack
{
    partial class dlgAdvancedSearch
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
            this.cmbboxSearchCriteriaValue = new System.Windows.Forms.ComboBox();
            this.cmbboxValue = new System.Windows.Forms.ComboBox();
            this.lblSearchCriteriaText = new System.Windows.Forms.Label();
            this.lblValueText = new System.Windows.Forms.Label();
            this.cmbboxResultValue = new System.Windows.Forms.ComboBox();
            this.lblResultText = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.dataGridViewButtonColumn1 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::MetroTrack.Properties.Resources.ICON_CANCEL;
            this.btnCancel.Location = new System.Drawing.Point(264, 59);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(118, 45);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "OK";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Image = global::MetroTrack.Properties.Resources.ICON_OK;
            this.btnOK.Location = new System.Drawing.Point(7, 59);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(118, 45);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // cmbboxSearchCriteriaValue
            // 
            this.cmbboxSearchCriteriaValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbboxSearchCriteriaValue.FormattingEnabled = true;
            this.cmbboxSearchCriteriaValue.Location = new System.Drawing.Point(7, 32);
            this.cmbboxSearchCriteriaValue.Name = "cmbboxSearchCriteriaValue";
            this.cmbboxSearchCriteriaValue.Size = new System.Drawing.Size(121, 21);
            this.cmbboxSearchCriteriaValue.TabIndex = 10;
            this.cmbboxSearchCriteriaValue.SelectedIndexChanged += new System.EventHandler(this.cmbboxSearchCriteriaValue_SelectedIndexChanged);
            // 
            // cmbboxValue
            // 
            this.cmbboxValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbboxValue.FormattingEnabled = true;
            this.cmbboxValue.Location = new System.Drawing.Point(134, 32);
            this.cmbboxValue.Name = "cmbboxValue";
            this.cmbboxValue.Size = new System.Drawing.Size(121, 21);
            this.cmbboxValue.TabIndex = 10;
            this.cmbboxValue.SelectedIndexChanged += new System.EventHandler(this.cmbboxValue_SelectedIndexChanged);
            // 
            // lblSearchCriteriaText
            // 
            this.lblSearchCriteriaText.Location = new System.Drawing.Point(7, 6);
            this.lblSearchCriteriaText.Name = "lblSearchCriteriaText";
            this.lblSearchCriteriaText.Size = new System.Drawing.Size(121, 23);
            this.lblSearchCriteriaText.TabIndex = 11;
            this.lblSearchCriteriaText.Text = "label1";
            this.lblSearchCriteriaText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblValueText
            // 
            this.lblValueText.Location = new System.Drawing.Point(134, 6);
            this.lblValueText.Name = "lblValueText";
            this.lblValueText.Size = new System.Drawing.Size(121, 23);
            this.lblValueText.TabIndex = 11;
            this.lblValueText.Text = "label1";
            this.lblValueText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbboxResultValue
            // 
            this.cmbboxResultValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbboxResultValue.FormattingEnabled = true;
            this.cmbboxResultValue.Location = new System.Drawing.Point(261, 32);
            this.cmbboxResultValue.Name = "cmbboxResultValue";
            this.cmbboxResultValue.Size = new System.Drawing.Size(121, 21);
            this.cmbboxResultValue.TabIndex = 10;
            this.cmbboxResultValue.SelectedIndexChanged += new System.EventHandler(this.cmbboxResultValue_SelectedIndexChanged);
            // 
            // lblResultText
            // 
            this.lblResultText.Location = new System.Drawing.Point(261, 6);
            this.lblResultText.Name = "lblResultText";
            this.lblResultText.Size = new System.Drawing.Size(121, 23);
            this.lblResultText.TabIndex = 11;
            this.lblResultText.Text = "label1";
            this.lblResultText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // dataGridViewButtonColumn1
            // 
            this.dataGridViewButtonColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewButtonColumn1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.dataGridViewButtonColumn1.HeaderText = "Action";
            this.dataGridViewButtonColumn1.MinimumWidth = 15;
            this.dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
            this.dataGridViewButtonColumn1.Text = "Remove";
            this.dataGridViewButtonColumn1.UseColumnTextForButtonValue = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Filter property";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Filter Value";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewComboBoxColumn1.HeaderText = "Filter";
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            // 
            // dataGridViewComboBoxColumn2
            // 
            this.dataGridViewComboBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewComboBoxColumn2.HeaderText = "Value";
            this.dataGridViewComboBoxColumn2.Name = "dataGridViewComboBoxColumn2";
            // 
            // dlgAdvancedSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(388, 119);
            this.Controls.Add(this.lblResultText);
            this.Controls.Add(this.lblValueText);
            this.Controls.Add(this.lblSearchCriteriaText);
            this.Controls.Add(this.cmbboxResultValue);
            this.Controls.Add(this.cmbboxValue);
            this.Controls.Add(this.cmbboxSearchCriteriaValue);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgAdvancedSearch";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "dlgAdvancedSearch";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox cmbboxSearchCriteriaValue;
        private System.Windows.Forms.ComboBox cmbboxValue;
        private System.Windows.Forms.Label lblSearchCriteriaText;
        private System.Windows.Forms.Label lblValueText;
        private System.Windows.Forms.ComboBox cmbboxResultValue;
        private System.Windows.Forms.Label lblResultText;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn1;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    }
}

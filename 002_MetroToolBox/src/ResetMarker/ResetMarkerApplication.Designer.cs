namespace MetroToolBox.ResetMarker
{
    partial class ResetMarkerApplication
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
            this.btnSelectFile = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnStartResetJob = new System.Windows.Forms.Button();
            this.btnStartResetProg = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.Image = global::MetroToolBox.Properties.Resources.BROWSE_FILE;
            this.btnSelectFile.Location = new System.Drawing.Point(12, 12);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Size = new System.Drawing.Size(169, 49);
            this.btnSelectFile.TabIndex = 6;
            this.btnSelectFile.Text = "Select file...";
            this.btnSelectFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSelectFile.UseVisualStyleBackColor = true;
            this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Image = global::MetroToolBox.Properties.Resources.EXIT;
            this.btnExit.Location = new System.Drawing.Point(12, 179);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(169, 49);
            this.btnExit.TabIndex = 5;
            this.btnExit.Text = "Exit";
            this.btnExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnStartResetJob
            // 
            this.btnStartResetJob.Location = new System.Drawing.Point(12, 67);
            this.btnStartResetJob.Name = "btnStartResetJob";
            this.btnStartResetJob.Size = new System.Drawing.Size(169, 49);
            this.btnStartResetJob.TabIndex = 6;
            this.btnStartResetJob.Text = "Start";
            this.btnStartResetJob.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStartResetJob.UseVisualStyleBackColor = true;
            this.btnStartResetJob.Click += new System.EventHandler(this.btnStartResetJob_Click);
            // 
            // btnStartResetProg
            // 
            this.btnStartResetProg.Location = new System.Drawing.Point(12, 122);
            this.btnStartResetProg.Name = "btnStartResetProg";
            this.btnStartResetProg.Size = new System.Drawing.Size(169, 49);
            this.btnStartResetProg.TabIndex = 6;
            this.btnStartResetProg.Text = "Start";
            this.btnStartResetProg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStartResetProg.UseVisualStyleBackColor = true;
            this.btnStartResetProg.Click += new System.EventHandler(this.btnStartResetProg_Click);
            // 
            // ResetMarkerApplication
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(193, 236);
            this.ControlBox = false;
            this.Controls.Add(this.btnStartResetProg);
            this.Controls.Add(this.btnStartResetJob);
            this.Controls.Add(this.btnSelectFile);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ResetMarkerApplication";
            this.ShowIcon = false;
            this.Text = "ResetMarkerApplication";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnSelectFile;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnStartResetJob;
        private System.Windows.Forms.Button btnStartResetProg;
    }
}

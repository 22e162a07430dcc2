namespace MetroTrack.View
{
    partial class ucJobDisplay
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDeleteJob = new System.Windows.Forms.Button();
            this.btnEditJob = new System.Windows.Forms.Button();
            this.lblNbJobDisplayedInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnDeleteJob
            // 
            this.btnDeleteJob.Image = global::MetroTrack.Properties.Resources.ICON_DELETE;
            this.btnDeleteJob.Location = new System.Drawing.Point(508, 62);
            this.btnDeleteJob.Name = "btnDeleteJob";
            this.btnDeleteJob.Size = new System.Drawing.Size(180, 45);
            this.btnDeleteJob.TabIndex = 2;
            this.btnDeleteJob.Text = "Delete";
            this.btnDeleteJob.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDeleteJob.UseVisualStyleBackColor = true;
            this.btnDeleteJob.Click += new System.EventHandler(this.btnDeleteJob_Click);
            // 
            // btnEditJob
            // 
            this.btnEditJob.Image = global::MetroTrack.Properties.Resources.EDIT_ICON;
            this.btnEditJob.Location = new System.Drawing.Point(543, 139);
            this.btnEditJob.Name = "btnEditJob";
            this.btnEditJob.Size = new System.Drawing.Size(180, 45);
            this.btnEditJob.TabIndex = 1;
            this.btnEditJob.Text = "Edit";
            this.btnEditJob.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEditJob.UseVisualStyleBackColor = true;
            this.btnEditJob.Click += new System.EventHandler(this.btnEditJob_Click);
            // 
            // lblNbJobDisplayedInfo
            // 
            this.lblNbJobDisplayedInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNbJobDisplayedInfo.Location = new System.Drawing.Point(346, 234);
            this.lblNbJobDisplayedInfo.Name = "lblNbJobDisplayedInfo";
            this.lblNbJobDisplayedInfo.Size = new System.Drawing.Size(100, 23);
            this.lblNbJobDisplayedInfo.TabIndex = 3;
            this.lblNbJobDisplayedInfo.Text = "label1";
            this.lblNbJobDisplayedInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ucJobDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblNbJobDisplayedInfo);
            this.Controls.Add(this.btnEditJob);
            this.Controls.Add(this.btnDeleteJob);
            this.Name = "ucJobDisplay";
            this.Size = new System.Drawing.Size(735, 322);
            this.Load += new System.EventHandler(this.ucJobDisplay_Load);
            this.ClientSizeChanged += new System.EventHandler(this.ucJobDisplay_ClientSizeChanged);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnDeleteJob;
        private System.Windows.Forms.Button btnEditJob;
        private System.Windows.Forms.Label lblNbJobDisplayedInfo;
    }
}

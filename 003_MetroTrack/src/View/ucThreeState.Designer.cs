namespace MetroTrack.View
{
    partial class ucThreeState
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
            this.rdbtnYes = new System.Windows.Forms.RadioButton();
            this.rdbtnNo = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // rdbtnYes
            // 
            this.rdbtnYes.Location = new System.Drawing.Point(3, 3);
            this.rdbtnYes.Name = "rdbtnYes";
            this.rdbtnYes.Size = new System.Drawing.Size(85, 17);
            this.rdbtnYes.TabIndex = 0;
            this.rdbtnYes.TabStop = true;
            this.rdbtnYes.Text = "radioButton1";
            this.rdbtnYes.UseVisualStyleBackColor = true;
            this.rdbtnYes.CheckedChanged += new System.EventHandler(this.rdbtnYes_CheckedChanged);
            // 
            // rdbtnNo
            // 
            this.rdbtnNo.Location = new System.Drawing.Point(74, 3);
            this.rdbtnNo.Name = "rdbtnNo";
            this.rdbtnNo.Size = new System.Drawing.Size(85, 17);
            this.rdbtnNo.TabIndex = 0;
            this.rdbtnNo.TabStop = true;
            this.rdbtnNo.Text = "radioButton1";
            this.rdbtnNo.UseVisualStyleBackColor = true;
            this.rdbtnNo.CheckedChanged += new System.EventHandler(this.rdbtnNo_CheckedChanged);
            // 
            // ucThreeState
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.rdbtnNo);
            this.Controls.Add(this.rdbtnYes);
            this.Name = "ucThreeState";
            this.Size = new System.Drawing.Size(160, 24);
            this.SizeChanged += new System.EventHandler(this.ucThreeState_SizeChanged);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton rdbtnYes;
        private System.Windows.Forms.RadioButton rdbtnNo;
    }
}

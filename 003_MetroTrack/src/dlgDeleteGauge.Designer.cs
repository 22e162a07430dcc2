namespace MetroTrack
{
    partial class dlgDeleteGauge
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
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.rdbuttonGaugeSent = new System.Windows.Forms.RadioButton();
            this.rdbuttonLostInHole = new System.Windows.Forms.RadioButton();
            this.rdbuttonscrapped = new System.Windows.Forms.RadioButton();
            this.rdbuttonOther = new System.Windows.Forms.RadioButton();
            this.txtboxOther = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Image = global::MetroTrack.Properties.Resources.ICON_OK;
            this.btnOK.Location = new System.Drawing.Point(12, 154);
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
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::MetroTrack.Properties.Resources.ICON_CANCEL;
            this.btnCancel.Location = new System.Drawing.Point(162, 154);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(118, 45);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // rdbuttonGaugeSent
            // 
            this.rdbuttonGaugeSent.Location = new System.Drawing.Point(12, 12);
            this.rdbuttonGaugeSent.Name = "rdbuttonGaugeSent";
            this.rdbuttonGaugeSent.Size = new System.Drawing.Size(268, 24);
            this.rdbuttonGaugeSent.TabIndex = 1;
            this.rdbuttonGaugeSent.TabStop = true;
            this.rdbuttonGaugeSent.Text = "radioButton1";
            this.rdbuttonGaugeSent.UseVisualStyleBackColor = true;
            this.rdbuttonGaugeSent.CheckedChanged += new System.EventHandler(this.rdbuttonGaugeSent_CheckedChanged);
            // 
            // rdbuttonLostInHole
            // 
            this.rdbuttonLostInHole.Location = new System.Drawing.Point(12, 41);
            this.rdbuttonLostInHole.Name = "rdbuttonLostInHole";
            this.rdbuttonLostInHole.Size = new System.Drawing.Size(268, 24);
            this.rdbuttonLostInHole.TabIndex = 3;
            this.rdbuttonLostInHole.TabStop = true;
            this.rdbuttonLostInHole.Text = "radioButton1";
            this.rdbuttonLostInHole.UseVisualStyleBackColor = true;
            this.rdbuttonLostInHole.CheckedChanged += new System.EventHandler(this.rdbuttonGaugeLost_CheckedChanged);
            // 
            // rdbuttonscrapped
            // 
            this.rdbuttonscrapped.Location = new System.Drawing.Point(12, 70);
            this.rdbuttonscrapped.Name = "rdbuttonscrapped";
            this.rdbuttonscrapped.Size = new System.Drawing.Size(268, 24);
            this.rdbuttonscrapped.TabIndex = 4;
            this.rdbuttonscrapped.TabStop = true;
            this.rdbuttonscrapped.Text = "radioButton1";
            this.rdbuttonscrapped.UseVisualStyleBackColor = true;
            this.rdbuttonscrapped.CheckedChanged += new System.EventHandler(this.rdbuttonGaugescrapped_CheckedChanged);
            // 
            // rdbuttonOther
            // 
            this.rdbuttonOther.Location = new System.Drawing.Point(12, 99);
            this.rdbuttonOther.Name = "rdbuttonOther";
            this.rdbuttonOther.Size = new System.Drawing.Size(268, 24);
            this.rdbuttonOther.TabIndex = 5;
            this.rdbuttonOther.TabStop = true;
            this.rdbuttonOther.Text = "radioButton1";
            this.rdbuttonOther.UseVisualStyleBackColor = true;
            this.rdbuttonOther.CheckedChanged += new System.EventHandler(this.rdbuttonGaugeOther_CheckedChanged);
            // 
            // txtboxOther
            // 
            this.txtboxOther.Location = new System.Drawing.Point(43, 128);
            this.txtboxOther.Name = "txtboxOther";
            this.txtboxOther.Size = new System.Drawing.Size(237, 20);
            this.txtboxOther.TabIndex = 6;
            // 
            // dlgDeleteGauge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 204);
            this.Controls.Add(this.txtboxOther);
            this.Controls.Add(this.rdbuttonOther);
            this.Controls.Add(this.rdbuttonscrapped);
            this.Controls.Add(this.rdbuttonLostInHole);
            this.Controls.Add(this.rdbuttonGaugeSent);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgDeleteGauge";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "dlgDeleteGauge";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RadioButton rdbuttonGaugeSent;
        private System.Windows.Forms.RadioButton rdbuttonLostInHole;
        private System.Windows.Forms.RadioButton rdbuttonscrapped;
        private System.Windows.Forms.RadioButton rdbuttonOther;
        private System.Windows.Forms.TextBox txtboxOther;
    }
}

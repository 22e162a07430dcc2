namespace MetroToolBox.BatteryRescue
{
    partial class BatteryRescueForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatteryRescueForm));
            this.btnStart = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.cmbBoxComPort = new System.Windows.Forms.ComboBox();
            this.lblComPortText = new System.Windows.Forms.Label();
            this.txtBoxSerialNumberValue = new System.Windows.Forms.TextBox();
            this.lblSerialNumberText = new System.Windows.Forms.Label();
            this.cmbBoxBatteryName = new System.Windows.Forms.ComboBox();
            this.lblBatteryType = new System.Windows.Forms.Label();
            this.lblPercentage = new System.Windows.Forms.Label();
            this.cmbBoxPercentageValue = new System.Windows.Forms.ComboBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnStart
            // 
            this.btnStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStart.Image = global::MetroToolBox.Properties.Resources.BATTERY_RESCUE_UPLOAD;
            this.btnStart.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnStart.Location = new System.Drawing.Point(159, 9);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(180, 137);
            this.btnStart.TabIndex = 0;
            this.btnStart.Text = "Start upload";
            this.btnStart.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnExit
            // 
            this.btnExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExit.Image = global::MetroToolBox.Properties.Resources.EXIT;
            this.btnExit.Location = new System.Drawing.Point(160, 152);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(179, 66);
            this.btnExit.TabIndex = 0;
            this.btnExit.Text = "Exit";
            this.btnExit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // cmbBoxComPort
            // 
            this.cmbBoxComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxComPort.FormattingEnabled = true;
            this.cmbBoxComPort.Location = new System.Drawing.Point(10, 33);
            this.cmbBoxComPort.Name = "cmbBoxComPort";
            this.cmbBoxComPort.Size = new System.Drawing.Size(134, 21);
            this.cmbBoxComPort.TabIndex = 12;
            this.cmbBoxComPort.SelectedIndexChanged += new System.EventHandler(this.cmbBoxComPort_SelectedIndexChanged);
            // 
            // lblComPortText
            // 
            this.lblComPortText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblComPortText.Location = new System.Drawing.Point(10, 9);
            this.lblComPortText.Name = "lblComPortText";
            this.lblComPortText.Size = new System.Drawing.Size(132, 21);
            this.lblComPortText.TabIndex = 13;
            this.lblComPortText.Text = "COM";
            this.lblComPortText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtBoxSerialNumberValue
            // 
            this.txtBoxSerialNumberValue.Location = new System.Drawing.Point(10, 143);
            this.txtBoxSerialNumberValue.Name = "txtBoxSerialNumberValue";
            this.txtBoxSerialNumberValue.Size = new System.Drawing.Size(134, 20);
            this.txtBoxSerialNumberValue.TabIndex = 14;
            this.txtBoxSerialNumberValue.TextChanged += new System.EventHandler(this.txtBoxSerialNumberValue_TextChanged);
            // 
            // lblSerialNumberText
            // 
            this.lblSerialNumberText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSerialNumberText.Location = new System.Drawing.Point(10, 119);
            this.lblSerialNumberText.Name = "lblSerialNumberText";
            this.lblSerialNumberText.Size = new System.Drawing.Size(132, 21);
            this.lblSerialNumberText.TabIndex = 13;
            this.lblSerialNumberText.Text = "S/N";
            this.lblSerialNumberText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbBoxBatteryName
            // 
            this.cmbBoxBatteryName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxBatteryName.Location = new System.Drawing.Point(10, 88);
            this.cmbBoxBatteryName.Name = "cmbBoxBatteryName";
            this.cmbBoxBatteryName.Size = new System.Drawing.Size(134, 21);
            this.cmbBoxBatteryName.TabIndex = 15;
            this.cmbBoxBatteryName.SelectedIndexChanged += new System.EventHandler(this.cmbBoxBatteryName_SelectedIndexChanged);
            // 
            // lblBatteryType
            // 
            this.lblBatteryType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblBatteryType.Location = new System.Drawing.Point(10, 64);
            this.lblBatteryType.Name = "lblBatteryType";
            this.lblBatteryType.Size = new System.Drawing.Size(132, 21);
            this.lblBatteryType.TabIndex = 13;
            this.lblBatteryType.Text = "Type";
            this.lblBatteryType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPercentage
            // 
            this.lblPercentage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPercentage.Location = new System.Drawing.Point(10, 173);
            this.lblPercentage.Name = "lblPercentage";
            this.lblPercentage.Size = new System.Drawing.Size(132, 21);
            this.lblPercentage.TabIndex = 13;
            this.lblPercentage.Text = "Usage(%)";
            this.lblPercentage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbBoxPercentageValue
            // 
            this.cmbBoxPercentageValue.Location = new System.Drawing.Point(10, 197);
            this.cmbBoxPercentageValue.Name = "cmbBoxPercentageValue";
            this.cmbBoxPercentageValue.Size = new System.Drawing.Size(134, 21);
            this.cmbBoxPercentageValue.TabIndex = 15;
            this.cmbBoxPercentageValue.SelectedIndexChanged += new System.EventHandler(this.cmbBoxBatteryName_SelectedIndexChanged);
            this.cmbBoxPercentageValue.TextChanged += new System.EventHandler(this.cmbBoxPercentageValue_TextChanged);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // BatteryRescueForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(350, 228);
            this.ControlBox = false;
            this.Controls.Add(this.cmbBoxPercentageValue);
            this.Controls.Add(this.cmbBoxBatteryName);
            this.Controls.Add(this.txtBoxSerialNumberValue);
            this.Controls.Add(this.cmbBoxComPort);
            this.Controls.Add(this.lblPercentage);
            this.Controls.Add(this.lblSerialNumberText);
            this.Controls.Add(this.lblBatteryType);
            this.Controls.Add(this.lblComPortText);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnStart);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatteryRescueForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Battery Rescue";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.ComboBox cmbBoxComPort;
        private System.Windows.Forms.Label lblComPortText;
        private System.Windows.Forms.TextBox txtBoxSerialNumberValue;
        private System.Windows.Forms.Label lblSerialNumberText;
        private System.Windows.Forms.ComboBox cmbBoxBatteryName;
        private System.Windows.Forms.Label lblBatteryType;
        private System.Windows.Forms.Label lblPercentage;
        private System.Windows.Forms.ComboBox cmbBoxPercentageValue;
        private System.Windows.Forms.ErrorProvider errorProvider1;
    }
}

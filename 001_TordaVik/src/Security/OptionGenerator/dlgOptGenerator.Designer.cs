using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TordaVik.Managers;

namespace TordaVik.Security.OptionGenerator
{
    /// <summary>
    /// dlgOptGenerator
    /// </summary>
    public partial class dlgOptGenerator : Form
    {
        /// <summary>
        /// diffferent options filename for differents softwares
        /// </summary>
        const string TOOLBOX_FILENAME = "ToolBox.opt";

        /// <summary>
        /// diffferent options filename for differents softwares
        /// </summary>
        const string METROTRACK_FILENAME = "MetroTrack.opt";

        /// <summary>
        /// _filePath
        /// </summary>
        string _filePath;

        /// <summary>
        /// _currentSelection
        /// </summary>
        teSoftWare _currentSelection;

        /// <summary>
        /// _filename
        /// </summary>
        string _filename;

        /// <summary>
        /// FilePath
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;



        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pDefaultFilePath"></param>
        public dlgOptGenerator(string pDefaultFilePath)
        {
            InitializeComponent();
            _filePath = pDefaultFilePath;
            SetupGraphics();

            this.cmbboxChooseSofwareValue.SelectedIndex = 0;
        }

        /// <summary>
        /// SetupGraphics
        /// </summary>
        private void SetupGraphics()
        {
            BackColor = clGraphicalSettings.GetInstance().BackColor;
            clGraphicalSettings.GetInstance().ApplyColors(Controls);
            clGraphicalSettings.GetInstance().ApplyFont(Controls, clGraphicalSettings.GetInstance().FontText);
            this.btnGenerateOptFile.BackColor = clGraphicalSettings.GetInstance().BackColorCombo;
            this.btnExit.BackColor = clGraphicalSettings.GetInstance().BackColorCombo;
            this.btnClipBoard.BackColor = clGraphicalSettings.GetInstance().BackColorCombo;

            cmbboxChooseSofwareValue.Items.Clear();
            cmbboxChooseSofwareValue.Items.Add("MetroToolBox");
            cmbboxChooseSofwareValue.Items.Add("MetroTrack");
            cmbboxChooseSofwareValue.Items.Add("Dongle");
            cmbboxChooseSofwareValue.SelectedIndex = 0;
        }

        /// <summary>
        /// cmbboxChooseSofwareValue_SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbboxChooseSofwareValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch(cmbboxChooseSofwareValue.SelectedIndex)
            {
                case 0:
                    UpdateGraphicsFromSoftwareType(teSoftWare.teSoftWare_MetroToolBox);
                    break;
                case 1:
                    UpdateGraphicsFromSoftwareType(teSoftWare.teSoftWare_MetroTrack);
                    break;
                case 2:
                    UpdateGraphicsFromSoftwareType(teSoftWare.teSoftWare_Dongle);
                    break;
            }
        }

        /// <summary>
        /// WriteDataToDongle
        /// </summary>
        /// <returns></returns>
        private bool WriteDataToDongle()
        {
            bool ret = true;

            if (dataGridView1.Rows.Count > 1)
                return false;

            string VALIDITY_DATE = (string)(((DataGridViewTextBoxCell)dataGridView1.Rows[0].Cells[2]).Value);
            DateTime lVALIDITY_DATE = DateTime.Parse(VALIDITY_DATE);

            clDongle t = new clDongle();
            t.WriteValues(lVALIDITY_DATE, 0);

            MessageBox.Show("Done!");
            return ret;
        }

        /// <summary>
        /// WriteDataToFile
        /// </summary>
        /// <param name="pWriteToMemory"></param>
        /// <returns></returns>
        private bool WriteDataToFile(bool pWriteToMemory)
        {
            clOptionManager.GetInstance().Initialize(_filePath, _filename);
            clOptionManager.GetInstance().ClearOptions();

            ArrayList t = new ArrayList();
            int j;

            switch (this._currentSelection)
            {
                case teSoftWare.teSoftWare_MetroToolBox:
                    j = 1000;
                    break;

                case teSoftWare.teSoftWare_MetroTrack:
                    j = 2000;
                    break;

                default:
                    j = 1000;
                    break;
            }

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                clOptionRecord n = new clOptionRecord();
                n.ID = j + i;

                bool IS_ACTIVE = (bool)(((DataGridViewCheckBoxCell)dataGridView1.Rows[i].Cells[1]).Value);
                if (IS_ACTIVE == false)
                    continue;

                string VALIDITY_DATE = (string)(((DataGridViewTextBoxCell)dataGridView1.Rows[i].Cells[2]).Value);
                n.ValidityDate = DateTime.Parse(VALIDITY_DATE);

                t.Add(n);
            }

            if (pWriteToMemory)
            {
                Clipboard.SetText(clOptionManager.GetInstance().GetStringFromOptions(t));
                return true;
            }

            else
                return clOptionManager.GetInstance().AddOption(t);

        }

        /// <summary>
        /// UpdateGraphicsFromSoftwareType
        /// </summary>
        /// <param name="pNewSoftware"></param>
        private void UpdateGraphicsFromSoftwareType(teSoftWare pNewSoftware)
        {
            object[] t = new object[3];
            dataGridView1.Rows.Clear();

            switch (pNewSoftware)
            {
                case teSoftWare.teSoftWare_MetroToolBox:
                    t[0] = "SmartTester";
                    t[1] = true;
                    t[2] = "01/01/2039";
                    this.dataGridView1.Rows.Add(t);

                    t[0] = "MemoryCheck";
                    t[1] = true;
                    t[2] = "01/01/2039";
                    this.dataGridView1.Rows.Add(t);

                    t[0] = "Uploader";
                    t[1] = false;
                    t[2] = DateTime.Now.AddDays((double) 7.0).ToShortDateString();
                    this.dataGridView1.Rows.Add(t);

                    t[0] = "JobForcast";
                    t[1] = true;
                    t[2] = "01/01/2039";
                    this.dataGridView1.Rows.Add(t);

                    t[0] = "BatteryRescue";
                    t[1] = false;
                    t[2] = DateTime.Now.AddDays((double) 1.0).ToShortDateString();
                    this.dataGridView1.Rows.Add(t);

                    _filename = TOOLBOX_FILENAME;
                    btnWriteDongle.Enabled = false;
                    btnClipBoard.Enabled = true;
                    btnGenerateOptFile.Enabled = true;

                    break;


                case teSoftWare.teSoftWare_MetroTrack:
                    t[0] = "MetroTrack";
                    t[1] = true;
                    t[2] = "01/01/2039";
                    this.dataGridView1.Rows.Add(t);

                    _filename = METROTRACK_FILENAME;
                    btnWriteDongle.Enabled = false;
                    btnClipBoard.Enabled = true;
                    btnGenerateOptFile.Enabled = true;

                    break;

                case teSoftWare.teSoftWare_Dongle:
                    DateTime dt = DateTime.Now;
                    DateTime dtDefault = new DateTime(dt.Year + 1, 1, 31);
                    t[0] = "Dongle Metrocal";
                    t[1] = true;
                    t[2] = dtDefault.ToShortDateString();
                    this.dataGridView1.Rows.Add(t);

                    btnWriteDongle.Enabled = true;
                    btnClipBoard.Enabled = false;
                    btnGenerateOptFile.Enabled = false;
                    break;
            }
            _currentSelection = pNewSoftware;
        }

        /// <summary>
        /// Browse
        /// </summary>
        /// <returns></returns>
        private string Browse()
        {
            folderBrowserDialog1.Description = "Please choose folder for generating .opt file";
            folderBrowserDialog1.SelectedPath = _filePath;

            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                return folderBrowserDialog1.SelectedPath;
            else
                return String.Empty;
        }

        /// <summary>
        /// btnSave_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            _filePath = Browse();

            if (_filePath == String.Empty)
                MessageBox.Show("Invalid path");
            else if (WriteDataToFile(false))
                MessageBox.Show("Generation OK", "Options", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else
                MessageBox.Show("Generation failed", "Options", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// btnWriteToDongle_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnWriteToDongle_Click(object sender, EventArgs e)
        {
            WriteDataToDongle();
        }

        /// <summary>
        /// btnSaveToClipBoard_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveToClipBoard_Click(object sender, EventArgs e)
        {
            WriteDataToFile(true);
        }

        /// <summary>
        /// btnExit_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.clnID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clnOption = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnGenerateOptFile = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.btnClipBoard = new System.Windows.Forms.Button();
            this.cmbboxChooseSofwareValue = new System.Windows.Forms.ComboBox();
            this.lblSoftwareText = new System.Windows.Forms.Label();
            this.btnWriteDongle = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clnID,
            this.clnOption,
            this.Date});
            this.dataGridView1.Location = new System.Drawing.Point(12, 50);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(462, 182);
            this.dataGridView1.TabIndex = 2;
            // 
            // clnID
            // 
            this.clnID.FillWeight = 106.599F;
            this.clnID.HeaderText = "ID";
            this.clnID.Name = "clnID";
            // 
            // clnOption
            // 
            this.clnOption.FillWeight = 70.33489F;
            this.clnOption.HeaderText = "Option";
            this.clnOption.Name = "clnOption";
            // 
            // Date
            // 
            this.Date.FillWeight = 123.0661F;
            this.Date.HeaderText = "Lock Date";
            this.Date.Name = "Date";
            // 
            // btnGenerateOptFile
            // 
            this.btnGenerateOptFile.Location = new System.Drawing.Point(12, 238);
            this.btnGenerateOptFile.Name = "btnGenerateOptFile";
            this.btnGenerateOptFile.Size = new System.Drawing.Size(285, 30);
            this.btnGenerateOptFile.TabIndex = 4;
            this.btnGenerateOptFile.Text = "Generate .opt File";
            this.btnGenerateOptFile.UseVisualStyleBackColor = true;
            this.btnGenerateOptFile.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Location = new System.Drawing.Point(404, 274);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(70, 30);
            this.btnExit.TabIndex = 4;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnClipBoard
            // 
            this.btnClipBoard.Location = new System.Drawing.Point(12, 274);
            this.btnClipBoard.Name = "btnClipBoard";
            this.btnClipBoard.Size = new System.Drawing.Size(285, 30);
            this.btnClipBoard.TabIndex = 4;
            this.btnClipBoard.Text = "Save options to clipboard";
            this.btnClipBoard.UseVisualStyleBackColor = true;
            this.btnClipBoard.Click += new System.EventHandler(this.btnSaveToClipBoard_Click);
            // 
            // cmbboxChooseSofwareValue
            // 
            this.cmbboxChooseSofwareValue.FormattingEnabled = true;
            this.cmbboxChooseSofwareValue.Location = new System.Drawing.Point(233, 14);
            this.cmbboxChooseSofwareValue.Name = "cmbboxChooseSofwareValue";
            this.cmbboxChooseSofwareValue.Size = new System.Drawing.Size(175, 21);
            this.cmbboxChooseSofwareValue.TabIndex = 5;
            this.cmbboxChooseSofwareValue.SelectedIndexChanged += new System.EventHandler(this.cmbboxChooseSofwareValue_SelectedIndexChanged);
            // 
            // lblSoftwareText
            // 
            this.lblSoftwareText.Location = new System.Drawing.Point(12, 13);
            this.lblSoftwareText.Name = "lblSoftwareText";
            this.lblSoftwareText.Size = new System.Drawing.Size(215, 23);
            this.lblSoftwareText.TabIndex = 6;
            this.lblSoftwareText.Text = "Choose software :";
            this.lblSoftwareText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnWriteDongle
            // 
            this.btnWriteDongle.Location = new System.Drawing.Point(13, 314);
            this.btnWriteDongle.Name = "btnWriteDongle";
            this.btnWriteDongle.Size = new System.Drawing.Size(285, 30);
            this.btnWriteDongle.TabIndex = 7;
            this.btnWriteDongle.Text = "Write dongle";
            this.btnWriteDongle.UseVisualStyleBackColor = true;
            this.btnWriteDongle.Click += new System.EventHandler(this.btnWriteToDongle_Click);
            // 
            // dlgOptGenerator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnExit;
            this.ClientSize = new System.Drawing.Size(486, 355);
            this.ControlBox = false;
            this.Controls.Add(this.btnWriteDongle);
            this.Controls.Add(this.lblSoftwareText);
            this.Controls.Add(this.cmbboxChooseSofwareValue);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnClipBoard);
            this.Controls.Add(this.btnGenerateOptFile);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgOptGenerator";
            this.Text = "Option generator";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }
        
        #endregion

        /// <summary>
        /// dataGridView1
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;

        /// <summary>
        /// btnGenerateOptFile
        /// </summary>
        private System.Windows.Forms.Button btnGenerateOptFile;

        /// <summary>
        /// btnExit
        /// </summary>
        private System.Windows.Forms.Button btnExit;

        /// <summary>
        /// folderBrowserDialog1
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;

        /// <summary>
        /// clnID
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn clnID;

        /// <summary>
        /// clnOption
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn clnOption;

        /// <summary>
        /// Date
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Date;

        /// <summary>
        /// btnClipBoard
        /// </summary>
        private System.Windows.Forms.Button btnClipBoard;

        /// <summary>
        /// cmbboxChooseSofwareValue
        /// </summary>
        private System.Windows.Forms.ComboBox cmbboxChooseSofwareValue;

        /// <summary>
        /// lblSoftwareText
        /// </summary>
        private System.Windows.Forms.Label lblSoftwareText;

        /// <summary>
        /// btnWriteDongle
        /// </summary>
        private System.Windows.Forms.Button btnWriteDongle;
    }
}

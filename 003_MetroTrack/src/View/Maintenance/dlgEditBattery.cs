/*
 * Shows a modal dialog that edits one battery record's type, serial number and remaining value.
 * The constructor loads the battery list, then builds the controls, styles and labels them, fills
 * the type list and copies the record into the controls, in that order. In maintenance mode the
 * type is picked from a drop-down list and the two numbers can be edited; otherwise a read-only
 * text box sits in the drop-down's place and the number boxes are disabled. Pressing OK parses the
 * boxes back into the same record object, which the caller reads through Record once the dialog
 * has closed.
 */
namespace MetroTrack.View.Maintenance
{
    using System;
    using MetroTrack.Data;
    using TordaVik.BatteryDataFileReader;
    using TordaVik.Managers;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class dlgEditBattery : System.Windows.Forms.Form
    {

        /// <summary>
        /// Never null after the constructor; it is the caller's own object (or a new blank one), so
        /// OK changes it in place.
        /// </summary>
        clBatteryRecord _record;

         private  System.Windows.Forms.Button btnOK;
         private  System.Windows.Forms.Button btnCancel;
         private  System.Windows.Forms.Label lblBatteryTypeText;
         private  System.Windows.Forms.Label lblBatterySNText;
         private  System.Windows.Forms.TextBox txtboxSNValue;
         private  System.Windows.Forms.Label lblRemainingText;
         private  System.Windows.Forms.TextBox txtboxRemainingValue;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        /// <summary>
        /// Filled once in the constructor; only each entry's Name is used, to fill the type
        /// drop-down.
        /// </summary>
        private ArrayList _batteries;
        /// <summary>
        /// Chooses between the editable layout (drop-down, enabled boxes) and the read-only one.
        /// </summary>
        private bool _maintenanceMode;
        private System.Windows.Forms.ComboBox cmboxBatteryName;
        private System.Windows.Forms.TextBox txtboxBatteryName;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Gets the Record[Read-only].
        /// </summary>
        internal clBatteryRecord Record
        {
            get
            {
                // After OK this holds the parsed values; after Cancel, or after OK with bad input,
                // it keeps its earlier values.
                return _record;
            }
        }

        public dlgEditBattery(clBatteryRecord pRecord, bool pMaintenanceMode)
        {

            // The reader is initialized with the application's startup folder before the list is
            // read from it.
            clBatteryDataFileReader.GetInstance().Initialize(Application.StartupPath);
            _batteries = clBatteryDataFileReader.GetInstance().GetBatteries();
            
            _maintenanceMode = pMaintenanceMode;
            
             // A null argument yields a blank record, so the dialog also serves to create a new
             // battery.
             if(pRecord == null)
                pRecord = new clBatteryRecord();
             _record = pRecord;

            // This call is required by the Windows Form Designer.
            InitializeComponent();
            
            // Now grab the phrases for controls
            SetupGraphics();
            SetStrings();
            // This must come after SetupGraphics, because matching the record's type needs the
            // drop-down already filled.
            UpdateControlsFromObject();
        }

        private void SetupGraphics()
        {
            this.BackColor = clAppearance.BackColorLevel2;
            clGraphicalSettings.GetInstance().ApplyColors(this.Controls, clAppearance.BackColorLevel2, clAppearance.BackColorLevel2, clAppearance.BackColorLevel3, clAppearance.TitleColor);
            clGraphicalSettings.GetInstance().ApplyFont(this.Controls, clGraphicalSettings.GetInstance().FontTextSmall);
            this.btnOK.BackColor = clAppearance.BUTTON_COLOR;
            this.btnCancel.BackColor = clAppearance.BUTTON_COLOR;

            // Update battery type combobox list
            foreach (clAbstractBattery b in _batteries)
            {
                cmboxBatteryName.Items.Add(b.Name);
            }
            // Outside maintenance mode the numbers are shown but can't be changed.
            txtboxRemainingValue.Enabled = this._maintenanceMode;
            txtboxSNValue.Enabled = this._maintenanceMode;
            cmboxBatteryName.Visible = this._maintenanceMode;
            txtboxBatteryName.Visible = !this.cmboxBatteryName.Visible;
            // The read-only text box takes the drop-down's position, so whichever is visible fills
            // the same slot.
            txtboxBatteryName.Left = cmboxBatteryName.Left;
            txtboxBatteryName.Top = cmboxBatteryName.Top;


        }

        private void SetStrings()
        {
            // Every caption comes from the language manager by key, replacing the designer's
            // placeholder text.
            this.Text = clLanguageManager.GetInstance().GetString("DLG_EDIT_BATTERY_TEXT");
            btnOK.Text = clLanguageManager.GetInstance().GetString("OK_TEXT");
            btnCancel.Text = clLanguageManager.GetInstance().GetString("CANCEL_TEXT");
            lblBatteryTypeText.Text = clLanguageManager.GetInstance().GetString("BATTERY_TYPE_TEXT");
            lblBatterySNText.Text = clLanguageManager.GetInstance().GetString("BATTERY_SN_TEXT");
            lblRemainingText.Text = clLanguageManager.GetInstance().GetString("BATTERY_REMAINING_TEXT");
        }

        private void UpdateControlsFromObject()
        {
            try
            {
                // Battery names (types)
                if(_maintenanceMode)
                {
                 int tmpInt;
                // FindStringExact gives -1 for a type that is not in the list, and the first
                // battery is then selected instead. If the list is empty, setting index 0 throws,
                // and the catch below leaves the serial-number and remaining boxes empty.
                tmpInt = cmboxBatteryName.FindStringExact(_record.Type);
                if (tmpInt >= 0)
                    cmboxBatteryName.SelectedIndex = tmpInt;
                else
                    cmboxBatteryName.SelectedIndex = 0;
                } else
                {
                    // In read-only mode the stored type string is shown as it is, even if it is
                    // not in the battery list.
                    this.txtboxBatteryName.Text = _record.Type;
                }

                // battery SN
                txtboxSNValue.Text = _record.SN.ToString();
                txtboxRemainingValue.Text = _record.Remaining.ToString();

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Returns false when parsing fails. Outside maintenance mode it writes nothing and returns
        /// true, so OK just closes the dialog.
        /// </summary>
        private bool UpdateObjectFromControls()
        {
            try
            {
                // Battery names (types)
                if (_maintenanceMode)
                {
                    // Values are parsed before any field is written. If a parse throws, the record
                    // keeps all its old values and the dialog stays open.
                    int tmpSN = Int32.Parse(txtboxSNValue.Text);
                    // Empty text, non-digits, or a serial number outside the Int32 range all throw
                    // here, so the method returns false.
                    long tmpRemaining = Int64.Parse(txtboxRemainingValue.Text);
                    // With nothing selected, the record keeps its previous type.
                    if (cmboxBatteryName.SelectedItem != null)
                        _record.Type = cmboxBatteryName.SelectedItem.ToString();
                    // Battery name SN
                    _record.SN = tmpSN;

                    _record.Remaining = tmpRemaining;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void txtboxSNValue_TextChanged(object sender, EventArgs e)
        {
            int tmpInt;
            // This check runs on every keystroke; an empty box is flagged as soon as it is
            // cleared.
            if (!int.TryParse(txtboxSNValue.Text, out tmpInt))
                errorProvider1.SetError(txtboxSNValue, clLanguageManager.GetInstance().GetString("INVALID_VALUE_TEXT"));
            else
                errorProvider1.Clear();
        }

        private void txtboxRemainingValue_TextChanged(object sender, EventArgs e)
        {
            long tmpInt;
            if (!long.TryParse(txtboxRemainingValue.Text, out tmpInt))
                errorProvider1.SetError(txtboxRemainingValue, clLanguageManager.GetInstance().GetString("INVALID_VALUE_TEXT"));
            else
                errorProvider1.Clear();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The dialog closes with OK only when the values parse; otherwise it stays open and
            // the record keeps its old values.
            if (UpdateObjectFromControls())
                this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container holds the error provider, so disposing it releases that as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblBatteryTypeText = new System.Windows.Forms.Label();
            this.lblBatterySNText = new System.Windows.Forms.Label();
            this.txtboxSNValue = new System.Windows.Forms.TextBox();
            this.lblRemainingText = new System.Windows.Forms.Label();
            this.txtboxRemainingValue = new System.Windows.Forms.TextBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.cmboxBatteryName = new System.Windows.Forms.ComboBox();
            this.txtboxBatteryName = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblBatteryTypeText
            // 
            this.lblBatteryTypeText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblBatteryTypeText.Location = new System.Drawing.Point(12, 9);
            this.lblBatteryTypeText.Name = "lblBatteryTypeText";
            this.lblBatteryTypeText.Size = new System.Drawing.Size(149, 23);
            this.lblBatteryTypeText.TabIndex = 22;
            this.lblBatteryTypeText.Text = "label1";
            this.lblBatteryTypeText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBatterySNText
            // 
            this.lblBatterySNText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblBatterySNText.Location = new System.Drawing.Point(12, 35);
            this.lblBatterySNText.Name = "lblBatterySNText";
            this.lblBatterySNText.Size = new System.Drawing.Size(149, 23);
            this.lblBatterySNText.TabIndex = 22;
            this.lblBatterySNText.Text = "label1";
            this.lblBatterySNText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxSNValue
            // 
            this.txtboxSNValue.Location = new System.Drawing.Point(167, 36);
            this.txtboxSNValue.Name = "txtboxSNValue";
            this.txtboxSNValue.Size = new System.Drawing.Size(119, 20);
            this.txtboxSNValue.TabIndex = 2;
            this.txtboxSNValue.TextChanged += new System.EventHandler(this.txtboxSNValue_TextChanged);
            // 
            // lblRemainingText
            // 
            this.lblRemainingText.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblRemainingText.Location = new System.Drawing.Point(12, 61);
            this.lblRemainingText.Name = "lblRemainingText";
            this.lblRemainingText.Size = new System.Drawing.Size(149, 23);
            this.lblRemainingText.TabIndex = 22;
            this.lblRemainingText.Text = "label1";
            this.lblRemainingText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtboxRemainingValue
            // 
            this.txtboxRemainingValue.Location = new System.Drawing.Point(167, 62);
            this.txtboxRemainingValue.Name = "txtboxRemainingValue";
            this.txtboxRemainingValue.Size = new System.Drawing.Size(119, 20);
            this.txtboxRemainingValue.TabIndex = 3;
            this.txtboxRemainingValue.TextChanged += new System.EventHandler(this.txtboxRemainingValue_TextChanged);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::MetroTrack.Properties.Resources.ICON_CANCEL;
            this.btnCancel.Location = new System.Drawing.Point(168, 105);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(118, 45);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;

            // 
            // btnOK
            // 
            this.btnOK.Image = global::MetroTrack.Properties.Resources.ICON_OK;
            this.btnOK.Location = new System.Drawing.Point(12, 105);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(118, 45);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cmboxBatteryName
            // 
            this.cmboxBatteryName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboxBatteryName.FormattingEnabled = true;
            this.cmboxBatteryName.Location = new System.Drawing.Point(168, 10);
            this.cmboxBatteryName.Name = "cmboxBatteryName";
            this.cmboxBatteryName.Size = new System.Drawing.Size(118, 21);
            this.cmboxBatteryName.TabIndex = 1;
            // 
            // txtboxBatteryName
            // 
            this.txtboxBatteryName.Location = new System.Drawing.Point(167, 88);
            this.txtboxBatteryName.Name = "txtboxBatteryName";
            this.txtboxBatteryName.ReadOnly = true;
            this.txtboxBatteryName.Size = new System.Drawing.Size(119, 20);
            this.txtboxBatteryName.TabIndex = 1;
            this.txtboxBatteryName.TextChanged += new System.EventHandler(this.txtboxRemainingValue_TextChanged);
            // 
            // dlgEditBattery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(292, 159);
            this.Controls.Add(this.cmboxBatteryName);
            this.Controls.Add(this.txtboxBatteryName);
            this.Controls.Add(this.txtboxRemainingValue);
            this.Controls.Add(this.lblRemainingText);
            this.Controls.Add(this.txtboxSNValue);
            this.Controls.Add(this.lblBatterySNText);
            this.Controls.Add(this.lblBatteryTypeText);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgEditBattery";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "dlgEditBattery";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

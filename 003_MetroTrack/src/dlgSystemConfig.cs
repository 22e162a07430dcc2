/*
 * A settings form that loads the database path, the backup settings and three ETIRH values from
 * the clConfig singleton into controls, lets the user edit them, and on OK writes them back and
 * saves. The constructor creates the controls, fills in localized text, applies the shared colors
 * and fonts, places the path boxes beside their labels, and then copies the configuration values
 * into the controls. TextChanged handlers on the numeric boxes check the input and keep btnOK
 * disabled while any of the three values fails to parse. On OK the values go into the singleton,
 * the backup manager is reinitialized when the backup enabled state or time changed, and the
 * configuration is saved. Cancel writes nothing back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using TordaVik.Managers;
using MetroTrack.Backup;
using MetroTrack.Config;

namespace MetroTrack
{
    /// <summary>
    /// Dialog for configuring the most basic settings.
    /// </summary>
    public class dlgSystemConfig : Form
    {
        #region CONSTRUCTOR

        /// <summary>
        /// Constructor
        /// </summary>
        public dlgSystemConfig()
        {
            InitializeComponent();
            // Strings are set before SetupGraphics because the labels are AutoSize. Their
            // localized width decides lblBackupPath.Right and lblBackupDateTime.Right, which the
            // layout code uses to place the text boxes and the picker.
            SetStrings();
            SetupGraphics();
            // Setting the numeric text boxes here fires their TextChanged handlers, which set
            // btnOK.Enabled and the error icons from the loaded values.
            UpdateControlsFromObject();
            // This is called directly because CheckedChanged only fires when Checked actually
            // changes. If the stored flag is false, equal to the checkbox's initial state, no
            // event runs and the backup controls would keep their designer default of enabled.
            UpdateBackupEnabledState(chkBoxEnableBackup.Checked);
        }

        #endregion // CONSTRUCTOR

        #region METHODS

        /// <summary>
        ///  Sets up the graphics, used predefined settings.
        /// </summary>
        private void SetupGraphics()
        {
            // Colors
            this.BackColor = clAppearance.BackColorLevel2;
            // The dialog-wide colors and font are applied first. The button colors and group box
            // styling below then set their own values on top of them.
            clGraphicalSettings.GetInstance().ApplyColors(this.Controls,
                clAppearance.BackColorLevel2, clAppearance.BackColorLevel2,
                clAppearance.BackColorLevel3, clAppearance.TitleColor);

            // Fonts
            clGraphicalSettings.GetInstance().ApplyFont(this.Controls,
                clGraphicalSettings.GetInstance().FontTextSmall);

            // Buttons
            this.btnOK.BackColor = clAppearance.BUTTON_COLOR;
            this.btnCancel.BackColor = clAppearance.BUTTON_COLOR;
            this.btnBrowse.BackColor = clAppearance.BUTTON_COLOR;
            this.btnBackupBrowse.BackColor = clAppearance.BUTTON_COLOR;

            grpBoxBackup.SetupGraphics(clAppearance.BorderColor, clAppearance.BORDER_SMALL,
                clAppearance.FontTitle, clAppearance.TitleColor, clAppearance.BackColorLevel3, clAppearance.BackColorLevel2, false);
            grpBoxDatabases.SetupGraphics(clAppearance.BorderColor, clAppearance.BORDER_SMALL,
                clAppearance.FontTitle, clAppearance.TitleColor, clAppearance.BackColorLevel3, clAppearance.BackColorLevel2, false);
            grpBoxETIRH.SetupGraphics(clAppearance.BorderColor, clAppearance.BORDER_SMALL,
                clAppearance.FontTitle, clAppearance.TitleColor, clAppearance.BackColorLevel3, clAppearance.BackColorLevel2, false);

            // Gap in pixels used between a label and its field, between the field and the browse
            // button, and at the right edge.
            int MARGIN = 5;
            
            // Only X changes here. Each control keeps its designer Top, so it stays on the same
            // row as its label.
            dtPicker.Location =  new Point(lblBackupDateTime.Right + MARGIN, dtPicker.Top);
            txtBoxBackupPathValue.Location = new Point(lblBackupPath.Right + MARGIN, txtBoxBackupPathValue.Top);
            // The box fills the group's inner width minus the label, three margins and the button.
            // For example, with an inner width of 810, lblBackupPath.Right of 118 and a button
            // width of 118, the width is 810 - 118 - 15 - 118 = 559.
            txtBoxBackupPathValue.Width = (int) grpBoxBackup.InnerSize().Width - lblBackupPath.Right - 3 * MARGIN - btnBackupBrowse.Width;
            txtBoxDatabasePathValue.Location = new Point(lblDatabasePath.Right + MARGIN, txtBoxDatabasePathValue.Top);
            // The same width rule is used for the database path row, measured against its own
            // group and btnBrowse.
            txtBoxDatabasePathValue.Width = (int) grpBoxDatabases.InnerSize().Width - lblDatabasePath.Right - 3 * MARGIN - btnBrowse.Width;
        }

        /// <summary>
        /// Sets all strings from language manager
        /// </summary>
        private void SetStrings()
        {
            this.Text = clLanguageManager.GetInstance().GetString("DLG_CONFIGURATION_SYSTEM_TEXT");

            this.btnCancel.Text = clLanguageManager.GetInstance().GetString("CANCEL_TEXT");
            this.btnOK.Text = clLanguageManager.GetInstance().GetString("OK_TEXT");

            // DataBases
            grpBoxDatabases.Text = clLanguageManager.GetInstance().GetString("CFG_GRP_BOX_DATABASES_TEXT");
            lblDatabasePath.Text = clLanguageManager.GetInstance().GetString("CFG_LBL_DATABASE_PATH_TEXT");
            btnBrowse.Text = clLanguageManager.GetInstance().GetString("CFG_BTN_BROWSE_TEXT");
            txtBoxBackupPathValue.Text = string.Empty;

            // BackupConfig
            grpBoxBackup.Text = clLanguageManager.GetInstance().GetString("CFG_GRP_BOX_BACKUP_TEXT");
            chkBoxEnableBackup.Text = clLanguageManager.GetInstance().GetString("CFG_CHKBOX_BACKUP_ENABLED_TEXT");
            lblBackupPath.Text = clLanguageManager.GetInstance().GetString("CFG_LBL_BACKUP_PATH_TEXT");
            txtBoxBackupPathValue.Text = string.Empty;
            btnBackupBrowse.Text = clLanguageManager.GetInstance().GetString("CFG_BTN_BROWSE_TEXT");
            lblBackupDateTime.Text = clLanguageManager.GetInstance().GetString("CFG_LBL_BACKUP_DATETIME_TEXT");

            // ETIRH
            grpBoxETIRH.Text = clLanguageManager.GetInstance().GetString("CFG_GRP_BOX_ETIRH_TEXT");
            lblETIRHReferenceTemperatureText.Text = clLanguageManager.GetInstance().GetString("CFG_ETIRH_LBL_TEMPERATURE_TEXT");
            // The unit name comes from the configured temperature units, not from the language
            // manager, so it matches the conversion used for the value.
            lblETIRHReferenceTemperatureUnits.Text = clConfig.GetInstance().GetTemperatureUnits().Name;
            lblETIRHWarningText.Text = clLanguageManager.GetInstance().GetString("CFG_ETIRH_LBL_WARNING_TEXT");
            lblETIRHErrorText.Text = clLanguageManager.GetInstance().GetString("CFG_ETIRH_LBL_ERROR_TEXT");
            lblETIRHErrorUnits.Text = clLanguageManager.GetInstance().GetString("DAYS_TEXT");
            lblETIRHWarningUnits.Text = clLanguageManager.GetInstance().GetString("DAYS_TEXT");
        }

        /// <summary>
        /// Updates the controls from the singleton configuration object.
        /// </summary>
        private void UpdateControlsFromObject()
        {
            // System configuration
            txtBoxDatabasePathValue.Text = clConfig.GetInstance().DatabasePath;

            // Backup configuration
            chkBoxEnableBackup.Checked = clConfig.GetInstance().BackupConfig.Enabled;
            // Only the time of day is stored. The picker shows today's date combined with that
            // time, so a stored 02:30:00 appears as today at 02:30:00. Only TimeOfDay is read back
            // on save.
            txtBoxBackupPathValue.Text = clConfig.GetInstance().BackupConfig.BackupPath;
            dtPicker.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 
                clConfig.GetInstance().BackupConfig.BackupTime.Hours,
                clConfig.GetInstance().BackupConfig.BackupTime.Minutes,
                clConfig.GetInstance().BackupConfig.BackupTime.Seconds);

            // ETIRH
            txtboxETIRHReferenceTemperature.Text = clConfig.GetInstance().GetTemperatureUnits().SystemToUser(
                clConfig.GetInstance().EtirhReferenceTemperature).ToString();
            txtBoxETIRHWarningValue.Text = clConfig.GetInstance().EtirhWarningValue.ToString();
            txtBoxETIRHErrorValue.Text = clConfig.GetInstance().EtirhErrorValue.ToString();
        }

        /// <summary>
        /// Updates the singleton configuration object from the controls.
        /// </summary>
        private void UpdateObjectFromControls()
        {
            // This flag records whether the backup manager must be reinitialized after all the
            // fields below have been written.
            bool backupChanged = false;
            // System configuration
            clConfig.GetInstance().DatabasePath = txtBoxDatabasePathValue.Text;
            if (clConfig.GetInstance().BackupConfig.Enabled != chkBoxEnableBackup.Checked)
            {
                clConfig.GetInstance().BackupConfig.Enabled = chkBoxEnableBackup.Checked;
                backupChanged = true;
            }
                
            // The path is written unconditionally and does not set backupChanged. Only a change of
            // the enabled state or of the time triggers Initialize.
            clConfig.GetInstance().BackupConfig.BackupPath = txtBoxBackupPathValue.Text;
            if (clConfig.GetInstance().BackupConfig.BackupTime != dtPicker.Value.TimeOfDay)
            {
                clConfig.GetInstance().BackupConfig.BackupTime = dtPicker.Value.TimeOfDay;
                backupChanged = true;
            }

            // ETIRH
            clConfig.GetInstance().EtirhReferenceTemperature = clConfig.GetInstance().GetTemperatureUnits().UserToSystem(
                double.Parse(TordaVik.Utils.clMisc.ConvertDecimalSeparator(txtboxETIRHReferenceTemperature.Text)));
            // Parse throws on text that is not an integer. This call relies on btnOK having been
            // disabled by the TextChanged handlers whenever a value does not parse.
            clConfig.GetInstance().EtirhWarningValue = Int32.Parse(txtBoxETIRHWarningValue.Text);
            clConfig.GetInstance().EtirhErrorValue = Int32.Parse(txtBoxETIRHErrorValue.Text);

            // Initialize runs after every config field has been updated, so it sees the new path
            // and time. It runs before btnOK_Click calls Save.
            if (backupChanged)
                clBackupManager.GetInstance().Initialize();
        }

        /// <summary>
        /// Updates the controls than depend on the backup state
        /// </summary>
        /// <param name="pState">true if enabled</param>
        private void UpdateBackupEnabledState(bool pState)
        {
            // Enabled
            lblBackupPath.Enabled = pState;
            // The checkbox itself stays enabled so the user can turn backup back on.
            txtBoxBackupPathValue.Enabled = pState;
            lblBackupDateTime.Enabled = pState;
            dtPicker.Enabled = pState;
            btnBackupBrowse.Enabled = pState;
        }

        /// <summary>
        /// Returns true if all the editable values can be parsed.
        /// </summary>
        private bool AreValuesValid()
        {
            double temperature = 0;
            Int32 value = 0;
            // All three ETIRH boxes are checked, and && stops at the first failure. Each handler
            // calls this method so that one box becoming valid does not re-enable OK while another
            // box is still invalid.
            return double.TryParse(TordaVik.Utils.clMisc.ConvertDecimalSeparator(txtboxETIRHReferenceTemperature.Text), out temperature)
                && Int32.TryParse(txtBoxETIRHWarningValue.Text, out value)
                && Int32.TryParse(txtBoxETIRHErrorValue.Text, out value);
        }

        #endregion // METHODS

        #region EVENTS

        /// <summary>
        /// Configures the database path
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // If the user cancels the folder dialog, the text box keeps its previous path.
            if (folderBrowserDatabases.ShowDialog() == DialogResult.OK)
            {
                txtBoxDatabasePathValue.Text = folderBrowserDatabases.SelectedPath;
            }
        }

        /// <summary>
        /// Configures the backup path
        /// </summary>
        private void btnBackupBrowse_Click(object sender, EventArgs e)
        {
            if (folderBrowserBackup.ShowDialog() == DialogResult.OK)
            {
                txtBoxBackupPathValue.Text = folderBrowserBackup.SelectedPath;
            }
        }

        /// <summary>
        /// Enable the backup options.
        /// </summary>
        private void chkBoxEnableBackup_CheckedChanged(object sender, EventArgs e)
        {
            UpdateBackupEnabledState(chkBoxEnableBackup.Checked);
        }

        /// <summary>
        /// Checks that the textbox containing the reference temperature
        /// contains a valid number.
        /// </summary>
        private void txtboxETIRHReferenceTemperature_TextChanged(object sender, EventArgs e)
        {
            double temp = 0;
            // The box is read-only and disabled in the designer, but this handler still runs when
            // UpdateControlsFromObject assigns its text.
            if (!double.TryParse(TordaVik.Utils.clMisc.ConvertDecimalSeparator(txtboxETIRHReferenceTemperature.Text), out temp))
            {
                btnOK.Enabled = false;
                errorProvider1.SetError(txtboxETIRHReferenceTemperature, clLanguageManager.GetInstance().GetString("INVALID_VALUE_TEXT"));
            }
            else
            {
                // The box's own value parses, but OK is only enabled if the other boxes do too.
                // For example, if the warning box holds "abc" and this box holds "20.5", OK stays
                // disabled and only this box's error icon is cleared.
                btnOK.Enabled = AreValuesValid();
                errorProvider1.SetError(txtboxETIRHReferenceTemperature, string.Empty);
            }
        }

        /// <summary>
        /// Checks that the sending textbox contains a valid integer.
        /// </summary>
        private void txtBoxInt_TextChanged(object sender, EventArgs e)
        {
            Int32 temp = 0;
            // This handler is shared by the warning and error boxes, so the box being checked is
            // taken from sender.
            if (!Int32.TryParse((sender as TextBox).Text, out temp))
            {
                btnOK.Enabled = false;
                // The error icon is set on the sending box only. The other box keeps whatever icon
                // its own last check left.
                errorProvider1.SetError(sender as Control, clLanguageManager.GetInstance().GetString("INVALID_VALUE_TEXT"));
            }
            else
            {
                btnOK.Enabled = AreValuesValid();
                errorProvider1.SetError(sender as Control, string.Empty);
            }
        }

        /// <summary>
        /// Updates the config object and saves it.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The controls are copied into the singleton before Save so the saved file holds the
            // new values. btnOK's DialogResult of OK then closes the form after this handler
            // returns.
            UpdateObjectFromControls();
            clConfig.GetInstance().Save();
        }

        #endregion // EVENTS

        #region DESIGNER CODE

        private System.Windows.Forms.Button btnOK;
        /// <summary>
        /// This button has no Click handler. Its DialogResult of Cancel closes the form without
        /// calling UpdateObjectFromControls, so the singleton keeps its values.
        /// </summary>
        private System.Windows.Forms.Button btnCancel;
        private TordaVik.UC.ExtendedGroupBox grpBoxDatabases;
        private TordaVik.UC.ExtendedGroupBox grpBoxBackup;
        private TordaVik.UC.ExtendedGroupBox grpBoxETIRH;
        private System.Windows.Forms.Label lblDatabasePath;
        private System.Windows.Forms.Button btnBrowse;
        /// <summary>
        /// This dialog is shown by btnBrowse_Click. Its selected path is copied into
        /// txtBoxDatabasePathValue only when the user confirms.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDatabases;
        private System.Windows.Forms.CheckBox chkBoxEnableBackup;
        private System.Windows.Forms.Button btnBackupBrowse;
        private System.Windows.Forms.Label lblBackupPath;
        private System.Windows.Forms.DateTimePicker dtPicker;
        private System.Windows.Forms.Label lblBackupDateTime;
        /// <summary>
        /// This dialog is shown by btnBackupBrowse_Click for the backup path, in the same way as
        /// folderBrowserDatabases.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog folderBrowserBackup;
        private System.Windows.Forms.TextBox txtBoxETIRHErrorValue;
        private System.Windows.Forms.TextBox txtBoxETIRHWarningValue;
        private System.Windows.Forms.TextBox txtboxETIRHReferenceTemperature;
        private System.Windows.Forms.Label lblETIRHErrorUnits;
        private System.Windows.Forms.Label lblETIRHErrorText;
        private System.Windows.Forms.Label lblETIRHWarningUnits;
        private System.Windows.Forms.Label lblETIRHWarningText;
        private System.Windows.Forms.Label lblETIRHReferenceTemperatureUnits;
        private System.Windows.Forms.Label lblETIRHReferenceTemperatureText;
        private System.Windows.Forms.TextBox txtBoxDatabasePathValue;
        private System.Windows.Forms.TextBox txtBoxBackupPathValue;
        /// <summary>
        /// The validation handlers use this provider to show the invalid-value message beside a
        /// numeric box and clear it with an empty string. It is created with the components
        /// container.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the resources used by the form.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components holds errorProvider1, so disposing the container also disposes the
            // provider.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the components in the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpBoxDatabases = new TordaVik.UC.ExtendedGroupBox();
            this.txtBoxDatabasePathValue = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblDatabasePath = new System.Windows.Forms.Label();
            this.grpBoxBackup = new TordaVik.UC.ExtendedGroupBox();
            this.txtBoxBackupPathValue = new System.Windows.Forms.TextBox();
            this.dtPicker = new System.Windows.Forms.DateTimePicker();
            this.btnBackupBrowse = new System.Windows.Forms.Button();
            this.chkBoxEnableBackup = new System.Windows.Forms.CheckBox();
            this.lblBackupDateTime = new System.Windows.Forms.Label();
            this.lblBackupPath = new System.Windows.Forms.Label();
            this.grpBoxETIRH = new TordaVik.UC.ExtendedGroupBox();
            this.txtBoxETIRHErrorValue = new System.Windows.Forms.TextBox();
            this.txtBoxETIRHWarningValue = new System.Windows.Forms.TextBox();
            this.txtboxETIRHReferenceTemperature = new System.Windows.Forms.TextBox();
            this.lblETIRHErrorUnits = new System.Windows.Forms.Label();
            this.lblETIRHErrorText = new System.Windows.Forms.Label();
            this.lblETIRHWarningUnits = new System.Windows.Forms.Label();
            this.lblETIRHWarningText = new System.Windows.Forms.Label();
            this.lblETIRHReferenceTemperatureUnits = new System.Windows.Forms.Label();
            this.lblETIRHReferenceTemperatureText = new System.Windows.Forms.Label();
            this.folderBrowserDatabases = new System.Windows.Forms.FolderBrowserDialog();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.folderBrowserBackup = new System.Windows.Forms.FolderBrowserDialog();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.grpBoxDatabases.SuspendLayout();
            this.grpBoxBackup.SuspendLayout();
            this.grpBoxETIRH.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // grpBoxDatabases
            // 
            this.grpBoxDatabases.Controls.Add(this.txtBoxDatabasePathValue);
            this.grpBoxDatabases.Controls.Add(this.btnBrowse);
            this.grpBoxDatabases.Controls.Add(this.lblDatabasePath);
            this.grpBoxDatabases.Location = new System.Drawing.Point(4, 5);
            this.grpBoxDatabases.Name = "grpBoxDatabases";
            this.grpBoxDatabases.Size = new System.Drawing.Size(818, 93);
            this.grpBoxDatabases.TabIndex = 1;
            this.grpBoxDatabases.TabStop = false;
            this.grpBoxDatabases.Text = "Databases";
            // 
            // txtBoxDatabasePathValue
            // 
            this.txtBoxDatabasePathValue.Location = new System.Drawing.Point(80, 41);
            this.txtBoxDatabasePathValue.Name = "txtBoxDatabasePathValue";
            this.txtBoxDatabasePathValue.Size = new System.Drawing.Size(599, 20);
            this.txtBoxDatabasePathValue.TabIndex = 2;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Image = global::MetroTrack.Properties.Resources.ICON_BROWSE;
            this.btnBrowse.Location = new System.Drawing.Point(691, 29);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(118, 45);
            this.btnBrowse.TabIndex = 3;
            this.btnBrowse.Text = "button1";
            this.btnBrowse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblDatabasePath
            // 
            this.lblDatabasePath.AutoSize = true;
            this.lblDatabasePath.BackColor = System.Drawing.SystemColors.ControlText;
            this.lblDatabasePath.Location = new System.Drawing.Point(8, 45);
            this.lblDatabasePath.Name = "lblDatabasePath";
            this.lblDatabasePath.Size = new System.Drawing.Size(32, 13);
            this.lblDatabasePath.TabIndex = 0;
            this.lblDatabasePath.Text = "Path:";
            this.lblDatabasePath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpBoxBackup
            // 
            this.grpBoxBackup.Controls.Add(this.txtBoxBackupPathValue);
            this.grpBoxBackup.Controls.Add(this.dtPicker);
            this.grpBoxBackup.Controls.Add(this.btnBackupBrowse);
            this.grpBoxBackup.Controls.Add(this.chkBoxEnableBackup);
            this.grpBoxBackup.Controls.Add(this.lblBackupDateTime);
            this.grpBoxBackup.Controls.Add(this.lblBackupPath);
            this.grpBoxBackup.Location = new System.Drawing.Point(4, 104);
            this.grpBoxBackup.Name = "grpBoxBackup";
            this.grpBoxBackup.Size = new System.Drawing.Size(818, 137);
            this.grpBoxBackup.TabIndex = 4;
            this.grpBoxBackup.TabStop = false;
            this.grpBoxBackup.Text = "groupBox1";
            // 
            // txtBoxBackupPathValue
            // 
            this.txtBoxBackupPathValue.Location = new System.Drawing.Point(158, 50);
            this.txtBoxBackupPathValue.Name = "txtBoxBackupPathValue";
            this.txtBoxBackupPathValue.Size = new System.Drawing.Size(521, 20);
            this.txtBoxBackupPathValue.TabIndex = 6;
            // 
            // dtPicker
            // 
            this.dtPicker.CalendarForeColor = System.Drawing.SystemColors.Control;
            this.dtPicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtPicker.Location = new System.Drawing.Point(318, 85);
            this.dtPicker.Name = "dtPicker";
            this.dtPicker.ShowUpDown = true;
            this.dtPicker.Size = new System.Drawing.Size(95, 20);
            this.dtPicker.TabIndex = 8;
            // 
            // btnBackupBrowse
            // 
            this.btnBackupBrowse.Image = global::MetroTrack.Properties.Resources.ICON_BROWSE;
            this.btnBackupBrowse.Location = new System.Drawing.Point(691, 38);
            this.btnBackupBrowse.Name = "btnBackupBrowse";
            this.btnBackupBrowse.Size = new System.Drawing.Size(118, 45);
            this.btnBackupBrowse.TabIndex = 7;
            this.btnBackupBrowse.Text = "button1";
            this.btnBackupBrowse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBackupBrowse.UseVisualStyleBackColor = true;
            this.btnBackupBrowse.Click += new System.EventHandler(this.btnBackupBrowse_Click);
            // 
            // chkBoxEnableBackup
            // 
            this.chkBoxEnableBackup.AutoSize = true;
            this.chkBoxEnableBackup.Location = new System.Drawing.Point(8, 25);
            this.chkBoxEnableBackup.Name = "chkBoxEnableBackup";
            this.chkBoxEnableBackup.Size = new System.Drawing.Size(80, 17);
            this.chkBoxEnableBackup.TabIndex = 5;
            this.chkBoxEnableBackup.Text = "checkBox1";
            this.chkBoxEnableBackup.UseVisualStyleBackColor = true;
            this.chkBoxEnableBackup.CheckedChanged += new System.EventHandler(this.chkBoxEnableBackup_CheckedChanged);
            // 
            // lblBackupDateTime
            // 
            this.lblBackupDateTime.AutoSize = true;
            this.lblBackupDateTime.BackColor = System.Drawing.SystemColors.ControlText;
            this.lblBackupDateTime.Location = new System.Drawing.Point(86, 89);
            this.lblBackupDateTime.Name = "lblBackupDateTime";
            this.lblBackupDateTime.Size = new System.Drawing.Size(32, 13);
            this.lblBackupDateTime.TabIndex = 0;
            this.lblBackupDateTime.Text = "Path:";
            this.lblBackupDateTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBackupPath
            // 
            this.lblBackupPath.AutoSize = true;
            this.lblBackupPath.BackColor = System.Drawing.SystemColors.ControlText;
            this.lblBackupPath.Location = new System.Drawing.Point(86, 54);
            this.lblBackupPath.Name = "lblBackupPath";
            this.lblBackupPath.Size = new System.Drawing.Size(32, 13);
            this.lblBackupPath.TabIndex = 0;
            this.lblBackupPath.Text = "Path:";
            this.lblBackupPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpBoxETIRH
            // 
            this.grpBoxETIRH.Controls.Add(this.txtBoxETIRHErrorValue);
            this.grpBoxETIRH.Controls.Add(this.txtBoxETIRHWarningValue);
            this.grpBoxETIRH.Controls.Add(this.txtboxETIRHReferenceTemperature);
            this.grpBoxETIRH.Controls.Add(this.lblETIRHErrorUnits);
            this.grpBoxETIRH.Controls.Add(this.lblETIRHErrorText);
            this.grpBoxETIRH.Controls.Add(this.lblETIRHWarningUnits);
            this.grpBoxETIRH.Controls.Add(this.lblETIRHWarningText);
            this.grpBoxETIRH.Controls.Add(this.lblETIRHReferenceTemperatureUnits);
            this.grpBoxETIRH.Controls.Add(this.lblETIRHReferenceTemperatureText);
            this.grpBoxETIRH.Location = new System.Drawing.Point(4, 259);
            this.grpBoxETIRH.Name = "grpBoxETIRH";
            this.grpBoxETIRH.Size = new System.Drawing.Size(818, 111);
            this.grpBoxETIRH.TabIndex = 9;
            this.grpBoxETIRH.TabStop = false;
            this.grpBoxETIRH.Text = "groupBox1";
            // 
            // txtBoxETIRHErrorValue
            // 
            this.txtBoxETIRHErrorValue.Location = new System.Drawing.Point(212, 80);
            this.txtBoxETIRHErrorValue.Name = "txtBoxETIRHErrorValue";
            this.txtBoxETIRHErrorValue.Size = new System.Drawing.Size(100, 20);
            this.txtBoxETIRHErrorValue.TabIndex = 12;
            this.txtBoxETIRHErrorValue.TextChanged += new System.EventHandler(this.txtBoxInt_TextChanged);
            // 
            // txtBoxETIRHWarningValue
            // 
            this.txtBoxETIRHWarningValue.Location = new System.Drawing.Point(212, 51);
            this.txtBoxETIRHWarningValue.Name = "txtBoxETIRHWarningValue";
            this.txtBoxETIRHWarningValue.Size = new System.Drawing.Size(100, 20);
            this.txtBoxETIRHWarningValue.TabIndex = 11;
            this.txtBoxETIRHWarningValue.TextChanged += new System.EventHandler(this.txtBoxInt_TextChanged);
            // 
            // txtboxETIRHReferenceTemperature
            // 
            this.txtboxETIRHReferenceTemperature.Enabled = false;
            this.txtboxETIRHReferenceTemperature.Location = new System.Drawing.Point(212, 24);
            this.txtboxETIRHReferenceTemperature.Name = "txtboxETIRHReferenceTemperature";
            this.txtboxETIRHReferenceTemperature.ReadOnly = true;
            this.txtboxETIRHReferenceTemperature.Size = new System.Drawing.Size(100, 20);
            this.txtboxETIRHReferenceTemperature.TabIndex = 10;
            this.txtboxETIRHReferenceTemperature.TextChanged += new System.EventHandler(this.txtboxETIRHReferenceTemperature_TextChanged);
            // 
            // lblETIRHErrorUnits
            // 
            this.lblETIRHErrorUnits.BackColor = System.Drawing.SystemColors.ControlText;
            this.lblETIRHErrorUnits.Location = new System.Drawing.Point(318, 79);
            this.lblETIRHErrorUnits.Name = "lblETIRHErrorUnits";
            this.lblETIRHErrorUnits.Size = new System.Drawing.Size(66, 23);
            this.lblETIRHErrorUnits.TabIndex = 0;
            this.lblETIRHErrorUnits.Text = "Path:";
            this.lblETIRHErrorUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblETIRHErrorText
            // 
            this.lblETIRHErrorText.BackColor = System.Drawing.SystemColors.ControlText;
            this.lblETIRHErrorText.Location = new System.Drawing.Point(8, 78);
            this.lblETIRHErrorText.Name = "lblETIRHErrorText";
            this.lblETIRHErrorText.Size = new System.Drawing.Size(198, 23);
            this.lblETIRHErrorText.TabIndex = 0;
            this.lblETIRHErrorText.Text = "Path:";
            this.lblETIRHErrorText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblETIRHWarningUnits
            // 
            this.lblETIRHWarningUnits.BackColor = System.Drawing.SystemColors.ControlText;
            this.lblETIRHWarningUnits.Location = new System.Drawing.Point(318, 50);
            this.lblETIRHWarningUnits.Name = "lblETIRHWarningUnits";
            this.lblETIRHWarningUnits.Size = new System.Drawing.Size(66, 23);
            this.lblETIRHWarningUnits.TabIndex = 0;
            this.lblETIRHWarningUnits.Text = "Path:";
            this.lblETIRHWarningUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblETIRHWarningText
            // 
            this.lblETIRHWarningText.BackColor = System.Drawing.SystemColors.ControlText;
            this.lblETIRHWarningText.Location = new System.Drawing.Point(8, 49);
            this.lblETIRHWarningText.Name = "lblETIRHWarningText";
            this.lblETIRHWarningText.Size = new System.Drawing.Size(198, 23);
            this.lblETIRHWarningText.TabIndex = 0;
            this.lblETIRHWarningText.Text = "Path:";
            this.lblETIRHWarningText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblETIRHReferenceTemperatureUnits
            // 
            this.lblETIRHReferenceTemperatureUnits.BackColor = System.Drawing.SystemColors.ControlText;
            this.lblETIRHReferenceTemperatureUnits.Location = new System.Drawing.Point(318, 23);
            this.lblETIRHReferenceTemperatureUnits.Name = "lblETIRHReferenceTemperatureUnits";
            this.lblETIRHReferenceTemperatureUnits.Size = new System.Drawing.Size(66, 23);
            this.lblETIRHReferenceTemperatureUnits.TabIndex = 0;
            this.lblETIRHReferenceTemperatureUnits.Text = "Path:";
            this.lblETIRHReferenceTemperatureUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblETIRHReferenceTemperatureText
            // 
            this.lblETIRHReferenceTemperatureText.BackColor = System.Drawing.SystemColors.ControlText;
            this.lblETIRHReferenceTemperatureText.Location = new System.Drawing.Point(8, 22);
            this.lblETIRHReferenceTemperatureText.Name = "lblETIRHReferenceTemperatureText";
            this.lblETIRHReferenceTemperatureText.Size = new System.Drawing.Size(198, 23);
            this.lblETIRHReferenceTemperatureText.TabIndex = 0;
            this.lblETIRHReferenceTemperatureText.Text = "Path:";
            this.lblETIRHReferenceTemperatureText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::MetroTrack.Properties.Resources.ICON_CANCEL;
            this.btnCancel.Location = new System.Drawing.Point(704, 383);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(118, 45);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Image = global::MetroTrack.Properties.Resources.ICON_OK;
            this.btnOK.Location = new System.Drawing.Point(4, 383);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(118, 45);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "OK";
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // dlgSystemConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(826, 435);
            this.Controls.Add(this.grpBoxETIRH);
            this.Controls.Add(this.grpBoxBackup);
            this.Controls.Add(this.grpBoxDatabases);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgSystemConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "dlSystemConfig";
            this.grpBoxDatabases.ResumeLayout(false);
            this.grpBoxDatabases.PerformLayout();
            this.grpBoxBackup.ResumeLayout(false);
            this.grpBoxBackup.PerformLayout();
            this.grpBoxETIRH.ResumeLayout(false);
            this.grpBoxETIRH.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion // DESIGNER CODE

    }
}

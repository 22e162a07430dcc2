using System;
using System.Drawing;
using System.Windows.Forms;

using TordaVik.Managers;
using MetroTrack.Config;

namespace MetroTrack
{
    /// <summary>
    /// Asks for the date and time after which measurement files count as new, when only new
    /// files are imported. It starts from the date given last time, which is kept in the
    /// configuration.
    /// </summary>
    public class dlgAskImportDate : Form
    {
        #region Fields
        private Label lblImportDate;
        private DateTimePicker dtPickerImportDate;
        private Button btnOK;
        private Button btnCancel;
        private DateTime _importDateTime;
        #endregion

        #region Properties
        /// <summary>
        /// The date picked; read it after DialogResult.OK.
        /// </summary>
        public DateTime ImportDateTime
        {
            get { return _importDateTime; }
        }
        #endregion

        #region Constructor
        public dlgAskImportDate()
        {
            InitializeComponent();
            SetStrings();
            SetupGraphics();

            // The configured default (1 January 1940) is within the picker's range.
            _importDateTime = clConfig.GetInstance().LastImportDateTime;
            dtPickerImportDate.Value = _importDateTime;
        }
        #endregion

        #region Methods
        private void SetStrings()
        {
            Text = clLanguageManager.GetInstance().GetString("MENU_FILE_IMPORT_METROWIN_RECORDS_TEXT");
            lblImportDate.Text = clLanguageManager.GetInstance().GetString("LBL_IMPORT_DATE_TEXT");
            // Shown in the configured date and time formats.
            dtPickerImportDate.CustomFormat = clConfig.GetInstance().DateFormat + " " + clConfig.GetInstance().TimeFormat;
        }

        private void SetupGraphics()
        {
            BackColor = clAppearance.BackColorLevel2;
            clGraphicalSettings.GetInstance().ApplyColors(Controls, clAppearance.BackColorLevel2, clAppearance.BackColorLevel2, clAppearance.BackColorLevel3, clAppearance.TitleColor);
            clGraphicalSettings.GetInstance().ApplyFont(Controls, clGraphicalSettings.GetInstance().FontTextSmall);
            btnOK.BackColor = clAppearance.BUTTON_COLOR;
            btnCancel.BackColor = clAppearance.BUTTON_COLOR;
        }

        private void InitializeComponent()
        {
            lblImportDate = new Label();
            lblImportDate.Location = new Point(12, 12);
            lblImportDate.Size = new Size(268, 30);

            dtPickerImportDate = new DateTimePicker();
            dtPickerImportDate.Format = DateTimePickerFormat.Custom;
            dtPickerImportDate.Location = new Point(12, 45);
            dtPickerImportDate.Size = new Size(268, 20);

            btnOK = clMessageBox.NewButton("OK_TEXT", DialogResult.OK);
            btnOK.Location = new Point(12, 80);
            btnOK.Click += new EventHandler(btnOK_Click);

            btnCancel = clMessageBox.NewButton("CANCEL_TEXT", DialogResult.Cancel);
            btnCancel.Location = new Point(162, 80);

            ClientSize = new Size(292, 137);
            Controls.AddRange(new Control[] { lblImportDate, dtPickerImportDate, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            clMessageBox.SetFixedDialog(this);
        }
        #endregion

        #region Events
        /// <summary>
        /// The date is kept in the configuration, which is saved when the program ends, so the
        /// next import offers it again.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            _importDateTime = dtPickerImportDate.Value;
            clConfig.GetInstance().LastImportDateTime = _importDateTime;
        }
        #endregion
    }
}

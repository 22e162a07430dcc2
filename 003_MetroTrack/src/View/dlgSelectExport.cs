/*
 * Lets the user pick a folder and a set of databases to export. The list rows are filled from
 * DATABASE_FILES, and DATABASE_IDS gives the ID of each row by the same index, so the two arrays
 * must stay in step. OK is enabled only while the folder text is not blank and at least one row is
 * checked. Both the text box and the check list recompute this through RefreshOKState. Pressing OK
 * turns the checked row indices into database IDs in DatabaseID, which the caller reads together
 * with ExportFolderFullPath.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using TordaVik.Managers;
using MetroTrack.DAL;

namespace MetroTrack.View
{
    /// <summary>
    /// Chooses the databases to export and the folder they are copied into. The controller then
    /// copies the chosen database files into a time-stamped folder under it.
    /// </summary>
    public class dlgSelectExport : Form
    {
        #region Fields
        /// <summary>
        /// The database IDs, in the order of the list rows. They are the IDs the data access
        /// layer matches when it exports.
        /// </summary>
        private static readonly int[] DATABASE_IDS = { clDALDefines.TOOL_DATABASE_ID, clDALDefines.JOB_DATABASE_ID,
            clDALDefines.WELL_DATABASE_ID, clDALDefines.CUSTOMER_DATABASE_ID, clDALDefines.OPERATOR_DATABASE_ID };
        /// <summary>
        /// These are the row labels. Entry i here must name the same database as DATABASE_IDS[i],
        /// because OK maps checked row indices back through DATABASE_IDS.
        /// </summary>
        private static readonly string[] DATABASE_FILES = { clDALDefines.TOOL_DATABASE_FILENAME, clDALDefines.JOB_DATABASE_FILENAME,
            clDALDefines.WELL_DATABASE_FILENAME, clDALDefines.CUSTOMER_DATABASE_FILENAME, clDALDefines.OPERATOR_DATABASE_FILENAME };

        private Label lblExportFolder;
        private TextBox txtboxExportFolder;
        private Button btnBrowse;
        private CheckedListBox chklstDatabases;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// This is cleared and refilled on each OK press, so it holds only the last choice, and it
        /// stays empty until OK is pressed.
        /// </summary>
        private ArrayList _databaseID = new ArrayList();
        #endregion

        #region Properties
        /// <summary>
        /// The folder typed or browsed for; read it after DialogResult.OK.
        /// </summary>
        public string ExportFolderFullPath
        {
            // The text is returned as typed, with any surrounding spaces; the dialog only requires
            // it to be non-blank.
            get { return txtboxExportFolder.Text; }
        }

        /// <summary>
        /// The IDs (boxed ints) of the databases checked, filled when OK is pressed.
        /// </summary>
        public ArrayList DatabaseID
        {
            get { return _databaseID; }
        }
        #endregion

        #region Constructor
        public dlgSelectExport()
        {
            InitializeComponent();
            SetStrings();
            SetupGraphics();

            // Every database is offered checked, listed by its file name.
            foreach (string lFile in DATABASE_FILES)
                chklstDatabases.Items.Add(lFile, true);
            chklstDatabases.ItemCheck += new ItemCheckEventHandler(chklstDatabases_ItemCheck);
            // The folder box is still empty at this point, so OK starts disabled even though all
            // five rows are checked.
            RefreshOKState(chklstDatabases.CheckedIndices.Count);
        }
        #endregion

        #region Methods
        private void SetStrings()
        {
            Text = clLanguageManager.GetInstance().GetString("MENU_FILE_EXPORT_TEXT");
            lblExportFolder.Text = clLanguageManager.GetInstance().GetString("LBL_EXPORT_FOLDER_TEXT");
            btnBrowse.Text = clLanguageManager.GetInstance().GetString("CFG_BTN_BROWSE_TEXT");
        }

        private void SetupGraphics()
        {
            BackColor = clAppearance.BackColorLevel2;
            clGraphicalSettings.GetInstance().ApplyColors(Controls, clAppearance.BackColorLevel2, clAppearance.BackColorLevel2, clAppearance.BackColorLevel3, clAppearance.TitleColor);
            clGraphicalSettings.GetInstance().ApplyFont(Controls, clGraphicalSettings.GetInstance().FontTextSmall);
            btnBrowse.BackColor = clAppearance.BUTTON_COLOR;
            btnOK.BackColor = clAppearance.BUTTON_COLOR;
            btnCancel.BackColor = clAppearance.BUTTON_COLOR;
        }

        /// <summary>
        /// OK needs a folder and at least one database.
        /// </summary>
        private void RefreshOKState(int pCheckedCount)
        {
            // Trim makes a folder of only spaces count as empty. For example, "  " with three rows
            // checked gives false, and "C:\Out" with zero rows checked also gives false.
            btnOK.Enabled = txtboxExportFolder.Text.Trim().Length > 0 && pCheckedCount > 0;
        }

        private void InitializeComponent()
        {
            lblExportFolder = new Label();
            lblExportFolder.Location = new Point(12, 12);
            lblExportFolder.Size = new Size(380, 18);

            txtboxExportFolder = new TextBox();
            txtboxExportFolder.Location = new Point(12, 38);
            txtboxExportFolder.Size = new Size(250, 20);
            txtboxExportFolder.TextChanged += (sender, e) => RefreshOKState(chklstDatabases.CheckedIndices.Count);

            btnBrowse = new Button();
            btnBrowse.Image = global::MetroTrack.Properties.Resources.ICON_BROWSE;
            btnBrowse.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnBrowse.Location = new Point(274, 26);
            btnBrowse.Size = new Size(118, 45);
            btnBrowse.Click += new EventHandler(btnBrowse_Click);

            chklstDatabases = new CheckedListBox();
            chklstDatabases.CheckOnClick = true;
            chklstDatabases.Location = new Point(12, 80);
            chklstDatabases.Size = new Size(380, 95);

            btnOK = clMessageBox.NewButton("OK_TEXT", DialogResult.OK);
            btnOK.Location = new Point(12, 187);
            btnOK.Click += new EventHandler(btnOK_Click);

            btnCancel = clMessageBox.NewButton("CANCEL_TEXT", DialogResult.Cancel);
            btnCancel.Location = new Point(274, 187);

            ClientSize = new Size(404, 244);
            Controls.AddRange(new Control[] { lblExportFolder, txtboxExportFolder, btnBrowse, chklstDatabases, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            clMessageBox.SetFixedDialog(this);
        }
        #endregion

        #region Events
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog lFolderBrowser = new FolderBrowserDialog();
            // Browsing starts from the path already typed, if any.
            lFolderBrowser.SelectedPath = txtboxExportFolder.Text;
            if (lFolderBrowser.ShowDialog() == DialogResult.OK)
                txtboxExportFolder.Text = lFolderBrowser.SelectedPath;
        }

        /// <summary>
        /// ItemCheck comes before the state changes, so the count is corrected by the change.
        /// </summary>
        private void chklstDatabases_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // For example, checking an unchecked row while 2 are checked gives a delta of 1 - 0 =
            // 1, so 3 is passed. Unchecking one of 2 gives 0 - 1 = -1, so 1 is passed.
            int lDelta = (e.NewValue == CheckState.Checked ? 1 : 0) - (e.CurrentValue == CheckState.Checked ? 1 : 0);
            RefreshOKState(chklstDatabases.CheckedIndices.Count + lDelta);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _databaseID.Clear();
            // CheckedIndices lists rows in list order, so each checked database adds its ID once,
            // in row order.
            foreach (int lIndex in chklstDatabases.CheckedIndices)
                _databaseID.Add(DATABASE_IDS[lIndex]);
        }
        #endregion
    }
}

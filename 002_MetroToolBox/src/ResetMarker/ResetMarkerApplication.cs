/*
 * Child dialog that loads a .dmp file through clDump and then writes a modified copy, either with
 * a reset job count or with a chosen program. A file must be selected first: a successful read
 * stores the dump and its path and enables the two action buttons. A failed read disables them.
 * Both actions size the data memory the same way, find the last valid offset and ask for an output
 * file. The program action also asks for a program through dlgSetProg.
 */
using System.Windows.Forms;
using System;
using TordaVik.Managers;
using TordaVik.GaugeStructure;

namespace MetroToolBox.ResetMarker
{
    public partial class ResetMarkerApplication : dlgChild
    {
        /// <summary>
        /// Replaced on every selection, even when the read fails; the disabled buttons then keep it
        /// from being used.
        /// </summary>
        private clDump mCurrentDump = null;
        private UInt32 mDebugMode = 0;
        /// <summary>
        /// Divisor that splits the data memory evenly between redundant copies.
        /// </summary>
        private Int32 mNumberOfRedundanceMemories = 0;
        /// <summary>
        /// Set only after a successful read; gives the save dialogs their default folder and name.
        /// </summary>
        private string mFileFullPath;

        public ResetMarkerApplication(UInt32 pDebugMode, Int32 pNumberOfRedundanceMemories, IMainForm pReference)
            : base(pReference)
        {
            mDebugMode = pDebugMode;
            mNumberOfRedundanceMemories = pNumberOfRedundanceMemories;
            mFileFullPath = string.Empty;
            InitializeComponent();
            SetupGraphics();
            SetStrings();
            // Both actions stay unavailable until a dump reads without error.
            btnStartResetJob.Enabled = false;
            btnStartResetProg.Enabled = false;
        }

        private void SetupGraphics()
        {
            this.BackColor = clGraphicalSettings.GetInstance().BackColor;
            clGraphicalSettings.GetInstance().ApplyColors(this.Controls);
            clGraphicalSettings.GetInstance().ApplyFont(this.Controls, clGraphicalSettings.GetInstance().FontText);
            // Set after ApplyColors so the buttons end with the combo background instead of the
            // generic colors.
            btnExit.BackColor =
            btnSelectFile.BackColor =
            btnStartResetJob.BackColor =
            btnStartResetProg.BackColor = clGraphicalSettings.GetInstance().BackColorCombo;
        }

        private void SetStrings()
        {
            btnStartResetJob.Text = clLanguageManager.GetInstance().GetString("BTN_REPAIR_JOB_TEXT");
            btnStartResetProg.Text = clLanguageManager.GetInstance().GetString("BTN_REPAIR_PROG_TEXT");
            btnExit.Text = clLanguageManager.GetInstance().GetString("BTN_EXIT_TEXT");
            btnSelectFile.Text = clLanguageManager.GetInstance().GetString("UPLOADER_SELECT_FILE_TEXT");
        }

        private void LoadDumpFile()
        {
            OpenFileDialog lFileDialog = new OpenFileDialog();
            // Holds the full path of the last chosen file, kept across sessions; only its folder
            // is used.
            string lLastPath = Settings1.Default.RESET_MARKER_LAST_PATH;

            // As the last time the user selected has been set as default
            if (lLastPath != string.Empty)
                lFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(lLastPath);
            else
                lFileDialog.InitialDirectory = @"C:\";

            lFileDialog.Filter = "dmp files (*.dmp)|*.dmp";
            lFileDialog.FilterIndex = 2;
            lFileDialog.RestoreDirectory = true;
            lFileDialog.Multiselect = false;

            if (lFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.Text = clLanguageManager.GetInstance().GetString("RESET_MARKER_TEXT") + " - " + lFileDialog.FileNames[0];

                // Saved before the read, so a file that fails to read still becomes the next
                // starting folder.
                Settings1.Default.RESET_MARKER_LAST_PATH = lFileDialog.FileNames[0];
                Settings1.Default.Save();

                // Retrieve dump information
                mCurrentDump = new clDump();
                ERROR_TYPE lReturnError = mCurrentDump.ReadInformation(lFileDialog.FileNames[0]);

                // On failure mFileFullPath keeps any earlier value.
                if (lReturnError != ERROR_TYPE.ERROR_TYPE_NO_ERROR)
                {
                    // display error message
                    MessageBox.Show(GetErrorMessage(lReturnError), clLanguageManager.GetInstance().GetString("ERROR_TEXT"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                   
                    // Disable the buttons
                    btnStartResetJob.Enabled = false;
                    btnStartResetProg.Enabled = false;
                }
                else
                {
                    mFileFullPath = lFileDialog.FileNames[0];
                    // Enable the buttons
                    btnStartResetJob.Enabled = true;
                    btnStartResetProg.Enabled = true;
                }
            }
        }

        /// <summary>
        /// No-error and unlisted codes yield an empty message.
        /// </summary>
        private string GetErrorMessage(ERROR_TYPE pError)
        {
            switch (pError)
            {
                case ERROR_TYPE.ERROR_TYPE_NO_ERROR:
                    return string.Empty;
                case ERROR_TYPE.ERROR_TYPE_REDUNDANCY_DISABLED:
                    return clLanguageManager.GetInstance().GetString("MEMORY_CHECK_ERROR_TYPE_REDUNDANCY_DISABLED");
                case ERROR_TYPE.ERROR_TYPE_UNKNOWN:
                    return clLanguageManager.GetInstance().GetString("MEMORY_CHECK_ERROR_TYPE_UNKNOWN");
                case ERROR_TYPE.ERROR_TYPE_FILE_MISSING:
                    return clLanguageManager.GetInstance().GetString("MEMORY_CHECK_ERROR_TYPE_FILE_MISSING");
                case ERROR_TYPE.ERROR_TYPE_INVALID_FILE:
                    return clLanguageManager.GetInstance().GetString("MEMORY_CHECK_ERROR_TYPE_INVALID_FILE");
                case ERROR_TYPE.ERROR_TYPE_UNKNOWN_TOOL:
                    return clLanguageManager.GetInstance().GetString("MEMORY_CHECK_ERROR_UNKNOWN_TOOL");
                default:
                    return string.Empty;
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            LoadDumpFile();
        }

        private void btnStartResetJob_Click(object sender, EventArgs e)
        {
            if (mCurrentDump != null)
            {
                UInt32 lMemorySize;
                // With redundancy only one copy's share is searched, e.g. size 0x8000 over 2
                // memories gives 0x4000.
                if (mCurrentDump.HasDataRedundancy)
                    lMemorySize = (UInt32)(mCurrentDump.DataMemorySize / mNumberOfRedundanceMemories);
                else
                    lMemorySize = (UInt32)mCurrentDump.DataMemorySize;

                UInt32 lEndAddress = mCurrentDump.GetLastValidOffset((UInt32)mCurrentDump.DataMemoryStart, lMemorySize);
                // start to search last valid user file

                SaveFileDialog lFileDialog = new SaveFileDialog();
                // Suggests the loaded file's folder and base name.
                lFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(mFileFullPath);
                lFileDialog.Filter = "dmp files (*.dmp)|*.dmp";
                lFileDialog.FilterIndex = 2;
                lFileDialog.FileName = System.IO.Path.GetFileNameWithoutExtension(mFileFullPath);

                // Si l'utilisateur a cliqué sur OK
                if (lFileDialog.ShowDialog() != DialogResult.OK)
                    return;

                // The end address is converted to an offset relative to the data memory start.
                mCurrentDump.ResetJobCount(lEndAddress - (UInt32)mCurrentDump.DataMemoryStart, lFileDialog.FileName);
            }
        }

        private void btnStartResetProg_Click(object sender, EventArgs e)
        {
            if (mCurrentDump != null)
            {
                UInt32 lMemorySize;
                if (mCurrentDump.HasDataRedundancy)
                    lMemorySize = (UInt32)(mCurrentDump.DataMemorySize / mNumberOfRedundanceMemories);
                else
                    lMemorySize = (UInt32)mCurrentDump.DataMemorySize;

                UInt32 lEndAddress = mCurrentDump.GetLastValidOffset((UInt32)mCurrentDump.DataMemoryStart, lMemorySize);
                // start to search last valid user file

                SaveFileDialog lFileDialog = new SaveFileDialog();
                // Same defaults as the job reset, taken from the last successfully read file.
                lFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(mFileFullPath);
                lFileDialog.Filter = "dmp files (*.dmp)|*.dmp";
                lFileDialog.FilterIndex = 2;
                lFileDialog.FileName = System.IO.Path.GetFileNameWithoutExtension(mFileFullPath);

                // Si l'utilisateur a cliqué sur OK
                if (lFileDialog.ShowDialog() != DialogResult.OK)
                    return;

                // Asked only after an output file is chosen; cancelling either dialog writes
                // nothing.
                dlgSetProg lDlgProg = new dlgSetProg();

                if (lDlgProg.ShowDialog() == DialogResult.OK)
                {
                    mCurrentDump.ResetProg(lDlgProg.CurrentProg, lFileDialog.FileName);
                }
            }
        }
    }
}

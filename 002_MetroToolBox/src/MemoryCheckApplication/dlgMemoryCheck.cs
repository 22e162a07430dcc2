using System;
using System.Drawing;
using System.Windows.Forms;
using TordaVik.GaugeStructure;
using TordaVik.Managers;

namespace MetroToolBox.MemoryCheckApplication
{
    /// <summary>
    /// Whether a repair covers one memory or all of them.
    /// </summary>
    public enum REPAIR_TYPE { SINGLE_MEMORY, ALL_MEMORIES };

    public delegate void delegateNotifyDataLoaded();
    public delegate void delegateRefreshUserControl(BYTE_REDUNDANCY_STATUS[] pStatus);

    /// <summary>
    /// Checks the redundant memories of a dump file: one ucMemoryCopy per copy shows its bytes'
    /// status and the sub-memories taken from it; the dump can then be repaired from the chosen
    /// sub-memories (or from every combination of copies), and its job count reset.
    /// </summary>
    public class dlgMemoryCheck : dlgChild
    {
        #region Attributes
        private readonly clMemoryCheckModel mModel;
        private CheckBox chkParameters;
        private Label lblFile;
        private Button btnLoad;
        private Button btnCheck;
        private Button btnRepair;
        private Button btnRepairAll;
        private Button btnResetJobCount;
        private Button btnExit;
        private FlowLayoutPanel pnlCopies;
        #endregion

        #region Methods
        /// <param name="pNumberOfMemory">number of copies of the data memory</param>
        /// <param name="pReference">the main window</param>
        public dlgMemoryCheck(int pNumberOfMemory, IMainForm pReference)
            : base(pReference)
        {
            mModel = new clMemoryCheckModel(pNumberOfMemory);
            Text = clLanguageManager.GetInstance().GetString("MEMORY_CHECK_TEXT");
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(740, 330);

            btnLoad = AddButton("UPLOADER_SELECT_FILE_TEXT", 10, btnLoad_Click);
            chkParameters = new CheckBox();
            chkParameters.Text = clLanguageManager.GetInstance().GetString("MEMORY_CHECK_PARAMETERS_TEXT");
            chkParameters.SetBounds(10, 50, 150, 24);
            btnCheck = AddButton("MEMORY_CHECK_CHECK_TEXT", 80, btnCheck_Click);
            btnRepair = AddButton("MEMORY_CHECK_REPAIR_TEXT", 120, delegate { mModel.Repair(REPAIR_TYPE.SINGLE_MEMORY); });
            btnRepairAll = AddButton("MEMORY_CHECK_REPAIR_ALL_TEXT", 160, delegate { mModel.Repair(REPAIR_TYPE.ALL_MEMORIES); });
            btnResetJobCount = AddButton("BTN_REPAIR_JOB_TEXT", 200, btnResetJobCount_Click);
            btnExit = AddButton("BTN_EXIT_TEXT", 290, delegate { Close(); });
            lblFile = new Label();
            lblFile.SetBounds(170, 10, 560, 20);
            pnlCopies = new FlowLayoutPanel();
            pnlCopies.FlowDirection = FlowDirection.TopDown;
            pnlCopies.WrapContents = false;
            pnlCopies.AutoScroll = true;
            pnlCopies.SetBounds(170, 35, 565, 285);
            Controls.AddRange(new Control[] { chkParameters, lblFile, pnlCopies });
            BackColor = clGraphicalSettings.GetInstance().BackColor;
            clGraphicalSettings.GetInstance().ApplyColors(Controls);
            clGraphicalSettings.GetInstance().ApplyFont(Controls, clGraphicalSettings.GetInstance().FontText);
            EnableButtons(false);
        }

        private Button AddButton(string pTextKey, int pTop, EventHandler pOnClick)
        {
            Button lButton = new Button();
            lButton.Text = clLanguageManager.GetInstance().GetString(pTextKey);
            lButton.SetBounds(10, pTop, 150, 32);
            lButton.Click += pOnClick;
            Controls.Add(lButton);
            return lButton;
        }

        private void EnableButtons(bool pIsDumpLoaded)
        {
            btnCheck.Enabled = btnRepair.Enabled = btnRepairAll.Enabled = pIsDumpLoaded;
            // The job count reset takes the last valid offset found by the check of the dump now
            // loaded: it waits for that check (btnCheck_Click).
            btnResetJobCount.Enabled = false;
        }

        /// <summary>
        /// Starts the check; once its progress window is closed, the reset is enabled if the
        /// check ended (the model then has the data loaded).
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            mModel.CheckMemoryRedundancy();
            foreach (Form lForm in Application.OpenForms)
                if (lForm is DlgProcessJob)
                    lForm.FormClosed += delegate { btnResetJobCount.Enabled = mModel.IsDataLoaded(); };
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog lFileDialog = new OpenFileDialog();
            lFileDialog.Filter = "dmp files (*.dmp)|*.dmp";
            if (lFileDialog.ShowDialog() != DialogResult.OK)
                return;

            // The model's data stay loaded from the last check until unloaded.
            mModel.UnloadData();
            mModel.TypeOfMemory = chkParameters.Checked ? MEMORY_TYPE.MEMORY_TYPE_PARAMETERS : MEMORY_TYPE.MEMORY_TYPE_DATA;
            ERROR_TYPE lError = mModel.LoadDumpFile(lFileDialog.FileName);
            if (lError != ERROR_TYPE.ERROR_TYPE_NO_ERROR)
            {
                string lKey = (lError == ERROR_TYPE.ERROR_TYPE_UNKNOWN_TOOL) ? "MEMORY_CHECK_ERROR_UNKNOWN_TOOL" : "MEMORY_CHECK_" + lError;
                MessageBox.Show(clLanguageManager.GetInstance().GetString(lKey), clLanguageManager.GetInstance().GetString("ERROR_TEXT"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                mModel.UnloadData();
                lblFile.Text = string.Empty;
                EnableButtons(false);
                return;
            }
            lblFile.Text = lFileDialog.FileName;
            CreateMemoryCopies();
            EnableButtons(true);
        }

        /// <summary>
        /// One user control per copy of the loaded memory; the model gives the copies' statuses to
        /// its first observers in copy order, so they are registered first and in that order.
        /// </summary>
        private void CreateMemoryCopies()
        {
            foreach (ucMemoryCopy lCopy in pnlCopies.Controls)
                mModel.RemoveObserver(lCopy);
            pnlCopies.Controls.Clear();

            long lSingleMemorySize = 0;
            uint lDataBlockSize = 0;
            int lNumberOfSubMemory = 0;
            uint lDataPointer = 0;
            int lNumberOfMemories;
            mModel.GetFileInformation(ref lSingleMemorySize, ref lDataBlockSize, ref lNumberOfSubMemory, ref lDataPointer, out lNumberOfMemories);
            for (int i = 0; i < lNumberOfMemories; i++)
            {
                ucMemoryCopy lCopy = new ucMemoryCopy(mModel, i);
                mModel.AddObserver(lCopy);
                pnlCopies.Controls.Add(lCopy);
            }
            foreach (ucMemoryCopy lCopy in pnlCopies.Controls)
                foreach (ucMemoryCopy lOther in pnlCopies.Controls)
                    lCopy.AddObserver(lOther);
            clGraphicalSettings.GetInstance().ApplyColors(pnlCopies.Controls);
            clGraphicalSettings.GetInstance().ApplyFont(pnlCopies.Controls, clGraphicalSettings.GetInstance().FontText);
        }

        private void btnResetJobCount_Click(object sender, EventArgs e)
        {
            SaveFileDialog lFileDialog = new SaveFileDialog();
            lFileDialog.Filter = "dmp files (*.dmp)|*.dmp";
            if (lFileDialog.ShowDialog() == DialogResult.OK)
                mModel.ResetJobCount(lFileDialog.FileName);
        }
        #endregion
    }
}

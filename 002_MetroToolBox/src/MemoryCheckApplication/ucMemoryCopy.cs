/*
 * Shows one copy of a redundant dump loaded in the memory check model: a title, one check box per
 * sub-memory, a bar of colored columns for the byte status and a line of counts. The model calls
 * Update with the status array, GetDataRequested when a dump is loaded and
 * GetSelectedSubMemoriesRequested to reflect the choices it holds. When the user ticks a box, this
 * copy first notifies the other copies, which untick the same sub-memory, and then tells the
 * model. The mIsRefreshing flag keeps boxes changed by code from running that path again.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using TordaVik.Managers;

namespace MetroToolBox.MemoryCheckApplication
{
    /// <summary>
    /// One redundant copy of the checked memory: shows the status of its bytes and lets the user
    /// take sub-memories from it for the repair. The copies are told of each other's choices, so a
    /// sub-memory is taken from one copy only.
    /// </summary>
    public class ucMemoryCopy : UserControl, IMemoryCheckModelObserver, IMemorySelectedSubject, IMemorySelectedObserver
    {
        #region Attributes
        private static readonly Color COLOR_OK = Color.LimeGreen;
        private static readonly Color COLOR_NOK = Color.Red;
        private static readonly Color COLOR_NOT_APPLICABLE = Color.LightGray;

        private readonly IMemoryCheckModel mModel;
        private readonly int mMemoryNumber;
        private readonly ArrayList mObservers;
        private Label lblTitle;
        private Label lblStatus;
        private Panel pnlBytes;
        private FlowLayoutPanel pnlSubMemories;
        /// <summary>
        /// Color of each column of the byte bar; a column is red when one of its bytes is NOK.
        /// </summary>
        private Color[] mColumns;
        /// <summary>
        /// Set while code, not the user, changes check boxes, so chkSubMemory_CheckedChanged
        /// ignores those changes.
        /// </summary>
        private bool mIsRefreshing;
        /// <summary>
        /// Together with mChangedState, holds the last user change; Notify passes both to every
        /// observer.
        /// </summary>
        private int mChangedSubMemory;
        private bool mChangedState;
        #endregion

        #region Methods
        public ucMemoryCopy(IMemoryCheckModel pModel, int pMemoryNumber)
        {
            mModel = pModel;
            mMemoryNumber = pMemoryNumber;
            mObservers = new ArrayList();
            Size = new Size(560, 70);
            lblTitle = new Label();
            lblTitle.Text = clLanguageManager.GetInstance().GetString("MEMORY_CHECK_MEMORY_TEXT") + " " + (pMemoryNumber + 1);
            lblTitle.SetBounds(0, 0, 100, 20);
            pnlSubMemories = new FlowLayoutPanel();
            pnlSubMemories.SetBounds(100, 0, 460, 22);
            pnlBytes = new Panel();
            pnlBytes.SetBounds(0, 24, 560, 20);
            pnlBytes.BorderStyle = BorderStyle.FixedSingle;
            pnlBytes.Paint += pnlBytes_Paint;
            lblStatus = new Label();
            lblStatus.SetBounds(0, 46, 560, 20);
            Controls.AddRange(new Control[] { lblTitle, pnlSubMemories, pnlBytes, lblStatus });
            // Reads the model at once, so a copy made after a dump is loaded already has its check
            // boxes and selection.
            GetDataRequested();
        }

        private void pnlBytes_Paint(object sender, PaintEventArgs e)
        {
            // Null means no status is shown yet or the dump was unloaded; the bar then stays
            // blank.
            if (mColumns == null)
                return;
            for (int i = 0; i < mColumns.Length; i++)
            {
                // Each column is one pixel wide, so with fewer bytes than pixels the bar fills
                // only its left part.
                using (SolidBrush lBrush = new SolidBrush(mColumns[i]))
                    e.Graphics.FillRectangle(lBrush, i, 0, 1, pnlBytes.ClientSize.Height);
            }
        }

        private void chkSubMemory_CheckedChanged(object sender, EventArgs e)
        {
            if (mIsRefreshing)
                return;
            CheckBox lCheckBox = (CheckBox)sender;
            // Tag holds the zero-based sub-memory index set in GetDataRequested.
            mChangedSubMemory = (int)lCheckBox.Tag;
            mChangedState = lCheckBox.Checked;
            Notify();
            // Notify runs first, so the other copies drop the sub-memory before the model records
            // this copy, or -1 when the box was unticked.
            mModel.SetSelectedSubMemory(mChangedSubMemory, mChangedState ? mMemoryNumber : -1);
        }
        #endregion

        #region IMemoryCheckModelObserver implementation
        /// <summary>
        /// Shows the status of every byte of this copy; called from the check's worker thread.
        /// </summary>
        public void Update(BYTE_REDUNDANCY_STATUS[] pStatus)
        {
            if (InvokeRequired)
            {
                Invoke(new delegateRefreshUserControl(Update), new object[] { pStatus });
                return;
            }
            int[] lCounts = new int[3];
            int lWidth = Math.Max(1, pnlBytes.ClientSize.Width);
            // One column per pixel, but never more columns than bytes and never fewer than one; an
            // empty array gives one gray column.
            mColumns = new Color[Math.Min(lWidth, Math.Max(1, pStatus.Length))];
            for (int i = 0; i < mColumns.Length; i++)
                mColumns[i] = COLOR_NOT_APPLICABLE;
            for (long i = 0; i < pStatus.Length; i++)
            {
                // The status value is used as an index into three counters, so each status must
                // convert to an int from 0 to 2.
                lCounts[(int)pStatus[i]]++;
                // Spreads the bytes evenly over the columns; i is a long so that i times the
                // column count cannot overflow. For 1000 bytes and 500 columns, bytes 0 and 1 go
                // to column 0 and bytes 998 and 999 to column 499.
                int lColumn = (int)(i * mColumns.Length / pStatus.Length);
                // A column is red if any of its bytes is NOK, green if at least one is OK and none
                // is NOK, and stays gray if all are not applicable.
                if (pStatus[i] == BYTE_REDUNDANCY_STATUS.NOK)
                    mColumns[lColumn] = COLOR_NOK;
                else if (pStatus[i] == BYTE_REDUNDANCY_STATUS.OK && mColumns[lColumn] != COLOR_NOK)
                    mColumns[lColumn] = COLOR_OK;
            }
            lblStatus.Text = string.Format(clLanguageManager.GetInstance().GetString("MEMORY_CHECK_BYTE_STATUS_TEXT"),
                                           lCounts[(int)BYTE_REDUNDANCY_STATUS.OK], lCounts[(int)BYTE_REDUNDANCY_STATUS.NOK], lCounts[(int)BYTE_REDUNDANCY_STATUS.NOT_APPLICABLE]);
            pnlBytes.Invalidate();
        }

        /// <summary>
        /// A dump was loaded: one check box per sub-memory, none taken yet.
        /// </summary>
        public void GetDataRequested()
        {
            long lSingleMemorySize = 0;
            uint lDataBlockSize = 0;
            int lNumberOfSubMemory = 0;
            uint lDataPointer = 0;
            int lNumberOfMemories;
            // Only the sub-memory count is used here; the other values are discarded.
            mModel.GetFileInformation(ref lSingleMemorySize, ref lDataBlockSize, ref lNumberOfSubMemory, ref lDataPointer, out lNumberOfMemories);
            pnlSubMemories.Controls.Clear();
            for (int i = 0; i < lNumberOfSubMemory; i++)
            {
                CheckBox lCheckBox = new CheckBox();
                lCheckBox.Text = clLanguageManager.GetInstance().GetString("MEMORY_CHECK_SUB_MEMORY_TEXT") + " " + (i + 1);
                lCheckBox.AutoSize = true;
                lCheckBox.Tag = i;
                lCheckBox.CheckedChanged += chkSubMemory_CheckedChanged;
                pnlSubMemories.Controls.Add(lCheckBox);
            }
            // Clears the bar and counts left from a previous dump, then ticks what the model
            // already takes from this copy.
            UnloadDataRequested();
            GetSelectedSubMemoriesRequested();
        }

        public void UnloadDataRequested()
        {
            mColumns = null;
            lblStatus.Text = string.Empty;
            pnlBytes.Invalidate();
        }

        /// <summary>
        /// Checks the sub-memories the model takes from this copy.
        /// </summary>
        public void GetSelectedSubMemoriesRequested()
        {
            int[] lSelected = mModel.GetSelectedSubMemories();
            mIsRefreshing = true;
            foreach (CheckBox lCheckBox in pnlSubMemories.Controls)
            {
                int lSubMemory = (int)lCheckBox.Tag;
                // The model's array gives, for each sub-memory, the number of the copy it is taken
                // from; a null or too short array leaves the box unticked.
                lCheckBox.Checked = lSelected != null && lSubMemory < lSelected.Length && lSelected[lSubMemory] == mMemoryNumber;
            }
            mIsRefreshing = false;
        }
        #endregion

        #region IMemorySelectedSubject / IMemorySelectedObserver implementation
        public void AddObserver(IMemorySelectedObserver pObserver)
        {
            // Refusing itself keeps Notify from unticking the box the user has just ticked.
            if (pObserver != null && pObserver != this)
                mObservers.Add(pObserver);
        }

        public void RemoveObserver(IMemorySelectedObserver pObserver)
        {
            mObservers.Remove(pObserver);
        }

        /// <summary>
        /// Tells the other copies which sub-memory this copy took or gave back.
        /// </summary>
        public void Notify()
        {
            foreach (IMemorySelectedObserver lObserver in mObservers)
                lObserver.Update(mChangedSubMemory, mChangedState);
        }

        /// <summary>
        /// Another copy took (pState true) a sub-memory: this copy gives it up.
        /// </summary>
        public void Update(int pSubMemoryNumber, bool pState)
        {
            // Only a take matters: when another copy gives a sub-memory back, this copy keeps its
            // own state; indexes past the last box are ignored.
            if (!pState || pSubMemoryNumber >= pnlSubMemories.Controls.Count)
                return;
            mIsRefreshing = true;
            ((CheckBox)pnlSubMemories.Controls[pSubMemoryNumber]).Checked = false;
            mIsRefreshing = false;
        }
        #endregion
    }
}

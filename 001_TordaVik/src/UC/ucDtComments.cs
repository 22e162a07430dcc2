/*
 * Shows a clComment's records in a two-column grid of formatted time stamp and text, with an
 * optional left toolbar to add or remove comments. After each RefreshDisplay, grid row i stands
 * for Records[i], because every row is rebuilt from the list in order. The add, remove and edit
 * handlers rely on that mapping and write straight into the held clComment.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TordaVik.Utils;

namespace TordaVik.UC
{
    public partial class ucDtComments : UserControl
    {
        private String _dateTimeFormatString;
        private clComment _comments;
        public ucDtComments(String pDateTimeFormat, bool pShowMainMenu)
        {
            _dateTimeFormatString = pDateTimeFormat;
            _comments = new clComment();
            InitializeComponent();
            // tsActions exists only after InitializeComponent, so its visibility is set here.
            tsActions.Visible = pShowMainMenu;
        }

        public void SetComments(clComment pComments)
        {
            _comments = pComments;
            RefreshDisplay();
        }

        public clComment GetComments()
        {
            return _comments;
        }

        public void SetupGraphics(Color pBackColor, Color pMenuBackColor, Color pForeColor, Font pFont)
        {
            this.BackColor = pBackColor;
            tsActions.BackColor = pMenuBackColor;
            dataGridView1.BackgroundColor = Color.White;
            this.ForeColor = pForeColor;
            this.Font = pFont;
        }

        private void RefreshDisplay()
        {
            dataGridView1.Rows.Clear();
            foreach (clcommentRecord currentRecord in _comments.Records)
            {
                // Time stamps are seconds, converted by clDate and formatted with the string given
                // to the constructor.
                dataGridView1.Rows.Add(new Object[] { clDate.GetDateTimeFromSeconds(currentRecord.TimeStamp).ToString(_dateTimeFormatString), currentRecord.Value });
            }
        }

        private void SetupControlSize()
        {
            if (tsActions.Visible)
            {
                // With the toolbar docked left, the grid starts at its right edge. A 492-wide
                // client and a 24-wide toolbar give a 468-wide grid at x = 24.
                dataGridView1.Width = this.ClientRectangle.Width - tsActions.Width;
                dataGridView1.Location = new Point(tsActions.Right, 0);
            }
            else
            {
                dataGridView1.Width = this.ClientRectangle.Width;
                dataGridView1.Location = new Point(0, 0);
            }
            dataGridView1.Height = this.ClientRectangle.Height;
        }

        private void tsbtnAddComment_Click(object sender, EventArgs e)
        {
            // Committing any pending edit first lets CellEndEdit store it in its record before
            // RefreshDisplay clears the rows.
            dataGridView1.EndEdit();
            _comments.AddComment(String.Empty);
            RefreshDisplay();
            // Opens the comment cell of the first row for typing.
            dataGridView1.CurrentCell = dataGridView1.Rows[0].Cells[this.columnComment.Index];
            dataGridView1.BeginEdit(false);
        }

        private void tsbtnRemoveComment_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count > 0)
            {
                dataGridView1.EndEdit();
                // Selection is single and full-row, so SelectedRows[0] is the one selected row,
                // and its index is the index of its record.
                _comments.Records.RemoveAt(dataGridView1.SelectedRows[0].Index);
                RefreshDisplay();
            }
        }
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores row indexes outside the record list.
            if (e.RowIndex >= _comments.Records.Count || e.RowIndex < 0)
                return;
            clcommentRecord comRecord = _comments.Records[e.RowIndex];
            comRecord.Value = (string)dataGridView1.Rows[e.RowIndex].Cells[this.columnComment.Index].Value;
        }

        private void ucDtComments_Load(object sender, EventArgs e)
        {
            SetupControlSize();
        }

        private void ucDtComments_SizeChanged(object sender, EventArgs e)
        {
            SetupControlSize();
        }
    }
}

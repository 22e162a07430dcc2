/*
 * Hosts a job list above two buttons, Edit at bottom left and Delete at bottom right, with a label
 * between them giving how many jobs are shown. The owner pushes jobs in through
 * RefreshJobSelection, which fills the list, enables both buttons when there is at least one job,
 * and resizes and recenters the count label. Edit, from its button or from a list double-click,
 * looks up the selected IDR in the model's current job selection and passes the match to the
 * controller, while Delete passes the IDR alone. Layout is recomputed on construction, on Load and
 * whenever the client size changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TordaVik.Managers;
using MetroTrack.Data;
using MetroTrack.Interfaces;

namespace MetroTrack.View
{
    public partial class ucJobDisplay : UserControl
    {
        ucJobList _jobList;
        private IModel _model;
        private IControler _controler;

        public ucJobDisplay(IModel pModel, IControler pControler)
        {
            _model = pModel;
            _controler = pControler;

            // Created before InitializeComponent and added to Controls right after it, so
            // SetupGraphics styles it along with the designer controls; the handler passed in here
            // calls EditRecord.
            _jobList = new ucJobList(_model, dataGridView1_CellDoubleClick);
            
            InitializeComponent();

            this.Controls.Add(_jobList);

            SetupGraphics();
            
            SetStrings();

            // Both buttons stay disabled until RefreshJobSelection receives a non-empty list.
            btnDeleteJob.Enabled = false;
            btnEditJob.Enabled = false;

            RefreshDisplay();
        }

        internal void RefreshJobSelection(List<clJobRecord> pNewJobs)
        {
            _jobList.SetJobList(pNewJobs);

            // An empty list disables both buttons again.
            bool enable = pNewJobs.Count > 0;
            btnEditJob.Enabled = enable;
            btnDeleteJob.Enabled = enable;
            RefreshNbJobsDisplayedInfoText(pNewJobs);
        }

        /// <summary>
        /// Only empties the list; the buttons' enabled state and the count label keep whatever
        /// RefreshJobSelection last set.
        /// </summary>
        internal void ClearJobList()
        {
            _jobList.Clear();
        }

        internal void RefreshColumns()
        {
            _jobList.RefreshColumns();
        }

        private void RefreshNbJobsDisplayedInfoText(List<clJobRecord> pNewJobs)
        {
            if (pNewJobs.Count == 0)
                lblNbJobDisplayedInfo.Visible = false;
            else
                lblNbJobDisplayedInfo.Visible = true;

            // A count of 1 picks the singular string key and 2 or more the plural one; 0 also
            // takes the singular key, but the label is hidden then.
            lblNbJobDisplayedInfo.Text = pNewJobs.Count.ToString() + " " + 
                (pNewJobs.Count > 1 ? clLanguageManager.GetInstance().GetString("MSG_NB_JOBS_DISPLAYED_TEXT") : clLanguageManager.GetInstance().GetString("MSG_NB_JOB_DISPLAYED_TEXT"));
            // The label is sized to its measured text in FontTextSmall plus HORIZONTAL_BIG_SPACE
            // on each side and VERTICAL_BIG_SPACE above and below; the Graphics is disposed at
            // once because CreateGraphics returns a new object on each call.
            Graphics g = this.CreateGraphics();
            SizeF measure = g.MeasureString(lblNbJobDisplayedInfo.Text, clGraphicalSettings.GetInstance().FontTextSmall);
            g.Dispose();
            lblNbJobDisplayedInfo.Size = new System.Drawing.Size(
                (int)(Math.Ceiling(measure.Width) + 2 * clAppearance.HORIZONTAL_BIG_SPACE), (int)(Math.Ceiling(measure.Height) + 2 * clAppearance.VERTICAL_BIG_SPACE));

            // Resizing changes the half-width and half-height used for centering, so the position
            // must be recomputed afterwards.
            RefreshNbJobsDisplayedInfoPosition();
        }

        private void RefreshNbJobsDisplayedInfoPosition()
        {
            // Centers the label horizontally in the gap between Edit's right edge and Delete's
            // left edge, and vertically on the Edit button; with a 735-wide control and 180-wide
            // buttons the gap runs from 180 to 555, its middle is 367, and a 100-wide label lands
            // at x 317.
            lblNbJobDisplayedInfo.Location = new Point(
                (btnDeleteJob.Left + btnEditJob.Right) / 2 - lblNbJobDisplayedInfo.Width / 2,
                btnEditJob.Top + btnEditJob.Height / 2 - lblNbJobDisplayedInfo.Height / 2);
        }

        private void SetupGraphics()
        {
            // Applied to this.Controls after _jobList was added, so the list gets the same colors
            // and font before its own BackColor is overridden below.
            clGraphicalSettings.GetInstance().ApplyColors(this.Controls, clAppearance.BackColorLevel2, clAppearance.BackColorLevel2, clAppearance.BackColorLevel3, clAppearance.TitleColor);
            clGraphicalSettings.GetInstance().ApplyFont(this.Controls, clGraphicalSettings.GetInstance().FontTextSmall);

            this.BackColor = clAppearance.BackColorLevel3;
            _jobList.BackColor = clAppearance.BackColorLevel3;

            btnEditJob.BackColor = clAppearance.BUTTON_COLOR;
            btnDeleteJob.BackColor = clAppearance.BUTTON_COLOR;

            lblNbJobDisplayedInfo.BackColor = clAppearance.BackColorLevel3;
            lblNbJobDisplayedInfo.ForeColor = clAppearance.TitleColor;
            // Stays hidden until a non-empty job list is shown.
            lblNbJobDisplayedInfo.Visible = false;
        }

        private void SetStrings()
        {
            btnEditJob.Text = clLanguageManager.GetInstance().GetString("BTN_EDIT_JOB_TEXT");
            btnDeleteJob.Text = clLanguageManager.GetInstance().GetString("BTN_DELETE_JOB_TEXT");
            lblNbJobDisplayedInfo.Text = string.Empty;
        }
        
        // place all controls inside the usercontrol
        private void RefreshDisplay()
        {
            // Buttons sit on the bottom edge and the list takes the remaining height less
            // VERTICAL_SPACE; with a 322-high control and 45-high buttons, both buttons get top
            // 277.
            btnEditJob.Location = new System.Drawing.Point(ClientRectangle.Left, ClientRectangle.Height - btnEditJob.Height);
            btnDeleteJob.Location = new Point(ClientRectangle.Right - btnDeleteJob.Width, btnEditJob.Top);
            _jobList.Location = new System.Drawing.Point(ClientRectangle.Left, ClientRectangle.Top);
            _jobList.Width = ClientRectangle.Width;
            _jobList.Height = ClientRectangle.Height - btnEditJob.Height - clAppearance.VERTICAL_SPACE;
            _jobList.RefreshDisplay();
            // Moving the buttons shifts the gap the count label centers in, so the label is placed
            // again here.
            RefreshNbJobsDisplayedInfoPosition();
        }

        private void EditRecord()
        {
            // An empty IDR is taken as no selection, and nothing happens.
            string mCurrentIDR = _jobList.CurrentIDR();
            if (mCurrentIDR != string.Empty)
            {
                // The record is looked up by Idr in the model's current job selection rather than
                // read from the list; if no match is found editing is skipped, and with several
                // matches the first is used.
                List<clJobRecord> jobRecord = _model.GetCurrentJobSelection().Cast<clJobRecord>().Where(record => record.Idr == mCurrentIDR).ToList();
                if (jobRecord.Count == 0) return;
                
                clJobRecord recordToModify = jobRecord[0];

                _controler.EditJobRecord(recordToModify, false);
            }
        }

        private void ucJobDisplay_Load(object sender, EventArgs e)
        {
            RefreshDisplay();
        }

        private void btnEditJob_Click(object sender, EventArgs e)
        {
            EditRecord();
        }

        private void btnDeleteJob_Click(object sender, EventArgs e)
        {
            string mCurrentIDR = _jobList.CurrentIDR();
            if (mCurrentIDR != string.Empty)
            {
                // Unlike editing, deletion passes only the IDR to the controller, with no lookup
                // in the model's selection.
                _controler.DeleteJob(mCurrentIDR);
            }
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            EditRecord();
        }

        private void ucJobDisplay_ClientSizeChanged(object sender, EventArgs e)
        {
            // Keeps the buttons, list and count label in place whenever the control is resized.
            RefreshDisplay();
        }
    }
}

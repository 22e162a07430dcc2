using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TordaVik.GaugeCommunication;
using TordaVik.Managers;

namespace MetroToolBox.Utils
{
    /// <summary>
    /// Work run by dlgProcessUpload on its background worker; the code it returns becomes the
    /// worker's result.
    /// </summary>
    public delegate ERROR_CODE delegateWorkToExecute(BackgroundWorker pReference, object pParameter);

    /// <summary>
    /// Progress window of an upload: runs the work on a background worker, counts the blocks it
    /// reports, shows the serial line's activity and, once done, the message set by the model.
    /// </summary>
    public class dlgProcessUpload : Form, ISerialObserver
    {
        #region Attributes
        private Label lblMessage;
        private ProgressBar progressBar;
        private Panel pnlLed;
        private Button btnCancel;
        private BackgroundWorker mWorker;
        private RunWorkerCompletedEventHandler mOnCompleted;
        #endregion

        #region Methods
        /// <summary>
        /// Creates the window.
        /// </summary>
        /// <param name="pTitle">window title</param>
        /// <param name="pMessage">first message</param>
        /// <param name="pOnCompleted">called when the work is done</param>
        /// <param name="pNumberOfBlocks">number of steps the work reports</param>
        public dlgProcessUpload(string pTitle, string pMessage, RunWorkerCompletedEventHandler pOnCompleted, int pNumberOfBlocks)
        {
            mOnCompleted = pOnCompleted;
            Text = pTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(400, 110);
            lblMessage = new Label();
            lblMessage.Text = pMessage;
            lblMessage.SetBounds(10, 10, 380, 30);
            progressBar = new ProgressBar();
            progressBar.SetBounds(10, 45, 350, 20);
            progressBar.Maximum = Math.Max(1, pNumberOfBlocks);
            pnlLed = new Panel();
            pnlLed.SetBounds(370, 45, 20, 20);
            pnlLed.BorderStyle = BorderStyle.FixedSingle;
            btnCancel = new Button();
            btnCancel.Text = clLanguageManager.GetInstance().GetString("CANCEL_TEXT");
            btnCancel.SetBounds(300, 75, 90, 25);
            btnCancel.Click += btnCancel_Click;
            Controls.AddRange(new Control[] { lblMessage, progressBar, pnlLed, btnCancel });
            BackColor = clGraphicalSettings.GetInstance().BackColor;
            clGraphicalSettings.GetInstance().ApplyColors(Controls);
            clGraphicalSettings.GetInstance().ApplyFont(Controls, clGraphicalSettings.GetInstance().FontText);
        }

        /// <summary>
        /// Starts the work; each ReportProgress(n) of the work moves the bar n blocks on, and 0
        /// starts it again.
        /// </summary>
        public void Start(delegateWorkToExecute pWork, object pParameter)
        {
            mWorker = new BackgroundWorker();
            mWorker.WorkerReportsProgress = true;
            mWorker.WorkerSupportsCancellation = true;
            mWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = pWork((BackgroundWorker)sender, e.Argument);
                if (mWorker.CancellationPending && (ERROR_CODE)e.Result != ERROR_CODE.ERROR_NO_ERROR)
                    e.Result = ERROR_CODE.ERROR_CANCEL;
            };
            mWorker.ProgressChanged += delegate(object sender, ProgressChangedEventArgs e)
            {
                progressBar.Value = (e.ProgressPercentage == 0) ? 0 : Math.Min(progressBar.Maximum, progressBar.Value + e.ProgressPercentage);
            };
            mWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                // The window stays open on the model's final message until the user closes it.
                btnCancel.Text = clLanguageManager.GetInstance().GetString("BTN_EXIT_TEXT");
                pnlLed.BackColor = BackColor;
            };
            if (mOnCompleted != null)
                mWorker.RunWorkerCompleted += mOnCompleted;
            mWorker.RunWorkerAsync(pParameter);
        }

        /// <summary>
        /// Shows a message; may be called from the worker's thread.
        /// </summary>
        public void SetMessage(string pMessage)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
                BeginInvoke(new Action<string>(SetMessage), pMessage);
            else
                lblMessage.Text = pMessage;
        }

        /// <summary>
        /// Shows the serial line's activity: green while sending, orange while receiving.
        /// </summary>
        public void UpdateLedStatus(TRANSMISSION_LED pLED)
        {
            if (IsDisposed || !IsHandleCreated)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new Action<TRANSMISSION_LED>(UpdateLedStatus), pLED);
                return;
            }
            pnlLed.BackColor = (pLED == TRANSMISSION_LED.TRANSMISSION_LED_TX) ? Color.LimeGreen :
                               (pLED == TRANSMISSION_LED.TRANSMISSION_LED_RX) ? Color.Orange : BackColor;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (mWorker != null && mWorker.IsBusy)
                mWorker.CancelAsync();
            else
                Close();
        }
        #endregion
    }
}

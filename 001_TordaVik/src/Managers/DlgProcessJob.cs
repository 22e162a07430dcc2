using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using TordaVik.Worker;

namespace TordaVik.Managers
{
    /// <summary>
    /// Progress window that runs a job on a background worker and shows its messages and progress.
    /// </summary>
    public class DlgProcessJob : Form, IBackgroundWorkerObserver
    {
        #region Fields
        private Label lblMessage;
        private ProgressBar progressBar;
        private Button btnCancel;
        private BackgroundWorker mWorker;
        private CultureInfo mCulture;
        private RunWorkerCompletedEventHandler mOnCompleted;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates the window.
        /// </summary>
        public DlgProcessJob(string pTitle, string pMessage, RunWorkerCompletedEventHandler pOnCompleted, CultureInfo pCulture,
            Color pBackColor1, Color pBackColor2, Color pBackColor3, Color pForeColor, Font pFont)
        {
            mCulture = pCulture;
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
            progressBar.SetBounds(10, 45, 380, 20);
            btnCancel = new Button();
            btnCancel.Text = clLanguageManager.GetInstance().GetString("CANCEL_TEXT");
            btnCancel.SetBounds(300, 75, 90, 25);
            btnCancel.Click += delegate { if (mWorker != null) mWorker.CancelAsync(); };
            Controls.AddRange(new Control[] { lblMessage, progressBar, btnCancel });
            BackColor = pBackColor1;
            clGraphicalSettings.GetInstance().ApplyColors(Controls, pBackColor1, pBackColor2, pBackColor3, pForeColor);
            clGraphicalSettings.GetInstance().ApplyFont(Controls, pFont);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Starts the job on a background worker.
        /// </summary>
        /// <param name="pWork">job to run</param>
        /// <param name="pArguments">argument handed to the job</param>
        public void Start(delegateWorkToExecute pWork, object pArguments)
        {
            mWorker = new BackgroundWorker();
            mWorker.WorkerReportsProgress = true;
            mWorker.WorkerSupportsCancellation = true;
            mWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                if (mCulture != null) Thread.CurrentThread.CurrentUICulture = mCulture;
                // The completion handlers read the result as an int: negative on failure.
                e.Result = pWork((BackgroundWorker)sender, e.Argument) ? 0 : -1;
            };
            mWorker.ProgressChanged += delegate(object sender, ProgressChangedEventArgs e)
            {
                progressBar.Value = Math.Max(0, Math.Min(100, e.ProgressPercentage));
            };
            if (mOnCompleted != null) mWorker.RunWorkerCompleted += mOnCompleted;
            mWorker.RunWorkerAsync(pArguments);
        }

        /// <summary>
        /// Shows the message sent by the job; may be called from the worker's thread.
        /// </summary>
        /// <param name="pMessageToDisplay">message</param>
        public void SetMessage(string pMessageToDisplay)
        {
            if (IsDisposed) return;
            if (InvokeRequired)
                BeginInvoke(new Action<string>(SetMessage), pMessageToDisplay);
            else
                lblMessage.Text = pMessageToDisplay;
        }
        #endregion
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace TordaVik.Managers
{
    /// <summary>
    /// Window that shows the error messages sent through clErrorManager.
    /// </summary>
    public class dlgErrorManager : Form
    {
        #region Fields
        private static dlgErrorManager mUniqueInstance;
        private TextBox txtMessages;
        private Button btnOk;
        #endregion

        #region Constructor
        private dlgErrorManager()
        {
            txtMessages = new TextBox();
            txtMessages.Multiline = true;
            txtMessages.ReadOnly = true;
            txtMessages.ScrollBars = ScrollBars.Vertical;
            txtMessages.Dock = DockStyle.Fill;
            btnOk = new Button();
            btnOk.Text = "OK";
            btnOk.Dock = DockStyle.Bottom;
            btnOk.Click += delegate { txtMessages.Clear(); Hide(); };
            Controls.Add(txtMessages);
            Controls.Add(btnOk);
            Text = clLanguageManager.GetInstance().GetString("ERROR_TEXT");
            Icon = SystemIcons.Error;
            ClientSize = new Size(420, 200);
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            // Closing only hides the window, so that the next error shows it again.
            FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; txtMessages.Clear(); Hide(); }
            };
        }

        /// <summary>
        /// Gets the unique instance.
        /// </summary>
        public static dlgErrorManager GetInstance()
        {
            if (mUniqueInstance == null || mUniqueInstance.IsDisposed)
            {
                // Errors may come from a worker thread: the window is made on the thread of the
                // first open window (the UI thread), which then runs it.
                Form lMainForm = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
                if (lMainForm != null && lMainForm.InvokeRequired)
                    lMainForm.Invoke(new Action(CreateInstance));
                else
                    CreateInstance();
            }
            return mUniqueInstance;
        }

        private static void CreateInstance()
        {
            mUniqueInstance = new dlgErrorManager();
            IntPtr lHandle = mUniqueInstance.Handle;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Adds a message to the window and shows it.
        /// </summary>
        /// <param name="pMessage">message to show</param>
        public void SetErrorMessage(string pMessage)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(SetErrorMessage), pMessage);
                return;
            }
            txtMessages.AppendText(pMessage + Environment.NewLine);
            if (!Visible) Show();
            BringToFront();
        }

        /// <summary>
        /// Closes the window before the program ends.
        /// </summary>
        public void CleanUp()
        {
            Dispose();
            mUniqueInstance = null;
        }
        #endregion
    }
}

using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MetroTrack;
using MetroTrack.Config;

namespace Tests.MetroTrack
{
    /// <summary>
    /// Builds the main window as Program.Main does once its licence check has passed, over a
    /// database folder of the test's own, on one UI thread. Message boxes and file dialogs that
    /// start-up shows (no Metrowin.opt here) are answered with Cancel.
    /// </summary>
    internal static class clMainWindowHarness
    {
        private static readonly object mLock = new object();

        /// <summary>
        /// The strings are set up before anything builds the config, as the main window does, so
        /// that the default column names saved with it are not empty.
        /// </summary>
        static clMainWindowHarness()
        {
            UseMetroTrackStrings();
        }

        internal static void UseMetroTrackStrings()
        {
            global::TordaVik.Managers.clLanguageManager.GetInstance().Initialize(new System.Resources.ResourceManager("MetroTrack.MetroTrack", typeof(frmMetroTrack).Assembly));
        }

        internal static string NewFolder()
        {
            string lFolder = Path.Combine(Path.GetTempPath(), "mt_" + Path.GetRandomFileName());
            Directory.CreateDirectory(lFolder);
            return lFolder;
        }

        /// <summary>
        /// Runs pTest with the main window open over pDatabaseFolder, then closes it (Quit).
        /// </summary>
        internal static void Run(string pDatabaseFolder, Action<frmMetroTrack> pTest)
        {
            RunOnUIThread(delegate
            {
                clConfig.GetInstance().Load();
                clConfig.GetInstance().DatabasePath = pDatabaseFolder;
                clConfig.GetInstance().Save();
                frmMetroTrack lWindow = new frmMetroTrack();
                lWindow.Show();
                Pump(1500);
                pTest(lWindow);
            });
        }

        /// <summary>
        /// Runs pTest on a UI thread of its own, whose modal windows are answered (Answers) or
        /// cancelled, then closes every window it left.
        /// </summary>
        internal static void RunOnUIThread(Action pTest)
        {
            lock (mLock)
            {
                Exception lError = null;
                Thread lThread = new Thread(() =>
                {
                    // Mono's WindowsFormsSynchronizationContext posts to one control, made on the first
                    // thread that used it: each test's UI thread takes it over, so that background
                    // workers report back to it.
                    Control lInvoker = new Control();
                    lInvoker.CreateControl();
                    typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, lInvoker);
                    System.Windows.Forms.Timer lCloser = new System.Windows.Forms.Timer();
                    lCloser.Interval = 300;
                    lCloser.Tick += delegate { CloseDialogs(); };
                    lCloser.Start();
                    try
                    {
                        // An error window left by a test without windows belongs to a thread that
                        // runs no messages: it goes, so that this test's errors open their own.
                        global::TordaVik.Managers.clErrorManager.GetInstance().CleanUp();
                        try { pTest(); }
                        finally
                        {
                            // Every window of this thread is closed, so that none (the debug message
                            // window's trace listener, say) outlives the thread it belongs to.
                            foreach (Form lForm in Application.OpenForms.Cast<Form>().Where(f => !(f is global::TordaVik.Managers.dlgErrorManager)).ToList()) lForm.Close();
                            global::TordaVik.Managers.clErrorManager.GetInstance().CleanUp();
                            Pump(200);
                        }
                    }
                    catch (Exception lEx) { lError = lEx; }
                    lCloser.Stop();
                    Answers.Clear();
                });
                lThread.SetApartmentState(ApartmentState.STA);
                lThread.Start();
                lThread.Join();
                if (lError != null) throw new Exception("UI test failed", lError);
            }
        }

        /// <summary>
        /// Processes window messages for about pMilliseconds.
        /// </summary>
        internal static void Pump(int pMilliseconds)
        {
            DateTime lEnd = DateTime.Now.AddMilliseconds(pMilliseconds);
            while (DateTime.Now < lEnd) { Application.DoEvents(); Thread.Sleep(20); }
        }

        /// <summary>
        /// Answers the next modal windows in turn (instead of cancelling them): each action gets
        /// the window, posted to the UI thread, so it may open further modal windows.
        /// </summary>
        internal static readonly System.Collections.Generic.Queue<Action<Form>> Answers = new System.Collections.Generic.Queue<Action<Form>>();

        /// <summary>
        /// Hands the topmost modal window to the next queued answer, or cancels it.
        /// </summary>
        internal static void CloseDialogs()
        {
            Form lTop = null;
            foreach (Form lForm in Application.OpenForms)
                if (!(lForm is frmMetroTrack) && lForm.Modal && lForm.Visible)
                    lTop = lForm;
            if (lTop == null || lTop.Tag as string == "answered") return;
            if (Answers.Count > 0)
            {
                lTop.Tag = "answered";
                lTop.BeginInvoke(Answers.Dequeue(), lTop);
                return;
            }
            lTop.DialogResult = DialogResult.Cancel;
            lTop.Close();
        }

        /// <summary>
        /// An answer for Mono's open/save file dialog: types pFileName in its file name box and
        /// presses Open or Save.
        /// </summary>
        internal static Action<Form> FileDialog(string pFileName)
        {
            return f =>
            {
                // The dialog lists its folder on a thread of its own, which fails the whole run when
                // the dialog has gone before the list is shown: the list is given time to show.
                Pump(500);
                Label lLabel = f.Controls.OfType<Label>().First(l => l.Text.StartsWith("File name"));
                f.Controls.OfType<ComboBox>().OrderBy(c => Math.Abs(c.Top - lLabel.Top)).First().Text = pFileName;
                f.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            };
        }
    }
}

using System;
using System.IO;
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
            lock (mLock)
            {
                Exception lError = null;
                Thread lThread = new Thread(() =>
                {
                    System.Windows.Forms.Timer lCloser = new System.Windows.Forms.Timer();
                    lCloser.Interval = 300;
                    lCloser.Tick += delegate { CloseDialogs(); };
                    lCloser.Start();
                    try
                    {
                        clConfig.GetInstance().Load();
                        clConfig.GetInstance().DatabasePath = pDatabaseFolder;
                        clConfig.GetInstance().Save();
                        frmMetroTrack lWindow = new frmMetroTrack();
                        lWindow.Show();
                        Pump(1500);
                        try { pTest(lWindow); }
                        finally { lWindow.Close(); Pump(200); }
                    }
                    catch (Exception lEx) { lError = lEx; }
                    lCloser.Stop();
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
        /// Cancels every open modal window but the main one.
        /// </summary>
        internal static void CloseDialogs()
        {
            foreach (Form lForm in Application.OpenForms)
                if (!(lForm is frmMetroTrack) && lForm.Modal)
                {
                    lForm.DialogResult = DialogResult.Cancel;
                    lForm.Close();
                    return;
                }
        }
    }
}

/*
 * Drives the MetroTrack main window through the harness: it opens About and presses D and then
 * Shift+D around a Metrowin wells message sent to port 4001. It then sets a config value and quits
 * from the first menu. After the window closes, the test checks the About dialog's type, the dev
 * log text, the reloaded config, the saved well records and that nothing accepts connections on
 * port 4000.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using MetroTrack.Config;
using MetroTrack.DAL;
using MetroTrack.Data;
using MetroTrack.Data.MetrowinBlocks;
using TordaVik.Utils;
using Xunit;

namespace Tests.MetroTrack
{
    public class AboutLogQuitTests
    {
        [Fact]
        public void AboutShowsTheDKeyLogsToLogDevAndQuitSavesSettingsAndRecordsAndStopsTheGate()
        {
            string lFolder = clMainWindowHarness.NewFolder();
            // The log is deleted first so text left by an earlier run cannot satisfy the Contains
            // check.
            string lLog = Path.Combine(Application.StartupPath, "Log_dev.txt");
            File.Delete(lLog);
            string lAbout = null;
            try
            {
                clMainWindowHarness.Run(lFolder, lWindow =>
                {
                    ToolStripItemCollection lMenus = lWindow.MainMenuStrip.Items;
                    // The queued answer handles the next dialog shown, recording its type name and
                    // closing it so the click returns.
                    clMainWindowHarness.Answers.Enqueue(f => { lAbout = f.GetType().Name; f.Close(); });
                    ((ToolStripMenuItem)lMenus[3]).DropDownItems[0].PerformClick();

                    // Mono gives the window no key focus of its own: the D key is raised on it.
                    MethodInfo lOnKeyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
                    // OnKeyDown is protected, so it is called by reflection.
                    lOnKeyDown.Invoke(lWindow, new object[] { new KeyEventArgs(Keys.D) });

                    MemoryStream lStream = new MemoryStream();
                    BinaryWriter lWriter = new BinaryWriter(lStream);
                    // The message is one type byte, an int count of 1 and then one well block.
                    lWriter.Write((byte)CONFIGURATION_TYPE.CONFIGURATION_TYPE_WELLS);
                    lWriter.Write(1);
                    clWellBlock lWell = new clWellBlock();
                    lWell.FromWellRecord(new clWellRecord { Name = "QUIT_WELL" });
                    lWell.Write(lWriter);
                    MetrowinGateTests.Exchange(4001, lStream.ToArray());
                    // The log check below expects the message that arrived between D and Shift+D
                    // to be in Log_dev.txt.
                    lOnKeyDown.Invoke(lWindow, new object[] { new KeyEventArgs(Keys.D | Keys.Shift) });

                    // The value is set only in memory, so finding 321 after the reload shows that
                    // quitting saved the config.
                    clConfig.GetInstance().EtirhWarningValue = 321;
                    ((ToolStripMenuItem)lMenus[0]).DropDownItems.OfType<ToolStripMenuItem>().Last().PerformClick();
                    Assert.True(lWindow.IsDisposed);
                });
            }
            finally
            {
                // Listeners writing to Log_dev.txt are removed even if the window run fails, so
                // none keeps writing to the file after this test.
                foreach (clExtendedTextWriterListener lListener in Trace.Listeners.OfType<clExtendedTextWriterListener>().Where(l => l.FileFullPath == lLog).ToList())
                    clExtendedTrace.GetInstance().RemoveListener(lListener);
            }
            Assert.Equal("dlgAbout", lAbout);
            Assert.Contains("Config message from Metrowin received", File.ReadAllText(lLog));
            File.Delete(lLog);

            clConfig.GetInstance().Load();
            Assert.Equal(321, clConfig.GetInstance().EtirhWarningValue);
            clDataAccessLayer lRecords = new clDataAccessLayer(lFolder);
            Assert.True(lRecords.Load());
            Assert.Contains(lRecords.RequestData(clWellFilterFactory.GetInstance().GetFilterAll()), w => w.Name == "QUIT_WELL");
            // The TcpClient constructor connects at once and throws SocketException when nothing
            // listens on port 4000.
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", 4000));
        }
    }
}

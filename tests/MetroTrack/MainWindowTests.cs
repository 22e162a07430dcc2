/*
 * Opens the window over an empty folder, checks it shows menu items that all have text, and checks
 * that all five record files exist afterwards.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests.MetroTrack
{
    public class MainWindowTests
    {
        [Fact]
        public void OpensOverANewDatabaseFolderAndCreatesTheRecordFiles()
        {
            string lFolder = clMainWindowHarness.NewFolder();
            clMainWindowHarness.Run(lFolder, lWindow =>
            {
                Assert.True(lWindow.Visible);
                // Direct children and their children are searched, so the menu strip is found even
                // inside a container.
                MenuStrip lMenu = lWindow.Controls.OfType<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.OfType<Control>())).OfType<MenuStrip>().First();
                Assert.All(lMenu.Items.OfType<ToolStripMenuItem>(), i => Assert.False(string.IsNullOrEmpty(i.Text)));
            });
            Assert.Equal(new[] { "Customers.mtt", "Jobs.mtt", "Operators.mtt", "Tools.mtt", "Wells.mtt" },
                Directory.GetFiles(lFolder).Select(Path.GetFileName).OrderBy(n => n).ToArray());
        }
    }
}

/*
 * Saves an enabled backup whose last run was two days ago, starts the main window and checks that
 * start-up backed up the five record files into today's yyyy_MM_dd folder. The backup settings are
 * switched off again in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using MetroTrack.Backup;
using MetroTrack.Config;
using Xunit;

namespace Tests.MetroTrack
{
    public class BackupTests
    {
        [Fact]
        public void DueBackupCopiesTheFiveRecordFilesIntoADatedFolder()
        {
            string lBackupFolder = clMainWindowHarness.NewFolder();
            clConfig.GetInstance().Load();
            clConfig.GetInstance().BackupConfig.Enabled = true;
            clConfig.GetInstance().BackupConfig.BackupPath = lBackupFolder;
            // A last backup two days old makes the backup due when the window starts.
            clConfig.GetInstance().BackupConfig.LastBackup = DateTime.Now.AddDays(-2);
            // The window reads the saved config, so the changed settings must be saved before it
            // runs.
            clConfig.GetInstance().Save();
            try
            {
                // The window's start-up hands the model to clBackupManager, which backs up at once
                // when the last backup is a day old.
                clMainWindowHarness.Run(clMainWindowHarness.NewFolder(), lWindow => { });
                // LastBackup moving to today shows that the backup ran during start-up.
                Assert.Equal(DateTime.Today, clConfig.GetInstance().BackupConfig.LastBackup.Date);
            }
            finally
            {
                clConfig.GetInstance().BackupConfig.Enabled = false;
                clConfig.GetInstance().Save();
                // Initialize runs again after the backup is switched off and saved.
                clBackupManager.GetInstance().Initialize();
            }
            // Sorted names make the comparison independent of file order, and the exact array also
            // rejects any extra file.
            Assert.Equal(new[] { "Customers.mtt", "Jobs.mtt", "Operators.mtt", "Tools.mtt", "Wells.mtt" },
                Directory.GetFiles(Path.Combine(lBackupFolder, DateTime.Now.ToString("yyyy_MM_dd"))).Select(Path.GetFileName).OrderBy(n => n).ToArray());
        }
    }
}

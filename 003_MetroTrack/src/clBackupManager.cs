/*
 * Runs a daily backup of the model's databases into a dated folder under the configured backup
 * path. Create stores the model, and Initialize then reads the backup settings, runs a catch-up
 * backup if the last one is a day or more old, and starts a timer for the next backup time that
 * repeats every 24 hours. Calling Initialize again replaces the previous timer, so new settings
 * take effect. LastBackup is updated and the config saved only when a backup succeeds.
 */
#region Using Directives

using System;
using System.Threading;
using MetroTrack.Interfaces;
using System.IO;
using MetroTrack.Config;

#endregion

namespace MetroTrack
{
    namespace Backup
    {
        internal class clBackupManager
        {
            #region Attributes
            private Timer _backupTimer;

            private static clBackupManager _uniqueInstance;

            /// <summary>
            /// Used by the timer callback, so Create must run before Initialize when backups are
            /// enabled.
            /// </summary>
            private IModel _model;
            #endregion

            #region Contructeur
            private clBackupManager()
            { }
            #endregion

            #region Singleton
            internal static clBackupManager GetInstance()
            {
                if (_uniqueInstance == null)
                    _uniqueInstance = new clBackupManager();

                return _uniqueInstance;
            }
            #endregion

            #region Methodes

            internal void Create(IModel pModel)
            {
                _model = pModel;
            }

            internal void Initialize()
            {
                // Drops the old schedule so repeated calls never leave two timers firing.
                if (_backupTimer != null)
                {
                    _backupTimer.Dispose();
                }

                if (clConfig.GetInstance().BackupConfig.Enabled)
                {
                    // Backup now if the last backup is at least one day old.
                    if ((DateTime.Now - clConfig.GetInstance().BackupConfig.LastBackup).TotalDays >= 1)
                        BackupTimerCallBack(null);

                    // Delay until the next BackupTime today; if that time has passed, it moves to
                    // tomorrow, e.g. 02:00 minus 14:30 gives -12:30, plus 24h gives 11:30 from
                    // now.
                    TimeSpan newStartTime = clConfig.GetInstance().BackupConfig.BackupTime - DateTime.Now.TimeOfDay;
                    if (newStartTime.Ticks < 0)
                        newStartTime = newStartTime.Add(new TimeSpan(1, 0, 0, 0));

                    _backupTimer = new Timer(
                        new TimerCallback(BackupTimerCallBack),
                        null,
                        newStartTime,
                        new TimeSpan(1, 0, 0, 0));
                }
            }

            /// <summary>
            /// Runs on a timer thread for scheduled runs, or on the caller's thread for the
            /// catch-up run in Initialize.
            /// </summary>
            private void BackupTimerCallBack(object pArgs)
            {
                string directoryName = Path.Combine(clConfig.GetInstance().BackupConfig.BackupPath, DateTime.Now.ToString("yyyy_MM_dd"));
                // A failed backup leaves LastBackup unchanged, so the next Initialize call sees it
                // as overdue and tries again.
                if (_model.BackupDatabases(directoryName))
                {
                    clConfig.GetInstance().BackupConfig.LastBackup = DateTime.Now;
                    clConfig.GetInstance().Save();
                }
            }
            #endregion
        }
    }
}

/*
 * Holds backup settings as plain read/write properties with no validation: target path, backup
 * time span, enabled flag and last backup time.
 */
using System;

namespace MetroTrack.Config {
    class clConfigBackup {
        private DateTime _lastBackup;
        public DateTime LastBackup {
            get { return _lastBackup; }
            set { _lastBackup = value; }
        }
        private string _backupPath;
        public string BackupPath {
            get { return _backupPath; }
            set { _backupPath = value; }
        }

        private TimeSpan _backupTime;
        public TimeSpan BackupTime {
            get { return _backupTime;}
            set { _backupTime = value;}
        }
        private Boolean _enabled;
        public Boolean Enabled 
        {
            get{return _enabled;}
            set{_enabled=value;}
        }
        /// <summary>
        /// Only this assembly can construct it; starts disabled with an empty path, zero time span
        /// and LastBackup at zero ticks (DateTime.MinValue).
        /// </summary>
        internal clConfigBackup() {
            _backupPath = string.Empty;
            _backupTime = TimeSpan.FromMilliseconds(0);
            _lastBackup = new DateTime(0);
            _enabled = false;
        }
    }
}

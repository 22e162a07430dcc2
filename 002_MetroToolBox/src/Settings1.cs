using System.Configuration;

namespace MetroToolBox
{
    /// <summary>
    /// User settings of the toolbox, saved between runs.
    /// </summary>
    public sealed class Settings1 : ApplicationSettingsBase
    {
        private static Settings1 defaultInstance = (Settings1)Synchronized(new Settings1());

        public static Settings1 Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Serial port of the gauge or smart tester (COM1 on Windows, /dev/ttyS0 on Linux).
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string COM_PORT
        {
            get { return (string)this["COM_PORT"]; }
            set { this["COM_PORT"] = value; }
        }

        /// <summary>
        /// Last dump file opened by the marker reset.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string RESET_MARKER_LAST_PATH
        {
            get { return (string)this["RESET_MARKER_LAST_PATH"]; }
            set { this["RESET_MARKER_LAST_PATH"] = value; }
        }
    }
}

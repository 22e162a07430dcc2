namespace MetroTrack.Properties {
    
    
    /// <summary>
    /// User settings of MetroTrack (Settings.settings): LAST_FOLDER_PATH is the last folder the
    /// Metrowin records were imported from. Save() writes them to the user's user.config.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LAST_FOLDER_PATH {
            get {
                return ((string)(this["LAST_FOLDER_PATH"]));
            }
            set {
                this["LAST_FOLDER_PATH"] = value;
            }
        }
    }
}

namespace ImageRecognition2.Properties
{
    /// <summary>
    /// The user settings Form1 reads at start (InitializeSettings) and writes from Settings > Save
    /// (SaveSettings). Save() stores them in the user's settings file, so they persist across a
    /// restart.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool bOpenWindowAfterAction
        {
            get
            {
                return ((bool)(this["bOpenWindowAfterAction"]));
            }
            set
            {
                this["bOpenWindowAfterAction"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool bTileWindowHorizontalAfterAction
        {
            get
            {
                return ((bool)(this["bTileWindowHorizontalAfterAction"]));
            }
            set
            {
                this["bTileWindowHorizontalAfterAction"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool bTileWindowVerticalAfterAction
        {
            get
            {
                return ((bool)(this["bTileWindowVerticalAfterAction"]));
            }
            set
            {
                this["bTileWindowVerticalAfterAction"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool bUseStandardDialog
        {
            get
            {
                return ((bool)(this["bUseStandardDialog"]));
            }
            set
            {
                this["bUseStandardDialog"] = value;
            }
        }
    }
}

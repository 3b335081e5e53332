namespace Evdania.Viewer.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        private Settings()
        {
            this.SettingsLoaded += SettingsLoadedEventHandler;
        }

        private void SettingsLoadedEventHandler(object sender, global::System.Configuration.SettingsLoadedEventArgs e)
        {
            if (FirstTime)
            {
                bool oldFirstTime = true;
                try
                {
                    oldFirstTime = (bool)GetPreviousVersion("FirstTime");
                }
                catch { }
                if (!oldFirstTime) Upgrade();
                FirstTime = false;
                Save();
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FirstTime
        {
            get
            {
                return ((bool)(this["FirstTime"]));
            }
            set
            {
                this["FirstTime"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ViewerFreeFirstStarted
        {
            get
            {
                return ((bool)(this["ViewerFreeFirstStarted"]));
            }
            set
            {
                this["ViewerFreeFirstStarted"] = value;
            }
        }

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool InterneDarstellung
        {
            get
            {
                return ((bool)(this["InterneDarstellung"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IgnoreKoordinate0
        {
            get
            {
                return ((bool)(this["IgnoreKoordinate0"]));
            }
            set
            {
                this["IgnoreKoordinate0"] = value;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("HE-Viewer.chm")]
        public string HelpFile
        {
            get
            {
                return ((string)(this["HelpFile"]));
            }
        }

    }
}

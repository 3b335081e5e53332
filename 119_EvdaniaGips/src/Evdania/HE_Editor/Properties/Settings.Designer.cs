namespace Evdania.HE_Editor.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.12.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private Settings() {
            this.SettingsLoaded += this.SettingsLoadedEventHandler;
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FirstTime {
            get {
                return ((bool)(this["FirstTime"]));
            }
            set {
                this["FirstTime"] = value;
            }
        }


        private void SettingsLoadedEventHandler(object sender, global::System.Configuration.SettingsLoadedEventArgs e)
        {
            if (FirstTime)
            {
                bool _oldFirstTime = true;
                try
                {
                    // try to get an old FirstTime value
                    _oldFirstTime = (bool)GetPreviousVersion("FirstTime");
                }
                catch
                {
                    // no old settings was found
                }

                if (_oldFirstTime==false)
                {
                    Upgrade();
                }

                FirstTime = false;
                this.Save();
            }




        }
    }
}

namespace Evdania.Viewer.Core.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        private Settings() {
            this.SettingsLoaded += this.SettingsLoadedEventHandler;
        }
        
        private void SettingsLoadedEventHandler(object sender, global::System.Configuration.SettingsLoadedEventArgs e) {
            if (this.FirstTime) {
                bool CheckForPreviousVersions = true;
                try {
                    CheckForPreviousVersions = ((bool)(this.GetPreviousVersion("FirstTime")));
                }
                catch {
                }
                if ((CheckForPreviousVersions == false)) {
                    this.Upgrade();
                }
                this.FirstTime = false;
                this.Save();
            }
        }
        
        // Mono writes a setting still at its default as an empty value (read back as Color.Empty, "" ...): the first
        // start's save above wrote every colour of the net view empty, so the map drew pipes and manholes in no colour.
        // Each value is set to itself before saving, so it is written as it is.
        public override void Save() {
            foreach (global::System.Configuration.SettingsPropertyValue value in this.PropertyValues) value.PropertyValue = value.PropertyValue;
            base.Save();
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FirstTime {
            get {
                return ((bool)(this["FirstTime"]));
            }
            set {
                this["FirstTime"] = value;
            }
        }
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9")]
        public float FontSizeGrid {
            get {
                return ((float)(this["FontSizeGrid"]));
            }
            set {
                this["FontSizeGrid"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.0000")]
        public string NumberFormat {
            get {
                return ((string)(this["NumberFormat"]));
            }
            set {
                this["NumberFormat"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("dd.MM.yyyy HH:mm:ss")]
        public string DateFormat {
            get {
                return ((string)(this["DateFormat"]));
            }
            set {
                this["DateFormat"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int MaxMRU {
            get {
                return ((int)(this["MaxMRU"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point FrmMainLocation {
            get {
                return ((global::System.Drawing.Point)(this["FrmMainLocation"]));
            }
            set {
                this["FrmMainLocation"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState FrmMainState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["FrmMainState"]));
            }
            set {
                this["FrmMainState"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DimGray")]
        public global::System.Drawing.Color DefaultKanteFarbe0 {
            get {
                return ((global::System.Drawing.Color)(this["DefaultKanteFarbe0"]));
            }
            set {
                this["DefaultKanteFarbe0"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public global::System.Drawing.Color DefaultKanteFarbeRest {
            get {
                return ((global::System.Drawing.Color)(this["DefaultKanteFarbeRest"]));
            }
            set {
                this["DefaultKanteFarbeRest"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DarkOrange")]
        public global::System.Drawing.Color DefaultKnotenFarbe2 {
            get {
                return ((global::System.Drawing.Color)(this["DefaultKnotenFarbe2"]));
            }
            set {
                this["DefaultKnotenFarbe2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Aquamarine")]
        public global::System.Drawing.Color DefaultKnotenFarbeRest {
            get {
                return ((global::System.Drawing.Color)(this["DefaultKnotenFarbeRest"]));
            }
            set {
                this["DefaultKnotenFarbeRest"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public float DefaultKnotenSize {
            get {
                return ((float)(this["DefaultKnotenSize"]));
            }
            set {
                this["DefaultKnotenSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public float DefaultKanteWidth {
            get {
                return ((float)(this["DefaultKanteWidth"]));
            }
            set {
                this["DefaultKanteWidth"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public float DefaultTextHeight {
            get {
                return ((float)(this["DefaultTextHeight"]));
            }
            set {
                this["DefaultTextHeight"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DefaultKnotenUmrandung {
            get {
                return ((bool)(this["DefaultKnotenUmrandung"]));
            }
            set {
                this["DefaultKnotenUmrandung"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection MRU {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["MRU"]));
            }
            set {
                this["MRU"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool InterneDarstellung {
            get {
                return ((bool)(this["InterneDarstellung"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastUsedVersion {
            get {
                return ((string)(this["LastUsedVersion"]));
            }
            set {
                this["LastUsedVersion"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("6")]
        public float DefaultKanteWidthEingefaerbt {
            get {
                return ((float)(this["DefaultKanteWidthEingefaerbt"]));
            }
            set {
                this["DefaultKanteWidthEingefaerbt"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public float DefaultKnotenSizeEingefaerbt {
            get {
                return ((float)(this["DefaultKnotenSizeEingefaerbt"]));
            }
            set {
                this["DefaultKnotenSizeEingefaerbt"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DarkOrange")]
        public global::System.Drawing.Color DefaultKnotenFarbeAuslass {
            get {
                return ((global::System.Drawing.Color)(this["DefaultKnotenFarbeAuslass"]));
            }
            set {
                this["DefaultKnotenFarbeAuslass"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Magenta")]
        public global::System.Drawing.Color DefaultKnotenFarbeSpeicherschacht {
            get {
                return ((global::System.Drawing.Color)(this["DefaultKnotenFarbeSpeicherschacht"]));
            }
            set {
                this["DefaultKnotenFarbeSpeicherschacht"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Magenta")]
        public global::System.Drawing.Color DefaultKanteFarbeMW {
            get {
                return ((global::System.Drawing.Color)(this["DefaultKanteFarbeMW"]));
            }
            set {
                this["DefaultKanteFarbeMW"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public global::System.Drawing.Color DefaultKanteFarbeRW {
            get {
                return ((global::System.Drawing.Color)(this["DefaultKanteFarbeRW"]));
            }
            set {
                this["DefaultKanteFarbeRW"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Brown")]
        public global::System.Drawing.Color DefaultKanteFarbeSW {
            get {
                return ((global::System.Drawing.Color)(this["DefaultKanteFarbeSW"]));
            }
            set {
                this["DefaultKanteFarbeSW"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DefaultKanteNachKanalartEinfaerben {
            get {
                return ((bool)(this["DefaultKanteNachKanalartEinfaerben"]));
            }
            set {
                this["DefaultKanteNachKanalartEinfaerben"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Lime")]
        public global::System.Drawing.Color DefaultKnotenFarbeVersickerungselement {
            get {
                return ((global::System.Drawing.Color)(this["DefaultKnotenFarbeVersickerungselement"]));
            }
            set {
                this["DefaultKnotenFarbeVersickerungselement"] = value;
            }
        }
    }
}

namespace Evdania.HeTools.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("..\\..\\..\\ExtranIO\\bin\\Debug\\HE-Viewer.exe")]
        public string ResultViewer {
            get {
                return ((string)(this["ResultViewer"]));
            }
            set {
                this["ResultViewer"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("HystemExtran.chm")]
        public string HelpFile {
            get {
                return ((string)(this["HelpFile"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PruefeQuerschnitt {
            get {
                return ((bool)(this["PruefeQuerschnitt"]));
            }
            set {
                this["PruefeQuerschnitt"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KurzeZusammenfassen {
            get {
                return ((bool)(this["KurzeZusammenfassen"]));
            }
            set {
                this["KurzeZusammenfassen"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SeitlEinmundLoeschen {
            get {
                return ((bool)(this["SeitlEinmundLoeschen"]));
            }
            set {
                this["SeitlEinmundLoeschen"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public double LaengeSeitlEinmuendung {
            get {
                return ((double)(this["LaengeSeitlEinmuendung"]));
            }
            set {
                this["LaengeSeitlEinmuendung"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string idbf {
            get {
                return ((string)(this["idbf"]));
            }
            set {
                this["idbf"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string csv {
            get {
                return ((string)(this["csv"]));
            }
            set {
                this["csv"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ValidateOnOpen {
            get {
                return ((bool)(this["ValidateOnOpen"]));
            }
            set {
                this["ValidateOnOpen"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public string MaxHaltlaenge1 {
            get {
                return ((string)(this["MaxHaltlaenge1"]));
            }
            set {
                this["MaxHaltlaenge1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public string MaxHaltlaenge2 {
            get {
                return ((string)(this["MaxHaltlaenge2"]));
            }
            set {
                this["MaxHaltlaenge2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MergeAusgabeDatei {
            get {
                return ((string)(this["MergeAusgabeDatei"]));
            }
            set {
                this["MergeAusgabeDatei"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string GerinnConvertIdbf {
            get {
                return ((string)(this["GerinnConvertIdbf"]));
            }
            set {
                this["GerinnConvertIdbf"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string GerinnConvertGaf {
            get {
                return ((string)(this["GerinnConvertGaf"]));
            }
            set {
                this["GerinnConvertGaf"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool GerinnChkAngleich {
            get {
                return ((bool)(this["GerinnChkAngleich"]));
            }
            set {
                this["GerinnChkAngleich"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int Sohldifferenz {
            get {
                return ((int)(this["Sohldifferenz"]));
            }
            set {
                this["Sohldifferenz"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BauwerkeBehalten {
            get {
                return ((bool)(this["BauwerkeBehalten"]));
            }
            set {
                this["BauwerkeBehalten"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MesselementeBehalten {
            get {
                return ((bool)(this["MesselementeBehalten"]));
            }
            set {
                this["MesselementeBehalten"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Kanalart {
            get {
                return ((bool)(this["Kanalart"]));
            }
            set {
                this["Kanalart"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public double MaxProfil {
            get {
                return ((double)(this["MaxProfil"]));
            }
            set {
                this["MaxProfil"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MaxProfilNutzen {
            get {
                return ((bool)(this["MaxProfilNutzen"]));
            }
            set {
                this["MaxProfilNutzen"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Skip3KantenAnKnoten {
            get {
                return ((bool)(this["Skip3KantenAnKnoten"]));
            }
            set {
                this["Skip3KantenAnKnoten"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MehrAls1AbgehendeHaltung {
            get {
                return ((bool)(this["MehrAls1AbgehendeHaltung"]));
            }
            set {
                this["MehrAls1AbgehendeHaltung"] = value;
            }
        }
    }
}

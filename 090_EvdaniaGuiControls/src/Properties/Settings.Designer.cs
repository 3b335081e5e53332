namespace Evdania.Gui.Controls.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.6.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("hystemextran.en.pdf")]
        public string DocFileEN {
            get {
                return ((string)(this["DocFileEN"]));
            }
            set {
                this["DocFileEN"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("hystemextran.en.pdf")]
        public string DocFileViewerEN {
            get {
                return ((string)(this["DocFileViewerEN"]));
            }
            set {
                this["DocFileViewerEN"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("HE-Viewer.pdf")]
        public string DocFileViewerDE {
            get {
                return ((string)(this["DocFileViewerDE"]));
            }
            set {
                this["DocFileViewerDE"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("HE-Viewer_FREE.en.pdf")]
        public string DocFileViewerFreeEN {
            get {
                return ((string)(this["DocFileViewerFreeEN"]));
            }
            set {
                this["DocFileViewerFreeEN"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("HE-Viewer_FREE.pdf")]
        public string DocFileViewerFreeDE {
            get {
                return ((string)(this["DocFileViewerFreeDE"]));
            }
            set {
                this["DocFileViewerFreeDE"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("hystemextran.pdf")]
        public string DocFileDE {
            get {
                return ((string)(this["DocFileDE"]));
            }
            set {
                this["DocFileDE"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://vendor.example/de/software/software-support/faq/?software=lizenzierung")]
        public string LinkHilfeFAQ {
            get {
                return ((string)(this["LinkHilfeFAQ"]));
            }
            set {
                this["LinkHilfeFAQ"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool WebMapsUsePersistentTileCaching {
            get {
                return ((bool)(this["WebMapsUsePersistentTileCaching"]));
            }
            set {
                this["WebMapsUsePersistentTileCaching"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int WebMapsTileCachingDuration {
            get {
                return ((int)(this["WebMapsTileCachingDuration"]));
            }
            set {
                this["WebMapsTileCachingDuration"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection WMSWithDSGVOUserConsent {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["WMSWithDSGVOUserConsent"]));
            }
            set {
                this["WMSWithDSGVOUserConsent"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection WFSWithDSGVOUserConsent {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["WFSWithDSGVOUserConsent"]));
            }
            set {
                this["WFSWithDSGVOUserConsent"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool StarkregenBibliothekHasUserConsent {
            get {
                return ((bool)(this["StarkregenBibliothekHasUserConsent"]));
            }
            set {
                this["StarkregenBibliothekHasUserConsent"] = value;
            }
        }
    }
}

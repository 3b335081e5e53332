// Written for the build from its caller (GipsManager): the plug-in's user settings, which no part held. The toolbars
// shown at the last session's end and the count of the plug-in's starts, the names the caller reads and writes.
namespace Evdania.Gips.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection Toolbars {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["Toolbars"]));
            }
            set {
                this["Toolbars"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int StartCount {
            get {
                return ((int)(this["StartCount"]));
            }
            set {
                this["StartCount"] = value;
            }
        }
    }
}

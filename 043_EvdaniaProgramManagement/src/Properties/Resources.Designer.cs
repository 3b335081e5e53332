namespace Evdania.ProgramManagement.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Diese Eigenschaft ist vom Typ \"friend\" und möglicherweise extern vorhanden.")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Evdania.ProgramManagement.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen mithilfe dieser stark typisierten Ressourcenklasse.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string BerechnungsLizenz {
            get {
                return ResourceManager.GetString("BerechnungsLizenz", resourceCulture);
            }
        }
        
        public static string DemoAbgelaufen {
            get {
                return ResourceManager.GetString("DemoAbgelaufen", resourceCulture);
            }
        }
        
        public static string DemoAnzahlUeberschritten {
            get {
                return ResourceManager.GetString("DemoAnzahlUeberschritten", resourceCulture);
            }
        }
        
        public static string DemoFrageStartenLizenzassistent {
            get {
                return ResourceManager.GetString("DemoFrageStartenLizenzassistent", resourceCulture);
            }
        }
        
        public static string DemoFrageStartenLizenzassistentDefault {
            get {
                return ResourceManager.GetString("DemoFrageStartenLizenzassistentDefault", resourceCulture);
            }
        }
        
        public static string DemoFrageStartenLizenzassistentViewerFree {
            get {
                return ResourceManager.GetString("DemoFrageStartenLizenzassistentViewerFree", resourceCulture);
            }
        }
        
        public static string ElementLimitUeberschritten {
            get {
                return ResourceManager.GetString("ElementLimitUeberschritten", resourceCulture);
            }
        }
        
        public static string FehlendeDateiBerechtigungen {
            get {
                return ResourceManager.GetString("FehlendeDateiBerechtigungen", resourceCulture);
            }
        }
        
        public static string FehlerBenutzerDeaktivieren {
            get {
                return ResourceManager.GetString("FehlerBenutzerDeaktivieren", resourceCulture);
            }
        }
        
        public static string KeinFreienLizenzen {
            get {
                return ResourceManager.GetString("KeinFreienLizenzen", resourceCulture);
            }
        }
        
        public static string Limit2DBerechnungszellenDemoModusUeberschritten {
            get {
                return ResourceManager.GetString("Limit2DBerechnungszellenDemoModusUeberschritten", resourceCulture);
            }
        }
        
        public static string LizenzAbgelaufen {
            get {
                return ResourceManager.GetString("LizenzAbgelaufen", resourceCulture);
            }
        }
        
        public static string LizenzDefektOderNichtVorhanden {
            get {
                return ResourceManager.GetString("LizenzDefektOderNichtVorhanden", resourceCulture);
            }
        }
        
        public static string LizenzDemoAbgelaufen {
            get {
                return ResourceManager.GetString("LizenzDemoAbgelaufen", resourceCulture);
            }
        }
        
        public static string LizenzManager {
            get {
                return ResourceManager.GetString("LizenzManager", resourceCulture);
            }
        }
        
        public static string LizenzManipuliert {
            get {
                return ResourceManager.GetString("LizenzManipuliert", resourceCulture);
            }
        }
        
        public static string LizenzProbleme {
            get {
                return ResourceManager.GetString("LizenzProbleme", resourceCulture);
            }
        }
        
        public static string Lizenzstatus {
            get {
                return ResourceManager.GetString("Lizenzstatus", resourceCulture);
            }
        }
        
        public static string LizenzUngueltig {
            get {
                return ResourceManager.GetString("LizenzUngueltig", resourceCulture);
            }
        }
        
        public static string NameLizenzdateiUngueltigLang {
            get {
                return ResourceManager.GetString("NameLizenzdateiUngueltigLang", resourceCulture);
            }
        }
        
        public static string NeuInstallationErforderlich {
            get {
                return ResourceManager.GetString("NeuInstallationErforderlich", resourceCulture);
            }
        }
    }
}

namespace Evdania.Kosim.Export.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Evdania.Kosim.Export.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string BK {
            get {
                return ResourceManager.GetString("BK", resourceCulture);
            }
        }
        
        internal static string BwNotDefFrage {
            get {
                return ResourceManager.GetString("BwNotDefFrage", resourceCulture);
            }
        }
        
        internal static string BwZuvieleNachfolger {
            get {
                return ResourceManager.GetString("BwZuvieleNachfolger", resourceCulture);
            }
        }
        
        internal static string DateiAngabeBenoetigt {
            get {
                return ResourceManager.GetString("DateiAngabeBenoetigt", resourceCulture);
            }
        }
        
        internal static string DateiFilterKdtx {
            get {
                return ResourceManager.GetString("DateiFilterKdtx", resourceCulture);
            }
        }
        
        internal static string Fehler {
            get {
                return ResourceManager.GetString("Fehler", resourceCulture);
            }
        }
        
        internal static string FehlerVorhandenProblembericht {
            get {
                return ResourceManager.GetString("FehlerVorhandenProblembericht", resourceCulture);
            }
        }
        
        internal static string Frage {
            get {
                return ResourceManager.GetString("Frage", resourceCulture);
            }
        }
        
        internal static string FrageTrotzdemFortsetzen {
            get {
                return ResourceManager.GetString("FrageTrotzdemFortsetzen", resourceCulture);
            }
        }
        
        internal static string KeineBauwerkeDefiniert {
            get {
                return ResourceManager.GetString("KeineBauwerkeDefiniert", resourceCulture);
            }
        }
        
        internal static string Konstant {
            get {
                return ResourceManager.GetString("Konstant", resourceCulture);
            }
        }
        
        internal static string MeldungErgebnisdatenbankNichtExtranOderLZSerie {
            get {
                return ResourceManager.GetString("MeldungErgebnisdatenbankNichtExtranOderLZSerie", resourceCulture);
            }
        }
        
        internal static string ProblemeFuerKosimExport {
            get {
                return ResourceManager.GetString("ProblemeFuerKosimExport", resourceCulture);
            }
        }
        
        internal static string Standard {
            get {
                return ResourceManager.GetString("Standard", resourceCulture);
            }
        }
        
        internal static string UnbekannterTyp {
            get {
                return ResourceManager.GetString("UnbekannterTyp", resourceCulture);
            }
        }
        
        internal static string VorgaengerNichtGefunden {
            get {
                return ResourceManager.GetString("VorgaengerNichtGefunden", resourceCulture);
            }
        }
        
        internal static string Warnung {
            get {
                return ResourceManager.GetString("Warnung", resourceCulture);
            }
        }
    }
}

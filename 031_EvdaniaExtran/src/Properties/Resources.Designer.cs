namespace Evdania.Extran.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Evdania.Extran.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string Abbruch {
            get {
                return ResourceManager.GetString("Abbruch", resourceCulture);
            }
        }
        
        internal static string AnzahlHaltungen {
            get {
                return ResourceManager.GetString("AnzahlHaltungen", resourceCulture);
            }
        }
        
        internal static string AnzahlLaeufe {
            get {
                return ResourceManager.GetString("AnzahlLaeufe", resourceCulture);
            }
        }
        
        internal static string BitteTasteDruecken {
            get {
                return ResourceManager.GetString("BitteTasteDruecken", resourceCulture);
            }
        }
        
        internal static string Dauer {
            get {
                return ResourceManager.GetString("Dauer", resourceCulture);
            }
        }
        
        internal static string DauerNormal {
            get {
                return ResourceManager.GetString("DauerNormal", resourceCulture);
            }
        }
        
        internal static string DauerTag {
            get {
                return ResourceManager.GetString("DauerTag", resourceCulture);
            }
        }
        
        internal static string DemoLimit {
            get {
                return ResourceManager.GetString("DemoLimit", resourceCulture);
            }
        }
        
        internal static string Demoversion {
            get {
                return ResourceManager.GetString("Demoversion", resourceCulture);
            }
        }
        
        internal static string ErgebnisAnfangsvolumen {
            get {
                return ResourceManager.GetString("ErgebnisAnfangsvolumen", resourceCulture);
            }
        }
        
        internal static string ErgebnisGesamtabfluss {
            get {
                return ResourceManager.GetString("ErgebnisGesamtabfluss", resourceCulture);
            }
        }
        
        internal static string ErgebnisOberflaechenabfluss {
            get {
                return ResourceManager.GetString("ErgebnisOberflaechenabfluss", resourceCulture);
            }
        }
        
        internal static string ErgebnisRestvolumen {
            get {
                return ResourceManager.GetString("ErgebnisRestvolumen", resourceCulture);
            }
        }
        
        internal static string ErgebnisTrockenwetter {
            get {
                return ResourceManager.GetString("ErgebnisTrockenwetter", resourceCulture);
            }
        }
        
        internal static string ErgebnisVolumenfehler {
            get {
                return ResourceManager.GetString("ErgebnisVolumenfehler", resourceCulture);
            }
        }
        
        internal static string ErgebnisZeitpunkt {
            get {
                return ResourceManager.GetString("ErgebnisZeitpunkt", resourceCulture);
            }
        }
        
        internal static string Fehler {
            get {
                return ResourceManager.GetString("Fehler", resourceCulture);
            }
        }
        
        internal static string FehlerLizenzInitialisierung {
            get {
                return ResourceManager.GetString("FehlerLizenzInitialisierung", resourceCulture);
            }
        }
        
        internal static string Framework {
            get {
                return ResourceManager.GetString("Framework", resourceCulture);
            }
        }
        
        internal static string Help1 {
            get {
                return ResourceManager.GetString("Help1", resourceCulture);
            }
        }
        
        internal static string Help2 {
            get {
                return ResourceManager.GetString("Help2", resourceCulture);
            }
        }
        
        internal static string Help3 {
            get {
                return ResourceManager.GetString("Help3", resourceCulture);
            }
        }
        
        internal static string Help4 {
            get {
                return ResourceManager.GetString("Help4", resourceCulture);
            }
        }
        
        internal static string HystemAbflussDurchlaessig {
            get {
                return ResourceManager.GetString("HystemAbflussDurchlaessig", resourceCulture);
            }
        }
        
        internal static string HystemAbflussUndurchlaessig {
            get {
                return ResourceManager.GetString("HystemAbflussUndurchlaessig", resourceCulture);
            }
        }
        
        internal static string HystemDurchlaessigeFlaeche {
            get {
                return ResourceManager.GetString("HystemDurchlaessigeFlaeche", resourceCulture);
            }
        }
        
        internal static string HystemGesamtabfluss {
            get {
                return ResourceManager.GetString("HystemGesamtabfluss", resourceCulture);
            }
        }
        
        internal static string HystemGesamtflaeche {
            get {
                return ResourceManager.GetString("HystemGesamtflaeche", resourceCulture);
            }
        }
        
        internal static string HystemRegensumme {
            get {
                return ResourceManager.GetString("HystemRegensumme", resourceCulture);
            }
        }
        
        internal static string HystemUndurchlaessigeFlaeche {
            get {
                return ResourceManager.GetString("HystemUndurchlaessigeFlaeche", resourceCulture);
            }
        }
        
        internal static string KeinLaufendeAusgabe {
            get {
                return ResourceManager.GetString("KeinLaufendeAusgabe", resourceCulture);
            }
        }
        
        internal static string LangzeitEventFehlt {
            get {
                return ResourceManager.GetString("LangzeitEventFehlt", resourceCulture);
            }
        }
        
        internal static string LangzeitEventKeineZahl {
            get {
                return ResourceManager.GetString("LangzeitEventKeineZahl", resourceCulture);
            }
        }
        
        internal static string LangzeitMitIdbm {
            get {
                return ResourceManager.GetString("LangzeitMitIdbm", resourceCulture);
            }
        }
        
        internal static string LangzeitParameterFehlt {
            get {
                return ResourceManager.GetString("LangzeitParameterFehlt", resourceCulture);
            }
        }
        
        internal static string NoModeldatabse {
            get {
                return ResourceManager.GetString("NoModeldatabse", resourceCulture);
            }
        }
        
        internal static string ParameterFehlt {
            get {
                return ResourceManager.GetString("ParameterFehlt", resourceCulture);
            }
        }
        
        internal static string UnbekannterProgrammname {
            get {
                return ResourceManager.GetString("UnbekannterProgrammname", resourceCulture);
            }
        }
    }
}

// Die Ressourcenklasse des Programms (Idbf_Update.Properties.Resources), geschrieben zu Resources.resx.
namespace Idbf_Update.Properties {
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Idbf_Update.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Demoversion: Datenbanken werden nur mit einer Lizenz aktualisiert. ähnelt.
        /// </summary>
        internal static string Demoversion {
            get {
                return ResourceManager.GetString("Demoversion", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wurde kein Dateiname angegeben. ähnelt.
        /// </summary>
        internal static string EmptyFilename {
            get {
                return ResourceManager.GetString("EmptyFilename", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler bei der Initialisierung der Lizenz. ähnelt.
        /// </summary>
        internal static string FehlerLizenzInitialisierung {
            get {
                return ResourceManager.GetString("FehlerLizenzInitialisierung", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Datei {0} wurde nicht gefunden. ähnelt.
        /// </summary>
        internal static string FileNotFound {
            get {
                return ResourceManager.GetString("FileNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Programm benötigt das .NET Framework 4.0 oder neuer. ähnelt.
        /// </summary>
        internal static string Framework {
            get {
                return ResourceManager.GetString("Framework", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Quelle und Ziel haben denselben Dateinamen, es wird nichts gespeichert. ähnelt.
        /// </summary>
        internal static string GleicherDateiname {
            get {
                return ResourceManager.GetString("GleicherDateiname", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Für Datenbanken von {0} gibt es keine Aktualisierung. ähnelt.
        /// </summary>
        internal static string KeinUpdate {
            get {
                return ResourceManager.GetString("KeinUpdate", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ungültiger Pfad oder keine passende Datei: {0} ähnelt.
        /// </summary>
        internal static string UngueltigerPfad {
            get {
                return ResourceManager.GetString("UngueltigerPfad", resourceCulture);
            }
        }
    }
}

#pragma warning disable 1591


namespace Evdania.HE_Editor.Core.Properties {
    
    
    public partial class Resources {

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumen Regenwassernutzung ähnelt.
        /// </summary>
        public static string VolumenRegenwassernutzung {
            get {
                return ResourceManager.GetString("VolumenRegenwassernutzung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumen Versickerung ähnelt.
        /// </summary>
        public static string VolumenVersickerung {
            get {
                return ResourceManager.GetString("VolumenVersickerung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die vom Einleiter-Assistenten erzeugt ähnelt.
        /// </summary>
        public static string VomEinleiterAssistentErzeugt {
            get {
                return ResourceManager.GetString("VomEinleiterAssistentErzeugt", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorbereitung ähnelt.
        /// </summary>
        public static string Vorbereitung {
            get {
                return ResourceManager.GetString("Vorbereitung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorgänger ähnelt.
        /// </summary>
        public static string Vorgaenger {
            get {
                return ResourceManager.GetString("Vorgaenger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorhanden ähnelt.
        /// </summary>
        public static string Vorhanden {
            get {
                return ResourceManager.GetString("Vorhanden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Existierende Werte überschreiben? ähnelt.
        /// </summary>
        public static string VorhandenWerteUebreschreiben {
            get {
                return ResourceManager.GetString("VorhandenWerteUebreschreiben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorsimulation ähnelt.
        /// </summary>
        public static string VorSimulation {
            get {
                return ResourceManager.GetString("VorSimulation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Warning {
            get {
                object obj = ResourceManager.GetObject("Warning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Warnung ähnelt.
        /// </summary>
        public static string Warnung {
            get {
                return ResourceManager.GetString("Warnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Warnungen ähnelt.
        /// </summary>
        public static string Warnungen {
            get {
                return ResourceManager.GetString("Warnungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstand [m] ähnelt.
        /// </summary>
        public static string Wasserstand_Meter {
            get {
                return ResourceManager.GetString("Wasserstand_Meter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wellendatei ähnelt.
        /// </summary>
        public static string Wellendatei {
            get {
                return ResourceManager.GetString("Wellendatei", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Möchten Sie die Funktion durchführen? ähnelt.
        /// </summary>
        public static string WerkzeugFrageDurchfuehren {
            get {
                return ResourceManager.GetString("WerkzeugFrageDurchfuehren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sohle Speicherschacht ähnelt.
        /// </summary>
        public static string WerkzeugSohleSpeicherschacht {
            get {
                return ResourceManager.GetString("WerkzeugSohleSpeicherschacht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wert ähnelt.
        /// </summary>
        public static string Wert {
            get {
                return ResourceManager.GetString("Wert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sollte &gt;0 sein ähnelt.
        /// </summary>
        public static string WertGroesser0 {
            get {
                return ResourceManager.GetString("WertGroesser0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sollte &gt;0 sein, wenn Feld &quot;Erfassungsfeld&quot; vorhanden ist ähnelt.
        /// </summary>
        public static string WertGroesser0FeldErf {
            get {
                return ResourceManager.GetString("WertGroesser0FeldErf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wert in Datenquelle ähnelt.
        /// </summary>
        public static string WertInDatenquelle {
            get {
                return ResourceManager.GetString("WertInDatenquelle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wiederkehrzeit ähnelt.
        /// </summary>
        public static string WiederkehrzeitProfil_x {
            get {
                return ResourceManager.GetString("WiederkehrzeitProfil_x", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstand ähnelt.
        /// </summary>
        public static string WiederkehrzeitProfil_y1_links {
            get {
                return ResourceManager.GetString("WiederkehrzeitProfil_y1_links", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flutung/Überstau ähnelt.
        /// </summary>
        public static string WiederkehrzeitProfil_y2_rechts {
            get {
                return ResourceManager.GetString("WiederkehrzeitProfil_y2_rechts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap WindowsForm_16x_24 {
            get {
                object obj = ResourceManager.GetObject("WindowsForm_16x_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Wrench {
            get {
                object obj = ResourceManager.GetObject("Wrench", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wahl-TW-Typ zu Abk. ähnelt.
        /// </summary>
        public static string WTyp_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("WTyp_AbkFuerTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die X-Koordinate ähnelt.
        /// </summary>
        public static string X_Koordinate {
            get {
                return ResourceManager.GetString("X_Koordinate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Y-Koordinate ähnelt.
        /// </summary>
        public static string Y_Koordinate {
            get {
                return ResourceManager.GetString("Y_Koordinate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zebev-Parameter ähnelt.
        /// </summary>
        public static string ZebevParameter {
            get {
                return ResourceManager.GetString("ZebevParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &apos;{0}&apos; ist weder Winterzeit noch Sommerzeit. ähnelt.
        /// </summary>
        public static string ZeitbezugssystemFehler {
            get {
                return ResourceManager.GetString("ZeitbezugssystemFehler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitmuster ähnelt.
        /// </summary>
        public static string Zeitmuster {
            get {
                return ResourceManager.GetString("Zeitmuster", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die mm:ss ähnelt.
        /// </summary>
        public static string Zeitpunkt_TimeSpanFormat {
            get {
                return ResourceManager.GetString("Zeitpunkt_TimeSpanFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitraum ähnelt.
        /// </summary>
        public static string Zeitraum {
            get {
                return ResourceManager.GetString("Zeitraum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitraum anpassen ähnelt.
        /// </summary>
        public static string ZeitraumAnpassen {
            get {
                return ResourceManager.GetString("ZeitraumAnpassen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jahr ähnelt.
        /// </summary>
        public static string ZeitraumJahr {
            get {
                return ResourceManager.GetString("ZeitraumJahr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Monat ähnelt.
        /// </summary>
        public static string ZeitraumMonat {
            get {
                return ResourceManager.GetString("ZeitraumMonat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tag ähnelt.
        /// </summary>
        public static string ZeitraumTag {
            get {
                return ResourceManager.GetString("ZeitraumTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Woche ähnelt.
        /// </summary>
        public static string ZeitraumWoche {
            get {
                return ResourceManager.GetString("ZeitraumWoche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zurücksetzen ähnelt.
        /// </summary>
        public static string ZeitraumZuruecksetzen {
            get {
                return ResourceManager.GetString("ZeitraumZuruecksetzen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitschritt (Assistent)[s] ähnelt.
        /// </summary>
        public static string Zeitschritt_Assistent_s {
            get {
                return ResourceManager.GetString("Zeitschritt_Assistent_s", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitschritt (Haltungsverlänger.)[s] ähnelt.
        /// </summary>
        public static string Zeitschritt_Haltungsverlaengerung_s {
            get {
                return ResourceManager.GetString("Zeitschritt_Haltungsverlaengerung_s", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitzone ähnelt.
        /// </summary>
        public static string Zeitzone {
            get {
                return ResourceManager.GetString("Zeitzone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die aktive Schaffung einer Zelle ist außerhalb des
        ///Rasters nicht zulässig. ähnelt.
        /// </summary>
        public static string ZelleAußerhalbRaster {
            get {
                return ResourceManager.GetString("ZelleAußerhalbRaster", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es sind keine weiteren Verbindungen möglich, da sonst eine
        ///zirkuläre Abhängigkeit entstehen würde. ähnelt.
        /// </summary>
        public static string ZirkulaereAbhaengigkeitNichtMoeglich {
            get {
                return ResourceManager.GetString("ZirkulaereAbhaengigkeitNichtMoeglich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ZoomIn_16x {
            get {
                object obj = ResourceManager.GetObject("ZoomIn_16x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ZoomOut_16x {
            get {
                object obj = ResourceManager.GetObject("ZoomOut_16x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ZoomToFit_16x {
            get {
                object obj = ResourceManager.GetObject("ZoomToFit_16x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZU ähnelt.
        /// </summary>
        public static string ZU {
            get {
                return ResourceManager.GetString("ZU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wahl-ZuflussMod-Typ zu Abk. ähnelt.
        /// </summary>
        public static string ZuflusMod_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("ZuflusMod_AbkFuerTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zufluss [m³/s] ähnelt.
        /// </summary>
        public static string Zufluss_KubikmeterJeSekunde {
            get {
                return ResourceManager.GetString("Zufluss_KubikmeterJeSekunde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die führend ähnelt.
        /// </summary>
        public static string Zufuehrend {
            get {
                return ResourceManager.GetString("Zufuehrend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zuordnung ähnelt.
        /// </summary>
        public static string Zuordnung {
            get {
                return ResourceManager.GetString("Zuordnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Zuordnung des Transportkanals verlief erfolgreich. ähnelt.
        /// </summary>
        public static string ZurdnungErfolgrAbgeschlossen {
            get {
                return ResourceManager.GetString("ZurdnungErfolgrAbgeschlossen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Zuschlagsfaktor zum Durchmesser darf nicht kleiner als 1 sein ähnelt.
        /// </summary>
        public static string ZuschlagfaktorKleiner1 {
            get {
                return ResourceManager.GetString("ZuschlagfaktorKleiner1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zuweisung aus Modell ähnelt.
        /// </summary>
        public static string ZuweisungAusModell {
            get {
                return ResourceManager.GetString("ZuweisungAusModell", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591

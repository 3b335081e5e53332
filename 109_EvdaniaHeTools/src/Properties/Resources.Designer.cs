namespace Evdania.HeTools.Properties {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Evdania.HeTools.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string AbbruchSimulation {
            get {
                return ResourceManager.GetString("AbbruchSimulation", resourceCulture);
            }
        }
        
        internal static string AboutProdukt {
            get {
                return ResourceManager.GetString("AboutProdukt", resourceCulture);
            }
        }
        
        internal static string AboutText {
            get {
                return ResourceManager.GetString("AboutText", resourceCulture);
            }
        }
        
        internal static string AboutVersion {
            get {
                return ResourceManager.GetString("AboutVersion", resourceCulture);
            }
        }
        
        internal static string AlleDateien {
            get {
                return ResourceManager.GetString("AlleDateien", resourceCulture);
            }
        }
        
        internal static string AlleDiagrammeSchliessen {
            get {
                return ResourceManager.GetString("AlleDiagrammeSchliessen", resourceCulture);
            }
        }
        
        internal static string AngabenUnvollstaendig {
            get {
                return ResourceManager.GetString("AngabenUnvollstaendig", resourceCulture);
            }
        }
        
        internal static string AnzahlHaltungen {
            get {
                return ResourceManager.GetString("AnzahlHaltungen", resourceCulture);
            }
        }
        
        internal static string BatchDateien {
            get {
                return ResourceManager.GetString("BatchDateien", resourceCulture);
            }
        }
        
        internal static string BatchDateiErstellt {
            get {
                return ResourceManager.GetString("BatchDateiErstellt", resourceCulture);
            }
        }
        
        internal static string BatchdateiFehlt {
            get {
                return ResourceManager.GetString("BatchdateiFehlt", resourceCulture);
            }
        }
        
        internal static string BitteWaehlen {
            get {
                return ResourceManager.GetString("BitteWaehlen", resourceCulture);
            }
        }
        
        internal static string DateiExistsNot {
            get {
                return ResourceManager.GetString("DateiExistsNot", resourceCulture);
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
        
        internal static string Durchfluss {
            get {
                return ResourceManager.GetString("Durchfluss", resourceCulture);
            }
        }
        
        internal static string Element {
            get {
                return ResourceManager.GetString("Element", resourceCulture);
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
        
        internal static string ErstAbbrechen {
            get {
                return ResourceManager.GetString("ErstAbbrechen", resourceCulture);
            }
        }
        
        internal static string FatalerFehler {
            get {
                return ResourceManager.GetString("FatalerFehler", resourceCulture);
            }
        }
        
        internal static string Fehler {
            get {
                return ResourceManager.GetString("Fehler", resourceCulture);
            }
        }
        
        internal static string FehlerParallelAberKeinHysparZugeordent {
            get {
                return ResourceManager.GetString("FehlerParallelAberKeinHysparZugeordent", resourceCulture);
            }
        }
        
        internal static string FilterAlle {
            get {
                return ResourceManager.GetString("FilterAlle", resourceCulture);
            }
        }
        
        internal static string FortsetzenNachAbbrechenPause {
            get {
                return ResourceManager.GetString("FortsetzenNachAbbrechenPause", resourceCulture);
            }
        }
        
        internal static string Ganglinie {
            get {
                return ResourceManager.GetString("Ganglinie", resourceCulture);
            }
        }
        
        internal static string GanglinieNurNachOderWaehrendSim {
            get {
                return ResourceManager.GetString("GanglinieNurNachOderWaehrendSim", resourceCulture);
            }
        }
        
        internal static string Geschwindigkeit {
            get {
                return ResourceManager.GetString("Geschwindigkeit", resourceCulture);
            }
        }
        
        internal static string HE6Dateien {
            get {
                return ResourceManager.GetString("HE6Dateien", resourceCulture);
            }
        }
        
        internal static string HE7Projekte {
            get {
                return ResourceManager.GetString("HE7Projekte", resourceCulture);
            }
        }
        
        internal static string HelpFile {
            get {
                return ResourceManager.GetString("HelpFile", resourceCulture);
            }
        }
        
        internal static string HystemAbflussAussengebiet {
            get {
                return ResourceManager.GetString("HystemAbflussAussengebiet", resourceCulture);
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
        
        internal static string KeineBerDatenVorhanden {
            get {
                return ResourceManager.GetString("KeineBerDatenVorhanden", resourceCulture);
            }
        }
        
        internal static string KeineObjekteMarkiert {
            get {
                return ResourceManager.GetString("KeineObjekteMarkiert", resourceCulture);
            }
        }
        
        internal static string KeineSimulationZumAbbrechen {
            get {
                return ResourceManager.GetString("KeineSimulationZumAbbrechen", resourceCulture);
            }
        }
        
        internal static string KeineSimulationZumKillen {
            get {
                return ResourceManager.GetString("KeineSimulationZumKillen", resourceCulture);
            }
        }
        
        internal static string Knoten {
            get {
                return ResourceManager.GetString("Knoten", resourceCulture);
            }
        }
        
        internal static string LimitierteVersion {
            get {
                return ResourceManager.GetString("LimitierteVersion", resourceCulture);
            }
        }
        
        internal static string Modelldatenbank {
            get {
                return ResourceManager.GetString("Modelldatenbank", resourceCulture);
            }
        }
        
        internal static string ParallelerRechenlauf {
            get {
                return ResourceManager.GetString("ParallelerRechenlauf", resourceCulture);
            }
        }
        
        internal static string Parameterdatei {
            get {
                return ResourceManager.GetString("Parameterdatei", resourceCulture);
            }
        }
        
        internal static string Programmbeschreibung {
            get {
                return ResourceManager.GetString("Programmbeschreibung", resourceCulture);
            }
        }
        
        internal static string Schullizenz {
            get {
                return ResourceManager.GetString("Schullizenz", resourceCulture);
            }
        }

        internal static string SchullizenzAboutDlg {
            get {
                return ResourceManager.GetString("SchullizenzAboutDlg", resourceCulture);
            }
        }

        internal static string SimArtExtran {
            get {
                return ResourceManager.GetString("SimArtExtran", resourceCulture);
            }
        }

        internal static string SimArtHystem {
            get {
                return ResourceManager.GetString("SimArtHystem", resourceCulture);
            }
        }

        internal static string SimArtRechenlauf {
            get {
                return ResourceManager.GetString("SimArtRechenlauf", resourceCulture);
            }
        }

        internal static string SimArtZebev {
            get {
                return ResourceManager.GetString("SimArtZebev", resourceCulture);
            }
        }

        internal static string SimStartExtpar {
            get {
                return ResourceManager.GetString("SimStartExtpar", resourceCulture);
            }
        }

        internal static string SimStartHyspar {
            get {
                return ResourceManager.GetString("SimStartHyspar", resourceCulture);
            }
        }
        
        internal static string SimStartMdb {
            get {
                return ResourceManager.GetString("SimStartMdb", resourceCulture);
            }
        }

        internal static string SimStartModellDb {
            get {
                return ResourceManager.GetString("SimStartModellDb", resourceCulture);
            }
        }

        internal static string SimStartZebev {
            get {
                return ResourceManager.GetString("SimStartZebev", resourceCulture);
            }
        }

        internal static string SimulationBeendet {
            get {
                return ResourceManager.GetString("SimulationBeendet", resourceCulture);
            }
        }
        
        internal static string SimulatorHE6 {
            get {
                return ResourceManager.GetString("SimulatorHE6", resourceCulture);
            }
        }
        
        internal static string SimulatorHE7 {
            get {
                return ResourceManager.GetString("SimulatorHE7", resourceCulture);
            }
        }
        
        internal static string SpaltenName {
            get {
                return ResourceManager.GetString("SpaltenName", resourceCulture);
            }
        }
        
        internal static string SpeicherSteuerSchacht {
            get {
                return ResourceManager.GetString("SpeicherSteuerSchacht", resourceCulture);
            }
        }
        
        internal static string StatusInit {
            get {
                return ResourceManager.GetString("StatusInit", resourceCulture);
            }
        }
        
        internal static string TrayBalloonMessage {
            get {
                return ResourceManager.GetString("TrayBalloonMessage", resourceCulture);
            }
        }
        
        internal static string Ueberstau {
            get {
                return ResourceManager.GetString("Ueberstau", resourceCulture);
            }
        }
        
        internal static string Usage {
            get {
                return ResourceManager.GetString("Usage", resourceCulture);
            }
        }
        
        internal static string Verbleibend {
            get {
                return ResourceManager.GetString("Verbleibend", resourceCulture);
            }
        }
        
        internal static string Verstrichen {
            get {
                return ResourceManager.GetString("Verstrichen", resourceCulture);
            }
        }
        
        internal static string VerzExistiertNicht {
            get {
                return ResourceManager.GetString("VerzExistiertNicht", resourceCulture);
            }
        }
        
        internal static string VorgangAbgeschlossen {
            get {
                return ResourceManager.GetString("VorgangAbgeschlossen", resourceCulture);
            }
        }
        
        internal static string Warnung {
            get {
                return ResourceManager.GetString("Warnung", resourceCulture);
            }
        }
        
        internal static string WarnungAbbruch {
            get {
                return ResourceManager.GetString("WarnungAbbruch", resourceCulture);
            }
        }
        
        internal static string WartenAufBeendigung {
            get {
                return ResourceManager.GetString("WartenAufBeendigung", resourceCulture);
            }
        }
        
        internal static string Wasserstand {
            get {
                return ResourceManager.GetString("Wasserstand", resourceCulture);
            }
        }
        
        internal static string WasserstandOben {
            get {
                return ResourceManager.GetString("WasserstandOben", resourceCulture);
            }
        }
        
        internal static string WasserstandUnten {
            get {
                return ResourceManager.GetString("WasserstandUnten", resourceCulture);
            }
        }
        
        internal static string WirklichSchliessen {
            get {
                return ResourceManager.GetString("WirklichSchliessen", resourceCulture);
            }
        }
        
        internal static string XAchse {
            get {
                return ResourceManager.GetString("XAchse", resourceCulture);
            }
        }
        
        internal static string Zufluss {
            get {
                return ResourceManager.GetString("Zufluss", resourceCulture);
            }
        }
    }
}

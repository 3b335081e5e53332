// Added with the build: the strongly typed access to Properties/Resources.resx (German texts).
namespace Evdania.Front.Properties {
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Evdania.Front.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string AbbruchSimulation {
            get { return ResourceManager.GetString("AbbruchSimulation", resourceCulture); }
        }
        internal static string Aktualisieren {
            get { return ResourceManager.GetString("Aktualisieren", resourceCulture); }
        }
        internal static string AlleDiagrammeSchliessen {
            get { return ResourceManager.GetString("AlleDiagrammeSchliessen", resourceCulture); }
        }
        internal static string AngabenUnvollstaendig {
            get { return ResourceManager.GetString("AngabenUnvollstaendig", resourceCulture); }
        }
        internal static string AnzahlHaltungen {
            get { return ResourceManager.GetString("AnzahlHaltungen", resourceCulture); }
        }
        internal static string Aufruf {
            get { return ResourceManager.GetString("Aufruf", resourceCulture); }
        }
        internal static string BatchDateiErstellt {
            get { return ResourceManager.GetString("BatchDateiErstellt", resourceCulture); }
        }
        internal static string BatchDateien {
            get { return ResourceManager.GetString("BatchDateien", resourceCulture); }
        }
        internal static string BatchdateiFehlt {
            get { return ResourceManager.GetString("BatchdateiFehlt", resourceCulture); }
        }
        internal static string BitteWaehlen {
            get { return ResourceManager.GetString("BitteWaehlen", resourceCulture); }
        }
        internal static string DateiExistsNot {
            get { return ResourceManager.GetString("DateiExistsNot", resourceCulture); }
        }
        internal static string Dauer {
            get { return ResourceManager.GetString("Dauer", resourceCulture); }
        }
        internal static string DauerNormal {
            get { return ResourceManager.GetString("DauerNormal", resourceCulture); }
        }
        internal static string DauerTag {
            get { return ResourceManager.GetString("DauerTag", resourceCulture); }
        }
        internal static string Durchfluss {
            get { return ResourceManager.GetString("Durchfluss", resourceCulture); }
        }
        internal static string Element {
            get { return ResourceManager.GetString("Element", resourceCulture); }
        }
        internal static string ErgebnisAnfangsvolumen {
            get { return ResourceManager.GetString("ErgebnisAnfangsvolumen", resourceCulture); }
        }
        internal static string ErgebnisGesamtabfluss {
            get { return ResourceManager.GetString("ErgebnisGesamtabfluss", resourceCulture); }
        }
        internal static string ErgebnisOberflaechenabfluss {
            get { return ResourceManager.GetString("ErgebnisOberflaechenabfluss", resourceCulture); }
        }
        internal static string ErgebnisRestvolumen {
            get { return ResourceManager.GetString("ErgebnisRestvolumen", resourceCulture); }
        }
        internal static string ErgebnisTrockenwetter {
            get { return ResourceManager.GetString("ErgebnisTrockenwetter", resourceCulture); }
        }
        internal static string ErgebnisVolumenfehler {
            get { return ResourceManager.GetString("ErgebnisVolumenfehler", resourceCulture); }
        }
        internal static string ErgebnisZeitpunkt {
            get { return ResourceManager.GetString("ErgebnisZeitpunkt", resourceCulture); }
        }
        internal static string ErstAbbrechen {
            get { return ResourceManager.GetString("ErstAbbrechen", resourceCulture); }
        }
        internal static string FatalerFehler {
            get { return ResourceManager.GetString("FatalerFehler", resourceCulture); }
        }
        internal static string FehlerParallelAberKeinHysparZugeordent {
            get { return ResourceManager.GetString("FehlerParallelAberKeinHysparZugeordent", resourceCulture); }
        }
        internal static string FilterAlle {
            get { return ResourceManager.GetString("FilterAlle", resourceCulture); }
        }
        internal static string FortsetzenNachAbbrechenPause {
            get { return ResourceManager.GetString("FortsetzenNachAbbrechenPause", resourceCulture); }
        }
        internal static string GanglinieNurNachOderWaehrendSim {
            get { return ResourceManager.GetString("GanglinieNurNachOderWaehrendSim", resourceCulture); }
        }
        internal static string Geschwindigkeit {
            get { return ResourceManager.GetString("Geschwindigkeit", resourceCulture); }
        }
        internal static string HystemAbflussAussengebiet {
            get { return ResourceManager.GetString("HystemAbflussAussengebiet", resourceCulture); }
        }
        internal static string HystemAbflussDurchlaessig {
            get { return ResourceManager.GetString("HystemAbflussDurchlaessig", resourceCulture); }
        }
        internal static string HystemAbflussUndurchlaessig {
            get { return ResourceManager.GetString("HystemAbflussUndurchlaessig", resourceCulture); }
        }
        internal static string HystemDurchlaessigeFlaeche {
            get { return ResourceManager.GetString("HystemDurchlaessigeFlaeche", resourceCulture); }
        }
        internal static string HystemGesamtabfluss {
            get { return ResourceManager.GetString("HystemGesamtabfluss", resourceCulture); }
        }
        internal static string HystemGesamtflaeche {
            get { return ResourceManager.GetString("HystemGesamtflaeche", resourceCulture); }
        }
        internal static string HystemRegensumme {
            get { return ResourceManager.GetString("HystemRegensumme", resourceCulture); }
        }
        internal static string HystemUndurchlaessigeFlaeche {
            get { return ResourceManager.GetString("HystemUndurchlaessigeFlaeche", resourceCulture); }
        }
        internal static string KeineBerDatenVorhanden {
            get { return ResourceManager.GetString("KeineBerDatenVorhanden", resourceCulture); }
        }
        internal static string KeineSimulationZumAbbrechen {
            get { return ResourceManager.GetString("KeineSimulationZumAbbrechen", resourceCulture); }
        }
        internal static string KeineSimulationZumKillen {
            get { return ResourceManager.GetString("KeineSimulationZumKillen", resourceCulture); }
        }
        internal static string Knoten {
            get { return ResourceManager.GetString("Knoten", resourceCulture); }
        }
        internal static string MeldungArt {
            get { return ResourceManager.GetString("MeldungArt", resourceCulture); }
        }
        internal static string MeldungKategorie {
            get { return ResourceManager.GetString("MeldungKategorie", resourceCulture); }
        }
        internal static string MeldungText {
            get { return ResourceManager.GetString("MeldungText", resourceCulture); }
        }
        internal static string Meldungen {
            get { return ResourceManager.GetString("Meldungen", resourceCulture); }
        }
        internal static string Modelldatenbank {
            get { return ResourceManager.GetString("Modelldatenbank", resourceCulture); }
        }
        internal static string ModelldatenbankFehlt {
            get { return ResourceManager.GetString("ModelldatenbankFehlt", resourceCulture); }
        }
        internal static string Name {
            get { return ResourceManager.GetString("Name", resourceCulture); }
        }
        internal static string ParallelerRechenlauf {
            get { return ResourceManager.GetString("ParallelerRechenlauf", resourceCulture); }
        }
        internal static string ParameterOhneWert {
            get { return ResourceManager.GetString("ParameterOhneWert", resourceCulture); }
        }
        internal static string ParameterUnbekannt {
            get { return ResourceManager.GetString("ParameterUnbekannt", resourceCulture); }
        }
        internal static string Parameterdatei {
            get { return ResourceManager.GetString("Parameterdatei", resourceCulture); }
        }
        internal static string Prueflizenz {
            get { return ResourceManager.GetString("Prueflizenz", resourceCulture); }
        }
        internal static string Schullizenz {
            get { return ResourceManager.GetString("Schullizenz", resourceCulture); }
        }
        internal static string SimArtExtran {
            get { return ResourceManager.GetString("SimArtExtran", resourceCulture); }
        }
        internal static string SimArtHystem {
            get { return ResourceManager.GetString("SimArtHystem", resourceCulture); }
        }
        internal static string SimArtRechenlauf {
            get { return ResourceManager.GetString("SimArtRechenlauf", resourceCulture); }
        }
        internal static string SimArtZebev {
            get { return ResourceManager.GetString("SimArtZebev", resourceCulture); }
        }
        internal static string SimulationBeendet {
            get { return ResourceManager.GetString("SimulationBeendet", resourceCulture); }
        }
        internal static string SpaltenName {
            get { return ResourceManager.GetString("SpaltenName", resourceCulture); }
        }
        internal static string SpeicherSteuerSchacht {
            get { return ResourceManager.GetString("SpeicherSteuerSchacht", resourceCulture); }
        }
        internal static string StatusInit {
            get { return ResourceManager.GetString("StatusInit", resourceCulture); }
        }
        internal static string TrayBalloonMessage {
            get { return ResourceManager.GetString("TrayBalloonMessage", resourceCulture); }
        }
        internal static string Ueberstau {
            get { return ResourceManager.GetString("Ueberstau", resourceCulture); }
        }
        internal static string Verbleibend {
            get { return ResourceManager.GetString("Verbleibend", resourceCulture); }
        }
        internal static string Verstrichen {
            get { return ResourceManager.GetString("Verstrichen", resourceCulture); }
        }
        internal static string VorgangAbgeschlossen {
            get { return ResourceManager.GetString("VorgangAbgeschlossen", resourceCulture); }
        }
        internal static string WarnungAbbruch {
            get { return ResourceManager.GetString("WarnungAbbruch", resourceCulture); }
        }
        internal static string WartenAufBeendigung {
            get { return ResourceManager.GetString("WartenAufBeendigung", resourceCulture); }
        }
        internal static string Wasserstand {
            get { return ResourceManager.GetString("Wasserstand", resourceCulture); }
        }
        internal static string WasserstandOben {
            get { return ResourceManager.GetString("WasserstandOben", resourceCulture); }
        }
        internal static string WasserstandUnten {
            get { return ResourceManager.GetString("WasserstandUnten", resourceCulture); }
        }
        internal static string WirklichSchliessen {
            get { return ResourceManager.GetString("WirklichSchliessen", resourceCulture); }
        }
        internal static string XAchse {
            get { return ResourceManager.GetString("XAchse", resourceCulture); }
        }
        internal static string Zufluss {
            get { return ResourceManager.GetString("Zufluss", resourceCulture); }
        }
    }
}

// The first piece of the resource class (names before "Datenuebernahme…" and the
// ResourceManager), which is missing in the tree: written from the other pieces and the callers.
namespace Evdania.HE_Editor.Core.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Evdania.HE_Editor.Core.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Abfluss {
            get {
                return ResourceManager.GetString("Abfluss", resourceCulture);
            }
        }
        
        public static string AenderungDesLinientyps {
            get {
                return ResourceManager.GetString("AenderungDesLinientyps", resourceCulture);
            }
        }

        public static string Abflussvolumen {
            get {
                return ResourceManager.GetString("Abflussvolumen", resourceCulture);
            }
        }
        
        public static string AboutText {
            get {
                return ResourceManager.GetString("AboutText", resourceCulture);
            }
        }
        
        public static string Abwasserart_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Abwasserart_AbkFuerTooltip", resourceCulture);
            }
        }
        
        public static string AbwasserbehandlungenLoeschen {
            get {
                return ResourceManager.GetString("AbwasserbehandlungenLoeschen", resourceCulture);
            }
        }
        
        public static string AbwasserbehandlungenLoeschenFrage {
            get {
                return ResourceManager.GetString("AbwasserbehandlungenLoeschenFrage", resourceCulture);
            }
        }
        
        public static string AenderungTabellenwert {
            get {
                return ResourceManager.GetString("AenderungTabellenwert", resourceCulture);
            }
        }
        
        public static string AktionErfolgreich {
            get {
                return ResourceManager.GetString("AktionErfolgreich", resourceCulture);
            }
        }
        
        public static string AktionFehlgeschlagen {
            get {
                return ResourceManager.GetString("AktionFehlgeschlagen", resourceCulture);
            }
        }
        
        public static string Aktualisierung {
            get {
                return ResourceManager.GetString("Aktualisierung", resourceCulture);
            }
        }
        
        public static string Alle {
            get {
                return ResourceManager.GetString("Alle", resourceCulture);
            }
        }
        
        public static string AlleDateien {
            get {
                return ResourceManager.GetString("AlleDateien", resourceCulture);
            }
        }
        
        public static string AnVRuebergeben {
            get {
                return ResourceManager.GetString("AnVRuebergeben", resourceCulture);
            }
        }
        
        public static string AnalysisFinished {
            get {
                return ResourceManager.GetString("AnalysisFinished", resourceCulture);
            }
        }
        
        public static string AnfangswassergehaltBereich {
            get {
                return ResourceManager.GetString("AnfangswassergehaltBereich", resourceCulture);
            }
        }
        
        public static string Antwort {
            get {
                return ResourceManager.GetString("Antwort", resourceCulture);
            }
        }
        
        public static string AnzReferenzierendeAgEins {
            get {
                return ResourceManager.GetString("AnzReferenzierendeAgEins", resourceCulture);
            }
        }
        
        public static string AnzReferenzierendeAgKeins {
            get {
                return ResourceManager.GetString("AnzReferenzierendeAgKeins", resourceCulture);
            }
        }
        
        public static string AnzReferenzierendeAgMehrere {
            get {
                return ResourceManager.GetString("AnzReferenzierendeAgMehrere", resourceCulture);
            }
        }
        
        public static string AnzReferenzierendeFlaecheEine {
            get {
                return ResourceManager.GetString("AnzReferenzierendeFlaecheEine", resourceCulture);
            }
        }
        
        public static string AnzReferenzierendeFlaecheKeine {
            get {
                return ResourceManager.GetString("AnzReferenzierendeFlaecheKeine", resourceCulture);
            }
        }
        
        public static string AnzReferenzierendeFlaecheMehrere {
            get {
                return ResourceManager.GetString("AnzReferenzierendeFlaecheMehrere", resourceCulture);
            }
        }
        
        public static string AnzReferenzierendeHaltungMehrere {
            get {
                return ResourceManager.GetString("AnzReferenzierendeHaltungMehrere", resourceCulture);
            }
        }
        
        public static string Anzahl {
            get {
                return ResourceManager.GetString("Anzahl", resourceCulture);
            }
        }
        
        public static string AnzahlDatensaetze {
            get {
                return ResourceManager.GetString("AnzahlDatensaetze", resourceCulture);
            }
        }
        
        public static string AnzahlFlaechen {
            get {
                return ResourceManager.GetString("AnzahlFlaechen", resourceCulture);
            }
        }
        
        public static string AnzahlRegenreihen {
            get {
                return ResourceManager.GetString("AnzahlRegenreihen", resourceCulture);
            }
        }
        
        public static string AnzahlRegenschreiber {
            get {
                return ResourceManager.GetString("AnzahlRegenschreiber", resourceCulture);
            }
        }
        
        public static string Art {
            get {
                return ResourceManager.GetString("Art", resourceCulture);
            }
        }
        
        public static string AssistentEZGKeinSammelgruppenName {
            get {
                return ResourceManager.GetString("AssistentEZGKeinSammelgruppenName", resourceCulture);
            }
        }
        
        public static string AssistentEinzugsgebieteBerechnungFehlgeschlagen {
            get {
                return ResourceManager.GetString("AssistentEinzugsgebieteBerechnungFehlgeschlagen", resourceCulture);
            }
        }
        
        public static string AssistentEinzugsgebieteGruppenExistierenBereits {
            get {
                return ResourceManager.GetString("AssistentEinzugsgebieteGruppenExistierenBereits", resourceCulture);
            }
        }
        
        public static string AssistentEinzugsgebieteGruppenExistierenBereitsBitteAnderenPraefixVerwenden {
            get {
                return ResourceManager.GetString("AssistentEinzugsgebieteGruppenExistierenBereitsBitteAnderenPraefixVerwenden", resourceCulture);
            }
        }
        
        public static string AssistentFiktZentralbeckenAbsenkung {
            get {
                return ResourceManager.GetString("AssistentFiktZentralbeckenAbsenkung", resourceCulture);
            }
        }
        
        public static string AssistentFiktZentralbeckenHauptableitungsweg {
            get {
                return ResourceManager.GetString("AssistentFiktZentralbeckenHauptableitungsweg", resourceCulture);
            }
        }
        
        public static string AssistentFiktZentralbeckenHauptableitungswegErgebnis {
            get {
                return ResourceManager.GetString("AssistentFiktZentralbeckenHauptableitungswegErgebnis", resourceCulture);
            }
        }
        
        public static string AssistentFiktZentralbeckenHauptableitungswegInfo {
            get {
                return ResourceManager.GetString("AssistentFiktZentralbeckenHauptableitungswegInfo", resourceCulture);
            }
        }
        
        public static string AssistentFiktZentralbeckenHauptableitungswegProbleme {
            get {
                return ResourceManager.GetString("AssistentFiktZentralbeckenHauptableitungswegProbleme", resourceCulture);
            }
        }
        
        public static string AssistentFiktZentralbeckenProblemBauwerkNichtUmgebaut {
            get {
                return ResourceManager.GetString("AssistentFiktZentralbeckenProblemBauwerkNichtUmgebaut", resourceCulture);
            }
        }
        
        public static string AssistentFiktZentralbeckenProblemKeinDrosselabfluss {
            get {
                return ResourceManager.GetString("AssistentFiktZentralbeckenProblemKeinDrosselabfluss", resourceCulture);
            }
        }
        
        public static string AssistentFiktZentralbeckenProblemKeinPfad {
            get {
                return ResourceManager.GetString("AssistentFiktZentralbeckenProblemKeinPfad", resourceCulture);
            }
        }
        
        public static string AssistentFiktZentralbeckenProblemKeinZulauf {
            get {
                return ResourceManager.GetString("AssistentFiktZentralbeckenProblemKeinZulauf", resourceCulture);
            }
        }
        
        public static string AssistentFiktZentralbeckenProblemNichtUnterstuetzteElemente {
            get {
                return ResourceManager.GetString("AssistentFiktZentralbeckenProblemNichtUnterstuetzteElemente", resourceCulture);
            }
        }
        
        public static string AssistentFiktZentralbeckenStartbauwerke {
            get {
                return ResourceManager.GetString("AssistentFiktZentralbeckenStartbauwerke", resourceCulture);
            }
        }
        
        public static string AssistentFiktZentralbeckenTabDurchleitung {
            get {
                return ResourceManager.GetString("AssistentFiktZentralbeckenTabDurchleitung", resourceCulture);
            }
        }
        
        public static string AssistentFiktZentralbeckenUnbehandelteBauwerke {
            get {
                return ResourceManager.GetString("AssistentFiktZentralbeckenUnbehandelteBauwerke", resourceCulture);
            }
        }
        
        public static string AssistentFiktivesZentralbeckenAllgmFehler {
            get {
                return ResourceManager.GetString("AssistentFiktivesZentralbeckenAllgmFehler", resourceCulture);
            }
        }
        
        public static string AssistentFiktivesZentralbeckenException {
            get {
                return ResourceManager.GetString("AssistentFiktivesZentralbeckenException", resourceCulture);
            }
        }
        
        public static string AssistentFiktivesZentralbeckenPumpenName {
            get {
                return ResourceManager.GetString("AssistentFiktivesZentralbeckenPumpenName", resourceCulture);
            }
        }
        
        public static string Attributtabelle {
            get {
                return ResourceManager.GetString("Attributtabelle", resourceCulture);
            }
        }
        
        public static string AufzaehlungsModell {
            get {
                return ResourceManager.GetString("AufzaehlungsModell", resourceCulture);
            }
        }
        
        public static string AusModell {
            get {
                return ResourceManager.GetString("AusModell", resourceCulture);
            }
        }
        
        public static string Ausfuehren {
            get {
                return ResourceManager.GetString("Ausfuehren", resourceCulture);
            }
        }
        
        public static string AuslassGridZeitreiheWasserstand {
            get {
                return ResourceManager.GetString("AuslassGridZeitreiheWasserstand", resourceCulture);
            }
        }
        
        public static string AuslassGridZeitreiheZeit {
            get {
                return ResourceManager.GetString("AuslassGridZeitreiheZeit", resourceCulture);
            }
        }
        
        public static string AuslassStuetzpunkteGridEingabeZeit {
            get {
                return ResourceManager.GetString("AuslassStuetzpunkteGridEingabeZeit", resourceCulture);
            }
        }
        
        public static string AuslassStuetzpunkteGridNr {
            get {
                return ResourceManager.GetString("AuslassStuetzpunkteGridNr", resourceCulture);
            }
        }
        
        public static string AuslassStuetzpunkteGridWasserstand {
            get {
                return ResourceManager.GetString("AuslassStuetzpunkteGridWasserstand", resourceCulture);
            }
        }
        
        public static string AuslassStuetzpunkteGridZeit {
            get {
                return ResourceManager.GetString("AuslassStuetzpunkteGridZeit", resourceCulture);
            }
        }
        
        public static string AuslassZeitreiheGridEingabeWasserstand {
            get {
                return ResourceManager.GetString("AuslassZeitreiheGridEingabeWasserstand", resourceCulture);
            }
        }
        
        public static string AuslassZeitreiheGridEingabeZeitdauer {
            get {
                return ResourceManager.GetString("AuslassZeitreiheGridEingabeZeitdauer", resourceCulture);
            }
        }
        
        public static string AussengebietErstellen {
            get {
                return ResourceManager.GetString("AussengebietErstellen", resourceCulture);
            }
        }
        
        public static string AussengebietLoeschen {
            get {
                return ResourceManager.GetString("AussengebietLoeschen", resourceCulture);
            }
        }
        
        public static string Aussengebiete {
            get {
                return ResourceManager.GetString("Aussengebiete", resourceCulture);
            }
        }
        
        public static string Auswahl {
            get {
                return ResourceManager.GetString("Auswahl", resourceCulture);
            }
        }
        
        public static string AuswahlVerzeichnis {
            get {
                return ResourceManager.GetString("AuswahlVerzeichnis", resourceCulture);
            }
        }
        
        public static string AutoGenerEelVonGrobnetzAssi {
            get {
                return ResourceManager.GetString("AutoGenerEelVonGrobnetzAssi", resourceCulture);
            }
        }
        
        public static string Automatisch {
            get {
                return ResourceManager.GetString("Automatisch", resourceCulture);
            }
        }
        
        public static string Bauwerk {
            get {
                return ResourceManager.GetString("Bauwerk", resourceCulture);
            }
        }
        
        public static string BauwerkEndknoten {
            get {
                return ResourceManager.GetString("BauwerkEndknoten", resourceCulture);
            }
        }
        
        public static string Bemerkung {
            get {
                return ResourceManager.GetString("Bemerkung", resourceCulture);
            }
        }
        
        public static string BemessungBerechnungAbgeschlossen {
            get {
                return ResourceManager.GetString("BemessungBerechnungAbgeschlossen", resourceCulture);
            }
        }
        
        public static string BemessungErgebnisdatenbankLoeschen {
            get {
                return ResourceManager.GetString("BemessungErgebnisdatenbankLoeschen", resourceCulture);
            }
        }
        
        public static string BemessungFehlerBeimLöschenErgebnisdatenbank {
            get {
                return ResourceManager.GetString("BemessungFehlerBeimLöschenErgebnisdatenbank", resourceCulture);
            }
        }
        
        public static string BemessungSimulationLaeuft {
            get {
                return ResourceManager.GetString("BemessungSimulationLaeuft", resourceCulture);
            }
        }
        
        public static string BatchdateiErzeugt {
            get {
                return ResourceManager.GetString("BatchdateiErzeugt", resourceCulture);
            }
        }
        
        public static string BemessungErzeugt {
            get {
                return ResourceManager.GetString("BemessungErzeugt", resourceCulture);
            }
        }
        
        public static string BemessungVorhanden {
            get {
                return ResourceManager.GetString("BemessungVorhanden", resourceCulture);
            }
        }
        
        public static string BenoetigtSohlUndGelaendehoehe {
            get {
                return ResourceManager.GetString("BenoetigtSohlUndGelaendehoehe", resourceCulture);
            }
        }
        
        public static string BerNotMoeglich {
            get {
                return ResourceManager.GetString("BerNotMoeglich", resourceCulture);
            }
        }
        
        public static string BerechneHaltungsmittelpunkte_LogMeldung {
            get {
                return ResourceManager.GetString("BerechneHaltungsmittelpunkte_LogMeldung", resourceCulture);
            }
        }
        
        public static string Berechnungsansatz2D {
            get {
                return ResourceManager.GetString("Berechnungsansatz2D", resourceCulture);
            }
        }
        
        public static string BitteFlaechentypWaehlen {
            get {
                return ResourceManager.GetString("BitteFlaechentypWaehlen", resourceCulture);
            }
        }
        
        public static string BitteWaehlenAktion {
            get {
                return ResourceManager.GetString("BitteWaehlenAktion", resourceCulture);
            }
        }
        
        public static string BodenKlasseSatzWaehlen {
            get {
                return ResourceManager.GetString("BodenKlasseSatzWaehlen", resourceCulture);
            }
        }
        
        public static string BodenklasseExistiertNichtMehr {
            get {
                return ResourceManager.GetString("BodenklasseExistiertNichtMehr", resourceCulture);
            }
        }
        
        public static string Breite {
            get {
                return ResourceManager.GetString("Breite", resourceCulture);
            }
        }
        
        public static string CheckColumn {
            get {
                return ResourceManager.GetString("CheckColumn", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Clipboard {
            get {
                object obj = ResourceManager.GetObject("Clipboard", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string CmdAutoEinzelflaechenzuweisungHaltungenNichtBeruecksichtigt {
            get {
                return ResourceManager.GetString("CmdAutoEinzelflaechenzuweisungHaltungenNichtBeruecksichtigt", resourceCulture);
            }
        }
        
        public static string CmdAutoEinzelflächenZuweisungnVonNFlächenKonntenNicht {
            get {
                return ResourceManager.GetString("CmdAutoEinzelflächenZuweisungnVonNFlächenKonntenNicht", resourceCulture);
            }
        }
        
        public static string CmdAutoEinzelflächenzuweisungFlaecheKonnteNichtZugewiesenWerden {
            get {
                return ResourceManager.GetString("CmdAutoEinzelflächenzuweisungFlaecheKonnteNichtZugewiesenWerden", resourceCulture);
            }
        }
        
        public static string CmdAutoEinzelflächenzuweisungHaltungDefekt {
            get {
                return ResourceManager.GetString("CmdAutoEinzelflächenzuweisungHaltungDefekt", resourceCulture);
            }
        }
        
        public static string Content {
            get {
                return ResourceManager.GetString("Content", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Copy {
            get {
                object obj = ResourceManager.GetObject("Copy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string CopyErrorLine2Clipboard {
            get {
                return ResourceManager.GetString("CopyErrorLine2Clipboard", resourceCulture);
            }
        }
        
        public static string CreatedByAssiBodenCustom {
            get {
                return ResourceManager.GetString("CreatedByAssiBodenCustom", resourceCulture);
            }
        }
        
        public static string CsvFormatSeperatorKomma {
            get {
                return ResourceManager.GetString("CsvFormatSeperatorKomma", resourceCulture);
            }
        }
        
        public static string CsvFormatSeperatorSemikolon {
            get {
                return ResourceManager.GetString("CsvFormatSeperatorSemikolon", resourceCulture);
            }
        }
        
        public static string CsvFormatSeperatorTabulator {
            get {
                return ResourceManager.GetString("CsvFormatSeperatorTabulator", resourceCulture);
            }
        }
        
        public static string DarstellungsprofilMitNameExistiertBereits {
            get {
                return ResourceManager.GetString("DarstellungsprofilMitNameExistiertBereits", resourceCulture);
            }
        }
        
        public static string DasModellEnthaeltFehlerVorAusfuehrungAssistent {
            get {
                return ResourceManager.GetString("DasModellEnthaeltFehlerVorAusfuehrungAssistent", resourceCulture);
            }
        }
        
        public static string DasProjektKannNichtGespeichertWerdenDaNochObjektdialogeOhneNamen {
            get {
                return ResourceManager.GetString("DasProjektKannNichtGespeichertWerdenDaNochObjektdialogeOhneNamen", resourceCulture);
            }
        }
        
        public static string DateiFilterExportRegenMD {
            get {
                return ResourceManager.GetString("DateiFilterExportRegenMD", resourceCulture);
            }
        }
        
        public static string DateiFilterExportRegenUVF {
            get {
                return ResourceManager.GetString("DateiFilterExportRegenUVF", resourceCulture);
            }
        }
        
        public static string DateiFilterXML {
            get {
                return ResourceManager.GetString("DateiFilterXML", resourceCulture);
            }
        }
        
        public static string DateiKannNichtGefundenWerden {
            get {
                return ResourceManager.GetString("DateiKannNichtGefundenWerden", resourceCulture);
            }
        }
        
        public static string DateiKannNichtGeoeffnetWerden {
            get {
                return ResourceManager.GetString("DateiKannNichtGeoeffnetWerden", resourceCulture);
            }
        }
        
        public static string DateienNurVomSelbenTyp {
            get {
                return ResourceManager.GetString("DateienNurVomSelbenTyp", resourceCulture);
            }
        }
        
        public static string DateinamenEingeben {
            get {
                return ResourceManager.GetString("DateinamenEingeben", resourceCulture);
            }
        }
        
        public static string DatenbankGeschlossen {
            get {
                return ResourceManager.GetString("DatenbankGeschlossen", resourceCulture);
            }
        }
        
        public static string DatenimportQuelleKeinAttributPassendenTyps {
            get {
                return ResourceManager.GetString("DatenimportQuelleKeinAttributPassendenTyps", resourceCulture);
            }
        }
        
        public static string FrmDarstellungsprofileAssistentKeineEingabe {
            get {
                return ResourceManager.GetString("FrmDarstellungsprofileAssistentKeineEingabe", resourceCulture);
            }
        }
        
        public static string FrmDarstellungsprofileAssistentNumZeichenfolgeUngueltig {
            get {
                return ResourceManager.GetString("FrmDarstellungsprofileAssistentNumZeichenfolgeUngueltig", resourceCulture);
            }
        }
        
        public static string MeldungErlaubterWertebereich {
            get {
                return ResourceManager.GetString("MeldungErlaubterWertebereich", resourceCulture);
            }
        }
        
        public static string MussGroesserSeinAls {
            get {
                return ResourceManager.GetString("MussGroesserSeinAls", resourceCulture);
            }
        }
        
        public static string StrichtypDurchgezogen {
            get {
                return ResourceManager.GetString("StrichtypDurchgezogen", resourceCulture);
            }
        }
        
        public static string StrichtypGepunktet {
            get {
                return ResourceManager.GetString("StrichtypGepunktet", resourceCulture);
            }
        }
        
        public static string StrichtypGestrichelt {
            get {
                return ResourceManager.GetString("StrichtypGestrichelt", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap _2ClickTranslation_16x {
            get {
                object obj = ResourceManager.GetObject("_2ClickTranslation_16x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}

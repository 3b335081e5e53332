namespace Evdania.HE_Editor.Core.Properties {
    public partial class Resources {
        
        public static string FilterRegenImport {
            get {
                return ResourceManager.GetString("FilterRegenImport", resourceCulture);
            }
        }
        
        public static string Flaeche {
            get {
                return ResourceManager.GetString("Flaeche", resourceCulture);
            }
        }
        
        public static string Flaeche_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Flaeche_AbkFuerTooltip", resourceCulture);
            }
        }
        
        public static string FlaecheDurchlaessig {
            get {
                return ResourceManager.GetString("FlaecheDurchlaessig", resourceCulture);
            }
        }
        
        public static string FlaecheFlurstueckAutomZuweisen {
            get {
                return ResourceManager.GetString("FlaecheFlurstueckAutomZuweisen", resourceCulture);
            }
        }
        
        public static string FlaecheLoeschen {
            get {
                return ResourceManager.GetString("FlaecheLoeschen", resourceCulture);
            }
        }
        
        public static string FlaecheMulde {
            get {
                return ResourceManager.GetString("FlaecheMulde", resourceCulture);
            }
        }
        
        public static string Flaechen {
            get {
                return ResourceManager.GetString("Flaechen", resourceCulture);
            }
        }
        
        public static string FlaechenAssiWertBenoetigt {
            get {
                return ResourceManager.GetString("FlaechenAssiWertBenoetigt", resourceCulture);
            }
        }
        
        public static string FlaechenAuswaehlen {
            get {
                return ResourceManager.GetString("FlaechenAuswaehlen", resourceCulture);
            }
        }
        
        public static string FlaechenErzeugen {
            get {
                return ResourceManager.GetString("FlaechenErzeugen", resourceCulture);
            }
        }
        
        public static string FlaechenErzeugt {
            get {
                return ResourceManager.GetString("FlaechenErzeugt", resourceCulture);
            }
        }
        
        public static string FlaecheRigole {
            get {
                return ResourceManager.GetString("FlaecheRigole", resourceCulture);
            }
        }
        
        public static string FlaecheUndurchlaessig {
            get {
                return ResourceManager.GetString("FlaecheUndurchlaessig", resourceCulture);
            }
        }
        
        public static string FlaecheVersickerung {
            get {
                return ResourceManager.GetString("FlaecheVersickerung", resourceCulture);
            }
        }
        
        public static string Fliesszeit {
            get {
                return ResourceManager.GetString("Fliesszeit", resourceCulture);
            }
        }
        
        public static string FliesszeitAngeben {
            get {
                return ResourceManager.GetString("FliesszeitAngeben", resourceCulture);
            }
        }
        
        public static string FlurstueckBefestigungsgrad {
            get {
                return ResourceManager.GetString("FlurstueckBefestigungsgrad", resourceCulture);
            }
        }
        
        public static string Flurstuecke {
            get {
                return ResourceManager.GetString("Flurstuecke", resourceCulture);
            }
        }
        
        public static string FlurstueckEinzelflaechen {
            get {
                return ResourceManager.GetString("FlurstueckEinzelflaechen", resourceCulture);
            }
        }
        
        public static string FlurstueckLoeschen {
            get {
                return ResourceManager.GetString("FlurstueckLoeschen", resourceCulture);
            }
        }
        
        public static string FormatZwischenablageNichtPassend {
            get {
                return ResourceManager.GetString("FormatZwischenablageNichtPassend", resourceCulture);
            }
        }
        
        public static string Frage {
            get {
                return ResourceManager.GetString("Frage", resourceCulture);
            }
        }
        
        public static string Frage_alleHaltungslaengenAktualisieren {
            get {
                return ResourceManager.GetString("Frage_alleHaltungslaengenAktualisieren", resourceCulture);
            }
        }
        
        public static string FrageAllenElementenWertZuweisen {
            get {
                return ResourceManager.GetString("FrageAllenElementenWertZuweisen", resourceCulture);
            }
        }
        
        public static string FrageBatchBeenden {
            get {
                return ResourceManager.GetString("FrageBatchBeenden", resourceCulture);
            }
        }
        
        public static string FrageBatchBeenden2 {
            get {
                return ResourceManager.GetString("FrageBatchBeenden2", resourceCulture);
            }
        }
        
        public static string FrageBeiFehlerSofortAbbrechen {
            get {
                return ResourceManager.GetString("FrageBeiFehlerSofortAbbrechen", resourceCulture);
            }
        }
        
        public static string FrageCancelAction {
            get {
                return ResourceManager.GetString("FrageCancelAction", resourceCulture);
            }
        }
        
        public static string FrageFortfahren {
            get {
                return ResourceManager.GetString("FrageFortfahren", resourceCulture);
            }
        }
        
        public static string FrageGeaenderteDBspeichern {
            get {
                return ResourceManager.GetString("FrageGeaenderteDBspeichern", resourceCulture);
            }
        }
        
        public static string FrageProfilStandadisieren {
            get {
                return ResourceManager.GetString("FrageProfilStandadisieren", resourceCulture);
            }
        }
        
        public static string FrageResetDatenKostra {
            get {
                return ResourceManager.GetString("FrageResetDatenKostra", resourceCulture);
            }
        }
        
        public static string FrageSpeichernTitel {
            get {
                return ResourceManager.GetString("FrageSpeichernTitel", resourceCulture);
            }
        }
        
        public static string FrageWirklichAbbrechen {
            get {
                return ResourceManager.GetString("FrageWirklichAbbrechen", resourceCulture);
            }
        }
        
        public static string FrageZeichnungAktualisieren {
            get {
                return ResourceManager.GetString("FrageZeichnungAktualisieren", resourceCulture);
            }
        }
        
        public static string FreiesWasserAnfang {
            get {
                return ResourceManager.GetString("FreiesWasserAnfang", resourceCulture);
            }
        }
        
        public static string FreieWasserKap {
            get {
                return ResourceManager.GetString("FreieWasserKap", resourceCulture);
            }
        }
        
        public static string FrmAbflussparameterKonnteAbhaengigeObjekteNichtBestimmen {
            get {
                return ResourceManager.GetString("FrmAbflussparameterKonnteAbhaengigeObjekteNichtBestimmen", resourceCulture);
            }
        }
        
        public static string FrmEinfaerbenDlgEnumWert {
            get {
                return ResourceManager.GetString("FrmEinfaerbenDlgEnumWert", resourceCulture);
            }
        }
        
        public static string FrmEZGAssistentNoWeight {
            get {
                return ResourceManager.GetString("FrmEZGAssistentNoWeight", resourceCulture);
            }
        }
        
        public static string FrmFlaeche_FlaechengroesseAktualisiert {
            get {
                return ResourceManager.GetString("FrmFlaeche_FlaechengroesseAktualisiert", resourceCulture);
            }
        }
        
        public static string FrmFlaeche_ZuordnungGeaendert {
            get {
                return ResourceManager.GetString("FrmFlaeche_ZuordnungGeaendert", resourceCulture);
            }
        }
        
        public static string FrmFließwegAssistentKeinZufluss {
            get {
                return ResourceManager.GetString("FrmFließwegAssistentKeinZufluss", resourceCulture);
            }
        }
        
        public static string FrmGrobnetzAssistentVerarbeitungAbgeschlossen {
            get {
                return ResourceManager.GetString("FrmGrobnetzAssistentVerarbeitungAbgeschlossen", resourceCulture);
            }
        }
        
        public static string FrmGrobnetzAssistentVorher {
            get {
                return ResourceManager.GetString("FrmGrobnetzAssistentVorher", resourceCulture);
            }
        }
        
        public static string FrmGrobnetztAssistentNachher {
            get {
                return ResourceManager.GetString("FrmGrobnetztAssistentNachher", resourceCulture);
            }
        }
        
        public static string FrmGruppe {
            get {
                return ResourceManager.GetString("FrmGruppe", resourceCulture);
            }
        }
        
        public static string FrmGruppe_Designer {
            get {
                return ResourceManager.GetString("FrmGruppe_Designer", resourceCulture);
            }
        }
        
        public static string FrmGruppe1 {
            get {
                return ResourceManager.GetString("FrmGruppe1", resourceCulture);
            }
        }
        
        public static string FrmGruppeAusCSVFehlerImProblembericht {
            get {
                return ResourceManager.GetString("FrmGruppeAusCSVFehlerImProblembericht", resourceCulture);
            }
        }
        
        public static string FrmGruppeAusCSVKeinElementGefunden {
            get {
                return ResourceManager.GetString("FrmGruppeAusCSVKeinElementGefunden", resourceCulture);
            }
        }
        
        public static string FrmGruppeAusCSVTextEnthaeltTrennzeichenNicht {
            get {
                return ResourceManager.GetString("FrmGruppeAusCSVTextEnthaeltTrennzeichenNicht", resourceCulture);
            }
        }
        
        public static string FrmGruppeTextImportTrennzeichenKomma {
            get {
                return ResourceManager.GetString("FrmGruppeTextImportTrennzeichenKomma", resourceCulture);
            }
        }
        
        public static string FrmGruppeTextImportTrennzeichenLeerzeichen {
            get {
                return ResourceManager.GetString("FrmGruppeTextImportTrennzeichenLeerzeichen", resourceCulture);
            }
        }
        
        public static string FrmGruppeTextImportTrennzeichenSemikolon {
            get {
                return ResourceManager.GetString("FrmGruppeTextImportTrennzeichenSemikolon", resourceCulture);
            }
        }
        
        public static string FrmGruppeTextImportTrennzeichenTabulator {
            get {
                return ResourceManager.GetString("FrmGruppeTextImportTrennzeichenTabulator", resourceCulture);
            }
        }
        
        public static string FrmGruppeTextImportTrennzeichenUnixZeilenumbruch {
            get {
                return ResourceManager.GetString("FrmGruppeTextImportTrennzeichenUnixZeilenumbruch", resourceCulture);
            }
        }
        
        public static string FrmGruppeTextImportTrennzeichenZeilenumbruch {
            get {
                return ResourceManager.GetString("FrmGruppeTextImportTrennzeichenZeilenumbruch", resourceCulture);
            }
        }
        
        public static string FrmKnotenKeineDEMHoehendaten {
            get {
                return ResourceManager.GetString("FrmKnotenKeineDEMHoehendaten", resourceCulture);
            }
        }
        
        public static string FrmLaengsteFliesszeitAssistentStartknotenNichtGefunden {
            get {
                return ResourceManager.GetString("FrmLaengsteFliesszeitAssistentStartknotenNichtGefunden", resourceCulture);
            }
        }
        
        public static string FrmLaengsteFliesszeitAssistentStartknotenNichtInGruppe {
            get {
                return ResourceManager.GetString("FrmLaengsteFliesszeitAssistentStartknotenNichtInGruppe", resourceCulture);
            }
        }
        
        public static string FrmLaengsteFliesszeitProgressFormText {
            get {
                return ResourceManager.GetString("FrmLaengsteFliesszeitProgressFormText", resourceCulture);
            }
        }
        
        public static string FrmLaengsteFliesszeitProzessierteStartknoten {
            get {
                return ResourceManager.GetString("FrmLaengsteFliesszeitProzessierteStartknoten", resourceCulture);
            }
        }
        
        public static string FrmLaengsteFliesszeitSchachtRefsFehlen {
            get {
                return ResourceManager.GetString("FrmLaengsteFliesszeitSchachtRefsFehlen", resourceCulture);
            }
        }
        
        public static string FrmLaengsteFliesszeitSchachtRefsFehlenInGruppe {
            get {
                return ResourceManager.GetString("FrmLaengsteFliesszeitSchachtRefsFehlenInGruppe", resourceCulture);
            }
        }
        
        public static string FrmLaengsteFliesszeitVerbleibendeZeit {
            get {
                return ResourceManager.GetString("FrmLaengsteFliesszeitVerbleibendeZeit", resourceCulture);
            }
        }
        
        public static string FrmLaengteFliesszeit_EinfaerbungenVorhanden {
            get {
                return ResourceManager.GetString("FrmLaengteFliesszeit_EinfaerbungenVorhanden", resourceCulture);
            }
        }
        
        public static string FrmNetzImport_SourceIdbfKBSNone {
            get {
                return ResourceManager.GetString("FrmNetzImport_SourceIdbfKBSNone", resourceCulture);
            }
        }
        
        public static string FrmNetzImport_SrcISYBAUTooManyKBS {
            get {
                return ResourceManager.GetString("FrmNetzImport_SrcISYBAUTooManyKBS", resourceCulture);
            }
        }
        
        public static string FrmNetzImport_SrcISYBAUWrongCRSLage {
            get {
                return ResourceManager.GetString("FrmNetzImport_SrcISYBAUWrongCRSLage", resourceCulture);
            }
        }
        
        public static string frmRegenraster_btnCheck {
            get {
                return ResourceManager.GetString("frmRegenraster_btnCheck", resourceCulture);
            }
        }
        
        public static string frmRegenraster_btnTranslation {
            get {
                return ResourceManager.GetString("frmRegenraster_btnTranslation", resourceCulture);
            }
        }
        
        public static string FrmResultFavorites_Title {
            get {
                return ResourceManager.GetString("FrmResultFavorites_Title", resourceCulture);
            }
        }
        
        public static string FrmSubgraphAssistentNoPrecedessors {
            get {
                return ResourceManager.GetString("FrmSubgraphAssistentNoPrecedessors", resourceCulture);
            }
        }
        
        public static string FrmSubgraphAssistentProgress {
            get {
                return ResourceManager.GetString("FrmSubgraphAssistentProgress", resourceCulture);
            }
        }
        
        public static string FrmZebevUebernahmeGrid_BreiteAlt {
            get {
                return ResourceManager.GetString("FrmZebevUebernahmeGrid_BreiteAlt", resourceCulture);
            }
        }
        
        public static string FrmZebevUebernahmeGrid_BreiteNeu {
            get {
                return ResourceManager.GetString("FrmZebevUebernahmeGrid_BreiteNeu", resourceCulture);
            }
        }
        
        public static string FrmZebevUebernahmeGrid_Geaendert {
            get {
                return ResourceManager.GetString("FrmZebevUebernahmeGrid_Geaendert", resourceCulture);
            }
        }
        
        public static string FrmZebevUebernahmeGrid_Haltung {
            get {
                return ResourceManager.GetString("FrmZebevUebernahmeGrid_Haltung", resourceCulture);
            }
        }
        
        public static string FrmZebevUebernahmeGrid_HoeheAlt {
            get {
                return ResourceManager.GetString("FrmZebevUebernahmeGrid_HoeheAlt", resourceCulture);
            }
        }
        
        public static string FrmZebevUebernahmeGrid_HoeheNeu {
            get {
                return ResourceManager.GetString("FrmZebevUebernahmeGrid_HoeheNeu", resourceCulture);
            }
        }
        
        public static string FrmZebevUebernahmeGrid_OK {
            get {
                return ResourceManager.GetString("FrmZebevUebernahmeGrid_OK", resourceCulture);
            }
        }
        
        public static string FrmZebevUebernahmeGrid_old {
            get {
                return ResourceManager.GetString("FrmZebevUebernahmeGrid_old", resourceCulture);
            }
        }
        
        public static string FrmZebevUebernahmeGrid_Profiltyp {
            get {
                return ResourceManager.GetString("FrmZebevUebernahmeGrid_Profiltyp", resourceCulture);
            }
        }
        
        public static string FromShapefile {
            get {
                return ResourceManager.GetString("FromShapefile", resourceCulture);
            }
        }
        
        public static string Gefaelle_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Gefaelle_AbkFuerTooltip", resourceCulture);
            }
        }
        
        public static string Gefiltert {
            get {
                return ResourceManager.GetString("Gefiltert", resourceCulture);
            }
        }
        
        public static string Gelaendehoehe_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Gelaendehoehe_AbkFuerTooltip", resourceCulture);
            }
        }
        
        public static string GeomFlaecheUebernehmen {
            get {
                return ResourceManager.GetString("GeomFlaecheUebernehmen", resourceCulture);
            }
        }
        
        public static string Gesamt {
            get {
                return ResourceManager.GetString("Gesamt", resourceCulture);
            }
        }
        
        public static string Geschlossen {
            get {
                return ResourceManager.GetString("Geschlossen", resourceCulture);
            }
        }
        
        public static string GISDatenuebernahmeCmboFormatStr {
            get {
                return ResourceManager.GetString("GISDatenuebernahmeCmboFormatStr", resourceCulture);
            }
        }
        
        public static string GISDatenuebernahmeDatenfehler {
            get {
                return ResourceManager.GetString("GISDatenuebernahmeDatenfehler", resourceCulture);
            }
        }
        
        public static string GISDatenuebernahmeErfolgreich {
            get {
                return ResourceManager.GetString("GISDatenuebernahmeErfolgreich", resourceCulture);
            }
        }
        
        public static string GN_AnzahlHaltungenLaengeKleinGleich0 {
            get {
                return ResourceManager.GetString("GN_AnzahlHaltungenLaengeKleinGleich0", resourceCulture);
            }
        }
        
        public static string GN_AnzahlKuzeHaltungenUntersucht {
            get {
                return ResourceManager.GetString("GN_AnzahlKuzeHaltungenUntersucht", resourceCulture);
            }
        }
        
        public static string GN_AnzHaltAnSoSu {
            get {
                return ResourceManager.GetString("GN_AnzHaltAnSoSu", resourceCulture);
            }
        }
        
        public static string GN_BeginStrangAnfangsHaltung {
            get {
                return ResourceManager.GetString("GN_BeginStrangAnfangsHaltung", resourceCulture);
            }
        }
        
        public static string GN_ErmSohlDiffNichtMoeglGemSchacht {
            get {
                return ResourceManager.GetString("GN_ErmSohlDiffNichtMoeglGemSchacht", resourceCulture);
            }
        }
        
        public static string GN_ErsatzEinzeilenleiterErstellt {
            get {
                return ResourceManager.GetString("GN_ErsatzEinzeilenleiterErstellt", resourceCulture);
            }
        }
        
        public static string GN_FehlerQuerschnBerechnHaltung {
            get {
                return ResourceManager.GetString("GN_FehlerQuerschnBerechnHaltung", resourceCulture);
            }
        }
        
        public static string GN_FindeZuVerbHaltung {
            get {
                return ResourceManager.GetString("GN_FindeZuVerbHaltung", resourceCulture);
            }
        }
        
        public static string GN_FuegeStrangHaltungZu {
            get {
                return ResourceManager.GetString("GN_FuegeStrangHaltungZu", resourceCulture);
            }
        }
        
        public static string GN_HaltKeineVorgaenger {
            get {
                return ResourceManager.GetString("GN_HaltKeineVorgaenger", resourceCulture);
            }
        }
        
        public static string GN_HaltKeineVorgaengerKuerzerAls {
            get {
                return ResourceManager.GetString("GN_HaltKeineVorgaengerKuerzerAls", resourceCulture);
            }
        }
        
        public static string GN_HaltKriterienAbwDnZuHalt {
            get {
                return ResourceManager.GetString("GN_HaltKriterienAbwDnZuHalt", resourceCulture);
            }
        }
        
        public static string GN_HaltModellNichtInResult {
            get {
                return ResourceManager.GetString("GN_HaltModellNichtInResult", resourceCulture);
            }
        }
        
        public static string GN_HaltNichtGelSoNichtInGruppe {
            get {
                return ResourceManager.GetString("GN_HaltNichtGelSoNichtInGruppe", resourceCulture);
            }
        }
        
        public static string GN_HaltNichtKriterienAbwDn {
            get {
                return ResourceManager.GetString("GN_HaltNichtKriterienAbwDn", resourceCulture);
            }
        }
        
        public static string GN_HaltNichtKriterienAbwDnZuHalt {
            get {
                return ResourceManager.GetString("GN_HaltNichtKriterienAbwDnZuHalt", resourceCulture);
            }
        }
        
        public static string GN_HaltNichtKriterienAbwSohleBeiLaenge {
            get {
                return ResourceManager.GetString("GN_HaltNichtKriterienAbwSohleBeiLaenge", resourceCulture);
            }
        }
        
        public static string GN_HaltNichtKriterienAbwSohleHaltLaenge {
            get {
                return ResourceManager.GetString("GN_HaltNichtKriterienAbwSohleHaltLaenge", resourceCulture);
            }
        }
        
        public static string GN_HaltNichtKriterienKnotenIstSpeicher {
            get {
                return ResourceManager.GetString("GN_HaltNichtKriterienKnotenIstSpeicher", resourceCulture);
            }
        }
        
        public static string GN_HaltNichtKriterienKnotGehoertIstMessel {
            get {
                return ResourceManager.GetString("GN_HaltNichtKriterienKnotGehoertIstMessel", resourceCulture);
            }
        }
        
        public static string GN_HaltNichtKriterienKnotGehoertZuBW {
            get {
                return ResourceManager.GetString("GN_HaltNichtKriterienKnotGehoertZuBW", resourceCulture);
            }
        }
        
        public static string GN_HaltNichtKriterienSBWanKnoten {
            get {
                return ResourceManager.GetString("GN_HaltNichtKriterienSBWanKnoten", resourceCulture);
            }
        }
        
        public static string GN_HaltNichtKriterienXAbgehHaltAnKnoten {
            get {
                return ResourceManager.GetString("GN_HaltNichtKriterienXAbgehHaltAnKnoten", resourceCulture);
            }
        }
        
        public static string GN_HaltNichtKriterienXHaltAnKnoten {
            get {
                return ResourceManager.GetString("GN_HaltNichtKriterienXHaltAnKnoten", resourceCulture);
            }
        }
        
        public static string GN_HaltungAnKreuzungsPunktNichtVerb {
            get {
                return ResourceManager.GetString("GN_HaltungAnKreuzungsPunktNichtVerb", resourceCulture);
            }
        }
        
        public static string GN_HaltungGehNichtZuEinemBw {
            get {
                return ResourceManager.GetString("GN_HaltungGehNichtZuEinemBw", resourceCulture);
            }
        }
        
        public static string GN_HaltungHatSchachtObMitMesselem {
            get {
                return ResourceManager.GetString("GN_HaltungHatSchachtObMitMesselem", resourceCulture);
            }
        }
        
        public static string GN_HaltungIstMesselement {
            get {
                return ResourceManager.GetString("GN_HaltungIstMesselement", resourceCulture);
            }
        }
        
        public static string GN_HaltungNichtInGruppe {
            get {
                return ResourceManager.GetString("GN_HaltungNichtInGruppe", resourceCulture);
            }
        }
        
        public static string GN_HaltungVonObenGefunden {
            get {
                return ResourceManager.GetString("GN_HaltungVonObenGefunden", resourceCulture);
            }
        }
        
        public static string GN_HaltungVonUntenGefunden {
            get {
                return ResourceManager.GetString("GN_HaltungVonUntenGefunden", resourceCulture);
            }
        }
        
        public static string GN_KeineZuVerbHaltungGefunden {
            get {
                return ResourceManager.GetString("GN_KeineZuVerbHaltungGefunden", resourceCulture);
            }
        }
        
        public static string GN_KnotVonHaltIsMesselem {
            get {
                return ResourceManager.GetString("GN_KnotVonHaltIsMesselem", resourceCulture);
            }
        }
        
        public static string GN_LoescheHaltung {
            get {
                return ResourceManager.GetString("GN_LoescheHaltung", resourceCulture);
            }
        }
        
        public static string GN_LoescheHaltungUndSchacht {
            get {
                return ResourceManager.GetString("GN_LoescheHaltungUndSchacht", resourceCulture);
            }
        }
        
        public static string GN_LoescheSchacht {
            get {
                return ResourceManager.GetString("GN_LoescheSchacht", resourceCulture);
            }
        }
        
        public static string GN_MeldHaltungQuerschnGreaterThen {
            get {
                return ResourceManager.GetString("GN_MeldHaltungQuerschnGreaterThen", resourceCulture);
            }
        }
        
        public static string GN_PrioFiktiveSchaechte {
            get {
                return ResourceManager.GetString("GN_PrioFiktiveSchaechte", resourceCulture);
            }
        }
        
        public static string GN_PrioKreuzungVermeiden {
            get {
                return ResourceManager.GetString("GN_PrioKreuzungVermeiden", resourceCulture);
            }
        }
        
        public static string GN_SchachtNichtInGruppe {
            get {
                return ResourceManager.GetString("GN_SchachtNichtInGruppe", resourceCulture);
            }
        }
        
        public static string GN_SchachtVonHaltungNichtInGruppe {
            get {
                return ResourceManager.GetString("GN_SchachtVonHaltungNichtInGruppe", resourceCulture);
            }
        }
        
        public static string GN_SiedlungsTypNichtGesetzt {
            get {
                return ResourceManager.GetString("GN_SiedlungsTypNichtGesetzt", resourceCulture);
            }
        }
        
        public static string GN_StepHaltungSchonAbgearb {
            get {
                return ResourceManager.GetString("GN_StepHaltungSchonAbgearb", resourceCulture);
            }
        }
        
        public static string GN_StrangMitHaltKnotHatMehrAls2AbgehKant {
            get {
                return ResourceManager.GetString("GN_StrangMitHaltKnotHatMehrAls2AbgehKant", resourceCulture);
            }
        }
        
        public static string GN_StrangMitHaltKnotHatMehrAls2VerbKant {
            get {
                return ResourceManager.GetString("GN_StrangMitHaltKnotHatMehrAls2VerbKant", resourceCulture);
            }
        }
        
        public static string GN_StrangMitHaltungEnthaeltRinge {
            get {
                return ResourceManager.GetString("GN_StrangMitHaltungEnthaeltRinge", resourceCulture);
            }
        }
        
        public static string GN_StrangMitNur1Haltung {
            get {
                return ResourceManager.GetString("GN_StrangMitNur1Haltung", resourceCulture);
            }
        }
        
        public static string GN_StrangWegenRegelnNichtAngeschl {
            get {
                return ResourceManager.GetString("GN_StrangWegenRegelnNichtAngeschl", resourceCulture);
            }
        }
        
        public static string GN_UntersKannVerbindenObenUnten {
            get {
                return ResourceManager.GetString("GN_UntersKannVerbindenObenUnten", resourceCulture);
            }
        }
        
        public static string GN_ZeitmusterNichtGleich {
            get {
                return ResourceManager.GetString("GN_ZeitmusterNichtGleich", resourceCulture);
            }
        }
        
        public static string GridNr {
            get {
                return ResourceManager.GetString("GridNr", resourceCulture);
            }
        }
        
        public static string Grobnetz {
            get {
                return ResourceManager.GetString("Grobnetz", resourceCulture);
            }
        }
        
        public static string GrobnetzAssistentKeinEinzeleinleiterErzeugt {
            get {
                return ResourceManager.GetString("GrobnetzAssistentKeinEinzeleinleiterErzeugt", resourceCulture);
            }
        }
        
        public static string Gruppe {
            get {
                return ResourceManager.GetString("Gruppe", resourceCulture);
            }
        }
        
        public static string GruppeAusPruefung {
            get {
                return ResourceManager.GetString("GruppeAusPruefung", resourceCulture);
            }
        }
        
        public static string GruppeEinfaerbenKaName {
            get {
                return ResourceManager.GetString("GruppeEinfaerbenKaName", resourceCulture);
            }
        }
        
        public static string GruppeEinfaerbenKaPrefix {
            get {
                return ResourceManager.GetString("GruppeEinfaerbenKaPrefix", resourceCulture);
            }
        }
        
        public static string GruppeEntfernen {
            get {
                return ResourceManager.GetString("GruppeEntfernen", resourceCulture);
            }
        }
        
        public static string GruppeErzeugenKeinName {
            get {
                return ResourceManager.GetString("GruppeErzeugenKeinName", resourceCulture);
            }
        }
        
        public static string GruppeErzeugt {
            get {
                return ResourceManager.GetString("GruppeErzeugt", resourceCulture);
            }
        }
        
        public static string GruppeExistiert {
            get {
                return ResourceManager.GetString("GruppeExistiert", resourceCulture);
            }
        }
        
        public static string GruppeLoeschen {
            get {
                return ResourceManager.GetString("GruppeLoeschen", resourceCulture);
            }
        }
        
        public static string Gruppen {
            get {
                return ResourceManager.GetString("Gruppen", resourceCulture);
            }
        }
        
        public static string GruppeNameExistiertSchon {
            get {
                return ResourceManager.GetString("GruppeNameExistiertSchon", resourceCulture);
            }
        }
        
        public static string GruppeNameZuLang {
            get {
                return ResourceManager.GetString("GruppeNameZuLang", resourceCulture);
            }
        }
        
        public static string GruppenfremdeLoeschen {
            get {
                return ResourceManager.GetString("GruppenfremdeLoeschen", resourceCulture);
            }
        }
        
        public static string GruppenNameNichtEindeutig_1 {
            get {
                return ResourceManager.GetString("GruppenNameNichtEindeutig_1", resourceCulture);
            }
        }
        
        public static string GruppenNameNichtEindeutig_2 {
            get {
                return ResourceManager.GetString("GruppenNameNichtEindeutig_2", resourceCulture);
            }
        }
        
        public static string GruppenNameNichtEindeutig_3 {
            get {
                return ResourceManager.GetString("GruppenNameNichtEindeutig_3", resourceCulture);
            }
        }
        
        public static string GruppenNameNichtEindeutig_4 {
            get {
                return ResourceManager.GetString("GruppenNameNichtEindeutig_4", resourceCulture);
            }
        }
        
        public static string GruppenNameNichtEindeutig_Titel {
            get {
                return ResourceManager.GetString("GruppenNameNichtEindeutig_Titel", resourceCulture);
            }
        }
        
        public static string GruppennameUngueltig {
            get {
                return ResourceManager.GetString("GruppennameUngueltig", resourceCulture);
            }
        }
        
        public static string GruppenNameWirdZuLang {
            get {
                return ResourceManager.GetString("GruppenNameWirdZuLang", resourceCulture);
            }
        }
        
        public static string GruppenPruefungKeineGruppeAusgewaehlt_MsgBox {
            get {
                return ResourceManager.GetString("GruppenPruefungKeineGruppeAusgewaehlt_MsgBox", resourceCulture);
            }
        }
        
        public static string GruppenPruefungKeinEindeutigerGruppenname_Msg {
            get {
                return ResourceManager.GetString("GruppenPruefungKeinEindeutigerGruppenname_Msg", resourceCulture);
            }
        }
        
        public static string GruppenUndAenderungenDerVariante {
            get {
                return ResourceManager.GetString("GruppenUndAenderungenDerVariante", resourceCulture);
            }
        }
        
        public static string GruppierungKonfiguration {
            get {
                return ResourceManager.GetString("GruppierungKonfiguration", resourceCulture);
            }
        }
        
        public static string GZAngeschlosseneFlaecheLoeschen {
            get {
                return ResourceManager.GetString("GZAngeschlosseneFlaecheLoeschen", resourceCulture);
            }
        }
        
        public static string GZAngeschlosseneFlaechenLoeschen {
            get {
                return ResourceManager.GetString("GZAngeschlosseneFlaechenLoeschen", resourceCulture);
            }
        }
        
        public static string GZLoeschenZuordnung {
            get {
                return ResourceManager.GetString("GZLoeschenZuordnung", resourceCulture);
            }
        }
        
        public static string Haltung {
            get {
                return ResourceManager.GetString("Haltung", resourceCulture);
            }
        }
        
        public static string Haltung_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Haltung_AbkFuerTooltip", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Haltung1 {
            get {
                object obj = ResourceManager.GetObject("Haltung1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Haltungen {
            get {
                return ResourceManager.GetString("Haltungen", resourceCulture);
            }
        }
        
        public static string HaltungenAuswaehlen {
            get {
                return ResourceManager.GetString("HaltungenAuswaehlen", resourceCulture);
            }
        }
        
        public static string HaltungenMitFehlernVorhanden {
            get {
                return ResourceManager.GetString("HaltungenMitFehlernVorhanden", resourceCulture);
            }
        }
        
        public static string HaltungHatHaltungsflaeche {
            get {
                return ResourceManager.GetString("HaltungHatHaltungsflaeche", resourceCulture);
            }
        }
        
        public static string HaltungsflaecheEmpirisch {
            get {
                return ResourceManager.GetString("HaltungsflaecheEmpirisch", resourceCulture);
            }
        }
        
        public static string HBSerfolgreichGeaendert {
            get {
                return ResourceManager.GetString("HBSerfolgreichGeaendert", resourceCulture);
            }
        }
        
        public static string HE_Editor {
            get {
                return ResourceManager.GetString("HE_Editor", resourceCulture);
            }
        }
    }
}

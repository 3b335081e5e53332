// The part's resource class, which is missing in the tree: written from the names its callers read
// (texts in Resources.resx; those 056 holds under the same name taken from there).
namespace Evdania.HE_Editor.Properties {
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
                    resourceMan = new global::System.Resources.ResourceManager("Evdania.HE_Editor.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string AboutText {
            get {
                return ResourceManager.GetString("AboutText", resourceCulture);
            }
        }

        internal static string Abwasserart_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Abwasserart_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string Alle {
            get {
                return ResourceManager.GetString("Alle", resourceCulture);
            }
        }

        internal static string AlleDateien {
            get {
                return ResourceManager.GetString("AlleDateien", resourceCulture);
            }
        }

        internal static string Anzahl {
            get {
                return ResourceManager.GetString("Anzahl", resourceCulture);
            }
        }

        internal static string Anzahl2 {
            get {
                return ResourceManager.GetString("Anzahl2", resourceCulture);
            }
        }

        internal static string AnzahlEiner {
            get {
                return ResourceManager.GetString("AnzahlEiner", resourceCulture);
            }
        }

        internal static string ArbeitAusfuehren {
            get {
                return ResourceManager.GetString("ArbeitAusfuehren", resourceCulture);
            }
        }

        internal static string BeispieldatenAkt_1 {
            get {
                return ResourceManager.GetString("BeispieldatenAkt_1", resourceCulture);
            }
        }

        internal static string BeispieldatenAkt_21 {
            get {
                return ResourceManager.GetString("BeispieldatenAkt_21", resourceCulture);
            }
        }

        internal static string BeispieldatenAkt_22 {
            get {
                return ResourceManager.GetString("BeispieldatenAkt_22", resourceCulture);
            }
        }

        internal static string BeispieldatenAkt_Done {
            get {
                return ResourceManager.GetString("BeispieldatenAkt_Done", resourceCulture);
            }
        }

        internal static string BeispieldatenAkt_Stop {
            get {
                return ResourceManager.GetString("BeispieldatenAkt_Stop", resourceCulture);
            }
        }

        internal static string BeispieldatenFehlenInInstall {
            get {
                return ResourceManager.GetString("BeispieldatenFehlenInInstall", resourceCulture);
            }
        }

        internal static string Bilddateien {
            get {
                return ResourceManager.GetString("Bilddateien", resourceCulture);
            }
        }

        internal static string CbNetzImport_He6Net {
            get {
                return ResourceManager.GetString("CbNetzImport_He6Net", resourceCulture);
            }
        }

        internal static string CbNetzImport_He6extpar {
            get {
                return ResourceManager.GetString("CbNetzImport_He6extpar", resourceCulture);
            }
        }

        internal static string CbNetzImport_He6mdb {
            get {
                return ResourceManager.GetString("CbNetzImport_He6mdb", resourceCulture);
            }
        }

        internal static string CbNetzImport_He7erg {
            get {
                return ResourceManager.GetString("CbNetzImport_He7erg", resourceCulture);
            }
        }

        internal static string CbNetzImport_He7mod {
            get {
                return ResourceManager.GetString("CbNetzImport_He7mod", resourceCulture);
            }
        }

        internal static string CbNetzImport_Isy2006 {
            get {
                return ResourceManager.GetString("CbNetzImport_Isy2006", resourceCulture);
            }
        }

        internal static string CbNetzImport_Isy96K {
            get {
                return ResourceManager.GetString("CbNetzImport_Isy96K", resourceCulture);
            }
        }

        internal static string CbNetzImport_gipsmdb {
            get {
                return ResourceManager.GetString("CbNetzImport_gipsmdb", resourceCulture);
            }
        }

        internal static string CbNetzImport_swmm {
            get {
                return ResourceManager.GetString("CbNetzImport_swmm", resourceCulture);
            }
        }

        internal static string CultureFehler {
            get {
                return ResourceManager.GetString("CultureFehler", resourceCulture);
            }
        }

        internal static string Darstellungsprofil {
            get {
                return ResourceManager.GetString("Darstellungsprofil", resourceCulture);
            }
        }

        internal static string DateiNeu {
            get {
                return ResourceManager.GetString("DateiNeu", resourceCulture);
            }
        }

        internal static string DateiSpeichernUnter {
            get {
                return ResourceManager.GetString("DateiSpeichernUnter", resourceCulture);
            }
        }

        internal static string DateinamenEingeben {
            get {
                return ResourceManager.GetString("DateinamenEingeben", resourceCulture);
            }
        }

        internal static string Deckelhoehe_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Deckelhoehe_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string Druckdicht_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Druckdicht_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string EinfaerbenBis {
            get {
                return ResourceManager.GetString("EinfaerbenBis", resourceCulture);
            }
        }

        internal static string EinfaerbenVon {
            get {
                return ResourceManager.GetString("EinfaerbenVon", resourceCulture);
            }
        }

        internal static string EinfaerbungenEinAusschalten {
            get {
                return ResourceManager.GetString("EinfaerbungenEinAusschalten", resourceCulture);
            }
        }

        internal static string Elementdialog {
            get {
                return ResourceManager.GetString("Elementdialog", resourceCulture);
            }
        }

        internal static string Elementtyp {
            get {
                return ResourceManager.GetString("Elementtyp", resourceCulture);
            }
        }

        internal static string ExceptionInNetzansicht {
            get {
                return ResourceManager.GetString("ExceptionInNetzansicht", resourceCulture);
            }
        }

        internal static string Faktor {
            get {
                return ResourceManager.GetString("Faktor", resourceCulture);
            }
        }

        internal static string Farbe {
            get {
                return ResourceManager.GetString("Farbe", resourceCulture);
            }
        }

        internal static string FehlendeDaten {
            get {
                return ResourceManager.GetString("FehlendeDaten", resourceCulture);
            }
        }

        internal static string FehlerBeimNachladenVonGipsDaten {
            get {
                return ResourceManager.GetString("FehlerBeimNachladenVonGipsDaten", resourceCulture);
            }
        }

        internal static string FehlerDateiLesen {
            get {
                return ResourceManager.GetString("FehlerDateiLesen", resourceCulture);
            }
        }

        internal static string FehlerLadenDarstellungsprofil {
            get {
                return ResourceManager.GetString("FehlerLadenDarstellungsprofil", resourceCulture);
            }
        }

        internal static string FeldNumWertBenoetigt {
            get {
                return ResourceManager.GetString("FeldNumWertBenoetigt", resourceCulture);
            }
        }

        internal static string FeldSkalierungGroesser0 {
            get {
                return ResourceManager.GetString("FeldSkalierungGroesser0", resourceCulture);
            }
        }

        internal static string FileNameGreater30Signs {
            get {
                return ResourceManager.GetString("FileNameGreater30Signs", resourceCulture);
            }
        }

        internal static string FileNotExists {
            get {
                return ResourceManager.GetString("FileNotExists", resourceCulture);
            }
        }

        internal static string Flaeche_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Flaeche_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string Frage {
            get {
                return ResourceManager.GetString("Frage", resourceCulture);
            }
        }

        internal static string FrageAuswahlLoeschen {
            get {
                return ResourceManager.GetString("FrageAuswahlLoeschen", resourceCulture);
            }
        }

        internal static string FrmMainBasemapAlreadyInExtranSystem {
            get {
                return ResourceManager.GetString("FrmMainBasemapAlreadyInExtranSystem", resourceCulture);
            }
        }

        internal static string GZAngeschlosseneFlaecheLoeschen {
            get {
                return ResourceManager.GetString("GZAngeschlosseneFlaecheLoeschen", resourceCulture);
            }
        }

        internal static string GZAngeschlosseneFlaechenLoeschen {
            get {
                return ResourceManager.GetString("GZAngeschlosseneFlaechenLoeschen", resourceCulture);
            }
        }

        internal static string GZLoeschenZuordnung {
            get {
                return ResourceManager.GetString("GZLoeschenZuordnung", resourceCulture);
            }
        }

        internal static string Gefaelle_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Gefaelle_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string Gefiltert {
            get {
                return ResourceManager.GetString("Gefiltert", resourceCulture);
            }
        }

        internal static string Gelaendehoehe_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Gelaendehoehe_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string GeosucheNachAdresseSuchen {
            get {
                return ResourceManager.GetString("GeosucheNachAdresseSuchen", resourceCulture);
            }
        }

        internal static string Gesamt {
            get {
                return ResourceManager.GetString("Gesamt", resourceCulture);
            }
        }

        internal static string GruppeExistiert {
            get {
                return ResourceManager.GetString("GruppeExistiert", resourceCulture);
            }
        }

        internal static string Gruppenfilter {
            get {
                return ResourceManager.GetString("Gruppenfilter", resourceCulture);
            }
        }

        internal static string HBSStatusNull {
            get {
                return ResourceManager.GetString("HBSStatusNull", resourceCulture);
            }
        }

        internal static string HBSStatusSet {
            get {
                return ResourceManager.GetString("HBSStatusSet", resourceCulture);
            }
        }

        internal static string HelpFile {
            get {
                return ResourceManager.GetString("HelpFile", resourceCulture);
            }
        }

        internal static string Herkunft_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Herkunft_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string HintergrundbildAbmessungPixel {
            get {
                return ResourceManager.GetString("HintergrundbildAbmessungPixel", resourceCulture);
            }
        }

        internal static string HinweisVorSimulation {
            get {
                return ResourceManager.GetString("HinweisVorSimulation", resourceCulture);
            }
        }

        internal static string HoheUnterkante_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("HoheUnterkante_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string ImportBeendet {
            get {
                return ResourceManager.GetString("ImportBeendet", resourceCulture);
            }
        }

        internal static string ImportFilter96K {
            get {
                return ResourceManager.GetString("ImportFilter96K", resourceCulture);
            }
        }

        internal static string ImportFilterErgebnisdatenbank {
            get {
                return ResourceManager.GetString("ImportFilterErgebnisdatenbank", resourceCulture);
            }
        }

        internal static string ImportFilterExtpar {
            get {
                return ResourceManager.GetString("ImportFilterExtpar", resourceCulture);
            }
        }

        internal static string ImportFilterExtranMDB {
            get {
                return ResourceManager.GetString("ImportFilterExtranMDB", resourceCulture);
            }
        }

        internal static string ImportFilterExtranNetzdatei {
            get {
                return ResourceManager.GetString("ImportFilterExtranNetzdatei", resourceCulture);
            }
        }

        internal static string ImportFilterGipsMDB {
            get {
                return ResourceManager.GetString("ImportFilterGipsMDB", resourceCulture);
            }
        }

        internal static string ImportFilterIysbauXML {
            get {
                return ResourceManager.GetString("ImportFilterIysbauXML", resourceCulture);
            }
        }

        internal static string ImportFilterModelldatenbank {
            get {
                return ResourceManager.GetString("ImportFilterModelldatenbank", resourceCulture);
            }
        }

        internal static string ImportFilterSWMM {
            get {
                return ResourceManager.GetString("ImportFilterSWMM", resourceCulture);
            }
        }

        internal static string ImportOptionNeuUpdate {
            get {
                return ResourceManager.GetString("ImportOptionNeuUpdate", resourceCulture);
            }
        }

        internal static string ImportOptionNurNeu {
            get {
                return ResourceManager.GetString("ImportOptionNurNeu", resourceCulture);
            }
        }

        internal static string ImportOptionNurUpdate {
            get {
                return ResourceManager.GetString("ImportOptionNurUpdate", resourceCulture);
            }
        }

        internal static string Information {
            get {
                return ResourceManager.GetString("Information", resourceCulture);
            }
        }

        internal static string Ja {
            get {
                return ResourceManager.GetString("Ja", resourceCulture);
            }
        }

        internal static string KBSStatusNull {
            get {
                return ResourceManager.GetString("KBSStatusNull", resourceCulture);
            }
        }

        internal static string KBSStatusSet {
            get {
                return ResourceManager.GetString("KBSStatusSet", resourceCulture);
            }
        }

        internal static string KeinKostradatensatz {
            get {
                return ResourceManager.GetString("KeinKostradatensatz", resourceCulture);
            }
        }

        internal static string KeinStammkollektiv {
            get {
                return ResourceManager.GetString("KeinStammkollektiv", resourceCulture);
            }
        }

        internal static string KeineMeldungen {
            get {
                return ResourceManager.GetString("KeineMeldungen", resourceCulture);
            }
        }

        internal static string KeineSelektionVorhanden {
            get {
                return ResourceManager.GetString("KeineSelektionVorhanden", resourceCulture);
            }
        }

        internal static string KeineZahlEingegeben {
            get {
                return ResourceManager.GetString("KeineZahlEingegeben", resourceCulture);
            }
        }

        internal static string KoordTransformationFertig {
            get {
                return ResourceManager.GetString("KoordTransformationFertig", resourceCulture);
            }
        }

        internal static string LZDlgCloseWhenSimIsRunning {
            get {
                return ResourceManager.GetString("LZDlgCloseWhenSimIsRunning", resourceCulture);
            }
        }

        internal static string LZFrageDefaultHaeufigkeitSetzen {
            get {
                return ResourceManager.GetString("LZFrageDefaultHaeufigkeitSetzen", resourceCulture);
            }
        }

        internal static string LZInfoHaltungMissingVal {
            get {
                return ResourceManager.GetString("LZInfoHaltungMissingVal", resourceCulture);
            }
        }

        internal static string LZInfoHaltungenMissingVal {
            get {
                return ResourceManager.GetString("LZInfoHaltungenMissingVal", resourceCulture);
            }
        }

        internal static string LZModellregenErz_DatenFehlen {
            get {
                return ResourceManager.GetString("LZModellregenErz_DatenFehlen", resourceCulture);
            }
        }

        internal static string MaxH_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("MaxH_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string MaxOW_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("MaxOW_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string MaxQR_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("MaxQR_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string MaxQ_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("MaxQ_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string MaximaleHub_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("MaximaleHub_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string Mehrfachzuw_Filtern {
            get {
                return ResourceManager.GetString("Mehrfachzuw_Filtern", resourceCulture);
            }
        }

        internal static string Mehrfachzuw_WertZuweisen {
            get {
                return ResourceManager.GetString("Mehrfachzuw_WertZuweisen", resourceCulture);
            }
        }

        internal static string Mehrfachzuw_aktTabelle {
            get {
                return ResourceManager.GetString("Mehrfachzuw_aktTabelle", resourceCulture);
            }
        }

        internal static string Meldungen {
            get {
                return ResourceManager.GetString("Meldungen", resourceCulture);
            }
        }

        internal static string MeldungenFehler {
            get {
                return ResourceManager.GetString("MeldungenFehler", resourceCulture);
            }
        }

        internal static string MeldungenWarnung {
            get {
                return ResourceManager.GetString("MeldungenWarnung", resourceCulture);
            }
        }

        internal static string MenueEintragExtranErgebnisse {
            get {
                return ResourceManager.GetString("MenueEintragExtranErgebnisse", resourceCulture);
            }
        }

        internal static string MenueEintragHystemErgebnisse {
            get {
                return ResourceManager.GetString("MenueEintragHystemErgebnisse", resourceCulture);
            }
        }

        internal static string MenueEintragModelldatenbank {
            get {
                return ResourceManager.GetString("MenueEintragModelldatenbank", resourceCulture);
            }
        }

        internal static string MenueEintragZebevErgebnisse {
            get {
                return ResourceManager.GetString("MenueEintragZebevErgebnisse", resourceCulture);
            }
        }

        internal static string MitlCN_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("MitlCN_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string Modellierungsflaeche {
            get {
                return ResourceManager.GetString("Modellierungsflaeche", resourceCulture);
            }
        }

        internal static string NameEingeben {
            get {
                return ResourceManager.GetString("NameEingeben", resourceCulture);
            }
        }

        internal static string Nein {
            get {
                return ResourceManager.GetString("Nein", resourceCulture);
            }
        }

        internal static string NetzansichtArithmException_Hint {
            get {
                return ResourceManager.GetString("NetzansichtArithmException_Hint", resourceCulture);
            }
        }

        internal static string NichtErlaubteDateierweiterung {
            get {
                return ResourceManager.GetString("NichtErlaubteDateierweiterung", resourceCulture);
            }
        }

        internal static string OW_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("OW_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string Profilbreite_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Profilbreite_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string Profilhoehe_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Profilhoehe_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string Profiltyp_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Profiltyp_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string Pruefsumme {
            get {
                return ResourceManager.GetString("Pruefsumme", resourceCulture);
            }
        }

        internal static string RegenreiheFehlt {
            get {
                return ResourceManager.GetString("RegenreiheFehlt", resourceCulture);
            }
        }

        internal static string RegenreiheUeberschreiben {
            get {
                return ResourceManager.GetString("RegenreiheUeberschreiben", resourceCulture);
            }
        }

        internal static string SchwellenH_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("SchwellenH_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string SchwellenL_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("SchwellenL_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string Sohlhoehe_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Sohlhoehe_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string SpracheinstellungenKorrigiert {
            get {
                return ResourceManager.GetString("SpracheinstellungenKorrigiert", resourceCulture);
            }
        }

        internal static string TYP_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("TYP_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string Tiefe_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Tiefe_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string ToolArbeitet {
            get {
                return ResourceManager.GetString("ToolArbeitet", resourceCulture);
            }
        }

        internal static string ToolBeendet {
            get {
                return ResourceManager.GetString("ToolBeendet", resourceCulture);
            }
        }

        internal static string TooltipGruppenfilter {
            get {
                return ResourceManager.GetString("TooltipGruppenfilter", resourceCulture);
            }
        }

        internal static string TooltipGruppenfilterInvers {
            get {
                return ResourceManager.GetString("TooltipGruppenfilterInvers", resourceCulture);
            }
        }

        internal static string ViewCM_Loeschen {
            get {
                return ResourceManager.GetString("ViewCM_Loeschen", resourceCulture);
            }
        }

        internal static string View_ElementLoeschenCaption {
            get {
                return ResourceManager.GetString("View_ElementLoeschenCaption", resourceCulture);
            }
        }

        internal static string View_ElementLoeschenFrage {
            get {
                return ResourceManager.GetString("View_ElementLoeschenFrage", resourceCulture);
            }
        }

        internal static string View_ElementeLoeschenFrage {
            get {
                return ResourceManager.GetString("View_ElementeLoeschenFrage", resourceCulture);
            }
        }

        internal static string Vollfuellung_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Vollfuellung_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string WTyp_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("WTyp_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string Warnung {
            get {
                return ResourceManager.GetString("Warnung", resourceCulture);
            }
        }

        internal static string WerkzeugFrageDurchfuehren {
            get {
                return ResourceManager.GetString("WerkzeugFrageDurchfuehren", resourceCulture);
            }
        }

        internal static string WerkzeugSohleSpeicherschacht {
            get {
                return ResourceManager.GetString("WerkzeugSohleSpeicherschacht", resourceCulture);
            }
        }

        internal static string ZeitraumJahr {
            get {
                return ResourceManager.GetString("ZeitraumJahr", resourceCulture);
            }
        }

        internal static string ZeitraumMonat {
            get {
                return ResourceManager.GetString("ZeitraumMonat", resourceCulture);
            }
        }

        internal static string ZeitraumTag {
            get {
                return ResourceManager.GetString("ZeitraumTag", resourceCulture);
            }
        }

        internal static string ZeitraumWoche {
            get {
                return ResourceManager.GetString("ZeitraumWoche", resourceCulture);
            }
        }

        internal static string ZuflusMod_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("ZuflusMod_AbkFuerTooltip", resourceCulture);
            }
        }
    }
}

namespace Evdania.Gui.Forms.Properties {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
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
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Evdania.Gui.Forms.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string AktionDurchgefuehrt {
            get {
                return ResourceManager.GetString("AktionDurchgefuehrt", resourceCulture);
            }
        }
        
        internal static string Alle {
            get {
                return ResourceManager.GetString("Alle", resourceCulture);
            }
        }
        
        internal static string Anzahl {
            get {
                return ResourceManager.GetString("Anzahl", resourceCulture);
            }
        }
        
        internal static string AnzahlEiner {
            get {
                return ResourceManager.GetString("AnzahlEiner", resourceCulture);
            }
        }
        
        internal static string AufAuswahlFiltern {
            get {
                return ResourceManager.GetString("AufAuswahlFiltern", resourceCulture);
            }
        }
        
        internal static string Ausgewaehlt {
            get {
                return ResourceManager.GetString("Ausgewaehlt", resourceCulture);
            }
        }
        
        internal static string AutomatischeAenderungenBeiOeffnenVonObjektdialog {
            get {
                return ResourceManager.GetString("AutomatischeAenderungenBeiOeffnenVonObjektdialog", resourceCulture);
            }
        }
        
        internal static string BeiNDatensaetzen {
            get {
                return ResourceManager.GetString("BeiNDatensaetzen", resourceCulture);
            }
        }
        
        internal static string BitteGanzeZahlEingeben {
            get {
                return ResourceManager.GetString("BitteGanzeZahlEingeben", resourceCulture);
            }
        }
        
        internal static string BitteNamenEingeben {
            get {
                return ResourceManager.GetString("BitteNamenEingeben", resourceCulture);
            }
        }
        
        internal static string ClassName {
            get {
                return ResourceManager.GetString("ClassName", resourceCulture);
            }
        }
        
        internal static string Clipboard_AnzZeilenPasstNicht {
            get {
                return ResourceManager.GetString("Clipboard_AnzZeilenPasstNicht", resourceCulture);
            }
        }
        
        internal static string Clipboard_EinfuegenErgAbbruch {
            get {
                return ResourceManager.GetString("Clipboard_EinfuegenErgAbbruch", resourceCulture);
            }
        }
        
        internal static string Clipboard_EinfuegenErgMeldung {
            get {
                return ResourceManager.GetString("Clipboard_EinfuegenErgMeldung", resourceCulture);
            }
        }
        
        internal static string Clipboard_EinfuegenErgOk {
            get {
                return ResourceManager.GetString("Clipboard_EinfuegenErgOk", resourceCulture);
            }
        }
        
        internal static string Clipboard_FrageNeueObjekteErzeugen {
            get {
                return ResourceManager.GetString("Clipboard_FrageNeueObjekteErzeugen", resourceCulture);
            }
        }
        
        internal static string Clipboard_FrageNeueObjekteTitel {
            get {
                return ResourceManager.GetString("Clipboard_FrageNeueObjekteTitel", resourceCulture);
            }
        }
        
        internal static string CountItemFormat {
            get {
                return ResourceManager.GetString("CountItemFormat", resourceCulture);
            }
        }
        
        internal static string DateiDialogOeffnen {
            get {
                return ResourceManager.GetString("DateiDialogOeffnen", resourceCulture);
            }
        }
        
        internal static string DateischonVorhanden {
            get {
                return ResourceManager.GetString("DateischonVorhanden", resourceCulture);
            }
        }
        
        internal static string DatenInClipboard {
            get {
                return ResourceManager.GetString("DatenInClipboard", resourceCulture);
            }
        }
        
        internal static string Datensatzname {
            get {
                return ResourceManager.GetString("Datensatzname", resourceCulture);
            }
        }
        
        internal static string Dialog {
            get {
                return ResourceManager.GetString("Dialog", resourceCulture);
            }
        }
        
        internal static string EBauwerkVorgaengerNachfolgerTyp {
            get {
                return ResourceManager.GetString("EBauwerkVorgaengerNachfolgerTyp", resourceCulture);
            }
        }
        
        internal static string Eingabefehler {
            get {
                return ResourceManager.GetString("Eingabefehler", resourceCulture);
            }
        }
        
        internal static string EingebenSuchbgriff {
            get {
                return ResourceManager.GetString("EingebenSuchbgriff", resourceCulture);
            }
        }
        
        internal static string Elementdialog {
            get {
                return ResourceManager.GetString("Elementdialog", resourceCulture);
            }
        }
        
        internal static string ElementeNichtOkFuerMehrfachzuweisungImGrid {
            get {
                return ResourceManager.GetString("ElementeNichtOkFuerMehrfachzuweisungImGrid", resourceCulture);
            }
        }
        
        internal static string EReasonValueNotChanged_CanNotConvertDatatypePlur {
            get {
                return ResourceManager.GetString("EReasonValueNotChanged_CanNotConvertDatatypePlur", resourceCulture);
            }
        }
        
        internal static string EReasonValueNotChanged_CanNotConvertDatatypeSing {
            get {
                return ResourceManager.GetString("EReasonValueNotChanged_CanNotConvertDatatypeSing", resourceCulture);
            }
        }
        
        internal static string EReasonValueNotChanged_ChangeObjNameNotAllowed1 {
            get {
                return ResourceManager.GetString("EReasonValueNotChanged_ChangeObjNameNotAllowed1", resourceCulture);
            }
        }
        
        internal static string EReasonValueNotChanged_ChangeObjNameNotAllowed2 {
            get {
                return ResourceManager.GetString("EReasonValueNotChanged_ChangeObjNameNotAllowed2", resourceCulture);
            }
        }
        
        internal static string EReasonValueNotChanged_MissingParentReference {
            get {
                return ResourceManager.GetString("EReasonValueNotChanged_MissingParentReference", resourceCulture);
            }
        }
        
        internal static string EReasonValueNotChanged_NullNotAllowed {
            get {
                return ResourceManager.GetString("EReasonValueNotChanged_NullNotAllowed", resourceCulture);
            }
        }
        
        internal static string EReasonValueNotChanged_ObjNoTFoundPlur {
            get {
                return ResourceManager.GetString("EReasonValueNotChanged_ObjNoTFoundPlur", resourceCulture);
            }
        }
        
        internal static string EReasonValueNotChanged_ObjNoTFoundSing {
            get {
                return ResourceManager.GetString("EReasonValueNotChanged_ObjNoTFoundSing", resourceCulture);
            }
        }
        
        internal static string EReasonValueNotChanged_ReadOnlyProperty {
            get {
                return ResourceManager.GetString("EReasonValueNotChanged_ReadOnlyProperty", resourceCulture);
            }
        }
        
        internal static string EReasonValueNotChanged_ReadOnlyValue {
            get {
                return ResourceManager.GetString("EReasonValueNotChanged_ReadOnlyValue", resourceCulture);
            }
        }
        
        internal static string Falsch {
            get {
                return ResourceManager.GetString("Falsch", resourceCulture);
            }
        }
        
        internal static string Fehler {
            get {
                return ResourceManager.GetString("Fehler", resourceCulture);
            }
        }
        
        internal static string FehlerBeiMassenumbenennung {
            get {
                return ResourceManager.GetString("FehlerBeiMassenumbenennung", resourceCulture);
            }
        }
        
        internal static string FehlerDivisionDurchNull {
            get {
                return ResourceManager.GetString("FehlerDivisionDurchNull", resourceCulture);
            }
        }
        
        internal static string FehlerZwischenablage_AllesOK {
            get {
                return ResourceManager.GetString("FehlerZwischenablage_AllesOK", resourceCulture);
            }
        }
        
        internal static string FehlerZwischenablage_EnthaeltKeinenTabulator {
            get {
                return ResourceManager.GetString("FehlerZwischenablage_EnthaeltKeinenTabulator", resourceCulture);
            }
        }
        
        internal static string FehlerZwischenablage_EnthaeltKeinenZeilenumbruch {
            get {
                return ResourceManager.GetString("FehlerZwischenablage_EnthaeltKeinenZeilenumbruch", resourceCulture);
            }
        }
        
        internal static string FehlerZwischenablage_FalschesFormat {
            get {
                return ResourceManager.GetString("FehlerZwischenablage_FalschesFormat", resourceCulture);
            }
        }
        
        internal static string FehlerZwischenablage_FalscheTabelle {
            get {
                return ResourceManager.GetString("FehlerZwischenablage_FalscheTabelle", resourceCulture);
            }
        }
        
        internal static string FehlerZwischenablage_FalscheTabelle_Gekuertzt {
            get {
                return ResourceManager.GetString("FehlerZwischenablage_FalscheTabelle_Gekuertzt", resourceCulture);
            }
        }
        
        internal static string FehlerZwischenablage_HinweisBehebung {
            get {
                return ResourceManager.GetString("FehlerZwischenablage_HinweisBehebung", resourceCulture);
            }
        }
        
        internal static string FehlerZwischenablage_HinweisMehrfachupdate {
            get {
                return ResourceManager.GetString("FehlerZwischenablage_HinweisMehrfachupdate", resourceCulture);
            }
        }
        
        internal static string FehlerZwischenablage_HinweisSpaltenAnzahlStimmtNichtUeberein {
            get {
                return ResourceManager.GetString("FehlerZwischenablage_HinweisSpaltenAnzahlStimmtNichtUeberein", resourceCulture);
            }
        }
        
        internal static string FehlerZwischenablage_KonnteKeineZeilenAusZwischenablageGenerieren {
            get {
                return ResourceManager.GetString("FehlerZwischenablage_KonnteKeineZeilenAusZwischenablageGenerieren", resourceCulture);
            }
        }
        
        internal static string FehlerZwischenablage_MsgBoxTitel {
            get {
                return ResourceManager.GetString("FehlerZwischenablage_MsgBoxTitel", resourceCulture);
            }
        }
        
        internal static string FehlerZwischenablage_SpaltenAnzahlStimmtNichtMitGesamtanzahlUeberein {
            get {
                return ResourceManager.GetString("FehlerZwischenablage_SpaltenAnzahlStimmtNichtMitGesamtanzahlUeberein", resourceCulture);
            }
        }
        
        internal static string FehlerZwischenablage_TabelleEnthaeltKeineSpalten {
            get {
                return ResourceManager.GetString("FehlerZwischenablage_TabelleEnthaeltKeineSpalten", resourceCulture);
            }
        }
        
        internal static string FehlerZwischenablage_ZeilenVorhandenDieWenigerAls2SpaltenHaben {
            get {
                return ResourceManager.GetString("FehlerZwischenablage_ZeilenVorhandenDieWenigerAls2SpaltenHaben", resourceCulture);
            }
        }
        
        internal static string FehlerZwischenablage_ZwischenablageIstLeer {
            get {
                return ResourceManager.GetString("FehlerZwischenablage_ZwischenablageIstLeer", resourceCulture);
            }
        }
        
        internal static string FeldNichtOptional {
            get {
                return ResourceManager.GetString("FeldNichtOptional", resourceCulture);
            }
        }
        
        internal static string FilterEntfernen {
            get {
                return ResourceManager.GetString("FilterEntfernen", resourceCulture);
            }
        }
        
        internal static string Frage {
            get {
                return ResourceManager.GetString("Frage", resourceCulture);
            }
        }
        
        internal static string FrageAllenElementenWertZuweisen {
            get {
                return ResourceManager.GetString("FrageAllenElementenWertZuweisen", resourceCulture);
            }
        }
        
        internal static string FrageFrmObjektdialogChangeType {
            get {
                return ResourceManager.GetString("FrageFrmObjektdialogChangeType", resourceCulture);
            }
        }
        
        internal static string FrageKopieVonElementErzeugen {
            get {
                return ResourceManager.GetString("FrageKopieVonElementErzeugen", resourceCulture);
            }
        }
        
        internal static string Gefiltert {
            get {
                return ResourceManager.GetString("Gefiltert", resourceCulture);
            }
        }
        
        internal static string Geloescht {
            get {
                return ResourceManager.GetString("Geloescht", resourceCulture);
            }
        }
        
        internal static string GruppeAusMeldungen {
            get {
                return ResourceManager.GetString("GruppeAusMeldungen", resourceCulture);
            }
        }
        
        internal static string GruppeErzeugt {
            get {
                return ResourceManager.GetString("GruppeErzeugt", resourceCulture);
            }
        }
        
        internal static string GruppeNameExistiertSchon {
            get {
                return ResourceManager.GetString("GruppeNameExistiertSchon", resourceCulture);
            }
        }
        
        internal static string GruppeTabelleKommentar {
            get {
                return ResourceManager.GetString("GruppeTabelleKommentar", resourceCulture);
            }
        }
        
        internal static string GruppeVorhanden {
            get {
                return ResourceManager.GetString("GruppeVorhanden", resourceCulture);
            }
        }
        
        internal static string ImportEinfaerbungenDateiLesefehler {
            get {
                return ResourceManager.GetString("ImportEinfaerbungenDateiLesefehler", resourceCulture);
            }
        }
        
        internal static string ImportEinfaerbungenDateiOhneEinfaerbungen {
            get {
                return ResourceManager.GetString("ImportEinfaerbungenDateiOhneEinfaerbungen", resourceCulture);
            }
        }
        
        internal static string ImportEinfaerbungenDauer {
            get {
                return ResourceManager.GetString("ImportEinfaerbungenDauer", resourceCulture);
            }
        }
        
        internal static string ImportEinfaerbungenErfolgreich {
            get {
                return ResourceManager.GetString("ImportEinfaerbungenErfolgreich", resourceCulture);
            }
        }
        
        internal static string ImportEinfaerbungenErfolgreichGelesen {
            get {
                return ResourceManager.GetString("ImportEinfaerbungenErfolgreichGelesen", resourceCulture);
            }
        }
        
        internal static string ImportEinfaerbungenErfolgreichGeschrieben {
            get {
                return ResourceManager.GetString("ImportEinfaerbungenErfolgreichGeschrieben", resourceCulture);
            }
        }
        
        internal static string ImportEinfaerbungenFehler {
            get {
                return ResourceManager.GetString("ImportEinfaerbungenFehler", resourceCulture);
            }
        }
        
        internal static string ImportEinfaerbungenGesamt {
            get {
                return ResourceManager.GetString("ImportEinfaerbungenGesamt", resourceCulture);
            }
        }
        
        internal static string ImportEinfaerbungenGleicherDateiname {
            get {
                return ResourceManager.GetString("ImportEinfaerbungenGleicherDateiname", resourceCulture);
            }
        }
        
        internal static string ImportEinfaerbungenLeererDateiname {
            get {
                return ResourceManager.GetString("ImportEinfaerbungenLeererDateiname", resourceCulture);
            }
        }
        
        internal static string ImportEinfaerbungenLeseFehler {
            get {
                return ResourceManager.GetString("ImportEinfaerbungenLeseFehler", resourceCulture);
            }
        }
        
        internal static string ImportEinfaerbungenMeldung {
            get {
                return ResourceManager.GetString("ImportEinfaerbungenMeldung", resourceCulture);
            }
        }
        
        internal static string ImportEinfaerbungenNichtGelesen {
            get {
                return ResourceManager.GetString("ImportEinfaerbungenNichtGelesen", resourceCulture);
            }
        }
        
        internal static string ImportEinfaerbungenNichtGeschrieben {
            get {
                return ResourceManager.GetString("ImportEinfaerbungenNichtGeschrieben", resourceCulture);
            }
        }
        
        internal static string ImportEinfaerbungenStart {
            get {
                return ResourceManager.GetString("ImportEinfaerbungenStart", resourceCulture);
            }
        }
        
        internal static string Information {
            get {
                return ResourceManager.GetString("Information", resourceCulture);
            }
        }
        
        internal static string InNetzansichtAnzeigen {
            get {
                return ResourceManager.GetString("InNetzansichtAnzeigen", resourceCulture);
            }
        }
        
        internal static string Insert2Spalten {
            get {
                return ResourceManager.GetString("Insert2Spalten", resourceCulture);
            }
        }
        
        internal static string InsertNegativ {
            get {
                return ResourceManager.GetString("InsertNegativ", resourceCulture);
            }
        }
        
        internal static string InsertZahlenformat {
            get {
                return ResourceManager.GetString("InsertZahlenformat", resourceCulture);
            }
        }
        
        internal static string Ja {
            get {
                return ResourceManager.GetString("Ja", resourceCulture);
            }
        }
        
        internal static string KalenderHeute {
            get {
                return ResourceManager.GetString("KalenderHeute", resourceCulture);
            }
        }
        
        internal static string KalenderLoeschen {
            get {
                return ResourceManager.GetString("KalenderLoeschen", resourceCulture);
            }
        }
        
        internal static string Kategorie {
            get {
                return ResourceManager.GetString("Kategorie", resourceCulture);
            }
        }
        
        internal static string KeinAktiveGruppeDefiniert {
            get {
                return ResourceManager.GetString("KeinAktiveGruppeDefiniert", resourceCulture);
            }
        }
        
        internal static string KeineObjekteMarkiert {
            get {
                return ResourceManager.GetString("KeineObjekteMarkiert", resourceCulture);
            }
        }
        
        internal static string KeineVerbindung {
            get {
                return ResourceManager.GetString("KeineVerbindung", resourceCulture);
            }
        }
        
        internal static string KontextMenuEdit {
            get {
                return ResourceManager.GetString("KontextMenuEdit", resourceCulture);
            }
        }
        
        internal static string KontextMenuZoom {
            get {
                return ResourceManager.GetString("KontextMenuZoom", resourceCulture);
            }
        }
        
        internal static string Konvertierung {
            get {
                return ResourceManager.GetString("Konvertierung", resourceCulture);
            }
        }
        
        internal static string Kopieren {
            get {
                return ResourceManager.GetString("Kopieren", resourceCulture);
            }
        }
        
        internal static string LastModified {
            get {
                return ResourceManager.GetString("LastModified", resourceCulture);
            }
        }
        
        internal static string LeereZeichenketteInZeile {
            get {
                return ResourceManager.GetString("LeereZeichenketteInZeile", resourceCulture);
            }
        }
        
        internal static string Loeschen {
            get {
                return ResourceManager.GetString("Loeschen", resourceCulture);
            }
        }
        
        internal static string LoeschenFrage {
            get {
                return ResourceManager.GetString("LoeschenFrage", resourceCulture);
            }
        }
        
        internal static string LoeschenFrage2 {
            get {
                return ResourceManager.GetString("LoeschenFrage2", resourceCulture);
            }
        }
        
        internal static string LoeschenMeldung {
            get {
                return ResourceManager.GetString("LoeschenMeldung", resourceCulture);
            }
        }
        
        internal static string MassenumbenennungbenötigtmindestensDreiSpalten {
            get {
                return ResourceManager.GetString("MassenumbenennungbenötigtmindestensDreiSpalten", resourceCulture);
            }
        }
        
        internal static string MassenumbenennungErfolgreichDurchgefuehrt {
            get {
                return ResourceManager.GetString("MassenumbenennungErfolgreichDurchgefuehrt", resourceCulture);
            }
        }
        
        internal static string MassenumbenennungSpaltenkopfZweiteUndDritteSpalteMussNameSein {
            get {
                return ResourceManager.GetString("MassenumbenennungSpaltenkopfZweiteUndDritteSpalteMussNameSein", resourceCulture);
            }
        }
        
        internal static string Mehrfachupdate {
            get {
                return ResourceManager.GetString("Mehrfachupdate", resourceCulture);
            }
        }
        
        internal static string MehrfachupdateKeineSpaltenzuordnung {
            get {
                return ResourceManager.GetString("MehrfachupdateKeineSpaltenzuordnung", resourceCulture);
            }
        }
        
        internal static string MehrfachupdateMitNull {
            get {
                return ResourceManager.GetString("MehrfachupdateMitNull", resourceCulture);
            }
        }
        
        internal static string Mehrfachzuweisung {
            get {
                return ResourceManager.GetString("Mehrfachzuweisung", resourceCulture);
            }
        }
        
        internal static string MeldungGridArt {
            get {
                return ResourceManager.GetString("MeldungGridArt", resourceCulture);
            }
        }
        
        internal static string MeldungGridEigenschaft {
            get {
                return ResourceManager.GetString("MeldungGridEigenschaft", resourceCulture);
            }
        }
        
        internal static string MeldungGridGewaehlt {
            get {
                return ResourceManager.GetString("MeldungGridGewaehlt", resourceCulture);
            }
        }
        
        internal static string MeldungGridMeldung {
            get {
                return ResourceManager.GetString("MeldungGridMeldung", resourceCulture);
            }
        }
        
        internal static string MeldungGridName {
            get {
                return ResourceManager.GetString("MeldungGridName", resourceCulture);
            }
        }
        
        internal static string MeldungGridTyp {
            get {
                return ResourceManager.GetString("MeldungGridTyp", resourceCulture);
            }
        }
        
        internal static string Nachfolger {
            get {
                return ResourceManager.GetString("Nachfolger", resourceCulture);
            }
        }
        
        internal static string NachJobliste {
            get {
                return ResourceManager.GetString("NachJobliste", resourceCulture);
            }
        }
        
        internal static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        internal static string Nein {
            get {
                return ResourceManager.GetString("Nein", resourceCulture);
            }
        }
        
        internal static string NetzansichtAktualisieren {
            get {
                return ResourceManager.GetString("NetzansichtAktualisieren", resourceCulture);
            }
        }
        
        internal static string NetzansichtSelektieren {
            get {
                return ResourceManager.GetString("NetzansichtSelektieren", resourceCulture);
            }
        }
        
        internal static string NichtEindeutigerNameInDieserTabelle {
            get {
                return ResourceManager.GetString("NichtEindeutigerNameInDieserTabelle", resourceCulture);
            }
        }
        
        internal static string NumerischeEingabeErforderlich {
            get {
                return ResourceManager.GetString("NumerischeEingabeErforderlich", resourceCulture);
            }
        }
        
        internal static string ObjDialogOeffnen {
            get {
                return ResourceManager.GetString("ObjDialogOeffnen", resourceCulture);
            }
        }
        
        internal static string Objektart {
            get {
                return ResourceManager.GetString("Objektart", resourceCulture);
            }
        }
        
        internal static string Objektdialog {
            get {
                return ResourceManager.GetString("Objektdialog", resourceCulture);
            }
        }
        
        internal static string ObjektdialogElementErstellen {
            get {
                return ResourceManager.GetString("ObjektdialogElementErstellen", resourceCulture);
            }
        }
        
        internal static string ObjektdialogElementLoeschen {
            get {
                return ResourceManager.GetString("ObjektdialogElementLoeschen", resourceCulture);
            }
        }
        
        internal static string ObjekttypAendern {
            get {
                return ResourceManager.GetString("ObjekttypAendern", resourceCulture);
            }
        }
        
        internal static string Sim {
            get {
                return ResourceManager.GetString("Sim", resourceCulture);
            }
        }
        
        internal static string SpalteMitDenNeuenNamenEnthaeltDenDoppeltenNamen {
            get {
                return ResourceManager.GetString("SpalteMitDenNeuenNamenEnthaeltDenDoppeltenNamen", resourceCulture);
            }
        }
        
        internal static string SpaltenKoepfeGruppieren {
            get {
                return ResourceManager.GetString("SpaltenKoepfeGruppieren", resourceCulture);
            }
        }
        
        internal static string TabelleAktualisieren {
            get {
                return ResourceManager.GetString("TabelleAktualisieren", resourceCulture);
            }
        }
        
        internal static string TabelleEinfuegen {
            get {
                return ResourceManager.GetString("TabelleEinfuegen", resourceCulture);
            }
        }
        
        internal static string TabelleLoeschen {
            get {
                return ResourceManager.GetString("TabelleLoeschen", resourceCulture);
            }
        }
        
        internal static string TabelleWertEditieren {
            get {
                return ResourceManager.GetString("TabelleWertEditieren", resourceCulture);
            }
        }
        
        internal static string Transportelement {
            get {
                return ResourceManager.GetString("Transportelement", resourceCulture);
            }
        }
        
        internal static string Uebernehmen {
            get {
                return ResourceManager.GetString("Uebernehmen", resourceCulture);
            }
        }
        
        internal static string Vorgaenger {
            get {
                return ResourceManager.GetString("Vorgaenger", resourceCulture);
            }
        }
        
        internal static string VorSimulation {
            get {
                return ResourceManager.GetString("VorSimulation", resourceCulture);
            }
        }
        
        internal static string Wahr {
            get {
                return ResourceManager.GetString("Wahr", resourceCulture);
            }
        }
        
        internal static string Warnung {
            get {
                return ResourceManager.GetString("Warnung", resourceCulture);
            }
        }
        
        internal static string WertKannNichtZugewiesenWerden {
            get {
                return ResourceManager.GetString("WertKannNichtZugewiesenWerden", resourceCulture);
            }
        }
        
        internal static string WertUngueltig {
            get {
                return ResourceManager.GetString("WertUngueltig", resourceCulture);
            }
        }
        
        internal static string WertWurdeNichtVeraendertEinzeln {
            get {
                return ResourceManager.GetString("WertWurdeNichtVeraendertEinzeln", resourceCulture);
            }
        }
        
        internal static string WertWurdeNichtVeraendertMehrere {
            get {
                return ResourceManager.GetString("WertWurdeNichtVeraendertMehrere", resourceCulture);
            }
        }
        
        internal static string Wiederherstellen {
            get {
                return ResourceManager.GetString("Wiederherstellen", resourceCulture);
            }
        }
        
        internal static string ZeileDerZwischenablageEnthaeltWenigerAlsNSpalten {
            get {
                return ResourceManager.GetString("ZeileDerZwischenablageEnthaeltWenigerAlsNSpalten", resourceCulture);
            }
        }
        
        internal static string ZweitesVorkommenVonNameInZeile {
            get {
                return ResourceManager.GetString("ZweitesVorkommenVonNameInZeile", resourceCulture);
            }
        }
    }
}

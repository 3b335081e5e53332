namespace Evdania.HE_Editor.Core.Properties {
    public partial class Resources {
        
        public static string DatenuebernahmeAusGisDaten {
            get {
                return ResourceManager.GetString("DatenuebernahmeAusGisDaten", resourceCulture);
            }
        }
        
        public static string DatenuebernahmeAusShapefile {
            get {
                return ResourceManager.GetString("DatenuebernahmeAusShapefile", resourceCulture);
            }
        }
        
        public static string DatenuebernahmeNurPolygonaleDaten {
            get {
                return ResourceManager.GetString("DatenuebernahmeNurPolygonaleDaten", resourceCulture);
            }
        }
        
        public static string DatenZuweisenPlur {
            get {
                return ResourceManager.GetString("DatenZuweisenPlur", resourceCulture);
            }
        }
        
        public static string DatenZuweisenSing {
            get {
                return ResourceManager.GetString("DatenZuweisenSing", resourceCulture);
            }
        }
        
        public static string Datum1 {
            get {
                return ResourceManager.GetString("Datum1", resourceCulture);
            }
        }
        
        public static string Datum2 {
            get {
                return ResourceManager.GetString("Datum2", resourceCulture);
            }
        }
        
        public static string Deckelhoehe_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Deckelhoehe_AbkFuerTooltip", resourceCulture);
            }
        }
        
        public static string DemoAbgelaufen {
            get {
                return ResourceManager.GetString("DemoAbgelaufen", resourceCulture);
            }
        }
        
        public static string DemoLimit {
            get {
                return ResourceManager.GetString("DemoLimit", resourceCulture);
            }
        }
        
        public static string DepthRatio {
            get {
                return ResourceManager.GetString("DepthRatio", resourceCulture);
            }
        }
        
        public static string DerEndzeitpunktMussGanzzahligesIntervallNachStartzeitpunktLiegen {
            get {
                return ResourceManager.GetString("DerEndzeitpunktMussGanzzahligesIntervallNachStartzeitpunktLiegen", resourceCulture);
            }
        }
        
        public static string DezimalFormatSeperatorKomma {
            get {
                return ResourceManager.GetString("DezimalFormatSeperatorKomma", resourceCulture);
            }
        }
        
        public static string DezimalFormatSeperatorPunkt {
            get {
                return ResourceManager.GetString("DezimalFormatSeperatorPunkt", resourceCulture);
            }
        }
        
        public static string DieTabelleOderFeatureClassEnthaeltKeineZeilen {
            get {
                return ResourceManager.GetString("DieTabelleOderFeatureClassEnthaeltKeineZeilen", resourceCulture);
            }
        }
        
        public static string Dimension {
            get {
                return ResourceManager.GetString("Dimension", resourceCulture);
            }
        }
        
        public static string DirectoryDoesNotExist {
            get {
                return ResourceManager.GetString("DirectoryDoesNotExist", resourceCulture);
            }
        }
        
        public static string DmImportFehlerBeimImport {
            get {
                return ResourceManager.GetString("DmImportFehlerBeimImport", resourceCulture);
            }
        }
        
        public static string DmObjectImportCaption {
            get {
                return ResourceManager.GetString("DmObjectImportCaption", resourceCulture);
            }
        }
        
        public static string DmObjectImportGeneralError {
            get {
                return ResourceManager.GetString("DmObjectImportGeneralError", resourceCulture);
            }
        }
        
        public static string DmObjectImportGroupBoxText {
            get {
                return ResourceManager.GetString("DmObjectImportGroupBoxText", resourceCulture);
            }
        }
        
        public static string DoppelklickInZelleZumWerteErgaenzen {
            get {
                return ResourceManager.GetString("DoppelklickInZelleZumWerteErgaenzen", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Drag_and_drop_grey {
            get {
                object obj = ResourceManager.GetObject("Drag_and_drop_grey", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string DrosselAbfluss {
            get {
                return ResourceManager.GetString("DrosselAbfluss", resourceCulture);
            }
        }
        
        public static string DrosselTabelle_Druckdifferenz {
            get {
                return ResourceManager.GetString("DrosselTabelle_Druckdifferenz", resourceCulture);
            }
        }
        
        public static string DrosselTabelle_Durchfluss {
            get {
                return ResourceManager.GetString("DrosselTabelle_Durchfluss", resourceCulture);
            }
        }
        
        public static string DrosselTabelle_Einstauhoehe {
            get {
                return ResourceManager.GetString("DrosselTabelle_Einstauhoehe", resourceCulture);
            }
        }
        
        public static string Druckdicht_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Druckdicht_AbkFuerTooltip", resourceCulture);
            }
        }
        
        public static string Durchmesser_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Durchmesser_AbkFuerTooltip", resourceCulture);
            }
        }
        
        public static string EBauwerkVorgaengerNachfolgerTyp {
            get {
                return ResourceManager.GetString("EBauwerkVorgaengerNachfolgerTyp", resourceCulture);
            }
        }
        
        public static string EditBenoetigtSohlUndGelaendehoehe {
            get {
                return ResourceManager.GetString("EditBenoetigtSohlUndGelaendehoehe", resourceCulture);
            }
        }
        
        public static string EditNotMoegl {
            get {
                return ResourceManager.GetString("EditNotMoegl", resourceCulture);
            }
        }
        
        public static string EEinleiterLoeschen {
            get {
                return ResourceManager.GetString("EEinleiterLoeschen", resourceCulture);
            }
        }
        
        public static string Eigenschaft {
            get {
                return ResourceManager.GetString("Eigenschaft", resourceCulture);
            }
        }
        
        public static string EinfaerbenAngabenVervollstaendigen {
            get {
                return ResourceManager.GetString("EinfaerbenAngabenVervollstaendigen", resourceCulture);
            }
        }
        
        public static string EinfaerbenBis {
            get {
                return ResourceManager.GetString("EinfaerbenBis", resourceCulture);
            }
        }
        
        public static string EinfaerbenDeckelhoehe {
            get {
                return ResourceManager.GetString("EinfaerbenDeckelhoehe", resourceCulture);
            }
        }
        
        public static string EinfaerbenEinwohner {
            get {
                return ResourceManager.GetString("EinfaerbenEinwohner", resourceCulture);
            }
        }
        
        public static string EinfaerbenFlaecheBefestigt {
            get {
                return ResourceManager.GetString("EinfaerbenFlaecheBefestigt", resourceCulture);
            }
        }
        
        public static string EinfaerbenFlaecheIndent {
            get {
                return ResourceManager.GetString("EinfaerbenFlaecheIndent", resourceCulture);
            }
        }
        
        public static string EinfaerbenFlaecheNatuerlich {
            get {
                return ResourceManager.GetString("EinfaerbenFlaecheNatuerlich", resourceCulture);
            }
        }
        
        public static string EinfaerbenFlaecheRest {
            get {
                return ResourceManager.GetString("EinfaerbenFlaecheRest", resourceCulture);
            }
        }
        
        public static string EinfaerbenFlaecheTeilbefestigt {
            get {
                return ResourceManager.GetString("EinfaerbenFlaecheTeilbefestigt", resourceCulture);
            }
        }
        
        public static string EinfaerbenFlaecheUnbefestigt {
            get {
                return ResourceManager.GetString("EinfaerbenFlaecheUnbefestigt", resourceCulture);
            }
        }
        
        public static string EinfaerbenGesamtflaeche {
            get {
                return ResourceManager.GetString("EinfaerbenGesamtflaeche", resourceCulture);
            }
        }
        
        public static string EinfaerbenGesamtlaenge {
            get {
                return ResourceManager.GetString("EinfaerbenGesamtlaenge", resourceCulture);
            }
        }
        
        public static string EinfaerbenKanteAuswaehlen {
            get {
                return ResourceManager.GetString("EinfaerbenKanteAuswaehlen", resourceCulture);
            }
        }
        
        public static string EinfaerbenNetzverfolgungKeinTransportelementAusgewählt {
            get {
                return ResourceManager.GetString("EinfaerbenNetzverfolgungKeinTransportelementAusgewählt", resourceCulture);
            }
        }
        
        public static string EinfaerbenProfilhoehe {
            get {
                return ResourceManager.GetString("EinfaerbenProfilhoehe", resourceCulture);
            }
        }
        
        public static string EinfaerbenRohrsohle {
            get {
                return ResourceManager.GetString("EinfaerbenRohrsohle", resourceCulture);
            }
        }
        
        public static string EinfaerbenSpalteAnzahl {
            get {
                return ResourceManager.GetString("EinfaerbenSpalteAnzahl", resourceCulture);
            }
        }
        
        public static string EinfaerbenSWZufluss {
            get {
                return ResourceManager.GetString("EinfaerbenSWZufluss", resourceCulture);
            }
        }
        
        public static string EinfaerbenTabelleLoeschen {
            get {
                return ResourceManager.GetString("EinfaerbenTabelleLoeschen", resourceCulture);
            }
        }
        
        public static string EinfaerbenVolumenInSpeicherschaechtenUndHaltungen {
            get {
                return ResourceManager.GetString("EinfaerbenVolumenInSpeicherschaechtenUndHaltungen", resourceCulture);
            }
        }
        
        public static string EinfaerbenVon {
            get {
                return ResourceManager.GetString("EinfaerbenVon", resourceCulture);
            }
        }
        
        public static string Einfaerbungen {
            get {
                return ResourceManager.GetString("Einfaerbungen", resourceCulture);
            }
        }
        
        public static string EinfaerbungenVorhanden {
            get {
                return ResourceManager.GetString("EinfaerbungenVorhanden", resourceCulture);
            }
        }
        
        public static string EinfuegenAmEndeNichtMoeglich {
            get {
                return ResourceManager.GetString("EinfuegenAmEndeNichtMoeglich", resourceCulture);
            }
        }
        
        public static string EinfuegenZwischenablageErfolgreich {
            get {
                return ResourceManager.GetString("EinfuegenZwischenablageErfolgreich", resourceCulture);
            }
        }
        
        public static string EingabeGueltigeWerte {
            get {
                return ResourceManager.GetString("EingabeGueltigeWerte", resourceCulture);
            }
        }
        
        public static string EinstAllgemein {
            get {
                return ResourceManager.GetString("EinstAllgemein", resourceCulture);
            }
        }
        
        public static string EinstChecks {
            get {
                return ResourceManager.GetString("EinstChecks", resourceCulture);
            }
        }
        
        public static string EinstEingabe {
            get {
                return ResourceManager.GetString("EinstEingabe", resourceCulture);
            }
        }
        
        public static string EinstellungDialog {
            get {
                return ResourceManager.GetString("EinstellungDialog", resourceCulture);
            }
        }
        
        public static string EinstellungFehlerBeimLaden {
            get {
                return ResourceManager.GetString("EinstellungFehlerBeimLaden", resourceCulture);
            }
        }
        
        public static string EinstEreignisbilanzierung {
            get {
                return ResourceManager.GetString("EinstEreignisbilanzierung", resourceCulture);
            }
        }
        
        public static string EinstHoehenbezugssystem {
            get {
                return ResourceManager.GetString("EinstHoehenbezugssystem", resourceCulture);
            }
        }
        
        public static string EinstHoehenbezugssystem_MeldungKeineUmrechnungText {
            get {
                return ResourceManager.GetString("EinstHoehenbezugssystem_MeldungKeineUmrechnungText", resourceCulture);
            }
        }
        
        public static string EinstHoehenbezugssystem_MeldungKeineUmrechnungTitel {
            get {
                return ResourceManager.GetString("EinstHoehenbezugssystem_MeldungKeineUmrechnungTitel", resourceCulture);
            }
        }
        
        public static string EinstIndividualKonzept {
            get {
                return ResourceManager.GetString("EinstIndividualKonzept", resourceCulture);
            }
        }
        
        public static string EinstKommandozeile {
            get {
                return ResourceManager.GetString("EinstKommandozeile", resourceCulture);
            }
        }
        
        public static string EinstKoordinatenSystem {
            get {
                return ResourceManager.GetString("EinstKoordinatenSystem", resourceCulture);
            }
        }
        
        public static string EinstNetzansicht {
            get {
                return ResourceManager.GetString("EinstNetzansicht", resourceCulture);
            }
        }
        
        public static string EinstOnlinedienste {
            get {
                return ResourceManager.GetString("EinstOnlinedienste", resourceCulture);
            }
        }
        
        public static string EinstProjektbezeichnung {
            get {
                return ResourceManager.GetString("EinstProjektbezeichnung", resourceCulture);
            }
        }
        
        public static string EinstProxy {
            get {
                return ResourceManager.GetString("EinstProxy", resourceCulture);
            }
        }
        
        public static string EinstUpdate {
            get {
                return ResourceManager.GetString("EinstUpdate", resourceCulture);
            }
        }
        
        public static string EinstUpdatePortFehlt {
            get {
                return ResourceManager.GetString("EinstUpdatePortFehlt", resourceCulture);
            }
        }
        
        public static string EinstUpdateProxyFehlt {
            get {
                return ResourceManager.GetString("EinstUpdateProxyFehlt", resourceCulture);
            }
        }
        
        public static string EinstUpdateProxyPwdFehlt {
            get {
                return ResourceManager.GetString("EinstUpdateProxyPwdFehlt", resourceCulture);
            }
        }
        
        public static string EinstUpdateProxyUser {
            get {
                return ResourceManager.GetString("EinstUpdateProxyUser", resourceCulture);
            }
        }
        
        public static string EinstZeitbezugssystem {
            get {
                return ResourceManager.GetString("EinstZeitbezugssystem", resourceCulture);
            }
        }
        
        public static string Einzeleinleiter {
            get {
                return ResourceManager.GetString("Einzeleinleiter", resourceCulture);
            }
        }
        
        public static string EinzeleinleiterErstellen {
            get {
                return ResourceManager.GetString("EinzeleinleiterErstellen", resourceCulture);
            }
        }
        
        public static string EinzeleinleiterLoeschen {
            get {
                return ResourceManager.GetString("EinzeleinleiterLoeschen", resourceCulture);
            }
        }
        
        public static string EinzelflaecheEmpirisch {
            get {
                return ResourceManager.GetString("EinzelflaecheEmpirisch", resourceCulture);
            }
        }
        
        public static string EinzelflaecheErstellen {
            get {
                return ResourceManager.GetString("EinzelflaecheErstellen", resourceCulture);
            }
        }
        
        public static string EinzelflaecheGeometrisch {
            get {
                return ResourceManager.GetString("EinzelflaecheGeometrisch", resourceCulture);
            }
        }
        
        public static string EinzelflaecheLoeschen {
            get {
                return ResourceManager.GetString("EinzelflaecheLoeschen", resourceCulture);
            }
        }
        
        public static string EinzugsflaecheErstellen {
            get {
                return ResourceManager.GetString("EinzugsflaecheErstellen", resourceCulture);
            }
        }
        
        public static string EinzugsflaecheLoeschen {
            get {
                return ResourceManager.GetString("EinzugsflaecheLoeschen", resourceCulture);
            }
        }
        
        public static string EinzugsgebietAssiAuswahlTreffen {
            get {
                return ResourceManager.GetString("EinzugsgebietAssiAuswahlTreffen", resourceCulture);
            }
        }
        
        public static string EinzugsgebietAssiGebiet {
            get {
                return ResourceManager.GetString("EinzugsgebietAssiGebiet", resourceCulture);
            }
        }
        
        public static string EinzugsgebietNeuBerechnen {
            get {
                return ResourceManager.GetString("EinzugsgebietNeuBerechnen", resourceCulture);
            }
        }
        
        public static string Element {
            get {
                return ResourceManager.GetString("Element", resourceCulture);
            }
        }
        
        public static string Elementdialog {
            get {
                return ResourceManager.GetString("Elementdialog", resourceCulture);
            }
        }
        
        public static string Elemente {
            get {
                return ResourceManager.GetString("Elemente", resourceCulture);
            }
        }
        
        public static string ElementeDerGruppe {
            get {
                return ResourceManager.GetString("ElementeDerGruppe", resourceCulture);
            }
        }
        
        public static string ElementeEntfernen {
            get {
                return ResourceManager.GetString("ElementeEntfernen", resourceCulture);
            }
        }
        
        public static string ElementeHinzufuegen {
            get {
                return ResourceManager.GetString("ElementeHinzufuegen", resourceCulture);
            }
        }
        
        public static string ElementNichtInNetzansicht {
            get {
                return ResourceManager.GetString("ElementNichtInNetzansicht", resourceCulture);
            }
        }
        
        public static string Elementtyp {
            get {
                return ResourceManager.GetString("Elementtyp", resourceCulture);
            }
        }
        
        public static string Ende {
            get {
                return ResourceManager.GetString("Ende", resourceCulture);
            }
        }
        
        public static string EndeNachEndeRegenraster {
            get {
                return ResourceManager.GetString("EndeNachEndeRegenraster", resourceCulture);
            }
        }
        
        public static string EndeVorBeginnIntervall {
            get {
                return ResourceManager.GetString("EndeVorBeginnIntervall", resourceCulture);
            }
        }
        
        public static string Endknoten {
            get {
                return ResourceManager.GetString("Endknoten", resourceCulture);
            }
        }
        
        public static string EndknotenWaehlen {
            get {
                return ResourceManager.GetString("EndknotenWaehlen", resourceCulture);
            }
        }
        
        public static string EntfernenVonElementAusGruppe {
            get {
                return ResourceManager.GetString("EntfernenVonElementAusGruppe", resourceCulture);
            }
        }
        
        public static string EntfernFrageHintergrundbild {
            get {
                return ResourceManager.GetString("EntfernFrageHintergrundbild", resourceCulture);
            }
        }
        
        public static string Entlastungsbauwerk {
            get {
                return ResourceManager.GetString("Entlastungsbauwerk", resourceCulture);
            }
        }
        
        public static string EntleerungSpeicher {
            get {
                return ResourceManager.GetString("EntleerungSpeicher", resourceCulture);
            }
        }
        
        public static string EreignisbibliothekDatenHerunterladen {
            get {
                return ResourceManager.GetString("EreignisbibliothekDatenHerunterladen", resourceCulture);
            }
        }
        
        public static string EreignisbibliothekElementeErstellen {
            get {
                return ResourceManager.GetString("EreignisbibliothekElementeErstellen", resourceCulture);
            }
        }
        
        public static string EreignisbibliothekRegenrasterErstellen {
            get {
                return ResourceManager.GetString("EreignisbibliothekRegenrasterErstellen", resourceCulture);
            }
        }
        
        public static string EreignisstatistikAlle {
            get {
                return ResourceManager.GetString("EreignisstatistikAlle", resourceCulture);
            }
        }
        
        public static string EreignisstatistikBerechnen {
            get {
                return ResourceManager.GetString("EreignisstatistikBerechnen", resourceCulture);
            }
        }
        
        public static string EreignisstatistikFormat {
            get {
                return ResourceManager.GetString("EreignisstatistikFormat", resourceCulture);
            }
        }
        
        public static string EreignisstatistikKeineEreignisse {
            get {
                return ResourceManager.GetString("EreignisstatistikKeineEreignisse", resourceCulture);
            }
        }
        
        public static string ErgebnidatenbankMitWelle {
            get {
                return ResourceManager.GetString("ErgebnidatenbankMitWelle", resourceCulture);
            }
        }
        
        public static string ErgebnisAlleLoeschenPl {
            get {
                return ResourceManager.GetString("ErgebnisAlleLoeschenPl", resourceCulture);
            }
        }
        
        public static string ErgebnisAlleLoeschenSing {
            get {
                return ResourceManager.GetString("ErgebnisAlleLoeschenSing", resourceCulture);
            }
        }
        
        public static string ErgebnisdatenbankOhneGruppen {
            get {
                return ResourceManager.GetString("ErgebnisdatenbankOhneGruppen", resourceCulture);
            }
        }
        
        public static string ErgebnisDuplikate {
            get {
                return ResourceManager.GetString("ErgebnisDuplikate", resourceCulture);
            }
        }
        
        public static string ErgebnisLoeschen {
            get {
                return ResourceManager.GetString("ErgebnisLoeschen", resourceCulture);
            }
        }
        
        public static string Erledigt {
            get {
                return ResourceManager.GetString("Erledigt", resourceCulture);
            }
        }
        
        public static string ErrorAssignSwitchSteps {
            get {
                return ResourceManager.GetString("ErrorAssignSwitchSteps", resourceCulture);
            }
        }
        
        public static string ErrorKonvertierungInGeogrKoord {
            get {
                return ResourceManager.GetString("ErrorKonvertierungInGeogrKoord", resourceCulture);
            }
        }
        
        public static string ErzeugeKommentar1 {
            get {
                return ResourceManager.GetString("ErzeugeKommentar1", resourceCulture);
            }
        }
        
        public static string ErzeugeKommentar2 {
            get {
                return ResourceManager.GetString("ErzeugeKommentar2", resourceCulture);
            }
        }
        
        public static string ExportBeendet {
            get {
                return ResourceManager.GetString("ExportBeendet", resourceCulture);
            }
        }
        
        public static string ExportBewertung {
            get {
                return ResourceManager.GetString("ExportBewertung", resourceCulture);
            }
        }
        
        public static string ExportEnde {
            get {
                return ResourceManager.GetString("ExportEnde", resourceCulture);
            }
        }
        
        public static string ExportFehlerAufgetreten {
            get {
                return ResourceManager.GetString("ExportFehlerAufgetreten", resourceCulture);
            }
        }
        
        public static string ExportFehlerhafteDaten {
            get {
                return ResourceManager.GetString("ExportFehlerhafteDaten", resourceCulture);
            }
        }
        
        public static string ExportFilterFreistellungen {
            get {
                return ResourceManager.GetString("ExportFilterFreistellungen", resourceCulture);
            }
        }
        
        public static string ExportFilterIsybau96KDatei1 {
            get {
                return ResourceManager.GetString("ExportFilterIsybau96KDatei1", resourceCulture);
            }
        }
        
        public static string ExportFilterLZHB {
            get {
                return ResourceManager.GetString("ExportFilterLZHB", resourceCulture);
            }
        }
        
        public static string ExportFilterMDB {
            get {
                return ResourceManager.GetString("ExportFilterMDB", resourceCulture);
            }
        }
        
        public static string ExportFilterNetzdatei {
            get {
                return ResourceManager.GetString("ExportFilterNetzdatei", resourceCulture);
            }
        }
        
        public static string ExportFilterSchachtkoordinaten {
            get {
                return ResourceManager.GetString("ExportFilterSchachtkoordinaten", resourceCulture);
            }
        }
        
        public static string ExportFilterSWMM {
            get {
                return ResourceManager.GetString("ExportFilterSWMM", resourceCulture);
            }
        }
        
        public static string ExportFilterXml {
            get {
                return ResourceManager.GetString("ExportFilterXml", resourceCulture);
            }
        }
        
        public static string ExportFreistellungen {
            get {
                return ResourceManager.GetString("ExportFreistellungen", resourceCulture);
            }
        }
        
        public static string ExportHydrHaltungsklasse {
            get {
                return ResourceManager.GetString("ExportHydrHaltungsklasse", resourceCulture);
            }
        }
        
        public static string ExportIsybau2006Netz {
            get {
                return ResourceManager.GetString("ExportIsybau2006Netz", resourceCulture);
            }
        }
        
        public static string ExportIsybau96KDatei {
            get {
                return ResourceManager.GetString("ExportIsybau96KDatei", resourceCulture);
            }
        }
        
        public static string ExportLZHB {
            get {
                return ResourceManager.GetString("ExportLZHB", resourceCulture);
            }
        }
        
        public static string ExportMDB {
            get {
                return ResourceManager.GetString("ExportMDB", resourceCulture);
            }
        }
        
        public static string ExportMDRegenName {
            get {
                return ResourceManager.GetString("ExportMDRegenName", resourceCulture);
            }
        }
        
        public static string ExportNetzdatei {
            get {
                return ResourceManager.GetString("ExportNetzdatei", resourceCulture);
            }
        }
        
        public static string ExportProfilMitFehler {
            get {
                return ResourceManager.GetString("ExportProfilMitFehler", resourceCulture);
            }
        }
        
        public static string ExportRegendatei {
            get {
                return ResourceManager.GetString("ExportRegendatei", resourceCulture);
            }
        }
        
        public static string ExportRegenMDEndeVorAnfang {
            get {
                return ResourceManager.GetString("ExportRegenMDEndeVorAnfang", resourceCulture);
            }
        }
        
        public static string ExportRegenMDIntervallInvalid {
            get {
                return ResourceManager.GetString("ExportRegenMDIntervallInvalid", resourceCulture);
            }
        }
        
        public static string ExportRegenMDReiheFehlt {
            get {
                return ResourceManager.GetString("ExportRegenMDReiheFehlt", resourceCulture);
            }
        }
        
        public static string ExportRegenMDRsFehlt {
            get {
                return ResourceManager.GetString("ExportRegenMDRsFehlt", resourceCulture);
            }
        }
        
        public static string ExportRegenMDZeitraumJahr {
            get {
                return ResourceManager.GetString("ExportRegenMDZeitraumJahr", resourceCulture);
            }
        }
        
        public static string ExportRegenMDZeitraumZuKlein {
            get {
                return ResourceManager.GetString("ExportRegenMDZeitraumZuKlein", resourceCulture);
            }
        }
        
        public static string ExportSchachtkoordinaten {
            get {
                return ResourceManager.GetString("ExportSchachtkoordinaten", resourceCulture);
            }
        }
        
        public static string ExportSonderprofildatei {
            get {
                return ResourceManager.GetString("ExportSonderprofildatei", resourceCulture);
            }
        }
        
        public static string ExportSonderprofilMDB {
            get {
                return ResourceManager.GetString("ExportSonderprofilMDB", resourceCulture);
            }
        }
        
        public static string ExportSWMM {
            get {
                return ResourceManager.GetString("ExportSWMM", resourceCulture);
            }
        }
        
        public static string ExportUeberstauhaeufigkeit {
            get {
                return ResourceManager.GetString("ExportUeberstauhaeufigkeit", resourceCulture);
            }
        }
        
        public static string ExtparMaxZeitschritt {
            get {
                return ResourceManager.GetString("ExtparMaxZeitschritt", resourceCulture);
            }
        }
        
        public static string ExtparSimulationszeitschritt {
            get {
                return ResourceManager.GetString("ExtparSimulationszeitschritt", resourceCulture);
            }
        }
        
        public static string ExtParWellendatei {
            get {
                return ResourceManager.GetString("ExtParWellendatei", resourceCulture);
            }
        }
        
        public static string Extran2DParameter {
            get {
                return ResourceManager.GetString("Extran2DParameter", resourceCulture);
            }
        }
        
        public static string ExtranNachJobliste {
            get {
                return ResourceManager.GetString("ExtranNachJobliste", resourceCulture);
            }
        }
        
        public static string ExtranParam_WellendateiEntf {
            get {
                return ResourceManager.GetString("ExtranParam_WellendateiEntf", resourceCulture);
            }
        }
        
        public static string ExtranParameter {
            get {
                return ResourceManager.GetString("ExtranParameter", resourceCulture);
            }
        }
        
        public static string ExtranVorhanden {
            get {
                return ResourceManager.GetString("ExtranVorhanden", resourceCulture);
            }
        }
        
        public static string EZGAssiKeineBauwerke {
            get {
                return ResourceManager.GetString("EZGAssiKeineBauwerke", resourceCulture);
            }
        }
        
        public static string EZGAssiKeineStartknoten {
            get {
                return ResourceManager.GetString("EZGAssiKeineStartknoten", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap F1Help_16x {
            get {
                object obj = ResourceManager.GetObject("F1Help_16x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Faktor {
            get {
                return ResourceManager.GetString("Faktor", resourceCulture);
            }
        }
        
        public static string FalscherBefestigungsgrad {
            get {
                return ResourceManager.GetString("FalscherBefestigungsgrad", resourceCulture);
            }
        }
        
        public static string Farbe {
            get {
                return ResourceManager.GetString("Farbe", resourceCulture);
            }
        }
        
        public static string FatalerFehler {
            get {
                return ResourceManager.GetString("FatalerFehler", resourceCulture);
            }
        }
        
        public static string FehlendeDaten {
            get {
                return ResourceManager.GetString("FehlendeDaten", resourceCulture);
            }
        }
        
        public static string FehlendeRegenschreiberZuordnungenAutomatischErstellen {
            get {
                return ResourceManager.GetString("FehlendeRegenschreiberZuordnungenAutomatischErstellen", resourceCulture);
            }
        }
        
        public static string FehlenderPunkt {
            get {
                return ResourceManager.GetString("FehlenderPunkt", resourceCulture);
            }
        }
        
        public static string Fehler {
            get {
                return ResourceManager.GetString("Fehler", resourceCulture);
            }
        }
        
        public static string Fehler_AussengebietCN_Eingabedaten {
            get {
                return ResourceManager.GetString("Fehler_AussengebietCN_Eingabedaten", resourceCulture);
            }
        }
        
        public static string FehlerAufgetretenMeldungAnsehen {
            get {
                return ResourceManager.GetString("FehlerAufgetretenMeldungAnsehen", resourceCulture);
            }
        }
        
        public static string FehlerBeiExport {
            get {
                return ResourceManager.GetString("FehlerBeiExport", resourceCulture);
            }
        }
        
        public static string FehlerBeiImport {
            get {
                return ResourceManager.GetString("FehlerBeiImport", resourceCulture);
            }
        }
        
        public static string FehlerBeimSetzenAusZwischenablage {
            get {
                return ResourceManager.GetString("FehlerBeimSetzenAusZwischenablage", resourceCulture);
            }
        }
        
        public static string FehlerBeimSpeichern {
            get {
                return ResourceManager.GetString("FehlerBeimSpeichern", resourceCulture);
            }
        }
        
        public static string FehlerbeimZuordnenDerSchaltstufen {
            get {
                return ResourceManager.GetString("FehlerbeimZuordnenDerSchaltstufen", resourceCulture);
            }
        }
        
        public static string FehlerBerichten_FehlerText {
            get {
                return ResourceManager.GetString("FehlerBerichten_FehlerText", resourceCulture);
            }
        }
        
        public static string FehlerBerichten_FehlerTitel {
            get {
                return ResourceManager.GetString("FehlerBerichten_FehlerTitel", resourceCulture);
            }
        }
        
        public static string FehlerDateiLesen {
            get {
                return ResourceManager.GetString("FehlerDateiLesen", resourceCulture);
            }
        }
        
        public static string FehlerDownloadKatalog {
            get {
                return ResourceManager.GetString("FehlerDownloadKatalog", resourceCulture);
            }
        }
        
        public static string FehlerEingabe {
            get {
                return ResourceManager.GetString("FehlerEingabe", resourceCulture);
            }
        }
        
        public static string FehlerErstellenRisikoklassen {
            get {
                return ResourceManager.GetString("FehlerErstellenRisikoklassen", resourceCulture);
            }
        }
        
        public static string FehlerhafteDB_SpeichernUnter {
            get {
                return ResourceManager.GetString("FehlerhafteDB_SpeichernUnter", resourceCulture);
            }
        }
        
        public static string FehlerhafteEingabe {
            get {
                return ResourceManager.GetString("FehlerhafteEingabe", resourceCulture);
            }
        }
        
        public static string FehlerhafterDateiname {
            get {
                return ResourceManager.GetString("FehlerhafterDateiname", resourceCulture);
            }
        }
        
        public static string FehlerhafteZuordnungen {
            get {
                return ResourceManager.GetString("FehlerhafteZuordnungen", resourceCulture);
            }
        }
        
        public static string FehlerImProfil {
            get {
                return ResourceManager.GetString("FehlerImProfil", resourceCulture);
            }
        }
        
        public static string FehlerMaxWertProfil {
            get {
                return ResourceManager.GetString("FehlerMaxWertProfil", resourceCulture);
            }
        }
        
        public static string FehlermeldungenAnsehen {
            get {
                return ResourceManager.GetString("FehlermeldungenAnsehen", resourceCulture);
            }
        }
        
        public static string FehlerSpeichern {
            get {
                return ResourceManager.GetString("FehlerSpeichern", resourceCulture);
            }
        }
        
        public static string FeldNumWertBenoetigt {
            get {
                return ResourceManager.GetString("FeldNumWertBenoetigt", resourceCulture);
            }
        }
        
        public static string FeldSkalierungGroesser0 {
            get {
                return ResourceManager.GetString("FeldSkalierungGroesser0", resourceCulture);
            }
        }
        
        public static string Fertig {
            get {
                return ResourceManager.GetString("Fertig", resourceCulture);
            }
        }
    }
}

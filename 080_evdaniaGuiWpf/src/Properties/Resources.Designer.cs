// Strongly typed access to the texts in Resources.resx (written for the names the code reads).
namespace evdania.Gui.Wpf.Properties
{
    using System.Globalization;
    using System.Resources;

    public class Resources
    {
        private static ResourceManager resourceMan;

        internal Resources()
        {
        }

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("evdania.Gui.Wpf.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        public static CultureInfo Culture { get; set; }

        public static string Abflusskonzentration => ResourceManager.GetString("Abflusskonzentration", Culture);

        public static string Abflussparameter => ResourceManager.GetString("Abflussparameter", Culture);

        public static string Abtragsrate => ResourceManager.GetString("Abtragsrate", Culture);

        public static string AenderungAbwasserbehandlungen => ResourceManager.GetString("AenderungAbwasserbehandlungen", Culture);

        public static string AenderungGruppenzuordnung => ResourceManager.GetString("AenderungGruppenzuordnung", Culture);

        public static string AenderungTabelleSchneeschmelze => ResourceManager.GetString("AenderungTabelleSchneeschmelze", Culture);

        public static string AenderungenZuruecknehmenTempate => ResourceManager.GetString("AenderungenZuruecknehmenTempate", Culture);

        public static string Akkumulationsrate => ResourceManager.GetString("Akkumulationsrate", Culture);

        public static string Aktualisierung => ResourceManager.GetString("Aktualisierung", Culture);

        public static string AlleStoffeZuruecksetzen => ResourceManager.GetString("AlleStoffeZuruecksetzen", Culture);

        public static string Anfuegen => ResourceManager.GetString("Anfuegen", Culture);

        public static string Antwort => ResourceManager.GetString("Antwort", Culture);

        public static string AssistentAbflusskonzentrationsparameter => ResourceManager.GetString("AssistentAbflusskonzentrationsparameter", Culture);

        public static string AusCSVEinfuegen => ResourceManager.GetString("AusCSVEinfuegen", Culture);

        public static string Ausdruck => ResourceManager.GetString("Ausdruck", Culture);

        public static string Auslass => ResourceManager.GetString("Auslass", Culture);

        public static string AuslaufDefinieren => ResourceManager.GetString("AuslaufDefinieren", Culture);

        public static string AussengebietErstellen => ResourceManager.GetString("AussengebietErstellen", Culture);

        public static string AussengebietLoeschen => ResourceManager.GetString("AussengebietLoeschen", Culture);

        public static string AuswahlAufheben => ResourceManager.GetString("AuswahlAufheben", Culture);

        public static string AuswahlBenoetigt => ResourceManager.GetString("AuswahlBenoetigt", Culture);

        public static string AutomatischeAenderungen => ResourceManager.GetString("AutomatischeAenderungen", Culture);

        public static string BasierendAuf => ResourceManager.GetString("BasierendAuf", Culture);

        public static string Bauwerk => ResourceManager.GetString("Bauwerk", Culture);

        public static string BauwerkEinzugsgebietNeuBerechnen => ResourceManager.GetString("BauwerkEinzugsgebietNeuBerechnen", Culture);

        public static string BauwerkElementeEntfernen => ResourceManager.GetString("BauwerkElementeEntfernen", Culture);

        public static string BauwerkElementeHinzufuegen => ResourceManager.GetString("BauwerkElementeHinzufuegen", Culture);

        public static string BauwerkSchachtelementeLoeschen => ResourceManager.GetString("BauwerkSchachtelementeLoeschen", Culture);

        public static string BauwerkTransportelementeLoeschen => ResourceManager.GetString("BauwerkTransportelementeLoeschen", Culture);

        public static string BauwerkVorgaengerLoeschen => ResourceManager.GetString("BauwerkVorgaengerLoeschen", Culture);

        public static string BemessungRegenrueckhalt_CopyTableHeader => ResourceManager.GetString("BemessungRegenrueckhalt_CopyTableHeader", Culture);

        public static string BemessungRegenrueckhalt_ErrorBerechnung => ResourceManager.GetString("BemessungRegenrueckhalt_ErrorBerechnung", Culture);

        public static string BemessungRegenrueckhalt_ErrorEreignis => ResourceManager.GetString("BemessungRegenrueckhalt_ErrorEreignis", Culture);

        public static string BemessungRegenrueckhalt_ErrorKeinSpeicher => ResourceManager.GetString("BemessungRegenrueckhalt_ErrorKeinSpeicher", Culture);

        public static string BemessungRegenrueckhalt_ErrorKeineEreignisse => ResourceManager.GetString("BemessungRegenrueckhalt_ErrorKeineEreignisse", Culture);

        public static string BemessungRegenrueckhalt_ErrorKeineUeberlaufkanten => ResourceManager.GetString("BemessungRegenrueckhalt_ErrorKeineUeberlaufkanten", Culture);

        public static string BemessungRegenrueckhalt_ErrorVolumenSohle => ResourceManager.GetString("BemessungRegenrueckhalt_ErrorVolumenSohle", Culture);

        public static string BemessungRegenrueckhalt_ValidationBauwerkKeinUeberlauf => ResourceManager.GetString("BemessungRegenrueckhalt_ValidationBauwerkKeinUeberlauf", Culture);

        public static string BemessungRegenrueckhalt_ValidationBauwerkSpeicherAnzahl => ResourceManager.GetString("BemessungRegenrueckhalt_ValidationBauwerkSpeicherAnzahl", Culture);

        public static string BemessungRegenrueckhalt_ValidationLzParametersatzErgebnisse => ResourceManager.GetString("BemessungRegenrueckhalt_ValidationLzParametersatzErgebnisse", Culture);

        public static string BemessungRegenrueckhalt_ValidationLzParametersatzJahre => ResourceManager.GetString("BemessungRegenrueckhalt_ValidationLzParametersatzJahre", Culture);

        public static string BemessungRegenrueckhalt_ValidationZielJaehrlichkeit => ResourceManager.GetString("BemessungRegenrueckhalt_ValidationZielJaehrlichkeit", Culture);

        public static string BemessungRegenrueckhalt_WindowTitle => ResourceManager.GetString("BemessungRegenrueckhalt_WindowTitle", Culture);

        public static string Berechnen => ResourceManager.GetString("Berechnen", Culture);

        public static string BereitsGeloeschtesElementKannNichtAngezeigtWerden => ResourceManager.GetString("BereitsGeloeschtesElementKannNichtAngezeigtWerden", Culture);

        public static string DatumAuswaehlen => ResourceManager.GetString("DatumAuswaehlen", Culture);

        public static string Drossel => ResourceManager.GetString("Drossel", Culture);

        public static string DrosselwasserstandObenMeter => ResourceManager.GetString("DrosselwasserstandObenMeter", Culture);

        public static string Einfuegen => ResourceManager.GetString("Einfuegen", Culture);

        public static string EinfuegenAusZwischenablage => ResourceManager.GetString("EinfuegenAusZwischenablage", Culture);

        public static string EingetragenBeiAussengebieten => ResourceManager.GetString("EingetragenBeiAussengebieten", Culture);

        public static string EingetragenBeiFlaechen => ResourceManager.GetString("EingetragenBeiFlaechen", Culture);

        public static string EinzeleinleiterErstellen => ResourceManager.GetString("EinzeleinleiterErstellen", Culture);

        public static string EinzeleinleiterLoeschen => ResourceManager.GetString("EinzeleinleiterLoeschen", Culture);

        public static string EinzelflaecheErstellen => ResourceManager.GetString("EinzelflaecheErstellen", Culture);

        public static string EinzelflaechenLoeschen => ResourceManager.GetString("EinzelflaechenLoeschen", Culture);

        public static string ElementLoeschenCaption => ResourceManager.GetString("ElementLoeschenCaption", Culture);

        public static string ElementeAusZwischenablageEinfuegen => ResourceManager.GetString("ElementeAusZwischenablageEinfuegen", Culture);

        public static string ElementeLoeschen => ResourceManager.GetString("ElementeLoeschen", Culture);

        public static string ElementeLoeschenFrage => ResourceManager.GetString("ElementeLoeschenFrage", Culture);

        public static string ElementeLoeschenFrageCount => ResourceManager.GetString("ElementeLoeschenFrageCount", Culture);

        public static string ErstNamenVergeben => ResourceManager.GetString("ErstNamenVergeben", Culture);

        public static string ExportierteDateiAnzeigen => ResourceManager.GetString("ExportierteDateiAnzeigen", Culture);

        public static string FehlendeRegenschreiberZuordnungenAutomatischErstellen => ResourceManager.GetString("FehlendeRegenschreiberZuordnungenAutomatischErstellen", Culture);

        public static string Fehler => ResourceManager.GetString("Fehler", Culture);

        public static string FehlerBeimAbrufen => ResourceManager.GetString("FehlerBeimAbrufen", Culture);

        public static string FehlerBeimSetzenAusZwischenablage => ResourceManager.GetString("FehlerBeimSetzenAusZwischenablage", Culture);

        public static string Fliesszeit => ResourceManager.GetString("Fliesszeit", Culture);

        public static string FlurstueckBefestigungsgrad => ResourceManager.GetString("FlurstueckBefestigungsgrad", Culture);

        public static string FlurstueckConversionNotNecessary => ResourceManager.GetString("FlurstueckConversionNotNecessary", Culture);

        public static string FlurstueckEinzelflaechen => ResourceManager.GetString("FlurstueckEinzelflaechen", Culture);

        public static string FlurstueckErstellen => ResourceManager.GetString("FlurstueckErstellen", Culture);

        public static string FlurstueckeLoeschen => ResourceManager.GetString("FlurstueckeLoeschen", Culture);

        public static string FormatZwischenablageNichtPassend => ResourceManager.GetString("FormatZwischenablageNichtPassend", Culture);

        public static string Frage => ResourceManager.GetString("Frage", Culture);

        public static string FrageFrmObjektdialogChangeType => ResourceManager.GetString("FrageFrmObjektdialogChangeType", Culture);

        public static string FrageLoeschenObjekt => ResourceManager.GetString("FrageLoeschenObjekt", Culture);

        public static string FrageProfilgrafikKopieren => ResourceManager.GetString("FrageProfilgrafikKopieren", Culture);

        public static string FrageResetDatenKostra => ResourceManager.GetString("FrageResetDatenKostra", Culture);

        public static string FrageVolumenSetzen => ResourceManager.GetString("FrageVolumenSetzen", Culture);

        public static string Frage_AbwasserbehandlungLoeschen => ResourceManager.GetString("Frage_AbwasserbehandlungLoeschen", Culture);

        public static string Frage_alleHaltungslaengenAktualisieren => ResourceManager.GetString("Frage_alleHaltungslaengenAktualisieren", Culture);

        public static string GZAngeschlosseneFlaecheLoeschen => ResourceManager.GetString("GZAngeschlosseneFlaecheLoeschen", Culture);

        public static string GZAngeschlosseneFlaechenLoeschen => ResourceManager.GetString("GZAngeschlosseneFlaechenLoeschen", Culture);

        public static string GZLoeschenZuordnung => ResourceManager.GetString("GZLoeschenZuordnung", Culture);

        public static string Gelaendehoehe => ResourceManager.GetString("Gelaendehoehe", Culture);

        public static string GeomFlaecheUebernehmen => ResourceManager.GetString("GeomFlaecheUebernehmen", Culture);

        public static string Geosuche => ResourceManager.GetString("Geosuche", Culture);

        public static string GesamtflaecheDerFlaechenInDenEinzugsgebietenIsNull => ResourceManager.GetString("GesamtflaecheDerFlaechenInDenEinzugsgebietenIsNull", Culture);

        public static string Gesamtl => ResourceManager.GetString("Gesamtl", Culture);

        public static string Gesamtspeichervolumen => ResourceManager.GetString("Gesamtspeichervolumen", Culture);

        public static string GipsFreistellungenAufhebenMeldung => ResourceManager.GetString("GipsFreistellungenAufhebenMeldung", Culture);

        public static string GipsNeuzeichnenMeldung => ResourceManager.GetString("GipsNeuzeichnenMeldung", Culture);

        public static string GrundSeitenAuslass => ResourceManager.GetString("GrundSeitenAuslass", Culture);

        public static string GruppeLoeschen => ResourceManager.GetString("GruppeLoeschen", Culture);

        public static string GruppenAusSammelgruppeEntfernen => ResourceManager.GetString("GruppenAusSammelgruppeEntfernen", Culture);

        public static string GruppenDerSammelgruppe => ResourceManager.GetString("GruppenDerSammelgruppe", Culture);

        public static string GruppenUndAenderungenDerVariante => ResourceManager.GetString("GruppenUndAenderungenDerVariante", Culture);

        public static string GruppenZuSammengruppeHinzufuegen => ResourceManager.GetString("GruppenZuSammengruppeHinzufuegen", Culture);

        public static string Gruppendialog => ResourceManager.GetString("Gruppendialog", Culture);

        public static string GruppenfremdeLoeschen => ResourceManager.GetString("GruppenfremdeLoeschen", Culture);

        public static string HRegler => ResourceManager.GetString("HRegler", Culture);

        public static string Haltung => ResourceManager.GetString("Haltung", Culture);

        public static string HaltungKnickpunkteWarnung => ResourceManager.GetString("HaltungKnickpunkteWarnung", Culture);

        public static string HaltungVerlustRauheitBerechnen => ResourceManager.GetString("HaltungVerlustRauheitBerechnen", Culture);

        public static string HaltungVerlustRauheitsbeiwertSetzen => ResourceManager.GetString("HaltungVerlustRauheitsbeiwertSetzen", Culture);

        public static string HaltungVerlustbeiwerteBerechnen => ResourceManager.GetString("HaltungVerlustbeiwerteBerechnen", Culture);

        public static string HaltungVerlusteAnzahlBerechnen => ResourceManager.GetString("HaltungVerlusteAnzahlBerechnen", Culture);

        public static string HaltungVerlusteAnzahlEinzelrohreBerechnen => ResourceManager.GetString("HaltungVerlusteAnzahlEinzelrohreBerechnen", Culture);

        public static string HaltungVerlusteAnzahlHausanschluesseBerechnen => ResourceManager.GetString("HaltungVerlusteAnzahlHausanschluesseBerechnen", Culture);

        public static string HaltungVerlusteAnzahlRohrverbindungenBerechnen => ResourceManager.GetString("HaltungVerlusteAnzahlRohrverbindungenBerechnen", Culture);

        public static string HaltungVerlusteAnzahlStrassenablaeufeBerechnen => ResourceManager.GetString("HaltungVerlusteAnzahlStrassenablaeufeBerechnen", Culture);

        public static string HaltungVerlusteSchachtWinkelBerechnen => ResourceManager.GetString("HaltungVerlusteSchachtWinkelBerechnen", Culture);

        public static string Heute => ResourceManager.GetString("Heute", Culture);

        public static string Hoehe => ResourceManager.GetString("Hoehe", Culture);

        public static string Information => ResourceManager.GetString("Information", Culture);

        public static string InversLoeschen => ResourceManager.GetString("InversLoeschen", Culture);

        public static string KanalnetzGeneratorAssistentTitle => ResourceManager.GetString("KanalnetzGeneratorAssistentTitle", Culture);

        public static string KeineAktualisierung => ResourceManager.GetString("KeineAktualisierung", Culture);

        public static string KeineBefestigtenFlaechenInEinzugsgebietenGefundenMitBelastungskategoie => ResourceManager.GetString("KeineBefestigtenFlaechenInEinzugsgebietenGefundenMitBelastungskategoie", Culture);

        public static string KeineDatenImHoehenmodellFuerKnoten => ResourceManager.GetString("KeineDatenImHoehenmodellFuerKnoten", Culture);

        public static string KeineFlaechenInEinzugsgebietenGefunden => ResourceManager.GetString("KeineFlaechenInEinzugsgebietenGefunden", Culture);

        public static string Kommentar => ResourceManager.GetString("Kommentar", Culture);

        public static string KommentarFuerSubflaechenElemente => ResourceManager.GetString("KommentarFuerSubflaechenElemente", Culture);

        public static string Konfiguration => ResourceManager.GetString("Konfiguration", Culture);

        public static string Konvertierung => ResourceManager.GetString("Konvertierung", Culture);

        public static string Konzentration => ResourceManager.GetString("Konzentration", Culture);

        public static string LaengsschnittPfadFehlerhaft => ResourceManager.GetString("LaengsschnittPfadFehlerhaft", Culture);

        public static string Loeschen => ResourceManager.GetString("Loeschen", Culture);

        public static string MarkierteElementeAusGruppeEntfernen => ResourceManager.GetString("MarkierteElementeAusGruppeEntfernen", Culture);

        public static string MaxSchmutzfrachtPot => ResourceManager.GetString("MaxSchmutzfrachtPot", Culture);

        public static string Messdaten => ResourceManager.GetString("Messdaten", Culture);

        public static string Millimeter => ResourceManager.GetString("Millimeter", Culture);

        public static string MoveSchachtTitle => ResourceManager.GetString("MoveSchachtTitle", Culture);

        public static string Name => ResourceManager.GetString("Name", Culture);

        public static string NameMussSein => ResourceManager.GetString("NameMussSein", Culture);

        public static string Netzplan => ResourceManager.GetString("Netzplan", Culture);

        public static string NichtVorhanden => ResourceManager.GetString("NichtVorhanden", Culture);

        public static string NichtVorhandeneElementeWurdenNichtUebernommen => ResourceManager.GetString("NichtVorhandeneElementeWurdenNichtUebernommen", Culture);

        public static string NotAllowedSetNameOrDelete => ResourceManager.GetString("NotAllowedSetNameOrDelete", Culture);

        public static string NotPossibleGettinKoordinates => ResourceManager.GetString("NotPossibleGettinKoordinates", Culture);

        public static string Notiz1 => ResourceManager.GetString("Notiz1", Culture);

        public static string Notiz2 => ResourceManager.GetString("Notiz2", Culture);

        public static string OK => ResourceManager.GetString("OK", Culture);

        public static string Oberflaeche => ResourceManager.GetString("Oberflaeche", Culture);

        public static string ObjektErstellenTemplate => ResourceManager.GetString("ObjektErstellenTemplate", Culture);

        public static string ObjektdialogElementKonvertieren => ResourceManager.GetString("ObjektdialogElementKonvertieren", Culture);

        public static string ObjektdialogElementKopieren => ResourceManager.GetString("ObjektdialogElementKopieren", Culture);

        public static string ObjektdialogElementLoeschen => ResourceManager.GetString("ObjektdialogElementLoeschen", Culture);

        public static string ObjektdialogElementNotizErstellen => ResourceManager.GetString("ObjektdialogElementNotizErstellen", Culture);

        public static string PolylinieUebernehmen => ResourceManager.GetString("PolylinieUebernehmen", Culture);

        public static string PositionAutomatischErmitteln => ResourceManager.GetString("PositionAutomatischErmitteln", Culture);

        public static string Profilbreite => ResourceManager.GetString("Profilbreite", Culture);

        public static string Pumpe => ResourceManager.GetString("Pumpe", Culture);

        public static string QRegler => ResourceManager.GetString("QRegler", Culture);

        public static string RWKonzKat1 => ResourceManager.GetString("RWKonzKat1", Culture);

        public static string RWKonzKat2 => ResourceManager.GetString("RWKonzKat2", Culture);

        public static string RWKonzKat3 => ResourceManager.GetString("RWKonzKat3", Culture);

        public static string RWKonzStandard => ResourceManager.GetString("RWKonzStandard", Culture);

        public static string RauheitC => ResourceManager.GetString("RauheitC", Culture);

        public static string Reduktion => ResourceManager.GetString("Reduktion", Culture);

        public static string ReferenzdialogOeffnen => ResourceManager.GetString("ReferenzdialogOeffnen", Culture);

        public static string Regeltest => ResourceManager.GetString("Regeltest", Culture);

        public static string RegenschreiberZuordnungenVonEinzelflaechenLoeschen => ResourceManager.GetString("RegenschreiberZuordnungenVonEinzelflaechenLoeschen", Culture);

        public static string ReplaceExistingValues => ResourceManager.GetString("ReplaceExistingValues", Culture);

        public static string RingraumeinschraenkungAssistentTitle => ResourceManager.GetString("RingraumeinschraenkungAssistentTitle", Culture);

        public static string Schacht => ResourceManager.GetString("Schacht", Culture);

        public static string SchaechteTauschen => ResourceManager.GetString("SchaechteTauschen", Culture);

        public static string SchaechteTauschenFrage => ResourceManager.GetString("SchaechteTauschenFrage", Culture);

        public static string SchaltpunktFallend => ResourceManager.GetString("SchaltpunktFallend", Culture);

        public static string SchaltpunktFallendCmb => ResourceManager.GetString("SchaltpunktFallendCmb", Culture);

        public static string SchaltpunktSteigend => ResourceManager.GetString("SchaltpunktSteigend", Culture);

        public static string SchaltpunktSteigendCmb => ResourceManager.GetString("SchaltpunktSteigendCmb", Culture);

        public static string Schieber => ResourceManager.GetString("Schieber", Culture);

        public static string SelektierteElementeEinfuegen => ResourceManager.GetString("SelektierteElementeEinfuegen", Culture);

        public static string Sohlhoehe => ResourceManager.GetString("Sohlhoehe", Culture);

        public static string Sortieren => ResourceManager.GetString("Sortieren", Culture);

        public static string Speicherschacht => ResourceManager.GetString("Speicherschacht", Culture);

        public static string StartSchmutzfrachtPot => ResourceManager.GetString("StartSchmutzfrachtPot", Culture);

        public static string Stoff => ResourceManager.GetString("Stoff", Culture);

        public static string Stoffparameter => ResourceManager.GetString("Stoffparameter", Culture);

        public static string StrasseAnzHaltungEine => ResourceManager.GetString("StrasseAnzHaltungEine", Culture);

        public static string StrasseAnzHaltungKeine => ResourceManager.GetString("StrasseAnzHaltungKeine", Culture);

        public static string StrasseAnzHaltungMehrere => ResourceManager.GetString("StrasseAnzHaltungMehrere", Culture);

        public static string TitelDateinameVarianteAuswahl => ResourceManager.GetString("TitelDateinameVarianteAuswahl", Culture);

        public static string Typ => ResourceManager.GetString("Typ", Culture);

        public static string UebernehmenTooltip => ResourceManager.GetString("UebernehmenTooltip", Culture);

        public static string Umwandlung => ResourceManager.GetString("Umwandlung", Culture);

        public static string Versickerungselement => ResourceManager.GetString("Versickerungselement", Culture);

        public static string ViewCM_Loeschen => ResourceManager.GetString("ViewCM_Loeschen", Culture);

        public static string VolumenCbm => ResourceManager.GetString("VolumenCbm", Culture);

        public static string Vorgaengerbauwerk => ResourceManager.GetString("Vorgaengerbauwerk", Culture);

        public static string Vorhanden => ResourceManager.GetString("Vorhanden", Culture);

        public static string Wandstaerke => ResourceManager.GetString("Wandstaerke", Culture);

        public static string Warnung => ResourceManager.GetString("Warnung", Culture);

        public static string Wasserstand => ResourceManager.GetString("Wasserstand", Culture);

        public static string WasserstandsDifferenzMeter => ResourceManager.GetString("WasserstandsDifferenzMeter", Culture);

        public static string Wehr => ResourceManager.GetString("Wehr", Culture);

        public static string Zeitmuster => ResourceManager.GetString("Zeitmuster", Culture);

        public static string Zeitreihe => ResourceManager.GetString("Zeitreihe", Culture);

        public static string Zuruecksetzen => ResourceManager.GetString("Zuruecksetzen", Culture);

        public static string vonAnzahl => ResourceManager.GetString("vonAnzahl", Culture);

        public static string KeineHaltungenInEinzugsgebietenGefunden => ResourceManager.GetString("KeineHaltungenInEinzugsgebietenGefunden", Culture);

        public static string GesamtlängeDerHaltungenInDenEinzugsgebietenIsNull => ResourceManager.GetString("GesamtlängeDerHaltungenInDenEinzugsgebietenIsNull", Culture);

        public static string Elementdialog => ResourceManager.GetString("Elementdialog", Culture);

        public static string Laengsschnitt => ResourceManager.GetString("Laengsschnitt", Culture);

        public static string ImportLaengsschnitt => ResourceManager.GetString("ImportLaengsschnitt", Culture);

        public static string LaengsschnittFile => ResourceManager.GetString("LaengsschnittFile", Culture);

        public static string InvalidPathDataInPRJCFGFile => ResourceManager.GetString("InvalidPathDataInPRJCFGFile", Culture);

        public static string MigrationFailed => ResourceManager.GetString("MigrationFailed", Culture);

        public static string LaengsschnittNameLeer => ResourceManager.GetString("LaengsschnittNameLeer", Culture);

        public static string LaengsschnittNameInvalid => ResourceManager.GetString("LaengsschnittNameInvalid", Culture);

        public static string LaengsschnittNetzansichtNichtAktiv => ResourceManager.GetString("LaengsschnittNetzansichtNichtAktiv", Culture);

        public static string LaengsschnittEnthaeltDoppelteElemente => ResourceManager.GetString("LaengsschnittEnthaeltDoppelteElemente", Culture);

        public static string LaengsschnittFehlerhafteKanten => ResourceManager.GetString("LaengsschnittFehlerhafteKanten", Culture);

        public static string LaengsschnittKeineGrafischeAuswahl => ResourceManager.GetString("LaengsschnittKeineGrafischeAuswahl", Culture);

        public static string LaengsschnittStartknotenWaehlen => ResourceManager.GetString("LaengsschnittStartknotenWaehlen", Culture);

        public static string LaengsschnittEndknotenWaehlen => ResourceManager.GetString("LaengsschnittEndknotenWaehlen", Culture);

        public static string LaengsschnittKeinPfad => ResourceManager.GetString("LaengsschnittKeinPfad", Culture);
    }
}

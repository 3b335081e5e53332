namespace Evdania.Extran.Data.Net.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to the texts in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Evdania.Extran.Data.Net.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string AbschnittGSAuslass => ResourceManager.GetString("AbschnittGSAuslass", Culture);

        internal static string AbschnittGruppen => ResourceManager.GetString("AbschnittGruppen", Culture);

        internal static string AbschnittHaltung => ResourceManager.GetString("AbschnittHaltung", Culture);

        internal static string AbschnittProfil => ResourceManager.GetString("AbschnittProfil", Culture);

        internal static string AbschnittPumpe => ResourceManager.GetString("AbschnittPumpe", Culture);

        internal static string AbschnittSchacht => ResourceManager.GetString("AbschnittSchacht", Culture);

        internal static string AbschnittSchieber => ResourceManager.GetString("AbschnittSchieber", Culture);

        internal static string AbschnittStrasse => ResourceManager.GetString("AbschnittStrasse", Culture);

        internal static string AbschnittTezg => ResourceManager.GetString("AbschnittTezg", Culture);

        internal static string AbschnittTide => ResourceManager.GetString("AbschnittTide", Culture);

        internal static string AbschnittWehre => ResourceManager.GetString("AbschnittWehre", Culture);

        internal static string AlterWehrtyp => ResourceManager.GetString("AlterWehrtyp", Culture);

        internal static string Ansatz3NichtUnterstuetzt => ResourceManager.GetString("Ansatz3NichtUnterstuetzt", Culture);

        internal static string Art => ResourceManager.GetString("Art", Culture);

        internal static string AuslassFehlt => ResourceManager.GetString("AuslassFehlt", Culture);

        internal static string AuslassSpeicherschacht => ResourceManager.GetString("AuslassSpeicherschacht", Culture);

        internal static string AutomGenerierteFRAUSLASS => ResourceManager.GetString("AutomGenerierteFRAUSLASS", Culture);

        internal static string CSVDateiExisiertNicht => ResourceManager.GetString("CSVDateiExisiertNicht", Culture);

        internal static string CannotImportHEViewerFreeDatabases => ResourceManager.GetString("CannotImportHEViewerFreeDatabases", Culture);

        internal static string ControlExtDateiExistiertNicht => ResourceManager.GetString("ControlExtDateiExistiertNicht", Culture);

        internal static string DataBaseUpdateFehler => ResourceManager.GetString("DataBaseUpdateFehler", Culture);

        internal static string DiagrammkanteNichtGefunden => ResourceManager.GetString("DiagrammkanteNichtGefunden", Culture);

        internal static string DiagrammknotenNichtGefunden => ResourceManager.GetString("DiagrammknotenNichtGefunden", Culture);

        internal static string EYImportBrauchtNetztdaten => ResourceManager.GetString("EYImportBrauchtNetztdaten", Culture);

        internal static string Eigenschaft => ResourceManager.GetString("Eigenschaft", Culture);

        internal static string ExportMdbDoppeltrapez2Stuetzstellen => ResourceManager.GetString("ExportMdbDoppeltrapez2Stuetzstellen", Culture);

        internal static string ExportMdbGerinneNichtMoegl => ResourceManager.GetString("ExportMdbGerinneNichtMoegl", Culture);

        internal static string ExportMdbSoProNichtNummer => ResourceManager.GetString("ExportMdbSoProNichtNummer", Culture);

        internal static string ExportProgrammNichtUnterstuetzt => ResourceManager.GetString("ExportProgrammNichtUnterstuetzt", Culture);

        internal static string ExtranNetzdateiExistiertNicht => ResourceManager.GetString("ExtranNetzdateiExistiertNicht", Culture);

        internal static string ExtranNetzdateiLeer => ResourceManager.GetString("ExtranNetzdateiLeer", Culture);

        internal static string ExtranParameterdateiExistiertNicht => ResourceManager.GetString("ExtranParameterdateiExistiertNicht", Culture);

        internal static string ExtranParametersatzExistiertNicht => ResourceManager.GetString("ExtranParametersatzExistiertNicht", Culture);

        internal static string ExtranParametersatzNichtGueltig => ResourceManager.GetString("ExtranParametersatzNichtGueltig", Culture);

        internal static string Fehler => ResourceManager.GetString("Fehler", Culture);

        internal static string FehlerRegenreiheMD => ResourceManager.GetString("FehlerRegenreiheMD", Culture);

        internal static string Feld => ResourceManager.GetString("Feld", Culture);

        internal static string GipsFreistellungImportHeaderUnbekannt => ResourceManager.GetString("GipsFreistellungImportHeaderUnbekannt", Culture);

        internal static string GruppeWurdeNichtGefunden => ResourceManager.GetString("GruppeWurdeNichtGefunden", Culture);

        internal static string HE6HatKeineIdealenPumen => ResourceManager.GetString("HE6HatKeineIdealenPumen", Culture);

        internal static string Haltung => ResourceManager.GetString("Haltung", Culture);

        internal static string HaltungNameNichtVorhandenSetzeZufall => ResourceManager.GetString("HaltungNameNichtVorhandenSetzeZufall", Culture);

        internal static string HaltungsartNichtVorhandenSetzeKanal => ResourceManager.GetString("HaltungsartNichtVorhandenSetzeKanal", Culture);

        internal static string HotStartFehler => ResourceManager.GetString("HotStartFehler", Culture);

        internal static string HotStartFehlerExport => ResourceManager.GetString("HotStartFehlerExport", Culture);

        internal static string HotStartFehlerFlaechen => ResourceManager.GetString("HotStartFehlerFlaechen", Culture);

        internal static string HotStartFehlerKanten => ResourceManager.GetString("HotStartFehlerKanten", Culture);

        internal static string HotStartFehlerKnoten => ResourceManager.GetString("HotStartFehlerKnoten", Culture);

        internal static string HotStartFehlerSonderbauwerke => ResourceManager.GetString("HotStartFehlerSonderbauwerke", Culture);

        internal static string HotStartFehlerStoffe => ResourceManager.GetString("HotStartFehlerStoffe", Culture);

        internal static string HotStartModell => ResourceManager.GetString("HotStartModell", Culture);

        internal static string HystemParameterdateiExistiertNicht => ResourceManager.GetString("HystemParameterdateiExistiertNicht", Culture);

        internal static string HystemParametersatzExistiertNicht => ResourceManager.GetString("HystemParametersatzExistiertNicht", Culture);

        internal static string HystemParametersatzNichtGueltig => ResourceManager.GetString("HystemParametersatzNichtGueltig", Culture);

        internal static string Ignorieren => ResourceManager.GetString("Ignorieren", Culture);

        internal static string ImportFreistellung => ResourceManager.GetString("ImportFreistellung", Culture);

        internal static string ImportFreistellungDoppelteZusatzNr => ResourceManager.GetString("ImportFreistellungDoppelteZusatzNr", Culture);

        internal static string ImportFreistellungFehler => ResourceManager.GetString("ImportFreistellungFehler", Culture);

        internal static string ImportFreistellungFehlerhaftesFormat => ResourceManager.GetString("ImportFreistellungFehlerhaftesFormat", Culture);

        internal static string ImportFreistellungUnbekannteID => ResourceManager.GetString("ImportFreistellungUnbekannteID", Culture);

        internal static string ImportHysPar => ResourceManager.GetString("ImportHysPar", Culture);

        internal static string ImportKeineZahl => ResourceManager.GetString("ImportKeineZahl", Culture);

        internal static string ImportNetExtensionAuslass => ResourceManager.GetString("ImportNetExtensionAuslass", Culture);

        internal static string ImportNetExtensionRohr => ResourceManager.GetString("ImportNetExtensionRohr", Culture);

        internal static string ImportRegen => ResourceManager.GetString("ImportRegen", Culture);

        internal static string ImportSWMMLIDSNotSupported => ResourceManager.GetString("ImportSWMMLIDSNotSupported", Culture);

        internal static string ImportSWMMSonderprofile => ResourceManager.GetString("ImportSWMMSonderprofile", Culture);

        internal static string ImportTrockenwetter => ResourceManager.GetString("ImportTrockenwetter", Culture);

        internal static string ImportWelle => ResourceManager.GetString("ImportWelle", Culture);

        internal static string InexParExistiertNicht => ResourceManager.GetString("InexParExistiertNicht", Culture);

        internal static string Information => ResourceManager.GetString("Information", Culture);

        internal static string Isybau96KNetzdateiExistiertNicht => ResourceManager.GetString("Isybau96KNetzdateiExistiertNicht", Culture);

        internal static string Isybau96NeigungNotInList => ResourceManager.GetString("Isybau96NeigungNotInList", Culture);

        internal static string Isybau96Sonderprofil => ResourceManager.GetString("Isybau96Sonderprofil", Culture);

        internal static string Isybau96kNameWechselt => ResourceManager.GetString("Isybau96kNameWechselt", Culture);

        internal static string Isybau96kNetzdateiLeer => ResourceManager.GetString("Isybau96kNetzdateiLeer", Culture);

        internal static string Isybau96kRecordReihenfolge => ResourceManager.GetString("Isybau96kRecordReihenfolge", Culture);

        internal static string Isybau96kTezgNameFehlt => ResourceManager.GetString("Isybau96kTezgNameFehlt", Culture);

        internal static string IsybauEyKanteNichtGefunden => ResourceManager.GetString("IsybauEyKanteNichtGefunden", Culture);

        internal static string K96ExportNameZuLang => ResourceManager.GetString("K96ExportNameZuLang", Culture);

        internal static string K96ImportProfilNrZuGr0ss => ResourceManager.GetString("K96ImportProfilNrZuGr0ss", Culture);

        internal static string KanalartE => ResourceManager.GetString("KanalartE", Culture);

        internal static string KanalartSO => ResourceManager.GetString("KanalartSO", Culture);

        internal static string KanteNichtGefunden => ResourceManager.GetString("KanteNichtGefunden", Culture);

        internal static string Kategorie => ResourceManager.GetString("Kategorie", Culture);

        internal static string KeinCSVExport => ResourceManager.GetString("KeinCSVExport", Culture);

        internal static string KeinCSVFormat => ResourceManager.GetString("KeinCSVFormat", Culture);

        internal static string KeinEYFormat => ResourceManager.GetString("KeinEYFormat", Culture);

        internal static string KeinExtranparametersatz => ResourceManager.GetString("KeinExtranparametersatz", Culture);

        internal static string KeinHYDLEIFFormat => ResourceManager.GetString("KeinHYDLEIFFormat", Culture);

        internal static string KeinHystemErgebnis => ResourceManager.GetString("KeinHystemErgebnis", Culture);

        internal static string KeinHystemparametersatz => ResourceManager.GetString("KeinHystemparametersatz", Culture);

        internal static string KeinNotizenExport => ResourceManager.GetString("KeinNotizenExport", Culture);

        internal static string KeinZEBEVParametersatz => ResourceManager.GetString("KeinZEBEVParametersatz", Culture);

        internal static string KeinZebevCSVFormat => ResourceManager.GetString("KeinZebevCSVFormat", Culture);

        internal static string KeineControlExtDatei => ResourceManager.GetString("KeineControlExtDatei", Culture);

        internal static string KeineExtparDatei => ResourceManager.GetString("KeineExtparDatei", Culture);

        internal static string KeineHaltungFuerEEL => ResourceManager.GetString("KeineHaltungFuerEEL", Culture);

        internal static string KeineHysparDatei => ResourceManager.GetString("KeineHysparDatei", Culture);

        internal static string KeineInexPar => ResourceManager.GetString("KeineInexPar", Culture);

        internal static string KeineIsybau96KDatei => ResourceManager.GetString("KeineIsybau96KDatei", Culture);

        internal static string KeineLZHBDatei => ResourceManager.GetString("KeineLZHBDatei", Culture);

        internal static string KeinePolParDatei => ResourceManager.GetString("KeinePolParDatei", Culture);

        internal static string KeineRisoPar => ResourceManager.GetString("KeineRisoPar", Culture);

        internal static string KeineSWMMHotStartDatei => ResourceManager.GetString("KeineSWMMHotStartDatei", Culture);

        internal static string KeineWelleVorhanden => ResourceManager.GetString("KeineWelleVorhanden", Culture);

        internal static string KeineZebparDatei => ResourceManager.GetString("KeineZebparDatei", Culture);

        internal static string Knoten => ResourceManager.GetString("Knoten", Culture);

        internal static string KnotenNichtGefunden => ResourceManager.GetString("KnotenNichtGefunden", Culture);

        internal static string KnotenTypNichtVorhandenSetzeSchacht => ResourceManager.GetString("KnotenTypNichtVorhandenSetzeSchacht", Culture);

        internal static string LZFrageLZHBImportFrage => ResourceManager.GetString("LZFrageLZHBImportFrage", Culture);

        internal static string LZFrageLZHBImportIst => ResourceManager.GetString("LZFrageLZHBImportIst", Culture);

        internal static string LiniendefinitionNurKante => ResourceManager.GetString("LiniendefinitionNurKante", Culture);

        internal static string M150BauwerkAlsSchachtImportiert => ResourceManager.GetString("M150BauwerkAlsSchachtImportiert", Culture);

        internal static string MDBExistiertNicht => ResourceManager.GetString("MDBExistiertNicht", Culture);

        internal static string MdImportTextZuLangGekuerzt => ResourceManager.GetString("MdImportTextZuLangGekuerzt", Culture);

        internal static string MdbExportZuvieleGanglinienWerte => ResourceManager.GetString("MdbExportZuvieleGanglinienWerte", Culture);

        internal static string MdbVersionWirdNichtUnterstuetzt => ResourceManager.GetString("MdbVersionWirdNichtUnterstuetzt", Culture);

        internal static string Meldung => ResourceManager.GetString("Meldung", Culture);

        internal static string MessdatenImportFehlerAusfallkennung => ResourceManager.GetString("MessdatenImportFehlerAusfallkennung", Culture);

        internal static string MessdatenImportTabelleOSpalteFehlt => ResourceManager.GetString("MessdatenImportTabelleOSpalteFehlt", Culture);

        internal static string Name => ResourceManager.GetString("Name", Culture);

        internal static string NetExtensionTezgNichtGefunden => ResourceManager.GetString("NetExtensionTezgNichtGefunden", Culture);

        internal static string Notizen => ResourceManager.GetString("Notizen", Culture);

        internal static string NotizenFehlen => ResourceManager.GetString("NotizenFehlen", Culture);

        internal static string PolParExistiertNicht => ResourceManager.GetString("PolParExistiertNicht", Culture);

        internal static string PolyliniendefinitionNurKante => ResourceManager.GetString("PolyliniendefinitionNurKante", Culture);

        internal static string PumpeSchaltstufeAufsteigend => ResourceManager.GetString("PumpeSchaltstufeAufsteigend", Culture);

        internal static string PunktdefinitionNurKnoten => ResourceManager.GetString("PunktdefinitionNurKnoten", Culture);

        internal static string RegenUeberspringen => ResourceManager.GetString("RegenUeberspringen", Culture);

        internal static string RegendateiExistiertNicht => ResourceManager.GetString("RegendateiExistiertNicht", Culture);

        internal static string Regenschreiber => ResourceManager.GetString("Regenschreiber", Culture);

        internal static string RegenschreiberNameNotNum => ResourceManager.GetString("RegenschreiberNameNotNum", Culture);

        internal static string RisoParExistiertNicht => ResourceManager.GetString("RisoParExistiertNicht", Culture);

        internal static string RohrFehlt => ResourceManager.GetString("RohrFehlt", Culture);

        internal static string SWMMDateiExistiertNicht => ResourceManager.GetString("SWMMDateiExistiertNicht", Culture);

        internal static string SWMMHotStartExistiertNicht => ResourceManager.GetString("SWMMHotStartExistiertNicht", Culture);

        internal static string Schacht => ResourceManager.GetString("Schacht", Culture);

        internal static string SchachtFehlt => ResourceManager.GetString("SchachtFehlt", Culture);

        internal static string SchachtstufeUeberGesamtvolumen => ResourceManager.GetString("SchachtstufeUeberGesamtvolumen", Culture);

        internal static string SchaltstufeUeberGelaende => ResourceManager.GetString("SchaltstufeUeberGelaende", Culture);

        internal static string SonderprofilUeberschrieben => ResourceManager.GetString("SonderprofilUeberschrieben", Culture);

        internal static string SonderprofildateiExistiertNicht => ResourceManager.GetString("SonderprofildateiExistiertNicht", Culture);

        internal static string SpeicherFunktionalNichtImportierbar => ResourceManager.GetString("SpeicherFunktionalNichtImportierbar", Culture);

        internal static string SpeicherschachtFehlt => ResourceManager.GetString("SpeicherschachtFehlt", Culture);

        internal static string StatusHReglerAbweichend => ResourceManager.GetString("StatusHReglerAbweichend", Culture);

        internal static string StatusQReglerAbweichend => ResourceManager.GetString("StatusQReglerAbweichend", Culture);

        internal static string SteuerelementPumpeNichtVorhanden => ResourceManager.GetString("SteuerelementPumpeNichtVorhanden", Culture);

        internal static string SteuerelementSchieberDurchflussNichtVorhanden => ResourceManager.GetString("SteuerelementSchieberDurchflussNichtVorhanden", Culture);

        internal static string SteuerelementSchieberNichtVorhanden => ResourceManager.GetString("SteuerelementSchieberNichtVorhanden", Culture);

        internal static string SteuerelementSchieberWasserstand => ResourceManager.GetString("SteuerelementSchieberWasserstand", Culture);

        internal static string SteuerelementWehrNichtVoranden => ResourceManager.GetString("SteuerelementWehrNichtVoranden", Culture);

        internal static string StrasseNichtGefunden => ResourceManager.GetString("StrasseNichtGefunden", Culture);

        internal static string StrassenNameFehlt => ResourceManager.GetString("StrassenNameFehlt", Culture);

        internal static string SwmmZeitreiheAusDateiNichtImportiert => ResourceManager.GetString("SwmmZeitreiheAusDateiNichtImportiert", Culture);

        internal static string TezgRefNichtVorhanden => ResourceManager.GetString("TezgRefNichtVorhanden", Culture);

        internal static string TideNichtGefunden => ResourceManager.GetString("TideNichtGefunden", Culture);

        internal static string TrockenwetterdateiExistiertNicht => ResourceManager.GetString("TrockenwetterdateiExistiertNicht", Culture);

        internal static string TrockenwetterdateiFormatFehler => ResourceManager.GetString("TrockenwetterdateiFormatFehler", Culture);

        internal static string Typ => ResourceManager.GetString("Typ", Culture);

        internal static string Warnung => ResourceManager.GetString("Warnung", Culture);

        internal static string WarnungDateiExistiertUeberschreiben => ResourceManager.GetString("WarnungDateiExistiertUeberschreiben", Culture);

        internal static string WellendateiExistiertNicht => ResourceManager.GetString("WellendateiExistiertNicht", Culture);

        internal static string WrongRaingageFormat => ResourceManager.GetString("WrongRaingageFormat", Culture);

        internal static string ZebevParameterdateiExistiertNicht => ResourceManager.GetString("ZebevParameterdateiExistiertNicht", Culture);

        internal static string ZebevParametersatzExistiertNicht => ResourceManager.GetString("ZebevParametersatzExistiertNicht", Culture);

        internal static string ZebevParametersatzNichtGueltig => ResourceManager.GetString("ZebevParametersatzNichtGueltig", Culture);

        internal static string UnbekannterPumpentyp => ResourceManager.GetString("UnbekannterPumpentyp", Culture);

        internal static string ZusammenfassungExportiert => ResourceManager.GetString("ZusammenfassungExportiert", Culture);
    }
}

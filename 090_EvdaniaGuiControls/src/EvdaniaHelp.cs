using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Opens the program help at a topic: in the help viewer HelpStart.exe when CallExecutable is
    /// set (hosts such as a CAD program), otherwise through Windows Forms help.
    /// </summary>
    public static class EvdaniaHelp
    {
        /// <summary>The help file that ShowHelp opens.</summary>
        public static string HelpFile { get; set; } = string.Empty;

        /// <summary>Open the help through HelpStart.exe instead of Windows Forms help.</summary>
        public static bool CallExecutable { get; set; }

        /// <summary>Window title of the HelpStart.exe viewer.</summary>
        public static string HelpStarterTitle { get; set; } = "GIPS Hilfe";

        /// <summary>A parent for help windows that is no form of the program.</summary>
        public static Control SecretHelpParentWindow { get; } = new Control();

        public static void ShowHelp(string topicId)
        {
            ShowHelp(HelpFile, HelpNavigator.TopicId, topicId);
        }

        public static void ShowHelp(HelpNavigator navigator)
        {
            ShowHelp(HelpFile, navigator, null);
        }

        public static void ShowHelp(string helpFile, HelpNavigator navigator, string topicId)
        {
            if (CallExecutable)
                new HelpStart(HelpStarterTitle).Start(helpFile, navigator, topicId);
            else
                Help.ShowHelp(SecretHelpParentWindow, helpFile, navigator, topicId);
        }

        /// <summary>Closes the HelpStart.exe viewer opened last.</summary>
        public static void CloseHelpStarter()
        {
            new HelpStart(HelpStarterTitle).Close();
        }
    }

    /// <summary>
    /// Help topics of the controls of this library; a topic is named by its id.
    /// </summary>
    public static class EvdaniaHelpTopicId
    {
        public const string SuchenInNetzansicht = "SuchenInNetzansicht";
        public const string LaengsschnitteDefinieren = "LaengsschnitteDefinieren";
        public const string LaengsschnitteWeiterverwenden = "LaengsschnitteWeiterverwenden";
        public const string EinfaerbenAssistent = "EinfaerbenAssistent";
        public const string Einfaerben = "Einfaerben";
        public const string ISYBAU2006DatenImportieren = "ISYBAU2006DatenImportieren";
        public const string ISYBAU2006DatenExportieren = "ISYBAU2006DatenExportieren";
        public const string EinfaerbenErgebnisFavoriten = "EinfaerbenErgebnisFavoriten";
        public const string Einstellungen = "Einstellungen";
    }

    /// <summary>
    /// Help topics of the hydraulics program (HYSTEM-EXTRAN) that the libraries open; a topic is named by its id.
    /// </summary>
    public static class EvdaniaHelpTopicId_HystemExtran
    {
        public const string ImportEinfaerbungen = "ImportEinfaerbungen";
        public const string Hintergrundbild = "Hintergrundbild";
        public const string KoordinatentransformationAssistent = "KoordinatentransformationAssistent";
        public const string Mehrfachzuweisung = "Mehrfachzuweisung";
        public const string NetzdatenImportieren = "NetzdatenImportieren";
        public const string WerkzeugeAssistent = "WerkzeugeAssistent";
        public const string Zebevparameter = "Zebevparameter";
        public const string KBSAuswahl = "KBSAuswahl";
        public const string ExcelAnbindung = "ExcelAnbindung";
        public const string WFSDienst = "WFSDienst";
        public const string WMSDienst = "WMSDienst";
        public const string RegenreiheStatistik = "RegenreiheStatistik";
        public const string AssistentDarstellungsprofil = "AssistentDarstellungsprofil";
        public const string BemessungRegenrueckhalteraum = "BemessungRegenrueckhalteraum";
        public const string SchaechteDefinieren = "SchaechteDefinieren";
        public const string HaltungenDefinieren = "HaltungenDefinieren";
        public const string HReglerDefinieren = "HReglerDefinieren";
        public const string AbflusshindernisDefinieren = "AbflusshindernisDefinieren";
        public const string AbflussparameterDefinieren = "AbflussparameterDefinieren";
        public const string AuslassschaechteDefinieren = "AuslassschaechteDefinieren";
        public const string BauwerkDefinieren = "BauwerkDefinieren";
        public const string BodenklassenDefinieren = "BodenklassenDefinieren";
        public const string BruchkanteDefinieren = "BruchkanteDefinieren";
        public const string DetailgebietDefinieren = "DetailgebietDefinieren";
        public const string DrosselnDefinieren = "DrosselnDefinieren";
        public const string Einzeleinleiter = "Einzeleinleiter";
        public const string FlaechenDefinieren = "FlaechenDefinieren";
        public const string GS_AuslaesseDefinieren = "GS_AuslaesseDefinieren";
        public const string GelaendeaenderungDefinieren = "GelaendeaenderungDefinieren";
        public const string GelaendemodellRasterDefinieren = "GelaendemodellRasterDefinieren";
        public const string GipsEinzugsflaechenDefinieren = "GipsEinzugsflaechenDefinieren";
        public const string GruppenDefinieren = "GruppenDefinieren";
        public const string KOSTRA_DWDDefinieren = "KOSTRA_DWDDefinieren";
        public const string KontrollquerschnittDefinieren = "KontrollquerschnittDefinieren";
        public const string MessdatenDefinieren = "MessdatenDefinieren";
        public const string MetaGruppeDefinieren = "MetaGruppeDefinieren";
        public const string NotizDefinieren = "NotizDefinieren";
        public const string Pauschalflaeche = "Pauschalflaeche";
        public const string PumpenDefinieren = "PumpenDefinieren";
        public const string QReglerDefinieren = "QReglerDefinieren";
        public const string RandbedingungDefinieren = "RandbedingungDefinieren";
        public const string RegelnDefinieren = "RegelnDefinieren";
        public const string RegenreihenDefinieren = "RegenreihenDefinieren";
        public const string RegenschreiberDefinieren = "RegenschreiberDefinieren";
        public const string RegenwasserbehandlungDefinieren = "RegenwasserbehandlungDefinieren";
        public const string RisikoklasseDefinieren = "RisikoklasseDefinieren";
        public const string SchieberDefinieren = "SchieberDefinieren";
        public const string SpeicherschaechteDefinieren = "SpeicherschaechteDefinieren";
        public const string StoffgroessenDefinieren = "StoffgroessenDefinieren";
        public const string StrassenDefinieren = "StrassenDefinieren";
        public const string StrassenablaufDefinieren = "StrassenablaufDefinieren";
        public const string VariantenDefinieren = "VariantenDefinieren";
        public const string VerdunstungDefinieren = "VerdunstungDefinieren";
        public const string VersickerungselementeDefinieren = "VersickerungselementeDefinieren";
        public const string WehreDefinieren = "WehreDefinieren";
        public const string Willkommen = "Willkommen";
        public const string AbflussparameterAssistent = "AbflussparameterAssistent";
        public const string AssistentAbflussKonzentrationsParameter = "AssistentAbflussKonzentrationsParameter";
        public const string AssistentRisikoklassenZuordnung = "AssistentRisikoklassenZuordnung";
        public const string BemessungProfildatenUebernehmen = "BemessungProfildatenUebernehmen";
        public const string Bemessungparameter = "Bemessungparameter";
        public const string BodenklassenAssistent = "BodenklassenAssistent";
        public const string Darstellungsprofil = "Darstellungsprofil";
        public const string EigenschaftenModellDB = "EigenschaftenModellDB";
        public const string EinzeleinleiterAssistent = "EinzeleinleiterAssistent";
        public const string EinzeleinleiterZuordnungsAssistent = "EinzeleinleiterZuordnungsAssistent";
        public const string EinzugsgebietAssistent = "EinzugsgebietAssistent";
        public const string Extran2DParameter = "Extran2DParameter";
        public const string Extranparameter = "Extranparameter";
        public const string ExtranzeitschrittAssistent = "ExtranzeitschrittAssistent";
        public const string FiktivesZentralbeckenAssistent = "FiktivesZentralbeckenAssistent";
        public const string FlaechenAssistent = "FlaechenAssistent";
        public const string GerinneDefinieren = "GerinneDefinieren";
        public const string GrobnetzAssistent = "GrobnetzAssistent";
        public const string GruppenAssistent = "GruppenAssistent";
        public const string HoehetransformationsAssistent = "HoehetransformationsAssistent";
        public const string KanalvolumenAssistent = "KanalvolumenAssistent";
        public const string LaengsteFliesszeitAssistent = "LaengsteFliesszeitAssistent";
        public const string MessdatenImportEditor = "MessdatenImportEditor";
        public const string PauschalkonzeptAssistent = "PauschalkonzeptAssistent";
        public const string ProfillistenDefinieren = "ProfillistenDefinieren";
        public const string RegendateiExportieren = "RegendateiExportieren";
        public const string Regenraster = "Regenraster";
        public const string RisikoklassenAssistent = "RisikoklassenAssistent";
        public const string SchmutzfrachtAssistent = "SchmutzfrachtAssistent";
        public const string ShapeImport = "ShapeImport";
        public const string ShapeImportEnumMapping = "ShapeImportEnumMapping";
        public const string ShapeImportStringOperationDialog = "ShapeImportStringOperationDialog";
        public const string SiedlungstypenDefinieren = "SiedlungstypenDefinieren";
        public const string SonderprofilHintergrundbildLaden = "SonderprofilHintergrundbildLaden";
        public const string SonderprofileDefinieren = "SonderprofileDefinieren";
        public const string SubGraphAssistant = "SubGraphAssistant";
        public const string SubnetzePruefenAssistent = "SubnetzePruefenAssistent";
        public const string UberregnungsAssistent = "UberregnungsAssistent";
        public const string UmgangTabellen = "UmgangTabellen";
        public const string VerteilbauwerkeDefinieren = "VerteilbauwerkeDefinieren";
        public const string BenutzeroberflaecheHS = "BenutzeroberflaecheHS";
        public const string HE_Simulation = "HE_Simulation";
        public const string SimulationStarten = "SimulationStarten";
        public const string GanglinienAuswaehlen = "GanglinienAuswaehlen";
        public const string GanglinienverlaufUeberwachen = "GanglinienverlaufUeberwachen";
        public const string ExportKosim7Kdtx = "ExportKosim7Kdtx";
        public const string GipsFlaechenkonzept = "GipsFlaechenkonzept";
        // Help topics of 103's long-term parameter set and time pattern windows
        public const string LangzeitParameter = "LangzeitParameter";
        public const string ZeitmusterDefinieren = "ZeitmusterDefinieren";
    }

    /// <summary>
    /// Help topics of the result viewer (HE-Viewer) and its add-ins; a topic is named by its id.
    /// </summary>
    public static class EvdaniaHelpTopicId_HEViewer
    {
        public const string Animation = "Animation";
        public const string ArbeitTabellenfenster = "ArbeitTabellenfenster";
        public const string Berichtsassistent = "Berichtsassistent";
        public const string BerichtsganglinienDef = "BerichtsganglinienDef";
        public const string Berichtsvoransicht = "Berichtsvoransicht";
        public const string ExportGruppeIdbf = "ExportGruppeIdbf";
        public const string ExportLangzeitErgebnisse = "ExportLangzeitErgebnisse";
        public const string ExportVariante = "ExportVariante";
        public const string ExportZebevErgebnisse = "ExportZebevErgebnisse";
        public const string Frachtrate = "Frachtrate";
        public const string GanglinienDefinieren = "GanglinienDefinieren";
        public const string GanglinienWeiterverwenden = "GanglinienWeiterverwenden";
        public const string ImportKosimFrachtWelle = "ImportKosimFrachtWelle";
        public const string LaengsschnitteDefinieren = "LaengsschnitteDefinieren";
        public const string MassenauswertungErgebnis = "MassenauswertungErgebnis";
        public const string MassenauswertungVorgaben = "MassenauswertungVorgaben";
        public const string MessdatenFormatbeschreibung = "MessdatenFormatbeschreibung";
        public const string MessdatenGanglinie = "MessdatenGanglinie";
        public const string MessdatenHistorie = "MessdatenHistorie";
        public const string MessdatenImport = "MessdatenImport";
        public const string Modelvergleich = "Modelvergleich";
        public const string Oberflaechenwellen = "Oberflaechenwellen";
        public const string ProjEinstellLaden = "ProjEinstellLaden";
        public const string ProjEinstellSpeichern = "ProjEinstellSpeichern";
        public const string StatistischeAuswertung = "StatistischeAuswertung";
        public const string Vergleichstabelle = "Vergleichstabelle";
        public const string Willkommen = "Willkommen";
    }
}

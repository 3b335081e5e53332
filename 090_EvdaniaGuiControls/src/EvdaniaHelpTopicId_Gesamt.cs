// Added with the build: help topic ids of the whole suite that the dialogs pass to EvdaniaHelp and no
// file held (only the ones called).
namespace Evdania.Gui.Controls
{
    public static class EvdaniaHelpTopicId_Gesamt
    {
        public const string Isybau2006ImportLeitungsdaten = "Isybau2006ImportLeitungsdaten";
        public const string Isybau2006ExportLeitungsdaten = "Isybau2006ExportLeitungsdaten";
        public const string FlurstueckDefinieren = "FlurstueckDefinieren";
        public const string GipsLayer = "GipsLayer";
        public const string GipsLinienKonfiguration = "GipsLinienKonfiguration";
        public const string GipsMassstab = "GipsMassstab";
        public const string GipsPunktKonfiguration = "GipsPunktKonfiguration";
        public const string GipsHoehenmodellAusKnoten = "GipsHoehenmodellAusKnoten";
        public const string GipsHoehenmodellKnotenassistent = "GipsHoehenmodellKnotenassistent";
        public const string GipsHaltungsstrangUmbenennen = "GipsHaltungsstrangUmbenennen";
        public const string GipsObjekteUebertragen = "GipsObjekteUebertragen";
        public const string GipsScheitelgleichAnschliessen = "GipsScheitelgleichAnschliessen";
        public const string GipsStrangGefaelle = "GipsStrangGefaelle";
        public const string IsyLtg_Anschlusspunkte = "IsyLtg_Anschlusspunkte";
        public const string IsyLtg_Bauwerke = "IsyLtg_Bauwerke";
        public const string IsyLtg_Leitungen = "IsyLtg_Leitungen";
        public const string GipsAutoEinzelflaechenzuweisung = "GipsAutoEinzelflaechenzuweisung";
        public const string GipsAutoFlurstueckZuweisung = "GipsAutoFlurstueckZuweisung";
        public const string GipsEinfaerben = "GipsEinfaerben";
        public const string GipsFlaechenKonfiguration = "GipsFlaechenKonfiguration";
        public const string GipsImportKonfigurationen = "GipsImportKonfigurationen";
        public const string GipsImportLaengsschnittdefinitionen = "GipsImportLaengsschnittdefinitionen";
        public const string GipsCADProgrammSetzen = "GipsCADProgrammSetzen";
        public const string DifferensflaechenAssistent = "DifferensflaechenAssistent";
        public const string GipsGeknickterVerlauf = "GipsGeknickterVerlauf";
        public const string GipsAssistentKonfiguration = "GipsAssistentKonfiguration";
        public const string GipsDevideMPolygonAssistent = "GipsDevideMPolygonAssistent";
        public const string GipsDreifarbplan = "GipsDreifarbplan";
        public const string GipsExport3d = "GipsExport3d";
        public const string GipsFlurstueckVerschneidung = "GipsFlurstueckVerschneidung";
        public const string GipsHaltungTeilen = "GipsHaltungTeilen";
        public const string GipsHaltungsstrangErstellen = "GipsHaltungsstrangErstellen";
        public const string GipsHydraulischeZustandsklassifizierung = "GipsHydraulischeZustandsklassifizierung";
        public const string GipsHydraulischeZustandsklassifizierungInfo = "GipsHydraulischeZustandsklassifizierungInfo";
        public const string GipsSchachtliste = "GipsSchachtliste";
        public const string GipsSchraffur = "GipsSchraffur";
        public const string GipsThiessenBefGrad = "GipsThiessenBefGrad";
        public const string GipsThiessenEF = "GipsThiessenEF";
        public const string GipsThiessenHF = "GipsThiessenHF";
        public const string GipsThiessenTwEF = "GipsThiessenTwEF";
        public const string GipsEFEinfaerben = "GipsEFEinfaerben";
        public const string GipsEinzugsflaechenZuordnungslinienZeichnen = "GipsEinzugsflaechenZuordnungslinienZeichnen";
        public const string GipsEinzugsflaechenZuweisungAnpassen = "GipsEinzugsflaechenZuweisungAnpassen";
        public const string GipsEinzugsflaechenZuweisungVererben = "GipsEinzugsflaechenZuweisungVererben";
        public const string GipsErgebnisdatenverwaltung = "GipsErgebnisdatenverwaltung";
        public const string GipsFlaechentypAuswahl = "GipsFlaechentypAuswahl";
        public const string GipsFlaechenuebernahme = "GipsFlaechenuebernahme";
        public const string GipsFlurstueckEinfaerben = "GipsFlurstueckEinfaerben";
        public const string GipsHFEinfaerben = "GipsHFEinfaerben";
        public const string GipsHaltungsflaechenBefestigungsgradSetzen = "GipsHaltungsflaechenBefestigungsgradSetzen";
        public const string GipsHaltungsflaechenVerschneidung = "GipsHaltungsflaechenVerschneidung";
        public const string GipsHoehenmodellRender = "GipsHoehenmodellRender";
        public const string GipsLaengsschnittExport = "GipsLaengsschnittExport";
        public const string GipsLayerEinAus = "GipsLayerEinAus";
        public const string GipsSichDurchDringendeHaltungenSuchen = "GipsSichDurchDringendeHaltungenSuchen";
        public const string GipsThiessenHaltungsflaechengenerierung = "GipsThiessenHaltungsflaechengenerierung";
        public const string GipsTwEFEinfaerben = "GipsTwEFEinfaerben";
        public const string GipsWelleImLaengsschnittKonfiguration = "GipsWelleImLaengsschnittKonfiguration";
    }

    /// <summary>Help topics of the flood program (FogPro) that the libraries open.</summary>
    public static class EvdaniaHelpTopicId_FogPro
    {
        public const string Modellgrenze2DDefinieren = "Modellgrenze2DDefinieren";
        public const string Bodenklasse2dDefinieren = "Bodenklasse2dDefinieren";
        public const string ModellgeneratorParametersatzDefinieren = "ModellgeneratorParametersatzDefinieren";
        public const string SegmentklasseDefinieren = "SegmentklasseDefinieren";
    }
}

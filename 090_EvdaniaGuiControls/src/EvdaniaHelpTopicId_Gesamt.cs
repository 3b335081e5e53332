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

// Written for the build: the strongly-typed texts the part reads (no designer file was in the tree).
namespace Evdania.Gips.Acad.Properties {
    using System.Globalization;
    using System.Resources;

    internal class Resources {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Evdania.Gips.Acad.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Ende => ResourceManager.GetString("Ende", resourceCulture);
        internal static string Endpunkt => ResourceManager.GetString("Endpunkt", resourceCulture);
        internal static string EsKonntenNichtAlleObjekteGeloeschtWerden => ResourceManager.GetString("EsKonntenNichtAlleObjekteGeloeschtWerden", resourceCulture);
        internal static string Layer => ResourceManager.GetString("Layer", resourceCulture);
        internal static string LayerKonnteNichtGeloeschtWerden => ResourceManager.GetString("LayerKonnteNichtGeloeschtWerden", resourceCulture);
        internal static string LayerKopieQuellLayerExistiertNicht => ResourceManager.GetString("LayerKopieQuellLayerExistiertNicht", resourceCulture);
        internal static string LayerKopieZielLayerExistiertBereits => ResourceManager.GetString("LayerKopieZielLayerExistiertBereits", resourceCulture);
        internal static string NaechstenPunktAngeben => ResourceManager.GetString("NaechstenPunktAngeben", resourceCulture);
        internal static string oder => ResourceManager.GetString("oder", resourceCulture);
        internal static string PositionFuerPunktWaehlen => ResourceManager.GetString("PositionFuerPunktWaehlen", resourceCulture);
        internal static string Schliessen => ResourceManager.GetString("Schliessen", resourceCulture);
        internal static string StartpunktAngeben => ResourceManager.GetString("StartpunktAngeben", resourceCulture);
        internal static string ZuLoeschenderLayerExistiertNicht => ResourceManager.GetString("ZuLoeschenderLayerExistiertNicht", resourceCulture);
        internal static string Zurueck => ResourceManager.GetString("Zurueck", resourceCulture);
        internal static string Befehlsreferenz => ResourceManager.GetString("Befehlsreferenz", resourceCulture);
        internal static string CantReadCurrentProfile => ResourceManager.GetString("CantReadCurrentProfile", resourceCulture);
        internal static string CopyIconsCouldNotWriteToIconSupportPath => ResourceManager.GetString("CopyIconsCouldNotWriteToIconSupportPath", resourceCulture);
        internal static string CopyIconsIconSupportPathUnknown => ResourceManager.GetString("CopyIconsIconSupportPathUnknown", resourceCulture);
        internal static string Ergebnis => ResourceManager.GetString("Ergebnis", resourceCulture);
        internal static string GIPSHilfe => ResourceManager.GetString("GIPSHilfe", resourceCulture);
        internal static string GIPSMeldungsfenster => ResourceManager.GetString("GIPSMeldungsfenster", resourceCulture);
        internal static string GIPSPalette => ResourceManager.GetString("GIPSPalette", resourceCulture);
        internal static string GuiIntegrationFehlerBeimBlockAbgleich => ResourceManager.GetString("GuiIntegrationFehlerBeimBlockAbgleich", resourceCulture);
        internal static string HaltungNeu => ResourceManager.GetString("HaltungNeu", resourceCulture);
        internal static string KeineMeldung => ResourceManager.GetString("KeineMeldung", resourceCulture);
        internal static string MeldungenFehler => ResourceManager.GetString("MeldungenFehler", resourceCulture);
        internal static string MeldungenWarnung => ResourceManager.GetString("MeldungenWarnung", resourceCulture);
        internal static string OeffnetGipsMeldungsfenster => ResourceManager.GetString("OeffnetGipsMeldungsfenster", resourceCulture);
        internal static string OeffnetGipsPalette => ResourceManager.GetString("OeffnetGipsPalette", resourceCulture);
        internal static string OeffnetHilfeZuGips => ResourceManager.GetString("OeffnetHilfeZuGips", resourceCulture);
        internal static string Projekt => ResourceManager.GetString("Projekt", resourceCulture);
        internal static string SchachtNeu => ResourceManager.GetString("SchachtNeu", resourceCulture);
        internal static string Schulungsversion => ResourceManager.GetString("Schulungsversion", resourceCulture);
        internal static string DeleteWorkspaceBRX_Message => ResourceManager.GetString("DeleteWorkspaceBRX_Message", resourceCulture);
        internal static string gips_deleteworkspace_Meldung => ResourceManager.GetString("gips_deleteworkspace_Meldung", resourceCulture);
        internal static string LizenzumfangGeaendert => ResourceManager.GetString("LizenzumfangGeaendert", resourceCulture);
        internal static string QuitAfterWorkspaceGeneration => ResourceManager.GetString("QuitAfterWorkspaceGeneration", resourceCulture);
    }
}

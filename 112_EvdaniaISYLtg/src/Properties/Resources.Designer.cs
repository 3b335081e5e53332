// Added with the build: the strongly typed access to Properties/Resources.resx (German texts).
namespace Evdania.ISYLtg.Properties {
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Evdania.ISYLtg.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Anschlussdaten {
            get { return ResourceManager.GetString("Anschlussdaten", resourceCulture); }
        }
        internal static string Anschlusspunkte {
            get { return ResourceManager.GetString("Anschlusspunkte", resourceCulture); }
        }
        internal static string AnzahlFehler {
            get { return ResourceManager.GetString("AnzahlFehler", resourceCulture); }
        }
        internal static string AnzahlHinweise {
            get { return ResourceManager.GetString("AnzahlHinweise", resourceCulture); }
        }
        internal static string AnzahlWarnungen {
            get { return ResourceManager.GetString("AnzahlWarnungen", resourceCulture); }
        }
        internal static string Bauwerk {
            get { return ResourceManager.GetString("Bauwerk", resourceCulture); }
        }
        internal static string Bauwerke {
            get { return ResourceManager.GetString("Bauwerke", resourceCulture); }
        }
        internal static string Behandlungsanlage {
            get { return ResourceManager.GetString("Behandlungsanlage", resourceCulture); }
        }
        internal static string CheckVerknuepfungenAnschlussdatenHaltung {
            get { return ResourceManager.GetString("CheckVerknuepfungenAnschlussdatenHaltung", resourceCulture); }
        }
        internal static string CheckVerknuepfungenKnotenKante {
            get { return ResourceManager.GetString("CheckVerknuepfungenKnotenKante", resourceCulture); }
        }
        internal static string Fatal {
            get { return ResourceManager.GetString("Fatal", resourceCulture); }
        }
        internal static string FehlendeDaten {
            get { return ResourceManager.GetString("FehlendeDaten", resourceCulture); }
        }
        internal static string FehlendeDefinitionEinerBehandlungsanlageMitBehandlungsart {
            get { return ResourceManager.GetString("FehlendeDefinitionEinerBehandlungsanlageMitBehandlungsart", resourceCulture); }
        }
        internal static string FehlenderKantentyp {
            get { return ResourceManager.GetString("FehlenderKantentyp", resourceCulture); }
        }
        internal static string Fehler {
            get { return ResourceManager.GetString("Fehler", resourceCulture); }
        }
        internal static string FehlerBeiNeuanlageInIsyKnoten {
            get { return ResourceManager.GetString("FehlerBeiNeuanlageInIsyKnoten", resourceCulture); }
        }
        internal static string FehlerBeimAnpassenDerGeometrie {
            get { return ResourceManager.GetString("FehlerBeimAnpassenDerGeometrie", resourceCulture); }
        }
        internal static string FehlerBeimHerstellenVonGeometriedatenAusDenKnotenpositionen {
            get { return ResourceManager.GetString("FehlerBeimHerstellenVonGeometriedatenAusDenKnotenpositionen", resourceCulture); }
        }
        internal static string FehlerBeimImportVonLeitungsdaten {
            get { return ResourceManager.GetString("FehlerBeimImportVonLeitungsdaten", resourceCulture); }
        }
        internal static string FehlerBeimSchreibenDesElements {
            get { return ResourceManager.GetString("FehlerBeimSchreibenDesElements", resourceCulture); }
        }
        internal static string FehlerBeimSchreibenVonISYBAUXml {
            get { return ResourceManager.GetString("FehlerBeimSchreibenVonISYBAUXml", resourceCulture); }
        }
        internal static string FehlerBeimSetzenDesDatensatzesDurchHaltung {
            get { return ResourceManager.GetString("FehlerBeimSetzenDesDatensatzesDurchHaltung", resourceCulture); }
        }
        internal static string FehlerBeimSetzenDesDatensatzesVonTabelleBauwerk {
            get { return ResourceManager.GetString("FehlerBeimSetzenDesDatensatzesVonTabelleBauwerk", resourceCulture); }
        }
        internal static string FehlerInCheckKante {
            get { return ResourceManager.GetString("FehlerInCheckKante", resourceCulture); }
        }
        internal static string GeneriertAusHEKanalnetzdatenbank {
            get { return ResourceManager.GetString("GeneriertAusHEKanalnetzdatenbank", resourceCulture); }
        }
        internal static string GeometriedatenGenerietAusDenKnoten {
            get { return ResourceManager.GetString("GeometriedatenGenerietAusDenKnoten", resourceCulture); }
        }
        internal static string HEStammdaten {
            get { return ResourceManager.GetString("HEStammdaten", resourceCulture); }
        }
        internal static string Haltung {
            get { return ResourceManager.GetString("Haltung", resourceCulture); }
        }
        internal static string HaltungNichtVorhanden {
            get { return ResourceManager.GetString("HaltungNichtVorhanden", resourceCulture); }
        }
        internal static string Hinweis {
            get { return ResourceManager.GetString("Hinweis", resourceCulture); }
        }
        internal static string Kante {
            get { return ResourceManager.GetString("Kante", resourceCulture); }
        }
        internal static string KeineAnschlusspunkteVorhanden {
            get { return ResourceManager.GetString("KeineAnschlusspunkteVorhanden", resourceCulture); }
        }
        internal static string KeineBauwerkeVorhanden {
            get { return ResourceManager.GetString("KeineBauwerkeVorhanden", resourceCulture); }
        }
        internal static string KeineGeometriedatenVorhanden {
            get { return ResourceManager.GetString("KeineGeometriedatenVorhanden", resourceCulture); }
        }
        internal static string KeineLeitungenVorhanden {
            get { return ResourceManager.GetString("KeineLeitungenVorhanden", resourceCulture); }
        }
        internal static string KnotenAblauf {
            get { return ResourceManager.GetString("KnotenAblauf", resourceCulture); }
        }
        internal static string KnotenTyp {
            get { return ResourceManager.GetString("KnotenTyp", resourceCulture); }
        }
        internal static string KnotenZulauf {
            get { return ResourceManager.GetString("KnotenZulauf", resourceCulture); }
        }
        internal static string Leitung {
            get { return ResourceManager.GetString("Leitung", resourceCulture); }
        }
        internal static string LeitungNichtVorhanden {
            get { return ResourceManager.GetString("LeitungNichtVorhanden", resourceCulture); }
        }
        internal static string Leitungen {
            get { return ResourceManager.GetString("Leitungen", resourceCulture); }
        }
        internal static string Liegenschaft {
            get { return ResourceManager.GetString("Liegenschaft", resourceCulture); }
        }
        internal static string Minimaldaten {
            get { return ResourceManager.GetString("Minimaldaten", resourceCulture); }
        }
        internal static string NichtGefunden {
            get { return ResourceManager.GetString("NichtGefunden", resourceCulture); }
        }
        internal static string Nr {
            get { return ResourceManager.GetString("Nr", resourceCulture); }
        }
        internal static string ObjektExportiert {
            get { return ResourceManager.GetString("ObjektExportiert", resourceCulture); }
        }
        internal static string ObjektNichtUnvollstaendigExportiert {
            get { return ResourceManager.GetString("ObjektNichtUnvollstaendigExportiert", resourceCulture); }
        }
        internal static string Objektbezeichnung {
            get { return ResourceManager.GetString("Objektbezeichnung", resourceCulture); }
        }
        internal static string Ort {
            get { return ResourceManager.GetString("Ort", resourceCulture); }
        }
        internal static string PLZ {
            get { return ResourceManager.GetString("PLZ", resourceCulture); }
        }
        internal static string UnbekannterKantentyp {
            get { return ResourceManager.GetString("UnbekannterKantentyp", resourceCulture); }
        }
        internal static string Warnung {
            get { return ResourceManager.GetString("Warnung", resourceCulture); }
        }
        internal static string XAnlagenDerBehandlungsanlageAngegeben {
            get { return ResourceManager.GetString("XAnlagenDerBehandlungsanlageAngegeben", resourceCulture); }
        }
        internal static string Zusammenfassung {
            get { return ResourceManager.GetString("Zusammenfassung", resourceCulture); }
        }
    }
}

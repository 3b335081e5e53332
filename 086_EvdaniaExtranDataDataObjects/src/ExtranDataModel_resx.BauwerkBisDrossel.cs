namespace Evdania.Extran.Data.DataObjects {
    internal partial class ExtranDataModel_resx {

        internal static string BauwerkDO_TwKonzentrationAblauf_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_TwKonzentrationAblauf_Description", resourceCulture);
            }
        }

        internal static string BauwerkDO_TwKonzentrationAblauf_Unit {
            get {
                return ResourceManager.GetString("BauwerkDO_TwKonzentrationAblauf_Unit", resourceCulture);
            }
        }

        internal static string BauwerkDO_VolumenBauwerk {
            get {
                return ResourceManager.GetString("BauwerkDO_VolumenBauwerk", resourceCulture);
            }
        }

        internal static string BauwerkDO_VolumenBauwerk_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_VolumenBauwerk_Description", resourceCulture);
            }
        }

        internal static string BauwerkDO_VolumenBauwerk_Unit {
            get {
                return ResourceManager.GetString("BauwerkDO_VolumenBauwerk_Unit", resourceCulture);
            }
        }

        internal static string BauwerkDO_VolumenKanalnetz {
            get {
                return ResourceManager.GetString("BauwerkDO_VolumenKanalnetz", resourceCulture);
            }
        }

        internal static string BauwerkDO_VolumenKanalnetz_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_VolumenKanalnetz_Description", resourceCulture);
            }
        }

        internal static string BauwerkDO_VolumenKanalnetz_Unit {
            get {
                return ResourceManager.GetString("BauwerkDO_VolumenKanalnetz_Unit", resourceCulture);
            }
        }

        internal static string BauwerkDO_XKoordinate {
            get {
                return ResourceManager.GetString("BauwerkDO_XKoordinate", resourceCulture);
            }
        }

        internal static string BauwerkDO_XKoordinate_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_XKoordinate_Description", resourceCulture);
            }
        }

        internal static string BauwerkDO_XKoordinate_Unit {
            get {
                return ResourceManager.GetString("BauwerkDO_XKoordinate_Unit", resourceCulture);
            }
        }

        internal static string BauwerkDO_YKoordinate {
            get {
                return ResourceManager.GetString("BauwerkDO_YKoordinate", resourceCulture);
            }
        }

        internal static string BauwerkDO_YKoordinate_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_YKoordinate_Description", resourceCulture);
            }
        }

        internal static string BauwerkDO_YKoordinate_Unit {
            get {
                return ResourceManager.GetString("BauwerkDO_YKoordinate_Unit", resourceCulture);
            }
        }

        internal static string BauwerkKanteDO_Bauwerk {
            get {
                return ResourceManager.GetString("BauwerkKanteDO_Bauwerk", resourceCulture);
            }
        }

        internal static string BauwerkKanteDO_Bauwerk_Description {
            get {
                return ResourceManager.GetString("BauwerkKanteDO_Bauwerk_Description", resourceCulture);
            }
        }

        internal static string BauwerkKanteDO_Bilanz {
            get {
                return ResourceManager.GetString("BauwerkKanteDO_Bilanz", resourceCulture);
            }
        }

        internal static string BauwerkKanteDO_Bilanz_Description {
            get {
                return ResourceManager.GetString("BauwerkKanteDO_Bilanz_Description", resourceCulture);
            }
        }

        internal static string BauwerkKanteDO_ClassName {
            get {
                return ResourceManager.GetString("BauwerkKanteDO_ClassName", resourceCulture);
            }
        }

        internal static string BauwerkKanteDO_Description {
            get {
                return ResourceManager.GetString("BauwerkKanteDO_Description", resourceCulture);
            }
        }

        internal static string BauwerkKanteDO_Info {
            get {
                return ResourceManager.GetString("BauwerkKanteDO_Info", resourceCulture);
            }
        }

        internal static string BauwerkKanteDO_Info_Description {
            get {
                return ResourceManager.GetString("BauwerkKanteDO_Info_Description", resourceCulture);
            }
        }

        internal static string BauwerkKanteDO_InfoDisplay {
            get {
                return ResourceManager.GetString("BauwerkKanteDO_InfoDisplay", resourceCulture);
            }
        }

        internal static string BauwerkKanteDO_InfoDisplay_Description {
            get {
                return ResourceManager.GetString("BauwerkKanteDO_InfoDisplay_Description", resourceCulture);
            }
        }

        internal static string BauwerkKanteDO_Kante {
            get {
                return ResourceManager.GetString("BauwerkKanteDO_Kante", resourceCulture);
            }
        }

        internal static string BauwerkKanteDO_Kante_Description {
            get {
                return ResourceManager.GetString("BauwerkKanteDO_Kante_Description", resourceCulture);
            }
        }

        internal static string BauwerkKanteDO_Kategorie {
            get {
                return ResourceManager.GetString("BauwerkKanteDO_Kategorie", resourceCulture);
            }
        }

        internal static string BauwerkKanteDO_Kategorie_Description {
            get {
                return ResourceManager.GetString("BauwerkKanteDO_Kategorie_Description", resourceCulture);
            }
        }

        internal static string BauwerkKanteDO_Planungsstatus {
            get {
                return ResourceManager.GetString("BauwerkKanteDO_Planungsstatus", resourceCulture);
            }
        }

        internal static string BauwerkKanteDO_Planungsstatus_Description {
            get {
                return ResourceManager.GetString("BauwerkKanteDO_Planungsstatus_Description", resourceCulture);
            }
        }

        internal static string BauwerkKanteDO_Typ {
            get {
                return ResourceManager.GetString("BauwerkKanteDO_Typ", resourceCulture);
            }
        }

        internal static string BauwerkKanteDO_Typ_Description {
            get {
                return ResourceManager.GetString("BauwerkKanteDO_Typ_Description", resourceCulture);
            }
        }

        internal static string BauwerkKnotenDO_Bauwerk {
            get {
                return ResourceManager.GetString("BauwerkKnotenDO_Bauwerk", resourceCulture);
            }
        }

        internal static string BauwerkKnotenDO_Bauwerk_Description {
            get {
                return ResourceManager.GetString("BauwerkKnotenDO_Bauwerk_Description", resourceCulture);
            }
        }

        internal static string BauwerkKnotenDO_Bilanz {
            get {
                return ResourceManager.GetString("BauwerkKnotenDO_Bilanz", resourceCulture);
            }
        }

        internal static string BauwerkKnotenDO_Bilanz_Description {
            get {
                return ResourceManager.GetString("BauwerkKnotenDO_Bilanz_Description", resourceCulture);
            }
        }

        internal static string BauwerkKnotenDO_ClassName {
            get {
                return ResourceManager.GetString("BauwerkKnotenDO_ClassName", resourceCulture);
            }
        }

        internal static string BauwerkKnotenDO_Description {
            get {
                return ResourceManager.GetString("BauwerkKnotenDO_Description", resourceCulture);
            }
        }

        internal static string BauwerkKnotenDO_Elementtyp {
            get {
                return ResourceManager.GetString("BauwerkKnotenDO_Elementtyp", resourceCulture);
            }
        }

        internal static string BauwerkKnotenDO_Elementtyp_Description {
            get {
                return ResourceManager.GetString("BauwerkKnotenDO_Elementtyp_Description", resourceCulture);
            }
        }

        internal static string BauwerkKnotenDO_Info {
            get {
                return ResourceManager.GetString("BauwerkKnotenDO_Info", resourceCulture);
            }
        }

        internal static string BauwerkKnotenDO_Info_Description {
            get {
                return ResourceManager.GetString("BauwerkKnotenDO_Info_Description", resourceCulture);
            }
        }

        internal static string BauwerkKnotenDO_InfoDisplay {
            get {
                return ResourceManager.GetString("BauwerkKnotenDO_InfoDisplay", resourceCulture);
            }
        }

        internal static string BauwerkKnotenDO_InfoDisplay_Description {
            get {
                return ResourceManager.GetString("BauwerkKnotenDO_InfoDisplay_Description", resourceCulture);
            }
        }

        internal static string BauwerkKnotenDO_Knoten {
            get {
                return ResourceManager.GetString("BauwerkKnotenDO_Knoten", resourceCulture);
            }
        }

        internal static string BauwerkKnotenDO_Knoten_Description {
            get {
                return ResourceManager.GetString("BauwerkKnotenDO_Knoten_Description", resourceCulture);
            }
        }

        internal static string BauwerkKnotenDO_Planungsstatus {
            get {
                return ResourceManager.GetString("BauwerkKnotenDO_Planungsstatus", resourceCulture);
            }
        }

        internal static string BauwerkKnotenDO_Planungsstatus_Description {
            get {
                return ResourceManager.GetString("BauwerkKnotenDO_Planungsstatus_Description", resourceCulture);
            }
        }

        internal static string BauwerkKnotenDO_Typ {
            get {
                return ResourceManager.GetString("BauwerkKnotenDO_Typ", resourceCulture);
            }
        }

        internal static string BauwerkKnotenDO_Typ_Description {
            get {
                return ResourceManager.GetString("BauwerkKnotenDO_Typ_Description", resourceCulture);
            }
        }

        internal static string BauwerkStoffTwKonzentrationDO_Bauwerk {
            get {
                return ResourceManager.GetString("BauwerkStoffTwKonzentrationDO_Bauwerk", resourceCulture);
            }
        }

        internal static string BauwerkStoffTwKonzentrationDO_Bauwerk_Description {
            get {
                return ResourceManager.GetString("BauwerkStoffTwKonzentrationDO_Bauwerk_Description", resourceCulture);
            }
        }

        internal static string BauwerkStoffTwKonzentrationDO_ClassName {
            get {
                return ResourceManager.GetString("BauwerkStoffTwKonzentrationDO_ClassName", resourceCulture);
            }
        }

        internal static string BauwerkStoffTwKonzentrationDO_Description {
            get {
                return ResourceManager.GetString("BauwerkStoffTwKonzentrationDO_Description", resourceCulture);
            }
        }

        internal static string BauwerkStoffTwKonzentrationDO_Stoff {
            get {
                return ResourceManager.GetString("BauwerkStoffTwKonzentrationDO_Stoff", resourceCulture);
            }
        }

        internal static string BauwerkStoffTwKonzentrationDO_Stoff_Description {
            get {
                return ResourceManager.GetString("BauwerkStoffTwKonzentrationDO_Stoff_Description", resourceCulture);
            }
        }

        internal static string BauwerkStoffTwKonzentrationDO_TrockenwetterKonzentration {
            get {
                return ResourceManager.GetString("BauwerkStoffTwKonzentrationDO_TrockenwetterKonzentration", resourceCulture);
            }
        }

        internal static string BauwerkStoffTwKonzentrationDO_TrockenwetterKonzentration_Description {
            get {
                return ResourceManager.GetString("BauwerkStoffTwKonzentrationDO_TrockenwetterKonzentration_Description", resourceCulture);
            }
        }

        internal static string BauwerkStoffTwKonzentrationDO_TrockenwetterKonzentration_Unit {
            get {
                return ResourceManager.GetString("BauwerkStoffTwKonzentrationDO_TrockenwetterKonzentration_Unit", resourceCulture);
            }
        }

        internal static string BauwerkVorgaengerNachfolgerDO_Bauwerk {
            get {
                return ResourceManager.GetString("BauwerkVorgaengerNachfolgerDO_Bauwerk", resourceCulture);
            }
        }

        internal static string BauwerkVorgaengerNachfolgerDO_Bauwerk_Description {
            get {
                return ResourceManager.GetString("BauwerkVorgaengerNachfolgerDO_Bauwerk_Description", resourceCulture);
            }
        }

        internal static string BauwerkVorgaengerNachfolgerDO_BauwerkVorgaengerNachfolger {
            get {
                return ResourceManager.GetString("BauwerkVorgaengerNachfolgerDO_BauwerkVorgaengerNachfolger", resourceCulture);
            }
        }

        internal static string BauwerkVorgaengerNachfolgerDO_BauwerkVorgaengerNachfolger_Description {
            get {
                return ResourceManager.GetString("BauwerkVorgaengerNachfolgerDO_BauwerkVorgaengerNachfolger_Description", resourceCulture);
            }
        }

        internal static string BauwerkVorgaengerNachfolgerDO_ClassName {
            get {
                return ResourceManager.GetString("BauwerkVorgaengerNachfolgerDO_ClassName", resourceCulture);
            }
        }

        internal static string BauwerkVorgaengerNachfolgerDO_Description {
            get {
                return ResourceManager.GetString("BauwerkVorgaengerNachfolgerDO_Description", resourceCulture);
            }
        }

        internal static string BauwerkVorgaengerNachfolgerDO_Fliesszeit {
            get {
                return ResourceManager.GetString("BauwerkVorgaengerNachfolgerDO_Fliesszeit", resourceCulture);
            }
        }

        internal static string BauwerkVorgaengerNachfolgerDO_Fliesszeit_Description {
            get {
                return ResourceManager.GetString("BauwerkVorgaengerNachfolgerDO_Fliesszeit_Description", resourceCulture);
            }
        }

        internal static string BauwerkVorgaengerNachfolgerDO_Fliesszeit_Unit {
            get {
                return ResourceManager.GetString("BauwerkVorgaengerNachfolgerDO_Fliesszeit_Unit", resourceCulture);
            }
        }

        internal static string BauwerkVorgaengerNachfolgerDO_Typ {
            get {
                return ResourceManager.GetString("BauwerkVorgaengerNachfolgerDO_Typ", resourceCulture);
            }
        }

        internal static string BauwerkVorgaengerNachfolgerDO_Typ_Description {
            get {
                return ResourceManager.GetString("BauwerkVorgaengerNachfolgerDO_Typ_Description", resourceCulture);
            }
        }

        internal static string BildDO_Anzeigen {
            get {
                return ResourceManager.GetString("BildDO_Anzeigen", resourceCulture);
            }
        }

        internal static string BildDO_Anzeigen_Description {
            get {
                return ResourceManager.GetString("BildDO_Anzeigen_Description", resourceCulture);
            }
        }

        internal static string BildDO_AusdehnungX {
            get {
                return ResourceManager.GetString("BildDO_AusdehnungX", resourceCulture);
            }
        }

        internal static string BildDO_AusdehnungX_Description {
            get {
                return ResourceManager.GetString("BildDO_AusdehnungX_Description", resourceCulture);
            }
        }

        internal static string BildDO_AusdehnungX_Unit {
            get {
                return ResourceManager.GetString("BildDO_AusdehnungX_Unit", resourceCulture);
            }
        }

        internal static string BildDO_AusdehnungY {
            get {
                return ResourceManager.GetString("BildDO_AusdehnungY", resourceCulture);
            }
        }

        internal static string BildDO_AusdehnungY_Description {
            get {
                return ResourceManager.GetString("BildDO_AusdehnungY_Description", resourceCulture);
            }
        }

        internal static string BildDO_AusdehnungY_Unit {
            get {
                return ResourceManager.GetString("BildDO_AusdehnungY_Unit", resourceCulture);
            }
        }

        internal static string BildDO_BildObj {
            get {
                return ResourceManager.GetString("BildDO_BildObj", resourceCulture);
            }
        }

        internal static string BildDO_BildObj_Description {
            get {
                return ResourceManager.GetString("BildDO_BildObj_Description", resourceCulture);
            }
        }

        internal static string BildDO_BildObjToShow {
            get {
                return ResourceManager.GetString("BildDO_BildObjToShow", resourceCulture);
            }
        }

        internal static string BildDO_BildObjToShow_Description {
            get {
                return ResourceManager.GetString("BildDO_BildObjToShow_Description", resourceCulture);
            }
        }

        internal static string BildDO_ClassName {
            get {
                return ResourceManager.GetString("BildDO_ClassName", resourceCulture);
            }
        }

        internal static string BildDO_Description {
            get {
                return ResourceManager.GetString("BildDO_Description", resourceCulture);
            }
        }

        internal static string BildDO_Transparenz {
            get {
                return ResourceManager.GetString("BildDO_Transparenz", resourceCulture);
            }
        }

        internal static string BildDO_Transparenz_Description {
            get {
                return ResourceManager.GetString("BildDO_Transparenz_Description", resourceCulture);
            }
        }

        internal static string BildDO_XKoordinate {
            get {
                return ResourceManager.GetString("BildDO_XKoordinate", resourceCulture);
            }
        }

        internal static string BildDO_XKoordinate_Description {
            get {
                return ResourceManager.GetString("BildDO_XKoordinate_Description", resourceCulture);
            }
        }

        internal static string BildDO_XKoordinate_Unit {
            get {
                return ResourceManager.GetString("BildDO_XKoordinate_Unit", resourceCulture);
            }
        }

        internal static string BildDO_YKoordinate {
            get {
                return ResourceManager.GetString("BildDO_YKoordinate", resourceCulture);
            }
        }

        internal static string BildDO_YKoordinate_Description {
            get {
                return ResourceManager.GetString("BildDO_YKoordinate_Description", resourceCulture);
            }
        }

        internal static string BildDO_YKoordinate_Unit {
            get {
                return ResourceManager.GetString("BildDO_YKoordinate_Unit", resourceCulture);
            }
        }

        internal static string Bodenklasse2DDO_ClassName {
            get {
                return ResourceManager.GetString("Bodenklasse2DDO_ClassName", resourceCulture);
            }
        }

        internal static string Bodenklasse2DDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("Bodenklasse2DDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }

        internal static string Bodenklasse2DDO_Description {
            get {
                return ResourceManager.GetString("Bodenklasse2DDO_Description", resourceCulture);
            }
        }

        internal static string Bodenklasse2DDO_IstTiefenabhaengig {
            get {
                return ResourceManager.GetString("Bodenklasse2DDO_IstTiefenabhaengig", resourceCulture);
            }
        }

        internal static string Bodenklasse2DDO_IstTiefenabhaengig_Description {
            get {
                return ResourceManager.GetString("Bodenklasse2DDO_IstTiefenabhaengig_Description", resourceCulture);
            }
        }

        internal static string Bodenklasse2DDO_ManningStricklerBeiwert {
            get {
                return ResourceManager.GetString("Bodenklasse2DDO_ManningStricklerBeiwert", resourceCulture);
            }
        }

        internal static string Bodenklasse2DDO_ManningStricklerBeiwert_Description {
            get {
                return ResourceManager.GetString("Bodenklasse2DDO_ManningStricklerBeiwert_Description", resourceCulture);
            }
        }

        internal static string Bodenklasse2DDO_ManningStricklerBeiwert_Unit {
            get {
                return ResourceManager.GetString("Bodenklasse2DDO_ManningStricklerBeiwert_Unit", resourceCulture);
            }
        }

        internal static string Bodenklasse2DDO_NameTabelle {
            get {
                return ResourceManager.GetString("Bodenklasse2DDO_NameTabelle", resourceCulture);
            }
        }

        internal static string Bodenklasse2DDO_NameTabelle_Description {
            get {
                return ResourceManager.GetString("Bodenklasse2DDO_NameTabelle_Description", resourceCulture);
            }
        }

        internal static string Bodenklasse2DDO_Tabelle {
            get {
                return ResourceManager.GetString("Bodenklasse2DDO_Tabelle", resourceCulture);
            }
        }

        internal static string Bodenklasse2DDO_Tabelle_Description {
            get {
                return ResourceManager.GetString("Bodenklasse2DDO_Tabelle_Description", resourceCulture);
            }
        }

        internal static string BodenklasseDO_ClassName {
            get {
                return ResourceManager.GetString("BodenklasseDO_ClassName", resourceCulture);
            }
        }

        internal static string BodenklasseDO_Description {
            get {
                return ResourceManager.GetString("BodenklasseDO_Description", resourceCulture);
            }
        }

        internal static string BodenklasseDO_InfiltrationsrateAnfang {
            get {
                return ResourceManager.GetString("BodenklasseDO_InfiltrationsrateAnfang", resourceCulture);
            }
        }

        internal static string BodenklasseDO_InfiltrationsrateAnfang_Description {
            get {
                return ResourceManager.GetString("BodenklasseDO_InfiltrationsrateAnfang_Description", resourceCulture);
            }
        }

        internal static string BodenklasseDO_InfiltrationsrateAnfang_Unit {
            get {
                return ResourceManager.GetString("BodenklasseDO_InfiltrationsrateAnfang_Unit", resourceCulture);
            }
        }

        internal static string BodenklasseDO_InfiltrationsrateEnde {
            get {
                return ResourceManager.GetString("BodenklasseDO_InfiltrationsrateEnde", resourceCulture);
            }
        }

        internal static string BodenklasseDO_InfiltrationsrateEnde_Description {
            get {
                return ResourceManager.GetString("BodenklasseDO_InfiltrationsrateEnde_Description", resourceCulture);
            }
        }

        internal static string BodenklasseDO_InfiltrationsrateEnde_Unit {
            get {
                return ResourceManager.GetString("BodenklasseDO_InfiltrationsrateEnde_Unit", resourceCulture);
            }
        }

        internal static string BodenklasseDO_InfiltrationsrateStart {
            get {
                return ResourceManager.GetString("BodenklasseDO_InfiltrationsrateStart", resourceCulture);
            }
        }

        internal static string BodenklasseDO_InfiltrationsrateStart_Description {
            get {
                return ResourceManager.GetString("BodenklasseDO_InfiltrationsrateStart_Description", resourceCulture);
            }
        }

        internal static string BodenklasseDO_InfiltrationsrateStart_Unit {
            get {
                return ResourceManager.GetString("BodenklasseDO_InfiltrationsrateStart_Unit", resourceCulture);
            }
        }

        internal static string BodenklasseDO_Regenerationskonstante {
            get {
                return ResourceManager.GetString("BodenklasseDO_Regenerationskonstante", resourceCulture);
            }
        }

        internal static string BodenklasseDO_Regenerationskonstante_Description {
            get {
                return ResourceManager.GetString("BodenklasseDO_Regenerationskonstante_Description", resourceCulture);
            }
        }

        internal static string BodenklasseDO_Regenerationskonstante_Unit {
            get {
                return ResourceManager.GetString("BodenklasseDO_Regenerationskonstante_Unit", resourceCulture);
            }
        }

        internal static string BodenklasseDO_Rueckgangskonstante {
            get {
                return ResourceManager.GetString("BodenklasseDO_Rueckgangskonstante", resourceCulture);
            }
        }

        internal static string BodenklasseDO_Rueckgangskonstante_Description {
            get {
                return ResourceManager.GetString("BodenklasseDO_Rueckgangskonstante_Description", resourceCulture);
            }
        }

        internal static string BodenklasseDO_Rueckgangskonstante_Unit {
            get {
                return ResourceManager.GetString("BodenklasseDO_Rueckgangskonstante_Unit", resourceCulture);
            }
        }

        internal static string BodenklasseDO_Saettigungswassergehalt {
            get {
                return ResourceManager.GetString("BodenklasseDO_Saettigungswassergehalt", resourceCulture);
            }
        }

        internal static string BodenklasseDO_Saettigungswassergehalt_Description {
            get {
                return ResourceManager.GetString("BodenklasseDO_Saettigungswassergehalt_Description", resourceCulture);
            }
        }

        internal static string BodenklasseDO_Saettigungswassergehalt_Unit {
            get {
                return ResourceManager.GetString("BodenklasseDO_Saettigungswassergehalt_Unit", resourceCulture);
            }
        }

        internal static string BruchkanteDO_ClassName {
            get {
                return ResourceManager.GetString("BruchkanteDO_ClassName", resourceCulture);
            }
        }

        internal static string BruchkanteDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("BruchkanteDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }

        internal static string BruchkanteDO_CV_ConditionClassValidator2 {
            get {
                return ResourceManager.GetString("BruchkanteDO_CV_ConditionClassValidator2", resourceCulture);
            }
        }

        internal static string BruchkanteDO_Description {
            get {
                return ResourceManager.GetString("BruchkanteDO_Description", resourceCulture);
            }
        }

        internal static string BruchkanteDO_Geometry {
            get {
                return ResourceManager.GetString("BruchkanteDO_Geometry", resourceCulture);
            }
        }

        internal static string BruchkanteDO_Geometry_Description {
            get {
                return ResourceManager.GetString("BruchkanteDO_Geometry_Description", resourceCulture);
            }
        }

        internal static string BruchkanteDO_Segmentklasse {
            get {
                return ResourceManager.GetString("BruchkanteDO_Segmentklasse", resourceCulture);
            }
        }

        internal static string BruchkanteDO_Segmentklasse_Description {
            get {
                return ResourceManager.GetString("BruchkanteDO_Segmentklasse_Description", resourceCulture);
            }
        }

        internal static string DarstellungsprofilDO_Aktiv {
            get {
                return ResourceManager.GetString("DarstellungsprofilDO_Aktiv", resourceCulture);
            }
        }

        internal static string DarstellungsprofilDO_Aktiv_Description {
            get {
                return ResourceManager.GetString("DarstellungsprofilDO_Aktiv_Description", resourceCulture);
            }
        }

        internal static string DarstellungsprofilDO_ClassName {
            get {
                return ResourceManager.GetString("DarstellungsprofilDO_ClassName", resourceCulture);
            }
        }

        internal static string DarstellungsprofilDO_Description {
            get {
                return ResourceManager.GetString("DarstellungsprofilDO_Description", resourceCulture);
            }
        }

        internal static string DarstellungsprofilDO_Inhalt {
            get {
                return ResourceManager.GetString("DarstellungsprofilDO_Inhalt", resourceCulture);
            }
        }

        internal static string DarstellungsprofilDO_Inhalt_Description {
            get {
                return ResourceManager.GetString("DarstellungsprofilDO_Inhalt_Description", resourceCulture);
            }
        }

        internal static string DarstellungsprofilDO_KanteWidthEingefaerbt {
            get {
                return ResourceManager.GetString("DarstellungsprofilDO_KanteWidthEingefaerbt", resourceCulture);
            }
        }

        internal static string DarstellungsprofilDO_KanteWidthEingefaerbt_Description {
            get {
                return ResourceManager.GetString("DarstellungsprofilDO_KanteWidthEingefaerbt_Description", resourceCulture);
            }
        }

        internal static string DarstellungsprofilDO_KnotenSizeEingefaerbt {
            get {
                return ResourceManager.GetString("DarstellungsprofilDO_KnotenSizeEingefaerbt", resourceCulture);
            }
        }

        internal static string DarstellungsprofilDO_KnotenSizeEingefaerbt_Description {
            get {
                return ResourceManager.GetString("DarstellungsprofilDO_KnotenSizeEingefaerbt_Description", resourceCulture);
            }
        }

        internal static string DetailgebietDO_AbstandStuetzpunkte {
            get {
                return ResourceManager.GetString("DetailgebietDO_AbstandStuetzpunkte", resourceCulture);
            }
        }

        internal static string DetailgebietDO_AbstandStuetzpunkte_Description {
            get {
                return ResourceManager.GetString("DetailgebietDO_AbstandStuetzpunkte_Description", resourceCulture);
            }
        }

        internal static string DetailgebietDO_AbstandStuetzpunkte_Unit {
            get {
                return ResourceManager.GetString("DetailgebietDO_AbstandStuetzpunkte_Unit", resourceCulture);
            }
        }

        internal static string DetailgebietDO_ClassName {
            get {
                return ResourceManager.GetString("DetailgebietDO_ClassName", resourceCulture);
            }
        }

        internal static string DetailgebietDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("DetailgebietDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }

        internal static string DetailgebietDO_Description {
            get {
                return ResourceManager.GetString("DetailgebietDO_Description", resourceCulture);
            }
        }

        internal static string DetailgebietDO_Generalisierungslaenge {
            get {
                return ResourceManager.GetString("DetailgebietDO_Generalisierungslaenge", resourceCulture);
            }
        }

        internal static string DetailgebietDO_Generalisierungslaenge_Description {
            get {
                return ResourceManager.GetString("DetailgebietDO_Generalisierungslaenge_Description", resourceCulture);
            }
        }

        internal static string DetailgebietDO_Generalisierungslaenge_Unit {
            get {
                return ResourceManager.GetString("DetailgebietDO_Generalisierungslaenge_Unit", resourceCulture);
            }
        }

        internal static string DetailgebietDO_Geometry {
            get {
                return ResourceManager.GetString("DetailgebietDO_Geometry", resourceCulture);
            }
        }

        internal static string DetailgebietDO_Geometry_Description {
            get {
                return ResourceManager.GetString("DetailgebietDO_Geometry_Description", resourceCulture);
            }
        }

        internal static string DetailgebietDO_GewuenschteZellgroesse {
            get {
                return ResourceManager.GetString("DetailgebietDO_GewuenschteZellgroesse", resourceCulture);
            }
        }

        internal static string DetailgebietDO_GewuenschteZellgroesse_Description {
            get {
                return ResourceManager.GetString("DetailgebietDO_GewuenschteZellgroesse_Description", resourceCulture);
            }
        }

        internal static string DetailgebietDO_GewuenschteZellgroesse_Unit {
            get {
                return ResourceManager.GetString("DetailgebietDO_GewuenschteZellgroesse_Unit", resourceCulture);
            }
        }

        internal static string DrosselDO_ClassName {
            get {
                return ResourceManager.GetString("DrosselDO_ClassName", resourceCulture);
            }
        }

        internal static string DrosselDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("DrosselDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }

        internal static string DrosselDO_Description {
            get {
                return ResourceManager.GetString("DrosselDO_Description", resourceCulture);
            }
        }

        internal static string DrosselDO_Exponent {
            get {
                return ResourceManager.GetString("DrosselDO_Exponent", resourceCulture);
            }
        }

        internal static string DrosselDO_Exponent_ConditionValidator1 {
            get {
                return ResourceManager.GetString("DrosselDO_Exponent_ConditionValidator1", resourceCulture);
            }
        }

        internal static string DrosselDO_Exponent_Description {
            get {
                return ResourceManager.GetString("DrosselDO_Exponent_Description", resourceCulture);
            }
        }

        internal static string DrosselDO_Koeffizient {
            get {
                return ResourceManager.GetString("DrosselDO_Koeffizient", resourceCulture);
            }
        }

        internal static string DrosselDO_Koeffizient_ConditionValidator1 {
            get {
                return ResourceManager.GetString("DrosselDO_Koeffizient_ConditionValidator1", resourceCulture);
            }
        }

        internal static string DrosselDO_Koeffizient_Description {
            get {
                return ResourceManager.GetString("DrosselDO_Koeffizient_Description", resourceCulture);
            }
        }

        internal static string DrosselDO_NameTabelle {
            get {
                return ResourceManager.GetString("DrosselDO_NameTabelle", resourceCulture);
            }
        }

        internal static string DrosselDO_NameTabelle_Description {
            get {
                return ResourceManager.GetString("DrosselDO_NameTabelle_Description", resourceCulture);
            }
        }

        internal static string DrosselDO_Rueckschlagklappe {
            get {
                return ResourceManager.GetString("DrosselDO_Rueckschlagklappe", resourceCulture);
            }
        }

        internal static string DrosselDO_Rueckschlagklappe_Description {
            get {
                return ResourceManager.GetString("DrosselDO_Rueckschlagklappe_Description", resourceCulture);
            }
        }

        internal static string DrosselDO_Sohlabstand {
            get {
                return ResourceManager.GetString("DrosselDO_Sohlabstand", resourceCulture);
            }
        }
    }
}

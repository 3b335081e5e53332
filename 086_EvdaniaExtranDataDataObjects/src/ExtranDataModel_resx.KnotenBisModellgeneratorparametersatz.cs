namespace Evdania.Extran.Data.DataObjects {
    internal partial class ExtranDataModel_resx {
        
        internal static string KnotenDO_Sonderschacht {
            get {
                return ResourceManager.GetString("KnotenDO_Sonderschacht", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Sonderschacht_Description {
            get {
                return ResourceManager.GetString("KnotenDO_Sonderschacht_Description", resourceCulture);
            }
        }
        
        internal static string KnotenDO_WasserstandTrocken {
            get {
                return ResourceManager.GetString("KnotenDO_WasserstandTrocken", resourceCulture);
            }
        }
        
        internal static string KnotenDO_WasserstandTrocken_Description {
            get {
                return ResourceManager.GetString("KnotenDO_WasserstandTrocken_Description", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Zusatztext1 {
            get {
                return ResourceManager.GetString("KnotenDO_Zusatztext1", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Zusatztext1_Description {
            get {
                return ResourceManager.GetString("KnotenDO_Zusatztext1_Description", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Zusatztext2 {
            get {
                return ResourceManager.GetString("KnotenDO_Zusatztext2", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Zusatztext2_Description {
            get {
                return ResourceManager.GetString("KnotenDO_Zusatztext2_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMitAussengebietDO_ClassName {
            get {
                return ResourceManager.GetString("KnotenMitAussengebietDO_ClassName", resourceCulture);
            }
        }
        
        internal static string KnotenMitAussengebietDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("KnotenMitAussengebietDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        internal static string KnotenMitAussengebietDO_Description {
            get {
                return ResourceManager.GetString("KnotenMitAussengebietDO_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMitAussengebietDO_Gesamtflaeche {
            get {
                return ResourceManager.GetString("KnotenMitAussengebietDO_Gesamtflaeche", resourceCulture);
            }
        }
        
        internal static string KnotenMitAussengebietDO_Gesamtflaeche_Description {
            get {
                return ResourceManager.GetString("KnotenMitAussengebietDO_Gesamtflaeche_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMitAussengebietDO_Gesamtflaeche_Unit {
            get {
                return ResourceManager.GetString("KnotenMitAussengebietDO_Gesamtflaeche_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenStrasseDO_ClassName {
            get {
                return ResourceManager.GetString("KnotenStrasseDO_ClassName", resourceCulture);
            }
        }
        
        internal static string KnotenStrasseDO_Description {
            get {
                return ResourceManager.GetString("KnotenStrasseDO_Description", resourceCulture);
            }
        }
        
        internal static string KnotenStrasseDO_Strasse {
            get {
                return ResourceManager.GetString("KnotenStrasseDO_Strasse", resourceCulture);
            }
        }
        
        internal static string KnotenStrasseDO_Strasse_Description {
            get {
                return ResourceManager.GetString("KnotenStrasseDO_Strasse_Description", resourceCulture);
            }
        }
        
        internal static string KontrollquerschnittDO_ClassName {
            get {
                return ResourceManager.GetString("KontrollquerschnittDO_ClassName", resourceCulture);
            }
        }
        
        internal static string KontrollquerschnittDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("KontrollquerschnittDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        internal static string KontrollquerschnittDO_CV_ConditionClassValidator2 {
            get {
                return ResourceManager.GetString("KontrollquerschnittDO_CV_ConditionClassValidator2", resourceCulture);
            }
        }
        
        internal static string KontrollquerschnittDO_CV_ConditionClassValidator3 {
            get {
                return ResourceManager.GetString("KontrollquerschnittDO_CV_ConditionClassValidator3", resourceCulture);
            }
        }
        
        internal static string KontrollquerschnittDO_Description {
            get {
                return ResourceManager.GetString("KontrollquerschnittDO_Description", resourceCulture);
            }
        }
        
        internal static string KontrollquerschnittDO_Geometry {
            get {
                return ResourceManager.GetString("KontrollquerschnittDO_Geometry", resourceCulture);
            }
        }
        
        internal static string KontrollquerschnittDO_Geometry_Description {
            get {
                return ResourceManager.GetString("KontrollquerschnittDO_Geometry_Description", resourceCulture);
            }
        }
        
        internal static string KostraDO_ClassName {
            get {
                return ResourceManager.GetString("KostraDO_ClassName", resourceCulture);
            }
        }
        
        internal static string KostraDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("KostraDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        internal static string KostraDO_CV_ConditionClassValidator2 {
            get {
                return ResourceManager.GetString("KostraDO_CV_ConditionClassValidator2", resourceCulture);
            }
        }
        
        internal static string KostraDO_CV_ConditionClassValidator3 {
            get {
                return ResourceManager.GetString("KostraDO_CV_ConditionClassValidator3", resourceCulture);
            }
        }
        
        internal static string KostraDO_CV_ConditionClassValidator4 {
            get {
                return ResourceManager.GetString("KostraDO_CV_ConditionClassValidator4", resourceCulture);
            }
        }
        
        internal static string KostraDO_CV_ConditionClassValidator5 {
            get {
                return ResourceManager.GetString("KostraDO_CV_ConditionClassValidator5", resourceCulture);
            }
        }
        
        internal static string KostraDO_CV_ConditionClassValidator6 {
            get {
                return ResourceManager.GetString("KostraDO_CV_ConditionClassValidator6", resourceCulture);
            }
        }
        
        internal static string KostraDO_Description {
            get {
                return ResourceManager.GetString("KostraDO_Description", resourceCulture);
            }
        }
        
        internal static string KostraDO_Jahresabschnitt {
            get {
                return ResourceManager.GetString("KostraDO_Jahresabschnitt", resourceCulture);
            }
        }
        
        internal static string KostraDO_Jahresabschnitt_Description {
            get {
                return ResourceManager.GetString("KostraDO_Jahresabschnitt_Description", resourceCulture);
            }
        }
        
        internal static string KostraDO_Spalte {
            get {
                return ResourceManager.GetString("KostraDO_Spalte", resourceCulture);
            }
        }
        
        internal static string KostraDO_Spalte_Description {
            get {
                return ResourceManager.GetString("KostraDO_Spalte_Description", resourceCulture);
            }
        }
        
        internal static string KostraDO_T100D12std {
            get {
                return ResourceManager.GetString("KostraDO_T100D12std", resourceCulture);
            }
        }
        
        internal static string KostraDO_T100D12std_Description {
            get {
                return ResourceManager.GetString("KostraDO_T100D12std_Description", resourceCulture);
            }
        }
        
        internal static string KostraDO_T100D12std_Unit {
            get {
                return ResourceManager.GetString("KostraDO_T100D12std_Unit", resourceCulture);
            }
        }
        
        internal static string KostraDO_T100D15min {
            get {
                return ResourceManager.GetString("KostraDO_T100D15min", resourceCulture);
            }
        }
        
        internal static string KostraDO_T100D15min_Description {
            get {
                return ResourceManager.GetString("KostraDO_T100D15min_Description", resourceCulture);
            }
        }
        
        internal static string KostraDO_T100D15min_Unit {
            get {
                return ResourceManager.GetString("KostraDO_T100D15min_Unit", resourceCulture);
            }
        }
        
        internal static string KostraDO_T100D24std {
            get {
                return ResourceManager.GetString("KostraDO_T100D24std", resourceCulture);
            }
        }
        
        internal static string KostraDO_T100D24std_Description {
            get {
                return ResourceManager.GetString("KostraDO_T100D24std_Description", resourceCulture);
            }
        }
        
        internal static string KostraDO_T100D24std_Unit {
            get {
                return ResourceManager.GetString("KostraDO_T100D24std_Unit", resourceCulture);
            }
        }
        
        internal static string KostraDO_T100D48std {
            get {
                return ResourceManager.GetString("KostraDO_T100D48std", resourceCulture);
            }
        }
        
        internal static string KostraDO_T100D48std_Description {
            get {
                return ResourceManager.GetString("KostraDO_T100D48std_Description", resourceCulture);
            }
        }
        
        internal static string KostraDO_T100D48std_Unit {
            get {
                return ResourceManager.GetString("KostraDO_T100D48std_Unit", resourceCulture);
            }
        }
        
        internal static string KostraDO_T100D60min {
            get {
                return ResourceManager.GetString("KostraDO_T100D60min", resourceCulture);
            }
        }
        
        internal static string KostraDO_T100D60min_Description {
            get {
                return ResourceManager.GetString("KostraDO_T100D60min_Description", resourceCulture);
            }
        }
        
        internal static string KostraDO_T100D60min_Unit {
            get {
                return ResourceManager.GetString("KostraDO_T100D60min_Unit", resourceCulture);
            }
        }
        
        internal static string KostraDO_T100D72std {
            get {
                return ResourceManager.GetString("KostraDO_T100D72std", resourceCulture);
            }
        }
        
        internal static string KostraDO_T100D72std_Description {
            get {
                return ResourceManager.GetString("KostraDO_T100D72std_Description", resourceCulture);
            }
        }
        
        internal static string KostraDO_T100D72std_Unit {
            get {
                return ResourceManager.GetString("KostraDO_T100D72std_Unit", resourceCulture);
            }
        }
        
        internal static string KostraDO_T1D12std {
            get {
                return ResourceManager.GetString("KostraDO_T1D12std", resourceCulture);
            }
        }
        
        internal static string KostraDO_T1D12std_Description {
            get {
                return ResourceManager.GetString("KostraDO_T1D12std_Description", resourceCulture);
            }
        }
        
        internal static string KostraDO_T1D12std_Unit {
            get {
                return ResourceManager.GetString("KostraDO_T1D12std_Unit", resourceCulture);
            }
        }
        
        internal static string KostraDO_T1D15min {
            get {
                return ResourceManager.GetString("KostraDO_T1D15min", resourceCulture);
            }
        }
        
        internal static string KostraDO_T1D15min_Description {
            get {
                return ResourceManager.GetString("KostraDO_T1D15min_Description", resourceCulture);
            }
        }
        
        internal static string KostraDO_T1D15min_Unit {
            get {
                return ResourceManager.GetString("KostraDO_T1D15min_Unit", resourceCulture);
            }
        }
        
        internal static string KostraDO_T1D24std {
            get {
                return ResourceManager.GetString("KostraDO_T1D24std", resourceCulture);
            }
        }
        
        internal static string KostraDO_T1D24std_Description {
            get {
                return ResourceManager.GetString("KostraDO_T1D24std_Description", resourceCulture);
            }
        }
        
        internal static string KostraDO_T1D24std_Unit {
            get {
                return ResourceManager.GetString("KostraDO_T1D24std_Unit", resourceCulture);
            }
        }
        
        internal static string KostraDO_T1D48std {
            get {
                return ResourceManager.GetString("KostraDO_T1D48std", resourceCulture);
            }
        }
        
        internal static string KostraDO_T1D48std_Description {
            get {
                return ResourceManager.GetString("KostraDO_T1D48std_Description", resourceCulture);
            }
        }
        
        internal static string KostraDO_T1D48std_Unit {
            get {
                return ResourceManager.GetString("KostraDO_T1D48std_Unit", resourceCulture);
            }
        }
        
        internal static string KostraDO_T1D60min {
            get {
                return ResourceManager.GetString("KostraDO_T1D60min", resourceCulture);
            }
        }
        
        internal static string KostraDO_T1D60min_Description {
            get {
                return ResourceManager.GetString("KostraDO_T1D60min_Description", resourceCulture);
            }
        }
        
        internal static string KostraDO_T1D60min_Unit {
            get {
                return ResourceManager.GetString("KostraDO_T1D60min_Unit", resourceCulture);
            }
        }
        
        internal static string KostraDO_T1D72std {
            get {
                return ResourceManager.GetString("KostraDO_T1D72std", resourceCulture);
            }
        }
        
        internal static string KostraDO_T1D72std_Description {
            get {
                return ResourceManager.GetString("KostraDO_T1D72std_Description", resourceCulture);
            }
        }
        
        internal static string KostraDO_T1D72std_Unit {
            get {
                return ResourceManager.GetString("KostraDO_T1D72std_Unit", resourceCulture);
            }
        }
        
        internal static string KostraDO_Typ {
            get {
                return ResourceManager.GetString("KostraDO_Typ", resourceCulture);
            }
        }
        
        internal static string KostraDO_Typ_Description {
            get {
                return ResourceManager.GetString("KostraDO_Typ_Description", resourceCulture);
            }
        }
        
        internal static string KostraDO_Zeile {
            get {
                return ResourceManager.GetString("KostraDO_Zeile", resourceCulture);
            }
        }
        
        internal static string KostraDO_Zeile_Description {
            get {
                return ResourceManager.GetString("KostraDO_Zeile_Description", resourceCulture);
            }
        }
        
        internal static string KurveDO_ClassName {
            get {
                return ResourceManager.GetString("KurveDO_ClassName", resourceCulture);
            }
        }
        
        internal static string KurveDO_Description {
            get {
                return ResourceManager.GetString("KurveDO_Description", resourceCulture);
            }
        }
        
        internal static string KurveDO_NameTabelle {
            get {
                return ResourceManager.GetString("KurveDO_NameTabelle", resourceCulture);
            }
        }
        
        internal static string KurveDO_NameTabelle_Description {
            get {
                return ResourceManager.GetString("KurveDO_NameTabelle_Description", resourceCulture);
            }
        }
        
        internal static string KurveDO_Tabelle {
            get {
                return ResourceManager.GetString("KurveDO_Tabelle", resourceCulture);
            }
        }
        
        internal static string KurveDO_Tabelle_Description {
            get {
                return ResourceManager.GetString("KurveDO_Tabelle_Description", resourceCulture);
            }
        }
        
        internal static string KurveDO_Zeitreihe {
            get {
                return ResourceManager.GetString("KurveDO_Zeitreihe", resourceCulture);
            }
        }
        
        internal static string KurveDO_Zeitreihe_Description {
            get {
                return ResourceManager.GetString("KurveDO_Zeitreihe_Description", resourceCulture);
            }
        }
        
        internal static string LegendeDO_ClassName {
            get {
                return ResourceManager.GetString("LegendeDO_ClassName", resourceCulture);
            }
        }
        
        internal static string LegendeDO_Description {
            get {
                return ResourceManager.GetString("LegendeDO_Description", resourceCulture);
            }
        }
        
        internal static string LegendeDO_Farbe {
            get {
                return ResourceManager.GetString("LegendeDO_Farbe", resourceCulture);
            }
        }
        
        internal static string LegendeDO_Farbe_Description {
            get {
                return ResourceManager.GetString("LegendeDO_Farbe_Description", resourceCulture);
            }
        }
        
        internal static string LegendeDO_Wert {
            get {
                return ResourceManager.GetString("LegendeDO_Wert", resourceCulture);
            }
        }
        
        internal static string LegendeDO_Wert_Description {
            get {
                return ResourceManager.GetString("LegendeDO_Wert_Description", resourceCulture);
            }
        }
        
        internal static string LegendeDO_Wert_Unit {
            get {
                return ResourceManager.GetString("LegendeDO_Wert_Unit", resourceCulture);
            }
        }
        
        internal static string MessdatenDO_ClassName {
            get {
                return ResourceManager.GetString("MessdatenDO_ClassName", resourceCulture);
            }
        }
        
        internal static string MessdatenDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("MessdatenDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        internal static string MessdatenDO_CV_ConditionClassValidator2 {
            get {
                return ResourceManager.GetString("MessdatenDO_CV_ConditionClassValidator2", resourceCulture);
            }
        }
        
        internal static string MessdatenDO_Description {
            get {
                return ResourceManager.GetString("MessdatenDO_Description", resourceCulture);
            }
        }
        
        internal static string MessdatenDO_Element {
            get {
                return ResourceManager.GetString("MessdatenDO_Element", resourceCulture);
            }
        }
        
        internal static string MessdatenDO_Element_Description {
            get {
                return ResourceManager.GetString("MessdatenDO_Element_Description", resourceCulture);
            }
        }
        
        internal static string MessdatenDO_MessdatenSteuernElement {
            get {
                return ResourceManager.GetString("MessdatenDO_MessdatenSteuernElement", resourceCulture);
            }
        }
        
        internal static string MessdatenDO_MessdatenSteuernElement_Description {
            get {
                return ResourceManager.GetString("MessdatenDO_MessdatenSteuernElement_Description", resourceCulture);
            }
        }
        
        internal static string MessdatenDO_OffsetMessdaten {
            get {
                return ResourceManager.GetString("MessdatenDO_OffsetMessdaten", resourceCulture);
            }
        }
        
        internal static string MessdatenDO_OffsetMessdaten_Description {
            get {
                return ResourceManager.GetString("MessdatenDO_OffsetMessdaten_Description", resourceCulture);
            }
        }
        
        internal static string MessdatenDO_OffsetZeit {
            get {
                return ResourceManager.GetString("MessdatenDO_OffsetZeit", resourceCulture);
            }
        }
        
        internal static string MessdatenDO_OffsetZeit_Description {
            get {
                return ResourceManager.GetString("MessdatenDO_OffsetZeit_Description", resourceCulture);
            }
        }
        
        internal static string MessdatenDO_OffsetZeit_Unit {
            get {
                return ResourceManager.GetString("MessdatenDO_OffsetZeit_Unit", resourceCulture);
            }
        }
        
        internal static string MessdatenDO_OnlineAnpassung {
            get {
                return ResourceManager.GetString("MessdatenDO_OnlineAnpassung", resourceCulture);
            }
        }
        
        internal static string MessdatenDO_OnlineAnpassung_Description {
            get {
                return ResourceManager.GetString("MessdatenDO_OnlineAnpassung_Description", resourceCulture);
            }
        }
        
        internal static string MetagruppeDO_ClassName {
            get {
                return ResourceManager.GetString("MetagruppeDO_ClassName", resourceCulture);
            }
        }
        
        internal static string MetagruppeDO_Description {
            get {
                return ResourceManager.GetString("MetagruppeDO_Description", resourceCulture);
            }
        }
        
        internal static string MetagruppenzuordnungDO_ClassName {
            get {
                return ResourceManager.GetString("MetagruppenzuordnungDO_ClassName", resourceCulture);
            }
        }
        
        internal static string MetagruppenzuordnungDO_Dateiname {
            get {
                return ResourceManager.GetString("MetagruppenzuordnungDO_Dateiname", resourceCulture);
            }
        }
        
        internal static string MetagruppenzuordnungDO_Dateiname_Description {
            get {
                return ResourceManager.GetString("MetagruppenzuordnungDO_Dateiname_Description", resourceCulture);
            }
        }
        
        internal static string MetagruppenzuordnungDO_Description {
            get {
                return ResourceManager.GetString("MetagruppenzuordnungDO_Description", resourceCulture);
            }
        }
        
        internal static string MetagruppenzuordnungDO_Gruppe {
            get {
                return ResourceManager.GetString("MetagruppenzuordnungDO_Gruppe", resourceCulture);
            }
        }
        
        internal static string MetagruppenzuordnungDO_Gruppe_ConditionValidator1 {
            get {
                return ResourceManager.GetString("MetagruppenzuordnungDO_Gruppe_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string MetagruppenzuordnungDO_Gruppe_Description {
            get {
                return ResourceManager.GetString("MetagruppenzuordnungDO_Gruppe_Description", resourceCulture);
            }
        }
        
        internal static string MetagruppenzuordnungDO_Metagruppe {
            get {
                return ResourceManager.GetString("MetagruppenzuordnungDO_Metagruppe", resourceCulture);
            }
        }
        
        internal static string MetagruppenzuordnungDO_Metagruppe_Description {
            get {
                return ResourceManager.GetString("MetagruppenzuordnungDO_Metagruppe_Description", resourceCulture);
            }
        }
        
        internal static string MetagruppeVarianteDO_ClassName {
            get {
                return ResourceManager.GetString("MetagruppeVarianteDO_ClassName", resourceCulture);
            }
        }
        
        internal static string MetagruppeVarianteDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("MetagruppeVarianteDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        internal static string MetagruppeVarianteDO_Description {
            get {
                return ResourceManager.GetString("MetagruppeVarianteDO_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Abflussbildung_2D {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Abflussbildung_2D", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Abflussbildung_2D_Description {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Abflussbildung_2D_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_AbstandStuetzpunkte {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_AbstandStuetzpunkte", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_AbstandStuetzpunkte_Description {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_AbstandStuetzpunkte_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_AbstandStuetzpunkte_Unit {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_AbstandStuetzpunkte_Unit", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_AnomalieToleranzHoehenpunkte {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_AnomalieToleranzHoehenpunkte", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_AnomalieToleranzHoehenpunkte_Description {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_AnomalieToleranzHoehenpunkte_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Aufloesung {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Aufloesung", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Aufloesung_Description {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Aufloesung_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Aufloesung_Unit {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Aufloesung_Unit", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Bruchkanten {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Bruchkanten", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Bruchkanten_Description {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Bruchkanten_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_ClassName {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_ClassName", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Description {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Detailgebiete {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Detailgebiete", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Detailgebiete_Description {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Detailgebiete_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_FangDistanzKnotenKante {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_FangDistanzKnotenKante", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_FangDistanzKnotenKante_ConditionValidator1 {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_FangDistanzKnotenKante_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_FangDistanzKnotenKante_ConditionValidator2 {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_FangDistanzKnotenKante_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_FangDistanzKnotenKante_ConditionValidator3 {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_FangDistanzKnotenKante_ConditionValidator3", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_FangDistanzKnotenKante_ConditionValidator4 {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_FangDistanzKnotenKante_ConditionValidator4", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_FangDistanzKnotenKante_Description {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_FangDistanzKnotenKante_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_FangDistanzKnotenKante_Unit {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_FangDistanzKnotenKante_Unit", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_FangDistanzKnotenKnoten {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_FangDistanzKnotenKnoten", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_FangDistanzKnotenKnoten_ConditionValidator1 {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_FangDistanzKnotenKnoten_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_FangDistanzKnotenKnoten_ConditionValidator2 {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_FangDistanzKnotenKnoten_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_FangDistanzKnotenKnoten_ConditionValidator3 {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_FangDistanzKnotenKnoten_ConditionValidator3", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_FangDistanzKnotenKnoten_ConditionValidator4 {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_FangDistanzKnotenKnoten_ConditionValidator4", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_FangDistanzKnotenKnoten_Description {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_FangDistanzKnotenKnoten_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_FangDistanzKnotenKnoten_Unit {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_FangDistanzKnotenKnoten_Unit", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Gebaeude {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Gebaeude", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Gebaeude_Description {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Gebaeude_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_GebaeudeAlsErhoehung {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_GebaeudeAlsErhoehung", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_GebaeudeAlsErhoehung_Description {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_GebaeudeAlsErhoehung_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Generalisierungslaenge {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Generalisierungslaenge", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Generalisierungslaenge_Description {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Generalisierungslaenge_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Generalisierungslaenge_Unit {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Generalisierungslaenge_Unit", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_GeneralisierungslaengeBk {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_GeneralisierungslaengeBk", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_GeneralisierungslaengeBk_Description {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_GeneralisierungslaengeBk_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_GeneralisierungslaengeBk_Unit {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_GeneralisierungslaengeBk_Unit", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_GewuenschteZellgroesse {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_GewuenschteZellgroesse", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_GewuenschteZellgroesse_Description {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_GewuenschteZellgroesse_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_GewuenschteZellgroesse_Unit {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_GewuenschteZellgroesse_Unit", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Glaettungslaenge {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Glaettungslaenge", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Glaettungslaenge_Description {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Glaettungslaenge_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Glaettungslaenge_Unit {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Glaettungslaenge_Unit", resourceCulture);
            }
        }
    }
}

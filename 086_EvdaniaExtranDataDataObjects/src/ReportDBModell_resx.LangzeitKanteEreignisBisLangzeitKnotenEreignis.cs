namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    ///   Ein stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    internal partial class ReportDBModell_resx {
        
        internal static string LangzeitKanteEreignis_UeberstauOben_Description {
            get {
                return ResourceManager.GetString("LangzeitKanteEreignis_UeberstauOben_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKanteEreignis_UeberstauVolumen {
            get {
                return ResourceManager.GetString("LangzeitKanteEreignis_UeberstauVolumen", resourceCulture);
            }
        }
        
        internal static string LangzeitKanteEreignis_UeberstauVolumen_Description {
            get {
                return ResourceManager.GetString("LangzeitKanteEreignis_UeberstauVolumen_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKanteEreignis_UeberstauVolumen_Unit {
            get {
                return ResourceManager.GetString("LangzeitKanteEreignis_UeberstauVolumen_Unit", resourceCulture);
            }
        }
        
        internal static string LangzeitKantenDiagramm_ClassName {
            get {
                return ResourceManager.GetString("LangzeitKantenDiagramm_ClassName", resourceCulture);
            }
        }
        
        internal static string LangzeitKantenDiagramm_Description {
            get {
                return ResourceManager.GetString("LangzeitKantenDiagramm_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKantenDiagramm_Durchfluss {
            get {
                return ResourceManager.GetString("LangzeitKantenDiagramm_Durchfluss", resourceCulture);
            }
        }
        
        internal static string LangzeitKantenDiagramm_Durchfluss_Description {
            get {
                return ResourceManager.GetString("LangzeitKantenDiagramm_Durchfluss_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKantenDiagramm_DurchflussWKZ {
            get {
                return ResourceManager.GetString("LangzeitKantenDiagramm_DurchflussWKZ", resourceCulture);
            }
        }
        
        internal static string LangzeitKantenDiagramm_DurchflussWKZ_Description {
            get {
                return ResourceManager.GetString("LangzeitKantenDiagramm_DurchflussWKZ_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKantenDiagramm_Ereignis {
            get {
                return ResourceManager.GetString("LangzeitKantenDiagramm_Ereignis", resourceCulture);
            }
        }
        
        internal static string LangzeitKantenDiagramm_Ereignis_Description {
            get {
                return ResourceManager.GetString("LangzeitKantenDiagramm_Ereignis_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKantenDiagramm_Kante {
            get {
                return ResourceManager.GetString("LangzeitKantenDiagramm_Kante", resourceCulture);
            }
        }
        
        internal static string LangzeitKantenDiagramm_Kante_Description {
            get {
                return ResourceManager.GetString("LangzeitKantenDiagramm_Kante_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKantenWasserstandDiagramm_ClassName {
            get {
                return ResourceManager.GetString("LangzeitKantenWasserstandDiagramm_ClassName", resourceCulture);
            }
        }
        
        internal static string LangzeitKantenWasserstandDiagramm_Description {
            get {
                return ResourceManager.GetString("LangzeitKantenWasserstandDiagramm_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKantenWasserstandDiagramm_Ereignis {
            get {
                return ResourceManager.GetString("LangzeitKantenWasserstandDiagramm_Ereignis", resourceCulture);
            }
        }
        
        internal static string LangzeitKantenWasserstandDiagramm_Ereignis_Description {
            get {
                return ResourceManager.GetString("LangzeitKantenWasserstandDiagramm_Ereignis_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKantenWasserstandDiagramm_Kante {
            get {
                return ResourceManager.GetString("LangzeitKantenWasserstandDiagramm_Kante", resourceCulture);
            }
        }
        
        internal static string LangzeitKantenWasserstandDiagramm_Kante_Description {
            get {
                return ResourceManager.GetString("LangzeitKantenWasserstandDiagramm_Kante_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKantenWasserstandDiagramm_ObenUnten {
            get {
                return ResourceManager.GetString("LangzeitKantenWasserstandDiagramm_ObenUnten", resourceCulture);
            }
        }
        
        internal static string LangzeitKantenWasserstandDiagramm_ObenUnten_Description {
            get {
                return ResourceManager.GetString("LangzeitKantenWasserstandDiagramm_ObenUnten_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKantenWasserstandDiagramm_Wasserstand {
            get {
                return ResourceManager.GetString("LangzeitKantenWasserstandDiagramm_Wasserstand", resourceCulture);
            }
        }
        
        internal static string LangzeitKantenWasserstandDiagramm_Wasserstand_Description {
            get {
                return ResourceManager.GetString("LangzeitKantenWasserstandDiagramm_Wasserstand_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKantenWasserstandDiagramm_WasserstandRelativ {
            get {
                return ResourceManager.GetString("LangzeitKantenWasserstandDiagramm_WasserstandRelativ", resourceCulture);
            }
        }
        
        internal static string LangzeitKantenWasserstandDiagramm_WasserstandRelativ_Description {
            get {
                return ResourceManager.GetString("LangzeitKantenWasserstandDiagramm_WasserstandRelativ_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKantenWasserstandDiagramm_WasserstandWKZ {
            get {
                return ResourceManager.GetString("LangzeitKantenWasserstandDiagramm_WasserstandWKZ", resourceCulture);
            }
        }
        
        internal static string LangzeitKantenWasserstandDiagramm_WasserstandWKZ_Description {
            get {
                return ResourceManager.GetString("LangzeitKantenWasserstandDiagramm_WasserstandWKZ_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_AktuellEinstauDauer {
            get {
                return ResourceManager.GetString("LangzeitKnoten_AktuellEinstauDauer", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_AktuellEinstauDauer_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_AktuellEinstauDauer_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_AktuellUeberstauDauer {
            get {
                return ResourceManager.GetString("LangzeitKnoten_AktuellUeberstauDauer", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_AktuellUeberstauDauer_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_AktuellUeberstauDauer_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_AktuellUeberstauVolumen {
            get {
                return ResourceManager.GetString("LangzeitKnoten_AktuellUeberstauVolumen", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_AktuellUeberstauVolumen_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_AktuellUeberstauVolumen_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_AnzahlBezugsniveau {
            get {
                return ResourceManager.GetString("LangzeitKnoten_AnzahlBezugsniveau", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_AnzahlBezugsniveau_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_AnzahlBezugsniveau_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_AnzahlEinstau {
            get {
                return ResourceManager.GetString("LangzeitKnoten_AnzahlEinstau", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_AnzahlEinstau_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_AnzahlEinstau_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_AnzahlUeberflutung {
            get {
                return ResourceManager.GetString("LangzeitKnoten_AnzahlUeberflutung", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_AnzahlUeberflutung_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_AnzahlUeberflutung_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_AnzahlUeberstau {
            get {
                return ResourceManager.GetString("LangzeitKnoten_AnzahlUeberstau", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_AnzahlUeberstau_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_AnzahlUeberstau_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_AnzZulUeberstauUeberschr {
            get {
                return ResourceManager.GetString("LangzeitKnoten_AnzZulUeberstauUeberschr", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_AnzZulUeberstauUeberschr_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_AnzZulUeberstauUeberschr_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_BagatellgrenzeUeberstau {
            get {
                return ResourceManager.GetString("LangzeitKnoten_BagatellgrenzeUeberstau", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_BagatellgrenzeUeberstau_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_BagatellgrenzeUeberstau_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_BagatellgrenzeUeberstau_Unit {
            get {
                return ResourceManager.GetString("LangzeitKnoten_BagatellgrenzeUeberstau_Unit", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_Bezugsniveau {
            get {
                return ResourceManager.GetString("LangzeitKnoten_Bezugsniveau", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_Bezugsniveau_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_Bezugsniveau_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_Bezugsniveau_Unit {
            get {
                return ResourceManager.GetString("LangzeitKnoten_Bezugsniveau_Unit", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_ClassName {
            get {
                return ResourceManager.GetString("LangzeitKnoten_ClassName", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_HaeufigkeitBezugsniveau {
            get {
                return ResourceManager.GetString("LangzeitKnoten_HaeufigkeitBezugsniveau", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_HaeufigkeitBezugsniveau_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_HaeufigkeitBezugsniveau_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_HaeufigkeitEinstau {
            get {
                return ResourceManager.GetString("LangzeitKnoten_HaeufigkeitEinstau", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_HaeufigkeitEinstau_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_HaeufigkeitEinstau_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_HaeufigkeitUeberflutung {
            get {
                return ResourceManager.GetString("LangzeitKnoten_HaeufigkeitUeberflutung", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_HaeufigkeitUeberflutung_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_HaeufigkeitUeberflutung_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_HaeufigkeitUeberstau {
            get {
                return ResourceManager.GetString("LangzeitKnoten_HaeufigkeitUeberstau", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_HaeufigkeitUeberstau_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_HaeufigkeitUeberstau_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_Knoten {
            get {
                return ResourceManager.GetString("LangzeitKnoten_Knoten", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_Knoten_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_Knoten_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberflutungDauer {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberflutungDauer", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberflutungDauer_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberflutungDauer_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberflutungVolumen {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberflutungVolumen", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberflutungVolumen_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberflutungVolumen_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberflutungVolumen_Unit {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberflutungVolumen_Unit", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberstau0 {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberstau0", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberstau0_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberstau0_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberstau1 {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberstau1", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberstau1_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberstau1_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberstau2 {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberstau2", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberstau2_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberstau2_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberstau3 {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberstau3", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberstau3_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberstau3_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberstau4 {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberstau4", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberstau4_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberstau4_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberstauDauer {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberstauDauer", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberstauDauer_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberstauDauer_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberstauDauer_Unit {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberstauDauer_Unit", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberstauFlut0 {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberstauFlut0", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberstauFlut0_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberstauFlut0_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberstauFlut1 {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberstauFlut1", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberstauFlut1_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberstauFlut1_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberstauFlut2 {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberstauFlut2", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberstauFlut2_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberstauFlut2_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberstauFlut3 {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberstauFlut3", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberstauFlut3_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberstauFlut3_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberstauFlut4 {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberstauFlut4", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberstauFlut4_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberstauFlut4_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberstauVolumen {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberstauVolumen", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberstauVolumen_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberstauVolumen_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxUeberstauVolumen_Unit {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxUeberstauVolumen_Unit", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxWasserstand0 {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxWasserstand0", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxWasserstand0_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxWasserstand0_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxWasserstand1 {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxWasserstand1", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxWasserstand1_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxWasserstand1_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxWasserstand2 {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxWasserstand2", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxWasserstand2_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxWasserstand2_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxWasserstand3 {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxWasserstand3", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxWasserstand3_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxWasserstand3_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxWasserstand4 {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxWasserstand4", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxWasserstand4_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxWasserstand4_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxWasserstandFlut0 {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxWasserstandFlut0", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxWasserstandFlut0_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxWasserstandFlut0_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxWasserstandFlut1 {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxWasserstandFlut1", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxWasserstandFlut1_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxWasserstandFlut1_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxWasserstandFlut2 {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxWasserstandFlut2", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxWasserstandFlut2_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxWasserstandFlut2_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxWasserstandFlut3 {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxWasserstandFlut3", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxWasserstandFlut3_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxWasserstandFlut3_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxWasserstandFlut4 {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxWasserstandFlut4", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MaxWasserstandFlut4_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MaxWasserstandFlut4_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MittelEinstauDauer {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MittelEinstauDauer", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MittelEinstauDauer_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MittelEinstauDauer_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MittelEinstauDauer_Unit {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MittelEinstauDauer_Unit", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MittelUeberflutungDauer {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MittelUeberflutungDauer", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MittelUeberflutungDauer_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MittelUeberflutungDauer_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MittelUeberflutungVolumen {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MittelUeberflutungVolumen", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MittelUeberflutungVolumen_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MittelUeberflutungVolumen_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MittelUeberflutungVolumen_Unit {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MittelUeberflutungVolumen_Unit", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MittelUeberstauDauer {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MittelUeberstauDauer", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MittelUeberstauDauer_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MittelUeberstauDauer_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MittelUeberstauDauer_Unit {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MittelUeberstauDauer_Unit", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MittelUeberstauVolumen {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MittelUeberstauVolumen", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MittelUeberstauVolumen_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MittelUeberstauVolumen_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_MittelUeberstauVolumen_Unit {
            get {
                return ResourceManager.GetString("LangzeitKnoten_MittelUeberstauVolumen_Unit", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_ZeileUeberflutung {
            get {
                return ResourceManager.GetString("LangzeitKnoten_ZeileUeberflutung", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_ZeileUeberflutung_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_ZeileUeberflutung_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_ZeileUeberstau {
            get {
                return ResourceManager.GetString("LangzeitKnoten_ZeileUeberstau", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_ZeileUeberstau_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_ZeileUeberstau_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_ZulHaeufigkeitUeberflutung {
            get {
                return ResourceManager.GetString("LangzeitKnoten_ZulHaeufigkeitUeberflutung", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_ZulHaeufigkeitUeberflutung_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_ZulHaeufigkeitUeberflutung_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_ZulHaeufigkeitUeberstau {
            get {
                return ResourceManager.GetString("LangzeitKnoten_ZulHaeufigkeitUeberstau", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_ZulHaeufigkeitUeberstau_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_ZulHaeufigkeitUeberstau_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_ZulUeberstauVolumen {
            get {
                return ResourceManager.GetString("LangzeitKnoten_ZulUeberstauVolumen", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_ZulUeberstauVolumen_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_ZulUeberstauVolumen_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_ZustandsklasseUeberflutung {
            get {
                return ResourceManager.GetString("LangzeitKnoten_ZustandsklasseUeberflutung", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_ZustandsklasseUeberflutung_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_ZustandsklasseUeberflutung_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_ZustandsklasseUeberstau {
            get {
                return ResourceManager.GetString("LangzeitKnoten_ZustandsklasseUeberstau", resourceCulture);
            }
        }
        
        internal static string LangzeitKnoten_ZustandsklasseUeberstau_Description {
            get {
                return ResourceManager.GetString("LangzeitKnoten_ZustandsklasseUeberstau_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnotenDiagramm_ClassName {
            get {
                return ResourceManager.GetString("LangzeitKnotenDiagramm_ClassName", resourceCulture);
            }
        }
        
        internal static string LangzeitKnotenDiagramm_Description {
            get {
                return ResourceManager.GetString("LangzeitKnotenDiagramm_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnotenDiagramm_Ereignis {
            get {
                return ResourceManager.GetString("LangzeitKnotenDiagramm_Ereignis", resourceCulture);
            }
        }
        
        internal static string LangzeitKnotenDiagramm_Ereignis_Description {
            get {
                return ResourceManager.GetString("LangzeitKnotenDiagramm_Ereignis_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnotenDiagramm_Knoten {
            get {
                return ResourceManager.GetString("LangzeitKnotenDiagramm_Knoten", resourceCulture);
            }
        }
        
        internal static string LangzeitKnotenDiagramm_Knoten_Description {
            get {
                return ResourceManager.GetString("LangzeitKnotenDiagramm_Knoten_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnotenDiagramm_Wasserstand {
            get {
                return ResourceManager.GetString("LangzeitKnotenDiagramm_Wasserstand", resourceCulture);
            }
        }
        
        internal static string LangzeitKnotenDiagramm_Wasserstand_Description {
            get {
                return ResourceManager.GetString("LangzeitKnotenDiagramm_Wasserstand_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnotenDiagramm_WasserstandWKZ {
            get {
                return ResourceManager.GetString("LangzeitKnotenDiagramm_WasserstandWKZ", resourceCulture);
            }
        }
        
        internal static string LangzeitKnotenDiagramm_WasserstandWKZ_Description {
            get {
                return ResourceManager.GetString("LangzeitKnotenDiagramm_WasserstandWKZ_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnotenEreignis_ClassName {
            get {
                return ResourceManager.GetString("LangzeitKnotenEreignis_ClassName", resourceCulture);
            }
        }
        
        internal static string LangzeitKnotenEreignis_Description {
            get {
                return ResourceManager.GetString("LangzeitKnotenEreignis_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnotenEreignis_EinstauDauer {
            get {
                return ResourceManager.GetString("LangzeitKnotenEreignis_EinstauDauer", resourceCulture);
            }
        }
    }
}

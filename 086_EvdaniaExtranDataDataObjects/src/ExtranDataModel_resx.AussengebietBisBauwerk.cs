namespace Evdania.Extran.Data.DataObjects {
    internal partial class ExtranDataModel_resx {
        
        internal static string AussengebietDO_Gefaelle {
            get {
                return ResourceManager.GetString("AussengebietDO_Gefaelle", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Gefaelle_ConditionValidator1 {
            get {
                return ResourceManager.GetString("AussengebietDO_Gefaelle_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Gefaelle_Description {
            get {
                return ResourceManager.GetString("AussengebietDO_Gefaelle_Description", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Gefaelle_Unit {
            get {
                return ResourceManager.GetString("AussengebietDO_Gefaelle_Unit", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Geometry {
            get {
                return ResourceManager.GetString("AussengebietDO_Geometry", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Geometry_Description {
            get {
                return ResourceManager.GetString("AussengebietDO_Geometry_Description", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Gesamtflaeche {
            get {
                return ResourceManager.GetString("AussengebietDO_Gesamtflaeche", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Gesamtflaeche_ConditionValidator1 {
            get {
                return ResourceManager.GetString("AussengebietDO_Gesamtflaeche_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Gesamtflaeche_Description {
            get {
                return ResourceManager.GetString("AussengebietDO_Gesamtflaeche_Description", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Gesamtflaeche_Unit {
            get {
                return ResourceManager.GetString("AussengebietDO_Gesamtflaeche_Unit", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_HoeheOben {
            get {
                return ResourceManager.GetString("AussengebietDO_HoeheOben", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_HoeheOben_ConditionValidator1 {
            get {
                return ResourceManager.GetString("AussengebietDO_HoeheOben_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_HoeheOben_Description {
            get {
                return ResourceManager.GetString("AussengebietDO_HoeheOben_Description", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_HoeheOben_Unit {
            get {
                return ResourceManager.GetString("AussengebietDO_HoeheOben_Unit", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_HoeheUnten {
            get {
                return ResourceManager.GetString("AussengebietDO_HoeheUnten", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_HoeheUnten_ConditionValidator1 {
            get {
                return ResourceManager.GetString("AussengebietDO_HoeheUnten_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_HoeheUnten_Description {
            get {
                return ResourceManager.GetString("AussengebietDO_HoeheUnten_Description", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_HoeheUnten_Unit {
            get {
                return ResourceManager.GetString("AussengebietDO_HoeheUnten_Unit", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_MittlAbflussbeiwert {
            get {
                return ResourceManager.GetString("AussengebietDO_MittlAbflussbeiwert", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_MittlAbflussbeiwert_Description {
            get {
                return ResourceManager.GetString("AussengebietDO_MittlAbflussbeiwert_Description", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_NameTabelle {
            get {
                return ResourceManager.GetString("AussengebietDO_NameTabelle", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_NameTabelle_Description {
            get {
                return ResourceManager.GetString("AussengebietDO_NameTabelle_Description", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Nettoniederschlag {
            get {
                return ResourceManager.GetString("AussengebietDO_Nettoniederschlag", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Nettoniederschlag_Description {
            get {
                return ResourceManager.GetString("AussengebietDO_Nettoniederschlag_Description", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Nettoniederschlag_Unit {
            get {
                return ResourceManager.GetString("AussengebietDO_Nettoniederschlag_Unit", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_OrohydrogrFaktor {
            get {
                return ResourceManager.GetString("AussengebietDO_OrohydrogrFaktor", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_OrohydrogrFaktor_Description {
            get {
                return ResourceManager.GetString("AussengebietDO_OrohydrogrFaktor_Description", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_OrohydrogrFaktor_Unit {
            get {
                return ResourceManager.GetString("AussengebietDO_OrohydrogrFaktor_Unit", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Regenschreiber {
            get {
                return ResourceManager.GetString("AussengebietDO_Regenschreiber", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Regenschreiber_Description {
            get {
                return ResourceManager.GetString("AussengebietDO_Regenschreiber_Description", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Schacht {
            get {
                return ResourceManager.GetString("AussengebietDO_Schacht", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Schacht_ConditionValidator1 {
            get {
                return ResourceManager.GetString("AussengebietDO_Schacht_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Schacht_Description {
            get {
                return ResourceManager.GetString("AussengebietDO_Schacht_Description", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Tabelle {
            get {
                return ResourceManager.GetString("AussengebietDO_Tabelle", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Tabelle_ConditionValidator1 {
            get {
                return ResourceManager.GetString("AussengebietDO_Tabelle_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Tabelle_ConditionValidator2 {
            get {
                return ResourceManager.GetString("AussengebietDO_Tabelle_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Tabelle_ConditionValidator3 {
            get {
                return ResourceManager.GetString("AussengebietDO_Tabelle_ConditionValidator3", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Tabelle_Description {
            get {
                return ResourceManager.GetString("AussengebietDO_Tabelle_Description", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Verfahren {
            get {
                return ResourceManager.GetString("AussengebietDO_Verfahren", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Verfahren_Description {
            get {
                return ResourceManager.GetString("AussengebietDO_Verfahren_Description", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Zeitmuster {
            get {
                return ResourceManager.GetString("AussengebietDO_Zeitmuster", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Zeitmuster_ConditionValidator1 {
            get {
                return ResourceManager.GetString("AussengebietDO_Zeitmuster_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Zeitmuster_ConditionValidator2 {
            get {
                return ResourceManager.GetString("AussengebietDO_Zeitmuster_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string AussengebietDO_Zeitmuster_Description {
            get {
                return ResourceManager.GetString("AussengebietDO_Zeitmuster_Description", resourceCulture);
            }
        }
        
        internal static string AuxiliaryFileDO_AbsPath {
            get {
                return ResourceManager.GetString("AuxiliaryFileDO_AbsPath", resourceCulture);
            }
        }
        
        internal static string AuxiliaryFileDO_AbsPath_Description {
            get {
                return ResourceManager.GetString("AuxiliaryFileDO_AbsPath_Description", resourceCulture);
            }
        }
        
        internal static string AuxiliaryFileDO_Active {
            get {
                return ResourceManager.GetString("AuxiliaryFileDO_Active", resourceCulture);
            }
        }
        
        internal static string AuxiliaryFileDO_Active_Description {
            get {
                return ResourceManager.GetString("AuxiliaryFileDO_Active_Description", resourceCulture);
            }
        }
        
        internal static string AuxiliaryFileDO_ClassName {
            get {
                return ResourceManager.GetString("AuxiliaryFileDO_ClassName", resourceCulture);
            }
        }
        
        internal static string AuxiliaryFileDO_Description {
            get {
                return ResourceManager.GetString("AuxiliaryFileDO_Description", resourceCulture);
            }
        }
        
        internal static string AuxiliaryFileDO_Path {
            get {
                return ResourceManager.GetString("AuxiliaryFileDO_Path", resourceCulture);
            }
        }
        
        internal static string AuxiliaryFileDO_Path_Description {
            get {
                return ResourceManager.GetString("AuxiliaryFileDO_Path_Description", resourceCulture);
            }
        }
        
        internal static string BasemapDO_Active {
            get {
                return ResourceManager.GetString("BasemapDO_Active", resourceCulture);
            }
        }
        
        internal static string BasemapDO_Active_Description {
            get {
                return ResourceManager.GetString("BasemapDO_Active_Description", resourceCulture);
            }
        }
        
        internal static string BasemapDO_AlreadyConfigured {
            get {
                return ResourceManager.GetString("BasemapDO_AlreadyConfigured", resourceCulture);
            }
        }
        
        internal static string BasemapDO_AlreadyConfigured_Description {
            get {
                return ResourceManager.GetString("BasemapDO_AlreadyConfigured_Description", resourceCulture);
            }
        }
        
        internal static string BasemapDO_AuthPassword {
            get {
                return ResourceManager.GetString("BasemapDO_AuthPassword", resourceCulture);
            }
        }
        
        internal static string BasemapDO_AuthPassword_Description {
            get {
                return ResourceManager.GetString("BasemapDO_AuthPassword_Description", resourceCulture);
            }
        }
        
        internal static string BasemapDO_AuthUsername {
            get {
                return ResourceManager.GetString("BasemapDO_AuthUsername", resourceCulture);
            }
        }
        
        internal static string BasemapDO_AuthUsername_Description {
            get {
                return ResourceManager.GetString("BasemapDO_AuthUsername_Description", resourceCulture);
            }
        }
        
        internal static string BasemapDO_ClassName {
            get {
                return ResourceManager.GetString("BasemapDO_ClassName", resourceCulture);
            }
        }
        
        internal static string BasemapDO_CrsEPSGId {
            get {
                return ResourceManager.GetString("BasemapDO_CrsEPSGId", resourceCulture);
            }
        }
        
        internal static string BasemapDO_CrsEPSGId_Description {
            get {
                return ResourceManager.GetString("BasemapDO_CrsEPSGId_Description", resourceCulture);
            }
        }
        
        internal static string BasemapDO_Description {
            get {
                return ResourceManager.GetString("BasemapDO_Description", resourceCulture);
            }
        }
        
        internal static string BasemapDO_Enabled {
            get {
                return ResourceManager.GetString("BasemapDO_Enabled", resourceCulture);
            }
        }
        
        internal static string BasemapDO_Enabled_Description {
            get {
                return ResourceManager.GetString("BasemapDO_Enabled_Description", resourceCulture);
            }
        }
        
        internal static string BasemapDO_GetLegendURI {
            get {
                return ResourceManager.GetString("BasemapDO_GetLegendURI", resourceCulture);
            }
        }
        
        internal static string BasemapDO_GetLegendURI_Description {
            get {
                return ResourceManager.GetString("BasemapDO_GetLegendURI_Description", resourceCulture);
            }
        }
        
        internal static string BasemapDO_GetMapURI {
            get {
                return ResourceManager.GetString("BasemapDO_GetMapURI", resourceCulture);
            }
        }
        
        internal static string BasemapDO_GetMapURI_Description {
            get {
                return ResourceManager.GetString("BasemapDO_GetMapURI_Description", resourceCulture);
            }
        }
        
        internal static string BasemapDO_Layer {
            get {
                return ResourceManager.GetString("BasemapDO_Layer", resourceCulture);
            }
        }
        
        internal static string BasemapDO_Layer_Description {
            get {
                return ResourceManager.GetString("BasemapDO_Layer_Description", resourceCulture);
            }
        }
        
        internal static string BasemapDO_LayerList {
            get {
                return ResourceManager.GetString("BasemapDO_LayerList", resourceCulture);
            }
        }
        
        internal static string BasemapDO_LayerList_Description {
            get {
                return ResourceManager.GetString("BasemapDO_LayerList_Description", resourceCulture);
            }
        }
        
        internal static string BasemapDO_ProviderType {
            get {
                return ResourceManager.GetString("BasemapDO_ProviderType", resourceCulture);
            }
        }
        
        internal static string BasemapDO_ProviderType_Description {
            get {
                return ResourceManager.GetString("BasemapDO_ProviderType_Description", resourceCulture);
            }
        }
        
        internal static string BasemapDO_ServiceName {
            get {
                return ResourceManager.GetString("BasemapDO_ServiceName", resourceCulture);
            }
        }
        
        internal static string BasemapDO_ServiceName_Description {
            get {
                return ResourceManager.GetString("BasemapDO_ServiceName_Description", resourceCulture);
            }
        }
        
        internal static string BasemapDO_Style {
            get {
                return ResourceManager.GetString("BasemapDO_Style", resourceCulture);
            }
        }
        
        internal static string BasemapDO_Style_Description {
            get {
                return ResourceManager.GetString("BasemapDO_Style_Description", resourceCulture);
            }
        }
        
        internal static string BasemapDO_StyleList {
            get {
                return ResourceManager.GetString("BasemapDO_StyleList", resourceCulture);
            }
        }
        
        internal static string BasemapDO_StyleList_Description {
            get {
                return ResourceManager.GetString("BasemapDO_StyleList_Description", resourceCulture);
            }
        }
        
        internal static string BasemapDO_Tag {
            get {
                return ResourceManager.GetString("BasemapDO_Tag", resourceCulture);
            }
        }
        
        internal static string BasemapDO_Tag_Description {
            get {
                return ResourceManager.GetString("BasemapDO_Tag_Description", resourceCulture);
            }
        }
        
        internal static string BasemapDO_WmsVersion {
            get {
                return ResourceManager.GetString("BasemapDO_WmsVersion", resourceCulture);
            }
        }
        
        internal static string BasemapDO_WmsVersion_Description {
            get {
                return ResourceManager.GetString("BasemapDO_WmsVersion_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_AbflussFW {
            get {
                return ResourceManager.GetString("BauwerkDO_AbflussFW", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_AbflussFW_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_AbflussFW_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_AbflussFW_Unit {
            get {
                return ResourceManager.GetString("BauwerkDO_AbflussFW_Unit", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_AbflusswirksameFlaeche {
            get {
                return ResourceManager.GetString("BauwerkDO_AbflusswirksameFlaeche", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_AbflusswirksameFlaeche_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_AbflusswirksameFlaeche_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_AbflusswirksameFlaeche_Unit {
            get {
                return ResourceManager.GetString("BauwerkDO_AbflusswirksameFlaeche_Unit", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_ArtDWAA166 {
            get {
                return ResourceManager.GetString("BauwerkDO_ArtDWAA166", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_ArtDWAA166_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_ArtDWAA166_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_ClassName {
            get {
                return ResourceManager.GetString("BauwerkDO_ClassName", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("BauwerkDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_EinwohnerEinzugsgebiet {
            get {
                return ResourceManager.GetString("BauwerkDO_EinwohnerEinzugsgebiet", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_EinwohnerEinzugsgebiet_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_EinwohnerEinzugsgebiet_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_Einzugsgebiet {
            get {
                return ResourceManager.GetString("BauwerkDO_Einzugsgebiet", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_Einzugsgebiet_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_Einzugsgebiet_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_Entlastungsbauwerk {
            get {
                return ResourceManager.GetString("BauwerkDO_Entlastungsbauwerk", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_Entlastungsbauwerk_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_Entlastungsbauwerk_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_Ereignisbilanzierung {
            get {
                return ResourceManager.GetString("BauwerkDO_Ereignisbilanzierung", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_Ereignisbilanzierung_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_Ereignisbilanzierung_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_EreignisGrenzwertAnfang {
            get {
                return ResourceManager.GetString("BauwerkDO_EreignisGrenzwertAnfang", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_EreignisGrenzwertAnfang_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_EreignisGrenzwertAnfang_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_EreignisGrenzwertAnfang_Unit {
            get {
                return ResourceManager.GetString("BauwerkDO_EreignisGrenzwertAnfang_Unit", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_EreignisGrenzwertEnde {
            get {
                return ResourceManager.GetString("BauwerkDO_EreignisGrenzwertEnde", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_EreignisGrenzwertEnde_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_EreignisGrenzwertEnde_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_EreignisGrenzwertEnde_Unit {
            get {
                return ResourceManager.GetString("BauwerkDO_EreignisGrenzwertEnde_Unit", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_EreignisIndividuell {
            get {
                return ResourceManager.GetString("BauwerkDO_EreignisIndividuell", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_EreignisIndividuell_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_EreignisIndividuell_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_EreignisTrenndauer {
            get {
                return ResourceManager.GetString("BauwerkDO_EreignisTrenndauer", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_EreignisTrenndauer_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_EreignisTrenndauer_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_EreignisTrenndauer_Unit {
            get {
                return ResourceManager.GetString("BauwerkDO_EreignisTrenndauer_Unit", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_ErforderlichesGesamtvolumen {
            get {
                return ResourceManager.GetString("BauwerkDO_ErforderlichesGesamtvolumen", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_ErforderlichesGesamtvolumen_ConditionValidator1 {
            get {
                return ResourceManager.GetString("BauwerkDO_ErforderlichesGesamtvolumen_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_ErforderlichesGesamtvolumen_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_ErforderlichesGesamtvolumen_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_ErforderlichesGesamtvolumen_Unit {
            get {
                return ResourceManager.GetString("BauwerkDO_ErforderlichesGesamtvolumen_Unit", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_Flaeche {
            get {
                return ResourceManager.GetString("BauwerkDO_Flaeche", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_Flaeche_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_Flaeche_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_Flaeche_Unit {
            get {
                return ResourceManager.GetString("BauwerkDO_Flaeche_Unit", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_FlaecheBelKategorieDrei {
            get {
                return ResourceManager.GetString("BauwerkDO_FlaecheBelKategorieDrei", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_FlaecheBelKategorieDrei_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_FlaecheBelKategorieDrei_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_FlaecheBelKategorieDrei_Unit {
            get {
                return ResourceManager.GetString("BauwerkDO_FlaecheBelKategorieDrei_Unit", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_FlaecheBelKategorieEins {
            get {
                return ResourceManager.GetString("BauwerkDO_FlaecheBelKategorieEins", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_FlaecheBelKategorieEins_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_FlaecheBelKategorieEins_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_FlaecheBelKategorieEins_Unit {
            get {
                return ResourceManager.GetString("BauwerkDO_FlaecheBelKategorieEins_Unit", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_FlaecheBelKategorieOhne {
            get {
                return ResourceManager.GetString("BauwerkDO_FlaecheBelKategorieOhne", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_FlaecheBelKategorieOhne_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_FlaecheBelKategorieOhne_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_FlaecheBelKategorieOhne_Unit {
            get {
                return ResourceManager.GetString("BauwerkDO_FlaecheBelKategorieOhne_Unit", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_FlaecheBelKategorieZwei {
            get {
                return ResourceManager.GetString("BauwerkDO_FlaecheBelKategorieZwei", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_FlaecheBelKategorieZwei_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_FlaecheBelKategorieZwei_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_FlaecheBelKategorieZwei_Unit {
            get {
                return ResourceManager.GetString("BauwerkDO_FlaecheBelKategorieZwei_Unit", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_FlaecheRW {
            get {
                return ResourceManager.GetString("BauwerkDO_FlaecheRW", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_FlaecheRW_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_FlaecheRW_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_FlaecheRW_Unit {
            get {
                return ResourceManager.GetString("BauwerkDO_FlaecheRW_Unit", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_FlaecheRWBefestigt {
            get {
                return ResourceManager.GetString("BauwerkDO_FlaecheRWBefestigt", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_FlaecheRWBefestigt_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_FlaecheRWBefestigt_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_FlaecheRWBefestigt_Unit {
            get {
                return ResourceManager.GetString("BauwerkDO_FlaecheRWBefestigt_Unit", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_FlaecheRWUnbefestigt {
            get {
                return ResourceManager.GetString("BauwerkDO_FlaecheRWUnbefestigt", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_FlaecheRWUnbefestigt_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_FlaecheRWUnbefestigt_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_FlaecheRWUnbefestigt_Unit {
            get {
                return ResourceManager.GetString("BauwerkDO_FlaecheRWUnbefestigt_Unit", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_FliesszeitEinzugsgebiet {
            get {
                return ResourceManager.GetString("BauwerkDO_FliesszeitEinzugsgebiet", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_FliesszeitEinzugsgebiet_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_FliesszeitEinzugsgebiet_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_FliesszeitEinzugsgebiet_Unit {
            get {
                return ResourceManager.GetString("BauwerkDO_FliesszeitEinzugsgebiet_Unit", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_Geometry2 {
            get {
                return ResourceManager.GetString("BauwerkDO_Geometry2", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_Geometry2_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_Geometry2_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_HasRealGeometry2 {
            get {
                return ResourceManager.GetString("BauwerkDO_HasRealGeometry2", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_HasRealGeometry2_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_HasRealGeometry2_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_MischwasserabflussZuKlaeranl {
            get {
                return ResourceManager.GetString("BauwerkDO_MischwasserabflussZuKlaeranl", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_MischwasserabflussZuKlaeranl_ConditionValidator1 {
            get {
                return ResourceManager.GetString("BauwerkDO_MischwasserabflussZuKlaeranl_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_MischwasserabflussZuKlaeranl_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_MischwasserabflussZuKlaeranl_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_MischwasserabflussZuKlaeranl_Unit {
            get {
                return ResourceManager.GetString("BauwerkDO_MischwasserabflussZuKlaeranl_Unit", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_Neigungsgruppe {
            get {
                return ResourceManager.GetString("BauwerkDO_Neigungsgruppe", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_Neigungsgruppe_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_Neigungsgruppe_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_QtEinzeleinleiter {
            get {
                return ResourceManager.GetString("BauwerkDO_QtEinzeleinleiter", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_QtEinzeleinleiter_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_QtEinzeleinleiter_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_QtEinzeleinleiter_Unit {
            get {
                return ResourceManager.GetString("BauwerkDO_QtEinzeleinleiter_Unit", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_QtGesamt {
            get {
                return ResourceManager.GetString("BauwerkDO_QtGesamt", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_QtGesamt_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_QtGesamt_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_QtGesamt_Unit {
            get {
                return ResourceManager.GetString("BauwerkDO_QtGesamt_Unit", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_QtSiedlungstyp {
            get {
                return ResourceManager.GetString("BauwerkDO_QtSiedlungstyp", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_QtSiedlungstyp_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_QtSiedlungstyp_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_QtSiedlungstyp_Unit {
            get {
                return ResourceManager.GetString("BauwerkDO_QtSiedlungstyp_Unit", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_SpezSpeichervolumen {
            get {
                return ResourceManager.GetString("BauwerkDO_SpezSpeichervolumen", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_SpezSpeichervolumen_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_SpezSpeichervolumen_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_SpezSpeichervolumen_Unit {
            get {
                return ResourceManager.GetString("BauwerkDO_SpezSpeichervolumen_Unit", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_Strasse {
            get {
                return ResourceManager.GetString("BauwerkDO_Strasse", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_Strasse_Description {
            get {
                return ResourceManager.GetString("BauwerkDO_Strasse_Description", resourceCulture);
            }
        }
        
        internal static string BauwerkDO_TwKonzentrationAblauf {
            get {
                return ResourceManager.GetString("BauwerkDO_TwKonzentrationAblauf", resourceCulture);
            }
        }
    }
}

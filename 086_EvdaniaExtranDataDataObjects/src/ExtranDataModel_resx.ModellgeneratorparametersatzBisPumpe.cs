#pragma warning disable 1591

namespace Evdania.Extran.Data.DataObjects {
    internal partial class ExtranDataModel_resx {
        
        internal static string ModellgeneratorparametersatzDO_GlaettungsmassSenken {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_GlaettungsmassSenken", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_GlaettungsmassSenken_Description {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_GlaettungsmassSenken_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_GlaettungsmassSenken_Unit {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_GlaettungsmassSenken_Unit", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Glaettungsweite {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Glaettungsweite", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Glaettungsweite_Description {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Glaettungsweite_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_HoehendatenVerzeichnis {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_HoehendatenVerzeichnis", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_HoehendatenVerzeichnis_ConditionValidator1 {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_HoehendatenVerzeichnis_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_HoehendatenVerzeichnis_ConditionValidator2 {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_HoehendatenVerzeichnis_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_HoehendatenVerzeichnis_Description {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_HoehendatenVerzeichnis_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Kommentar {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Kommentar", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Kommentar_Description {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Kommentar_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Kontrollquerschnitte {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Kontrollquerschnitte", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Kontrollquerschnitte_Description {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Kontrollquerschnitte_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Massnahmen {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Massnahmen", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Massnahmen_Description {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Massnahmen_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_NameModellVerzeichnis {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_NameModellVerzeichnis", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_NameModellVerzeichnis_ConditionValidator1 {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_NameModellVerzeichnis_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_NameModellVerzeichnis_ConditionValidator2 {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_NameModellVerzeichnis_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_NameModellVerzeichnis_Description {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_NameModellVerzeichnis_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Randbedingungen {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Randbedingungen", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Randbedingungen_Description {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Randbedingungen_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_StandardBodenklasse2D {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_StandardBodenklasse2D", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_StandardBodenklasse2D_Description {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_StandardBodenklasse2D_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Strasseneinlaeufe {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Strasseneinlaeufe", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_Strasseneinlaeufe_Description {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_Strasseneinlaeufe_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_UngenauigkeitBordsteinkanten {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_UngenauigkeitBordsteinkanten", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_UngenauigkeitBordsteinkanten_Description {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_UngenauigkeitBordsteinkanten_Description", resourceCulture);
            }
        }
        
        internal static string ModellgeneratorparametersatzDO_UngenauigkeitBordsteinkanten_Unit {
            get {
                return ResourceManager.GetString("ModellgeneratorparametersatzDO_UngenauigkeitBordsteinkanten_Unit", resourceCulture);
            }
        }
        
        internal static string Modellgrenze2DDO_ClassName {
            get {
                return ResourceManager.GetString("Modellgrenze2DDO_ClassName", resourceCulture);
            }
        }
        
        internal static string Modellgrenze2DDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("Modellgrenze2DDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        internal static string Modellgrenze2DDO_CV_ConditionClassValidator2 {
            get {
                return ResourceManager.GetString("Modellgrenze2DDO_CV_ConditionClassValidator2", resourceCulture);
            }
        }
        
        internal static string Modellgrenze2DDO_Description {
            get {
                return ResourceManager.GetString("Modellgrenze2DDO_Description", resourceCulture);
            }
        }
        
        internal static string Modellgrenze2DDO_Geometry {
            get {
                return ResourceManager.GetString("Modellgrenze2DDO_Geometry", resourceCulture);
            }
        }
        
        internal static string Modellgrenze2DDO_Geometry_Description {
            get {
                return ResourceManager.GetString("Modellgrenze2DDO_Geometry_Description", resourceCulture);
            }
        }
        
        internal static string Modellgrenze2DDO_Segmentklasse {
            get {
                return ResourceManager.GetString("Modellgrenze2DDO_Segmentklasse", resourceCulture);
            }
        }
        
        internal static string Modellgrenze2DDO_Segmentklasse_Description {
            get {
                return ResourceManager.GetString("Modellgrenze2DDO_Segmentklasse_Description", resourceCulture);
            }
        }
        
        internal static string ModellObjektDO_ClassName {
            get {
                return ResourceManager.GetString("ModellObjektDO_ClassName", resourceCulture);
            }
        }
        
        internal static string ModellObjektDO_Color {
            get {
                return ResourceManager.GetString("ModellObjektDO_Color", resourceCulture);
            }
        }
        
        internal static string ModellObjektDO_Color_Description {
            get {
                return ResourceManager.GetString("ModellObjektDO_Color_Description", resourceCulture);
            }
        }
        
        internal static string ModellObjektDO_ColorIndex {
            get {
                return ResourceManager.GetString("ModellObjektDO_ColorIndex", resourceCulture);
            }
        }
        
        internal static string ModellObjektDO_ColorIndex_ConditionValidator1 {
            get {
                return ResourceManager.GetString("ModellObjektDO_ColorIndex_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string ModellObjektDO_ColorIndex_Description {
            get {
                return ResourceManager.GetString("ModellObjektDO_ColorIndex_Description", resourceCulture);
            }
        }
        
        internal static string ModellObjektDO_ColorLayerName {
            get {
                return ResourceManager.GetString("ModellObjektDO_ColorLayerName", resourceCulture);
            }
        }
        
        internal static string ModellObjektDO_ColorLayerName_Description {
            get {
                return ResourceManager.GetString("ModellObjektDO_ColorLayerName_Description", resourceCulture);
            }
        }
        
        internal static string ModellObjektDO_Description {
            get {
                return ResourceManager.GetString("ModellObjektDO_Description", resourceCulture);
            }
        }
        
        internal static string ModellObjektDO_DisplayColor {
            get {
                return ResourceManager.GetString("ModellObjektDO_DisplayColor", resourceCulture);
            }
        }
        
        internal static string ModellObjektDO_DisplayColor_Description {
            get {
                return ResourceManager.GetString("ModellObjektDO_DisplayColor_Description", resourceCulture);
            }
        }
        
        internal static string ModellObjektDO_Visible {
            get {
                return ResourceManager.GetString("ModellObjektDO_Visible", resourceCulture);
            }
        }
        
        internal static string ModellObjektDO_Visible_Description {
            get {
                return ResourceManager.GetString("ModellObjektDO_Visible_Description", resourceCulture);
            }
        }
        
        internal static string NotizDO_BearbeiterKommentar1 {
            get {
                return ResourceManager.GetString("NotizDO_BearbeiterKommentar1", resourceCulture);
            }
        }
        
        internal static string NotizDO_BearbeiterKommentar1_Description {
            get {
                return ResourceManager.GetString("NotizDO_BearbeiterKommentar1_Description", resourceCulture);
            }
        }
        
        internal static string NotizDO_BearbeiterKommentar2 {
            get {
                return ResourceManager.GetString("NotizDO_BearbeiterKommentar2", resourceCulture);
            }
        }
        
        internal static string NotizDO_BearbeiterKommentar2_Description {
            get {
                return ResourceManager.GetString("NotizDO_BearbeiterKommentar2_Description", resourceCulture);
            }
        }
        
        internal static string NotizDO_ClassName {
            get {
                return ResourceManager.GetString("NotizDO_ClassName", resourceCulture);
            }
        }
        
        internal static string NotizDO_DatumKommentar1 {
            get {
                return ResourceManager.GetString("NotizDO_DatumKommentar1", resourceCulture);
            }
        }
        
        internal static string NotizDO_DatumKommentar1_Description {
            get {
                return ResourceManager.GetString("NotizDO_DatumKommentar1_Description", resourceCulture);
            }
        }
        
        internal static string NotizDO_DatumKommentar2 {
            get {
                return ResourceManager.GetString("NotizDO_DatumKommentar2", resourceCulture);
            }
        }
        
        internal static string NotizDO_DatumKommentar2_Description {
            get {
                return ResourceManager.GetString("NotizDO_DatumKommentar2_Description", resourceCulture);
            }
        }
        
        internal static string NotizDO_Description {
            get {
                return ResourceManager.GetString("NotizDO_Description", resourceCulture);
            }
        }
        
        internal static string NotizDO_Element {
            get {
                return ResourceManager.GetString("NotizDO_Element", resourceCulture);
            }
        }
        
        internal static string NotizDO_Element_Description {
            get {
                return ResourceManager.GetString("NotizDO_Element_Description", resourceCulture);
            }
        }
        
        internal static string NotizDO_Elementtyp {
            get {
                return ResourceManager.GetString("NotizDO_Elementtyp", resourceCulture);
            }
        }
        
        internal static string NotizDO_Elementtyp_Description {
            get {
                return ResourceManager.GetString("NotizDO_Elementtyp_Description", resourceCulture);
            }
        }
        
        internal static string NotizDO_ElementtypDisplay {
            get {
                return ResourceManager.GetString("NotizDO_ElementtypDisplay", resourceCulture);
            }
        }
        
        internal static string NotizDO_ElementtypDisplay_Description {
            get {
                return ResourceManager.GetString("NotizDO_ElementtypDisplay_Description", resourceCulture);
            }
        }
        
        internal static string NotizDO_Erledigt {
            get {
                return ResourceManager.GetString("NotizDO_Erledigt", resourceCulture);
            }
        }
        
        internal static string NotizDO_Erledigt_Description {
            get {
                return ResourceManager.GetString("NotizDO_Erledigt_Description", resourceCulture);
            }
        }
        
        internal static string NotizDO_Geometry {
            get {
                return ResourceManager.GetString("NotizDO_Geometry", resourceCulture);
            }
        }
        
        internal static string NotizDO_Geometry_Description {
            get {
                return ResourceManager.GetString("NotizDO_Geometry_Description", resourceCulture);
            }
        }
        
        internal static string NotizDO_IstSchnelleNotiz {
            get {
                return ResourceManager.GetString("NotizDO_IstSchnelleNotiz", resourceCulture);
            }
        }
        
        internal static string NotizDO_IstSchnelleNotiz_Description {
            get {
                return ResourceManager.GetString("NotizDO_IstSchnelleNotiz_Description", resourceCulture);
            }
        }
        
        internal static string NotizDO_TextKommentar1 {
            get {
                return ResourceManager.GetString("NotizDO_TextKommentar1", resourceCulture);
            }
        }
        
        internal static string NotizDO_TextKommentar1_Description {
            get {
                return ResourceManager.GetString("NotizDO_TextKommentar1_Description", resourceCulture);
            }
        }
        
        internal static string NotizDO_TextKommentar2 {
            get {
                return ResourceManager.GetString("NotizDO_TextKommentar2", resourceCulture);
            }
        }
        
        internal static string NotizDO_TextKommentar2_Description {
            get {
                return ResourceManager.GetString("NotizDO_TextKommentar2_Description", resourceCulture);
            }
        }
        
        internal static string NotizDO_Typ {
            get {
                return ResourceManager.GetString("NotizDO_Typ", resourceCulture);
            }
        }
        
        internal static string NotizDO_Typ_Description {
            get {
                return ResourceManager.GetString("NotizDO_Typ_Description", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_ClassName {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_ClassName", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_CV_ConditionClassValidator10 {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_CV_ConditionClassValidator10", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_CV_ConditionClassValidator3 {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_CV_ConditionClassValidator3", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_CV_ConditionClassValidator4 {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_CV_ConditionClassValidator4", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_CV_ConditionClassValidator5 {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_CV_ConditionClassValidator5", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_CV_ConditionClassValidator6 {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_CV_ConditionClassValidator6", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_CV_ConditionClassValidator8 {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_CV_ConditionClassValidator8", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_CV_ConditionClassValidator9 {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_CV_ConditionClassValidator9", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_Description {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_Description", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_NKanal {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_NKanal", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_NKanal_Description {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_NKanal_Description", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_NKanalAnzeige {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_NKanalAnzeige", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_NKanalAnzeige_ConditionValidator1 {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_NKanalAnzeige_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_NKanalAnzeige_Description {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_NKanalAnzeige_Description", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_NKanalAnzeige_Unit {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_NKanalAnzeige_Unit", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_NLinks {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_NLinks", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_NLinks_Description {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_NLinks_Description", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_NLinksAnzeige {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_NLinksAnzeige", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_NLinksAnzeige_ConditionValidator1 {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_NLinksAnzeige_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_NLinksAnzeige_Description {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_NLinksAnzeige_Description", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_NLinksAnzeige_Unit {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_NLinksAnzeige_Unit", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_NRechts {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_NRechts", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_NRechts_Description {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_NRechts_Description", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_NRechtsAnzeige {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_NRechtsAnzeige", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_NRechtsAnzeige_ConditionValidator1 {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_NRechtsAnzeige_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_NRechtsAnzeige_Description {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_NRechtsAnzeige_Description", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_NRechtsAnzeige_Unit {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_NRechtsAnzeige_Unit", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_Rauigkeitsansatz {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_Rauigkeitsansatz", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_Rauigkeitsansatz_ConditionValidator1 {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_Rauigkeitsansatz_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_Rauigkeitsansatz_Description {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_Rauigkeitsansatz_Description", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_UebergangLinks {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_UebergangLinks", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_UebergangLinks_ConditionValidator1 {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_UebergangLinks_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_UebergangLinks_Description {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_UebergangLinks_Description", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_UebergangLinks_Unit {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_UebergangLinks_Unit", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_UebergangRechts {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_UebergangRechts", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_UebergangRechts_ConditionValidator1 {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_UebergangRechts_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_UebergangRechts_Description {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_UebergangRechts_Description", resourceCulture);
            }
        }
        
        internal static string OffenesSonderprofilDO_UebergangRechts_Unit {
            get {
                return ResourceManager.GetString("OffenesSonderprofilDO_UebergangRechts_Unit", resourceCulture);
            }
        }
        
        internal static string PauschalflaecheDO_ClassName {
            get {
                return ResourceManager.GetString("PauschalflaecheDO_ClassName", resourceCulture);
            }
        }
        
        internal static string PauschalflaecheDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("PauschalflaecheDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        internal static string PauschalflaecheDO_CV_ConditionClassValidator2 {
            get {
                return ResourceManager.GetString("PauschalflaecheDO_CV_ConditionClassValidator2", resourceCulture);
            }
        }
        
        internal static string PauschalflaecheDO_Description {
            get {
                return ResourceManager.GetString("PauschalflaecheDO_Description", resourceCulture);
            }
        }
        
        internal static string PauschalflaecheDO_Flaeche {
            get {
                return ResourceManager.GetString("PauschalflaecheDO_Flaeche", resourceCulture);
            }
        }
        
        internal static string PauschalflaecheDO_Flaeche_Description {
            get {
                return ResourceManager.GetString("PauschalflaecheDO_Flaeche_Description", resourceCulture);
            }
        }
        
        internal static string PauschalflaecheDO_Flaeche_Unit {
            get {
                return ResourceManager.GetString("PauschalflaecheDO_Flaeche_Unit", resourceCulture);
            }
        }
        
        internal static string PauschalflaecheDO_Flurstuecknummer {
            get {
                return ResourceManager.GetString("PauschalflaecheDO_Flurstuecknummer", resourceCulture);
            }
        }
        
        internal static string PauschalflaecheDO_Flurstuecknummer_Description {
            get {
                return ResourceManager.GetString("PauschalflaecheDO_Flurstuecknummer_Description", resourceCulture);
            }
        }
        
        internal static string PauschalflaecheDO_Geometry {
            get {
                return ResourceManager.GetString("PauschalflaecheDO_Geometry", resourceCulture);
            }
        }
        
        internal static string PauschalflaecheDO_Geometry_Description {
            get {
                return ResourceManager.GetString("PauschalflaecheDO_Geometry_Description", resourceCulture);
            }
        }
        
        internal static string PauschalflaecheDO_Regenschreiber {
            get {
                return ResourceManager.GetString("PauschalflaecheDO_Regenschreiber", resourceCulture);
            }
        }
        
        internal static string PauschalflaecheDO_Regenschreiber_Description {
            get {
                return ResourceManager.GetString("PauschalflaecheDO_Regenschreiber_Description", resourceCulture);
            }
        }
        
        internal static string PauschalSubFlaecheDO_AnteilFlaeche {
            get {
                return ResourceManager.GetString("PauschalSubFlaecheDO_AnteilFlaeche", resourceCulture);
            }
        }
        
        internal static string PauschalSubFlaecheDO_AnteilFlaeche_Description {
            get {
                return ResourceManager.GetString("PauschalSubFlaecheDO_AnteilFlaeche_Description", resourceCulture);
            }
        }
        
        internal static string PauschalSubFlaecheDO_AnteilFlaeche_Unit {
            get {
                return ResourceManager.GetString("PauschalSubFlaecheDO_AnteilFlaeche_Unit", resourceCulture);
            }
        }
        
        internal static string PauschalSubFlaecheDO_ClassName {
            get {
                return ResourceManager.GetString("PauschalSubFlaecheDO_ClassName", resourceCulture);
            }
        }
        
        internal static string PauschalSubFlaecheDO_Description {
            get {
                return ResourceManager.GetString("PauschalSubFlaecheDO_Description", resourceCulture);
            }
        }
        
        internal static string PauschalSubFlaecheDO_Flaeche {
            get {
                return ResourceManager.GetString("PauschalSubFlaecheDO_Flaeche", resourceCulture);
            }
        }
        
        internal static string PauschalSubFlaecheDO_Flaeche_Description {
            get {
                return ResourceManager.GetString("PauschalSubFlaecheDO_Flaeche_Description", resourceCulture);
            }
        }
        
        internal static string PauschalSubFlaecheDO_Pauschalflaeche {
            get {
                return ResourceManager.GetString("PauschalSubFlaecheDO_Pauschalflaeche", resourceCulture);
            }
        }
        
        internal static string PauschalSubFlaecheDO_Pauschalflaeche_Description {
            get {
                return ResourceManager.GetString("PauschalSubFlaecheDO_Pauschalflaeche_Description", resourceCulture);
            }
        }
        
        internal static string PauschalSubFlaecheDO_TypRWB {
            get {
                return ResourceManager.GetString("PauschalSubFlaecheDO_TypRWB", resourceCulture);
            }
        }
        
        internal static string PauschalSubFlaecheDO_TypRWB_Description {
            get {
                return ResourceManager.GetString("PauschalSubFlaecheDO_TypRWB_Description", resourceCulture);
            }
        }
        
        internal static string ProjektEinstellgDateiDO_ClassName {
            get {
                return ResourceManager.GetString("ProjektEinstellgDateiDO_ClassName", resourceCulture);
            }
        }
        
        internal static string ProjektEinstellgDateiDO_Description {
            get {
                return ResourceManager.GetString("ProjektEinstellgDateiDO_Description", resourceCulture);
            }
        }
        
        internal static string ProjektEinstellgDateiDO_Speicherort {
            get {
                return ResourceManager.GetString("ProjektEinstellgDateiDO_Speicherort", resourceCulture);
            }
        }
        
        internal static string ProjektEinstellgDateiDO_Speicherort_Description {
            get {
                return ResourceManager.GetString("ProjektEinstellgDateiDO_Speicherort_Description", resourceCulture);
            }
        }
        
        internal static string PumpeDO_Anfangsstatus {
            get {
                return ResourceManager.GetString("PumpeDO_Anfangsstatus", resourceCulture);
            }
        }
        
        internal static string PumpeDO_Anfangsstatus_Description {
            get {
                return ResourceManager.GetString("PumpeDO_Anfangsstatus_Description", resourceCulture);
            }
        }
        
        internal static string PumpeDO_Anfangsstufe {
            get {
                return ResourceManager.GetString("PumpeDO_Anfangsstufe", resourceCulture);
            }
        }
        
        internal static string PumpeDO_Anfangsstufe_Description {
            get {
                return ResourceManager.GetString("PumpeDO_Anfangsstufe_Description", resourceCulture);
            }
        }
        
        internal static string PumpeDO_Ausschalthoehe {
            get {
                return ResourceManager.GetString("PumpeDO_Ausschalthoehe", resourceCulture);
            }
        }
        
        internal static string PumpeDO_Ausschalthoehe_ConditionValidator1 {
            get {
                return ResourceManager.GetString("PumpeDO_Ausschalthoehe_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string PumpeDO_Ausschalthoehe_Description {
            get {
                return ResourceManager.GetString("PumpeDO_Ausschalthoehe_Description", resourceCulture);
            }
        }
        
        internal static string PumpeDO_Ausschalthoehe_Unit {
            get {
                return ResourceManager.GetString("PumpeDO_Ausschalthoehe_Unit", resourceCulture);
            }
        }
        
        internal static string PumpeDO_ClassName {
            get {
                return ResourceManager.GetString("PumpeDO_ClassName", resourceCulture);
            }
        }
        
        internal static string PumpeDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("PumpeDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        internal static string PumpeDO_CV_ConditionClassValidator2 {
            get {
                return ResourceManager.GetString("PumpeDO_CV_ConditionClassValidator2", resourceCulture);
            }
        }
        
        internal static string PumpeDO_Description {
            get {
                return ResourceManager.GetString("PumpeDO_Description", resourceCulture);
            }
        }
        
        internal static string PumpeDO_Einschalthoehe {
            get {
                return ResourceManager.GetString("PumpeDO_Einschalthoehe", resourceCulture);
            }
        }
        
        internal static string PumpeDO_Einschalthoehe_ConditionValidator1 {
            get {
                return ResourceManager.GetString("PumpeDO_Einschalthoehe_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string PumpeDO_Einschalthoehe_Description {
            get {
                return ResourceManager.GetString("PumpeDO_Einschalthoehe_Description", resourceCulture);
            }
        }
        
        internal static string PumpeDO_Einschalthoehe_Unit {
            get {
                return ResourceManager.GetString("PumpeDO_Einschalthoehe_Unit", resourceCulture);
            }
        }
        
        internal static string PumpeDO_NameTabelle {
            get {
                return ResourceManager.GetString("PumpeDO_NameTabelle", resourceCulture);
            }
        }
        
        internal static string PumpeDO_NameTabelle_Description {
            get {
                return ResourceManager.GetString("PumpeDO_NameTabelle_Description", resourceCulture);
            }
        }
    }
}

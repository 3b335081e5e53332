namespace Evdania.Extran.Data.DataObjects {
    internal partial class ExtranDataModel_resx {
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_UseRohrSimLaenge_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_UseRohrSimLaenge_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_ZeichneAnschlusskr {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_ZeichneAnschlusskr", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_ZeichneAnschlusskr_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_ZeichneAnschlusskr_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaObjektDO_ClassName {
            get {
                return ResourceManager.GetString("EvdaniaObjektDO_ClassName", resourceCulture);
            }
        }
        
        internal static string EvdaniaObjektDO_Description {
            get {
                return ResourceManager.GetString("EvdaniaObjektDO_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaObjektDO_DTO {
            get {
                return ResourceManager.GetString("EvdaniaObjektDO_DTO", resourceCulture);
            }
        }
        
        internal static string EvdaniaObjektDO_DTO_Description {
            get {
                return ResourceManager.GetString("EvdaniaObjektDO_DTO_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaObjektDO_Id {
            get {
                return ResourceManager.GetString("EvdaniaObjektDO_Id", resourceCulture);
            }
        }
        
        internal static string EvdaniaObjektDO_Id_Description {
            get {
                return ResourceManager.GetString("EvdaniaObjektDO_Id_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaObjektDO_Kommentar {
            get {
                return ResourceManager.GetString("EvdaniaObjektDO_Kommentar", resourceCulture);
            }
        }
        
        internal static string EvdaniaObjektDO_Kommentar_Description {
            get {
                return ResourceManager.GetString("EvdaniaObjektDO_Kommentar_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaObjektDO_LastModified {
            get {
                return ResourceManager.GetString("EvdaniaObjektDO_LastModified", resourceCulture);
            }
        }
        
        internal static string EvdaniaObjektDO_LastModified_Description {
            get {
                return ResourceManager.GetString("EvdaniaObjektDO_LastModified_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaObjektDO_Name {
            get {
                return ResourceManager.GetString("EvdaniaObjektDO_Name", resourceCulture);
            }
        }
        
        internal static string EvdaniaObjektDO_Name_Description {
            get {
                return ResourceManager.GetString("EvdaniaObjektDO_Name_Description", resourceCulture);
            }
        }
        
        internal static string KanteDO_Anfangsdurchfluss {
            get {
                return ResourceManager.GetString("KanteDO_Anfangsdurchfluss", resourceCulture);
            }
        }
        
        internal static string KanteDO_Anfangsdurchfluss_Description {
            get {
                return ResourceManager.GetString("KanteDO_Anfangsdurchfluss_Description", resourceCulture);
            }
        }
        
        internal static string KanteDO_Anfangsdurchfluss_Unit {
            get {
                return ResourceManager.GetString("KanteDO_Anfangsdurchfluss_Unit", resourceCulture);
            }
        }
        
        internal static string KanteDO_Anfangsvolumen {
            get {
                return ResourceManager.GetString("KanteDO_Anfangsvolumen", resourceCulture);
            }
        }
        
        internal static string KanteDO_Anfangsvolumen_Description {
            get {
                return ResourceManager.GetString("KanteDO_Anfangsvolumen_Description", resourceCulture);
            }
        }
        
        internal static string KanteDO_Anfangswasserstand {
            get {
                return ResourceManager.GetString("KanteDO_Anfangswasserstand", resourceCulture);
            }
        }
        
        internal static string KanteDO_Anfangswasserstand_Description {
            get {
                return ResourceManager.GetString("KanteDO_Anfangswasserstand_Description", resourceCulture);
            }
        }
        
        internal static string KanteDO_Anfangszustand {
            get {
                return ResourceManager.GetString("KanteDO_Anfangszustand", resourceCulture);
            }
        }
        
        internal static string KanteDO_Anfangszustand_Description {
            get {
                return ResourceManager.GetString("KanteDO_Anfangszustand_Description", resourceCulture);
            }
        }
        
        internal static string KanteDO_ClassName {
            get {
                return ResourceManager.GetString("KanteDO_ClassName", resourceCulture);
            }
        }
        
        internal static string KanteDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("KanteDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        internal static string KanteDO_CV_ConditionClassValidator2 {
            get {
                return ResourceManager.GetString("KanteDO_CV_ConditionClassValidator2", resourceCulture);
            }
        }
        
        internal static string KanteDO_Description {
            get {
                return ResourceManager.GetString("KanteDO_Description", resourceCulture);
            }
        }
        
        internal static string KanteDO_DurchflussTrocken {
            get {
                return ResourceManager.GetString("KanteDO_DurchflussTrocken", resourceCulture);
            }
        }
        
        internal static string KanteDO_DurchflussTrocken_Description {
            get {
                return ResourceManager.GetString("KanteDO_DurchflussTrocken_Description", resourceCulture);
            }
        }
        
        internal static string KanteDO_Ereignisbilanzierung {
            get {
                return ResourceManager.GetString("KanteDO_Ereignisbilanzierung", resourceCulture);
            }
        }
        
        internal static string KanteDO_Ereignisbilanzierung_Description {
            get {
                return ResourceManager.GetString("KanteDO_Ereignisbilanzierung_Description", resourceCulture);
            }
        }
        
        internal static string KanteDO_EreignisGrenzwertAnfang {
            get {
                return ResourceManager.GetString("KanteDO_EreignisGrenzwertAnfang", resourceCulture);
            }
        }
        
        internal static string KanteDO_EreignisGrenzwertAnfang_Description {
            get {
                return ResourceManager.GetString("KanteDO_EreignisGrenzwertAnfang_Description", resourceCulture);
            }
        }
        
        internal static string KanteDO_EreignisGrenzwertAnfang_Unit {
            get {
                return ResourceManager.GetString("KanteDO_EreignisGrenzwertAnfang_Unit", resourceCulture);
            }
        }
        
        internal static string KanteDO_EreignisGrenzwertEnde {
            get {
                return ResourceManager.GetString("KanteDO_EreignisGrenzwertEnde", resourceCulture);
            }
        }
        
        internal static string KanteDO_EreignisGrenzwertEnde_Description {
            get {
                return ResourceManager.GetString("KanteDO_EreignisGrenzwertEnde_Description", resourceCulture);
            }
        }
        
        internal static string KanteDO_EreignisGrenzwertEnde_Unit {
            get {
                return ResourceManager.GetString("KanteDO_EreignisGrenzwertEnde_Unit", resourceCulture);
            }
        }
        
        internal static string KanteDO_EreignisIndividuell {
            get {
                return ResourceManager.GetString("KanteDO_EreignisIndividuell", resourceCulture);
            }
        }
        
        internal static string KanteDO_EreignisIndividuell_Description {
            get {
                return ResourceManager.GetString("KanteDO_EreignisIndividuell_Description", resourceCulture);
            }
        }
        
        internal static string KanteDO_EreignisTrenndauer {
            get {
                return ResourceManager.GetString("KanteDO_EreignisTrenndauer", resourceCulture);
            }
        }
        
        internal static string KanteDO_EreignisTrenndauer_Description {
            get {
                return ResourceManager.GetString("KanteDO_EreignisTrenndauer_Description", resourceCulture);
            }
        }
        
        internal static string KanteDO_EreignisTrenndauer_Unit {
            get {
                return ResourceManager.GetString("KanteDO_EreignisTrenndauer_Unit", resourceCulture);
            }
        }
        
        internal static string KanteDO_Geometry {
            get {
                return ResourceManager.GetString("KanteDO_Geometry", resourceCulture);
            }
        }
        
        internal static string KanteDO_Geometry_Description {
            get {
                return ResourceManager.GetString("KanteDO_Geometry_Description", resourceCulture);
            }
        }
        
        internal static string KanteDO_HasMessdaten {
            get {
                return ResourceManager.GetString("KanteDO_HasMessdaten", resourceCulture);
            }
        }
        
        internal static string KanteDO_HasMessdaten_Description {
            get {
                return ResourceManager.GetString("KanteDO_HasMessdaten_Description", resourceCulture);
            }
        }
        
        internal static string KanteDO_Material {
            get {
                return ResourceManager.GetString("KanteDO_Material", resourceCulture);
            }
        }
        
        internal static string KanteDO_Material_Description {
            get {
                return ResourceManager.GetString("KanteDO_Material_Description", resourceCulture);
            }
        }
        
        internal static string KanteDO_SchachtOben {
            get {
                return ResourceManager.GetString("KanteDO_SchachtOben", resourceCulture);
            }
        }
        
        internal static string KanteDO_SchachtOben_ConditionValidator1 {
            get {
                return ResourceManager.GetString("KanteDO_SchachtOben_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string KanteDO_SchachtOben_ConditionValidator2 {
            get {
                return ResourceManager.GetString("KanteDO_SchachtOben_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string KanteDO_SchachtOben_Description {
            get {
                return ResourceManager.GetString("KanteDO_SchachtOben_Description", resourceCulture);
            }
        }
        
        internal static string KanteDO_SchachtUnten {
            get {
                return ResourceManager.GetString("KanteDO_SchachtUnten", resourceCulture);
            }
        }
        
        internal static string KanteDO_SchachtUnten_ConditionValidator1 {
            get {
                return ResourceManager.GetString("KanteDO_SchachtUnten_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string KanteDO_SchachtUnten_Description {
            get {
                return ResourceManager.GetString("KanteDO_SchachtUnten_Description", resourceCulture);
            }
        }
        
        internal static string KanteDO_Zusatztext1 {
            get {
                return ResourceManager.GetString("KanteDO_Zusatztext1", resourceCulture);
            }
        }
        
        internal static string KanteDO_Zusatztext1_Description {
            get {
                return ResourceManager.GetString("KanteDO_Zusatztext1_Description", resourceCulture);
            }
        }
        
        internal static string KanteDO_Zusatztext2 {
            get {
                return ResourceManager.GetString("KanteDO_Zusatztext2", resourceCulture);
            }
        }
        
        internal static string KanteDO_Zusatztext2_Description {
            get {
                return ResourceManager.GetString("KanteDO_Zusatztext2_Description", resourceCulture);
            }
        }
        
        internal static string KanteProfilDO_ClassName {
            get {
                return ResourceManager.GetString("KanteProfilDO_ClassName", resourceCulture);
            }
        }
        
        internal static string KanteProfilDO_Description {
            get {
                return ResourceManager.GetString("KanteProfilDO_Description", resourceCulture);
            }
        }
        
        internal static string KanteProfilDO_Geometrie1 {
            get {
                return ResourceManager.GetString("KanteProfilDO_Geometrie1", resourceCulture);
            }
        }
        
        internal static string KanteProfilDO_Geometrie1_ConditionValidator1 {
            get {
                return ResourceManager.GetString("KanteProfilDO_Geometrie1_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string KanteProfilDO_Geometrie1_Description {
            get {
                return ResourceManager.GetString("KanteProfilDO_Geometrie1_Description", resourceCulture);
            }
        }
        
        internal static string KanteProfilDO_Geometrie1_Unit {
            get {
                return ResourceManager.GetString("KanteProfilDO_Geometrie1_Unit", resourceCulture);
            }
        }
        
        internal static string KanteProfilDO_Geometrie2 {
            get {
                return ResourceManager.GetString("KanteProfilDO_Geometrie2", resourceCulture);
            }
        }
        
        internal static string KanteProfilDO_Geometrie2_ConditionValidator1 {
            get {
                return ResourceManager.GetString("KanteProfilDO_Geometrie2_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string KanteProfilDO_Geometrie2_ConditionValidator2 {
            get {
                return ResourceManager.GetString("KanteProfilDO_Geometrie2_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string KanteProfilDO_Geometrie2_ConditionValidator3 {
            get {
                return ResourceManager.GetString("KanteProfilDO_Geometrie2_ConditionValidator3", resourceCulture);
            }
        }
        
        internal static string KanteProfilDO_Geometrie2_Description {
            get {
                return ResourceManager.GetString("KanteProfilDO_Geometrie2_Description", resourceCulture);
            }
        }
        
        internal static string KanteProfilDO_Geometrie3 {
            get {
                return ResourceManager.GetString("KanteProfilDO_Geometrie3", resourceCulture);
            }
        }
        
        internal static string KanteProfilDO_Geometrie3_ConditionValidator1 {
            get {
                return ResourceManager.GetString("KanteProfilDO_Geometrie3_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string KanteProfilDO_Geometrie3_ConditionValidator2 {
            get {
                return ResourceManager.GetString("KanteProfilDO_Geometrie3_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string KanteProfilDO_Geometrie3_Description {
            get {
                return ResourceManager.GetString("KanteProfilDO_Geometrie3_Description", resourceCulture);
            }
        }
        
        internal static string KanteProfilDO_Geometrie4 {
            get {
                return ResourceManager.GetString("KanteProfilDO_Geometrie4", resourceCulture);
            }
        }
        
        internal static string KanteProfilDO_Geometrie4_ConditionValidator1 {
            get {
                return ResourceManager.GetString("KanteProfilDO_Geometrie4_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string KanteProfilDO_Geometrie4_Description {
            get {
                return ResourceManager.GetString("KanteProfilDO_Geometrie4_Description", resourceCulture);
            }
        }
        
        internal static string KanteProfilDO_Profiltyp {
            get {
                return ResourceManager.GetString("KanteProfilDO_Profiltyp", resourceCulture);
            }
        }
        
        internal static string KanteProfilDO_Profiltyp_ConditionValidator2 {
            get {
                return ResourceManager.GetString("KanteProfilDO_Profiltyp_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string KanteProfilDO_Profiltyp_Description {
            get {
                return ResourceManager.GetString("KanteProfilDO_Profiltyp_Description", resourceCulture);
            }
        }
        
        internal static string KanteProfilDO_Sonderprofilbezeichnung {
            get {
                return ResourceManager.GetString("KanteProfilDO_Sonderprofilbezeichnung", resourceCulture);
            }
        }
        
        internal static string KanteProfilDO_Sonderprofilbezeichnung_Description {
            get {
                return ResourceManager.GetString("KanteProfilDO_Sonderprofilbezeichnung_Description", resourceCulture);
            }
        }
        
        internal static string KanteSohleDO_ClassName {
            get {
                return ResourceManager.GetString("KanteSohleDO_ClassName", resourceCulture);
            }
        }
        
        internal static string KanteSohleDO_Description {
            get {
                return ResourceManager.GetString("KanteSohleDO_Description", resourceCulture);
            }
        }
        
        internal static string KanteSohleDO_SohlhoeheOben {
            get {
                return ResourceManager.GetString("KanteSohleDO_SohlhoeheOben", resourceCulture);
            }
        }
        
        internal static string KanteSohleDO_SohlhoeheOben_ConditionValidator1 {
            get {
                return ResourceManager.GetString("KanteSohleDO_SohlhoeheOben_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string KanteSohleDO_SohlhoeheOben_ConditionValidator2 {
            get {
                return ResourceManager.GetString("KanteSohleDO_SohlhoeheOben_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string KanteSohleDO_SohlhoeheOben_ConditionValidator3 {
            get {
                return ResourceManager.GetString("KanteSohleDO_SohlhoeheOben_ConditionValidator3", resourceCulture);
            }
        }
        
        internal static string KanteSohleDO_SohlhoeheOben_ConditionValidator4 {
            get {
                return ResourceManager.GetString("KanteSohleDO_SohlhoeheOben_ConditionValidator4", resourceCulture);
            }
        }
        
        internal static string KanteSohleDO_SohlhoeheOben_ConditionValidator5 {
            get {
                return ResourceManager.GetString("KanteSohleDO_SohlhoeheOben_ConditionValidator5", resourceCulture);
            }
        }
        
        internal static string KanteSohleDO_SohlhoeheOben_ConditionValidator6 {
            get {
                return ResourceManager.GetString("KanteSohleDO_SohlhoeheOben_ConditionValidator6", resourceCulture);
            }
        }
        
        internal static string KanteSohleDO_SohlhoeheOben_Description {
            get {
                return ResourceManager.GetString("KanteSohleDO_SohlhoeheOben_Description", resourceCulture);
            }
        }
        
        internal static string KanteSohleDO_SohlhoeheOben_Unit {
            get {
                return ResourceManager.GetString("KanteSohleDO_SohlhoeheOben_Unit", resourceCulture);
            }
        }
        
        internal static string KanteSohleDO_SohlhoeheUnten {
            get {
                return ResourceManager.GetString("KanteSohleDO_SohlhoeheUnten", resourceCulture);
            }
        }
        
        internal static string KanteSohleDO_SohlhoeheUnten_ConditionValidator1 {
            get {
                return ResourceManager.GetString("KanteSohleDO_SohlhoeheUnten_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string KanteSohleDO_SohlhoeheUnten_ConditionValidator2 {
            get {
                return ResourceManager.GetString("KanteSohleDO_SohlhoeheUnten_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string KanteSohleDO_SohlhoeheUnten_ConditionValidator3 {
            get {
                return ResourceManager.GetString("KanteSohleDO_SohlhoeheUnten_ConditionValidator3", resourceCulture);
            }
        }
        
        internal static string KanteSohleDO_SohlhoeheUnten_ConditionValidator4 {
            get {
                return ResourceManager.GetString("KanteSohleDO_SohlhoeheUnten_ConditionValidator4", resourceCulture);
            }
        }
        
        internal static string KanteSohleDO_SohlhoeheUnten_ConditionValidator5 {
            get {
                return ResourceManager.GetString("KanteSohleDO_SohlhoeheUnten_ConditionValidator5", resourceCulture);
            }
        }
        
        internal static string KanteSohleDO_SohlhoeheUnten_ConditionValidator6 {
            get {
                return ResourceManager.GetString("KanteSohleDO_SohlhoeheUnten_ConditionValidator6", resourceCulture);
            }
        }
        
        internal static string KanteSohleDO_SohlhoeheUnten_Description {
            get {
                return ResourceManager.GetString("KanteSohleDO_SohlhoeheUnten_Description", resourceCulture);
            }
        }
        
        internal static string KanteSohleDO_SohlhoeheUnten_Unit {
            get {
                return ResourceManager.GetString("KanteSohleDO_SohlhoeheUnten_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Anfangsdurchfluss {
            get {
                return ResourceManager.GetString("KnotenDO_Anfangsdurchfluss", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Anfangsdurchfluss_Description {
            get {
                return ResourceManager.GetString("KnotenDO_Anfangsdurchfluss_Description", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Anfangsdurchfluss_Unit {
            get {
                return ResourceManager.GetString("KnotenDO_Anfangsdurchfluss_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Anfangsueberstauvolumen {
            get {
                return ResourceManager.GetString("KnotenDO_Anfangsueberstauvolumen", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Anfangsueberstauvolumen_Description {
            get {
                return ResourceManager.GetString("KnotenDO_Anfangsueberstauvolumen_Description", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Anfangsueberstauvolumen_Unit {
            get {
                return ResourceManager.GetString("KnotenDO_Anfangsueberstauvolumen_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Anfangswasserstand {
            get {
                return ResourceManager.GetString("KnotenDO_Anfangswasserstand", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Anfangswasserstand_ConditionValidator1 {
            get {
                return ResourceManager.GetString("KnotenDO_Anfangswasserstand_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Anfangswasserstand_Description {
            get {
                return ResourceManager.GetString("KnotenDO_Anfangswasserstand_Description", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Anfangswasserstand_Unit {
            get {
                return ResourceManager.GetString("KnotenDO_Anfangswasserstand_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenDO_AnzahlKanten {
            get {
                return ResourceManager.GetString("KnotenDO_AnzahlKanten", resourceCulture);
            }
        }
        
        internal static string KnotenDO_AnzahlKanten_Description {
            get {
                return ResourceManager.GetString("KnotenDO_AnzahlKanten_Description", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Art {
            get {
                return ResourceManager.GetString("KnotenDO_Art", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Art_Description {
            get {
                return ResourceManager.GetString("KnotenDO_Art_Description", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Behandlung {
            get {
                return ResourceManager.GetString("KnotenDO_Behandlung", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Behandlung_Description {
            get {
                return ResourceManager.GetString("KnotenDO_Behandlung_Description", resourceCulture);
            }
        }
        
        internal static string KnotenDO_ClassName {
            get {
                return ResourceManager.GetString("KnotenDO_ClassName", resourceCulture);
            }
        }
        
        internal static string KnotenDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("KnotenDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        internal static string KnotenDO_CV_ConditionClassValidator2 {
            get {
                return ResourceManager.GetString("KnotenDO_CV_ConditionClassValidator2", resourceCulture);
            }
        }
        
        internal static string KnotenDO_CV_ConditionClassValidator3 {
            get {
                return ResourceManager.GetString("KnotenDO_CV_ConditionClassValidator3", resourceCulture);
            }
        }
        
        internal static string KnotenDO_CV_ConditionClassValidator4 {
            get {
                return ResourceManager.GetString("KnotenDO_CV_ConditionClassValidator4", resourceCulture);
            }
        }
        
        internal static string KnotenDO_CV_ConditionClassValidator5 {
            get {
                return ResourceManager.GetString("KnotenDO_CV_ConditionClassValidator5", resourceCulture);
            }
        }
        
        internal static string KnotenDO_CV_ConditionClassValidator6 {
            get {
                return ResourceManager.GetString("KnotenDO_CV_ConditionClassValidator6", resourceCulture);
            }
        }
        
        internal static string KnotenDO_CV_ConditionClassValidator7 {
            get {
                return ResourceManager.GetString("KnotenDO_CV_ConditionClassValidator7", resourceCulture);
            }
        }
        
        internal static string KnotenDO_CV_ConditionClassValidator8 {
            get {
                return ResourceManager.GetString("KnotenDO_CV_ConditionClassValidator8", resourceCulture);
            }
        }
        
        internal static string KnotenDO_CV_ConditionClassValidator9 {
            get {
                return ResourceManager.GetString("KnotenDO_CV_ConditionClassValidator9", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Description {
            get {
                return ResourceManager.GetString("KnotenDO_Description", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Einbautiefe {
            get {
                return ResourceManager.GetString("KnotenDO_Einbautiefe", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Einbautiefe_Description {
            get {
                return ResourceManager.GetString("KnotenDO_Einbautiefe_Description", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Exchange {
            get {
                return ResourceManager.GetString("KnotenDO_Exchange", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Exchange_Description {
            get {
                return ResourceManager.GetString("KnotenDO_Exchange_Description", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Gelaendehoehe {
            get {
                return ResourceManager.GetString("KnotenDO_Gelaendehoehe", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Gelaendehoehe_ConditionValidator1 {
            get {
                return ResourceManager.GetString("KnotenDO_Gelaendehoehe_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Gelaendehoehe_ConditionValidator2 {
            get {
                return ResourceManager.GetString("KnotenDO_Gelaendehoehe_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Gelaendehoehe_Description {
            get {
                return ResourceManager.GetString("KnotenDO_Gelaendehoehe_Description", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Gelaendehoehe_Unit {
            get {
                return ResourceManager.GetString("KnotenDO_Gelaendehoehe_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Geometry {
            get {
                return ResourceManager.GetString("KnotenDO_Geometry", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Geometry_Description {
            get {
                return ResourceManager.GetString("KnotenDO_Geometry_Description", resourceCulture);
            }
        }
        
        internal static string KnotenDO_HasMessdaten {
            get {
                return ResourceManager.GetString("KnotenDO_HasMessdaten", resourceCulture);
            }
        }
        
        internal static string KnotenDO_HasMessdaten_Description {
            get {
                return ResourceManager.GetString("KnotenDO_HasMessdaten_Description", resourceCulture);
            }
        }
        
        internal static string KnotenDO_KonstanterZufluss {
            get {
                return ResourceManager.GetString("KnotenDO_KonstanterZufluss", resourceCulture);
            }
        }
        
        internal static string KnotenDO_KonstanterZufluss_Description {
            get {
                return ResourceManager.GetString("KnotenDO_KonstanterZufluss_Description", resourceCulture);
            }
        }
        
        internal static string KnotenDO_KonstanterZufluss_Unit {
            get {
                return ResourceManager.GetString("KnotenDO_KonstanterZufluss_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Kopplung2D {
            get {
                return ResourceManager.GetString("KnotenDO_Kopplung2D", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Kopplung2D_Description {
            get {
                return ResourceManager.GetString("KnotenDO_Kopplung2D_Description", resourceCulture);
            }
        }
        
        internal static string KnotenDO_ObereHoehe {
            get {
                return ResourceManager.GetString("KnotenDO_ObereHoehe", resourceCulture);
            }
        }
        
        internal static string KnotenDO_ObereHoehe_Description {
            get {
                return ResourceManager.GetString("KnotenDO_ObereHoehe_Description", resourceCulture);
            }
        }
        
        internal static string KnotenDO_ObereHoehe_Unit {
            get {
                return ResourceManager.GetString("KnotenDO_ObereHoehe_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Oberflaechenanschluss {
            get {
                return ResourceManager.GetString("KnotenDO_Oberflaechenanschluss", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Oberflaechenanschluss_Description {
            get {
                return ResourceManager.GetString("KnotenDO_Oberflaechenanschluss_Description", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Oberflaechenzufluss {
            get {
                return ResourceManager.GetString("KnotenDO_Oberflaechenzufluss", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Oberflaechenzufluss_Description {
            get {
                return ResourceManager.GetString("KnotenDO_Oberflaechenzufluss_Description", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Oberflaechenzufluss_Unit {
            get {
                return ResourceManager.GetString("KnotenDO_Oberflaechenzufluss_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Remobilisierung {
            get {
                return ResourceManager.GetString("KnotenDO_Remobilisierung", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Remobilisierung_Description {
            get {
                return ResourceManager.GetString("KnotenDO_Remobilisierung_Description", resourceCulture);
            }
        }
        
        internal static string KnotenDO_RemobilisierungSchwelle {
            get {
                return ResourceManager.GetString("KnotenDO_RemobilisierungSchwelle", resourceCulture);
            }
        }
        
        internal static string KnotenDO_RemobilisierungSchwelle_Description {
            get {
                return ResourceManager.GetString("KnotenDO_RemobilisierungSchwelle_Description", resourceCulture);
            }
        }
        
        internal static string KnotenDO_RemobilisierungSchwelle_Unit {
            get {
                return ResourceManager.GetString("KnotenDO_RemobilisierungSchwelle_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Scheitelhoehe {
            get {
                return ResourceManager.GetString("KnotenDO_Scheitelhoehe", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Scheitelhoehe_Description {
            get {
                return ResourceManager.GetString("KnotenDO_Scheitelhoehe_Description", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Scheitelhoehe_Unit {
            get {
                return ResourceManager.GetString("KnotenDO_Scheitelhoehe_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Schluckvermoegen {
            get {
                return ResourceManager.GetString("KnotenDO_Schluckvermoegen", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Schluckvermoegen_Description {
            get {
                return ResourceManager.GetString("KnotenDO_Schluckvermoegen_Description", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Schluckvermoegen_Unit {
            get {
                return ResourceManager.GetString("KnotenDO_Schluckvermoegen_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Sohlhoehe {
            get {
                return ResourceManager.GetString("KnotenDO_Sohlhoehe", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Sohlhoehe_ConditionValidator1 {
            get {
                return ResourceManager.GetString("KnotenDO_Sohlhoehe_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Sohlhoehe_ConditionValidator2 {
            get {
                return ResourceManager.GetString("KnotenDO_Sohlhoehe_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Sohlhoehe_Description {
            get {
                return ResourceManager.GetString("KnotenDO_Sohlhoehe_Description", resourceCulture);
            }
        }
        
        internal static string KnotenDO_Sohlhoehe_Unit {
            get {
                return ResourceManager.GetString("KnotenDO_Sohlhoehe_Unit", resourceCulture);
            }
        }
    }
}

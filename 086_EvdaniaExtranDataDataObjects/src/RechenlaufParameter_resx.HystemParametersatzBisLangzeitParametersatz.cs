namespace Evdania.Extran.Data.DataObjects {
    internal partial class RechenlaufParameter_resx {

        internal static string HystemParametersatzDO_WelleNachErgebnisDB {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_WelleNachErgebnisDB", resourceCulture);
            }
        }

        internal static string HystemParametersatzDO_WelleNachErgebnisDB_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_WelleNachErgebnisDB_Description", resourceCulture);
            }
        }

        internal static string HystemParametersatzDO_Wellendatei {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_Wellendatei", resourceCulture);
            }
        }

        internal static string HystemParametersatzDO_Wellendatei_ConditionValidator1 {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_Wellendatei_ConditionValidator1", resourceCulture);
            }
        }

        internal static string HystemParametersatzDO_Wellendatei_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_Wellendatei_Description", resourceCulture);
            }
        }

        internal static string HystemParametersatzDO_Wellendateiname {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_Wellendateiname", resourceCulture);
            }
        }

        internal static string HystemParametersatzDO_Wellendateiname_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_Wellendateiname_Description", resourceCulture);
            }
        }

        internal static string HystemParametersatzDO_WindPattern {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_WindPattern", resourceCulture);
            }
        }

        internal static string HystemParametersatzDO_WindPattern_ConditionValidator1 {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_WindPattern_ConditionValidator1", resourceCulture);
            }
        }

        internal static string HystemParametersatzDO_WindPattern_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_WindPattern_Description", resourceCulture);
            }
        }

        internal static string HystemParametersatzDO_Zeitschrittlaenge {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_Zeitschrittlaenge", resourceCulture);
            }
        }

        internal static string HystemParametersatzDO_Zeitschrittlaenge_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_Zeitschrittlaenge_Description", resourceCulture);
            }
        }

        internal static string HystemParametersatzDO_Zeitschrittlaenge_Unit {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_Zeitschrittlaenge_Unit", resourceCulture);
            }
        }

        internal static string InexParametersatzDO_ClassName {
            get {
                return ResourceManager.GetString("InexParametersatzDO_ClassName", resourceCulture);
            }
        }

        internal static string InexParametersatzDO_Description {
            get {
                return ResourceManager.GetString("InexParametersatzDO_Description", resourceCulture);
            }
        }

        internal static string InexParametersatzDO_LaengeZeitschritt {
            get {
                return ResourceManager.GetString("InexParametersatzDO_LaengeZeitschritt", resourceCulture);
            }
        }

        internal static string InexParametersatzDO_LaengeZeitschritt_Description {
            get {
                return ResourceManager.GetString("InexParametersatzDO_LaengeZeitschritt_Description", resourceCulture);
            }
        }

        internal static string InexParametersatzDO_ListeAuslass {
            get {
                return ResourceManager.GetString("InexParametersatzDO_ListeAuslass", resourceCulture);
            }
        }

        internal static string InexParametersatzDO_ListeAuslass_Description {
            get {
                return ResourceManager.GetString("InexParametersatzDO_ListeAuslass_Description", resourceCulture);
            }
        }

        internal static string InexParametersatzDO_ListeAuslassWS {
            get {
                return ResourceManager.GetString("InexParametersatzDO_ListeAuslassWS", resourceCulture);
            }
        }

        internal static string InexParametersatzDO_ListeAuslassWS_Description {
            get {
                return ResourceManager.GetString("InexParametersatzDO_ListeAuslassWS_Description", resourceCulture);
            }
        }

        internal static string InexParametersatzDO_ListeElement {
            get {
                return ResourceManager.GetString("InexParametersatzDO_ListeElement", resourceCulture);
            }
        }

        internal static string InexParametersatzDO_ListeElement_Description {
            get {
                return ResourceManager.GetString("InexParametersatzDO_ListeElement_Description", resourceCulture);
            }
        }

        internal static string InexParametersatzDO_ListeSchacht {
            get {
                return ResourceManager.GetString("InexParametersatzDO_ListeSchacht", resourceCulture);
            }
        }

        internal static string InexParametersatzDO_ListeSchacht_Description {
            get {
                return ResourceManager.GetString("InexParametersatzDO_ListeSchacht_Description", resourceCulture);
            }
        }

        internal static string InexParametersatzDO_ListeSchachtGOK {
            get {
                return ResourceManager.GetString("InexParametersatzDO_ListeSchachtGOK", resourceCulture);
            }
        }

        internal static string InexParametersatzDO_ListeSchachtGOK_Description {
            get {
                return ResourceManager.GetString("InexParametersatzDO_ListeSchachtGOK_Description", resourceCulture);
            }
        }

        internal static string InexParametersatzDO_NamedPipeLesen {
            get {
                return ResourceManager.GetString("InexParametersatzDO_NamedPipeLesen", resourceCulture);
            }
        }

        internal static string InexParametersatzDO_NamedPipeLesen_Description {
            get {
                return ResourceManager.GetString("InexParametersatzDO_NamedPipeLesen_Description", resourceCulture);
            }
        }

        internal static string InexParametersatzDO_NamedPipeSchreiben {
            get {
                return ResourceManager.GetString("InexParametersatzDO_NamedPipeSchreiben", resourceCulture);
            }
        }

        internal static string InexParametersatzDO_NamedPipeSchreiben_Description {
            get {
                return ResourceManager.GetString("InexParametersatzDO_NamedPipeSchreiben_Description", resourceCulture);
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

        internal static string KanteDO_ClassName {
            get {
                return ResourceManager.GetString("KanteDO_ClassName", resourceCulture);
            }
        }

        internal static string KanteDO_Description {
            get {
                return ResourceManager.GetString("KanteDO_Description", resourceCulture);
            }
        }

        internal static string KostraDO_ClassName {
            get {
                return ResourceManager.GetString("KostraDO_ClassName", resourceCulture);
            }
        }

        internal static string KostraDO_Description {
            get {
                return ResourceManager.GetString("KostraDO_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_ClassName {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_ClassName", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_DauerstufeMaxWiederkehrzeit {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_DauerstufeMaxWiederkehrzeit", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_DauerstufeMaxWiederkehrzeit_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_DauerstufeMaxWiederkehrzeit_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_DauerstufeMaxWiederkehrzeit_Unit {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_DauerstufeMaxWiederkehrzeit_Unit", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Haeufigkeit {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Haeufigkeit", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Haeufigkeit_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Haeufigkeit_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Haeufigkeit_Unit {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Haeufigkeit_Unit", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_IsProfilVollstaendig {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_IsProfilVollstaendig", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_IsProfilVollstaendig_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_IsProfilVollstaendig_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_IsTMaxGroesser100 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_IsTMaxGroesser100", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_IsTMaxGroesser100_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_IsTMaxGroesser100_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_LangzeitParametersatz {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_LangzeitParametersatz", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_LangzeitParametersatz_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_LangzeitParametersatz_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_MaxWiederkehrzeit {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_MaxWiederkehrzeit", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_MaxWiederkehrzeit_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_MaxWiederkehrzeit_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regenreihe {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regenreihe", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regenreihe_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regenreihe_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regenspende {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regenspende", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regenspende_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regenspende_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regenspende_Unit {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regenspende_Unit", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme_Unit {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme_Unit", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme10 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme10", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme10_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme10_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme10_Unit {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme10_Unit", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme120 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme120", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme120_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme120_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme120_Unit {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme120_Unit", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme1440 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme1440", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme1440_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme1440_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme1440_Unit {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme1440_Unit", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme15 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme15", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme15_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme15_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme15_Unit {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme15_Unit", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme180 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme180", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme180_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme180_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme180_Unit {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme180_Unit", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme20 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme20", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme20_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme20_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme20_Unit {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme20_Unit", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme240 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme240", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme240_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme240_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme240_Unit {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme240_Unit", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme30 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme30", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme30_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme30_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme30_Unit {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme30_Unit", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme360 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme360", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme360_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme360_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme360_Unit {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme360_Unit", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme45 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme45", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme45_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme45_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme45_Unit {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme45_Unit", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme480 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme480", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme480_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme480_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme480_Unit {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme480_Unit", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme5 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme5", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme5_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme5_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme5_Unit {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme5_Unit", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme60 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme60", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme60_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme60_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme60_Unit {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme60_Unit", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme720 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme720", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme720_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme720_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme720_Unit {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme720_Unit", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme90 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme90", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme90_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme90_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Regensumme90_Unit {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Regensumme90_Unit", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit10 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit10", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit10_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit10_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit120 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit120", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit120_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit120_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit1440 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit1440", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit1440_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit1440_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit15 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit15", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit15_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit15_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit180 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit180", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit180_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit180_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit20 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit20", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit20_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit20_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit240 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit240", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit240_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit240_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit30 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit30", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit30_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit30_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit360 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit360", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit360_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit360_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit45 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit45", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit45_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit45_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit480 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit480", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit480_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit480_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit5 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit5", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit5_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit5_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit60 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit60", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit60_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit60_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit720 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit720", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit720_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit720_Description", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit90 {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit90", resourceCulture);
            }
        }

        internal static string LangzeitEreignisseDO_Wiederkehrzeit90_Description {
            get {
                return ResourceManager.GetString("LangzeitEreignisseDO_Wiederkehrzeit90_Description", resourceCulture);
            }
        }

        internal static string LangzeitParametersatzDO_Art {
            get {
                return ResourceManager.GetString("LangzeitParametersatzDO_Art", resourceCulture);
            }
        }

        internal static string LangzeitParametersatzDO_Art_Description {
            get {
                return ResourceManager.GetString("LangzeitParametersatzDO_Art_Description", resourceCulture);
            }
        }

        internal static string LangzeitParametersatzDO_ArtAuswertung {
            get {
                return ResourceManager.GetString("LangzeitParametersatzDO_ArtAuswertung", resourceCulture);
            }
        }

        internal static string LangzeitParametersatzDO_ArtAuswertung_Description {
            get {
                return ResourceManager.GetString("LangzeitParametersatzDO_ArtAuswertung_Description", resourceCulture);
            }
        }

        internal static string LangzeitParametersatzDO_ArtBagatellgrenzeUeberstau {
            get {
                return ResourceManager.GetString("LangzeitParametersatzDO_ArtBagatellgrenzeUeberstau", resourceCulture);
            }
        }

        internal static string LangzeitParametersatzDO_ArtBagatellgrenzeUeberstau_Description {
            get {
                return ResourceManager.GetString("LangzeitParametersatzDO_ArtBagatellgrenzeUeberstau_Description", resourceCulture);
            }
        }

        internal static string LangzeitParametersatzDO_ArtEreignisauswahl {
            get {
                return ResourceManager.GetString("LangzeitParametersatzDO_ArtEreignisauswahl", resourceCulture);
            }
        }

        internal static string LangzeitParametersatzDO_ArtEreignisauswahl_Description {
            get {
                return ResourceManager.GetString("LangzeitParametersatzDO_ArtEreignisauswahl_Description", resourceCulture);
            }
        }

        internal static string LangzeitParametersatzDO_ArtRelevanterWert {
            get {
                return ResourceManager.GetString("LangzeitParametersatzDO_ArtRelevanterWert", resourceCulture);
            }
        }

        internal static string LangzeitParametersatzDO_ArtRelevanterWert_Description {
            get {
                return ResourceManager.GetString("LangzeitParametersatzDO_ArtRelevanterWert_Description", resourceCulture);
            }
        }

        internal static string LangzeitParametersatzDO_ArtSchachtUeberstauvolumen {
            get {
                return ResourceManager.GetString("LangzeitParametersatzDO_ArtSchachtUeberstauvolumen", resourceCulture);
            }
        }

        internal static string LangzeitParametersatzDO_ArtSchachtUeberstauvolumen_Description {
            get {
                return ResourceManager.GetString("LangzeitParametersatzDO_ArtSchachtUeberstauvolumen_Description", resourceCulture);
            }
        }

        internal static string LangzeitParametersatzDO_ArtUeberregnung {
            get {
                return ResourceManager.GetString("LangzeitParametersatzDO_ArtUeberregnung", resourceCulture);
            }
        }

        internal static string LangzeitParametersatzDO_ArtUeberregnung_Description {
            get {
                return ResourceManager.GetString("LangzeitParametersatzDO_ArtUeberregnung_Description", resourceCulture);
            }
        }
    }
}

namespace Evdania.Extran.Data.DataObjects {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class ExtranDataModel_resx {
        
        internal static string VersickerungselementDO_Typ_Description {
            get {
                return ResourceManager.GetString("VersickerungselementDO_Typ_Description", resourceCulture);
            }
        }
        
        internal static string VersickerungselementDO_VersickerungsVerlust {
            get {
                return ResourceManager.GetString("VersickerungselementDO_VersickerungsVerlust", resourceCulture);
            }
        }
        
        internal static string VersickerungselementDO_VersickerungsVerlust_Description {
            get {
                return ResourceManager.GetString("VersickerungselementDO_VersickerungsVerlust_Description", resourceCulture);
            }
        }
        
        internal static string VersickerungselementDO_VersickerungsVerlust_Unit {
            get {
                return ResourceManager.GetString("VersickerungselementDO_VersickerungsVerlust_Unit", resourceCulture);
            }
        }
        
        internal static string WebFeatureServiceDO_Active {
            get {
                return ResourceManager.GetString("WebFeatureServiceDO_Active", resourceCulture);
            }
        }
        
        internal static string WebFeatureServiceDO_Active_Description {
            get {
                return ResourceManager.GetString("WebFeatureServiceDO_Active_Description", resourceCulture);
            }
        }
        
        internal static string WebFeatureServiceDO_ClassName {
            get {
                return ResourceManager.GetString("WebFeatureServiceDO_ClassName", resourceCulture);
            }
        }
        
        internal static string WebFeatureServiceDO_Description {
            get {
                return ResourceManager.GetString("WebFeatureServiceDO_Description", resourceCulture);
            }
        }
        
        internal static string WebFeatureServiceDO_GetFeaturesURI {
            get {
                return ResourceManager.GetString("WebFeatureServiceDO_GetFeaturesURI", resourceCulture);
            }
        }
        
        internal static string WebFeatureServiceDO_GetFeaturesURI_Description {
            get {
                return ResourceManager.GetString("WebFeatureServiceDO_GetFeaturesURI_Description", resourceCulture);
            }
        }
        
        internal static string WebFeatureServiceDO_ServiceName {
            get {
                return ResourceManager.GetString("WebFeatureServiceDO_ServiceName", resourceCulture);
            }
        }
        
        internal static string WebFeatureServiceDO_ServiceName_Description {
            get {
                return ResourceManager.GetString("WebFeatureServiceDO_ServiceName_Description", resourceCulture);
            }
        }
        
        internal static string WebFeatureServiceDO_Tag {
            get {
                return ResourceManager.GetString("WebFeatureServiceDO_Tag", resourceCulture);
            }
        }
        
        internal static string WebFeatureServiceDO_Tag_Description {
            get {
                return ResourceManager.GetString("WebFeatureServiceDO_Tag_Description", resourceCulture);
            }
        }
        
        internal static string WehrDO_Anfangsstellung {
            get {
                return ResourceManager.GetString("WehrDO_Anfangsstellung", resourceCulture);
            }
        }
        
        internal static string WehrDO_Anfangsstellung_ConditionValidator1 {
            get {
                return ResourceManager.GetString("WehrDO_Anfangsstellung_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string WehrDO_Anfangsstellung_Description {
            get {
                return ResourceManager.GetString("WehrDO_Anfangsstellung_Description", resourceCulture);
            }
        }
        
        internal static string WehrDO_Anfangsstellung_Unit {
            get {
                return ResourceManager.GetString("WehrDO_Anfangsstellung_Unit", resourceCulture);
            }
        }
        
        internal static string WehrDO_ClassName {
            get {
                return ResourceManager.GetString("WehrDO_ClassName", resourceCulture);
            }
        }
        
        internal static string WehrDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("WehrDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        internal static string WehrDO_CV_ConditionClassValidator2 {
            get {
                return ResourceManager.GetString("WehrDO_CV_ConditionClassValidator2", resourceCulture);
            }
        }
        
        internal static string WehrDO_CV_ConditionClassValidator3 {
            get {
                return ResourceManager.GetString("WehrDO_CV_ConditionClassValidator3", resourceCulture);
            }
        }
        
        internal static string WehrDO_CV_ConditionClassValidator4 {
            get {
                return ResourceManager.GetString("WehrDO_CV_ConditionClassValidator4", resourceCulture);
            }
        }
        
        internal static string WehrDO_Description {
            get {
                return ResourceManager.GetString("WehrDO_Description", resourceCulture);
            }
        }
        
        internal static string WehrDO_EndCon {
            get {
                return ResourceManager.GetString("WehrDO_EndCon", resourceCulture);
            }
        }
        
        internal static string WehrDO_EndCon_Description {
            get {
                return ResourceManager.GetString("WehrDO_EndCon_Description", resourceCulture);
            }
        }
        
        internal static string WehrDO_Rueckschlagklappe {
            get {
                return ResourceManager.GetString("WehrDO_Rueckschlagklappe", resourceCulture);
            }
        }
        
        internal static string WehrDO_Rueckschlagklappe_Description {
            get {
                return ResourceManager.GetString("WehrDO_Rueckschlagklappe_Description", resourceCulture);
            }
        }
        
        internal static string WehrDO_Schwellenhoehe {
            get {
                return ResourceManager.GetString("WehrDO_Schwellenhoehe", resourceCulture);
            }
        }
        
        internal static string WehrDO_Schwellenhoehe_ConditionValidator1 {
            get {
                return ResourceManager.GetString("WehrDO_Schwellenhoehe_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string WehrDO_Schwellenhoehe_ConditionValidator2 {
            get {
                return ResourceManager.GetString("WehrDO_Schwellenhoehe_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string WehrDO_Schwellenhoehe_ConditionValidator3 {
            get {
                return ResourceManager.GetString("WehrDO_Schwellenhoehe_ConditionValidator3", resourceCulture);
            }
        }
        
        internal static string WehrDO_Schwellenhoehe_ConditionValidator4 {
            get {
                return ResourceManager.GetString("WehrDO_Schwellenhoehe_ConditionValidator4", resourceCulture);
            }
        }
        
        internal static string WehrDO_Schwellenhoehe_ConditionValidator5 {
            get {
                return ResourceManager.GetString("WehrDO_Schwellenhoehe_ConditionValidator5", resourceCulture);
            }
        }
        
        internal static string WehrDO_Schwellenhoehe_Description {
            get {
                return ResourceManager.GetString("WehrDO_Schwellenhoehe_Description", resourceCulture);
            }
        }
        
        internal static string WehrDO_Schwellenhoehe_Unit {
            get {
                return ResourceManager.GetString("WehrDO_Schwellenhoehe_Unit", resourceCulture);
            }
        }
        
        internal static string WehrDO_Schwellenlaenge {
            get {
                return ResourceManager.GetString("WehrDO_Schwellenlaenge", resourceCulture);
            }
        }
        
        internal static string WehrDO_Schwellenlaenge_Description {
            get {
                return ResourceManager.GetString("WehrDO_Schwellenlaenge_Description", resourceCulture);
            }
        }
        
        internal static string WehrDO_Schwellenlaenge_Unit {
            get {
                return ResourceManager.GetString("WehrDO_Schwellenlaenge_Unit", resourceCulture);
            }
        }
        
        internal static string WehrDO_SeitenUeberfallbeiwert {
            get {
                return ResourceManager.GetString("WehrDO_SeitenUeberfallbeiwert", resourceCulture);
            }
        }
        
        internal static string WehrDO_SeitenUeberfallbeiwert_Description {
            get {
                return ResourceManager.GetString("WehrDO_SeitenUeberfallbeiwert_Description", resourceCulture);
            }
        }
        
        internal static string WehrDO_Typ {
            get {
                return ResourceManager.GetString("WehrDO_Typ", resourceCulture);
            }
        }
        
        internal static string WehrDO_Typ_ConditionValidator1 {
            get {
                return ResourceManager.GetString("WehrDO_Typ_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string WehrDO_Typ_Description {
            get {
                return ResourceManager.GetString("WehrDO_Typ_Description", resourceCulture);
            }
        }
        
        internal static string WehrDO_Ueberfallbeiwert {
            get {
                return ResourceManager.GetString("WehrDO_Ueberfallbeiwert", resourceCulture);
            }
        }
        
        internal static string WehrDO_Ueberfallbeiwert_Description {
            get {
                return ResourceManager.GetString("WehrDO_Ueberfallbeiwert_Description", resourceCulture);
            }
        }
        
        internal static string WehrDO_Verfahrbar {
            get {
                return ResourceManager.GetString("WehrDO_Verfahrbar", resourceCulture);
            }
        }
        
        internal static string WehrDO_Verfahrbar_Description {
            get {
                return ResourceManager.GetString("WehrDO_Verfahrbar_Description", resourceCulture);
            }
        }
        
        internal static string WehrDO_Verfahrgeschwindigkeit {
            get {
                return ResourceManager.GetString("WehrDO_Verfahrgeschwindigkeit", resourceCulture);
            }
        }
        
        internal static string WehrDO_Verfahrgeschwindigkeit_Description {
            get {
                return ResourceManager.GetString("WehrDO_Verfahrgeschwindigkeit_Description", resourceCulture);
            }
        }
        
        internal static string WehrDO_Verfahrgeschwindigkeit_Unit {
            get {
                return ResourceManager.GetString("WehrDO_Verfahrgeschwindigkeit_Unit", resourceCulture);
            }
        }
        
        internal static string ZeitmusterDO_ClassName {
            get {
                return ResourceManager.GetString("ZeitmusterDO_ClassName", resourceCulture);
            }
        }
        
        internal static string ZeitmusterDO_Description {
            get {
                return ResourceManager.GetString("ZeitmusterDO_Description", resourceCulture);
            }
        }
        
        internal static string ZeitmusterDO_FaktorMonat {
            get {
                return ResourceManager.GetString("ZeitmusterDO_FaktorMonat", resourceCulture);
            }
        }
        
        internal static string ZeitmusterDO_FaktorMonat_ConditionValidator1 {
            get {
                return ResourceManager.GetString("ZeitmusterDO_FaktorMonat_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string ZeitmusterDO_FaktorMonat_ConditionValidator2 {
            get {
                return ResourceManager.GetString("ZeitmusterDO_FaktorMonat_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string ZeitmusterDO_FaktorMonat_Description {
            get {
                return ResourceManager.GetString("ZeitmusterDO_FaktorMonat_Description", resourceCulture);
            }
        }
        
        internal static string ZeitmusterDO_FaktorStunde {
            get {
                return ResourceManager.GetString("ZeitmusterDO_FaktorStunde", resourceCulture);
            }
        }
        
        internal static string ZeitmusterDO_FaktorStunde_ConditionValidator1 {
            get {
                return ResourceManager.GetString("ZeitmusterDO_FaktorStunde_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string ZeitmusterDO_FaktorStunde_ConditionValidator2 {
            get {
                return ResourceManager.GetString("ZeitmusterDO_FaktorStunde_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string ZeitmusterDO_FaktorStunde_Description {
            get {
                return ResourceManager.GetString("ZeitmusterDO_FaktorStunde_Description", resourceCulture);
            }
        }
        
        internal static string ZeitmusterDO_FaktorStundeWochenende {
            get {
                return ResourceManager.GetString("ZeitmusterDO_FaktorStundeWochenende", resourceCulture);
            }
        }
        
        internal static string ZeitmusterDO_FaktorStundeWochenende_ConditionValidator1 {
            get {
                return ResourceManager.GetString("ZeitmusterDO_FaktorStundeWochenende_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string ZeitmusterDO_FaktorStundeWochenende_ConditionValidator2 {
            get {
                return ResourceManager.GetString("ZeitmusterDO_FaktorStundeWochenende_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string ZeitmusterDO_FaktorStundeWochenende_Description {
            get {
                return ResourceManager.GetString("ZeitmusterDO_FaktorStundeWochenende_Description", resourceCulture);
            }
        }
        
        internal static string ZeitmusterDO_FaktorWochentag {
            get {
                return ResourceManager.GetString("ZeitmusterDO_FaktorWochentag", resourceCulture);
            }
        }
        
        internal static string ZeitmusterDO_FaktorWochentag_ConditionValidator1 {
            get {
                return ResourceManager.GetString("ZeitmusterDO_FaktorWochentag_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string ZeitmusterDO_FaktorWochentag_ConditionValidator2 {
            get {
                return ResourceManager.GetString("ZeitmusterDO_FaktorWochentag_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string ZeitmusterDO_FaktorWochentag_Description {
            get {
                return ResourceManager.GetString("ZeitmusterDO_FaktorWochentag_Description", resourceCulture);
            }
        }
        
        internal static string ZeitreiheDO_ClassName {
            get {
                return ResourceManager.GetString("ZeitreiheDO_ClassName", resourceCulture);
            }
        }
        
        internal static string ZeitreiheDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("ZeitreiheDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        internal static string ZeitreiheDO_Daten {
            get {
                return ResourceManager.GetString("ZeitreiheDO_Daten", resourceCulture);
            }
        }
        
        internal static string ZeitreiheDO_Daten_Description {
            get {
                return ResourceManager.GetString("ZeitreiheDO_Daten_Description", resourceCulture);
            }
        }
        
        internal static string ZeitreiheDO_Datenreihe {
            get {
                return ResourceManager.GetString("ZeitreiheDO_Datenreihe", resourceCulture);
            }
        }
        
        internal static string ZeitreiheDO_Datenreihe_Description {
            get {
                return ResourceManager.GetString("ZeitreiheDO_Datenreihe_Description", resourceCulture);
            }
        }
        
        internal static string ZeitreiheDO_Description {
            get {
                return ResourceManager.GetString("ZeitreiheDO_Description", resourceCulture);
            }
        }
        
        internal static string ZeitreiheDO_Intervallbreite {
            get {
                return ResourceManager.GetString("ZeitreiheDO_Intervallbreite", resourceCulture);
            }
        }
        
        internal static string ZeitreiheDO_Intervallbreite_Description {
            get {
                return ResourceManager.GetString("ZeitreiheDO_Intervallbreite_Description", resourceCulture);
            }
        }
        
        internal static string ZeitreiheDO_Intervallbreite_Unit {
            get {
                return ResourceManager.GetString("ZeitreiheDO_Intervallbreite_Unit", resourceCulture);
            }
        }
        
        internal static string ZeitreiheDO_Regenbeginn {
            get {
                return ResourceManager.GetString("ZeitreiheDO_Regenbeginn", resourceCulture);
            }
        }
        
        internal static string ZeitreiheDO_Regenbeginn_ConditionValidator1 {
            get {
                return ResourceManager.GetString("ZeitreiheDO_Regenbeginn_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string ZeitreiheDO_Regenbeginn_Description {
            get {
                return ResourceManager.GetString("ZeitreiheDO_Regenbeginn_Description", resourceCulture);
            }
        }
        
        internal static string ZeitreiheDO_Regenende {
            get {
                return ResourceManager.GetString("ZeitreiheDO_Regenende", resourceCulture);
            }
        }
        
        internal static string ZeitreiheDO_Regenende_ConditionValidator1 {
            get {
                return ResourceManager.GetString("ZeitreiheDO_Regenende_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string ZeitreiheDO_Regenende_Description {
            get {
                return ResourceManager.GetString("ZeitreiheDO_Regenende_Description", resourceCulture);
            }
        }
        
        internal static string ZeitreiheDO_Typ {
            get {
                return ResourceManager.GetString("ZeitreiheDO_Typ", resourceCulture);
            }
        }
        
        internal static string ZeitreiheDO_Typ_Description {
            get {
                return ResourceManager.GetString("ZeitreiheDO_Typ_Description", resourceCulture);
            }
        }
    }
}

namespace Evdania.Extran.Data.DataObjects {
    internal partial class ExtranDataModel_resx {
        
        internal static string SpeicherbauwerkDO_VolumenTrocken {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_VolumenTrocken", resourceCulture);
            }
        }
        
        internal static string SpeicherbauwerkDO_VolumenTrocken_Description {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_VolumenTrocken_Description", resourceCulture);
            }
        }
        
        internal static string SpeicherbauwerkDO_VolumenTrocken_Unit {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_VolumenTrocken_Unit", resourceCulture);
            }
        }
        
        internal static string SpeicherbauwerkDO_VolumenVollfuellung {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_VolumenVollfuellung", resourceCulture);
            }
        }
        
        internal static string SpeicherbauwerkDO_VolumenVollfuellung_Description {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_VolumenVollfuellung_Description", resourceCulture);
            }
        }
        
        internal static string SpeicherbauwerkDO_VolumenVollfuellung_Unit {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_VolumenVollfuellung_Unit", resourceCulture);
            }
        }
        
        internal static string SpeicherschachtDO_AnfangsHRT {
            get {
                return ResourceManager.GetString("SpeicherschachtDO_AnfangsHRT", resourceCulture);
            }
        }
        
        internal static string SpeicherschachtDO_AnfangsHRT_Description {
            get {
                return ResourceManager.GetString("SpeicherschachtDO_AnfangsHRT_Description", resourceCulture);
            }
        }
        
        internal static string SpeicherschachtDO_AnfangsHRT_Unit {
            get {
                return ResourceManager.GetString("SpeicherschachtDO_AnfangsHRT_Unit", resourceCulture);
            }
        }
        
        internal static string SpeicherschachtDO_ClassName {
            get {
                return ResourceManager.GetString("SpeicherschachtDO_ClassName", resourceCulture);
            }
        }
        
        internal static string SpeicherschachtDO_Description {
            get {
                return ResourceManager.GetString("SpeicherschachtDO_Description", resourceCulture);
            }
        }
        
        internal static string SpeicherschachtDO_Exponent {
            get {
                return ResourceManager.GetString("SpeicherschachtDO_Exponent", resourceCulture);
            }
        }
        
        internal static string SpeicherschachtDO_Exponent_ConditionValidator1 {
            get {
                return ResourceManager.GetString("SpeicherschachtDO_Exponent_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string SpeicherschachtDO_Exponent_Description {
            get {
                return ResourceManager.GetString("SpeicherschachtDO_Exponent_Description", resourceCulture);
            }
        }
        
        internal static string SpeicherschachtDO_Koeffizient {
            get {
                return ResourceManager.GetString("SpeicherschachtDO_Koeffizient", resourceCulture);
            }
        }
        
        internal static string SpeicherschachtDO_Koeffizient_ConditionValidator1 {
            get {
                return ResourceManager.GetString("SpeicherschachtDO_Koeffizient_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string SpeicherschachtDO_Koeffizient_Description {
            get {
                return ResourceManager.GetString("SpeicherschachtDO_Koeffizient_Description", resourceCulture);
            }
        }
        
        internal static string SpeicherschachtDO_Konstante {
            get {
                return ResourceManager.GetString("SpeicherschachtDO_Konstante", resourceCulture);
            }
        }
        
        internal static string SpeicherschachtDO_Konstante_ConditionValidator1 {
            get {
                return ResourceManager.GetString("SpeicherschachtDO_Konstante_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string SpeicherschachtDO_Konstante_Description {
            get {
                return ResourceManager.GetString("SpeicherschachtDO_Konstante_Description", resourceCulture);
            }
        }
        
        internal static string SpeicherschachtDO_Typ {
            get {
                return ResourceManager.GetString("SpeicherschachtDO_Typ", resourceCulture);
            }
        }
        
        internal static string SpeicherschachtDO_Typ_Description {
            get {
                return ResourceManager.GetString("SpeicherschachtDO_Typ_Description", resourceCulture);
            }
        }
        
        internal static string SpeicherschachtDO_ZeitpunktMaxVolumen {
            get {
                return ResourceManager.GetString("SpeicherschachtDO_ZeitpunktMaxVolumen", resourceCulture);
            }
        }
        
        internal static string SpeicherschachtDO_ZeitpunktMaxVolumen_Description {
            get {
                return ResourceManager.GetString("SpeicherschachtDO_ZeitpunktMaxVolumen_Description", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussDO_AbflussrateGewerblich {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussDO_AbflussrateGewerblich", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussDO_AbflussrateGewerblich_Description {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussDO_AbflussrateGewerblich_Description", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussDO_AbflussrateHaeuslich {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussDO_AbflussrateHaeuslich", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussDO_AbflussrateHaeuslich_Description {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussDO_AbflussrateHaeuslich_Description", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussDO_AbflussrateIndustriell {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussDO_AbflussrateIndustriell", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussDO_AbflussrateIndustriell_Description {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussDO_AbflussrateIndustriell_Description", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussDO_AbflussrateRegenwasser {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussDO_AbflussrateRegenwasser", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussDO_AbflussrateRegenwasser_Description {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussDO_AbflussrateRegenwasser_Description", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussDO_Bauwerk {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussDO_Bauwerk", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussDO_Bauwerk_Description {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussDO_Bauwerk_Description", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussDO_ClassName {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussDO_ClassName", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussDO_Description {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussDO_Description", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_Bauwerk {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_Bauwerk", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_Bauwerk_Description {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_Bauwerk_Description", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_ClassName {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_ClassName", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_Description {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_Description", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_FrachtrateGewerblich {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_FrachtrateGewerblich", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_FrachtrateGewerblich_Description {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_FrachtrateGewerblich_Description", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_FrachtrateGewerblich_Unit {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_FrachtrateGewerblich_Unit", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_FrachtrateHaeuslich {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_FrachtrateHaeuslich", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_FrachtrateHaeuslich_Description {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_FrachtrateHaeuslich_Description", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_FrachtrateHaeuslich_Unit {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_FrachtrateHaeuslich_Unit", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_FrachtrateIndustriell {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_FrachtrateIndustriell", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_FrachtrateIndustriell_Description {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_FrachtrateIndustriell_Description", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_FrachtrateIndustriell_Unit {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_FrachtrateIndustriell_Unit", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_FrachtrateRegenwasser {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_FrachtrateRegenwasser", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_FrachtrateRegenwasser_Description {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_FrachtrateRegenwasser_Description", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_FrachtrateRegenwasser_Unit {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_FrachtrateRegenwasser_Unit", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_KonzentrationGewerblich {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_KonzentrationGewerblich", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_KonzentrationGewerblich_Description {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_KonzentrationGewerblich_Description", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_KonzentrationGewerblich_Unit {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_KonzentrationGewerblich_Unit", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_KonzentrationHaeuslich {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_KonzentrationHaeuslich", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_KonzentrationHaeuslich_Description {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_KonzentrationHaeuslich_Description", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_KonzentrationHaeuslich_Unit {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_KonzentrationHaeuslich_Unit", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_KonzentrationIndustriell {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_KonzentrationIndustriell", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_KonzentrationIndustriell_Description {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_KonzentrationIndustriell_Description", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_KonzentrationIndustriell_Unit {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_KonzentrationIndustriell_Unit", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_KonzentrationRegenwasser {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_KonzentrationRegenwasser", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_KonzentrationRegenwasser_Description {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_KonzentrationRegenwasser_Description", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_KonzentrationRegenwasser_Unit {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_KonzentrationRegenwasser_Unit", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_Stoff {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_Stoff", resourceCulture);
            }
        }
        
        internal static string StatistikTrockenwetterzuflussStoffDO_Stoff_Description {
            get {
                return ResourceManager.GetString("StatistikTrockenwetterzuflussStoffDO_Stoff_Description", resourceCulture);
            }
        }
        
        internal static string StoffAussengebietDO_Aussengebiet {
            get {
                return ResourceManager.GetString("StoffAussengebietDO_Aussengebiet", resourceCulture);
            }
        }
        
        internal static string StoffAussengebietDO_Aussengebiet_Description {
            get {
                return ResourceManager.GetString("StoffAussengebietDO_Aussengebiet_Description", resourceCulture);
            }
        }
        
        internal static string StoffAussengebietDO_ClassName {
            get {
                return ResourceManager.GetString("StoffAussengebietDO_ClassName", resourceCulture);
            }
        }
        
        internal static string StoffAussengebietDO_Description {
            get {
                return ResourceManager.GetString("StoffAussengebietDO_Description", resourceCulture);
            }
        }
        
        internal static string StoffAussengebietDO_Konzentration {
            get {
                return ResourceManager.GetString("StoffAussengebietDO_Konzentration", resourceCulture);
            }
        }
        
        internal static string StoffAussengebietDO_Konzentration_Description {
            get {
                return ResourceManager.GetString("StoffAussengebietDO_Konzentration_Description", resourceCulture);
            }
        }
        
        internal static string StoffAussengebietDO_Konzentration_Unit {
            get {
                return ResourceManager.GetString("StoffAussengebietDO_Konzentration_Unit", resourceCulture);
            }
        }
        
        internal static string StoffAussengebietDO_Stoff {
            get {
                return ResourceManager.GetString("StoffAussengebietDO_Stoff", resourceCulture);
            }
        }
        
        internal static string StoffAussengebietDO_Stoff_Description {
            get {
                return ResourceManager.GetString("StoffAussengebietDO_Stoff_Description", resourceCulture);
            }
        }
        
        internal static string StoffEinzeleinleiterDO_ClassName {
            get {
                return ResourceManager.GetString("StoffEinzeleinleiterDO_ClassName", resourceCulture);
            }
        }
        
        internal static string StoffEinzeleinleiterDO_Description {
            get {
                return ResourceManager.GetString("StoffEinzeleinleiterDO_Description", resourceCulture);
            }
        }
        
        internal static string StoffEinzeleinleiterDO_Einzeleinleiter {
            get {
                return ResourceManager.GetString("StoffEinzeleinleiterDO_Einzeleinleiter", resourceCulture);
            }
        }
        
        internal static string StoffEinzeleinleiterDO_Einzeleinleiter_Description {
            get {
                return ResourceManager.GetString("StoffEinzeleinleiterDO_Einzeleinleiter_Description", resourceCulture);
            }
        }
        
        internal static string StoffEinzeleinleiterDO_Konzentration {
            get {
                return ResourceManager.GetString("StoffEinzeleinleiterDO_Konzentration", resourceCulture);
            }
        }
        
        internal static string StoffEinzeleinleiterDO_Konzentration_Description {
            get {
                return ResourceManager.GetString("StoffEinzeleinleiterDO_Konzentration_Description", resourceCulture);
            }
        }
        
        internal static string StoffEinzeleinleiterDO_Konzentration_Unit {
            get {
                return ResourceManager.GetString("StoffEinzeleinleiterDO_Konzentration_Unit", resourceCulture);
            }
        }
        
        internal static string StoffEinzeleinleiterDO_Stoff {
            get {
                return ResourceManager.GetString("StoffEinzeleinleiterDO_Stoff", resourceCulture);
            }
        }
        
        internal static string StoffEinzeleinleiterDO_Stoff_Description {
            get {
                return ResourceManager.GetString("StoffEinzeleinleiterDO_Stoff_Description", resourceCulture);
            }
        }
        
        internal static string StoffEinzeleinleiterDO_Zeitmuster {
            get {
                return ResourceManager.GetString("StoffEinzeleinleiterDO_Zeitmuster", resourceCulture);
            }
        }
        
        internal static string StoffEinzeleinleiterDO_Zeitmuster_Description {
            get {
                return ResourceManager.GetString("StoffEinzeleinleiterDO_Zeitmuster_Description", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Abklingfaktor {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Abklingfaktor", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Abklingfaktor_Description {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Abklingfaktor_Description", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Abklingfaktor_Unit {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Abklingfaktor_Unit", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Absetzwirkung {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Absetzwirkung", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Absetzwirkung_Description {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Absetzwirkung_Description", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Abtragsrate {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Abtragsrate", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Abtragsrate_Description {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Abtragsrate_Description", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Abtragsrate_Unit {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Abtragsrate_Unit", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Akkumulationsrate {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Akkumulationsrate", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Akkumulationsrate_Description {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Akkumulationsrate_Description", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Akkumulationsrate_Unit {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Akkumulationsrate_Unit", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Anfangsmasse {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Anfangsmasse", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Anfangsmasse_Description {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Anfangsmasse_Description", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Anfangsmasse_Unit {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Anfangsmasse_Unit", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_ClassName {
            get {
                return ResourceManager.GetString("StoffgroesseDO_ClassName", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Description {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Description", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_FrachtrateZeitschritt {
            get {
                return ResourceManager.GetString("StoffgroesseDO_FrachtrateZeitschritt", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_FrachtrateZeitschritt_Description {
            get {
                return ResourceManager.GetString("StoffgroesseDO_FrachtrateZeitschritt_Description", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_FrachtZurueckgehalten {
            get {
                return ResourceManager.GetString("StoffgroesseDO_FrachtZurueckgehalten", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_FrachtZurueckgehalten_Description {
            get {
                return ResourceManager.GetString("StoffgroesseDO_FrachtZurueckgehalten_Description", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_FrachtZurueckgehalten_Unit {
            get {
                return ResourceManager.GetString("StoffgroesseDO_FrachtZurueckgehalten_Unit", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Gesamtabflussmasse {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Gesamtabflussmasse", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Gesamtabflussmasse_Description {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Gesamtabflussmasse_Description", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Gesamtabflussmasse_Unit {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Gesamtabflussmasse_Unit", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Grundwasserkonzentration {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Grundwasserkonzentration", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Grundwasserkonzentration_Description {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Grundwasserkonzentration_Description", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Grundwasserkonzentration_Unit {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Grundwasserkonzentration_Unit", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Index {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Index", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Index_Description {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Index_Description", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_IstMischungsverhaeltnisStoffgroesse {
            get {
                return ResourceManager.GetString("StoffgroesseDO_IstMischungsverhaeltnisStoffgroesse", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_IstMischungsverhaeltnisStoffgroesse_Description {
            get {
                return ResourceManager.GetString("StoffgroesseDO_IstMischungsverhaeltnisStoffgroesse_Description", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Massenfehler {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Massenfehler", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Massenfehler_Description {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Massenfehler_Description", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Oberflaechenabflussmasse {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Oberflaechenabflussmasse", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Oberflaechenabflussmasse_Description {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Oberflaechenabflussmasse_Description", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Oberflaechenabflussmasse_Unit {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Oberflaechenabflussmasse_Unit", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Regenwasserkonzentration {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Regenwasserkonzentration", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Regenwasserkonzentration_Description {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Regenwasserkonzentration_Description", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Regenwasserkonzentration_Unit {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Regenwasserkonzentration_Unit", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Restmasse {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Restmasse", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Restmasse_Description {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Restmasse_Description", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Restmasse_Unit {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Restmasse_Unit", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_SchmutzfrachtpotenzialMax {
            get {
                return ResourceManager.GetString("StoffgroesseDO_SchmutzfrachtpotenzialMax", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_SchmutzfrachtpotenzialMax_Description {
            get {
                return ResourceManager.GetString("StoffgroesseDO_SchmutzfrachtpotenzialMax_Description", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_SchmutzfrachtpotenzialMax_Unit {
            get {
                return ResourceManager.GetString("StoffgroesseDO_SchmutzfrachtpotenzialMax_Unit", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_SchmutzfrachtpotenzialStart {
            get {
                return ResourceManager.GetString("StoffgroesseDO_SchmutzfrachtpotenzialStart", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_SchmutzfrachtpotenzialStart_Description {
            get {
                return ResourceManager.GetString("StoffgroesseDO_SchmutzfrachtpotenzialStart_Description", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_SchmutzfrachtpotenzialStart_Unit {
            get {
                return ResourceManager.GetString("StoffgroesseDO_SchmutzfrachtpotenzialStart_Unit", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Trockenwetterkonzentration {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Trockenwetterkonzentration", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Trockenwetterkonzentration_Description {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Trockenwetterkonzentration_Description", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Trockenwetterkonzentration_Unit {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Trockenwetterkonzentration_Unit", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Trockenwetterzuflussmasse {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Trockenwetterzuflussmasse", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Trockenwetterzuflussmasse_Description {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Trockenwetterzuflussmasse_Description", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Trockenwetterzuflussmasse_Unit {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Trockenwetterzuflussmasse_Unit", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Ueberstaumasse {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Ueberstaumasse", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Ueberstaumasse_Description {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Ueberstaumasse_Description", resourceCulture);
            }
        }
        
        internal static string StoffgroesseDO_Ueberstaumasse_Unit {
            get {
                return ResourceManager.GetString("StoffgroesseDO_Ueberstaumasse_Unit", resourceCulture);
            }
        }
        
        internal static string StoffgroesseParameterDO_AbflussParameter {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_AbflussParameter", resourceCulture);
            }
        }
        
        internal static string StoffgroesseParameterDO_AbflussParameter_Description {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_AbflussParameter_Description", resourceCulture);
            }
        }
        
        internal static string StoffgroesseParameterDO_Abtragsrate {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_Abtragsrate", resourceCulture);
            }
        }
        
        internal static string StoffgroesseParameterDO_Abtragsrate_Description {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_Abtragsrate_Description", resourceCulture);
            }
        }
        
        internal static string StoffgroesseParameterDO_Akkumulationsrate {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_Akkumulationsrate", resourceCulture);
            }
        }
        
        internal static string StoffgroesseParameterDO_Akkumulationsrate_Description {
            get {
                return ResourceManager.GetString("StoffgroesseParameterDO_Akkumulationsrate_Description", resourceCulture);
            }
        }
    }
}

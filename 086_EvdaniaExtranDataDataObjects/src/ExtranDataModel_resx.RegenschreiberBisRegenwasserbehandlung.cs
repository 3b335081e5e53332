namespace Evdania.Extran.Data.DataObjects {
    internal partial class ExtranDataModel_resx {
        
        internal static string RegenschreiberDO_AbflussDurchlaessig_Description {
            get {
                return ResourceManager.GetString("RegenschreiberDO_AbflussDurchlaessig_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_AbflussDurchlaessig_Unit {
            get {
                return ResourceManager.GetString("RegenschreiberDO_AbflussDurchlaessig_Unit", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_AbflussGesamt {
            get {
                return ResourceManager.GetString("RegenschreiberDO_AbflussGesamt", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_AbflussGesamt_Description {
            get {
                return ResourceManager.GetString("RegenschreiberDO_AbflussGesamt_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_AbflussGesamt_Unit {
            get {
                return ResourceManager.GetString("RegenschreiberDO_AbflussGesamt_Unit", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_AbflussUndurchlaessig {
            get {
                return ResourceManager.GetString("RegenschreiberDO_AbflussUndurchlaessig", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_AbflussUndurchlaessig_Description {
            get {
                return ResourceManager.GetString("RegenschreiberDO_AbflussUndurchlaessig_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_AbflussUndurchlaessig_Unit {
            get {
                return ResourceManager.GetString("RegenschreiberDO_AbflussUndurchlaessig_Unit", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_AnzahlHaltungen {
            get {
                return ResourceManager.GetString("RegenschreiberDO_AnzahlHaltungen", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_AnzahlHaltungen_Description {
            get {
                return ResourceManager.GetString("RegenschreiberDO_AnzahlHaltungen_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_ClassName {
            get {
                return ResourceManager.GetString("RegenschreiberDO_ClassName", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("RegenschreiberDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_CV_ConditionClassValidator2 {
            get {
                return ResourceManager.GetString("RegenschreiberDO_CV_ConditionClassValidator2", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_CV_ConditionClassValidator3 {
            get {
                return ResourceManager.GetString("RegenschreiberDO_CV_ConditionClassValidator3", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_Description {
            get {
                return ResourceManager.GetString("RegenschreiberDO_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_FlaecheAussengebiete {
            get {
                return ResourceManager.GetString("RegenschreiberDO_FlaecheAussengebiete", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_FlaecheAussengebiete_Description {
            get {
                return ResourceManager.GetString("RegenschreiberDO_FlaecheAussengebiete_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_FlaecheAussengebiete_Unit {
            get {
                return ResourceManager.GetString("RegenschreiberDO_FlaecheAussengebiete_Unit", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_FlaecheDurchlaessig {
            get {
                return ResourceManager.GetString("RegenschreiberDO_FlaecheDurchlaessig", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_FlaecheDurchlaessig_Description {
            get {
                return ResourceManager.GetString("RegenschreiberDO_FlaecheDurchlaessig_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_FlaecheDurchlaessig_Unit {
            get {
                return ResourceManager.GetString("RegenschreiberDO_FlaecheDurchlaessig_Unit", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_FlaecheGesamt {
            get {
                return ResourceManager.GetString("RegenschreiberDO_FlaecheGesamt", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_FlaecheGesamt_Description {
            get {
                return ResourceManager.GetString("RegenschreiberDO_FlaecheGesamt_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_FlaecheGesamt_Unit {
            get {
                return ResourceManager.GetString("RegenschreiberDO_FlaecheGesamt_Unit", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_FlaecheUndurchlaessig {
            get {
                return ResourceManager.GetString("RegenschreiberDO_FlaecheUndurchlaessig", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_FlaecheUndurchlaessig_Description {
            get {
                return ResourceManager.GetString("RegenschreiberDO_FlaecheUndurchlaessig_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_FlaecheUndurchlaessig_Unit {
            get {
                return ResourceManager.GetString("RegenschreiberDO_FlaecheUndurchlaessig_Unit", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_Geometry {
            get {
                return ResourceManager.GetString("RegenschreiberDO_Geometry", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_Geometry_Description {
            get {
                return ResourceManager.GetString("RegenschreiberDO_Geometry_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_InterneNummer {
            get {
                return ResourceManager.GetString("RegenschreiberDO_InterneNummer", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_InterneNummer_Description {
            get {
                return ResourceManager.GetString("RegenschreiberDO_InterneNummer_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_Intervallbreite {
            get {
                return ResourceManager.GetString("RegenschreiberDO_Intervallbreite", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_Intervallbreite_Description {
            get {
                return ResourceManager.GetString("RegenschreiberDO_Intervallbreite_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_Intervallbreite_Unit {
            get {
                return ResourceManager.GetString("RegenschreiberDO_Intervallbreite_Unit", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_Niederschlag {
            get {
                return ResourceManager.GetString("RegenschreiberDO_Niederschlag", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_Niederschlag_Description {
            get {
                return ResourceManager.GetString("RegenschreiberDO_Niederschlag_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_Nummer {
            get {
                return ResourceManager.GetString("RegenschreiberDO_Nummer", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_Nummer_Description {
            get {
                return ResourceManager.GetString("RegenschreiberDO_Nummer_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_RegenBeginn {
            get {
                return ResourceManager.GetString("RegenschreiberDO_RegenBeginn", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_RegenBeginn_Description {
            get {
                return ResourceManager.GetString("RegenschreiberDO_RegenBeginn_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_RegenEnde {
            get {
                return ResourceManager.GetString("RegenschreiberDO_RegenEnde", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_RegenEnde_Description {
            get {
                return ResourceManager.GetString("RegenschreiberDO_RegenEnde_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_Regensumme {
            get {
                return ResourceManager.GetString("RegenschreiberDO_Regensumme", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_Regensumme_Description {
            get {
                return ResourceManager.GetString("RegenschreiberDO_Regensumme_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_Regensumme_Unit {
            get {
                return ResourceManager.GetString("RegenschreiberDO_Regensumme_Unit", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_Station {
            get {
                return ResourceManager.GetString("RegenschreiberDO_Station", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_Station_ConditionValidator1 {
            get {
                return ResourceManager.GetString("RegenschreiberDO_Station_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_Station_Description {
            get {
                return ResourceManager.GetString("RegenschreiberDO_Station_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_ZKoordinate {
            get {
                return ResourceManager.GetString("RegenschreiberDO_ZKoordinate", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_ZKoordinate_Description {
            get {
                return ResourceManager.GetString("RegenschreiberDO_ZKoordinate_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_ZKoordinate_Unit {
            get {
                return ResourceManager.GetString("RegenschreiberDO_ZKoordinate_Unit", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_AbefAngeschlossen {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_AbefAngeschlossen", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_AbefAngeschlossen_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_AbefAngeschlossen_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_AbefAngeschlossen_Unit {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_AbefAngeschlossen_Unit", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_AbflussKanal {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_AbflussKanal", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_AbflussKanal_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_AbflussKanal_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_AbflussKanal_Unit {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_AbflussKanal_Unit", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_AbflussOberflaeche {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_AbflussOberflaeche", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_AbflussOberflaeche_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_AbflussOberflaeche_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_AbflussOberflaeche_Unit {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_AbflussOberflaeche_Unit", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_AngeschlFlaeche {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_AngeschlFlaeche", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_AngeschlFlaeche_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_AngeschlFlaeche_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_AngeschlFlaeche_Unit {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_AngeschlFlaeche_Unit", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_AunbefAngeschlossen {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_AunbefAngeschlossen", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_AunbefAngeschlossen_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_AunbefAngeschlossen_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_AunbefAngeschlossen_Unit {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_AunbefAngeschlossen_Unit", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_ClassName {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_ClassName", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_DraenrohrsohleUeberRigolensohle {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_DraenrohrsohleUeberRigolensohle", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_DraenrohrsohleUeberRigolensohle_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_DraenrohrsohleUeberRigolensohle_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_DraenrohrsohleUeberRigolensohle_Unit {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_DraenrohrsohleUeberRigolensohle_Unit", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Drainage {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Drainage", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Drainage_ConditionValidator1 {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Drainage_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Drainage_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Drainage_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Drainage_Unit {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Drainage_Unit", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Drosselleistung {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Drosselleistung", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Drosselleistung_ConditionValidator1 {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Drosselleistung_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Drosselleistung_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Drosselleistung_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Drosselleistung_Unit {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Drosselleistung_Unit", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_EntleerungAnzEinwohner {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_EntleerungAnzEinwohner", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_EntleerungAnzEinwohner_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_EntleerungAnzEinwohner_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_EntleerungAnzEinwohner_Unit {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_EntleerungAnzEinwohner_Unit", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_EntleerungBeiRegen {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_EntleerungBeiRegen", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_EntleerungBeiRegen_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_EntleerungBeiRegen_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_EntleerungDirekt {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_EntleerungDirekt", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_EntleerungDirekt_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_EntleerungDirekt_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_EntleerungDirekt_Unit {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_EntleerungDirekt_Unit", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_EntleerungTyp {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_EntleerungTyp", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_EntleerungTyp_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_EntleerungTyp_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_EntleerungWasserverbrauch {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_EntleerungWasserverbrauch", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_EntleerungWasserverbrauch_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_EntleerungWasserverbrauch_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_EntleerungWasserverbrauch_Unit {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_EntleerungWasserverbrauch_Unit", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_EntnahmeVolumen {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_EntnahmeVolumen", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_EntnahmeVolumen_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_EntnahmeVolumen_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_EntnahmeVolumen_Unit {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_EntnahmeVolumen_Unit", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_FaktorVerdunstung {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_FaktorVerdunstung", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_FaktorVerdunstung_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_FaktorVerdunstung_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Flaeche1 {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Flaeche1", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Flaeche1_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Flaeche1_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Flaeche1_Unit {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Flaeche1_Unit", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Flaeche1qm {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Flaeche1qm", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Flaeche1qm_ConditionValidator1 {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Flaeche1qm_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Flaeche1qm_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Flaeche1qm_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Flaeche1qm_Unit {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Flaeche1qm_Unit", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Flaeche2 {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Flaeche2", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Flaeche2_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Flaeche2_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Flaeche2_Unit {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Flaeche2_Unit", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Flaeche2qm {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Flaeche2qm", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Flaeche2qm_ConditionValidator1 {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Flaeche2qm_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Flaeche2qm_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Flaeche2qm_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Flaeche2qm_Unit {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Flaeche2qm_Unit", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Geometry {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Geometry", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Geometry_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Geometry_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Haltung {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Haltung", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Haltung_ConditionValidator1 {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Haltung_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Haltung_ConditionValidator2 {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Haltung_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Haltung_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Haltung_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_HydrLeitfaehigkeit1 {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_HydrLeitfaehigkeit1", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_HydrLeitfaehigkeit1_ConditionValidator1 {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_HydrLeitfaehigkeit1_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_HydrLeitfaehigkeit1_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_HydrLeitfaehigkeit1_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_HydrLeitfaehigkeit1_Unit {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_HydrLeitfaehigkeit1_Unit", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_HydrLeitfaehigkeit2 {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_HydrLeitfaehigkeit2", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_HydrLeitfaehigkeit2_ConditionValidator1 {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_HydrLeitfaehigkeit2_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_HydrLeitfaehigkeit2_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_HydrLeitfaehigkeit2_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_HydrLeitfaehigkeit2_Unit {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_HydrLeitfaehigkeit2_Unit", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_MaxAbflussspende {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_MaxAbflussspende", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_MaxAbflussspende_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_MaxAbflussspende_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_MaxAbflussspende_Unit {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_MaxAbflussspende_Unit", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_MaxVolumen {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_MaxVolumen", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_MaxVolumen_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_MaxVolumen_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_MaxVolumen_Unit {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_MaxVolumen_Unit", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_MinDrosselleistung {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_MinDrosselleistung", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_MinDrosselleistung_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_MinDrosselleistung_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_MinDrosselleistung_Unit {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_MinDrosselleistung_Unit", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Planungsstatus {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Planungsstatus", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Planungsstatus_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Planungsstatus_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Restvolumen {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Restvolumen", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Restvolumen_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Restvolumen_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Restvolumen_Unit {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Restvolumen_Unit", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Strasse {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Strasse", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Strasse_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Strasse_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Typ {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Typ", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Typ_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Typ_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_UeberlaufInKanalnetz {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_UeberlaufInKanalnetz", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_UeberlaufInKanalnetz_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_UeberlaufInKanalnetz_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_UeberlaufMuldeRigole {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_UeberlaufMuldeRigole", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_UeberlaufMuldeRigole_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_UeberlaufMuldeRigole_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Verdunstung {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Verdunstung", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Verdunstung_Description {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Verdunstung_Description", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Verdunstung_Unit {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Verdunstung_Unit", resourceCulture);
            }
        }
        
        internal static string RegenwasserbehandlungDO_Versickerung {
            get {
                return ResourceManager.GetString("RegenwasserbehandlungDO_Versickerung", resourceCulture);
            }
        }
    }
}

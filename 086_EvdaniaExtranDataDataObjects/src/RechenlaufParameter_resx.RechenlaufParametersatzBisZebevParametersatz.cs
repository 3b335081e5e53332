namespace Evdania.Extran.Data.DataObjects {
    internal partial class RechenlaufParameter_resx {
        
        internal static string RechenlaufParametersatzDO_CV_ConditionClassValidator3 {
            get {
                return ResourceManager.GetString("RechenlaufParametersatzDO_CV_ConditionClassValidator3", resourceCulture);
            }
        }
        
        internal static string RechenlaufParametersatzDO_Description {
            get {
                return ResourceManager.GetString("RechenlaufParametersatzDO_Description", resourceCulture);
            }
        }
        
        internal static string RechenlaufParametersatzDO_Gruppe {
            get {
                return ResourceManager.GetString("RechenlaufParametersatzDO_Gruppe", resourceCulture);
            }
        }
        
        internal static string RechenlaufParametersatzDO_Gruppe_ConditionValidator1 {
            get {
                return ResourceManager.GetString("RechenlaufParametersatzDO_Gruppe_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string RechenlaufParametersatzDO_Gruppe_ConditionValidator2 {
            get {
                return ResourceManager.GetString("RechenlaufParametersatzDO_Gruppe_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string RechenlaufParametersatzDO_Gruppe_ConditionValidator3 {
            get {
                return ResourceManager.GetString("RechenlaufParametersatzDO_Gruppe_ConditionValidator3", resourceCulture);
            }
        }
        
        internal static string RechenlaufParametersatzDO_Gruppe_ConditionValidator4 {
            get {
                return ResourceManager.GetString("RechenlaufParametersatzDO_Gruppe_ConditionValidator4", resourceCulture);
            }
        }
        
        internal static string RechenlaufParametersatzDO_Gruppe_Description {
            get {
                return ResourceManager.GetString("RechenlaufParametersatzDO_Gruppe_Description", resourceCulture);
            }
        }
        
        internal static string RechenlaufParametersatzDO_Kanalnetzdatei {
            get {
                return ResourceManager.GetString("RechenlaufParametersatzDO_Kanalnetzdatei", resourceCulture);
            }
        }
        
        internal static string RechenlaufParametersatzDO_Kanalnetzdatei_Description {
            get {
                return ResourceManager.GetString("RechenlaufParametersatzDO_Kanalnetzdatei_Description", resourceCulture);
            }
        }
        
        internal static string RechenlaufParametersatzDO_Kommentar1 {
            get {
                return ResourceManager.GetString("RechenlaufParametersatzDO_Kommentar1", resourceCulture);
            }
        }
        
        internal static string RechenlaufParametersatzDO_Kommentar1_Description {
            get {
                return ResourceManager.GetString("RechenlaufParametersatzDO_Kommentar1_Description", resourceCulture);
            }
        }
        
        internal static string RechenlaufParametersatzDO_Kommentar2 {
            get {
                return ResourceManager.GetString("RechenlaufParametersatzDO_Kommentar2", resourceCulture);
            }
        }
        
        internal static string RechenlaufParametersatzDO_Kommentar2_Description {
            get {
                return ResourceManager.GetString("RechenlaufParametersatzDO_Kommentar2_Description", resourceCulture);
            }
        }
        
        internal static string RechenlaufParametersatzDO_LaufendeAusgabedateiCSV {
            get {
                return ResourceManager.GetString("RechenlaufParametersatzDO_LaufendeAusgabedateiCSV", resourceCulture);
            }
        }
        
        internal static string RechenlaufParametersatzDO_LaufendeAusgabedateiCSV_Description {
            get {
                return ResourceManager.GetString("RechenlaufParametersatzDO_LaufendeAusgabedateiCSV_Description", resourceCulture);
            }
        }
        
        internal static string RechenlaufParametersatzDO_SimulationAnfang {
            get {
                return ResourceManager.GetString("RechenlaufParametersatzDO_SimulationAnfang", resourceCulture);
            }
        }
        
        internal static string RechenlaufParametersatzDO_SimulationAnfang_ConditionValidator1 {
            get {
                return ResourceManager.GetString("RechenlaufParametersatzDO_SimulationAnfang_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string RechenlaufParametersatzDO_SimulationAnfang_ConditionValidator2 {
            get {
                return ResourceManager.GetString("RechenlaufParametersatzDO_SimulationAnfang_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string RechenlaufParametersatzDO_SimulationAnfang_Description {
            get {
                return ResourceManager.GetString("RechenlaufParametersatzDO_SimulationAnfang_Description", resourceCulture);
            }
        }
        
        internal static string RechenlaufParametersatzDO_SimulationEnde {
            get {
                return ResourceManager.GetString("RechenlaufParametersatzDO_SimulationEnde", resourceCulture);
            }
        }
        
        internal static string RechenlaufParametersatzDO_SimulationEnde_ConditionValidator1 {
            get {
                return ResourceManager.GetString("RechenlaufParametersatzDO_SimulationEnde_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string RechenlaufParametersatzDO_SimulationEnde_ConditionValidator2 {
            get {
                return ResourceManager.GetString("RechenlaufParametersatzDO_SimulationEnde_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string RechenlaufParametersatzDO_SimulationEnde_Description {
            get {
                return ResourceManager.GetString("RechenlaufParametersatzDO_SimulationEnde_Description", resourceCulture);
            }
        }
        
        internal static string RegenEreignisDO_Auswerten {
            get {
                return ResourceManager.GetString("RegenEreignisDO_Auswerten", resourceCulture);
            }
        }
        
        internal static string RegenEreignisDO_Auswerten_Description {
            get {
                return ResourceManager.GetString("RegenEreignisDO_Auswerten_Description", resourceCulture);
            }
        }
        
        internal static string RegenEreignisDO_Beginn {
            get {
                return ResourceManager.GetString("RegenEreignisDO_Beginn", resourceCulture);
            }
        }
        
        internal static string RegenEreignisDO_Beginn_Description {
            get {
                return ResourceManager.GetString("RegenEreignisDO_Beginn_Description", resourceCulture);
            }
        }
        
        internal static string RegenEreignisDO_Berechnen {
            get {
                return ResourceManager.GetString("RegenEreignisDO_Berechnen", resourceCulture);
            }
        }
        
        internal static string RegenEreignisDO_Berechnen_Description {
            get {
                return ResourceManager.GetString("RegenEreignisDO_Berechnen_Description", resourceCulture);
            }
        }
        
        internal static string RegenEreignisDO_ClassName {
            get {
                return ResourceManager.GetString("RegenEreignisDO_ClassName", resourceCulture);
            }
        }
        
        internal static string RegenEreignisDO_Dauer {
            get {
                return ResourceManager.GetString("RegenEreignisDO_Dauer", resourceCulture);
            }
        }
        
        internal static string RegenEreignisDO_Dauer_Description {
            get {
                return ResourceManager.GetString("RegenEreignisDO_Dauer_Description", resourceCulture);
            }
        }
        
        internal static string RegenEreignisDO_Description {
            get {
                return ResourceManager.GetString("RegenEreignisDO_Description", resourceCulture);
            }
        }
        
        internal static string RegenEreignisDO_EinzelRegel {
            get {
                return ResourceManager.GetString("RegenEreignisDO_EinzelRegel", resourceCulture);
            }
        }
        
        internal static string RegenEreignisDO_EinzelRegel_Description {
            get {
                return ResourceManager.GetString("RegenEreignisDO_EinzelRegel_Description", resourceCulture);
            }
        }
        
        internal static string RegenEreignisDO_Ende {
            get {
                return ResourceManager.GetString("RegenEreignisDO_Ende", resourceCulture);
            }
        }
        
        internal static string RegenEreignisDO_Ende_Description {
            get {
                return ResourceManager.GetString("RegenEreignisDO_Ende_Description", resourceCulture);
            }
        }
        
        internal static string RegenEreignisDO_ErgebnisVorhanden {
            get {
                return ResourceManager.GetString("RegenEreignisDO_ErgebnisVorhanden", resourceCulture);
            }
        }
        
        internal static string RegenEreignisDO_ErgebnisVorhanden_Description {
            get {
                return ResourceManager.GetString("RegenEreignisDO_ErgebnisVorhanden_Description", resourceCulture);
            }
        }
        
        internal static string RegenEreignisDO_Nr {
            get {
                return ResourceManager.GetString("RegenEreignisDO_Nr", resourceCulture);
            }
        }
        
        internal static string RegenEreignisDO_Nr_Description {
            get {
                return ResourceManager.GetString("RegenEreignisDO_Nr_Description", resourceCulture);
            }
        }
        
        internal static string RegenrasterDO_ClassName {
            get {
                return ResourceManager.GetString("RegenrasterDO_ClassName", resourceCulture);
            }
        }
        
        internal static string RegenrasterDO_Description {
            get {
                return ResourceManager.GetString("RegenrasterDO_Description", resourceCulture);
            }
        }
        
        internal static string RegenreiheDO_ClassName {
            get {
                return ResourceManager.GetString("RegenreiheDO_ClassName", resourceCulture);
            }
        }
        
        internal static string RegenreiheDO_Description {
            get {
                return ResourceManager.GetString("RegenreiheDO_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_ClassName {
            get {
                return ResourceManager.GetString("RegenschreiberDO_ClassName", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_Description {
            get {
                return ResourceManager.GetString("RegenschreiberDO_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberZuordnungDO_ClassName {
            get {
                return ResourceManager.GetString("RegenschreiberZuordnungDO_ClassName", resourceCulture);
            }
        }
        
        internal static string RegenschreiberZuordnungDO_Dateiname {
            get {
                return ResourceManager.GetString("RegenschreiberZuordnungDO_Dateiname", resourceCulture);
            }
        }
        
        internal static string RegenschreiberZuordnungDO_Dateiname_Description {
            get {
                return ResourceManager.GetString("RegenschreiberZuordnungDO_Dateiname_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberZuordnungDO_Description {
            get {
                return ResourceManager.GetString("RegenschreiberZuordnungDO_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberZuordnungDO_HystemParametersatz {
            get {
                return ResourceManager.GetString("RegenschreiberZuordnungDO_HystemParametersatz", resourceCulture);
            }
        }
        
        internal static string RegenschreiberZuordnungDO_HystemParametersatz_Description {
            get {
                return ResourceManager.GetString("RegenschreiberZuordnungDO_HystemParametersatz_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberZuordnungDO_Intervallbreite {
            get {
                return ResourceManager.GetString("RegenschreiberZuordnungDO_Intervallbreite", resourceCulture);
            }
        }
        
        internal static string RegenschreiberZuordnungDO_Intervallbreite_Description {
            get {
                return ResourceManager.GetString("RegenschreiberZuordnungDO_Intervallbreite_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberZuordnungDO_Nummer {
            get {
                return ResourceManager.GetString("RegenschreiberZuordnungDO_Nummer", resourceCulture);
            }
        }
        
        internal static string RegenschreiberZuordnungDO_Nummer_Description {
            get {
                return ResourceManager.GetString("RegenschreiberZuordnungDO_Nummer_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberZuordnungDO_RegenBeginn {
            get {
                return ResourceManager.GetString("RegenschreiberZuordnungDO_RegenBeginn", resourceCulture);
            }
        }
        
        internal static string RegenschreiberZuordnungDO_RegenBeginn_Description {
            get {
                return ResourceManager.GetString("RegenschreiberZuordnungDO_RegenBeginn_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberZuordnungDO_RegenEnde {
            get {
                return ResourceManager.GetString("RegenschreiberZuordnungDO_RegenEnde", resourceCulture);
            }
        }
        
        internal static string RegenschreiberZuordnungDO_RegenEnde_Description {
            get {
                return ResourceManager.GetString("RegenschreiberZuordnungDO_RegenEnde_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberZuordnungDO_Regenreihe {
            get {
                return ResourceManager.GetString("RegenschreiberZuordnungDO_Regenreihe", resourceCulture);
            }
        }
        
        internal static string RegenschreiberZuordnungDO_Regenreihe_Description {
            get {
                return ResourceManager.GetString("RegenschreiberZuordnungDO_Regenreihe_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberZuordnungDO_Regenschreiber {
            get {
                return ResourceManager.GetString("RegenschreiberZuordnungDO_Regenschreiber", resourceCulture);
            }
        }
        
        internal static string RegenschreiberZuordnungDO_Regenschreiber_Description {
            get {
                return ResourceManager.GetString("RegenschreiberZuordnungDO_Regenschreiber_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberZuordnungDO_Regensumme {
            get {
                return ResourceManager.GetString("RegenschreiberZuordnungDO_Regensumme", resourceCulture);
            }
        }
        
        internal static string RegenschreiberZuordnungDO_Regensumme_Description {
            get {
                return ResourceManager.GetString("RegenschreiberZuordnungDO_Regensumme_Description", resourceCulture);
            }
        }
        
        internal static string RegenschreiberZuordnungDO_Regensumme_Unit {
            get {
                return ResourceManager.GetString("RegenschreiberZuordnungDO_Regensumme_Unit", resourceCulture);
            }
        }
        
        internal static string RegenschreiberZuordnungDO_Vorregen {
            get {
                return ResourceManager.GetString("RegenschreiberZuordnungDO_Vorregen", resourceCulture);
            }
        }
        
        internal static string RegenschreiberZuordnungDO_Vorregen_Description {
            get {
                return ResourceManager.GetString("RegenschreiberZuordnungDO_Vorregen_Description", resourceCulture);
            }
        }
        
        internal static string RisoParametersatzDO_ClassName {
            get {
                return ResourceManager.GetString("RisoParametersatzDO_ClassName", resourceCulture);
            }
        }
        
        internal static string RisoParametersatzDO_Description {
            get {
                return ResourceManager.GetString("RisoParametersatzDO_Description", resourceCulture);
            }
        }
        
        internal static string RisoParametersatzDO_LaengeZeitschritt {
            get {
                return ResourceManager.GetString("RisoParametersatzDO_LaengeZeitschritt", resourceCulture);
            }
        }
        
        internal static string RisoParametersatzDO_LaengeZeitschritt_Description {
            get {
                return ResourceManager.GetString("RisoParametersatzDO_LaengeZeitschritt_Description", resourceCulture);
            }
        }
        
        internal static string RisoParametersatzDO_ListeSchacht {
            get {
                return ResourceManager.GetString("RisoParametersatzDO_ListeSchacht", resourceCulture);
            }
        }
        
        internal static string RisoParametersatzDO_ListeSchacht_Description {
            get {
                return ResourceManager.GetString("RisoParametersatzDO_ListeSchacht_Description", resourceCulture);
            }
        }
        
        internal static string RisoParametersatzDO_ListeWasserstand {
            get {
                return ResourceManager.GetString("RisoParametersatzDO_ListeWasserstand", resourceCulture);
            }
        }
        
        internal static string RisoParametersatzDO_ListeWasserstand_Description {
            get {
                return ResourceManager.GetString("RisoParametersatzDO_ListeWasserstand_Description", resourceCulture);
            }
        }
        
        internal static string RisoParametersatzDO_NamedPipeLesen {
            get {
                return ResourceManager.GetString("RisoParametersatzDO_NamedPipeLesen", resourceCulture);
            }
        }
        
        internal static string RisoParametersatzDO_NamedPipeLesen_Description {
            get {
                return ResourceManager.GetString("RisoParametersatzDO_NamedPipeLesen_Description", resourceCulture);
            }
        }
        
        internal static string RisoParametersatzDO_NamedPipeSchreiben {
            get {
                return ResourceManager.GetString("RisoParametersatzDO_NamedPipeSchreiben", resourceCulture);
            }
        }
        
        internal static string RisoParametersatzDO_NamedPipeSchreiben_Description {
            get {
                return ResourceManager.GetString("RisoParametersatzDO_NamedPipeSchreiben_Description", resourceCulture);
            }
        }
        
        internal static string SerienParametersatzDO_AktuellesEreignis {
            get {
                return ResourceManager.GetString("SerienParametersatzDO_AktuellesEreignis", resourceCulture);
            }
        }
        
        internal static string SerienParametersatzDO_AktuellesEreignis_Description {
            get {
                return ResourceManager.GetString("SerienParametersatzDO_AktuellesEreignis_Description", resourceCulture);
            }
        }
        
        internal static string SerienParametersatzDO_AnzahlBatchdateien {
            get {
                return ResourceManager.GetString("SerienParametersatzDO_AnzahlBatchdateien", resourceCulture);
            }
        }
        
        internal static string SerienParametersatzDO_AnzahlBatchdateien_Description {
            get {
                return ResourceManager.GetString("SerienParametersatzDO_AnzahlBatchdateien_Description", resourceCulture);
            }
        }
        
        internal static string SerienParametersatzDO_Batchdatei {
            get {
                return ResourceManager.GetString("SerienParametersatzDO_Batchdatei", resourceCulture);
            }
        }
        
        internal static string SerienParametersatzDO_Batchdatei_ConditionValidator1 {
            get {
                return ResourceManager.GetString("SerienParametersatzDO_Batchdatei_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string SerienParametersatzDO_Batchdatei_Description {
            get {
                return ResourceManager.GetString("SerienParametersatzDO_Batchdatei_Description", resourceCulture);
            }
        }
        
        internal static string SerienParametersatzDO_ClassName {
            get {
                return ResourceManager.GetString("SerienParametersatzDO_ClassName", resourceCulture);
            }
        }
        
        internal static string SerienParametersatzDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("SerienParametersatzDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        internal static string SerienParametersatzDO_CV_ConditionClassValidator2 {
            get {
                return ResourceManager.GetString("SerienParametersatzDO_CV_ConditionClassValidator2", resourceCulture);
            }
        }
        
        internal static string SerienParametersatzDO_Description {
            get {
                return ResourceManager.GetString("SerienParametersatzDO_Description", resourceCulture);
            }
        }
        
        internal static string SerienParametersatzDO_Extran {
            get {
                return ResourceManager.GetString("SerienParametersatzDO_Extran", resourceCulture);
            }
        }
        
        internal static string SerienParametersatzDO_Extran_Description {
            get {
                return ResourceManager.GetString("SerienParametersatzDO_Extran_Description", resourceCulture);
            }
        }
        
        internal static string SerienParametersatzDO_Hystem {
            get {
                return ResourceManager.GetString("SerienParametersatzDO_Hystem", resourceCulture);
            }
        }
        
        internal static string SerienParametersatzDO_Hystem_Description {
            get {
                return ResourceManager.GetString("SerienParametersatzDO_Hystem_Description", resourceCulture);
            }
        }
        
        internal static string SerienParametersatzDO_KostraDatensatz {
            get {
                return ResourceManager.GetString("SerienParametersatzDO_KostraDatensatz", resourceCulture);
            }
        }
        
        internal static string SerienParametersatzDO_KostraDatensatz_Description {
            get {
                return ResourceManager.GetString("SerienParametersatzDO_KostraDatensatz_Description", resourceCulture);
            }
        }
        
        internal static string SerienParametersatzDO_Leerlaufzeit {
            get {
                return ResourceManager.GetString("SerienParametersatzDO_Leerlaufzeit", resourceCulture);
            }
        }
        
        internal static string SerienParametersatzDO_Leerlaufzeit_Description {
            get {
                return ResourceManager.GetString("SerienParametersatzDO_Leerlaufzeit_Description", resourceCulture);
            }
        }
        
        internal static string SerienParametersatzDO_Leerlaufzeit_Unit {
            get {
                return ResourceManager.GetString("SerienParametersatzDO_Leerlaufzeit_Unit", resourceCulture);
            }
        }
        
        internal static string SerienParametersatzDO_ModelldatenDatei {
            get {
                return ResourceManager.GetString("SerienParametersatzDO_ModelldatenDatei", resourceCulture);
            }
        }
        
        internal static string SerienParametersatzDO_ModelldatenDatei_Description {
            get {
                return ResourceManager.GetString("SerienParametersatzDO_ModelldatenDatei_Description", resourceCulture);
            }
        }
        
        internal static string SerienParametersatzDO_Sortierung {
            get {
                return ResourceManager.GetString("SerienParametersatzDO_Sortierung", resourceCulture);
            }
        }
        
        internal static string SerienParametersatzDO_Sortierung_Description {
            get {
                return ResourceManager.GetString("SerienParametersatzDO_Sortierung_Description", resourceCulture);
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
        
        internal static string VariablenDO_ClassName {
            get {
                return ResourceManager.GetString("VariablenDO_ClassName", resourceCulture);
            }
        }
        
        internal static string VariablenDO_Description {
            get {
                return ResourceManager.GetString("VariablenDO_Description", resourceCulture);
            }
        }
        
        internal static string VariablenDO_Inhalt {
            get {
                return ResourceManager.GetString("VariablenDO_Inhalt", resourceCulture);
            }
        }
        
        internal static string VariablenDO_Inhalt_Description {
            get {
                return ResourceManager.GetString("VariablenDO_Inhalt_Description", resourceCulture);
            }
        }
        
        internal static string VariablenDO_InhaltListe {
            get {
                return ResourceManager.GetString("VariablenDO_InhaltListe", resourceCulture);
            }
        }
        
        internal static string VariablenDO_InhaltListe_Description {
            get {
                return ResourceManager.GetString("VariablenDO_InhaltListe_Description", resourceCulture);
            }
        }
        
        internal static string VerdunstungDO_ClassName {
            get {
                return ResourceManager.GetString("VerdunstungDO_ClassName", resourceCulture);
            }
        }
        
        internal static string VerdunstungDO_Description {
            get {
                return ResourceManager.GetString("VerdunstungDO_Description", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_Abminderung {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_Abminderung", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_Abminderung_Description {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_Abminderung_Description", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_Auslastungsgrad {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_Auslastungsgrad", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_Auslastungsgrad_Description {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_Auslastungsgrad_Description", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_Auslastungsgrad_Unit {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_Auslastungsgrad_Unit", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_Bebauungsanteil {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_Bebauungsanteil", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_Bebauungsanteil_Description {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_Bebauungsanteil_Description", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_Bebauungsanteil_Unit {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_Bebauungsanteil_Unit", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_Bemessungshaeufigkeit {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_Bemessungshaeufigkeit", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_Bemessungshaeufigkeit_Description {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_Bemessungshaeufigkeit_Description", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_Bemessungshaeufigkeit_Unit {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_Bemessungshaeufigkeit_Unit", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_Bemessungsregenspende {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_Bemessungsregenspende", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_Bemessungsregenspende_Description {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_Bemessungsregenspende_Description", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_Bemessungsregenspende_Unit {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_Bemessungsregenspende_Unit", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_ClassName {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_ClassName", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_CV_ConditionClassValidator2 {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_CV_ConditionClassValidator2", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_CV_ConditionClassValidator3 {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_CV_ConditionClassValidator3", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_Description {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_Description", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_DurchmesserEi {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_DurchmesserEi", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_DurchmesserEi_Description {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_DurchmesserEi_Description", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_DurchmesserKreis {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_DurchmesserKreis", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_DurchmesserKreis_Description {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_DurchmesserKreis_Description", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_DurchmesserMaul {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_DurchmesserMaul", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_DurchmesserMaul_Description {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_DurchmesserMaul_Description", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_Gleichung18 {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_Gleichung18", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_Gleichung18_Description {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_Gleichung18_Description", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_KanalnetzdateiAusgabe {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_KanalnetzdateiAusgabe", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_KanalnetzdateiAusgabe_Description {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_KanalnetzdateiAusgabe_Description", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_Kostra {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_Kostra", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_Kostra_Description {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_Kostra_Description", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_KostraDatensatz {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_KostraDatensatz", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_KostraDatensatz_ConditionValidator1 {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_KostraDatensatz_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_KostraDatensatz_ConditionValidator2 {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_KostraDatensatz_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_KostraDatensatz_Description {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_KostraDatensatz_Description", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_LaufendeAusgabedateiAlt {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_LaufendeAusgabedateiAlt", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_LaufendeAusgabedateiAlt_Description {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_LaufendeAusgabedateiAlt_Description", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_LaufendeAusgabedateiIsybauEY {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_LaufendeAusgabedateiIsybauEY", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_LaufendeAusgabedateiIsybauEY_Description {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_LaufendeAusgabedateiIsybauEY_Description", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_Mindestdurchmesser {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_Mindestdurchmesser", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_Mindestdurchmesser_Description {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_Mindestdurchmesser_Description", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_Mindestdurchmesser_Unit {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_Mindestdurchmesser_Unit", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_MinRegendauer {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_MinRegendauer", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_MinRegendauer_ConditionValidator1 {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_MinRegendauer_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string ZebevParametersatzDO_MinRegendauer_Description {
            get {
                return ResourceManager.GetString("ZebevParametersatzDO_MinRegendauer_Description", resourceCulture);
            }
        }
    }
}

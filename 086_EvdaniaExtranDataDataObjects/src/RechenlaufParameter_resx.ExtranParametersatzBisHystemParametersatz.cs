namespace Evdania.Extran.Data.DataObjects {
    internal partial class RechenlaufParameter_resx {
        
        internal static string ExtranParametersatzDO_VariablerZeitschritt_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_VariablerZeitschritt_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Verdunstung {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Verdunstung", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Verdunstung_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Verdunstung_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Verdunstungsrate {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Verdunstungsrate", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Verdunstungsrate_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Verdunstungsrate_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Verdunstungsrate_Unit {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Verdunstungsrate_Unit", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Wandschubspannung {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Wandschubspannung", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Wandschubspannung_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Wandschubspannung_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Wasserrueckfuehrung {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Wasserrueckfuehrung", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Wasserrueckfuehrung_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Wasserrueckfuehrung_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Wellendatei {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Wellendatei", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_Wellendatei_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Wellendatei_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_ZeitschrittRohrverlaengerung {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_ZeitschrittRohrverlaengerung", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_ZeitschrittRohrverlaengerung_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_ZeitschrittRohrverlaengerung_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_ZeitschrittRohrverlaengerung_Unit {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_ZeitschrittRohrverlaengerung_Unit", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_ZuflussanteilSchachtUnten {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_ZuflussanteilSchachtUnten", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_ZuflussanteilSchachtUnten_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_ZuflussanteilSchachtUnten_Description", resourceCulture);
            }
        }
        
        internal static string ExtranParametersatzDO_ZuflussanteilSchachtUnten_Unit {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_ZuflussanteilSchachtUnten_Unit", resourceCulture);
            }
        }
        
        internal static string GrundwasserExtranParametersatzDO_ClassName {
            get {
                return ResourceManager.GetString("GrundwasserExtranParametersatzDO_ClassName", resourceCulture);
            }
        }
        
        internal static string GrundwasserExtranParametersatzDO_Description {
            get {
                return ResourceManager.GetString("GrundwasserExtranParametersatzDO_Description", resourceCulture);
            }
        }
        
        internal static string GrundwasserExtranParametersatzDO_LaengeZeitschritt {
            get {
                return ResourceManager.GetString("GrundwasserExtranParametersatzDO_LaengeZeitschritt", resourceCulture);
            }
        }
        
        internal static string GrundwasserExtranParametersatzDO_LaengeZeitschritt_Description {
            get {
                return ResourceManager.GetString("GrundwasserExtranParametersatzDO_LaengeZeitschritt_Description", resourceCulture);
            }
        }
        
        internal static string GrundwasserExtranParametersatzDO_LaengeZeitschritt_Unit {
            get {
                return ResourceManager.GetString("GrundwasserExtranParametersatzDO_LaengeZeitschritt_Unit", resourceCulture);
            }
        }
        
        internal static string GrundwasserExtranParametersatzDO_NamedPipeLesen {
            get {
                return ResourceManager.GetString("GrundwasserExtranParametersatzDO_NamedPipeLesen", resourceCulture);
            }
        }
        
        internal static string GrundwasserExtranParametersatzDO_NamedPipeLesen_Description {
            get {
                return ResourceManager.GetString("GrundwasserExtranParametersatzDO_NamedPipeLesen_Description", resourceCulture);
            }
        }
        
        internal static string GrundwasserExtranParametersatzDO_NamedPipeSchreiben {
            get {
                return ResourceManager.GetString("GrundwasserExtranParametersatzDO_NamedPipeSchreiben", resourceCulture);
            }
        }
        
        internal static string GrundwasserExtranParametersatzDO_NamedPipeSchreiben_Description {
            get {
                return ResourceManager.GetString("GrundwasserExtranParametersatzDO_NamedPipeSchreiben_Description", resourceCulture);
            }
        }
        
        internal static string GrundwasserExtranParametersatzDO_ZuflussanteilSchachtUnten {
            get {
                return ResourceManager.GetString("GrundwasserExtranParametersatzDO_ZuflussanteilSchachtUnten", resourceCulture);
            }
        }
        
        internal static string GrundwasserExtranParametersatzDO_ZuflussanteilSchachtUnten_Description {
            get {
                return ResourceManager.GetString("GrundwasserExtranParametersatzDO_ZuflussanteilSchachtUnten_Description", resourceCulture);
            }
        }
        
        internal static string GrundwasserExtranParametersatzDO_ZuflussanteilSchachtUnten_Unit {
            get {
                return ResourceManager.GetString("GrundwasserExtranParametersatzDO_ZuflussanteilSchachtUnten_Unit", resourceCulture);
            }
        }
        
        internal static string GruppeDO_ClassName {
            get {
                return ResourceManager.GetString("GruppeDO_ClassName", resourceCulture);
            }
        }
        
        internal static string GruppeDO_Description {
            get {
                return ResourceManager.GetString("GruppeDO_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_AbflussbeiwertU {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_AbflussbeiwertU", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_AbflussbeiwertU_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_AbflussbeiwertU_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_AbflusswirksamerAnteilAnfD {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_AbflusswirksamerAnteilAnfD", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_AbflusswirksamerAnteilAnfD_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_AbflusswirksamerAnteilAnfD_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_AbflusswirksamerAnteilAnfU {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_AbflusswirksamerAnteilAnfU", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_AbflusswirksamerAnteilAnfU_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_AbflusswirksamerAnteilAnfU_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_AbflusswirksamerAnteilEndeD {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_AbflusswirksamerAnteilEndeD", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_AbflusswirksamerAnteilEndeD_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_AbflusswirksamerAnteilEndeD_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_AbflusswirksamerAnteilEndeU {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_AbflusswirksamerAnteilEndeU", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_AbflusswirksamerAnteilEndeU_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_AbflusswirksamerAnteilEndeU_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_AnfangswassergehaltD {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_AnfangswassergehaltD", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_AnfangswassergehaltD_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_AnfangswassergehaltD_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_AnteilFlaecheDurchlaessig {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_AnteilFlaecheDurchlaessig", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_AnteilFlaecheDurchlaessig_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_AnteilFlaecheDurchlaessig_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_BenetzungsverlustD {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_BenetzungsverlustD", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_BenetzungsverlustD_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_BenetzungsverlustD_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_BenetzungsverlustU {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_BenetzungsverlustU", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_BenetzungsverlustU_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_BenetzungsverlustU_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_BodenklasseD {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_BodenklasseD", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_BodenklasseD_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_BodenklasseD_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_ClassName {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_ClassName", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_FliesszeitParameterD {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_FliesszeitParameterD", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_FliesszeitParameterD_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_FliesszeitParameterD_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_FliesszeitParameterU {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_FliesszeitParameterU", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_FliesszeitParameterU_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_FliesszeitParameterU_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_InfiltrationshoeheMax {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_InfiltrationshoeheMax", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_InfiltrationshoeheMax_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_InfiltrationshoeheMax_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_InfiltrationsrateAnfang {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_InfiltrationsrateAnfang", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_InfiltrationsrateAnfang_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_InfiltrationsrateAnfang_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_InfiltrationsrateEnde {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_InfiltrationsrateEnde", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_InfiltrationsrateEnde_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_InfiltrationsrateEnde_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_JahreszeitlicheVariation {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_JahreszeitlicheVariation", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_JahreszeitlicheVariation_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_JahreszeitlicheVariation_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_LaengenKoeffizientD {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_LaengenKoeffizientD", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_LaengenKoeffizientD_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_LaengenKoeffizientD_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_LaengenKoeffizientU {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_LaengenKoeffizientU", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_LaengenKoeffizientU_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_LaengenKoeffizientU_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_Modellansatz {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_Modellansatz", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_Modellansatz_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_Modellansatz_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_MuldenauffuellgradStart {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_MuldenauffuellgradStart", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_MuldenauffuellgradStart_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_MuldenauffuellgradStart_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_MuldenauffuellgradU {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_MuldenauffuellgradU", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_MuldenauffuellgradU_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_MuldenauffuellgradU_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_MuldenverlustD {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_MuldenverlustD", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_MuldenverlustD_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_MuldenverlustD_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_MuldenverlustU {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_MuldenverlustU", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_MuldenverlustU_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_MuldenverlustU_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_RauigkeitsbeiwertD {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_RauigkeitsbeiwertD", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_RauigkeitsbeiwertD_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_RauigkeitsbeiwertD_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_RauigkeitsbeiwertU {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_RauigkeitsbeiwertU", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_RauigkeitsbeiwertU_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_RauigkeitsbeiwertU_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_Rueckgangsparameter {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_Rueckgangsparameter", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_Rueckgangsparameter_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_Rueckgangsparameter_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_SpeicheranzahlD {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_SpeicheranzahlD", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_SpeicheranzahlD_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_SpeicheranzahlD_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_SpeicheranzahlU {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_SpeicheranzahlU", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_SpeicheranzahlU_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_SpeicheranzahlU_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_SpeicherkonstanteD {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_SpeicherkonstanteD", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_SpeicherkonstanteD_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_SpeicherkonstanteD_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_SpeicherkonstanteU {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_SpeicherkonstanteU", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_SpeicherkonstanteU_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_SpeicherkonstanteU_Description", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_VerdunstungsfaktorU {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_VerdunstungsfaktorU", resourceCulture);
            }
        }
        
        internal static string HysParParametersatzDO_VerdunstungsfaktorU_Description {
            get {
                return ResourceManager.GetString("HysParParametersatzDO_VerdunstungsfaktorU_Description", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_AnteilUntererSchacht {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_AnteilUntererSchacht", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_AnteilUntererSchacht_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_AnteilUntererSchacht_Description", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_AnteilUntererSchacht_Unit {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_AnteilUntererSchacht_Unit", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_ATIWeight {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_ATIWeight", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_ATIWeight_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_ATIWeight_Description", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_AverageWindspeed {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_AverageWindspeed", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_AverageWindspeed_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_AverageWindspeed_Description", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_AverageWindspeed_Unit {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_AverageWindspeed_Unit", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_ClassName {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_ClassName", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_CV_ConditionClassValidator3 {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_CV_ConditionClassValidator3", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_CV_ConditionClassValidator4 {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_CV_ConditionClassValidator4", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_CV_ConditionClassValidator5 {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_CV_ConditionClassValidator5", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_CV_ConditionClassValidator6 {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_CV_ConditionClassValidator6", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_CV_ConditionClassValidator7 {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_CV_ConditionClassValidator7", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_Description", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_DividingTemperature {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_DividingTemperature", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_DividingTemperature_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_DividingTemperature_Description", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_DividingTemperature_Unit {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_DividingTemperature_Unit", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_Elevation {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_Elevation", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_Elevation_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_Elevation_Description", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_Elevation_Unit {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_Elevation_Unit", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_EnableSchneeschmelze {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_EnableSchneeschmelze", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_EnableSchneeschmelze_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_EnableSchneeschmelze_Description", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_FinalHotStart {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_FinalHotStart", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_FinalHotStart_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_FinalHotStart_Description", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_GueteSimulation {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_GueteSimulation", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_GueteSimulation_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_GueteSimulation_Description", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_HerkunftRegenreihe {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_HerkunftRegenreihe", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_HerkunftRegenreihe_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_HerkunftRegenreihe_Description", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_Impervious {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_Impervious", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_Impervious_ConditionValidator1 {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_Impervious_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_Impervious_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_Impervious_Description", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_IntervallSystemzustand {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_IntervallSystemzustand", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_IntervallSystemzustand_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_IntervallSystemzustand_Description", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_IntervallSystemzustand_Unit {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_IntervallSystemzustand_Unit", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_KeineWelleNachErgebnisDBHys {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_KeineWelleNachErgebnisDBHys", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_KeineWelleNachErgebnisDBHys_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_KeineWelleNachErgebnisDBHys_Description", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_KosimCSVDatei {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_KosimCSVDatei", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_KosimCSVDatei_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_KosimCSVDatei_Description", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_Langzeit {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_Langzeit", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_Langzeit_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_Langzeit_Description", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_NegativeMeltRatio {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_NegativeMeltRatio", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_NegativeMeltRatio_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_NegativeMeltRatio_Description", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_Pervious {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_Pervious", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_Pervious_ConditionValidator1 {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_Pervious_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_Pervious_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_Pervious_Description", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_Regenraster {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_Regenraster", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_Regenraster_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_Regenraster_Description", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_SystemzustandsdateiStart {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_SystemzustandsdateiStart", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_SystemzustandsdateiStart_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_SystemzustandsdateiStart_Description", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_TemperatureData {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_TemperatureData", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_TemperatureData_ConditionValidator1 {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_TemperatureData_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_TemperatureData_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_TemperatureData_Description", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_Verdunstung {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_Verdunstung", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_Verdunstung_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_Verdunstung_Description", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_Vorregen {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_Vorregen", resourceCulture);
            }
        }
        
        internal static string HystemParametersatzDO_Vorregen_Description {
            get {
                return ResourceManager.GetString("HystemParametersatzDO_Vorregen_Description", resourceCulture);
            }
        }
    }
}

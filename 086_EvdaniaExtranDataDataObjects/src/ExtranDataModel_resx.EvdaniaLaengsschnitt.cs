namespace Evdania.Extran.Data.DataObjects {
    internal partial class ExtranDataModel_resx {
        
        internal static string EvdaniaLaengsschnittDO_Kanten {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_Kanten", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_Kanten_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_Kanten_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_ReferenzHoehe {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_ReferenzHoehe", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_ReferenzHoehe_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_ReferenzHoehe_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL1GLType {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL1GLType", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL1GLType_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL1GLType_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL1ImSchriftband {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL1ImSchriftband", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL1ImSchriftband_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL1ImSchriftband_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL1Path {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL1Path", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL1Path_ConditionValidator1 {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL1Path_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL1Path_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL1Path_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL2GLType {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL2GLType", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL2GLType_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL2GLType_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL2ImSchriftband {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL2ImSchriftband", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL2ImSchriftband_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL2ImSchriftband_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL2Path {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL2Path", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL2Path_ConditionValidator1 {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL2Path_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL2Path_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL2Path_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL3GLType {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL3GLType", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL3GLType_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL3GLType_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL3ImSchriftband {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL3ImSchriftband", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL3ImSchriftband_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL3ImSchriftband_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL3Path {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL3Path", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL3Path_ConditionValidator1 {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL3Path_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL3Path_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL3Path_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL4GLType {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL4GLType", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL4GLType_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL4GLType_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL4ImSchriftband {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL4ImSchriftband", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL4ImSchriftband_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL4ImSchriftband_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL4Path {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL4Path", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL4Path_ConditionValidator1 {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL4Path_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_RL4Path_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_RL4Path_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_ShowAnschlHaltungen {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_ShowAnschlHaltungen", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_ShowAnschlHaltungen_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_ShowAnschlHaltungen_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_ShowKreuzendeHaltungen {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_ShowKreuzendeHaltungen", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_ShowKreuzendeHaltungen_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_ShowKreuzendeHaltungen_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_ShowProfilLegende {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_ShowProfilLegende", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_ShowProfilLegende_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_ShowProfilLegende_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_ShowRechenlaufLegende {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_ShowRechenlaufLegende", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_ShowRechenlaufLegende_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_ShowRechenlaufLegende_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_UseRechenlaufMaximum {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_UseRechenlaufMaximum", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_UseRechenlaufMaximum_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_UseRechenlaufMaximum_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_UseReferenzHoehe {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_UseReferenzHoehe", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_UseReferenzHoehe_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_UseReferenzHoehe_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_VerbindeDeckelhoehen {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_VerbindeDeckelhoehen", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_VerbindeDeckelhoehen_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_VerbindeDeckelhoehen_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_VerbindeGelaendehoehen {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_VerbindeGelaendehoehen", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_VerbindeGelaendehoehen_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_VerbindeGelaendehoehen_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_AnschlFaktor {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_AnschlFaktor", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_AnschlFaktor_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_AnschlFaktor_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_ClassName {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_ClassName", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_DefaultLaengeSBW {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_DefaultLaengeSBW", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_DefaultLaengeSBW_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_DefaultLaengeSBW_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_DefaultLaengeSBW_Unit {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_DefaultLaengeSBW_Unit", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_Hoehenfaktor {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_Hoehenfaktor", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_Hoehenfaktor_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_Hoehenfaktor_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_KurzeWasserstMarken {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_KurzeWasserstMarken", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_KurzeWasserstMarken_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_KurzeWasserstMarken_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_LaengeTextVersteckt {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_LaengeTextVersteckt", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_LaengeTextVersteckt_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_LaengeTextVersteckt_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_LaengeTextVersteckt_Unit {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_LaengeTextVersteckt_Unit", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_LegendNurVerwProfile {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_LegendNurVerwProfile", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_LegendNurVerwProfile_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_LegendNurVerwProfile_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_RL1Farbe {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_RL1Farbe", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_RL1Farbe_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_RL1Farbe_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_RL1LineType {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_RL1LineType", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_RL1LineType_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_RL1LineType_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_RL2Farbe {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_RL2Farbe", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_RL2Farbe_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_RL2Farbe_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_RL2LineType {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_RL2LineType", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_RL2LineType_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_RL2LineType_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_RL3Farbe {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_RL3Farbe", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_RL3Farbe_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_RL3Farbe_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_RL3LineType {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_RL3LineType", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_RL3LineType_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_RL3LineType_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_RL4Farbe {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_RL4Farbe", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_RL4Farbe_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_RL4Farbe_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_RL4LineType {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_RL4LineType", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_RL4LineType_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_RL4LineType_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_RLTWFarbe {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_RLTWFarbe", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_RLTWFarbe_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_RLTWFarbe_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_RLTWLineType {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_RLTWLineType", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_RLTWLineType_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_RLTWLineType_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeGLIdx {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeGLIdx", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeGLIdx_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeGLIdx_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeGLRGB {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeGLRGB", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeGLRGB_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeGLRGB_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeProfilIdx {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeProfilIdx", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeProfilIdx_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeProfilIdx_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeProfilRGB {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeProfilRGB", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeProfilRGB_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeProfilRGB_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeSchriftIdx {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeSchriftIdx", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeSchriftIdx_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeSchriftIdx_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeSchriftRGB {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeSchriftRGB", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeSchriftRGB_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeSchriftRGB_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffGL {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffGL", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffGL_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffGL_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffGLAlphaPcnt {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffGLAlphaPcnt", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffGLAlphaPcnt_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffGLAlphaPcnt_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffGLPattern {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffGLPattern", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffGLPattern_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffGLPattern_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffProfil {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffProfil", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffProfil_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffProfil_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffProfilAlphaPcnt {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffProfilAlphaPcnt", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffProfilAlphaPcnt_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffProfilAlphaPcnt_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffProfilPattern {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffProfilPattern", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffProfilPattern_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffProfilPattern_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffProfilUseElemColor {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffProfilUseElemColor", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffProfilUseElemColor_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffProfilUseElemColor_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffSchriftband {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffSchriftband", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffSchriftband_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffSchriftband_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffSchriftbandAlphaPcnt {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffSchriftbandAlphaPcnt", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffSchriftbandAlphaPcnt_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffSchriftbandAlphaPcnt_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffWasserstandUseGLColor {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffWasserstandUseGLColor", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchraffWasserstandUseGLColor_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchraffWasserstandUseGLColor_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_Schriftart {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_Schriftart", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_Schriftart_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_Schriftart_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchriftbandEintraege {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchriftbandEintraege", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchriftbandEintraege_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchriftbandEintraege_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchriftbandLangeBez {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchriftbandLangeBez", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_SchriftbandLangeBez_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_SchriftbandLangeBez_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_ShowAnschlDurchm {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_ShowAnschlDurchm", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_ShowAnschlDurchm_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_ShowAnschlDurchm_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_ShowAnschlProfil {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_ShowAnschlProfil", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_ShowAnschlProfil_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_ShowAnschlProfil_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_ShowAnschlSohle {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_ShowAnschlSohle", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_ShowAnschlSohle_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_ShowAnschlSohle_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_TextbreitenFaktor {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_TextbreitenFaktor", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_TextbreitenFaktor_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_TextbreitenFaktor_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_Texthoehe {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_Texthoehe", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_Texthoehe_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_Texthoehe_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_UseDEM {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_UseDEM", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_UseDEM_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_UseDEM_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittKonfigurationDO_UseRohrSimLaenge {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittKonfigurationDO_UseRohrSimLaenge", resourceCulture);
            }
        }
    }
}

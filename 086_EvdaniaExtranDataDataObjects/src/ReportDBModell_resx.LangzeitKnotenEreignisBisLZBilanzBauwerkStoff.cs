namespace Evdania.Extran.Data.DataObjects {
    internal partial class ReportDBModell_resx {
        
        internal static string LangzeitKnotenEreignis_EinstauDauer_Description {
            get {
                return ResourceManager.GetString("LangzeitKnotenEreignis_EinstauDauer_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnotenEreignis_Ereignis {
            get {
                return ResourceManager.GetString("LangzeitKnotenEreignis_Ereignis", resourceCulture);
            }
        }
        
        internal static string LangzeitKnotenEreignis_Ereignis_Description {
            get {
                return ResourceManager.GetString("LangzeitKnotenEreignis_Ereignis_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnotenEreignis_Knoten {
            get {
                return ResourceManager.GetString("LangzeitKnotenEreignis_Knoten", resourceCulture);
            }
        }
        
        internal static string LangzeitKnotenEreignis_Knoten_Description {
            get {
                return ResourceManager.GetString("LangzeitKnotenEreignis_Knoten_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnotenEreignis_UeberstauDauer {
            get {
                return ResourceManager.GetString("LangzeitKnotenEreignis_UeberstauDauer", resourceCulture);
            }
        }
        
        internal static string LangzeitKnotenEreignis_UeberstauDauer_Description {
            get {
                return ResourceManager.GetString("LangzeitKnotenEreignis_UeberstauDauer_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnotenEreignis_UeberstauVolumen {
            get {
                return ResourceManager.GetString("LangzeitKnotenEreignis_UeberstauVolumen", resourceCulture);
            }
        }
        
        internal static string LangzeitKnotenEreignis_UeberstauVolumen_Description {
            get {
                return ResourceManager.GetString("LangzeitKnotenEreignis_UeberstauVolumen_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnotenEreignis_UeberstauVolumen_Unit {
            get {
                return ResourceManager.GetString("LangzeitKnotenEreignis_UeberstauVolumen_Unit", resourceCulture);
            }
        }
        
        internal static string LangzeitKnotenEreignis_UeberstauVolumenAmEnde {
            get {
                return ResourceManager.GetString("LangzeitKnotenEreignis_UeberstauVolumenAmEnde", resourceCulture);
            }
        }
        
        internal static string LangzeitKnotenEreignis_UeberstauVolumenAmEnde_Description {
            get {
                return ResourceManager.GetString("LangzeitKnotenEreignis_UeberstauVolumenAmEnde_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitKnotenEreignis_UeberstauVolumenAmEnde_Unit {
            get {
                return ResourceManager.GetString("LangzeitKnotenEreignis_UeberstauVolumenAmEnde_Unit", resourceCulture);
            }
        }
        
        internal static string LangzeitRwbDiagramm_ClassName {
            get {
                return ResourceManager.GetString("LangzeitRwbDiagramm_ClassName", resourceCulture);
            }
        }
        
        internal static string LangzeitRwbDiagramm_Description {
            get {
                return ResourceManager.GetString("LangzeitRwbDiagramm_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitRwbDiagramm_Ereignis {
            get {
                return ResourceManager.GetString("LangzeitRwbDiagramm_Ereignis", resourceCulture);
            }
        }
        
        internal static string LangzeitRwbDiagramm_Ereignis_Description {
            get {
                return ResourceManager.GetString("LangzeitRwbDiagramm_Ereignis_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitRwbDiagramm_Name {
            get {
                return ResourceManager.GetString("LangzeitRwbDiagramm_Name", resourceCulture);
            }
        }
        
        internal static string LangzeitRwbDiagramm_Name_Description {
            get {
                return ResourceManager.GetString("LangzeitRwbDiagramm_Name_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitRwbDiagramm_Volumen {
            get {
                return ResourceManager.GetString("LangzeitRwbDiagramm_Volumen", resourceCulture);
            }
        }
        
        internal static string LangzeitRwbDiagramm_Volumen_Description {
            get {
                return ResourceManager.GetString("LangzeitRwbDiagramm_Volumen_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitRwbDiagramm_Volumen_Unit {
            get {
                return ResourceManager.GetString("LangzeitRwbDiagramm_Volumen_Unit", resourceCulture);
            }
        }
        
        internal static string LangzeitRwbDiagramm_VolumenWKZ {
            get {
                return ResourceManager.GetString("LangzeitRwbDiagramm_VolumenWKZ", resourceCulture);
            }
        }
        
        internal static string LangzeitRwbDiagramm_VolumenWKZ_Description {
            get {
                return ResourceManager.GetString("LangzeitRwbDiagramm_VolumenWKZ_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitSpeicherDiagramm_ClassName {
            get {
                return ResourceManager.GetString("LangzeitSpeicherDiagramm_ClassName", resourceCulture);
            }
        }
        
        internal static string LangzeitSpeicherDiagramm_Description {
            get {
                return ResourceManager.GetString("LangzeitSpeicherDiagramm_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitSpeicherDiagramm_Ereignis {
            get {
                return ResourceManager.GetString("LangzeitSpeicherDiagramm_Ereignis", resourceCulture);
            }
        }
        
        internal static string LangzeitSpeicherDiagramm_Ereignis_Description {
            get {
                return ResourceManager.GetString("LangzeitSpeicherDiagramm_Ereignis_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitSpeicherDiagramm_Knoten {
            get {
                return ResourceManager.GetString("LangzeitSpeicherDiagramm_Knoten", resourceCulture);
            }
        }
        
        internal static string LangzeitSpeicherDiagramm_Knoten_Description {
            get {
                return ResourceManager.GetString("LangzeitSpeicherDiagramm_Knoten_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitSpeicherDiagramm_Volumen {
            get {
                return ResourceManager.GetString("LangzeitSpeicherDiagramm_Volumen", resourceCulture);
            }
        }
        
        internal static string LangzeitSpeicherDiagramm_Volumen_Description {
            get {
                return ResourceManager.GetString("LangzeitSpeicherDiagramm_Volumen_Description", resourceCulture);
            }
        }
        
        internal static string LangzeitSpeicherDiagramm_VolumenWKZ {
            get {
                return ResourceManager.GetString("LangzeitSpeicherDiagramm_VolumenWKZ", resourceCulture);
            }
        }
        
        internal static string LangzeitSpeicherDiagramm_VolumenWKZ_Description {
            get {
                return ResourceManager.GetString("LangzeitSpeicherDiagramm_VolumenWKZ_Description", resourceCulture);
            }
        }
        
        internal static string LaufendeAusgabe_ClassName {
            get {
                return ResourceManager.GetString("LaufendeAusgabe_ClassName", resourceCulture);
            }
        }
        
        internal static string LaufendeAusgabe_Description {
            get {
                return ResourceManager.GetString("LaufendeAusgabe_Description", resourceCulture);
            }
        }
        
        internal static string LaufendeAusgabe_IstKnoten {
            get {
                return ResourceManager.GetString("LaufendeAusgabe_IstKnoten", resourceCulture);
            }
        }
        
        internal static string LaufendeAusgabe_IstKnoten_Description {
            get {
                return ResourceManager.GetString("LaufendeAusgabe_IstKnoten_Description", resourceCulture);
            }
        }
        
        internal static string LaufendeAusgabe_Parametersatz {
            get {
                return ResourceManager.GetString("LaufendeAusgabe_Parametersatz", resourceCulture);
            }
        }
        
        internal static string LaufendeAusgabe_Parametersatz_Description {
            get {
                return ResourceManager.GetString("LaufendeAusgabe_Parametersatz_Description", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_Ablussbeiwert {
            get {
                return ResourceManager.GetString("LFZFlaeche_Ablussbeiwert", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_Ablussbeiwert_Description {
            get {
                return ResourceManager.GetString("LFZFlaeche_Ablussbeiwert_Description", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_ClassName {
            get {
                return ResourceManager.GetString("LFZFlaeche_ClassName", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_Description {
            get {
                return ResourceManager.GetString("LFZFlaeche_Description", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_DiffN {
            get {
                return ResourceManager.GetString("LFZFlaeche_DiffN", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_DiffN_Description {
            get {
                return ResourceManager.GetString("LFZFlaeche_DiffN_Description", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_DiffN_Unit {
            get {
                return ResourceManager.GetString("LFZFlaeche_DiffN_Unit", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_Name {
            get {
                return ResourceManager.GetString("LFZFlaeche_Name", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_Name_Description {
            get {
                return ResourceManager.GetString("LFZFlaeche_Name_Description", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_Name_Unit {
            get {
                return ResourceManager.GetString("LFZFlaeche_Name_Unit", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_RegenBrutto {
            get {
                return ResourceManager.GetString("LFZFlaeche_RegenBrutto", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_RegenBrutto_Description {
            get {
                return ResourceManager.GetString("LFZFlaeche_RegenBrutto_Description", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_RegenBrutto_Unit {
            get {
                return ResourceManager.GetString("LFZFlaeche_RegenBrutto_Unit", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_RegenBruttoN {
            get {
                return ResourceManager.GetString("LFZFlaeche_RegenBruttoN", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_RegenBruttoN_Description {
            get {
                return ResourceManager.GetString("LFZFlaeche_RegenBruttoN_Description", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_RegenBruttoN_Unit {
            get {
                return ResourceManager.GetString("LFZFlaeche_RegenBruttoN_Unit", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_RegenNetto {
            get {
                return ResourceManager.GetString("LFZFlaeche_RegenNetto", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_RegenNetto_Description {
            get {
                return ResourceManager.GetString("LFZFlaeche_RegenNetto_Description", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_RegenNetto_Unit {
            get {
                return ResourceManager.GetString("LFZFlaeche_RegenNetto_Unit", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_RegenNettoN {
            get {
                return ResourceManager.GetString("LFZFlaeche_RegenNettoN", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_RegenNettoN_Description {
            get {
                return ResourceManager.GetString("LFZFlaeche_RegenNettoN_Description", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_RegenNettoN_Unit {
            get {
                return ResourceManager.GetString("LFZFlaeche_RegenNettoN_Unit", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_Restvolumen {
            get {
                return ResourceManager.GetString("LFZFlaeche_Restvolumen", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_Restvolumen_Description {
            get {
                return ResourceManager.GetString("LFZFlaeche_Restvolumen_Description", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_Restvolumen_Unit {
            get {
                return ResourceManager.GetString("LFZFlaeche_Restvolumen_Unit", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_RestvolumenN {
            get {
                return ResourceManager.GetString("LFZFlaeche_RestvolumenN", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_RestvolumenN_Description {
            get {
                return ResourceManager.GetString("LFZFlaeche_RestvolumenN_Description", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_RestvolumenN_Unit {
            get {
                return ResourceManager.GetString("LFZFlaeche_RestvolumenN_Unit", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_SchneeEntferntVolumen {
            get {
                return ResourceManager.GetString("LFZFlaeche_SchneeEntferntVolumen", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_SchneeEntferntVolumen_Description {
            get {
                return ResourceManager.GetString("LFZFlaeche_SchneeEntferntVolumen_Description", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_SchneeEntferntVolumen_Unit {
            get {
                return ResourceManager.GetString("LFZFlaeche_SchneeEntferntVolumen_Unit", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_SchneeEntferntVolumenN {
            get {
                return ResourceManager.GetString("LFZFlaeche_SchneeEntferntVolumenN", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_SchneeEntferntVolumenN_Description {
            get {
                return ResourceManager.GetString("LFZFlaeche_SchneeEntferntVolumenN_Description", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_SchneeEntferntVolumenN_Unit {
            get {
                return ResourceManager.GetString("LFZFlaeche_SchneeEntferntVolumenN_Unit", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_SchneeRestVolumen {
            get {
                return ResourceManager.GetString("LFZFlaeche_SchneeRestVolumen", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_SchneeRestVolumen_Description {
            get {
                return ResourceManager.GetString("LFZFlaeche_SchneeRestVolumen_Description", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_SchneeRestVolumen_Unit {
            get {
                return ResourceManager.GetString("LFZFlaeche_SchneeRestVolumen_Unit", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_SchneeRestVolumenN {
            get {
                return ResourceManager.GetString("LFZFlaeche_SchneeRestVolumenN", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_SchneeRestVolumenN_Description {
            get {
                return ResourceManager.GetString("LFZFlaeche_SchneeRestVolumenN_Description", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_SchneeRestVolumenN_Unit {
            get {
                return ResourceManager.GetString("LFZFlaeche_SchneeRestVolumenN_Unit", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_SonstigeVerluste {
            get {
                return ResourceManager.GetString("LFZFlaeche_SonstigeVerluste", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_SonstigeVerluste_Description {
            get {
                return ResourceManager.GetString("LFZFlaeche_SonstigeVerluste_Description", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_SonstigeVerluste_Unit {
            get {
                return ResourceManager.GetString("LFZFlaeche_SonstigeVerluste_Unit", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_SonstigeVerlusteN {
            get {
                return ResourceManager.GetString("LFZFlaeche_SonstigeVerlusteN", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_SonstigeVerlusteN_Description {
            get {
                return ResourceManager.GetString("LFZFlaeche_SonstigeVerlusteN_Description", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_SonstigeVerlusteN_Unit {
            get {
                return ResourceManager.GetString("LFZFlaeche_SonstigeVerlusteN_Unit", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_Startvolumen {
            get {
                return ResourceManager.GetString("LFZFlaeche_Startvolumen", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_Startvolumen_Description {
            get {
                return ResourceManager.GetString("LFZFlaeche_Startvolumen_Description", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_Startvolumen_Unit {
            get {
                return ResourceManager.GetString("LFZFlaeche_Startvolumen_Unit", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_StartvolumenN {
            get {
                return ResourceManager.GetString("LFZFlaeche_StartvolumenN", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_StartvolumenN_Description {
            get {
                return ResourceManager.GetString("LFZFlaeche_StartvolumenN_Description", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_StartvolumenN_Unit {
            get {
                return ResourceManager.GetString("LFZFlaeche_StartvolumenN_Unit", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_Verdunstung {
            get {
                return ResourceManager.GetString("LFZFlaeche_Verdunstung", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_Verdunstung_Description {
            get {
                return ResourceManager.GetString("LFZFlaeche_Verdunstung_Description", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_Verdunstung_Unit {
            get {
                return ResourceManager.GetString("LFZFlaeche_Verdunstung_Unit", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_VerdunstungN {
            get {
                return ResourceManager.GetString("LFZFlaeche_VerdunstungN", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_VerdunstungN_Description {
            get {
                return ResourceManager.GetString("LFZFlaeche_VerdunstungN_Description", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_VerdunstungN_Unit {
            get {
                return ResourceManager.GetString("LFZFlaeche_VerdunstungN_Unit", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_Versickerung {
            get {
                return ResourceManager.GetString("LFZFlaeche_Versickerung", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_Versickerung_Description {
            get {
                return ResourceManager.GetString("LFZFlaeche_Versickerung_Description", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_Versickerung_Unit {
            get {
                return ResourceManager.GetString("LFZFlaeche_Versickerung_Unit", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_VersickerungN {
            get {
                return ResourceManager.GetString("LFZFlaeche_VersickerungN", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_VersickerungN_Description {
            get {
                return ResourceManager.GetString("LFZFlaeche_VersickerungN_Description", resourceCulture);
            }
        }
        
        internal static string LFZFlaeche_VersickerungN_Unit {
            get {
                return ResourceManager.GetString("LFZFlaeche_VersickerungN_Unit", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_Bauwerk {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_Bauwerk", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_Bauwerk_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_Bauwerk_Description", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_ClassName {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_ClassName", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_DauerBeckenueberlauf {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_DauerBeckenueberlauf", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_DauerBeckenueberlauf_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_DauerBeckenueberlauf_Description", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_DauerBeckenueberlauf_Unit {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_DauerBeckenueberlauf_Unit", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_DauerKlaerueberlauf {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_DauerKlaerueberlauf", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_DauerKlaerueberlauf_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_DauerKlaerueberlauf_Description", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_DauerKlaerueberlauf_Unit {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_DauerKlaerueberlauf_Unit", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_DauerUeberlauf {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_DauerUeberlauf", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_DauerUeberlauf_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_DauerUeberlauf_Description", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_DauerUeberlauf_Unit {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_DauerUeberlauf_Unit", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_Description", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_DrosselabflussEntlastung {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_DrosselabflussEntlastung", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_DrosselabflussEntlastung_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_DrosselabflussEntlastung_Description", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_DrosselabflussEntlastung_Unit {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_DrosselabflussEntlastung_Unit", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_DrosselabflussEntlastungStart {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_DrosselabflussEntlastungStart", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_DrosselabflussEntlastungStart_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_DrosselabflussEntlastungStart_Description", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_DrosselabflussEntlastungStart_Unit {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_DrosselabflussEntlastungStart_Unit", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_EreignisseBeckenueberlauf {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_EreignisseBeckenueberlauf", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_EreignisseBeckenueberlauf_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_EreignisseBeckenueberlauf_Description", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_EreignisseKlaerueberlauf {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_EreignisseKlaerueberlauf", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_EreignisseKlaerueberlauf_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_EreignisseKlaerueberlauf_Description", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_EreignisseUeberlauf {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_EreignisseUeberlauf", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_EreignisseUeberlauf_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_EreignisseUeberlauf_Description", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_KalendertageBeckenueberlauf {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_KalendertageBeckenueberlauf", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_KalendertageBeckenueberlauf_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_KalendertageBeckenueberlauf_Description", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_KalendertageKlaerueberlauf {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_KalendertageKlaerueberlauf", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_KalendertageKlaerueberlauf_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_KalendertageKlaerueberlauf_Description", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_KalendertageUeberlauf {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_KalendertageUeberlauf", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_KalendertageUeberlauf_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_KalendertageUeberlauf_Description", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_KumBefestigteFlaeche {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_KumBefestigteFlaeche", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_KumBefestigteFlaeche_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_KumBefestigteFlaeche_Description", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_KumBefestigteFlaeche_Unit {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_KumBefestigteFlaeche_Unit", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_KumEntlastungsvolumen {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_KumEntlastungsvolumen", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_KumEntlastungsvolumen_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_KumEntlastungsvolumen_Description", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_KumEntlastungsvolumen_Unit {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_KumEntlastungsvolumen_Unit", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_MaxDrosselabfluss {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_MaxDrosselabfluss", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_MaxDrosselabfluss_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_MaxDrosselabfluss_Description", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_RechnerischeEntleerdauer {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_RechnerischeEntleerdauer", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_RechnerischeEntleerdauer_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_RechnerischeEntleerdauer_Description", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_RechnerischeEntleerdauer_Unit {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_RechnerischeEntleerdauer_Unit", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_Volumen {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_Volumen", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_Volumen_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_Volumen_Description", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_Volumen_Unit {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_Volumen_Unit", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_VolumenBeckenueberlauf {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_VolumenBeckenueberlauf", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_VolumenBeckenueberlauf_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_VolumenBeckenueberlauf_Description", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_VolumenBeckenueberlauf_Unit {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_VolumenBeckenueberlauf_Unit", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_VolumenKlaerueberlauf {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_VolumenKlaerueberlauf", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_VolumenKlaerueberlauf_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_VolumenKlaerueberlauf_Description", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerk_VolumenKlaerueberlauf_Unit {
            get {
                return ResourceManager.GetString("LZBilanzBauwerk_VolumenKlaerueberlauf_Unit", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerkStoff_Bauwerk {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_Bauwerk", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerkStoff_Bauwerk_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_Bauwerk_Description", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerkStoff_ClassName {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_ClassName", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerkStoff_Description {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_Description", resourceCulture);
            }
        }
        
        internal static string LZBilanzBauwerkStoff_Frachtsumme {
            get {
                return ResourceManager.GetString("LZBilanzBauwerkStoff_Frachtsumme", resourceCulture);
            }
        }
    }
}

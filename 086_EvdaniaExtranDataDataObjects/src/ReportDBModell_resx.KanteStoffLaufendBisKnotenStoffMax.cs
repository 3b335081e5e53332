namespace Evdania.Extran.Data.DataObjects {
    internal partial class ReportDBModell_resx {
        
        internal static string KanteStoffLaufend_Zeitpunkt {
            get {
                return ResourceManager.GetString("KanteStoffLaufend_Zeitpunkt", resourceCulture);
            }
        }
        
        internal static string KanteStoffLaufend_Zeitpunkt_Description {
            get {
                return ResourceManager.GetString("KanteStoffLaufend_Zeitpunkt_Description", resourceCulture);
            }
        }
        
        internal static string KanteStoffTrockenwetter_ClassName {
            get {
                return ResourceManager.GetString("KanteStoffTrockenwetter_ClassName", resourceCulture);
            }
        }
        
        internal static string KanteStoffTrockenwetter_Description {
            get {
                return ResourceManager.GetString("KanteStoffTrockenwetter_Description", resourceCulture);
            }
        }
        
        internal static string KanteStoffTrockenwetter_Frachtrate {
            get {
                return ResourceManager.GetString("KanteStoffTrockenwetter_Frachtrate", resourceCulture);
            }
        }
        
        internal static string KanteStoffTrockenwetter_Frachtrate_Description {
            get {
                return ResourceManager.GetString("KanteStoffTrockenwetter_Frachtrate_Description", resourceCulture);
            }
        }
        
        internal static string KanteStoffTrockenwetter_Frachtrate_Unit {
            get {
                return ResourceManager.GetString("KanteStoffTrockenwetter_Frachtrate_Unit", resourceCulture);
            }
        }
        
        internal static string KanteStoffTrockenwetter_Kante {
            get {
                return ResourceManager.GetString("KanteStoffTrockenwetter_Kante", resourceCulture);
            }
        }
        
        internal static string KanteStoffTrockenwetter_Kante_Description {
            get {
                return ResourceManager.GetString("KanteStoffTrockenwetter_Kante_Description", resourceCulture);
            }
        }
        
        internal static string KanteStoffTrockenwetter_Konzentration {
            get {
                return ResourceManager.GetString("KanteStoffTrockenwetter_Konzentration", resourceCulture);
            }
        }
        
        internal static string KanteStoffTrockenwetter_Konzentration_Description {
            get {
                return ResourceManager.GetString("KanteStoffTrockenwetter_Konzentration_Description", resourceCulture);
            }
        }
        
        internal static string KanteStoffTrockenwetter_Konzentration_Unit {
            get {
                return ResourceManager.GetString("KanteStoffTrockenwetter_Konzentration_Unit", resourceCulture);
            }
        }
        
        internal static string KanteStoffTrockenwetter_Stoff {
            get {
                return ResourceManager.GetString("KanteStoffTrockenwetter_Stoff", resourceCulture);
            }
        }
        
        internal static string KanteStoffTrockenwetter_Stoff_Description {
            get {
                return ResourceManager.GetString("KanteStoffTrockenwetter_Stoff_Description", resourceCulture);
            }
        }
        
        internal static string KnotenAbweichungDB_ClassName {
            get {
                return ResourceManager.GetString("KnotenAbweichungDB_ClassName", resourceCulture);
            }
        }
        
        internal static string KnotenAbweichungDB_Description {
            get {
                return ResourceManager.GetString("KnotenAbweichungDB_Description", resourceCulture);
            }
        }
        
        internal static string KnotenAbweichungDB_Knoten {
            get {
                return ResourceManager.GetString("KnotenAbweichungDB_Knoten", resourceCulture);
            }
        }
        
        internal static string KnotenAbweichungDB_Knoten_Description {
            get {
                return ResourceManager.GetString("KnotenAbweichungDB_Knoten_Description", resourceCulture);
            }
        }
        
        internal static string KnotenAbweichungDB_NashSutcliffe {
            get {
                return ResourceManager.GetString("KnotenAbweichungDB_NashSutcliffe", resourceCulture);
            }
        }
        
        internal static string KnotenAbweichungDB_NashSutcliffe_Description {
            get {
                return ResourceManager.GetString("KnotenAbweichungDB_NashSutcliffe_Description", resourceCulture);
            }
        }
        
        internal static string KnotenAbweichungDB_R2 {
            get {
                return ResourceManager.GetString("KnotenAbweichungDB_R2", resourceCulture);
            }
        }
        
        internal static string KnotenAbweichungDB_R2_Description {
            get {
                return ResourceManager.GetString("KnotenAbweichungDB_R2_Description", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend_ClassName {
            get {
                return ResourceManager.GetString("KnotenLaufend_ClassName", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend_Description {
            get {
                return ResourceManager.GetString("KnotenLaufend_Description", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend_Durchfluss {
            get {
                return ResourceManager.GetString("KnotenLaufend_Durchfluss", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend_Durchfluss_Description {
            get {
                return ResourceManager.GetString("KnotenLaufend_Durchfluss_Description", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend_Knoten {
            get {
                return ResourceManager.GetString("KnotenLaufend_Knoten", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend_Knoten_Description {
            get {
                return ResourceManager.GetString("KnotenLaufend_Knoten_Description", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend_Oberflaeche {
            get {
                return ResourceManager.GetString("KnotenLaufend_Oberflaeche", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend_Oberflaeche_Description {
            get {
                return ResourceManager.GetString("KnotenLaufend_Oberflaeche_Description", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend_OnlineAnpassung {
            get {
                return ResourceManager.GetString("KnotenLaufend_OnlineAnpassung", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend_OnlineAnpassung_Description {
            get {
                return ResourceManager.GetString("KnotenLaufend_OnlineAnpassung_Description", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend_OnlineAnpassung_Unit {
            get {
                return ResourceManager.GetString("KnotenLaufend_OnlineAnpassung_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend_Ueberfluss {
            get {
                return ResourceManager.GetString("KnotenLaufend_Ueberfluss", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend_Ueberfluss_Description {
            get {
                return ResourceManager.GetString("KnotenLaufend_Ueberfluss_Description", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend_Ueberstauvolumen {
            get {
                return ResourceManager.GetString("KnotenLaufend_Ueberstauvolumen", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend_Ueberstauvolumen_Description {
            get {
                return ResourceManager.GetString("KnotenLaufend_Ueberstauvolumen_Description", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend_Ueberstauvolumen_Unit {
            get {
                return ResourceManager.GetString("KnotenLaufend_Ueberstauvolumen_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend_Volumen {
            get {
                return ResourceManager.GetString("KnotenLaufend_Volumen", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend_Volumen_Description {
            get {
                return ResourceManager.GetString("KnotenLaufend_Volumen_Description", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend_Wasserstand {
            get {
                return ResourceManager.GetString("KnotenLaufend_Wasserstand", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend_Wasserstand_Description {
            get {
                return ResourceManager.GetString("KnotenLaufend_Wasserstand_Description", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend_Wasserstand_Unit {
            get {
                return ResourceManager.GetString("KnotenLaufend_Wasserstand_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend_Zeitpunkt {
            get {
                return ResourceManager.GetString("KnotenLaufend_Zeitpunkt", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend_Zeitpunkt_Description {
            get {
                return ResourceManager.GetString("KnotenLaufend_Zeitpunkt_Description", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend_Zufluss {
            get {
                return ResourceManager.GetString("KnotenLaufend_Zufluss", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend_Zufluss_Description {
            get {
                return ResourceManager.GetString("KnotenLaufend_Zufluss_Description", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend_Zufluss_Unit {
            get {
                return ResourceManager.GetString("KnotenLaufend_Zufluss_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend2D_Abfluss {
            get {
                return ResourceManager.GetString("KnotenLaufend2D_Abfluss", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend2D_Abfluss_Description {
            get {
                return ResourceManager.GetString("KnotenLaufend2D_Abfluss_Description", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend2D_Abfluss_Unit {
            get {
                return ResourceManager.GetString("KnotenLaufend2D_Abfluss_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend2D_AbflussBilanz {
            get {
                return ResourceManager.GetString("KnotenLaufend2D_AbflussBilanz", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend2D_AbflussBilanz_Description {
            get {
                return ResourceManager.GetString("KnotenLaufend2D_AbflussBilanz_Description", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend2D_AbflussBilanz_Unit {
            get {
                return ResourceManager.GetString("KnotenLaufend2D_AbflussBilanz_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend2D_ClassName {
            get {
                return ResourceManager.GetString("KnotenLaufend2D_ClassName", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend2D_Description {
            get {
                return ResourceManager.GetString("KnotenLaufend2D_Description", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend2D_Knoten {
            get {
                return ResourceManager.GetString("KnotenLaufend2D_Knoten", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend2D_Knoten_Description {
            get {
                return ResourceManager.GetString("KnotenLaufend2D_Knoten_Description", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend2D_NettoAbflussBilanz {
            get {
                return ResourceManager.GetString("KnotenLaufend2D_NettoAbflussBilanz", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend2D_NettoAbflussBilanz_Description {
            get {
                return ResourceManager.GetString("KnotenLaufend2D_NettoAbflussBilanz_Description", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend2D_NettoAbflussBilanz_Unit {
            get {
                return ResourceManager.GetString("KnotenLaufend2D_NettoAbflussBilanz_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend2D_Wasserstand {
            get {
                return ResourceManager.GetString("KnotenLaufend2D_Wasserstand", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend2D_Wasserstand_Description {
            get {
                return ResourceManager.GetString("KnotenLaufend2D_Wasserstand_Description", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend2D_Wasserstand_Unit {
            get {
                return ResourceManager.GetString("KnotenLaufend2D_Wasserstand_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend2D_Zeitpunkt {
            get {
                return ResourceManager.GetString("KnotenLaufend2D_Zeitpunkt", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend2D_Zeitpunkt_Description {
            get {
                return ResourceManager.GetString("KnotenLaufend2D_Zeitpunkt_Description", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend2D_Zufluss {
            get {
                return ResourceManager.GetString("KnotenLaufend2D_Zufluss", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend2D_Zufluss_Description {
            get {
                return ResourceManager.GetString("KnotenLaufend2D_Zufluss_Description", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend2D_Zufluss_Unit {
            get {
                return ResourceManager.GetString("KnotenLaufend2D_Zufluss_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend2D_ZuflussBilanz {
            get {
                return ResourceManager.GetString("KnotenLaufend2D_ZuflussBilanz", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend2D_ZuflussBilanz_Description {
            get {
                return ResourceManager.GetString("KnotenLaufend2D_ZuflussBilanz_Description", resourceCulture);
            }
        }
        
        internal static string KnotenLaufend2D_ZuflussBilanz_Unit {
            get {
                return ResourceManager.GetString("KnotenLaufend2D_ZuflussBilanz_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenMax_AnzahlZeitkritisch {
            get {
                return ResourceManager.GetString("KnotenMax_AnzahlZeitkritisch", resourceCulture);
            }
        }
        
        internal static string KnotenMax_AnzahlZeitkritisch_Description {
            get {
                return ResourceManager.GetString("KnotenMax_AnzahlZeitkritisch_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMax_ClassName {
            get {
                return ResourceManager.GetString("KnotenMax_ClassName", resourceCulture);
            }
        }
        
        internal static string KnotenMax_Description {
            get {
                return ResourceManager.GetString("KnotenMax_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMax_Durchfluss {
            get {
                return ResourceManager.GetString("KnotenMax_Durchfluss", resourceCulture);
            }
        }
        
        internal static string KnotenMax_Durchfluss_Description {
            get {
                return ResourceManager.GetString("KnotenMax_Durchfluss_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMax_Durchfluss_Unit {
            get {
                return ResourceManager.GetString("KnotenMax_Durchfluss_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenMax_Einstaudauer {
            get {
                return ResourceManager.GetString("KnotenMax_Einstaudauer", resourceCulture);
            }
        }
        
        internal static string KnotenMax_Einstaudauer_Description {
            get {
                return ResourceManager.GetString("KnotenMax_Einstaudauer_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMax_Einstaudauer_Unit {
            get {
                return ResourceManager.GetString("KnotenMax_Einstaudauer_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenMax_Knoten {
            get {
                return ResourceManager.GetString("KnotenMax_Knoten", resourceCulture);
            }
        }
        
        internal static string KnotenMax_Knoten_Description {
            get {
                return ResourceManager.GetString("KnotenMax_Knoten_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMax_MaxVolumen {
            get {
                return ResourceManager.GetString("KnotenMax_MaxVolumen", resourceCulture);
            }
        }
        
        internal static string KnotenMax_MaxVolumen_Description {
            get {
                return ResourceManager.GetString("KnotenMax_MaxVolumen_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMax_MaxVolumen_Unit {
            get {
                return ResourceManager.GetString("KnotenMax_MaxVolumen_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenMax_Quelle {
            get {
                return ResourceManager.GetString("KnotenMax_Quelle", resourceCulture);
            }
        }
        
        internal static string KnotenMax_Quelle_Description {
            get {
                return ResourceManager.GetString("KnotenMax_Quelle_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMax_QuelleUe {
            get {
                return ResourceManager.GetString("KnotenMax_QuelleUe", resourceCulture);
            }
        }
        
        internal static string KnotenMax_QuelleUe_Description {
            get {
                return ResourceManager.GetString("KnotenMax_QuelleUe_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMax_RisoBilanzIn {
            get {
                return ResourceManager.GetString("KnotenMax_RisoBilanzIn", resourceCulture);
            }
        }
        
        internal static string KnotenMax_RisoBilanzIn_Description {
            get {
                return ResourceManager.GetString("KnotenMax_RisoBilanzIn_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMax_RisoBilanzIn_Unit {
            get {
                return ResourceManager.GetString("KnotenMax_RisoBilanzIn_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenMax_RisoBilanzInDirekt {
            get {
                return ResourceManager.GetString("KnotenMax_RisoBilanzInDirekt", resourceCulture);
            }
        }
        
        internal static string KnotenMax_RisoBilanzInDirekt_Description {
            get {
                return ResourceManager.GetString("KnotenMax_RisoBilanzInDirekt_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMax_RisoBilanzInDirekt_Unit {
            get {
                return ResourceManager.GetString("KnotenMax_RisoBilanzInDirekt_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenMax_RisoBilanzOut {
            get {
                return ResourceManager.GetString("KnotenMax_RisoBilanzOut", resourceCulture);
            }
        }
        
        internal static string KnotenMax_RisoBilanzOut_Description {
            get {
                return ResourceManager.GetString("KnotenMax_RisoBilanzOut_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMax_RisoBilanzOut_Unit {
            get {
                return ResourceManager.GetString("KnotenMax_RisoBilanzOut_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenMax_RisoBilanzOutDirekt {
            get {
                return ResourceManager.GetString("KnotenMax_RisoBilanzOutDirekt", resourceCulture);
            }
        }
        
        internal static string KnotenMax_RisoBilanzOutDirekt_Description {
            get {
                return ResourceManager.GetString("KnotenMax_RisoBilanzOutDirekt_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMax_RisoBilanzOutDirekt_Unit {
            get {
                return ResourceManager.GetString("KnotenMax_RisoBilanzOutDirekt_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenMax_RisoBilanzOutNetMax {
            get {
                return ResourceManager.GetString("KnotenMax_RisoBilanzOutNetMax", resourceCulture);
            }
        }
        
        internal static string KnotenMax_RisoBilanzOutNetMax_Description {
            get {
                return ResourceManager.GetString("KnotenMax_RisoBilanzOutNetMax_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMax_RisoBilanzOutNetMax_Unit {
            get {
                return ResourceManager.GetString("KnotenMax_RisoBilanzOutNetMax_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenMax_RisoBilanzOutNetMin {
            get {
                return ResourceManager.GetString("KnotenMax_RisoBilanzOutNetMin", resourceCulture);
            }
        }
        
        internal static string KnotenMax_RisoBilanzOutNetMin_Description {
            get {
                return ResourceManager.GetString("KnotenMax_RisoBilanzOutNetMin_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMax_RisoBilanzOutNetMin_Unit {
            get {
                return ResourceManager.GetString("KnotenMax_RisoBilanzOutNetMin_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenMax_Sohlhoehe {
            get {
                return ResourceManager.GetString("KnotenMax_Sohlhoehe", resourceCulture);
            }
        }
        
        internal static string KnotenMax_Sohlhoehe_Description {
            get {
                return ResourceManager.GetString("KnotenMax_Sohlhoehe_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMax_Sohlhoehe_Unit {
            get {
                return ResourceManager.GetString("KnotenMax_Sohlhoehe_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenMax_SummeAbfluss {
            get {
                return ResourceManager.GetString("KnotenMax_SummeAbfluss", resourceCulture);
            }
        }
        
        internal static string KnotenMax_SummeAbfluss_Description {
            get {
                return ResourceManager.GetString("KnotenMax_SummeAbfluss_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMax_SummeAbfluss_Unit {
            get {
                return ResourceManager.GetString("KnotenMax_SummeAbfluss_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenMax_SummeZufluss {
            get {
                return ResourceManager.GetString("KnotenMax_SummeZufluss", resourceCulture);
            }
        }
        
        internal static string KnotenMax_SummeZufluss_Description {
            get {
                return ResourceManager.GetString("KnotenMax_SummeZufluss_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMax_SummeZufluss_Unit {
            get {
                return ResourceManager.GetString("KnotenMax_SummeZufluss_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenMax_Ueberstaudauer {
            get {
                return ResourceManager.GetString("KnotenMax_Ueberstaudauer", resourceCulture);
            }
        }
        
        internal static string KnotenMax_Ueberstaudauer_Description {
            get {
                return ResourceManager.GetString("KnotenMax_Ueberstaudauer_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMax_Ueberstaudauer_Unit {
            get {
                return ResourceManager.GetString("KnotenMax_Ueberstaudauer_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenMax_Ueberstauvolumen {
            get {
                return ResourceManager.GetString("KnotenMax_Ueberstauvolumen", resourceCulture);
            }
        }
        
        internal static string KnotenMax_Ueberstauvolumen_Description {
            get {
                return ResourceManager.GetString("KnotenMax_Ueberstauvolumen_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMax_Ueberstauvolumen_Unit {
            get {
                return ResourceManager.GetString("KnotenMax_Ueberstauvolumen_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenMax_UeberstauvolumenAmEnde {
            get {
                return ResourceManager.GetString("KnotenMax_UeberstauvolumenAmEnde", resourceCulture);
            }
        }
        
        internal static string KnotenMax_UeberstauvolumenAmEnde_Description {
            get {
                return ResourceManager.GetString("KnotenMax_UeberstauvolumenAmEnde_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMax_UeberstauvolumenAmEnde_Unit {
            get {
                return ResourceManager.GetString("KnotenMax_UeberstauvolumenAmEnde_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenMax_Volumenfehler {
            get {
                return ResourceManager.GetString("KnotenMax_Volumenfehler", resourceCulture);
            }
        }
        
        internal static string KnotenMax_Volumenfehler_Description {
            get {
                return ResourceManager.GetString("KnotenMax_Volumenfehler_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMax_Volumenfehler_Unit {
            get {
                return ResourceManager.GetString("KnotenMax_Volumenfehler_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenMax_Wasserstand {
            get {
                return ResourceManager.GetString("KnotenMax_Wasserstand", resourceCulture);
            }
        }
        
        internal static string KnotenMax_Wasserstand_Description {
            get {
                return ResourceManager.GetString("KnotenMax_Wasserstand_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMax_Wasserstand_Unit {
            get {
                return ResourceManager.GetString("KnotenMax_Wasserstand_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenMax_ZeitpunktDurchfluss {
            get {
                return ResourceManager.GetString("KnotenMax_ZeitpunktDurchfluss", resourceCulture);
            }
        }
        
        internal static string KnotenMax_ZeitpunktDurchfluss_Description {
            get {
                return ResourceManager.GetString("KnotenMax_ZeitpunktDurchfluss_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMax_ZeitpunktUeberstauvolumen {
            get {
                return ResourceManager.GetString("KnotenMax_ZeitpunktUeberstauvolumen", resourceCulture);
            }
        }
        
        internal static string KnotenMax_ZeitpunktUeberstauvolumen_Description {
            get {
                return ResourceManager.GetString("KnotenMax_ZeitpunktUeberstauvolumen_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMax_ZeitpunktWasserstand {
            get {
                return ResourceManager.GetString("KnotenMax_ZeitpunktWasserstand", resourceCulture);
            }
        }
        
        internal static string KnotenMax_ZeitpunktWasserstand_Description {
            get {
                return ResourceManager.GetString("KnotenMax_ZeitpunktWasserstand_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMaxDB_ClassName {
            get {
                return ResourceManager.GetString("KnotenMaxDB_ClassName", resourceCulture);
            }
        }
        
        internal static string KnotenMaxDB_Description {
            get {
                return ResourceManager.GetString("KnotenMaxDB_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMaxDB_Knoten {
            get {
                return ResourceManager.GetString("KnotenMaxDB_Knoten", resourceCulture);
            }
        }
        
        internal static string KnotenMaxDB_Knoten_Description {
            get {
                return ResourceManager.GetString("KnotenMaxDB_Knoten_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMaxDB_Ueberstauvolumen {
            get {
                return ResourceManager.GetString("KnotenMaxDB_Ueberstauvolumen", resourceCulture);
            }
        }
        
        internal static string KnotenMaxDB_Ueberstauvolumen_Description {
            get {
                return ResourceManager.GetString("KnotenMaxDB_Ueberstauvolumen_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMaxDB_UeberstauvolumenAmEnde {
            get {
                return ResourceManager.GetString("KnotenMaxDB_UeberstauvolumenAmEnde", resourceCulture);
            }
        }
        
        internal static string KnotenMaxDB_UeberstauvolumenAmEnde_Description {
            get {
                return ResourceManager.GetString("KnotenMaxDB_UeberstauvolumenAmEnde_Description", resourceCulture);
            }
        }
        
        internal static string KnotenMaxDB_Wasserstand {
            get {
                return ResourceManager.GetString("KnotenMaxDB_Wasserstand", resourceCulture);
            }
        }
        
        internal static string KnotenMaxDB_Wasserstand_Description {
            get {
                return ResourceManager.GetString("KnotenMaxDB_Wasserstand_Description", resourceCulture);
            }
        }
        
        internal static string KnotenStoffLaufend_ClassName {
            get {
                return ResourceManager.GetString("KnotenStoffLaufend_ClassName", resourceCulture);
            }
        }
        
        internal static string KnotenStoffLaufend_Description {
            get {
                return ResourceManager.GetString("KnotenStoffLaufend_Description", resourceCulture);
            }
        }
        
        internal static string KnotenStoffLaufend_Knoten {
            get {
                return ResourceManager.GetString("KnotenStoffLaufend_Knoten", resourceCulture);
            }
        }
        
        internal static string KnotenStoffLaufend_Knoten_Description {
            get {
                return ResourceManager.GetString("KnotenStoffLaufend_Knoten_Description", resourceCulture);
            }
        }
        
        internal static string KnotenStoffLaufend_Konzentration {
            get {
                return ResourceManager.GetString("KnotenStoffLaufend_Konzentration", resourceCulture);
            }
        }
        
        internal static string KnotenStoffLaufend_Konzentration_Description {
            get {
                return ResourceManager.GetString("KnotenStoffLaufend_Konzentration_Description", resourceCulture);
            }
        }
        
        internal static string KnotenStoffLaufend_Konzentration_Unit {
            get {
                return ResourceManager.GetString("KnotenStoffLaufend_Konzentration_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenStoffLaufend_Stoff {
            get {
                return ResourceManager.GetString("KnotenStoffLaufend_Stoff", resourceCulture);
            }
        }
        
        internal static string KnotenStoffLaufend_Stoff_Description {
            get {
                return ResourceManager.GetString("KnotenStoffLaufend_Stoff_Description", resourceCulture);
            }
        }
        
        internal static string KnotenStoffLaufend_Zeitpunkt {
            get {
                return ResourceManager.GetString("KnotenStoffLaufend_Zeitpunkt", resourceCulture);
            }
        }
        
        internal static string KnotenStoffLaufend_Zeitpunkt_Description {
            get {
                return ResourceManager.GetString("KnotenStoffLaufend_Zeitpunkt_Description", resourceCulture);
            }
        }
        
        internal static string KnotenStoffMax_ClassName {
            get {
                return ResourceManager.GetString("KnotenStoffMax_ClassName", resourceCulture);
            }
        }
        
        internal static string KnotenStoffMax_Description {
            get {
                return ResourceManager.GetString("KnotenStoffMax_Description", resourceCulture);
            }
        }
        
        internal static string KnotenStoffMax_Fracht {
            get {
                return ResourceManager.GetString("KnotenStoffMax_Fracht", resourceCulture);
            }
        }
        
        internal static string KnotenStoffMax_Fracht_Description {
            get {
                return ResourceManager.GetString("KnotenStoffMax_Fracht_Description", resourceCulture);
            }
        }
        
        internal static string KnotenStoffMax_Fracht_Unit {
            get {
                return ResourceManager.GetString("KnotenStoffMax_Fracht_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenStoffMax_FrachtSumme {
            get {
                return ResourceManager.GetString("KnotenStoffMax_FrachtSumme", resourceCulture);
            }
        }
        
        internal static string KnotenStoffMax_FrachtSumme_Description {
            get {
                return ResourceManager.GetString("KnotenStoffMax_FrachtSumme_Description", resourceCulture);
            }
        }
        
        internal static string KnotenStoffMax_FrachtSumme_Unit {
            get {
                return ResourceManager.GetString("KnotenStoffMax_FrachtSumme_Unit", resourceCulture);
            }
        }
        
        internal static string KnotenStoffMax_Knoten {
            get {
                return ResourceManager.GetString("KnotenStoffMax_Knoten", resourceCulture);
            }
        }
        
        internal static string KnotenStoffMax_Knoten_Description {
            get {
                return ResourceManager.GetString("KnotenStoffMax_Knoten_Description", resourceCulture);
            }
        }
        
        internal static string KnotenStoffMax_Stoff {
            get {
                return ResourceManager.GetString("KnotenStoffMax_Stoff", resourceCulture);
            }
        }
        
        internal static string KnotenStoffMax_Stoff_Description {
            get {
                return ResourceManager.GetString("KnotenStoffMax_Stoff_Description", resourceCulture);
            }
        }
        
        internal static string KnotenStoffMax_Zeitpunkt {
            get {
                return ResourceManager.GetString("KnotenStoffMax_Zeitpunkt", resourceCulture);
            }
        }
    }
}

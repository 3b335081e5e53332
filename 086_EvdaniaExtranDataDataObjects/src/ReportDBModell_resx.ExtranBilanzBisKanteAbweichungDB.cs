namespace Evdania.Extran.Data.DataObjects {
    internal partial class ReportDBModell_resx {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die l/s ähnelt.
        /// </summary>
        internal static string ExtranBilanz_Zufluss2D_Unit {
            get {
                return ResourceManager.GetString("ExtranBilanz_Zufluss2D_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ExtranOption ähnelt.
        /// </summary>
        internal static string ExtranOption_ClassName {
            get {
                return ResourceManager.GetString("ExtranOption_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Repräsentiert eine Extran 8 Option ähnelt.
        /// </summary>
        internal static string ExtranOption_Description {
            get {
                return ResourceManager.GetString("ExtranOption_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Key ähnelt.
        /// </summary>
        internal static string ExtranOption_Key {
            get {
                return ResourceManager.GetString("ExtranOption_Key", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schlüsselbezeichnung ähnelt.
        /// </summary>
        internal static string ExtranOption_Key_Description {
            get {
                return ResourceManager.GetString("ExtranOption_Key_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Value ähnelt.
        /// </summary>
        internal static string ExtranOption_Value {
            get {
                return ResourceManager.GetString("ExtranOption_Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wert ähnelt.
        /// </summary>
        internal static string ExtranOption_Value_Description {
            get {
                return ResourceManager.GetString("ExtranOption_Value_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ExtranParametersatz ähnelt.
        /// </summary>
        internal static string ExtranParametersatzDO_ClassName {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Repräsentiert einen Extran 8 Parametersatz ähnelt.
        /// </summary>
        internal static string ExtranParametersatzDO_Description {
            get {
                return ResourceManager.GetString("ExtranParametersatzDO_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ExtranTestResult ähnelt.
        /// </summary>
        internal static string ExtranTestResult_ClassName {
            get {
                return ResourceManager.GetString("ExtranTestResult_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Repräsentiert ein Ergebnis eines Extran 8 Tests ähnelt.
        /// </summary>
        internal static string ExtranTestResult_Description {
            get {
                return ResourceManager.GetString("ExtranTestResult_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Key ähnelt.
        /// </summary>
        internal static string ExtranTestResult_Key {
            get {
                return ResourceManager.GetString("ExtranTestResult_Key", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schlüsselbezeichnung ähnelt.
        /// </summary>
        internal static string ExtranTestResult_Key_Description {
            get {
                return ResourceManager.GetString("ExtranTestResult_Key_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Value ähnelt.
        /// </summary>
        internal static string ExtranTestResult_Value {
            get {
                return ResourceManager.GetString("ExtranTestResult_Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wert ähnelt.
        /// </summary>
        internal static string ExtranTestResult_Value_Description {
            get {
                return ResourceManager.GetString("ExtranTestResult_Value_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ExtranZeitschritt ähnelt.
        /// </summary>
        internal static string ExtranZeitschritt_ClassName {
            get {
                return ResourceManager.GetString("ExtranZeitschritt_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Repräsentiert einen Extran 8 Zeitschritt ähnelt.
        /// </summary>
        internal static string ExtranZeitschritt_Description {
            get {
                return ResourceManager.GetString("ExtranZeitschritt_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitpunkt ähnelt.
        /// </summary>
        internal static string ExtranZeitschritt_Zeitpunkt {
            get {
                return ResourceManager.GetString("ExtranZeitschritt_Zeitpunkt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitpunkt der Zeitschrittanpassung ähnelt.
        /// </summary>
        internal static string ExtranZeitschritt_Zeitpunkt_Description {
            get {
                return ResourceManager.GetString("ExtranZeitschritt_Zeitpunkt_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZeitschrittMax ähnelt.
        /// </summary>
        internal static string ExtranZeitschritt_ZeitschrittMax {
            get {
                return ResourceManager.GetString("ExtranZeitschritt_ZeitschrittMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximaler Zeitschritt ähnelt.
        /// </summary>
        internal static string ExtranZeitschritt_ZeitschrittMax_Description {
            get {
                return ResourceManager.GetString("ExtranZeitschritt_ZeitschrittMax_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die s ähnelt.
        /// </summary>
        internal static string ExtranZeitschritt_ZeitschrittMax_Unit {
            get {
                return ResourceManager.GetString("ExtranZeitschritt_ZeitschrittMax_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZeitschrittMin ähnelt.
        /// </summary>
        internal static string ExtranZeitschritt_ZeitschrittMin {
            get {
                return ResourceManager.GetString("ExtranZeitschritt_ZeitschrittMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Minimaler Zeitschritt ähnelt.
        /// </summary>
        internal static string ExtranZeitschritt_ZeitschrittMin_Description {
            get {
                return ResourceManager.GetString("ExtranZeitschritt_ZeitschrittMin_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die s ähnelt.
        /// </summary>
        internal static string ExtranZeitschritt_ZeitschrittMin_Unit {
            get {
                return ResourceManager.GetString("ExtranZeitschritt_ZeitschrittMin_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FlaecheMaxWerteAbflussBegrenzung ähnelt.
        /// </summary>
        internal static string FlaecheMaxWerteAbflussBegrenzung_ClassName {
            get {
                return ResourceManager.GetString("FlaecheMaxWerteAbflussBegrenzung_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enthält die maximalen Werte der Flächenraumbilanzen, die auf Grund der künstlichen Begrenzung des Abflusses entstehen, welche nicht als Verluste (Standardausgabe) beziehungsweise Kontenbilanz) erfasst werden. ähnelt.
        /// </summary>
        internal static string FlaecheMaxWerteAbflussBegrenzung_Description {
            get {
                return ResourceManager.GetString("FlaecheMaxWerteAbflussBegrenzung_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Id ähnelt.
        /// </summary>
        internal static string FlaecheMaxWerteAbflussBegrenzung_Id {
            get {
                return ResourceManager.GetString("FlaecheMaxWerteAbflussBegrenzung_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schlüssel ähnelt.
        /// </summary>
        internal static string FlaecheMaxWerteAbflussBegrenzung_Id_Description {
            get {
                return ResourceManager.GetString("FlaecheMaxWerteAbflussBegrenzung_Id_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MaxVolumen ähnelt.
        /// </summary>
        internal static string FlaecheMaxWerteAbflussBegrenzung_MaxVolumen {
            get {
                return ResourceManager.GetString("FlaecheMaxWerteAbflussBegrenzung_MaxVolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximalwert ähnelt.
        /// </summary>
        internal static string FlaecheMaxWerteAbflussBegrenzung_MaxVolumen_Description {
            get {
                return ResourceManager.GetString("FlaecheMaxWerteAbflussBegrenzung_MaxVolumen_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m³ ähnelt.
        /// </summary>
        internal static string FlaecheMaxWerteAbflussBegrenzung_MaxVolumen_Unit {
            get {
                return ResourceManager.GetString("FlaecheMaxWerteAbflussBegrenzung_MaxVolumen_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name ähnelt.
        /// </summary>
        internal static string FlaecheMaxWerteAbflussBegrenzung_Name {
            get {
                return ResourceManager.GetString("FlaecheMaxWerteAbflussBegrenzung_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Teilgebietsname ähnelt.
        /// </summary>
        internal static string FlaecheMaxWerteAbflussBegrenzung_Name_Description {
            get {
                return ResourceManager.GetString("FlaecheMaxWerteAbflussBegrenzung_Name_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RestVolumen ähnelt.
        /// </summary>
        internal static string FlaecheMaxWerteAbflussBegrenzung_RestVolumen {
            get {
                return ResourceManager.GetString("FlaecheMaxWerteAbflussBegrenzung_RestVolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximalwert ähnelt.
        /// </summary>
        internal static string FlaecheMaxWerteAbflussBegrenzung_RestVolumen_Description {
            get {
                return ResourceManager.GetString("FlaecheMaxWerteAbflussBegrenzung_RestVolumen_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m³ ähnelt.
        /// </summary>
        internal static string FlaecheMaxWerteAbflussBegrenzung_RestVolumen_Unit {
            get {
                return ResourceManager.GetString("FlaecheMaxWerteAbflussBegrenzung_RestVolumen_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GwBilanz_Abfluss ähnelt.
        /// </summary>
        internal static string GwBilanz_Abfluss {
            get {
                return ResourceManager.GetString("GwBilanz_Abfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gesamter Abfluss des Grundwasserknotens ähnelt.
        /// </summary>
        internal static string GwBilanz_Abfluss_Description {
            get {
                return ResourceManager.GetString("GwBilanz_Abfluss_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m³ ähnelt.
        /// </summary>
        internal static string GwBilanz_Abfluss_Unit {
            get {
                return ResourceManager.GetString("GwBilanz_Abfluss_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GwBilanz ähnelt.
        /// </summary>
        internal static string GwBilanz_ClassName {
            get {
                return ResourceManager.GetString("GwBilanz_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die enthält die Grundwasserstände der GW-Knoten am Ende der Simulation ähnelt.
        /// </summary>
        internal static string GwBilanz_Description {
            get {
                return ResourceManager.GetString("GwBilanz_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GwBilanz_Zufluss ähnelt.
        /// </summary>
        internal static string GwBilanz_Zufluss {
            get {
                return ResourceManager.GetString("GwBilanz_Zufluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gesamtzufluss/Infiltration des Grundwasserknotens ähnelt.
        /// </summary>
        internal static string GwBilanz_Zufluss_Description {
            get {
                return ResourceManager.GetString("GwBilanz_Zufluss_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m³ ähnelt.
        /// </summary>
        internal static string GwBilanz_Zufluss_Unit {
            get {
                return ResourceManager.GetString("GwBilanz_Zufluss_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GwHaltungLaufend ähnelt.
        /// </summary>
        internal static string GwHaltungLaufend_ClassName {
            get {
                return ResourceManager.GetString("GwHaltungLaufend_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enthält die Kanten-Wasserinhalten am Ende der Simulation ähnelt.
        /// </summary>
        internal static string GwHaltungLaufend_Description {
            get {
                return ResourceManager.GetString("GwHaltungLaufend_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kante ähnelt.
        /// </summary>
        internal static string GwHaltungLaufend_Kante {
            get {
                return ResourceManager.GetString("GwHaltungLaufend_Kante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schlüssel der Kante ähnelt.
        /// </summary>
        internal static string GwHaltungLaufend_Kante_Description {
            get {
                return ResourceManager.GetString("GwHaltungLaufend_Kante_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumen ähnelt.
        /// </summary>
        internal static string GwHaltungLaufend_Volumen {
            get {
                return ResourceManager.GetString("GwHaltungLaufend_Volumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasservolumen zum Ende der Simulation ähnelt.
        /// </summary>
        internal static string GwHaltungLaufend_Volumen_Description {
            get {
                return ResourceManager.GetString("GwHaltungLaufend_Volumen_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m³ ähnelt.
        /// </summary>
        internal static string GwHaltungLaufend_Volumen_Unit {
            get {
                return ResourceManager.GetString("GwHaltungLaufend_Volumen_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitpunkt ähnelt.
        /// </summary>
        internal static string GwHaltungLaufend_Zeitpunkt {
            get {
                return ResourceManager.GetString("GwHaltungLaufend_Zeitpunkt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitpunkt der Vorhersage ähnelt.
        /// </summary>
        internal static string GwHaltungLaufend_Zeitpunkt_Description {
            get {
                return ResourceManager.GetString("GwHaltungLaufend_Zeitpunkt_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GwHaltungLaufend_Zufluss ähnelt.
        /// </summary>
        internal static string GwHaltungLaufend_Zufluss {
            get {
                return ResourceManager.GetString("GwHaltungLaufend_Zufluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zufluss zur Kante des Grundwassers ähnelt.
        /// </summary>
        internal static string GwHaltungLaufend_Zufluss_Description {
            get {
                return ResourceManager.GetString("GwHaltungLaufend_Zufluss_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m³ ähnelt.
        /// </summary>
        internal static string GwHaltungLaufend_Zufluss_Unit {
            get {
                return ResourceManager.GetString("GwHaltungLaufend_Zufluss_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GwHaltungMax_AbflussMax ähnelt.
        /// </summary>
        internal static string GwHaltungMax_AbflussMax {
            get {
                return ResourceManager.GetString("GwHaltungMax_AbflussMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximaler Q in der Kante ähnelt.
        /// </summary>
        internal static string GwHaltungMax_AbflussMax_Description {
            get {
                return ResourceManager.GetString("GwHaltungMax_AbflussMax_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GwHaltungMax_AbflussSumme ähnelt.
        /// </summary>
        internal static string GwHaltungMax_AbflussSumme {
            get {
                return ResourceManager.GetString("GwHaltungMax_AbflussSumme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Summe der Austrittsvolumens in der Kante ähnelt.
        /// </summary>
        internal static string GwHaltungMax_AbflussSumme_Description {
            get {
                return ResourceManager.GetString("GwHaltungMax_AbflussSumme_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GwHaltungMax ähnelt.
        /// </summary>
        internal static string GwHaltungMax_ClassName {
            get {
                return ResourceManager.GetString("GwHaltungMax_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die beinhaltet Maxima der Zu- und Abflüsse der Kanten des Grundwassermodells während der gesamten Simulationszeit ähnelt.
        /// </summary>
        internal static string GwHaltungMax_Description {
            get {
                return ResourceManager.GetString("GwHaltungMax_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kante ähnelt.
        /// </summary>
        internal static string GwHaltungMax_Kante {
            get {
                return ResourceManager.GetString("GwHaltungMax_Kante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kantenschlüssel ähnelt.
        /// </summary>
        internal static string GwHaltungMax_Kante_Description {
            get {
                return ResourceManager.GetString("GwHaltungMax_Kante_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GwHaltungMax_ZuflussMax ähnelt.
        /// </summary>
        internal static string GwHaltungMax_ZuflussMax {
            get {
                return ResourceManager.GetString("GwHaltungMax_ZuflussMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximaler Q aus der Kante ähnelt.
        /// </summary>
        internal static string GwHaltungMax_ZuflussMax_Description {
            get {
                return ResourceManager.GetString("GwHaltungMax_ZuflussMax_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GwHaltungMax_ZuflussSumme ähnelt.
        /// </summary>
        internal static string GwHaltungMax_ZuflussSumme {
            get {
                return ResourceManager.GetString("GwHaltungMax_ZuflussSumme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Summe der Eintrittsvolumens aus der Kante ähnelt.
        /// </summary>
        internal static string GwHaltungMax_ZuflussSumme_Description {
            get {
                return ResourceManager.GetString("GwHaltungMax_ZuflussSumme_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_AbflussAussengebiete ähnelt.
        /// </summary>
        internal static string HystemBilanz_AbflussAussengebiete {
            get {
                return ResourceManager.GetString("HystemBilanz_AbflussAussengebiete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abfluss aus Aussengebieten in den Knoten ähnelt.
        /// </summary>
        internal static string HystemBilanz_AbflussAussengebiete_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_AbflussAussengebiete_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m³ ähnelt.
        /// </summary>
        internal static string HystemBilanz_AbflussAussengebiete_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_AbflussAussengebiete_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_AbflussbeiwertKanalnetz ähnelt.
        /// </summary>
        internal static string HystemBilanz_AbflussbeiwertKanalnetz {
            get {
                return ResourceManager.GetString("HystemBilanz_AbflussbeiwertKanalnetz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ungewichteter mittlerer Abflussbeiwert im Kanalnetz ähnelt.
        /// </summary>
        internal static string HystemBilanz_AbflussbeiwertKanalnetz_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_AbflussbeiwertKanalnetz_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die - ähnelt.
        /// </summary>
        internal static string HystemBilanz_AbflussbeiwertKanalnetz_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_AbflussbeiwertKanalnetz_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_AbflussDurchlaessigeFlaeche ähnelt.
        /// </summary>
        internal static string HystemBilanz_AbflussDurchlaessigeFlaeche {
            get {
                return ResourceManager.GetString("HystemBilanz_AbflussDurchlaessigeFlaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  ähnelt.
        /// </summary>
        internal static string HystemBilanz_AbflussDurchlaessigeFlaeche_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_AbflussDurchlaessigeFlaeche_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m³ ähnelt.
        /// </summary>
        internal static string HystemBilanz_AbflussDurchlaessigeFlaeche_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_AbflussDurchlaessigeFlaeche_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_AbflussRWBs ähnelt.
        /// </summary>
        internal static string HystemBilanz_AbflussRWBs {
            get {
                return ResourceManager.GetString("HystemBilanz_AbflussRWBs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abfluss in die Dränagenknoten des RWBs ähnelt.
        /// </summary>
        internal static string HystemBilanz_AbflussRWBs_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_AbflussRWBs_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die l/(s*m) ähnelt.
        /// </summary>
        internal static string HystemBilanz_AbflussRWBs_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_AbflussRWBs_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_AbflussUndurchlaessigeFlaeche ähnelt.
        /// </summary>
        internal static string HystemBilanz_AbflussUndurchlaessigeFlaeche {
            get {
                return ResourceManager.GetString("HystemBilanz_AbflussUndurchlaessigeFlaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abfluss aus undurchlässigen Flächen ähnelt.
        /// </summary>
        internal static string HystemBilanz_AbflussUndurchlaessigeFlaeche_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_AbflussUndurchlaessigeFlaeche_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m³ ähnelt.
        /// </summary>
        internal static string HystemBilanz_AbflussUndurchlaessigeFlaeche_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_AbflussUndurchlaessigeFlaeche_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_AbflussVolRWBs ähnelt.
        /// </summary>
        internal static string HystemBilanz_AbflussVolRWBs {
            get {
                return ResourceManager.GetString("HystemBilanz_AbflussVolRWBs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abfluss in die Dränagenknoten der Volumenzellen des RWBs ähnelt.
        /// </summary>
        internal static string HystemBilanz_AbflussVolRWBs_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_AbflussVolRWBs_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m³ ähnelt.
        /// </summary>
        internal static string HystemBilanz_AbflussVolRWBs_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_AbflussVolRWBs_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_Aussengebietsflaeche ähnelt.
        /// </summary>
        internal static string HystemBilanz_Aussengebietsflaeche {
            get {
                return ResourceManager.GetString("HystemBilanz_Aussengebietsflaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aussengebietsfläche ähnelt.
        /// </summary>
        internal static string HystemBilanz_Aussengebietsflaeche_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_Aussengebietsflaeche_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m² ähnelt.
        /// </summary>
        internal static string HystemBilanz_Aussengebietsflaeche_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_Aussengebietsflaeche_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_Bruttoniederschlag ähnelt.
        /// </summary>
        internal static string HystemBilanz_Bruttoniederschlag {
            get {
                return ResourceManager.GetString("HystemBilanz_Bruttoniederschlag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bruttoniederschlag ähnelt.
        /// </summary>
        internal static string HystemBilanz_Bruttoniederschlag_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_Bruttoniederschlag_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die mm ähnelt.
        /// </summary>
        internal static string HystemBilanz_Bruttoniederschlag_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_Bruttoniederschlag_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz ähnelt.
        /// </summary>
        internal static string HystemBilanz_ClassName {
            get {
                return ResourceManager.GetString("HystemBilanz_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enthält die Resultate der Teilgebietsbilanzen (Bilanzfenster) ähnelt.
        /// </summary>
        internal static string HystemBilanz_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_DurchlaessigeFlaeche ähnelt.
        /// </summary>
        internal static string HystemBilanz_DurchlaessigeFlaeche {
            get {
                return ResourceManager.GetString("HystemBilanz_DurchlaessigeFlaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchlässige Fläche ähnelt.
        /// </summary>
        internal static string HystemBilanz_DurchlaessigeFlaeche_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_DurchlaessigeFlaeche_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m² ähnelt.
        /// </summary>
        internal static string HystemBilanz_DurchlaessigeFlaeche_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_DurchlaessigeFlaeche_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_Gesamtabfluss ähnelt.
        /// </summary>
        internal static string HystemBilanz_Gesamtabfluss {
            get {
                return ResourceManager.GetString("HystemBilanz_Gesamtabfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m³ ähnelt.
        /// </summary>
        internal static string HystemBilanz_Gesamtabfluss_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_Gesamtabfluss_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gesamtabfluss ähnelt.
        /// </summary>
        internal static string HystemBilanz_Gesamtabfluss_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_Gesamtabfluss_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_Gesamtflaeche ähnelt.
        /// </summary>
        internal static string HystemBilanz_Gesamtflaeche {
            get {
                return ResourceManager.GetString("HystemBilanz_Gesamtflaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gesamtfläche ähnelt.
        /// </summary>
        internal static string HystemBilanz_Gesamtflaeche_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_Gesamtflaeche_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m² ähnelt.
        /// </summary>
        internal static string HystemBilanz_Gesamtflaeche_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_Gesamtflaeche_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_NutzungRWB ähnelt.
        /// </summary>
        internal static string HystemBilanz_NutzungRWB {
            get {
                return ResourceManager.GetString("HystemBilanz_NutzungRWB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nutzung ähnelt.
        /// </summary>
        internal static string HystemBilanz_NutzungRWB_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_NutzungRWB_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m³/s ähnelt.
        /// </summary>
        internal static string HystemBilanz_NutzungRWB_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_NutzungRWB_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_Restvolumen ähnelt.
        /// </summary>
        internal static string HystemBilanz_Restvolumen {
            get {
                return ResourceManager.GetString("HystemBilanz_Restvolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Restvolumen ähnelt.
        /// </summary>
        internal static string HystemBilanz_Restvolumen_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_Restvolumen_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m³ ähnelt.
        /// </summary>
        internal static string HystemBilanz_Restvolumen_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_Restvolumen_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_SimulationEnde ähnelt.
        /// </summary>
        internal static string HystemBilanz_SimulationEnde {
            get {
                return ResourceManager.GetString("HystemBilanz_SimulationEnde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ende der Gesamtgebietsbilanzrechung ähnelt.
        /// </summary>
        internal static string HystemBilanz_SimulationEnde_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_SimulationEnde_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_Startvolumen ähnelt.
        /// </summary>
        internal static string HystemBilanz_Startvolumen {
            get {
                return ResourceManager.GetString("HystemBilanz_Startvolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Start der Gesamtgebietsbilanzrechung ähnelt.
        /// </summary>
        internal static string HystemBilanz_Startvolumen_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_Startvolumen_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m³ ähnelt.
        /// </summary>
        internal static string HystemBilanz_Startvolumen_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_Startvolumen_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_UeberlaufOberflRWBs ähnelt.
        /// </summary>
        internal static string HystemBilanz_UeberlaufOberflRWBs {
            get {
                return ResourceManager.GetString("HystemBilanz_UeberlaufOberflRWBs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überflüsse an der Oberfläche ähnelt.
        /// </summary>
        internal static string HystemBilanz_UeberlaufOberflRWBs_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_UeberlaufOberflRWBs_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die l/(s*m²) ähnelt.
        /// </summary>
        internal static string HystemBilanz_UeberlaufOberflRWBs_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_UeberlaufOberflRWBs_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_UeberlaufOberflVolRWBs ähnelt.
        /// </summary>
        internal static string HystemBilanz_UeberlaufOberflVolRWBs {
            get {
                return ResourceManager.GetString("HystemBilanz_UeberlaufOberflVolRWBs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überflüsse an der Oberfläche ähnelt.
        /// </summary>
        internal static string HystemBilanz_UeberlaufOberflVolRWBs_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_UeberlaufOberflVolRWBs_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m³ ähnelt.
        /// </summary>
        internal static string HystemBilanz_UeberlaufOberflVolRWBs_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_UeberlaufOberflVolRWBs_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_UndurchlaessigeFlaeche ähnelt.
        /// </summary>
        internal static string HystemBilanz_UndurchlaessigeFlaeche {
            get {
                return ResourceManager.GetString("HystemBilanz_UndurchlaessigeFlaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Undurchlässige Fläche ähnelt.
        /// </summary>
        internal static string HystemBilanz_UndurchlaessigeFlaeche_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_UndurchlaessigeFlaeche_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m² ähnelt.
        /// </summary>
        internal static string HystemBilanz_UndurchlaessigeFlaeche_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_UndurchlaessigeFlaeche_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_VerdunstungBef ähnelt.
        /// </summary>
        internal static string HystemBilanz_VerdunstungBef {
            get {
                return ResourceManager.GetString("HystemBilanz_VerdunstungBef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verdunstug der befestigten Flächen ähnelt.
        /// </summary>
        internal static string HystemBilanz_VerdunstungBef_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_VerdunstungBef_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m³ ähnelt.
        /// </summary>
        internal static string HystemBilanz_VerdunstungBef_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_VerdunstungBef_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_VerdunstungRWB ähnelt.
        /// </summary>
        internal static string HystemBilanz_VerdunstungRWB {
            get {
                return ResourceManager.GetString("HystemBilanz_VerdunstungRWB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verdunstung des RWBs ähnelt.
        /// </summary>
        internal static string HystemBilanz_VerdunstungRWB_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_VerdunstungRWB_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m³ ähnelt.
        /// </summary>
        internal static string HystemBilanz_VerdunstungRWB_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_VerdunstungRWB_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_VerdunstungUnbef ähnelt.
        /// </summary>
        internal static string HystemBilanz_VerdunstungUnbef {
            get {
                return ResourceManager.GetString("HystemBilanz_VerdunstungUnbef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verdunstung der unbefestigten Flächen ähnelt.
        /// </summary>
        internal static string HystemBilanz_VerdunstungUnbef_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_VerdunstungUnbef_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m³ ähnelt.
        /// </summary>
        internal static string HystemBilanz_VerdunstungUnbef_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_VerdunstungUnbef_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_VerlusteSchneeRaeumung ähnelt.
        /// </summary>
        internal static string HystemBilanz_VerlusteSchneeRaeumung {
            get {
                return ResourceManager.GetString("HystemBilanz_VerlusteSchneeRaeumung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumenverluste der Knoten durch den Abtrag von Schneewasser ähnelt.
        /// </summary>
        internal static string HystemBilanz_VerlusteSchneeRaeumung_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_VerlusteSchneeRaeumung_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  ähnelt.
        /// </summary>
        internal static string HystemBilanz_VerlusteSchneeRaeumung_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_VerlusteSchneeRaeumung_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_VerlusteSonstigBef ähnelt.
        /// </summary>
        internal static string HystemBilanz_VerlusteSonstigBef {
            get {
                return ResourceManager.GetString("HystemBilanz_VerlusteSonstigBef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumenverluste der Knoten durch Aufnahme von Nässe beim Abfluß i.B. von der befestigten Fläche ähnelt.
        /// </summary>
        internal static string HystemBilanz_VerlusteSonstigBef_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_VerlusteSonstigBef_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m³ ähnelt.
        /// </summary>
        internal static string HystemBilanz_VerlusteSonstigBef_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_VerlusteSonstigBef_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_VerlusteSonstigUnbef ähnelt.
        /// </summary>
        internal static string HystemBilanz_VerlusteSonstigUnbef {
            get {
                return ResourceManager.GetString("HystemBilanz_VerlusteSonstigUnbef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumenverluste der Knoten durch Aufnahme von Nässe beim Abfluß i.B. von der unbefestigten Fläche ähnelt.
        /// </summary>
        internal static string HystemBilanz_VerlusteSonstigUnbef_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_VerlusteSonstigUnbef_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  ähnelt.
        /// </summary>
        internal static string HystemBilanz_VerlusteSonstigUnbef_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_VerlusteSonstigUnbef_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_VerlusteVolSchneeRaeumung ähnelt.
        /// </summary>
        internal static string HystemBilanz_VerlusteVolSchneeRaeumung {
            get {
                return ResourceManager.GetString("HystemBilanz_VerlusteVolSchneeRaeumung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumenverluste der Knoten durch den Abtrag von Schneewasser ähnelt.
        /// </summary>
        internal static string HystemBilanz_VerlusteVolSchneeRaeumung_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_VerlusteVolSchneeRaeumung_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m³ ähnelt.
        /// </summary>
        internal static string HystemBilanz_VerlusteVolSchneeRaeumung_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_VerlusteVolSchneeRaeumung_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_VersickerungRWB ähnelt.
        /// </summary>
        internal static string HystemBilanz_VersickerungRWB {
            get {
                return ResourceManager.GetString("HystemBilanz_VersickerungRWB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Versickerung des RWBs ähnelt.
        /// </summary>
        internal static string HystemBilanz_VersickerungRWB_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_VersickerungRWB_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m³ ähnelt.
        /// </summary>
        internal static string HystemBilanz_VersickerungRWB_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_VersickerungRWB_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_VersickerungUnbef ähnelt.
        /// </summary>
        internal static string HystemBilanz_VersickerungUnbef {
            get {
                return ResourceManager.GetString("HystemBilanz_VersickerungUnbef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Versickerung der unbefestigten Flächen ähnelt.
        /// </summary>
        internal static string HystemBilanz_VersickerungUnbef_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_VersickerungUnbef_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m³ ähnelt.
        /// </summary>
        internal static string HystemBilanz_VersickerungUnbef_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_VersickerungUnbef_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_VersickerungVolRWBs ähnelt.
        /// </summary>
        internal static string HystemBilanz_VersickerungVolRWBs {
            get {
                return ResourceManager.GetString("HystemBilanz_VersickerungVolRWBs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Versickerung der Volumenzellen des RWBs ähnelt.
        /// </summary>
        internal static string HystemBilanz_VersickerungVolRWBs_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_VersickerungVolRWBs_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m³ ähnelt.
        /// </summary>
        internal static string HystemBilanz_VersickerungVolRWBs_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_VersickerungVolRWBs_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_ZuflussRWBs ähnelt.
        /// </summary>
        internal static string HystemBilanz_ZuflussRWBs {
            get {
                return ResourceManager.GetString("HystemBilanz_ZuflussRWBs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zufluss in die Einstaugrenze des RWBs ähnelt.
        /// </summary>
        internal static string HystemBilanz_ZuflussRWBs_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_ZuflussRWBs_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die l/(s*m) ähnelt.
        /// </summary>
        internal static string HystemBilanz_ZuflussRWBs_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_ZuflussRWBs_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HystemBilanz_ZuflussVolRWBs ähnelt.
        /// </summary>
        internal static string HystemBilanz_ZuflussVolRWBs {
            get {
                return ResourceManager.GetString("HystemBilanz_ZuflussVolRWBs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zufluss in die Einstaugrenze des RWBs ähnelt.
        /// </summary>
        internal static string HystemBilanz_ZuflussVolRWBs_Description {
            get {
                return ResourceManager.GetString("HystemBilanz_ZuflussVolRWBs_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m³ ähnelt.
        /// </summary>
        internal static string HystemBilanz_ZuflussVolRWBs_Unit {
            get {
                return ResourceManager.GetString("HystemBilanz_ZuflussVolRWBs_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EvdaniaObjekt ähnelt.
        /// </summary>
        internal static string EvdaniaObjektDO_ClassName {
            get {
                return ResourceManager.GetString("EvdaniaObjektDO_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jedes gespeicherte Objekt hat einen Name, Kommentar und ein letztes Änderungsdatum ähnelt.
        /// </summary>
        internal static string EvdaniaObjektDO_Description {
            get {
                return ResourceManager.GetString("EvdaniaObjektDO_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kommentar ähnelt.
        /// </summary>
        internal static string EvdaniaObjektDO_Kommentar {
            get {
                return ResourceManager.GetString("EvdaniaObjektDO_Kommentar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jedes gespeicherte Objekt kann zusätzlich einen Kommentar, falls benötigt, enthalten. ähnelt.
        /// </summary>
        internal static string EvdaniaObjektDO_Kommentar_Description {
            get {
                return ResourceManager.GetString("EvdaniaObjektDO_Kommentar_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LastModified ähnelt.
        /// </summary>
        internal static string EvdaniaObjektDO_LastModified {
            get {
                return ResourceManager.GetString("EvdaniaObjektDO_LastModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Letztes Modifikationsdatum ähnelt.
        /// </summary>
        internal static string EvdaniaObjektDO_LastModified_Description {
            get {
                return ResourceManager.GetString("EvdaniaObjektDO_LastModified_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name ähnelt.
        /// </summary>
        internal static string EvdaniaObjektDO_Name {
            get {
                return ResourceManager.GetString("EvdaniaObjektDO_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name ähnelt.
        /// </summary>
        internal static string EvdaniaObjektDO_Name_Description {
            get {
                return ResourceManager.GetString("EvdaniaObjektDO_Name_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die KanteAbweichung ähnelt.
        /// </summary>
        internal static string KanteAbweichungDB_ClassName {
            get {
                return ResourceManager.GetString("KanteAbweichungDB_ClassName", resourceCulture);
            }
        }
    }
}

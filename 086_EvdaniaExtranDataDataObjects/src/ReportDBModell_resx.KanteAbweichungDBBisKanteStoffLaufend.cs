namespace Evdania.Extran.Data.DataObjects {
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    internal partial class ReportDBModell_resx {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteAbweichungDB_Description {
            get {
                return ResourceManager.GetString("KanteAbweichungDB_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kante ähnelt.
        /// </summary>
        internal static string KanteAbweichungDB_Kante {
            get {
                return ResourceManager.GetString("KanteAbweichungDB_Kante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteAbweichungDB_Kante_Description {
            get {
                return ResourceManager.GetString("KanteAbweichungDB_Kante_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nash-Sutcliffe ähnelt.
        /// </summary>
        internal static string KanteAbweichungDB_NashSutcliffe {
            get {
                return ResourceManager.GetString("KanteAbweichungDB_NashSutcliffe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteAbweichungDB_NashSutcliffe_Description {
            get {
                return ResourceManager.GetString("KanteAbweichungDB_NashSutcliffe_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die R2 ähnelt.
        /// </summary>
        internal static string KanteAbweichungDB_R2 {
            get {
                return ResourceManager.GetString("KanteAbweichungDB_R2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteAbweichungDB_R2_Description {
            get {
                return ResourceManager.GetString("KanteAbweichungDB_R2_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumendifferenz ähnelt.
        /// </summary>
        internal static string KanteAbweichungDB_Volumendifferenz {
            get {
                return ResourceManager.GetString("KanteAbweichungDB_Volumendifferenz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteAbweichungDB_Volumendifferenz_Description {
            get {
                return ResourceManager.GetString("KanteAbweichungDB_Volumendifferenz_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die KanteAuslastung ähnelt.
        /// </summary>
        internal static string KanteLaufend_Auslastung {
            get {
                return ResourceManager.GetString("KanteLaufend_Auslastung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auslastung Gesamtabfluss ähnelt.
        /// </summary>
        internal static string KanteLaufend_Auslastung_Description {
            get {
                return ResourceManager.GetString("KanteLaufend_Auslastung_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die KanteLaufend ähnelt.
        /// </summary>
        internal static string KanteLaufend_ClassName {
            get {
                return ResourceManager.GetString("KanteLaufend_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Laufender Zeitschritt ähnelt.
        /// </summary>
        internal static string KanteLaufend_Description {
            get {
                return ResourceManager.GetString("KanteLaufend_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchfluss ähnelt.
        /// </summary>
        internal static string KanteLaufend_Durchfluss {
            get {
                return ResourceManager.GetString("KanteLaufend_Durchfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchfluss ähnelt.
        /// </summary>
        internal static string KanteLaufend_Durchfluss_Description {
            get {
                return ResourceManager.GetString("KanteLaufend_Durchfluss_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die l/s ähnelt.
        /// </summary>
        internal static string KanteLaufend_Durchfluss_Unit {
            get {
                return ResourceManager.GetString("KanteLaufend_Durchfluss_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fließart ähnelt.
        /// </summary>
        internal static string KanteLaufend_FlowClass {
            get {
                return ResourceManager.GetString("KanteLaufend_FlowClass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Art des Fließens ähnelt.
        /// </summary>
        internal static string KanteLaufend_FlowClass_Description {
            get {
                return ResourceManager.GetString("KanteLaufend_FlowClass_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Froude-Zahl ähnelt.
        /// </summary>
        internal static string KanteLaufend_Froude {
            get {
                return ResourceManager.GetString("KanteLaufend_Froude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Froudezahl ähnelt.
        /// </summary>
        internal static string KanteLaufend_Froude_Description {
            get {
                return ResourceManager.GetString("KanteLaufend_Froude_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geschwindigkeit ähnelt.
        /// </summary>
        internal static string KanteLaufend_Geschwindigkeit {
            get {
                return ResourceManager.GetString("KanteLaufend_Geschwindigkeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geschwindigkeit ähnelt.
        /// </summary>
        internal static string KanteLaufend_Geschwindigkeit_Description {
            get {
                return ResourceManager.GetString("KanteLaufend_Geschwindigkeit_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m/s ähnelt.
        /// </summary>
        internal static string KanteLaufend_Geschwindigkeit_Unit {
            get {
                return ResourceManager.GetString("KanteLaufend_Geschwindigkeit_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kante ähnelt.
        /// </summary>
        internal static string KanteLaufend_Kante {
            get {
                return ResourceManager.GetString("KanteLaufend_Kante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteLaufend_Kante_Description {
            get {
                return ResourceManager.GetString("KanteLaufend_Kante_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rückstauverhältnis ähnelt.
        /// </summary>
        internal static string KanteLaufend_Rueckstauverhaeltnis {
            get {
                return ResourceManager.GetString("KanteLaufend_Rueckstauverhaeltnis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rückstauverhältnis h_unten/h_oben ähnelt.
        /// </summary>
        internal static string KanteLaufend_Rueckstauverhaeltnis_Description {
            get {
                return ResourceManager.GetString("KanteLaufend_Rueckstauverhaeltnis_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zustand ähnelt.
        /// </summary>
        internal static string KanteLaufend_Status {
            get {
                return ResourceManager.GetString("KanteLaufend_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zustand ähnelt.
        /// </summary>
        internal static string KanteLaufend_Status_Description {
            get {
                return ResourceManager.GetString("KanteLaufend_Status_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstand ähnelt.
        /// </summary>
        internal static string KanteLaufend_Wasserstand {
            get {
                return ResourceManager.GetString("KanteLaufend_Wasserstand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstand ähnelt.
        /// </summary>
        internal static string KanteLaufend_Wasserstand_Description {
            get {
                return ResourceManager.GetString("KanteLaufend_Wasserstand_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstand am Kantenanfang ähnelt.
        /// </summary>
        internal static string KanteLaufend_WasserstandOben {
            get {
                return ResourceManager.GetString("KanteLaufend_WasserstandOben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstand am Kantenanfang ähnelt.
        /// </summary>
        internal static string KanteLaufend_WasserstandOben_Description {
            get {
                return ResourceManager.GetString("KanteLaufend_WasserstandOben_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m ähnelt.
        /// </summary>
        internal static string KanteLaufend_WasserstandOben_Unit {
            get {
                return ResourceManager.GetString("KanteLaufend_WasserstandOben_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstand am Kantenende ähnelt.
        /// </summary>
        internal static string KanteLaufend_WasserstandUnten {
            get {
                return ResourceManager.GetString("KanteLaufend_WasserstandUnten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstand am Kantenende ähnelt.
        /// </summary>
        internal static string KanteLaufend_WasserstandUnten_Description {
            get {
                return ResourceManager.GetString("KanteLaufend_WasserstandUnten_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m ähnelt.
        /// </summary>
        internal static string KanteLaufend_WasserstandUnten_Unit {
            get {
                return ResourceManager.GetString("KanteLaufend_WasserstandUnten_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitpunkt ähnelt.
        /// </summary>
        internal static string KanteLaufend_Zeitpunkt {
            get {
                return ResourceManager.GetString("KanteLaufend_Zeitpunkt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitpunkt ähnelt.
        /// </summary>
        internal static string KanteLaufend_Zeitpunkt_Description {
            get {
                return ResourceManager.GetString("KanteLaufend_Zeitpunkt_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahl Zeitschritte über Max Abfluss ähnelt.
        /// </summary>
        internal static string KanteMax_AnzahlZeitkritisch {
            get {
                return ResourceManager.GetString("KanteMax_AnzahlZeitkritisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahl Zeitschritte über max Abfluss ähnelt.
        /// </summary>
        internal static string KanteMax_AnzahlZeitkritisch_Description {
            get {
                return ResourceManager.GetString("KanteMax_AnzahlZeitkritisch_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rückstauverhältnis max ähnelt.
        /// </summary>
        internal static string KanteMax_AuslastungWasserOben {
            get {
                return ResourceManager.GetString("KanteMax_AuslastungWasserOben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rückstauverhältnis max h_oben/(Profilhöhe+GOK) ähnelt.
        /// </summary>
        internal static string KanteMax_AuslastungWasserOben_Description {
            get {
                return ResourceManager.GetString("KanteMax_AuslastungWasserOben_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m ähnelt.
        /// </summary>
        internal static string KanteMax_AuslastungWasserOben_Unit {
            get {
                return ResourceManager.GetString("KanteMax_AuslastungWasserOben_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rückstauverhältnis min ähnelt.
        /// </summary>
        internal static string KanteMax_AuslastungWasserUnten {
            get {
                return ResourceManager.GetString("KanteMax_AuslastungWasserUnten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rückstauverhältnis min h_unten/(Profilhöhe+GOK) ähnelt.
        /// </summary>
        internal static string KanteMax_AuslastungWasserUnten_Description {
            get {
                return ResourceManager.GetString("KanteMax_AuslastungWasserUnten_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m ähnelt.
        /// </summary>
        internal static string KanteMax_AuslastungWasserUnten_Unit {
            get {
                return ResourceManager.GetString("KanteMax_AuslastungWasserUnten_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die KanteMax ähnelt.
        /// </summary>
        internal static string KanteMax_ClassName {
            get {
                return ResourceManager.GetString("KanteMax_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximale Zustandswerte einer Kante ähnelt.
        /// </summary>
        internal static string KanteMax_Description {
            get {
                return ResourceManager.GetString("KanteMax_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchfluss_max_l/s ähnelt.
        /// </summary>
        internal static string KanteMax_Durchfluss {
            get {
                return ResourceManager.GetString("KanteMax_Durchfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMax_Durchfluss_Description {
            get {
                return ResourceManager.GetString("KanteMax_Durchfluss_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die l/s ähnelt.
        /// </summary>
        internal static string KanteMax_Durchfluss_Unit {
            get {
                return ResourceManager.GetString("KanteMax_Durchfluss_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchfluss_max_l/s ähnelt.
        /// </summary>
        internal static string KanteMax_DurchflussTrocken {
            get {
                return ResourceManager.GetString("KanteMax_DurchflussTrocken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_Trocken zum Zeitpunkt des max. Abflusses ähnelt.
        /// </summary>
        internal static string KanteMax_DurchflussTrocken_Description {
            get {
                return ResourceManager.GetString("KanteMax_DurchflussTrocken_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die l/s ähnelt.
        /// </summary>
        internal static string KanteMax_DurchflussTrocken_Unit {
            get {
                return ResourceManager.GetString("KanteMax_DurchflussTrocken_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Froude-Zahl_min ähnelt.
        /// </summary>
        internal static string KanteMax_Froude {
            get {
                return ResourceManager.GetString("KanteMax_Froude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMax_Froude_Description {
            get {
                return ResourceManager.GetString("KanteMax_Froude_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ganglinien-Dauer ähnelt.
        /// </summary>
        internal static string KanteMax_GanglinieDauer {
            get {
                return ResourceManager.GetString("KanteMax_GanglinieDauer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dauer der Ganglinie über volle Einstauhöhe des Ganglinienprofils ähnelt.
        /// </summary>
        internal static string KanteMax_GanglinieDauer_Description {
            get {
                return ResourceManager.GetString("KanteMax_GanglinieDauer_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die s ähnelt.
        /// </summary>
        internal static string KanteMax_GanglinieDauer_Unit {
            get {
                return ResourceManager.GetString("KanteMax_GanglinieDauer_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ganglinienvolumen ähnelt.
        /// </summary>
        internal static string KanteMax_GanglinieVolumen {
            get {
                return ResourceManager.GetString("KanteMax_GanglinieVolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gesamtwasservolumen auf der Ganglinie im Zeitraum der analysierten Simulation ähnelt.
        /// </summary>
        internal static string KanteMax_GanglinieVolumen_Description {
            get {
                return ResourceManager.GetString("KanteMax_GanglinieVolumen_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m³ ähnelt.
        /// </summary>
        internal static string KanteMax_GanglinieVolumen_Unit {
            get {
                return ResourceManager.GetString("KanteMax_GanglinieVolumen_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximal_Geschwindigkeit ähnelt.
        /// </summary>
        internal static string KanteMax_Geschwindigkeit {
            get {
                return ResourceManager.GetString("KanteMax_Geschwindigkeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMax_Geschwindigkeit_Description {
            get {
                return ResourceManager.GetString("KanteMax_Geschwindigkeit_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m/s ähnelt.
        /// </summary>
        internal static string KanteMax_Geschwindigkeit_Unit {
            get {
                return ResourceManager.GetString("KanteMax_Geschwindigkeit_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ist Sonderbauwerk ähnelt.
        /// </summary>
        internal static string KanteMax_IstSonderbauwerk {
            get {
                return ResourceManager.GetString("KanteMax_IstSonderbauwerk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMax_IstSonderbauwerk_Description {
            get {
                return ResourceManager.GetString("KanteMax_IstSonderbauwerk_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kante ähnelt.
        /// </summary>
        internal static string KanteMax_Kante {
            get {
                return ResourceManager.GetString("KanteMax_Kante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMax_Kante_Description {
            get {
                return ResourceManager.GetString("KanteMax_Kante_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die L_Simulation ähnelt.
        /// </summary>
        internal static string KanteMax_LaengeSimulation {
            get {
                return ResourceManager.GetString("KanteMax_LaengeSimulation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMax_LaengeSimulation_Description {
            get {
                return ResourceManager.GetString("KanteMax_LaengeSimulation_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m ähnelt.
        /// </summary>
        internal static string KanteMax_LaengeSimulation_Unit {
            get {
                return ResourceManager.GetString("KanteMax_LaengeSimulation_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilhöhe ähnelt.
        /// </summary>
        internal static string KanteMax_Profilhoehe {
            get {
                return ResourceManager.GetString("KanteMax_Profilhoehe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMax_Profilhoehe_Description {
            get {
                return ResourceManager.GetString("KanteMax_Profilhoehe_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m ähnelt.
        /// </summary>
        internal static string KanteMax_Profilhoehe_Unit {
            get {
                return ResourceManager.GetString("KanteMax_Profilhoehe_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RelativOben ähnelt.
        /// </summary>
        internal static string KanteMax_RelativOben {
            get {
                return ResourceManager.GetString("KanteMax_RelativOben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMax_RelativOben_Description {
            get {
                return ResourceManager.GetString("KanteMax_RelativOben_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RelativUnten ähnelt.
        /// </summary>
        internal static string KanteMax_RelativUnten {
            get {
                return ResourceManager.GetString("KanteMax_RelativUnten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMax_RelativUnten_Description {
            get {
                return ResourceManager.GetString("KanteMax_RelativUnten_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rueckstauverhaeltnis_max ähnelt.
        /// </summary>
        internal static string KanteMax_Rueckstauverhaeltnis {
            get {
                return ResourceManager.GetString("KanteMax_Rueckstauverhaeltnis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMax_Rueckstauverhaeltnis_Description {
            get {
                return ResourceManager.GetString("KanteMax_Rueckstauverhaeltnis_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stabilitaets_Index ähnelt.
        /// </summary>
        internal static string KanteMax_StabilitaetsIndex {
            get {
                return ResourceManager.GetString("KanteMax_StabilitaetsIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMax_StabilitaetsIndex_Description {
            get {
                return ResourceManager.GetString("KanteMax_StabilitaetsIndex_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wandschubspannung ähnelt.
        /// </summary>
        internal static string KanteMax_Wandschubspannung {
            get {
                return ResourceManager.GetString("KanteMax_Wandschubspannung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die gemittelte Wandschubspannung auf der Kante ähnelt.
        /// </summary>
        internal static string KanteMax_Wandschubspannung_Description {
            get {
                return ResourceManager.GetString("KanteMax_Wandschubspannung_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die N/m² ähnelt.
        /// </summary>
        internal static string KanteMax_Wandschubspannung_Unit {
            get {
                return ResourceManager.GetString("KanteMax_Wandschubspannung_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wandschubspannung_min ähnelt.
        /// </summary>
        internal static string KanteMax_WandschubspannungMin {
            get {
                return ResourceManager.GetString("KanteMax_WandschubspannungMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die minimale Wandschubspannung auf der Kante ähnelt.
        /// </summary>
        internal static string KanteMax_WandschubspannungMin_Description {
            get {
                return ResourceManager.GetString("KanteMax_WandschubspannungMin_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die N/m² ähnelt.
        /// </summary>
        internal static string KanteMax_WandschubspannungMin_Unit {
            get {
                return ResourceManager.GetString("KanteMax_WandschubspannungMin_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstand ähnelt.
        /// </summary>
        internal static string KanteMax_Wasserstand {
            get {
                return ResourceManager.GetString("KanteMax_Wasserstand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMax_Wasserstand_Description {
            get {
                return ResourceManager.GetString("KanteMax_Wasserstand_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m ähnelt.
        /// </summary>
        internal static string KanteMax_Wasserstand_Unit {
            get {
                return ResourceManager.GetString("KanteMax_Wasserstand_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstand am Kantenanfang ähnelt.
        /// </summary>
        internal static string KanteMax_WasserstandOben {
            get {
                return ResourceManager.GetString("KanteMax_WasserstandOben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m_ü_NN ähnelt.
        /// </summary>
        internal static string KanteMax_WasserstandOben_Description {
            get {
                return ResourceManager.GetString("KanteMax_WasserstandOben_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m ähnelt.
        /// </summary>
        internal static string KanteMax_WasserstandOben_Unit {
            get {
                return ResourceManager.GetString("KanteMax_WasserstandOben_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstand am Kantenende ähnelt.
        /// </summary>
        internal static string KanteMax_WasserstandUnten {
            get {
                return ResourceManager.GetString("KanteMax_WasserstandUnten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m_ü_NN ähnelt.
        /// </summary>
        internal static string KanteMax_WasserstandUnten_Description {
            get {
                return ResourceManager.GetString("KanteMax_WasserstandUnten_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m ähnelt.
        /// </summary>
        internal static string KanteMax_WasserstandUnten_Unit {
            get {
                return ResourceManager.GetString("KanteMax_WasserstandUnten_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die h_vol_oben ähnelt.
        /// </summary>
        internal static string KanteMax_WasserUnterGOKOben {
            get {
                return ResourceManager.GetString("KanteMax_WasserUnterGOKOben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wassertiefe von Wasserspiegel unter GOK am Kantenanfang ähnelt.
        /// </summary>
        internal static string KanteMax_WasserUnterGOKOben_Description {
            get {
                return ResourceManager.GetString("KanteMax_WasserUnterGOKOben_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m ähnelt.
        /// </summary>
        internal static string KanteMax_WasserUnterGOKOben_Unit {
            get {
                return ResourceManager.GetString("KanteMax_WasserUnterGOKOben_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die h_vol_unten ähnelt.
        /// </summary>
        internal static string KanteMax_WasserUnterGOKUnten {
            get {
                return ResourceManager.GetString("KanteMax_WasserUnterGOKUnten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wassertiefe von Wasserspiegel unter GOK am Kantenende ähnelt.
        /// </summary>
        internal static string KanteMax_WasserUnterGOKUnten_Description {
            get {
                return ResourceManager.GetString("KanteMax_WasserUnterGOKUnten_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m ähnelt.
        /// </summary>
        internal static string KanteMax_WasserUnterGOKUnten_Unit {
            get {
                return ResourceManager.GetString("KanteMax_WasserUnterGOKUnten_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeit_Ablagerung_mit ähnelt.
        /// </summary>
        internal static string KanteMax_ZeitMitAblagerung {
            get {
                return ResourceManager.GetString("KanteMax_ZeitMitAblagerung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeit das die Kante Ablagerungen enthält ähnelt.
        /// </summary>
        internal static string KanteMax_ZeitMitAblagerung_Description {
            get {
                return ResourceManager.GetString("KanteMax_ZeitMitAblagerung_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die s ähnelt.
        /// </summary>
        internal static string KanteMax_ZeitMitAblagerung_Unit {
            get {
                return ResourceManager.GetString("KanteMax_ZeitMitAblagerung_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeit_Ablagerung_mit_% ähnelt.
        /// </summary>
        internal static string KanteMax_ZeitMitAblagerungProzent {
            get {
                return ResourceManager.GetString("KanteMax_ZeitMitAblagerungProzent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeit das die Kante Ablagerungen enthält, in % der Gesamtdauer ähnelt.
        /// </summary>
        internal static string KanteMax_ZeitMitAblagerungProzent_Description {
            get {
                return ResourceManager.GetString("KanteMax_ZeitMitAblagerungProzent_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die % ähnelt.
        /// </summary>
        internal static string KanteMax_ZeitMitAblagerungProzent_Unit {
            get {
                return ResourceManager.GetString("KanteMax_ZeitMitAblagerungProzent_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeit_Ablagerung_ohne ähnelt.
        /// </summary>
        internal static string KanteMax_ZeitOhneAblagerung {
            get {
                return ResourceManager.GetString("KanteMax_ZeitOhneAblagerung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeit das die Kante keine Ablagerungen enthält ähnelt.
        /// </summary>
        internal static string KanteMax_ZeitOhneAblagerung_Description {
            get {
                return ResourceManager.GetString("KanteMax_ZeitOhneAblagerung_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die s ähnelt.
        /// </summary>
        internal static string KanteMax_ZeitOhneAblagerung_Unit {
            get {
                return ResourceManager.GetString("KanteMax_ZeitOhneAblagerung_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZeitpunktMaximalerDurchfluss ähnelt.
        /// </summary>
        internal static string KanteMax_ZeitpunktDurchfluss {
            get {
                return ResourceManager.GetString("KanteMax_ZeitpunktDurchfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMax_ZeitpunktDurchfluss_Description {
            get {
                return ResourceManager.GetString("KanteMax_ZeitpunktDurchfluss_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZeitpunktMaßgeblicherDurchfluss ähnelt.
        /// </summary>
        internal static string KanteMax_ZeitpunktGeschwindigkeit {
            get {
                return ResourceManager.GetString("KanteMax_ZeitpunktGeschwindigkeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMax_ZeitpunktGeschwindigkeit_Description {
            get {
                return ResourceManager.GetString("KanteMax_ZeitpunktGeschwindigkeit_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitp_max_OW ähnelt.
        /// </summary>
        internal static string KanteMax_ZeitpunktWasserstandOben {
            get {
                return ResourceManager.GetString("KanteMax_ZeitpunktWasserstandOben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMax_ZeitpunktWasserstandOben_Description {
            get {
                return ResourceManager.GetString("KanteMax_ZeitpunktWasserstandOben_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitp_max_UW ähnelt.
        /// </summary>
        internal static string KanteMax_ZeitpunktWasserstandUnten {
            get {
                return ResourceManager.GetString("KanteMax_ZeitpunktWasserstandUnten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMax_ZeitpunktWasserstandUnten_Description {
            get {
                return ResourceManager.GetString("KanteMax_ZeitpunktWasserstandUnten_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die KanteMax ähnelt.
        /// </summary>
        internal static string KanteMaxDB_ClassName {
            get {
                return ResourceManager.GetString("KanteMaxDB_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Längsschnittdarstellung der maximalen Zustandswerte ähnelt.
        /// </summary>
        internal static string KanteMaxDB_Description {
            get {
                return ResourceManager.GetString("KanteMaxDB_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMaxDB_Durchfluss {
            get {
                return ResourceManager.GetString("KanteMaxDB_Durchfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMaxDB_Durchfluss_Description {
            get {
                return ResourceManager.GetString("KanteMaxDB_Durchfluss_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ganglinienvolumen ähnelt.
        /// </summary>
        internal static string KanteMaxDB_GanglinieVolumen {
            get {
                return ResourceManager.GetString("KanteMaxDB_GanglinieVolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ähnelt.
        /// </summary>
        internal static string KanteMaxDB_GanglinieVolumen_Description {
            get {
                return ResourceManager.GetString("KanteMaxDB_GanglinieVolumen_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kante ähnelt.
        /// </summary>
        internal static string KanteMaxDB_Kante {
            get {
                return ResourceManager.GetString("KanteMaxDB_Kante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMaxDB_Kante_Description {
            get {
                return ResourceManager.GetString("KanteMaxDB_Kante_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMaxDB_Wasserstand {
            get {
                return ResourceManager.GetString("KanteMaxDB_Wasserstand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMaxDB_Wasserstand_Description {
            get {
                return ResourceManager.GetString("KanteMaxDB_Wasserstand_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die KanteAuslastung ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_Auslastung {
            get {
                return ResourceManager.GetString("KanteMaxZebev_Auslastung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auslastung Gesamtabfluss ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_Auslastung_Description {
            get {
                return ResourceManager.GetString("KanteMaxZebev_Auslastung_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BerechneteBreite ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_BerechneteBreite {
            get {
                return ResourceManager.GetString("KanteMaxZebev_BerechneteBreite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Breite auf der Kante aus Abgleich von Ist- und Regenentwässerung ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_BerechneteBreite_Description {
            get {
                return ResourceManager.GetString("KanteMaxZebev_BerechneteBreite_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BerechneteHöhe ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_BerechneteHoehe {
            get {
                return ResourceManager.GetString("KanteMaxZebev_BerechneteHoehe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Höhe auf der Kante nach dem Bisection Verfahren (Regenentwässerung) ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_BerechneteHoehe_Description {
            get {
                return ResourceManager.GetString("KanteMaxZebev_BerechneteHoehe_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die KanteMaxZebev ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_ClassName {
            get {
                return ResourceManager.GetString("KanteMaxZebev_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximale Zebev-Daten ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_Description {
            get {
                return ResourceManager.GetString("KanteMaxZebev_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fliesszeit ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_Fliesszeit {
            get {
                return ResourceManager.GetString("KanteMaxZebev_Fliesszeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fließzeit in die Kante ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_Fliesszeit_Description {
            get {
                return ResourceManager.GetString("KanteMaxZebev_Fliesszeit_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fliesszeit_Summe ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_FliesszeitSumme {
            get {
                return ResourceManager.GetString("KanteMaxZebev_FliesszeitSumme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_FliesszeitSumme_Description {
            get {
                return ResourceManager.GetString("KanteMaxZebev_FliesszeitSumme_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geschwindigkeit ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_Geschwindigkeit {
            get {
                return ResourceManager.GetString("KanteMaxZebev_Geschwindigkeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geschwindigkeit nach dem Manningansatz ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_Geschwindigkeit_Description {
            get {
                return ResourceManager.GetString("KanteMaxZebev_Geschwindigkeit_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hoehe ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_Hoehe {
            get {
                return ResourceManager.GetString("KanteMaxZebev_Hoehe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Höhe auf der Kante aus Abgleich von Ist- und Regenentwässerung ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_Hoehe_Description {
            get {
                return ResourceManager.GetString("KanteMaxZebev_Hoehe_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die hydraulischer_Radius ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_HydraulischerRadius {
            get {
                return ResourceManager.GetString("KanteMaxZebev_HydraulischerRadius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die hydraulischen Radius aktuell ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_HydraulischerRadius_Description {
            get {
                return ResourceManager.GetString("KanteMaxZebev_HydraulischerRadius_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kante ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_Kante {
            get {
                return ResourceManager.GetString("KanteMaxZebev_Kante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_Kante_Description {
            get {
                return ResourceManager.GetString("KanteMaxZebev_Kante_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Laenge ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_Laenge {
            get {
                return ResourceManager.GetString("KanteMaxZebev_Laenge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die aktuelle Laenge der Kante ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_Laenge_Description {
            get {
                return ResourceManager.GetString("KanteMaxZebev_Laenge_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PsiS ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_PsiS {
            get {
                return ResourceManager.GetString("KanteMaxZebev_PsiS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_PsiS_Description {
            get {
                return ResourceManager.GetString("KanteMaxZebev_PsiS_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QAbfluss ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_QAbfluss {
            get {
                return ResourceManager.GetString("KanteMaxZebev_QAbfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abfluss ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_QAbfluss_Description {
            get {
                return ResourceManager.GetString("KanteMaxZebev_QAbfluss_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QRegen ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_QRegen {
            get {
                return ResourceManager.GetString("KanteMaxZebev_QRegen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenabfluss ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_QRegen_Description {
            get {
                return ResourceManager.GetString("KanteMaxZebev_QRegen_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QRegen_Summe ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_QRegenSumme {
            get {
                return ResourceManager.GetString("KanteMaxZebev_QRegenSumme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_QRegenSumme_Description {
            get {
                return ResourceManager.GetString("KanteMaxZebev_QRegenSumme_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QSchmutz ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_QSchmutz {
            get {
                return ResourceManager.GetString("KanteMaxZebev_QSchmutz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schmutzabfluss ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_QSchmutz_Description {
            get {
                return ResourceManager.GetString("KanteMaxZebev_QSchmutz_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QSchmutz_Summe ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_QSchmutzSumme {
            get {
                return ResourceManager.GetString("KanteMaxZebev_QSchmutzSumme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_QSchmutzSumme_Description {
            get {
                return ResourceManager.GetString("KanteMaxZebev_QSchmutzSumme_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ReihenfolgeNr ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_ReihenfolgeNr {
            get {
                return ResourceManager.GetString("KanteMaxZebev_ReihenfolgeNr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reihenfolgenummer ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_ReihenfolgeNr_Description {
            get {
                return ResourceManager.GetString("KanteMaxZebev_ReihenfolgeNr_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitbeiwert ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_Zeitbeiwert {
            get {
                return ResourceManager.GetString("KanteMaxZebev_Zeitbeiwert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteMaxZebev_Zeitbeiwert_Description {
            get {
                return ResourceManager.GetString("KanteMaxZebev_Zeitbeiwert_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die StoffKanteLaufend ähnelt.
        /// </summary>
        internal static string KanteStoffLaufend_ClassName {
            get {
                return ResourceManager.GetString("KanteStoffLaufend_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoff-Zeitschritt ähnelt.
        /// </summary>
        internal static string KanteStoffLaufend_Description {
            get {
                return ResourceManager.GetString("KanteStoffLaufend_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kante ähnelt.
        /// </summary>
        internal static string KanteStoffLaufend_Kante {
            get {
                return ResourceManager.GetString("KanteStoffLaufend_Kante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteStoffLaufend_Kante_Description {
            get {
                return ResourceManager.GetString("KanteStoffLaufend_Kante_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Konzentration ähnelt.
        /// </summary>
        internal static string KanteStoffLaufend_Konzentration {
            get {
                return ResourceManager.GetString("KanteStoffLaufend_Konzentration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Konzentration ähnelt.
        /// </summary>
        internal static string KanteStoffLaufend_Konzentration_Description {
            get {
                return ResourceManager.GetString("KanteStoffLaufend_Konzentration_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die mg/l ähnelt.
        /// </summary>
        internal static string KanteStoffLaufend_Konzentration_Unit {
            get {
                return ResourceManager.GetString("KanteStoffLaufend_Konzentration_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoff ähnelt.
        /// </summary>
        internal static string KanteStoffLaufend_Stoff {
            get {
                return ResourceManager.GetString("KanteStoffLaufend_Stoff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %R% ähnelt.
        /// </summary>
        internal static string KanteStoffLaufend_Stoff_Description {
            get {
                return ResourceManager.GetString("KanteStoffLaufend_Stoff_Description", resourceCulture);
            }
        }
    }
}

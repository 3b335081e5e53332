namespace Evdania.Extran.Data.DataObjects {
    internal partial class ExtranDataModel_resx {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Steuerschacht ähnelt.
        /// </summary>
        internal static string PumpeDO_Steuerschacht {
            get {
                return ResourceManager.GetString("PumpeDO_Steuerschacht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ItemMustNotBeNull ähnelt.
        /// </summary>
        internal static string PumpeDO_Steuerschacht_ConditionValidator1 {
            get {
                return ResourceManager.GetString("PumpeDO_Steuerschacht_ConditionValidator1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Steuerschacht ähnelt.
        /// </summary>
        internal static string PumpeDO_Steuerschacht_Description {
            get {
                return ResourceManager.GetString("PumpeDO_Steuerschacht_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tabelle ähnelt.
        /// </summary>
        internal static string PumpeDO_Tabelle {
            get {
                return ResourceManager.GetString("PumpeDO_Tabelle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Child_ItemCountIsGreaterThanOrEqualTo ähnelt.
        /// </summary>
        internal static string PumpeDO_Tabelle_ConditionValidator1 {
            get {
                return ResourceManager.GetString("PumpeDO_Tabelle_ConditionValidator1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PropertyNotUniqueInList ähnelt.
        /// </summary>
        internal static string PumpeDO_Tabelle_ConditionValidator2 {
            get {
                return ResourceManager.GetString("PumpeDO_Tabelle_ConditionValidator2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PropertyNotUniqueInList ähnelt.
        /// </summary>
        internal static string PumpeDO_Tabelle_ConditionValidator3 {
            get {
                return ResourceManager.GetString("PumpeDO_Tabelle_ConditionValidator3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PropertyNotUniqueInList ähnelt.
        /// </summary>
        internal static string PumpeDO_Tabelle_ConditionValidator4 {
            get {
                return ResourceManager.GetString("PumpeDO_Tabelle_ConditionValidator4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PropertyNotUniqueInList ähnelt.
        /// </summary>
        internal static string PumpeDO_Tabelle_ConditionValidator5 {
            get {
                return ResourceManager.GetString("PumpeDO_Tabelle_ConditionValidator5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NotOverlapping ähnelt.
        /// </summary>
        internal static string PumpeDO_Tabelle_ConditionValidator6 {
            get {
                return ResourceManager.GetString("PumpeDO_Tabelle_ConditionValidator6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NotOverlapping ähnelt.
        /// </summary>
        internal static string PumpeDO_Tabelle_ConditionValidator7 {
            get {
                return ResourceManager.GetString("PumpeDO_Tabelle_ConditionValidator7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tabelle ähnelt.
        /// </summary>
        internal static string PumpeDO_Tabelle_Description {
            get {
                return ResourceManager.GetString("PumpeDO_Tabelle_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Runter ähnelt.
        /// </summary>
        internal static string PumpeDO_TabelleRunter {
            get {
                return ResourceManager.GetString("PumpeDO_TabelleRunter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Runter ähnelt.
        /// </summary>
        internal static string PumpeDO_TabelleRunter_Description {
            get {
                return ResourceManager.GetString("PumpeDO_TabelleRunter_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Runter Id ähnelt.
        /// </summary>
        internal static string PumpeDO_TabelleRunterId {
            get {
                return ResourceManager.GetString("PumpeDO_TabelleRunterId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Runter Id ähnelt.
        /// </summary>
        internal static string PumpeDO_TabelleRunterId_Description {
            get {
                return ResourceManager.GetString("PumpeDO_TabelleRunterId_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string PumpeDO_Typ {
            get {
                return ResourceManager.GetString("PumpeDO_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PropertyNotUniqueInList ähnelt.
        /// </summary>
        internal static string PumpeDO_Typ_ConditionValidator1 {
            get {
                return ResourceManager.GetString("PumpeDO_Typ_ConditionValidator1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ForeignKey_RuleTakesPlaceOnlyIfThereISSupervisor ähnelt.
        /// </summary>
        internal static string PumpeDO_Typ_ConditionValidator2 {
            get {
                return ResourceManager.GetString("PumpeDO_Typ_ConditionValidator2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ForeignKey_RuleTakesPlaceOnlyIfThereISSupervisor ähnelt.
        /// </summary>
        internal static string PumpeDO_Typ_ConditionValidator3 {
            get {
                return ResourceManager.GetString("PumpeDO_Typ_ConditionValidator3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string PumpeDO_Typ_Description {
            get {
                return ResourceManager.GetString("PumpeDO_Typ_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tabelle ähnelt.
        /// </summary>
        internal static string PumpeTabelleDO_ClassName {
            get {
                return ResourceManager.GetString("PumpeTabelleDO_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Laufzeit ähnelt.
        /// </summary>
        internal static string PumpeTabelleDO_Dauer {
            get {
                return ResourceManager.GetString("PumpeTabelleDO_Dauer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Laufzeit ähnelt.
        /// </summary>
        internal static string PumpeTabelleDO_Dauer_Description {
            get {
                return ResourceManager.GetString("PumpeTabelleDO_Dauer_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die s ähnelt.
        /// </summary>
        internal static string PumpeTabelleDO_Dauer_Unit {
            get {
                return ResourceManager.GetString("PumpeTabelleDO_Dauer_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Instationäre Dauerschleife ähnelt.
        /// </summary>
        internal static string PumpeTabelleDO_Description {
            get {
                return ResourceManager.GetString("PumpeTabelleDO_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leistung ähnelt.
        /// </summary>
        internal static string PumpeTabelleDO_Leistung {
            get {
                return ResourceManager.GetString("PumpeTabelleDO_Leistung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leistung ähnelt.
        /// </summary>
        internal static string PumpeTabelleDO_Leistung_Description {
            get {
                return ResourceManager.GetString("PumpeTabelleDO_Leistung_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die l/s ähnelt.
        /// </summary>
        internal static string PumpeTabelleDO_Leistung_Unit {
            get {
                return ResourceManager.GetString("PumpeTabelleDO_Leistung_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pumpe ähnelt.
        /// </summary>
        internal static string PumpeTabelleDO_Pumpe {
            get {
                return ResourceManager.GetString("PumpeTabelleDO_Pumpe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pumpe ähnelt.
        /// </summary>
        internal static string PumpeTabelleDO_Pumpe_Description {
            get {
                return ResourceManager.GetString("PumpeTabelleDO_Pumpe_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumen ähnelt.
        /// </summary>
        internal static string PumpeTabelleDO_Volumen {
            get {
                return ResourceManager.GetString("PumpeTabelleDO_Volumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumen ähnelt.
        /// </summary>
        internal static string PumpeTabelleDO_Volumen_Description {
            get {
                return ResourceManager.GetString("PumpeTabelleDO_Volumen_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m³ ähnelt.
        /// </summary>
        internal static string PumpeTabelleDO_Volumen_Unit {
            get {
                return ResourceManager.GetString("PumpeTabelleDO_Volumen_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstand ähnelt.
        /// </summary>
        internal static string PumpeTabelleDO_Wasserstand {
            get {
                return ResourceManager.GetString("PumpeTabelleDO_Wasserstand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstand ähnelt.
        /// </summary>
        internal static string PumpeTabelleDO_Wasserstand_Description {
            get {
                return ResourceManager.GetString("PumpeTabelleDO_Wasserstand_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m ähnelt.
        /// </summary>
        internal static string PumpeTabelleDO_Wasserstand_Unit {
            get {
                return ResourceManager.GetString("PumpeTabelleDO_Wasserstand_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aenderungsmass ähnelt.
        /// </summary>
        internal static string QReglerDO_Aenderungsmass {
            get {
                return ResourceManager.GetString("QReglerDO_Aenderungsmass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aenderungsmass ähnelt.
        /// </summary>
        internal static string QReglerDO_Aenderungsmass_Description {
            get {
                return ResourceManager.GetString("QReglerDO_Aenderungsmass_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die l/s ähnelt.
        /// </summary>
        internal static string QReglerDO_Aenderungsmass_Unit {
            get {
                return ResourceManager.GetString("QReglerDO_Aenderungsmass_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QReglerDO ähnelt.
        /// </summary>
        internal static string QReglerDO_ClassName {
            get {
                return ResourceManager.GetString("QReglerDO_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WasserstandIstUeberwachung deaktiviert ähnelt.
        /// </summary>
        internal static string QReglerDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("QReglerDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q Regler ähnelt.
        /// </summary>
        internal static string QReglerDO_Description {
            get {
                return ResourceManager.GetString("QReglerDO_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximum ähnelt.
        /// </summary>
        internal static string QReglerDO_Maximum {
            get {
                return ResourceManager.GetString("QReglerDO_Maximum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximum ähnelt.
        /// </summary>
        internal static string QReglerDO_Maximum_Description {
            get {
                return ResourceManager.GetString("QReglerDO_Maximum_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die l/s ähnelt.
        /// </summary>
        internal static string QReglerDO_Maximum_Unit {
            get {
                return ResourceManager.GetString("QReglerDO_Maximum_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximaler Rückfluss ähnelt.
        /// </summary>
        internal static string QReglerDO_MaxRueckfluss {
            get {
                return ResourceManager.GetString("QReglerDO_MaxRueckfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximaler Rückfluss ähnelt.
        /// </summary>
        internal static string QReglerDO_MaxRueckfluss_Description {
            get {
                return ResourceManager.GetString("QReglerDO_MaxRueckfluss_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die l/s ähnelt.
        /// </summary>
        internal static string QReglerDO_MaxRueckfluss_Unit {
            get {
                return ResourceManager.GetString("QReglerDO_MaxRueckfluss_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximaler Rückfluss wie Durchfluss ähnelt.
        /// </summary>
        internal static string QReglerDO_MaxRueckflussWieDurchfluss {
            get {
                return ResourceManager.GetString("QReglerDO_MaxRueckflussWieDurchfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximaler Rückfluss wie Durchfluss ähnelt.
        /// </summary>
        internal static string QReglerDO_MaxRueckflussWieDurchfluss_Description {
            get {
                return ResourceManager.GetString("QReglerDO_MaxRueckflussWieDurchfluss_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sollwert ähnelt.
        /// </summary>
        internal static string QReglerDO_Sollwert {
            get {
                return ResourceManager.GetString("QReglerDO_Sollwert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sollwert ähnelt.
        /// </summary>
        internal static string QReglerDO_Sollwert_Description {
            get {
                return ResourceManager.GetString("QReglerDO_Sollwert_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die l/s ähnelt.
        /// </summary>
        internal static string QReglerDO_Sollwert_Unit {
            get {
                return ResourceManager.GetString("QReglerDO_Sollwert_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RandbedingungDO ähnelt.
        /// </summary>
        internal static string RandbedingungDO_ClassName {
            get {
                return ResourceManager.GetString("RandbedingungDO_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ItemMustNotBeNull ähnelt.
        /// </summary>
        internal static string RandbedingungDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("RandbedingungDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Randbedingung ähnelt.
        /// </summary>
        internal static string RandbedingungDO_Description {
            get {
                return ResourceManager.GetString("RandbedingungDO_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geometrie ähnelt.
        /// </summary>
        internal static string RandbedingungDO_Geometry {
            get {
                return ResourceManager.GetString("RandbedingungDO_Geometry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Definiert die räumliche Lage oder räumliche Verteilung der ... ähnelt.
        /// </summary>
        internal static string RandbedingungDO_Geometry_Description {
            get {
                return ResourceManager.GetString("RandbedingungDO_Geometry_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Segmentklasse ähnelt.
        /// </summary>
        internal static string RandbedingungDO_Segmentklasse {
            get {
                return ResourceManager.GetString("RandbedingungDO_Segmentklasse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kennung für Segmentklasse ähnelt.
        /// </summary>
        internal static string RandbedingungDO_Segmentklasse_Description {
            get {
                return ResourceManager.GetString("RandbedingungDO_Segmentklasse_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktiv ähnelt.
        /// </summary>
        internal static string RegelDO_Aktiv {
            get {
                return ResourceManager.GetString("RegelDO_Aktiv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktiv ähnelt.
        /// </summary>
        internal static string RegelDO_Aktiv_Description {
            get {
                return ResourceManager.GetString("RegelDO_Aktiv_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regel ähnelt.
        /// </summary>
        internal static string RegelDO_ClassName {
            get {
                return ResourceManager.GetString("RegelDO_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Betätigungskriterium für Wehr, einen Pumpenschacht oder eine Zu ähnelt.
        /// </summary>
        internal static string RegelDO_Description {
            get {
                return ResourceManager.GetString("RegelDO_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Inhalt ähnelt.
        /// </summary>
        internal static string RegelDO_Inhalt {
            get {
                return ResourceManager.GetString("RegelDO_Inhalt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RegelDO_Inhalt ähnelt.
        /// </summary>
        internal static string RegelDO_Inhalt_ConditionValidator1 {
            get {
                return ResourceManager.GetString("RegelDO_Inhalt_ConditionValidator1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Inhalt ähnelt.
        /// </summary>
        internal static string RegelDO_Inhalt_Description {
            get {
                return ResourceManager.GetString("RegelDO_Inhalt_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Priorität ähnelt.
        /// </summary>
        internal static string RegelDO_Prioritaet {
            get {
                return ResourceManager.GetString("RegelDO_Prioritaet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reihenfolge, in der die Reglern ausgeführt Wird ähnelt.
        /// </summary>
        internal static string RegelDO_Prioritaet_Description {
            get {
                return ResourceManager.GetString("RegelDO_Prioritaet_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BitmapObj ähnelt.
        /// </summary>
        internal static string RegenrasterBildDO_BitmapObj {
            get {
                return ResourceManager.GetString("RegenrasterBildDO_BitmapObj", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitmap-Objekt ähnelt.
        /// </summary>
        internal static string RegenrasterBildDO_BitmapObj_Description {
            get {
                return ResourceManager.GetString("RegenrasterBildDO_BitmapObj_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RegenrasterBildDO ähnelt.
        /// </summary>
        internal static string RegenrasterBildDO_ClassName {
            get {
                return ResourceManager.GetString("RegenrasterBildDO_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicher der Rasterzellen als Bitmap ähnelt.
        /// </summary>
        internal static string RegenrasterBildDO_Description {
            get {
                return ResourceManager.GetString("RegenrasterBildDO_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beginn ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Beginn {
            get {
                return ResourceManager.GetString("RegenrasterDO_Beginn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Startzeitpunkt für den Regenschreiberbetrieb ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Beginn_Description {
            get {
                return ResourceManager.GetString("RegenrasterDO_Beginn_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenraster ähnelt.
        /// </summary>
        internal static string RegenrasterDO_ClassName {
            get {
                return ResourceManager.GetString("RegenrasterDO_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NotBeNullAndNotWhiteSpace ähnelt.
        /// </summary>
        internal static string RegenrasterDO_CV_ConditionClassValidator3 {
            get {
                return ResourceManager.GetString("RegenrasterDO_CV_ConditionClassValidator3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LargerThanOrEqualTo ähnelt.
        /// </summary>
        internal static string RegenrasterDO_CV_ConditionClassValidator4 {
            get {
                return ResourceManager.GetString("RegenrasterDO_CV_ConditionClassValidator4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LargerThanOrEqualTo ähnelt.
        /// </summary>
        internal static string RegenrasterDO_CV_ConditionClassValidator5 {
            get {
                return ResourceManager.GetString("RegenrasterDO_CV_ConditionClassValidator5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datenherkunft ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Datenherkunft {
            get {
                return ResourceManager.GetString("RegenrasterDO_Datenherkunft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RegenrasterDO_Datenherkunft ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Datenherkunft_ConditionValidator1 {
            get {
                return ResourceManager.GetString("RegenrasterDO_Datenherkunft_ConditionValidator1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datenherkunft ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Datenherkunft_Description {
            get {
                return ResourceManager.GetString("RegenrasterDO_Datenherkunft_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenraster ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Description {
            get {
                return ResourceManager.GetString("RegenrasterDO_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DisplayRegenraster ähnelt.
        /// </summary>
        internal static string RegenrasterDO_DisplayRegenraster {
            get {
                return ResourceManager.GetString("RegenrasterDO_DisplayRegenraster", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Displayanzeige im Netzplan ähnelt.
        /// </summary>
        internal static string RegenrasterDO_DisplayRegenraster_Description {
            get {
                return ResourceManager.GetString("RegenrasterDO_DisplayRegenraster_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die End ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Ende {
            get {
                return ResourceManager.GetString("RegenrasterDO_Ende", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Endzeitpunkt für den Regenschreiberbetrieb ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Ende_Description {
            get {
                return ResourceManager.GetString("RegenrasterDO_Ende_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Extension ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Extension {
            get {
                return ResourceManager.GetString("RegenrasterDO_Extension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausdehnung in X- und Y-Richtung ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Extension_Description {
            get {
                return ResourceManager.GetString("RegenrasterDO_Extension_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die km ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Extension_Unit {
            get {
                return ResourceManager.GetString("RegenrasterDO_Extension_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Faktor Regenhoehen ähnelt.
        /// </summary>
        internal static string RegenrasterDO_FaktorRegenhoehen {
            get {
                return ResourceManager.GetString("RegenrasterDO_FaktorRegenhoehen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aufmaßfaktor für die quantitative Auswertung in Extran ähnelt.
        /// </summary>
        internal static string RegenrasterDO_FaktorRegenhoehen_Description {
            get {
                return ResourceManager.GetString("RegenrasterDO_FaktorRegenhoehen_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Klassenanzahl ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Klassenanzahl {
            get {
                return ResourceManager.GetString("RegenrasterDO_Klassenanzahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ungefähr ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Klassenanzahl_Description {
            get {
                return ResourceManager.GetString("RegenrasterDO_Klassenanzahl_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Koordinatenreferenzsystem ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Koordinatenreferenzsystem {
            get {
                return ResourceManager.GetString("RegenrasterDO_Koordinatenreferenzsystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Koordinatenreferenzsystem ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Koordinatenreferenzsystem_Description {
            get {
                return ResourceManager.GetString("RegenrasterDO_Koordinatenreferenzsystem_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OffsetToUTC ähnelt.
        /// </summary>
        internal static string RegenrasterDO_OffsetToUTC {
            get {
                return ResourceManager.GetString("RegenrasterDO_OffsetToUTC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitdifferenz zu UTC ähnelt.
        /// </summary>
        internal static string RegenrasterDO_OffsetToUTC_Description {
            get {
                return ResourceManager.GetString("RegenrasterDO_OffsetToUTC_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Radarstandort ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Radarstandort {
            get {
                return ResourceManager.GetString("RegenrasterDO_Radarstandort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Radarstandort ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Radarstandort_Description {
            get {
                return ResourceManager.GetString("RegenrasterDO_Radarstandort_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RegensummeGewMittel ähnelt.
        /// </summary>
        internal static string RegenrasterDO_RegensummeGewMittel {
            get {
                return ResourceManager.GetString("RegenrasterDO_RegensummeGewMittel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die flächengewichtete Regensumme über der gesamte Regenrasterfläch ähnelt.
        /// </summary>
        internal static string RegenrasterDO_RegensummeGewMittel_Description {
            get {
                return ResourceManager.GetString("RegenrasterDO_RegensummeGewMittel_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die mm ähnelt.
        /// </summary>
        internal static string RegenrasterDO_RegensummeGewMittel_Unit {
            get {
                return ResourceManager.GetString("RegenrasterDO_RegensummeGewMittel_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RegensummeMax ähnelt.
        /// </summary>
        internal static string RegenrasterDO_RegensummeMax {
            get {
                return ResourceManager.GetString("RegenrasterDO_RegensummeMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die max. Regensumme ähnelt.
        /// </summary>
        internal static string RegenrasterDO_RegensummeMax_Description {
            get {
                return ResourceManager.GetString("RegenrasterDO_RegensummeMax_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die mm ähnelt.
        /// </summary>
        internal static string RegenrasterDO_RegensummeMax_Unit {
            get {
                return ResourceManager.GetString("RegenrasterDO_RegensummeMax_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regensumme ähnelt.
        /// </summary>
        internal static string RegenrasterDO_RegensummeMittel {
            get {
                return ResourceManager.GetString("RegenrasterDO_RegensummeMittel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Niederschlagssumme über der gesamte Regenrasterfläche ähnelt.
        /// </summary>
        internal static string RegenrasterDO_RegensummeMittel_Description {
            get {
                return ResourceManager.GetString("RegenrasterDO_RegensummeMittel_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die mm ähnelt.
        /// </summary>
        internal static string RegenrasterDO_RegensummeMittel_Unit {
            get {
                return ResourceManager.GetString("RegenrasterDO_RegensummeMittel_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reihen ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Reihen {
            get {
                return ResourceManager.GetString("RegenrasterDO_Reihen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahl der Zeilen im Regenraster ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Reihen_Description {
            get {
                return ResourceManager.GetString("RegenrasterDO_Reihen_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RepoType ähnelt.
        /// </summary>
        internal static string RegenrasterDO_RepoType {
            get {
                return ResourceManager.GetString("RegenrasterDO_RepoType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherort der Regenrasterbilder ähnelt.
        /// </summary>
        internal static string RegenrasterDO_RepoType_Description {
            get {
                return ResourceManager.GetString("RegenrasterDO_RepoType_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Spalten ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Spalten {
            get {
                return ResourceManager.GetString("RegenrasterDO_Spalten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahl der Spalten im Regenraster ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Spalten_Description {
            get {
                return ResourceManager.GetString("RegenrasterDO_Spalten_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verzeichnispfad ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Verzeichnispfad {
            get {
                return ResourceManager.GetString("RegenrasterDO_Verzeichnispfad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RegenrasterDO_Verzeichnispfad ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Verzeichnispfad_ConditionValidator1 {
            get {
                return ResourceManager.GetString("RegenrasterDO_Verzeichnispfad_ConditionValidator1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RegenrasterDO_Verzeichnispfad ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Verzeichnispfad_ConditionValidator2 {
            get {
                return ResourceManager.GetString("RegenrasterDO_Verzeichnispfad_ConditionValidator2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RegenrasterDO_Verzeichnispfad ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Verzeichnispfad_ConditionValidator3 {
            get {
                return ResourceManager.GetString("RegenrasterDO_Verzeichnispfad_ConditionValidator3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RegenrasterDO_Verzeichnispfad ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Verzeichnispfad_ConditionValidator4 {
            get {
                return ResourceManager.GetString("RegenrasterDO_Verzeichnispfad_ConditionValidator4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RegenrasterDO_Verzeichnispfad ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Verzeichnispfad_ConditionValidator5 {
            get {
                return ResourceManager.GetString("RegenrasterDO_Verzeichnispfad_ConditionValidator5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verzeichnis, das die Rasterzellendateien enthält ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Verzeichnispfad_Description {
            get {
                return ResourceManager.GetString("RegenrasterDO_Verzeichnispfad_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die X-Koordinate ähnelt.
        /// </summary>
        internal static string RegenrasterDO_X_Koordinate {
            get {
                return ResourceManager.GetString("RegenrasterDO_X_Koordinate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Koordinaten des &quot;Startpunkts&quot; der Zellen (oben links in EXTRAN) ähnelt.
        /// </summary>
        internal static string RegenrasterDO_X_Koordinate_Description {
            get {
                return ResourceManager.GetString("RegenrasterDO_X_Koordinate_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m ähnelt.
        /// </summary>
        internal static string RegenrasterDO_X_Koordinate_Unit {
            get {
                return ResourceManager.GetString("RegenrasterDO_X_Koordinate_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die X-Verschiebung ähnelt.
        /// </summary>
        internal static string RegenrasterDO_X_Verschiebung {
            get {
                return ResourceManager.GetString("RegenrasterDO_X_Verschiebung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verschiebung der Quelldaten in X-Richtung ähnelt.
        /// </summary>
        internal static string RegenrasterDO_X_Verschiebung_Description {
            get {
                return ResourceManager.GetString("RegenrasterDO_X_Verschiebung_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m ähnelt.
        /// </summary>
        internal static string RegenrasterDO_X_Verschiebung_Unit {
            get {
                return ResourceManager.GetString("RegenrasterDO_X_Verschiebung_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Y-Koordinate ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Y_Koordinate {
            get {
                return ResourceManager.GetString("RegenrasterDO_Y_Koordinate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Koordinaten des  &quot;Startpunkts&quot; der Zellen (oben links in EXTRAN) ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Y_Koordinate_Description {
            get {
                return ResourceManager.GetString("RegenrasterDO_Y_Koordinate_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Y_Koordinate_Unit {
            get {
                return ResourceManager.GetString("RegenrasterDO_Y_Koordinate_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Y-Verschiebung ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Y_Verschiebung {
            get {
                return ResourceManager.GetString("RegenrasterDO_Y_Verschiebung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verschiebung der Quelldaten in Y-Richtung ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Y_Verschiebung_Description {
            get {
                return ResourceManager.GetString("RegenrasterDO_Y_Verschiebung_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Y_Verschiebung_Unit {
            get {
                return ResourceManager.GetString("RegenrasterDO_Y_Verschiebung_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zellengroesse ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Zellengroesse {
            get {
                return ResourceManager.GetString("RegenrasterDO_Zellengroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zellengröße als Kompromiss zwischen räumlicher Auflösung ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Zellengroesse_Description {
            get {
                return ResourceManager.GetString("RegenrasterDO_Zellengroesse_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m ähnelt.
        /// </summary>
        internal static string RegenrasterDO_Zellengroesse_Unit {
            get {
                return ResourceManager.GetString("RegenrasterDO_Zellengroesse_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RegenrasterSummeDO ähnelt.
        /// </summary>
        internal static string RegenrasterSummeDO_ClassName {
            get {
                return ResourceManager.GetString("RegenrasterSummeDO_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VH-Regenrasterliste ähnelt.
        /// </summary>
        internal static string RegenrasterSummeDO_Description {
            get {
                return ResourceManager.GetString("RegenrasterSummeDO_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Liste der Regenraster ähnelt.
        /// </summary>
        internal static string RegenrasterSummeDO_Inhalt {
            get {
                return ResourceManager.GetString("RegenrasterSummeDO_Inhalt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Inhalt des VH-Regenrasterlisten ähnelt.
        /// </summary>
        internal static string RegenrasterSummeDO_Inhalt_Description {
            get {
                return ResourceManager.GetString("RegenrasterSummeDO_Inhalt_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MinCol ähnelt.
        /// </summary>
        internal static string RegenrasterSummeDO_MinCol {
            get {
                return ResourceManager.GetString("RegenrasterSummeDO_MinCol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximale Anzahl der Spalten einer Regenrasterdatei ähnelt.
        /// </summary>
        internal static string RegenrasterSummeDO_MinCol_Description {
            get {
                return ResourceManager.GetString("RegenrasterSummeDO_MinCol_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MinRow ähnelt.
        /// </summary>
        internal static string RegenrasterSummeDO_MinRow {
            get {
                return ResourceManager.GetString("RegenrasterSummeDO_MinRow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximale Anzahl der Zeilen einer Regenrasterdatei ähnelt.
        /// </summary>
        internal static string RegenrasterSummeDO_MinRow_Description {
            get {
                return ResourceManager.GetString("RegenrasterSummeDO_MinRow_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenreihe ähnelt.
        /// </summary>
        internal static string RegenreiheDO_ClassName {
            get {
                return ResourceManager.GetString("RegenreiheDO_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datengrundlage ähnelt.
        /// </summary>
        internal static string RegenreiheDO_Datengrundlage {
            get {
                return ResourceManager.GetString("RegenreiheDO_Datengrundlage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reportbasierte Datengrundlage ähnelt.
        /// </summary>
        internal static string RegenreiheDO_Datengrundlage_Description {
            get {
                return ResourceManager.GetString("RegenreiheDO_Datengrundlage_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dauerstufe ähnelt.
        /// </summary>
        internal static string RegenreiheDO_Dauerstufe {
            get {
                return ResourceManager.GetString("RegenreiheDO_Dauerstufe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unterteilt Modellregen in Stufen ähnelt.
        /// </summary>
        internal static string RegenreiheDO_Dauerstufe_Description {
            get {
                return ResourceManager.GetString("RegenreiheDO_Dauerstufe_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die min ähnelt.
        /// </summary>
        internal static string RegenreiheDO_Dauerstufe_Unit {
            get {
                return ResourceManager.GetString("RegenreiheDO_Dauerstufe_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenreihe ähnelt.
        /// </summary>
        internal static string RegenreiheDO_Description {
            get {
                return ResourceManager.GetString("RegenreiheDO_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Max_Regenhoehe ähnelt.
        /// </summary>
        internal static string RegenreiheDO_MaxRegenhoehe {
            get {
                return ResourceManager.GetString("RegenreiheDO_MaxRegenhoehe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die geschätzt ähnelt.
        /// </summary>
        internal static string RegenreiheDO_MaxRegenhoehe_Description {
            get {
                return ResourceManager.GetString("RegenreiheDO_MaxRegenhoehe_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die mm ähnelt.
        /// </summary>
        internal static string RegenreiheDO_MaxRegenhoehe_Unit {
            get {
                return ResourceManager.GetString("RegenreiheDO_MaxRegenhoehe_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Methode ähnelt.
        /// </summary>
        internal static string RegenreiheDO_Methode {
            get {
                return ResourceManager.GetString("RegenreiheDO_Methode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Konstruktionsverfahren für diese Regenreihe ähnelt.
        /// </summary>
        internal static string RegenreiheDO_Methode_Description {
            get {
                return ResourceManager.GetString("RegenreiheDO_Methode_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modellregen ähnelt.
        /// </summary>
        internal static string RegenreiheDO_Modellregen {
            get {
                return ResourceManager.GetString("RegenreiheDO_Modellregen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Namen des Modellregens ähnelt.
        /// </summary>
        internal static string RegenreiheDO_Modellregen_Description {
            get {
                return ResourceManager.GetString("RegenreiheDO_Modellregen_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenschreiber ähnelt.
        /// </summary>
        internal static string RegenreiheDO_Regenschreiber {
            get {
                return ResourceManager.GetString("RegenreiheDO_Regenschreiber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezug zur Daten des Regenschreibers ähnelt.
        /// </summary>
        internal static string RegenreiheDO_Regenschreiber_Description {
            get {
                return ResourceManager.GetString("RegenreiheDO_Regenschreiber_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regensumme ähnelt.
        /// </summary>
        internal static string RegenreiheDO_Regensumme {
            get {
                return ResourceManager.GetString("RegenreiheDO_Regensumme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ungefähr ähnelt.
        /// </summary>
        internal static string RegenreiheDO_Regensumme_Description {
            get {
                return ResourceManager.GetString("RegenreiheDO_Regensumme_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die mm ähnelt.
        /// </summary>
        internal static string RegenreiheDO_Regensumme_Unit {
            get {
                return ResourceManager.GetString("RegenreiheDO_Regensumme_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Station ähnelt.
        /// </summary>
        internal static string RegenreiheDO_Station {
            get {
                return ResourceManager.GetString("RegenreiheDO_Station", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RegenreiheDO_Station ähnelt.
        /// </summary>
        internal static string RegenreiheDO_Station_ConditionValidator1 {
            get {
                return ResourceManager.GetString("RegenreiheDO_Station_ConditionValidator1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RegenreiheDO_Station ähnelt.
        /// </summary>
        internal static string RegenreiheDO_Station_ConditionValidator2 {
            get {
                return ResourceManager.GetString("RegenreiheDO_Station_ConditionValidator2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Station ähnelt.
        /// </summary>
        internal static string RegenreiheDO_Station_Description {
            get {
                return ResourceManager.GetString("RegenreiheDO_Station_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wiederkehrzeit ähnelt.
        /// </summary>
        internal static string RegenreiheDO_Wiederkehrzeit {
            get {
                return ResourceManager.GetString("RegenreiheDO_Wiederkehrzeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geschätzt ähnelt.
        /// </summary>
        internal static string RegenreiheDO_Wiederkehrzeit_Description {
            get {
                return ResourceManager.GetString("RegenreiheDO_Wiederkehrzeit_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  a ähnelt.
        /// </summary>
        internal static string RegenreiheDO_Wiederkehrzeit_Unit {
            get {
                return ResourceManager.GetString("RegenreiheDO_Wiederkehrzeit_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenschreiber ähnelt.
        /// </summary>
        internal static string RegenschreiberDO_AbflussAussengebiete {
            get {
                return ResourceManager.GetString("RegenschreiberDO_AbflussAussengebiete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzugsflächenanteil auf undurchlässigen und durchlässigen Flächen ähnelt.
        /// </summary>
        internal static string RegenschreiberDO_AbflussAussengebiete_Description {
            get {
                return ResourceManager.GetString("RegenschreiberDO_AbflussAussengebiete_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ha ähnelt.
        /// </summary>
        internal static string RegenschreiberDO_AbflussAussengebiete_Unit {
            get {
                return ResourceManager.GetString("RegenschreiberDO_AbflussAussengebiete_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AbflussDurchlaessig ähnelt.
        /// </summary>
        internal static string RegenschreiberDO_AbflussDurchlaessig {
            get {
                return ResourceManager.GetString("RegenschreiberDO_AbflussDurchlaessig", resourceCulture);
            }
        }
    }
}

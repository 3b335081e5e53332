#pragma warning disable 1591

namespace Evdania.Extran.Data.DataObjects {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen vorzunehmen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    internal partial class ExtranDataModel_resx {
        
        internal static string DrosselDO_Sohlabstand_Description {
            get {
                return ResourceManager.GetString("DrosselDO_Sohlabstand_Description", resourceCulture);
            }
        }
        
        internal static string DrosselDO_Sohlabstand_Unit {
            get {
                return ResourceManager.GetString("DrosselDO_Sohlabstand_Unit", resourceCulture);
            }
        }
        
        internal static string DrosselDO_Tabelle {
            get {
                return ResourceManager.GetString("DrosselDO_Tabelle", resourceCulture);
            }
        }
        
        internal static string DrosselDO_Tabelle_ConditionValidator1 {
            get {
                return ResourceManager.GetString("DrosselDO_Tabelle_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string DrosselDO_Tabelle_Description {
            get {
                return ResourceManager.GetString("DrosselDO_Tabelle_Description", resourceCulture);
            }
        }
        
        internal static string DrosselDO_Typ {
            get {
                return ResourceManager.GetString("DrosselDO_Typ", resourceCulture);
            }
        }
        
        internal static string DrosselDO_Typ_ConditionValidator1 {
            get {
                return ResourceManager.GetString("DrosselDO_Typ_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string DrosselDO_Typ_ConditionValidator2 {
            get {
                return ResourceManager.GetString("DrosselDO_Typ_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string DrosselDO_Typ_Description {
            get {
                return ResourceManager.GetString("DrosselDO_Typ_Description", resourceCulture);
            }
        }
        
        internal static string DrosselDO_TypWasserstand {
            get {
                return ResourceManager.GetString("DrosselDO_TypWasserstand", resourceCulture);
            }
        }
        
        internal static string DrosselDO_TypWasserstand_Description {
            get {
                return ResourceManager.GetString("DrosselDO_TypWasserstand_Description", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingung2DO_Bis {
            get {
                return ResourceManager.GetString("EinfaerbeBedingung2DO_Bis", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingung2DO_Bis_Description {
            get {
                return ResourceManager.GetString("EinfaerbeBedingung2DO_Bis_Description", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingung2DO_Bool {
            get {
                return ResourceManager.GetString("EinfaerbeBedingung2DO_Bool", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingung2DO_Bool_Description {
            get {
                return ResourceManager.GetString("EinfaerbeBedingung2DO_Bool_Description", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingung2DO_ClassName {
            get {
                return ResourceManager.GetString("EinfaerbeBedingung2DO_ClassName", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingung2DO_ColorArgb {
            get {
                return ResourceManager.GetString("EinfaerbeBedingung2DO_ColorArgb", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingung2DO_ColorArgb_Description {
            get {
                return ResourceManager.GetString("EinfaerbeBedingung2DO_ColorArgb_Description", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingung2DO_Description {
            get {
                return ResourceManager.GetString("EinfaerbeBedingung2DO_Description", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingung2DO_Einfaerbung2 {
            get {
                return ResourceManager.GetString("EinfaerbeBedingung2DO_Einfaerbung2", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingung2DO_Einfaerbung2_Description {
            get {
                return ResourceManager.GetString("EinfaerbeBedingung2DO_Einfaerbung2_Description", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingung2DO_Enum {
            get {
                return ResourceManager.GetString("EinfaerbeBedingung2DO_Enum", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingung2DO_Enum_Description {
            get {
                return ResourceManager.GetString("EinfaerbeBedingung2DO_Enum_Description", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingung2DO_Indexfarbe {
            get {
                return ResourceManager.GetString("EinfaerbeBedingung2DO_Indexfarbe", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingung2DO_Indexfarbe_Description {
            get {
                return ResourceManager.GetString("EinfaerbeBedingung2DO_Indexfarbe_Description", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingung2DO_String60 {
            get {
                return ResourceManager.GetString("EinfaerbeBedingung2DO_String60", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingung2DO_String60_Description {
            get {
                return ResourceManager.GetString("EinfaerbeBedingung2DO_String60_Description", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingung2DO_TypBedingung {
            get {
                return ResourceManager.GetString("EinfaerbeBedingung2DO_TypBedingung", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingung2DO_TypBedingung_Description {
            get {
                return ResourceManager.GetString("EinfaerbeBedingung2DO_TypBedingung_Description", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingung2DO_Version {
            get {
                return ResourceManager.GetString("EinfaerbeBedingung2DO_Version", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingung2DO_Version_Description {
            get {
                return ResourceManager.GetString("EinfaerbeBedingung2DO_Version_Description", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingung2DO_Von {
            get {
                return ResourceManager.GetString("EinfaerbeBedingung2DO_Von", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingung2DO_Von_Description {
            get {
                return ResourceManager.GetString("EinfaerbeBedingung2DO_Von_Description", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingungDO_Auswahl {
            get {
                return ResourceManager.GetString("EinfaerbeBedingungDO_Auswahl", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingungDO_Auswahl_Description {
            get {
                return ResourceManager.GetString("EinfaerbeBedingungDO_Auswahl_Description", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingungDO_Bis {
            get {
                return ResourceManager.GetString("EinfaerbeBedingungDO_Bis", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingungDO_Bis_Description {
            get {
                return ResourceManager.GetString("EinfaerbeBedingungDO_Bis_Description", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingungDO_Blue {
            get {
                return ResourceManager.GetString("EinfaerbeBedingungDO_Blue", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingungDO_Blue_Description {
            get {
                return ResourceManager.GetString("EinfaerbeBedingungDO_Blue_Description", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingungDO_ClassName {
            get {
                return ResourceManager.GetString("EinfaerbeBedingungDO_ClassName", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingungDO_Description {
            get {
                return ResourceManager.GetString("EinfaerbeBedingungDO_Description", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingungDO_Einfaerbung {
            get {
                return ResourceManager.GetString("EinfaerbeBedingungDO_Einfaerbung", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingungDO_Einfaerbung_Description {
            get {
                return ResourceManager.GetString("EinfaerbeBedingungDO_Einfaerbung_Description", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingungDO_Farbindex {
            get {
                return ResourceManager.GetString("EinfaerbeBedingungDO_Farbindex", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingungDO_Farbindex_Description {
            get {
                return ResourceManager.GetString("EinfaerbeBedingungDO_Farbindex_Description", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingungDO_Green {
            get {
                return ResourceManager.GetString("EinfaerbeBedingungDO_Green", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingungDO_Green_Description {
            get {
                return ResourceManager.GetString("EinfaerbeBedingungDO_Green_Description", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingungDO_Gruppe {
            get {
                return ResourceManager.GetString("EinfaerbeBedingungDO_Gruppe", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingungDO_Gruppe_Description {
            get {
                return ResourceManager.GetString("EinfaerbeBedingungDO_Gruppe_Description", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingungDO_Red {
            get {
                return ResourceManager.GetString("EinfaerbeBedingungDO_Red", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingungDO_Red_Description {
            get {
                return ResourceManager.GetString("EinfaerbeBedingungDO_Red_Description", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingungDO_Von {
            get {
                return ResourceManager.GetString("EinfaerbeBedingungDO_Von", resourceCulture);
            }
        }
        
        internal static string EinfaerbeBedingungDO_Von_Description {
            get {
                return ResourceManager.GetString("EinfaerbeBedingungDO_Von_Description", resourceCulture);
            }
        }
        
        internal static string Einfaerbung2DO_ClassName {
            get {
                return ResourceManager.GetString("Einfaerbung2DO_ClassName", resourceCulture);
            }
        }
        
        internal static string Einfaerbung2DO_Data {
            get {
                return ResourceManager.GetString("Einfaerbung2DO_Data", resourceCulture);
            }
        }
        
        internal static string Einfaerbung2DO_Data_Description {
            get {
                return ResourceManager.GetString("Einfaerbung2DO_Data_Description", resourceCulture);
            }
        }
        
        internal static string Einfaerbung2DO_Description {
            get {
                return ResourceManager.GetString("Einfaerbung2DO_Description", resourceCulture);
            }
        }
        
        internal static string Einfaerbung2DO_InternerName {
            get {
                return ResourceManager.GetString("Einfaerbung2DO_InternerName", resourceCulture);
            }
        }
        
        internal static string Einfaerbung2DO_InternerName_Description {
            get {
                return ResourceManager.GetString("Einfaerbung2DO_InternerName_Description", resourceCulture);
            }
        }
        
        internal static string Einfaerbung2DO_Kategorie {
            get {
                return ResourceManager.GetString("Einfaerbung2DO_Kategorie", resourceCulture);
            }
        }
        
        internal static string Einfaerbung2DO_Kategorie_Description {
            get {
                return ResourceManager.GetString("Einfaerbung2DO_Kategorie_Description", resourceCulture);
            }
        }
        
        internal static string Einfaerbung2DO_Modus {
            get {
                return ResourceManager.GetString("Einfaerbung2DO_Modus", resourceCulture);
            }
        }
        
        internal static string Einfaerbung2DO_Modus_Description {
            get {
                return ResourceManager.GetString("Einfaerbung2DO_Modus_Description", resourceCulture);
            }
        }
        
        internal static string Einfaerbung2DO_NameEinfaerbung {
            get {
                return ResourceManager.GetString("Einfaerbung2DO_NameEinfaerbung", resourceCulture);
            }
        }
        
        internal static string Einfaerbung2DO_NameEinfaerbung_Description {
            get {
                return ResourceManager.GetString("Einfaerbung2DO_NameEinfaerbung_Description", resourceCulture);
            }
        }
        
        internal static string Einfaerbung2DO_Program {
            get {
                return ResourceManager.GetString("Einfaerbung2DO_Program", resourceCulture);
            }
        }
        
        internal static string Einfaerbung2DO_Program_Description {
            get {
                return ResourceManager.GetString("Einfaerbung2DO_Program_Description", resourceCulture);
            }
        }
        
        internal static string Einfaerbung2DO_SubKategorie {
            get {
                return ResourceManager.GetString("Einfaerbung2DO_SubKategorie", resourceCulture);
            }
        }
        
        internal static string Einfaerbung2DO_SubKategorie_Description {
            get {
                return ResourceManager.GetString("Einfaerbung2DO_SubKategorie_Description", resourceCulture);
            }
        }
        
        internal static string Einfaerbung2DO_TypBedingung {
            get {
                return ResourceManager.GetString("Einfaerbung2DO_TypBedingung", resourceCulture);
            }
        }
        
        internal static string Einfaerbung2DO_TypBedingung_Description {
            get {
                return ResourceManager.GetString("Einfaerbung2DO_TypBedingung_Description", resourceCulture);
            }
        }
        
        internal static string Einfaerbung2DO_Version {
            get {
                return ResourceManager.GetString("Einfaerbung2DO_Version", resourceCulture);
            }
        }
        
        internal static string Einfaerbung2DO_Version_Description {
            get {
                return ResourceManager.GetString("Einfaerbung2DO_Version_Description", resourceCulture);
            }
        }
        
        internal static string EinfaerbungDO_ClassName {
            get {
                return ResourceManager.GetString("EinfaerbungDO_ClassName", resourceCulture);
            }
        }
        
        internal static string EinfaerbungDO_Description {
            get {
                return ResourceManager.GetString("EinfaerbungDO_Description", resourceCulture);
            }
        }
        
        internal static string EinfaerbungDO_InternerName {
            get {
                return ResourceManager.GetString("EinfaerbungDO_InternerName", resourceCulture);
            }
        }
        
        internal static string EinfaerbungDO_InternerName_Description {
            get {
                return ResourceManager.GetString("EinfaerbungDO_InternerName_Description", resourceCulture);
            }
        }
        
        internal static string EinfaerbungDO_Modus {
            get {
                return ResourceManager.GetString("EinfaerbungDO_Modus", resourceCulture);
            }
        }
        
        internal static string EinfaerbungDO_Modus_Description {
            get {
                return ResourceManager.GetString("EinfaerbungDO_Modus_Description", resourceCulture);
            }
        }
        
        internal static string EinfaerbungDO_Objecttyp {
            get {
                return ResourceManager.GetString("EinfaerbungDO_Objecttyp", resourceCulture);
            }
        }
        
        internal static string EinfaerbungDO_Objecttyp_Description {
            get {
                return ResourceManager.GetString("EinfaerbungDO_Objecttyp_Description", resourceCulture);
            }
        }
        
        internal static string EinfaerbungDO_SpecifiedParams {
            get {
                return ResourceManager.GetString("EinfaerbungDO_SpecifiedParams", resourceCulture);
            }
        }
        
        internal static string EinfaerbungDO_SpecifiedParams_Description {
            get {
                return ResourceManager.GetString("EinfaerbungDO_SpecifiedParams_Description", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Abrechnungszeitraum {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Abrechnungszeitraum", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Abrechnungszeitraum_ConditionValidator1 {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Abrechnungszeitraum_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Abrechnungszeitraum_Description {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Abrechnungszeitraum_Description", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Abrechnungszeitraum_Unit {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Abrechnungszeitraum_Unit", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Abwasserart {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Abwasserart", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Abwasserart_Description {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Abwasserart_Description", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Abzug {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Abzug", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Abzug_ConditionValidator1 {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Abzug_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Abzug_Description {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Abzug_Description", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Abzug_Unit {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Abzug_Unit", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_ClassName {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_ClassName", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Description {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Description", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Einwohner {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Einwohner", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Einwohner_ConditionValidator1 {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Einwohner_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Einwohner_Description {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Einwohner_Description", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Faktor {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Faktor", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Faktor_ConditionValidator1 {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Faktor_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Faktor_Description {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Faktor_Description", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Fremdwasserparameter {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Fremdwasserparameter", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Fremdwasserparameter_Description {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Fremdwasserparameter_Description", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Fremdwasserzuschlag {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Fremdwasserzuschlag", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Fremdwasserzuschlag_ConditionValidator1 {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Fremdwasserzuschlag_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Fremdwasserzuschlag_Description {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Fremdwasserzuschlag_Description", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Fremdwasserzuschlag_Unit {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Fremdwasserzuschlag_Unit", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Frischwasserverbrauch {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Frischwasserverbrauch", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Frischwasserverbrauch_ConditionValidator1 {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Frischwasserverbrauch_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Frischwasserverbrauch_Description {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Frischwasserverbrauch_Description", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Frischwasserverbrauch_Unit {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Frischwasserverbrauch_Unit", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Geometry {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Geometry", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Geometry_Description {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Geometry_Description", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Gesamtflaeche {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Gesamtflaeche", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Gesamtflaeche_Description {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Gesamtflaeche_Description", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Gesamtflaeche_Unit {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Gesamtflaeche_Unit", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Hausnummer {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Hausnummer", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Hausnummer_Description {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Hausnummer_Description", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Herkunft {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Herkunft", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Herkunft_Description {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Herkunft_Description", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Messdaten {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Messdaten", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Messdaten_ConditionValidator1 {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Messdaten_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Messdaten_Description {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Messdaten_Description", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Rohr {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Rohr", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Rohr_ConditionValidator1 {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Rohr_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Rohr_ConditionValidator2 {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Rohr_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Rohr_Description {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Rohr_Description", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Strasse {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Strasse", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Strasse_Description {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Strasse_Description", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Stundenmittel {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Stundenmittel", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Stundenmittel_ConditionValidator1 {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Stundenmittel_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Stundenmittel_Description {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Stundenmittel_Description", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Stundenmittel_Unit {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Stundenmittel_Unit", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Teileinzugsgebiet {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Teileinzugsgebiet", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Teileinzugsgebiet_Description {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Teileinzugsgebiet_Description", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Wasserverbrauch {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Wasserverbrauch", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Wasserverbrauch_ConditionValidator1 {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Wasserverbrauch_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Wasserverbrauch_Description {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Wasserverbrauch_Description", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Wasserverbrauch_Unit {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Wasserverbrauch_Unit", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Zeitmuster {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Zeitmuster", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Zeitmuster_Description {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Zeitmuster_Description", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Zufluss {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Zufluss", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Zufluss_ConditionValidator1 {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Zufluss_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Zufluss_Description {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Zufluss_Description", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_Zufluss_Unit {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_Zufluss_Unit", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_ZuflussDirekt {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_ZuflussDirekt", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_ZuflussDirekt_ConditionValidator1 {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_ZuflussDirekt_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_ZuflussDirekt_Description {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_ZuflussDirekt_Description", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_ZuflussDirekt_Unit {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_ZuflussDirekt_Unit", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_ZuflussModell {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_ZuflussModell", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_ZuflussModell_Description {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_ZuflussModell_Description", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_ZuflussModell_Unit {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_ZuflussModell_Unit", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_ZuflussObererSchacht {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_ZuflussObererSchacht", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_ZuflussObererSchacht_Description {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_ZuflussObererSchacht_Description", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_ZuordnUnabhEZG {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_ZuordnUnabhEZG", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_ZuordnUnabhEZG_Description {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_ZuordnUnabhEZG_Description", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_ZuordnungGesperrt {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_ZuordnungGesperrt", resourceCulture);
            }
        }
        
        internal static string EinzeleinleiterDO_ZuordnungGesperrt_Description {
            get {
                return ResourceManager.GetString("EinzeleinleiterDO_ZuordnungGesperrt_Description", resourceCulture);
            }
        }
        
        internal static string ElementDO_ClassName {
            get {
                return ResourceManager.GetString("ElementDO_ClassName", resourceCulture);
            }
        }
        
        internal static string ElementDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("ElementDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        internal static string ElementDO_CV_ConditionClassValidator2 {
            get {
                return ResourceManager.GetString("ElementDO_CV_ConditionClassValidator2", resourceCulture);
            }
        }
        
        internal static string ElementDO_Description {
            get {
                return ResourceManager.GetString("ElementDO_Description", resourceCulture);
            }
        }
        
        internal static string ElementDO_IstKnoten {
            get {
                return ResourceManager.GetString("ElementDO_IstKnoten", resourceCulture);
            }
        }
        
        internal static string ElementDO_IstKnoten_Description {
            get {
                return ResourceManager.GetString("ElementDO_IstKnoten_Description", resourceCulture);
            }
        }
        
        internal static string ElementDO_Planungsstatus {
            get {
                return ResourceManager.GetString("ElementDO_Planungsstatus", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591

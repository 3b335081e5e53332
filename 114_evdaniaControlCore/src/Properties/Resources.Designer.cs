namespace evdania.Control.Core.Properties;

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
[System.Diagnostics.DebuggerNonUserCodeAttribute()]
[System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
internal class Resources {
    
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal Resources() {
    }
    
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager {
        get {
            if ((resourceMan == null)) {
                global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("evdania.Control.Core.Properties.Resources", typeof(Resources).Assembly);
                resourceMan = temp;
            }
            return resourceMan;
        }
    }
    
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture {
        get {
            return resourceCulture;
        }
        set {
            resourceCulture = value;
        }
    }
    
    
    internal static string Ausfall {
        get {
            return ResourceManager.GetString("Ausfall", resourceCulture);
        }
    }
    
    internal static string BedingungenUngleich3 {
        get {
            return ResourceManager.GetString("BedingungenUngleich3", resourceCulture);
        }
    }
    
    internal static string BerechnetesElementFormel {
        get {
            return ResourceManager.GetString("BerechnetesElementFormel", resourceCulture);
        }
    }
    
    internal static string BerechnetesElementStandard {
        get {
            return ResourceManager.GetString("BerechnetesElementStandard", resourceCulture);
        }
    }
    
    internal static string Bitmapelement {
        get {
            return ResourceManager.GetString("Bitmapelement", resourceCulture);
        }
    }
    
    internal static string Blau {
        get {
            return ResourceManager.GetString("Blau", resourceCulture);
        }
    }
    
    internal static string Check_ToStringBuilder_Alle__0___1__gefunden {
        get {
            return ResourceManager.GetString("Check_ToStringBuilder_Alle__0___1__gefunden", resourceCulture);
        }
    }
    
    internal static string Check_ToStringBuilder_Fehler_bei__0____1__Elemente_von__2__nicht_gefunden {
        get {
            return ResourceManager.GetString("Check_ToStringBuilder_Fehler_bei__0____1__Elemente_von__2__nicht_gefunden" +
                    "", resourceCulture);
        }
    }
    
    internal static string Controlparameter {
        get {
            return ResourceManager.GetString("Controlparameter", resourceCulture);
        }
    }
    
    internal static string CtlViewKlickbereichValidator_CtlViewKlickbereichValidator_Das_Element__0__in_der_Bitmap__1__gibt_es_nicht_ {
        get {
            return ResourceManager.GetString("CtlViewKlickbereichValidator_CtlViewKlickbereichValidator_Das_Element__0__in_" +
                    "der_Bitmap__1__gibt_es_nicht_", resourceCulture);
        }
    }
    
    internal static string Dann {
        get {
            return ResourceManager.GetString("Dann", resourceCulture);
        }
    }
    
    internal static string DieIntervallbreiteFürNiederschlagMussGrößer0Sein {
        get {
            return ResourceManager.GetString("DieIntervallbreiteFürNiederschlagMussGrößer0Sein", resourceCulture);
        }
    }
    
    internal static string ErrorAnzahlSchritte {
        get {
            return ResourceManager.GetString("ErrorAnzahlSchritte", resourceCulture);
        }
    }
    
    internal static string ErrorBedingungBereich {
        get {
            return ResourceManager.GetString("ErrorBedingungBereich", resourceCulture);
        }
    }
    
    internal static string ErrorBedingungElement {
        get {
            return ResourceManager.GetString("ErrorBedingungElement", resourceCulture);
        }
    }
    
    internal static string ErrorBereich {
        get {
            return ResourceManager.GetString("ErrorBereich", resourceCulture);
        }
    }
    
    internal static string ErrorBereichMaximum {
        get {
            return ResourceManager.GetString("ErrorBereichMaximum", resourceCulture);
        }
    }
    
    internal static string ErrorBereichMinimum {
        get {
            return ResourceManager.GetString("ErrorBereichMinimum", resourceCulture);
        }
    }
    
    internal static string ErrorCtlViewBitmapFileNotFound {
        get {
            return ResourceManager.GetString("ErrorCtlViewBitmapFileNotFound", resourceCulture);
        }
    }
    
    internal static string ErrorCtlViewBitmapSimba {
        get {
            return ResourceManager.GetString("ErrorCtlViewBitmapSimba", resourceCulture);
        }
    }
    
    internal static string ErrorCtlViewBitmapStoerung {
        get {
            return ResourceManager.GetString("ErrorCtlViewBitmapStoerung", resourceCulture);
        }
    }
    
    internal static string ErrorDataFile {
        get {
            return ResourceManager.GetString("ErrorDataFile", resourceCulture);
        }
    }
    
    internal static string ErrorDataFileElement {
        get {
            return ResourceManager.GetString("ErrorDataFileElement", resourceCulture);
        }
    }
    
    internal static string ErrorEinflussKeinElement {
        get {
            return ResourceManager.GetString("ErrorEinflussKeinElement", resourceCulture);
        }
    }
    
    internal static string ErrorEinflussStaerke {
        get {
            return ResourceManager.GetString("ErrorEinflussStaerke", resourceCulture);
        }
    }
    
    internal static string ErrorExterneDatei {
        get {
            return ResourceManager.GetString("ErrorExterneDatei", resourceCulture);
        }
    }
    
    internal static string ErrorExternerNameDoppelt {
        get {
            return ResourceManager.GetString("ErrorExternerNameDoppelt", resourceCulture);
        }
    }
    
    internal static string ErrorExternerNameEmpty {
        get {
            return ResourceManager.GetString("ErrorExternerNameEmpty", resourceCulture);
        }
    }
    
    internal static string ErrorExternerNameZuLang {
        get {
            return ResourceManager.GetString("ErrorExternerNameZuLang", resourceCulture);
        }
    }
    
    internal static string ErrorExternesElementNichtGefunden {
        get {
            return ResourceManager.GetString("ErrorExternesElementNichtGefunden", resourceCulture);
        }
    }
    
    internal static string ErrorExtrantyp {
        get {
            return ResourceManager.GetString("ErrorExtrantyp", resourceCulture);
        }
    }
    
    internal static string ErrorFarbe {
        get {
            return ResourceManager.GetString("ErrorFarbe", resourceCulture);
        }
    }
    
    internal static string ErrorFarbeGrenzwert {
        get {
            return ResourceManager.GetString("ErrorFarbeGrenzwert", resourceCulture);
        }
    }
    
    internal static string ErrorFormelelement {
        get {
            return ResourceManager.GetString("ErrorFormelelement", resourceCulture);
        }
    }
    
    internal static string ErrorHilfselementSimba {
        get {
            return ResourceManager.GetString("ErrorHilfselementSimba", resourceCulture);
        }
    }
    
    internal static string ErrorHilfselementStoerung {
        get {
            return ResourceManager.GetString("ErrorHilfselementStoerung", resourceCulture);
        }
    }
    
    internal static string ErrorIllegaleZeichen {
        get {
            return ResourceManager.GetString("ErrorIllegaleZeichen", resourceCulture);
        }
    }
    
    internal static string ErrorKeinElementFuerStandard {
        get {
            return ResourceManager.GetString("ErrorKeinElementFuerStandard", resourceCulture);
        }
    }
    
    internal static string ErrorKeinExternerName {
        get {
            return ResourceManager.GetString("ErrorKeinExternerName", resourceCulture);
        }
    }
    
    internal static string ErrorKosimZeitschrittlaenge {
        get {
            return ResourceManager.GetString("ErrorKosimZeitschrittlaenge", resourceCulture);
        }
    }
    
    internal static string ErrorMinimumMaximum {
        get {
            return ResourceManager.GetString("ErrorMinimumMaximum", resourceCulture);
        }
    }
    
    internal static string ErrorModelldatenbank {
        get {
            return ResourceManager.GetString("ErrorModelldatenbank", resourceCulture);
        }
    }
    
    internal static string ErrorNurKosim {
        get {
            return ResourceManager.GetString("ErrorNurKosim", resourceCulture);
        }
    }
    
    internal static string ErrorPaketbedingungElement {
        get {
            return ResourceManager.GetString("ErrorPaketbedingungElement", resourceCulture);
        }
    }
    
    internal static string ErrorPaketbedingungRange {
        get {
            return ResourceManager.GetString("ErrorPaketbedingungRange", resourceCulture);
        }
    }
    
    internal static string ErrorPlanungsstatusInaktiv {
        get {
            return ResourceManager.GetString("ErrorPlanungsstatusInaktiv", resourceCulture);
        }
    }
    
    internal static string ErrorProtokolllaenge {
        get {
            return ResourceManager.GetString("ErrorProtokolllaenge", resourceCulture);
        }
    }
    
    internal static string ErrorProtokollpfad {
        get {
            return ResourceManager.GetString("ErrorProtokollpfad", resourceCulture);
        }
    }
    
    internal static string ErrorRegelOhneBedingung {
        get {
            return ResourceManager.GetString("ErrorRegelOhneBedingung", resourceCulture);
        }
    }
    
    internal static string ErrorRegelOhneZuweisung {
        get {
            return ResourceManager.GetString("ErrorRegelOhneZuweisung", resourceCulture);
        }
    }
    
    internal static string ErrorSchmutzstoff {
        get {
            return ResourceManager.GetString("ErrorSchmutzstoff", resourceCulture);
        }
    }
    
    internal static string ErrorSimbaElement {
        get {
            return ResourceManager.GetString("ErrorSimbaElement", resourceCulture);
        }
    }
    
    internal static string ErrorZeitversatzFehlerhaft {
        get {
            return ResourceManager.GetString("ErrorZeitversatzFehlerhaft", resourceCulture);
        }
    }
    
    internal static string ErrorZuweisungBereich {
        get {
            return ResourceManager.GetString("ErrorZuweisungBereich", resourceCulture);
        }
    }
    
    internal static string ErrorZuweisungElement {
        get {
            return ResourceManager.GetString("ErrorZuweisungElement", resourceCulture);
        }
    }
    
    internal static string FalscherLizendateiname {
        get {
            return ResourceManager.GetString("FalscherLizendateiname", resourceCulture);
        }
    }
    
    internal static string Fehler {
        get {
            return ResourceManager.GetString("Fehler", resourceCulture);
        }
    }
    
    internal static string Fehlermeldung {
        get {
            return ResourceManager.GetString("Fehlermeldung", resourceCulture);
        }
    }
    
    internal static string Gruen {
        get {
            return ResourceManager.GetString("Gruen", resourceCulture);
        }
    }
    
    internal static string Hilfselement {
        get {
            return ResourceManager.GetString("Hilfselement", resourceCulture);
        }
    }
    
    internal static string KommunikationSimba_MesswerteLesen_Fehler_bei_der_Kommunikation_mit_Simba_beim_Lesen___0_ {
        get {
            return ResourceManager.GetString("KommunikationSimba_MesswerteLesen_Fehler_bei_der_Kommunikation_mit_Simba_beim" +
                    "_Lesen___0_", resourceCulture);
        }
    }
    
    internal static string Manuell {
        get {
            return ResourceManager.GetString("Manuell", resourceCulture);
        }
    }
    
    internal static string Messelement {
        get {
            return ResourceManager.GetString("Messelement", resourceCulture);
        }
    }
    
    internal static string Objektart {
        get {
            return ResourceManager.GetString("Objektart", resourceCulture);
        }
    }
    
    internal static string Protokolldatei {
        get {
            return ResourceManager.GetString("Protokolldatei", resourceCulture);
        }
    }
    
    internal static string Regel {
        get {
            return ResourceManager.GetString("Regel", resourceCulture);
        }
    }
    
    internal static string Regelgruppe {
        get {
            return ResourceManager.GetString("Regelgruppe", resourceCulture);
        }
    }
    
    internal static string Regelinterpreter {
        get {
            return ResourceManager.GetString("Regelinterpreter", resourceCulture);
        }
    }
    
    internal static string RegelinterpreterValidator_RegelinterpreterValidator_Die_Intervallbreite_für_Niederschlag_muss_größer_0_sein_ {
        get {
            return ResourceManager.GetString("RegelinterpreterValidator_RegelinterpreterValidator_Die_Intervallbreite_f" +
                    "ür_Niederschlag_muss_größer_0_sein_", resourceCulture);
        }
    }
    
    internal static string Regelpaket {
        get {
            return ResourceManager.GetString("Regelpaket", resourceCulture);
        }
    }
    
    internal static string Rot {
        get {
            return ResourceManager.GetString("Rot", resourceCulture);
        }
    }
    
    internal static string Schweregrad {
        get {
            return ResourceManager.GetString("Schweregrad", resourceCulture);
        }
    }
    
    internal static string Steuerelement {
        get {
            return ResourceManager.GetString("Steuerelement", resourceCulture);
        }
    }
    
    internal static string SteuerelementValidator_SteuerelementValidator_Steuerelement__0___Der_Standardwert__1__liegt_nicht_zwischen_Minimum__2__und_Maximum__3__ {
        get {
            return ResourceManager.GetString("SteuerelementValidator_SteuerelementValidator_Steuerelement__0___Der_Standar" +
                    "dwert__1__liegt_nicht_zwischen_Minimum__2__und_Maximum__3__", resourceCulture);
        }
    }
    
    internal static string SteuerelementValidator_SteuerelementValidator_Steuerelement__0___Ein_Wert_der_Werteliste_liegt_außerhalb_des_Bereichs_von_Minimum__1__und_Maximum__2_ {
        get {
            return ResourceManager.GetString("SteuerelementValidator_SteuerelementValidator_Steuerelement__0___Ein_Wert_d" +
                    "er_Werteliste_liegt_außerhalb_des_Bereichs_von_Minimum__1__und_Maximum__2_", resourceCulture);
        }
    }
    
    internal static string Und {
        get {
            return ResourceManager.GetString("Und", resourceCulture);
        }
    }
    
    internal static string WarningAenderungsmass {
        get {
            return ResourceManager.GetString("WarningAenderungsmass", resourceCulture);
        }
    }
    
    internal static string WarningAllgemeinesMesselementMitExternal {
        get {
            return ResourceManager.GetString("WarningAllgemeinesMesselementMitExternal", resourceCulture);
        }
    }
    
    internal static string WarningElementOhneBereich {
        get {
            return ResourceManager.GetString("WarningElementOhneBereich", resourceCulture);
        }
    }
    
    internal static string WarnungKeinExternerName {
        get {
            return ResourceManager.GetString("WarnungKeinExternerName", resourceCulture);
        }
    }
    
    internal static string Wenn {
        get {
            return ResourceManager.GetString("Wenn", resourceCulture);
        }
    }
    
    internal static string Zusatzelement {
        get {
            return ResourceManager.GetString("Zusatzelement", resourceCulture);
        }
    }
}

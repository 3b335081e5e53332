namespace Evdania.ImportExport.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Evdania.ImportExport.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string AnfangszeitenIntervMoeglich {
            get {
                return ResourceManager.GetString("AnfangszeitenIntervMoeglich", resourceCulture);
            }
        }
        
        internal static string AnzahlStellenZuGross {
            get {
                return ResourceManager.GetString("AnzahlStellenZuGross", resourceCulture);
            }
        }
        
        internal static string EinheitNichtErlaubt {
            get {
                return ResourceManager.GetString("EinheitNichtErlaubt", resourceCulture);
            }
        }
        
        internal static string ExportRegenIntervall1Minute {
            get {
                return ResourceManager.GetString("ExportRegenIntervall1Minute", resourceCulture);
            }
        }
        
        internal static string ExportRegenZeitraumKeineDaten {
            get {
                return ResourceManager.GetString("ExportRegenZeitraumKeineDaten", resourceCulture);
            }
        }
        
        internal static string ImportFormatFalsch {
            get {
                return ResourceManager.GetString("ImportFormatFalsch", resourceCulture);
            }
        }
        
        internal static string ImportMDStationFile {
            get {
                return ResourceManager.GetString("ImportMDStationFile", resourceCulture);
            }
        }
        
        internal static string IntervallUnzulaessig {
            get {
                return ResourceManager.GetString("IntervallUnzulaessig", resourceCulture);
            }
        }
        
        internal static string KannDateiNichtFinden {
            get {
                return ResourceManager.GetString("KannDateiNichtFinden", resourceCulture);
            }
        }
        
        internal static string KannDateiNichtLesen {
            get {
                return ResourceManager.GetString("KannDateiNichtLesen", resourceCulture);
            }
        }
        
        internal static string KeineAngabe {
            get {
                return ResourceManager.GetString("KeineAngabe", resourceCulture);
            }
        }
        
        internal static string KeineDateiAngegeben {
            get {
                return ResourceManager.GetString("KeineDateiAngegeben", resourceCulture);
            }
        }
        
        internal static string KeineUVFZeitreihe {
            get {
                return ResourceManager.GetString("KeineUVFZeitreihe", resourceCulture);
            }
        }
        
        internal static string KeinNiederschlag {
            get {
                return ResourceManager.GetString("KeinNiederschlag", resourceCulture);
            }
        }
        
        internal static string KommentarAnzahl {
            get {
                return ResourceManager.GetString("KommentarAnzahl", resourceCulture);
            }
        }
        
        internal static string KommentarZuLang {
            get {
                return ResourceManager.GetString("KommentarZuLang", resourceCulture);
            }
        }
        
        internal static string KoordinatenGKKOnly {
            get {
                return ResourceManager.GetString("KoordinatenGKKOnly", resourceCulture);
            }
        }
        
        internal static string Max12IntervalleJeKarte {
            get {
                return ResourceManager.GetString("Max12IntervalleJeKarte", resourceCulture);
            }
        }
        
        internal static string Max9Kommentare {
            get {
                return ResourceManager.GetString("Max9Kommentare", resourceCulture);
            }
        }
        
        internal static string MdImportIntervallBreiteUnzulaessig {
            get {
                return ResourceManager.GetString("MdImportIntervallBreiteUnzulaessig", resourceCulture);
            }
        }
        
        internal static string MdImportTextZuLangGekuerzt {
            get {
                return ResourceManager.GetString("MdImportTextZuLangGekuerzt", resourceCulture);
            }
        }
        
        internal static string MdImportUeberlappenderBereich {
            get {
                return ResourceManager.GetString("MdImportUeberlappenderBereich", resourceCulture);
            }
        }
        
        internal static string MdImportUnterschiedlIntervall {
            get {
                return ResourceManager.GetString("MdImportUnterschiedlIntervall", resourceCulture);
            }
        }
        
        internal static string Messdaten {
            get {
                return ResourceManager.GetString("Messdaten", resourceCulture);
            }
        }
        
        internal static string MessdatenDateiWirdVerwendet {
            get {
                return ResourceManager.GetString("MessdatenDateiWirdVerwendet", resourceCulture);
            }
        }
        
        internal static string MessdatenExcelBlattAuswahlUngueltig {
            get {
                return ResourceManager.GetString("MessdatenExcelBlattAuswahlUngueltig", resourceCulture);
            }
        }
        
        internal static string MessdatenImport_NameNichtEindeutig {
            get {
                return ResourceManager.GetString("MessdatenImport_NameNichtEindeutig", resourceCulture);
            }
        }
        
        internal static string MessdatenImportDatenUeberschreiben {
            get {
                return ResourceManager.GetString("MessdatenImportDatenUeberschreiben", resourceCulture);
            }
        }
        
        internal static string MessdatenImportErfolgreich {
            get {
                return ResourceManager.GetString("MessdatenImportErfolgreich", resourceCulture);
            }
        }
        
        internal static string MessdatenImportErfolgreichTitel {
            get {
                return ResourceManager.GetString("MessdatenImportErfolgreichTitel", resourceCulture);
            }
        }
        
        internal static string MessdatenImportFehlgeschlagen {
            get {
                return ResourceManager.GetString("MessdatenImportFehlgeschlagen", resourceCulture);
            }
        }
        
        internal static string MessdatenImportTeilweiseErfolgreich {
            get {
                return ResourceManager.GetString("MessdatenImportTeilweiseErfolgreich", resourceCulture);
            }
        }
        
        internal static string MessdatenImportTeilweiseErfolgreichTitel {
            get {
                return ResourceManager.GetString("MessdatenImportTeilweiseErfolgreichTitel", resourceCulture);
            }
        }
        
        internal static string RegendateiDatumUhrZeitUngueltig {
            get {
                return ResourceManager.GetString("RegendateiDatumUhrZeitUngueltig", resourceCulture);
            }
        }
        
        internal static string RegendateiExportZeitraumInEinemJahr {
            get {
                return ResourceManager.GetString("RegendateiExportZeitraumInEinemJahr", resourceCulture);
            }
        }
        
        internal static string RegendateiFalscheChronReihenfolge {
            get {
                return ResourceManager.GetString("RegendateiFalscheChronReihenfolge", resourceCulture);
            }
        }
        
        internal static string RegendateiMittelwertNichtGueltig {
            get {
                return ResourceManager.GetString("RegendateiMittelwertNichtGueltig", resourceCulture);
            }
        }
        
        internal static string RegendateiNundAUhrzeitNicht00_00Uhr {
            get {
                return ResourceManager.GetString("RegendateiNundAUhrzeitNicht00_00Uhr", resourceCulture);
            }
        }
        
        internal static string RegendateiTageswertNichtMoeglich {
            get {
                return ResourceManager.GetString("RegendateiTageswertNichtMoeglich", resourceCulture);
            }
        }
        
        internal static string RegendateiZeitwertNichtMoeglich {
            get {
                return ResourceManager.GetString("RegendateiZeitwertNichtMoeglich", resourceCulture);
            }
        }
        
        internal static string RegenUeberspringen {
            get {
                return ResourceManager.GetString("RegenUeberspringen", resourceCulture);
            }
        }
        
        internal static string TageswerteA {
            get {
                return ResourceManager.GetString("TageswerteA", resourceCulture);
            }
        }
        
        internal static string TageswerteFehler {
            get {
                return ResourceManager.GetString("TageswerteFehler", resourceCulture);
            }
        }
        
        internal static string TageswerteK {
            get {
                return ResourceManager.GetString("TageswerteK", resourceCulture);
            }
        }
        
        internal static string TageswerteN {
            get {
                return ResourceManager.GetString("TageswerteN", resourceCulture);
            }
        }
        
        internal static string TageswerteS {
            get {
                return ResourceManager.GetString("TageswerteS", resourceCulture);
            }
        }
    }
}

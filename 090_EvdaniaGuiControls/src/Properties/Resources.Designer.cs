namespace Evdania.Gui.Controls.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Evdania.Gui.Controls.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string A_Abef_Aunbef {
            get {
                return ResourceManager.GetString("A_Abef_Aunbef", resourceCulture);
            }
        }
        
        public static string AktuellereVersionVerfuegbar {
            get {
                return ResourceManager.GetString("AktuellereVersionVerfuegbar", resourceCulture);
            }
        }
        
        public static string AlleDateien {
            get {
                return ResourceManager.GetString("AlleDateien", resourceCulture);
            }
        }
        
        public static string Auslass {
            get {
                return ResourceManager.GetString("Auslass", resourceCulture);
            }
        }
        
        public static string AutoritaetsID {
            get {
                return ResourceManager.GetString("AutoritaetsID", resourceCulture);
            }
        }
        
        public static string BackupLizenzNichtGefunden {
            get {
                return ResourceManager.GetString("BackupLizenzNichtGefunden", resourceCulture);
            }
        }
        
        public static string BackupLizenzNichtMoeglich {
            get {
                return ResourceManager.GetString("BackupLizenzNichtMoeglich", resourceCulture);
            }
        }
        
        public static string ButtonTextCopyPathClipboard {
            get {
                return ResourceManager.GetString("ButtonTextCopyPathClipboard", resourceCulture);
            }
        }
        
        public static string ButtonTextCopyPathClipboardLang {
            get {
                return ResourceManager.GetString("ButtonTextCopyPathClipboardLang", resourceCulture);
            }
        }
        
        public static string ButtonTextFAQ {
            get {
                return ResourceManager.GetString("ButtonTextFAQ", resourceCulture);
            }
        }
        
        public static string CategoryDatabase {
            get {
                return ResourceManager.GetString("CategoryDatabase", resourceCulture);
            }
        }
        
        public static string CategoryGipsProjekt {
            get {
                return ResourceManager.GetString("CategoryGipsProjekt", resourceCulture);
            }
        }
        
        public static string CategoryPersoenlich {
            get {
                return ResourceManager.GetString("CategoryPersoenlich", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Close_12x_16x {
            get {
                object obj = ResourceManager.GetObject("Close_12x_16x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Close_16x {
            get {
                object obj = ResourceManager.GetObject("Close_16x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ColorIndex1Rot {
            get {
                return ResourceManager.GetString("ColorIndex1Rot", resourceCulture);
            }
        }
        
        public static string ColorIndex256NoColor {
            get {
                return ResourceManager.GetString("ColorIndex256NoColor", resourceCulture);
            }
        }
        
        public static string ColorIndex2Gelb {
            get {
                return ResourceManager.GetString("ColorIndex2Gelb", resourceCulture);
            }
        }
        
        public static string ColorIndex3Gruen {
            get {
                return ResourceManager.GetString("ColorIndex3Gruen", resourceCulture);
            }
        }
        
        public static string ColorIndex4Cyan {
            get {
                return ResourceManager.GetString("ColorIndex4Cyan", resourceCulture);
            }
        }
        
        public static string ColorIndex5Blau {
            get {
                return ResourceManager.GetString("ColorIndex5Blau", resourceCulture);
            }
        }
        
        public static string ColorIndex6Magenta {
            get {
                return ResourceManager.GetString("ColorIndex6Magenta", resourceCulture);
            }
        }
        
        public static string ColorIndex7Weiss {
            get {
                return ResourceManager.GetString("ColorIndex7Weiss", resourceCulture);
            }
        }
        
        public static string ColorIndex8Grau {
            get {
                return ResourceManager.GetString("ColorIndex8Grau", resourceCulture);
            }
        }
        
        public static string ConsentDeleteSucces {
            get {
                return ResourceManager.GetString("ConsentDeleteSucces", resourceCulture);
            }
        }
        
        public static string CopyToClipboard {
            get {
                return ResourceManager.GetString("CopyToClipboard", resourceCulture);
            }
        }
        
        public static string CopyToClipboardLang {
            get {
                return ResourceManager.GetString("CopyToClipboardLang", resourceCulture);
            }
        }
        
        public static string DateiExistiertSchon {
            get {
                return ResourceManager.GetString("DateiExistiertSchon", resourceCulture);
            }
        }
        
        public static string DateiFestlegen {
            get {
                return ResourceManager.GetString("DateiFestlegen", resourceCulture);
            }
        }
        
        public static string DateiIstKeineProjEinstDatei {
            get {
                return ResourceManager.GetString("DateiIstKeineProjEinstDatei", resourceCulture);
            }
        }
        
        public static string DatenschutzerklaerungURL {
            get {
                return ResourceManager.GetString("DatenschutzerklaerungURL", resourceCulture);
            }
        }
        
        public static string Deckel {
            get {
                return ResourceManager.GetString("Deckel", resourceCulture);
            }
        }
        
        public static string DeckelOundU {
            get {
                return ResourceManager.GetString("DeckelOundU", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap DeleteFilter_16x {
            get {
                object obj = ResourceManager.GetObject("DeleteFilter_16x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Dimension {
            get {
                return ResourceManager.GetString("Dimension", resourceCulture);
            }
        }
        
        public static string DownloadAbbrechen {
            get {
                return ResourceManager.GetString("DownloadAbbrechen", resourceCulture);
            }
        }
        
        public static string DownloadDefekt {
            get {
                return ResourceManager.GetString("DownloadDefekt", resourceCulture);
            }
        }
        
        public static string DownloadFertig {
            get {
                return ResourceManager.GetString("DownloadFertig", resourceCulture);
            }
        }
        
        public static string Drossel {
            get {
                return ResourceManager.GetString("Drossel", resourceCulture);
            }
        }
        
        public static string DSGVOAblehnen {
            get {
                return ResourceManager.GetString("DSGVOAblehnen", resourceCulture);
            }
        }
        
        public static string DSGVOAblehnenDienstNichtNutzbar {
            get {
                return ResourceManager.GetString("DSGVOAblehnenDienstNichtNutzbar", resourceCulture);
            }
        }
        
        public static string DSGVOFooter {
            get {
                return ResourceManager.GetString("DSGVOFooter", resourceCulture);
            }
        }
        
        public static string DSGVOFooterNoURI {
            get {
                return ResourceManager.GetString("DSGVOFooterNoURI", resourceCulture);
            }
        }
        
        public static string DSGVOHinweis {
            get {
                return ResourceManager.GetString("DSGVOHinweis", resourceCulture);
            }
        }
        
        public static string DSGVOHinweisZumDatenschutz {
            get {
                return ResourceManager.GetString("DSGVOHinweisZumDatenschutz", resourceCulture);
            }
        }
        
        public static string DSGVOZustimmen {
            get {
                return ResourceManager.GetString("DSGVOZustimmen", resourceCulture);
            }
        }
        
        public static string DSGVOZustimmenZustimmungWiderrufbar {
            get {
                return ResourceManager.GetString("DSGVOZustimmenZustimmungWiderrufbar", resourceCulture);
            }
        }
        
        public static string EinstUpdate {
            get {
                return ResourceManager.GetString("EinstUpdate", resourceCulture);
            }
        }
        
        public static string EinstUpdatePortFehlt {
            get {
                return ResourceManager.GetString("EinstUpdatePortFehlt", resourceCulture);
            }
        }
        
        public static string EinstUpdateProxyFehlt {
            get {
                return ResourceManager.GetString("EinstUpdateProxyFehlt", resourceCulture);
            }
        }
        
        public static string EinstUpdateProxyPwdFehlt {
            get {
                return ResourceManager.GetString("EinstUpdateProxyPwdFehlt", resourceCulture);
            }
        }
        
        public static string EinstUpdateProxyUser {
            get {
                return ResourceManager.GetString("EinstUpdateProxyUser", resourceCulture);
            }
        }
        
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        public static string FalscherLizendateiname {
            get {
                return ResourceManager.GetString("FalscherLizendateiname", resourceCulture);
            }
        }
        
        public static string FatalerFehler {
            get {
                return ResourceManager.GetString("FatalerFehler", resourceCulture);
            }
        }
        
        public static string FehlendeDateiBerechtigungenLang {
            get {
                return ResourceManager.GetString("FehlendeDateiBerechtigungenLang", resourceCulture);
            }
        }
        
        public static string Fehler {
            get {
                return ResourceManager.GetString("Fehler", resourceCulture);
            }
        }
        
        public static string FehlerLadenUpdateInfo {
            get {
                return ResourceManager.GetString("FehlerLadenUpdateInfo", resourceCulture);
            }
        }
        
        public static string FehlerLaengsschnittdatei {
            get {
                return ResourceManager.GetString("FehlerLaengsschnittdatei", resourceCulture);
            }
        }
        
        public static string FileIsNotImageFile {
            get {
                return ResourceManager.GetString("FileIsNotImageFile", resourceCulture);
            }
        }
        
        public static string FileIsUsedByOtherProcess {
            get {
                return ResourceManager.GetString("FileIsUsedByOtherProcess", resourceCulture);
            }
        }
        
        public static string FileNotFound {
            get {
                return ResourceManager.GetString("FileNotFound", resourceCulture);
            }
        }
        
        public static string FileNotFound2 {
            get {
                return ResourceManager.GetString("FileNotFound2", resourceCulture);
            }
        }
        
        public static string FilterausdruckBereich {
            get {
                return ResourceManager.GetString("FilterausdruckBereich", resourceCulture);
            }
        }
        
        public static string FilterausdruckLeer {
            get {
                return ResourceManager.GetString("FilterausdruckLeer", resourceCulture);
            }
        }
        
        public static string FilterausdruckListe {
            get {
                return ResourceManager.GetString("FilterausdruckListe", resourceCulture);
            }
        }
        
        public static string FilterausdruckOhneBereich {
            get {
                return ResourceManager.GetString("FilterausdruckOhneBereich", resourceCulture);
            }
        }
        
        public static string FilterausdruckWie {
            get {
                return ResourceManager.GetString("FilterausdruckWie", resourceCulture);
            }
        }
        
        public static string FolgendeeAnwenderVerwenden {
            get {
                return ResourceManager.GetString("FolgendeeAnwenderVerwenden", resourceCulture);
            }
        }
        
        public static string Frage {
            get {
                return ResourceManager.GetString("Frage", resourceCulture);
            }
        }
        
        public static string FrmKBSAuswahlDownloadPageInstructions {
            get {
                return ResourceManager.GetString("FrmKBSAuswahlDownloadPageInstructions", resourceCulture);
            }
        }
        
        public static string FrmKBSAuswahlInstruction {
            get {
                return ResourceManager.GetString("FrmKBSAuswahlInstruction", resourceCulture);
            }
        }
        
        public static string FrmKBSAuswahlOpenDownloadPage {
            get {
                return ResourceManager.GetString("FrmKBSAuswahlOpenDownloadPage", resourceCulture);
            }
        }
        
        public static string FrmKBSAuswahlOpenZielverzeichnis {
            get {
                return ResourceManager.GetString("FrmKBSAuswahlOpenZielverzeichnis", resourceCulture);
            }
        }
        
        public static string FrmKBSAuswahlOpenZielverzeichnisInstructions {
            get {
                return ResourceManager.GetString("FrmKBSAuswahlOpenZielverzeichnisInstructions", resourceCulture);
            }
        }
        
        public static string FrmKBSAuswahlSchliessenInstructions {
            get {
                return ResourceManager.GetString("FrmKBSAuswahlSchliessenInstructions", resourceCulture);
            }
        }
        
        public static string FrmKBSAuswahlTransformationsgitterdateiFehlt {
            get {
                return ResourceManager.GetString("FrmKBSAuswahlTransformationsgitterdateiFehlt", resourceCulture);
            }
        }
        
        public static string Gelaende {
            get {
                return ResourceManager.GetString("Gelaende", resourceCulture);
            }
        }
        
        public static string GsSeitenauslass {
            get {
                return ResourceManager.GetString("GsSeitenauslass", resourceCulture);
            }
        }
        
        public static string Haltung {
            get {
                return ResourceManager.GetString("Haltung", resourceCulture);
            }
        }
        
        public static string Hintergrundbild {
            get {
                return ResourceManager.GetString("Hintergrundbild", resourceCulture);
            }
        }
        
        public static string HinweisMax10000Gezeigt {
            get {
                return ResourceManager.GetString("HinweisMax10000Gezeigt", resourceCulture);
            }
        }
        
        public static string HinweisMaximum {
            get {
                return ResourceManager.GetString("HinweisMaximum", resourceCulture);
            }
        }
        
        public static string HmaxOundU {
            get {
                return ResourceManager.GetString("HmaxOundU", resourceCulture);
            }
        }
        
        public static string Hoehenbezugssystem_m_HN {
            get {
                return ResourceManager.GetString("Hoehenbezugssystem_m_HN", resourceCulture);
            }
        }
        
        public static string Hoehenbezugssystem_m_NHN {
            get {
                return ResourceManager.GetString("Hoehenbezugssystem_m_NHN", resourceCulture);
            }
        }
        
        public static string Hoehenbezugssystem_m_NN {
            get {
                return ResourceManager.GetString("Hoehenbezugssystem_m_NN", resourceCulture);
            }
        }
        
        public static string HRegler {
            get {
                return ResourceManager.GetString("HRegler", resourceCulture);
            }
        }
        
        public static string HwCodeUngueltig {
            get {
                return ResourceManager.GetString("HwCodeUngueltig", resourceCulture);
            }
        }
        
        public static string HwCodeUngueltigLang {
            get {
                return ResourceManager.GetString("HwCodeUngueltigLang", resourceCulture);
            }
        }
        
        public static string Ignorieren {
            get {
                return ResourceManager.GetString("Ignorieren", resourceCulture);
            }
        }
        
        public static string Information {
            get {
                return ResourceManager.GetString("Information", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap InformationButton {
            get {
                object obj = ResourceManager.GetObject("InformationButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string KannVersuchenWiederherstBackup {
            get {
                return ResourceManager.GetString("KannVersuchenWiederherstBackup", resourceCulture);
            }
        }
        
        public static string Kanten {
            get {
                return ResourceManager.GetString("Kanten", resourceCulture);
            }
        }
        
        public static string KBSMessageNoneSelected {
            get {
                return ResourceManager.GetString("KBSMessageNoneSelected", resourceCulture);
            }
        }
        
        public static string KeineAktuellereVersion {
            get {
                return ResourceManager.GetString("KeineAktuellereVersion", resourceCulture);
            }
        }
        
        public static string KeineLaengsschnittauswahl {
            get {
                return ResourceManager.GetString("KeineLaengsschnittauswahl", resourceCulture);
            }
        }
        
        public static string KeineLizenzFrei {
            get {
                return ResourceManager.GetString("KeineLizenzFrei", resourceCulture);
            }
        }
        
        public static string KeinFreienLizenzen {
            get {
                return ResourceManager.GetString("KeinFreienLizenzen", resourceCulture);
            }
        }
        
        public static string Knoten {
            get {
                return ResourceManager.GetString("Knoten", resourceCulture);
            }
        }
        
        public static string KommentarGruppe {
            get {
                return ResourceManager.GetString("KommentarGruppe", resourceCulture);
            }
        }
        
        public static string Koordinatenbezugssystem {
            get {
                return ResourceManager.GetString("Koordinatenbezugssystem", resourceCulture);
            }
        }
        
        public static string Laenge {
            get {
                return ResourceManager.GetString("Laenge", resourceCulture);
            }
        }
        
        public static string LaengsschnittDatenPassenNichtZurAktDb {
            get {
                return ResourceManager.GetString("LaengsschnittDatenPassenNichtZurAktDb", resourceCulture);
            }
        }
        
        public static string LeitetDurchAnforderLizenzNeu {
            get {
                return ResourceManager.GetString("LeitetDurchAnforderLizenzNeu", resourceCulture);
            }
        }
        
        public static string LizenzBlockiert {
            get {
                return ResourceManager.GetString("LizenzBlockiert", resourceCulture);
            }
        }
        
        public static string LizenzBlockiertLang {
            get {
                return ResourceManager.GetString("LizenzBlockiertLang", resourceCulture);
            }
        }
        
        public static string LizenzierungProgName {
            get {
                return ResourceManager.GetString("LizenzierungProgName", resourceCulture);
            }
        }
        
        public static string LizenzNeuanfordern {
            get {
                return ResourceManager.GetString("LizenzNeuanfordern", resourceCulture);
            }
        }
        
        public static string LizenzWiederhergestellt {
            get {
                return ResourceManager.GetString("LizenzWiederhergestellt", resourceCulture);
            }
        }
        
        public static string LizenzZurueckgesetztNeuStarten {
            get {
                return ResourceManager.GetString("LizenzZurueckgesetztNeuStarten", resourceCulture);
            }
        }
        
        public static string LS_aktuellenLsPfadSpeichern {
            get {
                return ResourceManager.GetString("LS_aktuellenLsPfadSpeichern", resourceCulture);
            }
        }
        
        public static string LS_DatenreiheNichtGeloescht {
            get {
                return ResourceManager.GetString("LS_DatenreiheNichtGeloescht", resourceCulture);
            }
        }
        
        public static string LS_DefAlreadyDefined {
            get {
                return ResourceManager.GetString("LS_DefAlreadyDefined", resourceCulture);
            }
        }
        
        public static string LS_EndeknotenNotFound {
            get {
                return ResourceManager.GetString("LS_EndeknotenNotFound", resourceCulture);
            }
        }
        
        public static string LS_FrageLsNochmalSpeichern {
            get {
                return ResourceManager.GetString("LS_FrageLsNochmalSpeichern", resourceCulture);
            }
        }
        
        public static string LS_FrageLsSpeichern {
            get {
                return ResourceManager.GetString("LS_FrageLsSpeichern", resourceCulture);
            }
        }
        
        public static string LS_InfoNeueLsDatei {
            get {
                return ResourceManager.GetString("LS_InfoNeueLsDatei", resourceCulture);
            }
        }
        
        public static string LS_InvalidNamesInGespeichertemPfad {
            get {
                return ResourceManager.GetString("LS_InvalidNamesInGespeichertemPfad", resourceCulture);
            }
        }
        
        public static string LS_StartknotenNotFound {
            get {
                return ResourceManager.GetString("LS_StartknotenNotFound", resourceCulture);
            }
        }
        
        public static string LZWerbebannerGeneral {
            get {
                return ResourceManager.GetString("LZWerbebannerGeneral", resourceCulture);
            }
        }
        
        public static string LZWerbebannerResDB {
            get {
                return ResourceManager.GetString("LZWerbebannerResDB", resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string NameLizenzdateiUngueltig {
            get {
                return ResourceManager.GetString("NameLizenzdateiUngueltig", resourceCulture);
            }
        }
        
        public static string NetzwerkPfadKopieren {
            get {
                return ResourceManager.GetString("NetzwerkPfadKopieren", resourceCulture);
            }
        }
        
        public static string NetzwerkPfadKopierenLang {
            get {
                return ResourceManager.GetString("NetzwerkPfadKopierenLang", resourceCulture);
            }
        }
        
        public static string NeueLizenzAnfordern {
            get {
                return ResourceManager.GetString("NeueLizenzAnfordern", resourceCulture);
            }
        }
        
        public static string NeueLizenzAnfordern0ByteLang {
            get {
                return ResourceManager.GetString("NeueLizenzAnfordern0ByteLang", resourceCulture);
            }
        }
        
        public static string NeueLizenzanfordernAnweisung {
            get {
                return ResourceManager.GetString("NeueLizenzanfordernAnweisung", resourceCulture);
            }
        }
        
        public static string NeueLizenzAnfordernNachHwWechsel {
            get {
                return ResourceManager.GetString("NeueLizenzAnfordernNachHwWechsel", resourceCulture);
            }
        }
        
        public static string NumWMSWFSConsented {
            get {
                return ResourceManager.GetString("NumWMSWFSConsented", resourceCulture);
            }
        }
        
        public static string Oeffnungsweite {
            get {
                return ResourceManager.GetString("Oeffnungsweite", resourceCulture);
            }
        }
        
        public static string OpenFAQLizenz {
            get {
                return ResourceManager.GetString("OpenFAQLizenz", resourceCulture);
            }
        }
        
        public static string OpenProjFileFilter {
            get {
                return ResourceManager.GetString("OpenProjFileFilter", resourceCulture);
            }
        }
        
        public static string OpenProjFileTitle {
            get {
                return ResourceManager.GetString("OpenProjFileTitle", resourceCulture);
            }
        }
        
        public static string Parametersatz {
            get {
                return ResourceManager.GetString("Parametersatz", resourceCulture);
            }
        }
        
        public static string PfadInClipboard {
            get {
                return ResourceManager.GetString("PfadInClipboard", resourceCulture);
            }
        }
        
        public static string ProblemMitHintergrundbild {
            get {
                return ResourceManager.GetString("ProblemMitHintergrundbild", resourceCulture);
            }
        }
        
        public static string Profilhoehe {
            get {
                return ResourceManager.GetString("Profilhoehe", resourceCulture);
            }
        }
        
        public static string Profilquerschnitt {
            get {
                return ResourceManager.GetString("Profilquerschnitt", resourceCulture);
            }
        }
        
        public static string ProjEinst {
            get {
                return ResourceManager.GetString("ProjEinst", resourceCulture);
            }
        }
        
        public static string PruefenZugriffsrechteLizenz {
            get {
                return ResourceManager.GetString("PruefenZugriffsrechteLizenz", resourceCulture);
            }
        }
        
        public static string Pumpe {
            get {
                return ResourceManager.GetString("Pumpe", resourceCulture);
            }
        }
        
        public static string Q_TW {
            get {
                return ResourceManager.GetString("Q_TW", resourceCulture);
            }
        }
        
        public static string Q_voll {
            get {
                return ResourceManager.GetString("Q_voll", resourceCulture);
            }
        }
        
        public static string Qmax {
            get {
                return ResourceManager.GetString("Qmax", resourceCulture);
            }
        }
        
        public static string QRegler {
            get {
                return ResourceManager.GetString("QRegler", resourceCulture);
            }
        }
        
        public static string ResetLizenzdatei {
            get {
                return ResourceManager.GetString("ResetLizenzdatei", resourceCulture);
            }
        }
        
        public static string ResetLizenzdateiLang {
            get {
                return ResourceManager.GetString("ResetLizenzdateiLang", resourceCulture);
            }
        }
        
        public static string RestoreBackupLizenzdatei {
            get {
                return ResourceManager.GetString("RestoreBackupLizenzdatei", resourceCulture);
            }
        }
        
        public static string RestoreBackupLizenzdateiLang {
            get {
                return ResourceManager.GetString("RestoreBackupLizenzdateiLang", resourceCulture);
            }
        }
        
        public static string Schacht {
            get {
                return ResourceManager.GetString("Schacht", resourceCulture);
            }
        }
        
        public static string Schieber {
            get {
                return ResourceManager.GetString("Schieber", resourceCulture);
            }
        }
        
        public static string Schließen {
            get {
                return ResourceManager.GetString("Schließen", resourceCulture);
            }
        }
        
        public static string SchriftgroesseFalsch {
            get {
                return ResourceManager.GetString("SchriftgroesseFalsch", resourceCulture);
            }
        }
        
        public static string SelektionAktiv {
            get {
                return ResourceManager.GetString("SelektionAktiv", resourceCulture);
            }
        }
        
        public static string Sohle {
            get {
                return ResourceManager.GetString("Sohle", resourceCulture);
            }
        }
        
        public static string Sohle_oben_unten {
            get {
                return ResourceManager.GetString("Sohle_oben_unten", resourceCulture);
            }
        }
        
        public static string SohleOben {
            get {
                return ResourceManager.GetString("SohleOben", resourceCulture);
            }
        }
        
        public static string SohleUnten {
            get {
                return ResourceManager.GetString("SohleUnten", resourceCulture);
            }
        }
        
        public static string Spalte {
            get {
                return ResourceManager.GetString("Spalte", resourceCulture);
            }
        }
        
        public static string SpEditorFrageLeoschenPunkte {
            get {
                return ResourceManager.GetString("SpEditorFrageLeoschenPunkte", resourceCulture);
            }
        }
        
        public static string Speicherschacht {
            get {
                return ResourceManager.GetString("Speicherschacht", resourceCulture);
            }
        }
        
        public static string Starkregenbibliothek {
            get {
                return ResourceManager.GetString("Starkregenbibliothek", resourceCulture);
            }
        }
        
        public static string StartAlsDemo {
            get {
                return ResourceManager.GetString("StartAlsDemo", resourceCulture);
            }
        }
        
        public static string StrichtypDurchgezogen {
            get {
                return ResourceManager.GetString("StrichtypDurchgezogen", resourceCulture);
            }
        }
        
        public static string StrichtypGepunktet {
            get {
                return ResourceManager.GetString("StrichtypGepunktet", resourceCulture);
            }
        }
        
        public static string StrichtypGestrichelt {
            get {
                return ResourceManager.GetString("StrichtypGestrichelt", resourceCulture);
            }
        }
        
        public static string SuchAufforderung {
            get {
                return ResourceManager.GetString("SuchAufforderung", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap TableClipboard_Error {
            get {
                object obj = ResourceManager.GetObject("TableClipboard_Error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap TableClipboard_OK {
            get {
                object obj = ResourceManager.GetObject("TableClipboard_OK", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap TestCoveredPassing_16x {
            get {
                object obj = ResourceManager.GetObject("TestCoveredPassing_16x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string TestErfolg {
            get {
                return ResourceManager.GetString("TestErfolg", resourceCulture);
            }
        }
        
        public static string TestFehlschlag {
            get {
                return ResourceManager.GetString("TestFehlschlag", resourceCulture);
            }
        }
        
        public static string TextErfolgreichInClipboardKopiert {
            get {
                return ResourceManager.GetString("TextErfolgreichInClipboardKopiert", resourceCulture);
            }
        }
        
        public static string TitleOpenFileDialog {
            get {
                return ResourceManager.GetString("TitleOpenFileDialog", resourceCulture);
            }
        }
        
        public static string TransportElementSchonVorhanden {
            get {
                return ResourceManager.GetString("TransportElementSchonVorhanden", resourceCulture);
            }
        }
        
        public static string TrennzeichenKomma {
            get {
                return ResourceManager.GetString("TrennzeichenKomma", resourceCulture);
            }
        }
        
        public static string TrennzeichenLeerzeichen {
            get {
                return ResourceManager.GetString("TrennzeichenLeerzeichen", resourceCulture);
            }
        }
        
        public static string TrennzeichenPunkt {
            get {
                return ResourceManager.GetString("TrennzeichenPunkt", resourceCulture);
            }
        }
        
        public static string TrennzeichenSemikolon {
            get {
                return ResourceManager.GetString("TrennzeichenSemikolon", resourceCulture);
            }
        }
        
        public static string TrennzeichenTabulator {
            get {
                return ResourceManager.GetString("TrennzeichenTabulator", resourceCulture);
            }
        }
        
        public static string v_TW {
            get {
                return ResourceManager.GetString("v_TW", resourceCulture);
            }
        }
        
        public static string v_voll {
            get {
                return ResourceManager.GetString("v_voll", resourceCulture);
            }
        }
        
        public static string ValidateKanteWidthFalschesFormat {
            get {
                return ResourceManager.GetString("ValidateKanteWidthFalschesFormat", resourceCulture);
            }
        }
        
        public static string ValidateKnotenSizeGanzeZahl {
            get {
                return ResourceManager.GetString("ValidateKnotenSizeGanzeZahl", resourceCulture);
            }
        }
        
        public static string ValidateZahlMaxVal {
            get {
                return ResourceManager.GetString("ValidateZahlMaxVal", resourceCulture);
            }
        }
        
        public static string ValidateZahlPos {
            get {
                return ResourceManager.GetString("ValidateZahlPos", resourceCulture);
            }
        }
        
        public static string ViewerKeineKoordinatentransformation {
            get {
                return ResourceManager.GetString("ViewerKeineKoordinatentransformation", resourceCulture);
            }
        }
        
        public static string vmax {
            get {
                return ResourceManager.GetString("vmax", resourceCulture);
            }
        }
        
        public static string Warnung {
            get {
                return ResourceManager.GetString("Warnung", resourceCulture);
            }
        }
        
        public static string Wehr {
            get {
                return ResourceManager.GetString("Wehr", resourceCulture);
            }
        }
        
        public static string WertGroesserAlsNull {
            get {
                return ResourceManager.GetString("WertGroesserAlsNull", resourceCulture);
            }
        }
        
        public static string WirklichLoeschen {
            get {
                return ResourceManager.GetString("WirklichLoeschen", resourceCulture);
            }
        }
        
        public static string ZeigeBenutzteLizenz {
            get {
                return ResourceManager.GetString("ZeigeBenutzteLizenz", resourceCulture);
            }
        }
        
        public static string ZeigeBenutzteLizenzLang {
            get {
                return ResourceManager.GetString("ZeigeBenutzteLizenzLang", resourceCulture);
            }
        }
        
        public static string ZeigeBenutzteLizenzNetzLang {
            get {
                return ResourceManager.GetString("ZeigeBenutzteLizenzNetzLang", resourceCulture);
            }
        }
        
        public static string ZeitlLimitLizenz {
            get {
                return ResourceManager.GetString("ZeitlLimitLizenz", resourceCulture);
            }
        }
        
        public static string ZeitlLimitLizenzEndetTage {
            get {
                return ResourceManager.GetString("ZeitlLimitLizenzEndetTage", resourceCulture);
            }
        }
    }
}

namespace Evdania.Extran.IsybauXML.Properties
{
    /// <summary>
    /// Typisierter Ressourcenzugriff für die Meldungen und Texte des ISYBAU-XML-Imports und -Exports (Resources.resx);
    /// öffentlich, da die Importdialoge von 071 sie lesen.
    /// </summary>
    public static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager => resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("Evdania.Extran.IsybauXML.Properties.Resources", typeof(Resources).Assembly));

        public static string APsVorhanden => ResourceManager.GetString("APsVorhanden");

        public static string AbflussbeiwertAusISYBAUImport => ResourceManager.GetString("AbflussbeiwertAusISYBAUImport");

        public static string ApAlsSchachtImportiert => ResourceManager.GetString("ApAlsSchachtImportiert");

        public static string AuslassNichtInHydraulikKollektiv => ResourceManager.GetString("AuslassNichtInHydraulikKollektiv");

        public static string AuslassNichtInStammKollektiv => ResourceManager.GetString("AuslassNichtInStammKollektiv");

        public static string BauwerkAlsFiktSchachtAngelegt => ResourceManager.GetString("BauwerkAlsFiktSchachtAngelegt");

        public static string BauwerkImportAsSchachtFiktiv => ResourceManager.GetString("BauwerkImportAsSchachtFiktiv");

        public static string BauwerkIstUntergeordnet => ResourceManager.GetString("BauwerkIstUntergeordnet");

        public static string Bearbeitungsstand => ResourceManager.GetString("Bearbeitungsstand");

        public static string DateiFilterXML => ResourceManager.GetString("DateiFilterXML");

        public static string Datenstatus => ResourceManager.GetString("Datenstatus");

        public static string DifferenzFlaeche => ResourceManager.GetString("DifferenzFlaeche");

        public static string DifferenzFlaecheIsybauImport => ResourceManager.GetString("DifferenzFlaecheIsybauImport");

        public static string DrosselNichtExportiert => ResourceManager.GetString("DrosselNichtExportiert");

        public static string Erstellungsdatum => ResourceManager.GetString("Erstellungsdatum");

        public static string ExportBauwerkNameAlsSchacht => ResourceManager.GetString("ExportBauwerkNameAlsSchacht");

        public static string ExportHReglerAlsHaltung => ResourceManager.GetString("ExportHReglerAlsHaltung");

        public static string ExportProfilNummer => ResourceManager.GetString("ExportProfilNummer");

        public static string ExportProfilbreite => ResourceManager.GetString("ExportProfilbreite");

        public static string ExportProfilhoehe => ResourceManager.GetString("ExportProfilhoehe");

        public static string ExportPumpeWasserstandsdifferenz => ResourceManager.GetString("ExportPumpeWasserstandsdifferenz");

        public static string ExportPumpeZuvieleStufen => ResourceManager.GetString("ExportPumpeZuvieleStufen");

        public static string ExportPumpeZuwenigLeistStufen => ResourceManager.GetString("ExportPumpeZuwenigLeistStufen");

        public static string ExportQReglerAlsHaltung => ResourceManager.GetString("ExportQReglerAlsHaltung");

        public static string ExportSieldungstypen => ResourceManager.GetString("ExportSieldungstypen");

        public static string ExportStrasseKeyNichtNumerisch => ResourceManager.GetString("ExportStrasseKeyNichtNumerisch");

        public static string FLFunktionGruen => ResourceManager.GetString("FLFunktionGruen");

        public static string FehlerDateiLesen => ResourceManager.GetString("FehlerDateiLesen");

        public static string FehlerFlaechenImportNeu => ResourceManager.GetString("FehlerFlaechenImportNeu");

        public static string FehlerHauptflaecheEzgbImport => ResourceManager.GetString("FehlerHauptflaecheEzgbImport");

        public static string FehlerSubflaecheImport => ResourceManager.GetString("FehlerSubflaecheImport");

        public static string FiktiveSchachtAusIsy2006Import => ResourceManager.GetString("FiktiveSchachtAusIsy2006Import");

        public static string FlFunktDach => ResourceManager.GetString("FlFunktDach");

        public static string FlFunktNichtDef => ResourceManager.GetString("FlFunktNichtDef");

        public static string FlFunktSonstige => ResourceManager.GetString("FlFunktSonstige");

        public static string FlFunktVerkehr => ResourceManager.GetString("FlFunktVerkehr");

        public static string FlaechMissingPropertyNoImport => ResourceManager.GetString("FlaechMissingPropertyNoImport");

        public static string GesamtKleinerAlsBefFlaeche => ResourceManager.GetString("GesamtKleinerAlsBefFlaeche");

        public static string HauptFlaecheGrosserSumTeilflaechen => ResourceManager.GetString("HauptFlaecheGrosserSumTeilflaechen");

        public static string HauptInHauptFlaecheNichtMoeglich => ResourceManager.GetString("HauptInHauptFlaecheNichtMoeglich");

        public static string HydBelastung => ResourceManager.GetString("HydBelastung");

        public static string HydBerechnung => ResourceManager.GetString("HydBerechnung");

        public static string HydFlaechen => ResourceManager.GetString("HydFlaechen");

        public static string HydGebiet => ResourceManager.GetString("HydGebiet");

        public static string HydRechennetz => ResourceManager.GetString("HydRechennetz");

        public static string HydVerfahren => ResourceManager.GetString("HydVerfahren");

        public static string ImportFlaecheFlaechenZugeordnet => ResourceManager.GetString("ImportFlaecheFlaechenZugeordnet");

        public static string ImportFlaecheNichtHaltungZugeordnet => ResourceManager.GetString("ImportFlaecheNichtHaltungZugeordnet");

        public static string ImportFlaecheNoName => ResourceManager.GetString("ImportFlaecheNoName");

        public static string KanalartFliessgewaesser => ResourceManager.GetString("KanalartFliessgewaesser");

        public static string KeinEWWertImport => ResourceManager.GetString("KeinEWWertImport");

        public static string KeinHydraulBauwerk => ResourceManager.GetString("KeinHydraulBauwerk");

        public static string KeinStammkollektiv => ResourceManager.GetString("KeinStammkollektiv");

        public static string KeineDatei => ResourceManager.GetString("KeineDatei");

        public static string KeineDaten => ResourceManager.GetString("KeineDaten");

        public static string KeineDeckelHoehe => ResourceManager.GetString("KeineDeckelHoehe");

        public static string KeineFehler => ResourceManager.GetString("KeineFehler");

        public static string KeineSohlHoehe => ResourceManager.GetString("KeineSohlHoehe");

        public static string KeineStammdaten => ResourceManager.GetString("KeineStammdaten");

        public static string KeineZielDatei => ResourceManager.GetString("KeineZielDatei");

        public static string KnotenBauwerkNichtInStammdaten => ResourceManager.GetString("KnotenBauwerkNichtInStammdaten");

        public static string KommentHRegler => ResourceManager.GetString("KommentHRegler");

        public static string KommentQRegler => ResourceManager.GetString("KommentQRegler");

        public static string Kommentar => ResourceManager.GetString("Kommentar");

        public static string LeitungenVorhanden => ResourceManager.GetString("LeitungenVorhanden");

        public static string MeldungDateiIstKeineIsybauDatei => ResourceManager.GetString("MeldungDateiIstKeineIsybauDatei");

        public static string MeldungSchemaFehler1 => ResourceManager.GetString("MeldungSchemaFehler1");

        public static string MeldungSchemaFehler2 => ResourceManager.GetString("MeldungSchemaFehler2");

        public static string MeldungSchemaFehler3 => ResourceManager.GetString("MeldungSchemaFehler3");

        public static string NichtBefestigteTeilflaecheKannNichtImportiertWerden => ResourceManager.GetString("NichtBefestigteTeilflaecheKannNichtImportiertWerden");

        public static string NoValidFile => ResourceManager.GetString("NoValidFile");

        public static string PumpeSteuerschachtExistNot => ResourceManager.GetString("PumpeSteuerschachtExistNot");

        public static string Regelwerk => ResourceManager.GetString("Regelwerk");

        public static string RohrAusFlaechenExistNot => ResourceManager.GetString("RohrAusFlaechenExistNot");

        public static string SchachtObenNichtAngegeben => ResourceManager.GetString("SchachtObenNichtAngegeben");

        public static string SchachtUntenNichtAngegeben => ResourceManager.GetString("SchachtUntenNichtAngegeben");

        public static string SchieberUbergeordnetesBWKeineKante => ResourceManager.GetString("SchieberUbergeordnetesBWKeineKante");

        public static string SchieberUebergeordnetesBWNotExist => ResourceManager.GetString("SchieberUebergeordnetesBWNotExist");

        public static string Siedlungstyp => ResourceManager.GetString("Siedlungstyp");

        public static string SonderprofilExistiertNicht => ResourceManager.GetString("SonderprofilExistiertNicht");

        public static string StaBautechnik => ResourceManager.GetString("StaBautechnik");

        public static string StaGeometrie => ResourceManager.GetString("StaGeometrie");

        public static string StaSanierung => ResourceManager.GetString("StaSanierung");

        public static string StaStammdatentyp => ResourceManager.GetString("StaStammdatentyp");

        public static string StaUmfeld => ResourceManager.GetString("StaUmfeld");

        public static string TeilflaecheNichtBefestigt => ResourceManager.GetString("TeilflaecheNichtBefestigt");

        public static string TrockenwetterExistNot => ResourceManager.GetString("TrockenwetterExistNot");
    }
}

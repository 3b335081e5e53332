namespace Evdania.Extran.IsybauXML.Properties
{
    /// <summary>
    /// Typisierter Ressourcenzugriff für die Meldungen und Texte des ISYBAU-XML-Imports und -Exports (Resources.resx).
    /// </summary>
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager => resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("Evdania.Extran.IsybauXML.Properties.Resources", typeof(Resources).Assembly));

        internal static string APsVorhanden => ResourceManager.GetString("APsVorhanden");

        internal static string AbflussbeiwertAusISYBAUImport => ResourceManager.GetString("AbflussbeiwertAusISYBAUImport");

        internal static string ApAlsSchachtImportiert => ResourceManager.GetString("ApAlsSchachtImportiert");

        internal static string AuslassNichtInHydraulikKollektiv => ResourceManager.GetString("AuslassNichtInHydraulikKollektiv");

        internal static string AuslassNichtInStammKollektiv => ResourceManager.GetString("AuslassNichtInStammKollektiv");

        internal static string BauwerkAlsFiktSchachtAngelegt => ResourceManager.GetString("BauwerkAlsFiktSchachtAngelegt");

        internal static string BauwerkImportAsSchachtFiktiv => ResourceManager.GetString("BauwerkImportAsSchachtFiktiv");

        internal static string BauwerkIstUntergeordnet => ResourceManager.GetString("BauwerkIstUntergeordnet");

        internal static string Bearbeitungsstand => ResourceManager.GetString("Bearbeitungsstand");

        internal static string DateiFilterXML => ResourceManager.GetString("DateiFilterXML");

        internal static string Datenstatus => ResourceManager.GetString("Datenstatus");

        internal static string DifferenzFlaeche => ResourceManager.GetString("DifferenzFlaeche");

        internal static string DifferenzFlaecheIsybauImport => ResourceManager.GetString("DifferenzFlaecheIsybauImport");

        internal static string DrosselNichtExportiert => ResourceManager.GetString("DrosselNichtExportiert");

        internal static string Erstellungsdatum => ResourceManager.GetString("Erstellungsdatum");

        internal static string ExportBauwerkNameAlsSchacht => ResourceManager.GetString("ExportBauwerkNameAlsSchacht");

        internal static string ExportHReglerAlsHaltung => ResourceManager.GetString("ExportHReglerAlsHaltung");

        internal static string ExportProfilNummer => ResourceManager.GetString("ExportProfilNummer");

        internal static string ExportProfilbreite => ResourceManager.GetString("ExportProfilbreite");

        internal static string ExportProfilhoehe => ResourceManager.GetString("ExportProfilhoehe");

        internal static string ExportPumpeWasserstandsdifferenz => ResourceManager.GetString("ExportPumpeWasserstandsdifferenz");

        internal static string ExportPumpeZuvieleStufen => ResourceManager.GetString("ExportPumpeZuvieleStufen");

        internal static string ExportPumpeZuwenigLeistStufen => ResourceManager.GetString("ExportPumpeZuwenigLeistStufen");

        internal static string ExportQReglerAlsHaltung => ResourceManager.GetString("ExportQReglerAlsHaltung");

        internal static string ExportSieldungstypen => ResourceManager.GetString("ExportSieldungstypen");

        internal static string ExportStrasseKeyNichtNumerisch => ResourceManager.GetString("ExportStrasseKeyNichtNumerisch");

        internal static string FLFunktionGruen => ResourceManager.GetString("FLFunktionGruen");

        internal static string FehlerDateiLesen => ResourceManager.GetString("FehlerDateiLesen");

        internal static string FehlerFlaechenImportNeu => ResourceManager.GetString("FehlerFlaechenImportNeu");

        internal static string FehlerHauptflaecheEzgbImport => ResourceManager.GetString("FehlerHauptflaecheEzgbImport");

        internal static string FehlerSubflaecheImport => ResourceManager.GetString("FehlerSubflaecheImport");

        internal static string FiktiveSchachtAusIsy2006Import => ResourceManager.GetString("FiktiveSchachtAusIsy2006Import");

        internal static string FlFunktDach => ResourceManager.GetString("FlFunktDach");

        internal static string FlFunktNichtDef => ResourceManager.GetString("FlFunktNichtDef");

        internal static string FlFunktSonstige => ResourceManager.GetString("FlFunktSonstige");

        internal static string FlFunktVerkehr => ResourceManager.GetString("FlFunktVerkehr");

        internal static string FlaechMissingPropertyNoImport => ResourceManager.GetString("FlaechMissingPropertyNoImport");

        internal static string GesamtKleinerAlsBefFlaeche => ResourceManager.GetString("GesamtKleinerAlsBefFlaeche");

        internal static string HauptFlaecheGrosserSumTeilflaechen => ResourceManager.GetString("HauptFlaecheGrosserSumTeilflaechen");

        internal static string HauptInHauptFlaecheNichtMoeglich => ResourceManager.GetString("HauptInHauptFlaecheNichtMoeglich");

        internal static string HydBelastung => ResourceManager.GetString("HydBelastung");

        internal static string HydBerechnung => ResourceManager.GetString("HydBerechnung");

        internal static string HydFlaechen => ResourceManager.GetString("HydFlaechen");

        internal static string HydGebiet => ResourceManager.GetString("HydGebiet");

        internal static string HydRechennetz => ResourceManager.GetString("HydRechennetz");

        internal static string HydVerfahren => ResourceManager.GetString("HydVerfahren");

        internal static string ImportFlaecheFlaechenZugeordnet => ResourceManager.GetString("ImportFlaecheFlaechenZugeordnet");

        internal static string ImportFlaecheNichtHaltungZugeordnet => ResourceManager.GetString("ImportFlaecheNichtHaltungZugeordnet");

        internal static string ImportFlaecheNoName => ResourceManager.GetString("ImportFlaecheNoName");

        internal static string KanalartFliessgewaesser => ResourceManager.GetString("KanalartFliessgewaesser");

        internal static string KeinEWWertImport => ResourceManager.GetString("KeinEWWertImport");

        internal static string KeinHydraulBauwerk => ResourceManager.GetString("KeinHydraulBauwerk");

        internal static string KeinStammkollektiv => ResourceManager.GetString("KeinStammkollektiv");

        internal static string KeineDatei => ResourceManager.GetString("KeineDatei");

        internal static string KeineDaten => ResourceManager.GetString("KeineDaten");

        internal static string KeineDeckelHoehe => ResourceManager.GetString("KeineDeckelHoehe");

        internal static string KeineFehler => ResourceManager.GetString("KeineFehler");

        internal static string KeineSohlHoehe => ResourceManager.GetString("KeineSohlHoehe");

        internal static string KeineStammdaten => ResourceManager.GetString("KeineStammdaten");

        internal static string KeineZielDatei => ResourceManager.GetString("KeineZielDatei");

        internal static string KnotenBauwerkNichtInStammdaten => ResourceManager.GetString("KnotenBauwerkNichtInStammdaten");

        internal static string KommentHRegler => ResourceManager.GetString("KommentHRegler");

        internal static string KommentQRegler => ResourceManager.GetString("KommentQRegler");

        internal static string Kommentar => ResourceManager.GetString("Kommentar");

        internal static string LeitungenVorhanden => ResourceManager.GetString("LeitungenVorhanden");

        internal static string MeldungDateiIstKeineIsybauDatei => ResourceManager.GetString("MeldungDateiIstKeineIsybauDatei");

        internal static string MeldungSchemaFehler1 => ResourceManager.GetString("MeldungSchemaFehler1");

        internal static string MeldungSchemaFehler2 => ResourceManager.GetString("MeldungSchemaFehler2");

        internal static string MeldungSchemaFehler3 => ResourceManager.GetString("MeldungSchemaFehler3");

        internal static string NichtBefestigteTeilflaecheKannNichtImportiertWerden => ResourceManager.GetString("NichtBefestigteTeilflaecheKannNichtImportiertWerden");

        internal static string NoValidFile => ResourceManager.GetString("NoValidFile");

        internal static string PumpeSteuerschachtExistNot => ResourceManager.GetString("PumpeSteuerschachtExistNot");

        internal static string Regelwerk => ResourceManager.GetString("Regelwerk");

        internal static string RohrAusFlaechenExistNot => ResourceManager.GetString("RohrAusFlaechenExistNot");

        internal static string SchachtObenNichtAngegeben => ResourceManager.GetString("SchachtObenNichtAngegeben");

        internal static string SchachtUntenNichtAngegeben => ResourceManager.GetString("SchachtUntenNichtAngegeben");

        internal static string SchieberUbergeordnetesBWKeineKante => ResourceManager.GetString("SchieberUbergeordnetesBWKeineKante");

        internal static string SchieberUebergeordnetesBWNotExist => ResourceManager.GetString("SchieberUebergeordnetesBWNotExist");

        internal static string Siedlungstyp => ResourceManager.GetString("Siedlungstyp");

        internal static string SonderprofilExistiertNicht => ResourceManager.GetString("SonderprofilExistiertNicht");

        internal static string StaBautechnik => ResourceManager.GetString("StaBautechnik");

        internal static string StaGeometrie => ResourceManager.GetString("StaGeometrie");

        internal static string StaSanierung => ResourceManager.GetString("StaSanierung");

        internal static string StaStammdatentyp => ResourceManager.GetString("StaStammdatentyp");

        internal static string StaUmfeld => ResourceManager.GetString("StaUmfeld");

        internal static string TeilflaecheNichtBefestigt => ResourceManager.GetString("TeilflaecheNichtBefestigt");

        internal static string TrockenwetterExistNot => ResourceManager.GetString("TrockenwetterExistNot");
    }
}

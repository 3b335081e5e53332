namespace Evdania.Coloring.Properties
{
    /// <summary>
    /// Texte der Einfärbung (Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Evdania.Coloring.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Anzahl => ResourceManager.GetString("Anzahl", resourceCulture);

        internal static string Art => ResourceManager.GetString("Art", resourceCulture);

        internal static string BitteSelektieren => ResourceManager.GetString("BitteSelektieren", resourceCulture);

        internal static string BtnAllesZuruecksetzen => ResourceManager.GetString("BtnAllesZuruecksetzen", resourceCulture);

        internal static string BtnEinfaerben => ResourceManager.GetString("BtnEinfaerben", resourceCulture);

        internal static string BtnGruppeErstellen => ResourceManager.GetString("BtnGruppeErstellen", resourceCulture);

        internal static string BtnHilfe => ResourceManager.GetString("BtnHilfe", resourceCulture);

        internal static string BtnImport => ResourceManager.GetString("BtnImport", resourceCulture);

        internal static string BtnLoeschen => ResourceManager.GetString("BtnLoeschen", resourceCulture);

        internal static string BtnSchliessen => ResourceManager.GetString("BtnSchliessen", resourceCulture);

        internal static string BtnSpeichern => ResourceManager.GetString("BtnSpeichern", resourceCulture);

        internal static string BtnZuruecksetzen => ResourceManager.GetString("BtnZuruecksetzen", resourceCulture);

        internal static string EinfaerbenAngabenVervollstaendigen => ResourceManager.GetString("EinfaerbenAngabenVervollstaendigen", resourceCulture);

        internal static string EinfaerbenBis => ResourceManager.GetString("EinfaerbenBis", resourceCulture);

        internal static string EinfaerbenVon => ResourceManager.GetString("EinfaerbenVon", resourceCulture);

        internal static string EinfaerbungenImportiert => ResourceManager.GetString("EinfaerbungenImportiert", resourceCulture);

        internal static string EinfarbenSetzenErgebnis_FehlerEinfaerben => ResourceManager.GetString("EinfarbenSetzenErgebnis_FehlerEinfaerben", resourceCulture);

        internal static string Ergebnisdatenbank => ResourceManager.GetString("Ergebnisdatenbank", resourceCulture);

        internal static string Farbe => ResourceManager.GetString("Farbe", resourceCulture);

        internal static string FrmEinfaerbenDlgEnumWert => ResourceManager.GetString("FrmEinfaerbenDlgEnumWert", resourceCulture);

        internal static string GridSetterSpalteZugewiesen => ResourceManager.GetString("GridSetterSpalteZugewiesen", resourceCulture);

        internal static string ImportEinfaerbenUnpassendeDaten => ResourceManager.GetString("ImportEinfaerbenUnpassendeDaten", resourceCulture);

        internal static string ImportEinfaerbungenDateiLesefehler => ResourceManager.GetString("ImportEinfaerbungenDateiLesefehler", resourceCulture);

        internal static string ImportEinfaerbungenDateiOhneEinfaerbungen => ResourceManager.GetString("ImportEinfaerbungenDateiOhneEinfaerbungen", resourceCulture);

        internal static string ImportEinfaerbungenDauer => ResourceManager.GetString("ImportEinfaerbungenDauer", resourceCulture);

        internal static string ImportEinfaerbungenErfolgreich => ResourceManager.GetString("ImportEinfaerbungenErfolgreich", resourceCulture);

        internal static string ImportEinfaerbungenErfolgreichGelesen => ResourceManager.GetString("ImportEinfaerbungenErfolgreichGelesen", resourceCulture);

        internal static string ImportEinfaerbungenErfolgreichGeschrieben => ResourceManager.GetString("ImportEinfaerbungenErfolgreichGeschrieben", resourceCulture);

        internal static string ImportEinfaerbungenFehler => ResourceManager.GetString("ImportEinfaerbungenFehler", resourceCulture);

        internal static string ImportEinfaerbungenGesamt => ResourceManager.GetString("ImportEinfaerbungenGesamt", resourceCulture);

        internal static string ImportEinfaerbungenGleicherDateiname => ResourceManager.GetString("ImportEinfaerbungenGleicherDateiname", resourceCulture);

        internal static string ImportEinfaerbungenLeererDateiname => ResourceManager.GetString("ImportEinfaerbungenLeererDateiname", resourceCulture);

        internal static string ImportEinfaerbungenLeseFehler => ResourceManager.GetString("ImportEinfaerbungenLeseFehler", resourceCulture);

        internal static string ImportEinfaerbungenMeldung => ResourceManager.GetString("ImportEinfaerbungenMeldung", resourceCulture);

        internal static string ImportEinfaerbungenNichtGelesen => ResourceManager.GetString("ImportEinfaerbungenNichtGelesen", resourceCulture);

        internal static string ImportEinfaerbungenNichtGeschrieben => ResourceManager.GetString("ImportEinfaerbungenNichtGeschrieben", resourceCulture);

        internal static string ImportEinfaerbungenStart => ResourceManager.GetString("ImportEinfaerbungenStart", resourceCulture);

        internal static string Kategorie => ResourceManager.GetString("Kategorie", resourceCulture);

        internal static string KategorieBestand => ResourceManager.GetString("KategorieBestand", resourceCulture);

        internal static string KategorieEinzugsflaechen => ResourceManager.GetString("KategorieEinzugsflaechen", resourceCulture);

        internal static string KategorieErgebnis => ResourceManager.GetString("KategorieErgebnis", resourceCulture);

        internal static string KategorieFlaechen => ResourceManager.GetString("KategorieFlaechen", resourceCulture);

        internal static string KategorieFlurstuecke => ResourceManager.GetString("KategorieFlurstuecke", resourceCulture);

        internal static string KategorieNetzverfolgung => ResourceManager.GetString("KategorieNetzverfolgung", resourceCulture);

        internal static string KeineDatenVorhanden => ResourceManager.GetString("KeineDatenVorhanden", resourceCulture);

        internal static string KeineEinfaerbungVorhanden => ResourceManager.GetString("KeineEinfaerbungVorhanden", resourceCulture);

        internal static string KeineZuImportieredeEinfaerbung => ResourceManager.GetString("KeineZuImportieredeEinfaerbung", resourceCulture);

        internal static string MittlereJahresergebnisse => ResourceManager.GetString("MittlereJahresergebnisse", resourceCulture);

        internal static string Modelldatenbank => ResourceManager.GetString("Modelldatenbank", resourceCulture);

        internal static string Oberhalb => ResourceManager.GetString("Oberhalb", resourceCulture);

        internal static string PleaseSetColor => ResourceManager.GetString("PleaseSetColor", resourceCulture);

        internal static string PleaseSetColorValue => ResourceManager.GetString("PleaseSetColorValue", resourceCulture);

        internal static string PleaseSetValue => ResourceManager.GetString("PleaseSetValue", resourceCulture);

        internal static string SubKategorie => ResourceManager.GetString("SubKategorie", resourceCulture);

        internal static string SubKategorieFlaeche => ResourceManager.GetString("SubKategorieFlaeche", resourceCulture);

        internal static string SubKategorieFracht => ResourceManager.GetString("SubKategorieFracht", resourceCulture);

        internal static string SubKategorieGruppe => ResourceManager.GetString("SubKategorieGruppe", resourceCulture);

        internal static string SubKategorieKanten => ResourceManager.GetString("SubKategorieKanten", resourceCulture);

        internal static string SubKategorieKnoten => ResourceManager.GetString("SubKategorieKnoten", resourceCulture);

        internal static string SubKategorieKosim => ResourceManager.GetString("SubKategorieKosim", resourceCulture);

        internal static string SubKategorieMenge => ResourceManager.GetString("SubKategorieMenge", resourceCulture);

        internal static string SubKategorieNetzverfolgung => ResourceManager.GetString("SubKategorieNetzverfolgung", resourceCulture);

        internal static string TransportElementExistiertNicht => ResourceManager.GetString("TransportElementExistiertNicht", resourceCulture);

        internal static string Unterauswahl => ResourceManager.GetString("Unterauswahl", resourceCulture);

        internal static string Unterhalb => ResourceManager.GetString("Unterhalb", resourceCulture);

        internal static string VorhandeneEinfaerbungenAusGruppenErsetzen => ResourceManager.GetString("VorhandeneEinfaerbungenAusGruppenErsetzen", resourceCulture);
    }
}

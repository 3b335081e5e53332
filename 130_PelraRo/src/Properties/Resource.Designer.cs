// Texte des Teils PelraRo (Regenreihen-Statistik und Modellregen-Assistent); geschrieben aus den Aufrufern.
namespace PelraRo.Properties
{
    using System.Globalization;
    using System.Resources;

    internal class Resource
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("PelraRo.Properties.Resource", typeof(Resource).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string AbkuerzungApril => ResourceManager.GetString("AbkuerzungApril", Culture);
        internal static string AbkuerzungAugust => ResourceManager.GetString("AbkuerzungAugust", Culture);
        internal static string AbkuerzungDezember => ResourceManager.GetString("AbkuerzungDezember", Culture);
        internal static string AbkuerzungFebruar => ResourceManager.GetString("AbkuerzungFebruar", Culture);
        internal static string AbkuerzungJanuar => ResourceManager.GetString("AbkuerzungJanuar", Culture);
        internal static string AbkuerzungJuli => ResourceManager.GetString("AbkuerzungJuli", Culture);
        internal static string AbkuerzungJuni => ResourceManager.GetString("AbkuerzungJuni", Culture);
        internal static string AbkuerzungMaerz => ResourceManager.GetString("AbkuerzungMaerz", Culture);
        internal static string AbkuerzungMai => ResourceManager.GetString("AbkuerzungMai", Culture);
        internal static string AbkuerzungNovember => ResourceManager.GetString("AbkuerzungNovember", Culture);
        internal static string AbkuerzungOktober => ResourceManager.GetString("AbkuerzungOktober", Culture);
        internal static string AbkuerzungSeptember => ResourceManager.GetString("AbkuerzungSeptember", Culture);
        internal static string AenderIntervallNichtMoegl => ResourceManager.GetString("AenderIntervallNichtMoegl", Culture);
        internal static string AnfuegenNichtMoeglich => ResourceManager.GetString("AnfuegenNichtMoeglich", Culture);
        internal static string AnweisungPageEnd => ResourceManager.GetString("AnweisungPageEnd", Culture);
        internal static string AnweisungPageKostra => ResourceManager.GetString("AnweisungPageKostra", Culture);
        internal static string AnweisungPageMenge => ResourceManager.GetString("AnweisungPageMenge", Culture);
        internal static string AnweisungPageNext => ResourceManager.GetString("AnweisungPageNext", Culture);
        internal static string AnweisungPageStart => ResourceManager.GetString("AnweisungPageStart", Culture);
        internal static string AnweisungPageVerteilung => ResourceManager.GetString("AnweisungPageVerteilung", Culture);
        internal static string AnzahlAusfaelle => ResourceManager.GetString("AnzahlAusfaelle", Culture);
        internal static string AnzahlWerte => ResourceManager.GetString("AnzahlWerte", Culture);
        internal static string AssistentNameBelegt => ResourceManager.GetString("AssistentNameBelegt", Culture);
        internal static string AssistentNameLeer => ResourceManager.GetString("AssistentNameLeer", Culture);
        internal static string AssistentNameZuLang => ResourceManager.GetString("AssistentNameZuLang", Culture);
        internal static string Ausfall => ResourceManager.GetString("Ausfall", Culture);
        internal static string AusfallStunden => ResourceManager.GetString("AusfallStunden", Culture);
        internal static string Ausfalltage => ResourceManager.GetString("Ausfalltage", Culture);
        internal static string AxisTitleZeit => ResourceManager.GetString("AxisTitleZeit", Culture);
        internal static string DatenAuchUebertragen => ResourceManager.GetString("DatenAuchUebertragen", Culture);
        internal static string DauerAusfallJahre => ResourceManager.GetString("DauerAusfallJahre", Culture);
        internal static string DauerBruttoJahre => ResourceManager.GetString("DauerBruttoJahre", Culture);
        internal static string DauerNachKostraNichtZulaessig => ResourceManager.GetString("DauerNachKostraNichtZulaessig", Culture);
        internal static string DauerNettoAusfallJahre => ResourceManager.GetString("DauerNettoAusfallJahre", Culture);
        internal static string DauerNettoJahre => ResourceManager.GetString("DauerNettoJahre", Culture);
        internal static string Durchfluss => ResourceManager.GetString("Durchfluss", Culture);
        internal static string DurchflussWert => ResourceManager.GetString("DurchflussWert", Culture);
        internal static string Durchschnitt => ResourceManager.GetString("Durchschnitt", Culture);
        internal static string EingabeErforderlichFreigeschaltet => ResourceManager.GetString("EingabeErforderlichFreigeschaltet", Culture);
        internal static string ErforderlicheDatenFehlen => ResourceManager.GetString("ErforderlicheDatenFehlen", Culture);
        internal static string ExistiertSchonFrageLoeschen => ResourceManager.GetString("ExistiertSchonFrageLoeschen", Culture);
        internal static string Fehler => ResourceManager.GetString("Fehler", Culture);
        internal static string Frage => ResourceManager.GetString("Frage", Culture);
        internal static string GanzzahligesViefaches => ResourceManager.GetString("GanzzahligesViefaches", Culture);
        internal static string Gesamtjahr => ResourceManager.GetString("Gesamtjahr", Culture);
        internal static string Halbjahr1 => ResourceManager.GetString("Halbjahr1", Culture);
        internal static string Halbjahr2 => ResourceManager.GetString("Halbjahr2", Culture);
        internal static string ImportBeendet => ResourceManager.GetString("ImportBeendet", Culture);
        internal static string Insert => ResourceManager.GetString("Insert", Culture);
        internal static string InsertFromClipboard => ResourceManager.GetString("InsertFromClipboard", Culture);
        internal static string InsertFromClipboardMessdaten => ResourceManager.GetString("InsertFromClipboardMessdaten", Culture);
        internal static string InsertUebernommen => ResourceManager.GetString("InsertUebernommen", Culture);
        internal static string InsertUebernommenMessdaten => ResourceManager.GetString("InsertUebernommenMessdaten", Culture);
        internal static string IntervallbreiteSetzen => ResourceManager.GetString("IntervallbreiteSetzen", Culture);
        internal static string Jahr => ResourceManager.GetString("Jahr", Culture);
        internal static string KeineZahl => ResourceManager.GetString("KeineZahl", Culture);
        internal static string KorrigierenAnfangszeitraums => ResourceManager.GetString("KorrigierenAnfangszeitraums", Culture);
        internal static string KostraWerteStrengMonoton => ResourceManager.GetString("KostraWerteStrengMonoton", Culture);
        internal static string KumulierteRegenhoehe => ResourceManager.GetString("KumulierteRegenhoehe", Culture);
        internal static string MaxWertMM => ResourceManager.GetString("MaxWertMM", Culture);
        internal static string MessdatenAnfuegen => ResourceManager.GetString("MessdatenAnfuegen", Culture);
        internal static string MessdatenEinfuegen => ResourceManager.GetString("MessdatenEinfuegen", Culture);
        internal static string MessdatenLoeschen => ResourceManager.GetString("MessdatenLoeschen", Culture);
        internal static string MessdatenSortieren => ResourceManager.GetString("MessdatenSortieren", Culture);
        internal static string MessdatenUmwandeln => ResourceManager.GetString("MessdatenUmwandeln", Culture);
        internal static string Monat => ResourceManager.GetString("Monat", Culture);
        internal static string NAusfalltage => ResourceManager.GetString("NAusfalltage", Culture);
        internal static string Niederschlag => ResourceManager.GetString("Niederschlag", Culture);
        internal static string NoKostraDatenbasis => ResourceManager.GetString("NoKostraDatenbasis", Culture);
        internal static string OffsetFehlt => ResourceManager.GetString("OffsetFehlt", Culture);
        internal static string Ort => ResourceManager.GetString("Ort", Culture);
        internal static string RegenRasterHoehe => ResourceManager.GetString("RegenRasterHoehe", Culture);
        internal static string RegenWertUngueltig => ResourceManager.GetString("RegenWertUngueltig", Culture);
        internal static string RegenreiheExistiertSchonMitName => ResourceManager.GetString("RegenreiheExistiertSchonMitName", Culture);
        internal static string RegenreiheWert => ResourceManager.GetString("RegenreiheWert", Culture);
        internal static string RegenreiheZeitpunkt => ResourceManager.GetString("RegenreiheZeitpunkt", Culture);
        internal static string RegensummeMM => ResourceManager.GetString("RegensummeMM", Culture);
        internal static string Regenvorhersage => ResourceManager.GetString("Regenvorhersage", Culture);
        internal static string RegenvorhersageWert => ResourceManager.GetString("RegenvorhersageWert", Culture);
        internal static string ResumeeBegin => ResourceManager.GetString("ResumeeBegin", Culture);
        internal static string ResumeeEnde => ResourceManager.GetString("ResumeeEnde", Culture);
        internal static string ResumeeMenge => ResourceManager.GetString("ResumeeMenge", Culture);
        internal static string ResumeeName => ResourceManager.GetString("ResumeeName", Culture);
        internal static string ResummeeVerteilung => ResourceManager.GetString("ResummeeVerteilung", Culture);
        internal static string SteuerungHoeheAbsolut => ResourceManager.GetString("SteuerungHoeheAbsolut", Culture);
        internal static string SteuerungHoeheAbsolutEinheit => ResourceManager.GetString("SteuerungHoeheAbsolutEinheit", Culture);
        internal static string SteuerungHoeheRelativ => ResourceManager.GetString("SteuerungHoeheRelativ", Culture);
        internal static string SteuerungHoeheRelativEinheit => ResourceManager.GetString("SteuerungHoeheRelativEinheit", Culture);
        internal static string Stunden => ResourceManager.GetString("Stunden", Culture);
        internal static string Summe => ResourceManager.GetString("Summe", Culture);
        internal static string SummeMM => ResourceManager.GetString("SummeMM", Culture);
        internal static string Tag => ResourceManager.GetString("Tag", Culture);
        internal static string Tag0 => ResourceManager.GetString("Tag0", Culture);
        internal static string Tag05 => ResourceManager.GetString("Tag05", Culture);
        internal static string Tag1 => ResourceManager.GetString("Tag1", Culture);
        internal static string Tag10 => ResourceManager.GetString("Tag10", Culture);
        internal static string Tag100 => ResourceManager.GetString("Tag100", Culture);
        internal static string Tag20 => ResourceManager.GetString("Tag20", Culture);
        internal static string Tag5 => ResourceManager.GetString("Tag5", Culture);
        internal static string Tage => ResourceManager.GetString("Tage", Culture);
        internal static string Temperatur => ResourceManager.GetString("Temperatur", Culture);
        internal static string TemperaturWert => ResourceManager.GetString("TemperaturWert", Culture);
        internal static string TitelPageEnd => ResourceManager.GetString("TitelPageEnd", Culture);
        internal static string TitelPageKostra => ResourceManager.GetString("TitelPageKostra", Culture);
        internal static string TitelPageMenge => ResourceManager.GetString("TitelPageMenge", Culture);
        internal static string TitelPageStart => ResourceManager.GetString("TitelPageStart", Culture);
        internal static string TitelPageVerteilung => ResourceManager.GetString("TitelPageVerteilung", Culture);
        internal static string UnbekKostraDatenquelle => ResourceManager.GetString("UnbekKostraDatenquelle", Culture);
        internal static string Wasserstand => ResourceManager.GetString("Wasserstand", Culture);
        internal static string WasserstandWert => ResourceManager.GetString("WasserstandWert", Culture);
        internal static string WertXZwischenYundZ => ResourceManager.GetString("WertXZwischenYundZ", Culture);
        internal static string WiederkehrZeitNachKOSTRA2020nichtZulaessig => ResourceManager.GetString("WiederkehrZeitNachKOSTRA2020nichtZulaessig", Culture);
        internal static string ZahlEingeben => ResourceManager.GetString("ZahlEingeben", Culture);
        internal static string Zeit => ResourceManager.GetString("Zeit", Culture);
        internal static string Zeitpunkt => ResourceManager.GetString("Zeitpunkt", Culture);
        internal static string ZeitpunktFilterbeginn => ResourceManager.GetString("ZeitpunktFilterbeginn", Culture);
        internal static string Zufluss => ResourceManager.GetString("Zufluss", Culture);
        internal static string ZuflussWert => ResourceManager.GetString("ZuflussWert", Culture);
        internal static string ZuschlagDIN1986 => ResourceManager.GetString("ZuschlagDIN1986", Culture);
        internal static string cbm_s2l_s => ResourceManager.GetString("cbm_s2l_s", Culture);
        internal static string l_s2cbm_s => ResourceManager.GetString("l_s2cbm_s", Culture);
        internal static string mm2m => ResourceManager.GetString("mm2m", Culture);
        internal static string AnweisungPageDauer => ResourceManager.GetString("AnweisungPageDauer", Culture);
        internal static string AnweisungPageDIN1986 => ResourceManager.GetString("AnweisungPageDIN1986", Culture);
        internal static string AnweisungPageZebev => ResourceManager.GetString("AnweisungPageZebev", Culture);
        internal static string AssistentAbbrechen => ResourceManager.GetString("AssistentAbbrechen", Culture);
        internal static string AssistentWeiter => ResourceManager.GetString("AssistentWeiter", Culture);
        internal static string AssistentZurueck => ResourceManager.GetString("AssistentZurueck", Culture);
        internal static string LabelBeginn => ResourceManager.GetString("LabelBeginn", Culture);
        internal static string LabelDauer => ResourceManager.GetString("LabelDauer", Culture);
        internal static string LabelIntervallbreite => ResourceManager.GetString("LabelIntervallbreite", Culture);
        internal static string LabelRegenspende => ResourceManager.GetString("LabelRegenspende", Culture);
        internal static string ModellregenAssistent => ResourceManager.GetString("ModellregenAssistent", Culture);
        internal static string TitelPageDauer => ResourceManager.GetString("TitelPageDauer", Culture);
        internal static string TitelPageDIN1986 => ResourceManager.GetString("TitelPageDIN1986", Culture);
        internal static string TitelPageZebev => ResourceManager.GetString("TitelPageZebev", Culture);
        internal static string Wert => ResourceManager.GetString("Wert", Culture);
        internal static string RegenImport => ResourceManager.GetString("RegenImport", Culture);
        internal static string Durchsuchen => ResourceManager.GetString("Durchsuchen", Culture);
        internal static string RegenschreiberAktualisieren => ResourceManager.GetString("RegenschreiberAktualisieren", Culture);
        internal static string Summenlinie => ResourceManager.GetString("Summenlinie", Culture);
        internal static string RegenImportFilter => ResourceManager.GetString("RegenImportFilter", Culture);
    }
}

// The string resources of the viewer core (Properties.Resources); the texts are in Resources.resx beside this file.
namespace Evdania.Viewer.Core.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Evdania.Viewer.Core.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }



        internal static string Abbrechen
        {
            get
            {
                return ResourceManager.GetString("Abbrechen", resourceCulture);
            }
        }

        internal static string Abbruch
        {
            get
            {
                return ResourceManager.GetString("Abbruch", resourceCulture);
            }
        }

        internal static string Abweichung_Untertabelle
        {
            get
            {
                return ResourceManager.GetString("Abweichung_Untertabelle", resourceCulture);
            }
        }

        internal static string AggregatAnzahl
        {
            get
            {
                return ResourceManager.GetString("AggregatAnzahl", resourceCulture);
            }
        }

        internal static string AggregatDurchschnitt
        {
            get
            {
                return ResourceManager.GetString("AggregatDurchschnitt", resourceCulture);
            }
        }

        internal static string AggregatMaximum
        {
            get
            {
                return ResourceManager.GetString("AggregatMaximum", resourceCulture);
            }
        }

        internal static string AggregatMinimum
        {
            get
            {
                return ResourceManager.GetString("AggregatMinimum", resourceCulture);
            }
        }

        internal static string AggregatSumme
        {
            get
            {
                return ResourceManager.GetString("AggregatSumme", resourceCulture);
            }
        }

        internal static string Alle
        {
            get
            {
                return ResourceManager.GetString("Alle", resourceCulture);
            }
        }

        internal static string Alles
        {
            get
            {
                return ResourceManager.GetString("Alles", resourceCulture);
            }
        }

        internal static string AnimationNoData
        {
            get
            {
                return ResourceManager.GetString("AnimationNoData", resourceCulture);
            }
        }

        internal static string Anzahl
        {
            get
            {
                return ResourceManager.GetString("Anzahl", resourceCulture);
            }
        }

        internal static string Anzahl2
        {
            get
            {
                return ResourceManager.GetString("Anzahl2", resourceCulture);
            }
        }

        internal static string AnzahlEiner
        {
            get
            {
                return ResourceManager.GetString("AnzahlEiner", resourceCulture);
            }
        }

        internal static string AnzahlGefiltert
        {
            get
            {
                return ResourceManager.GetString("AnzahlGefiltert", resourceCulture);
            }
        }

        internal static string AnzahlGefunden
        {
            get
            {
                return ResourceManager.GetString("AnzahlGefunden", resourceCulture);
            }
        }

        internal static string ArchivAngelegt
        {
            get
            {
                return ResourceManager.GetString("ArchivAngelegt", resourceCulture);
            }
        }

        internal static string Archivierung
        {
            get
            {
                return ResourceManager.GetString("Archivierung", resourceCulture);
            }
        }

        internal static string AuswahlBenoetigt
        {
            get
            {
                return ResourceManager.GetString("AuswahlBenoetigt", resourceCulture);
            }
        }

        internal static string Balkenauswahl
        {
            get
            {
                return ResourceManager.GetString("Balkenauswahl", resourceCulture);
            }
        }

        internal static string BerichtConfigFehlt
        {
            get
            {
                return ResourceManager.GetString("BerichtConfigFehlt", resourceCulture);
            }
        }

        internal static string BerichtGruppe
        {
            get
            {
                return ResourceManager.GetString("BerichtGruppe", resourceCulture);
            }
        }

        internal static string Bericht_GenerierungLangeAbschnitte
        {
            get
            {
                return ResourceManager.GetString("Bericht_GenerierungLangeAbschnitte", resourceCulture);
            }
        }

        internal static string Bericht_GenerierungLangerAbschnitt
        {
            get
            {
                return ResourceManager.GetString("Bericht_GenerierungLangerAbschnitt", resourceCulture);
            }
        }

        internal static string Beschreibung
        {
            get
            {
                return ResourceManager.GetString("Beschreibung", resourceCulture);
            }
        }

        internal static string BitteSelektieren
        {
            get
            {
                return ResourceManager.GetString("BitteSelektieren", resourceCulture);
            }
        }

        internal static string Dateidatum
        {
            get
            {
                return ResourceManager.GetString("Dateidatum", resourceCulture);
            }
        }

        internal static string Dateiname
        {
            get
            {
                return ResourceManager.GetString("Dateiname", resourceCulture);
            }
        }

        internal static string DatenCursorAnzeigen
        {
            get
            {
                return ResourceManager.GetString("DatenCursorAnzeigen", resourceCulture);
            }
        }

        internal static string Datenbank
        {
            get
            {
                return ResourceManager.GetString("Datenbank", resourceCulture);
            }
        }

        internal static string Datenbank6_7
        {
            get
            {
                return ResourceManager.GetString("Datenbank6_7", resourceCulture);
            }
        }

        internal static string DatenbankGeschlossen
        {
            get
            {
                return ResourceManager.GetString("DatenbankGeschlossen", resourceCulture);
            }
        }

        internal static string DatenbankNichtGeoeffnet
        {
            get
            {
                return ResourceManager.GetString("DatenbankNichtGeoeffnet", resourceCulture);
            }
        }

        internal static string DbIstNichtAktiv
        {
            get
            {
                return ResourceManager.GetString("DbIstNichtAktiv", resourceCulture);
            }
        }

        internal static string Deckelhoehe_AbkFuerTooltip
        {
            get
            {
                return ResourceManager.GetString("Deckelhoehe_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string DemoAbgelaufen
        {
            get
            {
                return ResourceManager.GetString("DemoAbgelaufen", resourceCulture);
            }
        }

        internal static string DemoVersion
        {
            get
            {
                return ResourceManager.GetString("DemoVersion", resourceCulture);
            }
        }

        internal static string DemoVersionkosim
        {
            get
            {
                return ResourceManager.GetString("DemoVersionkosim", resourceCulture);
            }
        }

        internal static string EMail
        {
            get
            {
                return ResourceManager.GetString("EMail", resourceCulture);
            }
        }

        internal static string EReportDiffAnzeigeModus_Alles
        {
            get
            {
                return ResourceManager.GetString("EReportDiffAnzeigeModus_Alles", resourceCulture);
            }
        }

        internal static string EReportDiffAnzeigeModus_NurAbweichungenKurz
        {
            get
            {
                return ResourceManager.GetString("EReportDiffAnzeigeModus_NurAbweichungenKurz", resourceCulture);
            }
        }

        internal static string EReportDiffAnzeigeModus_NurAbweichungenLang
        {
            get
            {
                return ResourceManager.GetString("EReportDiffAnzeigeModus_NurAbweichungenLang", resourceCulture);
            }
        }

        internal static string EinfaerbenBis
        {
            get
            {
                return ResourceManager.GetString("EinfaerbenBis", resourceCulture);
            }
        }

        internal static string EinfaerbenVon
        {
            get
            {
                return ResourceManager.GetString("EinfaerbenVon", resourceCulture);
            }
        }

        internal static string Einheit
        {
            get
            {
                return ResourceManager.GetString("Einheit", resourceCulture);
            }
        }

        internal static string EinstKoordinatensystem
        {
            get
            {
                return ResourceManager.GetString("EinstKoordinatensystem", resourceCulture);
            }
        }

        internal static string EinstellungenLaden
        {
            get
            {
                return ResourceManager.GetString("EinstellungenLaden", resourceCulture);
            }
        }

        internal static string Element
        {
            get
            {
                return ResourceManager.GetString("Element", resourceCulture);
            }
        }

        internal static string ErgAuswertungDifferenz
        {
            get
            {
                return ResourceManager.GetString("ErgAuswertungDifferenz", resourceCulture);
            }
        }

        internal static string ErgAuswertungMaximum
        {
            get
            {
                return ResourceManager.GetString("ErgAuswertungMaximum", resourceCulture);
            }
        }

        internal static string ErgAuswertungMinimum
        {
            get
            {
                return ResourceManager.GetString("ErgAuswertungMinimum", resourceCulture);
            }
        }

        internal static string ErgAuswertungOtterKoeniger
        {
            get
            {
                return ResourceManager.GetString("ErgAuswertungOtterKoeniger", resourceCulture);
            }
        }

        internal static string ErgAuswertungSumme
        {
            get
            {
                return ResourceManager.GetString("ErgAuswertungSumme", resourceCulture);
            }
        }

        internal static string Ergebnisvergleich
        {
            get
            {
                return ResourceManager.GetString("Ergebnisvergleich", resourceCulture);
            }
        }

        internal static string Erstelldatum
        {
            get
            {
                return ResourceManager.GetString("Erstelldatum", resourceCulture);
            }
        }

        internal static string ExternNotFound
        {
            get
            {
                return ResourceManager.GetString("ExternNotFound", resourceCulture);
            }
        }

        internal static string Farbe
        {
            get
            {
                return ResourceManager.GetString("Farbe", resourceCulture);
            }
        }

        internal static string Fax
        {
            get
            {
                return ResourceManager.GetString("Fax", resourceCulture);
            }
        }

        internal static string Fehler
        {
            get
            {
                return ResourceManager.GetString("Fehler", resourceCulture);
            }
        }

        internal static string FehlerAufgetreten
        {
            get
            {
                return ResourceManager.GetString("FehlerAufgetreten", resourceCulture);
            }
        }

        internal static string FehlerEinfaerben
        {
            get
            {
                return ResourceManager.GetString("FehlerEinfaerben", resourceCulture);
            }
        }

        internal static string FehlerImFilterausdruck
        {
            get
            {
                return ResourceManager.GetString("FehlerImFilterausdruck", resourceCulture);
            }
        }

        internal static string Fehlermeldungen
        {
            get
            {
                return ResourceManager.GetString("Fehlermeldungen", resourceCulture);
            }
        }

        internal static string Feld
        {
            get
            {
                return ResourceManager.GetString("Feld", resourceCulture);
            }
        }

        internal static string FensterweiteMinuten
        {
            get
            {
                return ResourceManager.GetString("FensterweiteMinuten", resourceCulture);
            }
        }

        internal static string Fertig
        {
            get
            {
                return ResourceManager.GetString("Fertig", resourceCulture);
            }
        }

        internal static string FileNotFoundName
        {
            get
            {
                return ResourceManager.GetString("FileNotFoundName", resourceCulture);
            }
        }

        internal static string FindWhatText
        {
            get
            {
                return ResourceManager.GetString("FindWhatText", resourceCulture);
            }
        }

        internal static string Firmendaten
        {
            get
            {
                return ResourceManager.GetString("Firmendaten", resourceCulture);
            }
        }

        internal static string Formularansicht
        {
            get
            {
                return ResourceManager.GetString("Formularansicht", resourceCulture);
            }
        }

        internal static string Ganglinie
        {
            get
            {
                return ResourceManager.GetString("Ganglinie", resourceCulture);
            }
        }

        internal static string GanglinieBericht
        {
            get
            {
                return ResourceManager.GetString("GanglinieBericht", resourceCulture);
            }
        }

        internal static string GanglinieKeineKonstantenTabelle
        {
            get
            {
                return ResourceManager.GetString("GanglinieKeineKonstantenTabelle", resourceCulture);
            }
        }

        internal static string GanglinieSelektieren
        {
            get
            {
                return ResourceManager.GetString("GanglinieSelektieren", resourceCulture);
            }
        }

        internal static string GanglinienStartzeitpunktVerschoben
        {
            get
            {
                return ResourceManager.GetString("GanglinienStartzeitpunktVerschoben", resourceCulture);
            }
        }

        internal static string Gefiltert
        {
            get
            {
                return ResourceManager.GetString("Gefiltert", resourceCulture);
            }
        }

        internal static string GleitenderMittelwert
        {
            get
            {
                return ResourceManager.GetString("GleitenderMittelwert", resourceCulture);
            }
        }

        internal static string Gruppe
        {
            get
            {
                return ResourceManager.GetString("Gruppe", resourceCulture);
            }
        }

        internal static string GruppeExistiert
        {
            get
            {
                return ResourceManager.GetString("GruppeExistiert", resourceCulture);
            }
        }

        internal static string GruppeGeaenderteElemente
        {
            get
            {
                return ResourceManager.GetString("GruppeGeaenderteElemente", resourceCulture);
            }
        }

        internal static string GruppeNeueElemente
        {
            get
            {
                return ResourceManager.GetString("GruppeNeueElemente", resourceCulture);
            }
        }

        internal static string HideButtonText
        {
            get
            {
                return ResourceManager.GetString("HideButtonText", resourceCulture);
            }
        }

        internal static string Hintergrundbild
        {
            get
            {
                return ResourceManager.GetString("Hintergrundbild", resourceCulture);
            }
        }

        internal static string HintergrundbildLoeschen
        {
            get
            {
                return ResourceManager.GetString("HintergrundbildLoeschen", resourceCulture);
            }
        }

        internal static string ImportLaengsschnitt
        {
            get
            {
                return ResourceManager.GetString("ImportLaengsschnitt", resourceCulture);
            }
        }

        internal static string IncludeNotFound
        {
            get
            {
                return ResourceManager.GetString("IncludeNotFound", resourceCulture);
            }
        }

        internal static string Info
        {
            get
            {
                return ResourceManager.GetString("Info", resourceCulture);
            }
        }

        internal static string Information
        {
            get
            {
                return ResourceManager.GetString("Information", resourceCulture);
            }
        }

        internal static string Inhaltsverzeichnis
        {
            get
            {
                return ResourceManager.GetString("Inhaltsverzeichnis", resourceCulture);
            }
        }

        internal static string Internet
        {
            get
            {
                return ResourceManager.GetString("Internet", resourceCulture);
            }
        }

        internal static string InvalidPathDataInPRJCFGFile
        {
            get
            {
                return ResourceManager.GetString("InvalidPathDataInPRJCFGFile", resourceCulture);
            }
        }

        internal static string KeineBerichte
        {
            get
            {
                return ResourceManager.GetString("KeineBerichte", resourceCulture);
            }
        }

        internal static string KeineDaten
        {
            get
            {
                return ResourceManager.GetString("KeineDaten", resourceCulture);
            }
        }

        internal static string KeineDiagramme
        {
            get
            {
                return ResourceManager.GetString("KeineDiagramme", resourceCulture);
            }
        }

        internal static string KeineGanglinie
        {
            get
            {
                return ResourceManager.GetString("KeineGanglinie", resourceCulture);
            }
        }

        internal static string KeineKonfiguration
        {
            get
            {
                return ResourceManager.GetString("KeineKonfiguration", resourceCulture);
            }
        }

        internal static string KeineLaufendeAusgabe
        {
            get
            {
                return ResourceManager.GetString("KeineLaufendeAusgabe", resourceCulture);
            }
        }

        internal static string KeineOberflaechenwelle
        {
            get
            {
                return ResourceManager.GetString("KeineOberflaechenwelle", resourceCulture);
            }
        }

        internal static string KeineProginfosInIdbf
        {
            get
            {
                return ResourceManager.GetString("KeineProginfosInIdbf", resourceCulture);
            }
        }

        internal static string KeineSelektionVorhanden
        {
            get
            {
                return ResourceManager.GetString("KeineSelektionVorhanden", resourceCulture);
            }
        }

        internal static string LS_NetzelementeNichtGefundenInDB
        {
            get
            {
                return ResourceManager.GetString("LS_NetzelementeNichtGefundenInDB", resourceCulture);
            }
        }

        internal static string LS_RelDateipfadInvalid
        {
            get
            {
                return ResourceManager.GetString("LS_RelDateipfadInvalid", resourceCulture);
            }
        }

        internal static string LZNoModelOutput
        {
            get
            {
                return ResourceManager.GetString("LZNoModelOutput", resourceCulture);
            }
        }

        internal static string Laengsschnitt
        {
            get
            {
                return ResourceManager.GetString("Laengsschnitt", resourceCulture);
            }
        }

        internal static string LaengsschnittEnthaeltDoppelteElemente
        {
            get
            {
                return ResourceManager.GetString("LaengsschnittEnthaeltDoppelteElemente", resourceCulture);
            }
        }

        internal static string LaengsschnittFehlerhafteKanten
        {
            get
            {
                return ResourceManager.GetString("LaengsschnittFehlerhafteKanten", resourceCulture);
            }
        }

        internal static string LaengsschnittFile
        {
            get
            {
                return ResourceManager.GetString("LaengsschnittFile", resourceCulture);
            }
        }

        internal static string LaengsschnittKeineGrafischeAuswahl
        {
            get
            {
                return ResourceManager.GetString("LaengsschnittKeineGrafischeAuswahl", resourceCulture);
            }
        }

        internal static string LaengsschnittNameInvalid
        {
            get
            {
                return ResourceManager.GetString("LaengsschnittNameInvalid", resourceCulture);
            }
        }

        internal static string LaengsschnittNameLeer
        {
            get
            {
                return ResourceManager.GetString("LaengsschnittNameLeer", resourceCulture);
            }
        }

        internal static string LaengsschnittNetzansichtNichtAktiv
        {
            get
            {
                return ResourceManager.GetString("LaengsschnittNetzansichtNichtAktiv", resourceCulture);
            }
        }

        internal static string LaengsschnittPfadFehlerhaft
        {
            get
            {
                return ResourceManager.GetString("LaengsschnittPfadFehlerhaft", resourceCulture);
            }
        }

        internal static string LangzeitNichtLizenziert
        {
            get
            {
                return ResourceManager.GetString("LangzeitNichtLizenziert", resourceCulture);
            }
        }

        internal static string LangzeitWerbung
        {
            get
            {
                return ResourceManager.GetString("LangzeitWerbung", resourceCulture);
            }
        }

        internal static string Loeschen
        {
            get
            {
                return ResourceManager.GetString("Loeschen", resourceCulture);
            }
        }

        internal static string LogoNichtGefunden
        {
            get
            {
                return ResourceManager.GetString("LogoNichtGefunden", resourceCulture);
            }
        }

        internal static string Massenauswertg_LetzesVerz
        {
            get
            {
                return ResourceManager.GetString("Massenauswertg_LetzesVerz", resourceCulture);
            }
        }

        internal static string Massenauswertg_eineDBGefunden
        {
            get
            {
                return ResourceManager.GetString("Massenauswertg_eineDBGefunden", resourceCulture);
            }
        }

        internal static string Massenauswertg_nDBsGefunden
        {
            get
            {
                return ResourceManager.GetString("Massenauswertg_nDBsGefunden", resourceCulture);
            }
        }

        internal static string Massenauswertung
        {
            get
            {
                return ResourceManager.GetString("Massenauswertung", resourceCulture);
            }
        }

        internal static string MassenauswertungKeineDateien
        {
            get
            {
                return ResourceManager.GetString("MassenauswertungKeineDateien", resourceCulture);
            }
        }

        internal static string Massendaten_AbbruchZuVieleErgspalten
        {
            get
            {
                return ResourceManager.GetString("Massendaten_AbbruchZuVieleErgspalten", resourceCulture);
            }
        }

        internal static string Massendaten_EmpfehlungVergleichstabelle
        {
            get
            {
                return ResourceManager.GetString("Massendaten_EmpfehlungVergleichstabelle", resourceCulture);
            }
        }

        internal static string Massendaten_WarnungVieleErgSpalten
        {
            get
            {
                return ResourceManager.GetString("Massendaten_WarnungVieleErgSpalten", resourceCulture);
            }
        }

        internal static string MatchCaseText
        {
            get
            {
                return ResourceManager.GetString("MatchCaseText", resourceCulture);
            }
        }

        internal static string MatchWordText
        {
            get
            {
                return ResourceManager.GetString("MatchWordText", resourceCulture);
            }
        }

        internal static string MigrationFailed
        {
            get
            {
                return ResourceManager.GetString("MigrationFailed", resourceCulture);
            }
        }

        internal static string ModellVergleichGleich
        {
            get
            {
                return ResourceManager.GetString("ModellVergleichGleich", resourceCulture);
            }
        }

        internal static string ModellVergleichUnterschied
        {
            get
            {
                return ResourceManager.GetString("ModellVergleichUnterschied", resourceCulture);
            }
        }

        internal static string ModellvergleichFehler
        {
            get
            {
                return ResourceManager.GetString("ModellvergleichFehler", resourceCulture);
            }
        }

        internal static string Name
        {
            get
            {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }

        internal static string OeffneDatenbank
        {
            get
            {
                return ResourceManager.GetString("OeffneDatenbank", resourceCulture);
            }
        }

        internal static string OpenProjFileFilter
        {
            get
            {
                return ResourceManager.GetString("OpenProjFileFilter", resourceCulture);
            }
        }

        internal static string OpenProjFileTitle
        {
            get
            {
                return ResourceManager.GetString("OpenProjFileTitle", resourceCulture);
            }
        }

        internal static string OutlineViewCaption
        {
            get
            {
                return ResourceManager.GetString("OutlineViewCaption", resourceCulture);
            }
        }

        internal static string PageCaptionText
        {
            get
            {
                return ResourceManager.GetString("PageCaptionText", resourceCulture);
            }
        }

        internal static string PageFooter
        {
            get
            {
                return ResourceManager.GetString("PageFooter", resourceCulture);
            }
        }

        internal static string PageFooterOhneSAnzahl
        {
            get
            {
                return ResourceManager.GetString("PageFooterOhneSAnzahl", resourceCulture);
            }
        }

        internal static string PageNumberFormat
        {
            get
            {
                return ResourceManager.GetString("PageNumberFormat", resourceCulture);
            }
        }

        internal static string ProblemMitHintergrundbild
        {
            get
            {
                return ResourceManager.GetString("ProblemMitHintergrundbild", resourceCulture);
            }
        }

        internal static string ProjDateiFehlerGanglinie
        {
            get
            {
                return ResourceManager.GetString("ProjDateiFehlerGanglinie", resourceCulture);
            }
        }

        internal static string ProjDateiFehlerLaengsschnitt
        {
            get
            {
                return ResourceManager.GetString("ProjDateiFehlerLaengsschnitt", resourceCulture);
            }
        }

        internal static string ProjDateiLoadInfo
        {
            get
            {
                return ResourceManager.GetString("ProjDateiLoadInfo", resourceCulture);
            }
        }

        internal static string ProjEinstDateiHierNichtAnwendbar
        {
            get
            {
                return ResourceManager.GetString("ProjEinstDateiHierNichtAnwendbar", resourceCulture);
            }
        }

        internal static string RelativerDateipfad
        {
            get
            {
                return ResourceManager.GetString("RelativerDateipfad", resourceCulture);
            }
        }

        internal static string ReportAbschnittKeineDaten
        {
            get
            {
                return ResourceManager.GetString("ReportAbschnittKeineDaten", resourceCulture);
            }
        }

        internal static string ReportImpressumEvdania
        {
            get
            {
                return ResourceManager.GetString("ReportImpressumEvdania", resourceCulture);
            }
        }

        internal static string ResultTabWouldContainXColumns
        {
            get
            {
                return ResourceManager.GetString("ResultTabWouldContainXColumns", resourceCulture);
            }
        }

        internal static string Schliessen
        {
            get
            {
                return ResourceManager.GetString("Schliessen", resourceCulture);
            }
        }

        internal static string SearchButtonText
        {
            get
            {
                return ResourceManager.GetString("SearchButtonText", resourceCulture);
            }
        }

        internal static string SearchUpText
        {
            get
            {
                return ResourceManager.GetString("SearchUpText", resourceCulture);
            }
        }

        internal static string ShapefileCouldNotBeOpened
        {
            get
            {
                return ResourceManager.GetString("ShapefileCouldNotBeOpened", resourceCulture);
            }
        }

        internal static string Skalierung
        {
            get
            {
                return ResourceManager.GetString("Skalierung", resourceCulture);
            }
        }

        internal static string Sohlhoehe_AbkFuerTooltip
        {
            get
            {
                return ResourceManager.GetString("Sohlhoehe_AbkFuerTooltip", resourceCulture);
            }
        }

        internal static string Spalte
        {
            get
            {
                return ResourceManager.GetString("Spalte", resourceCulture);
            }
        }

        internal static string Speichern
        {
            get
            {
                return ResourceManager.GetString("Speichern", resourceCulture);
            }
        }

        internal static string Stand
        {
            get
            {
                return ResourceManager.GetString("Stand", resourceCulture);
            }
        }

        internal static string StatusDatenbankOeffnen
        {
            get
            {
                return ResourceManager.GetString("StatusDatenbankOeffnen", resourceCulture);
            }
        }

        internal static string StatusIndexAnlegen
        {
            get
            {
                return ResourceManager.GetString("StatusIndexAnlegen", resourceCulture);
            }
        }

        internal static string StatusTreeAnlegen
        {
            get
            {
                return ResourceManager.GetString("StatusTreeAnlegen", resourceCulture);
            }
        }

        internal static string StatusUeberschrift
        {
            get
            {
                return ResourceManager.GetString("StatusUeberschrift", resourceCulture);
            }
        }

        internal static string StatusViewsAnlegen
        {
            get
            {
                return ResourceManager.GetString("StatusViewsAnlegen", resourceCulture);
            }
        }

        internal static string Tabelle
        {
            get
            {
                return ResourceManager.GetString("Tabelle", resourceCulture);
            }
        }

        internal static string TabelleIstLeer
        {
            get
            {
                return ResourceManager.GetString("TabelleIstLeer", resourceCulture);
            }
        }

        internal static string Tabellenansicht
        {
            get
            {
                return ResourceManager.GetString("Tabellenansicht", resourceCulture);
            }
        }

        internal static string TeilTabelleIstLeer
        {
            get
            {
                return ResourceManager.GetString("TeilTabelleIstLeer", resourceCulture);
            }
        }

        internal static string Telefon
        {
            get
            {
                return ResourceManager.GetString("Telefon", resourceCulture);
            }
        }

        internal static string TextCaptionText
        {
            get
            {
                return ResourceManager.GetString("TextCaptionText", resourceCulture);
            }
        }

        internal static string TextCenter
        {
            get
            {
                return ResourceManager.GetString("TextCenter", resourceCulture);
            }
        }

        internal static string TextLeft
        {
            get
            {
                return ResourceManager.GetString("TextLeft", resourceCulture);
            }
        }

        internal static string TextRight
        {
            get
            {
                return ResourceManager.GetString("TextRight", resourceCulture);
            }
        }

        internal static string ThumbnailViewCaption
        {
            get
            {
                return ResourceManager.GetString("ThumbnailViewCaption", resourceCulture);
            }
        }

        internal static string UnbekanntesDateiformat
        {
            get
            {
                return ResourceManager.GetString("UnbekanntesDateiformat", resourceCulture);
            }
        }

        internal static string UntertabelleVergleichGleich
        {
            get
            {
                return ResourceManager.GetString("UntertabelleVergleichGleich", resourceCulture);
            }
        }

        internal static string UntertabelleVergleichUnterschied
        {
            get
            {
                return ResourceManager.GetString("UntertabelleVergleichUnterschied", resourceCulture);
            }
        }

        internal static string UnzulaessigeExtension
        {
            get
            {
                return ResourceManager.GetString("UnzulaessigeExtension", resourceCulture);
            }
        }

        internal static string VerglTabFilterUebernommen
        {
            get
            {
                return ResourceManager.GetString("VerglTabFilterUebernommen", resourceCulture);
            }
        }

        internal static string Vergleichsbericht
        {
            get
            {
                return ResourceManager.GetString("Vergleichsbericht", resourceCulture);
            }
        }

        internal static string VergleichsberichtA
        {
            get
            {
                return ResourceManager.GetString("VergleichsberichtA", resourceCulture);
            }
        }

        internal static string VergleichsberichtAB
        {
            get
            {
                return ResourceManager.GetString("VergleichsberichtAB", resourceCulture);
            }
        }

        internal static string VergleichsberichtAnzeigemodus
        {
            get
            {
                return ResourceManager.GetString("VergleichsberichtAnzeigemodus", resourceCulture);
            }
        }

        internal static string VergleichsberichtB
        {
            get
            {
                return ResourceManager.GetString("VergleichsberichtB", resourceCulture);
            }
        }

        internal static string Vergleichstab_PKeyFehlt
        {
            get
            {
                return ResourceManager.GetString("Vergleichstab_PKeyFehlt", resourceCulture);
            }
        }

        internal static string VerzeichnisNichtGefunden
        {
            get
            {
                return ResourceManager.GetString("VerzeichnisNichtGefunden", resourceCulture);
            }
        }

        internal static string ViewDeleted
        {
            get
            {
                return ResourceManager.GetString("ViewDeleted", resourceCulture);
            }
        }

        internal static string ViewerFreeDatenbankOeffnenNichtOhneLizenz
        {
            get
            {
                return ResourceManager.GetString("ViewerFreeDatenbankOeffnenNichtOhneLizenz", resourceCulture);
            }
        }

        internal static string Warnung
        {
            get
            {
                return ResourceManager.GetString("Warnung", resourceCulture);
            }
        }

        internal static string WertNichtDefiniert
        {
            get
            {
                return ResourceManager.GetString("WertNichtDefiniert", resourceCulture);
            }
        }

        internal static string Zoom
        {
            get
            {
                return ResourceManager.GetString("Zoom", resourceCulture);
            }
        }

        internal static string Zwischenablage
        {
            get
            {
                return ResourceManager.GetString("Zwischenablage", resourceCulture);
            }
        }
            internal static string ExceptionInNetzansicht
        {
            get
            {
                return ResourceManager.GetString("ExceptionInNetzansicht", resourceCulture);
            }
        }

        internal static string NetzansichtArithmException_Hint
        {
            get
            {
                return ResourceManager.GetString("NetzansichtArithmException_Hint", resourceCulture);
            }
        }

        internal static string EinfaerbungenEinAusschalten
        {
            get
            {
                return ResourceManager.GetString("EinfaerbungenEinAusschalten", resourceCulture);
            }
        }

        internal static string KnotenDoppeltInNetzansicht
        {
            get
            {
                return ResourceManager.GetString("KnotenDoppeltInNetzansicht", resourceCulture);
            }
        }
    }
}

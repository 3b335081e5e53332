/*
 * Writes long-term hydraulic results from the database into a CSV file encoded as Windows-1252.
 * Exportieren reads every result table first, then writes the sections in a fixed order: a VERSION
 * record, one summary HYDLEIF row, one row per rain event, one row per manhole node, an empty
 * outlet header, one row per pipe edge and one row per edge and event. Each data row starts with a
 * record tag that matches the first column of the quoted header line above it. The artNachweis
 * field, set in the constructor, decides throughout whether flooding or surcharge values are
 * written.
 */
using System;
using System.Linq;
using System.Text;
using System.Reflection;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.IO;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Exports one long-term run in the HYD-LEIF layout; the evaluation type and proof type are
    /// fixed per instance at construction.
    /// </summary>
    public class ExportLangzeitHylCSV : ExportErgebnisBasis
    {

        /// <summary>
        /// Created anew by each Exportieren call and closed at its end; all output goes through it.
        /// </summary>
        private CSVWriter datei;

        /// <summary>
        /// Selects the code written into the Auswertung column of the HYDLEIF row.
        /// </summary>
        private ELangzeitArtAuswertung auswertung;

        /// <summary>
        /// Chooses between the flooding and the surcharge variants of the Systemzahl, class counts
        /// and Zustandsklasse columns.
        /// </summary>
        private ELangzeitNachweis2006 artNachweis;

        #region Konstruktoren

        /// <summary>
        /// Exportieren reads the database through m_db and the target path through m_strDateiname,
        /// both handed to the base here.
        /// </summary>
        public ExportLangzeitHylCSV(DirectDatabase datenbank, string dateiname, ELangzeitArtAuswertung auswertung, ELangzeitNachweis2006 artNachweis)
            : base(datenbank, dateiname)
        {
            this.auswertung = auswertung;
            this.artNachweis = artNachweis;
        }

        #endregion

        public override void Exportieren()
        {
            // On .NET Core, code page 1252 is only available after the code-pages provider is
            // registered; without it GetEncoding(1252) throws. Registering again on a later export
            // does no harm.
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);

            // Windows-1252 is needed so the umlauts in the header texts (Schächte, Überstau) are
            // written as single bytes.
            datei = new CSVWriter(m_strDateiname, System.Text.Encoding.GetEncoding(1252));
            datei.WriteLine("EVDANIA HYD-LEIF 6.6");

            //Typ LZ-HE-SERIE, LZ-HE-EINZEL, LZ-ZEBEV
            var versions = m_db.GetProgInfos().Where(p => p.Programm.ToUpper() == "LZ-HE-SERIE" || p.Programm.ToUpper() == "LZ-HE-EINZEL" || p.Programm.ToUpper() == "LZ-ZEBEV").FirstOrDefault();
            // The version comes from the first program entry whose name matches one of the three
            // long-term types, compared case-insensitively through ToUpper.
            string progversion;
            if (versions != null)
            {
                progversion = versions.Version3;
            }
            else
            {
                var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                progversion = version.ToString(3);
            }

            // Write appends one field to the current row and NextLine ends it, so these three
            // fields form the VERSION record.
            datei.Write("VERSION");
            datei.Write("Langzeit");
            datei.Write(progversion);
            datei.NextLine();

            //Header
            var langzeitParametersatzDO = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, LangzeitParametersatzDO>(m_db)
                .FirstOrDefault();

            // Each row here yields one HYDLEIF_EREIGNISSE line; its Ereignis number is looked up
            // in ereignisse for the start and end times.
            var ergebnisListe = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, LangzeitErgebnis>(m_db);

            var ereignisse = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, LangzeitEreignisseDO>(m_db);

            // The summary row expects at least one balance row and one statistics row; with an
            // empty table FirstOrDefault gives null and reading its fields below throws.
            var bilanz = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, LangzeitBilanz>(m_db).FirstOrDefault();

            var statistik = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, NetzStatistik>(m_db).FirstOrDefault();

            var schaechte = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, SchachtDO>(m_db);

            var rohre = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, RohrDO>(m_db);

            var knoten = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, LangzeitKnoten>(m_db);

            var kanten = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, LangzeitKante>(m_db);

            var kantenEreignisse = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, LangzeitKanteEreignis>(m_db);

            // The header lists 23 columns, and the row written below must supply exactly 23 fields
            // in the same order.
            datei.WriteLine(@"""HEADER_HYDLEIF"",""Auswertung"",""Überstaunachweis"",""Anzahl Regenjahre"",""Anzahl Regenereignisse"",""Anzahl Schächte"",""Anzahl Auslässe"",""Anzahl Haltungen"",""Gesamtlänge des Kanalnetzes [m]"",""Ausgabeumfang Elementereignisse"",""Systemzahl Hydraulik"",""Art des Einzugsgebiets"",""Überstauhäufigkeit [1/a]"",""Anzahl Haltungen ohne Klasse 6"",""Gesamtlänge des Kanalnetzes ohne Klasse 6 [m]"",""Systemzahl Hydraulik ohne Klasse 6"",""Anzahl Haltungen in Klasse 6"",""Anzahl Haltungen in Klasse 5"",""Anzahl Haltungen in Klasse 4"",""Anzahl Haltungen in Klasse 3"",""Anzahl Haltungen in Klasse 2"",""Anzahl Haltungen in Klasse 1"",""Anzahl Haltungen in Klasse 0""");
            datei.Write("HYDLEIF");
            // The codes are einfach 0 and Dauerstau 1, and Zulauf 2 to 4 depending on the
            // parameter set's Art. If no case matches, no field is written and every later value
            // moves one column left.
            switch (auswertung)
            {
                case ELangzeitArtAuswertung.einfach:
                    datei.WriteInt32(0);
                    break;
                case ELangzeitArtAuswertung.Dauerstau:
                    datei.WriteInt32(1);
                    break;
                case ELangzeitArtAuswertung.Zulauf:
                    switch (langzeitParametersatzDO.Art)
                    {
                        case ELangzeitArt.ZeitbereichVollstaendig:
                            datei.WriteInt32(2);
                            break;
                        case ELangzeitArt.ZeitbereichVereinfacht:
                            datei.WriteInt32(3);
                            break;
                        case ELangzeitArt.HESerie:
                            datei.WriteInt32(4);
                            break;
                    }
                    break;
                default:
                    break;
            }
            // The Überstaunachweis column is 0 for a flooding proof, an HE series, or a simple
            // evaluation, and 1 otherwise. For example, Dauerstau with a surcharge proof and Art
            // ZeitbereichVollstaendig writes 1. The parameter set is read here for every
            // evaluation type, so it must exist.
            if (this.artNachweis == ELangzeitNachweis2006.Ueberflutung ||
                langzeitParametersatzDO.Art == ELangzeitArt.HESerie ||
                this.auswertung == ELangzeitArtAuswertung.einfach)
            {
                datei.WriteInt32(0);
            }
            else
            {
                datei.WriteInt32(1);
            }
            datei.Write(bilanz.AnzahlRegenjahreInt);
            datei.Write(bilanz.AnzahlRegenereignisse);
            datei.Write(statistik.AnzahlSchaechte);
            // The outlet count adds free and gated outlets, e.g. 3 free plus 2 gated writes 5.
            datei.Write(statistik.AnzahlFreieAuslaesse + statistik.AnzahlTorAuslaesse);
            datei.Write(statistik.AnzahlHaltungen);
            datei.Write(statistik.LaengeKanalnetz);
            datei.Write(0); // Nur eine Auswertung - 'Spezial 2' in der DB-Spalte 'type'
            if (artNachweis == ELangzeitNachweis2006.Ueberflutung)
            {
                datei.Write(bilanz.SystemzahlUeberflutung);
            }
            else
            {
                datei.Write(bilanz.SystemzahlUeberstau);
            }
            datei.Write(0); //Art des Einzugsgebiets nicht mehr festlegbar
            // The Überstauhäufigkeit column is always written as 0.0.
            datei.Write(0.0);
            // The pipe count without class 6 is the total minus the class-6 count, e.g. 120 pipes
            // with 8 in class 6 writes 112. The class counts follow in descending order 6 to 0,
            // matching the header.
            if (artNachweis == ELangzeitNachweis2006.Ueberflutung)
            {
                datei.Write(statistik.AnzahlHaltungen - bilanz.AnzahlHaltungen6Ueberflutung);
                datei.Write(bilanz.LaengeOhne6Ueberflutung);
                datei.Write(bilanz.SystemzahlOhne6Ueberflutung);

                datei.Write(bilanz.AnzahlHaltungen6Ueberflutung);
                datei.Write(bilanz.AnzahlHaltungen5Ueberflutung);
                datei.Write(bilanz.AnzahlHaltungen4Ueberflutung);
                datei.Write(bilanz.AnzahlHaltungen3Ueberflutung);
                datei.Write(bilanz.AnzahlHaltungen2Ueberflutung);
                datei.Write(bilanz.AnzahlHaltungen1Ueberflutung);
                datei.Write(bilanz.AnzahlHaltungen0Ueberflutung);
            }
            else { // überstau
                datei.Write(statistik.AnzahlHaltungen - bilanz.AnzahlHaltungen6Ueberstau);
                datei.Write(bilanz.LaengeOhne6Ueberstau);
                datei.Write(bilanz.SystemzahlOhne6Ueberstau);

                datei.Write(bilanz.AnzahlHaltungen6Ueberstau);
                datei.Write(bilanz.AnzahlHaltungen5Ueberstau);
                datei.Write(bilanz.AnzahlHaltungen4Ueberstau);
                datei.Write(bilanz.AnzahlHaltungen3Ueberstau);
                datei.Write(bilanz.AnzahlHaltungen2Ueberstau);
                datei.Write(bilanz.AnzahlHaltungen1Ueberstau);
                datei.Write(bilanz.AnzahlHaltungen0Ueberstau);
            }
            // Ends the single summary row before the event section starts.
            datei.NextLine();

            datei.WriteLine(@"""HEADER_HYDLEIF_EREIGNISSE"",""Ereignis Nr."",""Ereignisanfang"",""Ereignisende"",""Anzahl Schächte mit Überstau"",""Anzahl Schächte mit Überstau hinsichtlich Bezugsniveau"",""Anzahl Schächte mit Einstau"",""Trockenwetterzuflussvolumen [cbm]"",""Oberflächenabflussvolumen [cbm]"",""Gesamtabflussvolumen [cbm]"",""Volumenfehler [%]""");
            // Rows follow the order in which the results were read.
            foreach (var ergebnis in ergebnisListe)
            {
                datei.Write("HYDLEIF_EREIGNISSE");
                datei.Write(ergebnis.Ereignis);
                // First throws InvalidOperationException when no event has this number; with
                // duplicate numbers the first match supplies the times.
                var ereignis = ereignisse.First(e => e.Nr == ergebnis.Ereignis);
                datei.Write(ereignis.Beginn);
                datei.Write(ereignis.Ende);
                datei.Write(ergebnis.AnzahlUeberstau);
                // The column for surcharged manholes with respect to the reference level is always
                // 0.
                datei.Write(0);
                datei.Write(ergebnis.AnzahlEinstau);
                datei.Write(ergebnis.Trockenwetterzufluss);
                datei.Write(ergebnis.Oberflaechenzufluss);
                datei.Write(ergebnis.Gesamtabfluss);
                datei.Write(ergebnis.Volumenfehler);
                datei.NextLine();
            }

            datei.WriteLine(@"""HEADER_HYDLEIF_S"",""Schachtbezeichnung"",""Bezugsniveau [m NN]"",""zulässige Überstauhäufigkeit [1/a]"",""vorhandene Überstauhäufigkeit [1/a]"",""Anzahl Überstauereignisse"",""max. Überstauvolumen [cbm]"",""mittl. Überstauvolumen [cbm]"",""mittl. Überstaudauer [min]"",""Anzahl Überstauereignisse hinsichtlich Bezugsniveau"",""max. Überstauvolumen hinsichtlich Bezugsniveau [cbm]"",""mittl. Überstauvolumen hinsichtlich Bezugsniveau [cbm]"",""mittl. Überstaudauer hinsichtlich Bezugsniveau [min]"",""unschädliches Überflutungsvolumen [cbm]"",""Anzahl Überflutungsereignisse"",""zulässige Überflutungshäufigkeit [1/a]"",""vorhandene Überflutungshäufigkeit [1/a]"",""max. Überflutungsvolumen [cbm]"",""mittl. Überflutungsvolumen [cbm]"",""Anzahl Einstauereignisse"",""Einstauhäufigkeit [1/a]"",""mittl. Einstaudauer [min]"",""max. Wasserstand 0-1 [m NN]"",""max. Wasserstand 1-2 [m NN]"",""max. Wasserstand 2-3 [m NN]"",""max. Wasserstand 3-4 [m NN]"",""max. Wasserstand 4-5 [m NN]"",""max. Überstauvolumen 0-1 [cbm]"",""max. Überstauvolumen 1-2 [cbm]"",""max. Überstauvolumen 2-3 [cbm]"",""max. Überstauvolumen 3-4 [cbm]"",""max. Überstauvolumen 4-5 [cbm]"",""Zustandsklasse Hydraulik""");
            // One HYDLEIF_S row per node, 33 fields in the header's column order.
            foreach (var lk in knoten)
            {
                datei.Write("HYDLEIF_S");
                datei.Write(lk.Knoten);
                datei.Write(lk.Bezugsniveau);
                datei.Write(lk.ZulHaeufigkeitUeberstau);
                datei.Write(lk.HaeufigkeitUeberstau);
                datei.Write(lk.AnzahlUeberstau);
                datei.Write(lk.MaxUeberstauVolumen);
                datei.Write(lk.MittelUeberstauVolumen);
                datei.Write(lk.MittelUeberstauDauer);
                // The four reference-level columns repeat the plain surcharge values written just
                // before them, so each pair of columns holds the same numbers.
                datei.Write(lk.AnzahlUeberstau); // nicht vorhanden
                datei.Write(lk.MaxUeberstauVolumen); // nicht vorhanden
                datei.Write(lk.MittelUeberstauVolumen); // nicht vorhanden
                datei.Write(lk.MittelUeberstauDauer); // nicht vorhanden
                datei.Write(lk.ZulUeberstauVolumen); // nicht vorhanden
                datei.Write(lk.AnzahlUeberflutung);
                datei.Write(lk.ZulHaeufigkeitUeberflutung);
                datei.Write(lk.HaeufigkeitUeberflutung);
                datei.Write(lk.MaxUeberflutungVolumen);
                datei.Write(lk.MittelUeberflutungVolumen);
                datei.Write(lk.AnzahlEinstau);
                datei.Write(lk.HaeufigkeitEinstau);
                datei.Write(lk.MittelEinstauDauer);
                datei.Write(lk.MaxWasserstand0);
                datei.Write(lk.MaxWasserstand1);
                datei.Write(lk.MaxWasserstand2);
                datei.Write(lk.MaxWasserstand3);
                datei.Write(lk.MaxWasserstand4);
                datei.Write(lk.MaxUeberstau0);
                datei.Write(lk.MaxUeberstau1);
                datei.Write(lk.MaxUeberstau2);
                datei.Write(lk.MaxUeberstau3);
                datei.Write(lk.MaxUeberstau4);
                // The hydraulic condition class in the last column follows the same proof choice
                // as the summary row.
                if (artNachweis == ELangzeitNachweis2006.Ueberflutung)
                {
                    datei.Write(lk.ZustandsklasseUeberflutung);
                }
                else
                {
                    datei.Write(lk.ZustandsklasseUeberstau);
                }
                datei.NextLine();
            }

            // Only the column header for the outlet section is written; the pipe header follows on
            // the next line.
            datei.WriteLine(@"""HEADER_HYDLEIF_A"",""Schachtbezeichnung"",""Bezugsniveau [m NN]"",""zulässige Überstauhäufigkeit [1/a]"",""vorhandene Überstauhäufigkeit [1/a]"",""Anzahl Überstauereignisse"",""max. Überstauvolumen [cbm]"",""mittl. Überstauvolumen [cbm]"",""mittl. Überstaudauer [min]"",""Anzahl Überstauereignisse hinsichtlich Bezugsniveau"",""max. Überstauvolumen hinsichtlich Bezugsniveau [cbm]"",""mittl. Überstauvolumen hinsichtlich Bezugsniveau [cbm]"",""mittl. Überstaudauer hinsichtlich Bezugsniveau [min]"",""unschädliches Überflutungsvolumen [cbm]"",""Anzahl Überflutungsereignisse"",""zulässige Überflutungshäufigkeit [1/a]"",""vorhandene Überflutungshäufigkeit [1/a]"",""max. Überflutungsvolumen [cbm]"",""mittl. Überflutungsvolumen [cbm]"",""Anzahl Einstauereignisse"",""Einstauhäufigkeit [1/a]"",""mittl. Einstaudauer [min]"",""max. Wasserstand 0-1 [m NN]"",""max. Wasserstand 1-2 [m NN]"",""max. Wasserstand 2-3 [m NN]"",""max. Wasserstand 3-4 [m NN]"",""max. Wasserstand 4-5 [m NN]"",""max. Überstauvolumen 0-1 [cbm]"",""max. Überstauvolumen 1-2 [cbm]"",""max. Überstauvolumen 2-3 [cbm]"",""max. Überstauvolumen 3-4 [cbm]"",""max. Überstauvolumen 4-5 [cbm]""");

            datei.WriteLine(@"""HEADER_HYDLEIF_HA"",""Haltungsbezeichnung"",""Schachtbezeichnung oben"",""Haltungslänge [m]"",""Vollfüllungsleistung [cbm/s]"",""zulässige Häufigkeit Regenspende [/a]"",""max. Durchfluss 0-1 [cbm]"",""max. Durchfluss 1-2 [cbm]"",""max. Durchfluss 2-3 [cbm]"",""max. Durchfluss 3-4 [cbm]"",""max. Durchfluss 4-5 [cbm]"",""Zustandsklasse Hydraulik""");
            // One HYDLEIF_HA row per edge, 12 fields ending with the condition class chosen by the
            // proof type.
            foreach (var lk in kanten)
            {
                datei.Write("HYDLEIF_HA");
                datei.Write(lk.Kante);
                datei.Write(lk.SchachtOben);
                datei.Write(lk.Laenge);
                datei.Write(lk.Qvoll);
                datei.Write(lk.Regenspende);
                datei.Write(lk.MaxDurchfluss0);
                datei.Write(lk.MaxDurchfluss1);
                datei.Write(lk.MaxDurchfluss2);
                datei.Write(lk.MaxDurchfluss3);
                datei.Write(lk.MaxDurchfluss4);
                if (artNachweis == ELangzeitNachweis2006.Ueberflutung)
                {
                    datei.Write(lk.ZustandsklasseUeberflutung);
                }
                else
                {
                    datei.Write(lk.ZustandsklasseUeberstau);
                }
                datei.NextLine();
            }

            datei.WriteLine(@"""HEADER_HYDLEIF_HA_EREIGNISSE"",""Haltungsbezeichnung"",""Schachtbezeichnung oben"",""Ereignis Nr."",""Ereignisanfang"",""Ereignisende"",""max. Durchfluss [cbm/s]"",""|Q max|/Q voll"",""Überstau am oberen Schacht"",""max. Wasserstand oben [m NN]"",""max. Überstauvolumen [cbm]"",""Überstaudauer [min]"",""Einstaudauer [min]""");
            // One row per edge and event, so an edge appears once for each event in which it has a
            // result.
            foreach (var kante in kantenEreignisse)
            {
                datei.Write("HYDLEIF_HA_EREIGNISSE");
                datei.Write(kante.Kante);
                datei.Write(kante.SchachtOben);
                datei.Write(kante.Ereignis);
                // Same lookup rule as in the event section: a missing event number throws, and
                // duplicates use the first match.
                var ereignis = ereignisse.First(e => e.Nr == kante.Ereignis);
                datei.Write(ereignis.Beginn);
                datei.Write(ereignis.Ende);
                datei.Write(kante.Qmax);
                datei.Write(kante.Qmax_Qvoll);
                // Surcharge at the upper manhole is written as "*" when present and as an empty
                // field otherwise.
                datei.Write(kante.UeberstauOben ? "*" : "");
                datei.Write(kante.HmaxOben);
                datei.Write(kante.UeberstauVolumen);
                datei.Write(kante.UeberstauDauer);
                datei.Write(kante.EinstauDauer);
                datei.NextLine();
            }

            // Closing ends the file; it runs only when every section above was written without an
            // exception.
            datei.Close();
        }
    }
}

/*
 * Writes hydraulic results for elements and shafts to a CSV file in code page 1252, one record per
 * line, each tagged in its first field (LAU_TITEL, LAU_MAX_EL, LAU_GL_S and so on) and announced
 * by a matching HEADER_ line. Open must run first: it creates the writer, writes the title block
 * and makes sure the substance list exists, which the running-output methods read. The
 * master-data, dry-weather and balance methods each write one block per call. The two
 * running-output methods are called once per time step and share a flag, so the time-series
 * headers appear once, before the first series row. Close releases the writer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO;

namespace Evdania.Extran.Data.Net
{
    public class ErgebnisCSV : FormatBasis, IErgebnis
    {
        private CSVWriter datei = null;
        /// <summary>
        /// When true, the maximum rows in Bilanz are written even if the values that normally gate
        /// them are null.
        /// </summary>
        public bool WriteEmpty = false;

        // Variablen für LaufendeAusgabe
        private List<StoffgroesseDO> stoffliste;
        /// <summary>
        /// Substances for which concentration and load columns are written; their order must match
        /// the order of each row's stoffkonzentration values. Open replaces a null list with an
        /// empty one.
        /// </summary>
        public List<StoffgroesseDO> Stoffliste
        {
            get => stoffliste;
            set => stoffliste = value;
        }

        /// <summary>
        /// If left empty, Open writes the executing assembly's version instead.
        /// </summary>
        public string Version = ""; // EXTRAN-Version
        public string Kommentar1 = ""; // Kommentar 1
        public string Kommentar2 = ""; // Kommentar 2
        public string Netzkennung = ""; // Netzkennung
        public string Anwendername = ""; // Anwendername
        /// <summary>
        /// Written as the second field of the VERSION line.
        /// </summary>
        public string Programmname = "EXTRAN";

        #region IErgebnis Members

        public void Open()
        {
            Ausgabedatei = true;
            UseDirectoryHint();
            // Code page 1252 is not built into .NET Core and later; without registering this
            // provider, GetEncoding(1252) throws.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            datei = new CSVWriter(Dateiname, Encoding.GetEncoding(1252));
            // Fixed identification line at the top of the file.
            datei.WriteLine("EVDANIA LAU 6.3");
            datei.Write("VERSION");
            datei.Write(Programmname);
            if (Version.Length > 0)
            {
                datei.Write(Version);
            }
            else
            {
                // ToString(3) gives major.minor.build, e.g. 6.3.2 for assembly version 6.3.2.0.
                datei.Write(System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(3));
            }
            datei.NextLine();
            datei.WriteLine("\"HEADER_LAU_TITEL\",\"Text 1. Zeile\",\"Text 2. Zeile\",\"Netzkennung\",\"Name des Anwenders\"");
            datei.Write("LAU_TITEL");
            datei.Write(Kommentar1);
            datei.Write(Kommentar2);
            datei.Write(Netzkennung);
            datei.Write(Anwendername);
            datei.NextLine();

            // Guarantees a non-null list, so the Count checks in the running-output methods work
            // even if no substances were set.
            if (stoffliste is null)
            {
                stoffliste = new List<StoffgroesseDO>();
            }
        }

        /// <summary>
        /// True until the first non-empty running-output call has written the time-series headers.
        /// </summary>
        private bool startLaufendeAusgabe = true;

        public void Bilanz(Bilanzdaten daten)
        {
            // Headers for the element and shaft maxima appear only when there is at least one
            // entry; the balance block below is always written.
            if (daten.listeKanten.Count > 0)
            {
                datei.WriteLine("\"HEADER_LAU_MAX_EL\",\"Elementbezeichnung\",\"Q max [cbm/s]\",\"V max [m/s]\",\"H oben max [m NN]\",\"H unten max [m NN]\",\"Ganglinienvolumen [cbm]\",\"Gangliniendauer [min]\",\"Q max Zeitpunkt\",\"V max Zeitpunkt\",\"H oben max Zeitpunkt\",\"H unten max Zeitpunkt\"");

                foreach (MaxDatenKante daten_kante in daten.listeKanten.Values)
                {
                    // An element row needs both volume and duration, e.g. an entry with volume
                    // 12.5 but no duration is skipped unless WriteEmpty is set.
                    if ((daten_kante.ganglinienvolumen.HasValue && daten_kante.gangliniendauer.HasValue) || WriteEmpty)
                    {
                        datei.Write("LAU_MAX_EL");
                        datei.Write(daten_kante.bezeichnung);
                        datei.Write(daten_kante.durchfluss);
                        datei.Write(daten_kante.geschwindigkeit);
                        datei.Write(daten_kante.wasserstandOben);
                        datei.Write(daten_kante.wasserstandUnten);
                        datei.Write(daten_kante.ganglinienvolumen);
                        datei.Write(daten_kante.gangliniendauer);
                        datei.Write(daten_kante.zeitpunktDurchfluss);
                        datei.Write(daten_kante.zeitpunktGeschwindigkeit);
                        datei.Write(daten_kante.zeitpunktWasserstandOben);
                        datei.Write(daten_kante.zeitpunktWasserstandUnten);
                        datei.NextLine();
                    }
                }
            }

            if (daten.listeKnoten.Count > 0)
            {
                datei.WriteLine("\"HEADER_LAU_MAX_S\",\"Schachtbezeichnung\",\"H max [m NN]\",\"Überstauvolumen max [cbm]\",\"Überstauvolumen am Ende [cbm]\",\"Einstaudauer [min]\",\"Überstaudauer [min]\",\"H max Zeitpunkt\"");

                foreach (MaxDatenKnoten daten_knoten in daten.listeKnoten.Values)
                {
                    // A shaft row needs both overflow volume and maximum level, with the same
                    // WriteEmpty override.
                    if ((daten_knoten.ueberstauvolumen.HasValue && daten_knoten.wasserstand.HasValue) || WriteEmpty)
                    {
                        datei.Write("LAU_MAX_S");
                        datei.Write(daten_knoten.bezeichnung);
                        datei.Write(daten_knoten.wasserstand);
                        datei.Write(daten_knoten.ueberstauvolumen);
                        datei.Write(daten_knoten.ueberstauvolumenAmEnde);
                        datei.Write(daten_knoten.einstaudauer);
                        datei.Write(daten_knoten.ueberstaudauer);
                        datei.Write(daten_knoten.zeitpunktWasserstand);
                        datei.NextLine();
                    }
                }
            }

            //Wasserbilanz
            datei.WriteLine("\"HEADER_LAU_BILANZ\", \"Anfangsvolumen im System [cbm]\", \"Trockenwetterzufluss [cbm]\", \"Oberflächenabfluss [cbm]\", \"Gesamtvolumen (Zufluss- + Anfangsvolumen) [cbm]\", \"Gesamtabflussvolumen aus dem System [cbm]\", \"Restvolumen im System [cbm]\", \"Gesamtvolumen (Abfluss- + Restvolumen) [cbm]\", \"Summe Überstauvolumen maximal [cbm]\", \"Summe Überstauvolumen am Ende [cbm]\", \"Volumenfehler [%]\", \"Zeitschritt [s]\"");
            datei.Write("LAU_BILANZ");
            datei.Write(daten.anfangsvolumen);
            datei.Write(daten.trockenwetterzufluss);
            datei.Write(daten.oberflaechenzufluss);
            // The inflow total includes external inflow, although that has no column of its own:
            // 100 + 20 + 30 + external 5 gives 155.
            datei.Write(daten.anfangsvolumen + daten.trockenwetterzufluss + daten.oberflaechenzufluss + daten.externerzufluss);
            datei.Write(daten.gesamtabfluss);
            datei.Write(daten.restvolumen);
            // Outflow total, e.g. 140 outflow + 15 remaining gives 155, which equals the inflow
            // total when the balance closes.
            datei.Write(daten.gesamtabfluss + daten.restvolumen);
            // The column for the maximal overflow sum is filled with a constant 0.0;
            // daten.ueberstauvolumen goes into the end-of-run column next to it.
            datei.Write(0.0);
            datei.Write(daten.ueberstauvolumen);
            datei.Write(daten.volumenfehler);
            datei.Write(daten.zeitschritt);
            datei.NextLine();
        }

        public override void Close()
        {
            // The null check lets Close be called more than once; after it, writing again needs a
            // new Open.
            if (datei != null)
            {
                datei.Close();
                datei.Dispose();
                datei = null;
            }
        }

        public void StammdatenElement(List<StammdatenElement> liste)
        {
            // The header is written even for an empty list, unlike the dry-weather blocks.
            datei.WriteLine("\"HEADER_LAU_STAMM_EL\",\"Elementbezeichnung\",\"Schachtbezeichnung oben\",\"Schachtbezeichnung unten\",\"Profilhöhe [mm]\",\"Haltungslänge [m]\",\"Sohle oben [m NN]\",\"Sohle unten [m NN]\",\"Gelände oben [m NN]\",\"Gelände unten [m NN]\",\"Q voll [cbm/s]\",\"V voll [m/s]\"");
            foreach (StammdatenElement elem in liste)
            {
                datei.Write("LAU_STAMM_EL");
                datei.Write(elem.bezeichnung);
                datei.Write(elem.schachtOben);
                datei.Write(elem.schachtUnten);
                // Profile height goes out as a whole number through the int cast.
                datei.Write((int)elem.profilhoehe);
                datei.Write(elem.haltungslaenge);
                datei.Write(elem.sohleOben);
                datei.Write(elem.sohleUnten);
                datei.Write(elem.gelaendeOben);
                datei.Write(elem.gelaendeUnten);
                datei.Write(elem.qVoll);
                datei.Write(elem.vVoll);
                datei.NextLine();
            }
        }

        public void StammdatenKnoten(List<StammdatenKnoten> liste)
        {
            datei.WriteLine("\"HEADER_LAU_STAMM_S\",\"Schachtbezeichnung\",\"Sohle [m NN]\",\"Scheitel [m NN]\",\"Gelände [m NN]\"");
            foreach (StammdatenKnoten knot in liste)
            {
                datei.Write("LAU_STAMM_S");
                datei.Write(knot.bezeichnung);
                datei.Write(knot.sohlhoehe);
                datei.Write(knot.scheitelhoehe);
                datei.Write(knot.gelaendehoehe);
                datei.NextLine();
            }
        }

        public void TrockenwetterElement(List<TrockenDatenKante> liste)
        {
            // An empty list writes nothing, not even the header.
            if (liste.Count == 0)
            {
                return;
            }

            datei.WriteLine("\"HEADER_LAU_TW_EL\",\"Elementbezeichnung\",\"Q trocken [cbm/s]\",\"V trocken [m/s]\",\"H oben trocken [m NN]\",\"H unten trocken [m NN]\"");
            foreach (TrockenDatenKante tdk in liste)
            {
                datei.Write("LAU_TW_EL");
                datei.Write(tdk.bezeichnung);
                datei.Write(tdk.durchfluss);
                datei.Write(tdk.geschwindigkeit);
                datei.Write(tdk.wasserstandOben);
                datei.Write(tdk.wasserstandUnten);
                datei.NextLine();
            }
        }

        public void TrockenwetterKnoten(List<TrockenDatenKnoten> liste)
        {
            if (liste.Count == 0)
            {
                return;
            }

            datei.WriteLine("\"HEADER_LAU_TW_S\",\"Schachtbezeichnung\",\"H trocken [m NN]\",\"Q zu trocken [cbm/s]\"");
            foreach (TrockenDatenKnoten tdk in liste)
            {
                datei.Write("LAU_TW_S");
                datei.Write(tdk.bezeichnung);
                datei.Write(tdk.wasserstand);
                datei.Write(tdk.zufluss);
                datei.NextLine();
            }
        }

        /// <summary>
        /// Both running-output methods call this before their rows. Only on the first call does it
        /// write the element and shaft time-series headers and, if substances exist, the
        /// concentration and load headers.
        /// </summary>
        private void TestStartLaufendeAusgabe()
        {
            if (startLaufendeAusgabe)
            {
                datei.WriteLine("\"HEADER_LAU_GL_EL\",\"Elementbezeichnung\",\"Q [cbm/s]\",\"V [m/s]\",\"H oben [m NN]\",\"H unten [m NN]\",\"Zeitpunkt\"");
                datei.WriteLine("\"HEADER_LAU_GL_S\",\"Schachtbezeichnung\",\"H [m NN]\",\"Q zu [cbm/s]\",\"Überstauvolumen [cbm]\",\"Zeitpunkt\"");
                startLaufendeAusgabe = false;

                // Stoffe
                if (stoffliste.Count > 0)
                {
                    // These headers are built field by field because their columns depend on the
                    // substance list: two columns per substance, so three substances give six
                    // value columns between the name and the time.
                    datei.Write("HEADER_LAU_GL_EL_CF");
                    datei.Write("Elementbezeichnung");
                    foreach (StoffgroesseDO stoff in stoffliste)
                    {
                        datei.Write(stoff.Name + " Konzentration [g/cbm]");
                        datei.Write(stoff.Name + " Fracht [g/s]");
                    }

                    datei.Write("Zeitpunkt");
                    datei.NextLine();

                    datei.Write("HEADER_LAU_GL_S_CF");
                    datei.Write("Schachtbezeichnung");
                    foreach (StoffgroesseDO stoff in stoffliste)
                    {
                        datei.Write(stoff.Name + " Konzentration [g/cbm]");
                        datei.Write(stoff.Name + " Fracht [g/s]");
                    }

                    datei.Write("Zeitpunkt");
                    datei.NextLine();
                }
            }
        }

        public void LaufendeDatenKante(DateTime zeitpunkt, List<LaufendeDatenKante> liste)
        {
            // An empty step returns before the header check, so the headers wait for the first
            // step that has data.
            if (liste.Count == 0)
            {
                return;
            }

            TestStartLaufendeAusgabe();
            foreach (LaufendeDatenKante ldk in liste)
            {
                datei.Write("LAU_GL_EL");
                datei.Write(ldk.bezeichnung);
                datei.Write(ldk.durchfluss);
                datei.Write(ldk.geschwindigkeit);
                datei.Write(ldk.wasserstandOben);
                datei.Write(ldk.wasserstandUnten);
                datei.Write(zeitpunkt);
                datei.NextLine();
            }

            // Stoffe
            if (stoffliste.Count > 0)
            {
                // Substance rows follow all hydraulic rows of the same time step.
                foreach (LaufendeDatenKante ldk in liste)
                {
                    // The index into stoffkonzentration advances with the substance loop, so the
                    // array needs at least as many entries as stoffliste.
                    int i = 0;
                    datei.Write("LAU_GL_EL_CF");
                    datei.Write(ldk.bezeichnung);
                    foreach (StoffgroesseDO s in stoffliste)
                    {
                        datei.Write(ldk.stoffkonzentration[i]);
                        // Load is concentration times flow: 2 g/cbm at 0.5 cbm/s gives 1 g/s.
                        datei.Write(ldk.stoffkonzentration[i] * ldk.durchfluss);
                        ++i;
                    }

                    datei.Write(zeitpunkt);
                    datei.NextLine();
                }
            }
        }

        /// <summary>
        /// Same pattern as LaufendeDatenKante, applied to shafts: hydraulic rows first, then one
        /// substance row per shaft.
        /// </summary>
        public void LaufendeDatenKnoten(DateTime zeitpunkt, List<LaufendeDatenKnoten> liste)
        {
            if (liste.Count == 0)
            {
                return;
            }

            TestStartLaufendeAusgabe();
            foreach (LaufendeDatenKnoten ldk in liste)
            {
                datei.Write("LAU_GL_S");
                datei.Write(ldk.bezeichnung);
                datei.Write(ldk.wasserstand);
                datei.Write(ldk.zufluss);
                datei.Write(ldk.ueberstauvolumen);
                datei.Write(zeitpunkt);
                datei.NextLine();
            }

            // Stoffe
            if (stoffliste.Count > 0)
            {
                foreach (LaufendeDatenKnoten ldk in liste)
                {
                    int i = 0;
                    datei.Write("LAU_GL_S_CF");
                    datei.Write(ldk.bezeichnung);
                    foreach (StoffgroesseDO s in stoffliste)
                    {
                        datei.Write(ldk.stoffkonzentration[i]);
                        datei.Write(ldk.stoffkonzentration[i] * ldk.durchfluss);
                        ++i;
                    }

                    datei.Write(zeitpunkt);
                    datei.NextLine();
                }
            }
        }

        /// <summary>
        /// Structure time series are not written in this format.
        /// </summary>
        public void LaufendeDatenBauwerke(DateTime zeitpunkt, List<LaufendeDatenBauwerke> liste)
        {
        }

        #endregion
    }
}

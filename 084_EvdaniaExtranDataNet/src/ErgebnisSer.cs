/*
 * Writes a comma-separated SER result file. Open writes a format and version record only if the
 * file did not exist yet, then a title record. Every record that follows carries a record type and
 * the run number taken from Kommentar2. Bilanz writes the maxima of shafts, then of ordinary
 * pipes, then, in a separate block, of special structures, followed by the volume balance and,
 * when substances are present, the mass balance. StammdatenElement only stores master data. Bilanz
 * uses them to fill shaft names and pipe values for edges without an attached KanteDO, so for such
 * edges StammdatenElement must be called before Bilanz.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Reflection;

using Evdania.Extran.Data.DataObjects;
using Evdania.IO;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Klasse zur Exportierung der SER-Files
    /// </summary>
    public class ErgebnisSer : FormatBasis, IErgebnis
    {
        #region Eigene Felder

        /// <summary>
        /// An empty value makes Open write the executing assembly's version instead.
        /// </summary>
        private string m_strVersion     = "";
        /// <summary>
        /// Filled in Open and written as the second field of every record; it stays empty when
        /// Kommentar2 is null or too short.
        /// </summary>
        private string m_Rechenlauf     = "";
        private string m_strKommentar1 = "";
        private string m_strKommentar2 = "";
        private string m_strProgramm = "EXTRAN";
        private CSVWriter m_datei;
        /// <summary>
        /// Same list object the caller passed to StammdatenElement; Close clears it, which empties
        /// the caller's list too.
        /// </summary>
        private List<StammdatenElement> m_lstStammElement;
        /// <summary>
        /// Collects special structures during the pipe pass so that their block follows all pipe
        /// rows; created in Open and emptied at the end of Bilanz.
        /// </summary>
        private List<MaxDatenKante> m_ListSoBauwerk;

        #endregion

        #region Eigene Properties

        public string Programm
        {
            get { return m_strProgramm; }
            set { m_strProgramm = value; }
        }

        public string Version
        {
            get { return m_strVersion; }
            set { m_strVersion = value; }
        }

        /// <summary>
        /// Both comments must be set before Open, which writes them into the title record and reads
        /// the run number from Kommentar2.
        /// </summary>
        public string Kommentar1
        {
            get { return m_strKommentar1; }
            set { m_strKommentar1 = value; }
        }

        public string Kommentar2
        {
            get { return m_strKommentar2; }
            set { m_strKommentar2 = value; }
        }

        #endregion

        #region Interface IErgebnis

        /// <summary>
        /// Diese Methode öffnet die Datei
        /// und schreibt den Header
        /// </summary>
        public void Open()
        {
            bool bExist = false;
            Ausgabedatei = true;
            UseDirectoryHint();

            // Checked before the writer is created on the same path, so bExist tells whether the
            // file was already there before this run.
            if (File.Exists(Dateiname) )
            {
                bExist = true;
            }

            m_datei = new CSVWriter (Dateiname, true, Encoding.Default);

            m_ListSoBauwerk = new List<MaxDatenKante>();

            // im Extran 1.140 Kommentar2 = "20000315 Beginn Sim.: 00:00 Rechenlauf: 1003"
            if (m_strKommentar2 != null &&
                m_strKommentar2.Length >= 17)
            {
                // The run number is read from the last four characters of Kommentar2. The
                // length check of 17 guards only against a too-short comment; the text is not
                // otherwise validated.
                m_Rechenlauf = m_strKommentar2.Substring(m_strKommentar2.Length - 4, 4);
            }

            // Only a new file gets the format line and the VERSION record with program name and
            // version.
            if (!bExist)
            {
                m_datei.WriteLine("EVDANIA SER 6.3");
                m_datei.Write("VERSION");
                m_datei.Write(m_strProgramm );
                if (Version.Length > 0)
                {
                    m_datei.Write(Version);
                }
                else
                {
                    // ToString(3) keeps major, minor and build, e.g. 2.1.7 for version 2.1.7.4.
                    Version bnd = Assembly.GetExecutingAssembly().GetName().Version;
                    m_datei.Write(bnd.ToString(3));
                }
                m_datei.NextLine();
            }

            // Unlike the version record, the title record is written even when the file already
            // existed.
            m_datei.WriteLine("\"HEADER_SER_TITEL\",\"Nummer des Rechenlaufs\",\"Text 1. Zeile\",\"Text 2. Zeile\"");
            m_datei.Write("SER_TITEL");
            m_datei.Write (m_Rechenlauf);
            m_datei.Write (m_strKommentar1);
            m_datei.Write (m_strKommentar2);
            m_datei.NextLine();
        }

        /// <summary>
        /// Diese Methode schreibt die Bilanz
        /// </summary>
        /// <param name="daten"> Klasse Bilanzdaten </param>
        public void Bilanz(Bilanzdaten daten)
        {
            // One row per entry of daten.listeKnoten with maximum level, maximum overflow volume
            // and the two durations; with no entries only the column row appears.
            m_datei.WriteLine ("\"HEADER_SER_MAX_S\",\"Nummer des Rechenlaufs\",\"Schachtbezeichnung\",\"H max [m NN]\",\"Überstauvolumen max [cbm]\",\"Einstaudauer [min]\",\"Überstaudauer [min]\"");

            if (daten.listeKnoten.Count > 0)
            {
                foreach (MaxDatenKnoten knotenMax in daten.listeKnoten.Values)
                {
                    m_datei.Write("SER_MAX_S");
                    m_datei.Write(m_Rechenlauf);
                    m_datei.Write(knotenMax.bezeichnung);
                    m_datei.Write(knotenMax.wasserstand);
                    m_datei.Write(knotenMax.ueberstauvolumen);
                    m_datei.Write(knotenMax.einstaudauer);
                    m_datei.Write(knotenMax.ueberstaudauer);
                    m_datei.NextLine();
                }
            }

            m_datei.WriteLine("\"HEADER_SER_MAX_HA\",\"Nummer des Rechenlaufs\",\"Haltungsbezeichnung\"," +
                "\"Schachtbezeichnung oben\",\"Schachtbezeichnung unten\",\"Q max [cbm/s]\"," +
                "\"H oben max [m NN]\",\"H unten max [m NN]\",\"Ganglinienvolumen [cbm]\"," +
                "\"Gangliniendauer [min]\",\"Q voll [cbm/s]\",\"Haltungslänge [m]\"," +
                "\"Rohrscheitel oben [m NN]\",\"Rohrscheitel unten [m NN]\"");

            if (daten.listeKanten.Count> 0)
            {
                foreach (MaxDatenKante kanteMax in daten.listeKanten.Values)
                {
                    // Special structures are not written here but queued in m_ListSoBauwerk for
                    // their own block below.
                    if (kanteMax.istSonderbauwerk == false)
                    {
                        m_datei.Write("SER_MAX_HA");
                        m_datei.Write(m_Rechenlauf);
                        m_datei.Write(kanteMax.bezeichnung);
                        StammdatenElement stamm = null;

                        // Shaft names come from the attached KanteDO when there is one. Otherwise
                        // they come from the first master record whose bezeichnung equals the edge
                        // name exactly, and two empty fields are written if none matches.
                        if ((kanteMax.kante != null))
                        {
                            m_datei.Write(kanteMax.kante.SchachtOben);
                            m_datei.Write(kanteMax.kante.SchachtUnten);
                        }
                        else
                        {
                            stamm = m_lstStammElement.Find (y => y.bezeichnung.Equals (kanteMax.bezeichnung));

                            if (stamm !=null)
                            {
                                m_datei.Write(stamm.schachtOben);
                                m_datei.Write(stamm.schachtUnten);
                            }
                            else
                            {
                                m_datei.Write("");
                                m_datei.Write("");
                            }
                        }

                        m_datei.Write(kanteMax.durchfluss);
                        m_datei.Write(kanteMax.wasserstandOben);
                        m_datei.Write(kanteMax.wasserstandUnten);
                        m_datei.Write(kanteMax.ganglinienvolumen);
                        m_datei.Write(kanteMax.gangliniendauer);

                        // stamm is only set when the edge has no KanteDO. The last four columns
                        // therefore come from master data in that case, from the RohrDO when the
                        // attached edge is a pipe, and are zeros otherwise. Crown height is sole
                        // height plus profilhoehe / 1000, e.g. sohleOben 100.00 with profilhoehe
                        // 800 gives 100.80.
                        if (stamm != null)
                        {
                            m_datei.Write(stamm.qVoll);
                            m_datei.Write(stamm.haltungslaenge);
                            m_datei.Write(stamm.sohleOben + stamm.profilhoehe / 1000.0);
                            m_datei.Write(stamm.sohleUnten + stamm.profilhoehe / 1000.0);
                        }
                        else if (kanteMax.kante is RohrDO)
                        {
                            double? QVoll = ((RohrDO)kanteMax.kante).DurchflussVollfuellung;
                            // A missing full-flow value is written as 0.0 so the row keeps its
                            // column count.
                            if (QVoll.HasValue)
                            {
                                m_datei.Write(QVoll.Value);
                            }
                            else
                                m_datei.Write(0.0);

                            m_datei.Write(((RohrDO)kanteMax.kante).Laenge );

                            // Here Geometrie1 is added to the sole height as it is, without the
                            // division by 1000 applied to profilhoehe above.
                            m_datei.Write(((RohrDO)kanteMax.kante).SohlhoeheObenOr0 + ((RohrDO)kanteMax.kante).Geometrie1);
                            m_datei.Write(((RohrDO)kanteMax.kante).SohlhoeheUntenOr0 + ((RohrDO)kanteMax.kante).Geometrie1);
                        }
                        else
                        {
                            // Four zeros keep the row as long as its header.
                            m_datei.Write(0.0);
                            m_datei.Write(0.0);
                            m_datei.Write(0.0);
                            m_datei.Write(0.0);
                        }

                        m_datei.NextLine();
                    }
                    else
                    {
                        m_ListSoBauwerk.Add(kanteMax);
                    }
                }

                // This header and the special-structure rows sit inside the edge-count check, so
                // with no edges the SBW block is left out entirely.
                m_datei.WriteLine("\"HEADER_SER_MAX_SBW\",\"Nummer des Rechenlaufs\"," +
                    "\"Elementbezeichnung\",\"Schachtbezeichnung oben\"," +
                    "\"Schachtbezeichnung unten\",\"Q max [cbm/s]\",\"H oben max [m NN]\"," +
                    "\"H unten max [m NN]\",\"Ganglinienvolumen [cbm]\"," +
                    "\"Gangliniendauer [min]\"");

                // Shaft names follow the same rule as in the pipe rows, but the four full-flow and
                // geometry columns are omitted.
                foreach (MaxDatenKante kanteMax in m_ListSoBauwerk)
                {
                    m_datei.Write("SER_MAX_SBW");
                    m_datei.Write(m_Rechenlauf);
                    m_datei.Write(kanteMax.bezeichnung);
                    StammdatenElement stamm = null;

                    if ((kanteMax.kante != null))
                    {
                        m_datei.Write(kanteMax.kante.SchachtOben);
                        m_datei.Write(kanteMax.kante.SchachtUnten);
                    }
                    else
                    {
                        stamm = m_lstStammElement.Find(y => y.bezeichnung.Equals(kanteMax.bezeichnung));

                        if (stamm != null)
                        {
                            m_datei.Write(stamm.schachtOben);
                            m_datei.Write(stamm.schachtUnten);
                        }
                        else
                        {
                            m_datei.Write("");
                            m_datei.Write("");
                        }
                    }

                    m_datei.Write(kanteMax.durchfluss);
                    m_datei.Write(kanteMax.wasserstandOben);
                    m_datei.Write(kanteMax.wasserstandUnten);
                    m_datei.Write(kanteMax.ganglinienvolumen);
                    m_datei.Write(kanteMax.gangliniendauer);

                    m_datei.NextLine();

                }
            }

            m_datei.WriteLine("\"HEADER_SER_BILANZ\",\"Nummer des Rechenlaufs\"," +
                "\"Anfangsvolumen im System [cbm]\",\"Trockenwetterzufluss [cbm]\"," +
                "\"Oberflächenabfluss [cbm]\",\"Gesamtvolumen " +
                "(Zufluss- + Anfangsvolumen) [cbm]\"," +
                "\"Gesamtabflussvolumen aus dem System [cbm]\"," +
                "\"Restvolumen im System [cbm]\"," +
                "\"Gesamtvolumen (Abfluss- + Restvolumen) [cbm]\"," +
                "\"Volumenfehler [%]\"");

            m_datei.Write ("SER_BILANZ");
            m_datei.Write (m_Rechenlauf);
            m_datei.Write (daten.anfangsvolumen);
            m_datei.Write (daten.trockenwetterzufluss);
            m_datei.Write (daten.oberflaechenzufluss);
            // The total inflow also includes externerzufluss, which has no column of its own, e.g.
            // initial 10, surface 20, dry-weather 5 and external 2 give 37.
            m_datei.Write (daten.anfangsvolumen + daten.oberflaechenzufluss + daten.trockenwetterzufluss + daten.externerzufluss); 
            m_datei.Write (daten.gesamtabfluss);
            m_datei.Write (daten.restvolumen);
            // Outflow plus residual volume, to be compared with the total inflow; the error
            // percentage itself is taken from daten.volumenfehler.
            m_datei.Write (daten.gesamtabfluss + daten.restvolumen);
            m_datei.Write (daten.volumenfehler);

            m_datei.NextLine();
            // The mass block is written only when listeStoffe is non-null and non-empty.
            if (daten.listeStoffe != null && daten.listeStoffe.Count > 0)
            {
               m_datei.WriteLine("\"HEADER_SER_BILANZ_MASSE\", \"Nummer des Rechenlaufs\", \"Schmutzparameterbezeichnung\", \"Anfangsmasse im System [kg]\", \"Trockenwetterzufluss-Masse [kg]\", \"Oberflächenabfluss-Masse [kg]\", \"Zuflussmasse von KOSIM-csv-Datei [kg]\", \"Gesamtmasse (Zufluss- + Anfangsmasse) [kg]\", \"Gesamtabflussmasse aus dem System [kg]\", \"Restmasse im System [kg]\", \"Gesamtmasse (Abfluss- + Restmasse) [kg]\", \"Massenfehler [%]\"");
               
                foreach (StoffgroesseDO bilanz in daten.listeStoffe)
                {
                    m_datei.Write ("SER_BILANZ_MASSE");
                    m_datei.Write (m_Rechenlauf);
                    m_datei.Write (bilanz.Name);
                    m_datei.Write (bilanz.Anfangsmasse);
                    m_datei.Write (bilanz.Trockenwetterzuflussmasse);
                    m_datei.Write (bilanz.Oberflaechenabflussmasse);
                    // The column for inflow mass from a KOSIM csv file is always 0.0, and the
                    // total mass on the next line sums only initial, dry-weather and surface mass.
                    m_datei.Write (0.0);
                    m_datei.Write (bilanz.Anfangsmasse + bilanz.Trockenwetterzuflussmasse + bilanz.Oberflaechenabflussmasse);
                    m_datei.Write (bilanz.Gesamtabflussmasse);
                    m_datei.Write (bilanz.Restmasse);
                    m_datei.Write (bilanz.Gesamtabflussmasse + bilanz.Restmasse);
                    m_datei.Write (bilanz.Massenfehler);
                    m_datei.NextLine();
                }
            }

            // Emptied so that a later Bilanz call does not repeat the special structures of this
            // one.
            m_ListSoBauwerk.Clear();
        }

        /// <summary>
        /// Only stored here; Bilanz reads it for edges without an attached KanteDO.
        /// </summary>
        public void StammdatenElement(List<StammdatenElement> liste)
        {
            m_lstStammElement = liste;
        }

        /// <summary>
        /// SER content comes only from Open and Bilanz, so the remaining interface methods ignore
        /// their data.
        /// </summary>
        public void StammdatenKnoten(List<StammdatenKnoten> liste)
        {
        }

        public void TrockenwetterElement(List<TrockenDatenKante> liste)
        {
        }

        public void TrockenwetterKnoten(List<TrockenDatenKnoten> liste)
        {
        }

        public void LaufendeDatenKante(DateTime zeitpunkt, List<LaufendeDatenKante> liste)
        {
        }

        public void LaufendeDatenKnoten(DateTime zeitpunkt, List<LaufendeDatenKnoten> liste)
        {
        }

        public void LaufendeDatenBauwerke(DateTime zeitpunkt, List<LaufendeDatenBauwerke> liste)
        {
        }

        public override void Close()
        {
            if (m_datei != null)
            {
                m_datei.Close();
                m_datei.Dispose();
                m_datei = null;
            }

            if (m_lstStammElement != null)
            {
                m_lstStammElement.Clear();
            }
        }

        #endregion
    }
}

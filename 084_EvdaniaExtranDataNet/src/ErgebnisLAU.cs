/*
 * Writes a fixed-column text result file. Open writes a header with run times, time steps and
 * element counts. A block of full-flow and dry-weather values follows once both StammdatenElement
 * and TrockenwetterElement have delivered their lists. Each LaufendeDatenKante call then appends
 * one time block with depths, flow and velocity per element, and Bilanz appends a block of
 * per-edge maxima. Open must come first, because it creates the writer all other methods use and
 * writes the header at once from KnotenListe, KantenListe and the public fields. Element data are
 * matched across lists by index, not by name.
 */
using System;
using System.Collections.Generic;

using Evdania.IO;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net
{
    public class ErgebnisLAU : FormatBasis, IErgebnis
    {        
        #region Eigene Felder

        /// <summary>
        /// Created in Open and set back to null in Close; the write methods use it directly, so
        /// they are only valid between those two calls.
        /// </summary>
        private FortranWriter m_datei;
        public System.DateTime zeitpunktStart;
        public System.DateTime zeitpunktEnde;
        /// <summary>
        /// Written with four decimals under DELT in the first header block; zeitschrittGanglinie
        /// goes under DOUT in the second.
        /// </summary>
        public double zeitschrittSimulation;
        public double zeitschrittGanglinie;

        private List<KnotenDO> m_knotenListe;       // Nicht mehr zum setzen im Konstruktor, da Liste
        private List<KanteDO> m_kantenListe;        // zu diesem Zeitpunkt nicht gefüllt ist!
        /// <summary>
        /// Written under NC, NTL and NJ. WriteHeader overwrites them from the lists only when both
        /// KnotenListe and KantenListe were set; otherwise the values assigned by the caller are
        /// written.
        /// </summary>
        public int AnzahlHaltungen;
        public int AnzahlElemente;
        public int AnzahlSchaechte;
        private List<StammdatenElement> m_StammdatenElementListe;
        private List<TrockenDatenKante> m_TrockenDatenKanteListe;
        private List<LaufendeDatenKante> m_LaufendeDatenKanteListe;

        public string Kommentar1 = string.Empty;
        public string Kommentar2 = string.Empty;
        public string Anwendername = string.Empty;
        public string Netzdatei = string.Empty;

        /// <summary>
        /// Keeps the global block to a single occurrence even if StammdatenElement or
        /// TrockenwetterElement is called again later.
        /// </summary>
        private bool m_bGlobaleWerteWritten;

        /// <summary>
        /// Blockzeitpunkt der aktuellen laufenden Daten für 
        /// Bereitstellung zur Ausgabe aller Werte des Zeitblockes zu jedem Zeitschritt.
        /// </summary>
        public System.DateTime m_zeitpunktLaufendeDaten;
        #endregion

        #region Eigene Properties

        /// <summary>
        /// Write-only and read once by WriteHeader during Open, so assigning it after Open no
        /// longer changes the file.
        /// </summary>
        public List<KnotenDO> KnotenListe
        {
            set { m_knotenListe = value; }
        }

        public List<KanteDO> KantenListe
        {
            set { m_kantenListe = value; }
        }

        #endregion

        #region Interface IErgebnis

        public void Open()
        {
            Ausgabedatei = true;
            UseDirectoryHint();

            m_datei = new FortranWriter(Dateiname, true);

            WriteHeader(m_datei);
        }

        /// <summary>
        /// One line per entry of daten.listeKanten, in the order its Values enumerate, with maximum
        /// flow, velocity and upper and lower water level in fields of width 10, matching the
        /// ten-character column titles.
        /// </summary>
        public void Bilanz(Bilanzdaten daten)
        {
            m_datei.WriteLine("********************");
            m_datei.WriteLine("     QMAXX     VMAXX   DEPMAX1   DEPMAX2");

            if (daten.listeKanten.Count > 0)
            {
                foreach (MaxDatenKante kanteMax in daten.listeKanten.Values)
                {
                    m_datei.F(10, 4, kanteMax.durchfluss);
                    m_datei.F(10, 3, kanteMax.geschwindigkeit);
                    m_datei.F(10, 4, kanteMax.wasserstandOben);
                    m_datei.F(10, 4, kanteMax.wasserstandUnten);
                    m_datei.NextLine();
                }
            }
        }

        public override void Close()
        {
            if (m_datei == null) return;

            m_datei.Close ();
            m_datei.Dispose ();
            m_datei = null;
        }

        /// <summary>
        /// WriteLaufendeDaten later pairs this list by index with the running data and reads
        /// sohleOben and sohleUnten from it, so this call is needed before the first
        /// LaufendeDatenKante.
        /// </summary>
        public void StammdatenElement(List<StammdatenElement> liste)
        {
            m_StammdatenElementListe = liste;
            if (m_StammdatenElementListe != null && m_TrockenDatenKanteListe != null)
                WriteGlobaleWerte();
        }

        /// <summary>
        /// No node data go into this file; this and the other empty interface methods only satisfy
        /// IErgebnis.
        /// </summary>
        public void StammdatenKnoten(List<StammdatenKnoten> liste)
        {
        }

        public void TrockenwetterElement(List<TrockenDatenKante> liste)
        {
            m_TrockenDatenKanteListe = liste;

            // Abfangen falscher Reihenfolge des Aufrufs:
            // WriteGlobaleWerte() soll erst nach Aufruf beider 
            // Stammdaten-Methoden geschrieben werden. Reihenfolge
            // im Hystem unbestimmt.
            // -> hier: Prüfen, ob beide Stammdaten gelesen

            if (m_StammdatenElementListe != null && m_TrockenDatenKanteListe != null)
                WriteGlobaleWerte();
        }

        public void TrockenwetterKnoten(List<TrockenDatenKnoten> liste)
        {
        }

        /// <summary>
        /// Each call appends one time block; the list replaces the one from the previous call.
        /// </summary>
        public void LaufendeDatenKante(DateTime zeitpunkt, List<LaufendeDatenKante> liste)
        {
            m_LaufendeDatenKanteListe = liste;
            m_zeitpunktLaufendeDaten = zeitpunkt;
            WriteLaufendeDaten();
        }

        public void LaufendeDatenBauwerke(DateTime zeitpunkt, List<LaufendeDatenBauwerke> liste)
        {
        }

        public void LaufendeDatenKnoten(DateTime zeitpunkt, List<LaufendeDatenKnoten> liste)
        {
        }

        #endregion

        #region Eigene Methoden

        /// <summary>
        /// Schreibt den Header.
        /// </summary>
        private void WriteHeader(FortranWriter datei)
        {
            if (m_kantenListe != null &&
                m_knotenListe != null)
            {
                AnzahlHaltungen = 0;
                foreach (KanteDO item in m_kantenListe)
                    // Alle Rohr-Elemente werden gezählt, auch die Wetterableitung,
                    // ansonsten fehlt die Hälfte der Schächte in der Datei.
                    if (item is RohrDO)
                        ++AnzahlHaltungen;

                // Counts every edge whatever its type, e.g. three RohrDO plus one other edge give
                // NC 3 and NTL 4.
                AnzahlElemente = m_kantenListe.Count;
                // The shaft count is taken from the node list, so branched networks are
                // counted correctly as well.
                AnzahlSchaechte = m_knotenListe.Count;
            }

            datei.WriteLine(" NETNAM");
            datei.WriteLine(Netzdatei);
            datei.WriteLine(" USER");
            datei.WriteLine(Anwendername);
            datei.WriteLine(" ALPHA");
            datei.WriteLine(Kommentar1);
            datei.WriteLine(Kommentar2);
            datei.WriteLine("  TTMMJJJJ    HHMMSS  TTMMJJJJ    HHMMSS      DELT   NC  NTL   NJ NSTO");

            // Widths 4+2+4 and 6+2+2 give ten columns each for date and time, the same widths as
            // the TTMMJJJJ and HHMMSS titles above.
            datei.I(4, zeitpunktStart.Day);
            datei.I(2, zeitpunktStart.Month);
            datei.I(4, zeitpunktStart.Year);
            datei.I(6, zeitpunktStart.Hour);
            datei.I(2, zeitpunktStart.Minute);
            datei.I(2, zeitpunktStart.Second);
            datei.I(4, zeitpunktEnde.Day);
            datei.I(2, zeitpunktEnde.Month);
            datei.I(4, zeitpunktEnde.Year);
            datei.I(6, zeitpunktEnde.Hour);
            datei.I(2, zeitpunktEnde.Minute);
            datei.I(2, zeitpunktEnde.Second);

            datei.F(10, 4, zeitschrittSimulation);
            datei.I(5, AnzahlHaltungen);
            datei.I(5, AnzahlElemente);
            datei.I(5, AnzahlSchaechte);
            datei.NextLine();

            datei.WriteLine("  TTMMJJJJ    HHMMSS      DOUT");
            datei.I(4, zeitpunktStart.Day);
            datei.I(2, zeitpunktStart.Month);
            datei.I(4, zeitpunktStart.Year);
            datei.I(6, zeitpunktStart.Hour);
            datei.I(2, zeitpunktStart.Minute);
            datei.I(2, zeitpunktStart.Second);
            datei.F(10, 4, zeitschrittGanglinie);
            datei.NextLine();
        }

        /// <summary>
        /// Writes one title line, one line per element, and then the two title lines of the running
        /// data that WriteLaufendeDaten fills.
        /// </summary>
        private void WriteGlobaleWerte()
        {
            if (m_bGlobaleWerteWritten)
                return;

            if (m_StammdatenElementListe == null)
                return;

            if (m_TrockenDatenKanteListe == null)
                return;

            m_datei.WriteLine("     NCOND     QVOLL     VVOLL      QDRY      VDRY");

            // Rows are written only when both lists have equal length, since element i of one is
            // paired with element i of the other. On a mismatch the titles are still written and
            // the flag is still set, so the block is never retried.
            if (m_StammdatenElementListe.Count == m_TrockenDatenKanteListe.Count)
                for (int i = 0; i < m_StammdatenElementListe.Count; ++i)
                {
                    double qVoll = m_StammdatenElementListe[i].qVoll;
                    double vVoll = m_StammdatenElementListe[i].vVoll;
                    double qDry = m_TrockenDatenKanteListe[i].durchfluss;
                    double vDry = m_TrockenDatenKanteListe[i].geschwindigkeit;

                    m_datei.A(10, m_StammdatenElementListe[i].bezeichnung);
                    m_datei.F(10, 4, qVoll);
                    m_datei.F(10, 4, vVoll);
                    m_datei.F(10, 4, qDry);
                    m_datei.F(10, 4, vDry);
                    m_datei.NextLine();              
                }

            m_bGlobaleWerteWritten = true;

            m_datei.WriteLine("  TTMMJJJJ    HHMMSS");
            m_datei.WriteLine("        Y/JCI H1-ZP1    H2-ZP2       QIN        Q1/IC     V1        Q2       V2");
        }

        /// <summary>
        /// Writes a time line and then, if the running list and the element master list are equally
        /// long, one line per element paired by index; otherwise only the time line appears.
        /// </summary>
        private void WriteLaufendeDaten()
        {
            m_datei.I(4, m_zeitpunktLaufendeDaten.Day);
            m_datei.I(2, m_zeitpunktLaufendeDaten.Month);
            m_datei.I(4, m_zeitpunktLaufendeDaten.Year);
            m_datei.I(6, m_zeitpunktLaufendeDaten.Hour);
            m_datei.I(2, m_zeitpunktLaufendeDaten.Minute);
            m_datei.I(2, m_zeitpunktLaufendeDaten.Second);
            m_datei.NextLine();

            if (m_LaufendeDatenKanteListe.Count == m_StammdatenElementListe.Count)
                for (int i=0; i < m_LaufendeDatenKanteListe.Count; ++i)
                {
                    LaufendeDatenKante kante = m_LaufendeDatenKanteListe[i];

                    // Fehlende Werte (in Hystem = -1 oder -9999) werden nicht exportiert
                    // sondern 0 gesetzt, damit noch Y/JCI und QIN/Q1/IC ....
                    // zufällig abgelesen werden können

                    // Ermittlung seit tief (rel.)
                    //-------------------------------------
                    double su_tief_oben = 0.0;
                    // Depth is water level minus sole height, e.g. level 101.25 with sohleOben
                    // 100.00 gives 1.250. A level of exactly 0.0 is written as 0.0 rather than as
                    // a negative depth equal to minus the sole height.
                    if (!kante.wasserstandOben.HasValue)
                        m_datei.F(20, 3, 0.0);
                    else if (kante.wasserstandOben.Value != 0.0)
                    {
                        su_tief_oben = kante.wasserstandOben.Value - 
                            m_StammdatenElementListe[i].sohleOben;

                        m_datei.F(20, 3, su_tief_oben);
                    }
                    else
                        m_datei.F(20, 3, 0.0);

                    // Same rule for the lower end with sohleUnten, in a ten-column field after the
                    // twenty-column upper depth.
                    double su_tief_unten = 0.0;
                    if (!kante.wasserstandUnten.HasValue)
                        m_datei.F(10, 3, 0.0);
                    else if (kante.wasserstandUnten.Value != 0.0)
                    {
                        su_tief_unten = kante.wasserstandUnten.Value -
                            m_StammdatenElementListe[i].sohleUnten;

                        m_datei.F(10, 3, su_tief_unten);
                    }
                    else
                        m_datei.F(10, 3, 0.0);
                    // Fehlende Abflusswerte werden nicht exportiert
                    //---------------------------------------------------

                    m_datei.F(20, 4, kante.durchfluss.HasValue ? kante.durchfluss.Value : 0.0);

                    // Wird in Hystem und ingosstall bereits auf m/s umgerechnet
                    m_datei.A(1, " ");
                    // Together with the single blank written before it, this nine-column field
                    // keeps the velocity in ten columns.
                    m_datei.F(9, 3, kante.geschwindigkeit.HasValue ? kante.geschwindigkeit.Value : 0.0);

                    m_datei.NextLine();
                }
        }

        #endregion
    }
}

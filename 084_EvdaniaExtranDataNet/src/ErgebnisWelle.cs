/*
 * Writes a fixed-column wave file of node inflows. Open stores the start information and writes
 * two comment lines, start and end time, a format tag with the node count, and the node names.
 * Each Zeitschritt call appends a time line and one inflow per node. Close appends a star line and
 * one zero per node before closing the writer. Names and values run eight to a line. Open must
 * come first, since Zeitschritt and Close read the node list from the stored info.
 */
using System;

using Evdania.IO;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.Net
{
    public class ErgebnisWelle : FormatBasis, IErgebnisHystem
    {
        #region Eigene Felder

        private FortranWriter datei;
        private StartinformationHystem info;

        public string Kommentar1 = string.Empty;
        public string Kommentar2 = string.Empty;
        #endregion

        #region Interface IErgebnisHystem

        public void Open(StartinformationHystem info)
        {
            this.info = info;
            Ausgabedatei = true;
            UseDirectoryHint();
            datei = new FortranWriter(Dateiname);

            // Kommentare
            if (!string.IsNullOrEmpty(Kommentar1))
                datei.A(79, Kommentar1);
            // The line break is written even for an empty comment, so the file always starts with
            // two comment lines.
            datei.NextLine();
            if (!string.IsNullOrEmpty(Kommentar2))
                datei.A(79, Kommentar2);
            datei.NextLine();

            // Start- und Endzeitpunkte
            datei.I(4, info.ZeitpunktAnfang.Day);
            datei.I(2, info.ZeitpunktAnfang.Month);
            datei.I(4, info.ZeitpunktAnfang.Year);
            datei.I(6, info.ZeitpunktAnfang.Hour);
            datei.I(2, info.ZeitpunktAnfang.Minute);
            datei.I(2, info.ZeitpunktAnfang.Second);
            datei.I(4, info.ZeitpunktEnde.Day);
            datei.I(2, info.ZeitpunktEnde.Month);
            datei.I(4, info.ZeitpunktEnde.Year);
            datei.I(6, info.ZeitpunktEnde.Hour);
            datei.I(2, info.ZeitpunktEnde.Minute);
            datei.I(2, info.ZeitpunktEnde.Second);
            datei.NextLine();

            // Anzahl der Knoten
            datei.A(20, "HYSTEM 7.1");
            datei.I(5, info.SchachtListe.Count);
            datei.NextLine();

            // Knotennamen
            int i = 0;
            foreach (KnotenDO item in info.SchachtListe)
            {
                // Wraps after eight names, e.g. 19 nodes give lines of 8, 8 and 3.
                if (i == 8)
                {
                    datei.NextLine();
                    i = 0;
                }
                ++i;
                datei.A(10, item.Name);
            }
            datei.NextLine();
        }

        /// <summary>
        /// Schließt die Ausgabedatei
        /// </summary>
        public override void Close()
        {
            if (datei != null)
            {
                // Im Hystem Ausgabedatei gibt es am Ende der WELLE einen Abschluss mit unsinningen Daten
                string tmp = "";
                tmp = tmp.PadLeft(20, '*');
                datei.A(20, tmp);
                datei.NextLine();
                int i = 0;
                // Same eight-per-line layout as the names, with a zero for each node.
                foreach (KnotenDO item in info.SchachtListe)
                {
                    if (i == 8)
                    {
                        datei.NextLine();
                        i = 0;
                    }
                    ++i;
                    datei.F(10, 6, 0.0);
                }
                datei.NextLine();

                datei.Close();
                datei.Dispose();
                datei = null;
            }
        }

        /// <summary>
        /// The time line uses the same 4-2-4 and 6-2-2 widths as the header. Inflows then follow
        /// with six decimals in SchachtListe order, matching the names written by Open.
        /// </summary>
        public void Zeitschritt(DateTime zeitpunkt)
        {
            datei.I(4, zeitpunkt.Day);
            datei.I(2, zeitpunkt.Month);
            datei.I(4, zeitpunkt.Year);
            datei.I(6, zeitpunkt.Hour);
            datei.I(2, zeitpunkt.Minute);
            datei.I(2, zeitpunkt.Second);
            datei.NextLine();

            int i = 0;
            foreach (KnotenDO item in info.SchachtListe)
            {
                if (i == 8)
                {
                    datei.NextLine();
                    i = 0;
                }
                ++i;
                // Die Oberflächenzuflüsse der Welle enthalten auch Mnl/Zbg
                // Somit kann auch Hystem importiert werden
                if (info.Hystem)
                {
                    // Oberflaechenzufluss is read with .Value, so on this path every node needs a
                    // value.
                    datei.F(10, 6, item.Oberflaechenzufluss.Value);
                }
                else
                {
                    // Aktuellen Zufluss aus dem Simulationsobjekt des Knotens lesen
                    IKnotenDTO x = item.DTO as IKnotenDTO;
                    x.GetCurrentData();
                    datei.F(10, 6, x.Zufluss);
                }
            }
            datei.NextLine();
        }

        /// <summary>
        /// Writes nothing; the wave file has no balance section.
        /// </summary>
        public void Bilanz(BilanzdatenHystem daten)
        {
            // ErgebnisWelle nicht
        }

        #endregion
    }
}

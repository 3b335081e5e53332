/*
 * Base for hydrograph readers. It holds the per-file state: the shaft list, current and previous
 * timestamps, wave index and end flags. Transfer moves file values onto nodes for a simulation
 * time by calling the subclass's LeseNaechstenZeitschritt until the file time catches up. Before
 * each read it shifts each node's current wave value into the Alt slot. It then lets every node
 * compute its current surface inflow from the step width and the elapsed time. After the file
 * ends, the wave slots are zeroed once.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net {
    public abstract class ImportWelleBasis : FormatBasis {
        private List<string> kommentar = new List<string>();
        protected DateTime welleEnde;
        protected DateTime welleAnfang;
        protected List<KnotenDO> knotenliste = new List<KnotenDO>();
        protected List<StoffgroesseDO> stoffliste = new List<StoffgroesseDO>();
        protected int m_AnzahlSchaechte;
        /// <summary>
        /// DateTime.MinValue means no timestamp has been read yet; Transfer skips the inflow
        /// calculation while the previous time is still MinValue.
        /// </summary>
        protected DateTime aktuellerZeitpunkt = DateTime.MinValue;
        protected DateTime vorherigerZeitpunkt = DateTime.MinValue;
        /// <summary>
        /// The earliest simulation time at which Transfer recomputes without a new read; it is set
        /// 10 seconds after each recompute.
        /// </summary>
        private DateTime naechsteUebetragung = DateTime.MinValue;
        /// <summary>
        /// With -1, ImportWelle writes Oberflaechenzufluss instead of an OberflaechenZuflussWelle
        /// slot.
        /// </summary>
        protected int nummerWelle = -1;
        protected int m_AnzahlStoffe;
        /// <summary>
        /// m_Ende is set by the readers when a read fails; endeErreicht makes the zeroing in
        /// Transfer run only once.
        /// </summary>
        protected bool m_Ende = false;
        protected bool endeErreicht = false;

        public ImportWelleBasis(string datei, EvdaniaSystem system)
            : base(datei, system) {
        }

        public abstract double LeseNaechstenWert(int index);

        public virtual double LeseNaechstenStoffWert(int index, string stoff) {
            return 0.0;
        }

        public abstract DateTime LeseNaechstenZeitschritt(DateTime simzeitpunkt);

        public abstract void Open(bool firstStep, int nrWelle, bool mitGuete = true);

        public abstract int GetTimeStep();

        public DateTime WelleAnfang {
            get { return welleAnfang; }
            set { welleAnfang = value; }
        }

        public DateTime WelleEnde {
            get { return welleEnde; }
            set { welleEnde = value; }
        }

        public DateTime AktuellerZeitpunkt {
            get { return aktuellerZeitpunkt; }
            set { aktuellerZeitpunkt = value; }
        }

        public DateTime VorherigerZeitpunkt {
            get { return vorherigerZeitpunkt; }
            set { vorherigerZeitpunkt = value; }
        }

        public int AnzahlSchaechte {
            get { return m_AnzahlSchaechte; }
        }

        public bool Ende {
            get { return m_Ende; }
        }

        public int AnzahlStoffe {
            get { return m_AnzahlStoffe; }
        }

        public List<KnotenDO> Knotenliste => knotenliste;

        public List<StoffgroesseDO> Stoffliste => stoffliste;

        public void Transfer(DateTime zeitpunkt, bool gueteSimulation, List<KnotenDO> knotenliste, bool bFirstInflow) {
            // The first call after the end zeroes this wave's inflow and load slots on every node;
            // later calls return at once.
            if (m_Ende) {
                if (endeErreicht)
                    return;
                Parallel.ForEach(knotenliste, (k) => {
                    k.OberflaechenZuflussWelleAlt[nummerWelle] = 0.0;
                    k.OberflaechenZuflussWelle[nummerWelle] = 0.0;
                    k.OberflaechenZuflussTransfer[nummerWelle] = 0.0;
                    if (gueteSimulation && k.AktuelleFrachtrate != null)
                        for (int stoffIndex = 0; stoffIndex < k.AktuelleFrachtrate.Count; stoffIndex++) {
                            k.AktuelleFrachtrateWelle[nummerWelle][stoffIndex] = 0.0;
                            k.AktuelleFrachtrateWelleAlt[nummerWelle][stoffIndex] = 0.0;
                            k.AktuelleFrachtrateTransfer[nummerWelle][stoffIndex] = 0.0;
                        }
                });
                endeErreicht = true;
                return;
            }
            bool bLeseNaechsterZeitschritt = false;
            // Reads while the simulation time is strictly after the file time in whole seconds.
            // With a file at 10:05, 5-minute steps and simulation time 10:12, it reads 10:10, then
            // 10:15, and stops.
            while ((int)ZeitarithmetikNet48.TotalSecondsNet48(zeitpunkt - aktuellerZeitpunkt) > 0 && !m_Ende) {
                Parallel.ForEach(knotenliste, (k) => {
                    // Each node keeps its last value in the Alt slot and clears the current slot,
                    // so the reader's fill-if-zero branch can write the new step.
                    k.OberflaechenZuflussWelleAlt[nummerWelle] = k.OberflaechenZuflussWelle[nummerWelle];
                    k.OberflaechenZuflussWelle[nummerWelle] = 0.0;
                    if (gueteSimulation && k.AktuelleFrachtrate != null)
                        for (int stoffIndex = 0; stoffIndex < k.AktuelleFrachtrate.Count; stoffIndex++) {
                            k.AktuelleFrachtrateWelleAlt[nummerWelle][stoffIndex] = k.AktuelleFrachtrateWelle[nummerWelle][stoffIndex];
                            k.AktuelleFrachtrateWelle[nummerWelle][stoffIndex] = 0.0;
                        }
                });
                LeseNaechstenZeitschritt(zeitpunkt);
                bLeseNaechsterZeitschritt = true;
            }
            // On the first inflow, Alt takes the current value and Transfer takes it clamped to
            // zero or more.
            if (bFirstInflow)
                Parallel.ForEach(knotenliste, (k) => {
                    k.OberflaechenZuflussWelleAlt[nummerWelle] = k.OberflaechenZuflussWelle[nummerWelle];
                    k.OberflaechenZuflussTransfer[nummerWelle] = Math.Max(0.0, k.OberflaechenZuflussWelle[nummerWelle].GetValueOrDefault());
                    if (gueteSimulation && k.AktuelleFrachtrate != null)
                        for (int stoffIndex = 0; stoffIndex < k.AktuelleFrachtrate.Count; stoffIndex++) {
                            k.AktuelleFrachtrateWelleAlt[nummerWelle][stoffIndex] = k.AktuelleFrachtrateWelle[nummerWelle][stoffIndex];
                            k.AktuelleFrachtrateTransfer[nummerWelle][stoffIndex] = Math.Max(0.0, k.AktuelleFrachtrateWelle[nummerWelle][stoffIndex]);
                        }
                });
            // The calculation needs two read timestamps. For example, a 300-second step with 120
            // seconds elapsed since the previous time passes 300 and 120.
            if (vorherigerZeitpunkt != DateTime.MinValue) {
                TimeSpan schrittweiteWelle = aktuellerZeitpunkt - vorherigerZeitpunkt;
                TimeSpan abstandZeit = zeitpunkt - vorherigerZeitpunkt;
                // Recomputes after a new read, or once at least 10 seconds have passed since the
                // last recompute.
                if (bLeseNaechsterZeitschritt || (zeitpunkt >= naechsteUebetragung)) {
                    Parallel.ForEach(knotenliste, (k) => {
                        k.BerechneAktuellenOberflaechenzufluss(nummerWelle, ZeitarithmetikNet48.TotalSecondsNet48(schrittweiteWelle), ZeitarithmetikNet48.TotalSecondsNet48(abstandZeit), gueteSimulation);
                    });
                    naechsteUebetragung = zeitpunkt;
                    naechsteUebetragung = naechsteUebetragung.AddSeconds(10.0);
                }
            }
        }

        /// <summary>
        /// The flag is not used; this only calls the parameterless Close.
        /// </summary>
        public virtual void Close(bool copyHyspar) {
            Close();
        }
    }
}

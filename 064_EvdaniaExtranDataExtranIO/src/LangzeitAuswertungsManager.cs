/*
 * Runs the evaluation of a long-term simulation. Auswertung copies the model system into a new
 * target system, prunes the copy to the sets the long-term parameters refer to, and opens a report
 * database. Ereignisauswertung then reads each event's result database and hands it to
 * EreignisauswertungHE or EreignisauswertungZebev. Those readers add node, edge and structure
 * totals and maxima to the instance's dictionaries and lists, which are created on first use.
 * After the last event, BilanzHE or BilanzZebev turns the totals into means, yearly frequencies,
 * classes and return periods and exports them. No method resets the accumulated state.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO.Properties;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using Evdania.IO.Logger;
using Evdania.Langzeit;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Auswertung einer Langzeitsimulation
    /// </summary>
    public class LangzeitAuswertungsManager
    {
        /// <summary>
        /// Meldungen zum Langzeitausgabemanager
        /// </summary>
        private List<string> meldungen = new();

        /// <summary>
        /// Meldungen zum Langzeitausgabemanager
        /// </summary>
        public List<string> Meldungen
        {
            // Returns the live list, not a copy, so callers see messages added during Auswertung
            // and can also change them.
            get { return meldungen; }
        }

        /// <summary>
        /// Export der Einzelergebnisse
        /// </summary>
        public bool DoEinzelergebnisExport { get; set; }

        /// <summary>
        /// Dateipfad für den Einzelexport
        /// </summary>
        public string FilepathEinzelexport { get; set; }

        /// <summary>
        /// Anzahl für den Einzelexport
        /// </summary>
        public int EinzelexportN { get; set; }

        /// <summary>
        /// Repräsentiert die ausgewertete Datenbank
        /// </summary>
        private EvdaniaSystem zielSystem;

        /// <summary>
        /// Repräsentiert das vorhandene Modell zu der Datenbank
        /// </summary>
        private EvdaniaSystem modellSystem;

        /// <summary>
        /// Langzeitparameter
        /// </summary>
        private LangzeitParametersatzDO lzpar;

        /// <summary>
        /// NetzStatistik Objekt
        /// </summary>
        private NetzStatistik statistik;

        /// <summary>
        /// Anzahl der bearbeiteten Ereignisse
        /// </summary>
        private int anzahlAusgewertet;

        /// <summary>
        /// Anzahl der zu bearbeitenden Ereignisse
        /// </summary>
        private int anzahlEreignisse;

        /// <summary>
        /// Names of structures whose ArtDWAA166 is KA, collected once by InitAuswertung. The
        /// overflow load and volume readers keep only rows whose structure name is in this list.
        /// </summary>
        private List<string> klaeranlagen = new();
        /// <summary>
        /// Per-node accumulators for the HE evaluation, keyed by the node object of the target
        /// system. The first evaluated event fills it in LAU_MAX_S row order. Later events walk it
        /// with an enumerator in step with their own rows, so its entries must come back in the
        /// order they were added and none may be removed. It stays null until an event with an
        /// EXTRANBILANZ row reaches the node table, and BilanzHE treats null as "nothing
        /// evaluated".
        /// </summary>
        private Dictionary<KnotenDO, LangzeitKnoten> knotenliste;
        /// <summary>
        /// Per-edge overflow events, calendar days, volume and duration, summed over all events and
        /// keyed by edge name. It is created by the first HE event and exported by SaveMaxwerte.
        /// </summary>
        private Dictionary<string, LZEreignisbilanz> ereignisbilanzListe;
        /// <summary>
        /// Per-structure overflow totals keyed by structure name. Only BAUWERKMAX rows create
        /// entries; the frequency, duration and mixing-ratio tables only add to entries that
        /// already exist. SaveMaxwerte turns the sums into means, emptying times and cumulative
        /// values.
        /// </summary>
        private Dictionary<string, LZBilanzBauwerk> bilanzBauwerkListe;
        /// <summary>
        /// Per structure-and-substance loads keyed by LZBilanzBauwerkStoff.GetName. It holds both
        /// normal substances and mixing-ratio substances; the latter are only used to derive
        /// Mischverhaeltnis of their normal counterpart in SaveMaxwerte. The map is also passed to
        /// the cumulative load calculation at the end of BilanzHE.
        /// </summary>
        private Dictionary<string, LZBilanzBauwerkStoff> bilanzBauwerStoffListe;
        /// <summary>
        /// Per edge-and-substance mass keyed as edge + "-" + substance. The concentration is
        /// recomputed after every event from the summed mass and the edge volume in
        /// ereignisbilanzListe.
        /// </summary>
        private Dictionary<string, LZEreignisbilanzStoff> ereignisbilanzListeStoff;
        /// <summary>
        /// Overflow loads of treatment plants keyed as structure + "|" + substance. They are summed
        /// over events and divided by the number of rain years in BilanzHE.
        /// </summary>
        private Dictionary<string, EntlastungStoff> entlastungStoffListe;
        /// <summary>
        /// Overflow volumes of treatment plants keyed by structure name. They are summed over
        /// events and divided by the number of rain years in BilanzHE.
        /// </summary>
        private Dictionary<string, EntlastungVolumen> entlastungVolumenListe;
        /// <summary>
        /// One entry per rain water treatment element, created the first time its name appears in
        /// an event. BilanzHE_Regenwasserbehandlung fills VolumenBeiWiederkehrzeit from the ranked
        /// diagram rows and exports every entry.
        /// </summary>
        private Dictionary<string, LZMaxWertRWB> lzMaxWertRwbListe;
        /// <summary>
        /// Running maxima per edge over all events, created from the target system in
        /// InitAuswertung. An edge in a result database that is missing here aborts that event's
        /// evaluation.
        /// </summary>
        private Dictionary<string, LZKanteAuswertung> kantenAuswertung = new();
        /// <summary>
        /// Running maxima per node over all events, created in InitAuswertung. Nodes that are not
        /// in this map are still counted in knotenliste but get no maximum tracking.
        /// </summary>
        private Dictionary<string, LZKnotenAuswertung> knotenAuswertung = new();
        /// <summary>
        /// Error text of the event currently being evaluated. Each Ereignisauswertung call resets
        /// it. When it is non-empty after a false return, Auswertung writes it as a fatal
        /// validation entry.
        /// </summary>
        private string message;
        /// <summary>
        /// One entry per node and event with that event's maximum water level.
        /// BerechneDiagrammWiederkehrzeiten sorts and ranks these entries to assign return periods.
        /// </summary>
        private List<LangzeitKnotenDiagramm> knotenDiagrammListe = new List<LangzeitKnotenDiagramm>();
        /// <summary>
        /// One entry per edge and event holding the absolute peak flow; it is ranked the same way
        /// as the node list.
        /// </summary>
        private List<LangzeitKantenDiagramm> kantenDiagrammListe = new List<LangzeitKantenDiagramm>();
        /// <summary>
        /// Upper-end water levels per edge and event; ranked separately from the lower-end list.
        /// </summary>
        private List<LangzeitKantenWasserstandDiagramm> kantenWasserstandObenDiagrammListe = new List<LangzeitKantenWasserstandDiagramm>();
        /// <summary>
        /// Lower-end water levels per edge and event; ranked on their own, in the same way as the
        /// upper-end list.
        /// </summary>
        private List<LangzeitKantenWasserstandDiagramm> kantenWasserstandUntenDiagrammListe = new List<LangzeitKantenWasserstandDiagramm>();
        /// <summary>
        /// Storage and infiltration element volumes per event, each the maximum volume plus the
        /// overflow volume; ranked by volume.
        /// </summary>
        private List<LangzeitSpeicherDiagramm> speicherDiagrammListe = new List<LangzeitSpeicherDiagramm>();
        /// <summary>
        /// Rain water treatment volumes per event. After ranking, BilanzHE_Regenwasserbehandlung
        /// reads this list to find the volume at a 30-year return period.
        /// </summary>
        private List<LangzeitRwbDiagramm> rwbDiagrammListe = new List<LangzeitRwbDiagramm>();
        /// <summary>
        /// ZEBEV per-edge results keyed by edge name. Only EreignisauswertungZebev fills it, and
        /// BilanzZebev classifies and exports it.
        /// </summary>
        private Dictionary<string, LangzeitKante> kanteListe = new Dictionary<string, LangzeitKante>();

        /// <summary>
        /// Prefix placed in front of model tables in SQL when the model database is attached to the
        /// result database instead of being copied into it. Ereignisauswertung attaches under this
        /// same name with the trailing dot removed, so the two must stay in line.
        /// </summary>
        private string ModelDBSchema
        {
            get
            {
                return "AttachedModelDB" + ".";
            }
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public LangzeitAuswertungsManager()
        {
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="langzeitparameter">LangzeitparametersatzDO</param>
        public LangzeitAuswertungsManager(LangzeitParametersatzDO langzeitparameter)
        {
            // Only stores the parameters. Auswertung overwrites this value with its own argument,
            // so the stored set only matters for calls such as GetAnzahlRegenjahre made without a
            // run.
            this.lzpar = langzeitparameter;
        }

        /// <summary>
        /// Doubles each single quote so a name can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b. A null value stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Reports progress to the ReportEvent subscriber and lets it request cancellation. The
        /// args carry the evaluated and total event counts and the current event number. The method
        /// returns whatever Abbruch the handler left set; without a subscriber it returns false.
        /// </summary>
        private bool FireReportEvent(int nr)
        {
            if (ReportEvent != null)
            {
                LZReportEventArgs args = new LZReportEventArgs();
                // Starts as false, so a handler that never touches Abbruch does not cancel.
                args.Abbruch = false;
                args.BearbeiteteEreignisse = anzahlAusgewertet;
                args.AnzahlEreignisse = anzahlEreignisse;
                args.EreignisNr = nr;
                // The handler runs synchronously, and its Abbruch value is read back only after it
                // returns.
                ReportEvent(args);
                return args.Abbruch;
            }

            return false;
        }

        /// <summary>
        /// Delegat ReportEvent
        /// </summary>
        /// <param name="args">Reporteventargs</param>
        public delegate void ReportEventHandler(LZReportEventArgs args);

        /// <summary>
        /// Neues Ereignis
        /// </summary>
        public event ReportEventHandler ReportEvent;

        /// <summary>
        /// Erstellung der Kanten-Objekte für die Auswertung, welche in der übergebenen Datenbank vorhanden sind; 
        /// dabei kann eine Untermenge der in der Modelldatenbank vorhandenen Elemente enthalten sein.
        /// </summary>
        private void InitAuswertung()
        {
            // Dictionary.Add throws on a repeated key, so edge names and node names must each be
            // unique in the target system before events are read.
            foreach (KanteDO element in zielSystem.GetEnum<KanteDO>())
            {
                kantenAuswertung.Add(element.Name, new LZKanteAuswertung(element));
            }

            foreach (KnotenDO element in zielSystem.GetEnum<KnotenDO>())
            {
                knotenAuswertung.Add(element.Name, new LZKnotenAuswertung(element));
            }

            foreach (BauwerkDO bauwerk in zielSystem.GetEnum<BauwerkDO>())
            {
                // Only structures classed as KA are collected. Their names later filter the
                // ENTLASTUNGSTOFF and ENTLASTUNGVOLUMEN rows.
                if (bauwerk.ArtDWAA166 == EMWBauwerkArtDWAA166.KA)
                {
                    klaeranlagen.Add(bauwerk.Name);
                }
            }
        }

        /// <summary>
        /// Exports the per-edge and per-node maxima, the edge balances and the structure balances
        /// after turning sums into means. It also derives the emptying time and walks the
        /// related-structure rows to build cumulative area and volume. It runs once, from BilanzHE
        /// after all events, because the means divide by totals that are only complete at that
        /// point.
        /// </summary>
        private void SaveMaxwerte()
        {
            foreach (LZKanteAuswertung kante in kantenAuswertung.Values)
            {
                kante.Max.ExportToResultDB(zielSystem.ReportDatabase);
            }

            foreach (LZKnotenAuswertung knoten in knotenAuswertung.Values)
            {
                knoten.Max.ExportToResultDB(zielSystem.ReportDatabase);
            }

            if (ereignisbilanzListe != null)
            {
                foreach (KeyValuePair<string, LZEreignisbilanz> ereignisbilanz in ereignisbilanzListe)
                {
                    ereignisbilanz.Value.ExportToResultDB(zielSystem.ReportDatabase);
                }
            }

            if (bilanzBauwerkListe != null)
            {
                List<BauwerkDO> bauwerkListe = zielSystem.GetList<BauwerkDO>();

                foreach (KeyValuePair<string, LZBilanzBauwerk> bilanzBauwerk in bilanzBauwerkListe)
                {
                    // DrosselabflussEntlastung was summed as value times duration, so dividing by
                    // the total duration gives a duration-weighted mean. For example, 0.2 over 100
                    // and 0.4 over 300 gives (20 + 120) / 400 = 0.35. With zero duration the sum
                    // is kept unchanged.
                    if (bilanzBauwerk.Value.DauerUeberlauf > 0)
                    {
                        bilanzBauwerk.Value.DrosselabflussEntlastung /= bilanzBauwerk.Value.DauerUeberlauf;
                    }

                    // The start values were summed once per category row, so dividing by the
                    // number of overflow events gives their plain mean. With no events the sum is
                    // kept.
                    if (bilanzBauwerk.Value.EreignisseUeberlauf > 0)
                    {
                        bilanzBauwerk.Value.DrosselabflussEntlastungStart /= bilanzBauwerk.Value.EreignisseUeberlauf;
                    }

                    // A balance whose structure is not in the target system skips the emptying
                    // time and the cumulative area. It still gets its own volume added to
                    // KumEntlastungsvolumen below.
                    BauwerkDO bauwerk = bauwerkListe.Find(b => b.Name.Equals(bilanzBauwerk.Value.Bauwerk));

                    if (bauwerk != null)
                    {
                        double entlastungsvolumenGesamt = bilanzBauwerk.Value.Volumen;
                        double mittlererEntlastungsabflussGesamt = bilanzBauwerk.Value.DrosselabflussEntlastung;
                        // The structure's QtGesamt is scaled by 1/1000 before it is compared with
                        // the mean throttle flow.
                        double trockenwetterabfluss = bauwerk.QtGesamt / 1000;

                        // Emptying time = overflow volume / (mean throttle flow − dry weather
                        // flow), then divided by 60 twice. For example, volume 7200 with an excess
                        // of 0.5 gives 14400 / 3600 = 4. Equal flows would divide by zero, so the
                        // result is set to 0 instead.
                        if (mittlererEntlastungsabflussGesamt != trockenwetterabfluss)
                        {
                            bilanzBauwerk.Value.RechnerischeEntleerdauer = entlastungsvolumenGesamt / (mittlererEntlastungsabflussGesamt - trockenwetterabfluss) / 60 / 60;
                        }
                        else
                        {
                            bilanzBauwerk.Value.RechnerischeEntleerdauer = 0;
                        }

                        // The walk starts from every relation row that names this structure as
                        // Bauwerk. The visited set already holds the structure itself, so a chain
                        // that leads back to it stops at once.
                        List<BauwerkVorgaengerNachfolgerDO> bauwerkVorgaengerNachfolgerListe = zielSystem.GetList<BauwerkVorgaengerNachfolgerDO>(bwVN => bwVN.Bauwerk == bauwerk.Name);

                        HashSet<BauwerkDO> bereitsBeruecksichtigteBauwerke = new HashSet<BauwerkDO>{ bauwerk };

                        foreach (BauwerkVorgaengerNachfolgerDO bwVN in bauwerkVorgaengerNachfolgerListe)
                        {
                            RekursivKumuliertErmittlung(bereitsBeruecksichtigteBauwerke, bwVN, bauwerkListe, bilanzBauwerk.Value);
                        }

                        // The structure's own sealed area is added after the walk.
                        // KumBefestigteFlaeche is then the own area plus the area of each
                        // reachable related structure, counted once.
                        bilanzBauwerk.Value.KumBefestigteFlaeche += bauwerk.FlaecheRWBefestigt;
                    }

                    // The own volume is added last. For example, A with related B, and B with
                    // related C, with volumes 200, 100 and 50, exports 350 for A.
                    bilanzBauwerk.Value.KumEntlastungsvolumen += bilanzBauwerk.Value.Volumen;
                    bilanzBauwerk.Value.ExportToResultDB(zielSystem.ReportDatabase);
                }
            }

            // Derives Mischverhaeltnis for normal substances from their mixing-ratio counterparts.
            // Only entries flagged IsMischungsverhaeltnisStoff drive this loop, and it exports the
            // matching normal entries, not the flagged ones.
            if (bilanzBauwerStoffListe != null)
            {
                List<BauwerkDO> bauwerkListe = zielSystem.GetList<BauwerkDO>();

                foreach (KeyValuePair<string, LZBilanzBauwerkStoff> bilanzBauwerkStoff in bilanzBauwerStoffListe.Where(bbs => bbs.Value.IsMischungsverhaeltnisStoff))
                {
                    LZBilanzBauwerkStoff lbBilanzBauwerkStoff = bilanzBauwerkStoff.Value;

                    // Cuts off as many leading characters as "MV_" has to get the normal substance
                    // name, so a flagged name is expected to begin with that prefix.
                    string nonMVStoffName = lbBilanzBauwerkStoff.Stoff.Substring("MV_".Length);

                    // First throws when no entry has the key structure + "-" + normal name. Every
                    // flagged substance therefore needs its normal counterpart in the same
                    // structure, stored under a key of exactly that form.
                    KeyValuePair<string, LZBilanzBauwerkStoff> normalstoff = bilanzBauwerStoffListe.First(bbsl => bbsl.Key == lbBilanzBauwerkStoff.Bauwerk + "-" + nonMVStoffName);

                    // The structure's own TwKonzentrationAblauf is used when set. When it is null,
                    // the mean of the per-event flow-weighted throttle concentrations is used
                    // instead: their sum divided by the number of evaluated events.
                    double twKonzentrationZulauf = bauwerkListe.Find(b => b.Name.Equals(bilanzBauwerkStoff.Value.Bauwerk)).TwKonzentrationAblauf ?? lbBilanzBauwerkStoff.KumTWKonzentrationDrosselabfluss / anzahlAusgewertet;

                    // Ratio = (inflow concentration − overflow concentration) / overflow
                    // concentration. For example, 300 and 60 give (300 − 60) / 60 = 4.
                    normalstoff.Value.Mischverhaeltnis = (twKonzentrationZulauf - lbBilanzBauwerkStoff.Konzentration) / lbBilanzBauwerkStoff.Konzentration;

                    // 0/0 yields NaN, which is reported as positive infinity. A non-zero numerator
                    // over zero already gives ±infinity without this step.
                    if (double.IsNaN(normalstoff.Value.Mischverhaeltnis))
                    {
                        normalstoff.Value.Mischverhaeltnis = double.PositiveInfinity;
                    }

                    normalstoff.Value.ExportToResultDB(zielSystem.ReportDatabase);
                }
            }

            if (ereignisbilanzListeStoff != null)
            {
                // Mixing-ratio substances are left out of the per-edge substance export; only
                // normal substances are written.
                foreach (KeyValuePair<string, LZEreignisbilanzStoff> ereignisbilanz in ereignisbilanzListeStoff.Where(stoff => !stoff.Value.IsMischungsverhaeltnisStoff))
                {
                    ereignisbilanz.Value.ExportToResultDB(zielSystem.ReportDatabase);
                }
            }
        }

        /// <summary>
        /// Depth-first walk over the relation rows. For the structure named in
        /// bwVN.BauwerkVorgaengerNachfolger, it adds that structure's sealed area once and its
        /// overflow volume. It then recurses into the relation rows whose Bauwerk is that
        /// structure. The shared set stops repeat visits, so branches that meet again and cycles
        /// count each found structure once.
        /// </summary>
        private void RekursivKumuliertErmittlung(HashSet<BauwerkDO> bereitsBeruecksichtigteBauwerke, BauwerkVorgaengerNachfolgerDO bwVN, List<BauwerkDO> bauwerke, LZBilanzBauwerk bilanzBauwerk)
        {
            BauwerkDO vorGaenger = bauwerke.Find((b => b.Name.Equals(bwVN.BauwerkVorgaengerNachfolger)));

            if (vorGaenger != null)
            {
                // An already counted structure ends this branch before its volume is added, which
                // keeps both sums free of repeats.
                if (bereitsBeruecksichtigteBauwerke.Contains(vorGaenger))
                {
                    return;
                }

                bilanzBauwerk.KumBefestigteFlaeche += vorGaenger.FlaecheRWBefestigt;
                bereitsBeruecksichtigteBauwerke.Add(vorGaenger);
            }

            // The volume comes from the balance map even when no BauwerkDO of that name exists.
            // Such a name still ends the walk, because the query below only matches rows when
            // vorGaenger is not null.
            if (bilanzBauwerkListe.ContainsKey(bwVN.BauwerkVorgaengerNachfolger))
            {
                bilanzBauwerk.KumEntlastungsvolumen += bilanzBauwerkListe[bwVN.BauwerkVorgaengerNachfolger].Volumen;
            }

            List<BauwerkVorgaengerNachfolgerDO> bauwerkeVorgaengerNachfolgerListe = zielSystem.GetList<BauwerkVorgaengerNachfolgerDO>((nachfolger => vorGaenger != null && nachfolger.Bauwerk == vorGaenger.Name));

            foreach (BauwerkVorgaengerNachfolgerDO bwVNx in bauwerkeVorgaengerNachfolgerListe)
            {
                RekursivKumuliertErmittlung(bereitsBeruecksichtigteBauwerke, bwVNx, bauwerke, bilanzBauwerk);
            }
        }

        /// <summary>
        /// Durchführung und Auswertung aller Ereignisse einer Langzeitsimulation
        /// </summary>
        /// <param name="langzeitparameter">LangzeitparametersatzDO</param>
        public void Auswertung(LangzeitParametersatzDO langzeitparameter)
        {
            // Returns without any output when no parameter set or no result file name is given.
            this.lzpar = langzeitparameter;
            if (lzpar == null || string.IsNullOrEmpty(lzpar.ErgebnisAusgabedatei))
            {
                return;
            }

            // The caller's system becomes the read-only source. All further work runs on a fresh
            // ExtranSystem that is registered in the global store, and the returned key is stored
            // on the new system.
            this.modellSystem = lzpar.EvdaniaSystem;
            this.zielSystem = new ExtranSystem();

            zielSystem.KeySystem = EvdaniaSystemStore<EvdaniaSystem>.Instance.RegisterEvdaniaSystem(zielSystem);

            // The copy runs inside the scope of the token from
            // FlaecheDO.GetInterruptHaltungsberechnungToken, which is disposed right after the
            // copy finishes.
            using (FlaecheDO.GetInterruptHaltungsberechnungToken())
            {
                modellSystem.CopySystem(zielSystem);
            }

            // The statistics are initialised on the rain gauges of the source system, not on those
            // of the copy.
            modellSystem.GetList<RegenschreiberDO>().ForEach(r => r.InitStatistik());

            // The copy found by name replaces the caller's parameter object from here on. A
            // positive JahreRegenreihe of the caller's object is carried over to the copy; a null
            // or non-positive value leaves the copy's own value.
            double? oldJahreRegenreihe = lzpar.JahreRegenreihe;

            this.lzpar = zielSystem.GetByName<LangzeitParametersatzDO>(lzpar.Name);

            if (oldJahreRegenreihe != null && oldJahreRegenreihe > 0)
            {
                lzpar.JahreRegenreihe = oldJahreRegenreihe;
            }

            // Records the source model database's base name on the copied parameter set, and its
            // full name as a variable in the target system.
            lzpar.ModelldatenDatei = modellSystem.ModelDatabase.Basename;

            VariablenDO.SetVariable(zielSystem, "ModelDatabaseName", modellSystem.ModelDatabaseName);

            // From here the copy is pruned. DeleteAllBut is called with each set the long-term
            // parameters refer to, and DeleteAll removes whole types or the sets matching a
            // condition.
            zielSystem.DeleteAllBut(lzpar);

            if (lzpar.ExtranRef != null)
            {
                // Export flags are set on the referenced sets that remain in the copy.
                lzpar.ExtranRef.Export = true;

                // Without a quality simulation, the treatment, substance and load types are
                // removed from the copy.
                if (!lzpar.ExtranRef.GueteSimulation)
                {
                    zielSystem.DeleteAll<AbwasserbehandlungDO>();
                    zielSystem.DeleteAll<StoffgroesseDO>();
                    zielSystem.DeleteAll<StoffSiedlungstypDO>();
                    zielSystem.DeleteAll<FrachtAbflussOberflaecheDO>();
                    zielSystem.DeleteAll<ZusEntlastungsfrachtDO>();
                }
            }
                       
            // Dimensioning parameter sets are kept only when they refer to exactly the Extran set
            // of this run. A null reference always removes them.
            zielSystem.DeleteAll<BemessungParametersatzDO>(b => b.ExtranParametersatzRef == null || b.ExtranParametersatzRef != lzpar.ExtranRef);
            zielSystem.DeleteAllBut(lzpar.ExtranRef);

            if (lzpar.HystemRef != null)
            {
                lzpar.HystemRef.Export = true;
            }

            zielSystem.DeleteAllBut(lzpar.HystemRef);

            if (lzpar.ZebevRef != null)
            {
                lzpar.ZebevRef.Export = true;
            }

            zielSystem.DeleteAllBut(lzpar.ZebevRef);
            zielSystem.DeleteAllBut(lzpar.RegenreiheRef);
            zielSystem.DeleteAllBut(lzpar.KostraDatensatzRef);

            // When the Extran set has a group, a variant is applied to the system and the group
            // reference is cleared before everything is revalidated. Otherwise GroupOnly checks
            // the group under the category LANGZEIT.
            if (lzpar.ExtranRef != null && lzpar.ExtranRef.GruppeRef != null)
            {
                if (Variante.IsVariante(lzpar.ExtranRef))
                {
                    Variante variante = new Variante((ExtranSystem)zielSystem, false);
                    variante.ChangeSystem(lzpar.ExtranRef);
                    lzpar.ExtranRef.GruppeRef = null;
                    zielSystem.ValidateAll();
                }
                else
                {
                    GroupOnly groupOnly = new GroupOnly(zielSystem);
                    groupOnly.Check(lzpar.ExtranRef.GruppeRef, "LANGZEIT", true);
                }
            }

            // The simulation manager runs only the data check. The rain water treatment areas are
            // then computed and the network statistics object named Statistik is built from the
            // data. Its LaengeKanalnetz later normalises the Systemzahl values in both balances.
            ExtranSimulationManager esm = new ExtranSimulationManager()
            {
                ExtranSystem = zielSystem
            };

            esm.DataCheckOnly();
            esm.ExtranSystem.GetList<RegenwasserbehandlungDO>().ForEach(r => r.CalclFlaechenGroessen());

            statistik = zielSystem.GetByName<NetzStatistik>("Statistik", true);
            statistik.CreateFromData(zielSystem);

            esm.Close();

            List<LangzeitEreignisseDO> ereignisliste = lzpar.GetSimpleEreignisListe();

            // Decides which events get evaluated. Events marked for calculation always are. Events
            // that are not calculated are evaluated only when a result exists and the mode asks
            // for all events with results. For example, Berechnen false and ErgebnisVorhanden true
            // with any other mode leaves the event out.
            foreach (LangzeitEreignisseDO ereignis in ereignisliste)
            {
                if (!ereignis.Berechnen)
                {
                    if (ereignis.ErgebnisVorhanden && lzpar.ArtAuswertungsmodus == EArtAuswertungsmodus.alleEreignisseMitErgebnis)
                    {
                        ereignis.Auswerten = true;
                    }
                    else
                    {
                        ereignis.Auswerten = false;
                    }
                }
                else
                {
                    ereignis.Auswerten = true;
                }
            }

            // Runs before the report database is created. It imports substance definitions from a
            // reference event's result, so the mixing-ratio flags used by the readers are present
            // in the target system.
            InitMischungsverhaeltnisStoffe(ereignisliste, zielSystem);

            // Creates the report database at the output file; every later ExportToResultDB call
            // writes into it.
            this.zielSystem.CreateReportDatabase(lzpar.ErgebnisAusgabedatei, modellSystem.ModelDatabaseName);
            this.zielSystem.DoReportDatabase();

            // Program tag written to the report database. An Art outside the three cases leaves it
            // empty.
            string programm = "";
            switch (lzpar.Art)
            {
                case ELangzeitArt.HESerie:
                    programm = "LZ-HE-SERIE";
                    break;
                case ELangzeitArt.HEEinzelereignis:
                    programm = "LZ-HE-EINZEL";
                    break;
                case ELangzeitArt.ZebevSerie:
                    programm = "LZ-ZEBEV";
                    break;
            }

            // The version is cut to its first three components.
            zielSystem.ProgrammVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
            zielSystem.WriteProgrammInfo(programm);

            zielSystem.Validator.ValidationCategoryAdd("Langzeit");

            // The maxima trackers and plant names must exist before any event is read, because
            // EreignisauswertungHE updates them row by row.
            InitAuswertung();
            // The total passed to ReportEvent also includes events that will be skipped.
            anzahlEreignisse = ereignisliste.Count;

            try
            {
                foreach (LangzeitEreignisseDO ereignis in ereignisliste)
                {
                    // Ereignisauswertung returns true only on cancellation. A false return with a
                    // non-empty message is written as a fatal entry, and the validator is exported
                    // at once, so each event's error is in the report database before any later
                    // step can throw.
                    if (!Ereignisauswertung(ereignis))
                    {
                        if (!string.IsNullOrEmpty(message))
                        {
                            zielSystem.Validator.AddErrorMessage(Basestructures.Enums.ValidationType.Fatal, lzpar.Name, lzpar.GetClassName(), message, "Langzeit");
                            zielSystem.Validator.ExportToResultDB(zielSystem.ReportDatabase);
                        }
                    }
                }

                // Art selects the balance: both HE kinds use BilanzHE, and the ZEBEV series uses
                // BilanzZebev.
                if (lzpar.Art == ELangzeitArt.HESerie || lzpar.Art == ELangzeitArt.HEEinzelereignis)
                {
                    BilanzHE();
                }

                if (lzpar.Art == ELangzeitArt.ZebevSerie)
                {
                    BilanzZebev();
                }

                // Cleared only on success; after an exception the name stays set.
                zielSystem.ModelDatabaseName = "";
            }
            catch (Exception e)
            {
                // Any exception ends the event loop and skips the balances, including the
                // outdated-database error thrown from Ereignisauswertung. The exception is logged,
                // written as a fatal validation entry and added to Meldungen.
                Log.Message(e);
                zielSystem.Validator.AddErrorMessage(Basestructures.Enums.ValidationType.Fatal, lzpar.Name, lzpar.GetClassName(), e.Message, "Langzeit");
                zielSystem.Validator.ExportToResultDB(zielSystem.ReportDatabase);
                meldungen.Add(e.Message);
            }
            finally
            {
                // The target system is closed whether or not the evaluation succeeded.
                zielSystem.Close();
            }

            return;
        }

        /// <summary>
        /// Picks the first event that will be evaluated and has a result. It imports three
        /// substance tables from that event's result database into a new ProgramManager's system,
        /// merges them into the target with UpdateAppend, and revalidates. When no event qualifies,
        /// nothing is imported.
        /// </summary>
        private static void InitMischungsverhaeltnisStoffe(List<LangzeitEreignisseDO> ereignisListe, EvdaniaSystem zielSystem)
        {
            LangzeitEreignisseDO referenceEreignis = ereignisListe.FirstOrDefault(e => e.Auswerten && e.ErgebnisVorhanden);

            if (referenceEreignis == null)
            {
                return;
            }

            // Holen Berechnungsergebnisse Mischverhältnisstoffe
            ProgramManager programmManager = new ProgramManager();
            // The database name is used as Ergebnisdatenbank returns it, without the
            // CreateReportDatabaseName step that Ereignisauswertung applies.
            programmManager.IoManager.Import.ReportDatenbank(
                referenceEreignis.Ergebnisdatenbank(),
                new List<string> { "StoffgroesseDO", "StoffEinzeleinleiterDO", "StoffSiedlungstypDO" },
                EnumDbManagerType.Sqlite,
                true);

            zielSystem.Merge(programmManager.ExtranSystem, EMergeOption.UpdateAppend);
            zielSystem.ValidateAll();
        }

        /// <summary>
        /// Bilanzierung der ZEBEV-Berechnung
        /// </summary>
        private void BilanzZebev()
        {
            // Turns the per-edge ZEBEV peak flows into overflow classes and counts the edges per
            // class. It derives node classes from the nodes' outgoing edges and counts those as
            // well. Both are exported together with a length-weighted Systemzahl. It reads
            // kanteListe, filled by EreignisauswertungZebev, and statistik, built in Auswertung.
            LangzeitBilanz lzBilanz = new LangzeitBilanz();

            lzBilanz.AnzahlRegenereignisse = anzahlAusgewertet;

            // With no evaluated event, an empty balance carrying only the event count is exported
            // and nothing else.
            if (anzahlAusgewertet == 0)
            {
                lzBilanz.ExportToResultDB(zielSystem.ReportDatabase);

                return;
            }

            foreach (LangzeitKante zebevDatensatz in kanteListe.Values)
            {
                // Class = index of the first return-period slot whose peak flow stays within
                // Qvoll, or 5 when none does. For example, Qvoll 1.0 with slot peaks 1.3, 1.1 and
                // 0.8 gives class 2.
                if (zebevDatensatz.MaxDurchfluss0 <= zebevDatensatz.Qvoll)
                {
                    zebevDatensatz.ZustandsklasseUeberstau = 0;
                }
                else if (zebevDatensatz.MaxDurchfluss1 <= zebevDatensatz.Qvoll)
                {
                    zebevDatensatz.ZustandsklasseUeberstau = 1;
                }
                else if (zebevDatensatz.MaxDurchfluss2 <= zebevDatensatz.Qvoll)
                {
                    zebevDatensatz.ZustandsklasseUeberstau = 2;
                }
                else if (zebevDatensatz.MaxDurchfluss3 <= zebevDatensatz.Qvoll)
                {
                    zebevDatensatz.ZustandsklasseUeberstau = 3;
                }
                else if (zebevDatensatz.MaxDurchfluss4 <= zebevDatensatz.Qvoll)
                {
                    zebevDatensatz.ZustandsklasseUeberstau = 4;
                }
                else
                {
                    zebevDatensatz.ZustandsklasseUeberstau = 5;
                }

                // A negative row skips the Regenspende lookup; non-pipes carry −2. Class 5 reuses
                // the lookup of class 4.
                if (zebevDatensatz.Zeile >= 0)
                {
                    if (zebevDatensatz.ZustandsklasseUeberstau == 5)
                    {
                        zebevDatensatz.Regenspende = LangzeitZustandsklasse.HaeufigkeitZebev(zebevDatensatz.Zeile, zebevDatensatz.ZustandsklasseUeberstau - 1);
                    }
                    else
                    {
                        zebevDatensatz.Regenspende = LangzeitZustandsklasse.HaeufigkeitZebev(zebevDatensatz.Zeile, zebevDatensatz.ZustandsklasseUeberstau);
                    }
                }

                switch (zebevDatensatz.ZustandsklasseUeberstau)
                {
                    case 0:
                        lzBilanz.AnzahlHaltungen0Ueberstau++;
                        break;
                    case 1:
                        lzBilanz.AnzahlHaltungen1Ueberstau++;
                        break;
                    case 2:
                        lzBilanz.AnzahlHaltungen2Ueberstau++;
                        break;
                    case 3:
                        lzBilanz.AnzahlHaltungen3Ueberstau++;
                        break;
                    case 4:
                        lzBilanz.AnzahlHaltungen4Ueberstau++;
                        break;
                    case 5:
                        lzBilanz.AnzahlHaltungen5Ueberstau++;
                        break;
                    case 6:
                        lzBilanz.AnzahlHaltungen6Ueberstau++;
                        break;
                    default:
                        break;
                }

                // Adds class times length. After the loops the sum is divided by the network
                // length. For example, 100 in class 2 plus 300 in class 0 over a length of 400
                // gives 200 / 400 = 0.5.
                lzBilanz.SystemzahlUeberstau += zebevDatensatz.ZustandsklasseUeberstau * zebevDatensatz.Laenge;

                zebevDatensatz.SetCreated();
                zebevDatensatz.ExportToResultDB(zielSystem.ReportDatabase);
            }

            // Node results are built fresh from the target system, not from knotenliste. The
            // permitted values and the reference level come from the shaft or storage extension
            // fields when those are set; otherwise the ground level is used.
            List<KnotenDO> knotenListe = zielSystem.GetList<KnotenDO>();

            foreach (KnotenDO knoten in knotenListe)
            {
                LangzeitKnoten zebevKnoten = new LangzeitKnoten();
                zebevKnoten.Knoten = knoten.Name;
                zebevKnoten.Bezugsniveau = knoten.Gelaendehoehe;

                if (knoten is SchachtDO)
                {
                    if ((knoten as SchachtDO).SchachtLangzeitExt_ZulUeberstauhaeufigkeit.HasValue)
                    {
                        zebevKnoten.ZulHaeufigkeitUeberstau = (knoten as SchachtDO).SchachtLangzeitExt_ZulUeberstauhaeufigkeit.Value;
                    }

                    if ((knoten as SchachtDO).SchachtLangzeitExt_ZulUeberflutungshaeufigkeit.HasValue)
                    {
                        zebevKnoten.ZulHaeufigkeitUeberflutung = (knoten as SchachtDO).SchachtLangzeitExt_ZulUeberflutungshaeufigkeit.Value;
                    }

                    if ((knoten as SchachtDO).SchachtLangzeitExt_ZulUeberstauvolumen.HasValue)
                    {
                        zebevKnoten.ZulUeberstauVolumen = (knoten as SchachtDO).SchachtLangzeitExt_ZulUeberstauvolumen.Value;
                    }

                    if ((knoten as SchachtDO).SchachtLangzeitExt_Bezugsniveau.HasValue)
                    {
                        zebevKnoten.Bezugsniveau = (knoten as SchachtDO).SchachtLangzeitExt_Bezugsniveau.Value;
                    }
                }
                else if (knoten is SpeicherbauwerkDO)
                {
                    if ((knoten as SpeicherbauwerkDO).SchachtLangzeitExt_ZulUeberstauhaeufigkeit.HasValue)
                    {
                        zebevKnoten.ZulHaeufigkeitUeberstau = (knoten as SpeicherbauwerkDO).SchachtLangzeitExt_ZulUeberstauhaeufigkeit.Value;
                    }

                    if ((knoten as SpeicherbauwerkDO).SchachtLangzeitExt_ZulUeberflutungshaeufigkeit.HasValue)
                    {
                        zebevKnoten.ZulHaeufigkeitUeberflutung = (knoten as SpeicherbauwerkDO).SchachtLangzeitExt_ZulUeberflutungshaeufigkeit.Value;
                    }

                    if ((knoten as SpeicherbauwerkDO).SchachtLangzeitExt_ZulUeberstauvolumen.HasValue)
                    {
                        zebevKnoten.ZulUeberstauVolumen = (knoten as SpeicherbauwerkDO).SchachtLangzeitExt_ZulUeberstauvolumen.Value;
                    }

                    if ((knoten as SpeicherbauwerkDO).SchachtLangzeitExt_Bezugsniveau.HasValue)
                    {
                        zebevKnoten.Bezugsniveau = (knoten as SpeicherbauwerkDO).SchachtLangzeitExt_Bezugsniveau.Value;
                    }
                }

                // A node's class is the highest class among its outgoing edges that have ZEBEV
                // results. With none, it keeps the class a new LangzeitKnoten starts with.
                foreach (KanteDO kante in knoten.GetAbflussKanten())
                {
                    if (kanteListe.ContainsKey(kante.Name))
                    {
                        zebevKnoten.ZustandsklasseUeberstau = Math.Max(zebevKnoten.ZustandsklasseUeberstau, kanteListe[kante.Name].ZustandsklasseUeberstau);
                    }
                }

                switch (zebevKnoten.ZustandsklasseUeberstau)
                {
                    case 0:
                        lzBilanz.AnzahlSchaechte0Ueberstau++;
                        break;
                    case 1:
                        lzBilanz.AnzahlSchaechte1Ueberstau++;
                        break;
                    case 2:
                        lzBilanz.AnzahlSchaechte2Ueberstau++;
                        break;
                    case 3:
                        lzBilanz.AnzahlSchaechte3Ueberstau++;
                        break;
                    case 4:
                        lzBilanz.AnzahlSchaechte4Ueberstau++;
                        break;
                    case 5:
                        lzBilanz.AnzahlSchaechte5Ueberstau++;
                        break;
                    default:
                        break;
                }

                zebevKnoten.SetCreated();
                zebevKnoten.ExportToResultDB(zielSystem.ReportDatabase);
            }

            // The division is done even when the sum is zero.
            lzBilanz.SystemzahlUeberstau /= statistik.LaengeKanalnetz;
            lzBilanz.ExportToResultDB(zielSystem.ReportDatabase);
        }

        /// <summary>
        /// Ranks each diagram list per element by descending value and assigns every row a return
        /// period T = (n + 1) / rank × (years / n), where n is the number of evaluated events. For
        /// example, n = 50 and 25 years give 25.5 for rank 1 and 12.75 for rank 2. Each row is
        /// exported right after its value is set.
        /// </summary>
        private void BerechneDiagrammWiederkehrzeiten()
        {
            double jahreRegenreihen = GetAnzahlRegenjahre();
            double anzahlRegenereignisse = anzahlAusgewertet;

            // With no evaluated events the formula would divide by zero, so nothing is ranked or
            // exported.
            if (anzahlRegenereignisse == 0)
            {
                return;
            }

            // Sort order: element name ascending, then value descending, then event number
            // ascending for ties. The ranking loops below rely on the rows of one element being
            // consecutive with the largest value first.
            knotenDiagrammListe.Sort(new Comparison<LangzeitKnotenDiagramm>((a, b) =>
            {
                int compareResult = a.Knoten.CompareTo(b.Knoten);
                if (compareResult == 0)
                {
                    compareResult = b.Wasserstand.CompareTo(a.Wasserstand);
                    if (compareResult == 0)
                    {
                        compareResult = a.Ereignis.CompareTo(b.Ereignis);
                    }
                }

                return compareResult;
            }));

            kantenDiagrammListe.Sort(new Comparison<LangzeitKantenDiagramm>((a, b) =>
            {
                int compareResult = a.Kante.CompareTo(b.Kante);
                if (compareResult == 0)
                {
                    compareResult = b.Durchfluss.CompareTo(a.Durchfluss);
                    if (compareResult == 0)
                    {
                        compareResult = a.Ereignis.CompareTo(b.Ereignis);
                    }
                }

                return compareResult;
            }));

            kantenWasserstandObenDiagrammListe.Sort(new Comparison<LangzeitKantenWasserstandDiagramm>((a, b) =>
            {
                int compareResult = a.Kante.CompareTo(b.Kante);
                if (compareResult == 0)
                {
                    compareResult = b.Wasserstand.CompareTo(a.Wasserstand);
                    if (compareResult == 0)
                    {
                        compareResult = a.Ereignis.CompareTo(b.Ereignis);
                    }
                }

                return compareResult;
            }));

            kantenWasserstandUntenDiagrammListe.Sort(new Comparison<LangzeitKantenWasserstandDiagramm>((a, b) =>
            {
                int compareResult = a.Kante.CompareTo(b.Kante);
                if (compareResult == 0)
                {
                    compareResult = b.Wasserstand.CompareTo(a.Wasserstand);
                    if (compareResult == 0)
                    {
                        compareResult = a.Ereignis.CompareTo(b.Ereignis);
                    }
                }

                return compareResult;
            }));

            speicherDiagrammListe.Sort(new Comparison<LangzeitSpeicherDiagramm>((a, b) =>
            {
                int compareResult = a.Knoten.CompareTo(b.Knoten);
                if (compareResult == 0)
                {
                    compareResult = b.Volumen.CompareTo(a.Volumen);
                    if (compareResult == 0)
                    {
                        compareResult = a.Ereignis.CompareTo(b.Ereignis);
                    }
                }

                return compareResult;
            }));

            rwbDiagrammListe.Sort(new Comparison<LangzeitRwbDiagramm>((a, b) =>
            {
                int compareResult = a.Name.CompareTo(b.Name);
                if (compareResult == 0)
                {
                    compareResult = b.Volumen.CompareTo(a.Volumen);
                    if (compareResult == 0)
                    {
                        compareResult = a.Ereignis.CompareTo(b.Ereignis);
                    }
                }

                return compareResult;
            }));

            // The rank restarts at 1 whenever the element name changes. lastKnoten is reset before
            // each list so that the first row of the list opens a new group.
            int rang = 0;
            string lastKnoten = string.Empty;

            foreach (LangzeitKnotenDiagramm wasserstand in knotenDiagrammListe)
            {
                if (wasserstand.Knoten != lastKnoten)
                {
                    rang = 1;
                    lastKnoten = wasserstand.Knoten;
                }

                // Equal values still get distinct, consecutive ranks in event-number order, so
                // they get different return periods.
                wasserstand.WasserstandWKZ = (anzahlRegenereignisse + 1) / rang * (jahreRegenreihen / anzahlRegenereignisse);
                wasserstand.ExportToResultDB(zielSystem.ReportDatabase);
                rang++;
            }

            lastKnoten = string.Empty;

            foreach (LangzeitKantenDiagramm durchfluss in kantenDiagrammListe)
            {
                if (durchfluss.Kante != lastKnoten)
                {
                    rang = 1;
                    lastKnoten = durchfluss.Kante;
                }

                durchfluss.DurchflussWKZ = (anzahlRegenereignisse + 1) / rang * (jahreRegenreihen / anzahlRegenereignisse);
                durchfluss.ExportToResultDB(zielSystem.ReportDatabase);
                rang++;
            }

            lastKnoten = string.Empty;

            foreach (LangzeitKantenWasserstandDiagramm wasserstand in kantenWasserstandObenDiagrammListe)
            {
                if (wasserstand.Kante != lastKnoten)
                {
                    rang = 1;
                    lastKnoten = wasserstand.Kante;
                }

                wasserstand.WasserstandWKZ = (anzahlRegenereignisse + 1) / rang * (jahreRegenreihen / anzahlRegenereignisse);
                wasserstand.ExportToResultDB(zielSystem.ReportDatabase);
                rang++;
            }

            lastKnoten = string.Empty;

            foreach (LangzeitKantenWasserstandDiagramm wasserstand in kantenWasserstandUntenDiagrammListe)
            {
                if (wasserstand.Kante != lastKnoten)
                {
                    rang = 1;
                    lastKnoten = wasserstand.Kante;
                }

                wasserstand.WasserstandWKZ = (anzahlRegenereignisse + 1) / rang * (jahreRegenreihen / anzahlRegenereignisse);
                wasserstand.ExportToResultDB(zielSystem.ReportDatabase);
                rang++;
            }

            lastKnoten = string.Empty;

            foreach (LangzeitSpeicherDiagramm volumen in speicherDiagrammListe)
            {
                if (volumen.Knoten != lastKnoten)
                {
                    rang = 1;
                    lastKnoten = volumen.Knoten;
                }

                volumen.VolumenWKZ = (anzahlRegenereignisse + 1) / rang * (jahreRegenreihen / anzahlRegenereignisse);
                volumen.ExportToResultDB(zielSystem.ReportDatabase);
                rang++;
            }

            lastKnoten = string.Empty;

            foreach (LangzeitRwbDiagramm volumen in rwbDiagrammListe)
            {
                if (volumen.Name != lastKnoten)
                {
                    rang = 1;
                    lastKnoten = volumen.Name;
                }

                volumen.VolumenWKZ = (anzahlRegenereignisse + 1) / rang * (jahreRegenreihen / anzahlRegenereignisse);
                volumen.ExportToResultDB(zielSystem.ReportDatabase);
                rang++;
            }
        }

        /// <summary>
        /// Bilanzierung der HE-Berechnung
        /// </summary>
        private void BilanzHE()
        {
            // Finishes the HE evaluation. It ranks the diagrams, exports maxima and structure
            // balances, and turns node sums into means, yearly frequencies and classes. It then
            // derives edge classes from the upstream node, builds length-weighted system numbers,
            // and divides the plant overflows by the rain years. The order matters:
            // BilanzHE_Regenwasserbehandlung needs the return periods set by
            // BerechneDiagrammWiederkehrzeiten.
            double jahreRegenreihen = GetAnzahlRegenjahre();

            LangzeitBilanz lzBilanz = new LangzeitBilanz();
            lzBilanz.AnzahlRegenjahre = jahreRegenreihen;
            lzBilanz.AnzahlRegenereignisse = anzahlAusgewertet;

            // An empty balance is exported when no event was evaluated or no event reached the
            // node table.
            if (anzahlAusgewertet == 0 || knotenliste == null)
            {
                lzBilanz.ExportToResultDB(zielSystem.ReportDatabase);

                return;
            }

            BerechneDiagrammWiederkehrzeiten();

            SaveMaxwerte();

            foreach (KeyValuePair<KnotenDO, LangzeitKnoten> knotenwert in knotenliste)
            {
                LangzeitKnoten knoten = knotenwert.Value;
                // Sums were collected once per overflow event, so the means divide by the number
                // of such events. For example, durations 2, 4 and 6 over three overflows give 4.
                if (knoten.AnzahlUeberstau > 0)
                {
                    knoten.MittelUeberstauDauer /= knoten.AnzahlUeberstau;
                    knoten.MittelUeberstauVolumen /= knoten.AnzahlUeberstau;
                }

                if (knoten.AnzahlUeberflutung > 0)
                {
                    knoten.MittelUeberflutungVolumen /= knoten.AnzahlUeberflutung;
                    knoten.MittelUeberflutungDauer /= knoten.AnzahlUeberflutung;
                }

                if (knoten.AnzahlEinstau > 0)
                {
                    knoten.MittelEinstauDauer /= knoten.AnzahlEinstau;
                }

                // Frequencies are events per rain year; for example, 6 overflows in 12 years give
                // 0.5. Zero years yields 0 instead of a division.
                knoten.HaeufigkeitEinstau = jahreRegenreihen == 0 ? 0 : knoten.AnzahlEinstau / jahreRegenreihen;
                knoten.HaeufigkeitUeberstau = jahreRegenreihen == 0 ? 0 : knoten.AnzahlUeberstau / jahreRegenreihen;
                knoten.HaeufigkeitUeberflutung = jahreRegenreihen == 0 ? 0 : knoten.AnzahlUeberflutung / jahreRegenreihen;
                knoten.HaeufigkeitBezugsniveau = jahreRegenreihen == 0 ? 0 : knoten.AnzahlBezugsniveau / jahreRegenreihen;

                // Raises the minimum number of rain years by overflow frequency band: [0.5, 1]
                // gives 10, [0.33, 0.5) gives 15, [0.2, 0.33) gives 20 and [0.1, 0.2) gives 30.
                // The largest value over all nodes is kept, and frequencies outside these bands
                // change nothing. For example, 0.4 at one node and 0.15 at another give 30.
                if (knoten.HaeufigkeitUeberstau >= 0.5 && knoten.HaeufigkeitUeberstau <= 1)
                {
                    lzBilanz.MinAnzahlRegenjahre = Math.Max(lzBilanz.MinAnzahlRegenjahre, 10);
                }
                else if (knoten.HaeufigkeitUeberstau >= 0.33 && knoten.HaeufigkeitUeberstau < 0.5)
                {
                    lzBilanz.MinAnzahlRegenjahre = Math.Max(lzBilanz.MinAnzahlRegenjahre, 15);
                }
                else if (knoten.HaeufigkeitUeberstau >= 0.2 && knoten.HaeufigkeitUeberstau < 0.33)
                {
                    lzBilanz.MinAnzahlRegenjahre = Math.Max(lzBilanz.MinAnzahlRegenjahre, 20);
                }
                else if (knoten.HaeufigkeitUeberstau >= 0.1 && knoten.HaeufigkeitUeberstau < 0.2)
                {
                    lzBilanz.MinAnzahlRegenjahre = Math.Max(lzBilanz.MinAnzahlRegenjahre, 30);
                }

                // For series, the classes come from the yearly frequencies and the node's table
                // row.
                if (lzpar.Art == ELangzeitArt.HESerie || lzpar.Art == ELangzeitArt.ZebevSerie)
                {
                    knoten.ZustandsklasseUeberstau = LangzeitZustandsklasse.ZustandsklasseHydrodynamisch(knoten.HaeufigkeitUeberstau, knoten.ZeileUeberstau);
                    knoten.ZustandsklasseUeberflutung = LangzeitZustandsklasse.ZustandsklasseHydrodynamisch(knoten.HaeufigkeitUeberflutung, knoten.ZeileUeberflutung);
                }

                // For single events, the overflow class is the first slot with no overflow (volume
                // ≤ 0), or 5 when every slot overflowed. For example, slots 0 and 1 overflowing
                // and slot 2 not gives class 2.
                if (lzpar.Art == ELangzeitArt.HEEinzelereignis)
                {
                    if (knoten.MaxUeberstau0 <= 0)
                    {
                        knoten.ZustandsklasseUeberstau = 0;
                    }
                    else if (knoten.MaxUeberstau1 <= 0)
                    {
                        knoten.ZustandsklasseUeberstau = 1;
                    }
                    else if (knoten.MaxUeberstau2 <= 0)
                    {
                        knoten.ZustandsklasseUeberstau = 2;
                    }
                    else if (knoten.MaxUeberstau3 <= 0)
                    {
                        knoten.ZustandsklasseUeberstau = 3;
                    }
                    else if (knoten.MaxUeberstau4 <= 0)
                    {
                        knoten.ZustandsklasseUeberstau = 4;
                    }
                    else
                    {
                        knoten.ZustandsklasseUeberstau = 5;
                    }

                    // With a valid row, the frequency is replaced by the table value for the
                    // class; class 5 reuses slot 4.
                    if (knoten.ZeileUeberstau >= 0)
                    {
                        if (knoten.ZustandsklasseUeberstau == 5)
                        {
                            knoten.HaeufigkeitUeberstau = LangzeitZustandsklasse.HaeufigkeitHydrodynamisch(knoten.ZeileUeberstau, knoten.ZustandsklasseUeberstau - 1);
                        }
                        else
                        {
                            knoten.HaeufigkeitUeberstau = LangzeitZustandsklasse.HaeufigkeitHydrodynamisch(knoten.ZeileUeberstau, knoten.ZustandsklasseUeberstau);
                        }
                    }

                    // The flooding class uses the same scheme, but compares the flood slot volumes
                    // with the allowed overflow volume instead of zero.
                    if (knoten.MaxUeberstauFlut0 <= knoten.ZulUeberstauVolumen)
                    {
                        knoten.ZustandsklasseUeberflutung = 0;
                    }
                    else if (knoten.MaxUeberstauFlut1 <= knoten.ZulUeberstauVolumen)
                    {
                        knoten.ZustandsklasseUeberflutung = 1;
                    }
                    else if (knoten.MaxUeberstauFlut2 <= knoten.ZulUeberstauVolumen)
                    {
                        knoten.ZustandsklasseUeberflutung = 2;
                    }
                    else if (knoten.MaxUeberstauFlut3 <= knoten.ZulUeberstauVolumen)
                    {
                        knoten.ZustandsklasseUeberflutung = 3;
                    }
                    else if (knoten.MaxUeberstauFlut4 <= knoten.ZulUeberstauVolumen)
                    {
                        knoten.ZustandsklasseUeberflutung = 4;
                    }
                    else
                    {
                        knoten.ZustandsklasseUeberflutung = 5;
                    }

                    if (knoten.ZeileUeberflutung >= 0)
                    {
                        if (knoten.ZustandsklasseUeberflutung == 5)
                        {
                            knoten.HaeufigkeitUeberflutung = LangzeitZustandsklasse.HaeufigkeitHydrodynamisch(knoten.ZeileUeberflutung, knoten.ZustandsklasseUeberflutung - 1);
                        }
                        else
                        {
                            knoten.HaeufigkeitUeberflutung = LangzeitZustandsklasse.HaeufigkeitHydrodynamisch(knoten.ZeileUeberflutung, knoten.ZustandsklasseUeberflutung);
                        }
                    }
                }

                switch (knoten.ZustandsklasseUeberstau)
                {
                    case 0:
                        lzBilanz.AnzahlSchaechte0Ueberstau++;
                        break;
                    case 1:
                        lzBilanz.AnzahlSchaechte1Ueberstau++;
                        break;
                    case 2:
                        lzBilanz.AnzahlSchaechte2Ueberstau++;
                        break;
                    case 3:
                        lzBilanz.AnzahlSchaechte3Ueberstau++;
                        break;
                    case 4:
                        lzBilanz.AnzahlSchaechte4Ueberstau++;
                        break;
                    case 5:
                        lzBilanz.AnzahlSchaechte5Ueberstau++;
                        break;
                    default:
                        break;
                }

                switch (knoten.ZustandsklasseUeberflutung)
                {
                    case 0:
                        lzBilanz.AnzahlSchaechte0Ueberflutung++;
                        break;
                    case 1:
                        lzBilanz.AnzahlSchaechte1Ueberflutung++;
                        break;
                    case 2:
                        lzBilanz.AnzahlSchaechte2Ueberflutung++;
                        break;
                    case 3:
                        lzBilanz.AnzahlSchaechte3Ueberflutung++;
                        break;
                    case 4:
                        lzBilanz.AnzahlSchaechte4Ueberflutung++;
                        break;
                    case 5:
                        lzBilanz.AnzahlSchaechte5Ueberflutung++;
                        break;
                    default:
                        break;
                }

                knoten.SetCreated();
                knoten.ExportToResultDB(zielSystem.ReportDatabase);

                // Storage structures are exported with the MaxVolumen raised during the events.
                // Shafts are exported only when a positive constant inflow was found.
                if (knotenwert.Key is SpeicherbauwerkDO)
                {
                    (knotenwert.Key as SpeicherbauwerkDO).ExportToResultDB(zielSystem.ReportDatabase);
                }

                if (knotenwert.Key is SchachtDO)
                {
                    SchachtDO schacht = knotenwert.Key as SchachtDO;
                    if (schacht.KonstanterZufluss > 0)
                    {
                        schacht.ExportToResultDB(zielSystem.ReportDatabase);
                    }
                }
            }

            // The system numbers are reset before the edge loop adds to them.
            lzBilanz.SystemzahlUeberflutung = 0;
            lzBilanz.SystemzahlUeberstau = 0;
            // Edge classes are taken from the node at the upper end. Only edges with an upper node
            // reference are counted and exported.
            zielSystem.GetList<KanteDO>().ForEach(k =>
            {
                LangzeitKante lzKante = new LangzeitKante();
                if (k.SchachtObenRef != null)
                {
                    lzKante.Kante = k.Name;
                    // Edges that cannot be simulated are put in class 0 without looking up their
                    // node.
                    if (!k.CanSimulate)
                    {
                        lzKante.ZustandsklasseUeberflutung = 0;
                        lzKante.ZustandsklasseUeberstau = 0;
                    }
                    else
                    {
                        // An upper node missing from knotenliste is reported as a mismatch between
                        // the data and the results.
                        try
                        {
                            lzKante.ZustandsklasseUeberflutung = knotenliste[k.SchachtObenRef].ZustandsklasseUeberflutung;
                            lzKante.ZustandsklasseUeberstau = knotenliste[k.SchachtObenRef].ZustandsklasseUeberstau;
                        }
                        catch (Exception)
                        {
                            throw new EvdaniaDatabaseException(Properties.Resources.LZAuswertungDatenMismatch);
                        }
                    }

                    lzKante.SchachtOben = k.SchachtOben;

                    // For pipes, the exported record also carries the full-flow capacity, the rain
                    // intensity frequency and the length.
                    if (k is RohrDO)
                    {
                        if ((k as RohrDO).DurchflussVollfuellung.HasValue)
                        {
                            lzKante.Qvoll = (k as RohrDO).DurchflussVollfuellung.Value;
                        }

                        if ((k as RohrDO).HaltungLangzeitExt_RegenspendeHaeufigkeit.HasValue)
                        {
                            lzKante.Regenspende = (k as RohrDO).HaltungLangzeitExt_RegenspendeHaeufigkeit.Value;
                        }

                        lzKante.Laenge = (k as RohrDO).Laenge;
                    }

                    switch (lzKante.ZustandsklasseUeberstau)
                    {
                        case 0:
                            lzBilanz.AnzahlHaltungen0Ueberstau++;
                            break;
                        case 1:
                            lzBilanz.AnzahlHaltungen1Ueberstau++;
                            break;
                        case 2:
                            lzBilanz.AnzahlHaltungen2Ueberstau++;
                            break;
                        case 3:
                            lzBilanz.AnzahlHaltungen3Ueberstau++;
                            break;
                        case 4:
                            lzBilanz.AnzahlHaltungen4Ueberstau++;
                            break;
                        case 5:
                            lzBilanz.AnzahlHaltungen5Ueberstau++;
                            break;
                        case 6:
                            lzBilanz.AnzahlHaltungen6Ueberstau++;
                            break;
                        default:
                            break;
                    }

                    switch (lzKante.ZustandsklasseUeberflutung)
                    {
                        case 0:
                            lzBilanz.AnzahlHaltungen0Ueberflutung++;
                            break;
                        case 1:
                            lzBilanz.AnzahlHaltungen1Ueberflutung++;
                            break;
                        case 2:
                            lzBilanz.AnzahlHaltungen2Ueberflutung++;
                            break;
                        case 3:
                            lzBilanz.AnzahlHaltungen3Ueberflutung++;
                            break;
                        case 4:
                            lzBilanz.AnzahlHaltungen4Ueberflutung++;
                            break;
                        case 5:
                            lzBilanz.AnzahlHaltungen5Ueberflutung++;
                            break;
                        case 6:
                            lzBilanz.AnzahlHaltungen6Ueberflutung++;
                            break;
                        default:
                            break;
                    }

                    // Only pipes add length. The plain sums are later divided by the network
                    // length, and the Ohne6 sums by the length of pipes below class 6. For
                    // example, 50 in class 6 and 150 in class 2 give Ohne6 = 300 / 150 = 2.
                    if (k is RohrDO)
                    {
                        double laenge = (k as RohrDO).Laenge;

                        if (lzKante.ZustandsklasseUeberstau < 6)
                        {
                            lzBilanz.LaengeOhne6Ueberstau += laenge;
                            lzBilanz.SystemzahlOhne6Ueberstau += lzKante.ZustandsklasseUeberstau * laenge;
                        }

                        if (lzKante.ZustandsklasseUeberflutung < 6)
                        {
                            lzBilanz.LaengeOhne6Ueberflutung += laenge;
                            lzBilanz.SystemzahlOhne6Ueberflutung += lzKante.ZustandsklasseUeberflutung * laenge;
                        }

                        lzBilanz.SystemzahlUeberflutung += lzKante.ZustandsklasseUeberflutung * laenge;
                        lzBilanz.SystemzahlUeberstau += lzKante.ZustandsklasseUeberstau * laenge;
                    }

                    lzKante.ExportToResultDB(zielSystem.ReportDatabase);
                }
            });
            // Each division only happens for a positive sum, so a zero sum stays zero whatever the
            // divisor.
            if (lzBilanz.SystemzahlUeberstau > 0)
            {
                lzBilanz.SystemzahlUeberstau /= statistik.LaengeKanalnetz;
            }

            if (lzBilanz.SystemzahlUeberflutung > 0)
            {
                lzBilanz.SystemzahlUeberflutung /= statistik.LaengeKanalnetz;
            }

            if (lzBilanz.LaengeOhne6Ueberflutung > 0)
            {
                lzBilanz.SystemzahlOhne6Ueberflutung /= lzBilanz.LaengeOhne6Ueberflutung;
            }

            if (lzBilanz.LaengeOhne6Ueberstau > 0)
            {
                lzBilanz.SystemzahlOhne6Ueberstau /= lzBilanz.LaengeOhne6Ueberstau;
            }

            // Werte abspeichern Bilanzhäufigkeit
            lzBilanz.ExportToResultDB(zielSystem.ReportDatabase);

            // Ergebnisse abspeichern
            foreach (EntlastungStoff es in entlastungStoffListe.Values)
            {
                // Summed loads become yearly values; for example, 120 over 20 years gives 6.
                es.Entlastungsfracht = es.Entlastungsfracht / jahreRegenreihen;
                es.ExportToResultDB(zielSystem.ReportDatabase);
            }

            // Ergebnisse abspeichern
            foreach (EntlastungVolumen ev in entlastungVolumenListe.Values)
            {
                // Summed volumes become yearly values in the same way.
                ev.Entlastungsvolumen = ev.Entlastungsvolumen / jahreRegenreihen;
                ev.ExportToResultDB(zielSystem.ReportDatabase);
            }

            BilanzHE_Regenwasserbehandlung();

            // The cumulative overflow loads are computed last, by a separate class. It works from
            // the target and source systems and the structure-substance balances.
            LangzeitBilanzHE_KumulierteEntlastungsfracht langzeitbilanz = new LangzeitBilanzHE_KumulierteEntlastungsfracht(lzpar, this.zielSystem as ExtranSystem, this.modellSystem as ExtranSystem, bilanzBauwerStoffListe);
            langzeitbilanz.Berechnen();
        }

        /// <summary>
        /// For each rain water treatment element, and only when the series spans at least 30 years,
        /// finds a design volume. The rows are walked in descending volume order; the first row
        /// whose return period drops below 30 makes the previous row's volume the result. For
        /// example, with 100 events in 40 years, rank 1 gets 40.4 and rank 2 gets 20.2, so the
        /// rank-1 volume is used. Every element is exported, with or without that value.
        /// </summary>
        private void BilanzHE_Regenwasserbehandlung()
        {
            double jahreregenreihen = GetAnzahlRegenjahre();

            foreach (LZMaxWertRWB wer in lzMaxWertRwbListe.Values)
            {
                if (jahreregenreihen >= 30)
                {
                    List<LangzeitRwbDiagramm> rwbListeEinesBauwerks = new();

                    foreach (LangzeitRwbDiagramm rwbDiagramm in rwbDiagrammListe)
                    {
                        if (rwbDiagramm.Name == wer.Name)
                        {
                            rwbListeEinesBauwerks.Add(rwbDiagramm);
                        }
                    }

                    // Starts at 1 because each hit reads the row before. The loop stops as soon as
                    // a positive volume has been stored.
                    for (int i = 1; i < rwbListeEinesBauwerks.Count && wer.VolumenBeiWiederkehrzeit <= 0; i++)
                    {
                        if (rwbListeEinesBauwerks[i].VolumenWKZ < 30)
                        {
                            wer.VolumenBeiWiederkehrzeit = rwbListeEinesBauwerks[i - 1].Volumen;
                        }
                    }
                }

                wer.ExportToResultDB(zielSystem.ReportDatabase);
            }
        }

        /// <summary>
        /// Anzahl der Regenjahre einer Regenreihe berechnen
        /// </summary>
        /// <returns>Anzahl der Regenjahre</returns>
        public double GetAnzahlRegenjahre()
        {
            // Delegates to the parameter set, so lzpar must have been set by the constructor or by
            // Auswertung.
            return lzpar.GetJahreRegenreihe();
        }

        private bool Ereignisauswertung(LangzeitEreignisseDO ereignis)
        {
            bool abbruch = FireReportEvent(ereignis.Nr);
            // Reset after the progress call, so a message from the previous event is never
            // reported for this one.
            message = "";

            if (abbruch)
            {
                // Cancellation is the only path that returns true.
                return true;
            }

            // Events not marked for evaluation are skipped silently and are not counted.
            if (!ereignis.Auswerten)
            {
                return false;
            }

            string datenbank = ereignis.Ergebnisdatenbank();

            if (string.IsNullOrEmpty(datenbank))
            {
                return false;
            }

            // The event's database name is resolved for the report database before any check, and
            // this resolved name appears in every message below.
            datenbank = zielSystem.CreateReportDatabaseName(datenbank);

            if (!ereignis.IstErgebnisVorhanden())
            {
                string meldung = string.Format(Properties.Resources.LZErgebnisNichtVorhanden, ereignis.Nr, datenbank);
                message = meldung;
                meldungen.Add(meldung);

                return false;
            }
            else if (!ereignis.IstErgebnisVerfuegbar())
            {
                string meldung = string.Format(Properties.Resources.LZErgebnisNichtVerfuegbar, ereignis.Nr, datenbank);
                message = meldung;
                meldungen.Add(meldung);

                return false;
            }

            // From here on the database is closed on every path: right before each early return,
            // and in the finally block once a reader has run.
            DirectDatabase ergebnisdatenbank = new DirectDatabase();
            // Only an existing database is opened.
            ergebnisdatenbank.AllowNew = false;
            ergebnisdatenbank.Open(datenbank);
            List<EvdaniaProgInfo> programmInfos = ergebnisdatenbank.GetProgInfos();

            // When the model tables are not part of the result database, the model database is
            // attached under the schema name. The joined queries in the readers reach it through
            // ModelDBSchema.
            if (!lzpar.ModelOutputToResult)
            {
                ergebnisdatenbank.NewCommand("ATTACH DATABASE '" + SqlText(modellSystem.ModelDatabaseName) + "' AS " + ModelDBSchema.TrimEnd('.')).ExecuteNonQuery();
            }

            string s_wass;
            // Expected program name in the result database's info rows: EXTRAN for both HE kinds,
            // ZEBEV otherwise.
            if (lzpar.Art == ELangzeitArt.HESerie || lzpar.Art == ELangzeitArt.HEEinzelereignis)
            {
                s_wass = "EXTRAN";
            }
            else
            {
                s_wass = "ZEBEV";
            }

            bool correctType = false;
            EvdaniaProgInfo prgInfo = null;

            // The first info row whose upper-cased program name matches supplies the version data.
            // No match skips the event with a message.
            foreach (EvdaniaProgInfo prgInfoTemp in programmInfos)
            {
                if (prgInfoTemp.Programm.ToUpper() == s_wass)
                {
                    correctType = true;
                    prgInfo = prgInfoTemp;
                    break;
                }
            }

            if (!correctType)
            {
                string meldung = string.Format(Properties.Resources.LZFalscherErgebnisTyp, ereignis.Nr, datenbank, s_wass);
                meldungen.Add(meldung);
                message = meldung;
                ergebnisdatenbank.Close();

                return false;
            }

            if (prgInfo != null)
            {
                int readDBVersion = prgInfo.DBVersion;
                int actDBVersion = EvdaniaSystem.InfoReportDBVersion;

                // An older database version throws. This ends the whole evaluation in Auswertung's
                // catch instead of skipping just this event.
                if (readDBVersion < actDBVersion)
                {
                    ergebnisdatenbank.Close();
                    throw new Exception(string.Format(Resources.LzAuswertung_EreignisDBveraltet, prgInfo.Version3));
                }
            }

            // Results with fatal simulation errors are skipped with a message.
            if (ergebnisdatenbank.Check4FataleFehler())
            {
                string meldung = string.Format(Properties.Resources.LZSimulationFatalerFehler, ereignis.Nr, datenbank);
                message = meldung;
                meldungen.Add(meldung);
                ergebnisdatenbank.Close();

                return false;
            }

            // The counter rises before the reader runs, so an event counts as evaluated even if
            // its reader later returns false or throws. Return periods, means and frequencies all
            // divide by this count.
            anzahlAusgewertet++;
            bool ok;

            try
            {
                bool fehlerInBilanz = false;

                // Only the HE reader can set fehlerInBilanz, so ZEBEV results never report a
                // balance error.
                if (lzpar.Art == ELangzeitArt.ZebevSerie)
                {
                    ok = EreignisauswertungZebev(ergebnisdatenbank, ereignis);
                }
                else
                {
                    ok = EreignisauswertungHE(ergebnisdatenbank, ereignis, ref fehlerInBilanz);
                }

                // Missing values in EXTRANBILANZ are logged and written as fatal validation
                // entries, but they do not stop the event.
                if (fehlerInBilanz)
                {
                    string meldung = string.Format(Properties.Resources.LZFehlerInBilanz, ereignis.Nr, datenbank);
                    Log.Message(meldung);
                    zielSystem.Validator.AddErrorMessage(Basestructures.Enums.ValidationType.Fatal, lzpar.Name, lzpar.GetClassName(), meldung, "Langzeit");
                    zielSystem.Validator.ExportToResultDB(zielSystem.ReportDatabase);
                }
            }
            catch (Exception e)
            {
                // Reader exceptions are only logged. message stays empty, so Auswertung adds no
                // validation entry for them.
                string meldung = string.Format(Properties.Resources.LZErgebnisUngueltig, ereignis.Nr, datenbank);
                Log.Message(meldung);
                Log.Message(e);

                return false;
            }
            finally
            {
                ergebnisdatenbank.Close();
            }

            // A reader returning false adds a "not computed" text to Meldungen but leaves message
            // empty.
            if (!ok)
            {
                meldungen.Add(string.Format(Properties.Resources.LZErgebnisNichtBerechnet, ereignis.Nr, datenbank));
            }

            // Success also returns false; Auswertung sees an empty message and records nothing.
            return false;
        }

        /// <summary>
        /// Langzeitauswertung: Analyse eines Ereignisses
        /// </summary>
        /// <param name="datenbank">Name der Ergebnisdatenbank</param>
        /// <param name="ereignis">Ereignis</param>
        /// <param name="fehlerInBilanz">Fehler in Bilanz</param>
        /// <returns>true Ereignis wurde ausgewertet, false sonst</returns>
        private bool EreignisauswertungHE(DirectDatabase datenbank, LangzeitEreignisseDO ereignis, ref bool fehlerInBilanz)
        {
            // The first event with a readable balance defines the node list, and later events are
            // checked against it. The node pass must run before the edge pass, because edge
            // records read the current-event overflow values of their upstream node. An early
            // return leaves the remaining tables of the event unread.
            bool erstesEreignis = false;

            if (knotenliste == null)
            {
                erstesEreignis = true;
            }

            LangzeitErgebnis ergebnisbilanz = new LangzeitErgebnis();
            ergebnisbilanz.Ereignis = ereignis.Nr;
            // The event number holds a table row and a return-period slot: row = Nr / 10 − 1 and
            // slot = Nr % 10 − 1. For example, Nr 23 gives row 1 and slot 2, while Nr 10 gives
            // slot −1, which matches no slot case.
            int massgeblicheZeile = ereignis.Nr / 10 - 1;
            int indexWkz = ereignis.Nr % 10 - 1;

            bool extranbilanzVorhanden = false;
            DbDataReader reader2 = datenbank.ReadSelect("SELECT TROCKENWETTERZUFLUSS, OBERFLAECHENZUFLUSS, GESAMTABFLUSS, RESTVOLUMEN, UEBERSTAUVOLUMEN, VOLUMENFEHLER, ANZAHLEINSTAU, ANZAHLUEBERSTAU FROM EXTRANBILANZ");

            // Each row overwrites the event balance, so with several rows the last one wins. Any
            // null column marks a balance error, but reading continues.
            while (reader2.Read())
            {
                if (!reader2.IsDBNull(0))
                {
                    ergebnisbilanz.Trockenwetterzufluss = reader2.GetDouble(0);
                }
                else
                {
                    fehlerInBilanz = true;
                }

                if (!reader2.IsDBNull(1))
                {
                    ergebnisbilanz.Oberflaechenzufluss = reader2.GetDouble(1);
                }
                else
                {
                    fehlerInBilanz = true;
                }

                if (!reader2.IsDBNull(2))
                {
                    ergebnisbilanz.Gesamtabfluss = reader2.GetDouble(2);
                }
                else
                {
                    fehlerInBilanz = true;
                }

                if (!reader2.IsDBNull(3))
                {
                    ergebnisbilanz.Restvolumen = reader2.GetDouble(3);
                }
                else
                {
                    fehlerInBilanz = true;
                }

                if (!reader2.IsDBNull(5))
                {
                    ergebnisbilanz.Volumenfehler = reader2.GetDouble(5);
                }
                else
                {
                    fehlerInBilanz = true;
                }

                if (!reader2.IsDBNull(6))
                {
                    ergebnisbilanz.AnzahlEinstau = reader2.GetInt32(6);
                }
                else
                {
                    fehlerInBilanz = true;
                }

                if (!reader2.IsDBNull(7))
                {
                    ergebnisbilanz.AnzahlUeberstau = reader2.GetInt32(7);
                }
                else
                {
                    fehlerInBilanz = true;
                }

                extranbilanzVorhanden = true;
            }

            reader2.Close();

            // Without an EXTRANBILANZ row the event is not evaluated, and knotenliste stays as it
            // was.
            if (!extranbilanzVorhanden)
            {
                return false;
            }

            if (knotenliste == null)
            {
                knotenliste = new Dictionary<KnotenDO, LangzeitKnoten>();
            }

            // Ordered by node name, so every event yields its rows in the same order as the first
            // one.
            reader2 = datenbank.ReadSelect("SELECT KNOTEN, UEBERSTAUDAUER, UEBERSTAUVOLUMEN, EINSTAUDAUER, WASSERSTAND, ZEITPUNKTWASSERSTAND, ZEITPUNKTUEBERSTAUVOLUMEN, UEBERSTAUVOLUMENAMENDE FROM LAU_MAX_S ORDER BY KNOTEN");
            // Used only for later events: each row advances the enumerator one step and must meet
            // the node of the same name.
            var knotenEnumerator = knotenliste.GetEnumerator();

            while (reader2.Read())
            {
                string knotenname = reader2.GetString(0);
                double ueberstauDauer = reader2.GetDouble(1);
                double ueberstauvolumen = reader2.GetDouble(2);
                double einstauDauer = reader2.GetDouble(3);
                double wasserstand = reader2.GetDouble(4);
                DateTime zeitpunktWasserstand = EvdaniaDateTimeConverter.GetDateTimeEvdania(reader2, 5);
                DateTime zeitpunktUeberstauvolumen = reader2.GetDateTime(6);
                double ueberstauvolumenAmEnde = reader2.GetDouble(7);

                LangzeitKnotenDiagramm enwDiagramm = new LangzeitKnotenDiagramm();
                enwDiagramm.Knoten = knotenname;
                enwDiagramm.Wasserstand = wasserstand;
                enwDiagramm.Ereignis = ereignis.Nr;
                knotenDiagrammListe.Add(enwDiagramm);

                KnotenDO knoten;
                LangzeitKnoten lzKnoten;

                // On the first event, each node is looked up in the target system and gets its
                // thresholds. An unknown node aborts the event.
                if (erstesEreignis)
                {
                    knoten = zielSystem.GetByName<KnotenDO>(knotenname);

                    if (knoten == null)
                    {
                        meldungen.Add(string.Format(Properties.Resources.KnotenNichtVorhanden, knotenname));
                        reader2.Close();
                        return false;
                    }

                    lzKnoten = new LangzeitKnoten();
                    lzKnoten.Knoten = knotenname;
                    lzKnoten.Bezugsniveau = knoten.Gelaendehoehe;

                    // Shafts and storage structures read their table row and permitted values from
                    // extension fields. Other nodes get row −2, which never equals a computed row,
                    // so their slots stay unset.
                    if (knoten is SchachtDO)
                    {
                        lzKnoten.ZeileUeberstau = LangzeitZustandsklasse.MassgeblicheZeile((knoten as SchachtDO).SchachtLangzeitExt_ZulUeberstauhaeufigkeit);
                        lzKnoten.ZeileUeberflutung = LangzeitZustandsklasse.MassgeblicheZeile((knoten as SchachtDO).SchachtLangzeitExt_ZulUeberflutungshaeufigkeit);

                        if ((knoten as SchachtDO).SchachtLangzeitExt_ZulUeberstauhaeufigkeit != null)
                        {
                            lzKnoten.ZulHaeufigkeitUeberstau = (knoten as SchachtDO).SchachtLangzeitExt_ZulUeberstauhaeufigkeit.Value;
                        }

                        if ((knoten as SchachtDO).SchachtLangzeitExt_ZulUeberflutungshaeufigkeit != null)
                        {
                            lzKnoten.ZulHaeufigkeitUeberflutung = (knoten as SchachtDO).SchachtLangzeitExt_ZulUeberflutungshaeufigkeit.Value;
                        }

                        if ((knoten as SchachtDO).SchachtLangzeitExt_ZulUeberstauvolumen != null)
                        {
                            lzKnoten.ZulUeberstauVolumen = (knoten as SchachtDO).SchachtLangzeitExt_ZulUeberstauvolumen.Value;
                        }

                        if ((knoten as SchachtDO).SchachtLangzeitExt_Bezugsniveau != null)
                        {
                            lzKnoten.Bezugsniveau = (knoten as SchachtDO).SchachtLangzeitExt_Bezugsniveau.Value;
                        }
                    }
                    else if (knoten is SpeicherbauwerkDO)
                    {
                        lzKnoten.ZeileUeberstau = LangzeitZustandsklasse.MassgeblicheZeile((knoten as SpeicherbauwerkDO).SchachtLangzeitExt_ZulUeberstauhaeufigkeit);
                        lzKnoten.ZeileUeberflutung = LangzeitZustandsklasse.MassgeblicheZeile((knoten as SpeicherbauwerkDO).SchachtLangzeitExt_ZulUeberflutungshaeufigkeit);

                        if ((knoten as SpeicherbauwerkDO).SchachtLangzeitExt_ZulUeberstauhaeufigkeit != null)
                        {
                            lzKnoten.ZulHaeufigkeitUeberstau = (knoten as SpeicherbauwerkDO).SchachtLangzeitExt_ZulUeberstauhaeufigkeit.Value;
                        }

                        if ((knoten as SpeicherbauwerkDO).SchachtLangzeitExt_ZulUeberflutungshaeufigkeit != null)
                        {
                            lzKnoten.ZulHaeufigkeitUeberflutung = (knoten as SpeicherbauwerkDO).SchachtLangzeitExt_ZulUeberflutungshaeufigkeit.Value;
                        }

                        if ((knoten as SpeicherbauwerkDO).SchachtLangzeitExt_ZulUeberstauvolumen != null)
                        {
                            lzKnoten.ZulUeberstauVolumen = (knoten as SpeicherbauwerkDO).SchachtLangzeitExt_ZulUeberstauvolumen.Value;
                        }

                        if ((knoten as SpeicherbauwerkDO).SchachtLangzeitExt_Bezugsniveau != null)
                        {
                            lzKnoten.Bezugsniveau = (knoten as SpeicherbauwerkDO).SchachtLangzeitExt_Bezugsniveau.Value;
                        }
                    }
                    else
                    {
                        lzKnoten.ZeileUeberstau = -2;
                        lzKnoten.ZeileUeberflutung = -2;
                    }

                    // Bagatelle threshold: either the global value, or per node from the shaft or
                    // storage field with 0 when unset. With OhneBagatellUeberstau it keeps the
                    // value a new LangzeitKnoten starts with.
                    if (ereignis.LangzeitParametersatzRef.ArtBagatellgrenzeUeberstau != ESchachtBagatellgrenzeUeberstau.OhneBagatellUeberstau)
                    {
                        switch (ereignis.LangzeitParametersatzRef.ArtBagatellgrenzeUeberstau)
                        {
                            case ESchachtBagatellgrenzeUeberstau.GlobaleVorgabe:
                                lzKnoten.BagatellgrenzeUeberstau = ereignis.LangzeitParametersatzRef.BagatellgrenzeUeberstau;
                                break;

                            case ESchachtBagatellgrenzeUeberstau.IndividuelleVorgabe:
                                SchachtDO schacht = knoten as SchachtDO;
                                if (schacht != null)
                                {
                                    lzKnoten.BagatellgrenzeUeberstau = schacht.SchachtLangzeitExt_Bagatellgrenze ?? 0;
                                }

                                SpeicherbauwerkDO speicher = knoten as SpeicherbauwerkDO;
                                if (speicher != null)
                                {
                                    lzKnoten.BagatellgrenzeUeberstau = speicher.SchachtLangzeitExt_Bagatellgrenze ?? 0;
                                }

                                break;
                        }
                    }

                    // The allowed overflow volume from the global setting, or zero, replaces the
                    // per-node value read above. Other modes keep the per-node value.
                    switch (ereignis.LangzeitParametersatzRef.ArtSchachtUeberstauvolumen)
                    {
                        case ESchachtUeberstauvolumen.GlobaleVorgabe:
                            lzKnoten.ZulUeberstauVolumen = ereignis.LangzeitParametersatzRef.ZulSchachtueberstauvolumen;
                            break;
                        case ESchachtUeberstauvolumen.OhneZulUeberstauvolumen:
                            lzKnoten.ZulUeberstauVolumen = 0;
                            break;
                        default:
                            break;
                    }

                    knotenliste.Add(knoten, lzKnoten);
                }
                else
                {
                    // After the last entry, Current is the default pair, so a null key means this
                    // event has more rows than the first one.
                    knotenEnumerator.MoveNext();
                    knoten = knotenEnumerator.Current.Key;
                    lzKnoten = knotenEnumerator.Current.Value;

                    if (knoten == null)
                    {
                        meldungen.Add(string.Format(Properties.Resources.KnotenFalscheReihenfolge, knotenname));
                        reader2.Close();
                        return false;
                    }

                    // A name mismatch means the node set or its order differs from the first
                    // event; the message names the expected node.
                    if (knoten.Name != knotenname)
                    {
                        meldungen.Add(string.Format(Properties.Resources.KnotenFalscheReihenfolge, knoten.Name));
                        reader2.Close();
                        return false;
                    }
                }

                // Overflows above zero but below the threshold are discarded and removed from the
                // event's overflow count. For example, threshold 0.5 and volume 0.2 give 0.
                if (ereignis.LangzeitParametersatzRef.ArtBagatellgrenzeUeberstau != ESchachtBagatellgrenzeUeberstau.OhneBagatellUeberstau)
                {
                    if (ueberstauvolumen < lzKnoten.BagatellgrenzeUeberstau && ueberstauvolumen > 0)
                    {
                        ergebnisbilanz.AnzahlUeberstau--;
                        ueberstauvolumen = 0;
                        ueberstauDauer = 0;
                    }
                }

                // Maxima are tracked only for nodes known from InitAuswertung, and the Value reads
                // require both stored maxima to be set.
                if (knotenAuswertung.TryGetValue(knotenname, out LZKnotenAuswertung knotenAusertung))
                {
                    // Allgemeine Wasserstandsbetrachtung
                    if (wasserstand > knotenAusertung.Max.Wasserstand.Value)
                    {
                        knotenAusertung.Max.Wasserstand = wasserstand;
                        knotenAusertung.Max.ZeitpunktWasserstand = zeitpunktWasserstand;
                    }

                    // Allgemeine Überstauvolumenbetrachtung
                    if (ueberstauvolumen > knotenAusertung.Max.Ueberstauvolumen.Value)
                    {
                        knotenAusertung.Max.Ueberstauvolumen = ueberstauvolumen;
                        knotenAusertung.Max.ZeitpunktUeberstauvolumen = zeitpunktUeberstauvolumen;
                    }
                }

                // Einstaubetrachtung
                if (wasserstand > lzKnoten.Bezugsniveau || ueberstauvolumen > 0)
                {
                    // Counted when the water level exceeds the reference level, or when any
                    // overflow remains after the threshold; the count goes to both the node and
                    // the event balance.
                    lzKnoten.AnzahlBezugsniveau++;
                    ergebnisbilanz.AnzahlBezugsniveau++;
                }

                // Einstaubetrachtung
                if (einstauDauer > 0)
                {
                    // Counts the events with impoundment and sums their durations; BilanzHE
                    // divides the sum by the count.
                    lzKnoten.AnzahlEinstau++;
                    lzKnoten.MittelEinstauDauer += einstauDauer;
                }

                // Current-event values kept for the edge pass below, which reads them from the
                // upstream node.
                lzKnoten.AktuellUeberstauVolumen = ueberstauvolumen;
                lzKnoten.AktuellEinstauDauer = einstauDauer;
                lzKnoten.AktuellUeberstauDauer = ueberstauDauer;

                // Slot values are stored only when the event's row equals the node's row, so each
                // node collects up to five values from the events of its own row. BilanzHE
                // classifies single events from them.
                if (lzKnoten.ZeileUeberstau == massgeblicheZeile)
                {
                    switch (indexWkz)
                    {
                        case 0:
                            lzKnoten.MaxWasserstand0 = wasserstand;
                            lzKnoten.MaxUeberstau0 = ueberstauvolumen;
                            break;
                        case 1:
                            lzKnoten.MaxWasserstand1 = wasserstand;
                            lzKnoten.MaxUeberstau1 = ueberstauvolumen;
                            break;
                        case 2:
                            lzKnoten.MaxWasserstand2 = wasserstand;
                            lzKnoten.MaxUeberstau2 = ueberstauvolumen;
                            break;
                        case 3:
                            lzKnoten.MaxWasserstand3 = wasserstand;
                            lzKnoten.MaxUeberstau3 = ueberstauvolumen;
                            break;
                        case 4:
                            lzKnoten.MaxWasserstand4 = wasserstand;
                            lzKnoten.MaxUeberstau4 = ueberstauvolumen;
                            break;
                        default:
                            break;
                    }
                }

                if (lzKnoten.ZeileUeberflutung == massgeblicheZeile)
                {
                    switch (indexWkz)
                    {
                        case 0:
                            lzKnoten.MaxWasserstandFlut0 = wasserstand;
                            lzKnoten.MaxUeberstauFlut0 = ueberstauvolumen;
                            break;
                        case 1:
                            lzKnoten.MaxWasserstandFlut1 = wasserstand;
                            lzKnoten.MaxUeberstauFlut1 = ueberstauvolumen;
                            break;
                        case 2:
                            lzKnoten.MaxWasserstandFlut2 = wasserstand;
                            lzKnoten.MaxUeberstauFlut2 = ueberstauvolumen;
                            break;
                        case 3:
                            lzKnoten.MaxWasserstandFlut3 = wasserstand;
                            lzKnoten.MaxUeberstauFlut3 = ueberstauvolumen;
                            break;
                        case 4:
                            lzKnoten.MaxWasserstandFlut4 = wasserstand;
                            lzKnoten.MaxUeberstauFlut4 = ueberstauvolumen;
                            break;
                        default:
                            break;
                    }
                }

                // Überstau wurde berechnet
                if (ueberstauvolumen > 0)
                {
                    // Sums and maxima over the events with overflow; BilanzHE divides the sums by
                    // AnzahlUeberstau.
                    lzKnoten.MittelUeberstauDauer += ueberstauDauer;
                    lzKnoten.MittelUeberstauVolumen += ueberstauvolumen;
                    lzKnoten.AnzahlUeberstau++;
                    lzKnoten.MaxUeberstauVolumen = Math.Max(lzKnoten.MaxUeberstauVolumen, ueberstauvolumen);
                    lzKnoten.MaxUeberstauDauer = Math.Max(lzKnoten.MaxUeberstauDauer, ueberstauDauer);

                    if (knoten is SchachtDO || knoten is SpeicherbauwerkDO)
                    {
                        // Flooding counts only for shafts and storage structures whose overflow
                        // exceeds the allowed volume. For example, with an allowed volume of 10, a
                        // volume of 12 counts and 10 does not.
                        if (ueberstauvolumen > lzKnoten.ZulUeberstauVolumen)
                        {
                            lzKnoten.AnzahlUeberflutung++;
                            lzKnoten.MittelUeberflutungVolumen += ueberstauvolumen;
                            lzKnoten.MittelUeberflutungDauer += ueberstauDauer;
                            lzKnoten.MaxUeberflutungVolumen = Math.Max(lzKnoten.MaxUeberflutungVolumen, ueberstauvolumen);
                            lzKnoten.MaxUeberflutungDauer = Math.Max(lzKnoten.MaxUeberflutungDauer, ueberstauDauer);
                        }
                    }
                }

                if (ueberstauvolumen > 0)
                {
                    // Each overflow is also exported as a separate per-event record.
                    LangzeitKnotenEreignis lzEreignis = new LangzeitKnotenEreignis();
                    lzEreignis.Knoten = lzKnoten.Knoten;
                    lzEreignis.UeberstauDauer = ueberstauDauer;
                    lzEreignis.UeberstauVolumen = ueberstauvolumen;
                    lzEreignis.UeberstauVolumenAmEnde = ueberstauvolumenAmEnde;
                    lzEreignis.EinstauDauer = einstauDauer;
                    lzEreignis.Ereignis = ereignis.Nr;
                    lzEreignis.SetCreated();
                    lzEreignis.ExportToResultDB(zielSystem.ReportDatabase);
                }
            }

            reader2.Close();

            // Both query forms return name, maximum volume and overflow volume for storage shafts.
            // The first takes MAXVOLUMEN from SPEICHERSCHACHT in the result database; the second
            // takes it from LAU_MAX_S and joins the attached model table.
            reader2 = datenbank.ReadSelect(lzpar.ModelOutputToResult ? "SELECT NAME, SPEICHERSCHACHT.MAXVOLUMEN, UEBERSTAUVOLUMEN FROM SPEICHERSCHACHT inner join LAU_MAX_S on SPEICHERSCHACHT.NAME = LAU_MAX_S.KNOTEN" : "SELECT NAME, LAU_MAX_S.MAXVOLUMEN, LAU_MAX_S.UEBERSTAUVOLUMEN FROM " + ModelDBSchema + "SPEICHERSCHACHT inner join LAU_MAX_S on " + ModelDBSchema + "SPEICHERSCHACHT.NAME = LAU_MAX_S.KNOTEN");

            while (reader2.Read())
            {
                string knotenname = reader2.GetString(0);
                double maxvolumen = reader2.GetDouble(1);
                SpeicherschachtDO speicher = zielSystem.GetByName<SpeicherschachtDO>(knotenname);

                if (speicher != null)
                {
                    // MaxVolumen of the target object rises to the largest value over all events.
                    // The diagram volume adds the event's overflow, e.g. 80 + 5 = 85.
                    if (speicher.MaxVolumen < maxvolumen)
                    {
                        speicher.MaxVolumen = maxvolumen;
                    }

                    LangzeitSpeicherDiagramm speicherDiagramm = new LangzeitSpeicherDiagramm();
                    speicherDiagramm.Knoten = knotenname;
                    speicherDiagramm.Volumen = maxvolumen + reader2.GetDouble(2);
                    speicherDiagramm.Ereignis = ereignis.Nr;
                    speicherDiagrammListe.Add(speicherDiagramm);
                }
            }

            reader2.Close();

            // Infiltration elements are handled like storage shafts above.
            reader2 = datenbank.ReadSelect(lzpar.ModelOutputToResult ? "SELECT NAME, VERSICKERUNGSELEMENT.MAXVOLUMEN, UEBERSTAUVOLUMEN FROM VERSICKERUNGSELEMENT inner join LAU_MAX_S on VERSICKERUNGSELEMENT.NAME = LAU_MAX_S.KNOTEN" : "SELECT NAME, LAU_MAX_S.MAXVOLUMEN, UEBERSTAUVOLUMEN FROM " + ModelDBSchema + "VERSICKERUNGSELEMENT inner join LAU_MAX_S on " + ModelDBSchema + "VERSICKERUNGSELEMENT.NAME = LAU_MAX_S.KNOTEN");

            if (reader2 != null)
            {
                while (reader2.Read())
                {
                    string knotenname = reader2.GetString(0);
                    double maxvolumen = reader2.GetDouble(1);
                    VersickerungselementDO ve = zielSystem.GetByName<VersickerungselementDO>(knotenname);

                    if (ve != null)
                    {
                        if (ve.MaxVolumen < maxvolumen)
                        {
                            ve.MaxVolumen = maxvolumen;
                        }

                        LangzeitSpeicherDiagramm speicherDiagramm = new LangzeitSpeicherDiagramm();
                        speicherDiagramm.Knoten = knotenname;
                        speicherDiagramm.Volumen = maxvolumen + reader2.GetDouble(2);
                        speicherDiagramm.Ereignis = ereignis.Nr;
                        speicherDiagrammListe.Add(speicherDiagramm);
                    }
                }

                reader2.Close();
            }

            // Keeps the largest constant inflow per shaft; BilanzHE later exports the shafts whose
            // value is positive.
            reader2 = datenbank.ReadSelect(lzpar.ModelOutputToResult ? "SELECT NAME, KONSTANTERZUFLUSS FROM SCHACHT" : "SELECT NAME, KONSTANTERZUFLUSS FROM " + ModelDBSchema + "SCHACHT");

            while (reader2.Read())
            {
                string ident = reader2.GetString(0);
                double konst = reader2.GetDouble(1);

                SchachtDO schachtDO = zielSystem.GetByName<SchachtDO>(ident);

                if (schachtDO != null && schachtDO.KonstanterZufluss < konst)
                {
                    schachtDO.KonstanterZufluss = konst;
                }
            }

            reader2.Close();

            // Edge maxima ordered by edge name.
            reader2 = datenbank.ReadSelect("SELECT KANTE, DURCHFLUSS, WASSERSTANDOBEN, GANGLINIEVOLUMEN, GANGLINIEDAUER, GESCHWINDIGKEIT, ZEITPUNKTDURCHFLUSS, ZEITPUNKTGESCHWINDIGKEIT, PROFILHOEHE, WASSERSTANDUNTEN, RELATIVOBEN, RELATIVUNTEN FROM LAU_MAX_EL ORDER BY KANTE");

            while (reader2.Read())
            {
                string kantenname = reader2.GetString(0);
                double durchfluss = reader2.GetDouble(1);
                double hoehenlageOben = reader2.GetDouble(2);
                // Null volume and duration columns read as 0; the other columns are read directly.
                double ueberstauvolumen = reader2.IsDBNull(3) ? 0 : reader2.GetDouble(3);
                double einstauDauer = reader2.IsDBNull(4) ? 0 : reader2.GetDouble(4);
                double geschwindigkeit = reader2.GetDouble(5);
                double hoehenlageUnten = reader2.GetDouble(9);
                double relativOben = reader2.GetDouble(10);
                double relativUnten = reader2.GetDouble(11);

                LangzeitKantenDiagramm durchflussDiagramm = new LangzeitKantenDiagramm();
                durchflussDiagramm.Kante = kantenname;
                // The flow diagram ranks absolute peaks, so reverse flow counts by its size.
                durchflussDiagramm.Durchfluss = Math.Abs(durchfluss);
                durchflussDiagramm.Ereignis = ereignis.Nr;
                kantenDiagrammListe.Add(durchflussDiagramm);

                LangzeitKantenWasserstandDiagramm wasserstandDiagrammOben = new LangzeitKantenWasserstandDiagramm();
                wasserstandDiagrammOben.Kante = kantenname;
                wasserstandDiagrammOben.Ereignis = ereignis.Nr;
                wasserstandDiagrammOben.ObenUnten = EWasserstandObenUnten.Oben;
                wasserstandDiagrammOben.Wasserstand = hoehenlageOben;
                wasserstandDiagrammOben.WasserstandRelativ = relativOben;
                kantenWasserstandObenDiagrammListe.Add(wasserstandDiagrammOben);

                LangzeitKantenWasserstandDiagramm wasserstandDiagrammUnten = new LangzeitKantenWasserstandDiagramm();
                wasserstandDiagrammUnten.Kante = kantenname;
                wasserstandDiagrammUnten.Ereignis = ereignis.Nr;
                wasserstandDiagrammUnten.ObenUnten = EWasserstandObenUnten.Unten;
                wasserstandDiagrammUnten.Wasserstand = hoehenlageUnten;
                wasserstandDiagrammUnten.WasserstandRelativ = relativUnten;
                kantenWasserstandUntenDiagrammListe.Add(wasserstandDiagrammUnten);

                KanteDO kante;

                if (kantenAuswertung.TryGetValue(kantenname, out LZKanteAuswertung kantenAuswertungResult))
                {
                    LZKanteAuswertung kantenAuswertungWert = kantenAuswertungResult;
                    // Flow and speed maxima compare absolute values but store the signed value
                    // with its time. Water levels and relative fillings use plain maxima, and the
                    // profile height is overwritten each event.
                    if (Math.Abs(durchfluss) > Math.Abs(kantenAuswertungWert.Max.Durchfluss))
                    {
                        kantenAuswertungWert.Max.Durchfluss = durchfluss;
                        kantenAuswertungWert.Max.ZeitpunktDurchfluss = EvdaniaDateTimeConverter.GetDateTimeEvdania(reader2, 6);
                    }

                    if (hoehenlageOben > kantenAuswertungWert.Max.Wasserstand)
                    {
                        kantenAuswertungWert.Max.Wasserstand = hoehenlageOben;
                        kantenAuswertungWert.Max.WasserstandOben = hoehenlageOben;
                    }

                    if (Math.Abs(geschwindigkeit) > Math.Abs(kantenAuswertungWert.Max.Geschwindigkeit))
                    {
                        kantenAuswertungWert.Max.Geschwindigkeit = geschwindigkeit;
                        kantenAuswertungWert.Max.ZeitpunktGeschwindigkeit = EvdaniaDateTimeConverter.GetDateTimeEvdania(reader2, 7);
                    }

                    if (hoehenlageUnten > kantenAuswertungWert.Max.WasserstandUnten)
                    {
                        kantenAuswertungWert.Max.WasserstandUnten = hoehenlageUnten;
                    }

                    if (relativOben > kantenAuswertungWert.Max.RelativOben)
                    {
                        kantenAuswertungWert.Max.RelativOben = relativOben;
                    }

                    if (relativUnten > kantenAuswertungWert.Max.RelativUnten)
                    {
                        kantenAuswertungWert.Max.RelativUnten = relativUnten;
                    }

                    kantenAuswertungWert.Max.Profilhoehe = reader2.GetDouble(8);

                    kante = kantenAuswertungWert.Kante;
                }
                else
                {
                    // An edge unknown to the target system aborts the event, so this event's
                    // structure and balance tables are not read.
                    meldungen.Add(string.Format(Properties.Resources.KanteNichtVorhanden, kantenname));
                    reader2.Close();
                    return false;
                }

                LangzeitKanteEreignis lzKanteEreignisErgebnis = new LangzeitKanteEreignis();
                lzKanteEreignisErgebnis.Kante = kantenname;
                LangzeitKnoten lzKnotenOben;
                // The upstream node's current-event values come from the node pass above.
                lzKnotenOben = knotenliste[kante.SchachtObenRef];
                // A per-event edge record is exported only when the edge's upstream node
                // overflowed in this event.
                if (lzKnotenOben != null && lzKnotenOben.AktuellUeberstauVolumen > 0)
                {
                    lzKanteEreignisErgebnis.Qmax = durchfluss;

                    if (kante is RohrDO)
                    {
                        if ((kante as RohrDO).DurchflussVollfuellung.HasValue)
                        {
                            if ((kante as RohrDO).DurchflussVollfuellung.HasValue)
                            {
                                // Flow ratio to full-flow capacity; for example, 1.5 over 1.2
                                // gives 1.25.
                                lzKanteEreignisErgebnis.Qmax_Qvoll = durchfluss / (kante as RohrDO).DurchflussVollfuellung.Value;
                            }
                        }
                    }

                    lzKanteEreignisErgebnis.HmaxOben = hoehenlageOben;
                    lzKanteEreignisErgebnis.Ereignis = ereignis.Nr;
                    lzKanteEreignisErgebnis.SchachtOben = kante.SchachtOben;
                    lzKanteEreignisErgebnis.UeberstauOben = lzKnotenOben.AktuellUeberstauVolumen > 0;
                    lzKanteEreignisErgebnis.UeberstauVolumen = lzKnotenOben.AktuellUeberstauVolumen;
                    lzKanteEreignisErgebnis.UeberstauDauer = lzKnotenOben.AktuellUeberstauDauer;
                    lzKanteEreignisErgebnis.EinstauDauer = lzKnotenOben.AktuellEinstauDauer;
                    lzKanteEreignisErgebnis.BagatellgrenzeUeberstau = lzKnotenOben.BagatellgrenzeUeberstau;
                    lzKanteEreignisErgebnis.SetCreated();
                    lzKanteEreignisErgebnis.ExportToResultDB(zielSystem.ReportDatabase);
                }

                // Weirs with positive flow get a record too, built from the edge's own volume and
                // duration columns, on the same record object.
                if (kante is WehrDO && durchfluss > 0)
                {
                    lzKanteEreignisErgebnis.Qmax = durchfluss;
                    lzKanteEreignisErgebnis.HmaxOben = hoehenlageOben;
                    lzKanteEreignisErgebnis.Ereignis = ereignis.Nr;
                    lzKanteEreignisErgebnis.SchachtOben = kante.SchachtOben;
                    lzKanteEreignisErgebnis.UeberstauOben = false;
                    lzKanteEreignisErgebnis.UeberstauVolumen = ueberstauvolumen;
                    lzKanteEreignisErgebnis.EinstauDauer = einstauDauer;
                    lzKanteEreignisErgebnis.SetCreated();
                    lzKanteEreignisErgebnis.ExportToResultDB(zielSystem.ReportDatabase);
                }
            }

            reader2.Close();

            if (bilanzBauwerkListe == null)
            {
                bilanzBauwerkListe = new Dictionary<string, LZBilanzBauwerk>();
            }

            // Overflow durations and volumes are summed per structure over all events. The total
            // volume is the basin overflow plus the plant overflow, and the throttle flow keeps
            // its maximum.
            reader2 = datenbank.ReadSelect("SELECT NAME, DAUERBECKENUEBERLAUF, DAUERKLAERUEBERLAUF, VOLUMENBECKENUEBERLAUF, VOLUMENKLAERUEBERLAUF, MAXDROSSELABFLUSS FROM BAUWERKMAX");

            while (reader2.Read())
            {
                string name = reader2.GetString(0);

                // A new structure starts with every counter at zero.
                if (!bilanzBauwerkListe.TryGetValue(name, out LZBilanzBauwerk ergebnisbilanzBauwerk))
                {
                    ergebnisbilanzBauwerk = new LZBilanzBauwerk();
                    ergebnisbilanzBauwerk.Bauwerk = name;
                    ergebnisbilanzBauwerk.DauerBeckenueberlauf = 0;
                    ergebnisbilanzBauwerk.DauerKlaerueberlauf = 0;
                    ergebnisbilanzBauwerk.DauerUeberlauf = 0;
                    ergebnisbilanzBauwerk.EreignisseBeckenueberlauf = 0;
                    ergebnisbilanzBauwerk.EreignisseKlaerueberlauf = 0;
                    ergebnisbilanzBauwerk.EreignisseUeberlauf = 0;
                    ergebnisbilanzBauwerk.KalendertageBeckenueberlauf = 0;
                    ergebnisbilanzBauwerk.KalendertageKlaerueberlauf = 0;
                    ergebnisbilanzBauwerk.KalendertageUeberlauf = 0;
                    ergebnisbilanzBauwerk.VolumenBeckenueberlauf = 0;
                    ergebnisbilanzBauwerk.VolumenKlaerueberlauf = 0;
                    ergebnisbilanzBauwerk.Volumen = 0;
                    ergebnisbilanzBauwerk.MaxDrosselabfluss = 0;
                    ergebnisbilanzBauwerk.KumEntlastungsvolumen = 0;
                    ergebnisbilanzBauwerk.KumBefestigteFlaeche = 0;

                    bilanzBauwerkListe.Add(name, ergebnisbilanzBauwerk);
                    ergebnisbilanzBauwerk.SetCreated();
                }

                ergebnisbilanzBauwerk.DauerBeckenueberlauf += reader2.GetDouble(1);
                ergebnisbilanzBauwerk.DauerKlaerueberlauf += reader2.GetDouble(2);
                double volbue = reader2.GetDouble(3);
                double volkue = reader2.GetDouble(4);
                ergebnisbilanzBauwerk.VolumenBeckenueberlauf += volbue;
                ergebnisbilanzBauwerk.VolumenKlaerueberlauf += volkue;
                ergebnisbilanzBauwerk.Volumen += volbue;
                ergebnisbilanzBauwerk.Volumen += volkue;
                double dro = reader2.GetDouble(5);

                if (dro > ergebnisbilanzBauwerk.MaxDrosselabfluss)
                {
                    ergebnisbilanzBauwerk.MaxDrosselabfluss = dro;
                }
            }

            reader2.Close();

            // Event counts and calendar days per category are added only to structures already
            // created from BAUWERKMAX; other categories are ignored.
            reader2 = datenbank.ReadSelect("SELECT BAUWERK, KATEGORIE, EREIGNISSE, KALENDERTAGE FROM EREIGNISBILANZHAEUFIGKEITBAUWERK");

            while (reader2.Read())
            {
                string name = reader2.GetString(0);

                if (bilanzBauwerkListe.TryGetValue(name, out LZBilanzBauwerk ergebnisbilanzBauwerk))
                {
                    switch ((EBauwerkEreignis)reader2.GetInt32(1))
                    {
                        case EBauwerkEreignis.Beckenueberlauf:
                            ergebnisbilanzBauwerk.EreignisseBeckenueberlauf += reader2.GetInt32(2);
                            ergebnisbilanzBauwerk.KalendertageBeckenueberlauf += reader2.GetInt32(3);
                            break;
                        case EBauwerkEreignis.Klaeranlagenueberlauf:
                            ergebnisbilanzBauwerk.EreignisseKlaerueberlauf += reader2.GetInt32(2);
                            ergebnisbilanzBauwerk.KalendertageKlaerueberlauf += reader2.GetInt32(3);
                            break;
                        case EBauwerkEreignis.ENTLASTUNG:
                            ergebnisbilanzBauwerk.EreignisseUeberlauf += reader2.GetInt32(2);
                            ergebnisbilanzBauwerk.KalendertageUeberlauf += reader2.GetInt32(3);
                            break;
                        default:
                            break;
                    }
                }
            }

            reader2.Close();

            reader2 = datenbank.ReadSelect("SELECT BAUWERK, KATEGORIE, DAUER, DROSSELABFLUSSENTLASTUNG, DROSSELABFLUSSENTLASTUNGSTART FROM EREIGNISBILANZBAUWERK");

            while (reader2.Read())
            {
                string name = reader2.GetString(0);

                if (bilanzBauwerkListe.TryGetValue(name, out LZBilanzBauwerk ergebnisbilanzBauwerk))
                {
                    // Only rows with category value 2 feed the duration and throttle sums. The
                    // throttle flow is weighted by duration here and divided by the total duration
                    // in SaveMaxwerte.
                    if (reader2.GetInt32(1) == 2)
                    {
                        double dauer = reader2.GetDouble(2);
                        ergebnisbilanzBauwerk.DauerUeberlauf += dauer;
                        ergebnisbilanzBauwerk.DrosselabflussEntlastung += reader2.GetDouble(3) * dauer;
                        ergebnisbilanzBauwerk.DrosselabflussEntlastungStart += reader2.GetDouble(4);
                    }
                }
            }

            reader2.Close();

            if (bilanzBauwerStoffListe == null)
            {
                bilanzBauwerStoffListe = new Dictionary<string, LZBilanzBauwerkStoff>();
            }

            // Loads per structure and substance, joined with the substance table to get the
            // mixing-ratio flag.
            reader2 = datenbank.ReadSelect($"SELECT BAUWERK, STOFF, FRACHTKLAERUEBERLAUF, FRACHTBECKENUEBERLAUF, ISTMISCHUNGSVERHAELTNISSTOFFGROESSE FROM BAUWERKSTOFFMAX JOIN STOFFGROESSE ON STOFFGROESSE.NAME = BAUWERKSTOFFMAX.STOFF");

            while (reader2.Read())
            {
                string bauwerkName = reader2.GetString(0);
                string stoffName = reader2.GetString(1);
                string bauwerkStoffName = LZBilanzBauwerkStoff.GetName(bauwerkName, stoffName);

                bool isMischungsverhaeltnisStoff = reader2.GetBoolean(4);

                // The throttle edges of the structure are queried again for every row.
                List<string> kantenDrosselabfluss = GetDrosselabflussKanten(datenbank, bauwerkName);

                if (!bilanzBauwerStoffListe.TryGetValue(bauwerkStoffName, out LZBilanzBauwerkStoff ergebnisbilanzBauwerk))
                {
                    ergebnisbilanzBauwerk = new LZBilanzBauwerkStoff();
                    ergebnisbilanzBauwerk.Bauwerk = bauwerkName;
                    ergebnisbilanzBauwerk.Stoff = stoffName;
                    ergebnisbilanzBauwerk.IsMischungsverhaeltnisStoff = isMischungsverhaeltnisStoff;
                    ergebnisbilanzBauwerk.Frachtsumme = 0;
                    ergebnisbilanzBauwerk.FrachtsummeBeckenueberlauf = 0;
                    ergebnisbilanzBauwerk.FrachtsummeKlaerueberlauf = 0;
                    ergebnisbilanzBauwerk.Konzentration = 0;
                    ergebnisbilanzBauwerk.KonzentrationBeckenueberlauf = 0;
                    ergebnisbilanzBauwerk.KonzentrationKlaerueberlauf = 0;
                    ergebnisbilanzBauwerk.KumTWKonzentrationDrosselabfluss = 0;
                    ergebnisbilanzBauwerk.KumEntlastungsfracht = 0;
                    bilanzBauwerStoffListe.Add(bauwerkStoffName, ergebnisbilanzBauwerk);
                    ergebnisbilanzBauwerk.SetCreated();
                }

                double frachtBeckenueberlauf = reader2.GetDouble(2);
                double frachtKlaerueberlauf = reader2.GetDouble(3);
                ergebnisbilanzBauwerk.FrachtsummeKlaerueberlauf += frachtBeckenueberlauf;
                ergebnisbilanzBauwerk.FrachtsummeBeckenueberlauf += frachtKlaerueberlauf;
                ergebnisbilanzBauwerk.Frachtsumme += frachtBeckenueberlauf;
                ergebnisbilanzBauwerk.Frachtsumme += frachtKlaerueberlauf;
                // Adds this event's flow-weighted dry weather concentration. SaveMaxwerte divides
                // the sum by the evaluated event count when the structure has no concentration of
                // its own.
                ergebnisbilanzBauwerk.KumTWKonzentrationDrosselabfluss += GetKumTWKonzentrationDrosselabfluss(datenbank, stoffName, kantenDrosselabfluss);
            }

            // Concentrations are recomputed from the running totals after each event, so after the
            // last event they cover all events. Each is load / volume × 1000, or 0 for zero
            // volume.
            foreach (KeyValuePair<string, LZBilanzBauwerkStoff> keyValuePair in bilanzBauwerStoffListe)
            {
                if (bilanzBauwerkListe.ContainsKey(keyValuePair.Value.Bauwerk))
                {
                    LZBilanzBauwerk ergebnisbilanzBauwerk = bilanzBauwerkListe[keyValuePair.Value.Bauwerk];
                    keyValuePair.Value.Konzentration = ergebnisbilanzBauwerk.Volumen > 0 ? keyValuePair.Value.Frachtsumme / ergebnisbilanzBauwerk.Volumen * 1000 : 0;
                    keyValuePair.Value.KonzentrationBeckenueberlauf = ergebnisbilanzBauwerk.VolumenBeckenueberlauf > 0 ? keyValuePair.Value.FrachtsummeBeckenueberlauf / ergebnisbilanzBauwerk.VolumenBeckenueberlauf * 1000 : 0;
                    keyValuePair.Value.KonzentrationKlaerueberlauf = ergebnisbilanzBauwerk.VolumenKlaerueberlauf > 0 ? keyValuePair.Value.FrachtsummeKlaerueberlauf / ergebnisbilanzBauwerk.VolumenKlaerueberlauf * 1000 : 0;
                }
            }

            reader2.Close();

            // Mischungsverhältnis Bauwerke berechnen
            TeilereignisauswertungBauwerkeMischungsverhaeltnis(datenbank, reader2);

            if (ereignisbilanzListe == null)
            {
                ereignisbilanzListe = new Dictionary<string, LZEreignisbilanz>();
            }

            reader2 = datenbank.ReadSelect("SELECT KANTE, EREIGNISSE, KALENDERTAGE FROM EREIGNISBILANZHAEUFIGKEIT");

            while (reader2.Read())
            {
                string modellKante = reader2.GetString(0);

                // Edge balances are created from the frequency table; the volume table below only
                // adds to edges already present.
                if (!ereignisbilanzListe.TryGetValue(modellKante, out LZEreignisbilanz ergebnisbilanzKante))
                {
                    ergebnisbilanzKante = new LZEreignisbilanz();
                    ergebnisbilanzKante.Ereignisse = 0;
                    ergebnisbilanzKante.Kalendertage = 0;
                    ergebnisbilanzKante.Volumen = 0;
                    ergebnisbilanzKante.Kante = modellKante;
                    ergebnisbilanzKante.Dauer = 0;
                    ereignisbilanzListe.Add(modellKante, ergebnisbilanzKante);
                    ergebnisbilanzKante.SetCreated();
                }

                ergebnisbilanzKante.Ereignisse += reader2.GetInt32(1);
                ergebnisbilanzKante.Kalendertage += reader2.GetInt32(2);
            }

            reader2.Close();

            reader2 = datenbank.ReadSelect("SELECT KANTE, VOLUMEN, DAUER FROM EREIGNISBILANZ");

            while (reader2.Read())
            {
                string modellKante = reader2.GetString(0);

                if (ereignisbilanzListe.TryGetValue(modellKante, out LZEreignisbilanz ergebnisbilanzKante))
                {
                    ergebnisbilanzKante.Volumen += reader2.GetDouble(1);
                    ergebnisbilanzKante.Dauer += reader2.GetDouble(2);
                }
            }

            reader2.Close();

            if (ereignisbilanzListeStoff == null)
            {
                ereignisbilanzListeStoff = new Dictionary<string, LZEreignisbilanzStoff>();
            }

            reader2 = datenbank.ReadSelect("SELECT EREIGNISBILANZSTOFF.KANTE, EREIGNISBILANZSTOFF.STOFF, EREIGNISBILANZSTOFF.MASSE, STOFFGROESSE.ISTMISCHUNGSVERHAELTNISSTOFFGROESSE FROM EREIGNISBILANZSTOFF JOIN STOFFGROESSE ON STOFFGROESSE.NAME = EREIGNISBILANZSTOFF.STOFF ");

            while (reader2.Read())
            {
                string kante = reader2.GetString(0);
                string stoff = reader2.GetString(1);
                // Key of the form edge-substance, so each pair of edge and substance sums on its
                // own.
                string kanteStoff = kante + "-" + stoff;
                bool istMischverhaeltnisStoff = reader2.GetBoolean(3);

                if (!ereignisbilanzListeStoff.TryGetValue(kanteStoff, out LZEreignisbilanzStoff ergebnisbilanzKante))
                {
                    ergebnisbilanzKante = new LZEreignisbilanzStoff();
                    ergebnisbilanzKante.Kante = kante;
                    ergebnisbilanzKante.Stoff = stoff;
                    ergebnisbilanzKante.Masse = 0;
                    ergebnisbilanzKante.IsMischungsverhaeltnisStoff = istMischverhaeltnisStoff;

                    ereignisbilanzListeStoff.Add(kanteStoff, ergebnisbilanzKante);
                    ergebnisbilanzKante.SetCreated();
                }

                ergebnisbilanzKante.Masse += reader2.GetDouble(2);
            }

            // Edge concentration = summed mass / summed edge volume × 1000. It is recomputed after
            // each event for edges that have a balance entry.
            foreach (KeyValuePair<string, LZEreignisbilanzStoff> valuePair in ereignisbilanzListeStoff)
            {
                if (ereignisbilanzListe.ContainsKey(valuePair.Value.Kante))
                {
                    double volumen = ereignisbilanzListe[valuePair.Value.Kante].Volumen;
                    valuePair.Value.Konzentration = valuePair.Value.Masse / volumen * 1000;
                }
            }

            reader2.Close();

            // Plant overflows and rain water treatment volumes are read last. The event balance is
            // exported only when every table of the event was read.
            EreignisauswertungHE_EntlastungStoffEntlastungVolumen(datenbank);

            EreignisauswertungHE_Regenwasserbehandlung(datenbank, ereignis.Nr);

            ergebnisbilanz.ExportToResultDB(zielSystem.ReportDatabase);

            return true;
        }

        /// <summary>
        /// Returns the dry-weather-flow-weighted mean concentration of one substance over the given
        /// throttle edges. It first sums their dry weather flows, then adds flow / total ×
        /// concentration for each edge. For example, flows 2 and 6 with concentrations 100 and 300
        /// give 25 + 225 = 250. A total of 0 yields 0.
        /// </summary>
        private double GetKumTWKonzentrationDrosselabfluss(DirectDatabase datenbank, string stoff, List<string> drosselabflussKanten)
        {
            double gesamtKonzentrationDrosselabfluss = 0;
            double gesamtDrosselabfluss = 0;

            // Builds the quoted, comma-separated name list for the IN clauses, with quotes escaped
            // by SqlText.
            string drosselabflussKantenCommaSeparated = string.Join(",", drosselabflussKanten.Select(k => "'" + SqlText(k) + "'"));

            // With model output in the result database, the dry weather flows come from the
            // element tables, combined with UNION. Otherwise they come from LAU_MAX_EL.
            string sql = lzpar.ModelOutputToResult
                ? $"SELECT COALESCE(SUM(DurchflussTrocken), 0) FROM (SELECT Name, DurchflussTrocken FROM Rohr WHERE Name IN({drosselabflussKantenCommaSeparated}) UNION SELECT Name, DurchflussTrocken FROM HRegler WHERE Name IN({drosselabflussKantenCommaSeparated}) UNION SELECT Name, DurchflussTrocken FROM QRegler WHERE Name IN({drosselabflussKantenCommaSeparated}) UNION SELECT Name, DurchflussTrocken FROM Pumpe WHERE Name IN({drosselabflussKantenCommaSeparated}) UNION SELECT Name, DurchflussTrocken FROM Wehr WHERE Name IN({drosselabflussKantenCommaSeparated}) UNION SELECT Name, DurchflussTrocken FROM GrundSeitenauslass WHERE Name IN({drosselabflussKantenCommaSeparated}) UNION SELECT Name, DurchflussTrocken FROM Schieber WHERE Name IN({drosselabflussKantenCommaSeparated}))"
                : $"SELECT COALESCE(SUM(DurchflussTrocken), 0) FROM (SELECT Kante, DurchflussTrocken FROM LAU_MAX_EL WHERE Kante IN({drosselabflussKantenCommaSeparated}))";

            var reader = datenbank.ReadSelect(sql);

            if (reader.Read())
            {
                gesamtDrosselabfluss = reader.GetDouble(0);
            }

            reader.Close();

            string stoffSql = SqlText(stoff);

            foreach (var kante in drosselabflussKanten)
            {
                string kanteSql = SqlText(kante);

                // One query per edge, returning its concentration rows for this substance, each
                // paired with the edge's dry weather flow.
                var reader2 = datenbank.ReadSelect(lzpar.ModelOutputToResult
                    ? $"SELECT TROCKENWETTER_STOFF_EL.Konzentration, DurchflussTrocken FROM TROCKENWETTER_STOFF_EL JOIN(SELECT Name, DurchflussTrocken FROM Rohr WHERE Name = '{kanteSql}' UNION SELECT Name, DurchflussTrocken FROM HRegler WHERE Name = '{kanteSql}' UNION SELECT Name, DurchflussTrocken FROM QRegler WHERE Name = '{kanteSql}' UNION SELECT Name, DurchflussTrocken FROM Pumpe WHERE Name = '{kanteSql}' UNION SELECT Name, DurchflussTrocken FROM Wehr WHERE Name = '{kanteSql}' UNION SELECT Name, DurchflussTrocken FROM GrundSeitenauslass WHERE Name = '{kanteSql}' UNION SELECT Name, DurchflussTrocken FROM Schieber WHERE Name = '{kanteSql}') Durchfluesse ON TROCKENWETTER_STOFF_EL.Kante = Durchfluesse.Name WHERE STOFF = '{stoffSql}'"
                    : $"SELECT TROCKENWETTER_STOFF_EL.Konzentration, DurchflussTrocken FROM TROCKENWETTER_STOFF_EL JOIN(SELECT Kante, DurchflussTrocken FROM LAU_MAX_EL WHERE Kante = '{kanteSql}') Durchfluesse ON TROCKENWETTER_STOFF_EL.Kante = Durchfluesse.Kante WHERE STOFF = '{stoffSql}'");

                while (reader2.Read())
                {
                    double konzentration = reader2.GetDouble(0);
                    double durchfluss = reader2.GetDouble(1);

                    if (Math.Abs(gesamtDrosselabfluss) > 0)
                    {
                        gesamtKonzentrationDrosselabfluss += durchfluss / gesamtDrosselabfluss * konzentration;
                    }
                }

                reader2.Close();
            }

            return gesamtKonzentrationDrosselabfluss;
        }

        /// <summary>
        /// Lists the edges that BAUWERKKANTE links to the structure with category 2. They are read
        /// from the result database or from the attached model database.
        /// </summary>
        private List<string> GetDrosselabflussKanten(DirectDatabase datenbank, string bauwerkName)
        {
            DbDataReader reader3 = datenbank.ReadSelect(lzpar.ModelOutputToResult ? $"SELECT KANTE FROM BAUWERKKANTE WHERE KATEGORIE = {2} AND BAUWERK = '{SqlText(bauwerkName)}'" : $"SELECT KANTE FROM {ModelDBSchema}BAUWERKKANTE WHERE KATEGORIE = {2} AND BAUWERK = '{SqlText(bauwerkName)}'");

            List<string> kanten = new();

            while (reader3.Read())
            {
                kanten.Add(reader3.GetString(0));
            }

            reader3.Close();

            return kanten;
        }

        /// <summary>
        /// Creates one maximum-value entry per rain water treatment element on first sight, typed
        /// from the TYP column. It then adds one diagram row per element for this event.
        /// </summary>
        private void EreignisauswertungHE_Regenwasserbehandlung(DirectDatabase datenbank, int ereignis)
        {
            if (lzMaxWertRwbListe == null)
            {
                lzMaxWertRwbListe = new Dictionary<string, LZMaxWertRWB>();
            }

            DbDataReader reader2 = datenbank.ReadSelect(lzpar.ModelOutputToResult ? "SELECT NAME, TYP, MAXVOLUMEN FROM REGENWASSERBEHANDLUNG" : "SELECT NAME, TYP, LAU_MAX_S.MAXVOLUMEN FROM " + ModelDBSchema + "REGENWASSERBEHANDLUNG inner join LAU_MAX_S on " + ModelDBSchema + "REGENWASSERBEHANDLUNG.NAME = LAU_MAX_S.KNOTEN");

            while (reader2.Read())
            {
                string name = reader2.GetString(0);

                if (!lzMaxWertRwbListe.TryGetValue(name, out LZMaxWertRWB lzMaxWert))
                {
                    lzMaxWert = new LZMaxWertRWB();
                    lzMaxWert.Name = name;

                    int typint = reader2.GetInt32(1);
                    try
                    {
                        lzMaxWert.Typ = (ERegenwasserbehandlungTyp)typint;
                    }
                    catch (Exception)
                    {
                    }

                    lzMaxWertRwbListe.Add(name, lzMaxWert);
                }

                double volumen = reader2.GetDouble(2);

                LangzeitRwbDiagramm diagramm = new LangzeitRwbDiagramm();
                diagramm.Name = name;
                diagramm.Volumen = volumen;
                diagramm.Ereignis = ereignis;
                rwbDiagrammListe.Add(diagramm);
            }

            reader2.Close();
        }

        /// <summary>
        /// Adds this event's plant overflow loads and volumes to the running totals; rows of other
        /// structures are skipped.
        /// </summary>
        private void EreignisauswertungHE_EntlastungStoffEntlastungVolumen(DirectDatabase datenbank)
        {
            if (entlastungStoffListe == null)
            {
                entlastungStoffListe = new Dictionary<string, EntlastungStoff>();
            }

            DbDataReader reader2 = datenbank.ReadSelect("SELECT BAUWERK, ENTLASTUNGSFRACHT, STOFF FROM ENTLASTUNGSTOFF");

            while (reader2.Read())
            {
                string bauwerkname = reader2.GetString(0);

                // nur KA berücksichtigen
                if (!klaeranlagen.Contains(bauwerkname))
                {
                    continue;
                }

                double masse = reader2.GetDouble(1);
                string stoff = reader2.GetString(2);
                // Key of the form structure|substance, so the loads of each substance are summed
                // separately per plant.
                string key = bauwerkname + "|" + stoff;

                EntlastungStoff es;

                if (entlastungStoffListe.ContainsKey(key))
                {
                    es = entlastungStoffListe[key];
                    es.Entlastungsfracht += masse;
                }
                else
                {
                    es = new EntlastungStoff();
                    es.Bauwerk = bauwerkname;
                    es.Entlastungsfracht = masse;
                    es.Stoff = stoff;
                    entlastungStoffListe.Add(key, es);
                    es.SetCreated();
                }
            }

            reader2.Close();

            if (entlastungVolumenListe == null)
            {
                entlastungVolumenListe = new Dictionary<string, EntlastungVolumen>();
            }

            reader2 = datenbank.ReadSelect("SELECT BAUWERK, ENTLASTUNGSVOLUMEN FROM ENTLASTUNGVOLUMEN");

            while (reader2.Read())
            {
                string bauwerkname = reader2.GetString(0);

                // nur KA berücksichtigen
                if (!klaeranlagen.Contains(bauwerkname))
                {
                    continue;
                }

                double volumen = reader2.GetDouble(1);

                if (entlastungVolumenListe.ContainsKey(bauwerkname))
                {
                    EntlastungVolumen ev = entlastungVolumenListe[bauwerkname];
                    ev.Entlastungsvolumen += volumen;
                }
                else
                {
                    EntlastungVolumen ev = new EntlastungVolumen();
                    ev.Bauwerk = bauwerkname;
                    ev.Entlastungsvolumen = volumen;
                    entlastungVolumenListe.Add(bauwerkname, ev);
                    ev.SetCreated();
                    // A new volume entry is also exported when it is created.
                    ev.ExportToResultDB(zielSystem.ReportDatabase);
                }
            }

            reader2.Close();
        }

        /// <summary>
        /// Adds three per-structure sums for this event: net rain volume of pipes, outer-area flow
        /// of shafts, and surface loads per substance of pipes. Each is attributed to a structure
        /// through a group assignment whose group is the structure's EinzugsgebietRef. Only
        /// existing balance entries receive values, and the reader parameter is replaced by each
        /// query.
        /// </summary>
        private void TeilereignisauswertungBauwerkeMischungsverhaeltnis(DirectDatabase datenbank, DbDataReader reader)
        {
            if (bilanzBauwerkListe == null)
            {
                bilanzBauwerkListe = new Dictionary<string, LZBilanzBauwerk>();
            }

            reader = datenbank.ReadSelect(lzpar.ModelOutputToResult ? "SELECT BAUWERK.NAME, SUM(WBH.VOLNETTOREGEN) FROM WASSERBILANZHALTUNG WBH INNER JOIN ROHR ON WBH.NAME = ROHR.NAME INNER JOIN GRUPPENZUORDNUNG GZ ON ROHR.ID = GZ.ELEMENTREF INNER JOIN BAUWERK ON BAUWERK.EINZUGSGEBIETREF = GZ.GRUPPEREF GROUP BY BAUWERK.NAME" : "SELECT " + ModelDBSchema + "BAUWERK.NAME, SUM(WBH.VOLNETTOREGEN) FROM WASSERBILANZHALTUNG WBH INNER JOIN " + ModelDBSchema + "ROHR ON WBH.NAME = " + ModelDBSchema + "ROHR.NAME INNER JOIN " + ModelDBSchema + "GRUPPENZUORDNUNG GZ ON " + ModelDBSchema + "ROHR.ID = GZ.ELEMENTREF INNER JOIN " + ModelDBSchema + "BAUWERK ON " + ModelDBSchema + "BAUWERK.EINZUGSGEBIETREF = GZ.GRUPPEREF GROUP BY " + ModelDBSchema + "BAUWERK.NAME");

            while (reader.Read())
            {
                // Rows without a structure name are skipped.
                if (!reader.IsDBNull(0))
                {
                    string bauwerkName = reader.GetString(0);

                    if (bilanzBauwerkListe.TryGetValue(bauwerkName, out LZBilanzBauwerk ergebnisbilanzBauwerk))
                    {
                        ergebnisbilanzBauwerk.SummeAbflussVolumenFlaechen += reader.GetDouble(1);
                    }
                }
            }

            reader.Close();
            reader = datenbank.ReadSelect(lzpar.ModelOutputToResult ? "SELECT BAUWERK.NAME, SUM(AG.ABFLUSS) FROM AUSSENGEBIET AG INNER JOIN SCHACHT S ON AG.SCHACHTREF = S.ID INNER JOIN GRUPPENZUORDNUNG GZ ON S.ID = GZ.ELEMENTREF JOIN BAUWERK ON BAUWERK.EINZUGSGEBIETREF = GZ.GRUPPEREF GROUP BY BAUWERK.NAME" : "SELECT B.NAME, SUM(AG.ABFLUSS) FROM AUSSENGEBIET AG INNER JOIN " + ModelDBSchema + "SCHACHT S ON AG.SCHACHTREF = S.ID INNER JOIN " + ModelDBSchema + "GRUPPENZUORDNUNG GZ ON S.ID = GZ.ELEMENTREF JOIN " + ModelDBSchema + "BAUWERK B ON B.EINZUGSGEBIETREF = GZ.GRUPPEREF GROUP BY B.NAME");

            while (reader.Read())
            {
                if (!reader.IsDBNull(0))
                {
                    string bauwerkName = reader.GetString(0);

                    if (bilanzBauwerkListe.TryGetValue(bauwerkName, out LZBilanzBauwerk ergebnisbilanzBauwerk))
                    {
                        ergebnisbilanzBauwerk.SummeAbflussVolumenAussengebiete += reader.GetDouble(1);
                    }
                }
            }

            reader.Close();

            if (bilanzBauwerStoffListe == null)
            {
                bilanzBauwerStoffListe = new Dictionary<string, LZBilanzBauwerkStoff>();
            }

            reader = datenbank.ReadSelect(lzpar.ModelOutputToResult ? "SELECT BAUWERK.NAME, F.STOFFGROESSE, SUM(F.GESAMTFRACHT) FROM FRACHTABFLUSSOBERFLAECHE F INNER JOIN ROHR ON F.ROHR = ROHR.NAME INNER JOIN GRUPPENZUORDNUNG GZ ON ROHR.ID = GZ.ELEMENTREF INNER JOIN BAUWERK ON BAUWERK.EINZUGSGEBIETREF = GZ.GRUPPEREF GROUP BY BAUWERK.NAME, F.STOFFGROESSE" : "SELECT " + ModelDBSchema + "BAUWERK.NAME, F.STOFFGROESSE, SUM(F.GESAMTFRACHT) FROM FRACHTABFLUSSOBERFLAECHE F INNER JOIN " + ModelDBSchema + "ROHR ON F.ROHR = " + ModelDBSchema + "ROHR.NAME INNER JOIN " + ModelDBSchema + "GRUPPENZUORDNUNG GZ ON " + ModelDBSchema + "ROHR.ID = GZ.ELEMENTREF INNER JOIN " + ModelDBSchema + "BAUWERK ON " + ModelDBSchema + "BAUWERK.EINZUGSGEBIETREF = GZ.GRUPPEREF GROUP BY " + ModelDBSchema + "BAUWERK.NAME, F.STOFFGROESSE");

            while (reader.Read())
            {
                if (!reader.IsDBNull(0) && !reader.IsDBNull(1))
                {
                    string bauwerkName = reader.GetString(0);
                    string stoffName = reader.GetString(1);
                    string bauwerkStoffName = LZBilanzBauwerkStoff.GetName(bauwerkName, stoffName);

                    if (bilanzBauwerStoffListe.TryGetValue(bauwerkStoffName, out LZBilanzBauwerkStoff ergebnisbilanzBauwerk))
                    {
                        ergebnisbilanzBauwerk.SummeFrachtAbflussFlaechen += reader.GetDouble(2);
                    }
                }
            }

            reader.Close();
        }

        /// <summary>
        /// Langzeitauswertung: Analyse eines Ereignisses
        /// </summary>
        /// <param name="datenbank">Name der Ergebnisdatenbank</param>
        /// <param name="ereignis">Ereignis</param>
        private bool EreignisauswertungZebev(DirectDatabase datenbank, LangzeitEreignisseDO ereignis)
        {
            // knotenliste is created but not filled here; BilanzZebev builds its node results from
            // the target system.
            if (knotenliste == null)
            {
                knotenliste = new Dictionary<KnotenDO, LangzeitKnoten>();
            }

            LangzeitErgebnis ergebnisbilanz = new LangzeitErgebnis();
            ergebnisbilanz.Ereignis = ereignis.Nr;
            // Same encoding as in the HE reader: for example, Nr 34 gives row 2 and slot 3.
            int massgeblicheZeile = ereignis.Nr / 10 - 1;
            int indexWkz = ereignis.Nr % 10 - 1;

            DbDataReader reader2 = datenbank.ReadSelect("SELECT KANTE, DURCHFLUSS FROM LAU_MAX_EL");

            while (reader2.Read())
            {
                string kantenname = reader2.GetString(0);
                double durchfluss = reader2.GetDouble(1);

                // Every edge must exist in the target system, otherwise the event aborts.
                KanteDO kante = zielSystem.GetByName<KanteDO>(kantenname);

                if (kante == null)
                {
                    meldungen.Add(string.Format(Properties.Resources.KanteNichtVorhanden, kantenname));
                    reader2.Close();
                    return false;
                }

                LangzeitKante zebevKanteErgebnis;

                // The first event that contains an edge creates its record with row, length and
                // full-flow capacity. Non-pipes get row −2 and never fill a slot.
                if (kanteListe.ContainsKey(kantenname))
                {
                    zebevKanteErgebnis = kanteListe[kantenname];
                }
                else
                {
                    zebevKanteErgebnis = new LangzeitKante();
                    zebevKanteErgebnis.Kante = kantenname;

                    if (kante is RohrDO)
                    {
                        zebevKanteErgebnis.Zeile = LangzeitZustandsklasse.MassgeblicheZeileZebev((kante as RohrDO).HaltungLangzeitExt_RegenspendeHaeufigkeit);
                        zebevKanteErgebnis.Laenge = (kante as RohrDO).Laenge;

                        if ((kante as RohrDO).DurchflussVollfuellung.HasValue)
                        {
                            zebevKanteErgebnis.Qvoll = (kante as RohrDO).DurchflussVollfuellung.Value;
                        }
                    }
                    else
                    {
                        zebevKanteErgebnis.Zeile = -2;
                    }

                    zebevKanteErgebnis.SchachtOben = kante.SchachtOben;

                    kanteListe.Add(kantenname, zebevKanteErgebnis); // kante definiert sich ausschließlich durch ihren Namen
                }

                // The peak flow goes into the event's slot only when the rows match; BilanzZebev
                // compares the five slots with Qvoll.
                if (zebevKanteErgebnis.Zeile == massgeblicheZeile)
                {
                    switch (indexWkz)
                    {
                        case 0:
                            zebevKanteErgebnis.MaxDurchfluss0 = durchfluss;
                            break;
                        case 1:
                            zebevKanteErgebnis.MaxDurchfluss1 = durchfluss;
                            break;
                        case 2:
                            zebevKanteErgebnis.MaxDurchfluss2 = durchfluss;
                            break;
                        case 3:
                            zebevKanteErgebnis.MaxDurchfluss3 = durchfluss;
                            break;
                        case 4:
                            zebevKanteErgebnis.MaxDurchfluss4 = durchfluss;
                            break;
                        default:
                            break;
                    }
                }
            }

            reader2.Close();

            // The ZEBEV event balance carries only the event number.
            ergebnisbilanz.ExportToResultDB(zielSystem.ReportDatabase);

            return true;
        }

    }
}

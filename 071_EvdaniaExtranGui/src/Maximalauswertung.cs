/*
 * Combines the results of several calculation runs, each in its own result database, into one new
 * report database. Start checks the first source, builds the target from it and loads its values
 * as the baseline into dictionaries keyed by element name. Each NextFile call reads one more
 * source and folds its values into those entries with the chosen Vergleichsfunktion. The Funktion
 * overloads report through the shared changed flag whether the incoming value won, which decides
 * whether timestamps and run names are carried over. Callers must call Start once, then NextFile
 * until it returns false; that last call writes everything and closes the manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Database;
using Evdania.Extran.Gui.Properties;
using Evdania.Viewer;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.IO.Logger;

namespace Evdania.Extran.Gui
{
    /// <summary>
    /// Holds the running aggregate between calls. The dictionaries, bilanz and stoffListe fill up
    /// during Start and each NextFile, and the combined element values are written only on the
    /// final NextFile call, so one instance serves one merge from start to finish.
    /// </summary>
    public class Maximalauswertung : IMaximalauswertung
    {
        #region class
        /// <summary>
        /// Running result for one edge. Maximum holds the combined values and Rechenlauf records,
        /// per tracked quantity, the run that last supplied it. GeschwindigkeitTrocken is the
        /// combined dry-weather velocity of a RohrDO. Kante is the edge object from the first file;
        /// it receives the combined dry-weather values and is exported at the end.
        /// </summary>
        private class MaxKanteInfo
        {
            public KanteMax Maximum;
            public KanteMaxDB Rechenlauf;
            public double GeschwindigkeitTrocken;
            public KanteDO Kante;
        }

        /// <summary>
        /// Running result for one node. The nullable volume and dry-weather fields are filled from
        /// the node object only for matching object types. MaximumStoff is created lazily and keyed
        /// by substance name. SecondValue is set once a later file contained the same node.
        /// </summary>
        private class MaxKnotenInfo
        {
            public KnotenMax Maximum;
            public KnotenMaxDB Rechenlauf;
            public Dictionary<string, KnotenStoffMax> MaximumStoff;
            public double? MaxVolumen;
            public double? VolumenTrocken;
            public double? WasserstandTrocken;
            public double Verdunstungsverlust;
            public double Versickerungsverlust;
            public KnotenDO Knoten;
            public bool SecondValue;
        }

        /// <summary>
        /// Running result for one structure. MaximumStoff is keyed by substance name and created
        /// only when a substance row arrives. SecondValue marks that a later file had the structure
        /// too, which CheckSecondValueBauwerke reads under Differenz.
        /// </summary>
        private class MaxBauwerkInfo
        {
            public BauwerkMax Maximum;
            public Dictionary<string, BauwerkStoffMax> MaximumStoff;
            public bool SecondValue;
        }

        /// <summary>
        /// Node deviation values together with the run names that supplied them. If no later file
        /// contains the node, SecondValue stays false and the values are replaced by
        /// NegativeInfinity under Differenz.
        /// </summary>
        private class AbweichungKnotenInfo
        {
            public AbweichungKnoten Abweichung;
            public KnotenAbweichungDB Rechenlauf;
            public bool SecondValue;
        }

        /// <summary>
        /// Edge deviation values with their run names. Unlike the node variant, this also tracks
        /// Volumendifferenz, and all three measures are reset when SecondValue stays false under
        /// Differenz.
        /// </summary>
        private class AbweichungKanteInfo
        {
            public AbweichungKante Abweichung;
            public KanteAbweichungDB Rechenlauf;
            public bool SecondValue;
        }

        #endregion
        #region Member
        /// <summary>
        /// Path of the target database. Start throws if this path also appears among the sources,
        /// so a source is never overwritten by the merge result.
        /// </summary>
        private string newFile;
        /// <summary>
        /// Program name that every source's prog info must list. A source without a matching entry
        /// is rejected with InvalidDataException, both in GetSourceIdbf and in ReadMaxValues.
        /// </summary>
        private string program;
        /// <summary>
        /// Ordered source list. files[0] is read as the baseline in Start, and the rest are read
        /// one per NextFile call in list order.
        /// </summary>
        private List<string> files;
        /// <summary>
        /// Position of the next file NextFile reads. Start sets it to 1 because files[0] is already
        /// consumed; when it reaches files.Count, the next call exports instead of reading.
        /// </summary>
        private int index;
        /// <summary>
        /// Comparison mode used by every Funktion call. It also decides whether run names are
        /// exported and whether flows are compared by magnitude.
        /// </summary>
        private Vergleichsfunktion funktion;
        /// <summary>
        /// Substance totals. Start fills this from the target system; if it is still null or empty,
        /// ReadMaxValues replaces it with the list from the first later file that has node
        /// substance rows.
        /// </summary>
        private List<StoffgroesseDO> stoffListe;
        /// <summary>
        /// First ExtranBilanz record of the first file. It stays null if that file has none, and
        /// then no later balance is combined or exported.
        /// </summary>
        private ExtranBilanz bilanz;
        /// <summary>
        /// Side channel of the comparison helpers. Funktion clears it, and Max, Min, Diff and Sum
        /// set it when the incoming non-null value a wins or enters the result. The caller reads it
        /// right after the call to decide whether to copy a timestamp or a run name. It reflects
        /// only the most recent comparison, so each read must stay directly after its Funktion
        /// call.
        /// </summary>
        private bool changed;

        /// <summary>
        /// Owns the target ExtranSystem and its report database. It is closed on the final NextFile
        /// call, or early when ReadMaxValues rejects a source.
        /// </summary>
        private ExtranIOManager manager = new ExtranIOManager();

        /// <summary>
        /// Keyed by edge name from the first file. Later files only update names already present in
        /// these five dictionaries, so the first file decides which elements appear in the result.
        /// </summary>
        private Dictionary<string, MaxKanteInfo> dictKanten = new Dictionary<string, MaxKanteInfo>();
        private Dictionary<string, MaxKnotenInfo> dictKnoten = new Dictionary<string, MaxKnotenInfo>();
        private Dictionary<string, MaxBauwerkInfo> dictBauwerke = new Dictionary<string, MaxBauwerkInfo>();
        private Dictionary<string, AbweichungKanteInfo> dictAbweichungKante = new Dictionary<string, AbweichungKanteInfo>();
        private Dictionary<string, AbweichungKnotenInfo> dictAbweichungKnoten = new Dictionary<string, AbweichungKnotenInfo>();

        public ExtranIOManager Manager => manager;

        #endregion
        #region Functions Interface

        // interne Funktionen
        private double? Funktion(double? a, double? b)
        {
                     // Dispatches on funktion, with a as the value from the file being read and b
                     // as the combined value so far. changed is cleared first, so a branch that
                     // does not set it reports no change. Maximum and MaximumStoff share Max, and
                     // an unknown mode yields null. Example with Minimum: a = 2.5 and b = 4.0 give
                     // 2.5 with changed = true.
                     changed = false;
            switch (funktion)
            {
                case Vergleichsfunktion.Maximum:
                case Vergleichsfunktion.MaximumStoff:
                    return Max(a, b);
                case Vergleichsfunktion.Minimum:
                    return Min(a, b);
                case Vergleichsfunktion.Differenz:
                    return Diff(a, b);
                case Vergleichsfunktion.Summe:
                    return Sum(a, b); 
                default:
                    return null;
            }
        }

        private int? Funktion(int? a, int? b)
        {
                     // Same dispatch and argument order for nullable integers, such as counts; an
                     // unknown mode yields null.
                     changed = false;
            switch (funktion)
            {
                case Vergleichsfunktion.Maximum:
                case Vergleichsfunktion.MaximumStoff:
                    return Max(a, b);
                case Vergleichsfunktion.Minimum:
                    return Min(a, b);
                case Vergleichsfunktion.Differenz:
                    return Diff(a, b);
                case Vergleichsfunktion.Summe:
                    return Sum(a, b);
                default:
                    return null;
            }
        }

        private double Funktion(double a, double b)
        {
                     // Non-nullable variant. An unknown mode returns 0 rather than keeping b, so
                     // the stored value would be replaced by 0.
                     changed = false;
            switch (funktion)
            {
                case Vergleichsfunktion.Maximum:
                case Vergleichsfunktion.MaximumStoff:
                    return Max(a, b);
                case Vergleichsfunktion.Minimum:
                    return Min(a, b);
                case Vergleichsfunktion.Differenz:
                    return Diff(a, b);
                case Vergleichsfunktion.Summe:
                    return Sum(a, b);
                default:
                    return 0;
            }
        }
        private int Funktion(int a, int b)
        {
                     // Integer counterpart of the overload above, with the same argument order and
                     // 0 for an unknown mode.
                     changed = false;
            switch (funktion)
            {
                case Vergleichsfunktion.Maximum:
                case Vergleichsfunktion.MaximumStoff:
                    return Max(a, b);
                case Vergleichsfunktion.Minimum:
                    return Min(a, b);
                case Vergleichsfunktion.Differenz:
                    return Diff(a, b);
                case Vergleichsfunktion.Summe:
                    return Sum(a, b);
                default:
                    return 0;
            }
        }

        private DateTime? Funktion(DateTime? a, DateTime? b)
        {
                     // Timestamps can be picked by Max and Min, but Diff and Sum return null.
                     // Under Differenz or Summe, every value combined through this overload
                     // therefore becomes null.
                     changed = false;
            switch (funktion)
            {
                case Vergleichsfunktion.Maximum:
                case Vergleichsfunktion.MaximumStoff:
                    return Max(a, b);
                case Vergleichsfunktion.Minimum:
                    return Min(a, b);
                case Vergleichsfunktion.Differenz:
                    return Diff(a, b);
                case Vergleichsfunktion.Summe:
                    return Sum(a, b);
                default:
                    return null;
            }
        }


        #endregion

        #region Max
        private double? Max(double? a, double? b)
        {
                     // Null means no value, so a present value beats a missing one. When both are
                     // present, only a strictly greater a wins and sets changed; a tie keeps b and
                     // leaves changed as it was. Examples: (7, 5) gives 7 with changed, (null, 5)
                     // gives 5, and (3, null) gives 3 with changed.
                     if (a != null)
            {
                if (b != null)
                {
                    if (a > b)
                    {
                                     changed = true;
                        return a;
                    }
                    else
                        return b;
                }
                             changed = true;
                return a;
            }
            else
            {
                if (b != null)
                    return b;
                else
                    return a;
            }
        }

        private int? Max(int? a, int? b)
        {
                     // Same null and tie rules as the double? version, applied to integers.
                     if (a != null)
            {
                if (b != null)
                {
                    if (a > b)
                    {
                                     changed = true;
                        return a;
                    }
                    else
                        return b;
                }
                             changed = true;
                return a;
            }
            else
            {
                if (b != null)
                    return b;
                else
                    return a;
            }
        }

        private double Max(double a, double b)
        {
                     // Unlike the nullable versions, this clears changed itself when b is kept, so
                     // its result never depends on an earlier value of the flag. (2, 2) keeps b
                     // and reports no change.
                     if (a > b)
            {
                             changed = true;
                return a;

            }
                     changed = false;
            return b;
        }

        private int Max(int a, int b)
        {
                     // Integer counterpart: a strictly greater a wins and sets changed; otherwise
                     // b is kept and changed cleared.
                     if (a > b)
            {
                             changed = true;
                return a;

            }
                     changed = false;
            return b;
        }

        private DateTime? Max(DateTime? a, DateTime? b)
        {
                     // The later time wins, under the same null rules as the numeric versions; a
                     // is taken only when it is strictly later than b.
                     if (a != null)
            {
                if (b != null)
                {
                    if (a > b)
                    {
                                     changed = true;
                        return a;
                    }
                    else
                        return b;
                }
                             changed = true;
                return a;
            }
            else
            {
                if (b != null)
                    return b;
                else
                    return a;
            }
        }

        #endregion
        #region Min
        private double Min(double a, double b)
        {
                     // Keeps the smaller value. A strictly smaller a sets changed; otherwise b is
                     // kept and changed cleared. (1.5, 2.0) gives 1.5 with changed.
                     if (a < b)
            {
                             changed = true;
                return a;
            }
                     changed = false;
            return b;
        }

        private int Min(int a, int b)
        {
                     // Integer counterpart of the minimum above, with the same strict comparison
                     // and the same flag handling.
                     if (a < b)
            {
                             changed = true;
                return a;
            }
                     changed = false;
            return b;
        }

        private double? Min(double? a, double? b)
        {
                     // A missing value never wins over a present one, so the minimum of (null, 4)
                     // is 4, not null. When both are present, a strictly smaller a sets changed;
                     // with (3, null), a is returned with changed.
                     if (a != null)
            {
                if (b != null)
                {
                    if (a < b)
                    {
                                     changed = true;
                        return a;
                    }
                    else
                        return b;
                }
                             changed = true;
                return a;
            }
            else
            {
                if (b != null)
                    return b;
                else
                    return a;
            }
        }

        private int? Min(int? a, int? b)
        {
                     // Same null-aware minimum for integers.
                     if (a != null)
            {
                if (b != null)
                {
                    if (a < b)
                    {
                                     changed = true;
                        return a;
                    }
                    else
                        return b;
                }
                             changed = true;
                return a;
            }
            else
            {
                if (b != null)
                    return b;
                else
                    return a;
            }
        }

        private DateTime? Min(DateTime? a, DateTime? b)
        {
                     // The earlier time wins. A missing side is ignored rather than treated as
                     // earliest, so (null, t) gives t.
                     if (a != null)
            {
                if (b != null)
                {
                    if (a < b)
                    {
                                     changed = true;
                        return a;
                    }
                    else
                        return b;
                }
                             changed = true;
                return a;
            }
            else
            {
                if (b != null)
                    return b;
                else
                    return a;
            }
        }

        #endregion

        #region Diff

        private double Diff(double a, double b)
        {
                     // Returns the stored value minus the incoming one. With b = 10 from the first
                     // file and a = 4 from the second, the result is 6. changed is always set, so
                     // under Differenz timestamps and run names follow the file read last.
                     changed = true;
            return b - a;
        }

        private int Diff(int a, int b)
        {
                     // Integer difference in the same order, stored minus incoming; changed is
                     // always set.
                     changed = true;
            return b - a;
        }

        private double? Diff(double? a, double? b)
        {
                     // When only one side exists, that side is returned unchanged instead of null
                     // or a negated value. (null, 8) gives 8, and (3, null) gives 3 with changed.
                     if (a != null)
            {
                if (b != null)
                {
                                 changed = true;
                    return b - a;
                }
                else
                {
                                 changed = true;
                    return a;
                }

            }
            else
            {
                if (b != null)
                    return b;
                else
                    return a;
            }
        }

        private int? Diff(int? a, int? b)
        {
                     // Same null handling for integers: (5, 9) gives 4, and (5, null) gives 5 with
                     // changed.
                     if (a != null)
            {
                if (b != null)
                {
                                 changed = true;
                    return b - a;
                }
                else
                {
                                 changed = true;
                    return a;
                }

            }
            else
            {
                if (b != null)
                    return b;
                else
                    return a;
            }
        }

        private DateTime? Diff(DateTime? a, DateTime? b)
        {
            // No difference is formed for time points. null is returned, and changed stays false
            // as Funktion left it.
            return null;
        }
        #endregion
        #region Sum
        private double? Sum(double? a, double? b)
        {
                     // Adds both values. A missing side counts as absent rather than as zero, so
                     // (2, null) gives 2 and (null, null) stays null.
                     if (a != null)
            {
                if (b != null)
                {
                                 changed = true;
                    return a + b;
                }
                else
                {
                                 changed = true;
                    return a;
                }

            }
            else
            {
                if (b != null)
                    return b;
                else
                    return a;
            }
        }

        private int? Sum(int? a, int? b)
        {
                     // Integer sum with the same null handling; (2, 3) gives 5 with changed.
                     if (a != null)
            {
                if (b != null)
                {
                                 changed = true;
                    return a + b;
                }
                else
                {
                                 changed = true;
                    return a;
                }

            }
            else
            {
                if (b != null)
                    return b;
                else
                    return a;
            }
        }

        private double Sum(double a, double b)
        {
                     // Always sets changed, so under Summe timestamps follow whichever file was
                     // added last.
                     changed = true;
            return a + b;
        }

        private int Sum(int a, int b)
        {
                     changed = true;
            return a + b;
        }

        private DateTime? Sum(DateTime? a, DateTime? b)
        {
            // Time points are not summed; null is returned and changed stays cleared.
            return null;
        }
        #endregion
        #region Problem Summation (Link & Knoten)
        private void AddListeKante<T>(ExtranSystem system, DirectDatabase db, List<KanteDO> liste) where T : KanteDO
        {
            // Loads every row of edge type T from the source database and appends it to the shared
            // list. This lets one list hold several KanteDO subtypes, to be matched by name later.
            // The temporary list is cleared once its items are copied.
            var tempList = system.GetListFromDatabase<ResultOutputAttribute, T>(db);

            foreach (var kante in tempList)
            {
                liste.Add(kante);
            }
            tempList.Clear();
        }

        private void AddListeKnoten<T>(ExtranSystem system, DirectDatabase db, List<KnotenDO> liste) where T : KnotenDO
        {
            // Node counterpart: rows of type T are appended to a shared KnotenDO list so that
            // several node types can be looked up by name in one pass.
            List<T> tempList = system.GetListFromDatabase<ResultOutputAttribute, T>(db);

            foreach (var knoten in tempList)
            {
                liste.Add(knoten);
            }
            tempList.Clear();
        }

        private void AddListeAbweichung<T>(ExtranSystem system, DirectDatabase db, List<T> liste) where T : AbweichungBasis
        {
            // Collects deviation rows of type T into the caller's list, using the same
            // read-and-append pattern as the edge and node helpers.
            List<T> tempList = system.GetListFromDatabase<ResultOutputAttribute, T>(db);

            foreach (var kante in tempList)
            {
                liste.Add(kante);
            }
            tempList.Clear();
        }
        #endregion

        #region ReadMaxValue
        private void ReadMaxValues(string filename, bool first)
        {
            // _filename is set even when the file is missing, and in that case nothing else
            // happens. first selects between building the baseline dictionaries and folding this
            // file into them.
            _filename = filename;

            if (File.Exists(filename))
            {
                ExtranSystem system = new ExtranSystem();
                DirectDatabase db = new DirectDatabase();


                db.Open(filename);
                               system.CheckReportDatabaseSchema(db, true);
                // A database is accepted only if its prog infos list the configured program.
                // Otherwise both the source and the target manager are closed before throwing, so
                // the merge cannot continue afterwards.
                var infos = db.GetProgInfos();
                              bool istExtran = false;
                foreach (EvdaniaProgInfo item in infos)
                {
                    if (item.Programm == program)
                    {
                        istExtran = true;
                        break;
                    }
                }
                if (!istExtran)
                {
                    db.Close();
                    manager.Close();
                    throw new InvalidDataException(string.Format(Resources.FalscheErgebnisdatenbank, filename, program));
                }
                // The run name stored in Rechenlauf records is the file name without its
                // extension; a file named Lauf2.idbr is recorded as Lauf2.
                string rechenlauf = Path.GetFileNameWithoutExtension(filename);

                // All result tables are read up front. Rows of each *Max table are then matched to
                // the dictionaries by element name in whichever branch applies.
                var kantenTemp = system.GetListFromDatabase<ResultOutputAttribute, KanteMax>(db);
                var knotenStoffTemp = system.GetListFromDatabase<ResultOutputAttribute, KnotenStoffMax>(db);
                var knotenTemp = system.GetListFromDatabase<ResultOutputAttribute, KnotenMax>(db);
                var bauwerkTemp = system.GetListFromDatabase<ResultOutputAttribute, BauwerkMax>(db);
                var bauwerkStoffTemp = system.GetListFromDatabase<ResultOutputAttribute, BauwerkStoffMax>(db);
                var knotenListe = new List<KnotenDO>();
                var eregnisListe = system.GetListFromDatabase<ResultOutputAttribute, OtterKoenigerEreignisDO>(db);

                var regenreihen = system.GetListFromDatabase<ResultOutputAttribute, RegenreiheDO>(db);

                // Rain series and events are copied into the target only under MaximumStoff. Rain
                // series are exported for later files only, without a duplicate check; events go
                // in only when the target has none of that name yet. Export errors are swallowed,
                // so one failing item does not stop the merge.
                if (funktion == Vergleichsfunktion.MaximumStoff)
                {
                    if (!first)
                    {
                        try
                        {
                            foreach (var item in regenreihen)
                            {
                                item.SetReportDbCreated();
                                item.ExportToResultDB(manager.ExtranSystem.ReportDatabase);
                            }
                        }
                        catch (Exception) { }
                    }
                    foreach (var item in eregnisListe)
                    {
                        try
                        {
                            if (manager.ExtranSystem.GetByName<OtterKoenigerEreignisDO>(item.Name) == null)
                            {
                                item.SetReportDbCreated();
                                item.ExportToResultDB(manager.ExtranSystem.ReportDatabase);
                            }
                        }
                        catch (Exception) { }
                    }
                }



                // Node and edge objects carry dry-weather, storage and loss values that are not in
                // the *Max tables. They are collected from several types so they can be matched by
                // name below.
                AddListeKnoten<SpeicherschachtDO>(system, db, knotenListe);
                AddListeKnoten<VersickerungselementDO>(system, db, knotenListe);
                AddListeKnoten<SchachtDO>(system, db, knotenListe);
                AddListeKnoten<AuslassDO>(system, db, knotenListe);
                var kantenListe = new List<KanteDO>();
                this.AddListeKante<RohrDO>(system, db, kantenListe);
                this.AddListeKante<QReglerDO>(system, db, kantenListe);
                this.AddListeKante<HReglerDO>(system, db, kantenListe);
                this.AddListeKante<WehrDO>(system, db, kantenListe);
                this.AddListeKante<PumpeDO>(system, db, kantenListe);
                this.AddListeKante<GrundSeitenauslassDO>(system, db, kantenListe);
                this.AddListeKante<SchieberDO>(system, db, kantenListe);

                // Deviation rows for edges and nodes; in the first file their objects are kept and
                // later exported as the combined result.
                var abweichungKante = new List<AbweichungKante>();
                var abweichungKnoten = new List<AbweichungKnoten>();
                this.AddListeAbweichung<AbweichungKante>(system, db, abweichungKante);
                this.AddListeAbweichung<AbweichungKnoten>(system, db, abweichungKnoten);

                // *** Kanten ***
                if (first)
                {
                    // Baseline: every edge row is copied field by field into a new KanteMax, so
                    // the row from this file is not kept itself.
                    foreach (var item in kantenTemp)
                    {
                        MaxKanteInfo info = new MaxKanteInfo();
                        info.Maximum = new KanteMax();
                        info.Maximum.AnzahlZeitkritisch = item.AnzahlZeitkritisch;
                        info.Maximum.Rueckstauverhaeltnis = item.Rueckstauverhaeltnis;
                        info.Maximum.AuslastungWasserOben = item.AuslastungWasserOben;
                        info.Maximum.AuslastungWasserUnten = item.AuslastungWasserUnten;
                        info.Maximum.Durchfluss = (funktion == Vergleichsfunktion.MaximumStoff) ? Math.Abs(item.Durchfluss) : item.Durchfluss;
                        info.Maximum.Froude = item.Froude;
                        info.Maximum.GanglinieDauer = item.GanglinieDauer;
                        info.Maximum.GanglinieVolumen = item.GanglinieVolumen;
                        info.Maximum.Geschwindigkeit = item.Geschwindigkeit;
                        info.Maximum.IstSonderbauwerk = item.IstSonderbauwerk;
                        info.Maximum.Kante = item.Kante;
                        info.Maximum.LaengeSimulation = item.LaengeSimulation;
                        info.Maximum.Profilhoehe = item.Profilhoehe;
                        info.Maximum.RelativOben = item.RelativOben;
                        info.Maximum.RelativUnten = item.RelativUnten;
                        info.Maximum.Wasserstand = item.Wasserstand;
                        info.Maximum.WasserstandOben = item.WasserstandOben;
                        info.Maximum.WasserstandUnten = item.WasserstandUnten;
                        info.Maximum.WasserUnterGOKOben = item.WasserUnterGOKOben;
                        info.Maximum.WasserUnterGOKUnten = item.WasserUnterGOKUnten;
                        info.Maximum.ZeitpunktDurchfluss = item.ZeitpunktDurchfluss;
                        info.Maximum.ZeitpunktGeschwindigkeit = item.ZeitpunktGeschwindigkeit;
                        info.Maximum.ZeitpunktWasserstandOben = item.ZeitpunktWasserstandOben;
                        info.Maximum.ZeitpunktWasserstandUnten = item.ZeitpunktWasserstandUnten;
                        info.Maximum.Wandschubspannung = item.Wandschubspannung;
                        info.Maximum.WandschubspannungMin = item.WandschubspannungMin;
                        info.Maximum.ZeitMitAblagerung = item.ZeitMitAblagerung;
                        info.Maximum.ZeitOhneAblagerung = item.ZeitOhneAblagerung;
                        info.Maximum.ZeitMitAblagerungProzent = item.ZeitMitAblagerungProzent;
                        info.Rechenlauf = new KanteMaxDB();
                        // A run name is recorded only for non-zero values. A quantity that is zero
                        // in the first file therefore has no contributing run until a later
                        // comparison reports a change.
                        if (item.Durchfluss != 0)
                            info.Rechenlauf.Durchfluss = rechenlauf;
                        if (item.GanglinieVolumen != 0)
                            info.Rechenlauf.GanglinieVolumen = rechenlauf;
                        if (item.Wasserstand != 0)
                            info.Rechenlauf.Wasserstand = rechenlauf;
                        info.Rechenlauf.Kante = item.Kante;

                        // Dictionary.Add throws ArgumentException if the first file lists the same
                        // edge name twice.
                        dictKanten.Add(item.Kante, info);
                    }
                    // Edge objects are attached only to names already in dictKanten; objects
                    // without a KanteMax row are ignored. GeschwindigkeitTrocken is read only from
                    // a RohrDO.
                    foreach (var item in kantenListe)
                    {
                        MaxKanteInfo info;
                        if (dictKanten.TryGetValue(item.Name, out info))
                        {
                            info.Maximum.DurchflussTrocken = item.DurchflussTrocken;
                            if (item is RohrDO)
                                info.GeschwindigkeitTrocken = (item as RohrDO).GeschwindigkeitTrocken;
                            info.Kante = item;
                        }
                    }

                    // *** Knoten ***
                    foreach (var item in knotenTemp)
                    {
                        // InitMaxKnoten copies the row and starts the run-name record; the node
                        // object and substance data are attached in the next loops.
                        MaxKnotenInfo info = new MaxKnotenInfo();
                        info.Maximum = new KnotenMax();
                        InitMaxKnoten(rechenlauf, item, info);

                        dictKnoten.Add(item.Knoten, info);
                    }
                    foreach (var item in knotenListe)
                    {
                        MaxKnotenInfo info;

                        if (dictKnoten.TryGetValue(item.Name, out info))
                        {
                            // A SpeicherbauwerkDO supplies volumes and evaporation loss, and a
                            // VersickerungselementDO supplies seepage loss. The two type checks
                            // are independent, and WasserstandTrocken is taken from every matched
                            // node object.
                            if (item is SpeicherbauwerkDO)
                            {
                                info.MaxVolumen = (item as SpeicherbauwerkDO).MaxVolumen;
                                info.VolumenTrocken = (item as SpeicherbauwerkDO).VolumenTrocken;
                                info.Verdunstungsverlust = (item as SpeicherbauwerkDO).VerdunstungsVerlust;
                            }
                            if (item is VersickerungselementDO)
                                info.Versickerungsverlust = (item as VersickerungselementDO).VersickerungsVerlust;
                            info.WasserstandTrocken = item.WasserstandTrocken;
                            info.Knoten = item;
                        }
                    }
                    // Substance rows are grouped per node and substance name. A repeated node and
                    // substance pair in the same file overwrites the earlier values instead of
                    // adding a second entry.
                    foreach (var item in knotenStoffTemp)
                    {
                        MaxKnotenInfo info;

                        if (dictKnoten.TryGetValue(item.Knoten, out info))
                        {
                            if (info.MaximumStoff == null)
                                info.MaximumStoff = new Dictionary<string, KnotenStoffMax>();

                            KnotenStoffMax infoStoff;
                            if (!info.MaximumStoff.TryGetValue(item.Stoff, out infoStoff))
                            {
                                infoStoff = new KnotenStoffMax();
                                infoStoff.Stoff = item.Stoff;
                                infoStoff.Knoten = item.Knoten;
                                info.MaximumStoff.Add(item.Stoff, infoStoff);
                            }
                            infoStoff.Fracht = item.Fracht;
                            infoStoff.FrachtSumme = item.FrachtSumme;
                            infoStoff.Zeitpunkt = item.Zeitpunkt;

                        }

                    }

                    // *** Bauwerke ***
                    foreach (var item in bauwerkTemp)
                    {
                        // Structure rows are copied into a fresh BauwerkMax; substance data starts
                        // empty and is filled from the structure substance rows below.
                        MaxBauwerkInfo info = new MaxBauwerkInfo();
                        info.Maximum = new BauwerkMax();
                        info.MaximumStoff = null;
                        info.Maximum.Name = item.Name;
                        info.Maximum.Anfangsvolumen = item.Anfangsvolumen;
                        info.Maximum.Restvolumen = item.Restvolumen;
                        info.Maximum.Ueberstauvolumen = item.Ueberstauvolumen;
                        info.Maximum.MaxVolumen = item.MaxVolumen;
                        info.Maximum.VolumenBeckenueberlauf = item.VolumenBeckenueberlauf;
                        info.Maximum.VolumenDrosselabfluss = item.VolumenDrosselabfluss;
                        info.Maximum.VolumenKlaerueberlauf = item.VolumenKlaerueberlauf;
                        info.Maximum.VolumenZulauf = item.VolumenZulauf;
                        info.Maximum.DauerBeckenueberlauf = item.DauerBeckenueberlauf;
                        info.Maximum.DauerDrosselabfluss = item.DauerDrosselabfluss;
                        info.Maximum.DauerKlaerueberlauf = item.DauerKlaerueberlauf;
                        info.Maximum.DauerZulauf = item.DauerZulauf;
                        info.Maximum.ZeitpunktMaxVolumen = item.ZeitpunktMaxVolumen;
                        info.Maximum.AnfangZulauf = item.AnfangZulauf;
                        info.Maximum.AnfangBeckenueberlauf = item.AnfangBeckenueberlauf;
                        info.Maximum.AnfangDrosselabfluss = item.AnfangDrosselabfluss;
                        info.Maximum.AnfangKlaerueberlauf = item.AnfangKlaerueberlauf;
                        info.Maximum.EndeZulauf = item.EndeZulauf;
                        info.Maximum.EndeBeckenueberlauf = item.EndeBeckenueberlauf;
                        info.Maximum.EndeDrosselabfluss = item.EndeDrosselabfluss;
                        info.Maximum.EndeKlaerueberlauf = item.EndeKlaerueberlauf;

                        dictBauwerke.Add(item.Name, info);
                    }
                    // Same grouping as for node substances, keyed by structure and substance name,
                    // with later duplicates overwriting earlier values.
                    foreach (var item in bauwerkStoffTemp)
                    {
                        MaxBauwerkInfo info;
                        if (dictBauwerke.TryGetValue(item.Bauwerk, out info))
                        {
                            if (info.MaximumStoff == null)
                                info.MaximumStoff = new Dictionary<string, BauwerkStoffMax>();

                            BauwerkStoffMax infoStoff;
                            if (!info.MaximumStoff.TryGetValue(item.Stoff, out infoStoff))
                            {
                                infoStoff = new BauwerkStoffMax();
                                infoStoff.Stoff = item.Stoff;
                                infoStoff.Bauwerk = item.Bauwerk;
                                info.MaximumStoff.Add(item.Stoff, infoStoff);
                            }
                            infoStoff.Anfangsfracht = item.Anfangsfracht;
                            infoStoff.FrachtBeckenueberlauf = item.FrachtBeckenueberlauf;
                            infoStoff.FrachtDrosselabfluss = item.FrachtDrosselabfluss;
                            infoStoff.FrachtKlaerueberlauf = item.FrachtKlaerueberlauf;
                            infoStoff.FrachtZulauf = item.FrachtZulauf;
                            infoStoff.Restfracht = item.Restfracht;
                            infoStoff.Ueberstaufracht = item.Ueberstaufracht;
                        }
                    }

                    // *** Abweichungen ***
                    foreach (var item in abweichungKante)
                    {
                        // Deviation objects are kept as they are and marked created so they can be
                        // exported to the target. All of their run names start as this file.
                        AbweichungKanteInfo info = new AbweichungKanteInfo();
                        item.SetCreated();
                        info.Abweichung = item;
                        info.Rechenlauf = new KanteAbweichungDB();
                        info.Rechenlauf.Kante = item.Name;
                        info.Rechenlauf.NashSutcliffe = rechenlauf;
                        info.Rechenlauf.R2 = rechenlauf;
                        info.Rechenlauf.Volumendifferenz = rechenlauf;

                        dictAbweichungKante.Add(item.Name, info);
                    }
                    foreach (var item in abweichungKnoten)
                    {
                        AbweichungKnotenInfo info = new AbweichungKnotenInfo();
                        info.Abweichung = item;
                        item.SetCreated();
                        info.Rechenlauf = new KnotenAbweichungDB();
                        info.Rechenlauf.Knoten = item.Name;
                        info.Rechenlauf.NashSutcliffe = rechenlauf;
                        info.Rechenlauf.R2 = rechenlauf;
                        dictAbweichungKnoten.Add(item.Name, info);
                    }

                    //*** Bilanz ***
                    var temp = system.GetListFromDatabase<ResultOutputAttribute, ExtranBilanz>(db);
                    // Only the first balance record is used; any further records in the file are
                    // ignored.
                    if (temp.Count > 0)
                        bilanz = (temp).First();
                }
                else // Berechnungsläufe ln-1
                {
                    // *** Kanten ***
                    foreach (var item in kantenTemp)
                    {
                        MaxKanteInfo info;
                        // Later file: only edges known from the first file are updated. Each field
                        // is passed as (new, stored), so every mode sees the same order; Diff, for
                        // example, yields stored minus new.
                        if (dictKanten.TryGetValue(item.Kante, out info))
                        {
                            info.Maximum.AnzahlZeitkritisch = Funktion(item.AnzahlZeitkritisch, info.Maximum.AnzahlZeitkritisch);
                            info.Maximum.Rueckstauverhaeltnis = Funktion(item.Rueckstauverhaeltnis, info.Maximum.Rueckstauverhaeltnis);
                            info.Maximum.AuslastungWasserOben = Funktion(item.AuslastungWasserOben, info.Maximum.AuslastungWasserOben);
                            info.Maximum.AuslastungWasserUnten = Funktion(item.AuslastungWasserUnten, info.Maximum.AuslastungWasserUnten);
                            // For MaximumStoff the flow is compared by absolute value, so the
                            // strongest flow wins whatever its direction. Example: new -4.0
                            // against stored 3.0 gives 4.0. The first run's edge flow was stored
                            // as an absolute value for MaximumStoff.
                            if (funktion == Vergleichsfunktion.MaximumStoff)
                                info.Maximum.Durchfluss = Funktion(Math.Abs(item.Durchfluss), info.Maximum.Durchfluss);
                            else
                                info.Maximum.Durchfluss = Funktion(item.Durchfluss, info.Maximum.Durchfluss);
                            // changed here belongs to the flow comparison just above. When it is
                            // set, the flow's time and run name are taken from this file, so
                            // value, time and source stay together. Under Differenz and Summe this
                            // happens for every file.
                            if (changed)
                            {
                                info.Rechenlauf.Durchfluss = rechenlauf;
                                info.Maximum.ZeitpunktDurchfluss = item.ZeitpunktDurchfluss;
                            }
                            // Identity fields such as Kante, IstSonderbauwerk and Profilhoehe are
                            // not combined and stay as read from the first file.
                            info.Maximum.Froude = Funktion(item.Froude, info.Maximum.Froude);
                            info.Maximum.GanglinieDauer = Funktion(item.GanglinieDauer, info.Maximum.GanglinieDauer);
                            info.Maximum.GanglinieVolumen = Funktion(item.GanglinieVolumen, info.Maximum.GanglinieVolumen);
                            // The run name for GanglinieVolumen is updated only when this
                            // comparison reports a change.
                            if (changed)
                                info.Rechenlauf.GanglinieVolumen = rechenlauf;
                            info.Maximum.Geschwindigkeit = Funktion(item.Geschwindigkeit, info.Maximum.Geschwindigkeit);
                            if (changed)
                                info.Maximum.ZeitpunktGeschwindigkeit = item.ZeitpunktGeschwindigkeit;
                            info.Maximum.LaengeSimulation = Funktion(item.LaengeSimulation, info.Maximum.LaengeSimulation);
                            info.Maximum.RelativOben = Funktion(item.RelativOben, info.Maximum.RelativOben);
                            info.Maximum.RelativUnten = Funktion(item.RelativUnten, info.Maximum.RelativUnten);
                            info.Maximum.StabilitaetsIndex = Funktion(item.StabilitaetsIndex, info.Maximum.StabilitaetsIndex);
                            info.Maximum.Wasserstand = Funktion(item.Wasserstand, info.Maximum.Wasserstand);
                            if (changed)
                                info.Rechenlauf.Wasserstand = rechenlauf;
                            info.Maximum.WasserstandOben = Funktion(item.WasserstandOben, info.Maximum.WasserstandOben);
                            if (changed)
                                info.Maximum.ZeitpunktWasserstandOben = item.ZeitpunktWasserstandOben;
                            info.Maximum.WasserstandUnten = Funktion(item.WasserstandUnten, info.Maximum.WasserstandUnten);
                            if (changed)
                                info.Maximum.ZeitpunktWasserstandUnten = item.ZeitpunktWasserstandUnten;
                            info.Maximum.WasserUnterGOKOben = Funktion(item.WasserUnterGOKOben, info.Maximum.WasserUnterGOKOben);
                            info.Maximum.WasserUnterGOKUnten = Funktion(item.WasserUnterGOKUnten, info.Maximum.WasserUnterGOKUnten);
                            info.Maximum.Wandschubspannung = Funktion(item.Wandschubspannung, info.Maximum.Wandschubspannung);
                            info.Maximum.WandschubspannungMin = Funktion(item.WandschubspannungMin, info.Maximum.WandschubspannungMin);
                            info.Maximum.ZeitMitAblagerung = Funktion(item.ZeitMitAblagerung, info.Maximum.ZeitMitAblagerung);
                            info.Maximum.ZeitOhneAblagerung = Funktion(item.ZeitOhneAblagerung, info.Maximum.ZeitOhneAblagerung);
                            info.Maximum.ZeitMitAblagerungProzent = Funktion(item.ZeitMitAblagerungProzent, info.Maximum.ZeitMitAblagerungProzent);
                        }
                    }
                    // Dry-weather flow and pipe velocity are combined from the edge objects.
                    // info.Kante stays the object from the first file; on export it only receives
                    // these combined values.
                    foreach (var item in kantenListe)
                    {
                        MaxKanteInfo info;
                        if (dictKanten.TryGetValue(item.Name, out info))
                        {

                            info.Maximum.DurchflussTrocken = Funktion(item.DurchflussTrocken, info.Maximum.DurchflussTrocken);
                            if (item is RohrDO)
                                info.GeschwindigkeitTrocken = Funktion((item as RohrDO).GeschwindigkeitTrocken, info.GeschwindigkeitTrocken);
                        }
                    }

                    // *** Knoten ***
                    foreach (var item in knotenTemp)
                    {
                        MaxKnotenInfo info;
                        if (dictKnoten.TryGetValue(item.Knoten, out info))
                        {
                            // Marks that this node also exists in a later file.
                            info.SecondValue = true;
                            info.Maximum.AnzahlZeitkritisch = Funktion(item.AnzahlZeitkritisch, info.Maximum.AnzahlZeitkritisch);
                            // As for edges, MaximumStoff compares node flow by magnitude. A
                            // missing flow counts as 0 here, so null against a stored 2.0 keeps
                            // 2.0.
                            if (funktion == Vergleichsfunktion.MaximumStoff)
                                info.Maximum.Durchfluss = Funktion(Math.Abs(item.Durchfluss.GetValueOrDefault()), info.Maximum.Durchfluss);
                            else
                                info.Maximum.Durchfluss = Funktion(item.Durchfluss, info.Maximum.Durchfluss);
                            if (changed)
                                info.Maximum.ZeitpunktDurchfluss = item.ZeitpunktDurchfluss;

                            // This must run before Einstaudauer and Ueberstaudauer are combined,
                            // because it compares the new file's durations with the still
                            // unchanged stored ones.
                            if (funktion == Vergleichsfunktion.Differenz)
                                SetQuellenEinUeberstau(item, info);
                            info.Maximum.Einstaudauer = Funktion(item.Einstaudauer, info.Maximum.Einstaudauer);
                            info.Maximum.RisoBilanzIn = Funktion(item.RisoBilanzIn, info.Maximum.RisoBilanzIn);
                            info.Maximum.RisoBilanzOut = Funktion(item.RisoBilanzOut, info.Maximum.RisoBilanzOut);
                            info.Maximum.SummeAbfluss = Funktion(item.SummeAbfluss, info.Maximum.SummeAbfluss);
                            info.Maximum.SummeZufluss = Funktion(item.SummeZufluss, info.Maximum.SummeZufluss);
                            info.Maximum.Ueberstaudauer = Funktion(item.Ueberstaudauer, info.Maximum.Ueberstaudauer);
                            info.Maximum.Ueberstauvolumen = Funktion(item.Ueberstauvolumen, info.Maximum.Ueberstauvolumen);
                            // Overflow volume carries its run name and time of occurrence only
                            // when this comparison reports a change.
                            if (changed)
                            {
                                info.Rechenlauf.Ueberstauvolumen = rechenlauf;
                                info.Maximum.ZeitpunktUeberstauvolumen = item.ZeitpunktUeberstauvolumen;
                            }
                            info.Maximum.UeberstauvolumenAmEnde = Funktion(item.UeberstauvolumenAmEnde, info.Maximum.UeberstauvolumenAmEnde);
                            if (changed)
                                info.Rechenlauf.UeberstauvolumenAmEnde = rechenlauf;
                            info.Maximum.Volumenfehler = Funktion(item.Volumenfehler, info.Maximum.Volumenfehler);
                            info.Maximum.Wasserstand = Funktion(item.Wasserstand, info.Maximum.Wasserstand);
                            if (changed)
                            {
                                info.Rechenlauf.Wasserstand = rechenlauf;
                                info.Maximum.ZeitpunktWasserstand = item.ZeitpunktWasserstand;
                            }

                        }
                    }
                    // Storage, loss and dry-weather values of node objects are combined with the
                    // same (new, stored) order; nodes without a baseline entry are skipped.
                    foreach (var item in knotenListe)
                    {
                        MaxKnotenInfo info;
                        if (dictKnoten.TryGetValue(item.Name, out info))
                        {
                            if (item is SpeicherbauwerkDO)
                            {
                                info.MaxVolumen = Funktion((item as SpeicherbauwerkDO).MaxVolumen, info.MaxVolumen);
                                info.VolumenTrocken = Funktion((item as SpeicherbauwerkDO).VolumenTrocken, info.VolumenTrocken);
                                info.Verdunstungsverlust = Funktion((item as SpeicherbauwerkDO).VerdunstungsVerlust, info.Verdunstungsverlust);
                            }
                            if (item is VersickerungselementDO)
                                info.Versickerungsverlust = Funktion((item as VersickerungselementDO).VersickerungsVerlust, info.Versickerungsverlust);
                            info.WasserstandTrocken = Funktion(item.WasserstandTrocken, info.WasserstandTrocken);
                        }
                    }
                    // Substance totals are handled only when this file has node substance rows. If
                    // stoffListe is still empty, this file's list is adopted and exported right
                    // away. Otherwise, matching names are combined and names not yet in stoffListe
                    // are ignored.
                    if (knotenStoffTemp.Count > 0)
                    {
                        if (stoffListe == null || stoffListe.Count == 0)
                        {
                            stoffListe = system.GetListFromDatabase<ResultOutputAttribute, StoffgroesseDO>(db);
                            foreach (var item in stoffListe)
                            {
                                item.SetCreated();
                                item.ExportToResultDB(manager.ExtranSystem.ReportDatabase);
                            }

                        }
                        else
                        {
                            foreach (var item in system.GetListFromDatabase<ResultOutputAttribute, StoffgroesseDO>(db))
                            {
                                foreach (var maximum in stoffListe)
                                {
                                    if (maximum.Name == item.Name)
                                    {
                                        maximum.Gesamtabflussmasse = Funktion(item.Gesamtabflussmasse, maximum.Gesamtabflussmasse);
                                        maximum.Massenfehler = Funktion(item.Massenfehler, maximum.Massenfehler);
                                        maximum.Oberflaechenabflussmasse = Funktion(item.Oberflaechenabflussmasse, maximum.Oberflaechenabflussmasse);
                                        maximum.Restmasse = Funktion(item.Restmasse, maximum.Restmasse);
                                        maximum.Trockenwetterzuflussmasse = Funktion(item.Trockenwetterzuflussmasse, maximum.Trockenwetterzuflussmasse);
                                        maximum.Ueberstaumasse = Funktion(item.Ueberstaumasse, maximum.Ueberstaumasse);
                                        maximum.Anfangsmasse = Funktion(item.Anfangsmasse, maximum.Anfangsmasse);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // A substance first seen in a later file starts with that file's raw values.
                    // For a known substance, the peak load Fracht is combined by Max regardless of
                    // funktion, its time follows changed, and FrachtSumme uses the selected
                    // function.
                    foreach (var item in knotenStoffTemp)
                    {
                        MaxKnotenInfo info;
                        if (dictKnoten.TryGetValue(item.Knoten, out info))
                        {
                            if (info.MaximumStoff == null)
                                info.MaximumStoff = new Dictionary<string, KnotenStoffMax>();

                            KnotenStoffMax infoStoff;
                            if (!info.MaximumStoff.TryGetValue(item.Stoff, out infoStoff))
                            {
                                infoStoff = new KnotenStoffMax();
                                infoStoff.Stoff = item.Stoff;
                                infoStoff.Knoten = item.Knoten;
                                info.MaximumStoff.Add(item.Stoff, infoStoff);
                                infoStoff.Fracht = item.Fracht;
                                infoStoff.FrachtSumme = item.FrachtSumme;
                                infoStoff.Zeitpunkt = item.Zeitpunkt;
                            }
                            else
                            {
                                infoStoff.Fracht = Max(item.Fracht, infoStoff.Fracht);
                                if (changed)
                                    infoStoff.Zeitpunkt = item.Zeitpunkt;
                                infoStoff.FrachtSumme = Funktion(item.FrachtSumme, infoStoff.FrachtSumme);
                            }
                        }
                    }

                    // *** Bauwerke ***
                    foreach (var item in bauwerkTemp)
                    {
                        MaxBauwerkInfo info;
                        if (dictBauwerke.TryGetValue(item.Name, out info))
                        {
                            // Marks that this structure also exists in a later file, so
                            // CheckSecondValueBauwerke leaves it alone under Differenz.
                            info.SecondValue = true;
                            info.Maximum.Anfangsvolumen = Funktion(item.Anfangsvolumen, info.Maximum.Anfangsvolumen);
                            info.Maximum.Restvolumen = Funktion(item.Restvolumen, info.Maximum.Restvolumen);
                            info.Maximum.Ueberstauvolumen = Funktion(item.Ueberstauvolumen, info.Maximum.Ueberstauvolumen);
                            info.Maximum.VolumenBeckenueberlauf = Funktion(item.VolumenBeckenueberlauf, info.Maximum.VolumenBeckenueberlauf);
                            info.Maximum.VolumenDrosselabfluss = Funktion(item.VolumenDrosselabfluss, info.Maximum.VolumenDrosselabfluss);
                            info.Maximum.VolumenKlaerueberlauf = Funktion(item.VolumenKlaerueberlauf, info.Maximum.VolumenKlaerueberlauf);
                            info.Maximum.VolumenZulauf = Funktion(item.VolumenZulauf, info.Maximum.VolumenZulauf);
                            info.Maximum.MaxVolumen = Funktion(item.MaxVolumen, info.Maximum.MaxVolumen);
                            // The time of the largest volume is taken over only when the
                            // MaxVolumen comparison reports a change.
                            if (changed)
                                info.Maximum.ZeitpunktMaxVolumen = item.ZeitpunktMaxVolumen;
                            info.Maximum.DauerBeckenueberlauf = Funktion(item.DauerBeckenueberlauf, info.Maximum.DauerBeckenueberlauf);
                            info.Maximum.DauerDrosselabfluss = Funktion(item.DauerDrosselabfluss, info.Maximum.DauerDrosselabfluss);
                            info.Maximum.DauerKlaerueberlauf = Funktion(item.DauerKlaerueberlauf, info.Maximum.DauerKlaerueberlauf);
                            info.Maximum.DauerZulauf = Funktion(item.DauerZulauf, info.Maximum.DauerZulauf);
                            info.Maximum.AnfangZulauf = Funktion(item.AnfangZulauf, info.Maximum.AnfangZulauf);
                            info.Maximum.AnfangBeckenueberlauf = Funktion(item.AnfangBeckenueberlauf, info.Maximum.AnfangBeckenueberlauf);
                            info.Maximum.AnfangDrosselabfluss = Funktion(item.AnfangDrosselabfluss, info.Maximum.AnfangDrosselabfluss);
                            info.Maximum.AnfangKlaerueberlauf = Funktion(item.AnfangKlaerueberlauf, info.Maximum.AnfangKlaerueberlauf);
                            info.Maximum.EndeZulauf = Funktion(item.EndeZulauf, info.Maximum.EndeZulauf);
                            info.Maximum.EndeBeckenueberlauf = Funktion(item.EndeBeckenueberlauf, info.Maximum.EndeBeckenueberlauf);
                            info.Maximum.EndeDrosselabfluss = Funktion(item.EndeDrosselabfluss, info.Maximum.EndeDrosselabfluss);
                            info.Maximum.EndeKlaerueberlauf = Funktion(item.EndeKlaerueberlauf, info.Maximum.EndeKlaerueberlauf);

                        }
                    }
                    // A substance new to a structure first gets a fresh entry and is then combined
                    // like a known one. Its values therefore come from comparing this file's
                    // values with those of a newly constructed BauwerkStoffMax.
                    foreach (var item in bauwerkStoffTemp)
                    {
                        MaxBauwerkInfo info;
                        if (dictBauwerke.TryGetValue(item.Bauwerk, out info))
                        {
                            if (info.MaximumStoff == null)
                                info.MaximumStoff = new Dictionary<string, BauwerkStoffMax>();

                            BauwerkStoffMax infoStoff;
                            if (!info.MaximumStoff.TryGetValue(item.Stoff, out infoStoff))
                            {
                                infoStoff = new BauwerkStoffMax();
                                infoStoff.Stoff = item.Stoff;
                                infoStoff.Bauwerk = item.Bauwerk;
                                info.MaximumStoff.Add(item.Stoff, infoStoff);
                            }
                            infoStoff.Anfangsfracht = Funktion(item.Anfangsfracht, infoStoff.Anfangsfracht);
                            infoStoff.FrachtBeckenueberlauf = Funktion(item.FrachtBeckenueberlauf, infoStoff.FrachtBeckenueberlauf);
                            infoStoff.FrachtDrosselabfluss = Funktion(item.FrachtDrosselabfluss, infoStoff.FrachtDrosselabfluss);
                            infoStoff.FrachtKlaerueberlauf = Funktion(item.FrachtKlaerueberlauf, infoStoff.FrachtKlaerueberlauf);
                            infoStoff.FrachtZulauf = Funktion(item.FrachtZulauf, infoStoff.FrachtZulauf);
                            infoStoff.Restfracht = Funktion(item.Restfracht, infoStoff.Restfracht);
                            infoStoff.Ueberstaufracht = Funktion(item.Ueberstaufracht, infoStoff.Ueberstaufracht);
                        }
                    }

                    // *** Abweichungen ***
                    foreach (var item in abweichungKante)
                    {
                        AbweichungKanteInfo info;
                        if (dictAbweichungKante.TryGetValue(item.Name, out info))
                        {
                            // Each deviation measure carries its own run name, updated only when
                            // its own comparison reports a change.
                            info.SecondValue = true;
                            info.Abweichung.Volumendifferenz = Funktion(item.Volumendifferenz, info.Abweichung.Volumendifferenz);
                            if (changed)
                                info.Rechenlauf.Volumendifferenz = rechenlauf;
                            info.Abweichung.NashSutcliffe = Funktion(item.NashSutcliffe, info.Abweichung.NashSutcliffe);
                            if (changed)
                                info.Rechenlauf.NashSutcliffe = rechenlauf;
                            info.Abweichung.R2 = Funktion(item.R2, info.Abweichung.R2);
                            if (changed)
                                info.Rechenlauf.R2 = rechenlauf;
                        }
                    }
                    foreach (var item in abweichungKnoten)
                    {
                        AbweichungKnotenInfo info;
                        if (dictAbweichungKnoten.TryGetValue(item.Name, out info))
                        {
                            info.SecondValue = true;
                            info.Abweichung.NashSutcliffe = Funktion(item.NashSutcliffe, info.Abweichung.NashSutcliffe);
                            if (changed)
                                info.Rechenlauf.NashSutcliffe = rechenlauf;
                            info.Abweichung.R2 = Funktion(item.R2, info.Abweichung.R2);
                            if (changed)
                                info.Rechenlauf.R2 = rechenlauf;
                        }
                    }

                    //*** Bilanz ***
                    {
                        // Balances are combined only if both the first file and this one had a
                        // record; a file without one leaves bilanz as it was.
                        ExtranBilanz bil = null;
                        var temp = system.GetListFromDatabase<ResultOutputAttribute, ExtranBilanz>(db);
                        if (temp.Count > 0)
                            bil = (temp).First();
                        if (bilanz != null && bil != null)
                        {
                            bilanz.AbflussAn2D = Funktion(bil.AbflussAn2D, bilanz.AbflussAn2D);
                            bilanz.AbflussAuslaesse = Funktion(bil.AbflussAuslaesse, bilanz.AbflussAuslaesse);
                            bilanz.Versickerung = Funktion(bil.Versickerung, bilanz.Versickerung);
                            bilanz.AbflussOhneWasserrueckfuehrung = Funktion(bil.AbflussOhneWasserrueckfuehrung, bilanz.AbflussOhneWasserrueckfuehrung);
                            bilanz.Anfangsvolumen = Funktion(bil.Anfangsvolumen, bilanz.Anfangsvolumen);
                            bilanz.AnzahlEinstau = Funktion(bil.AnzahlEinstau, bilanz.AnzahlEinstau);
                            bilanz.AnzahlTrockenzyklen = Funktion((int?)bil.AnzahlTrockenzyklen, (int?)bilanz.AnzahlTrockenzyklen);
                            bilanz.AnzahlUeberstau = Funktion(bil.AnzahlUeberstau, bilanz.AnzahlUeberstau);
                            bilanz.ExternerZufluss = Funktion(bil.ExternerZufluss, bilanz.ExternerZufluss);
                            bilanz.Gesamtabfluss = Funktion(bil.Gesamtabfluss, bilanz.Gesamtabfluss);
                            bilanz.GesamtvolumenInput = Funktion(bil.GesamtvolumenInput, bilanz.GesamtvolumenInput);
                            bilanz.GesamtvolumenOutput = Funktion(bil.GesamtvolumenOutput, bilanz.GesamtvolumenOutput);
                            bilanz.Oberflaechenzufluss = Funktion(bil.Oberflaechenzufluss, bilanz.Oberflaechenzufluss);
                            bilanz.Restvolumen = Funktion(bil.Restvolumen, bilanz.Restvolumen);
                            bilanz.Trockenwetterzufluss = Funktion(bil.Trockenwetterzufluss, bilanz.Trockenwetterzufluss);
                            bilanz.Ueberstauvolumen = Funktion(bil.Ueberstauvolumen, bilanz.Ueberstauvolumen);
                            bilanz.Volumenfehler = Funktion(bil.Volumenfehler, bilanz.Volumenfehler);
                            bilanz.VolumenfehlerTrocken = Funktion(bil.VolumenfehlerTrocken, bilanz.VolumenfehlerTrocken);
                            bilanz.Zeitschrittlaenge = Funktion(bil.Zeitschrittlaenge, bilanz.Zeitschrittlaenge);
                        }
                    }
                }
                // The source is closed only after every table has been read and combined.
                db.Close();
            }
        }
        #endregion
        #region Workaround Filter A, B, B-A
        private void SetQuellenEinUeberstau(KnotenMax knoten, MaxKnotenInfo info)
        {
            // Under Differenz, tags which side had impoundment. knoten holds the values of the
            // file being read and info the stored ones. Example: stored Einstaudauer 12 and new 0
            // give A, both positive give AB, and only the new one positive gives B. If neither is
            // positive, Quelle keeps its previous value. QuelleUe follows the same rule for
            // Ueberstaudauer.
            if (knoten.Einstaudauer <= 0 && info.Maximum.Einstaudauer > 0)
                info.Maximum.Quelle = "A";
            else if (knoten.Einstaudauer > 0 && info.Maximum.Einstaudauer > 0)
                info.Maximum.Quelle = "AB";
            else if (knoten.Einstaudauer > 0 && info.Maximum.Einstaudauer <= 0)
                info.Maximum.Quelle = "B";
            if (knoten.Ueberstaudauer <= 0 && info.Maximum.Ueberstaudauer > 0)
                info.Maximum.QuelleUe = "A";
            else if (knoten.Ueberstaudauer > 0 && info.Maximum.Ueberstaudauer > 0)
                info.Maximum.QuelleUe = "AB";
            else if (knoten.Ueberstaudauer > 0 && info.Maximum.Ueberstaudauer <= 0)
                info.Maximum.QuelleUe = "B";

        }
        #endregion

        #region InitMaxKnoten
        /// <summary>
        /// Copies one node row into a fresh KnotenMax and starts its Rechenlauf record. Under
        /// MaximumStoff, flow is stored as its magnitude, with null read as 0. Run names are set
        /// only for a non-zero water level and for positive overflow volumes; for example, an
        /// Ueberstauvolumen of 0 leaves that entry empty.
        /// </summary>
        private void InitMaxKnoten(string rechenlauf, KnotenMax knoten, MaxKnotenInfo info)
        {
            info.MaximumStoff = null;
            info.Maximum.AnzahlZeitkritisch = knoten.AnzahlZeitkritisch;
            info.Maximum.Durchfluss = (funktion == Vergleichsfunktion.MaximumStoff) ? Math.Abs(knoten.Durchfluss.GetValueOrDefault()) : knoten.Durchfluss;
            info.Maximum.Einstaudauer = knoten.Einstaudauer;
            info.Maximum.Knoten = knoten.Knoten;
            info.Maximum.RisoBilanzIn = knoten.RisoBilanzIn;
            info.Maximum.RisoBilanzOut = knoten.RisoBilanzOut;
            info.Maximum.Sohlhoehe = knoten.Sohlhoehe;
            info.Maximum.SummeAbfluss = knoten.SummeAbfluss;
            info.Maximum.SummeZufluss = knoten.SummeZufluss;
            info.Maximum.Ueberstaudauer = knoten.Ueberstaudauer;
            info.Maximum.Ueberstauvolumen = knoten.Ueberstauvolumen;
            info.Maximum.UeberstauvolumenAmEnde = knoten.UeberstauvolumenAmEnde;
            info.Maximum.Volumenfehler = knoten.Volumenfehler;
            info.Maximum.Wasserstand = knoten.Wasserstand;
            info.Maximum.ZeitpunktDurchfluss = knoten.ZeitpunktDurchfluss;
            info.Maximum.ZeitpunktUeberstauvolumen = knoten.ZeitpunktUeberstauvolumen;
            info.Maximum.ZeitpunktWasserstand = knoten.ZeitpunktWasserstand;
            info.Rechenlauf = new KnotenMaxDB();
            info.Rechenlauf.Knoten = knoten.Knoten;
            if (knoten.Wasserstand != 0)
                info.Rechenlauf.Wasserstand = rechenlauf;
            if (knoten.Ueberstauvolumen > 0)
                info.Rechenlauf.Ueberstauvolumen = rechenlauf;
            if (knoten.UeberstauvolumenAmEnde > 0)
                info.Rechenlauf.UeberstauvolumenAmEnde = rechenlauf;
        }
        #endregion
        #region CheckSecondValue
        /// <summary>
        /// Under Differenz, a structure found only in the first file has no partner to subtract.
        /// Its volumes are set to 0 and its start and end times to null, while its durations and
        /// ZeitpunktMaxVolumen keep their first-file values.
        /// </summary>
        private void CheckSecondValueBauwerke(MaxBauwerkInfo info)
        {
            if (!info.SecondValue)
            {
                info.Maximum.VolumenZulauf = 0;
                info.Maximum.VolumenBeckenueberlauf = 0;
                info.Maximum.VolumenDrosselabfluss = 0;
                info.Maximum.VolumenKlaerueberlauf = 0;
                info.Maximum.Anfangsvolumen = 0;
                info.Maximum.Restvolumen = 0;
                info.Maximum.Ueberstauvolumen = 0;
                info.Maximum.MaxVolumen = 0;
                info.Maximum.AnfangZulauf = null;
                info.Maximum.AnfangBeckenueberlauf = null;
                info.Maximum.AnfangDrosselabfluss = null;
                info.Maximum.AnfangKlaerueberlauf = null;
                info.Maximum.EndeZulauf = null;
                info.Maximum.EndeDrosselabfluss = null;
                info.Maximum.EndeKlaerueberlauf = null;
                info.Maximum.EndeBeckenueberlauf = null;
            }
        }
        /// <summary>
        /// Node deviations without a counterpart get NegativeInfinity rather than 0, so they cannot
        /// be mistaken for a real difference of 0.
        /// </summary>
        private void CheckSecondValueAbweichungKnoten(AbweichungKnotenInfo info)
        {
            if (!info.SecondValue)
            {
                info.Abweichung.NashSutcliffe = double.NegativeInfinity;
                info.Abweichung.R2 = double.NegativeInfinity;
            }
        }
        /// <summary>
        /// Same marking for edge deviations, including Volumendifferenz.
        /// </summary>
        private void CheckSecondValueAbweichungKante(AbweichungKanteInfo info)
        {
            if (!info.SecondValue)
            {
                info.Abweichung.NashSutcliffe = double.NegativeInfinity;
                info.Abweichung.R2 = double.NegativeInfinity;
                info.Abweichung.Volumendifferenz = double.NegativeInfinity;
            }
        }
        #endregion

        #region Interface
        /// <summary>
        /// The file currently being processed. It is set in Start and on every ReadMaxValues call,
        /// and callers can read it.
        /// </summary>
        public string _filename { get; private set; }
        //*** StartMerge (Zieldatenbank erstellen) ***
        public bool Start(string newFile, string program, string kommentar, List<string> files, Vergleichsfunktion funktion)
        {
            // Prepares the merge and reads files[0] as the baseline. A null or empty list returns
            // false, and a target path among the sources throws. A new ExtranSystem imports the
            // resolved first source and creates the report database at newFile, which receives
            // project name, comment and program info. Values are then read from the original first
            // file, and a temporary copy, if one was made, is deleted afterwards.
            this.newFile = newFile;
            this.program = program;
            this.files = files;
            this.funktion = funktion;

            if (files == null || files.Count == 0)
                return false;
            if (files.Contains(newFile))
                throw new InvalidDataException(String.Format(Resources.ZieldatenbankVorhanden, newFile));

            manager.CreateExtranSystem();
            ((ExtranSystem)manager.ExtranSystem).IsGips = false;
            
            bool isIdbf = false;
            _filename = files[0];
            string sourceIdbf = GetSourceIdbf(_filename, out isIdbf, program);

            // If the resolved source does not exist, no target database is created and no values
            // are read, yet index is still set to 1 and true is returned.
            if (!string.IsNullOrEmpty(sourceIdbf) && File.Exists(sourceIdbf))
            {
                manager.Import.ReportDatenbank(sourceIdbf, null);
                manager.ExtranSystem.CreateReportDatabase(newFile, "");

                DirectDatabase db = new DirectDatabase();
                try
                {
                    // Project name and comment are taken from the source, and failures are only
                    // logged. The database is closed in every case.
                    db.Open(sourceIdbf);
                    var info = db.GetProgInfo("EXTRAN");
                    if (info != null)
                        manager.ExtranSystem.Projektbezeichnung = info.Projekt;
                    SetKommentar(kommentar);
                }
                catch (Exception ex)
                {
                    Log.Message(ex);
                }
                finally
                {
                    db.Close();
                }

                // All parameter sets are flagged for export and every object is marked created
                // before DoReportDatabase is called on the target.
                foreach (var p in manager.ExtranSystem.GetList<ExtranParametersatzDO>())
                {
                    p.Export = true;
                }

                manager.ExtranSystem.SetAllCreated();
                manager.ExtranSystem.DoReportDatabase();
                // The target records the version of the running assembly and a zero run time.
                manager.ExtranSystem.ProgrammVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                manager.ExtranSystem.WriteProgrammInfo(program, new TimeSpan());

                // stoffListe starts from the substances of the imported system; ReadMaxValues
                // adopts a file's list only while this one is empty.
                stoffListe = manager.ExtranSystem.GetList<StoffgroesseDO>();
                // Each source is recorded with its position before its values are read.
                SaveDbName(_filename, 0);
                ReadMaxValues(_filename, true);
            }
            // Only a temporary copy made by GetSourceIdbf is deleted; an original source file is
            // never removed here.
            if (isIdbf && File.Exists(sourceIdbf))
            {
                File.Delete(sourceIdbf);

            }

            // files[0] is already read, so the next NextFile call starts with files[1].
            index = 1;
            return true;
        }

        private void SetKommentar(string kommentar)
        {
            // A null or empty comment leaves the variable unset. The ?. operator skips the call if
            // the system is not an ExtranSystem.
            if (!string.IsNullOrEmpty(kommentar))
            {
                (manager.ExtranSystem as ExtranSystem)?.SetVariable("Kommentar", kommentar);
            }
        }

        public bool NextFile()
        {
            // Reads one more source per call while files remain; the call after the last file
            // writes the results. With three files, Start reads files[0], NextFile reads files[1]
            // and files[2] and returns true, and the fourth call exports and returns false. The
            // manager is closed after that.
            if (index >= files.Count)
            {
                // Stores the comparison mode in the target as a variable named Function, so the
                // result database shows how it was built.
                VariablenDO funct = new VariablenDO();
                funct.Name = "Function";
                funct.Inhalt = (funktion.ToString());
                funct.ExportToResultDB(manager.ExtranSystem.ReportDatabase);

                // Each node writes its combined KnotenMax and its substance entries. Its
                // Rechenlauf record is written only for Minimum, Maximum and MaximumStoff; under
                // Summe and Differenz no run names are written.
                foreach (var maximum in dictKnoten)
                {
                    maximum.Value.Maximum.ExportToResultDB(manager.ExtranSystem.ReportDatabase);
                    if (maximum.Value.MaximumStoff != null)
                        foreach (var item in maximum.Value.MaximumStoff)
                        {
                            item.Value.ExportToResultDB(manager.ExtranSystem.ReportDatabase);
                        }
                    if (funktion == Vergleichsfunktion.Minimum || funktion == Vergleichsfunktion.Maximum || funktion == Vergleichsfunktion.MaximumStoff)
                        maximum.Value.Rechenlauf.ExportToResultDB(manager.ExtranSystem.ReportDatabase);

                    // The node object from the first file receives the combined storage, loss and
                    // dry-weather values before it is exported. VolumenTrocken is written only
                    // when it has a value.
                    if (maximum.Value.Knoten != null)
                    {
                        if (maximum.Value.Knoten is SpeicherbauwerkDO)
                        {
                            (maximum.Value.Knoten as SpeicherbauwerkDO).MaxVolumen = maximum.Value.MaxVolumen;
                            (maximum.Value.Knoten as SpeicherbauwerkDO).VerdunstungsVerlust = maximum.Value.Verdunstungsverlust;
                            if (maximum.Value.VolumenTrocken.HasValue)
                                (maximum.Value.Knoten as SpeicherbauwerkDO).VolumenTrocken = maximum.Value.VolumenTrocken.Value;
                        }
                        if (maximum.Value.Knoten is VersickerungselementDO)
                            (maximum.Value.Knoten as VersickerungselementDO).VersickerungsVerlust = maximum.Value.Versickerungsverlust;
                        maximum.Value.Knoten.WasserstandTrocken = maximum.Value.WasserstandTrocken;
                        maximum.Value.Knoten.ExportToResultDB(manager.ExtranSystem.ReportDatabase);
                    }
                }

                // Edges follow the same pattern as nodes: combined values first, run names only
                // for the single-run modes, then the first file's edge object with its dry-weather
                // values.
                foreach (var maximum in dictKanten)
                {
                    maximum.Value.Maximum.ExportToResultDB(manager.ExtranSystem.ReportDatabase);
                    if (funktion == Vergleichsfunktion.Minimum || funktion == Vergleichsfunktion.Maximum || funktion == Vergleichsfunktion.MaximumStoff)
                        maximum.Value.Rechenlauf.ExportToResultDB(manager.ExtranSystem.ReportDatabase);
                    if (maximum.Value.Kante != null)
                    {
                        maximum.Value.Kante.DurchflussTrocken = maximum.Value.Maximum.DurchflussTrocken;
                        if (maximum.Value.Kante is RohrDO)
                            (maximum.Value.Kante as RohrDO).GeschwindigkeitTrocken = maximum.Value.GeschwindigkeitTrocken;
                        maximum.Value.Kante.ExportToResultDB(manager.ExtranSystem.ReportDatabase);
                    }
                }
                foreach (var item in stoffListe)
                {
                    item.ExportToResultDB(manager.ExtranSystem.ReportDatabase);
                }
                // Under Differenz, structures and deviations that no later file matched are reset
                // by the CheckSecondValue helpers before they are exported.
                foreach (var maximum in dictBauwerke)
                {
                    if (funktion == Vergleichsfunktion.Differenz)
                        CheckSecondValueBauwerke(maximum.Value);
                    maximum.Value.Maximum.ExportToResultDB(manager.ExtranSystem.ReportDatabase);
                    if (maximum.Value.MaximumStoff != null)
                        foreach (var item in maximum.Value.MaximumStoff)
                        {
                            item.Value.ExportToResultDB(manager.ExtranSystem.ReportDatabase);
                        }
                }
                foreach (var maximum in dictAbweichungKante)
                {
                    if (funktion == Vergleichsfunktion.Differenz)
                        CheckSecondValueAbweichungKante(maximum.Value);
                    maximum.Value.Abweichung.ExportToResultDB(manager.ExtranSystem.ReportDatabase);

                    if (funktion == Vergleichsfunktion.Minimum || funktion == Vergleichsfunktion.Maximum || funktion == Vergleichsfunktion.MaximumStoff)

                        maximum.Value.Rechenlauf.ExportToResultDB(manager.ExtranSystem.ReportDatabase);
                }
                foreach (var maximum in dictAbweichungKnoten)
                {
                    if (funktion == Vergleichsfunktion.Differenz)
                        CheckSecondValueAbweichungKnoten(maximum.Value);
                    maximum.Value.Abweichung.ExportToResultDB(manager.ExtranSystem.ReportDatabase);
                    if (funktion == Vergleichsfunktion.Minimum || funktion == Vergleichsfunktion.Maximum || funktion == Vergleichsfunktion.MaximumStoff)
                        maximum.Value.Rechenlauf.ExportToResultDB(manager.ExtranSystem.ReportDatabase);
                }
                // The balance is marked created before export; it is skipped if the first file had
                // no balance record.
                if (bilanz != null)
                {
                    bilanz.SetCreated();
                    bilanz.ExportToResultDB(manager.ExtranSystem.ReportDatabase);
                }
                // Closing the manager ends the merge; no further call on this instance can write
                // to the target.
                manager.Close();
                return false;
            }
            else
            {
                // Records the file's position before reading it, then moves index on so that the
                // next call takes the following file.
                SaveDbName(files[index], index);
                ReadMaxValues(files[index], false);
                index++;
                return true;
            }
        }

        /// <summary>
        /// Records each source file name with its position in the target. Positions are one-based
        /// with three digits, so index 0 gives 001 and index 11 gives 012. Under Differenz, the
        /// first file is A and every later one is B.
        /// </summary>
        private void SaveDbName(string file, int index)
        {
            var source = new Ausgangsdatenbanken() { Name = Path.GetFileName(file) };
            string nr = (index + 1).ToString("000");
            if (funktion == Vergleichsfunktion.Differenz)
                nr = (index == 0) ? "A" : "B";
            source.Reihenfolge = nr;
            source.ExportToResultDB(manager.ExtranSystem.ReportDatabase);
        }

        /// <summary>
        /// Checks that the database carries prog info for program and finds the lowest DBVersion
        /// among its entries. Open errors are only logged, which leaves found false and leads to
        /// the InvalidDataException. If the lowest version is below
        /// EvdaniaSystem.InfoReportDBVersion, the file is copied to a temp path and copyFromTmpFile
        /// tells the caller to delete it; otherwise the original path is returned.
        /// </summary>
        private static string GetSourceIdbf(string selectedSource, out bool copyFromTmpFile, string program)
        {
            copyFromTmpFile = false;
            string result = selectedSource;
            int? version = null;
            DirectDatabase db = new DirectDatabase();
            var found = false;
            try
            {
                db.Open(selectedSource);
                foreach (EvdaniaProgInfo info in db.GetProgInfos())
                {
                    // Keeps the smallest version seen; entries with versions 5 and 3 leave 3.
                    if (version == null || version > info.DBVersion)
                        version = info.DBVersion;
                    if (!found)
                    {
                        found = info.Programm == program;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Message(ex);
            }
            finally
            {
                db.Close();
            }
            // A database that could not be opened also ends up here, since found stays false.
            if (!found)
            {
                throw new InvalidDataException(string.Format(Resources.FalscheErgebnisdatenbank, selectedSource, program));
            }

            if (version.HasValue && version.Value < EvdaniaSystem.InfoReportDBVersion)
            {
                // The .tmp part of the temp name is replaced to get an .idbr path. File.Copy with
                // overwrite set to true replaces any file already at that path.
                result = Path.GetTempFileName();
                result = result.Replace(".tmp", ".idbr");

                if (File.Exists(selectedSource))
                    File.Copy(selectedSource, result, true);
                copyFromTmpFile = true;
            }
            return result;
        }
        #endregion
    }
}

/*
 * Computes flow times through a sewer network model, either upstream of outlet nodes or inside the
 * catchments of structures, and lists the results. When OK is clicked, InitEdgeWeights turns the
 * model's links into BellmanFordNode and BellmanFordEdge objects. Pipes are weighted by their flow
 * time and other links by zero, and maps are kept in both directions between model and graph
 * objects. A BackgroundWorker builds an adjacency index, then for each start node in parallel
 * collects that node's edges and runs BellmanFord.Process, gathering the results in a
 * ConcurrentBag. On completion the results become FliesszeitResult rows. In structure mode these
 * are merged per structure, then sorted by longest time, optionally coloured in the network view
 * and written to the list view. Structure mode also writes minutes back into the model's structure
 * objects. The mapping dictionaries are filled on the UI thread before the worker starts and are
 * read later by the context-menu handlers.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using global::Evdania.Basestructures;
using global::Evdania.Basestructures.Algorithm;
using global::Evdania.Business.Framework;
using global::Evdania.Extran.Data.DataObjects;
using global::Evdania.Extran.Database;
using global::Evdania.Extran.Simulation;
using global::Evdania.Gui.Controls;
using global::Evdania.Gui.Forms;
using global::Evdania.HE_Editor.Core.Properties;
using global::Evdania.IO;
using ComboBoxItem = System.Windows.Controls.ComboBoxItem;

namespace Evdania.HE_Editor.Core.Assistenten
{
    public class FrmLaengsteFliesszeitAssistent : FrmBasis
    {
        #region Fields / Properties

        /// <summary>
        /// Weight for every non-pipe edge, so pumps, weirs and the like add no time to a path and
        /// only connect the pipes on either side.
        /// </summary>
        private const double _defaultSonderbauwerkGewicht = 0;

        /// <summary>
        /// Snapshot of the selected group's elements, rebuilt only when a non-null group is
        /// assigned; it is read only while Gruppe is non-null, so an old set left behind after
        /// clearing the group is never consulted.
        /// </summary>
        HashSet<ElementDO> _gruppenElemente;
        private GruppeDO _gruppe;

        #region BellmanFord

        /// <summary>
        /// Weight per edge instance, filled by the InitEdgeWeights* methods; the whole dictionary
        /// goes to every BellmanFord.Process call, even though each call receives only a subset of
        /// the edges.
        /// </summary>
        private Dictionary<BellmanFordEdge, double> BfEdgeWeights;
        /// <summary>
        /// One graph node per model node, created the first time an accepted link touches it; a
        /// start node without such a link has no entry, and IsStartKnotenValid rejects it for that
        /// reason.
        /// </summary>
        private Dictionary<KnotenDO, BellmanFordNode> mapKnotenToBfNode;
        /// <summary>
        /// A list per link, because in maximum mode a pipe whose flow changes sign yields two edges
        /// that both map back to the same KanteDO.
        /// </summary>
        private Dictionary<KanteDO, List<BellmanFordEdge>> mapKantenToBfEdge;
        /// <summary>
        /// Reverse of the previous map; ProcessStartknoten uses it to test whether an edge's model
        /// link lies in a structure's catchment.
        /// </summary>
        private Dictionary<BellmanFordEdge, KanteDO> mapBfEdgeToKanten;
        /// <summary>
        /// Turns the nodes of a Bellman-Ford path back into model nodes, for path length, colouring
        /// and the context-menu lookups.
        /// </summary>
        private Dictionary<BellmanFordNode, KnotenDO> mapBfNodeToKnoten;
        /// <summary>
        /// Built only in structure mode, in btnOK_Click; it stays null otherwise, which is why
        /// zeigeEndknotenInAnsicht checks it before use.
        /// </summary>
        private Dictionary<KnotenDO, BauwerkDO> mapKnotenToBauwerk;
        /// <summary>
        /// Edges that come from non-pipe links; ProcessStartknoten consults it only when StopAtSBW
        /// is true.
        /// </summary>
        private HashSet<BellmanFordEdge> SonderbauwerkEdges;
        /// <summary>
        /// A thread-safe bag because Parallel.ForEach adds to it from several threads; the worker
        /// sets it to null on cancellation or error, and the completion handler treats null as no
        /// result.
        /// </summary>
        private ConcurrentBag<BellmanFordResult> BellmanFordResults;

        #endregion

        /// <summary>
        /// Since this is false, the special-structure check in ProcessStartknoten never skips an
        /// edge.
        /// </summary>
        private bool StopAtSBW => false; // kürzeste Fließzeit bis Sbw, auskommentieren falls gewünscht
        private bool IsAuslassMode => rbAuslassschaechte.Checked;
        private bool IsBauwerkMode => rbBauwerke.Checked;
        /// <summary>
        /// Chosen through the Tag values of the radio buttons; Load sets the starting value to
        /// full-pipe flow.
        /// </summary>
        private EKantengewichtTyp KantengewichtTyp { get; set; }
        private ExtranSystem ExtranSystem { get; }
        private INetzansichtEinfaerben NetzansichtEinfaerben { get; }

        // Auslassmode: gewählter Startknoten, Bauwerkmode: Startknoten = Schacht im Einzugsgebiet = Gruppe
        private KnotenDO SelectedStartknoten { get; set; }

        /// <summary>
        /// Recomputed from the current UI state on every access. In outlet mode it returns the
        /// picked node, else the outlets of the selected group, else every outlet in the system. In
        /// structure mode it returns the upper node of each inflow link of every structure with a
        /// catchment, so a node appears once per inflow link. If neither mode is checked the list
        /// is empty.
        /// </summary>
        List<KnotenDO> StartKnotenDOs
        {
            get
            {
                var startKnoten = new List<KnotenDO>();
                if (IsAuslassMode)
                {
                    if (SelectedStartknoten == null)
                    {
                        if (Gruppe == null)
                        {
                            startKnoten.AddRange(ExtranSystem.GetEnum<AuslassDO>());
                        }
                        else
                        {
                            foreach (var elem in Gruppe.GetElementListe())
                            {
                                if (elem is AuslassDO auslass)
                                    startKnoten.Add(auslass);
                            }
                        }
                    }
                    else
                    {
                        startKnoten.Add(SelectedStartknoten);
                    }
                }
                else if (IsBauwerkMode)
                {
                    foreach (var bauwerk in ExtranSystem.GetEnum<BauwerkDO>())
                    {
                        // Structures without a catchment are skipped here just as when btnOK_Click
                        // builds mapKnotenToBauwerk, so every start node returned in this mode has
                        // an entry in that map.
                        if (bauwerk.EinzugsgebietRef == null) continue;
                        foreach (var bauwerkKante in bauwerk.ListRefs.OfType<BauwerkKanteDO>())
                        {
                            if (bauwerkKante.Kategorie == EKategorieBauwerk.Zulauf)
                            {
                                if (bauwerkKante.KanteRef != null)
                                {
                                    if (bauwerkKante.KanteRef.SchachtObenRef != null)
                                    {
                                        startKnoten.Add(bauwerkKante.KanteRef.SchachtObenRef);
                                    }
                                }
                            }
                        }
                    }
                }
                return startKnoten;
            }
        }

        /// <summary>
        /// Same checks as IsStartKnotenValid, but this throws instead of returning false;
        /// btnOK_Click reads it only after that validation has passed, to size the progress
        /// display.
        /// </summary>
        List<BellmanFordNode> StartKnoten
        {
            get
            {
                var startKnoten = StartKnotenDOs;
                if (!startKnoten.Any())
                    throw new Exception();

                foreach (var k in startKnoten)
                {
                    if (!mapKnotenToBfNode.ContainsKey(k))
                        throw new Exception();
                }
                return startKnoten.Select(k => mapKnotenToBfNode[k]).ToList();
            }
        }

        /// <summary>
        /// False when there are no start nodes or when any of them never became a graph node, for
        /// example an outlet outside the group or one whose only links are planned.
        /// </summary>
        private bool IsStartKnotenValid
        {
            get
            {
                var startKnoten = StartKnotenDOs;
                if (!startKnoten.Any())
                    return false;

                foreach (var k in startKnoten)
                {
                    if (!mapKnotenToBfNode.ContainsKey(k))
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// The setter copies the group's element list into a HashSet, so UseElemInSearch makes
        /// constant-time lookups; elements added to the group later are not seen until it is
        /// assigned again.
        /// </summary>
        private GruppeDO Gruppe
        {
            get => _gruppe;
            set
            {
                _gruppe = value;
                if (_gruppe != null)
                {
                    _gruppenElemente = new HashSet<ElementDO>();
                    foreach (var elem in _gruppe.GetElementListe())
                    {
                        _gruppenElemente.Add(elem);
                    }
                }
            }
        }

        /// <summary>
        /// With no group selected every element takes part; otherwise only the group's own
        /// elements, so a link counts only if it and both of its nodes are in the group.
        /// </summary>
        private bool UseElemInSearch(ElementDO elem)
        {
            if (Gruppe == null) return true;

            return _gruppenElemente.Contains(elem);
        }

        private string ResultDbPath { get; set; }
        private ListViewItem selectedListItem { get; set; }
        /// <summary>
        /// Returns only the links that became graph edges, not all links in the model, and is null
        /// until InitEdgeWeights has run.
        /// </summary>
        List<KanteDO> ModellKanten
        {
            get
            {
                return mapKantenToBfEdge?.Keys.ToList();
            }
        }
        #endregion

        #region Event-Handler

        /// <summary>
        /// Tags each weight radio button with its enum value so one handler can serve all three.
        /// The group combo receives an empty first entry with a null Tag, followed by the groups
        /// sorted by name. When ExtranSystem is null, neither the combo nor the worker handlers are
        /// set up.
        /// </summary>
        private void FrmLaengsteFliesszeitAssistent_Load(object sender, EventArgs e)
        {
            KantengewichtTyp = EKantengewichtTyp.DurchflussVollfuellung;
            rbMaximum.Tag = EKantengewichtTyp.DurchflussMaximum;
            rbTrockenwetterabfluss.Tag = EKantengewichtTyp.DurchflussTrocken;
            rbVoll.Tag = EKantengewichtTyp.DurchflussVollfuellung;
            AdaptCommentColumn();

            if (ExtranSystem == null)
                return;

            var gruppen = ExtranSystem.GetEnum<GruppeDO>();

            // Choosing this entry makes cmboGruppen_SelectedIndexChanged clear Gruppe, so the
            // search covers the whole system.
            cmboGruppen.Items.Add(new ComboBoxItem { Content = string.Empty, Tag = null });
            foreach (var gruppe in gruppen.OrderBy(gr => gr.Name))
            {
                var item = new ComboBoxItem { Content = gruppe.Name, Tag = gruppe };
                cmboGruppen.Items.Add(item);
            }
            // The items are WPF ComboBoxItem objects, so the WinForms combo shows their Content
            // property as text.
            cmboGruppen.DisplayMember = "Content";
            backgroundWorker1.DoWork += BackgroundWorker1OnDoWork;
            backgroundWorker1.RunWorkerCompleted += BackgroundWorker1OnRunWorkerCompleted;
        }

        private FrmLaengsteFliesszeitAssistentListViewColumnSorter _columnSorter = new FrmLaengsteFliesszeitAssistentListViewColumnSorter();
        // Konstruktor mit Netzansicht als Parameter ist nötig, um Kanten einfärben zu können
        public FrmLaengsteFliesszeitAssistent(ExtranSystem system, INetzansichtEinfaerben netzansicht)
        {
            // Both are assigned before InitializeComponent, so they are already available when
            // designer-wired events fire.
            ExtranSystem = system;
            NetzansichtEinfaerben = netzansicht;
            InitializeComponent();
            listView1.ListViewItemSorter = _columnSorter; // attach sorter to listview here otherwise columns are in wrong order when sortered
        }

        /// <summary>
        /// Erstellt Kanten mit Gewichten und Ein- und Ausgängen für den Bellmann-Ford-Algorithmus
        /// </summary>
        private void InitEdgeWeights()
        {
            // Every run starts from fresh dictionaries; reusing them would make the Add calls
            // throw on a second OK click because the keys already exist.
            BfEdgeWeights = new Dictionary<BellmanFordEdge, double>();
            SonderbauwerkEdges = new HashSet<BellmanFordEdge>();
            mapKnotenToBfNode = new Dictionary<KnotenDO, BellmanFordNode>();
            mapBfNodeToKnoten = new Dictionary<BellmanFordNode, KnotenDO>();
            mapKantenToBfEdge = new Dictionary<KanteDO, List<BellmanFordEdge>>();
            mapBfEdgeToKanten = new Dictionary<BellmanFordEdge, KanteDO>();
            switch (KantengewichtTyp)
            {
                case EKantengewichtTyp.DurchflussMaximum:
                    InitEdgeWeightsMaximum();
                    break;
                case EKantengewichtTyp.DurchflussTrocken:
                    InitEdgeWeightsTrocken();
                    break;
                case EKantengewichtTyp.DurchflussVollfuellung:
                    InitEdgeWeightsVollfuellung();
                    break;
            }
        }

        /// <summary>
        /// Builds the graph from model data alone, without a result database. Planned links, links
        /// missing an end node and links outside the group are skipped. Every remaining link
        /// becomes one edge, pointing from upper to lower node unless the slope is negative.
        /// </summary>
        private void InitEdgeWeightsVollfuellung()
        {
            foreach (var kante in ExtranSystem.GetEnum<KanteDO>())
            {
                if (kante.Planungsstatus == EPlanungsstatus.Geplant)
                {
                    continue;
                }

                if (kante.SchachtObenRef == null || kante.SchachtUntenRef == null)
                {
                    continue;
                }

                if (!UseElemInSearch(kante) || !UseElemInSearch(kante.SchachtObenRef) || !UseElemInSearch(kante.SchachtUntenRef))
                    continue;

                // Look-up-or-create: the variable stays null when the node is already mapped and
                // is then fetched, so all links at the same manhole share one graph node and the
                // graph stays connected.
                BellmanFordNode bfOberschacht = null;
                if (!mapKnotenToBfNode.ContainsKey(kante.SchachtObenRef))
                {
                    bfOberschacht = new BellmanFordNode(kante.SchachtObenRef.Name);
                    mapKnotenToBfNode.Add(kante.SchachtObenRef, bfOberschacht);
                    mapBfNodeToKnoten.Add(bfOberschacht, kante.SchachtObenRef);
                }

                if (bfOberschacht == null)
                {
                    bfOberschacht = mapKnotenToBfNode[kante.SchachtObenRef];
                }

                BellmanFordNode bfUnterschacht = null;
                if (!mapKnotenToBfNode.ContainsKey(kante.SchachtUntenRef))
                {
                    bfUnterschacht = new BellmanFordNode(kante.SchachtUntenRef.Name);
                    mapKnotenToBfNode.Add(kante.SchachtUntenRef, bfUnterschacht);
                    mapBfNodeToKnoten.Add(bfUnterschacht, kante.SchachtUntenRef);
                }

                if (bfUnterschacht == null)
                {
                    bfUnterschacht = mapKnotenToBfNode[kante.SchachtUntenRef];
                }

                BellmanFordEdge edge = new BellmanFordEdge(kante.Name, bfOberschacht, bfUnterschacht);
                // The pipe's weight comes from GetFliesszeit with the full-pipe velocity, and a
                // negative slope reverses the edge so that it runs downhill; a missing velocity is
                // passed on as double.MinValue.
                if (kante is RohrDO rohr)
                {
                    var geschwVoll = rohr.GeschwindigkeitVollfuellung ?? double.MinValue;
                    if (rohr.Gefaelle < 0)
                        edge.InvertInPlace();

                    BfEdgeWeights.Add(edge, rohr.GetFliesszeit(geschwVoll));
                    AddBfEdgeWithMapping(edge, kante);
                }
                else
                {
                    BfEdgeWeights.Add(edge, _defaultSonderbauwerkGewicht);
                    AddBfEdgeWithMapping(edge, kante);
                    SonderbauwerkEdges.Add(edge);
                }
            }
        }

        /// <summary>
        /// Keeps both link-edge maps in step. mapBfEdgeToKanten.Add throws if the same edge
        /// instance is added twice, so each call must pass a newly created edge.
        /// </summary>
        private void AddBfEdgeWithMapping(BellmanFordEdge bfEdge, KanteDO kante)
        {
            if (!mapKantenToBfEdge.ContainsKey(kante))
            {
                mapKantenToBfEdge.Add(kante, new List<BellmanFordEdge>());
            }
            mapKantenToBfEdge[kante].Add(bfEdge);
            mapBfEdgeToKanten.Add(bfEdge, kante);
        }

        /// <summary>
        /// Reads dry-weather flow for pipes and five structure types from the result database and
        /// dry-weather velocity for pipes. Structure rows carry -9999 in the velocity column, which
        /// the non-pipe branch never reads. Each row is matched to a model link by name, and names
        /// the model does not know are skipped.
        /// </summary>
        private void InitEdgeWeightsTrocken()
        {
            string sql = "SELECT Name, DurchflussTrocken, GeschwindigkeitTrocken FROM Rohr " +
                         "UNION SELECT Name, DurchflussTrocken, -9999 FROM Pumpe " +
                         "UNION SELECT Name, DurchflussTrocken, -9999  FROM Wehr " +
                         "UNION SELECT Name, DurchflussTrocken, -9999  FROM Schieber " +
                         "UNION SELECT Name, DurchflussTrocken, -9999  FROM Drossel " +
                         "UNION SELECT Name, DurchflussTrocken, -9999  FROM GrundSeitenauslass";
            var db = new DirectDatabase();
            try
            {
                db.Open(ResultDbPath);
                DbDataReader reader = db.ReadSelect(sql);
                // Returning here still runs the finally block, so the database is closed; the
                // graph then stays empty and validation reports missing start nodes.
                if (reader == null)
                    return;

                while (reader.Read())
                {
                    var kantenName = reader.GetString(0);
                    var flow = reader.GetDouble(1);
                    var speed = reader.GetDouble(2);

                    var kante = ExtranSystem.GetByName<KanteDO>(kantenName);
                    if (kante == null)
                        continue;
                    if (kante.Planungsstatus == EPlanungsstatus.Geplant)
                        continue;

                    if (kante.SchachtObenRef == null || kante.SchachtUntenRef == null)
                        continue;

                    if (!UseElemInSearch(kante) || !UseElemInSearch(kante.SchachtObenRef) || !UseElemInSearch(kante.SchachtUntenRef))
                        continue;

                    BellmanFordNode bfOberschacht = null;
                    if (!mapKnotenToBfNode.ContainsKey(kante.SchachtObenRef))
                    {
                        bfOberschacht = new BellmanFordNode(kante.SchachtObenRef.Name);
                        mapKnotenToBfNode.Add(kante.SchachtObenRef, bfOberschacht);
                        mapBfNodeToKnoten.Add(bfOberschacht, kante.SchachtObenRef);
                    }

                    if (bfOberschacht == null)
                    {
                        bfOberschacht = mapKnotenToBfNode[kante.SchachtObenRef];
                    }

                    BellmanFordNode bfUnterschacht = null;
                    if (!mapKnotenToBfNode.ContainsKey(kante.SchachtUntenRef))
                    {
                        bfUnterschacht = new BellmanFordNode(kante.SchachtUntenRef.Name);
                        mapKnotenToBfNode.Add(kante.SchachtUntenRef, bfUnterschacht);
                        mapBfNodeToKnoten.Add(bfUnterschacht, kante.SchachtUntenRef);
                    }

                    if (bfUnterschacht == null)
                    {
                        bfUnterschacht = mapKnotenToBfNode[kante.SchachtUntenRef];
                    }

                    BellmanFordEdge edge = new BellmanFordEdge(kante.Name, bfOberschacht, bfUnterschacht);
                    if (kante is RohrDO)
                    {
                        var rohr = kante as RohrDO;
                        rohr.FlagTmp = true;

                        var gefaelle = rohr.Gefaelle;
                        // s is the sign of the slope, with 1 for a flat pipe, and the edge is
                        // reversed when flow times s is negative. Examples: slope -0.002 with flow
                        // 0.5 gives -0.5 and is reversed; slope 0.003 with flow -0.1 is reversed;
                        // slope 0 with flow 0.2 keeps its direction.
                        var s = Math.Abs(gefaelle) > 0 ? Math.Sign(gefaelle) : 1;

                        if (flow * s < 0)
                            edge.InvertInPlace();

                        BfEdgeWeights.Add(edge, rohr.GetFliesszeit(speed));
                        AddBfEdgeWithMapping(edge, kante);
                    }
                    else
                    {
                        // Other non-pipe link types get no edge here, but their end nodes were
                        // already created above, so such a node can exist in the graph without any
                        // edge.
                        if (kante is PumpeDO || kante is WehrDO || kante is GrundSeitenauslassDO || kante is SchieberDO || kante is DrosselDO)
                        {
                            if (flow < 0)
                                edge.InvertInPlace();

                            BfEdgeWeights.Add(edge, _defaultSonderbauwerkGewicht);
                            AddBfEdgeWithMapping(edge, kante);
                            SonderbauwerkEdges.Add(edge);
                        }
                    }
                }
                // Reached only without an exception. Otherwise the message is shown and the
                // finally block closes the database, leaving whatever edges were added before the
                // failure.
                reader.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                db.Close();
            }
        }

        /// <summary>
        /// Aggregates the time-series table per link into the largest absolute velocity and the
        /// largest and smallest flow. Flow direction decides the edge direction, and the largest
        /// velocity decides the weight for every pipe edge.
        /// </summary>
        private void InitEdgeWeightsMaximum()
        {
            string sql = "SELECT Kante, " +
                         "MAX(ABS(Geschwindigkeit)) as GeschwindigkeitMax, " +
                         "MAX(Durchfluss) as DurchflussMax, MIN(Durchfluss) as DurchflussMin " +
                         "FROM LAU_GL_EL GROUP BY Kante";
            var db = new DirectDatabase();
            try
            {
                db.Open(ResultDbPath);
                DbDataReader reader = db.ReadSelect(sql);
                if (reader == null)
                    return;

                while (reader.Read())
                {
                    var kantenName = reader.GetString(0);
                    var kante = ExtranSystem.GetByName<KanteDO>(kantenName);

                    if (kante == null)
                        continue;
                    if (kante.Planungsstatus == EPlanungsstatus.Geplant)
                        continue;

                    if (kante.SchachtObenRef == null || kante.SchachtUntenRef == null)
                        continue;

                    if (!UseElemInSearch(kante) || !UseElemInSearch(kante.SchachtObenRef) || !UseElemInSearch(kante.SchachtUntenRef))
                        continue;

                    BellmanFordNode bfOberschacht = null;
                    if (!mapKnotenToBfNode.ContainsKey(kante.SchachtObenRef))
                    {
                        bfOberschacht = new BellmanFordNode(kante.SchachtObenRef.Name);
                        mapKnotenToBfNode.Add(kante.SchachtObenRef, bfOberschacht);
                        mapBfNodeToKnoten.Add(bfOberschacht, kante.SchachtObenRef);
                    }

                    if (bfOberschacht == null)
                    {
                        bfOberschacht = mapKnotenToBfNode[kante.SchachtObenRef];
                    }

                    BellmanFordNode bfUnterschacht = null;
                    if (!mapKnotenToBfNode.ContainsKey(kante.SchachtUntenRef))
                    {
                        bfUnterschacht = new BellmanFordNode(kante.SchachtUntenRef.Name);
                        mapKnotenToBfNode.Add(kante.SchachtUntenRef, bfUnterschacht);
                        mapBfNodeToKnoten.Add(bfUnterschacht, kante.SchachtUntenRef);
                    }

                    if (bfUnterschacht == null)
                    {
                        bfUnterschacht = mapKnotenToBfNode[kante.SchachtUntenRef];
                    }

                    var geschMax = reader.GetDouble(1);
                    var durchfMax = reader.GetDouble(2);
                    var durchfMin = reader.GetDouble(3);
                    BellmanFordEdge edge = new BellmanFordEdge(kante.Name, bfOberschacht, bfUnterschacht);

                    if (kante is RohrDO)
                    {
                        var rohr = kante as RohrDO;
                        rohr.FlagTmp = true;

                        var gefaelle = rohr.Gefaelle;
                        var s = Math.Abs(gefaelle) > 0 ? Math.Sign(gefaelle) : 1;

                        // Multiplying by the slope sign makes positive mean flow along the slope,
                        // as in dry-weather mode. Example: slope -0.01, min 0.1, max 0.3 gives
                        // -0.1 and -0.3. The signs match, the larger magnitude is -0.3, and
                        // because it is negative the edge is reversed.
                        var durchfMin2 = durchfMin * s;
                        var durchfMax2 = durchfMax * s;

                        // Math.Sign returns 0 for zero flow, so a range such as 0 to 0.5 counts as
                        // a sign change and takes the two-edge branch, where neither edge is
                        // reversed.
                        if (Math.Sign(durchfMax2) == Math.Sign(durchfMin2))
                        {
                            if (Math.Abs(durchfMin2) > Math.Abs(durchfMax2))
                            {
                                if (durchfMin2 < 0)
                                    edge.InvertInPlace();

                                BfEdgeWeights.Add(edge, rohr.GetFliesszeit(geschMax));
                                AddBfEdgeWithMapping(edge, kante);
                            }
                            else
                            {
                                if (durchfMax2 < 0)
                                    edge.InvertInPlace();

                                BfEdgeWeights.Add(edge, rohr.GetFliesszeit(geschMax));
                                AddBfEdgeWithMapping(edge, kante);
                            }
                        }
                        else // min und max Durchfluss haben unterschiedliche Vorzeichen
                        {
                            // edge2 is cloned before edge may be reversed. Each edge is then
                            // directed by its own extreme flow, so a pipe with flow in both
                            // directions gets one edge each way, both mapped to the same link.
                            var edge2 = edge.Clone();
                            if (durchfMin2 < 0)
                                edge.InvertInPlace();

                            BfEdgeWeights.Add(edge, rohr.GetFliesszeit(geschMax));
                            AddBfEdgeWithMapping(edge, kante);

                            if (durchfMax2 < 0)
                                edge2.InvertInPlace();

                            BfEdgeWeights.Add(edge2, rohr.GetFliesszeit(geschMax));
                            AddBfEdgeWithMapping(edge2, kante);
                        }
                    }
                    else
                    {
                        if (kante is PumpeDO || kante is WehrDO || kante is GrundSeitenauslassDO || kante is SchieberDO || kante is DrosselDO)
                        {
                            // For structures only the sign of the largest flow decides the
                            // direction, without the slope factor used for pipes.
                            if (durchfMax < 0)
                                edge.InvertInPlace();

                            BfEdgeWeights.Add(edge, _defaultSonderbauwerkGewicht);
                            AddBfEdgeWithMapping(edge, kante);
                            SonderbauwerkEdges.Add(edge);
                        }
                    }
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                db.Close();
            }
        }

        /// <summary>
        /// Accepts only an existing file with the .idbr extension. Whether CheckIsExtran returns
        /// true decides whether the two database-based weight modes are enabled. If the check
        /// throws, the path and text box are cleared and both modes stay disabled.
        /// </summary>
        private void btnPickErgebnis_Click(object sender, EventArgs e)
        {
            var ofd = new OpenFileDialog();
            ofd.Filter = EvdaniaInfo.ResultDatabaseFilter;
            ofd.Multiselect = false;

            var result = ofd.ShowDialog();
            if (result != DialogResult.OK)
                return;

            var path = ofd.FileName;

            if (string.IsNullOrEmpty(path))
                return;
            if ((Path.GetExtension(path) != ".idbr"))
                return;
            if (!File.Exists(path))
                return;

            ResultDbPath = path;

            tbResultDb.Text = Path.GetFileName(path);

            bool isWaechter = false;
            try
            {
                isWaechter = CheckResultDb.CheckIsExtran(ResultDbPath);
            }
            catch (Exception ex1)
            {
                Logger.Log.Message("Error in result db.");
                Logger.Log.Message(ex1);
                ResultDbPath = null;
                tbResultDb.Text = "";
            }

            rbTrockenwetterabfluss.Enabled = rbMaximum.Enabled = isWaechter;
        }

        private void rbGeschwindigkeit_CheckedChanged(object sender, EventArgs e)
        {
            var rb = sender as RadioButton;
            if (rb == null)
                return;

            if (rb.Tag is EKantengewichtTyp)
                KantengewichtTyp = (EKantengewichtTyp)rb.Tag;
        }

        /// <summary>
        /// The order matters. InitEdgeWeights reads ResultDbPath and the group filter, the
        /// structure map has to exist before validation, and only then is the UI locked. After that
        /// a modeless progress form is shown, and the worker receives the progress control as its
        /// argument.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            InitEdgeWeights();
            // This map must exist before IsStartKnotenValid and before the worker starts, because
            // BauwerkEZGContainsKante and uq look up start nodes in it. If two structures share
            // the same upper node, the last one is kept.
            if (IsBauwerkMode)
            {
                // Mapping von BN auf Bw anlegen
                mapKnotenToBauwerk = new Dictionary<KnotenDO, BauwerkDO>();
                foreach (var bauwerk in ExtranSystem.GetEnum<BauwerkDO>())
                {
                    if (bauwerk.EinzugsgebietRef == null) continue;
                    foreach (var bauwerkKante in bauwerk.ListRefs.OfType<BauwerkKanteDO>())
                    {
                        if (bauwerkKante.Kategorie == EKategorieBauwerk.Zulauf)
                        {
                            if (bauwerkKante.KanteRef != null)
                            {
                                if (bauwerkKante.KanteRef.SchachtObenRef != null)
                                {
                                    mapKnotenToBauwerk[bauwerkKante.KanteRef.SchachtObenRef] = bauwerk;
                                }
                            }
                        }

                    }
                }
            }

            bool startknotenValid = IsStartKnotenValid;

            // The message shown depends on whether a group filter is active, because with a group
            // the usual reason is a start node outside it.
            if (!startknotenValid)
            {
                if (Gruppe != null)
                {
                    MessageBox.Show(Properties.Resources.FrmLaengsteFliesszeitAssistentStartknotenNichtInGruppe);
                    return;
                }

                MessageBox.Show(Properties.Resources.FrmLaengsteFliesszeitAssistentStartknotenNichtGefunden);
                return;
            }

            listView1.Items.Clear();
            btnCancel.Enabled = false;
            btnOK.Enabled = false;
            ControlBox = false;

            // This form is closed by the worker's finally block on the UI thread, not by this
            // handler.
            Form progress = new Form();
            progress.Text = Properties.Resources.FrmLaengsteFliesszeitProgressFormText;
            progress.FormBorderStyle = FormBorderStyle.FixedSingle;
            progress.Icon = Icon;
            progress.MaximizeBox = false;
            progress.MinimizeBox = false;
            progress.ControlBox = false;
            UCLaengsteFliesszeitProgress ucProgressPanel = new UCLaengsteFliesszeitProgress(StartKnoten.Count);
            progress.ClientSize = new Size(ucProgressPanel.Width, ucProgressPanel.Height);
            progress.Controls.Add(ucProgressPanel);
            progress.Show();

            backgroundWorker1.RunWorkerAsync(ucProgressPanel);
        }

        /// <summary>
        /// Runs on the UI thread after the worker has finished. It re-enables the controls first,
        /// so a cancelled or failed run still leaves the form usable.
        /// </summary>
        private void BackgroundWorker1OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
        {
            btnCancel.Enabled = true;
            btnOK.Enabled = true;
            ControlBox = true;

            // überprüfen, ob der Algorithmus durchgelaufen ist
            if (BellmanFordResults == null)
                return;

            List<FliesszeitResult> fliesszeitResults = new List<FliesszeitResult>();

            foreach (var result in BellmanFordResults)
            {
                // The mean divides the sum of all distances by the number of entries minus one,
                // and with a single entry it stays 0. Example: entries 0, 120 and 300 give 420 / 2
                // = 210 seconds.
                int anzahlErreichbarerKnoten = result.Distances.Count;
                double mittlereFliesszeit = 0;

                if (anzahlErreichbarerKnoten > 1)
                {
                    mittlereFliesszeit = result.Distances.Values.Sum() / (anzahlErreichbarerKnoten - 1);
                }

                double fliesszeit = result.MaxDistance;
                var maxDistantNode = result.FarthestNode;

                // The path to the farthest node is mapped back to model nodes. The path length
                // adds up only the Laenge of pipes between consecutive path nodes, and a path of
                // one node gives HasFlow false.
                List<KnotenDO> knoten = Enumerable.ToList(result.GetPath(maxDistantNode)
                                                                      .Select(pathElem => mapBfNodeToKnoten[pathElem]));
                double pfadLaenge = KantenpfadFromKnoten(knoten).OfType<RohrDO>().Sum(r => r.Laenge);

                FliesszeitResult fliesszeitResult = new FliesszeitResult(knoten,
                                                                         knoten.FirstOrDefault().Name,
                                                                         knoten.LastOrDefault().Name,
                                                                         knoten.Count > 1,
                                                                         result.Distances,
                                                                         fliesszeit,
                                                                         mittlereFliesszeit,
                                                                         pfadLaenge);

                fliesszeitResults.Add(fliesszeitResult);
            }

            // In structure mode each inflow node produced its own result, so the results are
            // grouped by structure before display.
            if (IsBauwerkMode)
                fliesszeitResults = MergeFliesszeitResults(fliesszeitResults);

            // Sorting uses the rounded-up TimeSpan, so times within the same second keep no fixed
            // order among themselves.
            fliesszeitResults = fliesszeitResults.OrderByDescending(fr => fr.LaengsteFliesszeitTimespan).ToList();

            bool success = false;
            if (chkMarkFliessweg.Checked)
            {
                success = ErgebnisseEinfaerben(fliesszeitResults, 10);
            }

            // The success flag only decides whether the colour column is painted; listing happens
            // either way.
            WriteResults(fliesszeitResults, success);
            if (IsBauwerkMode)
            {
                FindFliesszeitToVorgaengerBauwerk(fliesszeitResults); // für Bauwerksmode, schreibt Fließzeiten der Vorgänger in Bauwerk und BauwerkVorgaengerNachfolger
            }

            btnCopyToClipboard.Enabled = true;
        }

        /// <summary>
        /// Groups results by the structure that owns each start node. A single result is copied
        /// with the structure name as its description. Several results are combined: the mean is
        /// weighted by each path's share of the total length, the longest time is the maximum, and
        /// distances to shared nodes keep the smaller value.
        /// </summary>
        private List<FliesszeitResult> MergeFliesszeitResults(List<FliesszeitResult> fliesszeitResults)
        {
            List<FliesszeitResult> mergedResults = new List<FliesszeitResult>();
            foreach (var results in fliesszeitResults.GroupBy(fzr => uq(fzr.DescriptionStartElement)))
            {
                if (results.Count() == 1)
                {
                    var result = results.First();
                    mergedResults.Add(new FliesszeitResult(result.Knoten,
                                                           uq(result.DescriptionStartElement),
                                                           result.DescriptionEndElement,
                                                           result.HasFlow,
                                                           result.Distances,
                                                           result.LaengsteFliesszeit,
                                                           result.MittlereFliesszeit,
                                                           result.PfadLaenge));
                }
                else
                {
                    // Fließzeiten w. gewichtet wird durch Abzweigungslänge/Summe der Längen der Fließwege gewichtet
                    var summePfadlaenge = results.Sum(fzr => fzr.PfadLaenge);
                    // Example: path lengths 300 and 100 with means 600 and 200 give 0.75 * 600 +
                    // 0.25 * 200 = 500. If all path lengths are 0, every share is 0/0 and the mean
                    // becomes NaN.
                    var mittlereFliesszeit = results.Select(fzr => (fzr.PfadLaenge / summePfadlaenge) * fzr.MittlereFliesszeit).Sum();

                    Dictionary<BellmanFordNode, double> combinedDistances = new Dictionary<BellmanFordNode, double>();
                    List<KnotenDO> combinedKnoten = new List<KnotenDO>();
                    foreach (var result in results)
                    {
                        foreach (var dist in result.Distances)
                        {
                            if (combinedDistances.ContainsKey(dist.Key))
                            {
                                // Abzweigung zwischen startknoten und dist.Key
                                if (combinedDistances[dist.Key] > dist.Value)
                                    combinedDistances[dist.Key] = dist.Value;
                            }
                            else
                            {
                                combinedDistances.Add(dist.Key, dist.Value);
                            }
                        }
                        // The node lists are concatenated, so the combined list can repeat nodes
                        // and place unrelated nodes next to each other; KantenpfadFromKnoten skips
                        // pairs that no link joins.
                        combinedKnoten.AddRange(result.Knoten);
                    }

                    var fliesszeit = results.Max(fzr => fzr.LaengsteFliesszeit);

                    // End descriptions are sorted and joined with commas, and HasFlow is set to
                    // true for every merged row.
                    var combinedEndknoten = string.Join(", ", results.Select(fzr => fzr.DescriptionEndElement).OrderBy(str => str));
                    mergedResults.Add(new FliesszeitResult(combinedKnoten,
                                                           results.Key,
                                                           combinedEndknoten,
                                                           true,
                                                           combinedDistances,
                                                           fliesszeit,
                                                           mittlereFliesszeit,
                                                           summePfadlaenge));
                }
            }

            return mergedResults;
        }

        /// <summary>
        /// Writes into the model. Each structure's catchment time is set to its mean flow time in
        /// minutes, rounded to two places. Each predecessor entry gets the distance from this
        /// result to the predecessor's outflow node, also in minutes; an outflow node that is
        /// absent from the graph or not reached leaves the entry unchanged. Example: 754 s becomes
        /// 12.57.
        /// </summary>
        private void FindFliesszeitToVorgaengerBauwerk(List<FliesszeitResult> fleisszeitResults)
        {
            foreach (var res in fleisszeitResults)
            {
                // After merging, DescriptionStartElement holds the structure name, so this lookup
                // finds the structure.
                var enBw = ExtranSystem.GetByName<BauwerkDO>(res.DescriptionStartElement);
                if (enBw != null)
                {
                    var mittlereFliesszeit_min = s_to_min(res.MittlereFliesszeit);
                    enBw.FliesszeitEinzugsgebiet = Math.Round(mittlereFliesszeit_min, 2);
                    foreach (var bwvn in enBw.ListRefs
                                             .OfType<BauwerkVorgaengerNachfolgerDO>()
                                             .Where(bvn => bvn.Typ == EBauwerkVorgaengerNachfolger.Vorgaenger))
                    {
                        BauwerkDO vorgaengerBauwerk = bwvn.BauwerkVorgaengerNachfolgerRef;
                        if (vorgaengerBauwerk != null)
                        {
                            var outflowNode = GetBauwerkOutflowNode(vorgaengerBauwerk);
                            if (outflowNode != null)
                            {
                                if (mapKnotenToBfNode.ContainsKey(outflowNode) && res.Distances.ContainsKey(mapKnotenToBfNode[outflowNode]))
                                {
                                    var fliesszeit = res.Distances[mapKnotenToBfNode[outflowNode]];
                                    var fliesszeit_min = s_to_min(fliesszeit);
                                    bwvn.Fliesszeit = Math.Round(fliesszeit_min, 2);
                                }
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Distances and flow times are in seconds, so dividing by 60 gives minutes.
        /// </summary>
        private double s_to_min(double seconds)
        {
            return seconds / 60;
        }

        // sucht die Auslaufkante des Bauwerks für die Fließzeit. Falls mehrere Auslaufkanten vorhanden: undefiniert.
        private KnotenDO GetBauwerkOutflowNode(BauwerkDO bauwerk)
        {
            // Takes the first link of the structure with category Drosselabfluss and returns its
            // lower node, or null if the structure has no such link.
            var anfangsKante = bauwerk.ListRefs.OfType<BauwerkKanteDO>().FirstOrDefault(bwk => bwk.Kategorie == EKategorieBauwerk.Drosselabfluss);
            if (anfangsKante == null)
                return null;

            return anfangsKante.KanteRef.SchachtUntenRef;
        }
        /// <summary>
        /// Valid only in structure mode; the lookup throws for a start node that is not in
        /// mapKnotenToBauwerk.
        /// </summary>
        private bool BauwerkEZGContainsKante(KnotenDO startknoten, KanteDO kante)
        {
            return mapKnotenToBauwerk[startknoten].EinzugsgebietRef.Contains(kante);
        }

        /// <summary>
        /// Runs on worker threads. bfListRefs and the mapping dictionaries are only read here,
        /// while bfEdges is local, so each start node builds its own edge set. Only the bag add at
        /// the end writes to shared state.
        /// </summary>
        private void ProcessStartknoten(Dictionary<BellmanFordNode, HashSet<BellmanFordEdge>> bfListRefs,
                                        KnotenDO modelStartknoten)
        {
            var startKnoten = mapKnotenToBfNode[modelStartknoten];
            HashSet<BellmanFordEdge> bfEdges = new HashSet<BellmanFordEdge>();
            // Collects every edge that ends at the current node and recurses to that edge's start
            // node. The recursion continues only when HashSet.Add reports a new edge, which stops
            // cycles and stops shared branches from being walked twice.
            void CreateIndividualBellmanFordGraph(BellmanFordNode untererBfNode)
            {
                if (!bfListRefs.ContainsKey(untererBfNode))
                    return;

                foreach (var edge in bfListRefs[untererBfNode])
                {
                    if (edge.NodeTo == untererBfNode)
                    {
                        if (StopAtSBW && SonderbauwerkEdges.Contains(edge))
                            continue;
                        bool isInEZG = false;
                        // In structure mode an edge is taken only if its model link lies in the
                        // catchment of the start node's structure, so the walk stops at the
                        // catchment boundary.
                        if (IsBauwerkMode && BauwerkEZGContainsKante(modelStartknoten, mapBfEdgeToKanten[edge]))
                        {
                            isInEZG = bfEdges.Add(edge);
                        }
                        else if (IsAuslassMode)
                        {
                            isInEZG = bfEdges.Add(edge);
                        }

                        if (isInEZG)
                        {
                            CreateIndividualBellmanFordGraph(edge.NodeFrom);
                        }
                    }
                }
            }
            CreateIndividualBellmanFordGraph(mapKnotenToBfNode[modelStartknoten]);
            // BellmanFord.Process receives the start node, the collected edges and the full weight
            // dictionary; the bag makes this add safe across threads.
            BellmanFordResults.Add(BellmanFord.Process(startKnoten, bfEdges.ToList(), BfEdgeWeights));
        }

        /// <summary>
        /// Runs off the UI thread. The progress control receives the cancellation source, and the
        /// undirected adjacency index is built once. Start nodes are then processed in parallel.
        /// Cancellation or any exception leaves BellmanFordResults null, so the completion handler
        /// shows nothing.
        /// </summary>
        private void BackgroundWorker1OnDoWork(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            BellmanFordResults = new ConcurrentBag<BellmanFordResult>();
            // Leaves one core free. Example: 8 processors give 7 threads, and 1 processor gives 1.
            Func<int> GetUsedCpuCores = () => Environment.ProcessorCount != 1 ? Environment.ProcessorCount - 1 : 1;
            var cts = new CancellationTokenSource();
            var pOptions = new ParallelOptions { MaxDegreeOfParallelism = GetUsedCpuCores(), CancellationToken = cts.Token };

            UCLaengsteFliesszeitProgress ucProgress = (UCLaengsteFliesszeitProgress) doWorkEventArgs.Argument;
            ucProgress.Invoke((MethodInvoker) (() =>
            {
                ucProgress.Init(cts);
            }));

            // Each edge is listed under both of its nodes; ProcessStartknoten then keeps only the
            // edges whose NodeTo is the node being expanded.
            var bfListRefs = new Dictionary<BellmanFordNode, HashSet<BellmanFordEdge>>();
            foreach (var modellEdges in mapKantenToBfEdge.Values)
            {
                foreach (var edge in modellEdges)
                {
                    if (!bfListRefs.ContainsKey(edge.NodeFrom))
                    {
                        bfListRefs.Add(edge.NodeFrom, new HashSet<BellmanFordEdge>());
                    }

                    bfListRefs[edge.NodeFrom].Add(edge);

                    if (!bfListRefs.ContainsKey(edge.NodeTo))
                    {
                        bfListRefs.Add(edge.NodeTo, new HashSet<BellmanFordEdge>());
                    }

                    bfListRefs[edge.NodeTo].Add(edge);
                }
            }

            try
            {
                Parallel.ForEach(StartKnotenDOs, pOptions, modelStartElement =>
                {
                    ProcessStartknoten(bfListRefs, modelStartElement);

                    // Cancellation is checked only after a start node has been processed, so the
                    // computation already running finishes first; Parallel.ForEach also stops
                    // starting new start nodes once the token is cancelled.
                    pOptions.CancellationToken.ThrowIfCancellationRequested();

                    // Invoke blocks the worker thread until the UI thread has run Step, and the
                    // lock lets only one worker call it at a time.
                    lock (ucProgress)
                    {
                        ucProgress.Invoke((MethodInvoker) ucProgress.Step);
                    }
                });
            }
            catch (OperationCanceledException)
            {
                BellmanFordResults = null;
            }
            catch (Exception ex)
            {
                BellmanFordResults = null;
                Logger.Log.Message(ex);
            }
            finally
            {
                // Closes the progress form on the UI thread whether the run completed, was
                // cancelled or failed.
                ucProgress?.ParentForm?.Invoke((MethodInvoker) (() =>
                {
                    ucProgress.ParentForm.Close();
                }));
            }
        }

        /// <summary>
        /// Clears and rebuilds all columns on each call, which replaces the designer's headers. The
        /// second header depends on the mode, and every row gets one cell per header, with an
        /// optional remark as the last cell.
        /// </summary>
        private void WriteResults(List<FliesszeitResult> fliesszeitResults, bool withColors)
        {
            listView1.Items.Clear();
            listView1.Columns.Clear();
            listView1.Columns.Add(Properties.Resources.Startknoten, 75);

            if (IsAuslassMode)
                listView1.Columns.Add(Properties.Resources.Endknoten, 67);
            else if (IsBauwerkMode)
                listView1.Columns.Add(Properties.Resources.BauwerkEndknoten, 75);

            listView1.Columns.Add(Properties.Resources.LaengeFliessweg, 108);
            listView1.Columns.Add(Properties.Resources.Fliesszeit, 104);
            listView1.Columns.Add(Properties.Resources.MittlFliesszeit, 104);
            listView1.Columns.Add(Properties.Resources.MittlFliessgeschw, 169);
            listView1.Columns.Add(Properties.Resources.Farbe, 60);
            listView1.Columns.Add(Properties.Resources.Bemerkung, 200);

            foreach (var fliesszeitResult in fliesszeitResults)
            {
                if (IsAuslassMode)
                {
                    WriteAuslassResult(fliesszeitResult, withColors);
                }
                else if (IsBauwerkMode)
                {
                    WriteBauwerkResult(fliesszeitResult, withColors);
                }
            }
        }

        private void WriteBauwerkResult(FliesszeitResult fliesszeitResult, bool withColors)
        {
            // The first cell holds the end description and the second the structure's name; the
            // structure is found by the merged start description.
            var item = new ListViewItem(fliesszeitResult.DescriptionEndElement);

            BauwerkDO bw = ExtranSystem.GetByName<BauwerkDO>(fliesszeitResult.DescriptionStartElement);
            
            item.SubItems.Add(bw.Name);
            item.SubItems.Add(fliesszeitResult.PfadLaenge.ToString("N2"));
            var lfzTs = fliesszeitResult.LaengsteFliesszeitTimespan;
            item.SubItems.Add(lfzTs.ToString());
            var mfzTs = fliesszeitResult.MittlereFliesszeitTimespan;
            item.SubItems.Add(mfzTs.ToString());
            // NoFlow tests for an exact zero longest time, so this cell shows "-" instead of
            // reaching the DivideByZeroException in MittlereFliessgeschwindigkeit.
            item.SubItems.Add(fliesszeitResult.NoFlow ? "-" : fliesszeitResult.MittlereFliessgeschwindigkeit.ToString("N2"));
            item.SubItems.Add(" ");
            int adjustForMessage = 0;
            if (!fliesszeitResult.HasFlow)
            {
                item.SubItems.Add(Properties.Resources.FrmFließwegAssistentKeinZufluss);
                adjustForMessage = 1;
            }

            if (withColors)
            {
                if (fliesszeitResult.Color != null)
                {
                    // Colours the Farbe cell, which is last unless a remark follows it. Example:
                    // seven cells give index 6, and eight cells with a remark give 8 - 1 - 1 = 6.
                    // Turning off UseItemStyleForSubItems lets the cell keep its own back colour.
                    item.SubItems[item.SubItems.Count - 1 - adjustForMessage].BackColor = fliesszeitResult.Color.GetColor();
                    item.UseItemStyleForSubItems = false;
                }
            }

            listView1.Items.Add(item);
        }

        private void WriteAuslassResult(FliesszeitResult fliesszeitResult, bool withColors)
        {
            // Same layout as the structure rows, except that the second cell holds the start
            // description as it is.
            ListViewItem item = new ListViewItem(fliesszeitResult.DescriptionEndElement);
            item.SubItems.Add(fliesszeitResult.DescriptionStartElement);
            item.SubItems.Add(fliesszeitResult.PfadLaenge.ToString("N2"));
            var lfzTs = fliesszeitResult.LaengsteFliesszeitTimespan;
            item.SubItems.Add(lfzTs.ToString());
            var mfzTs = fliesszeitResult.MittlereFliesszeitTimespan;
            item.SubItems.Add(mfzTs.ToString());
            item.SubItems.Add(fliesszeitResult.NoFlow ? "-" : fliesszeitResult.MittlereFliessgeschwindigkeit.ToString("N2"));
            item.SubItems.Add(" ");
            int adjustForMessage = 0;
            if (!fliesszeitResult.HasFlow)
            {
                item.SubItems.Add(Properties.Resources.FrmFließwegAssistentKeinZufluss);
                adjustForMessage = 1;
            }

            if (withColors)
            {
                if (fliesszeitResult.Color != null)
                {
                    item.SubItems[item.SubItems.Count - 1 - adjustForMessage].BackColor = fliesszeitResult.Color.GetColor();
                    item.UseItemStyleForSubItems = false;
                }
            }

            listView1.Items.Add(item);
        }

        /// <summary>
        /// Holds one table row. Times are in seconds, and the TimeSpan properties round up to whole
        /// seconds. Example: 90.2 s becomes 00:01:31.
        /// </summary>
        private class FliesszeitResult
        {
            public string DescriptionStartElement { get; }
            public string DescriptionEndElement { get; }
            
            public List<KnotenDO> Knoten { get; }

            public Dictionary<BellmanFordNode, double> Distances { get; }
            public double LaengsteFliesszeit { get; }
            public double MittlereFliesszeit { get; }
            public bool NoFlow => LaengsteFliesszeit.Equals(0.0);

            public TimeSpan LaengsteFliesszeitTimespan => new TimeSpan(0, 0, (int)Math.Ceiling(LaengsteFliesszeit));
            public TimeSpan MittlereFliesszeitTimespan => new TimeSpan(0, 0, (int)Math.Ceiling(MittlereFliesszeit));
            public double PfadLaenge { get; }
            /// <summary>
            /// Path length divided by the rounded-up longest time. Example: 500 length units over
            /// 91 s gives about 5.49 per second.
            /// </summary>
            public double MittlereFliessgeschwindigkeit
            {
                get
                {
                    if (LaengsteFliesszeitTimespan.TotalSeconds.Equals(0))
                        throw new DivideByZeroException();

                    return PfadLaenge / LaengsteFliesszeitTimespan.TotalSeconds;
                }
            }
            /// <summary>
            /// Set only by ErgebnisEinfaerben, so it stays null for results that were not coloured.
            /// </summary>
            public EvdaniaColor Color { get; set; }
            public bool HasFlow { get; }

            public FliesszeitResult(List<KnotenDO> knoten, 
                                    string startknoten, 
                                    string endknoten, 
                                    bool hasflow, 
                                    Dictionary<BellmanFordNode, double> distances, 
                                    double fliesszeit, 
                                    double mittlereFliesszeit, 
                                    double pfadLaenge)
            {
                Knoten = knoten;
                DescriptionStartElement = startknoten;
                DescriptionEndElement = endknoten;
                HasFlow = hasflow;
                Distances = distances;
                LaengsteFliesszeit = fliesszeit;
                MittlereFliesszeit = mittlereFliesszeit;
                PfadLaenge = pfadLaenge;
            }
        }

        /// <summary>
        /// Full-pipe flow uses model data only, while the other two need a result database that
        /// CheckIsExtran has accepted.
        /// </summary>
        private enum EKantengewichtTyp
        {
            DurchflussVollfuellung,
            DurchflussTrocken,
            DurchflussMaximum
        }

        /// <summary>
        /// Returns false without a network view or without results. If any element already has a
        /// colour, the user is asked whether to reset, with No as the default. Up to n results are
        /// coloured, with colours from GetNDistinguishableColors picked by index modulo their
        /// count.
        /// </summary>
        private bool ErgebnisseEinfaerben(List<FliesszeitResult> fliesszeitResults, int n)
        {
            if (NetzansichtEinfaerben == null || fliesszeitResults == null)
                return false;

            if (ExtranSystem.GetEnum<ElementDO>().Any(elem => elem.Color.HasValue))
            {
                if (MessageBox.Show(Properties.Resources.FrmLaengteFliesszeit_EinfaerbungenVorhanden,
                                    Properties.Resources.EinfaerbungenVorhanden,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    NetzansichtEinfaerben.ResetColor();
                }
            }
            // Math.Min keeps GetRange in bounds. Example: with 4 results and n = 10 it takes 4.
            var intResults = fliesszeitResults.GetRange(0, Math.Min(n, fliesszeitResults.Count));
            intResults.Reverse(); // reverse, so that colors with most contrast are the first and overwrite the others
            var colors = EvdaniaColor.GetNDistinguishableColors(fliesszeitResults.Count);

            for (int i = 0; i < intResults.Count; ++i)
            {
                ErgebnisEinfaerben(fliesszeitResults[i], colors[i % colors.Count]);
            }

            return true;
        }

        /// <summary>
        /// Stores the colour on the result so the table's colour cell matches the view. Nodes and
        /// links are collected in dictionaries keyed by object, so repeated nodes from a merged
        /// result are coloured once.
        /// </summary>
        private void ErgebnisEinfaerben(FliesszeitResult fliesszeitresult, EvdaniaColor color)
        {
            fliesszeitresult.Color = color;

            Dictionary<ModellObjektDO, EvdaniaColor> knotenToColor = new Dictionary<ModellObjektDO, EvdaniaColor>();
            Dictionary<ModellObjektDO, EvdaniaColor> edgesToColor = new Dictionary<ModellObjektDO, EvdaniaColor>();

            foreach (var knoten in fliesszeitresult.Knoten)
            {
                knotenToColor[knoten] = fliesszeitresult.Color;
            }

            var kanten = KantenpfadFromKnoten(fliesszeitresult.Knoten);
            foreach (var kante in kanten)
            {
                edgesToColor[kante] = fliesszeitresult.Color;
            }

            NetzansichtEinfaerben.Einfaerben(knotenToColor);
            NetzansichtEinfaerben.Einfaerben(edgesToColor);
        }

        /// <summary>
        /// Ermittelt den Fliesspfad als Liste von Kanten ausgehend von der Knotenliste.
        /// </summary>
        private List<KanteDO> KantenpfadFromKnoten(List<KnotenDO> knoten)
        {
            List<KanteDO> kantenFolge = new List<KanteDO>();

            List<KanteDO> modellKanten = ModellKanten;

            for (int i = 1; i < knoten.Count; i++)
            {
                // For each consecutive pair of nodes, finds the first graph link that joins them
                // in either direction. Pairs that no link joins are skipped, and with parallel
                // links the first one in ModellKanten wins. Each pair scans the whole list.
                KanteDO nextEdge = modellKanten.Find(k => k.SchachtUntenRef == knoten[i - 1] && k.SchachtObenRef == knoten[i] ||
                                                          k.SchachtObenRef == knoten[i - 1] && k.SchachtUntenRef == knoten[i]);
                if (nextEdge != null)
                {
                    kantenFolge.Add(nextEdge);
                }
            }

            return kantenFolge;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// async void, so exceptions are caught and logged here rather than escaping to the message
        /// loop; a cancelled pick returns null and keeps the current start node.
        /// </summary>
        private async void btnPick_Click(object sender, EventArgs e)
        {
            try
            {
                var enKnoten = await HelperClassDialog.GetSchachtRef(this);

                if (enKnoten == null)
                    return;

                SetStartknoten(enKnoten);
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
                return;
            }
        }

        private void SetStartknoten(KnotenDO knoten)
        {
            // Passing null clears both the text box and the selection, and btnClearNode_Click
            // relies on that.
            tbStartknoten.Text = knoten?.Name;
            SelectedStartknoten = knoten;
        }

        private void cmboGruppen_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cmb = sender as ComboBox;
            if (cmb == null)
                return;

            var selectedItem = cmb.SelectedItem as ComboBoxItem;
            if (selectedItem == null)
                return;
            // Cleared before the new Tag is read, so choosing the empty first entry leaves no
            // group filter.
            Gruppe = null;

            var gruppe = selectedItem.Tag as GruppeDO;
            if (gruppe == null)
                return;

            Gruppe = gruppe;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.LaengsteFliesszeitAssistent);
        }

        /// <summary>
        /// Copies the header texts and every row as tab-separated lines, which pastes as columns in
        /// a spreadsheet. With an empty list the clipboard is left alone, and failures, for example
        /// from Clipboard.SetText, go only to the console.
        /// </summary>
        private void CopyValuesToClipboard()
        {
            var seperator = "\t";
            try
            {
                if (listView1.Items.Count == 0)
                    return;

                StringBuilder sb = new StringBuilder();
                var headers = listView1.Columns.OfType<ColumnHeader>().Select(colheader => colheader.Text);
                sb.AppendLine(String.Join(seperator, headers));
                foreach (var items in listView1.Items)
                {
                    List<string> itemList = new List<string>();
                    foreach (ListViewItem.ListViewSubItem subItem in ((ListViewItem) items).SubItems)
                    {
                        itemList.Add(subItem?.Text);
                    }

                    sb.AppendLine(String.Join(seperator, itemList));
                }

                Clipboard.SetText(sb.ToString());
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        private void btnCopyToClipboard_Click(object sender, EventArgs e)
        {
            CopyValuesToClipboard();
        }

        private void FrmLaengsteFliesszeitAssistent_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                CopyValuesToClipboard();
            }
        }

        /// <summary>
        /// Removes the list rows and all colours in the view, including colours that were there
        /// before the run.
        /// </summary>
        private void cmdUndoEinfaerben_Click(object sender, EventArgs e)
        {
            listView1.Items.Clear();
            NetzansichtEinfaerben.ResetColor();
        }

        private void btnClearNode_Click(object sender, EventArgs e)
        {
            SetStartknoten(null);
        }

        private void FrmLaengsteFliesszeitAssistent_Resize(object sender, EventArgs e)
        {
            AdaptCommentColumn();
        }

        /// <summary>
        /// Gives the last column whatever width the others leave. Example: client width 800 and 620
        /// used by the others leave 180.
        /// </summary>
        private void AdaptCommentColumn()
        {
            int length = 0;
            for (int i = 0; i < listView1.Columns.Count - 1; i++)
            {
                length += listView1.Columns[i].Width;
            }
            listView1.Columns[listView1.Columns.Count - 1].Width = listView1.ClientSize.Width - length;
        }

        /// <summary>
        /// The group, start-node and pick controls apply only to outlet mode, so they are enabled
        /// only while it is checked.
        /// </summary>
        private void rbAuslassschächte_CheckedChanged(object sender, EventArgs e)
        {
            cmboGruppen.Enabled = rbAuslassschaechte.Checked;
            tbStartknoten.Enabled = rbAuslassschaechte.Checked;
            lblStartknoten.Enabled = rbAuslassschaechte.Checked;
            lblGruppe.Enabled = rbAuslassschaechte.Checked;
            btnClearNode.Enabled = rbAuslassschaechte.Checked;
            btnPick.Enabled = rbAuslassschaechte.Checked;
        }

        /// <summary>
        /// Runs both when structure mode is selected and when it is left, and unchecks colouring
        /// each time; the user can check it again.
        /// </summary>
        private void rbBauwerke_CheckedChanged(object sender, EventArgs e)
        {
            chkMarkFliessweg.Checked = false;
        }

        /// <summary>
        /// The first click on a column sorts it ascending, and further clicks on the same column
        /// switch the direction.
        /// </summary>
        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == _columnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (_columnSorter.Order == SortOrder.Ascending)
                {
                    _columnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    _columnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                _columnSorter.SortColumn = e.Column;
                _columnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            listView1.Sort();
        }

        private void listView1_MouseClick(object sender, MouseEventArgs e)
        {
            // The context menu opens only on a right-click inside the focused row, so a click on
            // empty space opens no menu.
            selectedListItem = listView1.FocusedItem;

            if (e.Button == MouseButtons.Right)
            {
                if (selectedListItem != null && selectedListItem.Bounds.Contains(e.Location))
                    listView1ContextMenu.Show(Cursor.Position);
            }
        }

        private void zeigeStartknotenInAnsichtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Looks for the last graph-mapped node whose name equals the first cell; nodes without
            // a graph entry cannot be found this way.
            var selectedKnoten = mapBfNodeToKnoten.Values.ToList().FindLast(element => element.Name.Equals(selectedListItem.SubItems[0].Text));
            zeigeKnotenInAnsicht(selectedKnoten);
        }

        private void zeigeEndknotenInAnsichtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // In structure mode the second cell holds a structure name, which matches no node, so
            // the fallback returns an upper node mapped to that structure, or null if there is
            // none.
            var selectedKnoten = mapBfNodeToKnoten.Values.ToList().FindLast(element => element.Name.Equals(selectedListItem.SubItems[1].Text));
            if (selectedKnoten == null && mapKnotenToBauwerk != null)
                selectedKnoten = mapKnotenToBauwerk.FirstOrDefault(kv => kv.Value.Name.Equals(selectedListItem.SubItems[1].Text)).Key;
            zeigeKnotenInAnsicht(selectedKnoten);
        }

        private void zeigeKnotenInAnsicht(KnotenDO knoten)
        {
            var netzansichtOwner = EditorManager.Manager.NetzansichtOwner;

            // Does nothing without a network view owner, a selected row or a node.
            if (netzansichtOwner != null && selectedListItem != null && knoten != null)
            {
                GeheZu(knoten, netzansichtOwner);
            }
        }

        /// <summary>
        /// Geht zu einem angegebenen Element.
        /// </summary>
        private void GeheZu(BusinessEntity el, INetzansichtOwner netzansichtOwner)
        {
            // Selecting depends on the owner's setting, while zooming to the element always
            // happens.
            if (netzansichtOwner.DoSelectDuringGoToElement)
                netzansichtOwner.SelectObject(el.Name, el.Objektart, el.Id);
            netzansichtOwner.DoZoomToObj(el.Name, el.Objektart, el.Id);
        }

        #endregion
        /// <summary>
        /// Liefert den Namen des Bauwerks zum angegebenen Startknoten.
        /// </summary>
        string uq(string startElement)
        {
            // Resolves the name to a model node and then to its structure, so it throws for a name
            // that does not resolve to a node in mapKnotenToBauwerk.
            return mapKnotenToBauwerk[ExtranSystem.GetByName<KnotenDO>(startElement)].Name;
        }

        #region Designer

        private System.ComponentModel.IContainer components;
        private GroupBox grpGeschwindigkeit;
        private RadioButton rbTrockenwetterabfluss;
        private RadioButton rbMaximum;
        private RadioButton rbVoll;
        private CheckBox chkMarkFliessweg;
        private ComboBox cmboGruppen;
        private Button btnOK;
        private Button btnCancel;
        private Button btnHelp;
        private TextBox tbStartknoten;
        private Label lblGruppe;
        private Label lblStartknoten;
        private Button btnPick;
        private Label label1;
        private Button btnPickErgebnis;
        private Label lblErgebnisdatenbank;
        private TextBox tbResultDb;
        private Label label2;
        /// <summary>
        /// The column sorter is attached in the constructor, after InitializeComponent has run.
        /// </summary>
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader7;
        private ToolTip toolTip1;
        private ColumnHeader columnHeader8;
        /// <summary>
        /// Its DoWork and RunWorkerCompleted handlers are attached in Load, not here.
        /// </summary>
        private BackgroundWorker backgroundWorker1;
        private Button btnCopyToClipboard;
        private Button cmdUndoEinfaerben;
        private Button btnClearNode;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader5;
        private RadioButton rbBauwerke;
        private RadioButton rbAuslassschaechte;
        private GroupBox groupBox1;
        private ContextMenuStrip listView1ContextMenu;
        private ToolStripMenuItem zeigeStartknotenInAnsichtToolStripMenuItem;
        private ToolStripMenuItem zeigeEndknotenInAnsichtToolStripMenuItem;

        /// <summary>
        /// Disposes the designer's container, which owns the tooltip and the context menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Full-pipe weighting, outlet mode and path colouring start checked. The
        /// list view is in details view with ascending sorting, and its eight designer columns are
        /// replaced by WriteResults on the first run.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmLaengsteFliesszeitAssistent));
            grpGeschwindigkeit = new GroupBox();
            rbTrockenwetterabfluss = new RadioButton();
            rbMaximum = new RadioButton();
            rbVoll = new RadioButton();
            chkMarkFliessweg = new CheckBox();
            cmboGruppen = new ComboBox();
            btnOK = new Button();
            btnCancel = new Button();
            btnHelp = new Button();
            tbStartknoten = new TextBox();
            lblGruppe = new Label();
            lblStartknoten = new Label();
            btnPick = new Button();
            label1 = new Label();
            btnPickErgebnis = new Button();
            lblErgebnisdatenbank = new Label();
            tbResultDb = new TextBox();
            label2 = new Label();
            listView1 = new ListView();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            columnHeader3 = new ColumnHeader();
            columnHeader4 = new ColumnHeader();
            columnHeader5 = new ColumnHeader();
            columnHeader6 = new ColumnHeader();
            columnHeader7 = new ColumnHeader();
            columnHeader8 = new ColumnHeader();
            listView1ContextMenu = new ContextMenuStrip(components);
            zeigeStartknotenInAnsichtToolStripMenuItem = new ToolStripMenuItem();
            zeigeEndknotenInAnsichtToolStripMenuItem = new ToolStripMenuItem();
            toolTip1 = new ToolTip(components);
            btnClearNode = new Button();
            groupBox1 = new GroupBox();
            rbBauwerke = new RadioButton();
            rbAuslassschaechte = new RadioButton();
            backgroundWorker1 = new BackgroundWorker();
            btnCopyToClipboard = new Button();
            cmdUndoEinfaerben = new Button();
            grpGeschwindigkeit.SuspendLayout();
            listView1ContextMenu.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // grpGeschwindigkeit
            // 
            grpGeschwindigkeit.Controls.Add(rbTrockenwetterabfluss);
            grpGeschwindigkeit.Controls.Add(rbMaximum);
            grpGeschwindigkeit.Controls.Add(rbVoll);
            resources.ApplyResources(grpGeschwindigkeit, "grpGeschwindigkeit");
            grpGeschwindigkeit.Name = "grpGeschwindigkeit";
            grpGeschwindigkeit.TabStop = false;
            toolTip1.SetToolTip(grpGeschwindigkeit, resources.GetString("grpGeschwindigkeit.ToolTip"));
            // 
            // rbTrockenwetterabfluss
            // 
            resources.ApplyResources(rbTrockenwetterabfluss, "rbTrockenwetterabfluss");
            rbTrockenwetterabfluss.Name = "rbTrockenwetterabfluss";
            rbTrockenwetterabfluss.UseVisualStyleBackColor = true;
            rbTrockenwetterabfluss.CheckedChanged += rbGeschwindigkeit_CheckedChanged;
            // 
            // rbMaximum
            // 
            resources.ApplyResources(rbMaximum, "rbMaximum");
            rbMaximum.Name = "rbMaximum";
            rbMaximum.UseVisualStyleBackColor = true;
            rbMaximum.CheckedChanged += rbGeschwindigkeit_CheckedChanged;
            // 
            // rbVoll
            // 
            resources.ApplyResources(rbVoll, "rbVoll");
            rbVoll.Checked = true;
            rbVoll.Name = "rbVoll";
            rbVoll.TabStop = true;
            rbVoll.UseVisualStyleBackColor = true;
            rbVoll.CheckedChanged += rbGeschwindigkeit_CheckedChanged;
            // 
            // chkMarkFliessweg
            // 
            resources.ApplyResources(chkMarkFliessweg, "chkMarkFliessweg");
            chkMarkFliessweg.Checked = true;
            chkMarkFliessweg.CheckState = CheckState.Checked;
            chkMarkFliessweg.Name = "chkMarkFliessweg";
            toolTip1.SetToolTip(chkMarkFliessweg, resources.GetString("chkMarkFliessweg.ToolTip"));
            chkMarkFliessweg.UseVisualStyleBackColor = true;
            // 
            // cmboGruppen
            // 
            cmboGruppen.DropDownStyle = ComboBoxStyle.DropDownList;
            cmboGruppen.FormattingEnabled = true;
            resources.ApplyResources(cmboGruppen, "cmboGruppen");
            cmboGruppen.Name = "cmboGruppen";
            cmboGruppen.SelectedIndexChanged += cmboGruppen_SelectedIndexChanged;
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnHelp
            // 
            resources.ApplyResources(btnHelp, "btnHelp");
            btnHelp.Name = "btnHelp";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += btnHelp_Click;
            // 
            // tbStartknoten
            // 
            resources.ApplyResources(tbStartknoten, "tbStartknoten");
            tbStartknoten.Name = "tbStartknoten";
            tbStartknoten.ReadOnly = true;
            toolTip1.SetToolTip(tbStartknoten, resources.GetString("tbStartknoten.ToolTip"));
            // 
            // lblGruppe
            // 
            resources.ApplyResources(lblGruppe, "lblGruppe");
            lblGruppe.Name = "lblGruppe";
            toolTip1.SetToolTip(lblGruppe, resources.GetString("lblGruppe.ToolTip"));
            // 
            // lblStartknoten
            // 
            resources.ApplyResources(lblStartknoten, "lblStartknoten");
            lblStartknoten.Name = "lblStartknoten";
            toolTip1.SetToolTip(lblStartknoten, resources.GetString("lblStartknoten.ToolTip"));
            // 
            // btnPick
            // 
            btnPick.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(btnPick, "btnPick");
            btnPick.Name = "btnPick";
            toolTip1.SetToolTip(btnPick, resources.GetString("btnPick.ToolTip"));
            btnPick.UseVisualStyleBackColor = true;
            btnPick.Click += btnPick_Click;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            toolTip1.SetToolTip(label1, resources.GetString("label1.ToolTip"));
            // 
            // btnPickErgebnis
            // 
            btnPickErgebnis.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(btnPickErgebnis, "btnPickErgebnis");
            btnPickErgebnis.Name = "btnPickErgebnis";
            btnPickErgebnis.UseVisualStyleBackColor = true;
            btnPickErgebnis.Click += btnPickErgebnis_Click;
            // 
            // lblErgebnisdatenbank
            // 
            resources.ApplyResources(lblErgebnisdatenbank, "lblErgebnisdatenbank");
            lblErgebnisdatenbank.Name = "lblErgebnisdatenbank";
            // 
            // tbResultDb
            // 
            resources.ApplyResources(tbResultDb, "tbResultDb");
            tbResultDb.Name = "tbResultDb";
            tbResultDb.ReadOnly = true;
            tbResultDb.TextChanged += textBox2_TextChanged;
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // listView1
            // 
            resources.ApplyResources(listView1, "listView1");
            listView1.BorderStyle = BorderStyle.FixedSingle;
            listView1.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3, columnHeader4, columnHeader5, columnHeader6, columnHeader7, columnHeader8 });
            listView1.FullRowSelect = true;
            listView1.HideSelection = false;
            listView1.Name = "listView1";
            listView1.ShowGroups = false;
            listView1.Sorting = SortOrder.Ascending;
            toolTip1.SetToolTip(listView1, resources.GetString("listView1.ToolTip"));
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.View = View.Details;
            listView1.ColumnClick += listView1_ColumnClick;
            listView1.MouseClick += listView1_MouseClick;
            // 
            // columnHeader1 .. columnHeader8
            // 
            resources.ApplyResources(columnHeader1, "columnHeader1");
            resources.ApplyResources(columnHeader2, "columnHeader2");
            resources.ApplyResources(columnHeader3, "columnHeader3");
            resources.ApplyResources(columnHeader4, "columnHeader4");
            resources.ApplyResources(columnHeader5, "columnHeader5");
            resources.ApplyResources(columnHeader6, "columnHeader6");
            resources.ApplyResources(columnHeader7, "columnHeader7");
            resources.ApplyResources(columnHeader8, "columnHeader8");
            // 
            // listView1ContextMenu
            // 
            listView1ContextMenu.Items.AddRange(new ToolStripItem[] { zeigeStartknotenInAnsichtToolStripMenuItem, zeigeEndknotenInAnsichtToolStripMenuItem });
            listView1ContextMenu.Name = "listView1ContextMenu";
            resources.ApplyResources(listView1ContextMenu, "listView1ContextMenu");
            // 
            // zeigeStartknotenInAnsichtToolStripMenuItem
            // 
            zeigeStartknotenInAnsichtToolStripMenuItem.Name = "zeigeStartknotenInAnsichtToolStripMenuItem";
            resources.ApplyResources(zeigeStartknotenInAnsichtToolStripMenuItem, "zeigeStartknotenInAnsichtToolStripMenuItem");
            zeigeStartknotenInAnsichtToolStripMenuItem.Click += zeigeStartknotenInAnsichtToolStripMenuItem_Click;
            // 
            // zeigeEndknotenInAnsichtToolStripMenuItem
            // 
            zeigeEndknotenInAnsichtToolStripMenuItem.Name = "zeigeEndknotenInAnsichtToolStripMenuItem";
            resources.ApplyResources(zeigeEndknotenInAnsichtToolStripMenuItem, "zeigeEndknotenInAnsichtToolStripMenuItem");
            zeigeEndknotenInAnsichtToolStripMenuItem.Click += zeigeEndknotenInAnsichtToolStripMenuItem_Click;
            // 
            // btnClearNode
            // 
            btnClearNode.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(btnClearNode, "btnClearNode");
            btnClearNode.Name = "btnClearNode";
            toolTip1.SetToolTip(btnClearNode, resources.GetString("btnClearNode.ToolTip"));
            btnClearNode.UseVisualStyleBackColor = true;
            btnClearNode.Click += btnClearNode_Click;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(rbBauwerke);
            groupBox1.Controls.Add(btnClearNode);
            groupBox1.Controls.Add(rbAuslassschaechte);
            groupBox1.Controls.Add(lblGruppe);
            groupBox1.Controls.Add(cmboGruppen);
            groupBox1.Controls.Add(lblStartknoten);
            groupBox1.Controls.Add(tbStartknoten);
            groupBox1.Controls.Add(btnPick);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            toolTip1.SetToolTip(groupBox1, resources.GetString("groupBox1.ToolTip"));
            // 
            // rbBauwerke
            // 
            resources.ApplyResources(rbBauwerke, "rbBauwerke");
            rbBauwerke.Name = "rbBauwerke";
            rbBauwerke.UseVisualStyleBackColor = true;
            rbBauwerke.CheckedChanged += rbBauwerke_CheckedChanged;
            // 
            // rbAuslassschaechte
            // 
            resources.ApplyResources(rbAuslassschaechte, "rbAuslassschaechte");
            rbAuslassschaechte.Checked = true;
            rbAuslassschaechte.Name = "rbAuslassschaechte";
            rbAuslassschaechte.TabStop = true;
            rbAuslassschaechte.UseVisualStyleBackColor = true;
            rbAuslassschaechte.CheckedChanged += rbAuslassschächte_CheckedChanged;
            // 
            // btnCopyToClipboard
            // 
            resources.ApplyResources(btnCopyToClipboard, "btnCopyToClipboard");
            btnCopyToClipboard.Name = "btnCopyToClipboard";
            btnCopyToClipboard.UseVisualStyleBackColor = true;
            btnCopyToClipboard.Click += btnCopyToClipboard_Click;
            // 
            // cmdUndoEinfaerben
            // 
            resources.ApplyResources(cmdUndoEinfaerben, "cmdUndoEinfaerben");
            cmdUndoEinfaerben.Name = "cmdUndoEinfaerben";
            cmdUndoEinfaerben.UseVisualStyleBackColor = true;
            cmdUndoEinfaerben.Click += cmdUndoEinfaerben_Click;
            // 
            // FrmLaengsteFliesszeitAssistent
            // 
            AcceptButton = btnOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = btnCancel;
            Controls.Add(groupBox1);
            Controls.Add(cmdUndoEinfaerben);
            Controls.Add(btnCopyToClipboard);
            Controls.Add(listView1);
            Controls.Add(label2);
            Controls.Add(btnPickErgebnis);
            Controls.Add(lblErgebnisdatenbank);
            Controls.Add(tbResultDb);
            Controls.Add(label1);
            Controls.Add(btnHelp);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(chkMarkFliessweg);
            Controls.Add(grpGeschwindigkeit);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmLaengsteFliesszeitAssistent";
            Load += FrmLaengsteFliesszeitAssistent_Load;
            KeyDown += FrmLaengsteFliesszeitAssistent_KeyDown;
            Resize += FrmLaengsteFliesszeitAssistent_Resize;
            grpGeschwindigkeit.ResumeLayout(false);
            grpGeschwindigkeit.PerformLayout();
            listView1ContextMenu.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}

/*
 * Builds one group of model nodes for each chosen start element (outlet, structure or measuring
 * point) from the nodes reached by walking edges backwards from that start. The OK click runs the
 * steps in a fixed order. InitStartNodes fills the start list. InitBfKnoten maps every node that
 * ends a two-ended edge to a BellmanFordNode, and one of the InitEdgeWeights variants then builds
 * directed edges and weights from model data or from a result database. A BackgroundWorker runs
 * BellmanFord.Process for each start in parallel. The completion handler turns those results into
 * GruppeDO objects, a MetagruppeDO, optional predecessor/successor links and the list view. The
 * mapping dictionaries are fields rebuilt on every OK click and shared by all of these steps.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Basestructures.Algorithm;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;
using Evdania.IO;
using EditorResources = Evdania.HE_Editor.Core.Properties.Resources;

namespace Evdania.HE_Editor.Core.Assistenten
{
    public partial class FrmSubGraphAssistent : FrmBasis
    {
        /// <summary>
        /// Static, so every instance of the form reads the same accessor; assigning it replaces the
        /// source for all later result-database reads. Only the three result-based weight loaders
        /// use it.
        /// </summary>
        public static ISqlResultAccessor ResultAccessor { get; set; } = new LocalResultAccessor("EXTRAN");

        /// <summary>
        /// Each value is stored in the Tag of one radio button in grpGeschwindigkeit by the Load
        /// handler, and KantengewichtTyp reads it back from there.
        /// </summary>
        private enum EKantengewichtTyp
        {
            DurchflussVollfuellung,
            DurchflussTrocken,
            DurchflussMaximum,
            PlanerischeRichtung,
            DurchflussVolumen
        }

        /// <summary>
        /// Stored in the Tags of the three start-point radio buttons; selects the branch in
        /// InitStartNodes, ProcessInternal and CalcPredecessors.
        /// </summary>
        private enum EStartpunktTyp
        {
            Bauwerk,
            Messpunkt,
            Auslass
        }

        /// <summary>
        /// Installed as the list view's ListViewItemSorter in the constructor;
        /// listView1_ColumnClick changes its column and direction before calling Sort.
        /// </summary>
        private FrmSubGraphAssistentListViewColumnSorter _columnSorter = new FrmSubGraphAssistentListViewColumnSorter();

        /// <summary>
        /// Casts the Tag of the checked radio button in grpGeschwindigkeit, so the Load handler
        /// must have stored the enum values in the Tags first.
        /// </summary>
        private EKantengewichtTyp KantengewichtTyp => (EKantengewichtTyp)grpGeschwindigkeit.Controls.OfType<RadioButton>().FirstOrDefault(rb => rb.Checked).Tag;

        private EStartpunktTyp _startpunktTyp;

        /// <summary>
        /// The setter also rewrites the collective group name, so the name text box follows every
        /// change of the start type, including the one made in Load.
        /// </summary>
        private EStartpunktTyp StartpunktTyp
        {
            get => _startpunktTyp;
            set
            {
                _startpunktTyp = value;
                UpdateSammelgruppenName();
            }
        }

        /// <summary>
        /// Set once in the constructor; every lookup, creation and deletion of model objects goes
        /// through it.
        /// </summary>
        private ExtranSystem ExtranSystem { get; }

        /// <summary>
        /// Holds the full path only after a pick of an existing .idbr file; it is reset to null
        /// when the Extran check on that file throws.
        /// </summary>
        private string ResultDbPath { get; set; }

        /// <summary>
        /// Passed both to FillAbhaengigeObjekte in CreateGroups and to ExecuteAddElementsAusListe
        /// in FindConnectingKanten, so both group-filling paths use the same element-type options.
        /// </summary>
        private VorgabenAddElemTypenToGruppe m_vorgabenAddElemTypes = new VorgabenAddElemTypenToGruppe()
        {
            MitFlaechen = true,
            MitEinzugsflaechen = true,
            MitAngeschlElementen = false,
            MitAussengebieten = true,
            MitEinzeleinleitern = true,
        };

        /// <summary>
        /// Rebuilt by InitStartNodes on each OK click. For measuring points it can hold the same
        /// node more than once, and the second parallel run for that node then fails its TryAdd and
        /// leaves the first result in place.
        /// </summary>
        private List<KnotenDO> ModelStartknoten;
        /// <summary>
        /// Filled only in the structure branch of InitStartNodes; it maps the lower node of each
        /// special-structure edge to its BauwerkDO and is read wherever results are reported per
        /// structure.
        /// </summary>
        private Dictionary<KnotenDO, BauwerkDO> ModelStartknotenToBauwerk;
        /// <summary>
        /// Reset by InitEdgeWeights; a null value after loading tells btnOK_Click that the result
        /// database could not be read and the run must stop.
        /// </summary>
        private Dictionary<BellmanFordEdge, double> BfEdgeWeights;
        /// <summary>
        /// This map and mapBfNodeToKnoten are filled together in InitBfKnoten and are kept as exact
        /// inverses, so results can be turned back into KnotenDO objects.
        /// </summary>
        private Dictionary<KnotenDO, BellmanFordNode> mapKnotenToBfNode;
        /// <summary>
        /// One KanteDO can own two BellmanFordEdges when the maximum-flow mode finds flow in both
        /// directions; the worker builds its adjacency from all of these lists.
        /// </summary>
        private Dictionary<KanteDO, List<BellmanFordEdge>> mapKantenToBfEdge;
        private Dictionary<BellmanFordNode, KnotenDO> mapBfNodeToKnoten;
        /// <summary>
        /// Edges of every non-pipe element that received an edge; CreateSubgraph does not follow
        /// them when chkStopAtSBW is checked.
        /// </summary>
        private HashSet<BellmanFordEdge> SonderbauwerkEdges;

        /// <summary>
        /// Falls back to "EZG" when the text box is blank or whitespace; GetGroupName in
        /// CreateGroups prefixes every group name with this value.
        /// </summary>
        private string Prefix => !string.IsNullOrWhiteSpace(tbNamePrefix.Text)
                                    ? tbNamePrefix.Text
                                    : "EZG";

        /// <summary>
        /// Written concurrently by the parallel loop, hence the ConcurrentDictionary; set to null
        /// when the run is cancelled or throws, which the completion handler reports as a failure.
        /// </summary>
        private ConcurrentDictionary<BellmanFordNode, BellmanFordResult> StartNodesToGraphPartitions;

        /// <summary>
        /// Set only after a complete successful run; btnCancel_Click reads it together with
        /// RunFromFog.
        /// </summary>
        private bool HasCalculatedAtLeastOnce;

        private bool StopAtSBW => chkStopAtSBW.Checked;

        private bool ElementeOhneDurchflussEinbeziehen => cbElementeOhneDurchflussEinbeziehen.Checked;

        private bool ErzeugeEindeutigeEinzugsgebiete => cbEindeutigeEinzugsgebiete.Checked;

        /// <summary>
        /// Changes two behaviours: an existing group name is refused instead of confirmed in
        /// CreateGroups, and closing reports OK after a successful run.
        /// </summary>
        public bool RunFromFog { get; set; }

        /// <summary>
        /// The sorter is attached after InitializeComponent because listView1 does not exist before
        /// that call.
        /// </summary>
        public FrmSubGraphAssistent(ExtranSystem system)
        {
            ExtranSystem = system;
            InitializeComponent();
            listView1.ListViewItemSorter = _columnSorter;
        }

        /// <summary>
        /// The tags must be assigned here before any OK click, because KantengewichtTyp and
        /// rbStartpunkte_CheckedChanged cast them. The worker events are attached once per load, so
        /// the single BackgroundWorker is reused for every calculation.
        /// </summary>
        private void FrmLaengsteFliesszeitAssistent_Load(object sender, System.EventArgs e)
        {
            rbMaximum.Tag = EKantengewichtTyp.DurchflussMaximum;
            rbVoll.Tag = EKantengewichtTyp.DurchflussVollfuellung;
            rbTrockenwetterabfluss.Tag = EKantengewichtTyp.DurchflussTrocken;
            rbPlanerischeRichtung.Tag = EKantengewichtTyp.PlanerischeRichtung;
            rbDurchflussvolumen.Tag = EKantengewichtTyp.DurchflussVolumen;
            StartpunktTyp = EStartpunktTyp.Auslass;
            rbAuslassschächte.Tag = EStartpunktTyp.Auslass;
            rbBauwerke.Tag = EStartpunktTyp.Bauwerk;
            rbMesspunkte.Tag = EStartpunktTyp.Messpunkt;
            backgroundWorker1.DoWork += BackgroundWorker1OnDoWork;
            backgroundWorker1.RunWorkerCompleted += BackgroundWorker1OnRunWorkerCompleted;

            // The length limits on the prefix and collective group name apply only when the editor
            // runs as FogPro.
            if (EditorManager.Manager.IsFogPro)
            {
                tbNamePrefix.MaxLength = 20;
                tbSammelgruppeName.MaxLength = 28;
            }
        }

        private void AddBfEdgeWithMapping(BellmanFordEdge bfEdge, KanteDO kante)
        {
            if (!mapKantenToBfEdge.ContainsKey(kante))
            {
                mapKantenToBfEdge.Add(kante, new List<BellmanFordEdge>());
            }
            mapKantenToBfEdge[kante].Add(bfEdge);
        }

        /// <summary>
        /// Only a file that exists and whose extension is exactly ".idbr" is accepted; the
        /// comparison is case-sensitive, so ".IDBR" is ignored. Cancelling the dialog or choosing
        /// another file leaves the previous selection untouched.
        /// </summary>
        private void btnPickErgebnis_Click(object sender, System.EventArgs e)
        {
            var dlg = new OpenFileDialog
            {
                Filter = EvdaniaInfo.ResultDatabaseFilter,
                Multiselect = false
            };
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return;

            string filename = dlg.FileName;
            if (!string.IsNullOrEmpty(filename) && Path.GetExtension(filename) == ".idbr" && File.Exists(filename))
            {
                ResultDbPath = filename;
                tbResultDb.Text = Path.GetFileName(filename);

                bool isExtran = false;
                try
                {
                    // A throwing check clears the path and the text box and leaves isExtran false,
                    // which disables the result-based options below.
                    isExtran = CheckResultDb.CheckIsExtran(ResultDbPath);
                }
                catch (System.Exception exception)
                {
                    Logger.Log.Message("Error in result db.");
                    Logger.Log.Message(exception);
                    ResultDbPath = null;
                    tbResultDb.Text = "";
                }
                // The three flow-result weight modes and the option to include elements without
                // flow are usable only for a database that passed the Extran check.
                rbMaximum.Enabled = rbTrockenwetterabfluss.Enabled = rbDurchflussvolumen.Enabled = isExtran;
                cbElementeOhneDurchflussEinbeziehen.Enabled = isExtran;
            }
        }
               
        /// <summary>
        /// Fills ModelStartknoten for the current start type. Outlets are taken directly, except
        /// those whose Art is KInnenmodelleRand. Structures contribute the lower node of each edge
        /// of category EKategorieBauwerkSBW that has both end nodes. Measuring points contribute
        /// their node, or the upper node when they sit on an edge.
        /// </summary>
        private void InitStartNodes()
        {
            ModelStartknoten = new List<KnotenDO>();
            switch (StartpunktTyp)
            {
                case EStartpunktTyp.Auslass:
                    ModelStartknoten.AddRange(ExtranSystem.GetEnum<AuslassDO>().Where(a => a.Art != EKnotenart.KInnenmodelleRand));
                    break;
                case EStartpunktTyp.Bauwerk:
                    var bauwerke = ExtranSystem.GetEnum<BauwerkDO>();
                    // Recreated only in this branch; for other start types it keeps whatever an
                    // earlier structure run left in it.
                    ModelStartknotenToBauwerk = new Dictionary<KnotenDO, BauwerkDO>();
                    List<KnotenDO> sba = new List<KnotenDO>();
                    foreach (BauwerkDO bw in bauwerke)
                    {
                        foreach (var item in bw.ListRefs)
                        {
                            if (item is BauwerkKanteDO bwk)
                            {
                                if (bwk.Kategorie == EKategorieBauwerk.EKategorieBauwerkSBW)
                                {
                                    KanteDO kante = bwk.KanteRef;
                                    if (kante?.SchachtUntenRef != null && kante.SchachtObenRef != null)
                                    {
                                        // When two structure edges share a lower node, only the
                                        // first BauwerkDO found is kept for it, so each start node
                                        // maps to exactly one structure.
                                        if (!ModelStartknotenToBauwerk.ContainsKey(kante.SchachtUntenRef))
                                        {
                                            sba.Add(kante.SchachtUntenRef);
                                            ModelStartknotenToBauwerk.Add(kante.SchachtUntenRef, bw);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    ModelStartknoten.AddRange(sba);
                    break;
                case EStartpunktTyp.Messpunkt:
                    var messdaten = ExtranSystem.GetEnum<MessdatenDO>();
                    foreach (MessdatenDO messdatum in messdaten)
                    {
                        // Measuring data attached to anything other than a node or an edge with an
                        // upper node is skipped.
                        if (messdatum.ElementRef != null)
                        {
                            if (messdatum.ElementRef is KnotenDO knotenRef)
                            {
                                ModelStartknoten.Add(knotenRef);
                            }
                            else if (messdatum.ElementRef is KanteDO kanteRef)
                            {
                                if (kanteRef.SchachtObenRef != null)
                                {
                                    ModelStartknoten.Add(kanteRef.SchachtObenRef);
                                }
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The order of steps matters: start nodes first, then the node map, then edge weights,
        /// because the weight loaders index mapKnotenToBfNode by both ends of each edge and the
        /// worker needs all three. The method returns before the worker finishes; results appear in
        /// BackgroundWorker1OnRunWorkerCompleted.
        /// </summary>
        private async void btnOK_Click(object sender, System.EventArgs e)
        {
            // The collective group name is checked first, since CreateMetagruppe later uses the
            // text unchanged as the MetagruppeDO name.
            if (string.IsNullOrWhiteSpace(tbSammelgruppeName.Text))
            {
                MessageBox.Show(EditorResources.AssistentEZGKeinSammelgruppenName);
                return;
            }

            InitStartNodes();
            // Every start type has its own message, so an empty start list always ends the click
            // here.
            if (!ModelStartknoten.Any())
            {
                string msg = null;
                if (StartpunktTyp == EStartpunktTyp.Auslass || StartpunktTyp == EStartpunktTyp.Messpunkt)
                {
                    msg = EditorResources.EZGAssiKeineStartknoten;
                }
                else if (StartpunktTyp == EStartpunktTyp.Bauwerk)
                {
                    msg = EditorResources.EZGAssiKeineBauwerke;
                }
                if (!string.IsNullOrEmpty(msg))
                {
                    MessageBox.Show(msg);
                    return;
                }
            }
            // Disabled before the first await so a second click cannot start another run while the
            // edge weights load.
            btnOK.Enabled = false;
            InitBfKnoten();
            // This runs before the other controls are disabled, so the form stays usable while the
            // result database is read.
            await InitEdgeWeights();
            // Null means a result-based loader failed and has already shown the exception message;
            // the button is re-enabled so the user can pick another database.
            if (BfEdgeWeights == null)
            {
                btnOK.Enabled = true;
                return;
            }

            // From here until the worker completes the form cannot be closed or restarted; the
            // completion handler re-enables all three.
            listView1.Items.Clear();
            btnCancel.Enabled = false;
            btnOK.Enabled = false;
            ControlBox = false;

            var progressForm = new Form()
            {
                Text = EditorResources.FrmSubgraphAssistentProgress,
                FormBorderStyle = FormBorderStyle.FixedSingle,
                Icon = Icon,
                MaximizeBox = false,
                MinimizeBox = false,
                ControlBox = false,
            };

            // The progress control is sized for the number of start nodes (duplicates included)
            // and passed to the worker as its argument, which DoWork casts back.
            var ucProgress = new UCLaengsteFliesszeitProgress(ModelStartknoten.Count);
            progressForm.ClientSize = new System.Drawing.Size(ucProgress.Width, ucProgress.Height);

            progressForm.Controls.Add(ucProgress);
            progressForm.Show(this);

            backgroundWorker1.RunWorkerAsync(ucProgress);
        }

        /// <summary>
        /// Only nodes that are ends of an edge with both ends set get a BellmanFordNode; a start
        /// node without such an edge has no entry, and the lookup in the worker then throws and
        /// ends the run as failed.
        /// </summary>
        private void InitBfKnoten()
        {
            mapKnotenToBfNode = new Dictionary<KnotenDO, BellmanFordNode>();
            mapBfNodeToKnoten = new Dictionary<BellmanFordNode, KnotenDO>();
            mapKantenToBfEdge = new Dictionary<KanteDO, List<BellmanFordEdge>>();
            foreach (KanteDO kante in ExtranSystem.GetEnum<KanteDO>())
            {
                if (kante.SchachtObenRef != null && kante.SchachtUntenRef != null)
                {
                    KnotenDO sobenKnotenDo = kante.SchachtObenRef;
                    BellmanFordNode sobenBFNode = GetOrInit(sobenKnotenDo, out bool sobenCreated);
                    if (sobenCreated)
                    {
                        mapKnotenToBfNode.Add(sobenKnotenDo, sobenBFNode);
                        mapBfNodeToKnoten.Add(sobenBFNode, sobenKnotenDo);
                    }
                    KnotenDO suntenKnotenDo = kante.SchachtUntenRef;
                    BellmanFordNode suntenBFNode = GetOrInit(suntenKnotenDo, out bool suntenCreated);
                    if (suntenCreated)
                    {
                        mapKnotenToBfNode.Add(suntenKnotenDo, suntenBFNode);
                        mapBfNodeToKnoten.Add(suntenBFNode, suntenKnotenDo);
                    }
                }
            }
        }

        /// <summary>
        /// Does not store the new node; the caller adds it to both maps when created is true, which
        /// keeps the two maps in step. The BellmanFordNode takes the KnotenDO name.
        /// </summary>
        private BellmanFordNode GetOrInit(KnotenDO key, out bool created)
        {
            created = false;
            if (mapKnotenToBfNode.ContainsKey(key))
            {
                return mapKnotenToBfNode[key];
            }
            created = true;
            return new BellmanFordNode(key.Name);
        }

        /// <summary>
        /// Clears both weight collections and dispatches on the selected mode. The full-capacity
        /// and planned-direction modes need no database; the other three await a read of the
        /// selected result database.
        /// </summary>
        private async Task InitEdgeWeights()
        {
            BfEdgeWeights = new Dictionary<BellmanFordEdge, double>();
            SonderbauwerkEdges = new HashSet<BellmanFordEdge>();
            switch (KantengewichtTyp)
            {
                case EKantengewichtTyp.DurchflussMaximum:
                    await InitEdgeWeightsMaximum();
                    break;
                case EKantengewichtTyp.DurchflussTrocken:
                    await InitEdgeWeightsTrocken();
                    break;
                case EKantengewichtTyp.DurchflussVollfuellung:
                    InitEdgeWeightsVollfuellung();
                    break;
                case EKantengewichtTyp.PlanerischeRichtung:
                    InitEdgeWeightsPlanerischeRichtung();
                    break;
                case EKantengewichtTyp.DurchflussVolumen:
                    await InitEdgeWeightsDurchflussVolumen();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Edges always point from the upper to the lower node. A pipe is weighted with its length.
        /// Every other edge type gets a near-zero weight of 1e-8 and is recorded as a
        /// special-structure edge, so passing through it adds almost nothing to a distance.
        /// </summary>
        private void InitEdgeWeightsPlanerischeRichtung()
        {
            foreach (var kante in ExtranSystem.GetEnum<KanteDO>())
            {
                // Edges whose status is Verfuellt or AusserBetrieb, or that lack an end node, get
                // no edge and are never traversed.
                if (kante != null && kante.Planungsstatus != EPlanungsstatus.Verfuellt &&
                    kante.Planungsstatus != EPlanungsstatus.AusserBetrieb && kante.SchachtObenRef != null &&
                    kante.SchachtUntenRef != null)
                {
                    BellmanFordEdge bfEdge = new BellmanFordEdge(kante.Name,
                        mapKnotenToBfNode[kante.SchachtObenRef],
                        mapKnotenToBfNode[kante.SchachtUntenRef]);
                    if (kante is RohrDO r)
                    {
                        BfEdgeWeights.Add(bfEdge, r.Laenge);
                        AddBfEdgeWithMapping(bfEdge, kante);
                    }
                    else
                    {
                        BfEdgeWeights.Add(bfEdge, 1e-8);
                        AddBfEdgeWithMapping(bfEdge, kante);
                        SonderbauwerkEdges.Add(bfEdge);
                    }
                }
            }
        }

        /// <summary>
        /// Weights pipes by the inverse of their full-capacity flow, so larger pipes give shorter
        /// distances. For example, a full flow of 0.25 gives a weight of 4 and 2.0 gives 0.5.
        /// </summary>
        private void InitEdgeWeightsVollfuellung()
        {
            foreach (KanteDO kante in ExtranSystem.GetEnum<KanteDO>())
            {
                if (kante != null && kante.Planungsstatus != EPlanungsstatus.Verfuellt &&
                    kante.Planungsstatus != EPlanungsstatus.AusserBetrieb && kante.SchachtObenRef != null &&
                    kante.SchachtUntenRef != null)
                {
                    BellmanFordEdge bfEdge = new BellmanFordEdge(kante.Name,
                        mapKnotenToBfNode[kante.SchachtObenRef],
                        mapKnotenToBfNode[kante.SchachtUntenRef]);
                    if (kante is RohrDO r)
                    {
                        // A negative slope reverses the pipe's direction, so the edge runs from
                        // the lower node back to the upper one.
                        if (r.Gefaelle < 0)
                        {
                            bfEdge.InvertInPlace();
                        }

                        if (r.DurchflussVollfuellung != null)
                        {
                            BfEdgeWeights.Add(bfEdge, 1 / r.DurchflussVollfuellung.Value);
                            AddBfEdgeWithMapping(bfEdge, kante);
                        }
                        else
                        {
                            // A pipe without a full-capacity value gets the large weight 1e8
                            // instead of being left out, so it stays reachable but adds a very
                            // long distance.
                            BfEdgeWeights.Add(bfEdge, 1e8);
                            AddBfEdgeWithMapping(bfEdge, kante);
                        }
                    }
                    else
                    {
                        // Non-pipe edges are treated as in the planned-direction mode: near-zero
                        // weight and marked as special structures.
                        BfEdgeWeights.Add(bfEdge, 1e-8);
                        AddBfEdgeWithMapping(bfEdge, kante);
                        SonderbauwerkEdges.Add(bfEdge);
                    }
                }
            }
        }

        /// <summary>
        /// Builds edges only for elements found in the dry-weather results, so an element missing
        /// from the database is never traversed. Any exception sets BfEdgeWeights to null and shows
        /// its message, which btnOK_Click treats as a failed load.
        /// </summary>
        private async Task InitEdgeWeightsTrocken()
        {
            try
            {
                await ResultAccessor.OpenDb(ResultDbPath);
                List<ExtranTransportelementDTO> results = await ResultAccessor.GetTransportelementDataAsync(ResultDbPath);
                await ResultAccessor.CloseDb(ResultDbPath);

                foreach (var item in results)
                {
                    string kanteName = item.Name;
                    double kantenDurchflussTrocken = item.DurchflussTrocken;
                    // Flows below 1e-5 in magnitude are dropped unless the option to include
                    // elements without flow is checked.
                    if (Math.Abs(kantenDurchflussTrocken) >= 1e-5 || ElementeOhneDurchflussEinbeziehen)
                    {
                        KanteDO kante = ExtranSystem.GetByName<KanteDO>(kanteName);
                        if (kante != null && kante.Planungsstatus != EPlanungsstatus.Verfuellt &&
                            kante.Planungsstatus != EPlanungsstatus.AusserBetrieb && kante.SchachtObenRef != null &&
                            kante.SchachtUntenRef != null)
                        {
                            BellmanFordEdge bfEdge = new BellmanFordEdge(kante.Name,
                                mapKnotenToBfNode[kante.SchachtObenRef],
                                mapKnotenToBfNode[kante.SchachtUntenRef]);
                            if (kante is RohrDO r)
                            {
                                r.FlagTmp = true;
                                
                                double rGefaelle = r.Gefaelle;
                                // The flow sign is multiplied by the slope sign, with zero slope
                                // counting as +1. Example: flow -0.02 on a pipe with slope -0.003
                                // gives a corrected flow of +0.02, so the edge is not inverted and
                                // gets weight 1 / 0.02 = 50.
                                int rGefaelleSignum = Math.Abs(rGefaelle) > 0 ? Math.Sign(rGefaelle) : 1;
                                double kantenDurchflussTrockenCorr = kantenDurchflussTrocken * rGefaelleSignum;
                                if (kantenDurchflussTrockenCorr < 0)
                                {
                                    bfEdge.InvertInPlace();
                                }

                                // The 1e-8 floor keeps an included zero-flow pipe from dividing by
                                // zero; such a pipe gets weight 1e8.
                                BfEdgeWeights.Add(bfEdge, 1 / Math.Max(Math.Abs(kantenDurchflussTrockenCorr), 1e-8));
                                AddBfEdgeWithMapping(bfEdge, kante);
                            }
                            else if (kante is PumpeDO || kante is WehrDO || kante is GrundSeitenauslassDO ||
                                     kante is SchieberDO || kante is DrosselDO)
                            {
                                if (kantenDurchflussTrocken < 0)
                                {
                                    bfEdge.InvertInPlace();
                                }

                                BfEdgeWeights.Add(bfEdge, 1 / Math.Max(Math.Abs(kantenDurchflussTrocken), 1e-5));
                                AddBfEdgeWithMapping(bfEdge, kante);
                                SonderbauwerkEdges.Add(bfEdge);
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                BfEdgeWeights = null;
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Same pattern as the dry-weather mode, using the hydrograph volume from the maximum-value
        /// results. The non-pipe structures here use a floor of 1e-8, and the status filter is
        /// applied before the volume threshold.
        /// </summary>
        private async Task InitEdgeWeightsDurchflussVolumen()
        {
            try
            {
                await ResultAccessor.OpenDb(ResultDbPath);
                List<ExtranTransportelementMaximalwerteDTO> results = await ResultAccessor.GetTransportelementMaximalwerteDataAsync(ResultDbPath);
                await ResultAccessor.CloseDb(ResultDbPath);

                foreach (var item in results)
                {
                    string kanteName = item.Name;
                    KanteDO kante = ExtranSystem.GetByName<KanteDO>(kanteName);
                    if (kante != null && kante.Planungsstatus != EPlanungsstatus.Verfuellt &&
                        kante.Planungsstatus != EPlanungsstatus.AusserBetrieb && kante.SchachtObenRef != null &&
                        kante.SchachtUntenRef != null)
                    {
                        double kantenDurchflussVolumen = item.GanglinieVolumen;
                        if (Math.Abs(kantenDurchflussVolumen) >= 1e-5 || ElementeOhneDurchflussEinbeziehen)
                        {
                            BellmanFordEdge bfEdge = new BellmanFordEdge(kante.Name,
                                mapKnotenToBfNode[kante.SchachtObenRef],
                                mapKnotenToBfNode[kante.SchachtUntenRef]);
                            if (kante is RohrDO r)
                            {
                                r.FlagTmp = true;

                                double rGefaelle = r.Gefaelle;
                                int rGefaelleSignum = Math.Abs(rGefaelle) > 0 ? Math.Sign(rGefaelle) : 1;
                                // A zero slope counts as +1, so the volume's own sign decides the
                                // direction; a negative corrected volume inverts the edge.
                                double kantenDurchflussVolumenCorr = kantenDurchflussVolumen * rGefaelleSignum;
                                if (kantenDurchflussVolumenCorr < 0)
                                {
                                    bfEdge.InvertInPlace();
                                }

                                BfEdgeWeights.Add(bfEdge, 1 / Math.Max(Math.Abs(kantenDurchflussVolumenCorr), 1e-8));
                                AddBfEdgeWithMapping(bfEdge, kante);
                            }
                            else if (kante is PumpeDO || kante is WehrDO || kante is GrundSeitenauslassDO ||
                                     kante is SchieberDO || kante is DrosselDO)
                            {
                                if (kantenDurchflussVolumen < 0)
                                {
                                    bfEdge.InvertInPlace();
                                }

                                BfEdgeWeights.Add(bfEdge, 1 / Math.Max(Math.Abs(kantenDurchflussVolumen), 1e-8));
                                AddBfEdgeWithMapping(bfEdge, kante);
                                SonderbauwerkEdges.Add(bfEdge);
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                BfEdgeWeights = null;
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Reads minimum and maximum flow for each element; an element is included when either
        /// exceeds 1e-5 in magnitude or the include option is set. Pipes whose two slope-corrected
        /// flows point in opposite directions get two edges, one for each direction.
        /// </summary>
        private async Task InitEdgeWeightsMaximum()
        {
            try
            {
                await ResultAccessor.OpenDb(ResultDbPath);
                List<ExtranTransportelementDurchlussMinMaxDTO> results = await ResultAccessor.GetTransportelementDurchflussMinMaxDataAsync(ResultDbPath);
                await ResultAccessor.CloseDb(ResultDbPath);

                foreach (var item in results)
                {
                    string kanteName = item.Name;
                    KanteDO kante = ExtranSystem.GetByName<KanteDO>(kanteName);
                    if (kante != null && kante.Planungsstatus != EPlanungsstatus.Verfuellt &&
                        kante.Planungsstatus != EPlanungsstatus.AusserBetrieb && kante.SchachtObenRef != null &&
                        kante.SchachtUntenRef != null)
                    {
                        double kantenDurchflussMax = item.DurchflussMax;
                        double kantenDurchflussMin = item.DurchflussMin;

                        if (Math.Abs(kantenDurchflussMin) >= 1e-5 || Math.Abs(kantenDurchflussMax) >= 1e-5 ||
                            ElementeOhneDurchflussEinbeziehen)
                        {
                            BellmanFordEdge bfEdge = new BellmanFordEdge(kante.Name,
                                mapKnotenToBfNode[kante.SchachtObenRef],
                                mapKnotenToBfNode[kante.SchachtUntenRef]);
                            if (kante is RohrDO r)
                            {
                                r.FlagTmp = true;

                                double rGefaelle = r.Gefaelle;
                                int rGefaelleSignum = Math.Abs(rGefaelle) > 0 ? Math.Sign(rGefaelle) : 1;
                                double kantenDurchflussMinCorr = kantenDurchflussMin * rGefaelleSignum;
                                double kantenDurchflussMaxCorr = kantenDurchflussMax * rGefaelleSignum;
                                // Math.Sign returns 0 for zero, so a zero flow never matches a
                                // non-zero one. Example: min 0.05 and max 0.2 with positive slope
                                // share a sign, so one forward edge with weight 1 / 0.2 = 5 is
                                // built from the larger magnitude.
                                if (Math.Sign(kantenDurchflussMaxCorr) == Math.Sign(kantenDurchflussMinCorr))
                                {
                                    if (Math.Abs(kantenDurchflussMinCorr) > Math.Abs(kantenDurchflussMaxCorr))
                                    {
                                        if (kantenDurchflussMinCorr < 0)
                                        {
                                            bfEdge.InvertInPlace();
                                        }

                                        BfEdgeWeights.Add(bfEdge, 1 / Math.Max(Math.Abs(kantenDurchflussMinCorr), 1e-8));
                                        AddBfEdgeWithMapping(bfEdge, kante);
                                    }
                                    else
                                    {
                                        if (kantenDurchflussMaxCorr < 0)
                                        {
                                            bfEdge.InvertInPlace();
                                        }

                                        BfEdgeWeights.Add(bfEdge, 1 / Math.Max(Math.Abs(kantenDurchflussMaxCorr), 1e-8));
                                        AddBfEdgeWithMapping(bfEdge, kante);
                                    }
                                }
                                else
                                {
                                    // Signs differ, so the edge is cloned before any inversion.
                                    // Example: min -0.1 and max 0.3 give an inverted edge with
                                    // weight 10 and a forward edge with weight about 3.33. Min 0
                                    // and max 0.3 also land here and give two forward edges,
                                    // weighted 1e8 and about 3.33.
                                    BellmanFordEdge bfEdge2 = bfEdge.Clone();
                                    if (kantenDurchflussMinCorr < 0)
                                    {
                                        bfEdge.InvertInPlace();
                                    }

                                    BfEdgeWeights.Add(bfEdge, 1 / Math.Max(Math.Abs(kantenDurchflussMinCorr), 1e-8));
                                    AddBfEdgeWithMapping(bfEdge, kante);

                                    if (kantenDurchflussMaxCorr < 0)
                                    {
                                        bfEdge2.InvertInPlace();
                                    }

                                    BfEdgeWeights.Add(bfEdge2, 1 / Math.Max(Math.Abs(kantenDurchflussMaxCorr), 1e-8));
                                    AddBfEdgeWithMapping(bfEdge2, kante);
                                }
                            }
                            else if (kante is PumpeDO || kante is WehrDO || kante is GrundSeitenauslassDO ||
                                     kante is SchieberDO || kante is DrosselDO)
                            {
                                // Structures use only the maximum flow, both for the direction and
                                // for the weight.
                                if (kantenDurchflussMax < 0)
                                {
                                    bfEdge.InvertInPlace();
                                }

                                BfEdgeWeights.Add(bfEdge, 1 / Math.Max(Math.Abs(kantenDurchflussMax), 1e-8));
                                AddBfEdgeWithMapping(bfEdge, kante);
                                SonderbauwerkEdges.Add(bfEdge);
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                BfEdgeWeights = null;
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Turns the per-start results into node lists keyed by start element, which is the
        /// BauwerkDO in structure mode. In the non-unique mode every node in a start's Distances
        /// joins that start's list, so a node can belong to several lists. In the unique mode each
        /// node goes to exactly one start.
        /// </summary>
        private Dictionary<ElementDO, List<KnotenDO>> ProcessInternal()
        {
            var result = new Dictionary<ElementDO, List<KnotenDO>>();
            if (!ErzeugeEindeutigeEinzugsgebiete)
            {
                foreach (KeyValuePair<BellmanFordNode, BellmanFordResult> item in StartNodesToGraphPartitions)
                {
                    BellmanFordNode bfKopfStartNode = item.Key;
                    foreach (KeyValuePair<BellmanFordNode, double> kvp in item.Value.Distances)
                    {
                        ElementDO startKnoten = mapBfNodeToKnoten[bfKopfStartNode];
                        if (StartpunktTyp == EStartpunktTyp.Bauwerk)
                        {
                            // Several start nodes of one structure map to the same BauwerkDO, so
                            // their node lists are merged under that single key.
                            startKnoten = ModelStartknotenToBauwerk[(KnotenDO)startKnoten];
                        }

                        if (!result.ContainsKey(startKnoten))
                        {
                            result.Add(startKnoten, new List<KnotenDO>());
                        }

                        result[startKnoten].Add(mapBfNodeToKnoten[kvp.Key]);
                    }
                }
            }
            else
            {
                // Each node goes to the start with the smallest distance; on equal distances the
                // start that comes first in ModelStartknoten wins, because the comparison is
                // strict. Example: a node at distance 12 from start A and 7 from start B is
                // assigned to B.
                foreach (BellmanFordNode modelNode in mapKnotenToBfNode.Values)
                {
                    double minDist = double.MaxValue;
                    BellmanFordNode minDistParent = null;
                    foreach (BellmanFordNode parent in ModelStartknoten.Select(ms => mapKnotenToBfNode[ms]))
                    {
                        // The indexer requires a result for every start node; a successful worker
                        // run adds one for each.
                        BellmanFordResult value = StartNodesToGraphPartitions[parent];
                        if (value.Distances.ContainsKey(modelNode))
                        {
                            if (minDist > value.Distances[modelNode])
                            {
                                // A start whose name equals the node becomes the candidate without
                                // lowering minDist, so a later start whose distance is still
                                // smaller than the current minimum can take the node back.
                                if (parent.Name == modelNode.Name)
                                {
                                    minDistParent = parent;
                                }
                                else
                                {
                                    minDist = value.Distances[modelNode];
                                    minDistParent = parent;
                                }
                            }
                        }
                    }

                    // A node absent from every start's Distances is left out of all groups.
                    if (minDistParent != null)
                    {
                        ElementDO startKnoten = mapBfNodeToKnoten[minDistParent];
                        if (StartpunktTyp == EStartpunktTyp.Bauwerk)
                        {
                            startKnoten = ModelStartknotenToBauwerk[(KnotenDO)startKnoten];
                        }
                        if (!result.ContainsKey(startKnoten))
                        {
                            result.Add(startKnoten, new List<KnotenDO>());
                        }
                        result[startKnoten].Add(mapBfNodeToKnoten[modelNode]);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Runs on the UI thread after DoWork and the progress form have finished. A null partition
        /// map means the run was cancelled or failed, so a failure message is shown instead.
        /// Predecessors and successors are computed only in the unique mode, and the metagroup is
        /// created from whichever groups CreateGroups returned.
        /// </summary>
        private void BackgroundWorker1OnRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
        {
            btnCancel.Enabled = true;
            btnOK.Enabled = true;
            base.ControlBox = true;
            if (StartNodesToGraphPartitions == null)
            {
                MessageBox.Show(EditorResources.AssistentEinzugsgebieteBerechnungFehlgeschlagen, EditorResources.Fehler);
                return;
            }

            var startElemToSubGraphs = ProcessInternal();

            Dictionary<ElementDO, GruppeDO> resultGroups;
            // CreateGroups throws InvalidOperationException when the user declines to overwrite
            // existing groups or when the name clash is refused; the run then ends with no
            // metagroup, no list output and HasCalculatedAtLeastOnce unchanged.
            try
            {
                resultGroups = CreateGroups(startElemToSubGraphs);
            }
            catch (System.InvalidOperationException)
            {
                return;
            }

            if (StartpunktTyp == EStartpunktTyp.Bauwerk)
            {
                SetBauwerkeGruppeAsEinzugsgebiet(resultGroups);
            }

            Dictionary<ElementDO, HashSet<ElementDO>> predecessors = null;
            Dictionary<ElementDO, HashSet<ElementDO>> successors = null;
            if (ErzeugeEindeutigeEinzugsgebiete)
            {
                predecessors = CalcPredecessors();
                // Predecessor records are written to the structures only in structure mode and
                // only when at least one predecessor was found.
                if (predecessors.Any() && StartpunktTyp == EStartpunktTyp.Bauwerk)
                {
                    SetBauwerkeVorgaenger(predecessors);
                }
                successors = CalcSuccessors(predecessors);
            }
            
            CreateMetagruppe(resultGroups.Values.ToList());

            PrintResults(resultGroups, predecessors, successors);
            HasCalculatedAtLeastOnce = true;
        }

        /// <summary>
        /// Removes every BauwerkVorgaengerNachfolgerDO in the system first, of either type, and
        /// then creates one predecessor record for each structure found upstream. The Any check
        /// skips a predecessor that the structure already lists.
        /// </summary>
        private void SetBauwerkeVorgaenger(Dictionary<ElementDO, HashSet<ElementDO>> predecessors)
        {
            ExtranSystem.DeleteAll<BauwerkVorgaengerNachfolgerDO>();
            foreach (KeyValuePair<ElementDO, HashSet<ElementDO>> kvp in predecessors)
            {
                if (kvp.Key is BauwerkDO b)
                {
                    foreach (ElementDO vorgaengerElement in kvp.Value)
                    {
                        if (vorgaengerElement is BauwerkDO vorgaengerBauwerk &&
                            !b.ListRefs.OfType<BauwerkVorgaengerNachfolgerDO>().Any(vn => vn.Typ == EBauwerkVorgaengerNachfolger.Vorgaenger && vn.BauwerkVorgaengerNachfolgerRef == vorgaengerBauwerk))
                        {
                            BauwerkVorgaengerNachfolgerDO bvd = b.EvdaniaSystem
                                .CreateEntity<BauwerkVorgaengerNachfolgerDO>();
                            bvd.BauwerkRef = b;
                            bvd.BauwerkVorgaengerNachfolgerRef = vorgaengerBauwerk;
                            bvd.Typ = EBauwerkVorgaengerNachfolger.Vorgaenger;
                            bvd.Validate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Links each structure to its new group and recalculates its catchment data; keys that are
        /// not BauwerkDO are ignored.
        /// </summary>
        private void SetBauwerkeGruppeAsEinzugsgebiet(Dictionary<ElementDO, GruppeDO> resultGroups)
        {
            foreach (KeyValuePair<ElementDO, GruppeDO> kvp in resultGroups)
            {
                if (kvp.Key is BauwerkDO b)
                {
                    b.EinzugsgebietRef = kvp.Value;
                    b.BerechneEinzugsgebiet(true);
                }
            }
        }

        /// <summary>
        /// Inverts the predecessor map. Example: predecessors A:{B, C} become successors B:{A} and
        /// C:{A}; elements that are no one's predecessor get no entry.
        /// </summary>
        private Dictionary<ElementDO, HashSet<ElementDO>> CalcSuccessors(Dictionary<ElementDO, HashSet<ElementDO>> predecessors)
        {
            Dictionary<ElementDO, HashSet<ElementDO>> successors = new Dictionary<ElementDO, HashSet<ElementDO>>();
            foreach (KeyValuePair<ElementDO, HashSet<ElementDO>> kvp in predecessors)
            {
                foreach (ElementDO elementDO in kvp.Value)
                {
                    if (!successors.ContainsKey(elementDO))
                    {
                        successors.Add(elementDO, new HashSet<ElementDO>());
                    }
                    successors[elementDO].Add(kvp.Key);
                }
            }
            return successors;
        }

        /// <summary>
        /// In structure mode, a start counts another start of a different structure as a
        /// predecessor when GetPath finds a path to it. Paths are compared as ";"-joined node names
        /// and filtered with HelperClass.RemoveStringsWithPrefixes. In the other modes, another
        /// start counts when it appears in this start's Distances at or below MaxDistance.
        /// </summary>
        private Dictionary<ElementDO, HashSet<ElementDO>> CalcPredecessors()
        {
            Dictionary<ElementDO, HashSet<ElementDO>> predecessors = new Dictionary<ElementDO, HashSet<ElementDO>>();
            if (StartpunktTyp == EStartpunktTyp.Bauwerk)
            {
                foreach (BellmanFordNode node in StartNodesToGraphPartitions.Keys)
                {
                    BellmanFordResult nodeResult = StartNodesToGraphPartitions[node];
                    IEnumerable<BellmanFordNode> others = StartNodesToGraphPartitions.Keys.ToList().Except(new List<BellmanFordNode> { node });
                    List<(BellmanFordNode, string)> pathsTo = new List<(BellmanFordNode, string)>();
                    foreach (BellmanFordNode otherNode in others)
                    {
                        if (ModelStartknotenToBauwerk[mapBfNodeToKnoten[node]] != ModelStartknotenToBauwerk[mapBfNodeToKnoten[otherNode]])
                        {
                            try
                            {
                                // GetPath throws ArgumentException when no path exists, and the
                                // catch below simply skips that start.
                                string path = string.Join(";", nodeResult.GetPath(otherNode).Select(n => n.Name));
                                pathsTo.Add((otherNode, path));
                            }
                            catch (ArgumentException)
                            {
                            }
                        }
                    }

                    // Only start nodes whose path string survives this filter are kept as
                    // predecessors.
                    var withoutPrefixedPaths = HelperClass.RemoveStringsWithPrefixes(pathsTo.Select(p => p.Item2).ToList());

                    pathsTo.RemoveAll(pton => !withoutPrefixedPaths.Contains(pton.Item2));
                    foreach ((BellmanFordNode, string) pathAndNode in pathsTo)
                    {
                        KnotenDO startKnoten = mapBfNodeToKnoten[node];
                        BauwerkDO startBauwerk = ModelStartknotenToBauwerk[startKnoten];
                        if (!predecessors.ContainsKey(startBauwerk))
                        {
                            predecessors.Add(startBauwerk, new HashSet<ElementDO>());
                        }
                        predecessors[startBauwerk].Add(ModelStartknotenToBauwerk[mapBfNodeToKnoten[pathAndNode.Item1]]);
                    }
                }
            }
            else
            {
                foreach (KeyValuePair<BellmanFordNode, BellmanFordResult> kvp in StartNodesToGraphPartitions)
                {
                    BellmanFordNode node = kvp.Key;
                    BellmanFordResult gp = kvp.Value;
                    ICollection<BellmanFordNode> others = StartNodesToGraphPartitions.Keys;
                    List<BellmanFordNode> list = new List<BellmanFordNode>();
                    list.Add(node);
                    foreach (BellmanFordNode otherNode in others.Except(list))
                    {
                        if (gp.Distances.ContainsKey(otherNode) && gp.Distances[otherNode] <= gp.MaxDistance)
                        {
                            KnotenDO startKnoten = mapBfNodeToKnoten[node];
                            if (!predecessors.ContainsKey(startKnoten))
                            {
                                predecessors.Add(startKnoten, new HashSet<ElementDO>());
                            }
                            predecessors[startKnoten].Add(mapBfNodeToKnoten[otherNode]);
                        }
                    }
                }
            }
            return predecessors;
        }

        /// <summary>
        /// Makes one group for each start element that has at least one node. Each group holds
        /// those nodes, every edge whose two ends are both among them, and the dependent objects
        /// from m_vorgabenAddElemTypes. Before anything is created, any existing group with one of
        /// the new names stops the run or needs confirmation.
        /// </summary>
        private Dictionary<ElementDO, GruppeDO> CreateGroups(Dictionary<ElementDO, List<KnotenDO>> startElemToSubGraphs)
        {
            string GetGroupName(ElementDO element)
            {
                // Example: prefix "EZG" and start element "A12" give the group name "EZG A12".
                return Prefix + " " + element.Name;
            }

            bool existiertSchonEineGruppe = false;
            foreach (KeyValuePair<ElementDO, List<KnotenDO>> kvp in startElemToSubGraphs)
            {
                var exist = ExtranSystem.GetByName<GruppeDO>(GetGroupName(kvp.Key));
                if (exist != null)
                {
                    existiertSchonEineGruppe = true;
                    break;
                }
            }
            // Outside Fog the user may confirm overwriting, and answering No aborts. Under Fog a
            // clash always aborts after telling the user to choose another prefix. Both aborts use
            // InvalidOperationException, which the completion handler catches.
            if (existiertSchonEineGruppe)
            {
                if (!RunFromFog)
                {
                    var confRes = MessageBox.Show(EditorResources.AssistentEinzugsgebieteGruppenExistierenBereits, "", MessageBoxButtons.YesNo);
                    if (confRes == DialogResult.No)
                    {
                        throw new System.InvalidOperationException();
                    }
                }
                else
                {
                    MessageBox.Show(EditorResources.AssistentEinzugsgebieteGruppenExistierenBereitsBitteAnderenPraefixVerwenden);
                    throw new System.InvalidOperationException();
                }
            }

            var result = new Dictionary<ElementDO, GruppeDO>();
            foreach (KeyValuePair<ElementDO, List<KnotenDO>> kvp in startElemToSubGraphs)
            {
                // A start with an empty node list gets no group, so the returned dictionary can
                // have fewer keys than there are start elements.
                if (kvp.Value.Any())
                {
                    string groupName = GetGroupName(kvp.Key);
                    GruppeDO exist = ExtranSystem.GetByName<GruppeDO>(groupName);
                    if (exist != null)
                    {
                        // An existing group with the same name is deleted and rebuilt, which is
                        // what confirming the overwrite prompt leads to.
                        ExtranSystem.Delete(exist);
                    }

                    GruppeDO gruppe = ExtranSystem.CreateEntity<GruppeDO>();
                    gruppe.Name = groupName;

                    HashSet<EvdaniaObjektDO> evdaniaObjektDos = new HashSet<EvdaniaObjektDO>();
                    foreach (KnotenDO item in kvp.Value)
                    {
                        evdaniaObjektDos.Add(item);
                    }

                    // Looks at the edges attached to each node and keeps those whose other end is
                    // also in evdaniaObjektDos, the set captured from the enclosing loop. These
                    // edges are added even if the traversal never used them, for example pipes
                    // left out for having no flow.
                    HashSet<KanteDO> GetFullyContainedKanten(IEnumerable<IBusinessEntity> knoten)
                    {
                        HashSet<KanteDO> result = new HashSet<KanteDO>();
                        foreach (IBusinessEntity evdaniaObjektDo in knoten)
                        {
                            if (evdaniaObjektDo is KnotenDO)
                            {
                                foreach (KanteDO kante in evdaniaObjektDo.ListRefs.OfType<KanteDO>())
                                {
                                    if (kante.SchachtObenRef != null && kante.SchachtUntenRef != null)
                                    {
                                        KnotenDO otherKnoten = kante.SchachtObenRef == evdaniaObjektDo ? kante.SchachtUntenRef : kante.SchachtObenRef;
                                        if (evdaniaObjektDos.Contains(otherKnoten))
                                        {
                                            result.Add(kante);
                                        }
                                    }
                                }
                            }
                        }
                        return result;
                    }

                    List<MetagruppeDO> metagruppen = ExtranSystem.GetList<MetagruppeDO>();
                    foreach (EvdaniaObjektDO knoten in evdaniaObjektDos)
                    {
                        gruppe.AddEntity(knoten, metagruppen);
                    }
                    foreach (KanteDO additionalKante in GetFullyContainedKanten(evdaniaObjektDos))
                    {
                        gruppe.AddEntity(additionalKante, metagruppen);
                    }

                    // Called after all nodes and edges are added, so the dependent objects are
                    // looked up for the complete member set.
                    gruppe.FillAbhaengigeObjekte(m_vorgabenAddElemTypes);
                    result.Add(kvp.Key, gruppe);
                }
            }

            // Runs once after all groups exist, since it needs every new group to decide where
            // edges between groups belong.
            FindConnectingKanten(result.Values);

            return result;
        }

        /// <summary>
        /// Assigns edges that joined no new group but connect two nodes in different new groups.
        /// Each such edge is added to the group of its lower node. Each end uses its first
        /// assignment to one of the new groups, and groups that did not come from this run are
        /// ignored.
        /// </summary>
        private void FindConnectingKanten(IEnumerable<GruppeDO> einzugsgebietsGruppen)
        {
            HashSet<GruppeDO> gruppen = new HashSet<GruppeDO>(einzugsgebietsGruppen);
            HashSet<KanteDO> processedKanten = new HashSet<KanteDO>();
            foreach (GruppeDO einzugsgebietsGruppe in einzugsgebietsGruppen)
            {
                // Every edge already inside a new group is excluded, so only edges still
                // unassigned are examined below.
                processedKanten.UnionWith(einzugsgebietsGruppe.GetList<KanteDO>());
            }
            HashSet<KanteDO> hstKanten = new HashSet<KanteDO>(ExtranSystem.GetEnum<KanteDO>());
            hstKanten.ExceptWith(processedKanten);
            foreach (KanteDO kante in hstKanten)
            {
                if (kante.SchachtUntenRef != null && kante.SchachtObenRef != null)
                {
                    if (kante.SchachtUntenRef.ListRefs.Any(lr => lr is GruppenzuordnungDO))
                    {
                        if (kante.SchachtObenRef.ListRefs.Any(lr => lr is GruppenzuordnungDO))
                        {
                            GruppenzuordnungDO gzDOu = kante.SchachtUntenRef.ListRefs.OfType<GruppenzuordnungDO>().FirstOrDefault(lr => gruppen.Contains(lr.GruppeRef));
                            if (gzDOu != null)
                            {
                                GruppenzuordnungDO gzDOo = kante.SchachtObenRef.ListRefs.OfType<GruppenzuordnungDO>().FirstOrDefault(lr => gruppen.Contains(lr.GruppeRef));
                                if (gzDOo != null)
                                {
                                    // An unassigned edge whose two ends fall into the same new
                                    // group throws System.Exception, which CreateGroups passes on
                                    // to its caller.
                                    if (gzDOo.GruppeRef == gzDOu.GruppeRef)
                                    {
                                        throw new System.Exception();
                                    }
                                    else
                                    {
                                        // The Contains check stops the same edge from being added
                                        // twice to the lower node's group.
                                        if (gzDOu.GruppeRef != null && !gzDOu.GruppeRef.Contains(kante))
                                        {
                                            gzDOu.GruppeRef?.ExecuteAddElementsAusListe(new BindingList<IBusinessEntity> { kante }, m_vorgabenAddElemTypes);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The name is the text box value exactly as typed; a metagroup of that name is deleted and
        /// replaced, so repeated runs never stack metagroups with the same name.
        /// </summary>
        private void CreateMetagruppe(List<GruppeDO> gruppen)
        {
            string metaGruppenName = tbSammelgruppeName.Text;
            MetagruppeDO exist = ExtranSystem.GetByName<MetagruppeDO>(metaGruppenName);
            if (exist != null)
            {
                ExtranSystem.Delete(exist);
            }

            MetagruppeDO metagruppe = ExtranSystem.CreateEntity<MetagruppeDO>();
            metagruppe.Name = metaGruppenName;
            metagruppe.AddGroups(gruppen);
        }

        /// <summary>
        /// Runs on a worker thread. It builds an adjacency index once, then processes each start
        /// node in parallel. For each start it collects the edges that lead into it, transitively,
        /// and stores BellmanFord.Process's result for that start. Only the progress control is
        /// touched through Invoke; the model and weight maps are only read here.
        /// </summary>
        private void BackgroundWorker1OnDoWork(object sender, System.ComponentModel.DoWorkEventArgs doWorkEventArgs)
        {
            StartNodesToGraphPartitions = new ConcurrentDictionary<BellmanFordNode, BellmanFordResult>();
            // Leaves one core free. Example: 8 processors give 7 threads, and a single processor
            // gives 1.
            Func<int> nThreads = () => Environment.ProcessorCount != 1 ? Environment.ProcessorCount - 1 : 1;
            var cts = new CancellationTokenSource();
            ParallelOptions pOptions = new ParallelOptions()
            {
                MaxDegreeOfParallelism = nThreads(),
                CancellationToken = cts.Token,
            };

            var ucProgress = (UCLaengsteFliesszeitProgress)doWorkEventArgs.Argument;

            // The token source is passed to the progress control on the UI thread; the loop checks
            // the token after each start node.
            ucProgress.Invoke(new MethodInvoker(() => { ucProgress.Init(cts); }));

            // Every edge is registered under both of its nodes. Because this runs after the weight
            // loaders, NodeFrom and NodeTo already reflect any InvertInPlace. The index is built
            // before the parallel loop and only read inside it, so all threads share it.
            Dictionary<BellmanFordNode, HashSet<BellmanFordEdge>> bfListRefs = new Dictionary<BellmanFordNode, HashSet<BellmanFordEdge>>();
            foreach (List<BellmanFordEdge> bfEdges in mapKantenToBfEdge.Values)
            {
                foreach (BellmanFordEdge bfEdge in bfEdges)
                {
                    if (!bfListRefs.ContainsKey(bfEdge.NodeFrom))
                    {
                        bfListRefs.Add(bfEdge.NodeFrom, new HashSet<BellmanFordEdge>());
                    }
                    bfListRefs[bfEdge.NodeFrom].Add(bfEdge);
                    if (!bfListRefs.ContainsKey(bfEdge.NodeTo))
                    {
                        bfListRefs.Add(bfEdge.NodeTo, new HashSet<BellmanFordEdge>());
                    }
                    bfListRefs[bfEdge.NodeTo].Add(bfEdge);
                }
            }
            try
            {
                // Each iteration has its own edge set, so threads share only the read-only maps
                // and the concurrent result dictionary.
                Parallel.ForEach(ModelStartknoten, pOptions, modelStartknoten =>
                {
                    BellmanFordNode untererBfNode = mapKnotenToBfNode[modelStartknoten];
                    HashSet<BellmanFordEdge> bfEdges = new HashSet<BellmanFordEdge>();
                    CreateSubgraph(mapKnotenToBfNode[modelStartknoten], ref bfEdges);
                    // TryAdd keeps the first result when a start node appears twice in
                    // ModelStartknoten.
                    StartNodesToGraphPartitions.TryAdd(untererBfNode, 
                        BellmanFord.Process(untererBfNode, bfEdges.ToList(), BfEdgeWeights));
                    // Checked after the result is stored, so the start being processed when the
                    // user cancels still finishes before the loop stops.
                    pOptions.CancellationToken.ThrowIfCancellationRequested();
                    // Invoke waits for the UI thread, and the lock lets only one thread at a time
                    // step the progress control.
                    lock (ucProgress)
                    {
                        ucProgress.Invoke(new MethodInvoker(() => { ucProgress.Step(); }));
                    }
                });
            }
            catch (OperationCanceledException)
            {
                // Both catch branches set the map to null, which the completion handler reports as
                // a failed calculation; the finally block still closes the progress form.
                StartNodesToGraphPartitions = null;
                return;
            }
            catch (System.Exception e)
            {
                StartNodesToGraphPartitions = null;
                Logger.Log.Message(e);
            }
            finally
            {
                // Closing goes through Invoke because the progress form belongs to the UI thread.
                ucProgress?.ParentForm?.Invoke(new MethodInvoker(() => { ucProgress.ParentForm.Close(); }));
            }

            // Depth-first walk against edge direction: from the current node it follows every edge
            // ending there back to its NodeFrom. Example: with A→S, B→A and S→C, starting at S
            // collects A→S and B→A but not S→C. HashSet.Add returns false for an edge already
            // collected, which ends the walk around cycles.
            void CreateSubgraph(BellmanFordNode untererBfNode, ref HashSet<BellmanFordEdge> bfEdges)
            {
                if (!bfListRefs.ContainsKey(untererBfNode))
                {
                    return;
                }

                foreach (BellmanFordEdge item in bfListRefs[untererBfNode])
                {
                    if (item.NodeTo == untererBfNode)
                    {
                        // With the stop option set, special-structure edges are neither collected
                        // nor passed through, so the walk ends at each such structure.
                        if (StopAtSBW && SonderbauwerkEdges.Contains(item))
                        {
                            continue;
                        }

                        if (bfEdges.Add(item))
                        {
                            CreateSubgraph(item.NodeFrom, ref bfEdges);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reports OK to the caller only when run under Fog after at least one completed
        /// calculation; in every other case the dialog returns Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = HasCalculatedAtLeastOnce && RunFromFog ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }

        private void textBox2_TextChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Opens the help topic for this assistant.
        /// </summary>
        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.SubGraphAssistant);
        }

        /// <summary>
        /// Copies the list as tab-separated text: a header row of column titles, then one row for
        /// each item. An empty list copies nothing, and exceptions, for example from the clipboard,
        /// are only written to the console.
        /// </summary>
        private void CopyValuesToClipboard()
        {
            const string separator = "\t";
            try
            {
                if (listView1.Items.Count == 0)
                {
                    return;
                }
                StringBuilder sb = new StringBuilder();

                var header = listView1.Columns.OfType<ColumnHeader>().Select(colheader => colheader.Text);
                sb.AppendLine(string.Join(separator, header));
                foreach (ListViewItem item in listView1.Items)
                {
                    List<string> row = new List<string>();

                    foreach (ListViewItem.ListViewSubItem subItem in item.SubItems)
                    {
                        row.Add(subItem?.Text);
                    }
                    sb.AppendLine(string.Join(separator, row));
                }

                Clipboard.SetText(sb.ToString());
            }
            catch (System.Exception e)
            {
                Console.WriteLine(e);
            }
        }

        private void btnCopyToClipboard_Click(object sender, System.EventArgs e)
        {
            CopyValuesToClipboard();
        }

        /// <summary>
        /// Ctrl+C on the form copies the same text as the copy button.
        /// </summary>
        private void FrmLaengsteFliesszeitAssistent_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                CopyValuesToClipboard();
            }
        }

        /// <summary>
        /// Recomputes the width of the last list column whenever the form is resized.
        /// </summary>
        private void FrmLaengsteFliesszeitAssistent_Resize(object sender, System.EventArgs e)
        {
            AdaptCommentColumn();
        }

        /// <summary>
        /// Gives the last column whatever width the other columns leave. Example: a client width of
        /// 800 and 650 used by the others makes the last column 150 wide.
        /// </summary>
        private void AdaptCommentColumn()
        {
            int widthSum = 0;
            for (int i = 0; i < listView1.Columns.Count - 1; i++)
            {
                widthSum += listView1.Columns[i].Width;
            }
            listView1.Columns[listView1.Columns.Count - 1].Width = listView1.ClientSize.Width - widthSum;
        }

        /// <summary>
        /// Ignores senders that are not radio buttons or whose Tag holds no start type, which is
        /// the case before Load assigns the tags.
        /// </summary>
        private void rbStartpunkte_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton rBut = sender as RadioButton;
            if (rBut == null)
            {
                return;
            }
            if (!(rBut.Tag is EStartpunktTyp))
            {
                return;
            }
            var typ = (EStartpunktTyp)(rBut.Tag);
            StartpunktTyp = typ;
        }

        /// <summary>
        /// Fills one row for each created group: start element, group name, sum of all area sizes,
        /// sum of sizes whose Typ is Befestigt, then predecessors and successors joined with ", ".
        /// Rows without relations show "---". Both sums use "N4", so they have four decimals in the
        /// current culture's format.
        /// </summary>
        private void PrintResults(Dictionary<ElementDO, GruppeDO> resultGruppen, Dictionary<ElementDO, HashSet<ElementDO>> predecessors,
                                                                                 Dictionary<ElementDO, HashSet<ElementDO>> successors)
        {
            listView1.Items.Clear();
            foreach (KeyValuePair<ElementDO, GruppeDO> res in resultGruppen)
            {
                ListViewItem lvi = new ListViewItem(res.Key.Name);
                // In the non-unique mode nodes can belong to several groups and no relations are
                // computed, so each row gets a tooltip instead.
                if (!ErzeugeEindeutigeEinzugsgebiete)
                {
                    lvi.ToolTipText = EditorResources.FrmSubgraphAssistentNoPrecedessors;
                }
                lvi.SubItems.Add(res.Value.Name);
                double flaecheBefSum = res.Value.GetList<FlaecheDO>().Sum(fl => fl.Groesse);
                double flaecheBefGesTechSum = res.Value.GetList<FlaecheDO>().Where(fl => fl.Typ == ETypFlaechenArt2.Befestigt).Sum(fl => fl.Groesse);
                lvi.SubItems.Add(flaecheBefSum.ToString("N4"));
                lvi.SubItems.Add(flaecheBefGesTechSum.ToString("N4"));
                if (predecessors != null && predecessors.ContainsKey(res.Key))
                {
                    string vorgängerTxt = string.Join(", ", predecessors[res.Key].Select(pd => pd.Name));
                    lvi.SubItems.Add(vorgängerTxt);
                }
                else
                {
                    lvi.SubItems.Add("---");
                }

                if (successors != null && successors.ContainsKey(res.Key))
                {
                    string vorgängerTxt = string.Join(", ", successors[res.Key].Select(sc => sc.Name));
                    lvi.SubItems.Add(vorgängerTxt);
                }
                else
                {
                    lvi.SubItems.Add("---");
                }

                listView1.Items.Add(lvi);
            }

            // The copy button is only enabled here; this method never disables it again.
            if (listView1.Items.Count > 0)
            {
                btnCopyToClipboard.Enabled = true;
            }
        }

        private void tbNamePrefix_TextChanged(object sender, System.EventArgs e)
        {
            UpdateSammelgruppenName();
        }

        /// <summary>
        /// Uses the raw prefix text rather than Prefix, so a blank prefix gives " Auslass" while
        /// the group names still use "EZG". Any name the user typed is overwritten whenever the
        /// prefix or the start type changes.
        /// </summary>
        private void UpdateSammelgruppenName()
        {
            tbSammelgruppeName.Text = tbNamePrefix.Text + " " + StartpunktTyp;
        }

        /// <summary>
        /// Clicking the column already in use reverses the order; a new column starts ascending.
        /// listView1.Sort then applies the sorter set up in the constructor.
        /// </summary>
        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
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
    }
}

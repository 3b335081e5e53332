/*
 * Draws the entities of the main form's ExtranSystem as a GoDiagram view and keeps that view in
 * step with later changes. ShowNetzansicht rebuilds a fresh GoDocument with stacked layers and
 * turns each KnotenDO, KanteDO, EinzeleinleiterDO and AussengebietDO into a view object held in an
 * id-keyed dictionary. It then shifts and scales the real coordinates into document space and
 * either fits or restores the zoom. After that, the AddingEntity and DeletingEntity handlers
 * update the dictionaries and layers one entity at a time, and the import events detach them while
 * an import runs. Every zoom or scroll step goes through RememberZoomScaleStatus, which feeds a
 * back/forward history and then re-applies the Einfaerbungen and high-DocScale display states. The
 * remaining members serve selection, context menus, tooltips, colouring, group filtering and the
 * Laengsschnitt and table-filter interfaces, all through the same dictionaries or by walking the
 * Document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using Northwoods.Go;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;
using Evdania.Business.Framework;
using Evdania.Gui.Forms;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core;
using Evdania.HE_Editor.Core.Coloring;
using Evdania.IO;

namespace Evdania.HE_Editor
{
    public class EvdaniaView : GoView, IInterfaceTabelle, INetzansichtSelektion, IFilterTabelle, INetzelementAuswahlNachFarbe, INetzelementAuswahlNachFarbe0, INetzansichtGruppe, INetzansichtEinfaerben, IEvdaniaLaengsschnittNetzansicht
    {
        /// <summary>
        /// DoMouseOver joins the tooltip texts of at most this many picked elements, separated by
        /// blank lines. Further picked elements are ignored for the tooltip text.
        /// </summary>
        private const int MAXTOOLTIPCOUNT = 3;

        /// <summary>
        /// Below this DocScale, DoMouseOver shows no tooltip and leaves the event to the base
        /// class, even when elements lie under the cursor.
        /// </summary>
        private const double MAXTOOLTIPZOOM = 0.2;

        /// <summary>
        /// The main form provides the ExtranSystem, the panel this control is placed on, the label
        /// switches (ShowKnotenlabel, ShowKantenlabel) and the status-bar updates for scale and
        /// mouse coordinates.
        /// </summary>
        private FrmMain mainForm;
        public FrmMain MainForm { get { return mainForm; } }

        private GoOverview mainfrmOverview;
        /// <summary>
        /// Filled by ReadConfig in the constructor. ShowNetzansicht copies its TextHeight onto the
        /// node and link types before each redraw.
        /// </summary>
        private ProduktabhaengigeEinstellung einstellungen;
        public ProduktabhaengigeEinstellung Einstellungen { get { return einstellungen; } }

        /// <summary>
        /// The handler delegates are built once in the constructor and kept in fields, so
        /// ShowNetzansicht and the import handlers can detach and re-attach the same handlers
        /// repeatedly.
        /// </summary>
        private EvdaniaSystem.EntityListChangedEventHandler entityAddedEventHandler;
        private EvdaniaSystem.EntityListChangedEventHandler entityDeletedEventHandler;
        private EvdaniaSystem.ImportEventHandler importStartetEventHandler;

        private EvdaniaSystem.ImportEventHandler importBeendetEventHandler;
        /// <summary>
        /// Exposed so other code can ask for the overview window to be rescaled after the net
        /// extent may have changed.
        /// </summary>
        private NetExtentCouldBeChanged netExtentCouldBeChangedEventHandler;
        internal NetExtentCouldBeChanged NetExtentCouldBeChangedEvent { get { return netExtentCouldBeChangedEventHandler; } }

        /// <summary>
        /// Divisor applied to all real coordinates when the net is too wide for one document. A
        /// value of 1 means no scaling. AdjustKoordinatenBeiGrosserNetzausdehnung sets it during a
        /// redraw, and entity_Added divides new coordinates by it so added objects land in the same
        /// document space.
        /// </summary>
        private float korrekturSkalierung;

        /// <summary>
        /// Extent in real units that one scaling step covers. For example, a net 70000 units wide
        /// gives Math.Ceiling(70000 / 32000) = 3, so every coordinate is divided by 3.
        /// </summary>
        private static double MaxNetzAusdehnung = 32000;

        /// <summary>
        /// Offsets subtracted by ConvertRealCoord2FakeCoord and added back by
        /// ConvertFakeCoord2RealCoord. They are static so the static converters can read them,
        /// which means every EvdaniaView instance shares them.
        /// </summary>
        static float MinX_netzausdehnung = 0;
        static float MinY_netzausdehnung = 0;

        /// <summary>
        /// After a redraw, a document with more objects than this sets m_havePerformanceIssue. The
        /// Einfaerbungen and high-DocScale switches then pass turnedOff = true for objects outside
        /// the visible area.
        /// </summary>
        private const int LimitPerformanceIssue = 3000;
        bool m_havePerformanceIssue = false;        
        internal bool HavePerformanceIssue { get { return m_havePerformanceIssue; } }

        /// <summary>
        /// DocExtent location at the last DoDisplayAdaptions. HandleScroll measures scroll distance
        /// against this point to decide whether a history entry is due.
        /// </summary>
        private PointF m_lastDoDisplayAdaptionsPoint;
        /// <summary>
        /// Holds the DocScale from before the current adaption while DoDisplayAdaptionEinfaerbungen
        /// runs. It is only updated afterwards, so that method can detect crossing the detail
        /// limit.
        /// </summary>
        private float m_lastDocScale;

        /// <summary>
        /// True once any node or link in the document has a model object with a Color. It enables
        /// the colouring toggle in the empty-space context menu and is passed on to the main form.
        /// </summary>
        bool m_hatObjekteMitColor;
        internal bool HatNetzObjekteMitColor { get { return m_hatObjekteMitColor; } }

        /// <summary>
        /// Maps KnotenDO id to its view object. A value can be null when creating the node threw,
        /// so every reader checks for null. An id with a null value is still treated as present, so
        /// creation is never retried within one redraw.
        /// </summary>
        private Dictionary<int, IEvdaniaKoordinatenObj> listNetzansichtKnoten = new Dictionary<int, IEvdaniaKoordinatenObj>();
        private GoLayer layerNodes;

        /// <summary>
        /// Holds every created link, including links that were never added to layerLinks because
        /// both of their ports were equal (for example both null).
        /// </summary>
        private Dictionary<int, EvdaniaLink> listNetzansichtKanten = new Dictionary<int, EvdaniaLink>();
        private GoLayer layerLinks;

        /// <summary>
        /// Background images by BildDO id. Only BildDO entries with a non-null BildObjToShow get an
        /// entry here.
        /// </summary>
        private Dictionary<int, EvdaniaBild> listHintergrundbilder = new Dictionary<int, EvdaniaBild>();
        private GoLayer layerImage;
        public bool HatHintergrundbilder { get { return listHintergrundbilder.Count > 0; } }

        public bool ShowHintergrundbilder
        {
            // True as soon as one background image is visible. It stays false when there are no
            // images at all.
            get
            {
                bool sichtbar = false;
                if (HatHintergrundbilder)
                {
                    foreach (EvdaniaBild bild in listHintergrundbilder.Values)
                    {
                        if (bild.Visible)
                        {
                            sichtbar = true;
                            break;
                        }
                    }
                }
                return sichtbar;
            }
        }

        /// <summary>
        /// Maps EinzeleinleiterDO id to its view object. LayerEelVisible remembers the chosen
        /// visibility, because every redraw creates a new layer that must get it again.
        /// </summary>
        private Dictionary<int, IEvdaniaKoordinatenObj> listNetzansichtEEL = new Dictionary<int, IEvdaniaKoordinatenObj>();
        private GoLayer layerEinzeleinleiter;
        private bool LayerEelVisible;
        public bool HatEinzeinleiter { get { return listNetzansichtEEL.Count > 0; } }

        private Dictionary<int, IEvdaniaKoordinatenObj> listNetzansichtAg = new Dictionary<int, IEvdaniaKoordinatenObj>();
        private GoLayer layerAussengebiete;

        /// <summary>
        /// Every RegenrasterDO gets an entry, but only the grid returned by
        /// GetRegenraster4Netzansicht has its lines added to layerRegenraster.
        /// </summary>
        private Dictionary<int, EvdaniaRaster> listRegenRaster = new Dictionary<int, EvdaniaRaster>();
        GoLayer layerRegenraster;

        /// <summary>
        /// When true, DoMouseUp and DoObjectEnterLeave switch back to the pan tool after a right
        /// click. Every Set*Tool method resets it to false.
        /// </summary>
        public bool MouseRightClickWhilePanning = false;

        private GoToolZooming toolZoomer;
        private GoToolPanning toolPan;
        private EvdaniaToolGetMouseClickCoords toolMouseClickCoords;

        ViewToolEvent viewToolStartedEvt = null;
        ViewToolEvent viewToolStoppedEvt = null;
        internal ViewToolEvent ViewToolStartedEvent { get { return viewToolStartedEvt; } set { viewToolStartedEvt = value; } }
        internal ViewToolEvent ViewToolStoppedEvent { get { return viewToolStoppedEvt; } set { viewToolStoppedEvt = value; } }

        /// <summary>
        /// The tool the user chose. OnMouseMove compares it with the current GoDiagram Tool and
        /// re-installs the chosen tool when the two differ.
        /// </summary>
        private ENetzansichtTool currentNetzansichtTool;

        bool ignoriere0Koordinaten = false;
        public bool Ignoriere0Koordinaten
        {
            // Changing the value triggers a full redraw through ShowNetzansicht(true), which keeps
            // the zoom history. Setting the same value does nothing.
            set { 
                if (value != ignoriere0Koordinaten)
                {
                    ignoriere0Koordinaten = value;
                    ShowNetzansicht(true);
                }
            }
            get { return ignoriere0Koordinaten; }
        }

        // ====================
        // = ZoomScaleVerlauf =
        // ====================
        Stack<DocumentPositionSize> zoomVerlauf;
        /// <summary>
        /// zoomVerlauf is the back history, and its top entry is the current state.
        /// zoomVerlaufVorwaerts holds the states left behind by going back. Both are replaced in
        /// ResetNetzansicht only when a reset is asked for or they are still null.
        /// </summary>
        Stack<DocumentPositionSize> zoomVerlaufVorwaerts;

        public bool IsZoomSkaleVerlaufLeer
        {
            get
            {
                // A count of 1 already means empty, because the only entry is the current state
                // and there is nothing earlier to go back to.
                return (zoomVerlauf == null || (zoomVerlauf.Count <= 1));
            }
        }
        public bool IsZoomSkaleVerlaufVorwaertsLeer
        {
            get
            {
                return (zoomVerlaufVorwaerts == null || zoomVerlaufVorwaerts.Count == 0);
            }
        }

        /// <summary>
        /// Raised whenever the history stacks are pushed to or reset, so the UI can update its back
        /// and forward buttons.
        /// </summary>
        EventHandler listeZoomVerlaufChanged;
        public EventHandler ListeZoomVerlaufChanged { get { return listeZoomVerlaufChanged; } set { listeZoomVerlaufChanged = value; } }

        /// <summary>
        /// Set for the whole run of ShowNetzansicht. While it is set, ExecuteZoomToFit neither
        /// recomputes the scaling factor nor records history.
        /// </summary>
        bool isNeuzeichnenRunnig = false;
        internal bool IsNeuzeichnenRunning { get { return isNeuzeichnenRunnig; } }

        EventHandler objectSelectionChanged;
        public EventHandler ObjectSelectionChanged { get { return objectSelectionChanged; } set { objectSelectionChanged = value; } }


        GoObject lastSelected;

        public GoObject LastSelectedNetzobjekt
        {
            get
            {
                return lastSelected;
            }
            set
            {
                lastSelected = value;
            }
        }

        /// <summary>
        /// Counts how many nodes use each brush colour. The dictionary is replaced at every redraw
        /// and kept up to date by InfoFarbeErhalten and InfoFarbeAufgegeben. The property returns a
        /// new list of the keys on each call.
        /// </summary>
        Dictionary<Color, int> listeFarbenKnoten;
        public List<Color> ListeFarbenKnoten { get { return listeFarbenKnoten.Keys.ToList(); } }

        /// <summary>
        /// Counts how many links use each pen colour, in the same way as the node counts.
        /// </summary>
        Dictionary<Color, int> listeFarbenKanten;
        public List<Color> ListeFarbenKanten { get { return listeFarbenKanten.Keys.ToList(); } }

        /// <summary>
        /// A click on a node label selects the GoText, so a label whose parent is a EvdaniaNode
        /// also counts as a selected node.
        /// </summary>
        public bool GetIsSingleNodeSelected()
        {
            // Exactly one selected object is required, and more than one always gives false.
            if (Selection.Count == 1)
            {
                if (Selection.First is EvdaniaNode)
                {
                    return true;
                }
                else if (Selection.First is GoText)
                {
                    if (Selection.First.Parent is EvdaniaNode)
                    {
                        return true;
                    }
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// True only for exactly one selected EvdaniaLink whose model object is of type T.
        /// </summary>
        public bool GetIsSingleLinkSelected<T>()
        {
            // The model object must be of type T. With Selection.Count other than 1, the result is
            // false.
            if (Selection.Count == 1)
            {
                if (Selection.First is EvdaniaLink && (Selection.First as EvdaniaLink).UserObject is T)
                {
                    return true;
                }
            }
            return false;
        }

        public EvdaniaNode GetSelectedNode()
        {
            // Follows the same rules as GetIsSingleNodeSelected: a selected label whose parent is
            // an EvdaniaNode yields that node. The result is null unless exactly one object is
            // selected.
            EvdaniaNode returnNode = null;
            if (Selection.Count == 1)
            {
                if (Selection.First is EvdaniaNode)
                {

                    returnNode = Selection.First as EvdaniaNode;
                }
                else if (Selection.First is GoText)
                {
                    if (Selection.First.Parent is EvdaniaNode)
                    {
                        returnNode = Selection.First.Parent as EvdaniaNode;
                    }
                }
            }
            return returnNode;
        }

        public EvdaniaLink GetSelectedLink()
        {
            // Unlike the node lookup, a selected label of a link does not count here. Only a
            // directly selected EvdaniaLink is returned.
            EvdaniaLink returnLink = null;
            if (Selection.Count == 1)
            {
                if (Selection.First is EvdaniaLink)
                {
                    returnLink = Selection.First as EvdaniaLink;
                }
            }
            return returnLink;
        }

        // =========================================================

        public EvdaniaView(FrmMain mainForm, GoOverview goOverview)
            : base()
        {
            // Runs first so the image lists exist before the view uses them. ArrowMoveLarge reuses
            // the high-DocScale limit of 10 as the large arrow-key step.
            InitializeComponent();

            this.ArrowMoveLarge = LimitDocScaleForDisplaySettings;
            this.ArrowMoveSmall = 1;
            this.BackColor = Color.White;
            this.Dock = DockStyle.Fill;
            this.Location = new System.Drawing.Point(111, 24);
            this.Name = "goView";
            this.Size = new System.Drawing.Size(507, 569);
            this.TabIndex = 4;
            this.Text = "goView";

            this.mainForm = mainForm;
            // The view places itself in the main form's content panel and fills it.
            this.mainForm.toolStripContainer1.ContentPanel.Controls.Add(this);

            this.mainfrmOverview = goOverview;

            // Must come after mainForm is set, because the config path uses mainForm.ProgrammName.
            this.ReadConfig();

            this.entityAddedEventHandler = new EvdaniaSystem.EntityListChangedEventHandler(entity_Added);
            this.entityDeletedEventHandler = new EvdaniaSystem.EntityListChangedEventHandler(entity_Deleted);
            this.importBeendetEventHandler = new EvdaniaSystem.ImportEventHandler(ImportBeendetEventHandler);
            this.importStartetEventHandler = new EvdaniaSystem.ImportEventHandler(ImportStartetEventHandler);
            this.netExtentCouldBeChangedEventHandler = new NetExtentCouldBeChanged(HandleEventNetExtentCouldBeChanged);

            // Creates the first empty document, layers and histories. The entity and import
            // handlers are not attached yet; the first ShowNetzansicht attaches them.
            this.ResetNetzansicht(false);

        }

        public void ImportStartetEventHandler(object sender)
        {
            // Detaches the per-entity handlers for the duration of an import so imported entities
            // are not added to the view one by one. ImportBeendetEventHandler re-attaches them.
            this.mainForm.ExtranSystem.AddingEntity -= entityAddedEventHandler;
            this.mainForm.ExtranSystem.DeletingEntity -= entityDeletedEventHandler;
        }

        public void ImportBeendetEventHandler(object sender)
        {
            this.mainForm.ExtranSystem.AddingEntity += entityAddedEventHandler;
            this.mainForm.ExtranSystem.DeletingEntity += entityDeletedEventHandler;
        }

        ///<summary>Zeichne alle Netzansichtsknoten und Netzansichtskanten.</summary>
        internal void ShowNetzansicht(bool ignoriere0Koordinaten, bool returnToLastZoomScaleState)
        {
            // TextHeight is static on EvdaniaNode and EvdaniaLink, so it is set on the types
            // before any view object is created.
            EvdaniaNode.TextHeight = this.einstellungen.TextHeight;
            EvdaniaLink.TextHeight = this.einstellungen.TextHeight;

            // Assigns the field and not the property, because the property setter would start a
            // second redraw.
            this.ignoriere0Koordinaten = ignoriere0Koordinaten;

            ShowNetzansicht(returnToLastZoomScaleState);
            // Label visibility, link display options and the overview binding are applied after
            // the redraw, because they work on the objects of the new document.
            SetKnotenLabelVisible(mainForm.ShowKnotenlabel);
            SetKantenLabelVisible(mainForm.ShowKantenlabel);

            UpdateKantenDisplayOptions();   

            ShowOverview();
        }
        /// <summary>
        /// Main Method for displaying the network view.
        /// </summary>
        private void ShowNetzansicht(bool returnToLastZoomScaleState)
        {
            // The colour counters are recreated because every view object is recreated below.
            this.listeFarbenKnoten = new Dictionary<Color, int>();
            this.listeFarbenKanten = new Dictionary<Color, int>();

            // All four handlers are detached so that no entity event touches the document while it
            // is half built.
            this.isNeuzeichnenRunnig = true;
            this.mainForm.ExtranSystem.AddingEntity -= this.entityAddedEventHandler;
            this.mainForm.ExtranSystem.DeletingEntity -= this.entityDeletedEventHandler;
            this.mainForm.ExtranSystem.ImportStartet -= this.importStartetEventHandler;
            this.mainForm.ExtranSystem.ImportBeendet -= this.importBeendetEventHandler;

            // When returning to the last zoom state, the histories are kept so
            // SetLastZoomScaleStatus can pop from them. Otherwise they are cleared.
            ResetNetzansicht(!returnToLastZoomScaleState);

            // With no entities, the handlers are re-attached and the method returns with the empty
            // document from ResetNetzansicht.
            if (this.mainForm.ExtranSystem.EntityList.Count() == 0)
            {
                this.mainForm.ExtranSystem.AddingEntity += this.entityAddedEventHandler;
                this.mainForm.ExtranSystem.DeletingEntity += this.entityDeletedEventHandler;
                this.mainForm.ExtranSystem.ImportStartet += this.importStartetEventHandler;
                this.mainForm.ExtranSystem.ImportBeendet += this.importBeendetEventHandler;
                return;
            }

            // BeginUpdate and EndUpdate bracket the whole build, including the zoom, so the view
            // repaints once at the end.
            BeginUpdate();
            Cursor = Cursors.WaitCursor;

            // Entities come in dictionary order, so an edge may come before its nodes. Such nodes
            // are created on the spot, and the later KnotenDO case skips ids that are already in
            // the map.
            foreach (KeyValuePair<int, IBusinessEntity> entity in this.mainForm.ExtranSystem.EntityList)
            {
                // if is KnotenDO or KanteDO or EinzeleinleiterDO or AussengebietDO
                if (entity.Value is KnotenDO || entity.Value is KanteDO || entity.Value is EinzeleinleiterDO || entity.Value is AussengebietDO)
                {
                    if (entity.Value is KanteDO)
                    {
                        KanteDO kante = entity.Value as KanteDO;

                        // Versuche die Knoten zu finden, die Start und Ende der Kante bilden.
                        GoPort start = null;
                        GoPort end = null;

                        KnotenDO s = kante.SchachtObenRef;
                        KnotenDO e = kante.SchachtUntenRef;

                        if (s != null)
                        {
                            EvdaniaNode start_node = null;
                            // Both checks are needed: an id stored with a null value fails
                            // TryGetViewNode but is in the map, and calling
                            // SammleNetzansichtKnoten again would throw on the duplicate key.
                            if (!this.TryGetViewNode(s, out start_node) && !this.listNetzansichtKnoten.ContainsKey(s.Id))
                            {
                                // Vom Start Knoten das port
                                start_node = this.SammleNetzansichtKnoten(s);
                            }
                            if (start_node != null)
                            {
                                start = start_node.Port;
                            }
                        }
                        if (e != null)
                        {
                            EvdaniaNode end_node = null;
                            if (!this.TryGetViewNode(e, out end_node) && !this.listNetzansichtKnoten.ContainsKey(e.Id))
                            {
                                end_node = this.SammleNetzansichtKnoten(e);
                            }
                            // A found end node without a Port leaves end null, the same as when no
                            // node exists.
                            if (end_node != null && end_node.Port != null)
                            {
                                end = end_node.Port;
                            }
                        }

                        int id = kante.Id;
                        // The link is always created and stored, even with a missing port.
                        // CreateEvdaniaLink decides whether it goes onto the link layer.
                        this.CreateEvdaniaLink(id, kante, start, end);
                    }
                    else if (entity.Value is KnotenDO)
                    {
                        KnotenDO knoten = entity.Value as KnotenDO;
                        if (this.listNetzansichtKnoten.ContainsKey(knoten.Id) == false)
                        {
                            this.SammleNetzansichtKnoten(knoten);
                        }
                    }
                    else if (entity.Value is EinzeleinleiterDO)
                    {
                        EinzeleinleiterDO eel = entity.Value as EinzeleinleiterDO;
                        if (this.listNetzansichtEEL.ContainsKey(eel.Id) == false)
                        {
                            SammleNetzansichtEEL(eel);
                        }
                    }
                    else if (entity.Value is AussengebietDO)
                    {
                        AussengebietDO ag = entity.Value as AussengebietDO;
                        if (this.listNetzansichtAg.ContainsKey(ag.Id) == false)
                        {
                            SammleNetzansichtAg(ag);
                        }
                    }
                }
            }
            // Up to here, all point objects carry real coordinates. This call computes the bounds,
            // scales and shifts them into document space, and adds them to their layers.
            this.ZeichneNetzansichtKoordinatenObjekte();

            // Hintergrundbilder zeichnen
            foreach (BildDO bild in this.mainForm.ExtranSystem.GetList<BildDO>())
            {
                if (!this.listHintergrundbilder.ContainsKey(bild.Id) && bild.BildObjToShow != null)
                {
                    CreateEvdaniaBild(bild);
                }
            }

            // Only this grid, if any, has its frame lines drawn. The others still get an
            // EvdaniaRaster in listRegenRaster.
            RegenrasterDO regenraster4NetzansichtRahmen = RegenrasterDO.GetRegenraster4Netzansicht(this.mainForm.ExtranSystem);

            // Regenraster zeichnen
            foreach (RegenrasterDO regenraster in this.mainForm.ExtranSystem.GetList<RegenrasterDO>())
            {
                EvdaniaRaster evdaniaRaster = new EvdaniaRaster(this, regenraster);
                this.listRegenRaster.Add(regenraster.Id, evdaniaRaster);

                if (regenraster4NetzansichtRahmen != null && regenraster4NetzansichtRahmen.Equals(regenraster))
                {
                    foreach (EvdaniaRasterLink rasterLink in evdaniaRaster.ListLinesHorizonal)
                    {
                        this.layerRegenraster.Add(rasterLink);
                    }
                    foreach (EvdaniaRasterLink rasterLink in evdaniaRaster.ListLinesVertical)
                    {
                        this.layerRegenraster.Add(rasterLink);
                    }
                }
            }

            // Returning pops the top history entry and re-applies it. Otherwise the view fits the
            // whole net and records that as a new state, which clears the forward history.
            if (returnToLastZoomScaleState)
            {
                this.SetLastZoomScaleStatus(false);
            }
            else
            {
                // Standard: Vollansicht
                this.ExecuteZoomToFit();
                this.RememberZoomScaleStatus(true);
            }

            this.EndUpdate();
            Cursor = Cursors.Default;

            // Removing before adding leaves exactly one subscription of each handler.
            this.mainForm.ExtranSystem.AddingEntity -= this.entityAddedEventHandler;
            this.mainForm.ExtranSystem.DeletingEntity -= this.entityDeletedEventHandler;
            this.mainForm.ExtranSystem.ImportStartet -= this.importStartetEventHandler;
            this.mainForm.ExtranSystem.ImportBeendet -= this.importBeendetEventHandler;

            this.mainForm.ExtranSystem.AddingEntity += this.entityAddedEventHandler;
            this.mainForm.ExtranSystem.DeletingEntity += this.entityDeletedEventHandler;
            this.mainForm.ExtranSystem.ImportStartet += this.importStartetEventHandler;
            this.mainForm.ExtranSystem.ImportBeendet += this.importBeendetEventHandler;

            // Counts every object in the document, including labels and raster lines.
            m_havePerformanceIssue = (this.Document.GetEnumerator().Count() > LimitPerformanceIssue);
            // Re-applies the current Einfaerbungen and high-DocScale states to the newly created
            // objects.
            this.DoDisplayAdaptionsNachNeuzeichnen();

            this.isNeuzeichnenRunnig = false;
        }

        ///<summary>
        ///Reset the Document, this also deletes its <code>GoLayer</code>
        ///</summary>
        public void ResetNetzansicht(bool resetZoomScaleList)
        {
            // The histories are replaced only on request or on the first call. In either case
            // listeners are notified below.
            if (this.zoomVerlauf == null || resetZoomScaleList)
            {
                this.zoomVerlauf = new Stack<DocumentPositionSize>();
            }
            if (this.zoomVerlaufVorwaerts == null || resetZoomScaleList)
            {
                this.zoomVerlaufVorwaerts = new Stack<DocumentPositionSize>();
            }
            if (this.listeZoomVerlaufChanged != null)
            {
                this.listeZoomVerlaufChanged(this, null);
            }

            // The scale, the korrekturSkalierung and the coordinate offsets all return to neutral
            // values. Until the next ZeichneNetzansichtKoordinatenObjekte,
            // ConvertRealCoord2FakeCoord only negates Y.
            this.DocScale = 1;

            // Wird im Konstruktor aufgerufen. Dort liegen aber noch keine Einstellungen vor
            this.korrekturSkalierung = 1;

            MinX_netzausdehnung = 0;
            MinY_netzausdehnung = 0;

            // Resetting the counter lets HandleArithmeticException show its warning again, once
            // for the new document.
            this.countArithmeticErrors = 0;

            // Replacing the document drops all old objects and layers, so every layer reference
            // below must be created again.
            Document = new GoDocument();

            // Each CreateNewLayerAfter inserts the new layer directly after the given one. From
            // bottom to top this gives: default, rain grid, images, links, nodes, then
            // layerAussengebiete and layerEinzeleinleiter. Both of those are inserted after
            // layerNodes, so the later-created layerAussengebiete ends up directly above the
            // nodes.
            this.layerRegenraster = this.Document.Layers.CreateNewLayerAfter(this.Document.DefaultLayer);
            this.layerImage = this.Document.Layers.CreateNewLayerAfter(layerRegenraster);
            this.layerLinks = this.Document.Layers.CreateNewLayerAfter(this.layerImage);
            this.layerNodes = this.Document.Layers.CreateNewLayerAfter(this.layerLinks);
            this.layerEinzeleinleiter = this.Document.Layers.CreateNewLayerAfter(this.layerNodes);
            this.layerAussengebiete = this.Document.Layers.CreateNewLayerAfter(this.layerNodes);

            // The user may select objects but not move, edit or delete them through GoDiagram.
            // Images are not even selectable until SetToolDraggingResizingHintergrundbild opens
            // their layer.
            this.DisableLayerFunctionalities(this.layerLinks);
            this.DisableLayerFunctionalities(this.layerEinzeleinleiter);
            this.DisableLayerFunctionalities(this.layerAussengebiete);
            this.DisableLayerFunctionalities(this.layerNodes);
            this.DisableLayerFunctionalities(this.layerImage);
            this.layerImage.AllowSelect = false;
            this.DisableLayerFunctionalities(this.layerRegenraster);

            // Disposes the previous view objects and replaces every dictionary with an empty one.
            this.ResetListenNetzansichtObjekte();

            if (this.objectSelectionChanged != null)
            {
                this.objectSelectionChanged(this, null);
            }

            // The colouring-off state is taken from the main form only when the history is reset
            // as well.
            if (resetZoomScaleList)
            {
                this.m_isEinfaerbungenOff = this.MainForm.IsUpdateDatabaseAnsichtRunning;
            }
        }

        private void ResetListenNetzansichtObjekte()
        {
            //Dispose is required, because if the Observed overview is not disposed the visibility of the Elemetns does not change
            //if you want to change them.
            if (this.listNetzansichtKnoten != null)
                foreach (KeyValuePair<int, IEvdaniaKoordinatenObj> tempNode in this.listNetzansichtKnoten)
                {
                    if (tempNode.Value != null) tempNode.Value.Dispose();
                }

            // Node, EEL and Ag values may be null after a failed creation, so they are checked.
            // Link, image and raster values are disposed without a check.
            this.listNetzansichtKnoten = new Dictionary<int, IEvdaniaKoordinatenObj>();
            if (this.listNetzansichtKanten != null)
                foreach (KeyValuePair<int, EvdaniaLink> tempLink in this.listNetzansichtKanten)
                {
                    tempLink.Value.Dispose();
                }

            this.listNetzansichtKanten = new Dictionary<int, EvdaniaLink>();
            if (this.listHintergrundbilder != null)
                foreach (KeyValuePair<int, EvdaniaBild> tempBild in this.listHintergrundbilder)
                {
                    tempBild.Value.Dispose();
                }

            this.listHintergrundbilder = new Dictionary<int, EvdaniaBild>();
            if (this.listNetzansichtEEL != null)
                foreach (KeyValuePair<int, IEvdaniaKoordinatenObj> tempEel in this.listNetzansichtEEL)
                {
                    if (tempEel.Value != null) tempEel.Value.Dispose();
                }

            this.listNetzansichtEEL = new Dictionary<int, IEvdaniaKoordinatenObj>();
            if (this.listNetzansichtAg != null)
                foreach (KeyValuePair<int, IEvdaniaKoordinatenObj> tempAg in listNetzansichtAg)
                {
                    if (tempAg.Value != null) tempAg.Value.Dispose();

                }
            this.listNetzansichtAg = new Dictionary<int, IEvdaniaKoordinatenObj>();
            if (this.listRegenRaster != null)
                foreach (KeyValuePair<int, EvdaniaRaster> tempRR in this.listRegenRaster)
                {
                    tempRR.Value.Dispose();
                }

            this.listRegenRaster = new Dictionary<int, EvdaniaRaster>();
        }

        private void DisableLayerFunctionalities(GoLayer layer)
        {
            // Switches off copy, delete, edit, insert, link, move, reshape and resize. Selection
            // and viewing keep their current settings.
            layer.AllowCopy = false;
            layer.AllowDelete = false;
            layer.AllowEdit = false;
            layer.AllowInsert = false;
            layer.AllowLink = false;
            layer.AllowMove = false;
            layer.AllowReshape = false;
            layer.AllowResize = false;
        }

        ///<summary>
        ///Retrieves the <see cref="EvdaniaNode">EvdaniaNode</see> that represents the <paramref name="knoten">KnotenDO</paramref> <br/>
        ///The supplied <paramref name="node">node</paramref> will be set null if no <see cref="EvdaniaNode">EvdaniaNode</see> was found.
        ///</summary>
        ///<returns>Result of the retrieval attempt.</returns>
        public bool TryGetViewNode(KnotenDO knoten, out EvdaniaNode node)
        {
            // An id stored with a null value counts as not found, and so does an object of another
            // type.
            node = null;
            bool found = false;
            IEvdaniaKoordinatenObj koordObj = null;
            if (this.listNetzansichtKnoten.TryGetValue(knoten.Id, out koordObj) && koordObj is EvdaniaNode)
            {
                node = koordObj as EvdaniaNode;
                found = true;
            }
            return found;
        }

        /// <summary>
        /// Zeigt die Übersichtsansicht
        /// </summary>
        private void ShowOverview()
        {
            // The overview window is optional. Without it the method does nothing.
            if (this.mainfrmOverview == null)
                return;

            // Binds the overview to this view and rescales it, which is needed after each redraw
            // because the document was replaced.
            this.mainfrmOverview.Observed = this;
            mainfrmOverview.RescaleToFit();
            mainfrmOverview.Show();
        }

        private EvdaniaNode SammleNetzansichtKnoten(KnotenDO k)
        {
            EvdaniaNode node = null;
            try
            {
                // NaN coordinates are written back to the model object as null. From then on they
                // are treated like missing coordinates, and the node is placed at 0,0.
                if (k.XKoordinate.HasValue) { if (double.IsNaN(k.XKoordinate.Value)) k.XKoordinate = null; }
                if (k.YKoordinate.HasValue) { if (double.IsNaN(k.YKoordinate.Value)) k.YKoordinate = null; }
                
                if (k.XKoordinate == null || k.YKoordinate == null) 
                    node = CreateEvdaniaNode(k, 0, 0);
                else
                    node = CreateEvdaniaNode(k, (double)k.XKoordinate, (double)k.YKoordinate);

                // Receives the possibly null coordinates as they are, and does so after a node at
                // 0,0 has been created as well.
                this.mainForm.ExtranSystem.SystemBoundaries.AddCoordinate(k.XKoordinate, k.YKoordinate);
            }
            catch (Exception ex)
            {
                // An ArgumentOutOfRangeException is swallowed without logging. Other exceptions
                // are logged. In both cases the null node is still stored below.
                if (!(ex is ArgumentOutOfRangeException))
                    Logger.Log.Message(ex);
            }

            // The node is stored even when it is null. A duplicate id would throw here, so callers
            // check the map first.
            this.listNetzansichtKnoten.Add(k.Id, node);

            return node;
        }

        private bool IsEELConnectedToNullKoordinateRohr(EinzeleinleiterDO eel)
        {
            // Returns true when the referenced pipe lacks an end node, or when either end node has
            // a missing or exactly zero X or Y. Without a RohrRef the result is false.
            if (eel.RohrRef == null)
                return false;

            if (eel.RohrRef.SchachtObenRef == null || eel.RohrRef.SchachtUntenRef == null)
                return true;

            if (eel.RohrRef.SchachtObenRef.XKoordinate == null || eel.RohrRef.SchachtObenRef.YKoordinate == null)
                return true;

            if (eel.RohrRef.SchachtUntenRef.XKoordinate == null || eel.RohrRef.SchachtUntenRef.YKoordinate == null)
                return true;

            if (eel.RohrRef.SchachtObenRef.XKoordinate == 0 || eel.RohrRef.SchachtObenRef.YKoordinate == 0 ||
                eel.RohrRef.SchachtUntenRef.XKoordinate == 0 || eel.RohrRef.SchachtUntenRef.YKoordinate == 0)
                return true;

            return false;
        }

        private bool IsAgConnectedToNullKoordinateSchacht(AussengebietDO ag)
        {
            // Only missing coordinates count here; a zero coordinate of the referenced manhole
            // returns false.
            if (ag.SchachtRef == null)
                return false;

            if (ag.SchachtRef.XKoordinate == null || ag.SchachtRef.YKoordinate == null)
                return true;

            return false;
        }

        private EvdaniaNodeEEL SammleNetzansichtEEL(EinzeleinleiterDO eel)
        {
            EvdaniaNodeEEL node = null;
            try
            {
                // Placed at 0,0 when its own coordinates are missing, or when zero coordinates are
                // ignored and its pipe has missing or zero end coordinates. The 0,0 objects are
                // then caught by the zero test in ZeichneNetzansichtKoordinatenObjekte.
                if (eel.XKoordinate == null || eel.YKoordinate == null)
                    node = CreateEvdaniaNodeEel(eel, 0, 0); // Nur bei Bau
                else if (IsEELConnectedToNullKoordinateRohr(eel) && this.ignoriere0Koordinaten)
                    node = CreateEvdaniaNodeEel(eel, 0, 0); // Nur bei Bau
                else
                    node = CreateEvdaniaNodeEel(eel, (double)eel.XKoordinate, (double)eel.YKoordinate);

                this.mainForm.ExtranSystem.SystemBoundaries.AddCoordinate(eel.XKoordinate, eel.YKoordinate);
            }
            catch (Exception ex)
            {
                if (!(ex is ArgumentOutOfRangeException))
                    Logger.Log.Message(ex);
            }
            this.listNetzansichtEEL.Add(eel.Id, node);

            return node;
        }

        private EvdaniaNodeAg SammleNetzansichtAg(AussengebietDO ag)
        {
            EvdaniaNodeAg node = null;
            try
            {
                // Same rule as for EEL, but it tests the referenced manhole through
                // IsAgConnectedToNullKoordinateSchacht.
                if (ag.XKoordinate == null || ag.YKoordinate == null)
                    node = CreateEvdaniaNodeAg(ag, 0, 0); // Nur bei Bau
                else if (IsAgConnectedToNullKoordinateSchacht(ag) && this.ignoriere0Koordinaten)
                    node = CreateEvdaniaNodeAg(ag, 0, 0); // Nur bei Bau
                else
                    node = CreateEvdaniaNodeAg(ag, (double)ag.XKoordinate, (double)ag.YKoordinate);

                this.mainForm.ExtranSystem.SystemBoundaries.AddCoordinate(ag.XKoordinate, ag.YKoordinate);
            }
            catch (Exception ex)
            {
                if (!(ex is ArgumentOutOfRangeException))
                    Logger.Log.Message(ex);
            }
            // As with nodes and EEL, a null result is stored so the id is not collected again.
            this.listNetzansichtAg.Add(ag.Id, node);

            return node;
        }

        public override void UpdateScrollBars()
        {
            try
            {
                // Arithmetic errors from GoDiagram's scroll-bar update are reported through
                // HandleArithmeticException instead of escaping the paint path.
                base.UpdateScrollBars();
            }
            catch (ArithmeticException ex)
            {
                HandleArithmeticException(ex);
            }
        }

        public override Rectangle ConvertDocToView(RectangleF r)
        {
            Rectangle _r = new Rectangle();
            try
            {
                // On an arithmetic error the empty Rectangle is returned, so callers get a
                // zero-sized result and no exception.
                _r = base.ConvertDocToView(r);
            }
            catch (ArithmeticException ex)
            {
                HandleArithmeticException(ex);
            }
            return _r;
        }

        private void ZeichneNetzansichtKoordinatenObjekte()
        {
            // The bounds start inverted so that the first counted object sets them. Locations here
            // are still real coordinates, because the objects were created with their model
            // coordinates.
            float minX = float.MaxValue; float maxX = float.MinValue;
            float minY = float.MaxValue; float maxY = float.MinValue;

            // The new EEL layer gets the remembered visibility. The Ag layer is always shown.
            this.layerEinzeleinleiter.AllowView = this.LayerEelVisible;
            this.layerAussengebiete.AllowView = true;

            List<IEvdaniaKoordinatenObj> nullKoordObjList = new List<IEvdaniaKoordinatenObj>();

            // Koordinatensystem anpassen...
            foreach (IEvdaniaKoordinatenObj node in this.listNetzansichtKnoten.Values)
            {
                if (node != null)
                {
                    // Rounding to 4 decimals away from zero decides what counts as a zero
                    // coordinate. For example, 0.00004 rounds to 0 and is excluded, while 0.00005
                    // rounds to 0.0001 and is counted.
                    double nodeX = Math.Round((double)node.Location.X, 4, MidpointRounding.AwayFromZero);
                    double nodeY = Math.Round((double)node.Location.Y, 4, MidpointRounding.AwayFromZero);
                    if (ignoriere0Koordinaten && (nodeX == 0 || nodeY == 0))
                    {
                        nullKoordObjList.Add(node);
                        continue;
                    }
                    if (node.Location.X < minX) minX = node.Location.X;
                    if (node.Location.X > maxX) maxX = node.Location.X;
                    if (node.Location.Y < minY) minY = node.Location.Y;
                    if (node.Location.Y > maxY) maxY = node.Location.Y;
                    // Node labels follow the main form's switch. EEL and Ag labels below are
                    // always hidden.
                    node.Label.Visible = this.mainForm.ShowKnotenlabel;
                }
            }

            foreach (IEvdaniaKoordinatenObj eel in this.listNetzansichtEEL.Values)
            {
                if (eel != null)
                {
                    double eelX = Math.Round((double)eel.Location.X, 4, MidpointRounding.AwayFromZero);
                    double eelY = Math.Round((double)eel.Location.Y, 4, MidpointRounding.AwayFromZero);
                    if (ignoriere0Koordinaten && (eelX == 0 || eelY == 0))
                    {
                        nullKoordObjList.Add(eel);
                        continue;
                    }
                    if (eel.Location.X < minX) minX = eel.Location.X;
                    if (eel.Location.X > maxX) maxX = eel.Location.X;
                    if (eel.Location.Y < minY) minY = eel.Location.Y;
                    if (eel.Location.Y > maxY) maxY = eel.Location.Y;
                    eel.Label.Visible = false;
                }
            }

            foreach (IEvdaniaKoordinatenObj ag in this.listNetzansichtAg.Values)
            {
                if (ag != null)
                {
                    double agX = Math.Round((double)ag.Location.X, 4, MidpointRounding.AwayFromZero);
                    double agY = Math.Round((double)ag.Location.Y, 4, MidpointRounding.AwayFromZero);
                    if (ignoriere0Koordinaten && (agX == 0 || agY == 0))
                    {
                        nullKoordObjList.Add(ag);
                        continue;
                    }
                    if (ag.Location.X < minX) minX = ag.Location.X;
                    if (ag.Location.X > maxX) maxX = ag.Location.X;
                    if (ag.Location.Y < minY) minY = ag.Location.Y;
                    if (ag.Location.Y > maxY) maxY = ag.Location.Y;
                    ag.Label.Visible = false;
                }
            }

            // When no object was counted, a default box from 1 to 10000 on each axis is used.
            if (minX == float.MaxValue) { minX = 1; maxX = 10000; }
            if (minY == float.MaxValue) { minY = 1; maxY = 10000; }

            // Zero-coordinate objects are excluded from the bounds, moved to the lower-left corner
            // (minX, minY) and hidden together with their links. They are scaled and converted
            // like every other object below.
            if (ignoriere0Koordinaten && nullKoordObjList.Count > 0) // Alle Null Koordinaten links unten positionieren
            {
                foreach (IEvdaniaKoordinatenObj nullKoordObj in nullKoordObjList)
                {
                    nullKoordObj.Location = new PointF(minX, minY);
                    nullKoordObj.Visible = false;
                    foreach (EvdaniaLink link in nullKoordObj.Port.Links)
                    {
                        link.Visible = false;
                    }
                }
            }

            // May divide every location and minX, minY by the korrekturSkalierung, so the offsets
            // stored next match the scaled positions.
            this.AdjustKoordinatenBeiGrosserNetzausdehnung(maxX, ref minX, maxY, ref minY);

            // From here on, conversions use these offsets. For example, with offsets (3500000,
            // 5600000) a node at (3500120, 5600050) becomes (120, -50). The Y sign is flipped
            // because document Y grows downward.
            MinX_netzausdehnung = minX;
            MinY_netzausdehnung = minY;
            try
            {
                // The casts to EvdaniaNode and the EEL and Ag types will throw
                // InvalidCastException if a list holds another IEvdaniaKoordinatenObj type. The
                // catch handles only ArithmeticException.
                foreach (EvdaniaNode node in listNetzansichtKnoten.Values)
                {
                    // Nodes go through AddToNodeLayer so the colour flag is updated. EEL and Ag
                    // objects are added to their layers directly.
                    if (node != null)
                    {
                        node.Location = ConvertRealCoord2FakeCoord(node.Location);
                        AddToNodeLayer(node);
                    }
                }
                foreach (EvdaniaNodeEEL eel in this.listNetzansichtEEL.Values)
                {
                    if (eel != null)
                    {
                        eel.Location = ConvertRealCoord2FakeCoord(eel.Location);
                        this.layerEinzeleinleiter.Add(eel);
                    }
                }
                foreach (EvdaniaNodeAg ag in this.listNetzansichtAg.Values)
                {
                    if (ag != null)
                    {
                        ag.Location = ConvertRealCoord2FakeCoord(ag.Location);
                        this.layerAussengebiete.Add(ag);
                    }
                }
            }
            catch (ArithmeticException ex)
            {
                HandleArithmeticException(ex);
            }

        }

        private void AdjustKoordinatenBeiGrosserNetzausdehnung(float maxX, ref float minX, float maxY, ref float minY)
        {
            try
            {
                // For example, maxX − minX = 70000 and maxY − minY = 20000 give quotients 3 and 1,
                // so korrekturSkalierung = 3. Extents up to 32000, or an empty box, give 1 or
                // less, which is clamped to 1 and changes nothing.
                double quotientX = Math.Ceiling((maxX - minX) / MaxNetzAusdehnung);
                double quotientY = Math.Ceiling((maxY - minY) / MaxNetzAusdehnung);
                this.korrekturSkalierung = (float)Math.Max(quotientX, quotientY);
                if (korrekturSkalierung <= 1) this.korrekturSkalierung = 1;

                if (this.korrekturSkalierung > 1)
                {
                    foreach (IEvdaniaKoordinatenObj knoten in this.listNetzansichtKnoten.Values)
                    {
                        if (knoten != null)
                        {
                            knoten.Location = new PointF(knoten.Location.X / this.korrekturSkalierung, knoten.Location.Y / this.korrekturSkalierung);
                        }
                    }
                    foreach (IEvdaniaKoordinatenObj eel in this.listNetzansichtEEL.Values)
                    {
                        if (eel != null)
                        {
                            eel.Location = new PointF(eel.Location.X / this.korrekturSkalierung, eel.Location.Y / this.korrekturSkalierung);
                        }
                    }
                    foreach (IEvdaniaKoordinatenObj ag in this.listNetzansichtAg.Values)
                    {
                        if (ag != null)
                        {
                            ag.Location = new PointF(ag.Location.X / this.korrekturSkalierung, ag.Location.Y / this.korrekturSkalierung);
                        }
                    }
                    // The offsets are divided as well so they stay consistent with the divided
                    // locations.
                    minX = minX / this.korrekturSkalierung;
                    minY = minY / this.korrekturSkalierung;
                }
            }
            catch (ArithmeticException ex)
            {
                HandleArithmeticException(ex);
            }
        }

        private void AddToNodeLayer(EvdaniaNode n)
        {
            // Adding can only switch the colour flag on. The incremental check stops early once
            // the flag is already true.
            layerNodes.Add(n);
            UpdateFlag_HasObjMitEinfaerbung_EntityAdded(n);
        }

        internal void AddToLinkLayer(EvdaniaLink l)
        {
            try
            {
                // GoDiagram may raise an arithmetic error while adding a link with extreme
                // coordinates. It is reported once instead of escaping.
                layerLinks.Add(l);
                UpdateFlag_HasObjMitEinfaerbung_EntityAdded(l);
            }
            catch (ArithmeticException ex)
            {
                HandleArithmeticException(ex);
            }
        }

        private void RemoveFromNodeLayer(EvdaniaNode n)
        {
            // Removing can make the colour flag false, and that can only be decided by scanning
            // the whole document again.
            layerNodes.Remove(n);
            UpdateFlag_HasObjMitEinfaerbung_CheckAll();
        }

        internal void RemoveFromLinkLayer(EvdaniaLink l)
        {
            layerLinks.Remove(l);
            UpdateFlag_HasObjMitEinfaerbung_CheckAll();
        }

        private void UpdateFlag_HasObjMitEinfaerbung_EntityAdded(IEvdaniaNetzElementEinfaerbbar element)
        {
            // Once the flag is true, this check is skipped. Only a model object with a Color value
            // switches the flag and tells the main form.
            if (m_hatObjekteMitColor) return;

            ModellObjektDO mod = null;
            if (element is EvdaniaNode)
            {
                mod = (((EvdaniaNode)element).UserObject as ModellObjektDO);
            }
            else if (element is EvdaniaLink)
            {
                mod = (((EvdaniaLink)element).UserObject as ModellObjektDO);
            }
            if (mod != null)
            {
                if (mod.Color.HasValue)
                {
                    m_hatObjekteMitColor = true;
                    mainForm.UpdateFunctSwitchOffEinfaerbungen(false);
                }
            }
        }

        private void UpdateFlag_HasObjMitEinfaerbung_CheckAll()
        {
            // Scans the whole document and stops at the first node or link whose model object has
            // a Color. The main form is informed whether or not anything was found.
            bool hatNeu = false;
            foreach (GoObject go in this.Document.GetEnumerator())
            {
                if (go is IEvdaniaNetzElementEinfaerbbar)
                {
                    ModellObjektDO mod = null;
                    if (go is EvdaniaNode)
                    {
                        mod = ((go as EvdaniaNode).UserObject as ModellObjektDO);
                    }
                    else if (go is EvdaniaLink)
                    {
                        mod = ((go as EvdaniaLink).UserObject as ModellObjektDO);
                    }
                    if (mod != null)
                    {
                        if (mod.Color.HasValue)
                        {
                            hatNeu = true;
                            break;
                        }
                    }
                }
            }
            m_hatObjekteMitColor = hatNeu;
            mainForm.UpdateFunctSwitchOffEinfaerbungen(false);
        }

        ///<summary>
        ///Setzt die Sichtbarkeit für die Label jedes Knotens im Netz auf die Angegebenen.
        ///</summary>
        internal void SetKnotenLabelVisible(bool isVisible)
        {
            // Walks every layer of the document. Nodes without a label are skipped.
            foreach (GoLayer layer in this.Document.Layers)
            {
                foreach (GoObject goObj in layer)
                {
                    if (goObj is EvdaniaNode)
                    {
                        if ((goObj as EvdaniaNode).Label != null)
                        {
                            (goObj as EvdaniaNode).Label.Visible = isVisible;
                        }
                    }
                }
            }
        }

        ///<summary>
        ///Setzt die Sichtbarkeit für die Label jedes Links im Netz auf die Angegebenen.
        ///</summary>
        internal void SetKantenLabelVisible(bool isVisible)
        {
            // Every EvdaniaLink is assumed to have a MidLabel.
            foreach (GoLayer layer in this.Document.Layers)
            {
                foreach (GoObject goObj in layer)
                {
                    if (goObj is EvdaniaLink)
                    {
                        ((EvdaniaLink)goObj).MidLabel.Visible = isVisible;
                    }
                }
            }
        }

        ///<summary>
        ///Aktualisiert die Darstellungsoptionen aller Kanten im Netz.
        ///</summary>
        internal void UpdateKantenDisplayOptions()
        {
            // Each link re-reads its own display options.
            foreach (GoLayer layer in this.Document.Layers)
            {
                foreach (GoObject goObj in layer)
                {
                    if (goObj is EvdaniaLink)
                    {
                        ((EvdaniaLink)goObj).UpdateKantenDisplayOptions();
                    }
                }
            }
        }

        ///<summary>
        ///Setzt die Sichtbarkeit der Einzeleinleiter im Netz den Angegebenen.
        ///</summary>
        internal void SetEinzeleinleiterVisible(bool visible)
        {
            // The value is kept in LayerEelVisible so the next redraw applies it to the new layer.
            this.layerEinzeleinleiter.AllowView = visible;
            this.LayerEelVisible = visible;
        }

        internal void ExecuteZoomIn()
        {
            // Multiplying by 100/90 and by 90/100 are exact inverses, so one zoom-in step followed
            // by one zoom-out step returns to the same scale up to float rounding. For example,
            // 0.9 becomes 1.0 and back.
            float z = (float)(DocScale * 100D / 90D);

            // The view's centre pixel, converted to document coordinates, stays in place during
            // the rescale.
            RescaleWithCenter(z, ConvertViewToDoc(new System.Drawing.Point((int)(Size.Width / 2D), (int)(Size.Height / 2D))));
            this.mainForm.SetDocScaleInfo(DocScale);
            this.RememberZoomScaleStatus(true);
        }

        internal void ExecuteZoomOut()
        {
            float z = (float)(DocScale * 90D / 100D);

            RescaleWithCenter(z, ConvertViewToDoc(new System.Drawing.Point((int)(Size.Width / 2D), (int)(Size.Height / 2D))));
            this.mainForm.SetDocScaleInfo(DocScale);
            this.RememberZoomScaleStatus(true);
        }

        bool inZoomToFit = false;
        internal void ExecuteZoomToFit()
        {
            // Guards against re-entry, because ShowNetzansicht below can lead back into this
            // method.
            if (this.inZoomToFit) return;

            this.inZoomToFit = true;
            this.mainForm.Cursor = Cursors.WaitCursor;
            // Defaults to the current factor, so during a redraw the comparison below takes the
            // plain fit branch.
            float neueKorrekturSkalierung = this.korrekturSkalierung;

            if (!this.isNeuzeichnenRunnig)
            {
                RectangleF rect = this.MyComputeDocumentBounds();
                // Computed from the current document bounds. For example, bounds 40000 by 10000
                // give ceil(1.25) = 2 and ceil(0.3125) = 1, so 2. Zero-sized bounds give 0, which
                // is then set to 1.
                double quotientX = Math.Ceiling(rect.Width / MaxNetzAusdehnung);
                double quotientY = Math.Ceiling(rect.Height / MaxNetzAusdehnung);
                neueKorrekturSkalierung = (float)Math.Max(quotientX, quotientY);
                if (Math.Abs(neueKorrekturSkalierung) < 0.01) neueKorrekturSkalierung = 1;

                // When the system boundaries are set and have changed, the scale is view size over
                // net extent. For example, a view of 800 by 600 pixels and an extent of 2000 gives
                // min(0.4, 0.3) = 0.3, centred on the converted net centre. The change is then
                // marked as accepted.
                if (mainForm.ExtranSystem.SystemBoundaries.HasSet && mainForm.ExtranSystem.SystemBoundaries.HasChanged)
                {
                    double netzausdehnung = mainForm.ExtranSystem.SystemBoundaries.Netzausdehnung;
                    PointF netzZentrum = mainForm.ExtranSystem.SystemBoundaries.NetzZentrum;

                    double netzausdehnungInPixelH = Size.Width / netzausdehnung;
                    double netzausdehnungInPixelV = Size.Height / netzausdehnung;
                    float gewScale = (float)Math.Min(netzausdehnungInPixelH, netzausdehnungInPixelV);

                    this.RescaleWithCenter(gewScale, ConvertRealCoord2FakeCoord(netzZentrum));
                    this.RememberZoomScaleStatus(false);
                    this.mainForm.SetDocScaleInfo(DocScale);
                    mainForm.ExtranSystem.SystemBoundaries.ChangesAccepted();
                }
            }
            
            // With an unchanged factor, the view simply fits the document. With a new factor, the
            // whole view is rebuilt with ShowNetzansicht(false), which recomputes scaling and
            // offsets and fits again.
            if (neueKorrekturSkalierung == this.korrekturSkalierung)
            {
                this.RescaleToFit();
                if (!this.isNeuzeichnenRunnig) this.RememberZoomScaleStatus(true);
                this.mainForm.SetDocScaleInfo(DocScale);
            }
            else
            {
                mainForm.ExtranSystem.SystemBoundaries.ChangesAccepted();
                this.korrekturSkalierung = neueKorrekturSkalierung;
                this.ShowNetzansicht(false);
            }

            this.mainForm.Cursor = Cursors.Default;
            this.inZoomToFit = false;
        }

        internal void SetDocScale(float docScale)
        {
            // Setting the scale directly also records a history entry and updates the scale shown
            // by the main form.
            this.DocScale = docScale;
            this.RememberZoomScaleStatus(true);
            this.mainForm.SetDocScaleInfo(DocScale);
        }

        internal float GetDocScale()
        {
            return this.DocScale;
        }

        public override void HandleScroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            // The base class scrolls first, so DocExtent already shows the new position when it is
            // compared below.
            base.HandleScroll(sender, e);

            if (Math.Abs(e.NewValue - e.OldValue) <= 0) return;  // Keine Änderung

            // A history entry is recorded only after moving more than a third of the visible
            // extent from the last adaption point. For example, with a width of 900 and a last X
            // of 100, reaching X = 350 (distance 250) records nothing, while X = 450 (distance
            // 350) records an entry.
            float stepX = DocExtent.Width / 3;
            float stepY = DocExtent.Height / 3;

            bool bRememberZoomScaleStatus = false;
            if (e.ScrollOrientation == System.Windows.Forms.ScrollOrientation.HorizontalScroll)
            {
                bRememberZoomScaleStatus = (Math.Abs(this.m_lastDoDisplayAdaptionsPoint.X - DocExtent.X) > stepX);
            }
            else
            {
                bRememberZoomScaleStatus = (Math.Abs(this.m_lastDoDisplayAdaptionsPoint.Y - DocExtent.Y) > stepY);
            }
            if (bRememberZoomScaleStatus)
            {
                this.RememberZoomScaleStatus(true);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs evt)
        {
            base.OnMouseWheel(evt);
            // Every wheel event records the resulting state. Unchanged states are filtered out
            // inside RememberZoomScaleStatus.
            this.RememberZoomScaleStatus(true);
        }

        public override void DoMouseMove()
        {
            // While rubber-band selection runs and the main form's zoom tool is on, the tool is
            // replaced by the zooming tool instead of passing the move on.
            if (this.Tool is GoToolRubberBanding)
            {
                if (this.mainForm.IsZoomToolOn && !(this.Tool is GoToolZooming))
                {
                    SetToolZooming();
                }
                else
                {
                    base.DoMouseMove();
                }
            }
            else
            {
                base.DoMouseMove();
            }
        }

        public void SetToolZooming()
        {
            // A new zooming tool is created on each switch. It is modal only when it does not
            // replace a running rubber band.
            if (this.Tool == this.toolZoomer) return;
            this.MouseRightClickWhilePanning = false;
            this.toolZoomer = new EvdaniaToolZooming(this);
            if (!(this.Tool is GoToolRubberBanding))
            {
                this.toolZoomer.Modal = true;
            }
            this.Tool = this.toolZoomer;
            this.currentNetzansichtTool = ENetzansichtTool.RubberbandZoom;
        }

        public void SetToolPan()
        {
            if (this.Tool == this.toolPan) return;
            this.MouseRightClickWhilePanning = false;
            // The pan tool is created once and reused.
            if (this.toolPan == null)
            {
                this.toolPan = new EvdaniaToolPanning(this);
            }
            this.Tool = this.toolPan;
            this.currentNetzansichtTool = ENetzansichtTool.Pan;
        }

        public void SetToolDefault()
        {
            // The image layer is made read-only before the early return, so even a repeated call
            // removes images from the selection.
            this.SetLayerHintergrundbildReadOnly(true);
            if (this.Tool == this.DefaultTool && this.currentNetzansichtTool == ENetzansichtTool.Default) return;
            this.MouseRightClickWhilePanning = false;
            this.Tool = this.DefaultTool;
            this.currentNetzansichtTool = ENetzansichtTool.Default;
        }

        public void SetToolDraggingResizingHintergrundbild()
        {
            // Image editing is the default tool with an editable image layer, which also selects
            // the topmost image.
            if (this.Tool != this.DefaultTool) SetToolDefault();
            SetLayerHintergrundbildReadOnly(false);
        }

        public bool SetToolGetMouseCoordinate(System.EventHandler evtHdl)
        {
            this.MouseRightClickWhilePanning = false;
            if (this.toolMouseClickCoords == null) this.toolMouseClickCoords = new EvdaniaToolGetMouseClickCoords(this);
            // The picker is installed only when it accepts the handler. Otherwise the current tool
            // stays and false is returned.
            if (this.toolMouseClickCoords.TrySetEventHandler(evtHdl))
            {
                this.Tool = this.toolMouseClickCoords;
                this.currentNetzansichtTool = ENetzansichtTool.PickMouseCoordinate;
                return true;
            }
            return false;
        }

        public override float LimitDocScale(float s)
        {
            // Clamps every requested scale to 0.01 through 100. For example, 0.005 becomes 0.01
            // and 250 becomes 100.
            float newScale = s;
            float minDocScale = 0.01f;
            float maxDocScale = 100.00f;
            if (s < minDocScale)
            {
                newScale = minDocScale;
            }
            else if (s > maxDocScale)
            {
                newScale = maxDocScale;
            }

            return newScale;
        }

        ///<summary>
        ///Adjusts the scale of the document so that the document fits in the view as well
        ///as possible. <br/>The document is still scrolled to the upper left corner.
        ///</summary>
        public override void RescaleToFit()
        {
            BeginUpdate();

            // The bounds are the aspect-padded bounds from ComputeDocumentBounds. The scale is 95
            // percent of the fit, so a fit of 0.5 gives 0.475 and leaves a margin, and the view
            // starts at the bounds' top-left corner.
            Document.Bounds = ComputeDocumentBounds();

            float docScale = this.GetDocScaleForZoomToFit();

            DocScale = docScale * 0.95F;
            DocPosition = Document.Bounds.Location;
            
            EndUpdate();
        }

        ///<summary>
        /// Gibt die Zoomstufe für die Ansicht "auf dem Bildschirm anpassen" zurück.
        /// In das normale ComputDocumentBounds "passt" eine andere Zoomstufe hinein.
        ///</summary>
        ///<returns>Zoomstufe für die Ansicht "auf dem Bildschirm anpassen".</returns>
        private float GetDocScaleForZoomToFit()
        {
            // Takes the ratio of view pixels to the aspect-padded bounds. For example, a view of
            // 800 by 600 and bounds of 1600 by 1200 give min(0.5, 0.5) = 0.5. A zero width or
            // height leaves that ratio at 1.
            RectangleF cbounds = this.ComputeDocumentBounds();
            float d1 = 1;
            float d2 = 1;
            if (cbounds.Width > 0) d1 = Size.Width / cbounds.Width;
            if (cbounds.Height > 0) d2 = Size.Height / cbounds.Height;
            return Math.Min(d1, d2);
        }

        /// <summary>
        /// At or above the fit scale, the view is centred on docPt: with a visible extent of 400 by
        /// 300 at (1000, 500), DocPosition becomes (800, 350). Below the fit scale, Document.Bounds
        /// becomes a frame of the view's size at the new scale, centred on the padded bounds.
        /// </summary>
        public override void RescaleWithCenter(float newscale, PointF docPt)
        {
            // falls keine Verdrehungen im Ergebnis sein sollen, darf nur linear anhand der kleinsten Achsen(sprich XRely /XReal) skaliert werden
            if (this.GetDocScaleForZoomToFit() <= newscale)
            {
                // hier muss erst diesen newDocScale ändern, damit die RectangleF cbounds den gewünschten Zoom-wert zurückgibt.
                this.DocScale = newscale;

                // DocExtent is read after DocScale has been set, so its size already matches the
                // new scale.
                RectangleF cbounds = DocExtent;

                this.DocPosition = new PointF(docPt.X - cbounds.Width / 2, docPt.Y - cbounds.Height / 2);
            }
            else
            {
                // ist der Zoom kleiner, kommen Verdrehungen des Netzes vor.
                // Deshalb darf das Dokument dann entlang der Achse der kürzesten Koordinaten geändert werden. 
                // hier muss erst diesen newDocScale ändern, damit die RectangleF cbounds den gewünschten Zoom-wert zurückgibt.
                this.DocScale = newscale;

                // die ComputeDocumentBounds Rectangle brauche ich um die Zentrierung am Rand einstellen zu können.
                RectangleF cbounds = this.ComputeDocumentBounds();

                // aktuelle Größe des DocExtent bestimmen bzw. berechnen. Gibt die ausdehnung des netzes an mit der Prozentualen Zoomgröße
                float docExtentWidth = Size.Width / (float)newscale;
                // For example, a view of 800 by 600 at scale 0.5 gives an extent of 1600 by 1200
                // document units.
                float docExtentHeight = Size.Height / (float)newscale;

                // Um auf den Punkt des Netzes zu zentrieren die Differenz zwischen cbounds und der ezeugten docExtent bestimmen.
                float diffX = cbounds.X - (float)((docExtentWidth - cbounds.Width) / 2.0);
                // Continuing the example with padded bounds (0, 0, 1000, 750): diffX = −(1600 −
                // 1000) / 2 = −300 and diffY = −(1200 − 750) / 2 = −225.
                float diffY = cbounds.Y - (float)((docExtentHeight - cbounds.Height) / 2.0);

                // Der Rahmen wird um den normalen ComputeDocumentBounds herum eingerichtet.
                RectangleF rahmen = new RectangleF(diffX, diffY, (float)docExtentWidth, (float)docExtentHeight);

                // Continuing the example, the frame (−300, −225, 1600, 1200) becomes the bounds
                // and DocPosition becomes (−1100, −825).
                Document.Bounds = rahmen;
                this.DocPosition = new PointF(rahmen.X - rahmen.Width / 2, rahmen.Y - rahmen.Height / 2);
            }
        }

        // Siehe  GoDocument.ComputeBounds(System.Collections.ICollection coll) 
        public override RectangleF ComputeDocumentBounds()
        {
            // erstmal die ComuteBounds bestimmen
            RectangleF cbounds = this.MyComputeDocumentBounds();

            // scale berechnen wie für RescaleToFit(aber ohne die Netzbreite zu berücksichtigen => kommt auf den Seitenrand)
            float d1 = 1;
            // Pads the tight bounds along one axis so their aspect ratio matches the view, keeping
            // them centred. For example, a view of 800 by 600 and tight bounds (0, 0, 1000, 1000)
            // give d1 = 0.8 and d2 = 0.6. The width becomes 1000 · 800 / 600 ≈ 1333.3 and X
            // becomes −166.7.
            float d2 = 1;
            if (cbounds.Width > 0) d1 = Size.Width / cbounds.Width;
            if (cbounds.Height > 0) d2 = Size.Height / cbounds.Height;

            float scaleView = 1;
            RectangleF retval;
            if (d2 < d1)// unten ist es dann enger, also VOLLansicht an X-Achse anpassen und Y-Anpassen
            {
                scaleView = Convert.ToSingle(Size.Width / Convert.ToDouble(Size.Height));//Sichtbereich in Pixeln

                float newWidth = cbounds.Height * scaleView;
                float newX = cbounds.X - Convert.ToSingle((newWidth - cbounds.Width) / 2.0);

                retval = new RectangleF(newX, cbounds.Y, newWidth, cbounds.Height);
            }
            else
            { // Y-Anpassen und anhand Y die fehlenden ränder X einfügen
                scaleView = Convert.ToSingle(Size.Height / Convert.ToDouble(Size.Width));//Sichtbereich in Pixeln

                float newHeight = cbounds.Width * scaleView;
                float newY = cbounds.Y - Convert.ToSingle((newHeight - cbounds.Height) / 2.0);

                retval = new RectangleF(cbounds.X, newY, cbounds.Width, newHeight);
            }
            return retval;
        }

        //ist der ComputeBounds von Northwoods ohne Offset durch die Größe des gezeichneten Elements
        private RectangleF MyComputeDocumentBounds()
        {
            // Only the node, image and EEL layers count toward the bounds. Links, Ag objects and
            // raster lines are not included.
            RectangleF layerNodesBounds = GoDocument.ComputeBounds(layerNodes, this);
            RectangleF layerImageBounds = GoDocument.ComputeBounds(layerImage, this);
            RectangleF layerEinzeleinleiterBounds = GoDocument.ComputeBounds(layerEinzeleinleiter, this);

            float minX = float.MaxValue;
            float minY = float.MaxValue;
            float maxX = float.MinValue;
            float maxY = float.MinValue;
            if (!layerNodes.IsEmpty)
            {
                minX = layerNodesBounds.X;
                minY = layerNodesBounds.Y;
                maxX = layerNodesBounds.X + layerNodesBounds.Width;
                maxY = layerNodesBounds.Y + layerNodesBounds.Height;
            }
            if (!layerImage.IsEmpty)
            {
                minX = Math.Min(minX, layerImageBounds.X);
                minY = Math.Min(minY, layerImageBounds.Y);
                maxX = Math.Max(maxX, layerImageBounds.X + layerImageBounds.Width);
                maxY = Math.Max(maxY, layerImageBounds.Y + layerImageBounds.Height);
            }
            if (!layerEinzeleinleiter.IsEmpty)
            {
                minX = Math.Min(minX, layerEinzeleinleiterBounds.X);
                minY = Math.Min(minY, layerEinzeleinleiterBounds.Y);
                maxX = Math.Max(maxX, layerEinzeleinleiterBounds.X + layerEinzeleinleiterBounds.Width);
                maxY = Math.Max(maxY, layerEinzeleinleiterBounds.Y + layerEinzeleinleiterBounds.Height);
            }
            //Falls keine Elemente dargestellt werden.
            if (minX == float.MaxValue) { minX = 0; }
            // With nothing drawn, the result is the rectangle (0, 0, 1, 1).
            if (minY == float.MaxValue) { minY = 0; }
            if (maxX == float.MinValue) { maxX = 1; }
            if (maxY == float.MinValue) { maxY = 1; }
            float width = maxX - minX;
            float height = maxY - minY;
            RectangleF retval = new RectangleF(minX, minY, width, height);
            return retval;
        }

        internal void RememberZoomScaleStatus(bool isNeuerStatus)
        {
            // Does nothing before the first ResetNetzansicht has created the stacks.
            if (this.zoomVerlauf == null) return;

            if (zoomVerlauf.Count > 0)
            {
                DocumentPositionSize prevState = zoomVerlauf.Peek();
                // Skips the push, and the display adaptions as well, when the position equals the
                // top entry and the scale is equal or exactly 1.
                if (this.DocPosition.X == prevState.DocPosition.X &&
                    this.DocPosition.Y == prevState.DocPosition.Y &&
                    (this.DocScale == prevState.DocScale || this.DocScale == 1))
                {
                    return;
                }
            }
            this.zoomVerlauf.Push(new DocumentPositionSize(new PointF(this.DocPosition.X, this.DocPosition.Y), this.DocScale));
            // A new user action starts a new branch, so the forward history is discarded. Going
            // back and forth passes false so the forward entries remain.
            if (isNeuerStatus)
            {
                this.zoomVerlaufVorwaerts = new Stack<DocumentPositionSize>();
            }

            if (this.listeZoomVerlaufChanged != null)
            {
                this.listeZoomVerlaufChanged(this, null);
            }

            // Every recorded state also re-checks the Einfaerbungen and high-DocScale display
            // states.
            this.DoDisplayAdaptions();
        }
       
        private void DoDisplayAdaptions()
        {
            // The order matters: the point is recorded for HandleScroll, then the colouring check
            // still sees the previous scale in m_lastDocScale, and only then is that scale
            // updated.
            this.m_lastDoDisplayAdaptionsPoint = this.DocExtent.Location;

            this.DoDisplayAdaptionEinfaerbungen();

            this.m_lastDocScale = this.DocScale;
            this.DoDisplayAdaptionWhenHighDocScale();
        }

        private void DoDisplayAdaptionsNachNeuzeichnen()
        {
            // Switching on and off again applies the off state to the objects that were just
            // created, using the current visible area.
            if (this.m_isEinfaerbungenOff) { this.SwitchOn_Einfaerbungen(); this.SwitchOff_Einfaerbungen(); }
            if (this.m_isDarstellungVerkleinert) this.SwitchOn_DisplayStateHighDocScale();
            this.UpdateFlag_HasObjMitEinfaerbung_CheckAll();
            this.MainForm.UpdateFunctSwitchOffEinfaerbungen(false);
        }

        public void SetLastZoomScaleStatus(bool goingBackwards)
        {
            // The top entry is the current state. Going back moves it to the forward stack and
            // applies the one below; SetZoomScaleInNetzansicht pushes that one again. For example,
            // [A, B, C] becomes [A, B] with C forward. Without goingBackwards, the top entry is
            // popped and re-applied.
            if (zoomVerlauf.Count > 0)
            {
                this.Cursor = Cursors.WaitCursor;
                DocumentPositionSize tmp = zoomVerlauf.Pop();
                if (goingBackwards)
                {
                    zoomVerlaufVorwaerts.Push(tmp);
                    if (zoomVerlauf.Count > 0) tmp = zoomVerlauf.Pop();
                }
                this.SetZoomScaleInNetzansicht(tmp);
                this.Cursor = Cursors.Default;
            }
        }

        public void SetNextZoomScaleStatus()
        {
            // The state taken from the forward stack is pushed onto the back history with
            // isNeuerStatus false, so the remaining forward entries survive.
            if (zoomVerlaufVorwaerts.Count > 0)
            {
                this.Cursor = Cursors.WaitCursor;
                DocumentPositionSize tmp = zoomVerlaufVorwaerts.Pop();
                this.SetZoomScaleInNetzansicht(tmp);
                this.Cursor = Cursors.Default;
            }
        }

        private void SetZoomScaleInNetzansicht(DocumentPositionSize status)
        {
            // RescaleToFit resets Document.Bounds first, and only then are the stored scale and
            // position applied.
            this.RescaleToFit();
            this.DocScale = status.DocScale;
            this.DocPosition = status.DocPosition;
            this.RememberZoomScaleStatus(false);
        }

        protected override void OnMouseMove(MouseEventArgs evt)
        {
            base.OnMouseMove(evt);
            // The status bar shows the mouse position converted from document to real coordinates
            // using the current offsets.
            if (this.mainForm.ExtranSystem != null)
            {
                // the current mouse point, in doc coordinates. umwandeln in GK- Koordinaten 
                PointF loc = ConvertFakeCoord2RealCoord(ConvertViewToDoc(evt.Location));

                //show coordinates
                this.mainForm.SetMouseKoordinatenInfo(loc);
            }

            // After the base handling, the chosen tool is re-installed when GoDiagram has swapped
            // it. The coordinate picker is never replaced this way.
            if (currentNetzansichtTool == ENetzansichtTool.PickMouseCoordinate)
            {
                return; // Keine änderung der Tools im ToolKoordinatenPicker
            }
            else if (currentNetzansichtTool == ENetzansichtTool.Pan)
            {
                if (!(Tool is EvdaniaToolPanning))
                {
                    SetToolPan(); //nach rechtsklick kommt diese message mit PanTool ohne Panning                   
                    return;
                }
            }
            else if (currentNetzansichtTool == ENetzansichtTool.RubberbandZoom)
            {
                if (!(Tool is EvdaniaToolZooming))
                {
                    SetToolZooming();
                    return;
                }
            }
            else if (currentNetzansichtTool != ENetzansichtTool.Default)
            {
                SetToolDefault();
            }
        }

        public override void DoObjectEnterLeave(GoObject from, GoObject to, GoInputEventArgs evt)
        {
            base.DoObjectEnterLeave(from, to, evt);
            // When panning with a pending right click and the pointer leaves all objects, the pan
            // tool is restored.
            if (this.MouseRightClickWhilePanning && to == null)
            {
                this.SetToolPan();
            }
        }

        #region ** Element is deleted / created

        protected void entity_Deleted(object sender, int id)
        {
            // The entity is looked up by id. If it is not found, nothing is removed and the
            // overview is not refreshed, because the type tests at the end fail on null.
            IBusinessEntity entity = this.mainForm.ExtranSystem.GetById(id);
            if (entity != null)
            {
                if (entity is KanteDO)
                {
                    EvdaniaLink link = null;
                    if (this.listNetzansichtKanten.TryGetValue(id, out link))
                    {
                        // The colour count is decremented before removal while the link still
                        // carries its colour.
                        this.InfoFarbeAufgegeben(link);
                        this.listNetzansichtKanten.Remove(id);
                        this.RemoveFromLinkLayer(link);

                    }
                }

                if (entity is KnotenDO)
                {
                    IEvdaniaKoordinatenObj koordObj = null;
                    if (this.listNetzansichtKnoten.TryGetValue(id, out koordObj))
                    {
                        if (koordObj is EvdaniaNode)
                        {
                            InfoFarbeAufgegeben(koordObj as EvdaniaNode);
                            this.listNetzansichtKnoten.Remove(id);
                            this.RemoveFromNodeLayer(koordObj as EvdaniaNode);
                        }
                    }
                }

                if (entity is EinzeleinleiterDO)
                {
                    IEvdaniaKoordinatenObj eel = null;
                    if (this.listNetzansichtEEL.TryGetValue(id, out eel))
                    {
                        if (eel is EvdaniaNodeEEL)
                        {
                            this.listNetzansichtEEL.Remove(id);
                            this.layerEinzeleinleiter.Remove(eel as EvdaniaNodeEEL);
                        }
                    }
                    this.mainForm.UpdateFunctEinzeleinleiter();
                }
                if (entity is AussengebietDO)
                {
                    IEvdaniaKoordinatenObj ag = null;
                    if (this.listNetzansichtAg.TryGetValue(id, out ag))
                    {
                        if (ag is EvdaniaNodeAg)
                        {
                            this.listNetzansichtAg.Remove(id);
                            this.layerAussengebiete.Remove(ag as EvdaniaNodeAg);
                        }
                    }
                }

                if (entity is BildDO)
                {
                    // Hintergrundbild löschen
                    EvdaniaBild background = null;
                    if (this.listHintergrundbilder.TryGetValue(id, out background))
                    {
                        this.listHintergrundbilder.Remove(id);
                        this.layerImage.Remove(background);
                        // The bitmap held by the background image is disposed as well, once it is
                        // removed from the layer.
                        if (background.Image != null)
                        {
                            background.Image.Dispose();
                            background.Image = null;
                            background = null;
                        }
                    }
                    this.mainForm.UpdateFunctHintergrundbild();
                }

                if (entity is RegenrasterDO)
                {
                    EvdaniaRaster evdaniaRaster = null;
                    if (this.listRegenRaster.TryGetValue(id, out evdaniaRaster))
                    {
                        this.listRegenRaster.Remove(id);
                        foreach (EvdaniaRasterLink rasterLink in evdaniaRaster.ListLinesHorizonal)
                        {
                            this.layerRegenraster.Remove(rasterLink);
                        }
                        foreach (EvdaniaRasterLink rasterLink in evdaniaRaster.ListLinesVertical)
                        {
                            this.layerRegenraster.Remove(rasterLink);
                        }
                    }

                    this.mainForm.UpdateFunctRegenraster_ItemRemoved(entity as RegenrasterDO);
                }
            }

            // Only node, EEL and image deletions can change the extent that
            // MyComputeDocumentBounds measures, so only they refresh the overview.
            if (entity is KnotenDO || entity is EinzeleinleiterDO || entity is BildDO)
            {
                this.HandleEventNetExtentCouldBeChanged();
            }
        }

        private void HandleEventNetExtentCouldBeChanged()
        {
            // Changing the width by one and back makes the overview control go through a resize
            // while ending at its previous size.
            this.mainfrmOverview.RescaleToFit();

            // Overview aktualisieren.
            mainfrmOverview.Width = mainfrmOverview.Width + 1;
            mainfrmOverview.Width = mainfrmOverview.Width - 1;
        }

        public void ShowEntitiesAdded(List<int> ids)
        {
            // Runs the same path as the AddingEntity event for each id, in list order.
            foreach (int id in ids)
            {
                this.entity_Added(id);
            }
        }

        protected void entity_Added(object sender, int id)
        {
            this.entity_Added(id);
        }

        protected void entity_Added(int id)
        {
            // Unlike the bulk build, no missing nodes are created here. An edge gets ports only
            // from nodes already in the view, so an edge added before its nodes gets null ports.
            IBusinessEntity entity = this.mainForm.ExtranSystem.GetById(id);
            if (entity != null)
            {
                if (entity is KanteDO)
                {
                    KanteDO kante = entity as KanteDO;

                    GoPort start = null;
                    GoPort end = null;
                    KnotenDO s = kante.SchachtObenRef;
                    KnotenDO e = kante.SchachtUntenRef;

                    EvdaniaNode node;
                    if (s != null && this.TryGetViewNode(s, out node) && node != null)
                    {
                        start = node.Port;
                    }

                    if (e != null && this.TryGetViewNode(e, out node) && node != null)
                    {
                        end = node.Port;
                    }

                    this.CreateEvdaniaLink(id, entity as KanteDO, start, end);
                }
                else if (entity is KnotenDO)
                {
                    KnotenDO knoten = entity as KnotenDO;
                    PointF knotenLocation = new PointF(0, 0);
                    // New coordinates are divided by the current korrekturSkalierung and then
                    // shifted with the current offsets. For example, with a factor of 2 and minX =
                    // 1750000, X = 3500200 becomes 1750100 and then 100. Missing coordinates stay
                    // at document 0,0 without conversion.
                    if (knoten.XKoordinate.HasValue && knoten.YKoordinate.HasValue)
                        knotenLocation = ConvertRealCoord2FakeCoord(new PointF((float)knoten.XKoordinate.Value / this.korrekturSkalierung, (float)knoten.YKoordinate.Value / this.korrekturSkalierung));

                    EvdaniaNode node = CreateEvdaniaNode(knoten, knotenLocation.X, knotenLocation.Y);

                    this.AddToNodeLayer(node);
                    this.listNetzansichtKnoten.Add(id, node);
                    node.Label.Visible = this.mainForm.ShowKnotenlabel;

                    // Links of this node that exist but were never placed on the link layer are
                    // added now.
                    if (knoten.ListRefs.Count > 0)
                    {
                        foreach (BusinessEntity linkRefs in knoten.ListRefs)
                        {
                            if ((linkRefs is KanteDO) && (linkRefs as KanteDO).SchachtObenRef != null
                                && (linkRefs as KanteDO).SchachtUntenRef != null)
                            {
                                EvdaniaLink tmpLink;
                                if (this.listNetzansichtKanten.TryGetValue(linkRefs.Id, out tmpLink) && !(this.layerLinks.Contains(tmpLink)))
                                {
                                    this.AddToLinkLayer(tmpLink);
                                }
                            }
                        }
                    }

                    // The bounding boxes of all rain grids are recomputed, because a new node may
                    // change them.
                    this.UpdateRegenrasterBoundingBox();
                }
                else if (entity is EinzeleinleiterDO)
                {
                    EinzeleinleiterDO eel = entity as EinzeleinleiterDO;
                    PointF eelLocation = new PointF(0, 0);
                    if (eel.XKoordinate.HasValue && eel.YKoordinate.HasValue)
                        eelLocation = ConvertRealCoord2FakeCoord(new PointF((float)eel.XKoordinate.Value / this.korrekturSkalierung, (float)eel.YKoordinate.Value / this.korrekturSkalierung));

                    EvdaniaNodeEEL nodeEEL = CreateEvdaniaNodeEel(eel, eelLocation.X, eelLocation.Y);

                    this.layerEinzeleinleiter.Add(nodeEEL);
                    this.listNetzansichtEEL.Add(id, nodeEEL);

                    nodeEEL.Label.Visible = false; // Labelvisible wird bei ViewShow nicht mit Projekteinst gesetzt
                    this.mainForm.UpdateFunctEinzeleinleiter();
                }
                else if (entity is AussengebietDO)
                {
                    AussengebietDO ag = entity as AussengebietDO;
                    PointF agLocation = new PointF(0, 0);
                    if (ag.XKoordinate.HasValue && ag.YKoordinate.HasValue)
                        agLocation = ConvertRealCoord2FakeCoord(new PointF((float)ag.XKoordinate.Value / this.korrekturSkalierung, (float)ag.YKoordinate.Value / this.korrekturSkalierung));

                    EvdaniaNodeAg nodeAg = CreateEvdaniaNodeAg(ag, agLocation.X, agLocation.Y);

                    this.layerAussengebiete.Add(nodeAg);
                    this.listNetzansichtAg.Add(id, nodeAg);

                    nodeAg.Label.Visible = false; // Labelvisible wird bei ViewShow nicht mit Projekteinst gesetzt
                }
                else if (entity is BildDO)
                {
                    BildDO bild = entity as BildDO;
                    this.CreateEvdaniaBild(bild);
                    this.mainForm.UpdateFunctHintergrundbild();
                }
                else if (entity is RegenrasterDO)
                {
                    RegenrasterDO regenRaster = entity as RegenrasterDO;
                    EvdaniaRaster evdaniaRaster = new EvdaniaRaster(this, regenRaster);
                    this.listRegenRaster.Add(id, evdaniaRaster);

                    // BoundingBox Rahmen wird angezeigt
                    if (regenRaster.Equals(RegenrasterDO.GetRegenraster4Netzansicht(this.mainForm.ExtranSystem)))
                    {
                        foreach (EvdaniaRasterLink rasterLink in evdaniaRaster.ListLinesHorizonal)
                        {
                            this.layerRegenraster.Add(rasterLink);
                        }
                        foreach (EvdaniaRasterLink rasterLink in evdaniaRaster.ListLinesVertical)
                        {
                            this.layerRegenraster.Add(rasterLink);
                        }
                    }
                    this.mainForm.UpdateFunctRegenraster();
                }
                else if (entity is FlaecheDO || entity is AussengebietDO) 
                {
                    // Surface changes only recompute the rain grid bounding boxes.
                    UpdateRegenrasterBoundingBox();
                }
            }
            CheckNetzausdehnung(); // Um Performance zu sparen die Netzausdehnung nur prüfen, falls es erforderlich ist.
        }

        private void UpdateRegenrasterBoundingBox()
        {
            foreach (RegenrasterDO regenRaster in this.mainForm.ExtranSystem.GetList<RegenrasterDO>())
            {
                regenRaster.GetBoundingBox(true); // Die BoundingBox muss einmal berechnet oder geändert werden um den Rahmen neu zu zeichnen
            }
        }

        private EvdaniaNode CreateEvdaniaNode(KnotenDO k, double xKoordinate, double yKoordinate)
        {
            // The view object is built and initialised at the given position but not added to any
            // layer or map; callers do that.
            EvdaniaNode node = new EvdaniaNode(this, k);
            node.Init(k, xKoordinate, yKoordinate);
            return node;           
        }

        private EvdaniaNodeAg CreateEvdaniaNodeAg(AussengebietDO ag, double xKoordinate, double yKoordinate)
        {
            EvdaniaNodeAg node = new EvdaniaNodeAg(this, ag);
            node.Init(ag, xKoordinate, yKoordinate);
            return node;
        }

        private EvdaniaNodeEEL CreateEvdaniaNodeEel(EinzeleinleiterDO eel, double xKoordinate, double yKoordinate)
        {
            EvdaniaNodeEEL node = new EvdaniaNodeEEL(this, eel);
            node.Init(eel, xKoordinate, yKoordinate);
            return node;
        }

        private void CreateEvdaniaLink(int id, KanteDO kante, GoPort portOben, GoPort portUnten)
        {
            EvdaniaLink link = new EvdaniaLink(this, kante);
            // The link is initialised with the given ports, and its label visibility follows the
            // main form's switch.
            link.Init(kante, portOben, portUnten);

            link.IsLableVisible = this.mainForm.ShowKantenlabel;
		
            // port IsValid if start != end
            if (portOben != portUnten)
                this.AddToLinkLayer(link);

            // The link is always stored, even when it was kept off the layer. A duplicate id
            // throws here.
            this.listNetzansichtKanten.Add(id, link);
        }

        private void CreateEvdaniaBild(BildDO b)
        {
            EvdaniaBild background = new EvdaniaBild(this, b);
            // The image is initialised before it is stored and added to the image layer, so it
            // enters the layer already set up.
            background.Init();
            this.listHintergrundbilder.Add(b.Id, background);
            layerImage.Add(background);
        }

        void SwitchEinfaerbungen_Click(System.Object sender, System.EventArgs e)
        {
            // Used by the empty-space context menu to toggle colouring in the main form.
            this.mainForm.ToggleShowEinfaerbungen();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // Marks a right click so the following DoMouseUp shows a context menu instead of the
            // default handling.
            if (e.Button == MouseButtons.Right)
            {
                this.isMouseRightDown = true;
            }
        }

        bool isMouseRightDown = false;
        public override void DoMouseUp()
        {
            // Without a marked right click, the default handling runs. The flag is cleared as soon
            // as the menu path starts.
            if (!this.isMouseRightDown)
            {
                base.DoMouseUp();
                return;
            }
            
            this.Selection.Clear();
            this.isMouseRightDown = false;

            // Picks up to 999 selectable objects that lie completely inside a 10 by 10 pixel
            // square around the click.
            RectangleF rectAroundRightClick = this.GetRectangleAroundMouseCoord(this.LastInput.DocPoint);
            IGoCollection _ListPickedObjects = this.PickObjectsInRectangle(true, true, rectAroundRightClick, GoPickInRectangleStyle.SelectableOnlyContained, null, 999);

            List<IEvdaniaNetzElement> pickedEvdaniaNetzelements = new List<IEvdaniaNetzElement>();
            // Backwards starts from the topmost object. Objects are kept only when they resolve to
            // a net element, and links far from the click are dropped.
            foreach (GoObject goObj in _ListPickedObjects.Backwards)
            {
                IEvdaniaNetzElement tmp = this.TryGetSelectableIEvdaniaNetzelemtFromGoObject(goObj, this.LastInput.DocPoint);
                if (tmp != null)
                {
                    pickedEvdaniaNetzelements.Add(tmp);
                }
            }

            // On empty space, only the colouring toggle is offered. It shows the current on/off
            // state and is enabled only when some object has a colour.
            if (pickedEvdaniaNetzelements.Count == 0)
            {
                GoContextMenu gocm = new GoContextMenu(this);
                MenuItem einfaerbungenEinAusschalten = new MenuItem(
                        Evdania.HE_Editor.Properties.Resources.EinfaerbungenEinAusschalten,
                        new EventHandler(SwitchEinfaerbungen_Click));
                einfaerbungenEinAusschalten.Checked = this.mainForm.IsShowEinfaerbungenOn;
                einfaerbungenEinAusschalten.Enabled = this.m_hatObjekteMitColor;                
                gocm.MenuItems.Add(einfaerbungenEinAusschalten);
                gocm.Show(this, LastInput.ViewPoint);
                return;
            }

            GoContextMenu goContextMenu = new GoContextMenu(this);

            // A single element is selected and shows its own menu. With several, each gets a
            // submenu titled with its class and object name, and all of them are selected.
            if (pickedEvdaniaNetzelements.Count == 1)
            {
                IEvdaniaNetzElement tmp = pickedEvdaniaNetzelements.FirstOrDefault();
                if (tmp != null)
                {
                    this.Selection.Add(tmp as GoObject);
                    goContextMenu = tmp.ContextMenuHandler.GetContextMenu(this);
                }
            }
            else
            {
                foreach (IEvdaniaNetzElement tmp in pickedEvdaniaNetzelements)
                {
                    string firstmenuItem = "";
                    List<MenuItem> subMenuItems = null;
                    if (tmp != null)
                    {
                        firstmenuItem = tmp.KlassenName + ": " + tmp.ObjektName;
                        subMenuItems = tmp.ContextMenuHandler.GetContextMenuItems(this);
                        this.Selection.Add(tmp as GoObject);
                    }

                    if (subMenuItems != null)
                    {
                        MenuItem currentMenuItem = new MenuItem(firstmenuItem);
                        currentMenuItem.Tag = tmp;
                        currentMenuItem.Select += new EventHandler(ContextMenuItem_Select);

                        goContextMenu.MenuItems.Add(currentMenuItem);

                        foreach (MenuItem menuitem in subMenuItems)
                        {
                            currentMenuItem.MenuItems.Add(menuitem);
                        }
                    }
                }
            }

            // Right-click while panning returns to the pan tool before the menu opens.
            if (this.MouseRightClickWhilePanning)
            {
                this.SetToolPan();
            }

            goContextMenu.Show(this, LastInput.ViewPoint);
        }

        private void ContextMenuItem_Select(object sender, EventArgs e)
        {
            MenuItem selected = sender as MenuItem;
            if (selected != null)
            {
                // Highlights the element whose submenu is hovered and clears the highlight of its
                // siblings. Only entries whose Tag is colourable are affected.
                foreach (MenuItem tmp in selected.Parent.MenuItems)
                {
                    IEvdaniaNetzElementEinfaerbbar evdaniaObjekt = tmp.Tag as IEvdaniaNetzElementEinfaerbbar;
                    if (evdaniaObjekt != null)
                    {
                        if (tmp.Equals(sender))
                        {
                            evdaniaObjekt.HandleHighlightningInNetzansicht(true);                            
                        }
                        else
                        {
                            evdaniaObjekt.HandleHighlightningInNetzansicht(false);
                        }
                    }
                }
            }
        }

        private IEvdaniaNetzElement TryGetSelectableIEvdaniaNetzelemtFromGoObject(GoObject go, PointF mouseCoordDoc)
        {
            IEvdaniaNetzElement evdaniaNetzelement = null;
            // Links are tested in view pixels so the tolerance does not change with zoom. A click
            // more than 50 pixels from the line between the two node centres is rejected, and so
            // is a link with a missing port. A null distance is accepted.
            if (go is EvdaniaLink)
            {
                EvdaniaLink link = go as EvdaniaLink;
                if (link.FromPort != null && link.ToPort != null)
                {
                    PointF pt1 = link.FromPort.Node.GoObject.Center;
                    PointF pt2 = link.ToPort.Node.GoObject.Center;
                    Point linkStart = this.ConvertDocToView(pt1);
                    Point linkEnd = this.ConvertDocToView(pt2);
                    Point mouseCoordView = this.ConvertDocToView(mouseCoordDoc);
                    double? abstand = HelperClassGeneral.CalcAbstandKoordinate2Haltung(linkStart, linkEnd, mouseCoordView);

                    if (abstand.HasValue && abstand.Value > 50)
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }

            // The picked object is resolved as the element itself, or as the parent of a label, or
            // as the selection object of a labeled link.
            IEvdaniaNetzElement tmpItwisNetzelement = go as IEvdaniaNetzElement;
            if (tmpItwisNetzelement != null)
            {
                evdaniaNetzelement = tmpItwisNetzelement;
            }
            else
            {
                GoText goText = go as GoText;
                if (goText != null && goText.Parent is IEvdaniaNetzElement)
                {
                    evdaniaNetzelement = goText.Parent as IEvdaniaNetzElement;
                }
                else
                {
                    GoLabeledLink goLLink = go as GoLabeledLink;
                    if (goLLink != null && goLLink.SelectionObject is IEvdaniaNetzElement)
                    {
                        evdaniaNetzelement = goLLink.SelectionObject as IEvdaniaNetzElement;
                    }
                }
            }
            return evdaniaNetzelement;
        }

        protected override void OnSelectionFinished(EventArgs evt)
        {
            // Listeners are told after a selection gesture finishes and whenever an object loses
            // selection.
            base.OnSelectionFinished(evt);
            if (this.objectSelectionChanged != null)
            {
                this.objectSelectionChanged(this, null);
            }
        }

        protected override void OnObjectLostSelection(GoSelectionEventArgs evt)
        {
            base.OnObjectLostSelection(evt);
            if (this.objectSelectionChanged != null)
            {
                this.objectSelectionChanged(this, null);
            }
        }

        public void FrmTabellendialog_FormClosed(Type objektTyp)
        {
            // Both calls are passed on to the EditorManager unchanged.
            EditorManager.Manager.FrmTabellendialog_FormClosed(objektTyp);
        }
        public void FrmTabellendialog_Load(Type objektTyp)
        {
            EditorManager.Manager.FrmTabellendialog_Load(objektTyp);
        }

        public string SelectionAsFilter<T>() where T : BusinessEntity
        {
            // A throwaway instance of T is created only to get its display name and type for
            // matching the selection.
            BusinessEntity item = System.Activator.CreateInstance(typeof(T)) as BusinessEntity;
            if (item == null)
                return "";

            List<string> objektNamen = this.GetListeSelektierteNetzobjekte(item);

            string FilterText = string.Empty;
            if (objektNamen.Count > 0)
            {
                // The selected object names become a grid filter expression. An empty selection
                // shows a message and returns an empty string.
                FilterText = Evdania.Gui.Forms.HelperClass.GetGridFilterAusdruck(objektNamen);
            }
            else
            {
                MessageBox.Show(Evdania.HE_Editor.Properties.Resources.KeineSelektionVorhanden);
            }
            return FilterText;
        }

        public string SelectionAsFilter(string className)
        {
            // The same as the generic version, but with no message when nothing matching is
            // selected.
            BusinessEntity item = System.Activator.CreateInstance(BusinessEntity.GetType(className)) as BusinessEntity;
            if (item == null)
                return "";

            List<string> objektNamen = GetListeSelektierteNetzobjekte(item);

            string FilterText = string.Empty;
            if (objektNamen.Count > 0)
            {
                FilterText = Evdania.Gui.Forms.HelperClass.GetGridFilterAusdruck(objektNamen);
            }

            return FilterText;
        }

        public bool ExistsSelection
        {
            get
            {
                return this.Selection.Count > 0;
            }
        }

        public bool SaveSelection
        {
            get;
            set;
        }

        /// <summary>
        /// Links are looked up by KanteDO id. Ids without a view link, or with a null one, are
        /// skipped.
        /// </summary>
        public void SetKantenColor(List<KanteDO> list, System.Drawing.Color color)
        {
            // call setcolor for all linklist

            foreach (KanteDO kante in list)
            {
                EvdaniaLink link = null;
                if (this.listNetzansichtKanten.TryGetValue(kante.Id, out link))
                {
                    if (link != null)
                    {
                        link.SetColor(color);
                    }
                }
            }
        }

        private List<string> GetListeSelektierteNetzobjekte(BusinessEntity entity)
        {
            // Only the view type that matches the entity's type is considered, and its KlassenName
            // must equal the entity's display name. Any other entity type gives an empty list.
            string classname = entity.GetDisplayName(null);
            List<string> liste = new List<string>();

            if (entity is KnotenDO)
            {
                // "Node"
                foreach (GoObject go in this.Selection)
                {
                    if (go is EvdaniaNode)
                    {
                        if (((EvdaniaNode)go).KlassenName == classname)
                        {
                            liste.Add((((EvdaniaNode)go).ObjektName));
                        }
                    }
                }
            }
            else if (entity is KanteDO)
            {
                // "Link"
                foreach (GoObject go in this.Selection)
                {
                    if (go is EvdaniaLink)
                    {
                        if (((EvdaniaLink)go).KlassenName == classname)
                        {
                            liste.Add(((EvdaniaLink)go).ObjektName);
                        }
                    }
                }
            }
            else if (entity is EinzeleinleiterDO)
            {
                foreach (GoObject go in this.Selection)
                {
                    if (go is EvdaniaNodeEEL)
                    {
                        if (((EvdaniaNodeEEL)go).KlassenName == classname)
                        {
                            liste.Add(((EvdaniaNodeEEL)go).ObjektName);
                        }
                    }
                }
            }
            else if (entity is AussengebietDO)
            {
                foreach (GoObject go in this.Selection)
                {
                    if (go is EvdaniaNodeAg)
                    {
                        if (((EvdaniaNodeAg)go).KlassenName == classname)
                        {
                            liste.Add(((EvdaniaNodeAg)go).ObjektName);
                        }
                    }
                }
            }
            return liste;
        }

        public override void EditDelete()
        {
            // The Delete key and GoDiagram's delete command come here and always ask before
            // deleting.
            ExecuteDeleteSelectedEntities(true);
        }


        internal void ExecuteDeleteEntityList(List<IBusinessEntity> listEntitiesToDelete, bool mitFrage)
        {
            // An empty list does nothing and asks nothing. Each Delete raises DeletingEntity, so
            // entity_Deleted removes the matching view objects one by one.
            if (listEntitiesToDelete.Count > 0)
            {
                string frage = "";
                // The singular question is used when exactly one object is selected. Otherwise the
                // question includes the count of entities.
                if (this.Selection.Count == 1)
                {
                    frage = Evdania.HE_Editor.Properties.Resources.View_ElementLoeschenFrage;
                }
                else
                {
                    frage = string.Format(Evdania.HE_Editor.Properties.Resources.View_ElementeLoeschenFrage, listEntitiesToDelete.Count);
                }

                if (mitFrage)
                {
                    if (MessageBox.Show(frage, Evdania.HE_Editor.Properties.Resources.View_ElementLoeschenCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        this.mainForm.Cursor = this.Cursor = Cursors.WaitCursor;
                        // DoEvents lets the wait cursor appear before the loop. The finally block
                        // restores the cursor even when a Delete throws.
                        Application.DoEvents();
                        try
                        {
                            foreach (IBusinessEntity entity in listEntitiesToDelete)
                            {
                                this.mainForm.ExtranSystem.Delete(entity);
                            }
                        }
                        finally
                        {
                            this.mainForm.Cursor = this.Cursor = Cursors.Default;
                        }
                    }
                }
                else
                {
                    this.mainForm.Cursor = this.Cursor = Cursors.WaitCursor;
                    Application.DoEvents();
                    try
                    {
                        foreach (IBusinessEntity entity in listEntitiesToDelete)
                        {
                            this.mainForm.ExtranSystem.Delete(entity);
                        }
                    }
                    finally
                    {
                        this.mainForm.Cursor = this.Cursor = Cursors.Default;
                    }
                }
            }
        }

        internal void ExecuteDeleteSelectedEntities(bool mitFrage)
        {
            // Collects the model objects of selected nodes, EEL, links and Ag objects. Images and
            // labels are ignored. The list is complete before any deletion starts, so the
            // deletions do not run while Selection is enumerated.
            this.Cursor = this.mainForm.Cursor = Cursors.WaitCursor;
            List<IBusinessEntity> listEntitiesToDelete = new List<IBusinessEntity>();
            try
            {
                foreach (GoObject selected in this.Selection)
                {
                    if (selected is EvdaniaNode && ((EvdaniaNode)selected).UserObject != null && (((EvdaniaNode)selected).UserObject is KnotenDO))
                    {
                        listEntitiesToDelete.Add(((EvdaniaNode)selected).UserObject as KnotenDO);
                    }
                    else if (selected is EvdaniaNodeEEL && ((EvdaniaNodeEEL)selected).UserObject != null && (((EvdaniaNodeEEL)selected).UserObject is EinzeleinleiterDO))
                    {
                        listEntitiesToDelete.Add(((EvdaniaNodeEEL)selected).UserObject as EinzeleinleiterDO);
                    }
                    else if (selected is EvdaniaLink && ((EvdaniaLink)selected).UserObject != null && (((EvdaniaLink)selected).UserObject is KanteDO))
                    {
                        listEntitiesToDelete.Add(((EvdaniaLink)selected).UserObject as KanteDO);
                    }
                    else if (selected is EvdaniaNodeAg && ((EvdaniaNodeAg)selected).UserObject != null && (((EvdaniaNodeAg)selected).UserObject is AussengebietDO))
                    {
                        listEntitiesToDelete.Add(((EvdaniaNodeAg)selected).UserObject as AussengebietDO);
                    }
                }
            }
            finally
            {
                this.Cursor = this.mainForm.Cursor = Cursors.Default;
            }

            this.ExecuteDeleteEntityList(listEntitiesToDelete, mitFrage);
        }

        internal static PointF ConvertRealCoord2FakeCoord(PointF location)
        {
            // Expects coordinates already divided by korrekturSkalierung. The offsets are
            // subtracted and then Y is negated: with offsets (1000, 2000), the point (1250, 2300)
            // becomes (250, −300).
            PointF NetzansichtLocation = new PointF();
            NetzansichtLocation = location;
            NetzansichtLocation.X -= MinX_netzausdehnung;
            NetzansichtLocation.Y -= MinY_netzausdehnung;
            NetzansichtLocation.Y = -NetzansichtLocation.Y;
            return NetzansichtLocation;
        }

        internal static PointF ConvertFakeCoord2RealCoord(PointF location)
        {
            PointF realCoordinate = new PointF();
            realCoordinate = location;
            //has to be done first and independantly because the y coord works from top to bottom
            realCoordinate.Y = -location.Y;
            // The inverse of ConvertRealCoord2FakeCoord: (250, −300) becomes (1250, 2300) with the
            // same offsets. It does not multiply by korrekturSkalierung.
            realCoordinate.X += MinX_netzausdehnung;
            realCoordinate.Y += MinY_netzausdehnung;
            return realCoordinate;
        }

        /// <summary>
        /// Besteht das Netz aus weniger als 4 Elementen, wird die Vollansicht gezeigt.
        /// </summary>
        internal void CheckNetzausdehnung()
        {
            // The count includes every entity type in the system, not only objects shown in the
            // view.
            if (this.mainForm.ExtranSystem != null && this.mainForm.ExtranSystem.EntityList.Count() < 4)
            {
                this.ExecuteZoomToFit();
            }
        }

        private void ReadConfig()
        {
            // Settings are read from the local and common application-data paths, with a built-in
            // default structure passed as well.
            einstellungen = ProduktabhaengigeEinstellung.CreateFromConfig(EditorManager.Manager.LocalAppDataPath, EditorManager.Manager.CommonAppDataPath, this.mainForm.ProgrammName, EditorEinstellungen.PathConfigfiles, Evdania.HE_Editor.Core.HelperClass.GetDefaultNetzansichtSettingsStructur());
        }

        public void SelectElements(List<ModellObjektDO> listObj, bool bClear)
        {
            // The selection is cleared only when bClear is true, so the objects can also be added
            // to it. Unknown types, missing ids and non-selectable objects are skipped.
            if (bClear)
                Selection.Clear();

            foreach (ModellObjektDO objekt in listObj)
            {
                if (objekt is KnotenDO)
                {
                    IEvdaniaKoordinatenObj viewObj = null;

                    if (this.listNetzansichtKnoten.TryGetValue(objekt.Id, out viewObj))
                    {
                        if (viewObj != null)
                        {
                            if (viewObj is EvdaniaNode)
                            {
                                if (((EvdaniaNode)viewObj).Selectable)
                                {
                                    Selection.Add((EvdaniaNode)viewObj);
                                }
                            }
                        }
                    }
                }
                else if (objekt is KanteDO)
                {
                    EvdaniaLink viewObj = null;
                    if (this.listNetzansichtKanten.TryGetValue(objekt.Id, out viewObj))
                    {
                        if (viewObj != null)
                        {
                            if (viewObj.Selectable)
                            {
                                Selection.Add(viewObj);
                            }
                        }
                    }
                }
                else if (objekt is EinzeleinleiterDO)
                {
                    IEvdaniaKoordinatenObj viewObj = null;
                    if (this.listNetzansichtEEL.TryGetValue(objekt.Id, out viewObj))
                    {
                        if (viewObj != null)
                        {
                            if (viewObj is EvdaniaNodeEEL)
                            {
                                if (((EvdaniaNodeEEL)viewObj).Selectable)
                                {
                                    Selection.Add((EvdaniaNodeEEL)viewObj);
                                }
                            }
                        }
                    }
                }
                else if (objekt is AussengebietDO)
                {
                    IEvdaniaKoordinatenObj viewObj = null;

                    if (this.listNetzansichtAg.TryGetValue(objekt.Id, out viewObj))
                    {
                        if (viewObj != null)
                        {
                            if (viewObj is EvdaniaNodeAg)
                            {
                                if (((EvdaniaNodeAg)viewObj).Selectable)
                                {
                                    Selection.Add((EvdaniaNodeAg)viewObj);
                                }
                            }
                        }
                    }
                }
            }
        }
        public void SelectElements(List<ModellObjektDO> listElems)
        {
            this.SelectElements(listElems, true);
        }

        public static bool GetIsSelectable(GoObject netzObj)
        {
            // An object is selectable when it is visible. A link additionally needs both end nodes
            // present and visible.
            bool istDarstellbar = netzObj.Visible;
            if (netzObj.Visible)
            {
                if ((netzObj is GoLabeledLink) || (netzObj is IGoLink))
                {
                    IGoNode from = null;
                    IGoNode to = null;

                    if (netzObj is GoLabeledLink)
                    {
                        from = (netzObj as GoLabeledLink).FromNode;
                        to = (netzObj as GoLabeledLink).ToNode;
                    }
                    else if (netzObj is IGoLink)
                    {
                        from = (netzObj as IGoLink).FromNode;
                        to = (netzObj as IGoLink).ToNode;
                    }

                    if ((from == null) || (to == null))
                    {
                        istDarstellbar = false;
                    }
                    else if ((from != null) && (!from.GoObject.Visible))
                    {
                        istDarstellbar = false;
                    }
                    else if ((to != null) && (!to.GoObject.Visible))
                    {
                        istDarstellbar = false;
                    }
                }
            }

            return istDarstellbar;
        }

        protected override void OnObjectDoubleClicked(GoObjectEventArgs evt)
        {
            base.OnObjectDoubleClicked(evt);
            GoObject goObj = null;
            // A double click hits an inner part (the port of a node or the GoLink inside an
            // EvdaniaLink), so the parent is used to reach the model object for the dialog.
            if (evt.GoObject is GoPort && evt.GoObject.Parent is EvdaniaNode)
            {
                goObj = evt.GoObject.Parent;
                if (goObj != null && (goObj as EvdaniaNode).UserObject is ElementDO)
                {
                    EditorManager.Manager.ShowObjectDialog((goObj as EvdaniaNode).UserObject as ElementDO);
                }
            }
            else if (evt.GoObject is GoLink && evt.GoObject.Parent is EvdaniaLink)
            {
                goObj = evt.GoObject.Parent;
                if (goObj != null && (goObj as EvdaniaLink).UserObject is ElementDO)
                {
                    EditorManager.Manager.ShowObjectDialog((goObj as EvdaniaLink).UserObject as ElementDO);
                }
            }
            else if (evt.GoObject is GoPort && evt.GoObject.Parent is EvdaniaNodeEEL)
            {
                goObj = evt.GoObject.Parent;
                if (goObj != null && (goObj as EvdaniaNodeEEL).UserObject is ElementDO)
                {
                    EditorManager.Manager.ShowObjectDialog((goObj as EvdaniaNodeEEL).UserObject as ElementDO);
                }
            }
            else if (evt.GoObject is GoPort && evt.GoObject.Parent is EvdaniaNodeAg)
            {
                goObj = evt.GoObject.Parent;
                if (goObj != null && (goObj as EvdaniaNodeAg).UserObject is AussengebietDO)
                {
                    EditorManager.Manager.ShowObjectDialog((goObj as EvdaniaNodeAg).UserObject as AussengebietDO);
                }
            }
        }

        internal GoObject TryGetNetzobjektById(int id)
        {
            GoObject netzobj = null;

            // The node map is checked first. Then the first of the EEL, Ag, link and image maps
            // that holds the id is used. Links are returned only when Selectable, and the result
            // is null when nothing matches.
            IEvdaniaKoordinatenObj item = null;
            EvdaniaLink link = null;
            EvdaniaBild background = null;
            if (this.listNetzansichtKnoten.TryGetValue(id, out item))
            {
                if (item is EvdaniaNode)
                {
                    netzobj = ((EvdaniaNode)item);
                }
            }
            if (this.listNetzansichtEEL.TryGetValue(id, out item))
            {
                if (item is EvdaniaNodeEEL)
                {
                    netzobj = ((EvdaniaNodeEEL)item);
                }
            }
            else if (this.listNetzansichtAg.TryGetValue(id, out item))
            {
                if (item is EvdaniaNodeAg)
                {
                    netzobj = ((EvdaniaNodeAg)item);
                }
            }
            else if (this.listNetzansichtKanten.TryGetValue(id, out link))
            {
                if (link.Selectable)
                {
                    netzobj = link;
                }
            }
            else if (this.listHintergrundbilder.TryGetValue(id, out background))
            {
                netzobj = background;
            }
            return netzobj;
        }

        public void InfoFarbeErhalten(EvdaniaLink kante)
        {
            if (kante == null) return;

            // For example, adding two red links gives red → 2. InfoFarbeAufgegeben counts down and
            // removes the colour at 0, so ListeFarbenKanten lists only colours in use.
            Color c = kante.PenColor;
            int count = 0;
            if (this.listeFarbenKanten.TryGetValue(c, out count))
            {
                this.listeFarbenKanten[c] = ++count;
            }
            else
            {
                this.listeFarbenKanten.Add(c, 1);
            }
        }

        public void InfoFarbeErhalten(EvdaniaNode knoten)
        {
            if (knoten == null) return;

            // Nodes are counted by the brush colour of their shape.
            Color c = knoten.Shape.BrushColor;
            int count = 0;
            if (this.listeFarbenKnoten.TryGetValue(c, out count))
            {
                this.listeFarbenKnoten[c] = ++count;
            }
            else
            {
                this.listeFarbenKnoten.Add(c, 1);
            }
        }

        public void InfoFarbeAufgegeben(EvdaniaLink kante)
        {
            if (kante == null) return;

            // A colour that was never counted is ignored.
            Color c = kante.PenColor;
            Int32 count = 0;
            if (this.listeFarbenKanten.TryGetValue(c, out count))
            {
                this.listeFarbenKanten[c] = --count;
                if (this.listeFarbenKanten[c] <= 0)
                {
                    this.listeFarbenKanten.Remove(c);
                }
            }
        }

        public void InfoFarbeAufgegeben(EvdaniaNode knoten)
        {
            // A node without a shape is skipped, because the colour is read from its shape.
            if (knoten == null || knoten.Shape == null) return;

            Color c = knoten.Shape.BrushColor;
            Int32 count = 0;
            if (this.listeFarbenKnoten.TryGetValue(c, out count))
            {
                this.listeFarbenKnoten[c] = --count;
                if (this.listeFarbenKnoten[c] <= 0)
                {
                    this.listeFarbenKnoten.Remove(c);
                }
            }
        }

        public void SetElementauswahlNachFarbe(ENetzelementtyp typ, List<Color> colors)
        {
            // The selection is always cleared. With no colours given, nothing is selected.
            this.Selection.Clear();

            if (colors == null || colors.Count == 0)
            {
                return;
            }
            
            // The document is walked once per colour. Objects that are neither link nor node
            // compare against BackColor, so they are selected only when the view's background
            // colour is requested.
            foreach (Color tmpColor in colors)
            {
                foreach (GoObject goObj in this.Document.GetEnumerator())
                {
                    if (typ == ENetzelementtyp.Knoten && !(goObj is EvdaniaNode))
                    {
                        continue;
                    }
                    if (typ == ENetzelementtyp.Kante && !(goObj is EvdaniaLink))
                    {
                        continue;
                    }

                    Color goColor = this.BackColor;
                    if (goObj is EvdaniaLink)
                    {
                        goColor = (goObj as EvdaniaLink).PenColor;
                    }
                    else if (goObj is EvdaniaNode)
                    {
                        goColor = (goObj as EvdaniaNode).Shape.BrushColor;
                    }
                    if (goColor == tmpColor && GetIsSelectable(goObj))
                    {
                        this.Selection.Add(goObj);
                    }
                }
            }
        }

        public override bool DoMouseOver(GoInputEventArgs evt)
        {
            // ToolTip anzeigen
            List<IEvdaniaNetzElement> listSelectedObjs = new List<IEvdaniaNetzElement>();
            // Picks up to 10 objects touching a 10 by 10 pixel square around the cursor, topmost
            // first.
            RectangleF rect = this.GetRectangleAroundMouseCoord(evt.DocPoint);
            foreach (GoObject go in this.PickObjectsInRectangle(true, true, rect, GoPickInRectangleStyle.AnyContained, null, 10).Backwards)
            {
                IEvdaniaNetzElement myEvdaniaNetzelement = this.TryGetSelectableIEvdaniaNetzelemtFromGoObject(go, this.LastInput.DocPoint);
                if (myEvdaniaNetzelement != null)
                {
                    listSelectedObjs.Add(myEvdaniaNetzelement);
                }
            }

            if (listSelectedObjs.Count < 1 || this.DocScale < EvdaniaView.MAXTOOLTIPZOOM)
            {
                DoToolTipObject(null);
                return base.DoMouseOver(evt);
            }

            // If there are many selectable objects at the cursor they will all be displayed in the same tool tip.
            StringBuilder toolTip = new StringBuilder();

            IEvdaniaNetzElement lastObject = null;
            for (int i = 0; i < listSelectedObjs.Count && i < MAXTOOLTIPCOUNT; i++)
            {
                IEvdaniaNetzElement tmpGoInfo = listSelectedObjs[i];

                // Empty texts are skipped, but the element still becomes the one the tooltip is
                // attached to.
                string tmpToolTip = tmpGoInfo.GetNetzElementToolTip(this);
                if (!string.IsNullOrEmpty(tmpToolTip))
                {
                    if (toolTip.Length > 0)
                    {
                        toolTip.Append("\n\n");
                    }

                    toolTip.Append(tmpToolTip);
                }
                lastObject = tmpGoInfo;
            }
            if (lastObject != null)
            {
                // The combined text is set on the last element only while its tooltip is shown,
                // then its standard text is restored. Returning true marks the event as handled.
                lastObject.SetNetzElementToolTip(toolTip.ToString());
                this.DoToolTipObject(lastObject);
                lastObject.SetNetzElementToolTip(lastObject.StandardTooltipText);
            }

            return true;
        }

        private RectangleF GetRectangleAroundMouseCoord(PointF docPointCoord)
        {
            // The square is fixed in pixels. At DocScale 0.5, 10 pixels are 20 document units, and
            // the half-size of 5 pixels centres it on the point.
            SizeF halfSizeF = this.ConvertViewToDoc(new Size(5, 5));
            return new RectangleF(new PointF((docPointCoord.X - halfSizeF.Width), (docPointCoord.Y - halfSizeF.Height)), this.ConvertViewToDoc(new Size(10,10)));
        }

        private void DoToolTipObject(IEvdaniaNetzElement netzElem)
        {
            base.DoToolTipObject(netzElem as GoObject);
        }

        public void Einfaerben(Dictionary<ModellObjektDO, EvdaniaColor> zuordnung, EKnotenKanteGruppe typ)
        {
            if (zuordnung != null && zuordnung.Count > 0)
            {
                // With KnotenUndKante, every object is passed on, and SetColor ignores everything
                // except nodes and links. Sonderknoten colours nothing.
                foreach (GoObject o in this.Document.GetEnumerator())
                {
                    if (typ == EKnotenKanteGruppe.KnotenUndKante)
                    {
                        SetColor(zuordnung, o);
                    }
                    else if (typ == EKnotenKanteGruppe.EinzelneKante && o is EvdaniaLink)
                    {
                        SetColor(zuordnung, o);
                    }
                    else if (typ == EKnotenKanteGruppe.Sonderknoten) { }
                    else if (typ == EKnotenKanteGruppe.EinzelnerKnoten && o is EvdaniaNode)
                    {
                        SetColor(zuordnung, o);
                    }
                }
            }

            // Colouring is switched on in the main form as soon as any object has a colour.
            if (this.m_hatObjekteMitColor) this.mainForm.ToggleShowEinfaerbungen(true);
            this.mainForm.UpdateFunctSwitchOffEinfaerbungen(false);
        }

        private void SetColor(Dictionary<ModellObjektDO, EvdaniaColor> zuordnung, GoObject objekt)
        {

            if (objekt is EvdaniaNode)
            {
                EvdaniaNode node = objekt as EvdaniaNode;
                EvdaniaColor color;
                // Model objects missing from the map leave their view object untouched. A map
                // entry without a Color resets the object to its default colour.
                if (zuordnung.TryGetValue(node.UserObject as KnotenDO, out color))
                {
                    if (color.Color.HasValue)
                    {
                        node.SetColor(color.Color.Value);

                        // The EvdaniaColor is also stored on the model object.
                        if (node.UserObject is KnotenDO)
                            (node.UserObject as KnotenDO).EvdaniaColor = color;

                        if (!this.m_hatObjekteMitColor) this.m_hatObjekteMitColor = true;
                    }
                    else
                    {
                        node.ResetColor();
                    }
                }
            }
            else if (objekt is EvdaniaLink)
            {
                EvdaniaLink link = objekt as EvdaniaLink;
                EvdaniaColor color;
                if (zuordnung.TryGetValue(link.UserObject as KanteDO, out color))
                {
                    if (color.Color.HasValue)
                    {
                        link.SetColor(color.Color.Value);

                        if (link.UserObject is KanteDO)
                            (link.UserObject as KanteDO).EvdaniaColor = color;

                        if (!this.m_hatObjekteMitColor) this.m_hatObjekteMitColor = true;
                    }
                    else
                    {
                        link.ResetColor();
                    }
                }
            }
        }

        public void ResetColor()
        {
            // Resets every colourable object and then recomputes the colour flag for the main
            // form.
            this.ResetColor<IEvdaniaNetzElementEinfaerbbar>();
            this.UpdateFlag_HasObjMitEinfaerbung_CheckAll();
            this.mainForm.UpdateFunctSwitchOffEinfaerbungen(false);
        }

        public void ResetColor(ESubKategorie subKategorie)
        {
            switch (subKategorie)
            {
                case ESubKategorie.Knoten:
                    this.ResetColor<EvdaniaNode>();
                    break;
                case ESubKategorie.Kante:
                    this.ResetColor<EvdaniaLink>();
                    break;
                default:
                    this.ResetColor<IEvdaniaNetzElementEinfaerbbar>();
                    break;
            }            
            this.UpdateFlag_HasObjMitEinfaerbung_CheckAll();
            this.mainForm.UpdateFunctSwitchOffEinfaerbungen(false);
        }

        private void ResetColor<T>() where T : IEvdaniaNetzElementEinfaerbbar
        {
            // Only objects of type T are reset: nodes, links, or both through the common
            // interface.
            foreach (GoObject o in this.Document.GetEnumerator())
            {
                if (o is T)
                {
                    (o as IEvdaniaNetzElementEinfaerbbar).ResetColor();
                }
            }
        }

        public void RefreshColor()
        {
            // Re-applies each model object's Color, an ARGB value converted with Color.FromArgb.
            // Objects without a Color get their default, and objects without an ElementDO are left
            // unchanged.
            foreach (GoObject o in this.Document.GetEnumerator())
            {
                if (o is EvdaniaLink)
                {
                    ElementDO element = (o as EvdaniaLink).UserObject as ElementDO;
                    if (element != null)
                    {
                        if (element.Color.HasValue)
                        {
                            (o as EvdaniaLink).SetColor(Color.FromArgb(element.Color.Value));
                        }
                        else
                        {
                            (o as EvdaniaLink).ResetColor();
                        }
                    }
                }
                else if (o is EvdaniaNode)
                {
                    ElementDO element = (o as EvdaniaNode).UserObject as ElementDO;
                    if (element != null)
                    {
                        if (element.Color.HasValue)
                        {
                            (o as EvdaniaNode).SetColor(Color.FromArgb(element.Color.Value));
                        }
                        else
                        {
                            (o as EvdaniaNode).ResetColor();
                        }
                    }
                }
            }
        }

        public void ResetColor(List<ModellObjektDO> list)
        {
            // Only objects whose model object is in the list are reset. Each list.Contains is a
            // linear search, so the cost grows with list size times document size.
            foreach (GoObject o in this.Document.GetEnumerator())
            {
                if (o is EvdaniaLink)
                {
                    ElementDO element = (o as EvdaniaLink).UserObject as ElementDO;
                    if (element != null && list.Contains(element))
                    {
                        (o as EvdaniaLink).ResetColor();
                    }
                }
                else if (o is EvdaniaNode)
                {
                    ElementDO element = (o as EvdaniaNode).UserObject as ElementDO;
                    if (element != null && list.Contains(element))
                    {
                        (o as EvdaniaNode).ResetColor();
                    }
                }
            }
            this.mainForm.UpdateFunctSwitchOffEinfaerbungen(false);
        }

        // =========================
        // isEinfaerbung vorzeitig AUS
        // =========================
        bool m_isEinfaerbungenOff = false;
        /// <summary>
        /// Tells whether the Einfaerbungen are switched off. ResetNetzansicht,
        /// SwitchOff_Einfaerbungen and SwitchOn_Einfaerbungen change it.
        /// </summary>
        internal bool IsEinfaerbungenOff { get { return m_isEinfaerbungenOff; } }

        /// <summary>
        /// At or above this DocScale, the high-scale display state is switched on. The constructor
        /// also uses the same value as the large arrow-key step.
        /// </summary>
        const float LimitDocScaleForDisplaySettings = 10;
        private void DoDisplayAdaptionEinfaerbungen()
        {
            // Nothing changes while the main form is updating the database view.
            if (this.mainForm.IsUpdateDatabaseAnsichtRunning) return; // wenn die Netzansicht gerade neu gezeichnet wird -> return

            Nullable<bool> neuerOnOff = null;

            // Two cases act. Colouring off with a performance issue re-applies the off state to
            // the new visible area. Crossing the detail limit upward (previous scale below,
            // current at or above) re-cycles so the current state ends last. Every other change
            // does nothing.
            if (this.m_isEinfaerbungenOff && this.m_havePerformanceIssue) neuerOnOff = true;
            else if (this.m_lastDocScale < EvdaniaNode.DocScaleLimitForIgnoringDetails && this.DocScale >= EvdaniaNode.DocScaleLimitForIgnoringDetails) neuerOnOff = this.m_isEinfaerbungenOff;
            else
            {
                // keinen Schritt wert.
                return;
            }

            // Switching on and then off ends in the off state. Off then on ends in the on state.
            if (neuerOnOff.Value) // ehemals AUS, dann jetzt ein und wieder aus.
            {
                this.SwitchOn_Einfaerbungen(); this.SwitchOff_Einfaerbungen();
            }
            else
            {
                this.SwitchOff_Einfaerbungen(); this.SwitchOn_Einfaerbungen();
            }
        }

        public void SwitchOff_Einfaerbungen()
        {
            m_isEinfaerbungenOff = true;
            // The visible extent is widened by one unit on each side. The picked objects go into a
            // HashSet, so the Contains test per document object is fast.
            RectangleF myRectF = new RectangleF(new PointF(DocExtent.X - 1, DocExtent.Y - 1), new SizeF(DocExtent.Width + 2, DocExtent.Height + 2));
            var collectionOfObsectsVisibleOnScreen = new HashSet<GoObject>(this.PickObjectsInRectangle(true, true, myRectF, GoPickInRectangleStyle.SelectableOnlyContained, null, 999999));

            Cursor = Cursors.WaitCursor;
            foreach (GoObject go in Document.GetEnumerator())
            {
                // With a performance issue, objects outside the visible area get turnedOff = true.
                // Without it, every object gets false.
                bool turnedOff = this.m_havePerformanceIssue && !collectionOfObsectsVisibleOnScreen.Contains(go);
                if (go is IEvdaniaNetzElementEinfaerbbar)
                {
                    (go as IEvdaniaNetzElementEinfaerbbar).SwitchOff_Einfaerbung(turnedOff);
                }
            }
            Cursor = Cursors.Default;
        }

        public void SwitchOn_Einfaerbungen()
        {
            // Switching on affects every colourable object, whether on screen or not.
            m_isEinfaerbungenOff = false;

            Cursor = Cursors.WaitCursor;
            foreach (GoObject go in Document.GetEnumerator())
            {
                if (go is IEvdaniaNetzElementEinfaerbbar)
                {
                    (go as IEvdaniaNetzElementEinfaerbbar).SwitchOn_Einfaerbung();
                }
            }
            Cursor = Cursors.Default;
        }

        // =========================
        // Transporte vorzeitig AUS
        // =========================
        bool m_isDarstellungVerkleinert = false;
        /// <summary>
        /// Tells whether the high-DocScale display state is on. DoDisplayAdaptionWhenHighDocScale
        /// and DoDisplayAdaptionsNachNeuzeichnen use it.
        /// </summary>
        public bool IsStateHighDocScale { get { return m_isDarstellungVerkleinert; } }

        private void DoDisplayAdaptionWhenHighDocScale()
        {
            // Zooming from 9 to 11 switches the state on. From 11 to 12 it is refreshed only with
            // a performance issue, as off then on. From 12 to 8 it is switched off.
            if (this.DocScale >= LimitDocScaleForDisplaySettings)
            {

                if (this.m_havePerformanceIssue && this.m_isDarstellungVerkleinert)
                {
                    SwitchOff_DisplayStateHighDocScale();
                    SwitchOn_DisplayStateHighDocScale();
                }
                if (!this.m_isDarstellungVerkleinert)
                {
                    SwitchOn_DisplayStateHighDocScale();
                }
            }
            else if (this.m_isDarstellungVerkleinert)
            {
                SwitchOff_DisplayStateHighDocScale();
            }
            else
            {
                // keinen Schritt wert.
                return;
            }

        }

        private void SwitchOn_DisplayStateHighDocScale()
        {
            this.m_isDarstellungVerkleinert = true;
            try
            {
                // Uses the same widened visible area as SwitchOff_Einfaerbungen, but the picked
                // collection is searched directly.
                RectangleF myRectF = new RectangleF(new PointF(DocExtent.X - 1, DocExtent.Y - 1), new SizeF(DocExtent.Width + 2, DocExtent.Height + 2));
                IGoCollection collectionOfObsectsVisibleOnScreen = this.PickObjectsInRectangle(true, true, myRectF, GoPickInRectangleStyle.SelectableOnlyContained, null, 999999);

                Cursor = Cursors.WaitCursor;
                foreach (GoObject go in Document.GetEnumerator())
                {
                    bool turnedOff = this.m_havePerformanceIssue && !collectionOfObsectsVisibleOnScreen.Contains(go);
                    if (go is IEvdaniaNetzElementEinfaerbbar)
                    {
                        (go as IEvdaniaNetzElementEinfaerbbar).SwitchOn_DisplayStateHighDocScale(turnedOff);
                    }
                }
            }
            catch (ArithmeticException ex)
            {
                HandleArithmeticException(ex);
            }
            Cursor = Cursors.Default;
        }

        private void SwitchOff_DisplayStateHighDocScale()
        {
            // Every colourable object leaves the high-scale state; arithmetic errors are reported
            // once.
            this.m_isDarstellungVerkleinert = false;
            Cursor = Cursors.WaitCursor;
            try
            {
                foreach (GoObject go in Document.GetEnumerator())
                {
                    if (go is IEvdaniaNetzElementEinfaerbbar)
                    {
                        (go as IEvdaniaNetzElementEinfaerbbar).SwitchOff_DisplayStateHighDocScale();
                    }
                }
            }
            catch (ArithmeticException ex)
            {
                HandleArithmeticException(ex);
            }
            Cursor = Cursors.Default;
        }

        internal void ShowAllHintergrundbilder()
        {
            // Only the Anzeigen flag of each HintergrundbildDO is set. Hiding works the same way
            // below.
            foreach (HintergrundbildDO tmp in this.mainForm.ExtranSystem.GetList<HintergrundbildDO>())
            {
                tmp.Anzeigen = true;
            }
        }

        internal void HideAllHintergrundbilder()
        {
            foreach (HintergrundbildDO tmp in this.mainForm.ExtranSystem.GetList<HintergrundbildDO>())
            {
                tmp.Anzeigen = false;
            }
        }

        private void SetLayerHintergrundbildReadOnly(bool isReadOnly)
        {
            // Images are first collected into a list and then removed from the selection, so
            // Selection is not changed while it is being enumerated. After that the layer is made
            // unselectable.
            if (isReadOnly) // Bilder nur anzeigen und diese Selektierbar machen für einmalige Änderungen.
            {
                this.DisableLayerFunctionalities(this.layerImage);

                List<GoImage> tmp = new List<GoImage>();
                foreach (GoObject go in this.Selection)
                {
                    if (go is GoImage)
                    {
                        tmp.Add(go as GoImage);
                    }
                }
                foreach (GoImage image in tmp)
                {
                    this.Selection.Remove(image);
                }
                this.layerImage.AllowSelect = false;
            }
            else // Alle Bilder nach Vorlage anpassen
            {
                // Opens selection, moving and resizing, and selects the topmost image if there is
                // one.
                this.layerImage.AllowSelect = true;
                this.layerImage.AllowMove = true;
                this.layerImage.AllowResize = true;
                if (this.layerImage.Backwards.Any())
                {
                    this.Selection.Add(this.layerImage.Backwards.First());
                }
            }
        }

        protected override void OnObjectResized(GoSelectionEventArgs evt)
        {
            base.OnObjectResized(evt);
            if (evt.GoObject is GoImage)
            {
                GoImage goI = evt.GoObject as GoImage;
                // The model image is found by name. Its X and width come from the top-left corner,
                // and Y comes from the bottom edge. For example, with offsets at zero, an image at
                // (100, −500) of size 200 by 150 stores X = 100, Y = 350 and AusdehnungX = 200.
                BildDO myBild = this.mainForm.ExtranSystem.GetList<HintergrundbildDO>().Find(e => e.Name.Equals(goI.Name)) as BildDO;

                if (myBild != null)
                {
                    PointF orig = goI.Position;
                    PointF origMax = new PointF(goI.Position.X + goI.Size.Width, goI.Position.Y + goI.Size.Height);
                    PointF newPt = ConvertFakeCoord2RealCoord(orig);
                    PointF newPt2 = ConvertFakeCoord2RealCoord(origMax);

                    myBild.XKoordinate = (double)newPt.X;
                    myBild.YKoordinate = (double)newPt2.Y;
                    myBild.AusdehnungX = (double)(Math.Abs(newPt2.X - newPt.X));
                }
            }
        }

        protected override void OnDragDrop(DragEventArgs evt)
        {
            base.OnDragDrop(evt);

            // A single dropped image writes its new real position back. Y is the top's real Y
            // minus the height, for example 500 − 150 = 350, which is the same lower edge that
            // OnObjectResized stores.
            if (this.Selection.Count == 1 && this.Selection.First is GoImage)
            {
                GoImage goI = this.Selection.First as GoImage;
                BildDO myBild = this.mainForm.ExtranSystem.GetList<HintergrundbildDO>()
                    .Find(e => e.Name.Equals(goI.Name)) as BildDO;

                if (myBild != null)
                {
                    PointF realKoord = ConvertFakeCoord2RealCoord(goI.Position);
                    myBild.XKoordinate = (double)realKoord.X;
                    myBild.YKoordinate = (double)(realKoord.Y - goI.Size.Height);
                }
            }            
        }

        public void RemoveEvdaniaRasterLinks(List<EvdaniaRasterLink> lines)
        {
            foreach (EvdaniaRasterLink rasterLink in lines)
            {
                // Only lines present on the layer are removed. AddEvdaniaRasterLinks below adds
                // without checking.
                if (this.layerRegenraster.Contains(rasterLink))
                {
                    this.layerRegenraster.Remove(rasterLink);
                }
            }
            this.mainForm.UpdateFunctRegenraster();
        }

        public void AddEvdaniaRasterLinks(List<EvdaniaRasterLink> lines)
        {
            foreach (EvdaniaRasterLink rasterLink in lines)
            {
                this.layerRegenraster.Add(rasterLink);
            }
            this.mainForm.UpdateFunctRegenraster();
        }

        int countArithmeticErrors = 0;
        private void HandleArithmeticException(ArithmeticException ex)
        {
            // Only the first error after a ResetNetzansicht is logged and shown. Later ones are
            // counted and otherwise swallowed.
            countArithmeticErrors++;
            if (countArithmeticErrors < 2)
            {
                Logger.Log.Message(ex);
                MessageBox.Show(Evdania.HE_Editor.Properties.Resources.ExceptionInNetzansicht + "\n\n" + ex.Message + "\n\n" + Evdania.HE_Editor.Properties.Resources.NetzansichtArithmException_Hint, Evdania.HE_Editor.Properties.Resources.Warnung, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        public Form CurrentForm { get; set; }

        public System.ComponentModel.PropertyChangedEventHandler aPropertyChangedEventHandler
        {
            // Always returns null.
            get { return null; }
        }

        public Form Hauptformular
        {
            get { return this.MainForm; }
        }

        public List<string> ListeNetzansichtNodes
        {
            // Returns the names in the document's enumeration order.
            get
            {
                List<string> ret = new List<string>();
                foreach (GoObject node in this.Document)
                {
                    if (node is EvdaniaNode)
                    {
                        EvdaniaNode myNode = node as EvdaniaNode;
                        ret.Add(myNode.ObjektName);
                    }
                }
                return ret;
            }
        }

        public void NetzansichtClearSelection()
        {
            this.Selection.Clear();
        }

        public string DatenbankName
        {
            // Returns the Basename of the model database.
            get { return this.MainForm.ExtranSystem.ModelDatabase.Basename; }
        }

        public void ShowLaengsschnitt(int id, TypLaengsschnitt laengsschnittDefinition)
        {
            // The viewer control is created over this view and the model database file, and then
            // places itself.
            LaengsschnittLauncher launcher = new LaengsschnittLauncher(laengsschnittDefinition, this.mainForm.ExtranSystem, this);
            UcShowLaengsschnitt ucShowLaengsschnitt = new UcShowLaengsschnitt(this.MainForm, launcher, new System.IO.FileInfo(this.MainForm.ExtranSystem.ModelDatabase.DatabaseName), "HE-Modell");
            ucShowLaengsschnitt.PlaceUserControl();
        }

        public void GroupLaengsschnitt(string bezeichnung, string kommentar, TypLaengsschnitt laengsschnittDefinition)
        {
            // An existing group is cleared only after the user confirms; declining leaves it
            // unchanged. Otherwise a new group is created with the given name.
            var gruppeDB = this.MainForm.ExtranSystem.GetByName<GruppeDO>(bezeichnung);
            if (gruppeDB != null) // Wenn es exitiert nachfragen ob gelöscht werden soll!
            {
                if (MessageBox.Show(string.Format(Evdania.HE_Editor.Properties.Resources.GruppeExistiert, bezeichnung),
                    string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }

                gruppeDB.RemoveAll();
            }
            else
            {
                gruppeDB = this.MainForm.ExtranSystem.CreateEntity<GruppeDO>();
                gruppeDB.Name = bezeichnung;
            }
            gruppeDB.Kommentar = kommentar;

            // Edges and then nodes are looked up by name. Only those that CanBePartOfGroup allows
            // are added, keyed by their type name.
            foreach (string kante in laengsschnittDefinition.Kantenliste)
            {
                ElementDO evdaniaObj = this.MainForm.ExtranSystem.GetByName<KanteDO>(kante);
                if (evdaniaObj != null && evdaniaObj.CanBePartOfGroup())
                {
                    gruppeDB.TryAddEntity(evdaniaObj.GetType().Name, evdaniaObj);
                }
            }
            foreach (string knoten in laengsschnittDefinition.Knotenliste)
            {
                ElementDO evdaniaObj = this.MainForm.ExtranSystem.GetByName<KnotenDO>(knoten);
                if (evdaniaObj != null && evdaniaObj.CanBePartOfGroup())
                {
                    gruppeDB.TryAddEntity(evdaniaObj.GetType().Name, evdaniaObj);
                }
            }

        }

        public bool CheckIsDbAvailable()
        {
            // False when there is no system or no model database.
            if (this.MainForm.ExtranSystem == null || this.MainForm.ExtranSystem.ModelDatabase == null)
            {
                return false;
            }
            return true;
        }

        public string GetSelectedNetzansichtNodeName()
        {
            // Returns the ObjektName of the first selected node in Selection order, or an empty
            // string.
            string node = "";
            foreach (GoObject go in this.Selection)
            {
                if (go is EvdaniaNode)
                {
                    node = (go as EvdaniaNode).ObjektName;
                    break;
                }
            }
            return node;
        }

        private string GetSelectedNetzansichtNodeName(string skipThisNode)
        {
            // Returns the Name of the first selected node whose Name differs from skipThisNode.
            string node = "";
            foreach (GoObject go in this.Selection)
            {
                if (go is EvdaniaNode)
                {
                    EvdaniaNode evdaniaNode = (go as EvdaniaNode);
                    if (evdaniaNode.Name.Equals(skipThisNode)) continue;
                    node = evdaniaNode.Name;
                    break;
                }
            }
            return node;
        }

        public string GetSelectedStartNodeForLaengsschnitt(string skipThisNode)
        {
            // Without a suitable selected node, the start manhole name of the first selected link
            // is used.
            string node = GetSelectedNetzansichtNodeName(skipThisNode);
            if (String.IsNullOrEmpty(node))
            {
                foreach (GoObject go in this.Selection)
                {
                    if (go is EvdaniaLink)
                    {
                        //Vom Link den Startschacht zurückgeben
                        node = ((go as EvdaniaLink).UserObject as KanteDO).SchachtOben;
                        break;
                    }
                }
            }
            return node;
        }

        public string GetSelectedEndNodeForLaengsschnitt(string skipThisNode)
        {
            // Without a suitable selected node, the end manhole name of the first selected link is
            // used.
            string node = GetSelectedNetzansichtNodeName(skipThisNode);
            if (String.IsNullOrEmpty(node))
            {
                foreach (GoObject go in this.Selection)
                {
                    if (go is EvdaniaLink)
                    {
                        //Vom Link den Endschacht zurückgeben
                        node = ((go as EvdaniaLink).UserObject as KanteDO).SchachtUnten;
                        break;
                    }
                }
            }
            return node;
        }

        public string GetSelectedNetzansichtLinkName()
        {
            // Returns the ObjektName of the first selected link, or an empty string.
            string link = "";
            foreach (GoObject go in Selection)
            {
                if (go is EvdaniaLink)
                {
                    link = (go as EvdaniaLink).ObjektName;
                    break;
                }
            }
            return link;
        }

        public void SelectLinksInNetzansicht(List<string> listeLinks)
        {
            // Each name is searched by a full walk of the document, so the cost is names times
            // objects. Unknown names are skipped.
            foreach (string LinkName in listeLinks)
            {
                var link = GetNetzansichtLink(LinkName) as EvdaniaLink;
                if (link != null)
                    link.SetHighlightForLaengsschnitt_On();
            }
        }

        public void DeSelectLinksInNetzansicht(List<string> listeLinks)
        {
            foreach (string LinkName in listeLinks)
            {
                var link = GetNetzansichtLink(LinkName) as EvdaniaLink;
                if (link != null)
                    link.SetHighlightForLaengsschnitt_Off();
            }
        }

        public void DeSelectAllLinksInNetzansicht()
        {
            // Clears the Laengsschnitt highlight on every link in the document.
            this.Cursor = Cursors.WaitCursor;
            foreach (GoObject o in this.Document)
            {
                if (o is EvdaniaLink)
                {
                    (o as EvdaniaLink).SetHighlightForLaengsschnitt_Off();
                }
            }
            Cursor = Cursors.Default;
        }

        public IEvdaniaNetzansichtLSLink GetNetzansichtLink(string linkName)
        {
            // Returns the first link with a matching ObjektName, or null.
            foreach (GoObject o in Document)
            {
                if (o is EvdaniaLink)
                {
                    if ((o as EvdaniaLink).ObjektName == linkName)
                        return (o as EvdaniaLink);
                }
            }
            return null;
        }

        public IEvdaniaNetzansichtLSNode GetNetzansichtNode(string nodeName)
        {
            // Returns the first node with a matching ObjektName, or null.
            foreach (GoObject o in Document)
            {
                if (o is EvdaniaNode)
                {
                    if ((o as EvdaniaNode).ObjektName == nodeName)
                        return (o as EvdaniaNode);
                }
            }
            return null;
        }

        public List<string> GetAllOtherLinksOfNode(IEvdaniaNetzansichtLSNode node, IEvdaniaNetzansichtLSLink linkKnown)
        {
            List<string> listLinkNames = new List<string>();

            // Lists the names of all links at the node except linkKnown. A null node gives an
            // empty list.
            if (node != null)
            {
                foreach (EvdaniaLink l in (node as EvdaniaNode).Links)
                {
                    if ((linkKnown == null) || (l != linkKnown))
                        listLinkNames.Add((l as EvdaniaLink).ObjektName);
                }
            }
            return listLinkNames;
        }

        public bool SaveProjEinstPathInDB(string fileName, Projekteinstellung projEinstellgLaengsschnitt)
        {
            // Checks name and extension first, then that the file exists. The stored path is the
            // relative directory combined with the file name, and names longer than 30 characters
            // are rejected.
            if (Projekteinstellung.ValidateDateiname(fileName, HelperClassLaengsschnitt.FileExtension))
            {
                if (!File.Exists(fileName)) // falls File noch nicht vorhanden ist muss es an definierter Stelle gespeichert sein, gewünschtes Schema kann ab dem nächsten öffnen des Edit genutzt werden.
                {
                    MessageBox.Show(Evdania.HE_Editor.Properties.Resources.FileNotExists);
                    return false;
                }
                FileInfo fileInfo = new FileInfo(fileName);

                string relPath = Path.Combine(Extran.Database.HelperClass.GetRelativpfad(this.mainForm.ExtranSystem.ModelDatabase.DatabaseDirectory, fileName), fileInfo.Name);

                if (fileInfo.Name.Length > 30)
                {

                    MessageBox.Show(String.Format(Evdania.HE_Editor.Properties.Resources.FileNameGreater30Signs, fileInfo.Name),
                     "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                List<IBusinessEntity> listProjEinstgDateien = this.mainForm.ExtranSystem.GetList("ProjektEinstellgDateiDO");
                ProjektEinstellgDateiDO currProjEinstgDatei = null;


                // es sollte exakt 0 oder 1 Eintrag vorhanden sein.
                IBusinessEntity firstProjEinstgDatei = listProjEinstgDateien.FirstOrDefault();
                // The first existing ProjektEinstellgDateiDO is reused, or a new one is created.
                if (firstProjEinstgDatei != null)
                {
                    currProjEinstgDatei = firstProjEinstgDatei as ProjektEinstellgDateiDO;
                }
                else
                {
                    // wenn noch kein Eintrag ein neuen anlegen
                    currProjEinstgDatei = this.mainForm.ExtranSystem.CreateEntity<ProjektEinstellgDateiDO>();
                }

                // Name and Speicherort are assigned only when they differ from the stored values.
                if (String.IsNullOrEmpty(currProjEinstgDatei.Name) || !currProjEinstgDatei.Name.Equals(fileInfo.Name))
                {
                    currProjEinstgDatei.Name = fileInfo.Name;
                }
                if (String.IsNullOrEmpty(currProjEinstgDatei.Speicherort) || !currProjEinstgDatei.Speicherort.Equals(relPath))
                {
                    currProjEinstgDatei.Speicherort = relPath;
                }

                // The EditorManager keeps the relative path and the settings for later use.
                EditorManager.Manager.RelPathLaengsschnittdatei = relPath;
                EditorManager.Manager.ProjektEinstellgLaengsschnitt = projEinstellgLaengsschnitt;
            }
            else
            {
                return false;
            }

            return true;
        }

        public void DeleteProjEinstPathInDB(string relDateipfad)
        {
            List<IBusinessEntity> liste = this.mainForm.ExtranSystem.GetList("ProjektEinstellgDateiDO");
            List<IBusinessEntity> zuLoeschen = new List<IBusinessEntity>();

            // Matching entries are collected first and deleted in a second loop. The Laengsschnitt
            // settings are then cleared in any case.
            foreach (IBusinessEntity entity in liste)
            {
                if (entity is ProjektEinstellgDateiDO)
                {
                    if ((entity as ProjektEinstellgDateiDO).Speicherort.Equals(relDateipfad)) // es ist genau dieses File angegeben
                    {
                        zuLoeschen.Add(entity);
                    }
                }
            }

            foreach (IBusinessEntity del in zuLoeschen)
            {
                this.mainForm.ExtranSystem.Delete(del);
            }

            EditorManager.Manager.ProjektEinstellgLaengsschnitt = null;
        }

        public string GetIsRelDateipfadLaengsschnittdateiValid()
        {
            ProjektEinstellgDateiDO loadedEntity = this.mainForm.ExtranSystem.GetList<ProjektEinstellgDateiDO>().FirstOrDefault();
            StringBuilder temp = new StringBuilder();
            // Joins the messages of all errors with spaces. The result is empty when no entity
            // exists or it has no errors.
            if (loadedEntity != null)
            {
                if (loadedEntity.HasErrors) // wenn der Pfad gefehlt hat, dann haben wir einen Fehler und geben diesen aus.
                {
                    foreach (var item in loadedEntity.ErrorList)
                    {
                        if (temp.Length > 0) temp.Append(" ");
                        temp.Append(item.Value.Message);
                    }
                }
            }
            return temp.ToString(); // Leer bei keinem Fehler
        }
        
        /// <summary>
        /// Loads the EEL icons and the transport-element letter images from resources; the EEL
        /// icons become the view's ImageList.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EvdaniaView));
            this.imageListEinzeleinleiterIcons = new System.Windows.Forms.ImageList(this.components);
            this.imageListTransportelement = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // imageListEinzeleinleiterIcons
            // 
            this.imageListEinzeleinleiterIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListEinzeleinleiterIcons.ImageStream")));
            this.imageListEinzeleinleiterIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListEinzeleinleiterIcons.Images.SetKeyName(0, "Haus40x40.png");
            this.imageListEinzeleinleiterIcons.Images.SetKeyName(1, "Gewerbe40x40.png");
            this.imageListEinzeleinleiterIcons.Images.SetKeyName(2, "Industrie42x42.png");
            this.imageListEinzeleinleiterIcons.Images.SetKeyName(3, "Regen40x40.gif");
            this.imageListEinzeleinleiterIcons.Images.SetKeyName(4, "th_transhintergr60x60.jpg");
            // 
            // imageListTransportelement
            // 
            this.imageListTransportelement.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTransportelement.ImageStream")));
            this.imageListTransportelement.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTransportelement.Images.SetKeyName(0, "Buchstabe_P.png");
            this.imageListTransportelement.Images.SetKeyName(1, "Buchstabe_W.png");
            this.imageListTransportelement.Images.SetKeyName(2, "Buchstabe_S.png");
            this.imageListTransportelement.Images.SetKeyName(3, "Buchstabe_G.png");
            this.imageListTransportelement.Images.SetKeyName(4, "Buchstabe_Q.png");
            this.imageListTransportelement.Images.SetKeyName(5, "Buchstabe_H.png");
            this.imageListTransportelement.Images.SetKeyName(6, "Buchstabe_D.png");
            this.ImageList = this.imageListEinzeleinleiterIcons;
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Public so other code can reach the EEL icons.
        /// </summary>
        public System.Windows.Forms.ImageList imageListEinzeleinleiterIcons;
        internal System.Windows.Forms.ImageList imageListTransportelement;

        public void FilterGruppe(GruppeDO gruppe, bool invers)
        {
            // The layout is suspended and resumed around the visibility changes.
            this.SuspendLayout();
            // With no group, every view object is shown again.
            if (gruppe == null)
            {
                // Show all Links and Nodes
                foreach (EvdaniaLink link in this.listNetzansichtKanten.Values)
                {
                    link.Visible = true;
                }

                foreach (IEvdaniaKoordinatenObj node in this.listNetzansichtKnoten.Values)
                {
                    if (node != null) node.Visible = true;
                }

                foreach (IEvdaniaKoordinatenObj node in this.listNetzansichtEEL.Values)
                {
                    node.Visible = true;
                }

                foreach (IEvdaniaKoordinatenObj node in this.listNetzansichtAg.Values)
                {
                    node.Visible = true;
                }
            }
            else
            {
                // Each link's visibility is the group's answer for its model object, inverted when
                // invers is set. Links whose model object is not an ElementDO start as visible, so
                // invers hides them.
                gruppe.PrepareSearch(); // Notwendig um doppelte und parallele Kanten anzuzeigen
                foreach (EvdaniaLink link in this.listNetzansichtKanten.Values)
                {
                    bool b = true;
                    if (link.UserObject is ElementDO)
                    {
                        ElementDO elem = link.UserObject as ElementDO;
                        b = gruppe.Search(elem);
                    }
                    if (invers) b = !b;
                    link.Visible = b;
                }

                // Nodes follow the same rule, with null entries skipped.
                foreach (IEvdaniaKoordinatenObj node in this.listNetzansichtKnoten.Values)
                {
                    if (node == null) continue;
                    bool b = true;
                    EvdaniaNode tmpNode = node as EvdaniaNode;
                    if (tmpNode.UserObject is ElementDO)
                    {
                        ElementDO elem = tmpNode.UserObject as ElementDO;
                        b = gruppe.Search(elem);
                    }
                    if (invers) b = !b;
                    node.Visible = b;
                }

                foreach (IEvdaniaKoordinatenObj node in this.listNetzansichtEEL.Values)
                {
                    bool b = true;
                    EvdaniaNodeEEL tmpNode = node as EvdaniaNodeEEL;
                    if (tmpNode.UserObject is ElementDO)
                    {
                        ElementDO elem = tmpNode.UserObject as ElementDO;
                        b = gruppe.Search(elem);
                    }
                    if (invers) b = !b;
                    node.Visible = b;
                }

                // Ag objects are searched by their AussengebietDO. When the cast fails, the object
                // is treated as visible before inversion.
                foreach (IEvdaniaKoordinatenObj node in this.listNetzansichtAg.Values)
                {
                    bool b = true;
                    EvdaniaNodeAg tmpNode = node as EvdaniaNodeAg;

                    if (tmpNode != null && tmpNode.UserObject is AussengebietDO)
                    {
                        AussengebietDO ag = tmpNode.UserObject as AussengebietDO;
                        b = gruppe.Search(ag);
                    }
                    if (invers) b = !b;
                    node.Visible = b;
                }

            }
            this.ResumeLayout();
        }

        #endregion
    }
}

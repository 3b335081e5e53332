/*
 * Shows the geometry of the current entity as a tree with three branches (points, free edges and
 * polygons) and lets the user edit it. InitGeometriedaten or DataChanged binds an entity. If the
 * entity has no geometry yet, it is loaded from the database, and then AddPunkte, AddKanten and
 * AddPolygone rebuild the branches. Selecting a node in treeGeometriedaten_AfterSelect binds its
 * point or polygon to the detail fields through two BindingSources. The context-menu handlers get
 * geometry from search delegates supplied by the host form, change both the data lists and the
 * tree, and then call GeometrieChanged, which writes the geometry back and marks the entity
 * modified. Node tags hold the data objects themselves, so the tree and the lists share the same
 * instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Security.Policy;
using System.Windows.Forms;
using Gips.Interface;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core.IsyLtg
{
    public partial class UCGeometriedaten : EvdaniaControlContainer, IEvdaniaUserControl
    {
        /// <summary>
        /// Edit permission, set through IEvdaniaUserControl.Enabled. enableControls combines it
        /// with its argument by AND, and the add, delete and insert handlers return at once while
        /// it is false.
        /// </summary>
        private bool m_bEnabled;

        /// <summary>
        /// Entity whose Geometriedaten the tree mirrors. DataChanged replaces it, and the Enter
        /// handler compares it with CurrentEntity to notice that the host moved to another record.
        /// </summary>
        private IsyAbwassertechnischeAnlageDO m_isyGeometrie;

        /// <summary>
        /// Reference lists loaded in InitGeometriedaten. collectionChangedPunkt and
        /// collectionChangedPolygon look up a stored code in them to show its WertBedeutung text in
        /// the matching combo.
        /// </summary>
        private IsyRefListZuordnungList m_refList_PunktattributAbwasser;
        private IsyRefListZuordnungList m_refList_Hoehengenauigkeitsstufe;
        private IsyRefListZuordnungList m_refList_Lagegenauigkeitsstufe;
        private IsyRefListZuordnungList m_refList_Polygonart;

        /// <summary>
        /// Point and polygon currently bound to the detail fields. treeGeometriedaten_AfterSelect
        /// sets both to null and then sets at most one of them from the selected node, so the field
        /// and delete handlers act on the current selection.
        /// </summary>
        private IsyGeomPunktDO m_isyPunkt = null;
        private IsyGeomPolygonDO m_isyPolygon = null;

        /// <summary>
        /// Search callbacks taken from the host's SearchDelegateImpl. Each returns true together
        /// with an out object when the user picked geometry, and the handlers add that object only
        /// in that case.
        /// </summary>
        private SearchGeomPolylineDelegate m_delegateSearchPolyline;

        private SearchGeomKanteDelegate m_delegateSearchKante;

        private SearchGeomPunktDelegate m_delegateSearchPunkt;

        /// <summary>
        /// Called by the polygon-edge menu to display the selected edge on the host form. It is
        /// assigned only in InitGeometriedaten, since it has no public setter.
        /// </summary>
        private ShowGeomKanteDelegate m_delegateShowKante;

        /// <summary>
        /// Host form. contextUCGeometriedaten_MouseClick uses it to refresh the drawing, and
        /// punkteAusZeichnungToolStripMenuItem_Click uses it to report a change.
        /// </summary>
        private IIsyForm m_form;

        /// <summary>
        /// Last node the mouse hovered over. Each context menu's Opening handler selects it, so the
        /// chosen menu item acts on the node under the pointer and not on the node selected
        /// earlier.
        /// </summary>
        private TreeNode m_hoverNode;

        /// <summary>
        /// These setter-only properties let the host replace a search callback after construction;
        /// InitGeometriedaten also assigns all three from SearchDelegateImpl.
        /// </summary>
        public SearchGeomPolylineDelegate DelegateSearchPolyline
        {
            set { m_delegateSearchPolyline = value; }
        }

        public SearchGeomKanteDelegate DelegateSearchKante
        {
            set { m_delegateSearchKante = value; }
        }

        public SearchGeomPunktDelegate DelegateSearchPunkt
        {
            set { m_delegateSearchPunkt = value; }
        }

        /// <summary>
        /// Loads the named reference list through the IsyReferenzlistenManager singleton, returns
        /// its Zuordnung collection through zuordnung and makes that collection the combo's data
        /// source. With bNull set, AddNull is called on the collection first, so the combo gets an
        /// empty choice. The return value is the result of load; zuordnung and the data source are
        /// set whatever load returns.
        /// </summary>
        public bool InitDataBinding(string strTypeName, BindingSource bindingSource,
            out IsyRefListZuordnungList zuordnung, bool bNull)
        {
            IsyRefList liste = new IsyRefList();
            bool bRetval = IsyReferenzlistenManager.GetInstance().load(liste, strTypeName);
            zuordnung = liste.Zuordnung;
            if (bNull)
                zuordnung.AddNull();
            bindingSource.DataSource = zuordnung;

            return (bRetval);
        }

        /// <summary>
        /// Designer constructor. It creates the three fixed root nodes in the order points, edges,
        /// polygons. Code throughout this class reaches them as Nodes[0], Nodes[1] and Nodes[2], so
        /// that order must stay the same.
        /// </summary>
        public UCGeometriedaten()
        {
            InitializeComponent();
            this.treeGeometriedaten.Nodes.Add(Resources.Punkte);
            this.treeGeometriedaten.Nodes.Add(Resources.Kanten);
            this.treeGeometriedaten.Nodes.Add(Resources.Polygone);
        }

        /// <summary>
        /// Builds the control and binds it straight away to the given entity, search callbacks and
        /// host form.
        /// </summary>
        public UCGeometriedaten(bool bEnabled, IsyAbwassertechnischeAnlageDO isyGeometrie, SearchDelegateImpl delegates,
            IIsyForm form)
        {
            InitializeComponent();
            InitGeometriedaten(bEnabled, isyGeometrie, delegates, form);
        }

        /// <summary>
        /// Binds the control to an entity; for a null entity it returns at once and changes
        /// nothing. Otherwise it fills the tree branches, binds and clears the four reference-list
        /// combos, hooks the binding-change handlers, sets the field state and stores the
        /// delegates. The field state comes from enableControls(bEnabled), which also depends on
        /// the m_bEnabled value already held.
        /// </summary>
        private void InitGeometriedaten(bool bEnabled, IsyAbwassertechnischeAnlageDO isyGeometrie,
            SearchDelegateImpl delegates, IIsyForm form)
        {
            if (isyGeometrie == null)
            {
                return;
            }

            this.m_isyGeometrie = isyGeometrie;

            // If the entity has no geometry yet, a new IsyGeometriedaten is attached and filled
            // from the database by entity id. After this block Geometriedaten is non-null, which
            // AddPunkte, AddKanten and AddPolygone rely on.
            if (null == this.m_isyGeometrie.Geometriedaten)
            {
                IsyGeometriedaten geomDaten = new IsyGeometriedaten();
                this.m_isyGeometrie.Geometriedaten = geomDaten;

                // ReadDb takes the owning system and the entity id; the cast throws if
                // EvdaniaSystem is not an ExtranSystem.
                m_isyGeometrie.Geometriedaten.ReadDb((ExtranSystem)this.m_isyGeometrie.EvdaniaSystem, this.m_isyGeometrie.Id);
            }

            // With false nothing is written to the database; only SetTabellenPunkt runs, copying
            // the first point's values to a node entity.
            GeometrieChanged(false);
            m_form = form;

            AddPunkte();
            AddKanten();
            AddPolygone();
            // The polygon type and the two accuracy lists get an empty choice (bNull true), the
            // point attribute list does not. Setting Text to null after each binding leaves the
            // combo empty until a node is selected.
            this.InitDataBinding("PunktattributAbwasserType", this.cRefListZuordnungListBindingSource_PunktattributAbwasser,
              out m_refList_PunktattributAbwasser, false);
            this.comboPunktattributAbwasser.Text = null;
            this.InitDataBinding("HoehenstufeType", this.cRefListZuordnungListBindingSource_Hoehengenauigkeitsstufe,
                out m_refList_Hoehengenauigkeitsstufe, true);
            this.comboHoehengenauigkeitsstufe.Text = null;
            this.InitDataBinding("LagestufeType", this.cRefListZuordnungListBindingSource_Lagegenauigkeitsstufe,
                out m_refList_Lagegenauigkeitsstufe, true);
            this.comboLagegenauigkeitsstufe.Text = null;
            this.InitDataBinding("PolygonartType", this.cRefListZuordnungListBindingSource_Polygonart,
                out m_refList_Polygonart, true);
            this.comboPolygonart.Text = null;

            // These handlers run whenever bindings are added to or removed from the two controls.
            // textRechtswert stands for the point bindings and comboPolygonart for the polygon
            // binding. AfterSelect clears that polygon binding and adds it again, which fires
            // collectionChangedPolygon.
            textRechtswert.DataBindings.CollectionChanged +=
                new System.ComponentModel.CollectionChangeEventHandler(this.collectionChangedPunkt);
            comboPolygonart.DataBindings.CollectionChanged +=
                new System.ComponentModel.CollectionChangeEventHandler(this.collectionChangedPolygon);

            // Nothing is selected yet, so the collectionChanged handlers take their clearing
            // branches.
            this.m_isyPunkt = null;
            this.m_isyPolygon = null;

            enableControls(bEnabled);

            m_delegateSearchPolyline = delegates.SearchGeomPolyline;
            m_delegateSearchKante = delegates.SearchGeomKante;
            m_delegateSearchPunkt = delegates.SearchGeomPunkt;
            m_delegateShowKante = delegates.ShowGeomKante;

            SetComboToolTip();
        }

        #region combobox-text

        /// <summary>
        /// Copies each combo's displayed text into its tooltip, so a long WertBedeutung can be read
        /// in full on hover. Any exception raised while doing this is caught and ignored.
        /// </summary>
        private void SetComboToolTip()
        {
            try
            {
                toolTip1.SetToolTip(comboPolygonart, comboPolygonart.Text);
                toolTip1.SetToolTip(comboPunktattributAbwasser, comboPunktattributAbwasser.Text);
                toolTip1.SetToolTip(comboHoehengenauigkeitsstufe, comboHoehengenauigkeitsstufe.Text);
                toolTip1.SetToolTip(comboLagegenauigkeitsstufe, comboLagegenauigkeitsstufe.Text);
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Rebinds the control to another entity. The children of all three roots are cleared
        /// before the null check, so a null entity leaves an empty tree. Missing geometry is loaded
        /// as in InitGeometriedaten, and the branches are rebuilt. The polygon handler runs before
        /// the point handler because it also clears the point fields; the point handler then fills
        /// them again if a point is still held.
        /// </summary>
        public void DataChanged(IsyAbwassertechnischeAnlageDO isyGeometrieNeu)
        {
            this.treeGeometriedaten.Nodes[0].Nodes.Clear();
            this.treeGeometriedaten.Nodes[1].Nodes.Clear();
            this.treeGeometriedaten.Nodes[2].Nodes.Clear();

            if (isyGeometrieNeu == null)
            {
                return;
            }

            this.m_isyGeometrie = isyGeometrieNeu;

            if (null == this.m_isyGeometrie.Geometriedaten)
            {
                IsyGeometriedaten geomDaten = new IsyGeometriedaten();
                this.m_isyGeometrie.Geometriedaten = geomDaten;

                m_isyGeometrie.Geometriedaten.ReadDb((ExtranSystem)this.m_isyGeometrie.EvdaniaSystem, this.m_isyGeometrie.Id);
            }

            AddPunkte();
            AddKanten();
            AddPolygone();
            collectionChangedPolygon(null, null);
            collectionChangedPunkt(null, null);

            SetComboToolTip();
        }

        /// <summary>
        /// Lists the entity's points under the first root, labelled Punkt 1, Punkt 2 and so on from
        /// the list position plus one. Punkt0Alt receives a new IsyGeomPunktDO built from the first
        /// point, but only while Punkt0Alt is still null, so later calls leave it alone.
        /// </summary>
        private void AddPunkte()
        {
            TreeNode node = this.treeGeometriedaten.Nodes[0];
            node.ContextMenuStrip = contextPunkte;

            if (null != this.m_isyGeometrie.Geometriedaten.Punkte)
            {
                if (this.m_isyGeometrie.Geometriedaten.Punkte.Count > 0 &&
                    this.m_isyGeometrie.Geometriedaten.Punkt0Alt == null)
                    this.m_isyGeometrie.Geometriedaten.Punkt0Alt =
                        new IsyGeomPunktDO(this.m_isyGeometrie.Geometriedaten.Punkte[0]);
                for (int n = 0; n < this.m_isyGeometrie.Geometriedaten.Punkte.Count; n++)
                {
                    IsyGeomPunktDO geomPunkt = this.m_isyGeometrie.Geometriedaten.Punkte[n];
                    this.AddPunkt(node, geomPunkt, Resources.Punkt + " " + (n + 1));
                }
            }
        }

        /// <summary>
        /// Lists the free edges under the second root. Unlike the point and polygon branches,
        /// Kante0Alt is reassigned on every call and refers to the first edge object itself, not to
        /// a new object built from it.
        /// </summary>
        private void AddKanten()
        {
            TreeNode node = this.treeGeometriedaten.Nodes[1];
            node.ContextMenuStrip = contextKanten;

            if (null != this.m_isyGeometrie.Geometriedaten.Kanten)
            {
                if (this.m_isyGeometrie.Geometriedaten.Kanten.Count > 0)
                    this.m_isyGeometrie.Geometriedaten.Kante0Alt = this.m_isyGeometrie.Geometriedaten.Kanten[0];
                foreach (IsyGeomKanteDO kante in this.m_isyGeometrie.Geometriedaten.Kanten)
                {
                    this.AddKante(node, kante);
                }
            }
        }

        /// <summary>
        /// Lists the polygons under the third root. Polygon0Alt is set once from the first polygon,
        /// under the same null rule as Punkt0Alt.
        /// </summary>
        private void AddPolygone()
        {
            TreeNode node = this.treeGeometriedaten.Nodes[2];
            node.ContextMenuStrip = contextPolygone;

            if (null != this.m_isyGeometrie.Geometriedaten.Polygone)
            {
                if (this.m_isyGeometrie.Geometriedaten.Polygone.Count > 0 &&
                    this.m_isyGeometrie.Geometriedaten.Polygon0Alt == null)
                    this.m_isyGeometrie.Geometriedaten.Polygon0Alt =
                        new IsyGeomPolygonDO(this.m_isyGeometrie.Geometriedaten.Polygone[0]);
                foreach (IsyGeomPolygonDO polygon in this.m_isyGeometrie.Geometriedaten.Polygone)
                {
                    this.AddPolygon(node, polygon);
                }
            }
        }

        /// <summary>
        /// Adds one polygon node, labelled from its Num plus one, puts its edges under it, and
        /// returns the new node so callers can select something inside it. Before each edge is
        /// added, any Start, Ende or Mitte that carries a Num is replaced by the polygon's point at
        /// that index. Edges and Punkte therefore share point objects, and a coordinate edited
        /// through one is seen through the other. For example, a Start with Num 2 becomes
        /// polygon.Punkte[2]; a Num past the end of the list throws.
        /// </summary>
        private TreeNode AddPolygon(TreeNode node, IsyGeomPolygonDO polygon)
        {
            polygon.CheckPunkte();

            TreeNode newPolygonNode = new TreeNode();

            newPolygonNode.Text = Resources.Polygon + " " + (polygon.Num + 1);
            newPolygonNode.Tag = polygon;

            node.Nodes.Add(newPolygonNode);

            newPolygonNode.ContextMenuStrip = contextPolygonePolygon;

            if (polygon.Kante != null)
            {
                foreach (IsyGeomKanteDO kante in polygon.Kante)
                {
                    if (kante.Start != null)
                    {
                        if (kante.Start.Num != null)
                            kante.Start = polygon.Punkte[(int)kante.Start.Num];
                    }

                    if (kante.Ende != null)
                    {
                        if (kante.Ende.Num != null)
                            kante.Ende = polygon.Punkte[(int)kante.Ende.Num];
                    }

                    if (kante.Mitte != null)
                    {
                        if (kante.Mitte.Num != null)
                            kante.Mitte = polygon.Punkte[(int)kante.Mitte.Num];
                    }

                    AddKante(newPolygonNode, kante);
                }
            }

            return newPolygonNode;
        }

        /// <summary>
        /// Adds one edge node with up to three point children in the order Start, Ende, Mitte,
        /// skipping null points. The menu depends on the parent: an edge directly under the second
        /// root gets contextKantenKante, an edge under a polygon gets contextPolyKante.
        /// punktLoeschenToolStripMenuItem_Click relies on the child order, treating child 0 as the
        /// Start.
        /// </summary>
        private void AddKante(TreeNode node, IsyGeomKanteDO kante)
        {
            TreeNode newKanteNode = new TreeNode();

            newKanteNode.Text = Resources.Kante + " " + (kante.Num + 1);
            newKanteNode.Tag = kante;

            node.Nodes.Add(newKanteNode);

            if (node == treeGeometriedaten.Nodes[1])
            {
                newKanteNode.ContextMenuStrip = contextKantenKante;
            }
            else
            {
                newKanteNode.ContextMenuStrip = contextPolyKante;
            }

            if (kante.Start != null)
            {
                this.AddPunkt(newKanteNode, kante.Start, Resources.Start);
            }

            if (kante.Ende != null)
            {
                this.AddPunkt(newKanteNode, kante.Ende, Resources.Ende);
            }

            if (kante.Mitte != null)
            {
                this.AddPunkt(newKanteNode, kante.Mitte, Resources.Mitte);
            }
        }

        /// <summary>
        /// Adds a point node labelled strName. A point directly under the first root gets the
        /// delete menu. A point whose parent is at level 2 gets contextPolyKantePunkt; that parent
        /// is a polygon's edge (root 0, polygon 1, edge 2). Points under a free edge have a level-1
        /// parent and get no menu. A null point still gets a node, marked as missing and with a
        /// null Tag.
        /// </summary>
        private void AddPunkt(TreeNode node, IsyGeomPunktDO punkt, string strName)
        {
            TreeNode newPunktNode = new TreeNode();
            if (node == treeGeometriedaten.Nodes[0])
            {
                newPunktNode.ContextMenuStrip = contextLoeschen;
            }
            else if (node.Level == 2)
            {
                newPunktNode.ContextMenuStrip = contextPolyKantePunkt;
            }

            if (null != punkt)
            {
                newPunktNode.Text = strName;
                newPunktNode.Tag = punkt;
            }
            else
            {
                newPunktNode.Text = strName + " (" + Resources.FehlenderPunkt + ")";
                newPunktNode.Tag = null;
            }

            node.Nodes.Add(newPunktNode);
        }

        /// <summary>
        /// Rebinds the detail area to the chosen node. First the polygon binding is removed, which
        /// fires collectionChangedPolygon and clears the fields. Then the held point and polygon
        /// are dropped, and every field is disabled and emptied. The exact runtime type of the Tag
        /// decides what follows: a point unlocks the point fields, a polygon gets its type binding
        /// back and shows its length, and an edge shows only its length. Root nodes have a null
        /// Tag, and a subclass of these types matches no branch, so in both cases the fields stay
        /// cleared.
        /// </summary>
        private void treeGeometriedaten_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.comboPolygonart.Text = null;
            comboPolygonart.DataBindings.Clear();

            IsyGeomPunktDO geomPunktOld = this.m_isyPunkt;
            this.m_isyPunkt = null;
            this.m_isyPolygon = null;

            enableControls(false);

            if (e.Node.Tag != null)
            {
                if (e.Node.Tag.GetType() == typeof(IsyGeomPunktDO))
                {
                    this.comboPunktattributAbwasser.Enabled = m_bEnabled;
                    this.comboHoehengenauigkeitsstufe.Enabled = m_bEnabled;
                    this.comboLagegenauigkeitsstufe.Enabled = m_bEnabled;

                    // When no point was held before, or the same point is chosen again, the source
                    // first gets a fresh blank point. The assignment below then replaces a
                    // different object; for any other previous point it switches directly.
                    if (null == geomPunktOld || geomPunktOld == (IsyGeomPunktDO)e.Node.Tag)
                    {
                        this.cPunktTypeBindingSource.DataSource = new IsyGeomPunktDO();
                    }

                    this.m_isyPunkt = (IsyGeomPunktDO)e.Node.Tag;
                    this.cPunktTypeBindingSource.DataSource = this.m_isyPunkt;

                    // enableControls(true) also unlocks the polygon type combo, so it is locked
                    // again at once: a selected point has no polygon type.
                    enableControls(true);
                    comboPolygonart.Enabled = false;
                }
                else if (e.Node.Tag.GetType() == typeof(IsyGeomPolygonDO))
                {
                    comboPolygonart.Enabled = m_bEnabled;
                    this.m_isyPolygon = (IsyGeomPolygonDO)e.Node.Tag;
                    this.cPolygonTypeBindingSource.DataSource = this.m_isyPolygon;
                    // This restores the binding removed at the top of the handler, so the polygon
                    // type combo is bound only while a polygon is selected.
                    comboPolygonart.DataBindings.Add(new Binding("SelectedValue", cPolygonTypeBindingSource, "Polygonart", true));

                    // The length text is the 2D length rounded to three places, followed by " / "
                    // and the 3D length when that is known. Lengths 12.34567 and 12.5 give "12.346
                    // / 12.5". With only a 3D length the text is " / 12.5", because
                    // enableControls(false) emptied the box before.
                    if (m_isyPolygon.Laenge2d != null)
                    {
                        textLaenge.Text = Math.Round(m_isyPolygon.Laenge2d.Value, 3).ToString();
                    }

                    if (m_isyPolygon.Laenge3d != null)
                    {
                        textLaenge.Text += " / " + Math.Round(m_isyPolygon.Laenge3d.Value, 3);
                    }


                }
                else if (e.Node.Tag.GetType() == typeof(IsyGeomKanteDO))
                {
                    var geomKante = (IsyGeomKanteDO)e.Node.Tag;

                    if (geomKante.Laenge2d != null)
                    {
                        textLaenge.Text = Math.Round(geomKante.Laenge2d.Value, 3).ToString();
                    }

                    if (geomKante.Laenge3d != null)
                    {
                        textLaenge.Text += " / " + Math.Round(geomKante.Laenge3d.Value, 3);
                    }

                }
            }
        }

        /// <summary>
        /// Each field is enabled only when both m_bEnabled and bEnable are true; with m_bEnabled
        /// false, even enableControls(true) keeps every field locked. Disabling also empties all
        /// fields including the length box, while enabling leaves their contents as they are.
        /// </summary>
        public void enableControls(bool bEnable)
        {
            this.comboPunktattributAbwasser.Enabled = this.m_bEnabled && bEnable;
            this.comboHoehengenauigkeitsstufe.Enabled = this.m_bEnabled && bEnable;
            this.comboLagegenauigkeitsstufe.Enabled = this.m_bEnabled && bEnable;
            this.comboPolygonart.Enabled = this.m_bEnabled && bEnable;
            this.textRechtswert.Enabled = this.m_bEnabled && bEnable;
            this.textHochwert.Enabled = this.m_bEnabled && bEnable;
            this.textPunkthoehe.Enabled = this.m_bEnabled && bEnable;
            this.buttonPunktSuchen.Enabled = this.m_bEnabled && bEnable;

            if (bEnable == false)
            {
                this.comboPunktattributAbwasser.Text = null;
                this.comboHoehengenauigkeitsstufe.Text = null;
                this.comboLagegenauigkeitsstufe.Text = null;
                this.textRechtswert.Text = null;
                this.textHochwert.Text = null;
                this.textPunkthoehe.Text = null;
                this.comboPolygonart.Text = null;
                this.textLaenge.Text = null;
            }
        }

        private void UCGeometriedaten_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When the host's current entity differs from the one shown, the control rebinds before
        /// any editing. The as-cast gives null for other entity types, and DataChanged then empties
        /// the tree.
        /// </summary>
        private void UCGeometriedaten_Enter(object sender, EventArgs e)
        {
            IsyAbwassertechnischeAnlageDO tmpGeometrie = this.CurrentEntity as IsyAbwassertechnischeAnlageDO;
            if (this.CurrentEntity != this.m_isyGeometrie)
            {
                this.DataChanged(tmpGeometrie);
            }
        }

        /// <summary>
        /// Binds the detail area to two fresh blank objects and locks the fields. It then selects
        /// the first point when GeoObjekttypStr is "P", and otherwise the first point under the
        /// first free edge, which binds the real object through AfterSelect. If such a node does
        /// not exist, the indexing throws and the exception is caught. The call still ends with a
        /// field refresh from whichever point is held.
        /// </summary>
        public void EnterMe()
        {
            this.m_isyPunkt = new IsyGeomPunktDO();
            this.m_isyPolygon = new IsyGeomPolygonDO();
            this.cPunktTypeBindingSource.DataSource = this.m_isyPunkt;
            this.cPolygonTypeBindingSource.DataSource = this.m_isyPolygon;

            enableControls(false);
            try
            {
                if (this.m_isyGeometrie.GeoObjekttypStr == "P")
                {
                    this.treeGeometriedaten.SelectedNode = this.treeGeometriedaten.Nodes[0].Nodes[0];
                }
                else
                {
                    this.treeGeometriedaten.SelectedNode = this.treeGeometriedaten.Nodes[1].Nodes[0].Nodes[0];
                }

                this.treeGeometriedaten.Focus();
            }
            catch (Exception es)
            {
            }

            collectionChangedPunkt(null, null);
        }

        /// <summary>
        /// Fills the point fields by hand from the held point. Coordinates use nullable ToString,
        /// so a null value gives an empty box. Each coded attribute is looked up in its reference
        /// list and its WertBedeutung is shown. A code not found in the list leaves the combo text
        /// as it was, while a null code clears it. Without a held point or a data source, all point
        /// fields are cleared.
        /// </summary>
        private void collectionChangedPunkt(Object sender, EventArgs e)
        {
            if ((cPunktTypeBindingSource.DataSource != null) && (this.m_isyPunkt != null))
            {
                this.textRechtswert.Text = this.m_isyPunkt.Rechtswert.ToString();
                this.textHochwert.Text = this.m_isyPunkt.Hochwert.ToString();
                this.textPunkthoehe.Text = this.m_isyPunkt.Punkthoehe.ToString();

                IsyRefListZuordnung eintrag = null;
                if (this.m_isyPunkt.PktattrAbw != null)
                {
                    eintrag = this.m_refList_PunktattributAbwasser.FindWert(this.m_isyPunkt.PktattrAbw);
                    if (null != eintrag)
                    {
                        this.comboPunktattributAbwasser.Text = eintrag.WertBedeutung;
                    }
                }
                else
                {
                    this.comboPunktattributAbwasser.Text = null;
                }

                if (null != this.m_isyPunkt.Hoehengenst)
                {
                    eintrag = this.m_refList_Hoehengenauigkeitsstufe.FindInt16Wert((Int16)this.m_isyPunkt.Hoehengenst);
                    if (null != eintrag)
                    {
                        this.comboHoehengenauigkeitsstufe.Text = eintrag.WertBedeutung;
                    }
                }
                else
                {
                    this.comboHoehengenauigkeitsstufe.Text = null;
                }

                if (null != this.m_isyPunkt.Lagegest)
                {
                    eintrag = this.m_refList_Lagegenauigkeitsstufe.FindInt16Wert((Int16)this.m_isyPunkt.Lagegest);
                    if (null != eintrag)
                    {
                        this.comboLagegenauigkeitsstufe.Text = eintrag.WertBedeutung;
                    }
                }
                else
                {
                    this.comboLagegenauigkeitsstufe.Text = null;
                }

            }
            else
            {
                this.textRechtswert.Text = null;
                this.textHochwert.Text = null;
                this.textPunkthoehe.Text = null;
                this.comboPunktattributAbwasser.Text = null;
                this.comboHoehengenauigkeitsstufe.Text = null;
                this.comboLagegenauigkeitsstufe.Text = null;
            }
        }

        /// <summary>
        /// Clears every point field and the polygon type first, since the detail area shows either
        /// a point or a polygon. It then shows the held polygon's Polygonart meaning when the code
        /// is found in the reference list.
        /// </summary>
        private void collectionChangedPolygon(Object sender, EventArgs e)
        {
            this.textRechtswert.Text = null;
            this.textHochwert.Text = null;
            this.textPunkthoehe.Text = null;
            this.comboPunktattributAbwasser.Text = null;
            this.comboHoehengenauigkeitsstufe.Text = null;
            this.comboLagegenauigkeitsstufe.Text = null;
            this.comboPolygonart.Text = null;

            if ((cPolygonTypeBindingSource.DataSource != null) && (this.m_isyPolygon != null))
            {
                IsyRefListZuordnung eintrag = null;

                if (null != this.m_isyPolygon.Polygonart)
                {
                    eintrag = this.m_refList_Polygonart.FindInt16Wert((Int16)this.m_isyPolygon.Polygonart);
                    if (null != eintrag)
                    {
                        this.comboPolygonart.Text = eintrag.WertBedeutung;
                    }
                }
            }
        }

        /// <summary>
        /// Works on m_isyPunkt, which is set while a point node is selected. Only the two
        /// coordinates and the two accuracy levels are taken from the found point; Punkthoehe and
        /// PktattrAbw stay as they were.
        /// </summary>
        private void buttonPunktSuchen_Click(object sender, EventArgs e)
        {
            if (!m_bEnabled)
            {
                return;
            }

            // A successful search copies the found coordinates into the selected point, so the
            // list entry and the node tag keep the same object. The fields are then refreshed
            // and the change is written.
            IsyGeomPunktDO gefundenerPunkt = null;
            if (this.m_delegateSearchPunkt(this.ParentForm, out gefundenerPunkt))
            {
                this.m_isyPunkt.Rechtswert = gefundenerPunkt.Rechtswert;
                this.m_isyPunkt.Hochwert = gefundenerPunkt.Hochwert;
                this.m_isyPunkt.Lagegest = gefundenerPunkt.Lagegest;
                this.m_isyPunkt.Hoehengenst = gefundenerPunkt.Hoehengenst;
                this.collectionChangedPunkt(sender, e);
                GeometrieChanged(true);
            }

            // Focus returns to this control after the host's search.
            this.Focus();
        }

        /// <summary>
        /// Appends a picked point to the entity's point list, creating the list if needed, and sets
        /// its attribute code to "NN". The label uses the new count, so with two existing points
        /// the new node is Punkt 3, which matches AddPunkte's numbering. Selecting the new last
        /// node binds it to the fields.
        /// </summary>
        private void contextPunkteMenuItem1_Click(object sender, EventArgs e)
        {
            if (!m_bEnabled)
            {
                return;
            }

            IsyGeomPunktDO geomPunkt = null;

            if (this.m_delegateSearchPunkt(this.ParentForm, out geomPunkt))
            {
                if (this.m_isyGeometrie.Geometriedaten.Punkte == null)
                    this.m_isyGeometrie.Geometriedaten.Punkte = new List<IsyGeomPunktDO>();

                geomPunkt.PktattrAbw = "NN";
                this.m_isyGeometrie.Geometriedaten.Punkte.Add(geomPunkt);
                GeometrieChanged(true);
                AddPunkt(treeGeometriedaten.Nodes[0], geomPunkt,
                   Resources.Punkt + " " + this.m_isyGeometrie.Geometriedaten.Punkte.Count);
                treeGeometriedaten.SelectedNode = treeGeometriedaten.Nodes[0].LastNode;
                collectionChangedPunkt(sender, e);
            }

            this.Focus();
        }

        /// <summary>
        /// Adds an empty free edge with new blank Start and Ende points, without asking the host,
        /// and selects its node. The blank points can then be selected and edited in the point
        /// fields.
        /// </summary>
        private void contextKantenItem1_Click(object sender, EventArgs e)
        {
            if (!m_bEnabled)
            {
                return;
            }

            IsyGeomKanteDO geomKante = new IsyGeomKanteDO();
            geomKante.Start = new IsyGeomPunktDO();
            geomKante.Ende = new IsyGeomPunktDO();
            if (this.m_isyGeometrie.Geometriedaten.Kanten == null)
                this.m_isyGeometrie.Geometriedaten.Kanten = new List<IsyGeomKanteDO>();
            this.m_isyGeometrie.Geometriedaten.Kanten.Add(geomKante);
            GeometrieChanged(true);
            AddKante(treeGeometriedaten.Nodes[1], geomKante);
            treeGeometriedaten.SelectedNode = treeGeometriedaten.Nodes[1].LastNode;
        }

        /// <summary>
        /// Asks the host for an edge through the two-argument search and appends it to the free
        /// edges. If there are no free edges yet but polygons exist, a hint is shown first; the
        /// search still runs after the hint.
        /// </summary>
        private void contextKantenItem2_Click(object sender, EventArgs e)
        {
            if (!m_bEnabled)
            {
                return;
            }

            IsyGeomKanteDO geomKante = null;
            if (this.m_isyGeometrie.Geometriedaten.Kanten == null)
                this.m_isyGeometrie.Geometriedaten.Kanten = new List<IsyGeomKanteDO>();

            if (this.m_isyGeometrie.Geometriedaten.Kanten.Count == 0 &&
                this.m_isyGeometrie.Geometriedaten.Polygone != null &&
                this.m_isyGeometrie.Geometriedaten.Polygone.Count > 0)
            {
                System.Windows.Forms.MessageBox.Show(Resources.UCGeometriedatenHinweisKante);
            }

            if (this.m_delegateSearchKante(this.ParentForm, out geomKante))
            {
                this.m_isyGeometrie.Geometriedaten.Kanten.Add(geomKante);
                GeometrieChanged(true);
                AddKante(treeGeometriedaten.Nodes[1], geomKante);
                treeGeometriedaten.SelectedNode = treeGeometriedaten.Nodes[1].LastNode;
            }

            this.Focus();
        }

        /// <summary>
        /// Deletes the selected point, free edge or polygon from its data list and its branch. For
        /// points and polygons it removes the held m_isyPunkt or m_isyPolygon, which AfterSelect
        /// set from this same node. The selection moves to the root before the node is removed, so
        /// AfterSelect runs on a null Tag and clears the fields. Labels of the remaining points
        /// keep their numbers until the next rebuild.
        /// </summary>
        private void löschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!m_bEnabled)
            {
                return;
            }

            TreeNode node = this.treeGeometriedaten.SelectedNode;

            if (node.Tag.GetType() == typeof(IsyGeomPunktDO))
            {
                this.m_isyGeometrie.Geometriedaten.Punkte.Remove(this.m_isyPunkt);
                GeometrieChanged(true);
                treeGeometriedaten.SelectedNode = treeGeometriedaten.Nodes[0];
                treeGeometriedaten.Nodes[0].Nodes.Remove(node);
            }
            else if (node.Tag.GetType() == typeof(IsyGeomKanteDO))
            {
                this.m_isyGeometrie.Geometriedaten.Kanten.Remove((IsyGeomKanteDO)node.Tag);
                GeometrieChanged(true);
                treeGeometriedaten.SelectedNode = treeGeometriedaten.Nodes[1];
                treeGeometriedaten.Nodes[1].Nodes.Remove(node);
            }
            else if (node.Tag.GetType() == typeof(IsyGeomPolygonDO))
            {
                this.m_isyGeometrie.Geometriedaten.Polygone.Remove(this.m_isyPolygon);
                GeometrieChanged(true);
                treeGeometriedaten.SelectedNode = treeGeometriedaten.Nodes[2];
                treeGeometriedaten.Nodes[2].Nodes.Remove(node);
            }
        }

        /// <summary>
        /// Same flow as contextKantenItem2_Click, except that 1 is passed as the third argument of
        /// the edge search.
        /// </summary>
        private void linieAusZeichnungToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!m_bEnabled)
            {
                return;
            }

            IsyGeomKanteDO geomKante = null;

            if (this.m_isyGeometrie.Geometriedaten.Kanten == null)
                this.m_isyGeometrie.Geometriedaten.Kanten = new List<IsyGeomKanteDO>();

            if (this.m_isyGeometrie.Geometriedaten.Kanten.Count == 0 &&
                this.m_isyGeometrie.Geometriedaten.Polygone != null &&
                this.m_isyGeometrie.Geometriedaten.Polygone.Count > 0)
            {
                System.Windows.Forms.MessageBox.Show(Resources.UCGeometriedatenHinweisKante);
            }

            if (this.m_delegateSearchKante(this.ParentForm, out geomKante, 1))
            {
                this.m_isyGeometrie.Geometriedaten.Kanten.Add(geomKante);
                GeometrieChanged(true);
                AddKante(treeGeometriedaten.Nodes[1], geomKante);
                treeGeometriedaten.SelectedNode = treeGeometriedaten.Nodes[1].LastNode;
            }

            this.Focus();
        }

        /// <summary>
        /// Same flow with 0 as the third search argument. Here the change is reported through the
        /// host form's GeometrieChanged, not through this control's method.
        /// </summary>
        private void punkteAusZeichnungToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!m_bEnabled)
            {
                return;
            }

            IsyGeomKanteDO geomKante = null;

            if (this.m_isyGeometrie.Geometriedaten.Kanten == null)
                this.m_isyGeometrie.Geometriedaten.Kanten = new List<IsyGeomKanteDO>();

            if (this.m_isyGeometrie.Geometriedaten.Kanten.Count == 0 &&
                this.m_isyGeometrie.Geometriedaten.Polygone != null &&
                this.m_isyGeometrie.Geometriedaten.Polygone.Count > 0)
            {
                System.Windows.Forms.MessageBox.Show(Resources.UCGeometriedatenHinweisKante);
            }

            if (this.m_delegateSearchKante(this.ParentForm, out geomKante, 0))
            {
                this.m_isyGeometrie.Geometriedaten.Kanten.Add(geomKante);
                m_form.GeometrieChanged(true);
                AddKante(treeGeometriedaten.Nodes[1], geomKante);
                treeGeometriedaten.SelectedNode = treeGeometriedaten.Nodes[1].LastNode;
            }

            this.Focus();
        }

        /// <summary>
        /// Same flow with 2 as the third search argument.
        /// </summary>
        private void kreisbogenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!m_bEnabled)
            {
                return;
            }

            IsyGeomKanteDO geomKante = null;

            if (this.m_isyGeometrie.Geometriedaten.Kanten == null)
                this.m_isyGeometrie.Geometriedaten.Kanten = new List<IsyGeomKanteDO>();

            if (this.m_isyGeometrie.Geometriedaten.Kanten.Count == 0 &&
                this.m_isyGeometrie.Geometriedaten.Polygone != null &&
                this.m_isyGeometrie.Geometriedaten.Polygone.Count > 0)
            {
                System.Windows.Forms.MessageBox.Show(Resources.UCGeometriedatenHinweisKante);
            }

            if (this.m_delegateSearchKante(this.ParentForm, out geomKante, 2))
            {
                this.m_isyGeometrie.Geometriedaten.Kanten.Add(geomKante);
                GeometrieChanged(true);
                AddKante(treeGeometriedaten.Nodes[1], geomKante);
                treeGeometriedaten.SelectedNode = treeGeometriedaten.Nodes[1].LastNode;
            }

            this.Focus();
        }

        /// <summary>
        /// Maps the entity's GipsNo to a Gips7Classes value and asks the host for a polyline of
        /// that class. If the mapping gives null, no search runs and nothing is added. A found
        /// polygon is appended, with the list created if needed, and its node is added last under
        /// the polygon root and selected.
        /// </summary>
        private void polygonHinzufuegenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bIsContained = false;

            if (!m_bEnabled)
            {
                return;
            }

            IsyGeomPolygonDO geomPolygon = null;

            var IsyObj = m_isyGeometrie;
            Gips.Interface.Gips7Classes? targetGipsClass = GipsObjekttyp.ToGips7Classes(IsyObj.GipsNo);
            if (targetGipsClass != null)
            {
                bIsContained = m_delegateSearchPolyline(this.ParentForm, out geomPolygon, (Gips7Classes)targetGipsClass);
            }

            if (bIsContained)
            {
                if (this.m_isyGeometrie.Geometriedaten.Polygone == null)
                    this.m_isyGeometrie.Geometriedaten.Polygone = new List<IsyGeomPolygonDO>();
                this.m_isyGeometrie.Geometriedaten.Polygone.Add(geomPolygon);
                GeometrieChanged(true);
                AddPolygon(treeGeometriedaten.Nodes[2], geomPolygon);
                treeGeometriedaten.SelectedNode = treeGeometriedaten.Nodes[2].LastNode;
            }
            this.Focus();
        }

        /// <summary>
        /// Passes the selected edge to the host's show callback without checking m_bEnabled. If the
        /// Tag is not an edge, the cast throws and the exception message is shown.
        /// </summary>
        private void zeigenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                IsyGeomKanteDO kante = (IsyGeomKanteDO)treeGeometriedaten.SelectedNode.Tag;
                this.m_delegateShowKante(this.ParentForm, kante);
            }
            catch (Exception es)
            {
                System.Windows.Forms.MessageBox.Show(es.Message);
            }
        }

        /// <summary>
        /// Removes an edge from a polygon, but only the first or the last one, so the remaining
        /// edges still form one unbroken sequence; an inner edge gets a hint instead. The edge's
        /// Num must equal its list index for RemoveAt to hit it, and a missing Num throws into the
        /// catch. After removal, each remaining edge's Num is reset to its index; removing edge 0
        /// of three turns Nums 1 and 2 into 0 and 1.
        /// </summary>
        private void loeschenToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!m_bEnabled)
            {
                return;
            }

            try
            {
                TreeNode node = treeGeometriedaten.SelectedNode;
                int kantenNr = ((IsyGeomKanteDO)node.Tag).Num.Value;
                IsyGeomPolygonDO polygon = (IsyGeomPolygonDO)treeGeometriedaten.SelectedNode.Parent.Tag;
                TreeNode polygonNode = treeGeometriedaten.SelectedNode.Parent;
                if (kantenNr == 0 || kantenNr == polygon.Kante.Count - 1)
                {
                    polygonNode.Nodes.Remove(node);
                    polygon.Kante.RemoveAt(kantenNr);
                    for (Byte n = 0; n < polygon.Kante.Count; n++)
                        polygon.Kante[(int)n].Num = (Int16)n;
                    treeGeometriedaten.SelectedNode = polygonNode;
                    GeometrieChanged(true);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Resources.UCGeometriedatenHinweisInnereKante);
                }
            }
            catch (Exception es)
            {
                System.Windows.Forms.MessageBox.Show(es.Message);
            }
        }

        /// <summary>
        /// Inserts the picked point into the polygon's point list directly after the point at the
        /// selected edge's Num. With Num 1, the new point goes to index 2 and later points shift up
        /// by one. The attribute code depends on whether the parent form is an FrmIsyLeitung. The
        /// edges are then regenerated by createKanten and the polygon node is rebuilt. Nothing
        /// changes unless CheckPunkte returns true.
        /// </summary>
        private void punktEinfuegenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!m_bEnabled)
            {
                return;
            }

            try
            {
                if (treeGeometriedaten.SelectedNode.Tag.GetType() != typeof(IsyGeomKanteDO))
                {
                    System.Windows.Forms.MessageBox.Show(Resources.UCGeometriedatenBitteKanteAuswaehlen);
                    return;
                }

                IsyGeomKanteDO kante = (IsyGeomKanteDO)treeGeometriedaten.SelectedNode.Tag;
                IsyGeomPunktDO punkt = new IsyGeomPunktDO();
                punkt = kante.Start.Mitte(kante.Ende);

                if (m_delegateSearchPunkt(this.ParentForm, out punkt))
                {
                    int kantenNr = ((IsyGeomKanteDO)treeGeometriedaten.SelectedNode.Tag).Num.Value;
                    IsyGeomPolygonDO polygon = (IsyGeomPolygonDO)treeGeometriedaten.SelectedNode.Parent.Tag;
                    TreeNode polygonNode = treeGeometriedaten.SelectedNode.Parent;
                    if (polygon.CheckPunkte())
                    {
                        if (this.ParentForm is FrmIsyLeitung)
                        {
                            punkt.PktattrAbw = "LHP";
                        }
                        else
                        {
                            punkt.PktattrAbw = "AP";
                        }

                        polygon.Punkte.Insert(kantenNr + 1, punkt);
                        polygon.createKanten();
                        // The old node is removed before AddPolygon adds the rebuilt one at the
                        // end of the branch, so each polygon keeps exactly one node; its position
                        // in the branch can change.
                        polygonNode.Remove();
                        var eintrag = AddPolygon(this.treeGeometriedaten.Nodes[2], polygon);
                        // Child kantenNr+1 of the rebuilt polygon node is the edge that starts at the
                        // new point. Its first child is that Start point, so the new point ends up
                        // selected.
                        treeGeometriedaten.SelectedNode = eintrag.Nodes[kantenNr + 1].Nodes[0];
                        GeometrieChanged(true);
                    }
                }
            }
            catch (Exception es)
            {
                System.Windows.Forms.MessageBox.Show(es.Message);
            }
        }

        /// <summary>
        /// Deletes a polygon point chosen under one of its edges. The list index follows from the
        /// edge's Num n: the edge's first child (its Start) is point n, and any later child is
        /// point n + 1, so the Ende of edge 2 is point 3. Polygons with fewer than three points are
        /// left unchanged, so at least two points remain. After removal, the edges are regenerated
        /// and the polygon node is rebuilt at the end of the branch.
        /// </summary>
        private void punktLoeschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!m_bEnabled)
            {
                return;
            }

            try
            {
                TreeNode selectedNode = treeGeometriedaten.SelectedNode;
                TreeNode parentPolygon = treeGeometriedaten.SelectedNode.Parent.Parent;

                int index = -1;
                if (selectedNode == selectedNode.Parent.Nodes[0])
                {
                    index = ((IsyGeomKanteDO)selectedNode.Parent.Tag).Num.Value;
                }
                else
                {
                    index = ((IsyGeomKanteDO)selectedNode.Parent.Tag).Num.Value + 1;
                }

                IsyGeomPolygonDO polygon = (IsyGeomPolygonDO)selectedNode.Parent.Parent.Tag;
                if (polygon.CheckPunkte())
                {
                    if (polygon.Punkte.Count < 3)
                    {
                        return;
                    }

                    polygon.Punkte.RemoveAt(index);
                    polygon.createKanten();
                    parentPolygon.Remove();
                    var eintrag = AddPolygon(this.treeGeometriedaten.Nodes[2], polygon);
                    GeometrieChanged(true);
                }
            }
            catch (Exception es)
            {
                System.Windows.Forms.MessageBox.Show(es.Message);
            }
        }

        /// <summary>
        /// Removes the held polygon, set when its node was selected, from the list. The selection
        /// moves to the polygon root before the node is removed, so the fields are cleared first.
        /// </summary>
        private void loeschenToolStripMenuItem_Polygon_Click(object sender, EventArgs e)
        {
            if (!m_bEnabled)
            {
                return;
            }

            this.m_isyGeometrie.Geometriedaten.Polygone.Remove(this.m_isyPolygon);
            GeometrieChanged(true);
            TreeNode node = treeGeometriedaten.SelectedNode;
            treeGeometriedaten.SelectedNode = treeGeometriedaten.Nodes[2];
            treeGeometriedaten.Nodes[2].Nodes.Remove(node);
        }

        /// <summary>
        /// Puts the picked point in front of the polygon's first point, with the same attribute
        /// code rule as punktEinfuegenToolStripMenuItem_Click. It then regenerates the edges and
        /// rebuilds the node. Reading Kante[0] needs at least one edge; with none it throws and the
        /// message is shown.
        /// </summary>
        private void amAnfangToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!m_bEnabled)
            {
                return;
            }

            try
            {
                TreeNode potentialNode = treeGeometriedaten.SelectedNode;
                IsyGeomPolygonDO polygon = (IsyGeomPolygonDO)treeGeometriedaten.SelectedNode.Tag;
                IsyGeomPunktDO punkt = new IsyGeomPunktDO(polygon.Kante[0].Start);
                if (m_delegateSearchPunkt(this.ParentForm, out punkt))
                {
                    if (polygon.CheckPunkte())
                    {
                        if (this.ParentForm is FrmIsyLeitung)
                        {
                            punkt.PktattrAbw = "LHP";
                        }
                        else
                        {
                            punkt.PktattrAbw = "AP";
                        }

                        polygon.Punkte.Insert(0, punkt);
                        polygon.createKanten();
                        potentialNode.Remove();
                        AddPolygon(treeGeometriedaten.Nodes[2], polygon);
                        GeometrieChanged(true);
                    }
                }
            }
            catch (Exception es)
            {
                System.Windows.Forms.MessageBox.Show(es.Message);
            }
        }

        /// <summary>
        /// Mirror of amAnfangToolStripMenuItem_Click that appends the point after the last point.
        /// It reads the last edge's Ende, so it also needs at least one edge.
        /// </summary>
        private void amEndeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!m_bEnabled)
            {
                return;
            }

            try
            {
                TreeNode node = treeGeometriedaten.SelectedNode;
                IsyGeomPolygonDO polygon = (IsyGeomPolygonDO)treeGeometriedaten.SelectedNode.Tag;
                IsyGeomPunktDO punkt = new IsyGeomPunktDO(polygon.Kante[polygon.Kante.Count - 1].Ende);
                if (m_delegateSearchPunkt(this.ParentForm, out punkt))
                {
                    if (polygon.CheckPunkte())
                    {
                        if (this.ParentForm is FrmIsyLeitung)
                        {
                            punkt.PktattrAbw = "LHP";
                        }
                        else
                        {
                            punkt.PktattrAbw = "AP";
                        }

                        polygon.Punkte.Add(punkt);
                        polygon.createKanten();
                        node.Remove();
                        AddPolygon(treeGeometriedaten.Nodes[2], polygon);
                        GeometrieChanged(true);
                    }
                }
            }
            catch (Exception es)
            {
                System.Windows.Forms.MessageBox.Show(es.Message);
            }
        }

        /// <summary>
        /// Turns field text into a coordinate. Null or empty text gives null, which clears the
        /// value, and text that does not parse keeps the old value. double.TryParse uses the
        /// current culture, so the decimal separator follows the user's settings; "abc" returns old
        /// unchanged.
        /// </summary>
        private double? Parse(string text, double? old)
        {
            double newValue = 0d;
            if (text == null || text == string.Empty)
                return null;
            if (double.TryParse(text, out newValue))
                return newValue;
            else
                return old;
        }

        /// <summary>
        /// These leave handlers write the edited value back to the held point and report a change
        /// each time the box loses focus, even if the value did not change, so the geometry is
        /// written to the database on every leave.
        /// </summary>
        private void textRechts_Leave(object sender, EventArgs e)
        {
            m_isyPunkt.Rechtswert = Parse(textRechtswert.Text, m_isyPunkt.Rechtswert);
            GeometrieChanged(true);
        }

        private void textHoch_Leave(object sender, EventArgs e)
        {
            m_isyPunkt.Hochwert = Parse(textHochwert.Text, m_isyPunkt.Hochwert);
            GeometrieChanged(true);
        }

        private void textHoehe_Leave(object sender, EventArgs e)
        {
            m_isyPunkt.Punkthoehe = Parse(textPunkthoehe.Text, m_isyPunkt.Punkthoehe);
            GeometrieChanged(true);
        }

        private void comboPunktattributAbwasser_Leave(object sender, EventArgs e)
        {
        }

        private void treeGeometriedaten_NodeMouseHover(object sender, TreeNodeMouseHoverEventArgs e)
        {
            m_hoverNode = e.Node;
        }

        /// <summary>
        /// Like the other Opening handlers below, it selects the hovered node, so AfterSelect binds
        /// that node before a menu item runs.
        /// </summary>
        private void contextKanten_Opening(object sender, CancelEventArgs e)
        {
            treeGeometriedaten.SelectedNode = m_hoverNode;
        }

        private void contextLoeschen_Opening(object sender, CancelEventArgs e)
        {
            treeGeometriedaten.SelectedNode = m_hoverNode;
        }

        private void contextPunkte_Opening(object sender, CancelEventArgs e)
        {
            treeGeometriedaten.SelectedNode = m_hoverNode;
        }

        private void contextPolygone_Opening(object sender, CancelEventArgs e)
        {
            treeGeometriedaten.SelectedNode = m_hoverNode;
        }

        private void contextPolyKante_Opening(object sender, CancelEventArgs e)
        {
            treeGeometriedaten.SelectedNode = m_hoverNode;
        }

        private void contextPolyKantePunkt_Opening(object sender, CancelEventArgs e)
        {
            treeGeometriedaten.SelectedNode = m_hoverNode;
        }

        private void contextPolygonePolygon_Opening(object sender, CancelEventArgs e)
        {
            treeGeometriedaten.SelectedNode = m_hoverNode;
        }

        private void contextKantenKante_Opening(object sender, CancelEventArgs e)
        {
            treeGeometriedaten.SelectedNode = m_hoverNode;
        }

        /// <summary>
        /// For a free edge: builds a new three-point polygon from the edge's Start, the picked
        /// point and the edge's Ende, generates its edges and adds it to the polygon list. The free
        /// edge stays in the edge list, and its Start and Ende objects are now shared with the new
        /// polygon.
        /// </summary>
        private void punktEinfügenInKanteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!m_bEnabled)
            {
                return;
            }

            try
            {
                if (treeGeometriedaten.SelectedNode.Tag.GetType() != typeof(IsyGeomKanteDO))
                {
                    System.Windows.Forms.MessageBox.Show(Resources.UCGeometriedatenBitteKanteAuswaehlen);
                    return;
                }

                IsyGeomKanteDO kante = (IsyGeomKanteDO)treeGeometriedaten.SelectedNode.Tag;
                IsyGeomPunktDO punkt = new IsyGeomPunktDO();
                punkt = kante.Start.Mitte(kante.Ende);

                if (m_delegateSearchPunkt(this.ParentForm, out punkt))
                {
                    IsyGeomPolygonDO polygon = new IsyGeomPolygonDO();

                    if (this.ParentForm is FrmIsyLeitung)
                    {
                        punkt.PktattrAbw = "LHP";
                    }
                    else
                    {
                        punkt.PktattrAbw = "AP";
                    }

                    polygon.Punkte = new List<IsyGeomPunktDO>();
                    polygon.Punkte.Add(kante.Start);
                    polygon.Punkte.Add(punkt);
                    polygon.Punkte.Add(kante.Ende);
                    polygon.createKanten();
                    if (this.m_isyGeometrie.Geometriedaten.Polygone == null)
                        this.m_isyGeometrie.Geometriedaten.Polygone = new List<IsyGeomPolygonDO>();
                    this.m_isyGeometrie.Geometriedaten.Polygone.Add(polygon);
                    GeometrieChanged(true);
                    AddPolygon(this.treeGeometriedaten.Nodes[2], polygon);

                    // The new polygon node is the last child of the polygon root, so its index is
                    // Count - 1.
                    int id = treeGeometriedaten.Nodes[2].Nodes.Count - 1;
                    treeGeometriedaten.SelectedNode = treeGeometriedaten.Nodes[2].Nodes[id];
                }
            }
            catch (Exception es)
            {
                System.Windows.Forms.MessageBox.Show(es.Message);
            }
        }

        /// <summary>
        /// Clicking the control's own context menu asks the host to refresh its drawing, passing
        /// false.
        /// </summary>
        private void contextUCGeometriedaten_MouseClick(object sender, MouseEventArgs e)
        {
            m_form.AktualisiereZeichnung(false);
        }

        #endregion

        #region IEvdaniaUserControl Members

        /// <summary>
        /// Called by the host to attach the record source. It hooks DataSourceCurrentChanged, so
        /// moving to another record rebinds the tree, and then binds to the current entity with the
        /// parent form's search delegates. Removing the handler before adding it stops a repeated
        /// call from subscribing twice. The parent form must implement IIsyForm; otherwise the
        /// as-cast gives null and reading SearchDelegates throws.
        /// </summary>
        void IEvdaniaUserControl.SetDataBinding(BindingSource dataSource, Type t, ToolTip tt, ErrorProvider errorProv,
            ErrorProvider warningProv)
        {
            _DataSource = dataSource;
            if (_DataSource != null)
                _DataSource.CurrentChanged -= new System.EventHandler(DataSourceCurrentChanged);
            _DataSource.CurrentChanged += new EventHandler(DataSourceCurrentChanged);

            InitGeometriedaten(m_bEnabled, CurrentEntity as IsyAbwassertechnischeAnlageDO, (ParentForm as IIsyForm).SearchDelegates, ParentForm as IIsyForm);
        }

        /// <summary>
        /// The bound source moved to another record, so the control rebinds to the new current
        /// entity.
        /// </summary>
        private void DataSourceCurrentChanged(object sender, EventArgs e)
        {
            this.DataChanged(this.CurrentEntity as IsyAbwassertechnischeAnlageDO);
        }

#pragma warning disable 67

        event ShowHEDialogEventHandler IEvdaniaUserControl.ShowHEDialog
        {
            add { }
            remove { }
        }

#pragma warning restore 67

        /// <summary>
        /// Changing this value does not update the fields by itself; they follow it the next time
        /// enableControls runs.
        /// </summary>
        bool IEvdaniaUserControl.Enabled
        {
            get
            {
                return m_bEnabled;
            }
            set
            {
                m_bEnabled = value;
            }
        }

        /// <summary>
        /// This control reports no errors or warnings, so both providers return null.
        /// </summary>
        ErrorProvider IEvdaniaUserControl.ErrorProvider
        {
            get { return null; }
        }

        ErrorProvider IEvdaniaUserControl.WarningProvider
        {
            get { return null; }
        }

        void IEvdaniaUserControl.SetErrorProvider()
        {
        }

        /// <summary>
        /// Empties all three branches but keeps the root nodes, and leaves the bound entity and
        /// detail fields as they are.
        /// </summary>
        void IEvdaniaUserControl.SetNull()
        {
            treeGeometriedaten.Nodes[0].Nodes.Clear();
            treeGeometriedaten.Nodes[1].Nodes.Clear();
            treeGeometriedaten.Nodes[2].Nodes.Clear();
        }

        #endregion

        /// <summary>
        /// Verbreitert die geöffnete Combobox abhängig vom längsten Wert, wenn dieser breiter als die Spalte in der gezeigt wird.
        /// wird bei einzelnen Comboboxen, der Geometrieeingabe, aufgerufen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboDropDown(object sender, EventArgs e)
        {
            ComboBox senderComboBox = sender as ComboBox;
            if (senderComboBox == null)
                return;

            // Every item is cast to IsyRefListZuordnung and measured in the control's font. A
            // widest entry of 180 pixels gives a drop-down 197 wide.
            int width = 0;
            foreach (IsyRefListZuordnung item in senderComboBox.Items)
            {
                Size s = TextRenderer.MeasureText(item.WertBedeutung, this.Font);
                if (s.Width > width)
                    width =s.Width;
            }
            senderComboBox.DropDownWidth = width + 17; // 17=Scrollball-Breite
        }

        /// <summary>
        /// Keeps the tooltip in step with a new selection, as SetComboToolTip does when binding.
        /// </summary>
        private void comboSelectedIndexChanged(object sender, EventArgs e)
        {
            var box = sender as ComboBox;
            if (box == null)
                return;
            toolTip1.SetToolTip(box, box.Text);
        }

        /// <summary>
        /// Bei Veränderungen in der Geometrie hier true aufrufen
        /// </summary>
        /// <param name="bChanged"></param>
        private void GeometrieChanged(bool bChanged)
        {
            // For a change, it works on CurrentEntity, not m_isyGeometrie. It writes that entity's
            // geometry to the database, calls SetGeometry and marks the entity modified. It then
            // updates a node entity's coordinates and sets GipsObjectExt_Redraw to true and back
            // to false. That flag therefore passes through true but ends as false. Without a
            // change, only SetTabellenPunkt runs.
            if (bChanged)
            {
                IsyAbwassertechnischeAnlageDO geometrieUCDO = CurrentEntity as IsyAbwassertechnischeAnlageDO;
                if (geometrieUCDO != null)
                {
                    geometrieUCDO.Geometriedaten.WriteDb((ExtranSystem)CurrentEntity.EvdaniaSystem, CurrentEntity.Id);
                    geometrieUCDO.SetGeometry();
                }

                CurrentEntity.SetModified();

                SetTabellenPunkt();

                if (this.CurrentEntity is IGipsObjectExt)
                {
                    (this.CurrentEntity as IGipsObjectExt).GipsObjectExt_Redraw = true;
                    (this.CurrentEntity as IGipsObjectExt).GipsObjectExt_Redraw = false;
                }
            }
            else
                SetTabellenPunkt();
        }

        /// <summary>
        /// For node entities only: copies the first geometry point's Rechtswert, Hochwert and
        /// Punkthoehe into the entity through SetCoordinates. Entities without points keep their
        /// coordinates.
        /// </summary>
        private void SetTabellenPunkt()
        {
            IsyStammKnotenTypeDO knoten = CurrentEntity as IsyStammKnotenTypeDO;
            if (knoten != null && knoten.Geometriedaten != null &&
                knoten.Geometriedaten.Punkte != null && knoten.Geometriedaten.Punkte.Count > 0)
                knoten.SetCoordinates(knoten.Geometriedaten.Punkte[0].Rechtswert,
                    knoten.Geometriedaten.Punkte[0].Hochwert, knoten.Geometriedaten.Punkte[0].Punkthoehe);
        }

        /// <summary>
        /// On leaving the control, a line entity recalculates its length with SetLaenge, so edits
        /// made here show up in it.
        /// </summary>
        private void UCGeometriedaten_Leave(object sender, EventArgs e)
        {
            if (this.CurrentEntity is IsyLeitungDO)
                (this.CurrentEntity as IsyLeitungDO).SetLaenge();
        }
    }
}

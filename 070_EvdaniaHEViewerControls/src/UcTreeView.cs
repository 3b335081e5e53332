/*
 * Shows each opened database as a root node of a tree and turns mouse actions on its nodes into
 * calls on IViewerManager and on the node's IDatenbankManager. AddDBNodeToTreeView adds and labels
 * a root and stores the manager in a NodeTag. DisplayTables then hands the building of that root's
 * children to TreeNodeGenerator. Double-click or the context menu sends a node through ShowTable,
 * which chooses the display by tag kind and level. Selecting a node finds its root, may switch the
 * active database, re-marks the active root and refreshes the info and count labels. ViewerManager
 * must be set before any selection or display, since those paths call it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using C1.Win.SuperTooltip;
using Evdania.Viewer.ManagerInterface;
using Evdania.HE_Viewer.Controls.Properties;
using System.ComponentModel;
using HEManagerInterface;
using System.Globalization;
using System.Threading;
using System.Text;
using Evdania.Extran.Database;

namespace Evdania.HE_Viewer.Controls
{
    /// <summary>
    /// Tree view of the opened databases
    /// </summary>
    public class UcTreeView : System.Windows.Forms.UserControl, IUcTreeView
    {
        // call back for iUcManager
        HEManagerInterface.GetUcManager ucManagerDelegate;
        /// <summary>
        /// Root node of the database treated as current. AddDBNodeToTreeView sets it to each new
        /// root, and AfterSelect sets it to the selected root. DisplayTables passes it by ref, so
        /// the generator may replace it.
        /// </summary>
        TreeNode currentNodeRoot;
        /// <summary>
        /// Root of the most recent selection, set in AfterSelect even when changing the active
        /// database is not allowed. The close-all-windows action and the table info labels read
        /// their manager from this root.
        /// </summary>
        TreeNode selectedNodeRoot;
        internal System.Boolean interneDarstellung;
        IViewerManager viewerManager;
        /// <summary>
        /// Text put in front of the active database's root label. When it is null or empty,
        /// MarkActiveDatabase does nothing; when it is whitespace only, the active root is shown in
        /// bold instead.
        /// </summary>
        string prefixActiveDbNode;
        /// <summary>
        /// When false, AfterSelect records the selected root but returns before switching
        /// databases, updating the labels or calling the host's AfterSelect handler.
        /// </summary>
        bool isChangeActiveDbAllowed = true;
        bool isContextMenuItemInfo = true;
        /// <summary>
        /// Decides only whether the close entry appears in a database node's context menu; the
        /// close-all-windows entry is shown either way.
        /// </summary>
        bool isContextMenuItemCloseDb = true;
        /// <summary>
        /// UI culture captured at construction. Table, diagram and external displays run under it,
        /// even if the thread's culture has changed since.
        /// </summary>
        CultureInfo _cultureInfo;
        /// <summary>
        /// Set by ResetSelectedTreeNode just before it changes SelectedNode. The AfterSelect raised
        /// by that change then returns at once instead of running the whole selection logic again;
        /// the outer AfterSelect clears it at its end.
        /// </summary>
        bool bTreeNodeReselectRunning = false;

        private IContainer components;
        public TreeView treeViewControl;
        private ContextMenuStrip cmnuTreeView;
        private ToolStripMenuItem cmnuFileClose;
        private ToolStripMenuItem cmnuShowTable;
        private ToolStripMenuItem cmnuCloseAllWindows;
        private C1SuperTooltip toolTip1;

        internal TreeView TreeViewControl
        {
            get
            {
                return treeViewControl;
            }
        }

        // Callback definition for defined return iObjectEigenschaften
        public HEManagerInterface.GetUcManager UcManagerDelegate
        {
            set
            {
                ucManagerDelegate = value;
            }
            get
            {
                return ucManagerDelegate;
            }
        }
        public bool IsInterneDarstellung
        {
            set { interneDarstellung = value; }
        }
        public IViewerManager ViewerManager
        {
            set { viewerManager = value; }
        }
        public string PrefixActiveDbNode
        {
            set { prefixActiveDbNode = value; }
        }
        public bool IsChangeActiveDbAllowed
        {
            set { isChangeActiveDbAllowed = value; }
        }
        public bool IsContextMenuItemInfo
        {
            set { isContextMenuItemInfo = value; }
        }
        public bool IsContextMenuItemCloseDb
        {
            set { isContextMenuItemCloseDb = value; }
        }

        private IDatenbankManager GetCurrentDbManager()
        {
            return GetDbManager(this.currentNodeRoot);
        }

        /// <summary>
        /// Host hooks, called after this control has done its own close or selection handling.
        /// </summary>
        public EventHandler FileClose_Click { get; set; }
        public EventHandler TreeViewControl_AfterSelect { get; set; }

        private IDatenbankManager GetSelectedDbManager()
        {
            return GetDbManager(this.selectedNodeRoot);
        }

        /// <summary>
        /// Yields a manager only for Database-kind tags. Any other kind, or a node without a tag,
        /// gives null.
        /// </summary>
        private IDatenbankManager GetDbManager(TreeNode node)
        {
            NodeTag tag = NodeTag.GetTag(node);
            if (tag != null)
            {
                if (tag.Art == NodeTag.ENodeArt.Database)
                {
                    return tag.DbManager;
                }
            }
            return null;
        }

        public UcTreeView()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Add any constructor code after InitializeComponent call
            _cultureInfo = CultureInfo.CurrentUICulture;
        }

        /// <summary>
        /// Füge neue Datenbank hinzu
        /// </summary>
        /// <param name="datenbank"></param>
        public void AddDBNodeToTreeView(IDatenbankManager datenbank)
        {
            string text = datenbank.TreeViewName;
            StringBuilder productName = null;
            var dbKurzinfo = datenbank.GetDBKurzinfo();
            // Builds the label from TreeViewName, plus a bracketed suffix when there are product
            // names or a short info. Example: 'A.db' with products 'X' and 'Y' and short info 'v2'
            // becomes 'A.db (X, Y v2)'. Without products it becomes 'A.db (v2)'.
            if (datenbank.ListProduktnamen.Count > 0 || !string.IsNullOrEmpty(dbKurzinfo))
            {
                productName = new StringBuilder();
                if (datenbank.ListProduktnamen.Count > 0)
                {
                    // Alle Produktnamen in einer Zeichenfolge zusammenfügen
                    foreach (var s in datenbank.ListProduktnamen)
                    {
                        if (productName.Length > 0)
                        {
                            productName.Append(", ");
                        }
                        productName.Append(s);
                    }
                }

                if (!string.IsNullOrEmpty(dbKurzinfo))
                {
                    if (productName.Length > 0)
                    {
                        // Abstand nach Produktname, falls der DB-Knoten mit der Kurzinfo beschriftet werden kann
                        productName.Append(" ");
                    }
                    productName.Append(dbKurzinfo);
                }

                // Zusatzinfo in runde Klammern setzen
                if (productName.Length > 0)
                {
                    productName.Insert(0, " (");
                    productName.Append(")");
                }
            }
            if (productName != null && productName.Length > 0)
            {
                text += productName.ToString();
            }
            // The new root becomes the current root, so a following DisplayTables fills this
            // database's children. The tag links the node to its manager for every later lookup.
            this.currentNodeRoot = this.treeViewControl.Nodes.Add(text);
            NodeTag.CreateDatabase(this.currentNodeRoot, datenbank);
        }
        /// <summary>
        /// Remove Node from TreeView (alle Fenster schließen)
        /// </summary>
        /// <param name="datenbank"></param>
        public void RemoveDBNodeFromTreeView(IDatenbankManager datenbank)
        {
            // Windows of the database are closed before its node is removed. Only the first root
            // whose tag holds this same manager instance is removed; if no root matches, nothing
            // more happens.
            datenbank.CloseAllWindows();

            foreach (TreeNode tn in this.treeViewControl.Nodes)
            {
                if (NodeTag.GetTag(tn).DbManager == datenbank)
                {
                    this.treeViewControl.Nodes.Remove(tn);
                    return;
                }
            }
        }

        /// <summary>
        /// Anzeige der Tabellen der Datenbank in den Nodes
        /// </summary>
        /// <param name="dbManager"></param>
        /// <param name="currentViewMode"></param>
        /// <param name="tabellenUebersicht"></param>
        public void DisplayTables(IDatenbankManager dbManager,
            IViewModus currentViewMode,
            out Dictionary<string, TableInfo>
            tabellenUebersicht)
        {
            // The generator gets this control, builds the child nodes under currentNodeRoot and
            // returns the table overview through tabellenUebersicht.
            TreeNodeGenerator tng = new TreeNodeGenerator(this);
            tng.DisplayTables(ref this.currentNodeRoot, dbManager, currentViewMode, out tabellenUebersicht);
        }

        /// <summary>
        /// Event auf NodeMouseDoubleClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewControl_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode node = e.Node;

            ShowTable(node);
        }

        private void ShowExternal(TreeNode node)
        {
            // The stored culture is set only for the external display call, and the previous
            // culture is restored afterwards. Unlike the table path, this uses the current
            // database root rather than the clicked node's own root.
            var originalCulture = CultureInfo.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = _cultureInfo;
            GetCurrentDbManager().ShowExternal(node.Text);
            CultureInfo.CurrentUICulture = originalCulture;
        }

        private void ShowGanglinie(TreeNode node)
        {
            // Same culture swap as ShowExternal, around the diagram display of the current
            // database.
            var originalCulture = CultureInfo.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = _cultureInfo;
            GetCurrentDbManager().ShowDiagram(node.Text);
            CultureInfo.CurrentUICulture = originalCulture;
        }

        private void ShowTable(TreeNode node)
        {
            if (node == null)
            {
                return;
            }
            // sonst können die beiden Unterordner (Diagramme und Tabellen) wählbar sein
            if (node.Level != 2 && node.Level != 3)
            {
                return;
            }
            NodeTag tag = NodeTag.GetTag(node);
            if (tag == null)
            {
                return;
            }

            // External and diagram nodes are handled before the table path. So showIndex and the
            // root lookup below apply only to the remaining kinds, and only the Table kind passes
            // true for showIndex.
            if (!tag.CanShowTable())
            {
                return;
            }

            if (tag.Art == NodeTag.ENodeArt.External)
            {
                ShowExternal(node);
                return;
            }
            if (tag.Art == NodeTag.ENodeArt.Ganglinie)
            {
                ShowGanglinie(node);
                return;
            }

            bool showIndex = tag.Art == NodeTag.ENodeArt.Table;

            // Datenbank aus der obersten Node (Level 0) holen, damit View (level 3) oder timeseries (level 2) angezeigt werden kann
            TreeNode topNode = node;
            while (topNode.Level > 0)
            {
                topNode = topNode.Parent;
            }

            // When a callback is registered, a new IUcManager is requested for each display and
            // given the file name of the clicked node's database; otherwise null is passed on.
            IUcManager iUcManager = null;
            if (ucManagerDelegate != null)
            {
                // Callback
                iUcManager = ucManagerDelegate();
                iUcManager.Database = GetDbManager(topNode).Dateiname;

            }

            Thread.CurrentThread.CurrentUICulture = this._cultureInfo;
            // node.Name is passed as the table key and node.Text as the caption, together with the
            // file name of the node's own root database.
            viewerManager.ShowTable(node.Name, GetDbManager(topNode).Dateiname, node.Text, showIndex, iUcManager);
        }

        /// <summary>
        /// Tooltip Level (z.B. '1')
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewControl_MouseMove(object sender, MouseEventArgs e)
        {
            // The tooltip is set again only when its text differs, because this runs on every
            // mouse move. A node without a tag gets an empty tooltip, and moving off all nodes
            // clears it.
            TreeNode tn = treeViewControl.GetNodeAt(e.X, e.Y);
            if (tn != null)
            {
                NodeTag tag = NodeTag.GetTag(tn);
                string tooltipText = string.Empty;
                if (tag != null)
                {
                    tooltipText = tag.Tooltip;
                }

                if (toolTip1.GetToolTip(this.treeViewControl) != tooltipText)
                {
                    toolTip1.SetToolTip(this.treeViewControl, tooltipText);
                }
            }
            else
            {
                // aktuellen Tooltip löschen
                toolTip1.SetToolTip(this.treeViewControl, "");
            }
        }

        /// <summary>
        /// Menüpunkt "Anzeige Tabelle" im Kontextmenü der rechten Maustaste
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnuShowTable_Click(object sender, EventArgs e)
        {
            TreeNode node = treeViewControl.SelectedNode;
            ShowTable(node);
        }

        /// <summary>
        /// Beim Rechts klicken auf einen Doppelknoten kommt das Kontextmenü mit "Anzeige Tabelle"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Kontextmenu für rechten Mausklick 
            // --------------------------------

            if (e.Button == MouseButtons.Right)
            {
                // determine according command
                this.cmnuFileClose.Visible = false;
                // Every entry is hidden first and only the ones that fit the clicked node are
                // shown again. Right-clicking empty space shows no menu.
                this.cmnuShowTable.Visible = false;
                this.cmnuCloseAllWindows.Visible = false;

                Point mouseLocation = new Point(e.X, e.Y);
                TreeNode node = this.treeViewControl.GetNodeAt(mouseLocation);
                if (node != null)
                {
                    // select the node and immediately show menu:
                    this.treeViewControl.SelectedNode = node;
                    NodeTag tag = NodeTag.GetTag(node);
                    // Database roots get the close and close-all-windows entries, and children of
                    // a Group node get show-table; any other node shows no menu.
                    if (tag != null && tag.Art == NodeTag.ENodeArt.Database)
                    {
                        this.cmnuFileClose.Visible = isContextMenuItemCloseDb;
                        this.cmnuCloseAllWindows.Visible = true;
                        this.cmnuTreeView.Show(this.treeViewControl, mouseLocation);
                    }
                    else
                    {
                        // Falls er auf die untergeordnete Node "Tabellen" klickt
                        tag = NodeTag.GetTag(node.Parent);
                        if (tag.Art == NodeTag.ENodeArt.Group)
                        {
                            this.cmnuShowTable.Visible = true;
                            this.cmnuTreeView.Show(this.treeViewControl, mouseLocation);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// new database to show is selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewControl_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (bTreeNodeReselectRunning) return;

            /// find root node (equals database) of selected path
            var node = e.Node;
            // Walks up to the level-0 ancestor, whose tag holds the database manager.
            while (node.Level > 0)
            {
                node = node.Parent;
            }
            this.selectedNodeRoot = node;

            // Falls Datenbankwechsel vom Viewer aus explizit nicht erlaubt
            if (!isChangeActiveDbAllowed)
            {
                return;
            }
            NodeTag tag = NodeTag.GetTag(node);
            // The active database changes only when the clicked root belongs to a different file
            // from the current one. TablesAlreadyOpen is set when that root already has children
            // and is reset right after SetActiveDatabase, so it holds only during that call.
            if (GetCurrentDbManager() != null
             && !GetCurrentDbManager().Dateiname.Equals(tag.DbManager.Dateiname))
            {
                if (node.Nodes.Count > 0)
                {
                    tag.DbManager.TablesAlreadyOpen = true;
                }
                this.viewerManager.SetActiveDatabase(tag.DbManager.Dateiname);
                tag.DbManager.TablesAlreadyOpen = false;
            }
            this.currentNodeRoot = this.selectedNodeRoot;
            MarkActiveDatabase();
            // falls  node "schon bekannt ist dann angeklickten Knoten neu setzen
            if (!this.treeViewControl.SelectedNode.Equals(e.Node))
            {
                // If SelectedNode is no longer the clicked node, the roots of the current database
                // are searched for a node with the clicked node's text. The first match is
                // selected again.
                foreach (TreeNode tn in this.treeViewControl.Nodes)
                {
                    NodeTag tag1 = NodeTag.GetTag(tn);
                    if (tag1 != null &&
                        tag1.DbManager == this.GetCurrentDbManager() &&
                        this.ResetSelectedTreeNode(e.Node.Text, tn))
                    {
                        break;
                    }
                }
            }

            // Refreshes the info and count labels for the clicked node, then passes the event on
            // to the host's handler.
            TrySetSelectedTableInfoTexts(e.Node);
            bTreeNodeReselectRunning = false;

            if (TreeViewControl_AfterSelect != null) TreeViewControl_AfterSelect(sender, e);
        }

        /// <summary>
        /// Compares each root's file name with the viewer's active database. A non-blank prefix is
        /// added to the active root and removed from the others, each guarded by StartsWith so
        /// repeated calls don't stack it. Example: prefix '* ' turns 'A.db' into '* A.db' while it
        /// is active. A whitespace-only prefix switches between bold and regular font instead.
        /// </summary>
        public void MarkActiveDatabase()
        {
            /// de-/aktivieren des Prefixes für die aktive Datenbank
            if (!string.IsNullOrEmpty(prefixActiveDbNode))
            {
                foreach (TreeNode tnRoot in this.treeViewControl.Nodes)
                {
                    if (NodeTag.GetTag(tnRoot).DbManager.Dateiname.Equals(this.viewerManager.ActiveDatabase))
                    {
                        if (prefixActiveDbNode.Trim().Length > 0)
                        {
                            if (!tnRoot.Text.StartsWith(prefixActiveDbNode))
                            {
                                tnRoot.Text = tnRoot.Text.Insert(0, prefixActiveDbNode);
                            }
                        }
                        else
                        {
                            tnRoot.NodeFont = new Font(this.treeViewControl.Font, System.Drawing.FontStyle.Bold);
                            // Assigning the same text again makes the node measure its bounds for
                            // the new bold font.
                            tnRoot.Text = tnRoot.Text;
                        }
                    }
                    else
                    {
                        if (prefixActiveDbNode.Trim().Length > 0)
                        {
                            if (tnRoot.Text.StartsWith(prefixActiveDbNode))
                            {
                                tnRoot.Text = tnRoot.Text.Remove(0, prefixActiveDbNode.Length);
                            }
                        }
                        else
                        {
                            tnRoot.NodeFont = new Font(this.treeViewControl.Font, System.Drawing.FontStyle.Regular);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// scheint immer identisch mit treeViewControl.SelectedNode zu sein
        /// wird aufgerufen wenn ein Unterknoten eines Datenbankknotens angeklickt wird
        /// dafür sorgen, dass der andere Datenbank selektiert wird
        /// </summary>
        /// <param name="selectedNodeText"></param>
        /// <param name="parentNode"></param>
        /// <returns></returns>
        private Boolean ResetSelectedTreeNode(string selectedNodeText,
            TreeNode parentNode)
        {
            // Depth-first search by text, starting with parentNode itself. The first node whose
            // text equals selectedNodeText is selected and the recursion stops, returning true.
            // That selection raises AfterSelect, which returns early because the flag is set.
            Boolean success = false;
            if (parentNode.Text.Equals(selectedNodeText))
            {
                bTreeNodeReselectRunning = true;
                this.treeViewControl.SelectedNode = parentNode;
                success = true;
            }
            else
            {
                foreach (TreeNode tn in parentNode.Nodes)
                {
                    success = ResetSelectedTreeNode(selectedNodeText, tn);
                    if (success)
                    {
                        break;
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Zur angeklickten Tabelle die Tabellenbeschreibung holen
        /// </summary>
        /// <param name="node"></param>
        private bool TrySetSelectedTableInfoTexts(TreeNode node)
        {
            // Only level-2 nodes fill the labels. Any other level, a node that cannot show a
            // table, or an external node clears only the count label and returns false.
            if (node.Level != 2)
            {
                viewerManager.SetLabelAnzahlText("");
                return false;
            }

            var tag = NodeTag.GetTag(node);

            if (!tag.CanShowTable() || tag.Art == NodeTag.ENodeArt.External)
            {
                viewerManager.SetLabelAnzahlText("");
                return false;
            }

            var tableName = node.Name;
            var tableText = node.Text;

            viewerManager.SetInfoText(GetSelectedDbManager().GetTableDescription(tableName));
            // The count is looked up in the selected database's overview under node.Name.
            // Resources.AnzahlDatensaetze is used as the format string, with the node text as
            // argument {0} and the count as {1}.
            viewerManager.SetLabelAnzahlText(string.Format(Resources.AnzahlDatensaetze, tableText, GetSelectedDbManager().Uebersicht[tableName].Anzahl));

            return true;
        }

        /// <summary>
        /// Close file from file treeview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnuFileClose_Click(object sender, EventArgs e)
        {
            // FileClose takes no file argument, so the viewer manager decides what is closed; the
            // host's handler runs afterwards with the same arguments.
            this.viewerManager.FileClose();
            if (FileClose_Click != null) FileClose_Click(sender, e);
        }

        /// <summary>
        /// Close all open windows from context menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnuCloseAllWindows_Click(object sender, EventArgs e)
        {
            // Works on the root of the last selection, which MouseUp set by selecting the
            // right-clicked node. It does nothing when that root is not a database node.
            if (GetSelectedDbManager() != null)
            {
                GetSelectedDbManager().CloseAllWindows();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UcTreeView));
            this.treeViewControl = new TreeView();
            this.cmnuTreeView = new ContextMenuStrip(this.components);
            this.cmnuShowTable = new ToolStripMenuItem();
            this.cmnuFileClose = new ToolStripMenuItem();
            this.cmnuCloseAllWindows = new ToolStripMenuItem();
            this.toolTip1 = new C1SuperTooltip(this.components);
            this.cmnuTreeView.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewControl
            // 
            resources.ApplyResources(this.treeViewControl, "treeViewControl");
            this.treeViewControl.HideSelection = false;
            this.treeViewControl.Name = "treeViewControl";
            this.treeViewControl.AfterSelect += new TreeViewEventHandler(this.treeViewControl_AfterSelect);
            this.treeViewControl.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.treeViewControl_NodeMouseDoubleClick);
            this.treeViewControl.MouseMove += new MouseEventHandler(this.treeViewControl_MouseMove);
            this.treeViewControl.MouseUp += new MouseEventHandler(this.treeViewControl_MouseUp);
            // 
            // cmnuTreeView
            // 
            this.cmnuTreeView.Items.AddRange(new ToolStripItem[] {
                this.cmnuShowTable,
                this.cmnuFileClose,
                this.cmnuCloseAllWindows});
            this.cmnuTreeView.Name = "mnuTreeView";
            resources.ApplyResources(this.cmnuTreeView, "cmnuTreeView");
            // 
            // cmnuShowTable
            // 
            this.cmnuShowTable.Name = "cmnuShowTable";
            resources.ApplyResources(this.cmnuShowTable, "cmnuShowTable");
            this.cmnuShowTable.Click += new EventHandler(this.cmnuShowTable_Click);
            // 
            // cmnuFileClose
            // 
            this.cmnuFileClose.Name = "cmnuFileClose";
            resources.ApplyResources(this.cmnuFileClose, "cmnuFileClose");
            this.cmnuFileClose.Click += new EventHandler(this.cmnuFileClose_Click);
            // 
            // cmnuCloseAllWindows
            // 
            this.cmnuCloseAllWindows.Name = "cmnuCloseAllWindows";
            resources.ApplyResources(this.cmnuCloseAllWindows, "cmnuCloseAllWindows");
            this.cmnuCloseAllWindows.Click += new EventHandler(this.cmnuCloseAllWindows_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.Font = new Font("Tahoma", 8F);
            // 
            // UcTreeView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.treeViewControl);
            this.Name = "UcTreeView";
            this.cmnuTreeView.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using C1.Win.FenleVel.Localization;
using C1.FenleVel;
using System.Drawing;
using System.Drawing.Imaging;
using C1.Win.Themes.Shared;

namespace C1.Win.FenleVel
{
    /// <summary>
    /// TreeView control that displays outline nodes of the connected preview pane.
    /// </summary>
    /// <remarks>
    /// Set the <see cref="FenleVelOutlineView.PreviewPane"/> property to attach an outline view to the specified preview pane.
    /// </remarks>
    [C1Description("FenleVelOutlineView", "Displays a tree representing the outline nodes of the connected preview pane.")]
    [Designer("C1.Win.Design.C1ControlDesigner")]
    [LicenseProvider(typeof(PreviewLicenseProvider))]
    [DesignTimeVisible(true)]
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(FenleVelOutlineView), "FenleVelOutlineView.png")]
    public class FenleVelOutlineView : TreeView, INotifyPropertyChanged, IC1ThemeControl
    {
        /// <summary>
        /// Wraps a page index, with -1 meaning the node has no page. Equals falls back to the
        /// default struct comparison, while == and != compare Page directly.
        /// </summary>
        private struct PageKey
        {
            public static readonly PageKey None = new PageKey(-1);
            public int Page;
            public PageKey(int page)
            {
                Page = page;
            }

            public override bool Equals(object obj)
            {
                return base.Equals(obj);
            }
            public static bool operator ==(PageKey left, PageKey right)
            {
                return left.Page == right.Page;
            }
            public static bool operator !=(PageKey left, PageKey right)
            {
                return left.Page != right.Page;
            }

            public override int GetHashCode()
            {
                return Page.GetHashCode();
            }
        }

        private FenleVelPane _previewPane;
        private bool _expandTree;
        private bool _followPrevPage;
        private C1PrintDocument _pending;
        private C1MultiDocument _pendingMulti;

        /// <summary>
        /// Initializes a new instanse of the <see cref="FenleVelOutlineView"/> class.
        /// </summary>
        public FenleVelOutlineView()
            : base()
        {
            PreviewLicenseProvider.VerifyLicense(typeof(FenleVelOutlineView));
        }

        /// <summary>
        /// Releases the unmanaged resources used by the control and its child controls, and optionally releases the managed resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribes from the pane's events so the pane does not keep this control alive
            // after disposal.
            if (disposing)
                DetachFromPreviewPane();

            base.Dispose(disposing);
        }

        #region methods

        private void AttachToPreviewPane()
        {
            if (PreviewPane == null)
                return;

            PreviewPane.PropertyChanged += PreviewPane_PropertyChanged;
            PreviewPane.Pages.PagesChanging += _pages_PagesChanging;
            PreviewPane.Pages.PagesChanged += _pages_PagesChanged;

            // The outline is built right after subscribing, so Reset and Document changes that
            // happen later rebuild it.
            CreateOutline();
        }

        private void DetachFromPreviewPane()
        {
            if (PreviewPane == null)
                return;

            PreviewPane.PropertyChanged -= PreviewPane_PropertyChanged;
            PreviewPane.Pages.PagesChanging -= _pages_PagesChanging;
            PreviewPane.Pages.PagesChanged -= _pages_PagesChanged;
            RemovePendingHandlers();
            // Detaching empties the tree, so a view with no pane shows no nodes.
            ClearOutline();
        }

        private void ClearOutline()
        {
            Nodes.Clear();
        }

        private void RemovePendingHandlers()
        {
            if (_pending != null)
            {
                _pending.DocumentEnded -= new EventHandler(_pending_DocumentEnded);
                _pending = null;
            }
            if (_pendingMulti != null)
            {
                _pendingMulti.DocumentEnded -= new EventHandler(_pendingMulti_DocumentEnded);
                _pendingMulti = null;
            }
        }

        private void AddNodesMulti(C1MultiDocument mdoc, OutlineNodeCollection outlineNodes, TreeNodeCollection parentCollection)
        {
            foreach (OutlineNode outNode in outlineNodes)
            {
                TreeNode node = new TreeNode(outNode.Caption);
                if (outNode.LinkTarget != null)
                    node.Tag = outNode.LinkTarget.GetDocumentLocation(-1, mdoc);
                parentCollection.Add(node);
                if (outNode.HasChildren)
                    AddNodesMulti(mdoc, outNode.Children, node.Nodes);
            }
        }

        private void CreateOutlineFromMultiDoc(C1MultiDocument mdoc)
        {
            OutlineNodeCollection outlines = mdoc.MakeOutlines();
            AddNodesMulti(mdoc, outlines, this.Nodes);
        }

        private void CreateOutline()
        {
            ClearOutline();
            RemovePendingHandlers();

            if (PreviewPane == null)
                return; // Cannot create the outline

			C1PrintDocument rdoc = C1.FenleVel.Utils.AsC1PrintDocument(PreviewPane.Document);
			
            if (rdoc != null)
            {
                // Only one pending document is watched at a time; the handler from an earlier
                // document is dropped so a late DocumentEnded cannot rebuild a stale outline.
                if (_pending != null) // Remove old handler, if was
                {
                    _pending.DocumentEnded -= new EventHandler(_pending_DocumentEnded);
                    _pending = null;
                }

                // While a document is still generating, its outline is incomplete, so building
                // waits for DocumentEnded.
                if (rdoc.IsGenerating)
                {
                    // attach to the event, recreate outline when generation is complete
                    _pending = rdoc;
                    _pending.DocumentEnded += new EventHandler(_pending_DocumentEnded);
                }
                else
                {
                    AddNodes(Nodes, rdoc.Outlines, rdoc);
                }
            }
            else if (PreviewPane.Document is C1MultiDocument)
            {
                C1MultiDocument mdoc = (C1MultiDocument)PreviewPane.Document;

                if (_pendingMulti != null) // Remove old handler, if was
                {
                    _pendingMulti.DocumentEnded -= new EventHandler(_pendingMulti_DocumentEnded);
                    _pendingMulti = null;
                }

                if (mdoc.BusyState == BusyStateEnum.Busy)
                {
                    // attach to the event, recreate outline when generation is complete
                    _pendingMulti = mdoc;
                    _pendingMulti.DocumentEnded += new EventHandler(_pendingMulti_DocumentEnded);
                }
                else
                {
                    CreateOutlineFromMultiDoc(mdoc);
                }
            }
            else if (PreviewPane.Document is System.Collections.IEnumerable)
            {
                AddNodes((System.Collections.IEnumerable)PreviewPane.Document);
            }

            // Pending builds expand in their own handlers, since this runs before their nodes
            // exist.
            if (_expandTree)
                ExpandAll();
        }

        private void _pendingMulti_DocumentEnded(object sender, EventArgs e)
        {
            // The handler unsubscribes itself, so each generation triggers exactly one rebuild.
            _pendingMulti.DocumentEnded -= new EventHandler(_pendingMulti_DocumentEnded);

            ClearOutline();
            CreateOutlineFromMultiDoc(_pendingMulti);
            _pendingMulti = null;

            if (_expandTree)
                ExpandAll();
        }

        private void _pending_DocumentEnded(object sender, EventArgs e)
        {
            _pending.DocumentEnded -= new EventHandler(_pending_DocumentEnded);

            ClearOutline();
            AddNodes(Nodes, _pending.Outlines, _pending);
            _pending = null;
            if (_expandTree)
                ExpandAll();
        }

        private void AddNodes(TreeNodeCollection nodes, OutlineNodeCollection outlines, C1PrintDocument doc)
        {
            foreach (OutlineNode outNode in outlines)
            {
                TreeNode node = new TreeNode(outNode.Caption);
                if (outNode.LinkTarget != null)
                    node.Tag = outNode.LinkTarget.GetDocumentLocation(-1, doc);
                nodes.Add(node);
                // The nodes just added are used as the parent for children; an empty Children
                // collection simply adds nothing.
                AddNodes(nodes[nodes.Count - 1].Nodes, outNode.Children, doc);
            }
        }

        private void AddNodes(System.Collections.IEnumerable metafiles)
        {
            int pageIdx = 0;

            foreach (object o in metafiles)
            {
                Metafile mf = o as Metafile;
                if (mf != null)
                {
                    foreach (EmfOutlineHeader oh in new MetafileHyperlinksHelper().GetOutlines(mf, pageIdx, PreviewPane.DpiX, PreviewPane.DpiY))                          
                        OutlinAddChild(oh);     // try to add this outline header to the tree
                }
                // The index advances for every item, so page numbers match positions in the
                // enumeration.
                ++pageIdx;
            }
        }

        private static PageKey GetPageNode(TreeNode node)
        {
            PageKey pageNode = PageKey.None;
            if (node != null)
            {
                if (node.Tag is DocumentLocation)
                    pageNode.Page = ((DocumentLocation)node.Tag).PageIndex;
                else if (node.Tag is EmfOutlineHeader)
                    pageNode.Page = ((C1.FenleVel.EmfOutlineHeader)node.Tag).PageIdx;
            }
            return pageNode;
        }

        /// <summary>
        /// Depth-first search in tree order returns the first node whose page matches. Pass -1 to
        /// match nodes without a page.
        /// </summary>
        private static TreeNode FindNode(TreeNodeCollection nodes, int page)
        {
            foreach (TreeNode node in nodes)
            {
                PageKey pageNode = GetPageNode(node);
                if (pageNode.Page == page)
                    return node;
                TreeNode next = FindNode(node.Nodes, page);
                if (next != null)
                    return next;
            }
            return null;
        }

        private void ActivateTreeNode()
        {
            if (PreviewPane == null)
                return;

            PageKey pn = GetPageNode(SelectedNode);
            // Reselects only when the current selection does not already point at the start page.
            // This keeps a deeper node for the same page selected instead of jumping to the first
            // match.
            if (pn == PageKey.None || pn.Page != PreviewPane.StartPageIdx)
            {
                TreeNode tn = FindNode(Nodes, PreviewPane.StartPageIdx);
                if (tn != null)
                    SelectedNode = tn;
            }
        }

        #endregion

        #region public platform dependent stuff

        /// <summary>
        /// Event that notifies that the property value of the outline view has changed.
        /// </summary>
        /// <remarks>
        /// Handle the <see cref="FenleVelOutlineView.PropertyChanged"/> event if you need to be notified when any outline view properties change.
        /// Since <see cref="FenleVelOutlineView"/> derives from <see cref="TreeView"/> class, you can still handle the changes in the individual properties using the corresponding <c>PropertyChanged</c> events.
        /// </remarks>
        [
        C1Category("PropertyChanged"),
        C1Description("FenleVelOutlineView.PropertyChanged", "Occurs when a property of the outline view that is not inherited from the base class changes.")
        ]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="FenleVelOutlineView.PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">Name of the property that has changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #region info

        /// <summary>
        /// Gets a collection of the tree nodes assigned to the preview outline view.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]        
        public new TreeNodeCollection Nodes
        {
            get
            {
                return base.Nodes;
            }
        }

        #endregion

        #region options

        /// <summary>
        /// Gets or sets the <see cref="FenleVelPane"/> which preview outline view is attached to.
        /// </summary>
        /// <value>Default is null.</value>
        /// <remarks>
        /// This property should be set before displaying the outline view.
        /// </remarks>                
        [C1Category("Preview")]
        [C1Description("FenleVelOutlineView.PreviewPane", "Gets or sets the preview pane to which this outline view is connected.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]        
        public FenleVelPane PreviewPane
        {
            get { return _previewPane; }
            set
            {
                if (_previewPane == value)
                    return;

                DetachFromPreviewPane();
                _previewPane = value;
                AttachToPreviewPane();

                OnPropertyChanged("PreviewPane"); 
            }
        }

        /// <summary>
        /// The pane is not serialized when this view lives inside a parent preview control, which
        /// wires the pane itself.
        /// </summary>
        protected internal bool ShouldSerializePreviewPane()
        {
            return PreviewPane != null && Util.GetParentPreviewControl(this) == null;
        }

        protected internal void ResetPreviewPane()
        {
            PreviewPane = null;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to expand the tree when displaying the outline for the first time.
        /// </summary>
        /// <value>Default value is false.</value>
        /// <remarks>
        /// If <b>ExpandTree</b> property is set to true, then the preview outline view will be automatically
        /// expanded when displaying the outline for the first time.
        /// </remarks>
        [C1Category("Preview")]
        [C1Description("FenleVelOutlineView.ExpandTree", "Gets or sets a value indicating whether to expand the tree when the outline is displayed for the first time.")]
        [DefaultValue(false)]
        public bool ExpandTree
        {
            get { return _expandTree; }
            set
            {
                if (_expandTree == value)
                    return;

                _expandTree = value;
                // Turning the option off collapses the whole tree, not just the nodes it expanded.
                if (_expandTree)
                    ExpandAll();
                else
                    CollapseAll();

                OnPropertyChanged("ExpandTree"); 
            }
        }

        /// <summary>
        /// Gets or sets a boolean value indicating whether
        /// the selection should follow the preview page (StartPageIndex).
        /// </summary>
        /// <value>Default value is false.</value>
        /// <remarks>
        /// If <b>FollowPreviewPage</b> property is true, then whenever a user selects
        /// another page in preview pane, a corresponding outline attribute in the outline tree will be selected.
        /// </remarks>
        [C1Category("Preview")]
        [C1Description("FenleVelOutlineView.FollowPreviewPage", "Gets or sets a value indicating whether selection follows the current preview page (StartPageIdx).")]
        [DefaultValue(false)]
        public bool FollowPreviewPage
        {
            get
            {
                return _followPrevPage;
            }
            set
            {
                if (_followPrevPage == value)
                    return;

                _followPrevPage = value;
                if (_followPrevPage)
                    ActivateTreeNode();
                
                OnPropertyChanged("FollowPreviewPage"); 
            }
        }

        #region hide from intellisense

        #region ItemHeight

        internal bool ShouldSerializeItemHeight()
        {
            // The default row height is the font height plus 3, so it is serialized only when it
            // differs from that.
            return (this.ItemHeight != this.FontHeight + 3);
        }

        internal void ResetItemHeight()
        {
            this.ItemHeight = this.FontHeight + 3;
        }

        internal bool ShouldSerializeIndent()
        {
            return (this.Indent != 19);
        }

        internal void ResetIndent()
        {
            Indent = 19;
        }
        #endregion
       
        internal bool ShouldSerializeForeColor()
        {
            return this.ForeColor != SystemColors.WindowText;
        }

        internal bool ShouldSerializeBackColor()
        {
            return this.BackColor != SystemColors.Window;
        }

		internal bool ShouldSerializeLineColor()
		{
			return LineColor != Color.Black;
		}
		internal void ResetLineColor()
		{
			LineColor = Color.Black;
		}
        #endregion
        #endregion

        #endregion

        #region private class members

        private void _pages_PagesChanging(object sender, PagesChangeEventArgs e)
        {
        }

        private void _pages_PagesChanged(object sender, PagesChangeEventArgs e)
        {
            switch (e.PagesChangeType)
            {
                case PagesChangeTypeEnum.PageAppended:
                case PagesChangeTypeEnum.PageAdded:
                case PagesChangeTypeEnum.PageChanged:
                case PagesChangeTypeEnum.PageDeleted:
                case PagesChangeTypeEnum.PageMoved:
                    break;
                // Only a full reset rebuilds the outline; single page edits leave the tree as it
                // is.
                case PagesChangeTypeEnum.Reset:
                    {
                        SuspendLayout();
                        CreateOutline();
                        ResumeLayout(true);
                    }
                    break;
            }
        }

        private void PreviewPane_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Document":
                    CreateOutline();
                    break;
                case "StartPageIdx":
                    // Syncing is skipped while hidden; OnVisibleChanged catches up once the view
                    // becomes visible.
                    if (_followPrevPage && Visible)
                        ActivateTreeNode();
                    break;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && _followPrevPage)
                ActivateTreeNode();
        }

        #region event handlers
        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.TreeView.NodeMouseClick"></see> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.TreeNodeMouseClickEventArgs"></see> that contains the event data. </param>
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            if (PreviewPane == null)
                return;

            PageKey pageNode = GetPageNode(e.Node);
            if (pageNode != PageKey.None)
            {
                PreviewPane.StartPageIdx = pageNode.Page;
            }
        }

        #endregion

        /// <summary>
        /// Finds whether supplied <see cref="EmfOutlineHeader"/> exists in treeview and adds it if not.
        /// </summary>
        private void OutlinAddChild(EmfOutlineHeader oh)
        {
            // search for same header [same level, text, page]
            TreeNode foundNode = FindMatchedOutlines(Nodes, 1, oh);
            // Set only when the matching node and every ancestor is the last child at its level,
            // meaning it is the newest entry in the tree.
            bool foundUpperPageNode = false;
            
            // 'foundNode' is a node that may be used to add outline or to relocate header
            if (foundNode != null)
            {
                // check if node is last node in the parent's node
                TreeNode walkNode = foundNode;
                foundUpperPageNode = (walkNode.NextNode == null);

                while (foundUpperPageNode && (walkNode.Parent != null))
                {
                    walkNode = walkNode.Parent;
                    foundUpperPageNode = (walkNode.NextNode == null);
                }
            }

            // A header repeated at the tail of the tree is taken to continue across pages: its
            // page becomes the later of the two, and no duplicate is added.
            if (foundNode != null && foundUpperPageNode)
            {
                // relocate the header (because it overlaps more than one page)
				EmfOutlineHeader foundHeader = foundNode.Tag as EmfOutlineHeader;
                if (foundHeader != null)
                    foundHeader.PageIdx = Math.Max(oh.PageIdx, foundHeader.PageIdx);
            }
            else
            {
                // add unique header to the search tree
                TreeNodeCollection upperNodes;
                int upperNodeIndex;
                if (FindPlaceForNewHeader(oh.PageIdx, oh.Level, out upperNodes, out upperNodeIndex))
                {
                    TreeNode newNode = new TreeNode(oh.Text);
                    newNode.Tag = oh;
                    upperNodes.Insert(upperNodeIndex, newNode);
                }
            }
        }

        private TreeNode FindMatchedOutlines(TreeNodeCollection nodes, int level, EmfOutlineHeader header)
        {
            foreach (TreeNode node in nodes)
            {
                EmfOutlineHeader nodeHeader = node.Tag as EmfOutlineHeader;
                if (nodeHeader != null)
                {
                    // Level is counted from 1 at the root and compared with the header's Level, so
                    // the same text at another depth does not match.
                    if (nodeHeader.PageIdx == header.PageIdx && level == header.Level && node.Text == header.Text)
                        return node; // that is the same header

                    TreeNode foundNode = FindMatchedOutlines(node.Nodes, level + 1, header);
                    if (foundNode != null)
                        return foundNode;
                }
            }
            return null; // there is no matched header in tree
        }

        private void GetSortedChildNodes(TreeNodeCollection treeNodes, List<TreeNode> sortedNodes)
        {
            foreach (TreeNode node in treeNodes)
            {
                // Non-header nodes and their subtrees are skipped. The list is in pre-order, which
                // for headers added in page order is also page order.
                if (node.Tag is EmfOutlineHeader)
                {
                    sortedNodes.Add(node);
                    GetSortedChildNodes(node.Nodes, sortedNodes);
                }
            }
        }

        private bool FindPlaceForNewHeader(int docPageIdx, int level, out TreeNodeCollection nodes, out int index)
        {
            List<TreeNode> tnodes = new List<TreeNode>();
            GetSortedChildNodes(Nodes, tnodes);

            int i;
            // Finds the last header whose page is at or before the new one; i is the count of such
            // headers.
            for (i = 0; i < tnodes.Count && ((EmfOutlineHeader)tnodes[i].Tag).PageIdx <= docPageIdx; ++i) ;

            if (i == 0)
            {
                // first node
                nodes = Nodes;
                index = 0;
                return true;
            }
            --i;
            int nodeLevel = ((EmfOutlineHeader)tnodes[i].Tag).Level;

            // find 'upper level' nodeCollection
            if (nodeLevel == level)
            {
                nodes = (tnodes[i].Parent == null) ? Nodes : tnodes[i].Parent.Nodes;
                index = tnodes[i].Index + 1;
                return true;
            }

            // A deeper level is appended as the last child of that header, even if it is several
            // levels deeper.
            if (nodeLevel < level) // new node is a child of the lower level node
            {
                nodes = tnodes[i].Nodes;
                index = nodes.Count;
                return true;
            }

            // looking for a preceding node of the same level
            int parentPos = i;
            // For a shallower level, walk back to the nearest header of the same level and insert
            // after it as a sibling.
            while (parentPos >= 0 && ((EmfOutlineHeader)tnodes[parentPos].Tag).Level != level)
                --parentPos;

            if (parentPos < 0) // not found (lost in tree)
            {
                nodes = null;
                index = -1;
                // With no header of that level before it, the header has no place and is dropped.
                return false;
            }

            // node of the same level found
            nodes = (tnodes[parentPos].Parent == null) ? Nodes : tnodes[parentPos].Parent.Nodes;
            index = tnodes[parentPos].Index + 1;
            return true;
        }
        #endregion

        #region ** IC1ThemeControl
        private void RestoreColors()
        {
            this.ResetFont();
            this.ResetBackColor();
            this.ResetForeColor();
            this.ResetLineColor();
        }
        /// <summary>
        /// Sets the <b>Theme</b> property to specified object.
        /// </summary>
        /// <param name="theme">The theme to be applied. Specify null to remove theme specific settings.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ThemeChanged(object theme)
        {
            if (theme == null)
            {
                // remove theme settings:
                RestoreColors();
            }
            else
            {
                // apply theme:
                ThemeResourceProvider trp = new ThemeResourceProvider(theme);

                this.Font = trp.GetFont(@"FenleVel\FenleVelOutlineView\Font", Control.DefaultFont);
                // The theme's back color is passed through CorrectResourceColor; the fore and line
                // colors are used as given.
                this.BackColor = FenleVelPane.CorrectResourceColor(trp.GetColor(@"FenleVel\FenleVelOutlineView\BackColor", SystemColors.Window));
                this.ForeColor = trp.GetColor(@"FenleVel\FenleVelOutlineView\ForeColor", SystemColors.WindowText);
                this.LineColor = trp.GetColor(@"FenleVel\FenleVelOutlineView\LineColor", Color.Black);
            }
        }
        #endregion
    }

}

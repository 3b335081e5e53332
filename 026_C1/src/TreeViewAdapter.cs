/*
 * Holds the state behind a tree-view control and turns changes to that state into events. The
 * state covers the top-level nodes, the columns, a cached list of selected nodes, the styles, the
 * glyph image lists and the data-binding settings. Node and collection code reports edits through
 * ProcessChange. In two-way binding it mirrors each edit to the bound source, then rebuilds the
 * selection cache and the header check state, then raises TreeContentChanged. Style edits flow
 * through styles_PropertyChanged and ResetBoxes into the column styles and the glyph cache, and
 * binding-setting edits trigger a full rebuild through RebuildFromDataSource. SuspendUpdates and
 * ResumeUpdates bracket bulk work, so ProcessChange stays silent until one Reload pass at the end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using C1.Win.TreeView;

/// <summary>
/// Subscribes to its own settings objects and image lists, so Dispose must run to detach those
/// handlers and release the image lists it creates.
/// </summary>
internal class TreeViewAdapter : IDisposable
{
    /// <summary>
    /// The SelectionMode setter trims selectedNodes under the old value before overwriting this
    /// field.
    /// </summary>
    private C1TreeViewSelectionMode selectionMode = C1TreeViewSelectionMode.Single;
    private C1TreeNodeCollection nodes;
    private C1TreeColumnCollection columns;
    /// <summary>
    /// Cache of nodes whose Selected flag is set. TrackSelectionChange updates it one node at a
    /// time, and ProcessChange clears it and refills it by walking the tree.
    /// </summary>
    private List<C1TreeNode> selectedNodes;

    /// <summary>
    /// While true, ProcessChange returns at once: there is no binder sync, no cache rebuild and no
    /// TreeContentChanged.
    /// </summary>
    private bool noEvents;
    private DataBinder bindingManager;

    private TreeViewStyles styles;
    /// <summary>
    /// Provider of theme or state styles; Styles is copied from it in the Styles setter,
    /// ApplyThemeStyles and RefreshStyles.
    /// </summary>
    private TreeStyleProvider stylesContainer;

    /// <summary>
    /// Image list supplied from outside for node images; the CustomImageList setter hooks and
    /// unhooks its events.
    /// </summary>
    private ImageList imagesList;

    /// <summary>
    /// Created here for check box glyphs. Its Disposed handler sets this field to null, so glyph
    /// lookups then fall back to buttonImageCache.
    /// </summary>
    private ImageList FullCheckBoxList;

    /// <summary>
    /// Created here for expand button glyphs, with the same null-on-dispose behavior as
    /// FullCheckBoxList.
    /// </summary>
    private ImageList FullExpandButtonList;

    private bool themesEnabled;
    /// <summary>
    /// Built-in glyph images, reloaded when the DPI, the check box style or the expand button style
    /// changes.
    /// </summary>
    private ButtonImageCache buttonImageCache;
    /// <summary>
    /// Passed to every LoadExpandButtonImages call, so reloaded expand glyphs keep the mirrored
    /// orientation.
    /// </summary>
    private bool mirrored;
    /// <summary>
    /// Theme object forwarded to embedded editors; a non-null value makes HasThemeOwner true.
    /// </summary>
    private object dataSourceTheme;
    /// <summary>
    /// True only inside RefreshStyles. It makes ResetBoxes take the branch that resets column
    /// styles instead of copying tree styles into them.
    /// </summary>
    private bool applying;

    private FindFirstNodeSearch searchIn;
    private SelectAllNodesSearch searchForIn;

    /// <summary>
    /// Starts at the 96 baseline; the Dpi setter scales styles by the ratio of the new value to
    /// this one.
    /// </summary>
    private int dpi = 96;

    private bool checkBoxesEnabled = true;
    private bool canSelectHeader;
    private SelectionModifier selectionModifier = SelectionModifier.Ctrl;

    private CheckBoxInfo checkBoxInfo;
    private BindingInfo bindingInfo;

    /// <summary>
    /// Nesting depth of BeginUpdate and EndUpdate pairs.
    /// </summary>
    int batchUpdate;
    /// <summary>
    /// Set when a selection change arrives, so EndUpdate knows a MultipleSelectionChangedEvent is
    /// still owed.
    /// </summary>
    bool updateFlag = false;

    /// <summary>
    /// Builds the collections, hooks the settings events, loads the glyphs for the given DPI and
    /// adds one starting column.
    /// </summary>
    public TreeViewAdapter(int dpi = 96)
    {
        canSelectHeader = false;
        checkBoxInfo = new CheckBoxInfo();
        checkBoxInfo.PropertyChanged += checkBoxInfo_PropertyChanged;

        bindingInfo = new BindingInfo();
        bindingInfo.PropertyChanged += bindingInfo_PropertyChanged;

        buttonImageCache = new ButtonImageCache();
        searchIn = new FindFirstNodeSearch(this);
        searchForIn = new SelectAllNodesSearch(this);

        noEvents = false;
        selectionMode = C1TreeViewSelectionMode.Single;
        nodes = new C1TreeNodeCollection(this, null);
        columns = new C1TreeColumnCollection(this);
        selectedNodes = new List<C1TreeNode>();
        bindingManager = new DataBinder(bindingInfo);
        bindingManager.TreeViewDataChanged += bindingManager_TreeViewDataChanged;

        stylesContainer = new TreeStyleProvider();

        // Check box glyphs use the large glyph size, while expand buttons use the small one.
        FullCheckBoxList = new ImageList();
        FullCheckBoxList.ImageSize = GlyphSizes.LargeSize;
        FullCheckBoxList.RecreateHandle += OnImagesListRecreate;
        FullCheckBoxList.Disposed += OnFullCheckBoxListDisposed;

        FullExpandButtonList = new ImageList();
        FullExpandButtonList.ImageSize = GlyphSizes.SmallSize;
        FullExpandButtonList.RecreateHandle += OnImagesListRecreate;
        FullExpandButtonList.Disposed += OnExpandButtonListDisposed;

        // The Styles setter subscribes styles_PropertyChanged and copies the provider styles;
        // ApplyThemeStyles then resets them if they still differ from the provider.
        Styles = new TreeViewStyles();
        ApplyThemeStyles();
        // Glyph images below are loaded at the requested DPI, but unlike the Dpi setter nothing
        // here scales the styles.
        this.dpi = dpi;
        buttonImageCache.LoadCheckBoxImages(styles.CheckBoxStyle, dpi);
        buttonImageCache.LoadCurrentImage(dpi);
        buttonImageCache.LoadExpandButtonImages(styles.ExpandButtonStyle, this.mirrored, dpi);

        // A new tree always starts with a single column named Column1.
        columns.Add(new C1TreeColumn(true)
        {
            Name = "Column1",
            HeaderText = "Column1",
        });

        // Created last because the synchronizer is given this fully built adapter.
        Synchronizer = new BindingSynchronizer(this);
    }

    /// <summary>
    /// Detaches every handler this adapter added and disposes the binding manager, the two glyph
    /// lists and the caches.
    /// </summary>
    public void Dispose()
    {
        if (bindingInfo != null)
        {
            bindingInfo.PropertyChanged -= bindingInfo_PropertyChanged;
        }
        if (checkBoxInfo != null)
        {
            checkBoxInfo.PropertyChanged -= checkBoxInfo_PropertyChanged;
        }

        if (styles != null)
        {
            styles.UnsubscribeChanges();
            styles.PropertyChanged -= styles_PropertyChanged;
        }

        if (bindingManager != null)
        {
            bindingManager.TreeViewDataChanged -= bindingManager_TreeViewDataChanged;
            bindingManager.Dispose();
        }

        // Setting null through the property unhooks the external list's events; the list itself is
        // not disposed.
        if (CustomImageList != null)
        {
            CustomImageList = null;
        }
        // These checks read the public getters. Those return null once a list's Disposed handler
        // has run, so an already disposed list is skipped.
        if (CheckBoxImageList != null)
        {
            FullCheckBoxList.RecreateHandle -= OnImagesListRecreate;
            FullCheckBoxList.Disposed -= OnFullCheckBoxListDisposed;
            FullCheckBoxList.Dispose();
        }
        if (ExpandButtonImageList != null)
        {
            FullExpandButtonList.RecreateHandle -= OnImagesListRecreate;
            FullExpandButtonList.Disposed -= OnExpandButtonListDisposed;
            FullExpandButtonList.Dispose();
        }

        // The bindingInfo handler was detached earlier, so clearing DataSource here does not run
        // RebuildFromDataSource.
        bindingInfo.DataSource = null;
        Synchronizer?.Dispose();
        buttonImageCache?.Dispose();
    }

    /// <summary>
    /// Gets or sets the DPI used to scale styles and glyphs.
    /// </summary>
    public int Dpi
    {
        get { return dpi; }
        set
        {
            if (dpi != value)
            {
                // Computed before dpi is overwritten. For example, 96 to 144 gives 1.5 and 144
                // back to 96 gives about 0.667, so successive changes multiply back to the
                // original size.
                var scalingFactor = (float)value / dpi;
                dpi = value;
                buttonImageCache.LoadCheckBoxImages(styles.CheckBoxStyle, dpi);
                buttonImageCache.LoadCurrentImage(dpi);
                buttonImageCache.LoadExpandButtonImages(styles.ExpandButtonStyle, mirrored, dpi);
                styles.ScaleSize(scalingFactor);
                styles.ColumnHeader.ScaleSize(scalingFactor);
                // Pushes the rescaled tree styles into the columns and reloads glyphs whose style
                // no longer matches the cache.
                ResetBoxes();
            }
        }
    }

    public BindingSynchronizer Synchronizer { get; private set; }

    /// <summary>
    /// Gets or sets the value indicating whether check boxes are enabled.
    /// </summary>
    public bool CheckBoxesEnabled
    {
        get { return checkBoxesEnabled; }
        set
        {
            // Plain store; no event or redraw is triggered from here.
            checkBoxesEnabled = value;
        }
    }

    /// <summary>
    /// Gets or sets the value indicating whether the user can select headers to select corresponding columns.
    /// </summary>
    public bool CanSelectHeader
    {
        get { return this.canSelectHeader; }
        set
        {
            // CanSelectHeaderChangedEvent fires only when the value actually changes.
            if (value != this.canSelectHeader)
            {
                this.canSelectHeader = value;
                this.OnCanSelectHeaderStateChanged(EventArgs.Empty);
            }
        }
    }

    public bool AllowNodeEditing { get; set; } = true;

    // Indicates the way to select multiple nodes
    /// <summary>
    /// Gets or sets the modifier needed (the key pressed down) to select
    /// multiple nodes. This can be ctrl, alt or shift.
    /// </summary>
    public SelectionModifier SelectionModifierKey
    {
        get { return this.selectionModifier; }
        set { this.selectionModifier = value; }
    }

    /// <summary>
    /// Gets or sets the settings of the header check box.
    /// </summary>
    public CheckBoxInfo HeaderCheckBoxInfo
    {
        get { return checkBoxInfo; }
        // Replacing the instance does not move the PropertyChanged subscription, which stays on
        // the object created in the constructor.
        set { checkBoxInfo = value; }
    }

    /// <summary>
    /// Gets or sets the data binding settings.
    /// </summary>
    public BindingInfo BindingSettings
    {
        get { return bindingInfo; }
        // As with HeaderCheckBoxInfo, bindingInfo_PropertyChanged stays attached to the
        // constructor's instance.
        set { bindingInfo = value; }
    }

    public bool HasHeaderCheckBox { get; set; }

    public bool HasThemeOwner
    {
        get { return dataSourceTheme != null; }
    }

    public bool IsLoadingData { get; set; }

    public bool AllowItemDrag { get; set; } = true;

    public C1TreeViewEditMode EditMode { get; set; }

    public bool IsSorted { get; set; }

    public bool ThemesEnabled
    {
        get { return this.themesEnabled; }
        set
        {
            if (this.themesEnabled != value)
            {
                this.themesEnabled = value;
                // ProcessChange handles Refresh only by passing it to TreeContentChanged
                // listeners.
                ProcessChange(new NodeOperationEventArgs() { State = NodeEventKind.Refresh });
            }
        }
    }

    /// <summary>
    /// Gets or sets the image list from which the node images are read.
    /// </summary>
    public ImageList CustomImageList
    {
        get { return this.imagesList; }
        set
        {
            // Assigning the list already held does nothing, so no duplicate handlers are added.
            if (this.imagesList == value)
            {
                return;
            }

            // Unhooks the old list first so its later recreate or dispose no longer reaches this
            // adapter.
            if (this.imagesList != null)
            {
                this.imagesList.RecreateHandle -= this.OnImagesListRecreate;
                this.imagesList.Disposed -= this.OnImagesListDisposed;
            }

            this.imagesList = value;

            if (this.imagesList != null)
            {
                this.imagesList.RecreateHandle += this.OnImagesListRecreate;
                this.imagesList.Disposed += this.OnImagesListDisposed;
            }

            // Reported whether the new list is null or not, so listeners redraw node images either
            // way.
            ProcessChange(new NodeOperationEventArgs() { State = NodeEventKind.Images });
        }
    }

    /// <summary>
    /// Gets the image list which contains check box images.
    /// </summary>
    public ImageList CheckBoxImageList
    {
        get { return this.FullCheckBoxList; }
    }

    /// <summary>
    /// Gets the image list which contains images for expansion states of node.
    /// </summary>
    public ImageList ExpandButtonImageList
    {
        get { return this.FullExpandButtonList; }
    }

    /// <summary>
    /// Gets the provider of the state styles.
    /// </summary>
    public TreeStyleProvider StyleManager
    {
        get { return this.stylesContainer; }
    }

    /// <summary>
    /// Gets node collection. For e.g. nodes in topmost level.
    /// </summary>
    public C1TreeNodeCollection Nodes
    {
        get { return this.nodes; }
    }

    /// <summary>
    /// Gets columns collection.
    /// </summary>
    public C1TreeColumnCollection Columns
    {
        get { return this.columns; }
    }

    /// <summary>
    /// Gets or sets selection mode for <see cref="C1TreeView"/>.
    /// </summary>
    public C1TreeViewSelectionMode SelectionMode
    {
        get { return this.selectionMode; }
        set
        {
            if (this.selectionMode != value)
            {
                // Each case trims the current selection so it fits the new mode before the field
                // is overwritten.
                switch (value)
                {
                    case C1TreeViewSelectionMode.None:
                        // None keeps nothing selected.
                        SelectOnlyNode(null);
                        break;
                    case C1TreeViewSelectionMode.Single:
                        // Switching to Single keeps the topmost selected node. The order is lowest
                        // Level first, then the parent with the smallest index in its own
                        // collection (root nodes count as -1), then the smallest index among
                        // siblings. For example, of selected nodes at levels 2 and 1, the level-1
                        // node survives.
                        var minLevel = selectedNodes.GroupBy(node => node.Level).OrderBy(x => x.Key).FirstOrDefault();
                        var minIndex = minLevel?.GroupBy(node => node.OwnerCollection.Parent == null ? -1 : node.OwnerCollection.Parent.OwnerCollection.IndexOf(node.OwnerCollection.Parent)).OrderBy(x => x.Key).FirstOrDefault();
                        // With nothing selected, each step yields null and SelectOnlyNode(null)
                        // simply clears.
                        var selected = minIndex?.OrderBy(node => node.OwnerCollection.IndexOf(node)).FirstOrDefault();

                        this.SelectOnlyNode(selected);
                        break;
                    case C1TreeViewSelectionMode.MultiSibling:
                        // Only a change from Multi is checked. The selection is cleared when it
                        // spans more than one Level; nodes on the same level under different
                        // parents are kept.
                        if (this.selectionMode == C1TreeViewSelectionMode.Multi)
                        {
                            if (selectedNodes
                                    .GroupBy(n => n.Level)
                                    .Count() > 1)
                            {
                                this.SelectOnlyNode(null);
                            }
                        }
                        break;
                }

                // Written after trimming, so SelectOnlyNode and its events run while the old mode
                // is still in effect.
                selectionMode = value;
            }
        }
    }

    public C1TreeNode[] SelectedNodes
    {
        get
        {
            // Returns a copy, so callers can change the selection while iterating the result.
            return selectedNodes.ToArray();
        }
    }

    public TreeViewStyles Styles
    {
        get
        {
            return styles;
        }
        internal set
        {
            // A null assignment is ignored and the current styles stay in place.
            if (value != null)
            {
                if (styles != null)
                {
                    // The old object is unhooked so its later changes stop reaching
                    // styles_PropertyChanged.
                    styles.PropertyChanged -= styles_PropertyChanged;
                    styles.UnsubscribeChanges();
                }
                styles = value;
                styles.SubscribeChanges();
                TreeViewStyles stateStyles = stylesContainer.GetTreeViewStyles();
                styles.CopyStylesFrom(stateStyles, false);
                // Subscribed only after the copy, so copying the provider styles does not run
                // styles_PropertyChanged on this adapter.
                styles.PropertyChanged += styles_PropertyChanged;
            }
        }
    }

    public bool ShouldSerializeStyles()
    {
        return styles.ShouldSerialize();
    }

    public void ApplyThemeStyles()
    {
        TreeViewStyles stateStyles = this.stylesContainer.GetTreeViewStyles();
        // Only copies and resets when the provider styles differ from the current ones.
        if (!stateStyles.Equals(this.Styles))
        {
            this.Styles.CopyStylesFrom(stateStyles, false);
            this.Styles.ResetStyles();
        }
    }

    public bool HasDataSource
    {
        // True only once the binding manager has produced a binder for the current source.
        get { return bindingManager?.Binder != null; }
    }

    public bool AutoExpandNodes { get; set; } = true;

    public event EventHandler<C1TreeViewColumnMouseEventArgs> ColumnHeaderClick;

    protected void OnColumnHeaderMouseClick(C1TreeViewColumnMouseEventArgs e)
    {
        ColumnHeaderClick?.Invoke(this, e);
    }

    /// <summary>
    /// Occurs when you use ctrl(or shift) + click on the nodes to select multiple nodes.
    /// </summary>
    public event EventHandler MultipleSelectionChangedEvent;

    /// <summary>
    /// Raises the <see cref="MultipleSelectionChangedEvent"/> event.
    /// </summary>
    /// <param name="e">Contains data related to the event.</param>
    public void OnMultipleSelectionChanged(EventArgs e)
    {
        if (MultipleSelectionChangedEvent != null)
        {
            MultipleSelectionChangedEvent(this, e);
        }
    }

    /// <summary>
    /// Occurs when the value of <see cref="CanSelectHeader"/> changes.
    /// </summary>
    public event EventHandler CanSelectHeaderChangedEvent;

    /// <summary>
    /// Raises the <see cref="CanSelectHeaderChangedEvent"/> event.
    /// </summary>
    /// <param name="e">Contains data related to the event.</param>
    public void OnCanSelectHeaderStateChanged(EventArgs e)
    {
        if (CanSelectHeaderChangedEvent != null)
        {
            CanSelectHeaderChangedEvent(this, e);
        }
    }

    /// <summary>
    /// Occurs when node enabled has been changed.
    /// </summary>
    public event C1TreeViewEventHandler NodeEnabledChangedEvent;

    /// <summary>
    /// Raises the <see cref="NodeEnabledChangedEvent"/> event.
    /// </summary>
    /// <param name="e">Contains data related to the event.</param>
    public void OnNodeEnabledToggled(C1TreeViewEventArgs e)
    {
        NodeEnabledChangedEvent?.Invoke(this, e);
    }

    /// <summary>
    /// Occurs before cell of node begins edit.
    /// </summary>
    public event C1TreeViewNodeCellCancelEventHandler CellBeginEditing;

    /// <summary>
    /// Raises the <see cref="CellBeginEditing"/> event.
    /// </summary>
    /// <param name="e">Contains data related to the event.</param>
    public void OnCellBeginEditing(C1TreeViewNodeCellCancelEventArgs e)
    {
        CellBeginEditing?.Invoke(this, e);
    }

    /// <summary>
    /// Occurs when cell is no longer in edit mode.
    /// </summary>
    public event C1TreeViewNodeCellEventHandler CellEndEditing;

    /// <summary>
    /// Raises the <see cref="CellEndEditing"/> event.
    /// </summary>
    /// <param name="e">Contains data related to the event.</param>
    public void OnCellEndEditing(C1TreeViewNodeCellEventArgs e)
    {
        CellEndEditing?.Invoke(this, e);
    }

    /// <summary>
    /// Occurs when the tool tip text of a node cell is applied.
    /// </summary>
    public event C1TreeViewToolTipTextEventHandler ApplyCellToolTip;

    /// <summary>
    /// Raises the <see cref="ApplyCellToolTip"/> event.
    /// </summary>
    /// <param name="e">Contains data related to the event.</param>
    public void OnApplyCellToolTipText(C1TreeViewToolTipTextEventArgs e)
    {
        ApplyCellToolTip?.Invoke(this, e);
    }

    /// <summary>
    /// Occurs when a drag-and-drop operation is started.
    /// </summary>
    public event C1TreeViewItemDragEventHandler ItemDragging;

    /// <summary>
    /// Raises the <see cref="ItemDragging"/> event.
    /// </summary>
    /// <param name="e">Contains data related to the event.</param>
    public void OnItemDragging(C1TreeViewItemDragEventArgs e)
    {
        ItemDragging?.Invoke(this, e);
    }

    /// <summary>
    /// Occurs when applying styles to node cell.
    /// </summary>
    public event C1TreeViewNodeCellStylesEventHandler ApplyCellStyles;

    /// <summary>
    /// Raises the <see cref="ApplyCellStyles"/> event.
    /// </summary>
    /// <param name="e">Contains data related to the event.</param>
    public void OnApplyCellStyles(C1TreeViewNodeCellStylesEventArgs e)
    {
        ApplyCellStyles?.Invoke(this, e);
    }

    /// <summary>
    /// Raises the ApplyCellStyles event.
    /// </summary>
    public void ResolveCellStyles(C1TreeNode node, int columnIndex)
    {
        // Builds the styles for one cell and lets ApplyCellStyles handlers adjust them. The result
        // is stored on the node only when the node had none before and a handler left something
        // worth serializing.
        C1TreeViewNodeCellStylesEventArgs args = new C1TreeViewNodeCellStylesEventArgs();
        args.Node = node;
        args.ColumnIndex = columnIndex;

        bool isNodeStylesExist = node.ShouldSerializeCellStyles(columnIndex);
        if (isNodeStylesExist)
        {
            args.NodeCellStyles = node.GetCellStyles(columnIndex);
        }
        else
        {
            // Without stored cell styles, a fresh object seeded from the tree styles serves as
            // scratch for the handlers.
            args.NodeCellStyles = new TreeNodeCellStyles();
            args.NodeCellStyles.SubscribeChanges();
            args.NodeCellStyles.CopyFromTreeViewStyles(Styles);
        }

        // Tree-level styles are copied on in both branches, before handlers see the object.
        args.NodeCellStyles.CopyStylesFrom(Styles, false);

        OnApplyCellStyles(args);
        // The scratch object is attached only if it now holds serializable values; a NodeStyles
        // change is then reported for that node.
        if (!isNodeStylesExist && args.NodeCellStyles.ShouldSerialize())
        {
            node.SetCellStyles(args.NodeCellStyles, columnIndex);
            ProcessChange(new NodeOperationEventArgs() { State = NodeEventKind.NodeStyles, SourceNode = node });
        }
    }

    /// <summary>
    /// Occurs when applying styles to node.
    /// </summary>
    public event C1TreeViewNodeStylesEventHandler NodeStylesApplying;

    /// <summary>
    /// Raises the <see cref="NodeStylesApplying"/> event.
    /// </summary>
    /// <param name="e">Contains data related to the event.</param>
    public void OnApplyNodeStyles(C1TreeViewNodeStylesEventArgs e)
    {
        NodeStylesApplying?.Invoke(this, e);
    }

    /// <summary>
    /// Raises the NodeStylesApplying event.
    /// </summary>
    public void ResolveNodeStyles(C1TreeNode node)
    {
        // Same flow as ResolveCellStyles, but for the node's own styles rather than one column's
        // cell.
        C1TreeViewNodeStylesEventArgs args = new C1TreeViewNodeStylesEventArgs();
        args.Node = node;

        bool isNodeStylesExist = node.HasStyles;
        if (isNodeStylesExist)
        {
            args.NodeStyles = node.GetStyles();
        }
        else
        {
            args.NodeStyles = new TreeNodeCellStyles();
            args.NodeStyles.SubscribeChanges();
            args.NodeStyles.CopyFromTreeViewStyles(Styles);
        }
        args.NodeStyles.CopyStylesFrom(Styles, false);

        OnApplyNodeStyles(args);
        // Keeps the temporary object only when handlers left serializable values, then reports
        // NodeStyles for this node.
        if (!isNodeStylesExist && args.NodeStyles.ShouldSerialize())
        {
            node.SetStyle(args.NodeStyles);
            ProcessChange(new NodeOperationEventArgs() { State = NodeEventKind.NodeStyles, SourceNode = node });
        }
    }

    /// <summary>
    /// Occurs when node expands.
    /// </summary>
    public event C1TreeViewCancelEventHandler NodeExpanding;

    /// <summary>
    /// Raises the <see cref="NodeExpanding"/> event.
    /// </summary>
    /// <param name="e">Contains data related to the event.</param>
    public void OnNodeExpanding(C1TreeViewCancelEventArgs e)
    {
        NodeExpanding?.Invoke(this, e);
    }

    /// <summary>
    /// Occurs when node has been expanded.
    /// </summary>
    public event C1TreeViewEventHandler NodeExpanded;

    /// <summary>
    /// Raises the <see cref="NodeExpanded"/> event.
    /// </summary>
    /// <param name="e">Contains data related to the event.</param>
    public void OnNodeExpanded(C1TreeViewEventArgs e)
    {
        NodeExpanded?.Invoke(this, e);
    }

    /// <summary>
    /// Occurs when node collapses.
    /// </summary>
    public event C1TreeViewCancelEventHandler NodeCollapsing;

    /// <summary>
    /// Raises the NodeCollapsing event.
    /// </summary>
    public void OnNodeCollapsing(C1TreeViewCancelEventArgs e)
    {
        NodeCollapsing?.Invoke(this, e);
    }

    /// <summary>
    /// Occurs when node has been collapsed.
    /// </summary>
    public event C1TreeViewEventHandler NodeCollapsed;

    /// <summary>
    /// Raises the <see cref="NodeCollapsed"/> event.
    /// </summary>
    /// <param name="e">Contains data related to the event.</param>
    public void OnNodeCollapsed(C1TreeViewEventArgs e)
    {
        NodeCollapsed?.Invoke(this, e);
    }


    /// <summary>
    /// Occurs when node's check state changes.
    /// </summary>
    public event C1TreeViewCancelEventHandler NodeCheckStateChanging;

    /// <summary>
    /// Raises the <see cref="NodeCheckStateChanging"/> event.
    /// </summary>
    /// <param name="e">Contains data related to the event.</param>
    public void OnNodeCheckStateChanging(C1TreeViewCancelEventArgs e)
    {
        NodeCheckStateChanging?.Invoke(this, e);
    }

    /// <summary>
    /// Occurs when node's check state has been changed.
    /// </summary>
    public event C1TreeViewEventHandler NodeCheckStateChanged;

    /// <summary>
    /// Raises the <see cref="NodeCheckStateChanged"/> event.
    /// </summary>
    /// <param name="e">Contains data related to the event.</param>
    public void OnNodeCheckStateChanged(C1TreeViewEventArgs e)
    {
        NodeCheckStateChanged?.Invoke(this, e);
    }

    /// <summary>
    /// Occurs when node's selection state changes.
    /// </summary>
    public event C1TreeViewCancelEventHandler NodeSelectionChanging;

    /// <summary>
    /// Raises the <see cref="NodeSelectionChanging"/> event.
    /// </summary>
    /// <param name="e">Contains data related to the event.</param>
    public void OnNodeSelectionChanging(C1TreeViewCancelEventArgs e)
    {
        NodeSelectionChanging?.Invoke(this, e);
    }

    /// <summary>
    /// Occurs when node's selection state has been changed.
    /// </summary>
    public event C1TreeViewEventHandler NodeSelectionChanged;

    /// <summary>
    /// Raises the <see cref="NodeSelectionChanged"/> event.
    /// </summary>
    /// <param name="e">Contains data related to the event.</param>
    protected void TrackSelectionChange(C1TreeViewEventArgs e)
    {
        // Brings selectedNodes in line with the node's current flag. The Contains checks prevent
        // duplicates and ignore repeated removes, so reporting the same state twice does no harm.
        if (e.Node.Selected && !selectedNodes.Contains(e.Node))
        {
            selectedNodes.Add(e.Node);
        }

        if (!e.Node.Selected && selectedNodes.Contains(e.Node))
        {
            selectedNodes.Remove(e.Node);
        }
        // Raised after the cache update, so handlers already see the new SelectedNodes.
        NodeSelectionChanged?.Invoke(this, e);
    }

    /// <summary>
    /// Occurs when the binding to data is completed.
    /// </summary>
    public event EventHandler DataBindingFinished;

    /// <summary>
    /// Raises the <see cref="DataBindingFinished"/> event.
    /// </summary>
    /// <param name="e">Contains data related to the event.</param>
    public void OnDataBindingFinished(EventArgs e)
    {
        DataBindingFinished?.Invoke(this, e);
    }

    /// <summary>
    /// Occurs when any changes in the <see cref="C1TreeView.Nodes"/> collection happen.
    /// </summary>
    public event NodeEventHandler TreeContentChanged;

    /// <summary>
    /// Central path for tree edits: mirrors them to a two-way binder, refreshes the caches, then
    /// notifies listeners.
    /// </summary>
    public void ProcessChange(NodeOperationEventArgs state)
    {
        // Suppression covers everything, including TreeContentChanged, until ResumeUpdates sends
        // one Reload.
        if (this.noEvents)
        {
            return;
        }

        switch (state.State)
        {
            case NodeEventKind.Theme:
            case NodeEventKind.Renderer:
                // With a theme owner, the column's editor first receives the current theme; the
                // styles are then redistributed.
                if (HasThemeOwner && state.Column.GetEditor() != null)
                {
                    ((C1.Win.Themes.Shared.IC1ThemeControl)state.Column.GetEditor()).ThemeChanged(dataSourceTheme);
                }
                ResetBoxes();
                break;
            case NodeEventKind.NodeRefreshed:
                // A structural edit is mirrored to the binder before the local caches are rebuilt,
                // and only under IsSinchronizationNeeded.
                if (IsSinchronizationNeeded)
                {
                    bindingManager.Binder.RefreshNode(state.SourceNode);
                }
                // Rebuilt from scratch by walking the whole tree, because these edits can add or
                // drop selected nodes anywhere.
                selectedNodes.Clear();
                CollectSelectedNodes();
                CollectCheckedNodes();
                break;
            case NodeEventKind.NodeIndexChanged:
                if (IsSinchronizationNeeded)
                {
                    bindingManager.Binder.SetNodeIndex(state.SourceNode, state.StartIndex);
                }
                selectedNodes.Clear();
                CollectSelectedNodes();
                CollectCheckedNodes();
                break;
            case NodeEventKind.NodeInserted:
                if (IsSinchronizationNeeded)
                {
                    bindingManager.Binder.InsertNodeAfter(state.SourceNode, state.TargetNode);
                }
                selectedNodes.Clear();
                CollectSelectedNodes();
                CollectCheckedNodes();
                break;
            case NodeEventKind.NodeMoved:
                if (IsSinchronizationNeeded)
                {
                    // Moves only mirror to the binder; the selection cache and header state are
                    // left as they are.
                    bindingManager.Binder.MoveNode(state.SourceNode, state.EndIndex, state.StartIndex);
                }
                break;
            case NodeEventKind.NodesAdded:
                if (IsSinchronizationNeeded)
                {
                    bindingManager.Binder.AddNodes(state.TargetNode, state.Nodes);
                }
                selectedNodes.Clear();
                CollectSelectedNodes();
                CollectCheckedNodes();
                break;
            case NodeEventKind.Reload:
                selectedNodes.Clear();
                CollectSelectedNodes();
                CollectCheckedNodes();
                break;
            case NodeEventKind.NodeChecked:
                // Recomputes the node's own check state, then the header box state derived from
                // the top-level nodes.
                state.SourceNode.RefreshCheckState();
                CollectCheckedNodes();
                break;
        }

        // Every kind reaches listeners, including kinds with no case above such as Images, Refresh
        // and HeaderCheckBox.
        TreeContentChanged?.Invoke(this, state);
    }

    /// <summary>
    /// While true, IsSinchronizationNeeded is false, so tree edits are not written back to the
    /// binder.
    /// </summary>
    internal bool IsBindingUpdating { get; set; }

    private bool IsSinchronizationNeeded
    {
        // Requires a binder, TwoWay mode, and no binding update in progress.
        get { return HasDataSource && BindingSettings.BindingMode == BindingMode.TwoWay && !IsBindingUpdating; }
    }

    /// <summary>
    /// Occurs when node style has been changed.
    /// </summary>
    public event EventHandler StyleSetChanged;

    /// <summary>
    /// Raises the <see cref="StyleSetChanged"/> event.
    /// </summary>
    /// <param name="e">Contains data related to the event.</param>
    public void OnStyleSetChanged(EventArgs e)
    {
        StyleSetChanged?.Invoke(this, e);
    }

    /// <summary>
    /// Occurs when the node's checkbox is clicked. 
    /// </summary>
    public event EventHandler<C1TreeViewCheckBoxEventArgs> NodeCheckBoxClicked;

    /// <summary>
    /// Raises the NodeCheckBoxClicked event.
    /// </summary>
    protected void OnNodeCheckBoxClicked(C1TreeViewCheckBoxEventArgs e)
    {
        NodeCheckBoxClicked?.Invoke(this, e);
    }

    /// <summary>
    /// Public entry point to the protected raiser.
    /// </summary>
    public void RaiseNodeCheckBoxClicked(C1TreeViewCheckBoxEventArgs e)
    {
        OnNodeCheckBoxClicked(e);
    }

    public void BeginUpdate()
    {
        // Each call must be paired with EndUpdate; nested pairs defer the selection notification
        // to the outermost EndUpdate.
        this.batchUpdate++;
    }

    public void EndUpdate()
    {
        // When the count reaches zero or below with a change pending, it is reset to zero and the
        // event fires once. For example, two BeginUpdate calls, three selection changes and two
        // EndUpdate calls give a single MultipleSelectionChangedEvent.
        this.batchUpdate--;
        if (this.batchUpdate <= 0 && this.updateFlag)
        {
            this.batchUpdate = 0;
            this.updateFlag = false;
            this.OnMultipleSelectionChanged(EventArgs.Empty);
        }
    }

    public void RequestSelectionUpdate(C1TreeViewEventArgs e)
    {
        // Marks a pending notification and updates the cache right away; outside a batch the event
        // is raised immediately.
        this.updateFlag = true;
        TrackSelectionChange(e);
        if (this.batchUpdate == 0)
        {
            this.OnMultipleSelectionChanged(EventArgs.Empty);
        }
    }

    /// <summary>
    /// Deselects every node except leave, then selects leave; a null leave clears the whole
    /// selection.
    /// </summary>
    public void SelectOnlyNode(C1TreeNode leave = null)
    {
        // The batch defers MultipleSelectionChangedEvent from individual changes until EndUpdate.
        this.BeginUpdate();
        // Iterates the copy from SelectedNodes, so deselecting nodes does not disturb the loop.
        foreach (C1TreeNode node in SelectedNodes)
        {
            if (leave == null || !leave.Equals(node))
            {
                node.Selected = false;
            }
        }

        if (leave != null)
        {
            leave.Selected = true;
        }

        this.EndUpdate();
    }

    public void SetStyles(TreeViewStyles stateStyle)
    {
        // Replaces the styles held by the provider that Styles is refreshed from.
        this.stylesContainer.SetStyles(stateStyle);
    }

    /// <summary>
    /// Configures the shared first-match searcher and runs it. The settings stay on the searcher
    /// for later calls, and case handling comes from comparer, whose default ignores case under the
    /// invariant culture.
    /// </summary>
    public bool FindNodeIgnoringCase(string text, int startFrom = 0, ComparisonType comparisonType = ComparisonType.Equal, bool searchInAllColumns = true, StringComparison comparer = StringComparison.InvariantCultureIgnoreCase)
    {
        this.searchIn.ComparisonType = searchInAllColumns;
        ((NodeSearchBase)this.searchIn).ComparisonType = comparisonType;
        this.searchIn.CultureComparison = comparer;

        return this.searchIn.Find(text, startFrom);
    }

    /// <summary>
    /// Same pattern with the searcher that gathers every matching node.
    /// </summary>
    public bool FindNodeByComparison(string searchForText, int startFrom = 0, ComparisonType comparisonType = ComparisonType.Equal, StringComparison stringComparison = StringComparison.InvariantCultureIgnoreCase)
    {
        this.searchForIn.ComparisonType = comparisonType;
        this.searchForIn.CultureComparison = stringComparison;
        return this.searchForIn.Find(searchForText, startFrom);
    }

    public void CheckAll()
    {
        // Visits only the top-level nodes and passes true to each node's Check.
        foreach (C1TreeNode item in Nodes)
        {
            item.Check(true);
        }
    }

    public void UncheckAll()
    {
        foreach (C1TreeNode item in Nodes)
        {
            item.Uncheck(true);
        }
    }

    public void ExpandAll()
    {
        // Visits only the top-level nodes and passes true to each node's Expand.
        foreach (C1TreeNode item in Nodes)
        {
            item.Expand(true);
        }
    }

    public void CollapseAll()
    {
        foreach (C1TreeNode item in Nodes)
        {
            item.Collapse(true);
        }
    }

    public void SetMirrored(bool mirrored)
    {
        // Stores the flag for later expand-button loads and has the cache rotate the expand images
        // it already holds.
        this.mirrored = mirrored;
        buttonImageCache.RotateExpandImages();
    }

    public void ResetNodeStyles(C1TreeNode node)
    {
        node.ResetStyles();
    }

    public void ResetNodeCellStyles(C1TreeNode node, int columnIndex)
    {
        node.ResetCellStyles(columnIndex);
    }

    public void SuspendUpdates()
    {
        // Not counted: one ResumeUpdates ends any number of earlier SuspendUpdates calls.
        noEvents = true;
    }

    public void ResumeUpdates()
    {
        noEvents = false;
        // The Reload pass rebuilds the selection cache and header state that were skipped while
        // suppressed, then notifies listeners once.
        ProcessChange(new NodeOperationEventArgs() { State = NodeEventKind.Reload });
    }

    internal void RaiseColumnHeaderClick(C1TreeViewColumnMouseEventArgs args)
    {
        OnColumnHeaderMouseClick(args);
    }

    internal void RefreshStyles()
    {
        // The flag is held around the copy, so any ResetBoxes run during it resets column styles
        // instead of copying tree styles.
        applying = true;
        TreeViewStyles stateStyles = this.stylesContainer.GetTreeViewStyles();
        if (!stateStyles.Equals(this.Styles))
        {
            this.Styles.CopyStylesFrom(stateStyles, true);
        }
        applying = false;
    }

    internal void NotifyControlTheme(Control control)
    {
        // Looks up a public method named ThemeChanged by reflection; a null control or one without
        // such a method is skipped.
        MethodInfo themeChanged = control?.GetType()?.GetMethod("ThemeChanged");
        if (themeChanged == null)
        {
            return;
        }
        // Called with the current theme as its only argument.
        themeChanged.Invoke(control, new object[] { dataSourceTheme });
    }

    internal void NotifyEditorTheme(C1.Win.IEmbeddedEditor editor)
    {
        // Only editors implementing the theme interface are notified; others are ignored.
        var themeControl = editor as C1.Win.Themes.Shared.IC1ThemeControl;
        if (themeControl != null)
        {
            themeControl.ThemeChanged(dataSourceTheme);
        }
    }

    internal bool SuppressEditorVisibility { get; set; }

    internal void SetSuppressEditorVisibility(bool val)
    {
        SuppressEditorVisibility = val;
    }

    internal void CleanUpColumns()
    {
        // Removes only the first auto column, even when several exist.
        if (Columns.Where(x => x.IsAuto).Count() > 0)
        {
            Columns.Remove(Columns.First(x => x.IsAuto));
        }

        // Editor controls are hidden unless SetSuppressEditorVisibility(true) was called.
        if (!SuppressEditorVisibility)
        {
            foreach (Control editor in Columns.Where(x => x.Editor != null).Select(x => x.Editor))
            {
                editor.Visible = false;
            }
        }
    }

    internal Image GetDefaultCheckBoxImage()
    {
        return buttonImageCache.CurrentImage;
    }

    /// <summary>
    /// Lookup order is: a key equal to the state name, then a group fallback key, then a position
    /// when the list has no keys at all, and last the built-in cache.
    /// </summary>
    internal Image GetCheckBoxImage(CheckBoxState checkBoxState)
    {
        if (CheckBoxImageList != null)
        {
            if (CheckBoxImageList.Images.ContainsKey(checkBoxState.ToString()))
            {
                return CheckBoxImageList.Images[checkBoxState.ToString()];
            }

            // CheckBoxState numbers its values from 1 in blocks of four: unchecked, checked and
            // mixed. For example, CheckedHot (6) gives (6-1)/4 = 1, so it can fall back to the
            // CheckedNormal image.
            var offset = ((int)checkBoxState - 1) / 4;

            if (CheckBoxImageList.Images.Keys.Contains("UncheckedNormal") && offset == 0)
            {
                return CheckBoxImageList.Images["UncheckedNormal"];
            }

            if (CheckBoxImageList.Images.Keys.Contains("CheckedNormal") && offset == 1)
            {
                return CheckBoxImageList.Images["CheckedNormal"];
            }

            if (CheckBoxImageList.Images.Keys.Contains("MixedNormal") && offset == 2)
            {
                return CheckBoxImageList.Images["MixedNormal"];
            }

            // Position lookup applies only when no image has a name. For example, a plain list of
            // three images maps the unchecked, checked and mixed groups to indexes 0, 1 and 2.
            int keyMapped = CheckBoxImageList.Images.Keys.Cast<string>().ToList().Count(x => !string.IsNullOrEmpty(x));

            if (offset < CheckBoxImageList.Images.Count && keyMapped == 0)
            {
                return CheckBoxImageList.Images[offset];
            }
        }

        return buttonImageCache.GetCheckBoxImage(checkBoxState);
    }

    internal Image GetExpandButtonImage(CheckBoxState checkBoxState)
    {
        if (ExpandButtonImageList != null)
        {
            // Maps check box state names to expand names. For example, CheckedHot becomes
            // ExpandedHot and UncheckedPressed becomes CollapsedPressed, while Mixed states keep
            // their names.
            string key = checkBoxState.ToString().Replace("Unchecked", "Collapsed")
                                                 .Replace("Checked", "Expanded");
            if (ExpandButtonImageList.Images.ContainsKey(key))
            {
                return ExpandButtonImageList.Images[key];
            }

            // Same four-state grouping as for check boxes, but only the collapsed (0) and expanded
            // (1) groups have named fallbacks.
            var offset = ((int)checkBoxState - 1) / 4;

            if (ExpandButtonImageList.Images.Keys.Contains("CollapsedNormal") && offset == 0)
            {
                return ExpandButtonImageList.Images["CollapsedNormal"];
            }

            if (ExpandButtonImageList.Images.Keys.Contains("ExpandedNormal") && offset == 1)
            {
                return ExpandButtonImageList.Images["ExpandedNormal"];
            }

            int keyMapped = ExpandButtonImageList.Images.Keys.Cast<string>().ToList().Count(x => !string.IsNullOrEmpty(x));

            if (offset < ExpandButtonImageList.Images.Count && keyMapped == 0)
            {
                return ExpandButtonImageList.Images[offset];
            }
        }

        return buttonImageCache.GetExpandButtonImage(checkBoxState);
    }

    /// <summary>
    /// Decides whether node may be selected and makes room for it first. Multi keeps everything,
    /// Single clears all, and MultiSibling clears when node lives in a different collection than
    /// the first cached node; None and any other mode refuse.
    /// </summary>
    internal bool CanSelectNode(C1TreeNode node)
    {
        switch (SelectionMode)
        {
            case C1TreeViewSelectionMode.Multi:
                return true;
            case C1TreeViewSelectionMode.Single:
                SelectOnlyNode(null);
                break;
            case C1TreeViewSelectionMode.MultiSibling:
                if (selectedNodes.Count > 0 && !node.OwnerCollection.Equals(selectedNodes[0].OwnerCollection))
                {
                    this.SelectOnlyNode(null);
                }
                break;
            default:
                return false;
        }

        return true;
    }

    internal string GetCheckedValue(int level)
    {
        // Returns the member name configured for the given tree depth.
        return bindingInfo.CheckedMemberPath.GetValue(level);
    }

    internal string GetDisabledValue(int level)
    {
        return bindingInfo.DisabledMemberPath.GetValue(level);
    }

    internal string GetKeyValue(int level)
    {
        return bindingInfo.KeyMemberPath.GetValue(level);
    }

    internal string GetParentKeyValue(int level)
    {
        // Falls back to the key member path when no parent-key entries are configured.
        if (bindingInfo.ParentKeyMemberPath.Count > 0)
        {
            return bindingInfo.ParentKeyMemberPath.GetValue(level);
        }
        else
        {
            return bindingInfo.KeyMemberPath.GetValue(level);
        }
    }

    internal string GetDataValue(int level)
    {
        return bindingInfo.DataMemberPath.GetValue(level);
    }

    internal C1TreeNode FindNodeForValue(object dataItem)
    {
        return FindNodeInCollection(dataItem, nodes);
    }

    internal void ApplyTheme(SettingsSource source, object sourceTheme)
    {
        // Stores the theme before notifying editors, so later editors, controls and ProcessChange
        // theme events use the same object.
        dataSourceTheme = sourceTheme;

        foreach (C1TreeColumn column in Columns)
        {
            C1.Win.IEmbeddedEditor editor = column.GetEditor();
            if (editor != null)
            {
                ((C1.Win.Themes.Shared.IC1ThemeControl)editor).ThemeChanged(dataSourceTheme);
            }
        }

        // Switching the provider source happens last; Styles are not recopied here.
        stylesContainer.SetSource(source);
    }

    internal void EnableBindingUpdates()
    {
        if (this.bindingManager.Binder != null)
        {
            // Does nothing when no binder exists yet.
            this.bindingManager.Binder.IsUpdating = true;
        }
    }

    internal void DisableBindingUpdates()
    {
        if (this.bindingManager.Binder != null)
        {
            this.bindingManager.Binder.IsUpdating = false;
        }
    }

    /// <summary>
    /// Rebinds from scratch with ProcessChange suppressed, so the bulk node creation causes no
    /// per-node binder writes or notifications.
    /// </summary>
    internal void RebuildFromDataSource(object dataSource)
    {
        SuspendUpdates();
        bool binded = false;

        bindingManager.SetDataSource(dataSource);
        if (this.bindingManager.Binder != null)
        {
            // Existing columns are cleared only for enumerable bindings that auto-generate their
            // columns.
            if (bindingManager.IsEnumerableBinding && bindingInfo.AutoGenerateColumns)
            {
                Columns.Clear();
            }
            Nodes.Clear();
            this.bindingManager.Binder.Bind(dataSource, this);
            binded = true;
        }

        // Resuming first lets the Reload pass rebuild the caches before DataBindingFinished is
        // raised.
        ResumeUpdates();

        if (binded)
        {
            OnDataBindingFinished(EventArgs.Empty);
        }
    }

    /// <summary>
    /// Iterative depth-first search using an explicit stack. Every node of a collection is tested
    /// before any child collection, and the most recently pushed children are searched next.
    /// Returns null when nothing matches.
    /// </summary>
    private C1TreeNode FindNodeInCollection(object dataItem, C1TreeNodeCollection collection)
    {
        Stack<C1TreeNodeCollection> pending = new Stack<C1TreeNodeCollection>();
        C1TreeNodeCollection current = collection;
        do
        {
            foreach (C1TreeNode node in current)
            {
                // Matching uses Equals on the node's value, so the data item's own equality
                // decides.
                if (node.GetValue().Equals(dataItem))
                {
                    return node;
                }
                if (node.HasChildren)
                {
                    pending.Push(node.Nodes);
                }
            }

            current = pending.Count > 0 ? pending.Pop() : null;
        }
        while (current != null);

        return null;
    }

    private void CollectedSelectedNodes(C1TreeNode node)
    {
        // Appends selected descendants in pre-order; it does not clear the cache, so callers clear
        // it first.
        for (int i = 0; i < node.Nodes.Count; i++)
        {
            C1TreeNode childNode = node.Nodes[i];
            if (childNode.Selected)
            {
                this.selectedNodes.Add(childNode);
            }
            CollectedSelectedNodes(childNode);
        }
    }

    /// <summary>
    /// Walks all top-level nodes and their subtrees, adding each selected node once per call.
    /// </summary>
    private void CollectSelectedNodes()
    {
        for (int i = 0; i < Nodes.Count; i++)
        {
            C1TreeNode node = Nodes[i];
            if (node.Selected)
            {
                this.selectedNodes.Add(node);
            }
            CollectedSelectedNodes(node);
        }
    }

    private void CollectCheckedNodes()
    {
        // Derives the header box state from the top-level nodes only. For example, of three nodes
        // with one checked, the result is Indeterminate; with none checked it is Unchecked, and
        // with all checked it is Checked.
        if (HasHeaderCheckBox)
        {
            // An empty tree counts as Unchecked.
            if (this.Nodes.Count == 0)
            {
                checkBoxInfo.CheckState = CheckState.Unchecked;
            }
            else if (Nodes.Count(x => x.CheckState == CheckState.Unchecked) != Nodes.Count)
            {
                if (Nodes.Count(x => x.CheckState == CheckState.Checked) == Nodes.Count)
                {
                    checkBoxInfo.CheckState = CheckState.Checked;
                }
                else
                {
                    checkBoxInfo.CheckState = CheckState.Indeterminate;
                }
            }
            else
            {
                checkBoxInfo.CheckState = CheckState.Unchecked;
            }
        }
    }

    private void ResetBoxes()
    {
        // When Styles hold serializable values and RefreshStyles is not running, each column takes
        // a copy of the tree styles; otherwise each column resets its own styles.
        if (this.Styles.ShouldSerialize() &&
            !this.applying)
        {
            foreach (C1TreeColumn column in this.Columns)
            {
                column.Styles.CopyFromTreeViewStyles(Styles);
            }
        }
        else
        {
            foreach (C1TreeColumn column in this.Columns)
            {
                column.ResetStyles();
            }
        }

        // Glyphs are reloaded only when the style differs from what the cache last loaded, which
        // avoids needless image rebuilding.
        if (Styles.CheckBoxStyle != buttonImageCache.CheckBoxStyle)
        {
            buttonImageCache.LoadCheckBoxImages(Styles.CheckBoxStyle, Dpi);
        }

        if (Styles.ExpandButtonStyle != buttonImageCache.ExpandButtonStyle)
        {
            buttonImageCache.LoadExpandButtonImages(Styles.ExpandButtonStyle, mirrored, Dpi);
        }
    }

    private void styles_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            // A glyph style change reloads only that glyph set, and only if it differs from the
            // cache.
            case "CheckBoxStyle":
                if (Styles.CheckBoxStyle == buttonImageCache.CheckBoxStyle)
                {
                    break;
                }
                buttonImageCache.LoadCheckBoxImages(Styles.CheckBoxStyle, Dpi);
                break;
            case "ExpandButtonStyle":
                if (Styles.ExpandButtonStyle == buttonImageCache.ExpandButtonStyle)
                {
                    break;
                }
                buttonImageCache.LoadExpandButtonImages(Styles.ExpandButtonStyle, mirrored, Dpi);
                break;
            // Border and line properties skip ResetBoxes; only OnStyleSetChanged below runs for
            // them.
            case "BorderStyle": break;
            case "BorderColor": break;
            case "Border": break;
            case "LinesWidth": break;
            case "LinesStyle": break;
            case "LinesColor": break;
            case "ShowLines": break;
            default:
                {
                    // Any other property redistributes the styles to the columns and rechecks both
                    // glyph sets.
                    ResetBoxes();
                    break;
                }
        }

        // Raised for every property, including those ignored above.
        OnStyleSetChanged(e);
    }

    private void OnFullCheckBoxListDisposed(object sender, EventArgs e)
    {
        this.FullCheckBoxList.RecreateHandle -= this.OnImagesListRecreate;
        this.FullCheckBoxList.Disposed -= this.OnFullCheckBoxListDisposed;
        // Nulling the field makes CheckBoxImageList return null, so lookups fall back to the cache
        // and Dispose skips this list.
        this.FullCheckBoxList = null;
    }

    private void OnExpandButtonListDisposed(object sender, EventArgs e)
    {
        this.FullExpandButtonList.RecreateHandle -= this.OnImagesListRecreate;
        this.FullExpandButtonList.Disposed -= this.OnExpandButtonListDisposed;
        // Nulling the field makes ExpandButtonImageList return null with the same fallback as for
        // check boxes.
        this.FullExpandButtonList = null;
    }

    private void OnImagesListDisposed(object sender, EventArgs e)
    {
        if (this.imagesList != null)
        {
            this.imagesList.Disposed -= this.OnImagesListDisposed;
        }

        // Drops the reference to the disposed external list and tells listeners the node images
        // changed.
        this.imagesList = null;
        this.ProcessChange(new NodeOperationEventArgs() { State = NodeEventKind.Images });
    }

    /// <summary>
    /// Shared by all three image lists: redraw images, refresh, then refresh the header check box
    /// on the first visible column, if any.
    /// </summary>
    private void OnImagesListRecreate(object sender, EventArgs e)
    {
        this.ProcessChange(new NodeOperationEventArgs() { State = NodeEventKind.Images });
        this.ProcessChange(new NodeOperationEventArgs() { State = NodeEventKind.Refresh });
        var firstVisibleColumn = this.Columns.FirstOrDefault(x => x.Visible);
        if (firstVisibleColumn != null)
        {
            this.ProcessChange(new NodeOperationEventArgs() { State = NodeEventKind.HeaderCheckBox, Column = firstVisibleColumn });
        }
    }

    void bindingInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        var propertyName = e.PropertyName;

        switch (propertyName)
        {
            // A new source or member rebuilds the tree, then synchronizes only when the
            // synchronizer reports that the source supports it.
            case "DataSource":
            case "DataMember":
                RebuildFromDataSource(bindingInfo.DataSource);
                if (Synchronizer.IsSourceSynchronizable())
                {
                    Synchronizer.Synchronize();
                }
                break;
            case "ParentKeyField":
            case "KeyField":
                // Key changes rebuild too, but synchronize only when the keys allow it.
                RebuildFromDataSource(bindingInfo.DataSource);
                if (Synchronizer.AreKeysSynchronizable())
                {
                    Synchronizer.Synchronize();
                }
                break;
            case "CheckedFieldName":
                // A new checked field needs a refresh, then a recomputed header box state.
                ProcessChange(new NodeOperationEventArgs() { State = NodeEventKind.Refresh });
                CollectCheckedNodes();
                break;
            case "DisabledFieldName":
                ProcessChange(new NodeOperationEventArgs() { State = NodeEventKind.DisabledField });
                break;
            default:
                break;
        }
    }

    void checkBoxInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        var propertyName = e.PropertyName;

        switch (propertyName)
        {
            case "Visible":
                {
                    // The header check box is drawn on the first visible column, so only that
                    // column is reported; with none visible nothing happens.
                    var firstVisibleColumn = this.Columns.FirstOrDefault(x => x.Visible);
                    if (firstVisibleColumn != null)
                    {
                        ProcessChange(new NodeOperationEventArgs() { State = NodeEventKind.HeaderCheckBox, Column = firstVisibleColumn });
                    }
                }
                break;
            case "CheckState":
                {
                    // An Indeterminate header never pushes its state down, which also ends
                    // re-entry when this handler sets Indeterminate below.
                    if (HasHeaderCheckBox && checkBoxInfo.CheckState != CheckState.Indeterminate)
                    {
                        bool isAnyStateChange = false;
                        // Starts true for an empty tree, so with no nodes the header keeps the
                        // state it was given.
                        bool isAnyChecked = Nodes.Count == 0;
                        CheckState ensureCheckState = CheckState.Indeterminate;
                        foreach (C1TreeNode node in this.Nodes)
                        {
                            // Pushes the header state to each top-level node and its related
                            // states, then checks whether the node actually took it.
                            node.CheckState = checkBoxInfo.CheckState;
                            node.CollectParentCheckStates(checkBoxInfo.CheckState);

                            if (node.CheckState != checkBoxInfo.CheckState)
                            {
                                isAnyStateChange = true;
                                ensureCheckState = node.CheckState;
                            }
                            else
                            {
                                isAnyChecked = true;
                            }
                        }

                        // A mix of nodes that took the state and nodes that did not makes the
                        // header Indeterminate. For example, Checked applied to three nodes where
                        // one stays Unchecked gives Indeterminate.
                        if (isAnyChecked & isAnyStateChange)
                        {
                            checkBoxInfo.CheckState = CheckState.Indeterminate;
                        }
                        else if (!isAnyChecked)
                        {
                            checkBoxInfo.CheckState = ensureCheckState;
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Rebuilds the tree when the binding manager reports changed data; nodes are cleared even when
    /// no binder exists.
    /// </summary>
    void bindingManager_TreeViewDataChanged(object sender, EventArgs e)
    {
        SuspendUpdates();
        Nodes.Clear();
        if (this.bindingManager.Binder != null)
        {
            if (bindingManager.Binder is EnumerableBindingBase && bindingInfo.AutoGenerateColumns)
            {
                Columns.Clear();
            }
            this.bindingManager.Binder.Bind(bindingInfo.DataSource, this);
        }
        // Raised before ResumeUpdates, so its handlers run while ProcessChange is still
        // suppressed, unlike in RebuildFromDataSource.
        OnDataBindingFinished(EventArgs.Empty);
        ResumeUpdates();
    }
}

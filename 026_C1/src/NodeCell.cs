/// <summary>
/// Shows one tree node as a row whose first column holds a check box. The box is built in
/// InitializeCells, starts from the node's CheckState, and its clicks go to OnCheckBoxClick. That
/// handler offers the change to the tree model through m_aa when Node.p_b is set. It copies the box
/// state to the node unless the event was handled or SetCheckState ran after MarkClickPending, then
/// syncs the box back to the node. Activate focuses the editor element, first scrolling it into
/// view widened by the row indent.
/// </summary>
internal class NodeCell : EditCellRow
{
    private SortButtonElement checkBox;

    private bool checkStateOverridden;

    private bool clickPending;

    public NodeCell(C1.Win.TreeView.C1TreeNode node, C1.Win.TreeView.C1TreeColumn column) : base(node, column) { }

    protected override void InitializeCells()
    {
        // The added column becomes Columns[0], which holds the check box, so it must exist before
        // SetCheckBoxVisible touches Columns[0].
        Columns.Add(new C1.Framework.GridColumn());
        SetCheckBoxVisible(false);
        this.checkBox = new SortButtonElement(Node);
        this.checkBox.CheckState = Node.CheckState;
        SetCheckBoxVisible(Node.TreeModel.p_o);
        ((C1.Framework.ButtonElement)this.checkBox).Click += new System.EventHandler(this.OnCheckBoxClick);
        Row[0].Element = this.checkBox;
        base.InitializeCells();
    }

    public override void Activate(bool scrollIntoView = true)
    {
        var element = (C1.Framework.Element)(object)Editor;
        if (scrollIntoView)
        {
            var view = this.HostControl as C1.Framework.XView;
            if (view != null)
            {
                var layoutDone = false;
                // A stale element gets the whole view laid out so GetBounds is current; that path
                // then sets a grid scroll target instead of scrolling directly.
                if (element.IsDirty)
                {
                    view.Element.Layout();
                    layoutDone = true;
                }

                var bounds = view.GetBounds(element);
                var grid = GetParent<TreeGridPanel>();
                // The indentation is brought into view too: with row indent 32 plus grid indent
                // 16, left-to-right X moves from 100 to 52, while right-to-left the width grows by
                // 48.
                var indent = GetParent<TreeRow>().GetIndentWidth();
                indent += grid.IndentWidth;
                if (RightToLeft)
                {
                    bounds.Width += indent;
                }
                else
                {
                    bounds.X -= indent;
                }

                if (layoutDone)
                {
                    bounds.Height = element.Bounds.Height;
                    bounds.Y += element.Bounds.Height;
                    grid.SetScrollTarget(bounds);
                }
                else
                {
                    view.ScrollIntoView(bounds);
                }
            }
        }

        element.Focus();

        var treeView = this.HostControl as C1.Win.TreeView.C1TreeView;
        if (treeView != null)
        {
            treeView.m_ai(System.Windows.Forms.AccessibleEvents.Focus);
        }
    }

    public void SetCheckBoxVisible(bool visible)
    {
        this.UpdateCheckBoxSize();
        ((C1.Framework.Element)Columns[0]).Visible = visible;
    }

    public void SetCheckState(System.Windows.Forms.CheckState state)
    {
        // Cleared first so the flag is set only while a click is pending; it then makes
        // OnCheckBoxClick skip writing the box state to the node.
        checkStateOverridden = false;
        this.checkBox.CheckState = state;
        if (clickPending)
        {
            checkStateOverridden = true;
        }
    }

    public void MarkCheckBoxDirty()
    {
        UpdateCheckBoxSize();
        ((C1.Framework.Element)this.checkBox).SetDirty();
    }

    public void HandleClick()
    {
        // The null check makes a second call do nothing.
        if (this.checkBox != null)
        {
            ((C1.Framework.ButtonElement)this.checkBox).Click -= new System.EventHandler(this.OnCheckBoxClick);
            this.checkBox = null;
        }
    }

    public void UpdateCheckBoxSize()
    {
        // Without a parent row and grid the column collapses to zero width; otherwise the square
        // image is ExpandButtonHeight and the column adds LineGap, so 16 and 4 give 20.
        if (ParentNodeRow != null && ((TreeRow)ParentNodeRow).Grid != null)
        {
            this.checkBox.CheckboxImageElement.Width = ((TreeRow)ParentNodeRow).Grid.ExpandButtonHeight;
            this.checkBox.CheckboxImageElement.Height = ((TreeRow)ParentNodeRow).Grid.ExpandButtonHeight;
            Columns[0].Width = ((TreeRow)ParentNodeRow).Grid.ExpandButtonHeight + ((TreeRow)ParentNodeRow).Grid.LineGap;
        }
        else
        {
            Columns[0].Width = 0;
        }
    }

    public void MarkClickPending()
    {
        clickPending = true;
    }

    private void OnCheckBoxClick(object sender, System.EventArgs e)
    {
        var args = new C1.Win.TreeView.C1TreeViewCheckBoxEventArgs();
        if (Node != null && Node.p_b)
        {
            args.Node = Node;
            Node.TreeModel.m_aa(args);
        }

        if (!args.Handled && !this.checkStateOverridden)
        {
            Node.CheckState = this.checkBox.CheckState;
        }

        // Re-syncs the box to the node, which matters when the change was handled or skipped.
        if (Node.CheckState != this.checkBox.CheckState)
        {
            this.checkBox.CheckState = Node.CheckState;
        }

        // Both flags reset after each click, so a pending override lasts one click only.
        checkStateOverridden = false;
        clickPending = false;
    }
}

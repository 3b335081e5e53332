using System;
using C1.Framework;
using C1.Win.TreeView;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Row element that wraps a node and its cells.
/// </summary>
class NodeRow : TreeRow
{
    #region Fields
    /// <summary>
    /// _node is cleared by ReleaseNode; the members that use it must not run after that.
    /// </summary>
    private C1TreeNode _node;
    private NodeCell _nodeCell;
    private bool _dropTargetUp, _dropTargetDown;
    private AccessibleObject _accObj;
    #endregion

    #region Constructor
    public NodeRow(C1TreeNode node) : base(node)
    {
        _node = node;
        HitTestable = true;
        Style = new Style();
        // A new row takes its visibility from the node; UpdateNodeState keeps it in sync
        // afterwards.
        Visible = node.Visible;
        AccessibilityInfo = new TreeNodeAccessibleObject(this);
    }
    #endregion

    #region Public Properties
    /// <summary>
    /// Gets the node.
    /// </summary>
    public new C1TreeNode ExpandButton
    {
        get
        {
            return _node;
        }
    }
    /// <summary>
    /// Gets the cell that displays the first column.
    /// </summary>
    public new NodeCell Grid
    {
        get
        {
            if(_nodeCell == null && Children.Count > 0)
            {
                // The first child is cached as the node cell. Reset clears the cache whenever the
                // children are rebuilt.
                this._nodeCell = (NodeCell)Children[0];
            }
            return _nodeCell;
        }
    }
    /// <summary>
    /// Gets the root element that contains this row.
    /// </summary>
    public new TreeRootElement Index
    {
        get
        {
            // Index is the containing TreeRootElement, which holds editing and focus state. It is
            // null until the row is attached.
            return (TreeRootElement)this.GetParentOfType(typeof(TreeRootElement));
        }
    }
    /// <summary>
    /// Gets / sets a value indicating whether the node is being dragged and targeted at here.
    /// </summary>
    public bool DropLineBefore
    {
        get
        {
            return _dropTargetUp;
        }
        set
        {
            _dropTargetUp = value;
        }
    }
    /// <summary>
    /// Gets / sets a value indicating whether the node is being dragged and targeted below here.
    /// </summary>
    public bool DropLineAfter
    {
        get
        {
            return _dropTargetDown;
        }
        set
        {
            _dropTargetDown = value;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the node is expanded.
    /// </summary>
    public bool IsExpanded
    {
        get
        {
            return ExpandButton.Expanded;
        }
    }
    /// <summary>
    /// Gets the level of the node.
    /// </summary>
    public override int Level
    {
        get
        {
            return ExpandButton.Level;
        }
    }
    #endregion

    #region Overrides

    public override void Render(Graphics g, Rectangle clipRect)
    {
        base.Render(g, clipRect);
        if (_dropTargetDown || _dropTargetUp)
        {
            using (Pen pen = new Pen(this._node.TreeModel.Styles.DropLineColor, 1.0f))
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                if (_dropTargetUp)
                {
                    // The line is drawn twice, one pixel apart, to make a two-pixel dotted line at
                    // the top edge.
                    g.DrawLine(pen, new Point(clipRect.X + 1, clipRect.Y), new Point(clipRect.Right, clipRect.Y));
                    g.DrawLine(pen, new Point(clipRect.X + 1, clipRect.Y + 1), new Point(clipRect.Right - 1, clipRect.Y + 1));
                }
                if (_dropTargetDown)
                {
                    // The same two-pixel dotted line is drawn at the bottom edge, inside the row.
                    g.DrawLine(pen, new Point(clipRect.X, clipRect.Bottom - 2), new Point(clipRect.Right, clipRect.Bottom - 2));
                    g.DrawLine(pen, new Point(clipRect.X + 1, clipRect.Bottom - 1), new Point(clipRect.Right - 1, clipRect.Bottom - 1));
                }
            }
        }
    }

    /// <summary>
    /// GridRowElement
    /// </summary>
    /// <param name="style">DynamicStyle to be changed</param>
    /// <param name="element">GridElement that style is being updated.</param>
    protected override bool UpdateStyle(DynamicStyle style, Element element)
    {
        bool isFocused = ((TreeRootElement)element.GetParentOfType(typeof(TreeRootElement))).IsFocused;

        // A focused root with a hot, enabled node uses the HotSelected style for every cell, ahead
        // of all other rules.
        if (element is GridRow && isFocused && this.IsHot && this._node.Enabled)
        {
            // The GridRow passed in is the single row of an EditCellRow, so its parent is the
            // cell. Its position among the children is the column index.
            EditCellRow cellRow = (EditCellRow)element.Parent;
            int index = this.Children.IndexOf(cellRow);
            TreeNodeCellStyles cellStyle = this._node.GetCellStyles(index);
            if (cellRow.HasCustomContent)
                cellRow.Editor.SetStyle(cellStyle);
            style.BackBrushProvider = cellStyle.HotSelected.BBProvider;
            style.ForeColor = cellStyle.HotSelected.ForeColor;
            return true;
        }

        if (element is GridRow)
        {
            EditCellRow cellRow = (EditCellRow)element.Parent;
            int cellIndex = this.Children.IndexOf(cellRow);
            TreeNodeCellStyles cellStyle = this._node.GetCellStyles(cellIndex);

            if (cellRow.HasCustomContent)
                cellRow.Editor.SetStyle(cellStyle);
            // disabled
            else if (!HostControl.Enabled || (!this._node.TreeModel.SuppressEditorVisibility || !this._node.Selected) && !_node.Enabled)
            {
                style.BackBrushProvider = cellStyle.Disabled.BBProvider;
                style.ForeColor = cellStyle.Disabled.ForeColor;
            }
            // hovered.
            else if (IsHot && _node.Selected && HostControl.Focused)
            {
                UpdateStyle(style, cellStyle.Selected, cellStyle.HotSelected);
            }
            else
            {
                // Selection keeps its focused look while a cell editor has focus, since the host
                // control itself is then unfocused.
                if (_node.Selected && (HostControl.Focused || Index.IsEditing))
                {
                    style.BackBrushProvider = cellStyle.Selected.BBProvider;
                    style.ForeColor = cellStyle.Selected.ForeColor;
                }
                else if (_node.Selected && !HostControl.Focused && !Index.IsEditing)
                {
                    UpdateStyle(style, cellStyle.Selected, cellStyle.UnfocusedSelected);
                }
                else if (IsHot)
                {
                    UpdateStyle(style, cellStyle.Default, cellStyle.Hot);
                }
                else
                {
                    style.BackBrushProvider = cellStyle.Default.BBProvider;
                    style.ForeColor = cellStyle.Default.ForeColor;
                }
            }
        }
        // Always reports the style as handled, including for elements that are not GridRow.
        return true;
    }
    #endregion

    #region Public Methods

    public void ApplyStyle(DynamicStyle style, Element element)
    {
        this.UpdateStyle(style, element);
    }
    /// <summary>
    /// Activates the cell at the specified column.
    /// </summary>
    public void ActivateCell(int columnIndex)
    {
        ((EditCellRow)this.Children[columnIndex]).Activate(true);
    }
    /// <summary>
    /// Releases the node.
    /// </summary>
    public void ReleaseNode()
    {
        this._node = null;
        // Releasing the node also forwards a click to the node cell, if one exists.
        if (Grid != null)
            this._nodeCell.HandleClick();
    }
    /// <summary>
    /// Updates Selected property of the node.
    /// </summary>
    /// <param name="selected"></param>
    public void SetSelected(bool selected)
    {
        ExpandButton.Selected = selected;
    }

    public void ToggleSelected()
    {
        SetSelected(!ExpandButton.Selected);
    }
    /// <summary>
    /// Updates the expanded, checked and visible state of the row.
    /// </summary>
    public void UpdateNodeState()
    {
        if (Grid != null)
        {
            // update indicator and expanded state.
            base.ExpandButton.Checked = ExpandButton.Expanded;
            base.ExpandButton.Visible = ExpandButton.HasChildren;

            // update checked state.
            this._nodeCell.UpdateCheckBox(ExpandButton.CheckState);

            // update indent.
            this._nodeCell.UpdateIndent(ExpandButton.TreeModel.ThemesEnabled);
            // All value cells are marked dirty because expanding or indenting can change their
            // layout.
            for (int i = 0; i < ExpandButton.TreeModel.Columns.Count; i++)
            {
                EditCellRow cellRow = this.Children[i] as EditCellRow;
                if (cellRow != null)
                {
                    cellRow.SetDirty(true);
                }
            }
        }

        // update visibility 
        this.Visible = ExpandButton.Visible;
    }
    /// <summary>
    /// Initializes images for value cells.
    /// </summary>
    public void UpdateColumnVisibility()
    {
        int firstValueCellIndex = -1;
        C1TreeColumnCollection columns = ExpandButton.TreeModel.Columns;
        for (int i = 0; i < columns.Count; i++)
        {
            // Stops if the row holds fewer cells than there are columns, for example before Reset.
            if (this.Children.Count <= i)
                break;

            if (columns[i].Visible && firstValueCellIndex == -1)
            {
                firstValueCellIndex = i;
            }

            EditCellRow el = this.Children[i] as EditCellRow;
            if (el != null)
            {
                // Images render only in the first visible column. For example, if column 0 is
                // hidden and column 1 is visible, column 1 shows them.
                el.UpdateImages(ExpandButton.Images, ExpandButton.TreeModel.CustomImageList, firstValueCellIndex == i);
            }
        }
    }
    /// <summary>
    /// Updates the style of the specified column.
    /// </summary>
    /// <param name="index">Zero-based index of the column to update.</param>
    public void ApplyCellStyle(int index)
    {
        TreeNodeCellStyles style = ExpandButton.GetCellStyles(index);
        ((EditCellRow)this.Children[index]).ApplyCellStyles(style);
    }
    /// <summary>
    /// Clears the editing state of the first cell.
    /// </summary>
    public void ClearCellEditing()
    {
        Grid?.ClearEditing();
    }
    /// <summary>
    /// Updates the value of the specified column.
    /// </summary>
    /// <param name="index">Zero-based index of the column to update.</param>
    public void RefreshCellValue(int index)
    {
        ((EditCellRow)this.Children[index]).ApplyValue(_node.GetValue(index));
    }
    /// <summary>
    /// Updates all values and the corresponding styles.
    /// </summary>
    public void RefreshAllCells()
    {
        for (int i = 0; i < ExpandButton.TreeModel.Columns.Count; i++)
        {
            ApplyCellStyle(i);
            RefreshCellValue(i);
        }
    }
    /// <summary>
    /// Resets the cells of the row.
    /// </summary>
    public void Reset()
    {
        _nodeCell = null;
        Children.Clear();
        // Column 0 always becomes a NodeCell, and each later column becomes an EditCellRow. Child
        // index equals column index.
        if (ExpandButton.TreeModel.Columns.Count > 0)
        {
            NodeCell nodeCell = new NodeCell(ExpandButton, ExpandButton.TreeModel.Columns[0]);
            Children.Add(nodeCell);
            nodeCell.ApplyValue(ExpandButton.GetValue(0));
            nodeCell.UpdateNode();

            for (int i = 1; i < ExpandButton.TreeModel.Columns.Count; i++)
            {
                EditCellRow valueEl = new EditCellRow(ExpandButton, ExpandButton.TreeModel.Columns[i]);
                this.Children.Add(valueEl);
                valueEl.ApplyValue(_node.GetValue(i));
            }
        }

        // Styles, values and images are applied only after all cells exist, because images depend
        // on which column is the first visible one.
        RefreshAllCells();
        UpdateColumnVisibility();
    }
    /// <summary>
    /// Returns the index of the cell that contains the specified element.
    /// </summary>
    /// <param name="e">Element inside a cell of this row.</param>
    /// <returns>Index of the cell.</returns>
    public int IndexOfCell(Element e)
    {
        return this.Children.IndexOf(e.GetParentOfType(typeof(EditCellRow)));
    }
    #endregion
    #region Private implementations
    /// <summary>
    /// The state style is used where it differs from the base style or has an explicitly set color.
    /// Otherwise the base style is kept.
    /// </summary>
    private void UpdateStyle(DynamicStyle style, NodeCellStyle originalStyle, NodeCellStyle currentStyle)
    {
        // background
        if (currentStyle.Color != originalStyle.Color ||
            currentStyle.ShouldSerializeBackColor())
            style.BackBrushProvider = currentStyle.BBProvider;
        else
            style.BackBrushProvider = originalStyle.BBProvider;

        // foreground
        if (currentStyle.TextColor != originalStyle.TextColor ||
            currentStyle.ShouldSerializeForeColor())
            style.ForeColor = currentStyle.ForeColor;
        else
            style.ForeColor = originalStyle.ForeColor;
    }
    #endregion
    internal AccessibleObject AccessibilityInfo
    {
        get { return _accObj; }
        private set { _accObj = value; }
    }
}

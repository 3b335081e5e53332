/*
 * Exposes one grid cell to UI Automation: a provider fixed to a row and column index answers
 * property, pattern and navigation queries by reading the live grid through its host, so its
 * answers follow the grid's current state. The cell's role is computed from the fixed row and
 * column counts. It decides what Invoke does and which access states are reported, and those
 * states feed the focus properties. Sibling and header navigation ask the host's cell map for
 * other cell providers, while an optional tree node provider serves as the only child. Selection
 * and value patterns write straight to the grid.
 */
using C1.Win.FlexGrid;

internal class GridCellProvider : System.Windows.Automation.Provider.IRawElementProviderFragmentRoot, System.Windows.Automation.Provider.IRawElementProviderFragment, System.Windows.Automation.Provider.IRawElementProviderSimple, System.Windows.Automation.Provider.ITableItemProvider, System.Windows.Automation.Provider.IGridItemProvider, System.Windows.Automation.Provider.IInvokeProvider, System.Windows.Automation.Provider.IValueProvider, System.Windows.Automation.Provider.ISelectionItemProvider
{
    /// <summary>
    /// The host supplies both the grid and the cell map; when it is null, every grid-reading member
    /// falls back to its empty or default answer.
    /// </summary>
    private GridHost host;
    /// <summary>
    /// Row and column are set once in the constructor, so a provider names a position in the grid,
    /// not the data currently shown there.
    /// </summary>
    private int row;
    private int column;

    internal int RowIndex => this.row;

    internal int ColumnIndex => this.column;

    internal GridCellProvider(GridHost host, int row, int column)
    {
        this.host = host;
        this.row = row;
        this.column = column;
    }

    #region ISelectionItemProvider

    /// <summary>
    /// A missing grid reads as not selected; otherwise the grid decides, given this cell's row and
    /// column.
    /// </summary>
    public bool IsSelected => Grid != null && Grid.IsCellSelected(RowIndex, ColumnIndex);
    /// <summary>
    /// The cell map serves as the selection container, just as it serves as the containing grid.
    /// </summary>
    public System.Windows.Automation.Provider.IRawElementProviderSimple SelectionContainer => CellMap;

    #endregion ISelectionItemProvider

    #region IRawElementProviderSimple

    object System.Windows.Automation.Provider.IRawElementProviderSimple.GetPatternProvider(int patternId)
    {
        // Only these five patterns are handed out here, the selection item pattern included.
        if (patternId == System.Windows.Automation.GridItemPatternIdentifiers
    .Pattern.Id
            || patternId == System.Windows.Automation.TableItemPatternIdentifiers
    .Pattern.Id
            || patternId == System.Windows.Automation.InvokePatternIdentifiers
    .Pattern.Id
            || patternId == System.Windows.Automation.ValuePatternIdentifiers
    .Pattern.Id
            || patternId == System.Windows.Automation.SelectionItemPatternIdentifiers
    .Pattern.Id)
            return this;

        return null;
    }

    object System.Windows.Automation.Provider.IRawElementProviderSimple.GetPropertyValue(int propertyId)
    {
        // Name, control type, enabled and focus properties are computed on each call; any property
        // not listed returns null.
        if (propertyId == System.Windows.Automation.AutomationElementIdentifiers
    .NameProperty.Id)
            return Name;
        if (propertyId == System.Windows.Automation.AutomationElementIdentifiers
    .ControlTypeProperty.Id)
            return System.Windows.Automation.ControlType.DataItem.Id;
        if (propertyId == System.Windows.Automation.AutomationElementIdentifiers
    .IsEnabledProperty.Id)
        {
            var fg = Grid;
            // With no grid the cell reports disabled rather than null.
            return fg is null ? false : fg.Enabled;
        }
        // Both focus answers come from States, which sets Focused and Focusable only for the Cell
        // role, so header cells never report keyboard focus.
        if (propertyId == System.Windows.Automation.AutomationElementIdentifiers
    .HasKeyboardFocusProperty.Id)
            return (States & System.Windows.Forms.AccessibleStates.Focused)
                == System.Windows.Forms.AccessibleStates.Focused;
        if (propertyId == System.Windows.Automation.AutomationElementIdentifiers
    .IsKeyboardFocusableProperty.Id)
            return (States & System.Windows.Forms.AccessibleStates.Focusable)
                == System.Windows.Forms.AccessibleStates.Focusable;
        // These availability flags return true whenever asked, whatever the cell's role or
        // editability.
        if (propertyId == System.Windows.Automation.AutomationElementIdentifiers
    .IsGridItemPatternAvailableProperty.Id
            || propertyId == System.Windows.Automation.AutomationElementIdentifiers
    .IsTableItemPatternAvailableProperty.Id
            || propertyId == System.Windows.Automation.AutomationElementIdentifiers
    .IsInvokePatternAvailableProperty.Id
            || propertyId == System.Windows.Automation.AutomationElementIdentifiers
    .IsValuePatternAvailableProperty.Id)
            return true;

        return null;
    }

    System.Windows.Automation.Provider.ProviderOptions System.Windows.Automation.Provider.IRawElementProviderSimple.ProviderOptions =>
        System.Windows.Automation.Provider.ProviderOptions.ServerSideProvider |
        System.Windows.Automation.Provider.ProviderOptions.UseComThreading;

    System.Windows.Automation.Provider.IRawElementProviderSimple System.Windows.Automation.Provider.IRawElementProviderSimple.HostRawElementProvider => null;

    #endregion IRawElementProviderSimple

    #region IRawElementProviderFragment

    System.Windows.Automation.Provider.IRawElementProviderFragment System.Windows.Automation.Provider.IRawElementProviderFragment.Navigate(
        System.Windows.Automation.Provider.NavigateDirection direction)
    {
        // Siblings are the cells to the left and right in the same row; navigation never crosses
        // rows.
        switch (direction)
        {
            case System.Windows.Automation.Provider.NavigateDirection.Parent:
                return this.host;

            case System.Windows.Automation.Provider.NavigateDirection.PreviousSibling:
                return GetLeftCellProvider();

            case System.Windows.Automation.Provider.NavigateDirection.NextSibling:
                return GetRightCellProvider();

            // Both child directions return the single tree node provider when the cell has one, or
            // null otherwise, so the cell has at most one child.
            case System.Windows.Automation.Provider.NavigateDirection.FirstChild:
            case System.Windows.Automation.Provider.NavigateDirection.LastChild:
                return GetTreeNodeProvider();
        }

        return null;
    }

    /// <summary>
    /// The runtime id includes row and column, so two providers created for the same position
    /// report the same id.
    /// </summary>
    int[] System.Windows.Automation.Provider.IRawElementProviderFragment.GetRuntimeId() => new int[] { 3, this.row, this.column };

    System.Windows.Automation.Provider.IRawElementProviderSimple[] System.Windows.Automation.Provider.IRawElementProviderFragment.GetEmbeddedFragmentRoots() => null;

    void System.Windows.Automation.Provider.IRawElementProviderFragment.SetFocus()
    {
        // The grid gets input focus first, then its current cell moves to this position, assigning
        // Row and Col only when they differ.
        var fg = Grid;
        if (fg is null) return;

        fg.Focus();
        if (fg.Row != this.RowIndex)
            fg.Row = this.RowIndex;
        if (fg.Col != this.ColumnIndex)
            fg.Col = this.ColumnIndex;
    }

    System.Windows.Rect System.Windows.Automation.Provider.IRawElementProviderFragment.BoundingRectangle
    {
        get
        {
            var fg = Grid;
            if (fg is null) return System.Windows.Rect.Empty;

            // The display rectangle is in grid client coordinates, while UI Automation expects
            // screen coordinates, hence the RectangleToScreen conversion before building the WPF
            // Rect.
            var r = fg.GetCellRectDisplay(this.RowIndex, this.ColumnIndex);
            var p = fg.RectangleToScreen(r);
            return new System.Windows.Rect(p.X, p.Y, p.Width, p.Height);
        }
    }

    System.Windows.Automation.Provider.IRawElementProviderFragmentRoot System.Windows.Automation.Provider.IRawElementProviderFragment.FragmentRoot => this.host;

    #endregion IRawElementProviderFragment

    #region IRawElementProviderFragmentRoot

    System.Windows.Automation.Provider.IRawElementProviderFragment System.Windows.Automation.Provider.IRawElementProviderFragmentRoot.ElementProviderFromPoint(
        double x, double y)
    {
        // Hit testing considers only the tree node child; a point inside the cell but outside that
        // child returns null rather than this cell.
        if (GetTreeNodeProvider() is System.Windows.Automation.Provider.IRawElementProviderFragment result)
        {
            if (result.BoundingRectangle.Contains(x, y))
                return result;
        }
        return null;
    }

    /// <summary>
    /// Returns this cell only when the grid has focus and its current Row and Col equal this cell's
    /// indices; otherwise null.
    /// </summary>
    System.Windows.Automation.Provider.IRawElementProviderFragment System.Windows.Automation.Provider.IRawElementProviderFragmentRoot.GetFocus() => GetFocusedCellProvider();

    #endregion

    #region IGridItemProvider

    /// <summary>
    /// Position and spans come from the merged range, so a cell inside a merge reports the merge's
    /// top-left corner. Example: rows 2 to 4 merged give Row 2 and RowSpan 4 - 2 + 1 = 3.
    /// </summary>
    int System.Windows.Automation.Provider.IGridItemProvider.Row => MergedRange.TopRow;

    int System.Windows.Automation.Provider.IGridItemProvider.Column => MergedRange.LeftCol;

    int System.Windows.Automation.Provider.IGridItemProvider.RowSpan => MergedRange.BottomRow - MergedRange.TopRow + 1;

    int System.Windows.Automation.Provider.IGridItemProvider.ColumnSpan => MergedRange.RightCol - MergedRange.LeftCol + 1;

    System.Windows.Automation.Provider.IRawElementProviderSimple System.Windows.Automation.Provider.IGridItemProvider.ContainingGrid => CellMap;

    #endregion

    #region ITableItemProvider

    System.Windows.Automation.Provider.IRawElementProviderSimple[] System.Windows.Automation.Provider.ITableItemProvider.GetRowHeaderItems()
    {
        var cols = Grid?.Cols;
        if (cols is null) return null;

        // Row headers are the fixed columns of this row. Example: with two fixed columns the
        // result holds providers for (row, 0) and (row, 1); with none the method returns null, not
        // an empty array.
        int count = cols.Fixed;
        if (count == 0) return null;

        var result = new System.Windows.Automation.Provider.IRawElementProviderSimple[count];
        for (int i = 0; i < count; i++)
            result[i] = GetCellProvider(this.RowIndex, i);
        return result;
    }

    System.Windows.Automation.Provider.IRawElementProviderSimple[] System.Windows.Automation.Provider.ITableItemProvider.GetColumnHeaderItems()
    {
        var rows = Grid?.Rows;
        if (rows is null) return null;

        // Column headers are the fixed rows of this column, built the same way; no fixed rows
        // yields null.
        int count = rows.Fixed;
        if (count == 0) return null;

        var result = new System.Windows.Automation.Provider.IRawElementProviderSimple[count];
        for (int i = 0; i < count; i++)
            result[i] = GetCellProvider(i, this.ColumnIndex);
        return result;
    }

    #endregion

    #region IInvokeProvider

    void System.Windows.Automation.Provider.IInvokeProvider.Invoke()
    {
        // Role is computed from the fixed counts on each call; an out-of-range row maps to a value
        // outside these cases, so Invoke then does nothing.
        switch (Role)
        {
            case System.Windows.Forms.AccessibleRole.Cell:
                {
                    var fg = Grid;
                    if (fg is null) break;

                    // Editing starts only when m_af returns true for this cell; IsReadOnly uses
                    // the same check.
                    if (fg.m_af(this.RowIndex, this.ColumnIndex))
                        fg.StartEditing(this.RowIndex, this.ColumnIndex);
                }
                break;
            case System.Windows.Forms.AccessibleRole.ColumnHeader:
                {
                    var fg = Grid;
                    if (fg is null) break;

                    var cols = fg.Cols;
                    if (cols is null) break;

                    var col = cols[this.ColumnIndex];
                    if (col is null) break;

                    // Sorting takes priority: when both the grid and this column allow it, the
                    // column index goes to m_dc and the selection is left unchanged.
                    if (fg.AllowSorting != AllowSortingEnum.None && col.AllowSorting)
                    {
                        fg.m_dc(this.ColumnIndex);
                    }
                    else
                    {
                        // Without sorting, the whole column is selected only in the selection
                        // modes listed; in any other mode a header invoke has no effect.
                        switch (Grid.SelectionMode)
                        {
                            case SelectionModeEnum.Column:
                            case SelectionModeEnum.ColumnRange:
                            case SelectionModeEnum.Default:
                                col.Selected = true;
                                break;
                        }
                    }
                }
                break;
            case System.Windows.Forms.AccessibleRole.RowHeader:
                {
                    var fg = Grid;
                    if (fg is null) break;

                    var rows = fg.Rows;
                    if (rows is null) break;
                    var row = rows[this.RowIndex];
                    if (row is null) break;
                    // A row header selects its whole row in Row, RowRange, ListBox and Default
                    // modes; other modes ignore it.
                    switch (Grid.SelectionMode)
                    {
                        case SelectionModeEnum.Row:
                        case SelectionModeEnum.RowRange:
                        case SelectionModeEnum.ListBox:
                        case SelectionModeEnum.Default:
                            row.Selected = true;
                            break;
                    }
                }
                break;
        }
    }

    #endregion

    #region IValueProvider

    /// <summary>
    /// Without a grid the cell reads as read-only, since the null result becomes false and is then
    /// negated.
    /// </summary>
    bool System.Windows.Automation.Provider.IValueProvider.IsReadOnly => !(Grid?.m_af(this.RowIndex, this.ColumnIndex) ?? false);

    /// <summary>
    /// With no grid the value is not stored anywhere.
    /// </summary>
    void System.Windows.Automation.Provider.IValueProvider.SetValue(string value) => Grid?.SetData(this.RowIndex, this.ColumnIndex, value, true);

    /// <summary>
    /// Value is the formatted display text, which can differ from the string SetValue passed in.
    /// </summary>
    string System.Windows.Automation.Provider.IValueProvider.Value => Grid?.GetDataDisplay(this.RowIndex, this.ColumnIndex);

    #endregion
    /// <summary>
    /// Both lookups go through the host on each access rather than being cached.
    /// </summary>
    internal C1FlexGridBase Grid => this.host?.p_a;
    private CellProviderMap CellMap => this.host?.p_b;

    private string Name
    {
        get
        {
            // The fallback name uses indices; a named column replaces the prefix. Example: row 5
            // of column 2 named "Price" gives "Price Row 5", and an unnamed column gives "Column 2
            // Row 5".
            string result = $"Column {this.ColumnIndex} Row {this.RowIndex}";

            var cols = Grid?.Cols;
            if (cols is null) return result;

            // Indices outside the column collection keep the index-based name instead of indexing
            // past the end.
            if (this.ColumnIndex < 0 || cols.Count <= this.ColumnIndex) return result;

            string col_name = cols[this.ColumnIndex].Name;
            if (!string.IsNullOrEmpty(col_name))
                result = $"{col_name} Row {this.RowIndex}";

            return result;
        }
    }

    private System.Windows.Forms.AccessibleRole Role
    {
        get
        {
            var rows = Grid?.Rows;
            // A missing grid or out-of-range row yields -1, which matches none of the roles Invoke
            // handles.
            if (rows is null) return unchecked((System.Windows.Forms.AccessibleRole)(-1));
            if (this.RowIndex < 0 || rows.Count <= this.RowIndex) return unchecked((System.Windows.Forms.AccessibleRole)(-1));

            // Rows above the fixed count are headers. Fixed columns of a data row are row headers.
            if (this.RowIndex < rows.Fixed)
                return System.Windows.Forms.AccessibleRole.ColumnHeader;

            // Example: with one fixed row and one fixed column, (0, 0) and (0, 3) are column
            // headers, (3, 0) is a row header and (3, 3) is a cell, since the fixed-row test runs
            // first.
            var cols = Grid?.Cols;
            if (cols != null && this.ColumnIndex >= 0 && this.ColumnIndex < cols.Fixed)
                return System.Windows.Forms.AccessibleRole.RowHeader;

            return System.Windows.Forms.AccessibleRole.Cell;
        }
    }

    private System.Windows.Forms.AccessibleStates States
    {
        get
        {
            var result = System.Windows.Forms.AccessibleStates.Default;

            C1FlexGridBase fg = Grid;
            if (fg is null) return result;

            var rows = fg.Rows;
            if (rows is null) return result;
            if (this.RowIndex < 0 || rows.Count <= this.RowIndex) return result;

            var cols = fg.Cols;
            if (cols is null) return result;
            if (this.ColumnIndex < 0 || cols.Count <= this.ColumnIndex) return result;

            // Only data cells gain Selectable, Focusable, Focused and Selected; headers can at
            // most be flagged Invisible.
            if (Role == System.Windows.Forms.AccessibleRole.Cell)
            {
                result |= System.Windows.Forms.AccessibleStates.Selectable | System.Windows.Forms.AccessibleStates.Focusable;

                // Focused needs both grid focus and this cell being the grid's current cell.
                if (fg.Focused && this.RowIndex == fg.Row && this.ColumnIndex == fg.Col)
                    result |= System.Windows.Forms.AccessibleStates.Focused;

                // A cell counts as selected when its whole row or column is selected or the
                // current selection range covers it.
                if (rows[this.RowIndex].Selected || cols[this.ColumnIndex].Selected || fg.Selection.Contains(this.RowIndex, this.ColumnIndex))
                    result |= System.Windows.Forms.AccessibleStates.Selected;
            }

            // Hiding either the row or the column marks the cell invisible.
            if (!rows[this.RowIndex].Visible || !cols[this.ColumnIndex].Visible)
                result |= System.Windows.Forms.AccessibleStates.Invisible;

            return result;
        }
    }

    internal TreeNodeProvider GetTreeNodeProvider()
    {
        // A new tree node provider is created on every call, so callers get a fresh instance each
        // time.
        if (HasTreeNode)
            return new TreeNodeProvider(this, this.RowIndex, this.ColumnIndex);
        return null;
    }

    internal void RaiseAutomationEvent(System.Windows.Automation.AutomationEvent automationEvent)
    {
        // The given event is raised first, followed by an IsSelected property change whose old
        // value is taken as the opposite of the current value.
        C1.Win.Accessibility.UiAutomationExt.RaiseUiaEvent(this, automationEvent, null);
        C1.Win.Accessibility.UiAutomationExt.RaiseUiaEvent(this, new System.Windows.Automation.AutomationPropertyChangedEventArgs(
            System.Windows.Automation.SelectionItemPatternIdentifiers.IsSelectedProperty,
            !IsSelected, IsSelected));
    }

    /// <summary>
    /// Neighbor lookups pass indices unchecked, even one past either edge; what comes back for such
    /// indices rests on the cell map.
    /// </summary>
    private GridCellProvider GetCellProvider(int rowIndex, int columnIndex) => CellMap?.m_f(rowIndex, columnIndex);

    private GridCellProvider GetLeftCellProvider() => GetCellProvider(this.RowIndex, this.ColumnIndex - 1);

    private GridCellProvider GetRightCellProvider() => GetCellProvider(this.RowIndex, this.ColumnIndex + 1);

    private GridCellProvider GetCurrentCellProvider()
    {
        var fg = Grid;
        if (fg is null) return null;

        // Only confirms this cell as current; it never returns another provider.
        if (fg.Row != this.RowIndex || fg.Col != this.ColumnIndex) return null;

        return this;
    }

    private GridCellProvider GetFocusedCellProvider()
    {
        var fg = Grid;
        if (fg is null) return null;

        if (!fg.Focused) return null;

        return GetCurrentCellProvider();
    }

    public void Select()
    {
        if (Grid is null) return;
        // The single cell is handed to the grid's Select, which replaces the current selection
        // with it.
        Grid.Select(RowIndex, ColumnIndex);
    }

    public void AddToSelection()
    {
        if (Grid is null || IsSelected) return;
        // Moves the RowSel and ColSel end of the selection to this cell; an already selected cell
        // returns early and leaves the selection as is.
        Grid.RowSel = RowIndex;
        Grid.ColSel = ColumnIndex;
    }

    public void RemoveFromSelection()
    {
        if (Grid is null || !IsSelected) return;

        // Outside MultiRange mode, or when the current range holds this cell, the selection end
        // moves one row up and one column left of this cell; otherwise the grid gets a list
        // holding only the current Selection range.
        if (Grid.SelectionMode != SelectionModeEnum.MultiRange || Grid.Selection.Contains(RowIndex, ColumnIndex))
        {
            Grid.RowSel = RowIndex - 1;
            Grid.ColSel = ColumnIndex - 1;
        }
        else
        {
            Grid.Select(new System.Collections.Generic.List<CellRange>
            {
                Grid.Selection
            });
        }
    }
    private CellRange MergedRange
    {
        get
        {
            var fg = Grid;
            // Without a grid CellRange.b is returned as is.
            if (fg is null) return CellRange.b;

            // A C1FlexGrid is asked for the merged range around this cell; any other grid gives
            // GetCellRange for this single position.
            if (fg is C1FlexGrid g1)
                return g1.GetMergedRange(this.RowIndex, this.ColumnIndex);
            return fg.GetCellRange(this.RowIndex, this.ColumnIndex);
        }
    }

    private bool HasTreeNode
    {
        get
        {
            var gt = Grid?.Tree;
            if (gt is null) return false;

            // Whether the cell has a tree node rests on the grid's Tree and its m_f for this
            // position; a missing tree means no node.
            return gt.m_f(this.RowIndex, this.ColumnIndex);
        }
    }
}

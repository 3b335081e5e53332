/*
 * Exposes a FlexGrid control to UI Automation as a table root that also answers the Grid, Table
 * and Selection patterns. Child elements are built on demand: GetRowProvider wraps a row index in
 * a new GridHost, and GetCellProvider asks that row for a cell provider. Grid, row and cell
 * providers all read the live grid through Grid, so each answer reflects the grid's current state.
 * The grid's owner is expected to call UpdateFocusedCell and RefreshSelection when the current
 * cell or selection changes; both compare against state cached here to decide which automation
 * events to raise.
 */
using System.Collections.Generic;
using System.Linq;
using C1.Win.Accessibility;
using C1.Win.FlexGrid;

internal class CellProviderMap : System.Windows.Automation.Provider.IRawElementProviderFragmentRoot,
                                     System.Windows.Automation.Provider.IRawElementProviderFragment,
                                     System.Windows.Automation.Provider.IRawElementProviderSimple,
                                     System.Windows.Automation.Provider.ITableProvider,
                                     System.Windows.Automation.Provider.IGridProvider,
                                     System.Windows.Automation.Provider.ISelectionProvider
{
  C1FlexGridBase _grid;
  /// <summary>
  /// Snapshot of the selection taken at construction and after each RefreshSelection, used as the
  /// baseline for the added/removed diff.
  /// </summary>
  private List<GridCellProvider> _previousSelection = new List<GridCellProvider>();
  /// <summary>
  /// X holds the row index and Y the column index, not screen coordinates.
  /// </summary>
  internal System.Windows.Point FocusedCell;

  public CellProviderMap(C1FlexGridBase grid)
  {
    _grid = grid;
    // Seeds the baseline so the first RefreshSelection only reports changes made after
    // construction.
    _previousSelection = GetSelectedCells();
    FocusedCell = new System.Windows.Point(grid.Row, grid.Col);
  }

  #region IRawElementProviderSimple

  /// <summary>
  /// The root answers Grid, Table and Selection itself; every other pattern id gets null.
  /// </summary>
  object System.Windows.Automation.Provider.IRawElementProviderSimple.GetPatternProvider(int patternId)
  {
    if (patternId == System.Windows.Automation.GridPatternIdentifiers.Pattern.Id
      || patternId == System.Windows.Automation.TablePatternIdentifiers.Pattern.Id
      || patternId == System.Windows.Automation.SelectionPatternIdentifiers.Pattern.Id)
    {
      return this;
    }
    return null;
  }

  /// <summary>
  /// Unlisted property ids return null, which leaves the value to the host provider or to UIA
  /// defaults.
  /// </summary>
  object System.Windows.Automation.Provider.IRawElementProviderSimple.GetPropertyValue(int propertyId)
  {
    if (propertyId == System.Windows.Automation.AutomationElementIdentifiers.NameProperty.Id)
    {
      return Name;
    }
    else if (propertyId == System.Windows.Automation.AutomationElementIdentifiers.ClassNameProperty.Id)
    {
      if (_grid == null)
        return string.Empty;
      return _grid.GetType().ToString();
    }
    else if (propertyId == System.Windows.Automation.AutomationElementIdentifiers.ControlTypeProperty.Id)
    {
      return System.Windows.Automation.ControlType.Table.Id;
    }
    else if (propertyId == System.Windows.Automation.AutomationElementIdentifiers.IsControlElementProperty.Id)
    {
      return true;
    }
    else if (propertyId == System.Windows.Automation.AutomationElementIdentifiers.IsEnabledProperty.Id)
    {
      if (_grid == null)
        return false;
      return _grid.Enabled;
    }
    else if (propertyId == System.Windows.Automation.AutomationElementIdentifiers.HasKeyboardFocusProperty.Id)
    {
      // The root reports no keyboard focus of its own; the focused element is found through
      // GetFocus instead.
      return false;
    }
    else if (propertyId == System.Windows.Automation.AutomationElementIdentifiers.IsKeyboardFocusableProperty.Id)
    {
      if (_grid == null)
        return false;
      return _grid.CanFocus;
    }
    else if (propertyId == System.Windows.Automation.AutomationElementIdentifiers.IsGridPatternAvailableProperty.Id 
      || propertyId == System.Windows.Automation.AutomationElementIdentifiers.IsTablePatternAvailableProperty.Id
      || propertyId == System.Windows.Automation.AutomationElementIdentifiers.IsSelectionPatternAvailableProperty.Id)
    {
      return true;
    }
    else if (propertyId == System.Windows.Automation.SelectionPatternIdentifiers.IsSelectionRequiredProperty.Id)
    {
      return this.IsSelectionRequired;
    }
    else if (propertyId == System.Windows.Automation.SelectionPatternIdentifiers.CanSelectMultipleProperty.Id)
    {
      return this.CanSelectMultiple;
    }
    return null;
  }

  System.Windows.Automation.Provider.ProviderOptions System.Windows.Automation.Provider.IRawElementProviderSimple.ProviderOptions
  {
    get
    {
      return System.Windows.Automation.Provider.ProviderOptions.ServerSideProvider
        | System.Windows.Automation.Provider.ProviderOptions.UseComThreading;
    }
  }

  System.Windows.Automation.Provider.IRawElementProviderSimple System.Windows.Automation.Provider.IRawElementProviderSimple.HostRawElementProvider
  {
    get
    {
      // Ties this root to the control's window handle, which lets UIA merge these properties with
      // the host window's.
      if (_grid == null)
        return null;
      return System.Windows.Automation.Provider.AutomationInteropProvider.HostProviderFromHandle(_grid.Handle);
    }
  }

#endregion

  #region IRawElementProviderFragment

  /// <summary>
  /// Only child navigation is answered; as the fragment root it has no parent or siblings here.
  /// </summary>
  System.Windows.Automation.Provider.IRawElementProviderFragment System.Windows.Automation.Provider.IRawElementProviderFragment.Navigate(System.Windows.Automation.Provider.NavigateDirection direction)
  {
    switch (direction)
    {
      case System.Windows.Automation.Provider.NavigateDirection.FirstChild:
        return GetFirstRow();
      case System.Windows.Automation.Provider.NavigateDirection.LastChild:
        return GetLastRow();
    }
    return null;
  }

  /// <summary>
  /// The root returns no runtime id of its own; rows and cells supply theirs.
  /// </summary>
  int[] System.Windows.Automation.Provider.IRawElementProviderFragment.GetRuntimeId()
  {
    return null;
  }

  System.Windows.Automation.Provider.IRawElementProviderSimple[] System.Windows.Automation.Provider.IRawElementProviderFragment.GetEmbeddedFragmentRoots()
  {
    RowCollection rows = _grid?.Rows;
    if (rows == null)
      return null;

    // One new GridHost per row, fixed rows included, so every call returns fresh instances.
    System.Windows.Automation.Provider.IRawElementProviderSimple[] result = new System.Windows.Automation.Provider.IRawElementProviderSimple[rows.Count];
    for (int i = 0; i < rows.Count; i++)
    {
      result[i] = GetRowProvider(i);
    }
    return result;
  }

  void System.Windows.Automation.Provider.IRawElementProviderFragment.SetFocus()
  {
    if (_grid == null)
      return;

    _grid.Focus();
  }

  /// <summary>
  /// Bounds is in the parent's client coordinates, so the parent converts it to screen; with no
  /// parent there is no reference frame and the rectangle is empty.
  /// </summary>
  System.Windows.Rect System.Windows.Automation.Provider.IRawElementProviderFragment.BoundingRectangle
  {
    get
    {
      if (_grid == null)
        return System.Windows.Rect.Empty;
      if (_grid.Parent == null)
        return System.Windows.Rect.Empty;
      System.Drawing.Rectangle rect = _grid.Parent.RectangleToScreen(_grid.Bounds);
      return new System.Windows.Rect(rect.X, rect.Y, rect.Width, rect.Height);
    }
  }

  System.Windows.Automation.Provider.IRawElementProviderFragmentRoot System.Windows.Automation.Provider.IRawElementProviderFragment.FragmentRoot
  {
    get { return this; }
  }

#endregion

  #region IRawElementProviderFragmentRoot

  /// <summary>
  /// Scans rows in order and takes the first whose bounds contain the screen point, then asks that
  /// row for a cell under the point, falling back to the row when it finds none.
  /// </summary>
  System.Windows.Automation.Provider.IRawElementProviderFragment System.Windows.Automation.Provider.IRawElementProviderFragmentRoot.ElementProviderFromPoint(double x, double y)
  {
    RowCollection rows = _grid?.Rows;
    if (rows == null)
      return null;
    for (int r = 0; r < rows.Count; r++)
    {
      System.Windows.Automation.Provider.IRawElementProviderFragmentRoot row = GetRowProvider(r);
      if (row != null)
      {
        if (row.BoundingRectangle.Contains(x, y))
        {
          System.Windows.Automation.Provider.IRawElementProviderFragment fragment = row.ElementProviderFromPoint(x, y);
          if (fragment != null)
            return fragment;
          return row;
        }
      }
    }
    return null;
  }

  System.Windows.Automation.Provider.IRawElementProviderFragment System.Windows.Automation.Provider.IRawElementProviderFragmentRoot.GetFocus()
  {
    return GetFocusedElement();
  }

  #endregion

  #region IGridPattern

  int System.Windows.Automation.Provider.IGridProvider.RowCount
  {
    get { return GetRowCount(); }
  }

  int System.Windows.Automation.Provider.IGridProvider.ColumnCount
  {
    get { return GetColumnCount(); }
  }

  System.Windows.Automation.Provider.IRawElementProviderSimple System.Windows.Automation.Provider.IGridProvider.GetItem(int row, int column)
  {
    return GetCellProvider(row, column);
  }

  #endregion

  #region ITablePattern

  /// <summary>
  /// Every row, fixed rows included, contributes one entry per fixed column, stored row by row.
  /// With 3 rows and 2 fixed columns the array holds 6 items and row 1, column 0 sits at 1 * 2 + 0
  /// = 2. Returns null when there are no rows or no fixed columns.
  /// </summary>
  System.Windows.Automation.Provider.IRawElementProviderSimple[] System.Windows.Automation.Provider.ITableProvider.GetRowHeaders()
  {
    int rowCount = GetRowCount();
    if (rowCount == 0)
      return null;
    ColumnCollection cols = _grid?.Cols;
    if (cols == null)
      return null;
    int fixedColCount = cols.Fixed;
    if (fixedColCount == 0)
      return null;
    System.Windows.Automation.Provider.IRawElementProviderSimple[] result =
      new System.Windows.Automation.Provider.IRawElementProviderSimple[rowCount * fixedColCount];
    for (int r = 0; r < rowCount; r++)
      for (int fc = 0; fc < fixedColCount; fc++)
      {
        result[r * fixedColCount + fc] = GetCellProvider(r, fc);
      }
    return result;
  }

  /// <summary>
  /// Mirrors GetRowHeaders, but the array is grouped by column: with 4 columns and 1 fixed row
  /// there are 4 items and column c sits at index c. Returns null when there are no columns or no
  /// fixed rows.
  /// </summary>
  System.Windows.Automation.Provider.IRawElementProviderSimple[] System.Windows.Automation.Provider.ITableProvider.GetColumnHeaders()
  {
    int colCount = GetColumnCount();
    if (colCount == 0)
      return null;
    RowCollection rows = _grid?.Rows;
    if (rows == null)
      return null;
    int fixedRowCount = rows.Fixed;
    if (fixedRowCount == 0)
      return null;
    System.Windows.Automation.Provider.IRawElementProviderSimple[] result =
      new System.Windows.Automation.Provider.IRawElementProviderSimple[colCount * fixedRowCount];
    for (int c = 0; c < colCount; c++)
      for (int fr = 0; fr < fixedRowCount; fr++)
      {
        result[c * fixedRowCount + fr] = GetCellProvider(fr, c);
      }
    return result;
  }

  System.Windows.Automation.RowOrColumnMajor System.Windows.Automation.Provider.ITableProvider.RowOrColumnMajor
  {
    get
    {
      return System.Windows.Automation.RowOrColumnMajor.RowMajor;
    }
  }

  #endregion

  #region Internal

  internal C1FlexGridBase Grid
  {
    get { return _grid; }
  }

  /// <summary>
  /// Uses AccessibleName when it is set; a null grid or an empty name falls back to "FlexGrid".
  /// </summary>
  string Name
  {
    get
    {
      if (_grid == null)
        return "FlexGrid";
      string name = _grid.AccessibleName;
      if (string.IsNullOrEmpty(name))
        return "FlexGrid";
      return name;
    }
  }

  #region ISelectionPattern

  public bool CanSelectMultiple
  {
    get { return true; }
  }

  public bool IsSelectionRequired
  {
    get { return false; }
  }

  #endregion

  private int GetColumnCount()
  {
    ColumnCollection cols = _grid?.Cols;
    if (cols == null)
      return 0;
    return cols.Count;
  }
  private int GetRowCount()
  {
    RowCollection rows = _grid?.Rows;
    if (rows == null)
      return 0;
    return rows.Count;
  }

  /// <summary>
  /// Out-of-range indices return null rather than throwing, so navigation at either end of the rows
  /// simply stops.
  /// </summary>
  internal GridHost GetRowProvider(int index)
  {
    RowCollection rows = _grid?.Rows;
    if (rows == null)
      return null;
    if (index < 0 || rows.Count <= index)
      return null;

    return new GridHost(this, index);
  }

  private GridHost GetFirstRow()
  {
    return GetRowProvider(0);
  }
  private GridHost GetLastRow()
  {
    // With no rows this asks for index -1 and GetRowProvider returns null.
    return GetRowProvider(GetRowCount() - 1);
  }

  internal GridCellProvider GetCellProvider(int rowIndex, int colIndex)
  {
    // Returns null when the row index is out of range; the row then checks the column index the
    // same way.
    return GetRowProvider(rowIndex)?.GetCellProvider(colIndex);
  }

  /// <summary>
  /// Negative indices are stored without an event. A focus-changed event is raised only when the
  /// new non-negative cell differs from the stored one, so repeated calls for the same cell stay
  /// silent.
  /// </summary>
  internal void UpdateFocusedCell(int row, int col)
  {
    if (row >= 0 && col >= 0)
    {
      if (FocusedCell.X != row || FocusedCell.Y != col)
        GetCellProvider(row, col).RaiseUiaEvent(System.Windows.Automation.AutomationElementIdentifiers.AutomationFocusChangedEvent, null);
    }
    FocusedCell = new System.Windows.Point(row, col);
  }

  /// <summary>
  /// The stored baseline is replaced before any event is raised. When exactly one cell is selected
  /// only ElementSelected is raised and the added/removed diff is skipped; otherwise cells new to
  /// the selection get ElementAddedToSelection and cells that left it get
  /// ElementRemovedFromSelection.
  /// </summary>
  internal void RefreshSelection()
  {
    List<GridCellProvider> prevSel = _previousSelection;
    List<GridCellProvider> newSel = _previousSelection = GetSelectedCells();
    if (newSel.Count == 1)
    {
      newSel[0].RaiseAutomationEvent(System.Windows.Automation.SelectionItemPatternIdentifiers.ElementSelectedEvent);
      return;
    }

    RaiseEventForNotBelong(newSel, prevSel, System.Windows.Automation.SelectionItemPatternIdentifiers.ElementAddedToSelectionEvent);
    RaiseEventForNotBelong(prevSel, newSel, System.Windows.Automation.SelectionItemPatternIdentifiers.ElementRemovedFromSelectionEvent);
  }

  /// <summary>
  /// Raises e for each item of group1 that has no cell with the same row and column in group2.
  /// Items are matched by index because every GetCellProvider call builds a new provider instance.
  /// Cost grows with the product of the two list sizes.
  /// </summary>
  private void RaiseEventForNotBelong(List<GridCellProvider> group1, List<GridCellProvider> group2,
    System.Windows.Automation.AutomationEvent e)
  {
    foreach (GridCellProvider selItem in group1)
    {
      if (group2.Count(x => x.RowIndex == selItem.RowIndex && x.ColumnIndex == selItem.ColumnIndex) == 0)
        selItem.RaiseAutomationEvent(e);
    }
  }

  private GridCellProvider GetCurrentCell()
  {
    if(_grid == null)
      return null;
    return GetCellProvider(_grid.Row, _grid.Col);
  }

  /// <summary>
  /// Returns null unless the grid control itself has input focus.
  /// </summary>
  private GridCellProvider GetFocusedElement()
  {
    C1FlexGridBase grid = _grid;
    if (grid == null)
      return null;
    if (!grid.Focused)
      return null;
    return GetCurrentCell();
  }

  public System.Windows.Automation.Provider.IRawElementProviderSimple[] GetSelection()
  {
    if (_grid == null)
      return null;
    // A disabled grid raises ElementNotEnabledException, as the Selection pattern expects, rather
    // than returning an empty array.
    if (!_grid.Enabled)
      throw new System.Windows.Automation.ElementNotEnabledException();

    System.Windows.Automation.Provider.IRawElementProviderSimple[] result = GetSelectedCells().ToArray();
    return result;
  }

  /// <summary>
  /// Expands each valid selected range cell by cell with inclusive bounds, row-major within the
  /// range. For r1=1, r2=2, c1=0, c2=1 that gives (1,0), (1,1), (2,0), (2,1). A cell covered by two
  /// ranges is added once for each range.
  /// </summary>
  private System.Collections.Generic.List<GridCellProvider> GetSelectedCells()
  {
    if(_grid == null)
      return null;
    System.Collections.Generic.List<GridCellProvider> sel = new System.Collections.Generic.List<GridCellProvider>();
    foreach (CellRange rng in _grid.GetSelectedRanges())
    {
      if (!rng.IsValid)
        continue;
      for (int r = rng.r1; r <= rng.r2; r++)
        for (int c = rng.c1; c <= rng.c2; c++)
        {
          sel.Add(GetCellProvider(r, c));
        }
    }
    return sel;
  }
  #endregion
}

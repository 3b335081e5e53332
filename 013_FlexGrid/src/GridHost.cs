/*
 * Represents one grid row as a UI Automation fragment, created on demand by CellProviderMap and
 * holding only a back-reference to it and the row index. Navigation goes to the map for the parent
 * and for sibling rows (index ± 1) and builds GridCellProvider children through GetCellProvider.
 * Grid properties are read live through the map on each call, so a GridHost keeps no copy of row
 * data. The row also acts as a fragment root for its cells, which lets hit-testing and focus
 * queries pass from the table down to a single cell.
 */
using C1.Win.FlexGrid;

internal class GridHost : System.Windows.Automation.Provider.IRawElementProviderFragmentRoot,
                              System.Windows.Automation.Provider.IRawElementProviderFragment,
                              System.Windows.Automation.Provider.IRawElementProviderSimple
{
  CellProviderMap _peer;
  /// <summary>
  /// Zero-based index into the grid's Rows, fixed rows included.
  /// </summary>
  int _rowIndex;

  internal GridHost(CellProviderMap grid, int rowIndex)
  {
    _peer = grid;
    _rowIndex = rowIndex;
  }

  #region Internal

  #region IRawElementProviderSimple

  /// <summary>
  /// A row exposes no control patterns; Grid and Table are answered by the map.
  /// </summary>
  object System.Windows.Automation.Provider.IRawElementProviderSimple.GetPatternProvider(int patternId)
  {
    return null;
  }

  object System.Windows.Automation.Provider.IRawElementProviderSimple.GetPropertyValue(int propertyId)
  {
    if (propertyId == System.Windows.Automation.AutomationElementIdentifiers.NameProperty.Id)
    {
      return Name;
    }
    else if (propertyId == System.Windows.Automation.AutomationElementIdentifiers.ClassNameProperty.Id)
    {
      RowCollection rows = _peer?.Grid?.Rows;
      if (rows == null)
        return string.Empty;
      return rows[_rowIndex].GetType().ToString();
    }
    else if (propertyId == System.Windows.Automation.AutomationElementIdentifiers.ControlTypeProperty.Id)
    {
      return System.Windows.Automation.ControlType.Custom.Id;
    }
    else if (propertyId == System.Windows.Automation.AutomationElementIdentifiers.IsEnabledProperty.Id)
    {
      C1FlexGridBase grid = _peer?.Grid;
      if (grid == null)
        return false;
      return grid.Enabled;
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

  /// <summary>
  /// Rows are not window-backed, so there is no host provider; the map supplies the one tied to the
  /// control handle.
  /// </summary>
  System.Windows.Automation.Provider.IRawElementProviderSimple System.Windows.Automation.Provider.IRawElementProviderSimple.HostRawElementProvider
  {
    get
    {
      return null;
    }
  }

  #endregion

  #region IRawElementProviderFragment

  System.Windows.Automation.Provider.IRawElementProviderFragment System.Windows.Automation.Provider.IRawElementProviderFragment.Navigate(
    System.Windows.Automation.Provider.NavigateDirection direction)
  {
    switch (direction)
    {
      case System.Windows.Automation.Provider.NavigateDirection.Parent:
        return _peer;
      case System.Windows.Automation.Provider.NavigateDirection.NextSibling:
        return GetNextSibling();
      case System.Windows.Automation.Provider.NavigateDirection.PreviousSibling:
        return GetPreviousSibling();
      case System.Windows.Automation.Provider.NavigateDirection.FirstChild:
        return GetFirstCell();
      case System.Windows.Automation.Provider.NavigateDirection.LastChild:
        return GetLastCell();
    }
    return null;
  }

  /// <summary>
  /// Depends only on the row index, so separate GridHost instances for the same row report the same
  /// runtime id and are treated as one element.
  /// </summary>
  int[] System.Windows.Automation.Provider.IRawElementProviderFragment.GetRuntimeId()
  {
    return new int[] { 3, _rowIndex };
  }

  System.Windows.Automation.Provider.IRawElementProviderSimple[] System.Windows.Automation.Provider.IRawElementProviderFragment.GetEmbeddedFragmentRoots()
  {
    ColumnCollection cols = _peer?.Grid?.Cols;
    if (cols == null)
      return null;

    System.Windows.Automation.Provider.IRawElementProviderSimple[] result = new System.Windows.Automation.Provider.IRawElementProviderSimple[cols.Count];
    for (int i = 0; i < cols.Count; i++)
    {
      result[i] = GetCellProvider(i);
    }
    return result;
  }

  /// <summary>
  /// Gives the control focus and moves the current row to this row when needed; the current column
  /// is left as it is.
  /// </summary>
  void System.Windows.Automation.Provider.IRawElementProviderFragment.SetFocus()
  {
    C1FlexGridBase grid = _peer?.Grid;
    if (grid == null)
      return;

    grid.Focus();
    if (grid.Row != _rowIndex)
      grid.Row = _rowIndex;
  }

  /// <summary>
  /// Takes the display rectangle of the row's last cell, then sets Width to its Right edge and X to
  /// 0, so the row spans from the client's left edge to the end of the last column. A last cell at
  /// X=300 with width 80 becomes X=0, width 380, keeping that cell's Y and height. These are grid
  /// client coordinates, so the grid itself converts them to screen.
  /// </summary>
  System.Windows.Rect System.Windows.Automation.Provider.IRawElementProviderFragment.BoundingRectangle
  {
    get
    {
      C1FlexGridBase grid = _peer?.Grid;
      if (grid == null)
        return System.Windows.Rect.Empty;

      ColumnCollection cols = grid.Cols;
      if (cols == null)
        return System.Windows.Rect.Empty;

      System.Drawing.Rectangle rect = grid.GetCellRectDisplay(_rowIndex, cols.Count - 1);
      rect.Width = rect.Right;
      rect.X = 0;
      System.Drawing.Rectangle absRect = grid.RectangleToScreen(rect);

      return new System.Windows.Rect(absRect.X, absRect.Y, absRect.Width, absRect.Height);
    }
  }

  System.Windows.Automation.Provider.IRawElementProviderFragmentRoot System.Windows.Automation.Provider.IRawElementProviderFragment.FragmentRoot
  {
    get { return _peer; }
  }

  #endregion

  #region IRawElementProviderFragmentRoot

  /// <summary>
  /// Checks cells left to right and returns the first one containing the point, or a deeper
  /// fragment that the cell reports at that point.
  /// </summary>
  System.Windows.Automation.Provider.IRawElementProviderFragment System.Windows.Automation.Provider.IRawElementProviderFragmentRoot.ElementProviderFromPoint(double x, double y)
  {
    ColumnCollection cols = _peer?.Grid?.Cols;
    if (cols == null)
      return null;
    for (int c = 0; c < cols.Count; c++)
    {
      System.Windows.Automation.Provider.IRawElementProviderFragmentRoot col = GetCellProvider(c);
      if (col != null)
      {
        if (col.BoundingRectangle.Contains(x, y))
        {
          System.Windows.Automation.Provider.IRawElementProviderFragment frament = col.ElementProviderFromPoint(x, y);
          if (frament != null)
            return frament;
          return col;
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

  internal C1FlexGridBase Grid
  {
    get { return _peer?.Grid; }
  }

  internal CellProviderMap Owner
  {
    get { return _peer; }
  }

  string Name
  {
    get
    {
      // The index is zero-based and counts fixed rows, so the first header row is named "Row 0".
      return $"Row {_rowIndex}";
    }
  }

  private GridHost GetNextSibling()
  {
    // Past the last row or before row 0, GetRowProvider returns null, which ends sibling
    // navigation.
    return _peer?.GetRowProvider(_rowIndex + 1);
  }

  private GridHost GetPreviousSibling()
  {
    return _peer?.GetRowProvider(_rowIndex - 1);
  }

  private int GetCellCount()
  {
    ColumnCollection cols = _peer?.Grid?.Cols;
    if (cols == null)
      return 0;
    return cols.Count;
  }

  /// <summary>
  /// Builds a fresh GridCellProvider on each call; an index outside the column range yields null.
  /// </summary>
  internal GridCellProvider GetCellProvider(int index)
  {
    ColumnCollection cols = _peer?.Grid?.Cols;
    if (cols == null)
      return null;
    if (index < 0 || cols.Count <= index)
      return null;

    return new GridCellProvider(this, _rowIndex, index);
  }

  private GridCellProvider GetFirstCell()
  {
    return GetCellProvider(0);
  }
  private GridCellProvider GetLastCell()
  {
    return GetCellProvider(GetCellCount() - 1);
  }

  /// <summary>
  /// Only reports a cell when the grid's current row is this row and a current column is set
  /// (non-negative).
  /// </summary>
  private GridCellProvider GetCurrentCell()
  {
    if (_peer?.Grid is not C1FlexGridBase grid)
      return null;
    if (grid.Row != _rowIndex)
      return null;
    if (grid.Col < 0)
      return null;
    return GetCellProvider(grid.Col);
  }
  /// <summary>
  /// Returns null unless the grid control has input focus, matching the map's GetFocus rule.
  /// </summary>
  private GridCellProvider GetFocusedElement()
  {
    C1FlexGridBase grid = _peer?.Grid;
    if (grid == null)
      return null;
    if (!grid.Focused)
      return null;
    return GetCurrentCell();
  }


  #endregion

}

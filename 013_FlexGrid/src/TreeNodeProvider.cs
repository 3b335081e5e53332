/// <summary>
/// Exposes one grid row's outline button to UI Automation as a child of a cell provider, so
/// assistive and test tools can find, focus and toggle it. The host supplies the parent, the
/// fragment root and the grid. Members that touch the grid fetch it through the host on each call,
/// so a null host or grid yields empty bounds, a disabled state or a no-op. Invoke flips the row's
/// node between expanded and collapsed, and SetFocus focuses the grid and moves its current cell
/// here.
/// </summary>
internal class TreeNodeProvider : System.Windows.Automation.Provider.IRawElementProviderFragment, 
                                                             System.Windows.Automation.Provider.IRawElementProviderSimple, System.Windows.Automation.Provider.IInvokeProvider
{
  private GridCellProvider host;
  private int row;
  private int col;
  internal TreeNodeProvider(GridCellProvider host, int row, int col){
    this.host = host;
    this.row = row;
    this.col = col;
  }
  object System.Windows.Automation.Provider.IRawElementProviderSimple.GetPatternProvider(int patternId){
    // Only the Invoke pattern is offered; returning null for any other pattern id tells UI
    // Automation it is unsupported.
    if (patternId == System.Windows.Automation.InvokePatternIdentifiers.Pattern.Id)
    {
      return this;
    }
    return null;
  }
  object System.Windows.Automation.Provider.IRawElementProviderSimple.GetPropertyValue(int propertyId){
    if (propertyId == System.Windows.Automation.AutomationElementIdentifiers.NameProperty.Id)
    {
      return Name;
    }
    else if (propertyId == System.Windows.Automation.AutomationElementIdentifiers.ControlTypeProperty.Id)
    {
      return System.Windows.Automation.ControlType.Custom.Id;
    }
    else if (propertyId == System.Windows.Automation.AutomationElementIdentifiers.IsEnabledProperty.Id)
    {
      // A null host or grid is reported as disabled rather than failing.
      return Grid?.Enabled ?? false;
    }
    return null;
  }
  System.Windows.Automation.Provider.ProviderOptions System.Windows.Automation.Provider.IRawElementProviderSimple.ProviderOptions{
    get {
      return System.Windows.Automation.Provider.ProviderOptions.ServerSideProvider | System.Windows.Automation.Provider.ProviderOptions.UseComThreading;
    }
  }
  System.Windows.Automation.Provider.IRawElementProviderSimple System.Windows.Automation.Provider.IRawElementProviderSimple.HostRawElementProvider{
    get {
      // Null because this element lives inside the host's fragment tree instead of having its own
      // window.
      return null;
    }
  }
  System.Windows.Automation.Provider.IRawElementProviderFragment System.Windows.Automation.Provider.IRawElementProviderFragment.Navigate(System.Windows.Automation.Provider.NavigateDirection direction)
  {
    // Only upward navigation is answered; siblings and children do not exist, so every other
    // direction gives null.
    if (direction == System.Windows.Automation.Provider.NavigateDirection.Parent)
    {
      return this.host;
    }
    else
    {
      return null;
    }
  }
  int[] System.Windows.Automation.Provider.IRawElementProviderFragment.GetRuntimeId(){
    // AppendRuntimeId makes UI Automation prefix the fragment root's id; only the row is added, so
    // row 3 gives {AppendRuntimeId, 3}.
    return new int[]{System.Windows.Automation.Provider.AutomationInteropProvider.AppendRuntimeId, this.row};
  }
  System.Windows.Automation.Provider.IRawElementProviderSimple[] System.Windows.Automation.Provider.IRawElementProviderFragment.GetEmbeddedFragmentRoots(){
    return null;
  }
  void System.Windows.Automation.Provider.IRawElementProviderFragment.SetFocus(){
    C1.Win.FlexGrid.C1FlexGridBase grid = Grid;
    if (grid == null)
    {
      return;
    }
    grid.Focus();
    // Row and column are assigned only when they differ, leaving an already current cell
    // untouched.
    if (grid.Row != this.row)
    {
      grid.Row = this.row;
    }
    if (grid.Col != this.col)
    {
      grid.Col = this.col;
    }
  }
  System.Windows.Rect System.Windows.Automation.Provider.IRawElementProviderFragment.BoundingRectangle{
    get {
      C1.Win.FlexGrid.C1FlexGridBase grid = Grid;
      if (grid == null)
      {
        return System.Windows.Rect.Empty;
      }
      C1.Win.FlexGrid.GridTree tree = grid.Tree;
      if (tree == null)
      {
        return System.Windows.Rect.Empty;
      }
      // The symbol bounds are in grid client coordinates and are converted because UI Automation
      // expects screen coordinates.
      System.Drawing.Rectangle bounds = tree.GetSymbolBounds(this.row, this.col);
      System.Drawing.Rectangle screen = grid.RectangleToScreen(bounds);
      return new System.Windows.Rect(screen.X, screen.Y, screen.Width, screen.Height);
    }
  }
  public System.Windows.Automation.Provider.IRawElementProviderFragmentRoot FragmentRoot{
    get {
      return this.host;
    }
  }
  void System.Windows.Automation.Provider.IInvokeProvider.Invoke(){
    // The node is null when the grid, its rows or the row's node is missing, and the toggle is
    // skipped.
    if (OutlineNode == null)
    {
      return;
    }
    OutlineNode.Expanded = !OutlineNode.Expanded;
  }
  private C1.Win.FlexGrid.C1FlexGridBase Grid{
    get {
      return this.host?.Grid;
    }
  }
  private string Name{
    get {
      // The raw row index is used, so row 5 yields "Row 5 outline button".
      return $"Row {this.row} outline button";
    }
  }
  private C1.Win.FlexGrid.Node OutlineNode{
    get {
      C1.Win.FlexGrid.RowCollection rows = Grid?.Rows;
      if (rows == null)
      {
        return null;
      }
      C1.Win.FlexGrid.Row gridRow = rows[this.row];
      if (gridRow == null)
      {
        return null;
      }
      return gridRow.Node;
    }
  }
}

using C1.Framework;

/// <summary>
/// Represents a collection of <see cref="TreeRow"/>.
/// </summary>
internal class RowList : ElementList
{
  /// <summary>
  /// Creates a new <b>RowList</b> for use by given <paramref name="owner"/> element.
  /// </summary>
  public RowList(TreeGridPanel owner) : base(owner)
  {
  }

  /// <summary>
  /// Gets the owner of the collection.
  /// </summary>
  public TreeGridPanel Grid
  {
    // This cast assumes the owner was passed in as a TreeGridPanel.
    get { return (TreeGridPanel)base.Owner; }
  }

  /// <summary>
  /// Gets an element from the collection.
  /// </summary>
  new public TreeRow this[int index]
  {
    get { return (TreeRow)base[index]; }
    set { base[index] = value; }
  }

  /// <summary>
  /// Adds an element to the collection.
  /// </summary>
  public int AddRow(TreeRow node)
  {
    // This returns the index from the base collection's Add.
    return base.Add(node);
  }
}

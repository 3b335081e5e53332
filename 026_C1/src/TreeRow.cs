using System;
using System.Drawing;
using C1.Framework;
using C1.Win.TreeView;

/// <summary>
/// Represents the rows that are displayed in the grid.
/// </summary>
internal class TreeRow : BasePanel
{
  #region Fields

  private int _index;

  /// <summary>
  /// Holds a reference to the element that renders the button that expands or collapses the row.
  /// </summary>
  private DropTargetElement _expandButton;

  #endregion

  #region Constructors
  /// <summary>
  /// Creates a new <see cref="TreeRow"/> without an expand button.
  /// </summary>
  public TreeRow()
  {
  }

  /// <summary>
  /// Creates a new <see cref="TreeRow"/> and its expand button.
  /// </summary>
  /// <param name="owner"></param>
  public TreeRow(C1TreeNode owner)
  {
    _expandButton = new DropTargetElement(owner, this);
    _expandButton.Visible = owner.HasChildren;
    _expandButton.Checked = owner.Expanded;
  }
  #endregion

  #region Public Properties and methods

  /// <summary>
  /// Gets the element that renders the expand button of the row.
  /// </summary>
  public DropTargetElement ExpandButton
  {
    get
    {
      return _expandButton;
    }
  }

  /// <summary>
  /// Gets a reference to the owning <see cref="TreeGridPanel"/>.
  /// </summary>
  public TreeGridPanel Grid
  {
    get
    {
      return (TreeGridPanel)Parent;
    }
  }

  /// <summary>
  /// Gets the index of the row in its parent.
  /// </summary>
  public int Index
  {
    get
    {
      ElementList nodes = Parent.Children;

      // update index if it's invalid:
      if (_index < 0 || _index >= nodes.Count || (object)nodes[_index] != (object)this)
      {
        int n = 0;
        foreach (TreeRow element in nodes)
        {
          element._index = n++;
        }
      }

      return _index;
    }
  }

  /// <summary>
  /// Get the level (or relative level) of a node
  /// </summary>
  public virtual int Level
  {
    get
    {
      // The base row reports -1, so its indent is (Level + 1) * IndentWidth = 0.
      return -1;
    }
  }

  #endregion

  #region Layout methods
  /// <summary>
  /// Moves the row to the right by its indent width.
  /// </summary>
  public void AlignIndent(Size nodeWidth)
  {
    // The size argument is ignored. The row's X is always set to its indent width, whatever it was
    // before.
    Location = new Point(GetIndentWidth(), Location.Y);
  }

  /// <summary>
  /// Gets the current width of this row's button placeholders.
  /// </summary>
  public int GetIndentWidth()
  {
    // Rows without a grid parent have no indent.
    if (Grid != null)
    {
      return Grid.IndentWidth * (Level + 1);
    }

    return 0;
  }

  /// <summary>
  /// Renders the visible cells of the row.
  /// </summary>
  public override void Render(Graphics graphics, Rectangle clipBounds)
  {
    Rectangle contentBounds = RenderStyle.Deflate(clipBounds);

    if (!graphics.IsVisible(contentBounds))
      return;

    RenderContent(graphics, clipBounds);
    // Only cells that have a matching column are drawn, and the cell is skipped when the column is
    // hidden.
    int n = Math.Min(Grid.Columns.Count, Children.Count);

    for (int i = 0; i < n; ++i)
    {
      Element child = Children[i];

      if (child == null || !child.Visible || !Grid.Columns[i].Visible)
        continue;

      Rectangle bounds = child.Bounds;
      bounds.Offset(clipBounds.Location);
      bounds.Intersect(contentBounds);

      if (graphics.IsVisible(bounds))
        child.Render(graphics, bounds);
    }
  }

  /// <summary>
  /// Overridden to offer the expand button a chance to handle mouse buttons.
  /// </summary>
  public override Element HitTest(Point location)
  {
    if (!Visible)
    {
      return null;
    }
    // The expand button is tested first, so clicks on it win over the row's cells.
    if (ExpandButton != null)
    {
      Element expandButtonElement = ExpandButton.HitTest(location);

      if (expandButtonElement != null)
        return expandButtonElement;
    }

    return base.HitTest(location);
  }

  #endregion
}

using System;
using C1.Win.TreeView.Localization;
using System.Diagnostics.CodeAnalysis;
using C1.Win.TreeView.Styles;

namespace C1.Win.TreeView
{
  /// <summary>
  /// Provides data for the item related events.
  /// </summary>
  public class C1CheckListEventArgs : EventArgs
  {
    /// <summary>
    /// Creates a new instance of <see cref="C1CheckListEventArgs"/>.
    /// </summary>
    /// <param name="item">The node for which the event occurs.</param>
    public C1CheckListEventArgs(C1CheckListItem item)
    {
      // The item is stored as given. A null item is accepted.
      Item = item;
    }

    /// <summary>
    /// Gets the item for which the event occurs.
    /// </summary>
    public C1CheckListItem Item { get; }
  }

  /// <summary>
  /// Provides data for the item style related events.
  /// </summary>
  public class C1CheckListItemStylesEventArgs : EventArgs
  {
    /// <summary>
    /// Creates a new instance of <see cref="C1CheckListItemStylesEventArgs"/>.
    /// </summary>
    /// <param name="item">The item for which the event occurs.</param>
    public C1CheckListItemStylesEventArgs(C1CheckListItem item)
    {
      Item = item;
    }

    /// <summary>
    /// Used when the tree raises its node styles event. The checklist item style args wrap the
    /// tree's NodeStyles, so both views share the same style object for this item.
    /// </summary>
    internal C1CheckListItemStylesEventArgs(C1TreeViewNodeStylesEventArgs eventArgs, C1CheckListItem item) : this(item)
    {
      // A null eventArgs, or null NodeStyles, passes straight into the wrapper here; nothing in
      // this constructor checks for it.
      ItemStyles = new CheckListItemStyles(eventArgs.NodeStyles);
    }

    /// <summary>
    /// Gets the item styles of C1CheckList control.
    /// </summary>
    [C1Description("CheckListItemStyles.ItemStyles", "Gets the item styles of C1CheckList control.")]
    public CheckListItemStyles ItemStyles { get; internal set; }

    /// <summary>
    /// Gets the item for which the event occurs.
    /// </summary>
    public C1CheckListItem Item { get; }
  }
}

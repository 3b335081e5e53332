using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using C1.Win.TreeView.Localization;
using C1.Win.TreeView.Styles;

namespace C1.Win.TreeView
{


  /// <summary>
  /// Represents the method that will handle an event that does not have a special event data class. 
  /// </summary>
  public class C1TreeViewEventArgs : EventArgs
  {
    /// <summary>
    /// C1TreeNode where the event has occured.
    /// </summary>
    public C1TreeNode Node
    {
      get;
      internal set;
    }
  }

  /// <summary>
  /// Represents the method that will handle an event that does not have a special event data class.
  /// </summary>
  public class C1TreeViewCancelEventArgs : CancelEventArgs
  {
    /// <summary>
    /// C1TreeNode where the event has occured.
    /// </summary>
    public C1TreeNode Node
    {
      get;
      internal set;
    }
  }

  /// <summary>
  /// Represents the method that will handle the NodeStyle event.
  /// </summary>
  public class C1TreeViewNodeStylesEventArgs : C1TreeViewEventArgs
  {
    /// <summary>
    /// Gets the styles for specific node.
    /// </summary>
    /// <value>
    /// TreeNodeCellStyles.
    /// </value>
    public TreeNodeCellStyles NodeStyles
    {
      get;
      internal set;
    }
  }

  /// <summary>
  /// Provides data for the node cell related events.
  /// </summary>
  public class C1TreeViewNodeCellEventArgs : C1TreeViewEventArgs
  {
    /// <summary>
    /// The index of the cell where event has occured or -1 if event occured not on cell.
    /// </summary>
    public int ColumnIndex
    {
      get;
      internal set;
    }
  }

  /// <summary>
  /// Provides data for the tree column mouse events.
  /// </summary>
  public class C1TreeViewColumnMouseEventArgs : MouseEventArgs
  {
    /// <summary>
    /// Initializes a new instance of <see cref="C1TreeViewColumnMouseEventArgs"/>.
    /// </summary>
    /// <param name="button">One of the MouseButtons values indicating which mouse button was pressed.</param>
    /// <param name="clicks">The number of times a mouse button was pressed.</param>
    /// <param name="x">The x-coordinate of a mouse click, in pixels.</param>
    /// <param name="y">The y-coordinate of a mouse click, in pixels.</param>
    /// <param name="delta">A signed count of the number of detents the wheel has rotated.</param>
    /// <param name="columnIndex">The index of tree column.</param>
    public C1TreeViewColumnMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta, int columnIndex) : base(button, clicks, x, y, delta)
    {
      // Index of the tree column the mouse event applies to. It is set only here and cannot be
      // changed afterwards.
      this.ColumnIndex = columnIndex;
    }

    /// <summary>
    /// Gets the index of tree column.
    /// </summary>
    /// <value>
    /// The column index.
    /// </value>
    public int ColumnIndex
    {
      get;
    }
  }

  /// <summary>
  /// Provides data for the CellEdit, CellEditValidating and NodeSelectionDone events.
  /// </summary>
  public class C1TreeViewNodeCellCancelEventArgs : C1TreeViewCancelEventArgs
  {
    /// <summary>
    /// The index of the column where event has occured or -1 if event occured not on cell.
    /// </summary>
    public int ColumnIndex
    {
      get;
      internal set;
    }
  }

  /// <summary>
  /// Provides data for the ToolTipText event.
  /// </summary>
  public class C1TreeViewToolTipTextEventArgs : C1TreeViewCancelEventArgs
  {
    /// <summary>
    /// The index of the column where event has occured or -1 if event occured not on cell.
    /// </summary>
    public int ColumnIndex
    {
      get;
      internal set;
    }

    /// <summary>
    /// The text of the tooltip.
    /// </summary>
    public string ToolTipText
    {
      // Handlers may replace this text. It is the only settable member of these args.
      get;
      set;
    }
  }

  /// <summary>
  /// Provides data for the node cell styles event.
  /// </summary>
  public class C1TreeViewNodeCellStylesEventArgs : C1TreeViewNodeCellEventArgs
  {
    /// <summary>
    /// Gets the styles for specific node and column.
    /// </summary>
    /// <value>
    /// TreeNodeCellStyles.
    /// </value>
    public TreeNodeCellStyles NodeCellStyles
    {
      get;
      internal set;
    }
  }

  /// <summary>
  /// Provides data for the ItemDrag event.
  /// </summary>
  public class C1TreeViewItemDragEventArgs : C1TreeViewEventArgs
  {

    /// <summary>
    /// C1TreeNodes where the event has occured. Several items are passed in case of multi selection.
    /// </summary>
    public C1TreeNode[] Nodes
    {
      // When several nodes are selected, all of them are passed here, not only Node.
      get;
      internal set;
    }

    /// <summary>
    /// IDataObject with dragged data.
    /// </summary>
    public IDataObject DraggedData
    {
      get;
      internal set;
    }
  }

  /// <summary>
  /// Provides data for the CheckBoxClick and CheckBoxChanged events.
  /// </summary>
  public class C1TreeViewCheckBoxEventArgs : HandledEventArgs
  {
    /// <summary>
    /// C1TreeNode where the event has occured.
    /// </summary>
    public C1TreeNode Node
    {
      get;
      internal set;
    }
  }

  /// <summary>
  /// Represents a way to express hierarchical content based on a TreeModel data structure.
  /// </summary>
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class ExpressionInfo
  {
    private C1TreeColumn _column;
    private bool[] _allowEdit;
    private bool _expandLast;
    private string[] _expressions;

    /// <summary>
    /// Gets or sets a value indicating the ability to remove node level expression.
    /// </summary>
    /// <value>
    /// A value indicating ability to remove node level expression.
    /// </value>
    [C1Category("Behavior")]
    [C1Description("ExpressionInfo.AllowDelete", "Gets or sets a value indicating the ability to remove node level expression.")]
    [DefaultValue(true)]
    public bool AllowDelete { get; set; } = true;

    /// <summary>
    /// Gets or sets a value indicating the ability to add new expression for node level.
    /// </summary>
    /// <value>
    /// A value indicating whether it is allowed to add new expression for node level.
    /// </value>
    [C1Category("Behavior")]
    [C1Description("ExpressionInfo.AllowAddNew", "Gets or sets a value indicating the ability to add new expression for node level.")]
    [DefaultValue(true)]
    public bool AllowAddNew { get; set; } = true;
    #region inernal ctors

    /// <summary>
    /// Leaves _allowEdit, _expressions and _expandLast at null or false, which matches the values
    /// Reset restores.
    /// </summary>
    internal ExpressionInfo(C1TreeColumn column)
    {
      _column = column;
    }
    /// <summary>
    /// Used when the object has no column. With no column, TreeModel is always null, so setters
    /// update only the fields and raise nothing.
    /// </summary>
    internal ExpressionInfo(string[] expressions)
    {
      _expressions = expressions;
      AllowDelete = true;
      AllowAddNew = true;
      // Marks only level 0 as editable. Together with _expandLast, IsLevelAllowed then returns
      // true for every level of zero or more.
      _allowEdit = new bool[] { true };
      // This differs from the public DefaultValue(false). ShouldSerialize therefore reports true
      // for an instance built this way.
      _expandLast = true;
    }
    #endregion

    #region public API
    /// <summary>
    /// Gets or sets whether the expressions of this column can be edited by clicking  on the  ExpressionEditor icon in the column header.
    /// </summary>
    /// <value>
    /// An array of Boolean values indicating whether the expressions of the column for each node  of the specified level may be edited  or regulated.
    /// </value>
    [C1Category("Behavior")]
    [C1Description("ExpressionInfo.AllowEdit", "Gets or sets whether the expressions of this column can be edited by clicking on the ExpressionEditor icon in the column header.")]
    [DefaultValue(null)]
    public bool[] AllowEdit
    {
      get
      {
        return _allowEdit;
      }
      set
      {
        // This is a reference comparison. A different array with the same contents still counts as
        // a change, and editing the current array in place raises nothing.
        if (_allowEdit != value)
        {
          _allowEdit = value;
          var tm = TreeModel;
          // EnsurePrimary is called only when at least one level is editable. Clearing every flag,
          // or setting null, skips it but still notifies the column.
          if (HasEditableLevel && tm != null)
          {
            tm.Synchronizer.EnsurePrimary();
          }
          _column?.OnExpressionInfoChanged(EventArgs.Empty);
        }
      }
    }
    /// <summary>
    /// Gets or sets the expressions for column.
    /// </summary>
    /// <value>
    /// An array of string indicating possible expression to build a hierarchy of  tree node.
    /// </value>
    [C1Category("Behavior")]
    [C1Description("ExpressionInfo.Expressions", "Gets or sets the expressions for column.")]
    [DefaultValue(null)]
    [Editor("C1.Win.TreeView.Design.ExpressionEditor", typeof(UITypeEditor))]
    public string[] Expressions
    {
      get
      {
        return _expressions;
      }
      set
      {
        // This is also a reference comparison, so changing elements in place does not resync the
        // model.
        if (_expressions != value)
        {
          _expressions = value;
          // The model is synchronized before the column raises its change event. Handlers
          // therefore see the updated hierarchy.
          TreeModel?.Synchronizer.UpdateExpressions(_column);
          _column?.OnExpressionChanged(EventArgs.Empty);
        }
      }
    }
    /// <summary>
    /// Gets or sets the value indicating whether the last expression expand to all subsequent levels of the TreeView even if the expression is not defined for them.
    /// </summary>
    /// <value>
    /// A value indicating whether the last expression expand to all subsequent levels of the TreeView.
    /// </value>
    [C1Category("Behavior")]
    [C1Description("ExpressionInfo.ExpandLastExpression", "Gets or sets the value indicating whether the last expression expand to all subsequent levels of the TreeView even if the expression is not defined for them.")]
    [DefaultValue(false)]
    public bool ExpandLastExpression
    {
      get { return _expandLast; }
      set
      {
        // Unlike the other setters, this one notifies neither the model nor the column. It only
        // stores the value.
        if (_expandLast != value)
        {
          _expandLast = value;
        }
      }
    }
    #endregion

    #region public internals

    internal C1TreeColumn Column
    {
      get { return _column; }
    }
    /// <summary>
    /// Returns the index of the first true flag. It returns -1 when the array is null, empty, or
    /// all false.
    /// </summary>
    internal int FirstEditableLevel
    {
      get
      {
        if (_allowEdit != null)
        {
          for (int i = 0; i < _allowEdit.Length; i++)
            if (_allowEdit[i]) return i;
        }
        return -1;
      }
    }
    /// <summary>
    /// Counts the true flags. One extra level is added when the last flag is true and expansion is
    /// on. Example: {false, true, true} with expand on gives 3.
    /// </summary>
    internal int EditableLevelCount
    {
      get
      {
         int count = 0;
        if (_allowEdit != null)
        {
          foreach (bool allow in _allowEdit)
            if (allow) count++;

          if(_allowEdit.Length >0)
            if (_allowEdit[_allowEdit.Length - 1])
              if (_expandLast)
                count++;

        }
        return count;
      }
    }
    internal bool HasEditableLevel
    {
      get
      {
        if (_allowEdit != null)
        {
          foreach (bool allow in _allowEdit)
            if (allow) return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Returns null when there is no column, no tree, or no model. Callers must allow for that.
    /// </summary>
    private TreeViewAdapter TreeModel
    {
      get
      {
        return _column?.C1TreeView?.TreeModel;
      }
    }
    #endregion

    #region internals
    internal bool IsLevelAllowed(int level)
    {
      // A null array or a negative level means no level is editable.
      if (_allowEdit == null || level < 0) return false;

      // Levels past the array inherit the last flag, but only when expansion is on. Example:
      // {true, false} gives false at level 5. {false, true} with expand on gives true at level 5.
      if (_allowEdit.Length <= level)
        return _expandLast && _allowEdit.Length > 0 && _allowEdit[_allowEdit.Length - 1];

      return _allowEdit[level];
    }
    internal bool ShouldSerialize()
    {
      // Writes the object out when any member differs from its Reset state.
      return _allowEdit != null || _expressions != null || _expandLast || !AllowDelete || !AllowAddNew;
    }
    internal void Reset()
    {
      // These assignments go through the property setters. A column that is attached is therefore
      // notified, and the model is resynchronized.
      AllowEdit = null;
      Expressions = null;
      ExpandLastExpression = false;
      AllowDelete = true;
      AllowAddNew = true;
    }
    #endregion
  }
}

/// <summary>
/// Carries the data for an internal node operation. State says which kind of operation it is.
/// StartIndex and EndIndex bound the range of nodes affected.
/// </summary>
internal class NodeOperationEventArgs : EventArgs
{
  public C1.Win.TreeView.C1TreeNode SourceNode { get; set; }

  public C1.Win.TreeView.C1TreeNode[] Nodes { get; set; }

  public C1.Win.TreeView.C1TreeNode TargetNode { get; set; }

  public C1.Win.TreeView.C1TreeColumn Column { get; set; }

  public NodeEventKind State { get; set; }

  public int StartIndex { get; set; }

  public int EndIndex { get; set; }
}

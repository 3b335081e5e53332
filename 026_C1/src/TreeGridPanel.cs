using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using C1.Framework;
using C1.Win.TreeView;

/// <summary>Represents the panel that lays out and renders the rows of a tree grid.</summary>
internal class TreeGridPanel : BasePanel
{
  /// <summary>
  /// Columns are stacked leftward from this large X when laid out right to left, then shifted back
  /// so the leftmost visible column starts at zero. Any total visible column width beyond this
  /// value would push positions negative before the shift.
  /// </summary>
  private const int RightToLeftOrigin = 1000000;
  /// <summary>The default height of the expand button.</summary>
  public const int DefaultExpandButtonHeight = 13;
  /// <summary>The default width of the expand button.</summary>
  public const int DefaultExpandButtonWidth = 9;
  /// <summary>The default gap between lines.</summary>
  public const int DefaultLineGap = 4;
  /// <summary>The default gap that is added to the expand button width to form one indent.</summary>
  public const int DefaultIndentGap = 8;
  private RowList _nodes;
  private ColumnList _columnHeaders;
  private Rectangle _shiftNodeIntoView = Rectangle.Empty;
  private ExpandButtonBehavior _expandButtonBehavior;

  /// <summary>
  /// Initializes a new instance of the <see cref="TreeGridPanel"/> class.
  /// </summary>
  public TreeGridPanel()
  {
    _nodes = new RowList(this);
    _columnHeaders = new ColumnList(this);
    _children = _nodes;
  }

  /// <summary>
  /// Gets or sets the behavior of the expand buttons.
  /// </summary>
  public ExpandButtonBehavior ExpandBehavior
  {
    get { return _expandButtonBehavior; }
    set { _expandButtonBehavior = value; }
  }

  /// <summary>
  /// Gets the width of one indent level.
  /// </summary>
  public int IndentWidth
  {
    // One indent level is the button plus its gap in device units. At 100% scaling that is 9 + 8 =
    // 17, and a row at Level 2 is indented (2 + 1) * 17 = 51.
    get { return ExpandButtonGap + ExpandButtonWidth; }
  }

  /// <summary>
  /// Gets the gap that is added to the expand button width to form one indent.
  /// </summary>
  public int ExpandButtonGap
  {
    // The scaled value is used only once the panel has a host view; before that, the logical
    // default is returned unscaled.
    get { return this.HostView != null ? this.HostView.LogicalToDeviceUnits(DefaultIndentGap) : DefaultIndentGap; }
  }

  /// <summary>
  /// Gets the gap between lines.
  /// </summary>
  public int LineGap
  {
    get { return this.HostView != null ? this.HostView.LogicalToDeviceUnits(DefaultLineGap) : DefaultLineGap; }
  }

  /// <summary>
  /// Gets the height of the expand button.
  /// </summary>
  public virtual int ExpandButtonHeight
  {
    get { return this.HostView != null ? this.HostView.LogicalToDeviceUnits(DefaultExpandButtonHeight) : DefaultExpandButtonHeight; }
  }

  /// <summary>
  /// Gets the width of the expand button.
  /// </summary>
  public virtual int ExpandButtonWidth
  {
    get { return this.HostView != null ? this.HostView.LogicalToDeviceUnits(DefaultExpandButtonWidth) : DefaultExpandButtonWidth; }
  }

  /// <summary>
  /// Gets a reference to the <see cref="RowList"/> of the panel.
  /// </summary>
  public RowList Rows
  {
    get { return _nodes; }
  }

  /// <summary>
  /// Gets a reference to the <see cref="ColumnList"/> representing the columns of the panel.
  /// </summary>
  public ColumnList Columns
  {
    get { return _columnHeaders; }
  }

  /// <summary>
  /// Gets the color of the lines.
  /// </summary>
  /// <value>The color of the lines.</value>
  public virtual Color LineColor
  {
    get { return Color.Black; }
  }

  /// <summary>
  /// Gets a value indicating whether the lines between the expand buttons are shown.
  /// </summary>
  public virtual bool ShowGridLines
  {
    get { return false; }
  }

  /// <summary>
  /// Gets the line width.
  /// </summary>
  public virtual int LineWidth
  {
    get { return 1; }
  }

  /// <summary>
  /// Gets the style for the lines.
  /// </summary>
  /// <value>
  /// The style for the lines.
  /// </value>
  public virtual DashStyle LineDashStyle
  {
    get { return DashStyle.Dot; }
  }

  /// <summary>
  /// Gets the index of the row that holds the focused element, or -1.
  /// </summary>
  public int FocusedRowIndex()
  {
    // Returns -1 when no host view or focused element exists. If the focused element has no
    // TreeRow ancestor, the result comes from IndexOf(null).
    if ((HostControl as XView)?.FocusedElement != null)
    {
      TreeRow treeRow = ((TreeRow)(HostControl as XView).FocusedElement.GetParentOfType(typeof(TreeRow)));
      return Rows.IndexOf(treeRow);
    }

    return -1;
  }

  /// <summary>
  /// Sets the rectangle that the next <see cref="Render(System.Drawing.Graphics,System.Drawing.Rectangle)"/> call scrolls into view.
  /// </summary>
  public void SetScrollTarget(Rectangle nodeBoundRectangle)
  {
    // This is consumed only once, by the next Render that has an XView host, and it is then
    // cleared. An empty rectangle means nothing is pending.
    _shiftNodeIntoView = nodeBoundRectangle;
  }

  public override void Layout(Graphics graphics)
  {
    // Layout is skipped unless the panel is dirty. Render triggers it when needed.
    if (!IsDirty)
      return;

    bool isRightToLeft = RightToLeft;

    // The order matters here. Column widths and row heights must be final before
    // LayoutDockedColumns assigns column positions, row locations and row widths from them.
    LayoutAutoWidthColumns(graphics);
    LayoutAutoHeightRows(graphics);
    LayoutDockedColumns();

    Rectangle bounds = ContentBounds;
    bounds.Size = Size.Empty;
    // The panel's size is measured to the last visible row, so trailing hidden rows add no space.
    TreeRow lastElement = Rows.Cast<TreeRow>().LastOrDefault(x => x.IsVisible);

    if (Rows.Count > 0 && lastElement != null)
    {
      bounds.Height = lastElement.Bounds.Bottom - bounds.Y;
    }

    if (Columns.Count > 0 && lastElement != null)
    {
      bounds.Width = lastElement.Bounds.Right - bounds.X;
    }

    bounds = RenderStyle.Inflate(bounds);
    SetSize(bounds.Size);

    // The first column that holds a visible cell carries the indent and the expand button. It is
    // found once, in the first visible row, and reused for every later row.
    int firstColumnWithVisibleChildIndex = -1;

    for (int n = 0; n < Rows.Count; ++n)
    {
      TreeRow element = Rows[n];

      if (!element.Visible)
        continue;

      for (int i = 0; i < element.Children.Count; ++i)
      {
        if (Columns.Count <= i)
          continue;
        Element child = element.Children[i];
        GridColumn column = Columns[i];

        if (child == null || !column.Visible)
          continue;

        if (firstColumnWithVisibleChildIndex == -1)
        {
          firstColumnWithVisibleChildIndex = i;
        }

        // Row 0 is never shifted by its indent here, and neither is any row in right-to-left mode.
        if (n != 0 && !isRightToLeft)
        {
          element.AlignIndent(ContentBounds.Size);
        }

        child.Location = new Point(column.Left, 0);

        Rectangle clip;
        int expandButtonsWidth = element.GetIndentWidth();
        // The cell in the indented column is narrowed by the indent width, and the width is
        // clamped at zero when the indent is larger than the column.
        if (i == firstColumnWithVisibleChildIndex)
        {
          if (column.Width - expandButtonsWidth > 0)
          {
            clip = new Rectangle(column.Left, 0, column.Width - expandButtonsWidth, element.Height);
          }
          else
          {
            clip = new Rectangle(column.Left, 0, 0, element.Height);
          }

          DropTargetElement expandButton = element.ExpandButton;
          if (expandButton != null)
          {
            // The expand button is adopted by the panel on first layout, so it is positioned in
            // panel coordinates rather than row coordinates.
            if (expandButton.Parent == null)
            {
              expandButton.SetParent(this);
            }

            Point location;

            if (isRightToLeft)
            {
              // In right-to-left mode the button sits at the right edge, inset by the row's full
              // indent width.
              location = new Point(Width - element.GetIndentWidth(), element.Location.Y);
            }
            else
            {
              location = new Point(element.Location.X - IndentWidth, element.Location.Y);
            }

            var buttonBounds = new Rectangle(location, new Size(IndentWidth, element.Height));

            // The button is forced dirty so its layout reruns every time the panel lays out.
            expandButton.SetDirty(true);
            expandButton.Layout(graphics);
            expandButton.SetBounds(graphics, buttonBounds);
          }
        }
        else if (!isRightToLeft && column.Left < expandButtonsWidth)
        {
          clip = new Rectangle(0, 0, column.Width - element.Location.X + column.Left, element.Height);
        }
        else if (isRightToLeft && element.Width - (column.Left + column.Width) <= 0)
        {
          clip = new Rectangle(column.Left, 0, element.Width - column.Left, element.Height);
        }
        else if (isRightToLeft && Width - column.Left - column.Width < expandButtonsWidth)
        {
          clip = new Rectangle(column.Left - element.Location.X, 0, Width - expandButtonsWidth - column.Left, element.Height);
        }
        else
        {
          clip = new Rectangle(column.Left - element.Location.X, 0, column.Width, element.Height);
        }

        child.SetBounds(graphics, clip);
      }

      // Each visible row is marked clean after its cells are placed. Hidden rows keep their dirty
      // state.
      element.SetDirty(false);
    }

    SetDirty(false);
  }

  public override void Render(Graphics graphics, Rectangle clipBounds)
  {
    // Nothing is drawn for an empty clip, a hidden panel, or a region outside the graphics clip.
    if (clipBounds.Width <= 0 || clipBounds.Height <= 0 || !Visible || !graphics.IsVisible(clipBounds))
      return;

    if (IsDirty)
      Layout(graphics);

    RenderContent(graphics, clipBounds);
    if (!HasChildren)
      return;

    Rectangle contentBounds = RenderStyle.Deflate(clipBounds);
    if (!graphics.IsVisible(contentBounds))
      return;

    Rectangle clip = Rectangle.Ceiling(graphics.ClipBounds);
    // A binary search finds the first row near the top of the clip, measured relative to the
    // panel.
    int firstIndex = _FindNodeIndex(clip.Top - clipBounds.Y);
    int lastIndex;

    // handle situation when node is invisible:
    for (int n = firstIndex - 1; n >= 0; --n)
    {
      if (Rows[n].Visible)
      {
        firstIndex = n;
        break;
      }
    }

    lastIndex = firstIndex;

    // find last visible node
    Dictionary<int, Rectangle> boundsMap = new Dictionary<int, Rectangle>();
    // This caches clipped screen bounds for visible rows through the first row below the clip. The
    // line and cell passes both reuse the cache.
    for (int n = firstIndex; n < Rows.Count; ++n)
    {
      TreeRow element = Rows[n];

      if (!element.Visible)
        continue;
      // save bounds
      Rectangle bounds = element.Bounds;
      bounds.Offset(clipBounds.Location);
      bounds.Intersect(contentBounds);

      boundsMap.Add(n, bounds);

      if (bounds.Top > clip.Bottom)
      {
        lastIndex = n;
        break;
      }

      lastIndex = n;
    }

    // render expand button lines
    if (ShowGridLines && Rows.Count > 1 && Columns.Count > 0)
    {
      // Connector lines are drawn before the rows, so the row cells paint over them.
      RenderExpandButtonLines(graphics, boundsMap, clipBounds, firstIndex, lastIndex);
    }

    // render child elements
    for (int n = firstIndex; n < Rows.Count; ++n)
    {
      TreeRow element = Rows[n];

      // rendering invisible items slows down performance.
      if (!element.Visible)
        continue;
      Rectangle bounds = boundsMap[n];

      // Rows that start below the clip end the pass. The cache holds every visible row up to and
      // including the first such row.
      if (bounds.Top > clip.Bottom)
      {
        break;
      }

      // render expand button:
      if (element.ExpandButton?.IsVisible == true)
      {
        Rectangle expandButtonBounds = element.ExpandButton.Bounds;
        expandButtonBounds.Offset(clipBounds.Location);
        expandButtonBounds.Intersect(contentBounds);
        element.ExpandButton.Render(graphics, expandButtonBounds);
      }

      element.Render(graphics, bounds);
    }

    // scroll the requested bounds into view:
    if (!_shiftNodeIntoView.IsEmpty)
    {
      // The scroll request stays pending until a render runs with an XView host.
      if (HostControl is XView htc)
      {
        htc.ScrollIntoView(_shiftNodeIntoView);
        _shiftNodeIntoView = Rectangle.Empty; // don't shift it anymore.
      }
    }
  }

  /// <summary>
  /// Clones the current instance together with its rows and columns.
  /// </summary>
  public override Element Clone()
  {
    // A shallow copy shares every field, so the parent, the row list and the column list are
    // replaced below, leaving the clone detached with its own rows and columns.
    var clone = (TreeGridPanel)MemberwiseClone();
    clone._parent = null;
    // clone child elements:
    clone._nodes = new RowList(clone);
    clone._children = clone._nodes;
    foreach (TreeRow child in _nodes)
    {
      clone._nodes.AddRow((TreeRow)child.Clone());
    }

    // clone columns:
    clone._columnHeaders = new ColumnList(clone);
    foreach (GridColumn column in _columnHeaders)
    {
      clone._columnHeaders.Add((GridColumn)column.Clone());
    }

    return clone;
  }

  #region Rendering

  /// <summary>
  /// Renders horizontal lines that connects the expand buttons
  /// </summary>
  private void RenderExpandButtonLines(Graphics graphics, Dictionary<int, Rectangle> boundsMap,
    Rectangle parentBounds, int firstIndex, int lastIndex)
  {
    bool isRightToLeft = RightToLeft;
    Rectangle contentBounds = RenderStyle.Deflate(parentBounds);
    // Right-to-left line positions come from row widths, so they are offset by the content origin.
    // Left-to-right positions use parentBounds.X instead.
    int shift = isRightToLeft ? contentBounds.X : 0;
    using (Pen pen = new Pen(LineColor, LineWidth))
    {
      pen.DashStyle = LineDashStyle;
      // A custom dash style needs an explicit DashPattern before the pen is used.
      if (pen.DashStyle == DashStyle.Custom)
      {
        pen.DashPattern = new float[] { 1, 1, 1, 1 };
      }

      // Row 0 gets no horizontal connector. The caller guarantees at least two rows, so index 1
      // exists.
      firstIndex = firstIndex == 0 ? 1 : firstIndex;// start from second row
      var currentExpandButtonLocation = new Dictionary<int, Point>();
      var maxExpandButtonLocation = new Dictionary<int, Point>();
      // Every ancestor level of the first drawn row starts an open vertical line at its button
      // centre, so lines that begin above the clip are still drawn.
      int levelCount = Rows[firstIndex].Level; // max node level

      // initialize start points - button locations:
      for (int i = 0; i < levelCount; ++i)
      {
        Rectangle bounds = GetBounds(firstIndex, boundsMap, contentBounds, parentBounds);

        if (isRightToLeft)
        {
          currentExpandButtonLocation.Add(i, new Point(Rows[firstIndex].Width - GetButtonLocation(i), bounds.Height / 2));
          maxExpandButtonLocation.Add(i, new Point(Rows[firstIndex].Width - GetButtonLocation(i), bounds.Height / 2));
        }
        else
        {
          currentExpandButtonLocation.Add(i, new Point(GetButtonLocation(i) + parentBounds.X, bounds.Height / 2));
          maxExpandButtonLocation.Add(i, new Point(GetButtonLocation(i) + parentBounds.X, bounds.Height / 2));
        }
      }

      levelCount = 0;
      // end and render:
      for (int n = firstIndex; n < Rows.Count; ++n)
      {
        // Once past the visible range, the scan continues only while some vertical line is still
        // open. This finds where the open lines end below the clip.
        if (n > lastIndex && currentExpandButtonLocation.Keys.Count == 0)
        {
          break;
        }
        TreeRow node = Rows[n];

        if (!node.Visible)
          continue;

        // render line
        Rectangle bounds = GetBounds(n, boundsMap, contentBounds, parentBounds);
        // Moving up to a shallower level closes the vertical lines of the deeper levels. Each is
        // drawn only when it spans more than a single point.
        if (levelCount > node.Level)
        {
          //
          // render line between bounds
          //
          for (int i = levelCount; i > node.Level; --i)
          {
            if (currentExpandButtonLocation.ContainsKey(i))
            {
              if (!currentExpandButtonLocation[i].Equals(maxExpandButtonLocation[i]))
              {
                graphics.DrawLine(pen, currentExpandButtonLocation[i].X + shift, currentExpandButtonLocation[i].Y,
                  maxExpandButtonLocation[i].X + shift, maxExpandButtonLocation[i].Y);
              }
            }
            currentExpandButtonLocation.Remove(i);
            maxExpandButtonLocation.Remove(i);
          }
        }

        levelCount = node.Level;
        // render
        if (isRightToLeft)
        {
          graphics.DrawLine(pen,
           bounds.Width - 1 - GetButtonLocation(levelCount) + shift,
           (bounds.Y + (bounds.Height / 2)),
           (bounds.Width - IndentWidth / 2 - GetButtonLocation(levelCount) + shift),
           (bounds.Y + (bounds.Height / 2)));
        }
        else
        {
          graphics.DrawLine(pen,
          GetButtonLocation(levelCount) + 1 + parentBounds.X,
           (bounds.Y + (bounds.Height / 2)),
           (GetButtonLocation(levelCount) + IndentWidth / 2 + parentBounds.X),
           (bounds.Y + (bounds.Height / 2)));
        }

        //
        // update expand button locations:
        //
        if (currentExpandButtonLocation.ContainsKey(levelCount))
        {
          if (isRightToLeft)
          {
            maxExpandButtonLocation[levelCount] = new Point(bounds.Width - GetButtonLocation(levelCount), (bounds.Y + (bounds.Height / 2)));
          }
          else
          {
            maxExpandButtonLocation[levelCount] = new Point(GetButtonLocation(levelCount) + parentBounds.X, (bounds.Y + (bounds.Height / 2)));
          }
        }
        else if (n <= lastIndex)
        {
          // At level 0 the line starts at the row's midpoint. Deeper levels start at the row's top
          // so the line joins the parent row.
          if (levelCount == 0)
          {
            if (isRightToLeft)
            {
              currentExpandButtonLocation.Add(levelCount,
                new Point(bounds.Width - GetButtonLocation(levelCount), (bounds.Y + (bounds.Height / 2))));
            }
            else
            {
              currentExpandButtonLocation.Add(levelCount,
                new Point(GetButtonLocation(levelCount) + parentBounds.X, (bounds.Y + (bounds.Height / 2))));
            }
          }
          else if (isRightToLeft)
          {
            currentExpandButtonLocation.Add(levelCount, new Point(bounds.Width - GetButtonLocation(levelCount), bounds.Y));
          }
          else
          {
            currentExpandButtonLocation.Add(levelCount, new Point(GetButtonLocation(levelCount) + parentBounds.X, bounds.Y));
          }
          if (isRightToLeft)
          {
            maxExpandButtonLocation.Add(levelCount, new Point(bounds.Width - GetButtonLocation(levelCount), (bounds.Y + (bounds.Height / 2))));
          }
          else
          {
            maxExpandButtonLocation.Add(levelCount, new Point(GetButtonLocation(levelCount) + parentBounds.X, (bounds.Y + (bounds.Height / 2))));
          }
        }
      }

      // render last lines:
      foreach (int level in currentExpandButtonLocation.Keys)
      {
        Point start = currentExpandButtonLocation[level];
        if (currentExpandButtonLocation[level].X != maxExpandButtonLocation[level].X && level == 0)
        {
          start.X = maxExpandButtonLocation[level].X;
        }
        graphics.DrawLine(pen, start.X + shift, start.Y, maxExpandButtonLocation[level].X + shift, maxExpandButtonLocation[level].Y);
      }
    }
  }

  /// <summary>
  /// Gets the bounds.
  /// </summary>
  private Rectangle GetBounds(int n, Dictionary<int, Rectangle> boundsMap, Rectangle contentBounds, Rectangle parentBounds)
  {
    // Rows outside the render cache, such as those above the clip, are measured here with the same
    // offset and clip that the cache uses.
    if (!boundsMap.ContainsKey(n))
    {
      //retrieve bounds the hard way:
      Rectangle bounds = Rows[n].Bounds;
      bounds.Offset(parentBounds.Location);
      bounds.Intersect(contentBounds);
      return bounds;
    }

    return boundsMap[n];
  }

  /// <summary>
  /// Gets the shift value for expand button
  /// </summary>
  private int GetButtonLocation(int i)
  {
    // This returns the horizontal centre of the button column for level i. With a 17 indent, level
    // 2 gives 17 * 2 + 8 = 42.
    return (IndentWidth * i) + IndentWidth / 2;
  }
  #endregion // Rendering

  #region Layout methods

  private void LayoutAutoWidthColumns(Graphics graphics)
  {
    // reset AutoWidth columns to force them calculate their actual width
    foreach (TreeRow row in Rows)
    {
      // Auto-size rows get width -1 so they re-measure before columns are sized from their cells.
      if (row.Visible && row.AutoSize)
        row.Width = -1; // force width recalc.
    }

    bool anyChanged = false;

    int levelShiftIndex = -1;

    // segregate auto-size and fixed-size columns:
    for (int i = 0; i < Columns.Count; ++i)
    {
      GridColumn column = Columns[i];

      if (levelShiftIndex == -1 && column.Visible)
      {
        levelShiftIndex = i;
      }

      if (column.Visible && column.AutoWidth)
      {
        int width = 0;

        for (int n = 0; n < Rows.Count; ++n)
        {
          TreeRow node = Rows[n];
          // This assumes every row has at least as many children as there are columns.
          Element child = node.Children[i];

          if (child == null || !child.Visible)
            continue;

          if (child.AutoWidth)
            child.Layout(graphics); // force layout recalc on width

          //
          // sub-elements with index underneath i will cause the actual width of the column to grow with level:
          // 	[  ] [ . . ]_
          //	[  ] [  ]
          //      [     ]

          if (i == levelShiftIndex)
          {
            width = Math.Max(width, child.Width + ((node.Level + 1) * IndentWidth));
          }
          else
          {
            width = Math.Max(width, child.Width);
          }
        }

        column.SetWidth(width);
        anyChanged = true;
      }
    }

    // do this only if we had some column that's using autosize
    if (anyChanged)
    {
      LayoutAutoWidthColumnsRect();
    }
  }

  private void LayoutAutoWidthColumnsRect()
  {
    int visibleColumnCounter = 0;
    foreach (GridColumn column in Columns.Cast<GridColumn>().Where(c => c.Visible))
    {
      visibleColumnCounter++;
    }

    // With auto width, the space comes from the nearest ancestor that is not auto width. If that
    // search reaches a scrollable panel, the width is unlimited: workingWidth goes to -1 and
    // nothing is shrunk.
    if (AutoWidth)
    {
      Element element = Parent;
      while (element != null)
      {
        if (element is ScrollablePanel)
        {
          element = null;
          break;
        }
        else if (!element.AutoWidth)
        {
          break;
        }

        element = element.Parent;
      }

      int workingWidth = element != null ? element.ContentBounds.Width : -1;

      // One pixel per visible column plus one more is reserved for grid lines. With 3 visible
      // columns that is 4 px.
      workingWidth -= visibleColumnCounter + 1; //width of grid lines (1 at last column + 1 at the beginning per visible column.)

      workingWidth -= RenderStyle.Border.Width; // subtract the width of the borders

      int averageWidth = workingWidth / visibleColumnCounter;

      int totalOriginalColumnWidth = 0;
      int totalColumnWidthUnderTheAverage = 0;

      foreach (GridColumn column in Columns.Cast<GridColumn>().Where(c => c.Visible))
      {
        if (column.AutoWidth && column.Width >= averageWidth)
        {
          totalOriginalColumnWidth += column.Width;
        }
        else
        {
          totalColumnWidthUnderTheAverage += column.Width;
        }
      }

      if (workingWidth > 0 && totalOriginalColumnWidth > 0)
      {
        // Only auto-width columns at or above the average width shrink, sharing whatever space the
        // others leave. With 500 available, 100 taken by small columns and 800 in wide ones, the
        // factor is 0.5.
        float scaleFactor = (float)(workingWidth - totalColumnWidthUnderTheAverage) / (float)totalOriginalColumnWidth;

        // With auto width the wide columns only shrink, never grow.
        if (scaleFactor < 1.0f)
        {
          foreach (GridColumn column in Columns.Cast<GridColumn>().Where(c => c.Visible && c.AutoWidth && c.Width >= averageWidth))
          {
            column.SetWidth((int)Math.Round(column.Width * scaleFactor));
          }
        }
      }
    }
    else
    {
      int workingWidth = ContentBounds.Width;

      workingWidth -= visibleColumnCounter + 1;
      int totalOriginalColumnWidth = 0;
      int totalColumnWidthUnderTheAverage = 0;

      foreach (GridColumn column in Columns.Cast<GridColumn>().Where(c => c.Visible))
      {
        if (column.AutoWidth)
        {
          totalOriginalColumnWidth += column.Width;
        }
        else
        {
          totalColumnWidthUnderTheAverage += column.Width;
        }
      }

      if (workingWidth > 0 && totalOriginalColumnWidth > 0)
      {
        // Without auto width the auto columns are scaled up or down to fill the content width
        // exactly. The factor can be negative when fixed columns exceed the space.
        float scaleFactor = (float)(workingWidth - totalColumnWidthUnderTheAverage) / (float)totalOriginalColumnWidth;

        foreach (GridColumn column in Columns.Cast<GridColumn>().Where(c => c.Visible && c.AutoWidth))
        {
          column.SetWidth((int)Math.Round(column.Width * scaleFactor));
        }
      }
    }
  }

  private void LayoutAutoHeightRows(Graphics graphics)
  {
    bool anyChanged = false;
    int levelShiftIndex = -1;

    // segregate auto-height and fixed-height rows:
    for (int n = 0; n < Rows.Count; ++n)
    {
      TreeRow row = Rows[n];
      if (row.Visible && row.AutoHeight)
      {
        int height = 0;
        // The expand button width is the minimum height of every auto-height row.
        height = ExpandButtonWidth;
        for (int i = 0; i < Columns.Count; ++i)
        {
          Element child = row.Children[i];

          if (levelShiftIndex == -1 && Columns[i].Visible)
          {
            levelShiftIndex = i;
          }

          if (child == null || !child.Visible || !Columns[i].Visible)
            continue;

          int width = Columns[i].Width;

          // In the first visible column, the cell's width excludes the row indent. Right-to-left
          // rows are measured at the full column width.
          if (i == levelShiftIndex && !RightToLeft)
          {
            width -= row.GetIndentWidth();
          }

          // IMPORTANT: we need to get the height of children at a fixed width that's set as part of the row.
          // If width of this item is different than the fixed width, we need to update before computing height
          // otherwise height will be incorrectly computed.
          if (child.AutoHeight && width > 0)
          {
            for (int next = i + 1; next < i && next < Columns.Count; ++next)
            {
              if (Columns[next].Visible)
              {
                width += Columns[next].Width;
              }
            }

            // compute "constrained" layout
            bool prevAuto = child.AutoWidth;
            int prevW = child.Width;
            child.Width = width;
            child.Layout(graphics);
            child.Width = prevW;
            child.SetFlags(ElementFlags.HasAutoWidth, prevAuto);
          }

          height = Math.Max(height, child.Height);
        }

        row.SetHeight(height);
        anyChanged = true;
      }
    }

    // do this only if we had some column that's using autoheight
    if (anyChanged)
      LayoutAutoHeightRows();
  }

  private void LayoutAutoHeightRows()
  {
    // An auto-height panel keeps the measured row heights. Otherwise the auto-height rows are
    // scaled to fill the remaining height.
    if (!AutoHeight)
    {
      // stretch rows to fill entire height:
      Rectangle bounds = ContentBounds;
      int remainingHeight = bounds.Height;
      // One pixel per row plus one more is reserved for grid lines. The count includes hidden
      // rows.
      remainingHeight -= Rows.Count + 1; // subtract the height grid lines (1 at last row + 1 at the beginning of each row.)
      int videAutoHeightRows = 0;
      int fixedHeightRows = 0;

      foreach (TreeRow row in Rows)
      {
        if (row.Visible)
        {
          if (row.AutoHeight)
          {
            videAutoHeightRows += row.Height;
          }
          else
          {
            fixedHeightRows += row.Height;
          }
        }
      }

      if (remainingHeight > 0 && videAutoHeightRows > 0)
      {
        float scaleFactor = (float)(remainingHeight - fixedHeightRows) / (float)videAutoHeightRows;

        foreach (TreeRow row in Rows)
        {
          if (row.Visible && row.AutoHeight)
          {
            row.SetHeight((int)Math.Round(row.Height * scaleFactor));
          }
        }
      }
    }
  }

  private void LayoutDockedColumns()
  {
    Point shiftedBounds = Point.Empty;
    int totalWidth = 0;

    if (!RightToLeft)
    {
      foreach (GridColumn column in Columns)
      {
        if (column.Visible)
        {
          column.Location = shiftedBounds;
          shiftedBounds.X += column.Width;
        }
      }

      totalWidth = shiftedBounds.X;
    }
    else
    {
      shiftedBounds.X = RightToLeftOrigin;
      foreach (GridColumn column in Columns)
      {
        if (column.Visible)
        {
          shiftedBounds.X -= column.Width;
          column.Location = shiftedBounds;
        }
      }

      totalWidth = RightToLeftOrigin - shiftedBounds.X;
      foreach (GridColumn column in Columns)
      {
        if (column.Visible)
        {
          // The columns are shifted so the leftmost visible column starts at zero. For example,
          // widths 100 and 50 from the 1000000 origin give lefts of 50 and 0.
          column.Left -= shiftedBounds.X;
        }
      }
    }

    shiftedBounds = ContentBounds.Location;
    // Rows are stacked down from the content origin. Hidden rows take their position but no
    // height, and every row spans the full column width.
    foreach (TreeRow row in Rows)
    {
      row.Location = shiftedBounds;
      row.SetWidth(totalWidth);
      if (row.Visible)
      {
        shiftedBounds.Offset(0, row.Height);
      }
    }
  }
  #endregion

  #region Private implementation

  /// <summary>
  /// Returns the greatest index n such that the row's Top is less than the coordinate.
  /// </summary>
  private int _FindNodeIndex(int top)
  {
    int lo = 0;
    int hi = Rows.Count - 1;

    // This assumes at least one row and that the rows are ordered by Top. With a single row it
    // returns 0.
    do
    {
      int mid = (lo + hi) / 2;
      if (Rows[mid].Top < top)
        lo = mid;
      else
        hi = mid;

    } while ((hi - lo) > 1);

    return lo;
  }

  #endregion
}

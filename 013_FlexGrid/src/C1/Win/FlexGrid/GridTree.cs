namespace C1.Win.FlexGrid
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	using C1.Win.FlexGrid.Localization;
	using C1.Framework;


	/// <summary>
	/// Contains properties, methods, and events that control how the outline tree is displayed.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class GridTree : IDisposable
	{
		private bool _disposed;

		internal GridChangeNotifier Grid;
		internal bool Suspended;

		// structure
		private int _indent;
		internal int ColumnIndex;
		internal Size IconSize;

		// color/style
		internal Brush LineBrush;
		internal DashStyle LineDash;
		internal Color LineTint;

		// behavior
		private TreeStyleFlags _tf;
		private bool _handleInvisibleChildren;

		internal const int NoColumn = -1;

		#region Constructor and Destructor

		internal GridTree(GridChangeNotifier g)
		{
			Grid = g;
			_indent = 13;
			ColumnIndex = -1;
			LineDash = DashStyle.Dot;
			LineTint = Color.DarkGray;
			IconSize = new Size(0, 0);
			_tf = TreeStyleFlags.Simple;
			Update(false);
		}

		/// <summary>
		/// Releases the unmanaged resources allocated by the GridTree and optionally
		/// releases the managed resources.
		/// </summary>
		~GridTree()
		{
			Dispose(false);
		}

		/// <summary>
		/// Releases all resources used by the <see cref="GridTree"/>.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);

			// This object will be cleaned up by the Dispose method.
			// Therefore, you should call GC.SupressFinalize to 
			// take this object off the finalization queue 
			// and prevent finalization code for this object
			// from executing a second time.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="GridTree"/> and optionally
		/// releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release the line brush; 
		/// false to release only unmanaged resources.</param>
		/// <remarks>If disposing equals true, the method releases all resources held
		/// by any managed objects that this <see cref="GridTree"/> references.</remarks>
		protected virtual void Dispose(bool disposing)
		{
			// Repeated calls do nothing.
			if (_disposed) return;
			if (disposing)
			{
				if (LineBrush != null) LineBrush.Dispose();
			}
			_disposed = true;
		}
		#endregion

		#region Object Model implementation

		/// <summary>
		/// Reset the tree, removing the outline of the grid.
		/// </summary>
		public void Clear()
		{
            // Replaces the grid's tree with a new default instance. Settings held by this instance
            // no longer take effect.
            Grid._tree = new GridTree(Grid);
			Grid._Refresh(GridChangedTypeEnum.GridChanged);
		}

		internal bool HasColumn
		{
			get { return Column > NoColumn; }
		}

		/// <summary>
		/// Gets or sets the color of the lines in the outline tree.
		/// </summary>
		[C1Description("T.LineColor", "Gets or sets the color of the lines in the outline tree.")]
		[DefaultValue(typeof(Color), "DarkGray")]
		public Color LineColor
		{
			get { return LineTint; }
			set 
			{
				if (LineTint == value)
					return;
				LineTint = value;
				Update(true);
			}
		}

		/// <summary>
		/// Gets or sets the line style used to draw the outline tree.
		/// </summary>
		[C1Description("T.LineStyle", "Gets or sets the line style used to draw the outline tree.")]
		[DefaultValue(DashStyle.Dot)]
		public DashStyle LineStyle
		{
			get { return LineDash; }
			set 
			{
				if (LineDash == value)
					return;
				LineDash = value;
				Update(true);
			}
		}

		/// <summary>
		/// Gets or sets the style of the outline tree.
		/// </summary>
		[C1Description("T.Style", "Gets or sets the style of the outline tree.")]
		[DefaultValue(TreeStyleFlags.Simple)]
		public TreeStyleFlags Style
		{
			get { return _tf; }
			set
			{
				if (_tf == value)
					return;
                _tf = value;
				Update(true);
			}
		}

		/// <summary>
		/// Gets or sets the index of the column where the outline tree is displayed.
		/// </summary>
		[C1Description("T.Column", "Gets or sets the index of the column where the outline tree is displayed.")]
		[DefaultValue(NoColumn)]
		public int Column
		{
			get { return ColumnIndex; }
			set 
			{
				if (ColumnIndex == value)
					return;

				// Turning the outline on disables cell merging and scroll bar annotations. Turning
				// it off does not restore them.
				bool outlineOn = value > NoColumn;
				// as spans are not accurate in terms of tree markers,
				// we temporarly turn off spans
				if (value > NoColumn && Grid.AllowMerging)
                    Grid.AllowMerging = false;
				// Specifically turn off annotations when outline visibility set to true.
				if (outlineOn)
					Grid._binding.ScrollBarAnnotationsInfo.Enabled = false;
				
				ColumnIndex = value;
				Update(true);
			}
		}
		/// <summary>
		/// Gets or sets the indentation, in pixels, of each tree level.
		/// </summary>
		[C1Description("T.Indent", "Gets or sets the indentation, in pixels, of each tree level.")]
		[DefaultValue(13)]
		public int Indent
		{
			get { return _indent; }
			set
			{
				_indent = value;
				Update(true);
			}
		}

		/// <summary>
		/// Gets style of FlexGrid.Tree checkboxes.
		/// </summary>
		[C1Description("Tree.IconsStyle", "Gets style of FlexGrid.Tree checkboxes.")]
		[DefaultValue(IconsStyle.Default)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IconsStyle IconsStyle { get; internal set; } = IconsStyle.Default;

		/// <summary>
		/// Gets or sets the image displayed next to collapsed nodes.
		/// </summary>
		[C1Description("T.NodeImageCollapsed", "Gets or sets the image displayed next to collapsed nodes.")]
		[DefaultValue(null)]
		public C1Icon NodeImageCollapsed
		{
			get { return Grid.EffectiveIconSettings.GetIcon(GlyphEnum.Collapsed); }
			set { Grid.EffectiveIconSettings.SetIcon(GlyphEnum.Collapsed, value, IconsStyle); Update(true); }
		}

		/// <summary>
		/// Gets or sets the image displayed next to expanded nodes.
		/// </summary>
		[C1Description("T.NodeImageExpanded", "Gets or sets the image displayed next to expanded nodes.")]
		[DefaultValue(null)]
		public C1Icon NodeImageExpanded
		{
			get { return Grid.EffectiveIconSettings.GetIcon(GlyphEnum.Expanded); }
			set { Grid.EffectiveIconSettings.SetIcon(GlyphEnum.Expanded, value, IconsStyle); Update(true); }
		}

		/// <summary>
		/// If True then the collapse/expand button will not be displayed if all children of node are invisible.
		/// </summary>
		[C1Description("T.HandleInvisibleChildren", "If True then the collapse/expand button will not be displayed if all children of node are invisible.")]
		[DefaultValue(false)]
		public bool HandleInvisibleChildren
		{
			get { return _handleInvisibleChildren; }
			set
			{
				if (_handleInvisibleChildren != value)
				{
					_handleInvisibleChildren = value;
					Grid._binding.Invalidate();
				}
			}
		}

		/// <summary>
		/// Expand the tree to the given node outline level.
		/// </summary>
		/// <param name="level">Outline level you want to show.</param>
		public void Show(int level)
		{
			// a negative level shows all levels
			if (level < 0)
				level = int.MaxValue;

			Grid._Refresh(GridChangedTypeEnum.BeforeCollapse, -1, -1);
			// A BeforeCollapse handler can suspend the tree, which cancels the whole operation.
			if (Grid._tree.Suspended) 
				return;
			
			try
			{
				// While the count is positive, SetNodeState skips its recalc and repaint. The
				// finally block restores the count even if a row update throws.
				Grid._processingCount++;
				RowCollection rows = Grid._rows;
				rows.Update();
				for (int r = rows.Fixed; r < rows.Count; r++)
				{
					if (rows[r].IsNode)
					{
                        int rlevel = rows[r]._nodeLevel;
						// Levels above the target are expanded and the target level is collapsed;
						// deeper levels keep their state. For level 1: level 0 expands, level 1
						// collapses, level 2 is unchanged.
						if (rlevel >= 0 && rlevel <= level)
						{
							// Per-row change notifications are muted; one AfterCollapse
							// notification follows the loop instead.
							rows._onChanged = false;
							rows[r].Node.Collapsed = (rlevel == level);
							rows._onChanged = true;
						}
					}
				}
			}
			finally
			{
				Grid._processingCount--;
			}
			Grid._Refresh(GridChangedTypeEnum.AfterCollapse, -1, -1);
		}

		/// <summary>
		/// Gets the maximum outline tree level.
		/// </summary>
		[Browsable(false)]
		public int MaximumLevel
		{
			get { return Grid._rows.GetMaxLevel(); }
		}

		/// <summary>
		/// Sorts outline levels using the specified order and subtotals.
		/// </summary>
		/// <param name="level">Outline level you want to sort.</param>
		/// <param name="order">Sort order.</param>
		/// <param name="col1">Column to calculate subtotals.</param>
		/// <param name="col2">Column to calculate subtotals again (the effect is multiplicative).</param>
		public void Sort(int level, SortFlags order, int col1, int col2)
		{
			Sort(level, null, order, col1, col2);
		}

		/// <summary>
		/// Sorts outline levels using the specified comparer.
		/// </summary>
		/// <param name="level">Outline level to sort.</param>
		/// <param name="comparer">Comparer used to order rows.</param>
		public void Sort(int level, IComparer comparer)
		{
			// A null comparer makes this overload a no-op.
			if (comparer == null)
				return;
			Sort(level, comparer, SortFlags.None, -1, -1);
		}

		private void Sort(int level, IComparer comparer, SortFlags order, int col1, int col2)
		{
			try
			{
				Grid._processingCount++;
				RowCollection rows = Grid._rows;
				for (int r = rows.Fixed; r < rows.Count; r++)
				{
					if (rows[r].IsNode && rows[r]._nodeLevel == level)
					{
						Node fnode = rows[r].Node;
						if (comparer != null)
							fnode.Sort(comparer);
						else
						    fnode.Sort(order, col1, col2);
						// After sorting one group, jump to the last row of the last sibling's
						// range. Siblings at the same level are then not sorted again, and the
						// loop resumes on the row after it. Math.Max handles ranges given in
						// either order.
						fnode = fnode.GetNode(NodeTypeEnum.LastSibling);
						CellRange lrng = fnode.GetCellRange();
						r = Math.Max(lrng.r1, lrng.r2);
					}
				}
			}
			finally
			{
				Grid._processingCount--;
			}
		}
		#endregion

		#region Implementation Methods


		internal bool HasStyle(TreeStyleFlags f)
		{
			// True if any of the given flags is set, not necessarily all.
			return (_tf & f) != 0;
		}

		/// <summary>
		/// Updates internal settings, e.g. symbol width, line brush.
		/// </summary>
		/// <param name="notify">Notify all.</param>
		internal void Update(bool notify)
		{
			// get symbol size
			CellStyle cs = Grid?._strData?.Normal;
			Image imageCollapsed = Grid.EffectiveIconSettings.GetIconImage(GlyphEnum.Collapsed,  cs, IconsStyle);
			Image imageExpanded = Grid.EffectiveIconSettings.GetIconImage(GlyphEnum.Expanded,  cs, IconsStyle);
			if (imageCollapsed != null && imageExpanded != null)
			{
				// IconSize changes only when both images exist; otherwise it keeps its previous
				// value, initially zero.
				IconSize.Width = Math.Max(imageCollapsed.Width, imageExpanded.Width);
				IconSize.Height = Math.Max(imageCollapsed.Height, imageExpanded.Height);
			}
			//if the indent is less than the symbol size width - enlarge it!
			if (_indent < IconSize.Width)
				_indent = IconSize.Width;

			// Every Update replaces the brush, so the old one is disposed first.
			if (LineBrush != null)
				LineBrush.Dispose();

			// get line brush
			switch (LineDash)
			{
				case DashStyle.Dash: 
					LineBrush = new HatchBrush(HatchStyle.DarkUpwardDiagonal, LineTint, Color.Transparent);
					break;
				case DashStyle.DashDot: 
					LineBrush = new HatchBrush(HatchStyle.DiagonalCross, LineTint, Color.Transparent);
					break;
				case DashStyle.DashDotDot: 
					LineBrush = new HatchBrush(HatchStyle.DashedUpwardDiagonal, LineTint, Color.Transparent);
					break;
				case DashStyle.Dot: 
					LineBrush = new HatchBrush(HatchStyle.Percent50, LineTint, Color.Transparent);
					break;
				default: 
					LineBrush = new SolidBrush(LineTint);
					break;
			}
			if (notify)
				Grid._Refresh(GridChangedTypeEnum.RepaintGrid);
		}

		/// <summary>
		/// Switches an Item to a Node or a Node to an Item.
		/// </summary>
		/// <param name="row">Row to change content of.</param>
		/// <param name="node">True if the row should become a Node.</param>
		internal void SetNodeState(Row row, bool node)
		{
            if (row.IsNode == node)
                return;

            if (node)
            {
                row._SetFlags(RowState.Node, true);
                if (Grid._rows.Count > 1 && row.Index < Grid._rows.Count - 1)
                {
                    Node rn = row.Node;
                    foreach (Node child in rn.Nodes) {
						child.Row._SetGridForAssociatedRows(row);
                    }
                }
                if (!row.Visible)
                {
                    Node prn = row.Node.Parent;
                    // A row that just became a node is shown only when it has no parent or its
                    // parent is expanded.
                    if (prn == null || prn.Expanded)
                    {
                        row.Visible = true;
                    }
                }
            }
            else
            {
                row._SetParentNode();
                row._ClearNodes();
                row._SetFlags(RowState.Node, false);
            }
            // Inside batch operations (Show, Sort) the recalc and repaint are left to the caller.
            if (Grid._processingCount <= 0)
            {
                row._g._Recalc();
                Grid._Refresh(GridChangedTypeEnum.RepaintGrid);
            }
		}

		/// <summary>
		/// Get the node to which the given item or node belongs to.
		/// </summary>
		/// <param name="row">Row for which to get the node.</param>
		/// <returns>Node to which the row belongs to.</returns>
		internal Node FindNode(Row row)
		{
			if (row.IsNode)
				return new Node(row);
			//find the owning node
			RowCollection rows = Grid._rows;
			// A data row belongs to the nearest node before it when subtotals are above, or the
			// nearest node after it otherwise. Returns null when no node exists in that direction.
			if (Grid.SubtotalPosition == SubtotalPositionEnum.AboveData)
			{
				for (int r = row.Index; r >= 0; r--)
					if (rows[r].IsNode)
						return new Node(rows[r]);
			}
			else
			{
				for (int r = row.Index; r < rows.Count; r++)
					if (rows[r].IsNode)
						return new Node(rows[r]);
			}
			return null;
		}

		/// <summary>
		/// Returns the expand/collapse glyph to display for the node at the given row (if any).
		/// </summary>
		/// <param name="row">The row at which the image is sought by the method.</param>
		/// <returns>Glyph for the node at the given row, or null if none should be displayed.</returns>
		internal Image GetNodeIcon(int row)
		{
			Row r = Grid._rows[row];
			if (!r.IsNode)
				return null;

			Row prior = null;
			bool above = Grid.SubtotalPosition == SubtotalPositionEnum.AboveData;
			// "prior" is the first row on the data side of the node: the next row when subtotals
			// are above, the previous one otherwise. Without such a row there is nothing to
			// collapse, so no glyph is shown.
			if (above && row < Grid._rows.Count - 1)
				prior = Grid._rows[row + 1];
			if (!above && row > Grid._rows.Fixed)
				prior = Grid._rows[row - 1];
			if (prior == null)
				return null;
			// A following node at the same or a shallower level means this node has no children,
			// so no glyph is shown.
			if (prior.IsNode && prior._nodeLevel <= r._nodeLevel)
				return null;
			if (prior.IsSpecialRow())
				return null;
			GlyphEnum glyph = (Grid._rows[row]._nodeState & RowState.Collapsed) != 0 ? GlyphEnum.Collapsed : GlyphEnum.Expanded;
			CellStyle cellStyle = Grid._binding.GetCellStyleDisplay(row, Column);
			return Grid.EffectiveIconSettings.GetIconImage(glyph, cellStyle, IconsStyle);
		}

		/// <summary>
		/// Checks if coordinates are connected with symbol.
		/// </summary>
		/// <param name="r">Row index.</param>
		/// <param name="c">Col index.</param>
		/// <returns>True if symbol was clicked, otherwise - false.</returns>
		internal bool HasSymbol(int r, int c)
		{
			return !GetSymbolBounds(r, c).IsEmpty;
		}

		/// <summary>
		/// Returns geometry of the symbol rectangle.
		/// </summary>
		/// <param name="r">Row index.</param>
		/// <param name="c">Col index</param>
		/// <returns>Geometry of the symbol rectangle.</returns>
		internal Rectangle GetSymbolBounds(int r, int c)
		{
			C1FlexGridBase fg = Grid._binding;
            int treeColW = GetTreeWidth(c);
			if (treeColW == 0)
				return Rectangle.Empty;

            RowCollection rows = fg.Rows;
            if (rows == null)
                return Rectangle.Empty;

            if (r < 0 || rows.Count <= r)
				return Rectangle.Empty;

			Row row = rows[r];
			if (row == null || row.IsSpecialRow())
				return Rectangle.Empty;

			// process tree
			if (!HasStyle(TreeStyleFlags.Symbols))
				return Rectangle.Empty;

			if (r < 0)
				return Rectangle.Empty;
			Row tr = fg.Rows[r];

			if (!tr.IsNode)
				return Rectangle.Empty;
			// get cell rect in data rect, including scrolled cells
			Node n = tr.Node;
			Rectangle rc = fg.GetCellRectDisplay(r, c);
			// size / position symbol
			rc = GetSymbolRect(rc, n.Level, fg._rightToLeft);
			return rc;
		}

		/// <summary>
		/// Returns the part of the cell rectangle that belongs to the given tree level.
		/// </summary>
		/// <param name="rc">Cell rectangle.</param>
		/// <param name="level">Tree level.</param>
		/// <param name="rtl">True for right-to-left layout.</param>
		/// <returns>Rectangle of the level, or an empty rectangle for a negative level.</returns>
		internal Rectangle GetLevelRect(Rectangle rc, int level, bool rtl)
		{
			if (level < 0)
				return Rectangle.Empty;
			if (rtl)
				rc.X = rc.Right - _indent * (level + 1);
			else
				rc.X += level * _indent;
			rc.Width = _indent;
			return rc;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public Rectangle GetSymbolRect(Rectangle rc, int level, bool rtl)
		{
			if (level < 0)
				return Rectangle.Empty;
			// Centre of the symbol in the middle of its level's indent. With Indent 13, level 2
			// and rc.X 100: x = 100 + 26 + 6 = 132. With a 9-pixel icon the left edge is 128.
			int x = rtl ? rc.Right - level * _indent - _indent / 2 : rc.X + level * _indent + _indent / 2;
			Rectangle rcs = new Rectangle(x - IconSize.Width / 2, rc.Y + (rc.Height - IconSize.Height) / 2,
				IconSize.Width, IconSize.Height);
			// Clipping to the cell can leave an empty rectangle when the column is too narrow;
			// HasSymbol then reports no symbol.
			rcs.Intersect(rc);
			return rcs;
        }

        /// <summary>
        /// Returns the width of the tree column, depending on indent settings.
        /// </summary>
        /// <param name="col">The column index to 
        /// take outline tree settings from.</param>
        /// <returns>The width of the tree, in pixels.</returns>
        internal int GetTreeWidth(int col)
        {
            if (ColumnIndex != col)
                return 0;
			if (Style == TreeStyleFlags.None)
				return 0;

			int maxLevel = MaximumLevel; 
            if (maxLevel < 0)
                return 0;
            // One indent per level, counting level 0. A maximum level of 2 with Indent 13 gives 39
            // pixels. With no nodes the maximum is negative and the width is 0.
            return _indent * (maxLevel + 1);
        }


        /// <summary>
        /// Returns the width to be applied to the given row, based 
        /// on the indentation parameters.
        /// </summary>
        /// <param name="r">Row index to get width for.</param>
        /// <param name="c">Column index to get width for.</param>
        /// <returns>The width of the cell, taking indentations and 
        /// tree structure into account.</returns>
        internal int GetIndentWidth(int r, int c)
        {
            if (ColumnIndex != c)
                return 0;

            GridChangeNotifier g = this.Grid;
            if (g == null)
                return 0;
            RowCollection rows = g._rows;
            if (rows == null)
                return 0;
            if (r < rows.Fixed || rows.Count <= r)
                return 0;

            // process tree
			if (Style == TreeStyleFlags.None)
				return 0;
            Row row = rows[r];
            Node node = row?.Node;
            if (node == null || node.Level < 0)
                return 0;
			if (row.IsSpecialRow())
                return 0;
			// Level 0 takes one full indent, so level 2 with Indent 13 takes 39 pixels.
			return (node.Level + 1) * Indent;
        }

        internal void DrawTree(C1FlexGridBase g, Graphics dc, Rectangle rc, Node n, int r, DrawColorMode colorMode = DrawColorMode.Color)
        {
            // A zero-size cell has nothing to paint, so return before any geometry is computed.
            if (rc.Height == 0 || rc.Width == 0)
                return;

            int level = n != null ? n.Level : NoColumn;
            // get symbol size and position
            Rectangle smb = GetSymbolRect(rc, level, g._rightToLeft);
			// When HandleInvisibleChildren is set, n must not be null here.
			bool canExpand = !HandleInvisibleChildren || n.HasVisibleChildren;

            if (HasStyle(TreeStyleFlags.Lines))
            {
                RowCollection rows = Grid._rows;
                bool hasNode = rows[r].IsNode;
                bool isCollapsed = hasNode && rows[r].Node.Collapsed;
                // Level 0 has no parent column to connect to.
                bool isFirstLevel = level <= 0;
                bool hasLeaf = HasStyle(TreeStyleFlags.Leaf);
                bool isAbove = Grid.SubtotalPosition == SubtotalPositionEnum.AboveData;

                // no "T" or "L" shapes for fixed or special rows
                if (r < g.Rows.Fixed || rows[r].IsSpecialRow())
                    hasLeaf = false;

                int afterCond = g.CheckNodeChildren(r, Column, level);
                // Bit value 2 from CheckNodeChildren always continues the line past this row. Bit
                // value 1 counts only when leaf connectors are enabled.
                bool hasLinesAfter = (afterCond & 2) != 0 || (hasLeaf && (afterCond & 1) != 0);

                Point src = new Point(smb.X + smb.Width / 2, smb.Y + smb.Height / 2);
                // A negative step in right-to-left layout lets the same arithmetic mirror all x
                // positions.
                int indn = g._rightToLeft ? -_indent : _indent;
                Point src1 = src;
                Point src2 = new Point(src.X + indn / 2, src.Y);
                if (hasNode && !isFirstLevel)
                {
                    // Step back one indent to the parent level's column. Draw the connector from
                    // there to the symbol, plus a vertical toward the parent row: upward when
                    // subtotals are above, downward otherwise.
                    src1.X -= indn;
                    _DrawTreeLine(dc, rc, src1.X, src1.Y, src.X - src1.X, 1, colorMode);
                    if (isAbove)
                        _DrawTreeLine(dc, rc, src1.X, rc.Y, 1, src1.Y - rc.Y, colorMode);
                    else
                        _DrawTreeLine(dc, rc, src1.X, src1.Y, 1, rc.Bottom - src1.Y, colorMode);
                }
                else if (!hasNode & hasLeaf)
                {
                    _DrawTreeLine(dc, rc, src1.X, src1.Y, src2.X - src1.X, 1, colorMode);
                }

                // draw vertical going up.
                if (canExpand && (hasNode || hasLeaf))
                {
                    // The vertical through the symbol column runs from the symbol centre. On a
                    // leaf row it reaches the edge facing the owning node. On an expanded node
                    // with following lines it reaches the edge facing its children.
                    src1 = src2 = src; // Reinitialize new rects.
                    if (isAbove)
                    {
                        if (!hasNode)
                            src1.Y = rc.Y;
                        if (!isCollapsed && hasLinesAfter)
                            src2.Y = rc.Bottom;
                    }
                    else
                    {
                        if (!hasNode)
                            src2.Y = rc.Bottom;
                        if (!isCollapsed && hasLinesAfter)
                            src1.Y = rc.Y;
                    }
                    _DrawTreeLine(dc, rc, src1.X, src1.Y, 1, src2.Y - src1.Y, colorMode);
                }

                // draw vertical going down.
                int maxLevel = 10000;
                if (isAbove)
                {
                    // With subtotals above the data, later siblings sit below this row, so scan
                    // downward; otherwise scan upward toward the rows before.
                    for (int r1 = r + 1; r1 < rows.Count; r1++)
                    {
                        if (rows[r1].IsNode)
                        {
                            int l1 = rows[r1]._nodeLevel;
                            // A top-level node ends the scan: no ancestor line continues past it.
                            if (l1 <= 0) break;
                            if (l1 < maxLevel && l1 <= level + 1)
                            {
                                // On a node row, only sibling and ancestor levels are drawn here.
                                // The line toward the node's own children is the "going up"
                                // segment above.
                                if (!hasNode || l1 <= level)
                                {
                                    // The parity term keeps the line on the parent level's symbol
                                    // centre when Indent is odd. With Indent 13, l1 2 and rc.X
                                    // 100: 100 - 1 + 26 - 6 = 119, the same x that GetSymbolRect
                                    // gives for level 1 (100 + 13 + 6). Right to left: rc.Right +
                                    // 1 - 26 + 6 = rc.Right - 19, again matching.
                                    int parity = this._indent % 2 != 0 ? 1 : 0;
                                    int x1 = g._rightToLeft
                                        ? rc.Right + parity + l1 * indn - indn / 2
                                        : rc.X - parity + l1 * indn - indn / 2;

                                    if (x1 < rc.X || x1 > rc.Right)
                                        break;

                                    _DrawTreeLine(dc, rc, x1, rc.Y, 1, rc.Height, colorMode);
                                    maxLevel = l1;
                                }
                            }
                        }
                    }
                }
                else
                {
                    for (int r1 = r - 1; r1 >= rows.Fixed; r1--)
                    {
                        if (rows[r1].IsNode)
                        {
                            int l1 = rows[r1]._nodeLevel;
                            if (l1 <= 0) break;
                            if (l1 < maxLevel && l1 <= level + 1)
                            {
                                if (!hasNode || l1 <= level)
                                {
                                    int parity = this._indent % 2 != 0 ? 1 : 0;
                                    int x1 = g._rightToLeft
                                        ? rc.Right + parity + l1 * indn - indn / 2
                                        : rc.X - parity + l1 * indn - indn / 2;

                                    if (x1 < rc.X || x1 > rc.Right)
                                        break;

                                    _DrawTreeLine(dc, rc, x1, rc.Y, 1, rc.Height, colorMode);
                                    maxLevel = l1;
                                }
                            }
                        }
                    }
                }
            }

            // draw outline symbol
            if (canExpand  && HasStyle(TreeStyleFlags.Symbols))
            {
                Image im = GetNodeIcon(r);
                if (im != null)
                    GraphicUtility.DrawImageUsingColorMode(dc, smb, im, colorMode, null);
            }
        }


		/// <summary>
		/// Draw a line in an absolute position.
		/// </summary>
		/// <param name="dc">Graphic object to draw on.</param>
		/// <param name="draw">Rectangle in absolute position where should we draw.</param>
		/// <param name="x">Absolute position where to draw a vertical line.</param>
		/// <param name="y">Absolute position where to draw a horizonatl line.</param>
		/// <param name="w">Lline width.</param>
		/// <param name="h">Line height.</param>
		private void _DrawTreeLine(Graphics dc, Rectangle draw, int x, int y, int w, int h, DrawColorMode colorMode = DrawColorMode.Color)
		{
			// Right-to-left callers pass negative widths. Flip to a positive span ending at x: x
			// 120 and w -13 become x 107 and w 13.
			if (w < 0)
			{
				w = -w;
				x -= w; // should draw leftward
			}
			// get valid range
			Rectangle rc = new Rectangle(x, y, w, h);
			// Lines never paint outside the cell; a span entirely outside leaves an empty
			// rectangle and nothing is drawn.
			rc.Intersect(draw);
			if (colorMode == DrawColorMode.Grayscale)
			{
				// A grayscale copy of the brush is created for each line and disposed right after
				// use.
				using (Brush b = CellImageHelper.ToGrayscaleBrush(LineBrush))
					dc.FillRectangle(b, rc);
			}
			else
				dc.FillRectangle(LineBrush, rc);
		}

		#endregion

		#region ** tree navigation

		/// <summary>
		/// Modifies row depending if search should collapse or expand node.
		/// </summary>
		/// <param name="r">Row index.</param>
		/// <param name="dir">Direction.</param>
		/// <returns>Modified row index.</returns>
		internal int MoveCursor(int r, MoveCursorEnum dir)
		{
			// if outline is off, keep highlighting here
			if (Grid._IsBoundColumn(Column) || !HasStyle(TreeStyleFlags.Symbols))
				return r;

			// Non-node rows never change the cursor movement.
			if (!Grid._rows[r].IsNode)
				return r;

			Node nd = Grid._rows[r].Node;
			if (nd.Level < 0)
				return r;

			// handling double-click on cell containing Tree node
			// or when key arrow is pressed in cell containing Tree node
			// key arrows:
			// left: collapse Node if its expanded
			// right: expand Node if its collapsed
			// if collapse or expand was performed then measure new r
			// and don't perform default measuring (jump to the right row).
            if (dir == MoveCursorEnum.CellLeft)
            {
                // make sure node is collapsed
                if (!nd.Collapsed)
                {
                    // collapse current node
                    nd.Collapsed = true;
                    if (nd.Collapsed)
                        // exit if collapse operation was cancelled, e.g.
                        // a custom measure was used to prevent it.
                        return r;
                }

                // move to parent node
                nd = nd.GetNode(NodeTypeEnum.Parent);
                // The cursor moves to the parent only when its row is visible; otherwise it stays.
                if (nd != null && nd.Row.IsVisible)
				    r = nd.Row.Index;
                return r;
            }
            else if (dir == MoveCursorEnum.CellRight)
            {
                // make sure node is expanded
                if (nd.Collapsed)
                {
                    // expand current nd
                    nd.Collapsed = false;
                    if (!nd.Collapsed)
                        // exit if expand operation was cancelled, e.g.
                        // a custom measure was used to prevent it.
                        return r;
                }

                // move to first visible child
                nd = nd.GetNode(NodeTypeEnum.FirstVisibleChild);
                if (nd != null && nd.Row.IsVisible)
                    r = nd.Row.Index;
                return r;
            }
        
            return r;
		}
		#endregion
	}
}

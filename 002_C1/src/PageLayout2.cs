/*
 * Turns the render fragments of one exported page into a tree of layout nodes and then reshapes
 * that tree into nested grids of cells. Build creates the root from the page's content area and
 * adds each fragment recursively, inserting zero-size Gap markers around layout breaks. It then
 * runs fixed passes over the tree in order: shapes absorb the siblings they contain, overlapping
 * siblings are wrapped in groups, redundant single-child levels are removed, horizontal bands are
 * split into one-row column grids, matching adjacent grids are joined, vertical lists are stacked,
 * and any remaining multi-child node is gridded by its edges. Most passes rewrite child bounds to
 * be relative to their new container. Several nested types reuse inherited member names with other
 * meanings, so the static type used at each access decides which member is reached.
 */
using System;
using System.Collections.Generic;

using C1.Document;
using C1.Document.Export;
using C1.Interop;

internal class PageLayout2
{
    /// <summary>
    /// Classifies a node so each pass can decide whether to descend into it, skip it or rebuild it.
    /// </summary>
    internal enum CellKind
    {
        Grid,
        Span,
        Paragraph,
        Content,
        Leaf,
        /// <summary>
        /// Assigned from a render object's integer tag, as is SectionBox below.
        /// </summary>
        AreaBox,
        SectionBox,
        /// <summary>
        /// Wrapper created when sibling bounds overlap; several passes skip these nodes entirely.
        /// </summary>
        Group,
        /// <summary>
        /// Zero-size marker added where a render object has a layout break before or after it.
        /// </summary>
        Gap
    }

    /// <summary>
    /// Integer values of render object tags; KindFromTag acts only on Area and Section, which are 3
    /// and 4 given None starts at 0.
    /// </summary>
    internal enum TagKind
    {
        Invalid = -1,
        None,
        Single,
        Double,
        Area,
        Section,
        Triple,
        Quad,
        Five,
        Six,
        Seven,
        Eight,
        Nine,
        Ten
    }

    /// <summary>
    /// Result of measuring a band or column: how many consecutive sorted nodes it holds and its
    /// extent measured from a given start offset.
    /// </summary>
    internal struct SpanInfo
    {
        public int Count;
        public double Size;
    }

    /// <summary>
    /// One node of the layout tree; a node's Bounds start in page coordinates and are moved into
    /// the parent's frame by later passes.
    /// </summary>
    internal class LayoutNode
    {
        private RenderObject render;

        private RenderFragment fragment;

        private Rect bounds;

        private CellKind kind;

        private Style style;

        /// <summary>
        /// Set by StackRows when the children form a single non-overlapping vertical sequence;
        /// BuildGrids leaves such nodes ungridded.
        /// </summary>
        private bool isStacked;

        private LayoutNode parent;

        private List<LayoutNode> children;

        /// <summary>
        /// Default node is an empty Leaf; it is used for the root-level containers, grid cells and
        /// the temporary column holders in AlignColumns.
        /// </summary>
        public LayoutNode()
        {
            Kind = CellKind.Leaf;
            Children = new List<LayoutNode>();
            Parent = null;
            IsStacked = false;
        }

        public LayoutNode(CellKind kind, Rect bounds, LayoutNode parent, RenderObject render = null)
        {
            Kind = kind;
            Bounds = bounds;
            Parent = parent;
            Render = render;
            Children = new List<LayoutNode>();
        }

        /// <summary>
        /// Takes bounds and render object from the fragment and picks a kind from the render
        /// object's runtime type; the first matching test wins, so a type listed earlier takes
        /// precedence over any base type listed later.
        /// </summary>
        public LayoutNode(RenderFragment fragment)
            : this()
        {
            RenderObject renderObject = fragment.RenderObject;
            Bounds = fragment.Bounds;
            Render = renderObject;
            Fragment = fragment;
            CellKind type = CellKind.Leaf;
            if (renderObject is RenderArea)
            {
                type = KindFromTag((renderObject as RenderArea).Tag);
            }
            else if (renderObject is RenderSection)
            {
                type = KindFromTag(renderObject.Tag);
            }
            else if (renderObject is RenderImage)
            {
                type = CellKind.Content;
            }
            else if (renderObject is RenderParagraph)
            {
                type = CellKind.Paragraph;
            }
            else if (renderObject is RenderRtf)
            {
                type = CellKind.Content;
            }
            else if (renderObject is RenderTextBase)
            {
                type = CellKind.Content;
            }
            else if (renderObject is RenderShape)
            {
                type = CellKind.Content;
            }
            else if (renderObject is RenderBarCode)
            {
                type = CellKind.Content;
            }
            else
            {
                type = CellKind.Leaf;
            }
            Kind = type;
        }

        /// <summary>
        /// Non-integer or null tags give Leaf; an integer 3 gives AreaBox, 4 gives SectionBox and
        /// any other integer gives Leaf.
        /// </summary>
        private CellKind KindFromTag(object taItem)
        {
            if (taItem != null && taItem is int)
            {
                TagKind taTag = (TagKind)((int)taItem);
                if (taTag == TagKind.Area)
                {
                    return CellKind.AreaBox;
                }
                if (taTag == TagKind.Section)
                {
                    return CellKind.SectionBox;
                }
            }
            return CellKind.Leaf;
        }

        public RenderObject Render
        {
            get
            {
                return render;
            }
            set
            {
                render = value;
            }
        }

        public RenderFragment Fragment
        {
            get
            {
                return fragment;
            }
            set
            {
                fragment = value;
            }
        }

        public Rect Bounds
        {
            get
            {
                return bounds;
            }
            set
            {
                bounds = value;
            }
        }

        public CellKind Kind
        {
            get
            {
                return kind;
            }
            set
            {
                kind = value;
            }
        }

        public Style Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }

        public bool IsStacked
        {
            get
            {
                return isStacked;
            }
            set
            {
                isStacked = value;
            }
        }

        public LayoutNode Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }

        public List<LayoutNode> Children
        {
            get
            {
                return children;
            }
            set
            {
                children = value;
            }
        }

        //检验 cell 是否有交叉的情况, debug用.
        public virtual bool HasOverlap()
        {
            bool flag = false;
            for (int i = 0; i < Children.Count && !flag; i++)
            {
                Rect bounds = Children[i].Bounds;
                for (int j = i + 1; j < Children.Count && !flag; j++)
                {
                    flag = bounds.IntersectsWith(Children[j].Bounds);
                }
            }
            return flag;
        }

        /// <summary>
        /// Two nodes match when kind and style are equal by the != operator, so two nodes of one
        /// kind that both lack a style match.
        /// </summary>
        public bool SameKindAs(LayoutNode other)
        {
            if (Kind != other.Kind)
            {
                return false;
            }
            if (Style != other.Style)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Grid cell whose hiding members store spans: Render is the column span, Fragment the row
    /// span. Code that holds the cell as a LayoutNode reaches the inherited render and fragment
    /// members instead.
    /// </summary>
    internal class SpanCell : LayoutNode
    {
        private int columnSpan;

        private int rowSpan;

        public SpanCell(int columnSpan = 1, int rowSpan = 1)
        {
            Kind = CellKind.Span;
            Render = columnSpan;
            Fragment = rowSpan;
        }

        public new int Render
        {
            get
            {
                return columnSpan;
            }
            set
            {
                columnSpan = value;
            }
        }

        public new int Fragment
        {
            get
            {
                return rowSpan;
            }
            set
            {
                rowSpan = value;
            }
        }

        /// <summary>
        /// True whenever either span differs from 1, which includes the zero and negative
        /// back-offsets GridBuilder writes into covered cells.
        /// </summary>
        public new bool Bounds
        {
            get
            {
                if (Render != 1)
                {
                    return true;
                }
                return Fragment != 1;
            }
        }
    }

    /// <summary>
    /// Grid whose Children are rows × columns SpanCells in row-major order. Its hiding members mean
    /// Render is the from-columns flag, Fragment the column count, Bounds the row count, Kind the
    /// column widths, Style the row heights and IsStacked the row styles.
    /// </summary>
    internal class LayoutGrid : LayoutNode
    {
        private bool fromColumns;

        private int columnCount;

        private int rowCount;

        private double[] columnWidths;

        private double[] rowHeights;

        private Style[] rowStyles;

        public LayoutGrid(int rows, int columns, bool fromColumns = false)
        {
            // base.Kind is required here because Kind in this class names the column width array.
            base.Kind = CellKind.Grid;
            Bounds = rows;
            Fragment = columns;
            // Cell at row r and column c sits at index r * columns + c; GridBuilder and Append
            // rely on this order.
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < columns; j++)
                {
                    SpanCell cell = new SpanCell();
                    cell.Parent = this;
                    Children.Add(cell);
                }
            }
            Kind = new double[columns];
            Style = new double[rows];
            IsStacked = new Style[rows];
            Render = fromColumns;
        }

        public new bool Render
        {
            get
            {
                return fromColumns;
            }
            private set
            {
                fromColumns = value;
            }
        }

        public new int Fragment
        {
            get
            {
                return columnCount;
            }
            internal set
            {
                columnCount = value;
            }
        }

        public new int Bounds
        {
            get
            {
                return rowCount;
            }
            internal set
            {
                rowCount = value;
            }
        }

        public new double[] Kind
        {
            get
            {
                return columnWidths;
            }
            internal set
            {
                columnWidths = value;
            }
        }

        public new double[] Style
        {
            get
            {
                return rowHeights;
            }
            internal set
            {
                rowHeights = value;
            }
        }

        public new Style[] IsStacked
        {
            get
            {
                return rowStyles;
            }
            internal set
            {
                rowStyles = value;
            }
        }

        /// <summary>
        /// Two grids can be joined only if they share a parent and their column counts and every
        /// column width are exactly equal; row counts may differ.
        /// </summary>
        public static bool AreCompatible(LayoutGrid first, LayoutGrid second)
        {
            if (first == null || second == null)
            {
                return false;
            }
            if (first.Fragment != second.Fragment || first.Parent != second.Parent)
            {
                return false;
            }
            for (int i = 0; i < first.Fragment; i++)
            {
                if (first.Kind[i] != second.Kind[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Appends the other grid's rows below this one's. Its cells follow this grid's cells, so
        /// row-major indexing continues; for example 2 rows plus 3 rows gives 5 rows, with the
        /// other's heights copied from index 2.
        /// </summary>
        public bool Append(LayoutGrid other)
        {
            if (!AreCompatible(this, other))
            {
                return false;
            }
            int oldRows = Bounds;
            Bounds += other.Bounds;
            double[] heights = new double[Bounds];
            Style[] styles = new Style[Bounds];
            // The moved cells are reparented before being added so they do not keep pointing at
            // the grid being discarded.
            for (int i = 0; i < other.Children.Count; i++)
            {
                other.Children[i].Parent = this;
            }
            Children.AddRange(other.Children);
            Style.CopyTo(heights, 0);
            other.Style.CopyTo(heights, oldRows);
            IsStacked.CopyTo(styles, 0);
            other.IsStacked.CopyTo(styles, oldRows);
            Style = heights;
            IsStacked = styles;
            // Grows only the height of the inherited rectangle so its bottom matches the other
            // grid's bottom; if this bottom is 100 and the other's is 160, the height grows by 60.
            base.Bounds = PageLayout2.InflateRect(base.Bounds, 0.0, ((LayoutNode)other).Bounds.Bottom - base.Bounds.Bottom);
            return true;
        }
    }

    /// <summary>
    /// Builds a LayoutGrid from a list of nodes by taking every distinct left/right and top/bottom
    /// edge as column and row boundaries, then placing each node in the cell range its edges cover.
    /// </summary>
    internal class GridBuilder
    {
        private int[] rowEdges;

        private int[] columnEdges;

        private EdgeComparer comparer;

        private LayoutGrid grid;

        /// <summary>
        /// Edges are truncated to integers; a zero-height or zero-width node is widened to one unit
        /// so it still owns a row and column of its own.
        /// </summary>
        private GridBuilder(List<LayoutNode> nodes, int tolerance)
        {
            this.comparer = new EdgeComparer(tolerance);
            List<int> rows = new List<int>();
            List<int> columns = new List<int>();
            for (int i = 0; i < nodes.Count; i++)
            {
                int left = (int)nodes[i].Bounds.Left;
                int right = (int)nodes[i].Bounds.Right;
                int top = (int)nodes[i].Bounds.Top;
                int bottom = (int)nodes[i].Bounds.Bottom;
                if (top == bottom)
                {
                    bottom++;
                }
                if (left == right)
                {
                    right++;
                }
                AddEdge(rows, top);
                AddEdge(rows, bottom);
                AddEdge(columns, left);
                AddEdge(columns, right);
            }
            rowEdges = rows.ToArray();
            this.columnEdges = columns.ToArray();
            // N distinct edges give N - 1 rows or columns; row heights and column widths are the
            // gaps between consecutive edges.
            int rowCount = RowEdges.Length - 1;
            int columnCount = ColumnEdges.Length - 1;
            LayoutGrid layoutGrid = new LayoutGrid(rowCount, columnCount);
            for (int row = 0; row < rowCount; row++)
            {
                layoutGrid.Style[row] = RowEdges[row + 1] - RowEdges[row];
            }
            for (int column = 0; column < columnCount; column++)
            {
                layoutGrid.Kind[column] = ColumnEdges[column + 1] - ColumnEdges[column];
            }
            for (int row = 0; row < rowCount; row++)
            {
                for (int column = 0; column < columnCount; column++)
                {
                    // Cell rectangles are in grid coordinates, measured from the first edge.
                    layoutGrid.Children[row * columnCount + column].Bounds = new Rect(this.columnEdges[column] - this.columnEdges[0], rowEdges[row] - rowEdges[0], layoutGrid.Kind[column], layoutGrid.Style[row]);
                }
            }
            (layoutGrid as LayoutNode).Bounds = new Rect(this.columnEdges[0], rowEdges[0], this.columnEdges[this.columnEdges.Length - 1] - this.columnEdges[0], rowEdges[rowEdges.Length - 1] - rowEdges[0]);
            // Walks backwards so RemoveAt does not shift nodes not yet placed; the caller's list
            // ends empty, with every node now a child of a span cell.
            for (int n = nodes.Count - 1; n >= 0; n--)
            {
                LayoutNode node = nodes[n];
                // With column edges 0, 50 and 100, a node from 0 to 100 gets first column 0 and
                // last column 1, a span of 2.
                int firstColumn = FirstColumn(node.Bounds);
                int lastColumn = LastColumn(node.Bounds);
                int firstRow = FirstRow(node.Bounds);
                int lastRow = LastRow(node.Bounds);
                // Row-major index of the cell at the node's top-left, which becomes the anchor
                // holding the node.
                int index = firstRow * columnCount + firstColumn;
                SpanCell cell = layoutGrid.Children[index] as SpanCell;
                // Before the cell takes its new span, the cells it already covers are stamped with
                // negative offsets back to their anchor, so -1 in Render means one column left of
                // the anchor. The loop runs over the span the cell takes for this node.
                for (int row = 0; row < lastRow - firstRow + 1; row++)
                {
                    for (int column = 0; column < lastColumn - firstColumn + 1; column++)
                    {
                        SpanCell covered = layoutGrid.Children[index + row * columnCount + column] as SpanCell;
                        covered.Fragment = -row;
                        covered.Render = -column;
                    }
                }
                cell.Render = lastColumn - firstColumn + 1;
                cell.Fragment = lastRow - firstRow + 1;
                cell.Children.Add(nodes[n]);
                nodes[n].Parent = cell;
                // Makes the node relative to its anchor cell by subtracting the grid origin plus
                // the cell's offset inside the grid.
                Offset(nodes[n], -((layoutGrid as LayoutNode).Bounds.Left + (cell as LayoutNode).Bounds.Left), -((layoutGrid as LayoutNode).Bounds.Top + (cell as LayoutNode).Bounds.Top));
                nodes.RemoveAt(n);
            }
            this.grid = layoutGrid;
        }

        /// <summary>
        /// The list passed in is emptied and its nodes are moved into the returned grid.
        /// </summary>
        public static LayoutGrid CreateGrid(List<LayoutNode> nodes, int tolerance)
        {
            GridBuilder builder = new GridBuilder(nodes, tolerance);
            return builder.Grid;
        }

        public LayoutGrid Grid
        {
            get
            {
                return grid;
            }
        }

        public int[] RowEdges
        {
            get
            {
                return rowEdges;
            }
            set
            {
                rowEdges = value;
            }
        }

        public int[] ColumnEdges
        {
            get
            {
                return columnEdges;
            }
            set
            {
                columnEdges = value;
            }
        }

        /// <summary>
        /// Inserts at the sorted position only if no existing edge compares equal; with tolerance 2
        /// and edge 10 already present, adding 11 gives a difference of 1 and is skipped.
        /// BuildGrids passes tolerance 0, so only exact duplicates are dropped.
        /// </summary>
        private void AddEdge(List<int> edges, int value)
        {
            int index = edges.BinarySearch(value, comparer);
            if (index < 0)
            {
                edges.Insert(~index, value);
            }
        }

        /// <summary>
        /// Returns the index of an exact edge or of the nearest edge below; with edges 0, 50 and
        /// 100, the value 70 gives index 1. This search uses the default comparison, not the
        /// tolerance.
        /// </summary>
        private static int FindIndex(int[] edges, int value)
        {
            int index = Array.BinarySearch(edges, value);
            if (index < 0)
            {
                index = ~index - 1;
            }
            return index;
        }

        private int FirstColumn(Rect rect)
        {
            return FindIndex(this.columnEdges, (int)rect.Left);
        }

        /// <summary>
        /// A right side lying exactly on an edge belongs to the column ending there, so the index
        /// steps back one; a zero-width node keeps the column that starts at its left edge.
        /// </summary>
        private int LastColumn(Rect rect)
        {
            int index = FindIndex(this.columnEdges, (int)rect.Right);
            if (this.columnEdges[index] == (int)rect.Right && (int)rect.Right != (int)rect.Left)
            {
                index--;
            }
            return index;
        }

        private int FirstRow(Rect rect)
        {
            return FindIndex(rowEdges, (int)rect.Top);
        }

        /// <summary>
        /// Same rule as LastColumn applied to rows: a bottom on an edge ends in the row above that
        /// edge.
        /// </summary>
        private int LastRow(Rect rect)
        {
            int index = FindIndex(rowEdges, (int)rect.Bottom);
            if (rowEdges[index] == (int)rect.Bottom && (int)rect.Bottom != (int)rect.Top)
            {
                index--;
            }
            return index;
        }

        /// <summary>
        /// Treats two edges as equal when they differ by no more than the tolerance, which AddEdge
        /// uses to merge nearby edges.
        /// </summary>
        private class EdgeComparer : IComparer<int>
        {
            private int tolerance;

            public EdgeComparer(int tolerance = 0)
            {
                this.tolerance = tolerance;
            }

            public int Compare(int x, int y)
            {
                int difference = x - y;
                if (Math.Abs(difference) <= tolerance)
                {
                    return 0;
                }
                return difference;
            }
        }
    }

    /// <summary>
    /// Orders nodes by left edge, with nulls first.
    /// </summary>
    private class LeftComparer : IComparer<LayoutNode>
    {
        public int Compare(LayoutNode x, LayoutNode y)
        {
            if (x == y)
            {
                return 0;
            }
            if (x == null)
            {
                return -1;
            }
            if (y == null)
            {
                return 1;
            }
            return x.Bounds.Left.CompareTo(y.Bounds.Left);
        }
    }

    /// <summary>
    /// Orders by top edge; on a tie a zero-height node such as a Gap marker goes first, so a gap at
    /// top 100 sorts before a paragraph also at top 100.
    /// </summary>
    private class TopComparer : IComparer<LayoutNode>
    {
        public int Compare(LayoutNode x, LayoutNode y)
        {
            if (x == y)
            {
                return 0;
            }
            if (x == null)
            {
                return -1;
            }
            if (y == null)
            {
                return 1;
            }
            int result = x.Bounds.Top.CompareTo(y.Bounds.Top);
            if (result == 0)
            {
                if (x.Bounds.Height == 0.0)
                {
                    result = -1;
                }
                else if (y.Bounds.Height == 0.0)
                {
                    result = 1;
                }
            }
            return result;
        }
    }

    private LayoutNode root;

    private TopComparer topComparer;

    private LeftComparer leftComparer;

    public LayoutNode Root
    {
        get
        {
            return root;
        }
    }

    /// <summary>
    /// Root bounds are the page's content area, the page size less its margins; for a 600-wide page
    /// with 50 margins on each side the width is 500. Without page settings the root gets a default
    /// rectangle.
    /// </summary>
    private PageLayout2(ExportFilter filter)
    {
        C1PageSettings pageSettings = filter.PageSettings;
        Rect bounds;
        if (pageSettings == null)
        {
            bounds = default(Rect);

        }
        else
        {
            //content区域
            bounds = new Rect(pageSettings.LeftMargin.Value, pageSettings.TopMargin.Value, pageSettings.Width.Value - pageSettings.RightMargin.Value - pageSettings.LeftMargin.Value, pageSettings.Height.Value - pageSettings.BottomMargin.Value - pageSettings.TopMargin.Value);  
        }
            

        root = new LayoutNode(CellKind.Leaf, bounds, null);
        topComparer = new TopComparer();
        leftComparer = new LeftComparer();
    }

    /// <summary>
    /// Runs the passes in a fixed order, each recursively from the root. Grids produced by
    /// AlignColumns exist before MergeAdjacent joins neighbours and before BuildGrids skips grid
    /// nodes.
    /// </summary>
    internal static PageLayout2 Build(ExportFilter filter, C1Page page)
    {
        PageLayout2 layout = new PageLayout2(filter);
        foreach (RenderFragment fragment in page.Fragments)
        {
            layout.AddFragment(fragment, layout.Root);
        }
        layout.AbsorbShapes(layout.Root);
        layout.MergeOverlapping(layout.Root);
        layout.Collapse(layout.Root);
        layout.AlignColumns(layout.Root);
        layout.MergeAdjacent(layout.Root);
        layout.StackRows(layout.Root);
        layout.BuildGrids(layout.Root);
        return layout;
    }

    /// <summary>
    /// Adds the fragment's node under the parent, then its child fragments under that node,
    /// recursively.
    /// </summary>
    public void AddFragment(RenderFragment fragment, LayoutNode parent)
    {
        RenderObject renderObject = fragment.RenderObject;

        //不知道进来会不会overlap，所以插入两个空的，用来做不知道结果的判断。
        if (HasBreakBefore(renderObject) && parent != null && parent.Children.Count > 0)
        {
            // The gap marker sits at the fragment's top-left with zero size, and is added only
            // when the parent already has children.
            LayoutNode cell = new LayoutNode(CellKind.Gap, new Rect(fragment.Bounds.Left, fragment.Bounds.Top, 0, 0), parent);
            parent.Children.Add(cell);
        }

        LayoutNode node = new LayoutNode(fragment);
        // An empty fragment is dropped together with all its child fragments, and no after-break
        // gap is added for it, though a before-break gap may already be in place.
        if (node.Bounds.IsEmpty)
        {
            return; // 过滤掉未知的coverArea bounds - Bounds.
        }
        node.Parent = parent;
        if (parent != null)
        {
            parent.Children.Add(node);
        }
        if (fragment.ChildFragments != null)
        {
            foreach (RenderFragment childFragment in fragment.ChildFragments)
            {
                this.AddFragment(childFragment, node);
            }
        }
        // The after-break gap sits at the fragment's bottom-left, so TopComparer places it after
        // the fragment.
        if (HasBreakAfter(renderObject) && parent != null)
        {
            LayoutNode cell = new LayoutNode(CellKind.Gap, new Rect(fragment.Bounds.Left, fragment.Bounds.Bottom, 0, 0), parent);
            parent.Children.Add(cell);
        }
    }

    /// <summary>
    /// Works bottom-up. A node is removed when it and its parent are both single-child leaves and
    /// it has a render object without background; its only child takes its place.
    /// </summary>
    public void Collapse(LayoutNode node)
    {
        for (int i = 0; i < node.Children.Count; i++)
        {
            this.Collapse(node.Children[i]);
        }
        if (this.CanCollapse(node))
        {
            LayoutNode parent = node.Parent;
            // Clearing is enough because CanCollapse has confirmed the parent had this node as its
            // only child.
            parent.Children.Clear();
            LayoutNode cell = node.Children[0];
            parent.Children.Add(cell);
            cell.Parent = parent;
            // Adds the removed node's origin to the child so the child's position stays the same
            // relative to the parent.
            if (node.Bounds.Top != 0.0 || node.Bounds.Left != 0.0)
            {
                Offset(cell, node.Bounds.Left, node.Bounds.Top);
            }
        }
    }

    /// <summary>
    /// Adds before removing so the child is never out of both lists; a target without a parent
    /// inherits the child's former parent.
    /// </summary>
    private void MoveChild(LayoutNode source, int index, LayoutNode target)
    {
        LayoutNode cell = source.Children[index];
        if (target.Parent == null)
        {
            target.Parent = cell.Parent;
        }
        cell.Parent = target;
        target.Children.Add(cell);
        source.Children.RemoveAt(index);
    }

    /// <summary>
    /// Shrinks each rectangle by up to 2 units, one per side, so rectangles that merely touch are
    /// not grouped; 0,0,100,20 becomes 1,1,98,18.
    /// </summary>
    private bool TryGroupOverlapping(LayoutNode node, int first, int second)
    {
        Rect rect = node.Children[first].Bounds;
        Rect rect2 = node.Children[second].Bounds;
        double insetX = Math.Min(rect.Width, 2.0);
        double insetY = Math.Min(rect.Height, 2.0);
        rect = OffsetRect(rect, insetX / 2.0, insetY / 2.0);
        rect = InflateRect(rect, 0.0 - insetX, 0.0 - insetY);
        insetX = Math.Min(rect2.Width, 2.0);
        insetY = Math.Min(rect2.Height, 2.0);
        rect2 = OffsetRect(rect2, insetX / 2.0, insetY / 2.0);
        rect2 = InflateRect(rect2, 0.0 - insetX, 0.0 - insetY);
        // A rectangle left empty after shrinking, such as a zero-width one, never groups.
        if (!rect.IntersectsWith(rect2) || rect.IsEmpty || rect2.IsEmpty)
        {
            return false;
        }
        // Swaps the indices with XOR so first is the lower one; the group stays at that index and
        // removing the higher index does not shift it.
        if (first > second)
        {
            first ^= second;
            second ^= first;
            first ^= second;
        }
        LayoutNode cell = node.Children[first];
        // A plain node is wrapped in a new Group that takes its place in the list; an existing
        // group is grown instead.
        if (cell.Kind != CellKind.Group)
        {
            LayoutNode group = new LayoutNode(CellKind.Group, cell.Bounds, cell.Parent);
            group.Children.Add(cell);
            cell.Parent = group;
            node.Children[first] = group;
            cell = group;
        }
        cell.Bounds = UnionRect(cell.Bounds, node.Children[second].Bounds);
        // A second group is emptied into the first and then removed, so groups never nest through
        // merging.
        if (node.Children[second].Kind == CellKind.Group)
        {
            LayoutNode other = node.Children[second];
            while (other.Children.Count > 0)
            {
                MoveChild(other, 0, cell);
            }
            node.Children.RemoveAt(second);
        }
        else
        {
            MoveChild(node, second, cell);
        }
        return true;
    }

    /// <summary>
    /// Bottom-up: children are merged first, then every pair of this node's children is tested for
    /// overlap.
    /// </summary>
    public void MergeOverlapping(LayoutNode node)
    {
        for (int i = 0; i < node.Children.Count; i++)
        {
            MergeOverlapping(node.Children[i]);
        }
        for (int j = 0; j < node.Children.Count; j++)
        {
            int merged = -1;
            for (int k = j + 1; k < node.Children.Count; k++)
            {
                // After a merge the scan restarts from index 0, because the grown group may now
                // overlap children already passed.
                if (j != k && merged != k && TryGroupOverlapping(node, j, k) && k != 0)
                {
                    merged = k;
                    k = -1;
                }
            }
        }
        // Group members keep page-relative bounds while merging; only after all merges are they
        // moved into the group's frame.
        for (int l = 0; l < node.Children.Count; l++)
        {
            if (node.Children[l].Kind == CellKind.Group)
            {
                LayoutNode cell = node.Children[l];
                for (int m = 0; m < cell.Children.Count; m++)
                {
                    Offset(cell.Children[m], -cell.Bounds.Left, -cell.Bounds.Top);
                }
            }
        }
    }

    internal static void OffsetNegative(LayoutNode node, Point point)
    {
        node.Bounds = OffsetRect(node.Bounds, -point.X, -point.Y);
    }

    internal static void Offset(LayoutNode node, double dx, double dy)
    {
        node.Bounds = OffsetRect(node.Bounds, dx, dy);
    }

    internal static Rect OffsetRect(Rect rect, double dx, double dy)
    {
        rect.Offset(dx, dy);
        return rect;
    }

    /// <summary>
    /// Passes only the last two arguments of Inflate; callers use it to change width and height by
    /// dx and dy while left and top stay fixed.
    /// </summary>
    internal static Rect InflateRect(Rect rect, double dx, double dy)
    {
        rect.Inflate(0.0, 0.0, dx, dy);
        return rect;
    }

    internal static Rect UnionRect(Rect first, Rect second)
    {
        first = Rect.Union(first, second);
        return first;
    }

    /// <summary>
    /// Any sibling lying wholly inside a shape fragment's bounds is moved into the shape and made
    /// relative to the shape's origin.
    /// </summary>
    public void AbsorbShapes(LayoutNode node)
    {
        for (int i = 0; i < node.Children.Count; i++)
        {
            LayoutNode cell = node.Children[i];
            if (cell.Fragment is RenderShapeFragment)
            {
                List<int> list = new List<int>();
                for (int j = 0; j < node.Children.Count; j++)
                {
                    if (i != j)
                    {
                        if (cell.Bounds.Contains(node.Children[j].Bounds))
                        {
                            list.Add(j);
                        }
                    }
                }
                // Moves from the highest collected index down so each removal leaves the lower
                // indices valid.
                for (int n = list.Count - 1; n >= 0; n--)
                {
                    Offset(node.Children[list[n]], -cell.Bounds.Left, -cell.Bounds.Top);
                    MoveChild(node, list[n], cell);
                }
                // A shape with no background that absorbed something loses its render object and
                // fragment, leaving a plain container.
                if (list.Count > 0 && cell.Render != null && !HasBackground(cell.Render.Style))
                {
                    cell.Fragment = null;
                    cell.Render = null;
                }
            }
        }
        // Recursion runs after absorbing, so the moved nodes are visited under their new parent.
        for (int k = 0; k < node.Children.Count; k++)
        {
            AbsorbShapes(node.Children[k]);
        }
    }

    /// <summary>
    /// Layout and page breaks both count; before-and-after values match here and in HasBreakAfter.
    /// </summary>
    private static bool HasBreakBefore(RenderObject renderObject)
    {
        if (renderObject == null)
        {
            return false;
        }
        switch (renderObject.LayoutBreak)
        {
            default:
                return false;
            case LayoutBreak.Before:
            case LayoutBreak.BeforeAndAfter:
            case LayoutBreak.PageBefore:
            case LayoutBreak.PageBeforeAndAfter:
                return true;
        }
    }

    private static bool HasBreakAfter(RenderObject renderObject)
    {
        if (renderObject == null)
        {
            return false;
        }
        switch (renderObject.LayoutBreak)
        {
            default:
                return false;
            case LayoutBreak.After:
            case LayoutBreak.BeforeAndAfter:
            case LayoutBreak.PageAfter:
            case LayoutBreak.PageBeforeAndAfter:
                return true;
        }
    }

    /// <summary>
    /// A null style counts as having a background, so an unstyled node is never collapsed or
    /// stripped of its render object.
    /// </summary>
    private bool HasBackground(Style style)
    {
        if (style == null)
        {
            return true;
        }
        return style.BackColor.A != 0 || style.Brush != null;
    }

    private bool IsSingleChildLeaf(LayoutNode node)
    {
        if (node != null && node.Kind == CellKind.Leaf && node.Children.Count == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The root has no parent, so it can never be removed.
    /// </summary>
    private bool CanCollapse(LayoutNode node)
    {
        LayoutNode parent = node.Parent;
        if (IsSingleChildLeaf(parent) && IsSingleChildLeaf(node) && node.Render != null && !HasBackground(node.Render.Style))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Walks backwards so a run of compatible grids folds down into the first; with grids A, B and
    /// C, C joins B and then B joins A.
    /// </summary>
    public void MergeAdjacent(LayoutNode node)
    {
        List<LayoutNode> children = node.Children;
        for (int n = children.Count - 1; n > 0; n--)
        {
            if (children[n].Kind == CellKind.Grid && children[n - 1].Kind == CellKind.Grid && (children[n - 1] as LayoutGrid).Append(children[n] as LayoutGrid))
            {
                children.RemoveAt(n);
            }
        }
        for (int i = 0; i < children.Count; i++)
        {
            MergeAdjacent(children[i]);
        }
    }

    /// <summary>
    /// Splits each horizontal band of overlapping children into a one-row grid of columns. Group
    /// and grid nodes and their subtrees are left alone; other children are processed before this
    /// node.
    /// </summary>
    public void AlignColumns(LayoutNode node)
    {
        if (node.Kind == CellKind.Group || node.Kind == CellKind.Grid)
        {
            return;
        }
        for (int i = 0; i < node.Children.Count; i++)
        {
            AlignColumns(node.Children[i]);
        }
        if (node.Children.Count < 2)
        {
            return;
        }
        // Sorting by top lets MeasureRow take each band as a run of consecutive children.
        node.Children.Sort(topComparer);
        double top = 0.0;
        for (int j = 0; j < node.Children.Count; j++)
        {
            // With children spanning 0–30, 10–40 and 50–70 vertically and top 0, the first band
            // holds two children with size 40; top becomes 40, and the third child alone measures
            // 30, moving top to 70.
            SpanInfo row = MeasureRow(node.Children, j, top);
            if (row.Count <= 1)
            {
                top += row.Size;
                continue;
            }
            bool creatRoot = false;
            // A band holding every child takes the full node height, and the node's own style is
            // moved onto the grid below.
            if (row.Count == node.Children.Count)
            {
                creatRoot = true;
                row.Size = node.Bounds.Height;
            }
            List<LayoutNode> list = new List<LayoutNode>();
            for (int k = 0; k < row.Count; k++)
            {
                list.Add(node.Children[j + k]);
            }
            double offset_y = top;
            node.Children.RemoveRange(j, row.Count);
            list.Sort(leftComparer);
            double _left = list[0].Bounds.Left;
            double width = list[list.Count - 1].Bounds.Right - _left;
            List<LayoutNode> columns = new List<LayoutNode>();
            List<double> widths = new List<double>();
            double columnLeft = _left;
            // Each pass takes the first column of what is left; the taken nodes are removed and
            // the index steps back so the next pass starts at 0 again.
            for (int l = 0; l < list.Count; l++)
            {
                SpanInfo column = MeasureColumn(list, l, columnLeft);
                widths.Add(column.Size);
                LayoutNode cell = new LayoutNode();
                for (int m = 0; m < column.Count; m++)
                {
                    cell.Children.Add(list[l + m]);
                    // Nodes become relative to their column's left edge and the band's top.
                    Offset(list[l + m], 0.0 - columnLeft, 0.0 - top);
                }
                columnLeft += column.Size;
                list.RemoveRange(l, column.Count);
                l--;
                columns.Add(cell);
            }
            // The temporary column holders are discarded after their nodes are copied into the
            // grid's span cells.
            LayoutGrid grid = new LayoutGrid(1, columns.Count, true);
            (grid as LayoutNode).Bounds = new Rect(_left, offset_y, width, row.Size);
            for (int n = 0; n < columns.Count; n++)
            {
                grid.Children[n].Children.AddRange(columns[n].Children);
            }
            if (creatRoot && node.Parent != null)
            {
                // Looks up the node in its parent's list, so the entry found is this node itself.
                int index = node.Parent.Children.IndexOf(node);
                if (node.Parent.Children[index].Render != null)
                {
                    (grid as LayoutNode).Style = node.Parent.Children[index].Render.Style;
                }
                node.Parent.Children[index].Render = null;
                node.Parent.Children[index].Fragment = null;
            }
            grid.Parent = node;
            node.Children.Insert(j, grid);
            // Style and Kind here are the grid's row height and column width arrays, not the
            // inherited style and kind.
            grid.Style[0] = row.Size;
            double cellLeft = 0.0;
            for (int cellIndex = 0; cellIndex < grid.Children.Count; cellIndex++)
            {
                grid.Kind[cellIndex] = widths[cellIndex];
                // Cells are laid left to right from 0 in grid coordinates, each as tall as the
                // band.
                grid.Children[cellIndex].Bounds = new Rect(cellLeft, 0.0, widths[cellIndex], row.Size);
                cellLeft += widths[cellIndex];
                for (int childIndex = 0; childIndex < grid.Children[cellIndex].Children.Count; childIndex++)
                {
                    grid.Children[cellIndex].Children[childIndex].Parent = grid.Children[cellIndex];
                }
            }
            // Only a column holding several nodes is aligned again, giving nested grids inside
            // that span cell.
            if (grid.Children.Count > 1)
            {
                for (int cellIndex = 0; cellIndex < grid.Children.Count; cellIndex++)
                {
                    if (grid.Children[cellIndex].Children.Count > 1)
                    {
                        AlignColumns(grid.Children[cellIndex]);
                    }
                }
            }
            top += row.Size;
        }
    }

    /// <summary>
    /// Marks a node as stacked when its sorted children never start above the previous child's
    /// bottom, then moves each one up to close vertical gaps. Groups are skipped with their
    /// subtrees; grids are processed only below themselves.
    /// </summary>
    public void StackRows(LayoutNode node)
    {
        if (node.Kind == CellKind.Group)
        {
            return;
        }
        for (int i = 0; i < node.Children.Count; i++)
        {
            StackRows(node.Children[i]);
        }
        if (node.Kind == CellKind.Grid)
        {
            return;
        }
        node.Children.Sort(topComparer);
        node.IsStacked = true;
        for (int j = node.Children.Count - 1; j > 0; j--)
        {
            // Any child starting above the previous bottom means the children overlap vertically,
            // and the node keeps its original layout.
            if (node.Children[j].Bounds.Top < node.Children[j - 1].Bounds.Bottom)
            {
                node.IsStacked = false;
            }
        }
        if (!node.IsStacked)
        {
            return;
        }
        for (int k = 1; k < node.Children.Count; k++)
        {
            Rect previous = node.Children[k - 1].Bounds;
            Rect current = node.Children[k].Bounds;
            if (current.Top >= previous.Bottom)
            {
                // Each child is shifted up to the bottom of the one before it, closing vertical
                // gaps. Walking from the start uses the previous child's shifted bottom.
                Offset(node.Children[k], 0.0, previous.Bottom - current.Top);
            }
            else
            {
                node.IsStacked = false;
            }
        }
    }

    /// <summary>
    /// Gives grids to the multi-child nodes no earlier pass has arranged. GridBuilder empties the
    /// node's child list into span cells, and the grid becomes that node's only child.
    /// </summary>
    public void BuildGrids(LayoutNode node)
    {
        if (node.Kind == CellKind.Group)
        {
            return;
        }
        for (int i = 0; i < node.Children.Count; i++)
        {
            LayoutNode cell = node.Children[i];
            BuildGrids(cell);
            // Grid and group nodes, stacked nodes and nodes with one child or none keep their
            // children as they are.
            if (cell.Kind == CellKind.Grid || cell.Kind == CellKind.Group || cell.IsStacked || cell.Children.Count <= 1)
            {
                continue;
            }
            LayoutGrid item = GridBuilder.CreateGrid(cell.Children, 0);
            cell.Children.Add(item);
        }
    }

    /// <summary>
    /// Nodes must be sorted by left. A column runs while the next node starts before the running
    /// right edge; the width ends halfway into the gap before the next column, or at the running
    /// right edge for the last column. With nodes 0–40, 30–60 and 80–100 from offset 0, the first
    /// column holds two nodes and is 70 wide.
    /// </summary>
    private SpanInfo MeasureColumn(List<LayoutNode> nodes, int start, double offset)
    {
        double right = nodes[start].Bounds.Right;
        int next = start + 1;
        while (next < nodes.Count && nodes[next].Bounds.Left < right)
        {
            if (nodes[next].Bounds.Right > right)
            {
                right = nodes[next].Bounds.Right;
            }
            next++;
        }
        SpanInfo result = default(SpanInfo);
        result.Count = next - start;
        if (next < nodes.Count)
        {
            right = (right + nodes[next].Bounds.Left) / 2.0;
        }
        result.Size = right - offset;
        return result;
    }

    /// <summary>
    /// Nodes must be sorted by top. A band grows while the next node starts more than one unit
    /// above the running bottom, so with bottom 30 a node at 29.5 starts a new band. The size runs
    /// from the offset to the running bottom, with no gap splitting.
    /// </summary>
    private SpanInfo MeasureRow(List<LayoutNode> nodes, int start, double offset)
    {
        double bottom = nodes[start].Bounds.Bottom;
        int next = start + 1;
        while (next < nodes.Count && nodes[next].Bounds.Top < bottom - 1.0)
        {
            if (nodes[next].Bounds.Bottom > bottom)
            {
                bottom = nodes[next].Bounds.Bottom;
            }
            next++;
        }
        SpanInfo result = default(SpanInfo);
        result.Count = next - start;
        result.Size = bottom - offset;
        return result;
    }
}

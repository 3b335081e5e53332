/*
 * Turns the render fragments of one page into a tree of LayoutNode objects, then reshapes that
 * tree into merged groups, one-row grids, general grids and vertical stacks. Build is the only
 * entry point. It creates a builder whose root covers the page area inside the margins, copies the
 * fragment hierarchy in with AddFragment, and then runs seven recursive passes over the whole tree
 * in a fixed order. Each pass rewrites child lists in place, so later passes see the kinds,
 * parents and offsets that earlier ones left. Whenever a pass moves a node under a new container,
 * it shifts the node's bounds by that container's offset with Translate. GridBuilder turns a set
 * of unstacked siblings into a row and column grid with spanning cells.
 */
using C1.Document;
using C1.Document.Export;
using C1.Interop;
using System;
using System.Collections.Generic;

internal class ExportLayoutBuilder
{
    /// <summary>
    /// The Plain node covering the page area inside the margins; every top-level fragment is added
    /// beneath it, and it has no parent or render object.
    /// </summary>
    private LayoutNode root;

    /// <summary>
    /// Shared comparers that AlignRows and StackVertically use to sort sibling lists by top edge
    /// and by left edge.
    /// </summary>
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
    /// Private, so builders come only from Build. The root rectangle is the page size minus the
    /// margins, starting at the left and top margins; for example, a width of 850 with margins of
    /// 50 and 50 gives a root 750 wide at left 50. Without page settings the root gets
    /// default(Rect).
    /// </summary>
    private ExportLayoutBuilder(ExportFilter filter)
    {
        C1PageSettings settings = filter.PageSettings;
        Rect area = ((settings != null) ? new Rect(settings.LeftMargin.Value, settings.TopMargin.Value, settings.Width.Value - settings.RightMargin.Value - settings.LeftMargin.Value, settings.Height.Value - settings.BottomMargin.Value - settings.TopMargin.Value) : default(Rect));
        root = new LayoutNode(NodeKind.Plain, area, null, null);
        topComparer = new TopComparer();
        leftComparer = new LeftComparer();
    }

    /// <summary>
    /// The order of the passes matters: AlignRows must create Grid nodes before MergeAdjacentCells
    /// can join them, and GroupIntoGrids reads the IsStacked flags that StackVertically sets.
    /// </summary>
    internal static ExportLayoutBuilder Build(ExportFilter filter, C1Page page)
    {
        ExportLayoutBuilder builder = new ExportLayoutBuilder(filter);
        foreach (RenderFragment fragment in page.Fragments)
        {
            builder.AddFragment(fragment, builder.Root);
        }
        builder.AbsorbShapes(builder.Root);
        builder.ResolveOverlaps(builder.Root);
        builder.CollapseSingleChildren(builder.Root);
        builder.AlignRows(builder.Root);
        builder.MergeAdjacentCells(builder.Root);
        builder.StackVertically(builder.Root);
        builder.GroupIntoGrids(builder.Root);
        return builder;
    }

    /// <summary>
    /// Copies a fragment and its descendants into the tree under parent, depth first, adding
    /// zero-size BreakMarker nodes where the render object asks for a break. A before-marker is
    /// added only when parent already has children, so a break on the first child produces none. A
    /// fragment whose bounds report IsEmpty is dropped together with its child fragments and its
    /// after-marker, although its before-marker may already be in the list.
    /// </summary>
    public void AddFragment(RenderFragment fragment, LayoutNode parent)
    {
        RenderObject render = fragment.RenderObject;
        if (IsBreakBefore(render) && parent != null && parent.Children.Count > 0)
        {
            // TopComparer later sorts zero-height nodes ahead of others with the same top, which
            // keeps this marker before the fragment it precedes.
            LayoutNode marker = new LayoutNode(NodeKind.BreakMarker, new Rect(fragment.Bounds.Left, fragment.Bounds.Top, 0.0, 0.0), parent);
            parent.Children.Add(marker);
        }
        // The LayoutNode constructor picks the node's kind from the render object's type.
        LayoutNode node = new LayoutNode(fragment);
        if (node.Bounds.IsEmpty)
        {
            return;
        }
        node.Parent = parent;
        if (parent != null)
        {
            parent.Children.Add(node);
        }
        if (fragment.ChildFragments != null)
        {
            foreach (RenderFragment child in fragment.ChildFragments)
            {
                this.AddFragment(child, node);
            }
        }
        if (IsBreakAfter(render) && parent != null)
        {
            // The after-marker sits at the fragment's bottom-left and is appended only after all
            // of the fragment's descendants have been added.
            LayoutNode marker = new LayoutNode(NodeKind.BreakMarker, new Rect(fragment.Bounds.Left, fragment.Bounds.Bottom, 0.0, 0.0), parent);
            parent.Children.Add(marker);
        }
    }

    /// <summary>
    /// Works post-order, so a chain of single-child wrappers folds from the bottom up: for P, N1,
    /// N2, C, N2 is dropped first, and then N1 is dropped once it holds C directly. The parent's
    /// only child, node itself, is replaced by node's only child.
    /// </summary>
    public void CollapseSingleChildren(LayoutNode node)
    {
        for (int i = 0; i < node.Children.Count; i++)
        {
            this.CollapseSingleChildren(node.Children[i]);
        }
        if (this.CanCollapse(node))
        {
            LayoutNode parent = node.Parent;
            parent.Children.Clear();
            LayoutNode child = node.Children[0];
            parent.Children.Add(child);
            child.Parent = parent;
            // The removed node's offset is added to the child's bounds so the child is expressed
            // in the parent's coordinates; for example, a node at (20, 30) and a child at (5, 5)
            // give the child (25, 35).
            if (node.Bounds.Top != 0.0 || node.Bounds.Left != 0.0)
            {
                Translate(child, node.Bounds.Left, node.Bounds.Top);
            }
        }
    }

    /// <summary>
    /// Appends source.Children[index] to target.Children and repoints its Parent. A target without
    /// a parent takes over the child's former parent. Removal from source happens last, so callers
    /// that move several children go from the highest index down or always use index 0.
    /// </summary>
    private void MoveChild(LayoutNode source, int index, LayoutNode target)
    {
        LayoutNode child = source.Children[index];
        if (target.Parent == null)
        {
            target.Parent = child.Parent;
        }
        child.Parent = target;
        target.Children.Add(child);
        source.Children.RemoveAt(index);
    }

    /// <summary>
    /// Tests whether two children of node intersect after each rectangle is adjusted by up to 2
    /// units per axis. If they do, it puts both under one Merged group at the lower of the two
    /// indices and returns true.
    /// </summary>
    private bool TryMergeOverlapping(LayoutNode node, int first, int second)
    {
        Rect firstBounds = node.Children[first].Bounds;
        Rect secondBounds = node.Children[second].Bounds;
        // The adjustment on each axis is the size capped at 2, so a rectangle 1 unit high uses 1
        // and one 40 units high uses 2. The rectangle is offset by half of that amount, and
        // InflateRect receives the negated amount.
        double dx = Math.Min(firstBounds.Width, 2.0);
        double dy = Math.Min(firstBounds.Height, 2.0);
        firstBounds = OffsetRect(firstBounds, dx / 2.0, dy / 2.0);
        firstBounds = InflateRect(firstBounds, 0.0 - dx, 0.0 - dy);
        dx = Math.Min(secondBounds.Width, 2.0);
        dy = Math.Min(secondBounds.Height, 2.0);
        secondBounds = OffsetRect(secondBounds, dx / 2.0, dy / 2.0);
        secondBounds = InflateRect(secondBounds, 0.0 - dx, 0.0 - dy);
        // If either adjusted rectangle is empty or they do not intersect, the children are left
        // untouched.
        if (!firstBounds.IntersectsWith(secondBounds) || firstBounds.IsEmpty || secondBounds.IsEmpty)
        {
            return false;
        }
        // Puts the smaller index in first, so the group lands at the earlier slot and removing the
        // later index cannot shift it. The XOR swap needs distinct values, which holds here
        // because first > second.
        if (first > second)
        {
            first ^= second;
            second ^= first;
            first ^= second;
        }
        LayoutNode merged = node.Children[first];
        // The first time a child takes part in a merge, it is wrapped in a new Merged node with
        // the same bounds and parent, placed in its slot; later merges reuse that group.
        if (merged.Kind != NodeKind.Merged)
        {
            LayoutNode group = new LayoutNode(NodeKind.Merged, merged.Bounds, merged.Parent);
            group.Children.Add(merged);
            merged.Parent = group;
            node.Children[first] = group;
            merged = group;
        }
        // The group grows to cover both children; for example, (0,0,10,10) and (5,5,10,10) give
        // (0,0,15,15).
        merged.Bounds = UnionRects(merged.Bounds, node.Children[second].Bounds);
        if (node.Children[second].Kind == NodeKind.Merged)
        {
            // MoveChild removes at the index, so the group's first child is moved until none
            // remain, and the emptied group is then removed.
            while (node.Children[second].Children.Count > 0)
            {
                this.MoveChild(node.Children[second], 0, merged);
            }
            node.Children.RemoveAt(second);
        }
        else
        {
            // A child that is not a group moves straight into the group, which also removes it
            // from node.
            this.MoveChild(node, second, merged);
        }
        return true;
    }

    /// <summary>
    /// Works post-order: descendants are merged first, then overlapping siblings of node are
    /// gathered into Merged groups, and finally each group's members are shifted into the group's
    /// own coordinates.
    /// </summary>
    public void ResolveOverlaps(LayoutNode node)
    {
        int index;
        for (int i = 0; i < node.Children.Count; i++)
        {
            this.ResolveOverlaps(node.Children[i]);
        }
        index = 0;
        while (index < node.Children.Count)
        {
            int last = -1;
            // After a successful merge, other is set to -1 so the scan restarts at 0, because the
            // group has grown and may now overlap children already checked. The index just merged
            // is skipped once through last. Indices below index can be tested after a restart; if
            // one of them merges, the child at index itself may be absorbed, and the slot then
            // holds the next child. A merge with the child at 0 does not restart the scan.
            for (int other = index + 1; other < node.Children.Count; other++)
            {
                if (index != other && last != other && this.TryMergeOverlapping(node, index, other) && other != 0)
                {
                    last = other;
                    other = -1;
                }
            }
            index++;
        }
        // Translation waits until all merging at this level is done, so it uses each group's final
        // top-left; for example, a group at (40, 60) moves a member at (45, 70) to (5, 10).
        index = 0;
        while (index < node.Children.Count)
        {
            if (node.Children[index].Kind == NodeKind.Merged)
            {
                LayoutNode merged = node.Children[index];
                for (int i = 0; i < merged.Children.Count; i++)
                {
                    Translate(merged.Children[i], 0.0 - merged.Bounds.Left, 0.0 - merged.Bounds.Top);
                }
            }
            index++;
        }
    }

    /// <summary>
    /// Shifts a node by the negated point, which is the inverse of Translate with the same values.
    /// </summary>
    internal static void MoveByNegative(LayoutNode node, Point offset)
    {
        node.Bounds = OffsetRect(node.Bounds, 0.0 - offset.X, 0.0 - offset.Y);
    }

    /// <summary>
    /// Moves a node by dx and dy; the passes use it to convert bounds into or out of a container's
    /// coordinates.
    /// </summary>
    internal static void Translate(LayoutNode node, double dx, double dy)
    {
        node.Bounds = OffsetRect(node.Bounds, dx, dy);
    }

    /// <summary>
    /// Applies the offset to the rect parameter and returns it; callers always assign the result
    /// back, as Translate does.
    /// </summary>
    internal static Rect OffsetRect(Rect rect, double dx, double dy)
    {
        rect.Offset(dx, dy);
        return rect;
    }

    /// <summary>
    /// Passes zero for the first two amounts and width and height as the last two to Rect.Inflate.
    /// TryMergeOverlapping passes negative amounts, and GridBlock.Absorb passes the gap between two
    /// bottoms.
    /// </summary>
    internal static Rect InflateRect(Rect rect, double width, double height)
    {
        rect.Inflate(0.0, 0.0, width, height);
        return rect;
    }

    /// <summary>
    /// Returns the smallest rectangle containing both, from Rect.Union.
    /// </summary>
    internal static Rect UnionRects(Rect first, Rect second)
    {
        first = Rect.Union(first, second);
        return first;
    }

    /// <summary>
    /// Makes each RenderShapeFragment child the container of the siblings whose bounds lie inside
    /// it, then recurses into every child, including shapes with their new members. Nested shapes
    /// end up nested whichever is visited first, because the recursion lets an inner shape collect
    /// its own contents afterwards.
    /// </summary>
    public void AbsorbShapes(LayoutNode node)
    {
        for (int i = 0; i < node.Children.Count; i++)
        {
            LayoutNode shape = node.Children[i];
            if (shape.Fragment is RenderShapeFragment)
            {
                List<int> contained = new List<int>();
                for (int j = 0; j < node.Children.Count; j++)
                {
                    if (i != j && shape.Bounds.Contains(node.Children[j].Bounds))
                    {
                        contained.Add(j);
                    }
                }
                // Moves from the highest index down so removals do not shift the indices still
                // waiting to be moved. Each node is made relative to the shape's top-left before
                // it moves.
                for (int k = contained.Count - 1; k >= 0; k--)
                {
                    Translate(node.Children[contained[k]], 0.0 - shape.Bounds.Left, 0.0 - shape.Bounds.Top);
                    this.MoveChild(node, contained[k], shape);
                }
                // A shape that gained members and whose style has no visible background loses its
                // Fragment and Render and is left as a bare grouping node. With a null Fragment it
                // is no longer treated as a shape, and with a null Render CanCollapse rejects it.
                if (contained.Count > 0 && shape.Render != null && !this.HasVisibleBackground(shape.Render.Style))
                {
                    shape.Fragment = null;
                    shape.Render = null;
                }
            }
        }
        for (int i = 0; i < node.Children.Count; i++)
        {
            this.AbsorbShapes(node.Children[i]);
        }
    }

    /// <summary>
    /// Covers both the layout and the page variants of a break before; a null render object never
    /// breaks.
    /// </summary>
    private static bool IsBreakBefore(RenderObject render)
    {
        if (render == null)
        {
            return false;
        }
        LayoutBreak layoutBreak = render.LayoutBreak;
        if (layoutBreak == LayoutBreak.Before || layoutBreak == LayoutBreak.BeforeAndAfter || layoutBreak == LayoutBreak.PageBefore || layoutBreak == LayoutBreak.PageBeforeAndAfter)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Mirror of IsBreakBefore for breaks after the object.
    /// </summary>
    private static bool IsBreakAfter(RenderObject render)
    {
        if (render == null)
        {
            return false;
        }
        LayoutBreak layoutBreak = render.LayoutBreak;
        if (layoutBreak == LayoutBreak.After || layoutBreak == LayoutBreak.BeforeAndAfter || layoutBreak == LayoutBreak.PageAfter || layoutBreak == LayoutBreak.PageBeforeAndAfter)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A null style counts as visible, so nodes without a style are neither collapsed nor stripped.
    /// Only a fully transparent back color with no Brush counts as invisible; any alpha above 0 is
    /// visible.
    /// </summary>
    private bool HasVisibleBackground(Style style)
    {
        if (style == null)
        {
            return true;
        }
        if (style.BackColor.A == 0)
        {
            return style.Brush != null;
        }
        return true;
    }

    /// <summary>
    /// True only for a Plain node with exactly one child. Null gives false, so the root, which has
    /// no parent, never collapses.
    /// </summary>
    private bool IsSinglePlain(LayoutNode node)
    {
        if (node != null && node.Kind == NodeKind.Plain)
        {
            return node.Children.Count == 1;
        }
        return false;
    }

    /// <summary>
    /// A node can be removed when it and its parent are both single-child Plain nodes and the node
    /// has a render object without a visible background.
    /// </summary>
    private bool CanCollapse(LayoutNode node)
    {
        LayoutNode parent = node.Parent;
        if (this.IsSinglePlain(parent) && this.IsSinglePlain(node) && node.Render != null && !this.HasVisibleBackground(node.Render.Style))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Joins runs of neighbouring Grid siblings into the first grid of each run, then recurses.
    /// Walking from the end lets each grid absorb a successor that has already grown: for
    /// compatible grids G1, G2 and G3, G2 takes G3 and then G1 takes G2 along with G3's rows.
    /// </summary>
    public void MergeAdjacentCells(LayoutNode node)
    {
        List<LayoutNode> children = node.Children;
        for (int i = children.Count - 1; i > 0; i--)
        {
            // The casts rely on Grid-kind nodes being GridBlock instances. Absorb leaves the
            // absorbed grid in the list, so it is removed here.
            if (children[i].Kind == NodeKind.Grid && children[i - 1].Kind == NodeKind.Grid && ((GridBlock)children[i - 1]).Absorb((GridBlock)children[i]))
            {
                children.RemoveAt(i);
            }
        }
        for (int i = 0; i < children.Count; i++)
        {
            this.MergeAdjacentCells(children[i]);
        }
    }

    /// <summary>
    /// Splits node's children into horizontal bands and replaces each band with more than one
    /// member by a one-row GridBlock whose cells are the band's columns. Merged and Grid nodes are
    /// left alone, children are processed first, and nodes with fewer than two children are
    /// skipped.
    /// </summary>
    public void AlignRows(LayoutNode node)
    {
        if (node.Kind == NodeKind.Merged || node.Kind == NodeKind.Grid)
        {
            return;
        }
        for (int i = 0; i < node.Children.Count; i++)
        {
            this.AlignRows(node.Children[i]);
        }
        if (node.Children.Count < 2)
        {
            return;
        }
        node.Children.Sort(topComparer);
        // Holds the running top of the current band in node's coordinates. Each band's size is
        // measured from here, so a gap above a band counts toward that band's height.
        double top = 0.0;
        for (int index = 0; index < node.Children.Count; index++)
        {
            // Example: children sorted by top, A (0..20), B (5..25) and C (40..50), with top 0
            // give a band of A and B of size 25. Top then becomes 25, and C alone forms a band of
            // size 25, which is not turned into a grid.
            SpanInfo row = this.MeasureRow(node.Children, index, top);
            if (row.Count > 1)
            {
                bool wholeNode = false;
                // A band that takes every child spans the node's whole height instead of its
                // measured size.
                if (row.Count == node.Children.Count)
                {
                    wholeNode = true;
                    row.Size = node.Bounds.Height;
                }
                List<LayoutNode> rowItems = new List<LayoutNode>();
                for (int i = 0; i < row.Count; i++)
                {
                    rowItems.Add(node.Children[index + i]);
                }
                double rowTop = top;
                // The band's members leave node's list here; the grid that replaces them is
                // inserted at the same index.
                node.Children.RemoveRange(index, row.Count);
                rowItems.Sort(leftComparer);
                // The width runs from the leftmost left edge to the right edge of the last item in
                // left order, which may not be the largest right edge.
                double rowLeft = rowItems[0].Bounds.Left;
                double rowWidth = rowItems[rowItems.Count - 1].Bounds.Right - rowLeft;
                List<LayoutNode> columns = new List<LayoutNode>();
                List<double> widths = new List<double>();
                double left = rowLeft;
                // Columns are cut from the front of rowItems. After RemoveRange and i--, the index
                // is 0 again on every pass, so each MeasureColumn call starts at the first
                // remaining item, and left carries the running column edge.
                for (int i = 0; i < rowItems.Count; i++)
                {
                    SpanInfo column = this.MeasureColumn(rowItems, i, left);
                    widths.Add(column.Size);
                    LayoutNode cell = new LayoutNode();
                    for (int j = 0; j < column.Count; j++)
                    {
                        cell.Children.Add(rowItems[i + j]);
                        // Members become relative to their column's left edge and the band's top.
                        Translate(rowItems[i + j], 0.0 - left, 0.0 - top);
                    }
                    left += column.Size;
                    rowItems.RemoveRange(i, column.Count);
                    i--;
                    columns.Add(cell);
                }
                // Creates one row with one cell per column, flagged IsColumn; the constructor
                // makes the cells, which receive the collected members next.
                GridBlock grid = new GridBlock(1, columns.Count, column: true);
                grid.Bounds = new Rect(rowLeft, rowTop, rowWidth, row.Size);
                for (int i = 0; i < columns.Count; i++)
                {
                    grid.Children[i].Children.AddRange(columns[i].Children);
                }
                // When the band is the whole node, the node is looked up through its parent, which
                // yields node itself. Its style moves to the grid, and its Render and Fragment are
                // cleared.
                if (wholeNode && node.Parent != null)
                {
                    int position = node.Parent.Children.IndexOf(node);
                    if (node.Parent.Children[position].Render != null)
                    {
                        grid.Style = node.Parent.Children[position].Render.Style;
                    }
                    node.Parent.Children[position].Render = null;
                    node.Parent.Children[position].Fragment = null;
                }
                grid.Parent = node;
                node.Children.Insert(index, grid);
                grid.RowHeights[0] = row.Size;
                // Lays out cells left to right from 0 with the measured widths; for example,
                // widths 60 and 30 put the cells at x 0 and 60.
                double x = 0.0;
                for (int i = 0; i < grid.Children.Count; i++)
                {
                    grid.ColumnWidths[i] = widths[i];
                    grid.Children[i].Bounds = new Rect(x, 0.0, widths[i], row.Size);
                    x += widths[i];
                    for (int j = 0; j < grid.Children[i].Children.Count; j++)
                    {
                        grid.Children[i].Children[j].Parent = grid.Children[i];
                    }
                }
                // With more than one column, a cell holding several members is split into bands
                // again; a single-column grid is not re-entered.
                if (grid.Children.Count > 1)
                {
                    for (int i = 0; i < grid.Children.Count; i++)
                    {
                        if (grid.Children[i].Children.Count > 1)
                        {
                            this.AlignRows(grid.Children[i]);
                        }
                    }
                }
            }
            // A one-item band stays as it is but still advances top by its size. A replaced band
            // is now the single grid at index, so the next pass starts after it.
            top += row.Size;
        }
    }

    /// <summary>
    /// Checks whether node's children, sorted by top, follow one another without vertical overlap.
    /// If they do, it marks node IsStacked and closes the gaps by moving each child up to the
    /// previous child's bottom. Merged nodes are skipped entirely, Grid nodes have only their cells
    /// processed, and a node with 0 or 1 children is always stacked.
    /// </summary>
    public void StackVertically(LayoutNode node)
    {
        if (node.Kind == NodeKind.Merged)
        {
            return;
        }
        for (int i = 0; i < node.Children.Count; i++)
        {
            this.StackVertically(node.Children[i]);
        }
        if (node.Kind == NodeKind.Grid)
        {
            return;
        }
        node.Children.Sort(topComparer);
        node.IsStacked = true;
        // Compares only neighbours in top order; any child that starts above the previous child's
        // bottom clears IsStacked.
        for (int i = node.Children.Count - 1; i > 0; i--)
        {
            if (node.Children[i].Bounds.Top < node.Children[i - 1].Bounds.Bottom)
            {
                node.IsStacked = false;
            }
        }
        if (!node.IsStacked)
        {
            return;
        }
        // Example: A (0..10) and B (15..30) move B up by 5 to (10..25). The first child keeps its
        // top, so any gap above it stays.
        for (int i = 1; i < node.Children.Count; i++)
        {
            Rect previous = node.Children[i - 1].Bounds;
            Rect current = node.Children[i].Bounds;
            if (current.Top >= previous.Bottom)
            {
                Translate(node.Children[i], 0.0, previous.Bottom - current.Top);
            }
            else
            {
                node.IsStacked = false;
            }
        }
    }

    /// <summary>
    /// Replaces the children of each non-grid, non-merged node that StackVertically left unstacked
    /// and that has more than one child with a single GridBlock built from them. A child is
    /// processed before its own check, so inner grids are built first; Merged nodes are not
    /// entered.
    /// </summary>
    public void GroupIntoGrids(LayoutNode node)
    {
        if (node.Kind == NodeKind.Merged)
        {
            return;
        }
        for (int i = 0; i < node.Children.Count; i++)
        {
            LayoutNode child = node.Children[i];
            this.GroupIntoGrids(child);
            if (child.Kind != NodeKind.Grid && child.Kind != NodeKind.Merged && !child.IsStacked && child.Children.Count > 1)
            {
                // GridBuilder.Build empties the list it is given as it places the nodes into
                // cells, so the grid becomes the only child.
                GridBlock grid = GridBuilder.Build(child.Children, 0);
                child.Children.Add(grid);
            }
        }
    }

    /// <summary>
    /// Groups the items, sorted by left and starting at start, whose left edges fall before the
    /// running right edge. It returns their count and the column width measured from offset. When
    /// another item follows, the column ends halfway into the gap before it. Example: A (0..30), B
    /// (20..50) and C (70..90) with offset 0 give count 2 and size (50 + 70) / 2 = 60; C then gives
    /// count 1 and size 90 - 60 = 30.
    /// </summary>
    private SpanInfo MeasureColumn(List<LayoutNode> items, int start, double offset)
    {
        double right = items[start].Bounds.Right;
        int next = start + 1;
        while (next < items.Count && items[next].Bounds.Left < right)
        {
            if (items[next].Bounds.Right > right)
            {
                right = items[next].Bounds.Right;
            }
            next++;
        }
        SpanInfo span = default(SpanInfo);
        span.Count = next - start;
        if (next < items.Count)
        {
            right = (right + items[next].Bounds.Left) / 2.0;
        }
        span.Size = right - offset;
        return span;
    }

    /// <summary>
    /// The vertical counterpart for items sorted by top, with 1 unit of tolerance. An item joins
    /// the band only if its top lies more than 1 above the current bottom, so items that touch or
    /// overlap by at most 1 start a new band. The size runs from offset to the band's bottom, with
    /// no midpoint split.
    /// </summary>
    private SpanInfo MeasureRow(List<LayoutNode> items, int start, double offset)
    {
        double bottom = items[start].Bounds.Bottom;
        int next = start + 1;
        while (next < items.Count && items[next].Bounds.Top < bottom - 1.0)
        {
            if (items[next].Bounds.Bottom > bottom)
            {
                bottom = items[next].Bounds.Bottom;
            }
            next++;
        }
        SpanInfo span = default(SpanInfo);
        span.Count = next - start;
        span.Size = bottom - offset;
        return span;
    }

    /// <summary>
    /// The tree node used by every pass: bounds, kind, the source fragment and render object if
    /// any, a parent link and ordered children. The code that moves nodes keeps Parent and Children
    /// in step; the class itself does not.
    /// </summary>
    internal class LayoutNode
    {
        private RenderObject render;

        private RenderFragment fragment;

        private Rect bounds;

        private NodeKind kind;

        /// <summary>
        /// CanMergeWith compares this by reference, and AlignRows copies a render style into it for
        /// grids.
        /// </summary>
        private Style style;

        /// <summary>
        /// StackVertically sets this flag and GroupIntoGrids reads it.
        /// </summary>
        private bool isStacked;

        private LayoutNode parent;

        private List<LayoutNode> children;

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

        public NodeKind Kind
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

        /// <summary>
        /// Creates a Plain, parentless node with an empty child list; AlignRows uses it for
        /// temporary column holders, and MergedCell and GridBlock build on it.
        /// </summary>
        public LayoutNode()
        {
            this.Kind = NodeKind.Plain;
            this.Children = new List<LayoutNode>();
            this.Parent = null;
            this.IsStacked = false;
        }

        /// <summary>
        /// Leaves IsStacked at its default of false.
        /// </summary>
        public LayoutNode(NodeKind kind, Rect bounds, LayoutNode parent, RenderObject render = null)
        {
            this.Kind = kind;
            this.Bounds = bounds;
            this.Parent = parent;
            this.Render = render;
            this.Children = new List<LayoutNode>();
        }

        /// <summary>
        /// Takes bounds, render object and fragment from the fragment and derives the kind from the
        /// render object's type; Parent stays null for the caller to set.
        /// </summary>
        public LayoutNode(RenderFragment fragment)
            : this()
        {
            RenderObject render = fragment.RenderObject;
            this.Bounds = fragment.Bounds;
            this.Render = render;
            this.Fragment = fragment;
            NodeKind kind = NodeKind.Plain;
            // The type tests run in this order and the first match wins, so paragraphs are tested
            // before RenderTextBase. Areas and sections take their kind from Tag and fall back to
            // Plain.
            if (render is RenderArea)
            {
                kind = this.KindFromTag(render.Tag);
            }
            else if (render is RenderSection)
            {
                kind = this.KindFromTag(render.Tag);
            }
            else if (render is RenderImage)
            {
                kind = NodeKind.Content;
            }
            else if (render is RenderParagraph)
            {
                kind = NodeKind.Paragraph;
            }
            else if (render is RenderRtf)
            {
                kind = NodeKind.Content;
            }
            else if (render is RenderTextBase)
            {
                kind = NodeKind.Content;
            }
            else if (render is RenderShape)
            {
                kind = NodeKind.Content;
            }
            else if (render is RenderBarCode)
            {
                kind = NodeKind.Content;
            }
            else
            {
                kind = NodeKind.Plain;
            }
            this.Kind = kind;
        }

        /// <summary>
        /// Reads only a boxed int tag. A value equal to TagKind.Area or TagKind.Section, 3 or 4,
        /// maps to that kind; any other number or tag type gives Plain.
        /// </summary>
        private NodeKind KindFromTag(object tag)
        {
            if (tag != null && tag is int)
            {
                TagKind tagKind = (TagKind)(int)tag;
                if (tagKind == TagKind.Area)
                {
                    return NodeKind.Area;
                }
                if (tagKind == TagKind.Section)
                {
                    return NodeKind.Section;
                }
            }
            return NodeKind.Plain;
        }

        /// <summary>
        /// True when the bounds of any two children intersect; it stops at the first pair found and
        /// returns false for fewer than two children.
        /// </summary>
        public virtual bool HasOverlap()
        {
            bool overlap = false;
            for (int i = 0; i < this.Children.Count && !overlap; i++)
            {
                Rect bounds = this.Children[i].Bounds;
                for (int j = i + 1; j < this.Children.Count && !overlap; j++)
                {
                    overlap = bounds.IntersectsWith(this.Children[j].Bounds);
                }
            }
            return overlap;
        }

        /// <summary>
        /// Requires the same kind and the very same Style instance; equal-looking styles in
        /// separate objects do not match.
        /// </summary>
        public bool CanMergeWith(LayoutNode other)
        {
            if (this.Kind != other.Kind)
            {
                return false;
            }
            if (!object.ReferenceEquals(this.Style, other.Style))
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// A grid cell with row and column spans. GridBuilder gives an anchor cell positive spans and
    /// marks each other cell it covers with zero or negative offsets back to the anchor; for
    /// example, the cell one row down and two columns right gets RowSpan -1 and ColumnSpan -2.
    /// </summary>
    internal class MergedCell : LayoutNode
    {
        private int columnSpan;

        private int rowSpan;

        public int ColumnSpan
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

        public int RowSpan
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
        /// True for any span other than 1, so covered cells with 0 or negative spans also report
        /// true.
        /// </summary>
        public bool IsSpanned
        {
            get
            {
                if (this.ColumnSpan != 1)
                {
                    return true;
                }
                return this.RowSpan != 1;
            }
        }

        public MergedCell(int columnSpan = 1, int rowSpan = 1)
        {
            this.Kind = NodeKind.Cell;
            this.ColumnSpan = columnSpan;
            this.RowSpan = rowSpan;
        }
    }

    /// <summary>
    /// A grid node whose Children are MergedCell objects in row-major order, with row r and column
    /// c at index r * ColumnCount + c, plus column widths and row heights and styles.
    /// </summary>
    internal class GridBlock : LayoutNode
    {
        /// <summary>
        /// AlignRows sets this for its one-row grids; GridBuilder leaves it false.
        /// </summary>
        private bool isColumn;

        private int columnCount;

        private int rowCount;

        private double[] columnWidths;

        private double[] rowHeights;

        private Style[] rowStyles;

        public bool IsColumn
        {
            get
            {
                return isColumn;
            }
            private set
            {
                isColumn = value;
            }
        }

        public int ColumnCount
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

        public int RowCount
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

        public double[] ColumnWidths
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

        public double[] RowHeights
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

        public Style[] RowStyles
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
        /// Creates all rows × columns cells up front, each parented to the grid. Widths, heights
        /// and row styles start at 0 or null and are filled in by the caller.
        /// </summary>
        public GridBlock(int rows, int columns, bool column = false)
        {
            base.Kind = NodeKind.Grid;
            this.RowCount = rows;
            this.ColumnCount = columns;
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < columns; c++)
                {
                    MergedCell cell = new MergedCell(1, 1);
                    cell.Parent = this;
                    this.Children.Add(cell);
                }
            }
            this.ColumnWidths = new double[columns];
            this.RowHeights = new double[rows];
            this.RowStyles = new Style[rows];
            this.IsColumn = column;
        }

        /// <summary>
        /// Grids can be joined only under the same parent, with the same column count and exactly
        /// equal column widths; no tolerance is applied.
        /// </summary>
        public static bool CanJoin(GridBlock first, GridBlock second)
        {
            if (first == null || second == null)
            {
                return false;
            }
            if (first.ColumnCount != second.ColumnCount || first.Parent != second.Parent)
            {
                return false;
            }
            for (int i = 0; i < first.ColumnCount; i++)
            {
                if (first.ColumnWidths[i] != second.ColumnWidths[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Appends other's rows below this grid's and returns true, or returns false and changes
        /// nothing. Because the column counts match, adding other's cells after the existing ones
        /// keeps row-major order: a 1×3 grid of height 20 absorbing a 1×3 grid of height 15 becomes
        /// 2×3 with heights [20, 15]. Other's cells are reparented, but the caller must remove
        /// other itself.
        /// </summary>
        public bool Absorb(GridBlock other)
        {
            if (!GridBlock.CanJoin(this, other))
            {
                return false;
            }
            int oldRowCount = this.RowCount;
            this.RowCount += other.RowCount;
            double[] heights = new double[this.RowCount];
            Style[] styles = new Style[this.RowCount];
            for (int i = 0; i < other.Children.Count; i++)
            {
                other.Children[i].Parent = this;
            }
            this.Children.AddRange(other.Children);
            this.RowHeights.CopyTo(heights, 0);
            other.RowHeights.CopyTo(heights, oldRowCount);
            this.RowStyles.CopyTo(styles, 0);
            other.RowStyles.CopyTo(styles, oldRowCount);
            this.RowHeights = heights;
            this.RowStyles = styles;
            // Extends the grid's bottom by the difference between the two bottoms; the absorbed
            // cells' bounds are left as they were.
            base.Bounds = ExportLayoutBuilder.InflateRect(base.Bounds, 0.0, other.Bounds.Bottom - base.Bounds.Bottom);
            return true;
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
    /// Orders nodes by top edge. On equal tops a zero-height node goes first, which keeps break
    /// markers ahead of a node starting at the same top.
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

    /// <summary>
    /// Builds a GridBlock over a set of nodes. Every distinct truncated left, right, top and bottom
    /// coordinate becomes a column or row edge. Each node goes into the cell at its top-left edges,
    /// with spans covering the cells up to its right and bottom edges.
    /// </summary>
    internal class GridBuilder
    {
        /// <summary>
        /// Treats integers within tolerance as equal so AddEdge skips near-duplicate edges; with
        /// the tolerance of 0 that GroupIntoGrids passes, only exact duplicates are skipped.
        /// </summary>
        private class ToleranceComparer : IComparer<int>
        {
            private int tolerance;

            public ToleranceComparer(int tolerance = 0)
            {
                this.tolerance = tolerance;
            }

            public int Compare(int x, int y)
            {
                int difference = x - y;
                if (Math.Abs(difference) <= this.tolerance)
                {
                    return 0;
                }
                return difference;
            }
        }

        /// <summary>
        /// Sorted, distinct edge coordinates; n edges give n - 1 rows or columns.
        /// </summary>
        private int[] rowEdges;

        private int[] columnEdges;

        private ToleranceComparer comparer;

        private GridBlock grid;

        public GridBlock Grid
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
        /// Coordinates are truncated to int, so sub-unit differences vanish, and a zero-size side
        /// is widened by 1 so it still gets an edge of its own. Example: nodes (0,0)-(10,20) and
        /// (10,0)-(30,20) give column edges [0, 10, 30] and row edges [0, 20], a 1×2 grid with
        /// widths 10 and 20.
        /// </summary>
        private GridBuilder(List<LayoutNode> nodes, int tolerance)
        {
            comparer = new ToleranceComparer(tolerance);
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
                this.AddEdge(rows, top);
                this.AddEdge(rows, bottom);
                this.AddEdge(columns, left);
                this.AddEdge(columns, right);
            }
            rowEdges = rows.ToArray();
            columnEdges = columns.ToArray();
            int rowCount = this.RowEdges.Length - 1;
            int columnCount = this.ColumnEdges.Length - 1;
            GridBlock block = new GridBlock(rowCount, columnCount);
            for (int r = 0; r < rowCount; r++)
            {
                block.RowHeights[r] = this.RowEdges[r + 1] - this.RowEdges[r];
            }
            for (int c = 0; c < columnCount; c++)
            {
                block.ColumnWidths[c] = this.ColumnEdges[c + 1] - this.ColumnEdges[c];
            }
            // Cell bounds are relative to the grid, so the first edge on each axis maps to 0.
            for (int r = 0; r < rowCount; r++)
            {
                for (int c = 0; c < columnCount; c++)
                {
                    (block.Children[r * columnCount + c] as MergedCell).Bounds = new Rect(columnEdges[c] - columnEdges[0], rowEdges[r] - rowEdges[0], block.ColumnWidths[c], block.RowHeights[r]);
                }
            }
            // The grid sits at the first edges, and its size spans to the last edges.
            block.Bounds = new Rect(columnEdges[0], rowEdges[0], columnEdges[columnEdges.Length - 1] - columnEdges[0], rowEdges[rowEdges.Length - 1] - rowEdges[0]);
            // Walks nodes from the end so RemoveAt(i) does not disturb the nodes not yet placed;
            // afterwards every node has moved into a cell and the list is empty.
            for (int i = nodes.Count - 1; i >= 0; i--)
            {
                LayoutNode node = nodes[i];
                int firstColumn = this.GetFirstColumn(node.Bounds);
                int lastColumn = this.GetLastColumn(node.Bounds);
                int firstRow = this.GetFirstRow(node.Bounds);
                int lastRow = this.GetLastRow(node.Bounds);
                // The row-major index of the anchor cell at the node's first row and column.
                int index = firstRow * columnCount + firstColumn;
                MergedCell cell = block.Children[index] as MergedCell;
                for (int r = 0; r <= lastRow - firstRow; r++)
                {
                    for (int c = 0; c <= lastColumn - firstColumn; c++)
                    {
                        // Every cell of the span is marked, the anchor included; the anchor's 0/0
                        // is replaced when its span is set below.
                        MergedCell covered = block.Children[index + r * columnCount + c] as MergedCell;
                        covered.RowSpan = 0 - r;
                        covered.ColumnSpan = 0 - c;
                    }
                }
                cell.ColumnSpan = lastColumn - firstColumn + 1;
                cell.RowSpan = lastRow - firstRow + 1;
                cell.Children.Add(nodes[i]);
                nodes[i].Parent = cell;
                // Makes the node relative to its anchor cell by subtracting the grid's position
                // plus the cell's offset inside the grid.
                ExportLayoutBuilder.Translate(nodes[i], 0.0 - (block.Bounds.Left + cell.Bounds.Left), 0.0 - (block.Bounds.Top + cell.Bounds.Top));
                nodes.RemoveAt(i);
            }
            grid = block;
        }

        public static GridBlock Build(List<LayoutNode> nodes, int tolerance)
        {
            return new GridBuilder(nodes, tolerance).Grid;
        }

        /// <summary>
        /// Inserts value at its sorted place unless the tolerance comparer finds a match; ~index is
        /// the insertion point that BinarySearch returns for a miss.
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
        /// An exact hit returns that edge's index, and a miss returns the index of the largest edge
        /// below value; for example, edges [0, 10, 30] and value 15 give 1.
        /// </summary>
        private static int FindEdge(int[] edges, int value)
        {
            int index = Array.BinarySearch(edges, value);
            if (index < 0)
            {
                index = ~index - 1;
            }
            return index;
        }

        private int GetFirstColumn(Rect bounds)
        {
            return FindEdge(columnEdges, (int)bounds.Left);
        }

        /// <summary>
        /// A right edge that lands on an edge marks the end of the column before it, so one is
        /// subtracted: with edges [0, 10, 30], a node from 10 to 30 gives 1, not 2. A zero-width
        /// node keeps the index of its left edge.
        /// </summary>
        private int GetLastColumn(Rect bounds)
        {
            int index = FindEdge(columnEdges, (int)bounds.Right);
            if (columnEdges[index] == (int)bounds.Right && (int)bounds.Right != (int)bounds.Left)
            {
                index--;
            }
            return index;
        }

        private int GetFirstRow(Rect bounds)
        {
            return FindEdge(rowEdges, (int)bounds.Top);
        }

        /// <summary>
        /// Works like GetLastColumn, using the bottom edge.
        /// </summary>
        private int GetLastRow(Rect bounds)
        {
            int index = FindEdge(rowEdges, (int)bounds.Bottom);
            if (rowEdges[index] == (int)bounds.Bottom && (int)bounds.Bottom != (int)bounds.Top)
            {
                index--;
            }
            return index;
        }
    }

    /// <summary>
    /// Values of render object tags; LayoutNode.KindFromTag reads only Area (3) and Section (4).
    /// </summary>
    internal enum TagKind
    {
        None = -1,
        Unset,
        Code1,
        Code2,
        Area,
        Section,
        Code5,
        Code6,
        Code7,
        Code8,
        Code9,
        Code10,
        Code11,
        Code12
    }

    /// <summary>
    /// The kind of a layout node. GridBlock and MergedCell set Grid and Cell, overlap grouping sets
    /// Merged and layout breaks set BreakMarker; the render object's type or tag gives the rest.
    /// </summary>
    internal enum NodeKind
    {
        Grid,
        Cell,
        Paragraph,
        Content,
        Plain,
        Area,
        Section,
        Merged,
        BreakMarker
    }

    /// <summary>
    /// The result of MeasureRow and MeasureColumn: how many items form the run, and its extent from
    /// the given offset.
    /// </summary>
    internal struct SpanInfo
    {
        public int Count;

        public double Size;
    }
}

/*
 * Collects the docked items that share one band along a dock edge and lays them out along that
 * edge's extent. For Top, Bottom and Fill docks the extent is the container width and items are
 * placed by X inside the band Start..End in Y; for Left and Right the axes swap. TryAddItem and
 * TryInsertItem admit items whose start falls in the band, pin them to Start, widen End and
 * re-sort; TryAddItem then packs non-stretch groups with m_CalculatePositions. Stretch groups are
 * sized by DistributeItems, whose weights can come from factors that ApplyProportions records in
 * the parent C1CommandDock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using C1.Win.Command;

internal class DockGroup : IComparable
{
    /// <summary>
    /// Shared counter behind Id; a group takes the next value the first time its Id is read.
    /// </summary>
    private static int s_id;

    private readonly DockStyle m_dockStyle = DockStyle.Top;
    /// <summary>
    /// True for Top, Bottom and Fill: the extent then runs along X and Start/End are Y coordinates;
    /// false swaps both roles.
    /// </summary>
    private readonly bool m_isVertical = true;
    /// <summary>
    /// Extent in pixels along the layout axis, set by SetExtentFromSize.
    /// </summary>
    private int m_length;
    private int m_id;

    private List<DockItem> m_items = new List<DockItem>();
    /// <summary>
    /// Taken from the first item added; Stretch groups are sized proportionally by DistributeItems,
    /// others keep item sizes and are packed by m_CalculatePositions.
    /// </summary>
    private DockGroupKind m_layoutMode;
    /// <summary>
    /// Band on the cross axis that the group covers; End grows as items reaching further are added.
    /// </summary>
    private int m_from;
    private int m_to;

    public DockGroup(DockStyle dockStyle, Size size)
    {
        m_isVertical = (dockStyle == DockStyle.Top || dockStyle == DockStyle.Bottom || dockStyle == DockStyle.Fill);
        m_dockStyle = dockStyle;
        SetExtentFromSize(size);
    }

    public int Extent
    {
        get
        {
            return m_length;
        }
    }

    public List<DockItem> Items
    {
        get
        {
            return m_items;
        }
    }

    public DockStyle Dock
    {
        get
        {
            return m_dockStyle;
        }
    }

    public bool IsVertical
    {
        get
        {
            return m_isVertical;
        }
    }

    /// <summary>The kind of items the group holds (docked tabs, auto-hidden tabs or other controls): its first item's.</summary>
    public DockGroupKind Kind => m_items.Count > 0 ? m_items[0].Kind : DockGroupKind.None;

    public DockGroupKind LayoutMode
    {
        get
        {
            return m_layoutMode;
        }
        set
        {
            m_layoutMode = value;
        }
    }

    public int Start
    {
        get
        {
            return m_from;
        }
        set
        {
            m_from = value;
        }
    }

    public int End
    {
        get
        {
            return m_to;
        }
        set
        {
            m_to = value;
        }
    }

    /// <summary>
    /// Assigned on first read and fixed afterwards, giving CompareTo a last tiebreak.
    /// </summary>
    private int Id
    {
        get
        {
            if (m_id == 0)
            {
                s_id++;
                m_id = s_id;
            }
            return m_id;
        }
        set
        {
            m_id = value;
        }
    }

    public void ApplyProportions()
    {
        if (LayoutMode != DockGroupKind.Stretch)
            return;
        // Factors are relative to an even share: with 3 items over a 300 pixel extent an item 150
        // wide gets 150*3/300 = 1.5 and one 75 wide gets 0.75.
        int cnt = Items.Count;
        if (cnt < 2)
            return;
        foreach (DockItem item in Items)
        {
            // With m_length 0 this is a float division, which yields infinity or NaN instead of
            // throwing. GetItemWeight falls back to plain proportions when the weight sum is
            // infinite or NaN.
            float size = (float)(IsVertical ? item.Bounds.Width : item.Bounds.Height) * (float)cnt / m_length;
            Control control = item.Control;
            // Stored in the parent dock so GetItemWeight can read them back while IsResizingLayout
            // is set; factors 1.5, 0.75 and 0.75 there become weights 0.5, 0.25 and 0.25.
            if (control != null && control.Parent is C1CommandDock controlDock)
                controlDock.ControlScaleFactors[control] = size;
        }
    }

    public void UpdateItems()
    {
        foreach (DockItem item in Items)
            item.UpdateBounds();
    }

    public void SnapItemsTogether()
    {
        // Closes forward gaps wider than one pixel: an item starting at 120 after one ending at
        // 100 moves to 101. Overlaps and one-pixel gaps are left as they are.
        for (int i = 1; i < Items.Count; i++)
        {
            DockItem item0 = Items[i - 1];
            DockItem item1 = Items[i];
            if (!IsVertical)
            {
                if (item1.Bounds.Top > item0.Bounds.Bottom + 1)
                    item1.Bounds.Y = item0.Bounds.Bottom + 1;
            }
            else
            {
                if (item1.Bounds.Left > item0.Bounds.Right + 1)
                    item1.Bounds.X = item0.Bounds.Right + 1;
            }
        }
    }

    int IComparable.CompareTo(object a)
    {
        if (a == null)
            throw new ArgumentNullException();
        if (!(a is DockGroup x))
            throw new ArgumentException();

        int result = 0;
        // Left, Top and Fill groups sort by ascending layout mode, Right and Bottom by descending,
        // then by Start, then by Id so that two groups still get an order when mode and Start
        // match.
        if (Dock == DockStyle.Left || Dock == DockStyle.Top || Dock == DockStyle.Fill)
            result = (int)m_layoutMode - (int)x.m_layoutMode;
        else
            result = (int)x.m_layoutMode - (int)m_layoutMode;
        if (result == 0)
            result = m_from - x.m_from;
        if (result == 0)
            result = Id - x.Id;
        return result;
    }

    private void SplitContained(DockItem x, DockItem y, bool splitWidth)
    {
        // Acts only when y lies inside x, then cuts x so the two no longer overlap.
        if (!x.Bounds.Contains(y.Bounds))
            return;
        if (!x.Bounds.Equals(y.Bounds))
        {
            // For a proper containment the cut is along height when x is taller, else along width:
            // x from 0 with height 100 containing y at 50 with height 30 becomes height 70, and y
            // moves to 70.
            if (x.Bounds.Height > y.Bounds.Height)
            {
                if (x.Bounds.Top < y.Bounds.Top || x.IsHorizontal)
                {
                    x.Bounds.Height = x.Bounds.Height - y.Bounds.Height;
                    y.Bounds = new Rectangle(y.Bounds.Left, x.Bounds.Bottom, y.Bounds.Width, y.Bounds.Height);
                    return;
                }
                x.Bounds = new Rectangle(x.Bounds.Left, y.Bounds.Bottom, x.Bounds.Width, x.Bounds.Height - y.Bounds.Height);
                return;
            }
            if (x.Bounds.Left < y.Bounds.Left || x.IsHorizontal)
            {
                x.Bounds.Width = x.Bounds.Width - y.Bounds.Width;
                y.Bounds = new Rectangle(x.Bounds.Right, y.Bounds.Top, y.Bounds.Width, y.Bounds.Height);
                return;
            }
            x.Bounds = new Rectangle(y.Bounds.Right, y.Bounds.Top, x.Bounds.Width - y.Bounds.Width, x.Bounds.Height);
            return;
        }
        // Identical bounds are halved: width 101 gives x 50 and y 51, with y starting at x.Right.
        if (splitWidth)
        {
            x.Bounds = new Rectangle(x.Bounds.Left, x.Bounds.Top, x.Bounds.Width / 2, x.Bounds.Height);
            y.Bounds = new Rectangle(x.Bounds.Right, x.Bounds.Top, y.Bounds.Width - x.Bounds.Width, y.Bounds.Height);
            return;
        }
        x.Bounds = new Rectangle(x.Bounds.Left, x.Bounds.Top, x.Bounds.Width, x.Bounds.Height / 2);
        y.Bounds = new Rectangle(y.Bounds.Left, x.Bounds.Bottom, y.Bounds.Width, y.Bounds.Height - x.Bounds.Height);
    }

    public void DistributeItems()
    {
        // Stretch groups only; every item takes the band's thickness and the extent is split in
        // proportion to current sizes or stored weights.
        if (LayoutMode != DockGroupKind.Stretch)
            throw new InvalidOperationException();

        if (m_length == 0)
            return;

        int totalSize = 0;
        // Sorting comes first because the neighbour checks below compare each item with the ones
        // before and after it.
        m_items.Sort();
        for (int i = 0; i < m_items.Count; i++)
        {
            DockItem item = m_items[i];
            if (IsVertical)
            {
                item.Bounds.Height = m_to - m_from;
                // A non-horizontal item next to a horizontal one is trimmed to end where the
                // following one starts and to begin where the preceding one ends.
                if (!item.IsHorizontal)
                {
                    if (i + 1 < m_items.Count && m_items[i + 1].IsHorizontal)
                        item.Bounds.Width = m_items[i + 1].Bounds.Left - item.Bounds.Left;
                    if (i > 0 && m_items[i - 1].IsHorizontal)
                    {
                        Rectangle xyz = m_items[i - 1].Bounds;
                        item.Bounds = new Rectangle(xyz.Right, item.Bounds.Top, item.Bounds.Right - xyz.Right, item.Bounds.Height);
                    }
                }

                // An item with no width yet is seeded with half the extent so that it still gets a
                // share.
                if (item.Bounds.Width == 0)
                    item.Bounds.Width = m_length / 2;

                totalSize += item.Bounds.Width;
            }
            else
            {
                item.Bounds.Width = m_to - m_from;
                if (!item.IsHorizontal)
                {
                    if (i + 1 < m_items.Count && m_items[i + 1].IsHorizontal)
                        item.Bounds.Height = m_items[i + 1].Bounds.Top - item.Bounds.Top;
                    if (i > 0 && m_items[i - 1].IsHorizontal)
                    {
                        Rectangle xyz = m_items[i - 1].Bounds;
                        item.Bounds = new Rectangle(item.Bounds.Left, xyz.Bottom, item.Bounds.Width, item.Bounds.Bottom - xyz.Bottom);
                    }
                }

                if (item.Bounds.Height == 0)
                    item.Bounds.Height = m_length / 2;

                totalSize += item.Bounds.Height;
            }
        }

        // Second pass lays items end to end from 0: widths 100 and 200 over a 300 extent give
        // weights 1/3 and 2/3 and X positions 0 and 100.
        int pos = 0;
        foreach (DockItem item in m_items)
        {
            if (IsVertical)
            {
                item.Bounds.X = pos;
                item.Bounds.Width = ScaleToPixels(m_length, GetItemWeight(item.Control, item.Bounds.Width, totalSize));
                pos += item.Bounds.Width;
            }
            else
            {
                item.Bounds.Y = pos;
                item.Bounds.Height = ScaleToPixels(m_length, GetItemWeight(item.Control, item.Bounds.Height, totalSize));
                pos += item.Bounds.Height;
            }
        }

        // Rounding can leave a shortfall, which goes to the last item: three equal items over 100
        // get 33 each and the last grows to 34.
        if (m_items.Count > 0 && pos < m_length)
        {
            DockItem last = m_items[m_items.Count - 1];
            if (IsVertical)
                last.Bounds.Width += m_length - pos;
            else
                last.Bounds.Height += m_length - pos;
        }

        // There should not be any empty item
        if (IsVertical && m_items.Count * 10 < Extent)
        {
            // Applies when every item could be at least 10 wide: an item under 10 takes the
            // difference from a following neighbour wider than 20, so widths 4 and 100 become 10
            // and 94, and the neighbour's X moves 6 on.
            for (int i = 0; i < m_items.Count - 1; i++)
            {
                if (m_items[i].Bounds.Width < 10 && m_items[i + 1].Bounds.Width > 20)
                {
                    int delta = 10 - m_items[i].Bounds.Width;
                    m_items[i].Bounds.Width += delta;
                    m_items[i + 1].Bounds.Width -= delta;
                    m_items[i + 1].Bounds.X += delta;
                }
            }
        }
    }

    public void Shift(int delta)
    {
        // Moves the band by delta and re-pins each item to the new Start; positions along the
        // extent stay unchanged.
        m_from += delta;
        m_to += delta;
        foreach (DockItem item in Items)
            item.Bounds = m_Rotate(item.Bounds);
    }

    public bool TryAddItem(DockItem item)
    {
        // The first item fixes the layout mode and the band; in a non-stretch group it is also
        // pulled back inside the extent.
        if (Items.Count == 0)
        {
            m_layoutMode = item.LayoutMode;
            Items.Add(item);
            m_from = m_GetFrom(item.Bounds);
            m_to = m_GetTo(item.Bounds);
            if (m_layoutMode != DockGroupKind.Stretch)
                m_CalculateDefaultPositions();
            return true;
        }

        // Later items are accepted only if they start inside [Start, End), or anywhere from Start
        // on while End still equals Start.
        if (m_GetFrom(item.Bounds) < m_from)
            return false;

        if (!(m_to == m_from || m_GetFrom(item.Bounds) < m_to))
            return false;

        // A Left or Right stretch group refuses an item as tall as the whole extent.
        if (m_layoutMode == DockGroupKind.Stretch && !IsVertical && item.Bounds.Height == m_length)
            return false;

        Rectangle rectItem = item.Bounds;
        rectItem = m_Rotate(rectItem);
        // Non-stretch groups must fit: existing lengths plus this item's must not exceed the
        // extent, so 120 + 100 + 80 fits 300 but not 299.
        bool hasRoom = m_layoutMode == DockGroupKind.Stretch || m_CheckLength(item);
        if (m_layoutMode != DockGroupKind.Stretch)
        {
            if (!hasRoom)
                return false;
        }

        // A horizontal item in a stretch group carves its span out of the items it overlaps: one
        // that contains it and starts at the same left is pushed past it, so 0..200 with an item
        // at 0..50 becomes 50..200; one overlapping from the left is cut at its left edge; one
        // overlapping from the right is cut and moved to its right edge.
        if (item.IsHorizontal && m_layoutMode == DockGroupKind.Stretch)
        {
            foreach (DockItem x in Items)
            {
                if (x.Bounds.Contains(rectItem))
                {
                    if (x.Bounds.Left == rectItem.Left)
                    {
                        x.Bounds.X += rectItem.Width;
                        x.Bounds.Width -= rectItem.Width;
                    }
                }
                else if (x.Bounds.IntersectsWith(rectItem))
                {
                    if (x.Bounds.Left < rectItem.Left)
                    {
                        int delta = x.Bounds.Right - rectItem.Left;
                        x.Bounds.Width -= delta;
                    }
                    else if (x.Bounds.Left > rectItem.Left)
                    {
                        int delta = rectItem.Right - x.Bounds.Left;
                        x.Bounds.Width -= delta;
                        x.Bounds.X += delta;
                    }
                }
            }
        }

        item.Bounds = rectItem;

        Items.Add(item);
        m_to = Math.Max(m_to, m_GetTo(item.Bounds));
        Items.Sort();

        // Stretch groups leave sizing to DistributeItems; others succeed only if the items can be
        // packed without overlap.
        return m_layoutMode == DockGroupKind.Stretch || m_CalculatePositions();
    }

    public bool TryInsertItem(DockItem item)
    {
        // Unlike TryAddItem, the first item keeps its bounds without being pulled inside the
        // extent.
        if (Items.Count == 0)
        {
            m_layoutMode = item.LayoutMode;
            Items.Add(item);
            m_from = m_GetFrom(item.Bounds);
            m_to = m_GetTo(item.Bounds);
            return true;
        }

        // An item spanning the whole extent must start exactly at Start.
        if (Extent == (IsVertical ? item.Bounds.Width : item.Bounds.Height))
        {
            if (m_GetFrom(item.Bounds) != m_from)
                return false;
        }

        // Stretch groups take any item here, others need its start inside the band; nothing is
        // resized or packed afterwards.
        if (m_layoutMode == DockGroupKind.Stretch || m_GetFrom(item.Bounds) >= m_from && (m_to == m_from || m_GetFrom(item.Bounds) < m_to))
        {
            // A page of a DockingHost may join only a group in which every other item's control is
            // a page of that same host.
            if (item.Control != null && item.Control.Parent != null && item.Control.Parent is DockingHost tab)
            {
                if (tab.TabPages.Contains(item.Control))
                {
                    foreach (DockItem other in this.Items)
                    {
                        if (!tab.TabPages.Contains(other.Control))
                            return false;
                    }
                }
            }
            Rectangle rectItem = item.Bounds;
            rectItem = m_Rotate(rectItem);
            item.Bounds = rectItem;
            Items.Add(item);
            m_to = Math.Max(m_to, m_GetTo(item.Bounds));
            Items.Sort();
            return true;
        }
        return false;
    }

    public void SetExtentFromSize(Size size)
    {
        if (IsVertical)
            m_length = size.Width;
        else
            m_length = size.Height;
    }

    internal static int ScaleToPixels(int length, float weight)
    {
        // Math.Round rounds midpoints to even, so 100 * 0.125 = 12.5 gives 12; a 0 is raised to 1
        // so that no item collapses, as with 300 * 0.001.
        int value = (int)Math.Round(length * weight);

        if (value == 0)
            value = 1;
        return value;
    }

    private bool m_CheckLength(DockItem a)
    {
        int length = 0;
        foreach (DockItem item in Items)
        {
            if (IsVertical)
                length += item.Bounds.Width;
            else
                length += item.Bounds.Height;
        }

        if (IsVertical)
            length += a.Bounds.Width;
        else
            length += a.Bounds.Height;
        return length <= m_length;
    }

    /// <summary>
    /// Free room left of item i: its Left minus the widths of earlier items, floored at 0, so Left
    /// 150 after widths 50 and 40 gives 60.
    /// </summary>
    private int m_GetSpaceBefore(int i)
    {
        DockItem item;
        int pos = Items[i].Bounds.Left;
        for (int j = 0; j < i; j++)
        {
            item = Items[j];
            pos -= item.Bounds.Width;
        }
        return Math.Max(0, pos);
    }

    /// <summary>
    /// Free room right of item i: the extent minus its Right minus the widths of later items,
    /// floored at 0.
    /// </summary>
    private int m_GetSpaceAfter(int i)
    {
        DockItem item = Items[i];
        int pos = m_length - item.Bounds.Right;
        for (int j = i + 1; j < Items.Count; j++)
        {
            item = Items[j];
            pos -= item.Bounds.Width;
        }
        return Math.Max(0, pos);
    }

    /// <summary>
    /// Cross-axis end of a rectangle: Bottom when IsVertical, Right otherwise.
    /// </summary>
    private int m_GetTo(Rectangle a)
    {
        if (!IsVertical)
            return a.Right;

        return a.Bottom;
    }

    private bool m_CalculatePositions()
    {
        if (IsVertical)
        {
            // Walks the sorted items and resolves each overlap with the previous item by moving
            // earlier items left and this and later items right; it fails when the overlap is not
            // smaller than the free room on both sides together.
            FlowDirection direction = m_GetDirection();
            int offset = 0;
            for (int i = 0; i < Items.Count; i++)
            {
                Rectangle rect = Items[i].Bounds;
                int shift = Math.Max(0, offset - rect.Left);
                if (shift > 0)
                {
                    int spaceBefore = m_GetSpaceBefore(i);
                    int spaceAfter = m_GetSpaceAfter(i);
                    // With shift 30, 20 free before and 50 after: RightToLeft moves earlier items
                    // 20 left and this item 10 right, while LeftToRight moves this item 30 right
                    // and nothing left.
                    if (shift < (spaceBefore + spaceAfter))
                    {
                        if (direction == FlowDirection.RightToLeft)
                        {
                            int s = Math.Min(spaceBefore, shift);
                            m_Shift(i, s);
                            m_UnShift(i, shift - s);
                        }
                        else
                        {
                            int s = Math.Min(spaceAfter, shift);
                            m_UnShift(i, s);
                            m_Shift(i, shift - s);
                        }
                    }
                    else
                        return false;
                }
                else if (i == Items.Count - 1)
                    m_CalculateDefaultPositions();

                offset = rect.Right;
            }
        }
        else
        {
            // Near stacks items from 0 in sorted order and fails once the running position exceeds
            // the extent, checking before each item is placed.
            if (m_layoutMode == DockGroupKind.Near)
            {
                int pos = 0;
                for (int i = 0; i < Items.Count; i++)
                {
                    if (pos > m_length)
                        return false;

                    DockItem item = Items[i];
                    item.Bounds.Y = pos;
                    pos += item.Bounds.Height;
                }
            }
            else	// Far Alignment
            {
                // Far works back from the end of the extent, moving an item only when it reaches
                // past the top of the item after it, and fails when any top goes below 0.
                int pos = m_length;
                for (int i = Items.Count - 1; i >= 0; i--)
                {
                    DockItem item = Items[i];
                    Rectangle rect = item.Bounds;

                    if (rect.Bottom > pos)
                        rect.Y = pos - rect.Height;
                    pos = rect.Top;
                    if (pos < 0)
                        return false;
                    item.Bounds = rect;
                }
            }
        }
        return true;
    }

    private bool m_CalculateDefaultPositions()
    {
        if (Items.Count == 0)
            return true;
        // Only the last item is adjusted: one reaching past the extent is moved so its far edge
        // meets it, so X 150 with width 80 on 200 becomes X 120; one larger than the extent goes
        // to 0.
        DockItem item = Items[Items.Count - 1];
        Rectangle rect = item.Bounds;
        if (IsVertical)
        {
            if (rect.Right > m_length)
            {
                if (m_length > rect.Width)
                    rect.X = m_length - rect.Width;
                else
                    rect.X = 0;
            }
        }
        else
        {
            if (rect.Bottom > m_length)
            {
                if (m_length > rect.Height)
                    rect.Y = m_length - rect.Height;
                else
                    rect.Y = 0;
            }
        }

        if (Items.Count > 1)
        {
            Rectangle r = Items[Items.Count - 2].Bounds;
            // If it then overlaps the previous item, the adjusted rect is not stored; a
            // C1DockingTab makes the call fail and any other control is accepted.
            if (IsVertical && r.Right > rect.Left || !IsVertical && r.Bottom > rect.Top)
            {
                if (item.Control is C1DockingTab)
                    return false;
                else
                    return true;
            }
        }
        else if (item.Control is C1DockingTab)
        {
            // A lone C1DockingTab is placed at the start of the extent.
            if (IsVertical)
                rect.X = 0;
            else
                rect.Y = 0;
        }

        item.Bounds = rect;
        return true;
    }

    internal float GetItemWeight(Control control, int itemSize, int totalSize)
    {
        // A zero total gives weight 0, which ScaleToPixels turns into 1 pixel.
        if (totalSize == 0)
            return 0;

        float value = itemSize / ((float)totalSize);
        if ((control != null) && (control.Parent is C1CommandDock controlDock))
        {
            // While the parent dock resizes, stored factors replace the size ratio: an item's
            // weight is its factor (1 if none) over the sum of all items' factors, so factors 1.5
            // and 0.5 give 0.75 and 0.25.
            if (controlDock.IsResizingLayout)
            {
                float totalWeights = 0;
                foreach (DockItem item in Items)
                {
                    if (controlDock.ControlScaleFactors.ContainsKey(item.Control))
                        totalWeights += controlDock.ControlScaleFactors[item.Control];
                    else
                        totalWeights++;
                }
                if (totalWeights == 0)
                    totalWeights = 0.25f;
                if (double.IsInfinity(totalWeights) || double.IsNaN(totalWeights))
                    return itemSize / ((float)totalSize);

                return Convert.ToSingle(controlDock.ControlScaleFactors.ContainsKey(control) ? controlDock.ControlScaleFactors[control] : 1) / totalWeights;
            }
        }
        return value;
    }

    private int m_GetFrom(Rectangle a)
    {
        if (!IsVertical)
            return a.X;

        return a.Y;
    }

    /// <summary>
    /// Defaults to RightToLeft and switches to LeftToRight when any horizontal item before the last
    /// touches or overlaps the next item's left edge.
    /// </summary>
    private FlowDirection m_GetDirection()
    {
        FlowDirection result = FlowDirection.RightToLeft;
        for (int i = 0; i < Items.Count; i++)
        {
            DockItem item = Items[i];
            if (item.IsHorizontal && i <= (Items.Count - 2))
            {
                DockItem nextItem = Items[i + 1];
                if (item.Bounds.Right >= nextItem.Bounds.Left)
                    result = FlowDirection.LeftToRight;
            }
        }
        return result;
    }

    /// <summary>
    /// Pins a rectangle's cross-axis start to Start (Y when IsVertical, X otherwise) and keeps its
    /// position along the extent.
    /// </summary>
    private Rectangle m_Rotate(Rectangle a)
    {
        a.X = IsVertical ? a.X : m_from;
        a.Y = IsVertical ? m_from : a.Y;
        return a;
    }

    /// <summary>
    /// Moves items before i left: item i-1 by delta, then each earlier item by its remaining
    /// overlap with the one after it, stopping at the first item or once no overlap is left; if i-1
    /// ends at Left 80 and i-2 ends at 90, i-2 moves 10.
    /// </summary>
    private void m_Shift(int i, int delta)
    {
        DockItem item;
        for (int x = delta, j = i - 1; (j >= 0) && (x > 0); j--)
        {
            item = Items[j];
            item.Bounds.X -= x;
            if (j == 0)
                x = 0;
            else
                x = Math.Max(Items[j - 1].Bounds.Right - item.Bounds.Left, 0);
        }
    }

    /// <summary>
    /// Moves item i right by delta and pushes each later item by its remaining overlap with the one
    /// before it, stopping at the end or once a gap appears.
    /// </summary>
    private void m_UnShift(int i, int delta)
    {
        DockItem item;
        for (int x = delta, j = i; (j < Items.Count) && (x > 0); j++)
        {
            item = Items[j];
            item.Bounds.X += x;
            if (j == Items.Count - 1)
                x = 0;
            else
            {
                DockItem nextItem = Items[j + 1];
                x = Math.Max(item.Bounds.Right - nextItem.Bounds.Left, 0);
            }
        }
    }
}

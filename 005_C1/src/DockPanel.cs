/*
 * Lays out child elements by docking each one to an edge or letting it fill the space left over.
 * The dock of each child is kept in a private map that SetDock, SetDockStyle and Clone keep in
 * step with the child list. When a measure is pending, Reset prepares layout and calls
 * ArrangeChildren. That method sums child sizes into a content size from last child to first, then
 * cuts docked strips off the local bounds in child order and gives each Fill child what remains.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using C1.Util;

internal class DockPanel : ContainerElement
{
    /// <summary>
    /// Holds only children docked to an edge; Fill is never stored, so GetDock reads a missing key
    /// as Fill and removing an entry resets a child to Fill.
    /// </summary>
    private Dictionary<RenderElement, DockStyle> dockStyles = new Dictionary<RenderElement, DockStyle>();//items docking style accociation

    public DockPanel(TextStyle style)
        : base(style)
    {
    }

    public void SetDock(RenderElement element, DockStyle dock)
    {
        AddChild(element);
        SetDockStyle(element, dock);
    }

    public void SetDockStyle(RenderElement element, DockStyle dock)
    {
        // The element must already be a child here; SetDock calls AddChild first so this check
        // passes.
        if (element.Parent2 != this)
        {
            throw new ArgumentException("Element is not a child of this DockPanel.");
        }
        //associate item with its dock style
        if (dock == DockStyle.Fill)
        {
            if (dockStyles.ContainsKey(element))
            {
                //remove item if necessary
                dockStyles.Remove(element);
            }
        }
        else
        {
            dockStyles[element] = dock;
        }
        RequestRefresh();
    }

    public DockStyle GetDock(RenderElement element)
    {
        DockStyle docking;
        if (dockStyles.TryGetValue(element, out docking))
        {
            return docking;
        }
        else
        {
            return DockStyle.Fill;
        }
    }

    public override RenderElement Clone()
    {
        // The clone gets a map of its own, refilled by position: each original child's dock is
        // applied to the clone's child at the same index, and SetDockStyle throws unless that
        // child's parent is the clone.
        DockPanel newInstance = (DockPanel)base.Clone();
        newInstance.dockStyles = new Dictionary<RenderElement, DockStyle>();

        // restore docking
        for (int i = 0; i < Children.Count; i++)
        {
            DockStyle docking = GetDock(Children[i]);
            newInstance.SetDockStyle(newInstance.Children[i], docking);
        }

        return newInstance;
    }

    public override void Reset()
    {
        if (IsMeasurePending)
        {
            PrepareLayout();
            ArrangeChildren();
            Refresh(false);
        }
    }

    protected override void ArrangeChildren()
    {
        SizeF contentSize = SizeF.Empty;

        // Content size is built from last child to first: Top and Bottom add heights, Left and
        // Right add widths, and the other axis takes the maximum. For a Top child 100x20 before a
        // Fill child 80x40, the Fill gives 80x40 and the Top then makes it 100x60.
        for (int i = Children.Count - 1; i >= 0; i--)
        {
            RenderElement element = Children[i];

            if (!element.IsVisible)
            {
                continue;
            }

            if (element.HasFixedSize)
            {
                element.RequestRefresh();
            }

            if (element.IsMeasurePending)
            {
                element.Reset();
            }

            switch (GetDock(element))
            {
                case DockStyle.Top:
                case DockStyle.Bottom:
                    contentSize.Height += element.Height;
                    contentSize.Width = Math.Max(contentSize.Width, element.Width);
                    break;

                case DockStyle.Left:
                case DockStyle.Right:
                    contentSize.Width += element.Width;
                    contentSize.Height = Math.Max(contentSize.Height, element.Height);
                    break;

                case DockStyle.Fill:
                    contentSize.Width = Math.Max(contentSize.Width, element.Width);
                    contentSize.Height = Math.Max(contentSize.Height, element.Height);
                    break;
            }
        }
        SetContentSize(false, contentSize);

        // Place Elements
        RectangleF rcLayout = LocalBounds;

        foreach (RenderElement element in Children)
        {
            if (!element.IsVisible)
            {
                continue;
            }

            RectangleF rcElement = rcLayout;
            // Each strip is clamped to what remains, so a child larger than the leftover space
            // never drives the remaining rectangle negative.
            float height = Math.Min(element.Height, rcLayout.Height);
            float width = Math.Min(element.Width, rcLayout.Width);

            DockStyle docking = GetDock(element);
            // When IsDirty is set, Left and Right swap sides, mirroring the layout; StackPanel
            // uses the same flag for its right-to-left branch.
            if (IsDirty)
            {
                if (docking == DockStyle.Left)
                {
                    docking = DockStyle.Right;
                }
                else if (docking == DockStyle.Right)
                {
                    docking = DockStyle.Left;
                }
            }

            switch (docking)
            {
                case DockStyle.Top:
                    // top
                    rcElement.Height = height;
                    rcLayout.Y += height;
                    rcLayout.Height -= height;
                    break;

                case DockStyle.Bottom:
                    // bottom
                    rcElement.Y = rcLayout.Bottom - height;
                    rcElement.Height = height;
                    rcLayout.Height -= height;
                    break;

                case DockStyle.Left:
                    // left
                    rcElement.Width = width;
                    rcLayout.X += width;
                    rcLayout.Width -= width;
                    break;

                case DockStyle.Right:
                    // right
                    rcElement.X = rcLayout.Right - width;
                    rcElement.Width = width;
                    rcLayout.Width -= width;
                    break;

                // Fill children get no bounds in this loop; the continue skips SetBounds, and they
                // are placed after every docked child.
                case DockStyle.Fill:
                    // do nothing
                    continue;
            }

            element.SetBounds(rcElement);
        }

        // Fill elements use the remaining rect
        foreach (RenderElement element in Children)
        {
            // Each visible Fill child receives the same leftover rectangle, so several Fill
            // children overlap.
            if (element.IsVisible && GetDock(element) == DockStyle.Fill)
            {
                element.SetBounds(rcLayout);
            }
        }
    }
}

/*
 * Stacks visible children one after another along a single axis, with the style's Size supplying
 * the gap between them. The stack is horizontal when the Selectable flag is set and vertical
 * otherwise. When a measure is pending, Reset runs ArrangeChildren to measure children, place them
 * along the axis and record the content size. It then runs AlignChildren to shift or stretch them
 * inside the local bounds, and finally refreshes. When IsDirty is set, ArrangeChildren lays a
 * horizontal stack out from the right edge toward the left, and StretchChildren keeps right edges
 * fixed.
 */
using System;
using System.Drawing;
using C1.Util;

internal class StackPanel : ContainerElement
{
    public StackPanel(TextStyle style, bool horizontal = false)
        : base(style)
    {
        // The orientation lives in the Selectable flag: true means horizontal, and both
        // IsHorizontal and IsVertical read and write that one flag.
        SetFlag(RenderElement.ElementFlags.Selectable, horizontal);
    }

    public bool IsHorizontal
    {
        get
        {
            return HasFlag(RenderElement.ElementFlags.Selectable);
        }
        set
        {
            if (SetFlag(RenderElement.ElementFlags.Selectable, value))
            {
                RequestRefresh();
            }
        }
    }

    public bool IsVertical
    {
        get
        {
            return !HasFlag(RenderElement.ElementFlags.Selectable);
        }
        set
        {
            if (SetFlag(RenderElement.ElementFlags.Selectable, !value))
            {
                RequestRefresh();
            }
        }
    }

    public override void Reset()
    {
        if (IsMeasurePending)
        {
            // Placement must come before alignment, since AlignChildren moves children from the
            // positions ArrangeChildren leaves.
            ArrangeChildren();
            AlignChildren();
            Refresh(false);
        }
    }

    protected override void ArrangeChildren()
    {
        //
        // mark to all Elements that they must be stretched by current dimension.
        //
        System.Drawing.RectangleF rcLayout = LocalBounds;
        PointF location = rcLayout.Location;
        SizeF contentSize = SizeF.Empty;
        TextStyle dpiProvider = EffectiveStyle;
        // The style's Size is used as the gap: its width between items of a horizontal stack, its
        // height between items of a vertical one.
        float deltaWidth = dpiProvider.Size.Width;
        float deltaHeight = dpiProvider.Size.Height;
        bool horizontal = HasFlag(RenderElement.ElementFlags.Selectable);

        // Stretch on the cross axis sets the Stretch flag on every child, visible or not.
        if ((horizontal && dpiProvider.VerticalAlign == VerticalAlignment.Stretch) ||
            (!horizontal && dpiProvider.HorizontalAlign == HorizontalAlignment.Stretch))
        {
            foreach (RenderElement element in Children)
            {
                element.SetFlag(RenderElement.ElementFlags.Stretch, true);
            }
        }

        // zeroSize stays true until a visible child with nonzero size on the main axis advances
        // the cursor, so the trailing gap is taken back only when one was added.
        bool zeroSize = true;
        if (!IsDirty)
        {
            foreach (RenderElement element in Children)
            {
                if (element.IsVisible)
                {
                    if (element.IsMeasurePending)
                    {
                        bool storeMark = false;
                        if (horizontal && dpiProvider.VerticalAlign == VerticalAlignment.Stretch)
                        {
                            // When the panel's height is fixed but the child's is not, the child
                            // is given the panel's height before it is measured and is marked
                            // HeightFixed afterwards.
                            if (!IsHeightResizable && element.IsHeightResizable)
                            {
                                storeMark = true;
                                element.Height = rcLayout.Height;
                            }
                            element.Reset();
                            if (storeMark)
                            {
                                element.SetFlagNotify(ElementFlags.HeightFixed, true, false);
                            }
                        }
                        else if (!horizontal && dpiProvider.HorizontalAlign == HorizontalAlignment.Stretch)
                        {
                            // The same step for a vertical stack with horizontal Stretch, using
                            // width and WidthFixed.
                            if (!IsWidthResizable && element.IsWidthResizable)
                            {
                                storeMark = true;
                                element.Width = rcLayout.Width;
                            }
                            element.Reset();
                            if (storeMark)
                            {
                                element.SetFlagNotify(ElementFlags.WidthFixed, true, false);
                            }
                        }
                        else
                        {
                            element.Reset();
                        }
                    }

                    // Each child is placed at the cursor; only a child with nonzero size on the
                    // main axis moves it, so a zero-size child shares the next child's position.
                    element.Location = location;
                    if (horizontal)
                    {
                        if (element.Width > 0)
                        {
                            zeroSize = false;
                            location.X += element.Width + deltaWidth;
                        }
                        if (element.Height > contentSize.Height)
                        {
                            contentSize.Height = element.Height;
                        }
                    }
                    else
                    {
                        if (element.Height > 0)
                        {
                            zeroSize = false;
                            location.Y += element.Height + deltaHeight;
                        }
                        if (element.Width > contentSize.Width)
                        {
                            contentSize.Width = element.Width;
                        }
                    }
                }
            }
            // For a horizontal stack at X 0 with gap 5 and widths 10 and 20, the cursor goes 0,
            // 15, 40, is taken back to 35, and 35 becomes the content width.
            if (horizontal)
            {
                if (!zeroSize)
                {
                    location.X -= deltaWidth;
                }//extra delta added in the last iteration
                contentSize.Width = location.X - rcLayout.X;
            }
            else
            {
                if (!zeroSize)
                {
                    location.Y -= deltaHeight;
                }//extra delta added in the last iteration
                contentSize.Height = location.Y - rcLayout.Y;
            }
        }
        else
        {//right to left
            // The cursor starts at the right edge and each child is put to its left at cursor
            // minus width; in a vertical stack the cursor's X never moves, so all children line up
            // on the right edge.
            location.X += rcLayout.Width;//left is a base coordinate to detect a difference for a case of HorizontalAlignment.Stretch
            float left = location.X;
            foreach (RenderElement element in Children)
            {
                if (element.IsVisible)
                {
                    if (element.IsMeasurePending)
                    {
                        bool storeMark = false;
                        if (horizontal && dpiProvider.VerticalAlign == VerticalAlignment.Stretch)
                        {
                            if (!IsHeightResizable && element.IsHeightResizable)
                            {
                                storeMark = true;
                                element.Height = rcLayout.Height;
                            }
                            element.Reset();
                            if (storeMark)
                            {
                                element.SetFlagNotify(ElementFlags.HeightFixed, true, false);
                            }
                        }
                        else if (!horizontal && dpiProvider.HorizontalAlign == HorizontalAlignment.Stretch)
                        {
                            if (!IsWidthResizable && element.IsWidthResizable)
                            {
                                storeMark = true;
                                element.Width = rcLayout.Width;
                            }
                            element.Reset();
                            if (storeMark)
                            {
                                element.SetFlagNotify(ElementFlags.WidthFixed, true, false);
                            }
                        }
                        else
                        {
                            element.Reset();
                        }
                    }

                    float x = location.X - element.Width;
                    element.Location = new PointF(x, location.Y);
                    // left records the smallest X given to any visible child and is used below to
                    // shift the row.
                    if (x < left)
                    {
                        left = x;
                    }

                    if (horizontal)
                    {
                        if (element.Width > 0)
                        {
                            zeroSize = false;
                            location.X -= element.Width + deltaWidth;
                        }
                        if (element.Height > contentSize.Height)
                        {
                            contentSize.Height = element.Height;
                        }
                    }
                    else
                    {
                        if (element.Height > 0)
                        {
                            zeroSize = false;
                            location.Y += element.Height + deltaHeight;
                        }
                        if (element.Width > contentSize.Width)
                        {
                            contentSize.Width = element.Width;
                        }
                    }
                }
            }
            // With width 100, gap 5 and widths 10 and 20, children land at X 90 and 65, the cursor
            // ends at 60 and is moved back to 65, and the content width is 100 minus 65, or 35.
            if (horizontal)
            {
                if (!zeroSize)
                {
                    location.X += deltaWidth;
                }//extra delta added in the last iteration
                contentSize.Width = rcLayout.Right - location.X;
            }
            else
            {
                if (!zeroSize)
                {
                    location.Y -= deltaHeight;
                }//extra delta added in the last iteration
                contentSize.Height = location.Y - rcLayout.Y;
            }

            //fix element's positions in HorizontalAlignment.Stretch
            if (IsWidthResizable)
            {
                // When the width is resizable the whole row is shifted so the leftmost child
                // starts at the layout's left edge: in the example above the offset is -65, moving
                // the children to 25 and 0.
                float offset = (float)(rcLayout.X - left);
                if (offset != 0)
                {
                    foreach (RenderElement element in Children)
                    {
                        if (element.IsVisible)
                        {
                            element.Location = new PointF(element.X + offset, element.Y);
                        }
                    }
                }
            }
        }

        SetContentSize(false, contentSize);
    }

    protected override void AlignChildren()
    {
        if (IsContainer)
        {
            TextStyle dpiProvider = EffectiveStyle;
            RectangleF layoutRect = LocalBounds;
            // In a horizontal stack the cross axis is aligned child by child (index i, count 1),
            // while the main axis is aligned as one group over all children; alignments not listed
            // in the switches leave positions as they are.
            if (HasFlag(RenderElement.ElementFlags.Selectable))
            {//horizontal
                VerticalAlignment va = dpiProvider.VerticalAlign;
                switch (va)
                {
                    case VerticalAlignment.Center:
                    case VerticalAlignment.Bottom:
                        for (int i = 0; i < Children.Count; i++)
                        {
                            AlignVertically(layoutRect, va, i, 1);
                        }
                        break;

                    case VerticalAlignment.Stretch:
                        StretchChildren(false);//for all
                        break;
                }

                HorizontalAlignment ha = dpiProvider.HorizontalAlign;
                switch (ha)
                {
                    case HorizontalAlignment.Center:
                    case HorizontalAlignment.Right:
                        AlignHorizontally(layoutRect, ha, 0, Children.Count);
                        break;

                    case HorizontalAlignment.Stretch:
                        // Main-axis Stretch resizes a lone child to the full width; with more
                        // children it is passed to AlignHorizontally as a group alignment instead.
                        if (Children.Count == 1)
                        {
                            StretchChildren(true);
                        }
                        else
                        {
                            AlignHorizontally(layoutRect, ha, 0, Children.Count);
                        }
                        break;
                }
            }
            else
            {//vertical
                // A vertical stack mirrors this: horizontal alignment per child, vertical
                // alignment as one group, and StretchChildren on the main axis only for a single
                // child.
                HorizontalAlignment ha = dpiProvider.HorizontalAlign;
                switch (ha)
                {
                    case HorizontalAlignment.Center:
                    case HorizontalAlignment.Right:
                        for (int i = 0; i < Children.Count; i++)
                        {
                            AlignHorizontally(layoutRect, ha, i, 1);
                        }
                        break;

                    case HorizontalAlignment.Stretch:
                        StretchChildren(true);//for all
                        break;
                }

                VerticalAlignment va = dpiProvider.VerticalAlign;
                switch (va)
                {
                    case VerticalAlignment.Center:
                    case VerticalAlignment.Bottom:
                        AlignVertically(layoutRect, va, 0, Children.Count);
                        break;

                    case VerticalAlignment.Stretch:
                        if (Children.Count == 1)
                        {
                            StretchChildren(false);//for all
                        }
                        else
                        {
                            AlignVertically(layoutRect, va, 0, Children.Count);
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// StretchChildren(true) sets every visible child's width to the panel's local width and
    /// StretchChildren(false) sets its height; each starts from the child's own bounds, so its
    /// other values are kept unless IsDirty moves X.
    /// </summary>
    private void StretchChildren(bool horizontalAlignment)
    {
        SizeF size = LocalBounds.Size;
        // Under IsDirty the width grows by the difference and X moves left by the same amount,
        // keeping the right edge: a child at X 60 with width 40 in a panel 100 wide ends at X 0
        // with width 100.
        bool horizontal = IsDirty;
        foreach (RenderElement element in Children)
        {
            if (element.IsVisible)
            {
                RectangleF rcLayout = element.Bounds;
                if (!horizontalAlignment)//Vertical alignment
                {
                    rcLayout.Height = size.Height;
                }
                else//Horizontal alignment
                {
                    if (!horizontal)
                    {
                        rcLayout.Width = size.Width;
                    }
                    else
                    {//apply offset for horizontal
                        float n = size.Width - rcLayout.Width;
                        rcLayout.Width += n;
                        rcLayout.X -= n;
                    }
                }

                element.SetBounds(rcLayout);
            }
        }
    }
}

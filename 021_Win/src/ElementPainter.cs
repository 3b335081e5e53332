/*
 * Draws one preview element inside a splitter panel. The owner's flag state picks a background and
 * border color, and then an image that the owner supplies for the element's flags is drawn centred
 * in the element's bounds. The constructor stores the painter in the panel's Tag, so code holding
 * the panel can reach it. Bounds must be set before Paint, because Paint draws only inside that
 * rectangle.
 */
using System;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using C1.Win.Ribbon;
using C1.Win.SplitContainer;
using C1.Win.RibbonPreview;

/// <summary>
/// Paints a preview element hosted in a splitter panel.
/// </summary>
internal class ElementPainter
{
    C1RibbonPreview _owner;
    C1SplitterPanel _panel;

    ElementFlags _flags;
    RibbonPreviewAction _action;

    Rectangle _rect;

    internal ElementPainter(C1RibbonPreview owner, C1SplitterPanel panel, 
        ElementFlags flags, RibbonPreviewAction action)
    {
        _owner = owner;
        _flags = flags;
        _action = action;
        _panel = panel;
        panel.Tag = this;
    }

    internal C1SplitterPanel Panel
    {
        get
        {
            return _panel;
        }
    }

    internal ElementFlags Flags
    {
        get
        {
            return _flags;
        }
    }

    internal RibbonPreviewAction Action
    {
        get
        {
            return _action;
        }
    }

    internal Rectangle Bounds
    {
        get
        {
            return _rect;
        }
        set
        {
            _rect = value;
        }
    }

    internal void Paint(Graphics g)
    {
        Color border, back;

        // Enabled means every bit of _flags is set in the owner's _state, not just one of them.
        // For example, flags 0b0110 with state 0b0100 counts as not enabled.
        bool enabled = ((_owner._state & _flags) == _flags);
        bool selected = ((_owner._down & _flags) == _flags);

        // Four color pairs are chosen: neither state uses the normal colors, selected only uses
        // the down colors, enabled only uses the hover colors, and both use the checked colors.
        if (!enabled && !selected)
        {
            border = _owner._border;
            back = _owner._back;
        }
        else if (!enabled)
        {
            border = _owner._border_down;
            back = _owner._back_down;
        }
        else if (!selected)
        {
            border = _owner._border_over;
            back = _owner._back_over;
        }
        else
        {
            border = _owner._border_checked;
            back = _owner._back_checked;
        }

        Rectangle rc = _rect;
        // An empty Color skips that layer, so the fill or the border can be left out.
        if (!back.IsEmpty)
        {
            Brush b = new SolidBrush(back);
            g.FillRectangle(b, rc);
            b.Dispose();
        }

        if (!border.IsEmpty)
        {
            Pen p = new Pen(border);
            // Shrunk by one pixel because DrawRectangle covers Width+1 by Height+1 pixels. rc
            // keeps this smaller size for the image drawn below.
            rc.Width -= 1; rc.Height -= 1;
            g.DrawRectangle(p, rc);
            p.Dispose();
        }

        int w = DpiScaling.Scale(rc.Size.Width);
        int h = DpiScaling.Scale(rc.Size.Height);
        Image img = _owner.getimage(_flags, new Size(w, h));

        // Centres the image in _rect. With a border drawn, rc is one pixel smaller, so for a width
        // of 20 the offset is (20-19)/2 = 0.
        int x = _rect.X + (_rect.Width- rc.Size.Width) / 2;
        int y = _rect.Y + (_rect.Height- rc.Size.Height) / 2;
        g.DrawImage(img, new Rectangle(x, y, rc.Size.Width, rc.Size.Height));
    }
}

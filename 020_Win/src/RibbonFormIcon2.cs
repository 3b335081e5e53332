/*
 * Works out where a small form icon sits in a ribbon form's caption and paints it there.
 * UpdateIconLayout must run before DrawIcon: it decides visibility and stores IconBounds, IconX
 * and IconY in device pixels, which DrawIcon then reads to paint a square 26 logical units wide.
 * For right-to-left forms the layout is mirrored horizontally.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using C1.Win.Ribbon;

internal class RibbonFormIcon2
{
    C1RibbonForm _form;

    public RibbonFormIcon2(C1RibbonForm form)
    {
        _form = form;
    }

    nint _windowHandle;
    internal nint IconHandle
    {
        get{ return _windowHandle; }
        set{ _windowHandle = value; }
    }

    Rectangle _iconRect;
    public Rectangle IconBounds
    {
        get { return _iconRect; }
        protected set { _iconRect = value; }
    }

    int _x;
    public int IconX
    {
        get { return _x; }
        protected set { _x = value; }
    }

    int _y;
    public int IconY
    {
        get { return _y; }
        protected set { _y = value; }
    }

    bool _visible = false;
    public bool IsIconShown
    {
        get { return _visible; }
        protected set { _visible = value; }
    }

    protected C1RibbonForm OwnerForm
    {
        get { return _form; }
    }

    /// <summary>
    /// Visibility is reset to false first, so any form failing the checks ends hidden. The return
    /// value reports only a change in visibility, not in position. When the icon is hidden,
    /// IconBounds, IconX and IconY keep their previous values.
    /// </summary>
    internal virtual bool UpdateIconLayout(Rectangle bounds)
    {
        bool oldVisible = IsIconShown;
        IsIconShown = false;

        var formBorderStyle = _form.FormBorderStyle;

        if (_form.IsMDIForm && _form.ShowIcon && _form.ControlBox &&
            formBorderStyle != FormBorderStyle.FixedDialog &&
            formBorderStyle != FormBorderStyle.FixedToolWindow &&
            formBorderStyle != FormBorderStyle.SizableToolWindow)
        {
            IsIconShown = true;

            int borderSizeLogical = _form.GetFormBorderSize();
            //px
            int borderSize = OwnerForm.LogicalToDeviceUnits(borderSizeLogical);
            int formIconLeft = OwnerForm.LogicalToDeviceUnits(_form.RibbonStyle.ConstSet[StyleConst.FormIconOffsetX]) + borderSize;
            int formIconTop = OwnerForm.LogicalToDeviceUnits(_form.RibbonStyle.ConstSet[StyleConst.FormIconOffsetY]) + borderSize;
            int formIconCaptionHeight = OwnerForm.LogicalToDeviceUnits(_form.RibbonStyle.ConstSet[StyleConst.FormTitleHeight]);

            int iconSizePixels = OwnerForm.LogicalToDeviceUnits(26);

            if (!_form.FriendlyRTL)
            {
                // The width runs from just inside the border to the icon's right edge, so it
                // equals formIconLeft plus the icon size minus the border.
                this.IconBounds = new Rectangle(bounds.X + borderSize, bounds.Y + borderSize,
                    formIconLeft + iconSizePixels - borderSize, formIconCaptionHeight);

                this.IconX = formIconLeft;
                this.IconY = formIconTop;
            }
            else
            {
                // Mirrored from the right edge: with bounds X 0, width 800, formIconLeft 10 and a
                // 26 px icon, X is 764.
                this.IconBounds = new Rectangle(bounds.X + bounds.Width - formIconLeft - iconSizePixels,
                    bounds.Y + borderSize, formIconLeft + iconSizePixels - borderSize,
                    formIconCaptionHeight);
                // Unlike IconBounds, IconX leaves out bounds.X.
                this.IconX = bounds.Width - formIconLeft - iconSizePixels;
                this.IconY = formIconTop;
            }
        }

        return (IsIconShown != oldVisible);
    }

    internal virtual void DrawIcon(Graphics g)
    {
        // Nothing is drawn while the icon is hidden or the form has no small icon.
        if (IsIconShown && _form.FormIconSmall != null)
        {
            int iconSizePixels = OwnerForm.LogicalToDeviceUnits(26);

            //draw icon
            g.DrawImage(_form.FormIconSmall, IconX, IconY, iconSizePixels, iconSizePixels);
        }
    }
}

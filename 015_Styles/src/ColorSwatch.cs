using System;
using System.Drawing;
using System.Linq;
using System.Windows.Automation.Provider;
using C1.Framework;
using C1.Win.Input.Pickers.ColorPicker.Styles;
using C1.Win.Input.Pickers.Styles;
using C1.Win.Util;

/// <summary>
/// Element for a color inside <see cref="ColorGridPicker"/> list.
/// </summary>
internal class ColorSwatch : PickerElementBase<PickerButtonStyle>, IColorHolder, IColorButton, C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider
{
    private const int LineWidth = 2;
    private const int BorderWidth = 1;
    private Color color; // color
    /// <summary>
    /// Raised when the swatch becomes hot; the grid uses it to follow the mouse with its keyboard
    /// position.
    /// </summary>
    public System.EventHandler Activated; // event

    /// <summary>Initializes an instance of the <see cref="ColorSwatch"/> class.</summary>
    /// <param name="color">The color for the item.</param>
    /// <param name="isHitTestable">Determines whether the element is hit testable.</param>
    public ColorSwatch(Color color, bool isHitTestable = false)
        : base(isHitTestable)
    {
        this.SwatchColor = color;
    }

    /// <summary>
    /// Determines whether IsHot property is changed.
    /// </summary>
    /// <param name="flags">The flags.</param>
    protected override void OnStateChanged(ElementFlags flags)
    {
        // Fires on every state change while hot, not only on the transition into hot.
        if (base.IsHot)
        {
            this.Activated?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Renders an element using the specified graphics engine and bounds.</summary>
    /// <param name="g">The drawing surface.</param>
    /// <param name="rect">The display rectangle within which to show the element.</param>
    public override void Render(Graphics g, Rectangle rect)
    {
        base.Render(g, rect);

        if (ColorHelper.IsTransparent(this.SwatchColor))
        {
            // Drawing is confined to the area inside the border so the marker never covers it.
            rect = base.Style.Deflate(rect);
            // The previous clip is saved and restored so later rendering is not limited to this
            // swatch.
            RectangleF clip = g.ClipBounds;

            g.SetClip(rect);
            // A transparent color is shown as a red diagonal from bottom-left to top-right, line
            // width scaled to DPI.
            using (Pen pen = new Pen(Color.Red, this.ScaleToDeviceDPI(LineWidth)))
            {
                g.DrawLine(pen, new Point(rect.Left, rect.Bottom), new Point(rect.Right, rect.Top));
            }
            g.SetClip(clip);
        }
        else if (this.SwatchColor.IsEmpty)
        {
            rect = base.Style.Deflate(rect);

            RectangleF clip = g.ClipBounds;
            g.SetClip(rect);
            using (Pen pen = new Pen(Color.Gray, this.ScaleToDeviceDPI(LineWidth)))
            {
                var bps = base.Style.Border;
                // The rectangle is grown back by the border so the marks are computed from the
                // full bounds, while the clip still keeps them inside the border.
                rect.X -= bps.Left;
                rect.Y -= bps.Top;
                rect.Width += bps.Width;
                rect.Height += bps.Height;

                // Midpoints of the full rectangle; for a 20 by 20 rect at 0,0 both centres are 10.
                int centerX = (int)(rect.Left + ((rect.Right - rect.Left) * .5));
                int centerY = (int)(rect.Top + ((rect.Bottom - rect.Top) * .5));
                // An empty color is shown by two gray lines, one from the left midpoint to the
                // bottom middle and one from the top middle to the right midpoint.
                g.DrawLine(pen, new Point(rect.Left, centerY), new Point(centerX, rect.Bottom));
                g.DrawLine(pen, new Point(centerX, rect.Top), new Point(rect.Right, centerY));
            }
            g.SetClip(clip);
        }
    }

    /// <summary>Gets/sets color.</summary>
    public virtual Color SwatchColor
    {
        get => this.color;
        set
        {
            if (this.color != value)
            {
                // The back color of every state is set together so a hit-testable swatch keeps
                // showing its own color when hot, pressed or disabled.
                base.Style.BackColor = this.color = value;
                if (base.HitTestable)
                {
                    base.Style.Hot.BackColor = value;
                    base.Style.Pressed.BackColor = value;
                    base.Style.HotPressed.BackColor = value;
                    base.Style.Disabled.BackColor = value;
                }
            }

            // Invalidates even when the color is unchanged.
            base.Invalidate();
        }
    }

    /// <summary>Applies <see cref="PickerButtonStyle"/> style data to the <see cref="ColorSwatch"/> instance.</summary>
    /// <param name="style"><see cref="PickerButtonStyle"/> instance with style data.</param>
    /// <param name="dpi">The DPI.</param>
    protected override void ApplyStyle(PickerButtonStyle style, int dpi)
    {
        // Every state gets a 1 pixel border so the size does not shift between states.
        base.Style.Border = 1;
        base.Style.BorderColor = style.Default.BorderColor;
        if (base.HitTestable)
        {
            base.Style.Hot.Border = 1;
            base.Style.Hot.BorderColor = style.Hot.BorderColor;

            base.Style.Pressed.Border = 1;
            base.Style.Pressed.BorderColor = style.Pressed.BorderColor;

            base.Style.HotPressed.Border = 1;
            base.Style.HotPressed.BorderColor = style.HotPressed.BorderColor;

            base.Style.Disabled.Border = 1;
            base.Style.Disabled.BorderColor = style.HotPressed.BorderColor;

            // Only hit-testable swatches, the grid cells, size themselves; swatches inside labeled
            // elements are sized by their container.
            base.Size = SquareSizeHelper.FromSide(DpiHelper.ScaleToDPI(Defaults.SquareSize, dpi));
        }
    }

    /// <summary>Gets style.</summary>
    /// <param name="style"><see cref="C1.Win.Themes.BaseStyle"/> instance contains style data.</param>
    /// <returns><see cref="PickerButtonStyle"/> instance with style data.</returns>
    protected override PickerButtonStyle GetButtonStyle(C1.Win.Themes.BaseStyle style)
    {
        return (style as ColorPickerStyles)?.DropDown.Button ?? base.GetButtonStyle(style);
    }

    /// <summary>Gets color list item is placed in.</summary>
    private ColorGridPicker OwnerPicker => this.GetParent<ColorGridPicker>();

    /// <summary>
    /// Selection state for UI Automation comes from the owning grid; the swatch must sit inside a
    /// ColorGridPicker for these members to work.
    /// </summary>
    bool C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider.IsSelected => this.OwnerPicker.SelectedItem == this;

    IRawElementProviderSimple C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider.SelectionContainer => C1.Win.Accessibility.UiaItem.FindUiaItemInCache(this.OwnerPicker);

    void C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider.AddToSelection() => this.OwnerPicker.SelectItem(this, false, false);
    /// <summary>
    /// Removing from selection clears the owner's selection entirely rather than only this item.
    /// </summary>
    void C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider.RemoveFromSelection() => this.OwnerPicker.SelectItem(null, false, false);
    void C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider.Select() => this.OwnerPicker.SelectItem(this, false, false);
}

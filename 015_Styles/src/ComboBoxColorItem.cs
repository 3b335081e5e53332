using System.Drawing;
using System.Linq;
using System.Windows.Automation.Provider;
using C1.Framework;
using C1.Win.Input;
using C1.Win.Input.Pickers.ColorPicker.Styles;
using C1.Win.Input.Styles;

/// <summary>
/// Element container for drop-down list items.
/// </summary>
internal class ComboBoxColorItem : LabeledSwatch<ComboBoxItemStyle>, IColorButton, C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider, C1.Win.Accessibility.Items.BaseInterfaces.IUiaScrollItemProvider
{
    /// <summary>
    /// Left, top, right and bottom item padding in unscaled pixels, scaled to DPI for every state.
    /// </summary>
    private static Thickness ItemPadding = new Thickness(4, 3, 3, 3);
    private bool fullRowSelection;

    public ComboBoxColorItem(Color color, int index = 0)
        : base(color, index)
    {
    }

    /// <summary>Applies <see cref="ComboBoxItemStyle"/> style data to the <see cref="ComboBoxColorItem"/> instance.</summary>
    /// <param name="value"><see cref="ComboBoxItemStyle"/> instance with style data to apply.</param>
    /// <param name="b">DPI to use.</param>
    protected override void ApplyStyle(ComboBoxItemStyle value, int b)
    {
        base.ApplyStyle(value, b);

        // Full-row highlight is drawn only when the theme asks for full-row selection.
        this.fullRowSelection = value.SelectionView == SelectionView.FullRow;
        this.Style.Padding = this.ScaleToDeviceDPI(ComboBoxColorItem.ItemPadding);
        this.Style.Hot.Padding = this.ScaleToDeviceDPI(ComboBoxColorItem.ItemPadding);
        this.Style.Pressed.Padding = this.ScaleToDeviceDPI(ComboBoxColorItem.ItemPadding);
        this.Style.HotPressed.Padding = this.ScaleToDeviceDPI(ComboBoxColorItem.ItemPadding);
        this.Style.Disabled.Padding = this.ScaleToDeviceDPI(ComboBoxColorItem.ItemPadding);
    }

    /// <summary>
    /// Gets list item style.
    /// </summary>
    /// <param name="style">The style.</param>
    /// <returns>Returned ComboBoxItemStyle.</returns>
    protected override ComboBoxItemStyle GetButtonStyle(C1.Win.Themes.BaseStyle style)
    {
        return (style as ColorPickerStyles)?.DropDown.Item ?? base.GetButtonStyle(style);
    }

    /// <summary>
    /// Renders list item using passed graphics.
    /// </summary>
    /// <param name="g">The drawing surface.</param>
    /// <param name="rect">The display rectangle within which to show the element.</param>
    public override void Render(Graphics g, Rectangle rect)
    {
        base.Render(g, rect);

        // The highlight is drawn after the base so it lies over the item's background and content.
        this.DrawHighlight(g, rect);
    }

    /// <summary>
    /// Draws highlight and focus rectangle.
    /// </summary>
    /// <param name="g">The graphics.</param>
    /// <param name="rect">The rectangle.</param>
    private void DrawHighlight(Graphics g, Rectangle rect)
    {
        if (!this.fullRowSelection)
        {
            return;
        }

        if (this.IsEnabled)
        {
            // Highlighted when focused, or while the mouse is held down over the item.
            if (base.Focused || (base.IsPressed && base.IsHot))
            {
                // Highlight focused item.
                rect = this.Style.Margins.Deflate(rect);
                // The brush depends on whether the item is hot, and right-to-left layout is passed
                // on.
                DrawUtil.DrawHighlightSelector(rect, g, this.IsHot ? this.Style.Pressed.BorderBrush : this.Style.HotPressed.BorderBrush, base.RightToLeft, false);
            }
        }
    }

    /// <summary>Gets items list</summary>
    private ColorList OwnerList => this.GetParent<ColorList>();

    /// <summary>
    /// Selection state comes from the owning list; the item must sit inside a ColorList for these
    /// members to work.
    /// </summary>
    bool C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider.IsSelected => this.OwnerList.SelectedItem == this;

    IRawElementProviderSimple C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider.SelectionContainer => C1.Win.Accessibility.UiaItem.FindUiaItemInCache(this.OwnerList);

    void C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider.AddToSelection() => this.OwnerList.SelectItem(this, false, false);
    void C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider.RemoveFromSelection() => this.OwnerList.SelectItem(null, false, false);
    void C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider.Select() => this.OwnerList.SelectItem(this, false, false);

    void C1.Win.Accessibility.Items.BaseInterfaces.IUiaScrollItemProvider.ScrollIntoView()
    {
        this.GetParent<ColorList>().ScrollablePanel.ScrollIntoView(this);
    }
}

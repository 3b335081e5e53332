using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Automation.Provider;
using C1.Framework;
using C1.Win.Input.Pickers.ColorPicker.Styles;
using C1.Win.Input.Pickers.Styles;
using C1.Win.Util;

/// <summary>
/// Color swatch element for basic colors implementation.
/// </summary>
internal class ColorGridPicker : ColorSwatchBase<ColorSwatch, PickerButtonStyle>, C1.Win.Accessibility.ISupportUiaContainer, C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionProvider
{
    /// <summary>
    /// Vertical padding applied above and below the grid content in ApplyStyle, in unscaled pixels
    /// before DPI scaling.
    /// </summary>
    private const int VerticalPadding = 2;
    /// <summary>
    /// One pixel gap between neighbouring swatches, scaled to DPI along with the rest of the
    /// content style.
    /// </summary>
    private static Size ItemSpacing = new Size(1, 1);
    private int squareSize; // size of square
    private int row; // current row
    private int column; // current column

    private int rowCount;
    private int columnCount;

    /// <summary>
    /// Initializes an instance of the <see cref="ColorGridPicker"/> class.
    /// </summary>
    public ColorGridPicker()
        : this(ColorPalettes.Instance.BasicColors)
    {
    }

    /// <summary>
    /// Initializes an instance of the <see cref="ColorGridPicker"/> class based on a list of colors.
    /// </summary>
    /// <param name="color">The list of colors.</param>
    protected ColorGridPicker(IList<Color> color)
    {
        // Row count is fixed at 10 for keyboard navigation; MoveDown clamps to row 9 regardless of
        // how many colors were added.
        this.rowCount = 10;
        this.columnCount = Defaults.ColumnCount;
        base.ScrollBars = System.Windows.Forms.ScrollBars.None;
        base.ContentElement = new FlowPanel { Style = new Style(), Orientation = System.Windows.Forms.Orientation.Horizontal };

        // Each color becomes a swatch via AddColor, so the swatch order matches the list order and
        // FocusCurrent's row-major index relies on it.
        ColorListHelper.ForEach<Color>(color, this.AddColor);
    }

    /// <summary>Fires when focus is set.</summary>
    /// <param name="e"><see cref="EventArgs"/> instance containing event data.</param>
    public override void OnGotFocus(EventArgs e)
    {
        base.OnGotFocus(e);
        // Keyboard focus always restarts at the top-left swatch when the grid receives focus.
        this.row = 0;
        this.column = 0;
        this.FocusCurrent();
    }

    /// <summary>
    /// Applies style.
    /// </summary>
    /// <param name="style">The style.</param>
    /// <param name="dpi">The DPI.</param>
    public override void ApplyStyle(C1.Win.Themes.BaseStyle style, int dpi)
    {
        // The swatch side is scaled here so Layout can size the panel to exactly the column count
        // of swatches.
        this.squareSize = DpiHelper.ScaleToDPI(Defaults.SquareSize, dpi);
        base.ContentElement.Style.ChildSpacing = ColorGridPicker.ItemSpacing;
        base.ContentElement.Style.Padding = new Thickness(0, 2, 0, 2);
        // Scaling runs after the spacing and padding are set, so those unscaled values are what
        // get scaled.
        DpiHelper.ScaleToDPI(base.ContentElement.Style, dpi);

        base.ApplyStyle(style, dpi);
    }

    /// <summary>
    /// Gets button style.
    /// </summary>
    /// <param name="style">The style.</param>
    /// <returns>Returned PickerButtonStyle.</returns>
    protected override PickerButtonStyle GetButtonStyle(C1.Win.Themes.BaseStyle style)
    {
        return (style as ColorPickerStyles)?.DropDown.Button ?? base.GetButtonStyle(style);
    }

    /// <summary>
    /// Creates item.
    /// </summary>
    /// <param name="color">Color for the item.</param>
    /// <returns>Returned swatch.</returns>
    protected override ColorSwatch CreateSwatch(Color color)
    {
        return new ColorSwatch(color, true);
    }

    /// <summary>Layouts list with one row stretched.</summary>
    /// <param name="g"><see cref="Graphics"/> instance for measurements.</param>
    public override void Layout(Graphics g)
    {
        if (this.IsDirty)
        {
            Style style = base.ContentElement.Style;

            // Width holds exactly the default column count of squares plus the gaps between them,
            // so the flow panel wraps after that many. With a square of 13 and spacing 1 over 8
            // columns this is 14 * 8 - 1 = 111.
            base.ContentElement.Width = (this.squareSize + style.ChildSpacing.Width) * Defaults.ColumnCount - style.ChildSpacing.Width;
            // Border, margins and padding are added on top so they do not steal room from the last
            // column.
            base.ContentElement.Width += (style.Border.Width + style.Margins.Width + style.Padding.Width);
            base.Layout(g);
        }
    }

    /// <summary>Moves focus up.</summary>
    public void MoveUp()
    {
        this.row = Math.Max(this.row - 1, 0);
        this.FocusCurrent();
    }

    /// <summary>Moves focus down.</summary>
    public void MoveDown()
    {
        // Clamped to the fixed row count, not to the number of swatches present.
        this.row = Math.Min(this.row + 1, this.rowCount - 1);
        this.FocusCurrent();
    }

    /// <summary>Moves focus to the left.</summary>
    public void MoveLeft()
    {
        this.column = Math.Max(this.column - 1, 0);
        this.FocusCurrent();
    }

    /// <summary>Moves focus to the right.</summary>
    public void MoveRight()
    {
        this.column = Math.Min(this.column + 1, this.columnCount - 1);
        this.FocusCurrent();
    }

    /// <summary>Focuses needed element based on row index and column index.</summary>
    public void FocusCurrent()
    {
        // Row-major index: with 8 columns, row 2 column 3 maps to 2 * 8 + 3 = 19. Children must
        // contain that index or the indexer throws.
        var index = (this.row * this.columnCount) + this.column;
        this.FocusItem(index);
    }

    /// <summary>Focus control at given index.</summary>
    /// <param name="index">Index of element.</param>
    public void FocusItem(int index)
    {
        // Raises the grid's own got-focus before focusing the child, so the owner sees the grid as
        // focused.
        base.RaiseGotFocus(EventArgs.Empty);
        base.ContentElement.Children[index].Focus();
    }

    /// <summary>
    /// Runs when a swatch becomes hot under the mouse, syncing the keyboard row and column to it so
    /// arrow keys continue from the hovered swatch.
    /// </summary>
    public void HandleItemFocus(object sender, EventArgs e)
    {
        var index = base.ContentElement.Children.IndexOf(sender);
        if (index != -1)
        {
            // Integer row from the flat index; with 8 columns index 19 gives row 2 and column 19 -
            // 16 = 3.
            this.row = (int)Math.Floor((double)index / this.columnCount);
            this.column = index - (this.row * this.columnCount);
            this.FocusItem(index);
        }
    }

    /// <summary>Adds item to the collection.</summary>
    /// <param name="item">Item to add.</param>
    protected override void AttachItem(ColorSwatch item)
    {
        base.AttachItem(item);
        // Hooked on attach and unhooked on detach so removed swatches stop driving the grid's
        // focus position.
        item.Activated += this.HandleItemFocus;
    }

    /// <summary>Removes item from the collection.</summary>
    /// <param name="item">Item to remove.</param>
    protected override void DetachItem(ColorSwatch item)
    {
        base.DetachItem(item);
        item.Activated -= this.HandleItemFocus;
    }

    IEnumerable<C1.Win.Accessibility.UiaItem> C1.Win.Accessibility.ISupportUiaContainer.GetInnerItems(C1.Win.Accessibility.UiaItem parent)
    {
        var containerObject = parent;
        var list = new List<C1.Win.Accessibility.UiaItem>();
        // Each swatch is exposed to UI Automation as a list item named by its color's text form.
        list.AddRange(this.Items.Select(x => new C1.Win.Accessibility.Items.UiaListItem(x, x, containerObject, null, null, null, x, x.SwatchColor.ToString(), null, x)));
        return list;
    }

    bool C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionProvider.CanSelectMultiple => false;

    bool C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionProvider.IsSelectionRequired => false;

    IRawElementProviderSimple[] C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionProvider.GetSelection()
    {
        // The selection is the first swatch whose color equals the picker color; with no match the
        // item is null and is passed to the cache lookup as such.
        var item = this.Items.FirstOrDefault(x => x.SwatchColor == this.Color);
        var res = new[] { C1.Win.Accessibility.UiaItem.FindUiaItemInCache(item) };
        return res;
    }
}

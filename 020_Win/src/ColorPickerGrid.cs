/*
 * Builds and runs a grid of colour swatches for a ribbon colour picker. Populate empties the grid
 * and places one checkable ColorSwatch per palette entry. It uses either large swatches wrapped
 * into columns or one row of small swatches, optionally with five lighter or darker shades under
 * each base colour. The selected colour is held by the grid: clicking a swatch writes
 * SelectedColor, which rechecks the matching swatches through UpdateState and asks the owning
 * ColorPickerElement to reset and refresh its colours. Layout properties only notify the owner
 * through SetDirty; the swatches change only when Populate runs again.
 */
using System;
using System.Drawing;
using C1.Framework;
using C1.Win.Ribbon;
using C1.Win.Ribbon.Localization;

internal class ColorPickerGrid : GridPanel
{
    /// <summary>
    /// Logical side of a small swatch, drawn centred in a 17-unit cell, which leaves two units of
    /// margin on each side.
    /// </summary>
    private const int SmallSwatchSide = 13;

    /// <summary>
    /// Centre-aligned style for the StackPanel that wraps each swatch in its cell, so a swatch
    /// smaller than its cell sits in the middle.
    /// </summary>
    private static Style _colorswatch_style;
    /// <summary>
    /// Style given to every ColorSwatch; the static constructor builds it from the centred style
    /// and freezes it once.
    /// </summary>
    internal static Style SwatchStyle;

    /// <summary>
    /// Border colours read by ColorSwatch.RenderContent; Populate sets them, from the theme or from
    /// fixed defaults, before it creates any swatch.
    /// </summary>
    internal Color InnerHotBorderColor;
    internal Color HotBorderColor;
    internal Color PressedBorderColor;
    internal Color BorderColor;

    private RibbonColorPalette _colors;
    private bool _shadeColors;
    /// <summary>
    /// True only while UpdateState runs; ColorSwatch.OnCheckedChanged reads it to tell unchecks
    /// made by the grid apart from unchecks made by the user.
    /// </summary>
    private bool _updatingState;
    private readonly ColorPickerElement _owner;

    static ColorPickerGrid()
    {
        _colorswatch_style = new Style();
        _colorswatch_style.VerticalAlignment = Alignment.Center;
        _colorswatch_style.HorizontalAlignment = Alignment.Center;
        SwatchStyle = new Style(_colorswatch_style);
        SwatchStyle.Freeze(DynamicStyle.Empty);
    }

    private Color _color = Color.Empty;
    private int _columns = 5;
    private bool _useLargeSwatches = true;
    private bool _hasTooltips = true;

    internal ColorPickerGrid(ColorPickerElement owner)
    {
        _owner = owner;
    }

    internal ColorPickerElement Owner
    {
        get { return _owner; }
    }

    public Color SelectedColor
    {
        get { return _color; }
        set
        {
            // Equal values return early, and this guard is what stops the re-entrant assignment
            // from a checked swatch from updating and resetting the owner a second time.
            if (this._color != value)
            {
                this._color = value;
                this.UpdateState();
                this.Owner.ResetColors();
            }
        }
    }

    /// <summary>
    /// Set of available colors and theirs description.
    /// </summary>
    public RibbonColorPalette Palette
    {
        get { return _colors; }
        set
        {
            // Only marks the owner dirty; swatches built from the old palette stay until Populate
            // rebuilds the grid.
            if (_colors != value)
            {
                _colors = value;
                this.Owner.SetDirty();
            }
        }
    }

    /// <summary>
    /// Specifies that large swatches will be used (same as in Office 2007)
    /// </summary>
    public bool LayoutByColumns
    {
        get { return _useLargeSwatches; }
        set
        {
            // Chooses between the large wrapped layout and the small layout in Populate;
            // ShowShades has an effect only in the small layout.
            if (_useLargeSwatches != value)
            {
                _useLargeSwatches = value;
                this.Owner.SetDirty();
            }
        }
    }

    /// <summary>
    /// The maximum number of columns. Default is 5 (same as in Office 2007).
    /// </summary>
    public int ColumnCount
    {
        get { return _columns; }
        set
        {
            // Not validated here: Populate replaces zero or negative values with 5 in the large
            // layout and with the palette count in the small one.
            if (_columns != value)
            {
                _columns = value;
                this.Owner.SetDirty();
            }
        }
    }

    /// <summary>
    /// Specifies that rows with shaded colors will be used. Default is false.
    /// </summary>
    public bool ShowShades
    {
        get { return _shadeColors; }
        set
        {
            if (_shadeColors != value)
            {
                _shadeColors = value;
                this.Owner.SetDirty();
            }
        }
    }

    /// <summary>
    /// No SetDirty call: each swatch reads this flag whenever its tooltip text is asked for, so a
    /// change applies without a rebuild.
    /// </summary>
    public bool ToolTipsEnabled
    {
        get { return _hasTooltips; }
        set { _hasTooltips = value; }
    }

    /// <summary>
    /// Scans rows in order, then columns, and returns the column of the first swatch whose colour
    /// equals clr, or -1 when nothing matches or the grid is empty; the row is not returned.
    /// </summary>
    public int IndexOfColor(Color clr)
    {
        int rowCount = _rows.Count;
        int colCount = _cols.Count;
        for (int row = 0; row < rowCount; row++)
        {
            for (int col = 0; col < colCount; col++)
            {
                Element e = this[row, col].Element;
                // Cells with no element, such as the spacer row in shade mode, are skipped; a
                // filled cell holds a StackPanel whose first child is the swatch.
                if (e != null && e.HasChildren)
                {
                    if (((ColorSwatch)e.Children[0]).SwatchColor.Equals(clr))
                        return col;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Populate mirrors column positions itself, so a change of direction only has to ask the owner
    /// to rebuild.
    /// </summary>
    protected override void OnRightToLeftChanged()
    {
        this.Owner.SetDirty();
    }

    private void UpdateState()
    {
        int rowCount = _rows.Count;
        int colCount = _cols.Count;
        Color clr = _color;
        // The flag is set before any Checked change and cleared in finally, so an exception cannot
        // leave it set and block later user unchecks from calling OnClick.
        _updatingState = true;
        try
        {
        for (int row = 0; row < rowCount; row++)
        {
            for (int col = 0; col < colCount; col++)
            {
                Element e = this[row, col].Element;
                if (e != null && e.HasChildren)
                {
                    ColorSwatch btn = (ColorSwatch)e.Children[0];
                    // Only swatches whose state differs are touched. Checking a swatch raises
                    // OnCheckedChanged, which calls OnClick and assigns SelectedColor again. The
                    // equality guard in the SelectedColor setter makes that a no-op, so the update
                    // does not recurse. Unchecking here does not call OnClick.
                    bool check = btn.SwatchColor.Equals(clr);
                    if (btn.Checked != check)
                        btn.Checked = check;
                }
            }
        }
        }
        finally
        {
            _updatingState = false;
        }
    }

    internal void Populate(RibbonStyle theme)
    {
        // The grid is emptied first, so a null Palette leaves an empty grid, skips UpdateState and
        // keeps the previous border colours.
        _rows.Clear();
        _cols.Clear();

        if (Palette == null) return;

        if (theme == null)
        {
            InnerHotBorderColor = Color.FromArgb(255, 226, 148);
            HotBorderColor = Color.FromArgb(242, 148, 54);
            PressedBorderColor = Color.FromArgb(239, 72, 16);
            BorderColor = Color.FromArgb(197, 197, 197);
        }
        else
        {
            var colorSet = theme.ColorSet;
            InnerHotBorderColor = colorSet[StyleColor.ColorInnerHotBorder];
            HotBorderColor = colorSet[StyleColor.ColorHotBorder];
            PressedBorderColor = colorSet[StyleColor.ColorPressedBorder];
            BorderColor = colorSet[StyleColor.ColorBorder];
        }

        int iColors = Palette.Count;
        int cols = this._columns;
        bool rtl = Owner.IsRightToLeft;

        int standardSide = 26; // size of the swatch
        if (LayoutByColumns)
        {
            // Entry i goes to row i / cols and column i % cols, mirrored in right-to-left. With 5
            // columns, entry 6 lands in row 1, column 1, or in column 3 when mirrored.
            if (cols <= 0) cols = 5;
            const int swatchSizePadd = 4;
            for (int i = 0; i < iColors; i++)
            {
                RibbonColorPaletteEntry e = Palette[i];
                // Tooltip text is the name and description through the localized format, or the
                // name alone, or empty when there is no name, even if a description is set.
                string descr = string.Empty;
                if (!string.IsNullOrEmpty(e.ColorName))
                {
                    if (!string.IsNullOrEmpty(e.Description))
                    {
                        descr = string.Format(Strings.ColorPickerStrings.ColorWithDescription, e.ColorName, e.Description);
                    }
                    else
                    {
                        descr = e.ColorName;
                    }
                }
                // Base swatches pass true for both edge flags, so each one draws a closed
                // rectangle border.
                ColorSwatch btn = new ColorSwatch(this, e.Color, descr, ((ISupportDpi)Owner.RibbonItem).LogicalToDeviceUnits(standardSide), true, true);
                MakeElement(btn, i / cols, rtl ? cols - 1 - i % cols : i % cols);
            }
            foreach (GridRow gridRow in _rows)
            {
                // Cells are 30 logical units, which leaves a 2-unit margin around the 26-unit
                // swatch.
                gridRow.Height = ((ISupportDpi)Owner.RibbonItem).LogicalToDeviceUnits(standardSide + swatchSizePadd);
            }
            foreach (GridColumn gridColumn in _cols)
            {
                gridColumn.Width = ((ISupportDpi)Owner.RibbonItem).LogicalToDeviceUnits(standardSide + swatchSizePadd);
            }
        }
        else
        {
            // Shades need one column per base colour, so shade mode puts every palette colour in
            // one row; a non-positive column count does the same.
            if (_shadeColors || cols <= 0)
                cols = iColors;

            for (int i = 0; i < iColors; i++)
            {
                RibbonColorPaletteEntry e = Palette[i];
                string descr = string.Empty;
                if (!string.IsNullOrEmpty(e.ColorName))
                {
                    if (!string.IsNullOrEmpty(e.Description))
                    {
                        descr = string.Format(Strings.ColorPickerStrings.ColorWithDescription, e.ColorName, e.Description);
                    }
                    else
                    {
                        descr = e.ColorName;
                    }
                }
                ColorSwatch btn = new ColorSwatch(this, e.Color, descr, ((ISupportDpi)Owner.RibbonItem).LogicalToDeviceUnits(SmallSwatchSide), true, true);
                MakeElement(btn, i / cols, rtl ? cols - 1 - i % cols : i % cols);
            }

            const int smallCellSide = 17;
            // In shade mode only the base row exists at this point, so these heights apply to row
            // 0; MakeElement creates the shade rows later.
            foreach (GridRow gridRow in _rows)
            {
                gridRow.Height = ((ISupportDpi)Owner.RibbonItem).LogicalToDeviceUnits(smallCellSide);
            }
            foreach (GridColumn gridColumn in _cols)
            {
                gridColumn.Width = ((ISupportDpi)Owner.RibbonItem).LogicalToDeviceUnits(smallCellSide);
            }
            if (_shadeColors && iColors > 0)
            {
                for (int i = 0; i < iColors; i++)
                {
                    RibbonColorPaletteEntry c = this.Palette[i];
                    HslColor stripe = new HslColor(c.Color);
                    // Mirrored column of base colour i. Because cols equals iColors here, this is
                    // the same column the base swatch was given above.
                    int rr = rtl ? iColors - 1 - i : i;
                    // The lightness band picks the shade steps. 0 gets only lighter steps from 50
                    // to 5, and below 51 lighter steps from 90 to 10. Below 204 gives three
                    // lighter and two darker steps, below 255 darker steps from 10 to 90, and any
                    // higher value darker steps from 5 to 50.
                    int intensityIndex = stripe.LightnessValue;
                    if (intensityIndex == 0)
                    {
                        BuildShadeCell(1, rr, c, stripe, 50);
                        BuildShadeCell(2, rr, c, stripe, 35);
                        BuildShadeCell(3, rr, c, stripe, 25);
                        BuildShadeCell(4, rr, c, stripe, 15);
                        BuildShadeCell(5, rr, c, stripe, 5);
                    }
                    else if (intensityIndex < 51)
                    {
                        BuildShadeCell(1, rr, c, stripe, 90);
                        BuildShadeCell(2, rr, c, stripe, 75);
                        BuildShadeCell(3, rr, c, stripe, 50);
                        BuildShadeCell(4, rr, c, stripe, 25);
                        BuildShadeCell(5, rr, c, stripe, 10);
                    }
                    else if (intensityIndex < 204)
                    {
                        BuildShadeCell(1, rr, c, stripe, 80);
                        BuildShadeCell(2, rr, c, stripe, 60);
                        BuildShadeCell(3, rr, c, stripe, 40);
                        BuildShadeCell(4, rr, c, stripe, -25);
                        BuildShadeCell(5, rr, c, stripe, -50);
                    }
                    else if (intensityIndex < 255)
                    {
                        BuildShadeCell(1, rr, c, stripe, -10);
                        BuildShadeCell(2, rr, c, stripe, -25);
                        BuildShadeCell(3, rr, c, stripe, -50);
                        BuildShadeCell(4, rr, c, stripe, -75);
                        BuildShadeCell(5, rr, c, stripe, -90);
                    }
                    else
                    {
                        BuildShadeCell(1, rr, c, stripe, -5);
                        BuildShadeCell(2, rr, c, stripe, -15);
                        BuildShadeCell(3, rr, c, stripe, -25);
                        BuildShadeCell(4, rr, c, stripe, -35);
                        BuildShadeCell(5, rr, c, stripe, -50);
                    }
                }
                // Row 1 stays empty and is shrunk to 3 units as a gap between the base colours and
                // their shades. A 2-unit row is then appended after the last shade row, which is
                // row 6.
                _rows[1].Height = ((ISupportDpi)Owner.RibbonItem).LogicalToDeviceUnits(3);
                _rows[_rows.Add()].Height = ((ISupportDpi)Owner.RibbonItem).LogicalToDeviceUnits(2);
            }
        }
        // Checks the rebuilt swatch whose colour matches the current SelectedColor, so the new
        // grid shows the existing selection.
        UpdateState();
    }

    /// <summary>
    /// Adds one shade swatch in column col at grid row row + 1, so shade steps 1 to 5 land in rows
    /// 2 to 6 below the spacer row. Only step 1 draws a top edge and only step 5 a bottom edge, so
    /// each column of shades renders as one framed strip.
    /// </summary>
    private void BuildShadeCell(int row, int col, RibbonColorPaletteEntry entry, HslColor stripe, int luminancePercentage)
    {
        string descr = string.Empty;
        if (!string.IsNullOrEmpty(entry.ColorName))
        {
            if (!string.IsNullOrEmpty(entry.Description))
            {
                // A positive percentage gets the lighter wording, and a negative one gets the
                // darker wording with its magnitude, so -25 is shown as 25.
                if (luminancePercentage > 0)
                {
                    descr = String.Format(Strings.ColorPickerStrings.LighterColorWithDescription, entry.ColorName, entry.Description,
                        luminancePercentage);
                }
                else
                {
                    descr = String.Format(Strings.ColorPickerStrings.DarkerColorWithDescription, entry.ColorName, entry.Description,
                        -luminancePercentage);
                }
            }
            else
            {
                if (luminancePercentage > 0)
                {
                    descr = String.Format(Strings.ColorPickerStrings.LighterColor, entry.ColorName,
                        luminancePercentage);
                }
                else
                {
                    descr = String.Format(Strings.ColorPickerStrings.DarkerColor, entry.ColorName,
                        -luminancePercentage);
                }
            }
        }

        // The colour is the base colour's HSL value lightened by the signed percentage.
        ColorSwatch btn = new ColorSwatch(this, stripe.Lighten(luminancePercentage).ToColor(), descr, ((ISupportDpi)Owner.RibbonItem).LogicalToDeviceUnits(SmallSwatchSide), row == 1, row == 5);
        MakeElement(btn, row + 1, col);
    }

    private void MakeElement(Element e, int row, int col)
    {
        // Rows and columns are added on demand, so callers may place an element at any index, and
        // skipped cells stay empty.
        while (row >= _rows.Count)
            _rows.Add();

        while (col >= _cols.Count)
            _cols.Add();

        // Each swatch is wrapped in a centred StackPanel, which IndexOfColor and UpdateState
        // unwrap through Children[0].
        StackPanel p = new StackPanel(_colorswatch_style, false);
        p.Children.Add(e);
        this[row, col].Element = p;
    }

    internal class ColorSwatch : CheckButtonElement, IToolTipElement, C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider
    {
        private ColorPickerGrid owner;
        private Color _clr;
        /// <summary>
        /// htop draws the top border and hbot the bottom one; both true gives a closed rectangle
        /// and both false gives only the side lines.
        /// </summary>
        bool htop;
        bool hbot;

        internal ColorSwatch(ColorPickerGrid owner, Color clr, string toolTipText, int size, bool htop, bool hbot)
        {
            this.owner = owner;
            this._clr = clr;
            this._toolTipText = toolTipText;
            this.htop = htop;
            this.hbot = hbot;
            this.Style = SwatchStyle;
            Size = new Size(size, size);
            Focusable = true;
            ShowFocusRectangle = false;
        }

        string IToolTipElement.ToolTipText
        {
            get
            {
                // An empty string is returned while tooltips are disabled, so the stored text is
                // kept for when they are enabled again.
                if (this.owner.ToolTipsEnabled == false)
                    return string.Empty;

                return _toolTipText;
            }
        }

        /// <summary>
        /// Any change to Checked, except an uncheck made by UpdateState, pushes this swatch's colour
        /// to the grid and refreshes the owner.
        /// </summary>
        protected override void OnCheckedChanged()
        {
            base.OnCheckedChanged();
            if (Checked || !owner._updatingState)
                OnClick();
        }

        public override void RenderContent(Graphics g, Rectangle rc)
        {
            Brush fb = null;
            try
            {
                fb = new SolidBrush(_clr);
                g.FillRectangle(fb, rc);
            }
            finally
            {
                if (fb != null) fb.Dispose();
            }

            // bw is one scaled unit and bwt2 is half of it, truncated: if bw is 2, bwt2 is 1; if
            // bw is 1, bwt2 is 0. Shrinking by bw and shifting by bwt2 keeps the pen stroke inside
            // the filled area.
            int bw = ScaleToDeviceDPI(1);
            int bwt2 = (int)(bw / 2f);
            rc.Width -= bw;
            rc.Height -= bw;
            rc.X += bwt2;
            rc.Y += bwt2;

            if (IsPressed || IsHot)
            {
                Pen p = null;
                try
                {
                    // Pressed takes priority over hot. The same pen then draws a second rectangle
                    // inset by one scaled unit in the inner hot colour.
                    p = new Pen(IsPressed ? this.owner.PressedBorderColor : this.owner.HotBorderColor, (float)bw);
                    g.DrawRectangle(p, rc);

                    p.Color = owner.InnerHotBorderColor;
                    rc.Inflate(ScaleToDeviceDPI(-1), ScaleToDeviceDPI(-1));
                    g.DrawRectangle(p, rc);
                }
                finally
                {
                    if (p != null) p.Dispose();
                }
            }
            else
            {
                Pen p = null;
                try
                {
                    p = new Pen(this.owner.BorderColor, (float)bw);
                    if (htop && hbot)
                    {
                        g.DrawRectangle(p, rc);
                    }
                    else if (htop)
                    {
                        // Side lines reach bwt2 past the shrunk rectangle, back toward the
                        // unshrunk top and bottom edges, so the open ends run to the swatch's
                        // edge.
                        g.DrawLines(p, new Point[]
                        {
                           new Point(rc.Left, rc.Bottom + bwt2), 
                           new Point(rc.Left, rc.Top - bwt2),
                           new Point(rc.Right, rc.Top - bwt2),
                           new Point(rc.Right, rc.Bottom + bwt2)
                        });
                    }
                    else if (hbot)
                    {
                        g.DrawLines(p, new Point[]
                        {
                           new Point(rc.Right, rc.Top - bwt2), 
                           new Point(rc.Right, rc.Bottom + bwt2),
                           new Point(rc.Left, rc.Bottom + bwt2),
                           new Point(rc.Left, rc.Top - bwt2)
                        });
                    }
                    else
                    {
                        g.DrawLine(p, new Point(rc.Left, rc.Bottom + bwt2), new Point(rc.Left, rc.Top - bwt2));
                        g.DrawLine(p, new Point(rc.Right, rc.Top - bwt2), new Point(rc.Right, rc.Bottom + bwt2));
                    }
                }
                finally
                {
                    if (p != null) p.Dispose();
                }
            }
        }

        /// <summary>
        /// Clicking pushes this colour into the grid, which rechecks the swatches and resets the
        /// owner, and then the owner refreshes its colours.
        /// </summary>
        protected override void OnClick()
        {
            owner.SelectedColor = this._clr;
            owner.Owner.RefreshColors();
        }

        internal Color SwatchColor
        {
            get { return _clr; }
        }

        public override string UiaName
        {
            get
            {
                // The automation name is the colour's ToString text, not the tooltip description.
                return SwatchColor.ToString();
            }
        }

        #region IUiaSelectionItemProvider

        /// <summary>
        /// UI Automation selection follows the check state, and the owner element, found in the
        /// ribbon's cache, is reported as the container.
        /// </summary>
        bool C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider.IsSelected 
            => this.Checked;

        System.Windows.Automation.Provider.IRawElementProviderSimple C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider.SelectionContainer
            => RibbonRootItem.FindCachedItem(this.owner.Owner.RibbonItem, this.owner.Owner);

        /// <summary>
        /// Adding to and removing from the selection do nothing; the grid's single selection
        /// changes only through Select.
        /// </summary>
        void C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider.AddToSelection()
        {
        }

        void C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider.RemoveFromSelection()
        {
        }

        void C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider.Select()
        {
            // Select acts as a click, so it goes through the same path as a mouse click on the
            // swatch.
            PerformClick();
        }

        #endregion
    }
}

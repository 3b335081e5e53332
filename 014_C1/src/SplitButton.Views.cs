/// <summary>
/// Builds a button with a right-docked drop-down arrow element and a thin separator, and re-raises
/// clicks on the arrow as DropDownClicked. ApplyStyle creates named state styles and splits the
/// outer corners, with the left ones on the content and the right ones on the arrow. GetActualStyle
/// picks a state style for each part from the enabled, dropped-down, pressed, hot and focus flags.
/// UpdateStyle then copies brushes and borders from it into the dynamic styles Button, Separator,
/// ButtonContent and DropDownButton. Setting IsDroppedDown forces the Pressed look until it is
/// cleared.
/// </summary>
internal class SplitButton : FocusablePanelBase, dr, ButtonElement2, IFocusAware, IAppearanceOwner, global::System.IDisposable
{
    private readonly SplitButton.DropDownButtonElement dropDownButton;
    private readonly global::C1.Framework.Element separator;
    private bool isDroppedDown;


    public SplitButton() : base()
    {
        var i = ButtonIcons.p_k;
        // The arrow icon is resized before it is wrapped into an element for the drop-down part.
        i.Size = LayoutDefaults.SmallArrowSize;

        this.dropDownButton = new SplitButton.DropDownButtonElement();
        this.dropDownButton.Click += this.OnDropDownButtonClick;
        this.dropDownButton.Children.Add(global::C1.Framework.IconElement.CreateElement(i));
        // The arrow is added before the separator, so the two right-docked children keep this
        // order.
        this.AddChild(this.dropDownButton, global::System.Windows.Forms.DockStyle.Right);

        this.separator = new global::C1.Framework.Element();
        // The separator's width is one pixel scaled to the device DPI.
        this.separator.Width = this.ScaleToDeviceDPI(1);
        this.AddChild(this.separator, global::System.Windows.Forms.DockStyle.Right);
    }

    protected override void Dispose(bool disposing)
    {
        // A repeated Dispose returns at once. Managed cleanup runs only when disposing is true.
        if (this.IsDisposed)
            return;

        if (disposing)
        {
            // These styles are created lazily in ApplyStyle, so either may still be null here.
            this.separator.Style?.Dispose();
            this.dropDownButton.Style?.Dispose();

            this.dropDownButton.Click -= this.OnDropDownButtonClick;
            ElementRegistry.m_a(this.dropDownButton);
        }

        base.Dispose(disposing);
    }

    public override void ApplyStyle(global::C1.Win.Themes.BaseStyle baseStyle)
    {
        base.ApplyStyle(baseStyle);
        // styles is used without a null check, so baseStyle must be a SplitButtonStyles.
        var styles = baseStyle as global::C1.Win.Input.Styles.SplitButtonStyles;

        var cornerDefaul = styles.Corners;

        this.Style.Name = "Button";
        this.Style.Font = styles.Font;
        this.Style.Border = styles.Border;
        this.Style.Corners = cornerDefaul;
        this.ScaleToDeviceDPI(this.Style);

        if (this.ContentStyle == null)
            this.ContentStyle = new global::C1.Framework.Style(this);
        this.ContentStyle.Name = "ButtonContent";
        this.ContentStyle.Padding = styles.Padding;
        this.ContentStyle.Margins = styles.Margins;

        this.ContentStyle.Corners = new global::C1.Framework.Corners(cornerDefaul.LeftTop, 0, cornerDefaul.LeftBottom, 0);
        this.ScaleToDeviceDPI(this.ContentStyle);

        if (this.separator.Style == null)
            this.separator.Style = new global::C1.Framework.Style(this);
        this.separator.Style.Name = "Separator";
        this.separator.Style.Border = new global::C1.Framework.Thickness(1, 1, 0, 1);
        this.ScaleToDeviceDPI(this.separator.Style);

        if (this.dropDownButton.Style == null)
            this.dropDownButton.Style = new global::C1.Framework.Style(this.dropDownButton);
        this.dropDownButton.Style.Name = "DropDownButton";
        this.dropDownButton.Style.Corners = new global::C1.Framework.Corners(0, cornerDefaul.RightTop, 0, cornerDefaul.RightBottom);
        this.dropDownButton.Style.HorizontalAlignment = global::C1.Framework.Alignment.Center;
        this.dropDownButton.Style.VerticalAlignment = global::C1.Framework.Alignment.Center;
        this.dropDownButton.Style.Padding = new global::C1.Framework.Thickness(4, 0, 3, 0);
        this.ScaleToDeviceDPI(this.dropDownButton.Style);

        // Each state style takes its colours from the theme state and the shared border thickness
        // from styles.Border.
        var @default = this.CreateStyle("Default");
        styles.Default.ApplyToStyle(@default);
        @default.Border = styles.Border;
        this.ScaleToDeviceDPI(@default);

        var hot = this.CreateStyle("Hot");
        styles.Hot.ApplyToStyle(hot);
        hot.Border = styles.Border;
        this.ScaleToDeviceDPI(hot);

        var pressed = this.CreateStyle("Pressed");
        styles.Pressed.ApplyToStyle(pressed);
        pressed.Border = styles.Border;
        this.ScaleToDeviceDPI(pressed);

        var hotPressed = this.CreateStyle("HotPressed");
        styles.HotPressed.ApplyToStyle(hotPressed);
        hotPressed.Border = styles.Border;
        this.ScaleToDeviceDPI(hotPressed);

        var disabled = this.CreateStyle("Disabled");
        styles.Disabled.ApplyToStyle(disabled);
        disabled.Border = styles.Border;
        this.ScaleToDeviceDPI(disabled);

        // The focus look uses the Default colours with the main style's border thickness and the
        // Hot border colour.
        var isDefault = this.CreateStyle("IsDefault");
        styles.Default.ApplyToStyle(isDefault);
        this.ScaleToDeviceDPI(isDefault);
        isDefault.Border = this.GetBorderThickness(this.Style);
        isDefault.BorderColor = hot.BorderColor;

        this.ApplyFocusedStyle(baseStyle);
    }

    protected override global::C1.Framework.Style GetActualStyle(string styleName)
    {
        // Disabled wins over everything, then dropped-down, and both apply to every part name.
        if (!this.IsEnabled)
            return this.GetStyle("Disabled");

        if (this.IsDroppedDown)
            return this.GetStyle("Pressed");

        // While the arrow is hot, ButtonContent skips these checks and ends with Default.
        if (styleName == "Button" || (styleName == "ButtonContent" && !this.dropDownButton.IsHot))
        {
            if (this.IsPressed)
                return this.GetStyle(this.IsHot ? "HotPressed" : "Pressed");
            if (this.IsHot)
                return this.GetStyle("Hot");
            if (this.ShowFocusRectangle)
                return this.GetStyle("IsDefault");
        }

        if (styleName == "DropDownButton")
        {
            if (this.dropDownButton.IsPressed)
                return this.GetStyle(this.dropDownButton.IsHot ? "HotPressed" : "Pressed");
            if (this.dropDownButton.IsHot)
                return this.GetStyle("Hot");

            // The arrow shows the focus look only while the main button is neither hot nor
            // pressed.
            if (this.ShowFocusRectangle && !this.IsHot && !this.IsPressed)
                return this.GetStyle("IsDefault");
        }

        return this.GetStyle("Default");
    }

    protected override bool UpdateStyle(global::C1.Framework.DynamicStyle dynStyle, global::C1.Framework.Element element)
    {
        var focusedBorder = this.GetStyle("FocusedBorder");
        var actualStyle = this.GetActualStyle(dynStyle.Name);

        if (dynStyle.Name == "Button")
        {
            dynStyle.BackBrushProvider = actualStyle.BackBrushProvider;
            dynStyle.BackImage = this.HostControl?.BackgroundImage;
            // With a visible focus cue, the border thickness and brush come from FocusedBorder
            // instead of the state style.
            actualStyle = this.HasVisibleFocusCue ? focusedBorder : actualStyle;
            dynStyle.Border = actualStyle.Border;
            dynStyle.BorderBrush = actualStyle.BorderBrush;
            return true;
        }
        if (dynStyle.Name == "Separator")
        {
            var parent = this.GetActualStyle("Button");
            dynStyle.Border = actualStyle.Border;

            // The left edge follows the button's state brush, while the top and bottom take the
            // focused brush so the focus outline continues past the separator.
            if (this.HasVisibleFocusCue)
            {
                dynStyle.BorderLeft = parent.BorderBrush;
                dynStyle.BorderTop = focusedBorder.BorderBrush;
                dynStyle.BorderBottom = focusedBorder.BorderBrush;
            }
            else
                dynStyle.BorderBrush = parent.BorderBrush;
            return true;
        }
        if (dynStyle.Name == "ButtonContent")
        {
            dynStyle.ForeColor = actualStyle.ForeColor;
            return true;
        }
        if (dynStyle.Name == "DropDownButton")
        {
            dynStyle.BackBrushProvider = actualStyle.BackBrushProvider;
            dynStyle.ForeColor = actualStyle.ForeColor;
            var parentStyle = this.GetActualStyle("Button");
            var border = parentStyle.Border;
            if (this.HasVisibleFocusCue)
                dynStyle.BorderBrush = focusedBorder.BorderBrush;
            else
            {
                // Without a focus cue, the Default border is subtracted from the button border.
                // For example, a top of 2 minus 1 leaves 1.
                var offset = this.GetStyle("Default").Border;
                border.Top -= offset.Top;
                border.Bottom -= offset.Bottom;
                border.Right -= offset.Right;
                dynStyle.BorderBrush = parentStyle.BorderBrush;
            }
            // The arrow never draws a left border, so the separator alone marks the divide.
            border.Left = 0;
            dynStyle.Border = border;
            return true;
        }
        return base.UpdateStyle(dynStyle, element);
    }

    public global::C1.Framework.Element GetElement()
    {
        return this;
    }

    public bool IsDroppedDown
    {
        get
        {
            return this.isDroppedDown;
        }
        set
        {
            // Invalidates only on a real change of state.
            if (this.isDroppedDown != value)
            {
                this.isDroppedDown = value;
                this.Invalidate();
            }
        }
    }

    public event global::System.EventHandler DropDownClicked;
    protected void OnDropDownClicked()
    {
        var handler = this.DropDownClicked;
        handler?.Invoke(this, System.EventArgs.Empty);
    }
    private void OnDropDownButtonClick(object sender, System.EventArgs e)
    {
        this.OnDropDownClicked();
    }


    /// <summary>
    /// Returns the drop-down arrow element.
    /// </summary>
    public SplitButton.DropDownButtonElement ContentPanel
    {
        get
        {
            return this.dropDownButton;
        }
    }

    bool ButtonElement2.IsPressed
    {
        // Forwards to the base state flags that GetActualStyle reads, so callers using
        // ButtonElement2 change the same look.
        get => base.IsPressed;
        set => base.IsPressed = value;
    }

    bool ButtonElement2.IsHot
    {
        get => base.IsHot;
        set => base.IsHot = value;
    }

    void ButtonElement2.InvalidateElement()
    {
         this.Invalidate();
    }
    internal class DropDownButtonElement : ButtonElement3
    {
        public DropDownButtonElement() : base()
        {
            // Being hit-testable gives the arrow its own hot, pressed and click state, separate
            // from the main button.
            this.HitTestable = true;
            this.p_a = "DropDownButtonElement";
        }
    }
}

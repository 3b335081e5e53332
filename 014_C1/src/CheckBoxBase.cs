/*
 * Builds a check-box style control whose check glyph sits in its own padded stack panel, docked
 * inside the control according to ImageAlign2. ApplyStyle turns a theme's CheckBoxBaseStyles into
 * a set of named styles. GetActualStyle then picks one of them from the current enabled, pressed,
 * hot, checked and focus state, and UpdateStyle copies its brushes, borders and colors into the
 * dynamic styles used for painting. AppearanceMode switches between a normal look, where the glyph
 * panel is shown, and a button look, where it is hidden and the Button styles apply. Subclasses
 * supply IsChecked and can put a glyph in the panel through SetIcon.
 */
#nullable disable
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Themes;

internal abstract class CheckBoxBase : FocusablePanelBase, ICheckIconHost, ButtonElement2, IFocusAware, IAppearanceOwner, IDisposable
{
    private ContentAlignment _checkAlign;
    private Appearance _appearance;
    /// <summary>
    /// Panel that holds the check glyph; the ContentPanel property below returns it in place of the
    /// base class's content panel.
    /// </summary>
    private readonly StackPanel _check;

    protected abstract bool IsChecked { get; }

    protected CheckBoxBase() : base()
    {
        // The glyph panel starts with 2 pixels of padding; RescaleConstantsForDpi rescales this
        // value when the DPI changes.
        _check = new StackPanel() { Style = new Style() { Padding = new Thickness(2) } };
        // Inserting at index 0 places the glyph panel first among the children, and docking it
        // left matches the default alignment, before ImageAlign2 is ever set.
        Children.Insert(0, ContentPanel);
        SetDock(ContentPanel, DockStyle.Left);
    }

    protected override void Dispose(bool disposing)
    {
        // Returns early so that a second Dispose call does not release the glyph panel's resources
        // twice.
        if (IsDisposed) return;
        if (disposing)
        {
            // Unregisters the glyph panel before its style is disposed, so the registry does not
            // keep a panel whose style is already released.
            ElementRegistry.ClearElement(ContentPanel);

            ContentPanel.Style?.Dispose();
        }
        base.Dispose(disposing);
    }

    protected override void RescaleConstantsForDpi(int oldDpi, int newDpi)
    {
        base.RescaleConstantsForDpi(oldDpi, newDpi);
        // Resets the glyph padding from the unscaled 2 pixels, so the value is not scaled on top
        // of an earlier scaling.
        ContentPanel.Style.Padding = ScaleToDeviceDPI(new Thickness(2));
    }

    protected override Rectangle GetFocusRectangle()
    {
        // In the button look the focus cue follows the base control; otherwise it is drawn around
        // the check or the text.
        if (AppearanceMode == Appearance.Button)
            return base.GetFocusRectangle();
        if (string.IsNullOrEmpty(Text))
            return GetChildBounds();
        // Uses the base class's content panel, which the new ContentPanel property hides, and
        // grows it by one DPI-scaled pixel on each side so the cue does not touch the text.
        Rectangle bounds = base.ContentPanel.GetBounds(this, true, true);
        int inflate = ScaleToDeviceDPI(1);
        bounds.Inflate(inflate, inflate);
        return bounds;
    }

    /// <summary>
    /// Hides the base member so that code in this class and its subclasses sees the check glyph
    /// panel as the content panel.
    /// </summary>
    protected new StackPanel ContentPanel
    {
        get { return _check; }
    }

    /// <summary>
    /// Gets or sets the alignment of the check box on the control.
    /// </summary>
    public ContentAlignment ImageAlign2
    {
        get { return _checkAlign; }
        set
        {
            // An unchanged value is ignored, so no layout pass is triggered when the same
            // alignment is set again.
            if (_checkAlign != value)
            {
                _checkAlign = value;
                UpdateCheckAlign(value);
                SetDirty(true, true);
            }
        }
    }

    /// <summary>
    /// Determines whether the control looks like a button.
    /// </summary>
    public Appearance AppearanceMode
    {
        get { return _appearance; }
        set
        {
            // The setter has no equality check, so each assignment re-applies visibility and the
            // style name and repaints.
            _appearance = value;
            // The glyph panel is visible only in the Normal look; in the button look the checked
            // state is shown by the button styles instead.
            ContentPanel.Visible = _appearance == Appearance.Normal;
            if (Style != null)
            {
                // Renaming the root style makes GetActualStyle answer with the Button or Normal
                // family on the next paint.
                Style.Name = AppearanceMode == Appearance.Button ? "Button" : "Normal";
                Invalidate();
            }
        }
    }

    /// <summary>
    /// Maps one ContentAlignment value to a dock side for the glyph panel and to the glyph's
    /// alignment inside it. For example, TopRight docks the panel right and sets vertical Near and
    /// horizontal Far. A value outside the nine named ones leaves both dock and alignment
    /// unchanged.
    /// </summary>
    private void UpdateCheckAlign(ContentAlignment value)
    {
        // Align Check
        switch (value)
        {
            // Left column values dock left, right column values dock right, and the top and bottom
            // centers dock to that edge.
            case ContentAlignment.TopLeft:
            case ContentAlignment.MiddleLeft:
            case ContentAlignment.BottomLeft:
                SetDock(ContentPanel, DockStyle.Left);
                break;
            // MiddleCenter fills the whole control, so the glyph is centered over the control
            // area.
            case ContentAlignment.MiddleCenter:
                SetDock(ContentPanel, DockStyle.Fill);
                break;
            case ContentAlignment.TopCenter:
                SetDock(ContentPanel, DockStyle.Top);
                break;
            case ContentAlignment.BottomCenter:
                SetDock(ContentPanel, DockStyle.Bottom);
                break;
            case ContentAlignment.TopRight:
            case ContentAlignment.MiddleRight:
            case ContentAlignment.BottomRight:
                SetDock(ContentPanel, DockStyle.Right);
                break;
        }

        // Align Glyph
        switch (value)
        {
            case ContentAlignment.TopLeft:
                ContentPanel.Style.VerticalAlignment = Alignment.Near;
                ContentPanel.Style.HorizontalAlignment = Alignment.Near;
                break;
            case ContentAlignment.TopCenter:
                ContentPanel.Style.VerticalAlignment = Alignment.Near;
                ContentPanel.Style.HorizontalAlignment = Alignment.Center;
                break;
            case ContentAlignment.TopRight:
                ContentPanel.Style.VerticalAlignment = Alignment.Near;
                ContentPanel.Style.HorizontalAlignment = Alignment.Far;
                break;
            case ContentAlignment.MiddleLeft:
                ContentPanel.Style.VerticalAlignment = Alignment.Center;
                ContentPanel.Style.HorizontalAlignment = Alignment.Near;
                break;
            case ContentAlignment.MiddleCenter:
                ContentPanel.Style.VerticalAlignment = Alignment.Center;
                ContentPanel.Style.HorizontalAlignment = Alignment.Center;
                break;
            case ContentAlignment.MiddleRight:
                ContentPanel.Style.VerticalAlignment = Alignment.Center;
                ContentPanel.Style.HorizontalAlignment = Alignment.Far;
                break;
            case ContentAlignment.BottomLeft:
                ContentPanel.Style.VerticalAlignment = Alignment.Far;
                ContentPanel.Style.HorizontalAlignment = Alignment.Near;
                break;
            case ContentAlignment.BottomCenter:
                ContentPanel.Style.VerticalAlignment = Alignment.Far;
                ContentPanel.Style.HorizontalAlignment = Alignment.Center;
                break;
            case ContentAlignment.BottomRight:
                ContentPanel.Style.VerticalAlignment = Alignment.Far;
                ContentPanel.Style.HorizontalAlignment = Alignment.Far;
                break;
        }
    }

    /// <summary>
    /// Subclasses return true to give the control an elliptic root style; it is read in ApplyStyle.
    /// </summary>
    protected virtual bool IsEllipse
    {
        get { return false; }
    }

    /// <summary>
    /// Rebuilds every named style that GetActualStyle can return; it has to run before painting, as
    /// GetActualStyle looks these styles up by name.
    /// </summary>
    public override void ApplyStyle(BaseStyle style)
    {
        base.ApplyStyle(style);

        var pStyle = style as C1.Win.Input.Styles.CheckBoxBaseStyles;

        Style.Padding = pStyle.Padding;
        Style.Margins = pStyle.Margins;
        Style.Font = pStyle.Font;
        Style.Corners = pStyle.Corners;
        Style.Ellipse = IsEllipse;
        // The button look takes the button border and corners and drops the content style; the
        // normal look uses the normal border and a content style of its own.
        if (AppearanceMode == Appearance.Button)
        {
            Style.Name = "Button";
            Style.Border = pStyle.Button.Border;
            Style.Corners = pStyle.Button.Corners;
            ContentStyle?.Dispose();
            ContentStyle = null;
        }
        else
        {
            Style.Name = "Normal";
            Style.Border = pStyle.Normal.Border;
            if (ContentStyle == null) ContentStyle = new Style();
            ContentStyle.Name = "Content";
            // Puts 2 pixels left of the content only when there is text, so the text does not
            // touch the glyph; with empty text the padding is 0.
            ContentStyle.Padding = new Thickness(string.IsNullOrEmpty(Text) ? 0 : 2, 0, 0, 0);
            ScaleToDeviceDPI(ContentStyle);
        }
        ScaleToDeviceDPI(Style);

        // The five button state styles below all share the button border, so only the colors
        // differ between states.
        Style zDefault = CreateStyle("Default");
        pStyle.Button.Default.ApplyToStyle(zDefault);
        zDefault.Border = pStyle.Button.Border;
        ScaleToDeviceDPI(zDefault);

        Style zHot = CreateStyle("Hot");
        pStyle.Button.Hot.ApplyToStyle(zHot);
        zHot.Border = pStyle.Button.Border;
        ScaleToDeviceDPI(zHot);

        Style zPressed = CreateStyle("Pressed");
        pStyle.Button.Pressed.ApplyToStyle(zPressed);
        zPressed.Border = pStyle.Button.Border;
        ScaleToDeviceDPI(zPressed);

        Style zHotPressed = CreateStyle("HotPressed");
        pStyle.Button.HotPressed.ApplyToStyle(zHotPressed);
        zHotPressed.Border = pStyle.Button.Border;
        ScaleToDeviceDPI(zHotPressed);

        Style zDisabled = CreateStyle("Disabled");
        pStyle.Button.Disabled.ApplyToStyle(zDisabled);
        zDisabled.Border = pStyle.Button.Border;
        ScaleToDeviceDPI(zDisabled);

        // The focused-default style takes the border thickness from the root style after it was
        // scaled above, so it is assigned after scaling rather than scaled twice.
        Style zIsDefault = CreateStyle("IsDefault");
        pStyle.Button.Default.ApplyToStyle(zIsDefault);
        ScaleToDeviceDPI(zIsDefault);
        zIsDefault.Border = GetBorderThickness(Style);
        // Reads the Hot style built just above, so this line must stay after the Hot style is
        // created.
        zIsDefault.BorderColor = GetStyle("Hot").BorderColor;

        pStyle.Normal.Text.Default.ApplyToStyle(CreateStyle("Text"));
        pStyle.Normal.Text.Disabled.ApplyToStyle(CreateStyle("TextDisabled"));

        // Checked and unchecked glyph styles are built in matching sets of five, because
        // GetActualStyle only adds an "Unchecked" prefix to the same state names.
        pStyle.Normal.Glyph.Checked.Default.ApplyToStyle(CreateStyle("Glyph"));
        pStyle.Normal.Glyph.Checked.Hot.ApplyToStyle(CreateStyle("GlyphHot"));
        pStyle.Normal.Glyph.Checked.Pressed.ApplyToStyle(CreateStyle("GlyphPressed"));
        pStyle.Normal.Glyph.Checked.HotPressed.ApplyToStyle(CreateStyle("GlyphHotPressed"));
        pStyle.Normal.Glyph.Checked.Disabled.ApplyToStyle(CreateStyle("GlyphDisabled"));

        pStyle.Normal.Glyph.Unchecked.Default.ApplyToStyle(CreateStyle("UncheckedGlyph"));
        pStyle.Normal.Glyph.Unchecked.Hot.ApplyToStyle(CreateStyle("UncheckedGlyphHot"));
        pStyle.Normal.Glyph.Unchecked.Pressed.ApplyToStyle(CreateStyle("UncheckedGlyphPressed"));
        pStyle.Normal.Glyph.Unchecked.HotPressed.ApplyToStyle(CreateStyle("UncheckedGlyphHotPressed"));
        pStyle.Normal.Glyph.Unchecked.Disabled.ApplyToStyle(CreateStyle("UncheckedGlyphDisabled"));

        ApplyFocusedStyle(style);
    }

    /// <summary>
    /// Returns a style for a dynamic style name, or null for names it does not handle.
    /// </summary>
    protected override Style GetActualStyle(string styleName)
    {
        if(styleName == "Button")
        {
            if (!IsEnabled)
                return GetStyle("Disabled");

            // A checked button is drawn pressed, so the button look shows its state; disabled
            // takes priority over this and hot, and focus come after it.
            if (IsPressed || IsChecked)
                return GetStyle(IsHot ? "HotPressed" : "Pressed");

            if (IsHot)
                return GetStyle("Hot");

            // A visible focus rectangle selects the IsDefault style only when the button is
            // neither pressed, checked nor hot.
            if (ShowFocusRectangle)
                return GetStyle("IsDefault");

            return GetStyle("Default");
        }
        if (styleName == "Normal")
        {
            return GetStyle(IsEnabled ? "Text" : "TextDisabled");
        }
        // The three icon parts share one glyph style, chosen by checked state, then disabled, then
        // pressed and hot together, pressed, hot, and otherwise the default.
        if (styleName == "BackIcon" || styleName == "FrontIcon" || styleName == "BorderIcon")
        {
            // Example: an unchecked glyph under the mouse but not pressed resolves to
            // "UncheckedGlyphHot".
            var prefix = IsChecked ? "" : "Unchecked";
            if (!IsEnabled)
                return GetStyle(prefix + "GlyphDisabled");
            if (IsPressed && IsHot)
                return GetStyle(prefix + "GlyphHotPressed");
            if (IsPressed)
                return GetStyle(prefix + "GlyphPressed");
            if (IsHot)
                return GetStyle(prefix + "GlyphHot");
            return GetStyle(prefix + "Glyph");
        }

        return null;
    }

    protected override bool UpdateStyle(DynamicStyle dStyle, Element e)
    {
        // Fill, fore color and background image come from the state style, while the border is
        // taken from FocusedBorder whenever a focus cue is visible.
        if (dStyle.Name == "Button" || dStyle.Name == "Normal")
        {
            Style zStyle = GetActualStyle(dStyle.Name);
            var focusStyle = HasVisibleFocusCue ? GetStyle("FocusedBorder") : zStyle;
            dStyle.BackBrushProvider = zStyle.BackBrushProvider;
            dStyle.Border = focusStyle.Border;
            dStyle.BorderBrush = focusStyle.BorderBrush;
            dStyle.ForeColor = zStyle.ForeColor;
            dStyle.BackImage = HostControl?.BackgroundImage;
            return true;
        }
        else if (dStyle.Name == "BackIcon")
        {
            Style zStyle = GetActualStyle(dStyle.Name);
            // Each icon part takes one color of the same glyph style as its fore color: the back
            // part its BackColor, the front part its ForeColor and the border part its
            // BorderColor.
            dStyle.ForeColor = zStyle.BackColor;
            return true;
        }
        else if (dStyle.Name == "FrontIcon")
        {
            Style zStyle = GetActualStyle(dStyle.Name);
            dStyle.ForeColor = zStyle.ForeColor;
            return true;
        }
        else if (dStyle.Name == "BorderIcon")
        {
            Style zStyle = GetActualStyle(dStyle.Name);
            dStyle.ForeColor = zStyle.BorderColor;
            return true;
        }

        // Names not handled here are passed on to the base class.
        return base.UpdateStyle(dStyle, e);
    }

    protected void SetIcon(C1Icon icon)
    {
        // The glyph panel is unregistered first, then the icon converted by IconFactory is added
        // to its children.
        ElementRegistry.ClearElement(ContentPanel);
        IconElement element = IconFactory.ConvertToElement(icon);
        ContentPanel.Children.Add(element);
    }

    protected virtual Rectangle GetChildBounds()
    {
        // Returns the bounds of the first glyph child relative to Root, shrunk by 2 DPI-scaled
        // pixels on each side by the negative inflate, or Rectangle.Empty when the panel has no
        // children.
        if (ContentPanel.HasChildren)
        {
            Rectangle bounds = ContentPanel.Children[0].GetBounds(Root, true, true);
            int inflate = ScaleToDeviceDPI(-2);
            bounds.Inflate(inflate, inflate);
            return bounds;
        }
        return Rectangle.Empty;
    }

    /// <summary>
    /// These explicit interface members forward hot and pressed state and invalidation to the base
    /// element, so a button driver working through ButtonElement2 changes the same state that
    /// GetActualStyle reads.
    /// </summary>
    bool ButtonElement2.IsPressed
    {
        get { return base.IsPressed; }
        set { base.IsPressed = value; }
    }

    bool ButtonElement2.IsHot
    {
        get { return base.IsHot; }
        set { base.IsHot = value; }
    }

    void ButtonElement2.InvalidateElement()
    {
        base.Invalidate();
    }
}

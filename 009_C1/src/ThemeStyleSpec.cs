/*
 * Describes a style's background, colors, padding, margins and optional per-state variants, and
 * copies them onto a Style through ApplyTo. All values are fixed by the constructor, because the
 * setters are private. The state variants are themselves ThemeStyleSpecs. Nested ApplyTo calls
 * pass no flags, so only one level of variants is ever copied.
 */
using System.Drawing;
using C1.Framework;

internal class ThemeStyleSpec
{
    BackgroundBrushProvider m_background;
    Color m_borderColor;
    Color m_foreColor;
    int m_padding;
    int m_margins;
    ThemeStyleSpec m_hot;
    ThemeStyleSpec m_pressed;
    ThemeStyleSpec m_hotPressed;
    ThemeStyleSpec m_disabled;

    /// <summary>
    /// A variant left null means that state is not applied by ApplyTo.
    /// </summary>
    public ThemeStyleSpec(BackgroundBrushProvider background, Color borderColor, Color foreColor, int padding, int margins,
        ThemeStyleSpec hot = null,
        ThemeStyleSpec pressed = null,
        ThemeStyleSpec hotPressed = null,
        ThemeStyleSpec disabled = null)
    {
        Background = background;
        BorderColor = borderColor;
        ForeColor = foreColor;
        Padding = padding;
        Margins = margins;
        Hot = hot;
        Pressed = pressed;
        HotPressed = hotPressed;
        Disabled = disabled;
    }

    public BackgroundBrushProvider Background
    {
        // Each read calls Clone on the stored provider instead of returning it directly; null
        // stays null.
        get { return m_background == null ? null : m_background.Clone(); }
        set { m_background = value; }
    }

    public Color BackColor
    {
        get
        {
            // A spec with no background reports Transparent.
            return Background == null ? Color.Transparent : Background.BackColor;
        }
    }

    public Color BorderColor { get => m_borderColor; private set => m_borderColor = value; }

    public Color ForeColor { get => m_foreColor; private set => m_foreColor = value; }

    public int Padding { get => m_padding; private set => m_padding = value; }

    public int Margins { get => m_margins; private set => m_margins = value; }

    public ThemeStyleSpec Hot { get => m_hot; private set => m_hot = value; }

    public ThemeStyleSpec Pressed { get => m_pressed; private set => m_pressed = value; }

    public ThemeStyleSpec HotPressed { get => m_hotPressed; private set => m_hotPressed = value; }

    public ThemeStyleSpec Disabled { get => m_disabled; private set => m_disabled = value; }

    /// <summary>
    /// The background, border color, fore color, padding and margins are always overwritten. A
    /// state sub-style is written only when its flag is set and the variant exists, and a missing
    /// target sub-style is first created as a new Style.
    /// </summary>
    public void ApplyTo(Style s, bool applyHot = false, bool applyPressed = false, bool applyHotPressed = false, bool applyDisabled = false)
    {
        CopyBackground(s, this.Background);
        s.BorderColor = this.BorderColor;
        s.ForeColor = this.ForeColor;
        s.Padding = (Thickness)this.Padding;
        s.Margins = (Thickness)this.Margins;
        if (applyHot && Hot != null)
        {
            if (s.Hot == null) { s.Hot = new Style(); }
            Hot.ApplyTo(s.Hot);
        }
        if (applyPressed && Pressed != null)
        {
            if (s.Pressed == null) { s.Pressed = new Style(); }
            Pressed.ApplyTo(s.Pressed);
        }
        if (applyHotPressed && HotPressed != null)
        {
            if (s.HotPressed == null) { s.HotPressed = new Style(); }
            HotPressed.ApplyTo(s.HotPressed);
        }
        if (applyDisabled && Disabled != null)
        {
            if (s.Disabled == null) { s.Disabled = new Style(); }
            Disabled.ApplyTo(s.Disabled);
        }

    }
    /// <summary>
    /// A null style does nothing. A null provider sets only BackColor to Transparent, so the
    /// target's earlier gradient, brush and blend values remain.
    /// </summary>
    static public void CopyBackground(Style s, BackgroundBrushProvider val)
    {
        if (s != null)
        {
            if (val != null)
            {
                s.BackColor = val.BackColor;
                s.GradientBlend = val.Blend;
                s.BackBrush = val.Brush;
                s.GradientCenter = val.Center;
                s.GammaCorrection = val.GammaCorrection;
                s.BackColor2 = val.GradientColor;
                s.GradientMode = val.GradientMode;
                s.GradientInterpolationColors = val.InterpolationColors;
            }
            else
            {
                s.BackColor = Color.Transparent;
            }
        }
    }
}

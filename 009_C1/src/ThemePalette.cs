/*
 * Supplies one shared set of fixed ThemeStyleSpec presets through a lazily created singleton. Each
 * preset is built on its first read and cached in its field, so later reads return the same
 * object. Button and Hover also carry state variants, and only Button defines a Disabled variant.
 * Constructor arguments run background, border color, fore color, padding, margins, then the
 * optional state specs.
 */
using System.Drawing;

using System.Drawing.Drawing2D;


using C1.Framework;
using C1.Win.Input;
using C1.Win.Themes;
using C1.Win.Calendar.Localization;

internal class ThemePalette
{
    static ThemePalette thePalette;
    ThemeStyleSpec defaultStyle;
    ThemeStyleSpec flatStyle;
    ThemeStyleSpec buttonStyle;
    ThemeStyleSpec selectionStyle;
    ThemeStyleSpec hoverStyle;
    ThemeStyleSpec plainStyle;

    /// <summary>
    /// Protected, so other code reaches the palette through Instance or a subclass.
    /// </summary>
    protected ThemePalette() { }

    /// <summary>
    /// Static instance.
    /// </summary>
    static public ThemePalette Instance
    {
        get { return thePalette ?? (thePalette = new ThemePalette()); }
    }

    public ThemeStyleSpec Default
    {
        // Light grey (240, 240, 240) background, grey border, black text, and zero padding and
        // margins.
        get { return defaultStyle ?? (defaultStyle = new ThemeStyleSpec(NewBackground(Color.FromArgb(240, 240, 240)), Color.FromArgb(100, 100, 100), Color.FromArgb(0, 0, 0), 0, 0)); }
    }

    public ThemeStyleSpec Flat
    {
        // No background, so BackColor reports Transparent and ApplyTo sets only a transparent
        // BackColor; padding is 3.
        get { return flatStyle ?? (flatStyle = new ThemeStyleSpec(null, Color.FromArgb(100, 100, 100), Color.FromArgb(0, 0, 0), 3, 0)); }
    }

    public ThemeStyleSpec Button
    {
        get
        {
            // Between the normal, hot and pressed states only the border changes: (122, 122, 122),
            // then (23, 23, 23), then (0, 120, 215). Pressed and hot-pressed are identical.
            // Disabled switches to a grey background with a black border and near-white text.
            return buttonStyle ?? (buttonStyle = new ThemeStyleSpec(
                NewBackground(Color.FromArgb(255, 255, 255)),
                Color.FromArgb(122, 122, 122),
                Color.FromArgb(0, 0, 0), 0, 0,
                hot: new ThemeStyleSpec(
                    NewBackground(Color.FromArgb(255, 255, 255)),
                    Color.FromArgb(23, 23, 23), Color.FromArgb(0, 0, 0), 0, 0),
                pressed: new ThemeStyleSpec(
                    NewBackground(Color.FromArgb(255, 255, 255)),
                    Color.FromArgb(0, 120, 215), Color.FromArgb(0, 0, 0), 0, 0),
                hotPressed: new ThemeStyleSpec(
                    NewBackground(Color.FromArgb(255, 255, 255)),
                    Color.FromArgb(0, 120, 215), Color.FromArgb(0, 0, 0), 0, 0),
                disabled: new ThemeStyleSpec(
                    NewBackground(Color.FromArgb(240, 240, 240)),
                    Color.FromArgb(0, 0, 0), Color.FromArgb(244, 247, 252), 0, 0
                )));
        }
    }

    public ThemeStyleSpec Selection
    {
        get
        {
            if (selectionStyle == null)
            {
                // Built from SystemColors instead of fixed ARGB values; the explicit null check
                // has the same effect as the ?? used elsewhere.
                selectionStyle = new ThemeStyleSpec(NewBackground(SystemColors.Highlight), SystemColors.WindowFrame, SystemColors.HighlightText, 0, 0);
            }
            return selectionStyle;
        }
    }

    public ThemeStyleSpec Hover
    {
        get
        {
            // There is no Disabled variant, so ApplyTo with applyDisabled leaves the target's
            // Disabled style unchanged.
            return hoverStyle ?? (hoverStyle = new ThemeStyleSpec(
                NewBackground(Color.FromArgb(225, 225, 225)),
                Color.FromArgb(100, 100, 100),
                Color.FromArgb(0, 0, 0), 0, 0,
                hot: new ThemeStyleSpec(
                    NewBackground(Color.FromArgb(229, 241, 251)),
                    Color.FromArgb(0, 120, 215), Color.FromArgb(0, 0, 0), 0, 0),
                pressed: new ThemeStyleSpec(
                    NewBackground(Color.FromArgb(225, 225, 225)),
                    Color.FromArgb(0, 120, 215), Color.FromArgb(0, 0, 0), 0, 0),
                hotPressed: new ThemeStyleSpec(
                    NewBackground(Color.FromArgb(204, 228, 247)),
                    Color.FromArgb(0, 84, 153), Color.FromArgb(0, 0, 0), 0, 0)));
        }
    }

    public ThemeStyleSpec Plain
    {
        get
        {
            // The same as Flat except that padding is 0.
            return this.plainStyle ?? (plainStyle = new ThemeStyleSpec(null, System.Drawing.Color.FromArgb(100, 100, 100), System.Drawing.Color.FromArgb(0, 0, 0), 0, 0))
            ;
        }
    }

    /// <summary>
    /// Each call makes a new provider with only BackColor set.
    /// </summary>
    static private BackgroundBrushProvider NewBackground(Color color)
    {
        return new C1.Framework.BackgroundBrushProvider() { BackColor = color };
    }
}

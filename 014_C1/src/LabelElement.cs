/*
 * Builds a label element that takes no focus or hit tests and wraps its words, with enabled and
 * disabled looks taken from a theme's LabelStyles. ApplyStyle creates both styles on first use,
 * fills them, scales them to the device DPI and marks the element dirty. Dispose restores the
 * registered original styles and then disposes the style.
 */
using C1.Win.Input.Styles;
using C1.Win.Themes;
using System;
using Framework = C1.Framework;

class LabelElement : ImageTextPanel, IStyleable, IFocusAware, IAppearanceOwner, IDisposable
{
    private bool _isDefaultLabelDisposed;

    public LabelElement()
        : base()
    {
        Focusable = false;
        HitTestable = false;
        WordWrap = true;
    }
    

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        // The flag makes a second Dispose call do nothing.
        if (_isDefaultLabelDisposed)
        {
            return;
        }
        
        if (disposing)
        {
            ElementRegistry.RestoreOriginalStyles(this);
            if (Style != null)
                Style.Dispose();
        }

        _isDefaultLabelDisposed = true;
    }

    public void ApplyStyle(BaseStyle style)
    {
        // Both styles are created only on the first call; later calls overwrite the same objects.
        if (Style == null)
            Style = new Framework.Style("LabelDefault");
        if (Style.Disabled == null)
            Style.Disabled = new Framework.Style("LabelDisabled");

        var themeStyle = style as LabelStyles;

        // Padding, margins, font and border are shared by both states. ApplyToStyle then adds each
        // state's own values, and scaling follows once each style is complete.
        Style.Padding = themeStyle.Padding;
        Style.Margins = themeStyle.Margins;
        Style.Font = themeStyle.Font;
        Style.Border = themeStyle.Border;

        themeStyle.Default.ApplyToStyle(Style);
        ScaleToDeviceDPI(Style);

        Style.Disabled.Padding = themeStyle.Padding;
        Style.Disabled.Margins = themeStyle.Margins;
        Style.Disabled.Font = themeStyle.Font;
        Style.Disabled.Border = themeStyle.Border;
        themeStyle.Disabled.ApplyToStyle(Style.Disabled);
        ScaleToDeviceDPI(Style.Disabled);

        SetDirty(true);
    }
}

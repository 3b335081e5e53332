// The theme settings layer under MappedSettings (SettingsBase, SettingsSource, SettingsNodeFactory,
// BrushProvider) and the image recolouring helper (ImageRenderer), which no part of the tree holds,
// written from their callers. The theme product itself is not in the tree: a theme reaches the
// controls as the object their ThemeChanged receives, read here as a table of setting paths
// (IDictionary) to values. Any other object holds no settings, so every getter gives its default.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

internal abstract class SettingsBase
{
}

internal class SettingsSource
{
    private readonly IDictionary _values;

    public SettingsSource(object theme)
    {
        _values = theme as IDictionary;
    }

    private bool TryGet(string path, out object value)
    {
        value = null;
        if (_values == null || path == null || !_values.Contains(path))
            return false;
        value = _values[path];
        return value != null;
    }

    public bool HasValue(string path) => TryGet(path, out _);

    public bool IsTreeEmpty(string path)
    {
        if (_values == null)
            return true;
        foreach (object key in _values.Keys)
            if (key is string s && s.StartsWith(path + "\\", StringComparison.Ordinal))
                return false;
        return !HasValue(path);
    }

    internal T m_d<T>(string path, T defaultValue)
    {
        if (!TryGet(path, out object v))
            return defaultValue;
        if (v is T t)
            return t;
        try
        {
            Type target = typeof(T);
            if (target.IsEnum)
                return (T)Enum.Parse(target, v.ToString(), true);
            return (T)System.ComponentModel.TypeDescriptor.GetConverter(target).ConvertFrom(null, System.Globalization.CultureInfo.InvariantCulture, v);
        }
        catch (Exception)
        {
            return defaultValue;
        }
    }

    public Font GetFont(string path) => m_d<Font>(path, null);
    public Font GetFont(string path, Font defaultValue) => m_d(path, defaultValue);
    public Font GetMergedFont(string path, Font defaultFont) => m_d(path, defaultFont);
    public Color GetColor(string path) => m_d(path, Color.Empty);
    public Color GetColor(string path, Color defaultValue) => m_d(path, defaultValue);
    public int GetInt(string path) => m_d(path, 0);
    public int GetInt(string path, int defaultValue) => m_d(path, defaultValue);
    public bool GetBool(string path, bool defaultValue) => m_d(path, defaultValue);
    public Padding GetThickness(string path, Padding defaultValue) => m_d(path, defaultValue);
    public Image GetImage(string path, Image defaultValue) => m_d(path, defaultValue);
}

/// <summary>Paints a background from a theme node: its BackColor, else the control colour.</summary>
internal class BrushProvider
{
    private readonly Color _backColor;

    public BrushProvider(Color backColor)
    {
        _backColor = backColor;
    }

    public Brush GetBackBrush(Rectangle bounds) => new SolidBrush(_backColor);
}

/// <summary>Builds brush providers for theme nodes; a button's theme values start empty.</summary>
internal class SettingsNodeFactory
{
    internal static BrushProvider m_g(SettingsSource source, string path)
    {
        return new BrushProvider(source.GetColor(path + "\\BackColor", SystemColors.Control));
    }
}

/// <summary>Recolours a monochrome glyph image to a given fore colour (alpha kept).</summary>
internal class ImageRenderer : IDisposable
{
    public void Dispose() { }

    public Image GetColoredImage(Image image, Color color, bool keepAlpha)
    {
        if (image == null)
            return null;
        Bitmap result = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
        using (Bitmap source = new Bitmap(image))
        {
            for (int y = 0; y < source.Height; y++)
            {
                for (int x = 0; x < source.Width; x++)
                {
                    Color c = source.GetPixel(x, y);
                    int alpha = keepAlpha ? c.A : 255;
                    result.SetPixel(x, y, c.A == 0 ? Color.Transparent : Color.FromArgb(alpha, color));
                }
            }
        }
        return result;
    }
}

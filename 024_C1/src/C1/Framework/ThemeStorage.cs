// Component internals that no part of the tree holds (C1.Framework.Theming): read access to a
// theme, given as a dictionary from backslash key paths (e.g. "C1SuperTooltip\C1SuperTooltip\Shadow")
// to values. Only the members 024 calls.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace C1.Framework.Theming
{
    internal static class ThemeFormatVersions
    {
        public const int SeparateBackImage = 2;
    }

    internal class ThemeStorage
    {
        private readonly IDictionary _values;

        public ThemeStorage(object theme)
        {
            _values = theme as IDictionary ?? new Hashtable();
        }

        public int FormatVersion
        {
            get { return HasValue("FormatVersion") ? GetInt("FormatVersion") : ThemeFormatVersions.SeparateBackImage; }
        }

        internal object GetValue(string path)
        {
            return _values.Contains(path) ? _values[path] : null;
        }

        public bool HasValue(string path) { return GetValue(path) != null; }

        public bool IsTreeEmpty(string path)
        {
            foreach (object key in _values.Keys)
                if (key is string s && s.StartsWith(path, StringComparison.Ordinal))
                    return false;
            return true;
        }

        public Font GetFont(string path) { return GetValue(path) as Font; }
        public bool GetBool(string path, bool def) { return GetValue(path) is bool b ? b : def; }
        public int GetInt(string path) { return Convert.ToInt32(GetValue(path)); }
        public string GetString(string path, string def) { return GetValue(path) as string ?? def; }
        public Color GetColor(string path, Color def) { return GetValue(path) is Color c ? c : def; }
        public Image GetImage(string path, Image def) { return GetValue(path) as Image ?? def; }

        public T GetEnum<T>(string path, T def) where T : struct
        {
            object v = GetValue(path);
            if (v is T t)
                return t;
            return v is string s && Enum.TryParse(s, out T parsed) ? parsed : def;
        }
    }

    internal abstract class Background { }

    internal class SolidBrushBackground : Background
    {
        public Color BrushColor { get; set; }
    }

    internal class LinearGradientBackground : Background
    {
        public LinearGradientMode LinearGradientMode { get; set; }
        public bool GammaCorrection { get; set; }
        public Color Color1 { get; set; }
        public Color Color2 { get; set; }
        public Blend Blend { get; set; }
    }

    internal class GradientPathBackground : Background
    {
        public Point CenterPoint { get; set; }
        public Color Color1 { get; set; }
        public Color Color2 { get; set; }
        public Blend Blend { get; set; }
    }

    internal class LinearGradientInterpolationBackground : Background
    {
        public LinearGradientMode LinearGradientMode { get; set; }
        public bool GammaCorrection { get; set; }
        public ColorBlend InterpolationColors { get; set; }
    }

    internal class GradientPathInterpolationBackground : Background
    {
        public Point CenterPoint { get; set; }
        public ColorBlend InterpolationColors { get; set; }
    }

    internal static class BackgroundReader
    {
        public static Background GetBackground(ThemeStorage storage, string path, Background def)
        {
            return storage.GetValue(path) as Background ?? def;
        }
    }

    internal static class GradientModeConverter
    {
        public static GradientMode ToGradientMode(LinearGradientMode mode)
        {
            switch (mode)
            {
                case LinearGradientMode.Horizontal: return GradientMode.Horizontal;
                case LinearGradientMode.Vertical: return GradientMode.Vertical;
                case LinearGradientMode.ForwardDiagonal: return GradientMode.ForwardDiagonal;
                default: return GradientMode.BackwardDiagonal;
            }
        }
    }
}

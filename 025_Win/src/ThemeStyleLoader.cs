/*
 * Reads style settings from a ThemeReader, addressed by backslash-separated key paths, and writes
 * them onto a C1.Framework.Style. ApplyStyle is the central routine. It normalizes the path,
 * resets the background-related properties to neutral values, and then fills them according to the
 * runtime type of the object returned by BackgroundReader.h. GetThickness, GetCorners and
 * ApplyBorderEdges each read four named sub-keys under a sub-path. ApplyHotStyle reuses ApplyStyle
 * for the hot state, starting from a clone of the base style when no hot style exists yet.
 */
#pragma warning disable 1591

using System.Drawing;
using C1.Framework;
using System;
using C1.Win.C1Themes;
using System.ComponentModel;
using System.Drawing.Drawing2D;

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class ThemeStyleLoader
{
    internal static void ApplyStyle(ThemeReader reader, C1.Framework.Style style, string path)
    {
        // Sub-key names are appended directly, so the path must end with a separator; for example
        // "Button" becomes "Button\" and the font key becomes "Button\Font".
        if (!path.EndsWith(@"\")) { path += @"\"; }
        string fontPath = path + @"Font";
        // Font is assigned only when its key exists, so an absent key keeps the style's current
        // font, unlike most properties below, which fall back to fixed defaults.
        if (reader.HasValue(fontPath)) { style.Font = reader.GetFont(fontPath); }
        style.WordWrap = reader.GetBool(path + @"WordWrap", true);
        style.Trimming = reader.d<StringTrimming>(path + @"Trimming", StringTrimming.None);
        style.ForeColor = reader.GetColor(path + @"ForeColor", Color.Transparent);
        // If no background is read, or its type matches none of the branches below, the neutral
        // values set next remain in place.
        BackgroundValue background = BackgroundReader.h(reader, path + @"Background", null);
        // These resets run before the type checks so a reused style drops values from an earlier
        // background kind; a solid background, for example, leaves BackColor2 transparent and
        // GradientMode at None.
        style.BackColor = Color.Transparent;
        style.BackColor2 = Color.Transparent;
        style.GradientMode = GradientMode.None;
        style.GradientInterpolationColors = null;
        style.GradientBlend = null;
        style.GradientCenter = new Point(50, 50);
        style.GammaCorrection = true;
        if (background is SolidBackground)
        {
            style.BackColor = ((SolidBackground)background).a;
        }
        else if (background is GradientBackground)
        {
            GradientBackground gradient = (GradientBackground)background;
            // The stored gradient direction goes through GradientModeCodec.e before it is cast to
            // GradientMode.
            style.GradientMode = (GradientMode)GradientModeCodec.e(((GradientSettings)gradient).b);
            style.GammaCorrection = ((GradientSettings)gradient).a;
            style.BackColor = gradient.a;
            style.BackColor2 = gradient.b;
            style.GradientBlend = gradient.c;
        }
        else if (background is RadialBackground)
        {
            RadialBackground radial = (RadialBackground)background;
            style.GradientCenter = ((CenteredBackground)radial).a;
            // Radial kinds fix the mode to Radial instead of reading it, and take the center from
            // their CenteredBackground part.
            style.GradientMode = GradientMode.Radial;
            style.BackColor = radial.a;
            style.BackColor2 = radial.b;
            style.GradientBlend = radial.c;
        }
        else if (background is InterpolatedBackground)
        {
            InterpolatedBackground interpolated = (InterpolatedBackground)background;
            style.GradientMode = (GradientMode)GradientModeCodec.e(interpolated.b);
            style.GammaCorrection = ((GradientSettings)interpolated).a;
            // Interpolated kinds set only the color list, so BackColor and BackColor2 stay
            // transparent.
            style.GradientInterpolationColors = interpolated.a;
        }
        else if (background is CenteredInterpolatedBackground)
        {
            CenteredInterpolatedBackground centered = (CenteredInterpolatedBackground)background;
            style.GradientCenter = ((CenteredBackground)centered).a;
            style.GradientMode = GradientMode.Radial;
            style.GradientInterpolationColors = centered.a;
        }
        
        // Before ThemeFormat.i, the back image keys sit under the Background sub-key; from that
        // format on, they sit directly under the style path.
        if (reader.FormatVersion < ThemeFormat.i)
        {
            style.BackImage = reader.GetImage(path + @"Background\BackImage", null);
            style.BackImageAlignment = reader.d<ImageAlignment>(path + @"Background\BackImageAlignment", ImageAlignment.Near);
            style.BackImageScaling = reader.d<ImageScaling>(path + @"Background\BackImageScaling", ImageScaling.Squeeze);
        }
        else
        {
            style.BackImage = reader.GetImage(path + @"BackImage", null);
            style.BackImageAlignment = reader.d<ImageAlignment>(path + @"BackImageAlignment", ImageAlignment.Near);
            style.BackImageScaling = reader.d<ImageScaling>(path + @"BackImageScaling", ImageScaling.Squeeze);
        }
        

        // Each sub-path ends with a backslash because the helpers append bare names such as
        // "Left".
        style.Padding = GetThickness(reader, path + @"Padding\");
        style.Margins = GetThickness(reader, path + @"Margins\");
        style.Corners = GetCorners(reader, path + @"Corners\");
        style.Border = GetThickness(reader, path + @"Border\Thickness\");
        style.BorderColor = reader.GetColor(path + @"Border\Color", Color.Black);
        // Border edges are changed in place on the existing object rather than replaced.
        ApplyBorderEdges(reader, path + @"Border\BorderEdges\", style.BorderEdges);
        style.HorizontalAlignment = reader.d<Alignment>(path + @"HorizontalAlignment", Alignment.Near);
        style.VerticalAlignment = reader.d<Alignment>(path + @"VerticalAlignment", Alignment.Near);
        style.ImageAlignment = reader.d<ImageAlignment>(path + "ImageAlignment", ImageAlignment.Near);
        style.ImageScaling = reader.d<ImageScaling>(path + "ImageScaling", ImageScaling.None);
        style.Shadow = reader.GetBool(path + @"Shadow", false);
        
        // Format is replaced only when its key exists and holds a non-empty string, so an empty
        // value keeps the current format.
        if (reader.HasValue(path + @"Format"))
        {
            string format = reader.GetString(path + @"Format", string.Empty);
            if (!string.IsNullOrEmpty(format))
            {
                style.Format = format;
            }
        }
                 
    }

    internal static void ApplyHotStyle(ThemeReader reader, C1.Framework.Style style, string path)
    {
        // An empty subtree means the theme defines no hot state, so Hot is cleared.
        if (!reader.IsTreeEmpty(path))
        {
            // An existing Hot style is reused, and ApplyStyle overlays the theme values onto it.
            if (style.Hot == null)
            {
                style.Hot = style.Clone();
            }
            ThemeStyleLoader.ApplyStyle(reader, style.Hot, path);
        }
        else
        {
            style.Hot = null;
        }
    }

    internal static Thickness GetThickness(ThemeReader tp, string path)
    {
        int left = 0;
        int top = 0;
        int right = 0;
        int bottom = 0;
        if (tp.HasValue(path + "Left")) { left = tp.GetInt(path + "Left"); }
        if (tp.HasValue(path + "Top")) { top = tp.GetInt(path + "Top"); }
        if (tp.HasValue(path + "Right")) { right = tp.GetInt(path + "Right"); }
        if (tp.HasValue(path + "Bottom")) { bottom = tp.GetInt(path + "Bottom"); }
        // Missing sides count as 0. If only Top=2 is present, the result is Thickness(0,2,0,0); if
        // all sides are zero, it is Thickness.Empty.
        if (left != 0 || right != 0 || top != 0 || bottom != 0) { return new Thickness(left, top, right, bottom); }
        else { return Thickness.Empty; }
    }

    internal static void ApplyBorderEdges(ThemeReader reader, string path, C1.Framework.BorderEdges edges)
    {
        // Only edges whose keys exist are assigned, so absent edges keep their current colors.
        if (reader.HasValue(path + "Left")) { edges.Left = reader.GetColor(path + "Left", Color.Empty); }
        if (reader.HasValue(path + "Top")) { edges.Top = reader.GetColor(path + "Top", Color.Empty); }
        if (reader.HasValue(path + "Right")) { edges.Right = reader.GetColor(path + "Right", Color.Empty); }
        if (reader.HasValue(path + "Bottom")) { edges.Bottom = reader.GetColor(path + "Bottom", Color.Empty); }
    }        

    internal static Corners GetCorners(ThemeReader tp, string path)
    {
        int leftTop = 0;
        int rightTop = 0;
        int rightBottom = 0;
        int leftBottom = 0;
        if (tp.HasValue(path + "LeftTop")) { leftTop = tp.GetInt(path + "LeftTop"); }
        if (tp.HasValue(path + "RightTop")) { rightTop = tp.GetInt(path + "RightTop"); }
        if (tp.HasValue(path + "RightBottom")) { rightBottom = tp.GetInt(path + "RightBottom"); }
        if (tp.HasValue(path + "LeftBottom")) { leftBottom = tp.GetInt(path + "LeftBottom"); }
        // The constructor takes leftBottom before rightBottom, unlike the read order; LeftTop=4
        // with RightBottom=2 gives Corners(4,0,0,2).
        if (leftTop != 0 || rightTop != 0 || rightBottom != 0 || leftBottom != 0) { return  new Corners(leftTop, rightTop, leftBottom, rightBottom); }
        else { return Corners.Empty; }
    }
}

#pragma warning restore 1591 

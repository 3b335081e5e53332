/*
 * Fills a Style from a StyleDataSource whose keys are backslash-separated paths; for example, a
 * style at "X\\" reads its font from "X\\Font". LoadStyle sets nearly every property. It first
 * resets the background-related properties, then applies whichever background kind the tree
 * yields. LoadHotStyle runs the same load on the Hot sub-style, or clears that sub-style when its
 * subtree is empty. The thickness, corner and border-edge helpers each read four named child keys.
 */
using System;
using System.Text;
using System.ComponentModel;

using C1.Framework;

[EditorBrowsable(EditorBrowsableState.Never)]
static internal class StyleLoader
{
    static internal void LoadStyle(StyleDataSource tree, Style s, string path)
    {
        // A trailing backslash is added so that "Root" and "Root\\" both produce keys such as
        // "Root\\Font".
        if (!(path.EndsWith("\\")))
        {
            path += "\\";
        }

        // Font is set only when its key exists, so a missing key keeps the current font.
        string tempPath = path + "Font";
        if (tree.HasValue(tempPath))
        {
            s.Font = tree.GetFont(tempPath);
        }

        // Most reads from here on pass a default, so a missing key overwrites any earlier value
        // with that default (WordWrap becomes true).
        s.WordWrap = tree.GetBool((path + "WordWrap"), true);
        s.Trimming = tree.m_f<System.Drawing.StringTrimming>(path + "Trimming", System.Drawing.StringTrimming.None);

        s.ForeColor = tree.GetColor(path + "ForeColor", System.Drawing.Color.Transparent);

        // The result is matched against five background types below; a null or unmatched result
        // leaves the reset values that follow.
        BackgroundSpec backgroundData = BackgroundFactory.m_h(tree, path + "Background", null);

        // Resetting first means a reload with a different background kind does not keep stale
        // values; for example, a style that had a gradient and now loads a solid background ends
        // with GradientMode None and BackColor2 Transparent.
        s.BackColor = System.Drawing.Color.Transparent;
        s.BackColor2 = System.Drawing.Color.Transparent;
        s.GradientMode = C1.Framework.GradientMode.None;
        s.GradientInterpolationColors = null;
        s.GradientBlend = null;
        s.GradientCenter = new System.Drawing.Point(50, 50);
        s.GammaCorrection = true;
        if (backgroundData is SolidBackground)
        {
            s.BackColor = ((SolidBackground)backgroundData).p_a;
        }
        else if (backgroundData is GradientBackground)
        {
            GradientBackground backgroudnGradData = (GradientBackground)backgroundData;
            // The converted mode is narrowed through byte before the cast to GradientMode.
            s.GradientMode = (C1.Framework.GradientMode)(byte)GradientModeConverter.m_e(((GradientBase)backgroudnGradData).p_b);
            s.GammaCorrection = ((GradientBase)backgroudnGradData).p_a;
            s.BackColor = backgroudnGradData.p_a;
            s.BackColor2 = backgroudnGradData.p_b;
            s.GradientBlend = backgroudnGradData.p_c;
        }
        else if (backgroundData is CenteredGradientBackground)
        {
            CenteredGradientBackground pathData = (CenteredGradientBackground)backgroundData;
            s.GradientCenter = ((CenteredBackground)pathData).p_a;
            s.GradientMode = GradientMode.Path;
            s.BackColor = pathData.p_a;
            s.BackColor2 = pathData.p_b;
            s.GradientBlend = pathData.p_c;
        }
        else if (backgroundData is InterpolatedBackground)
        {
            InterpolatedBackground backgroundInterData = (InterpolatedBackground)backgroundData;
            s.GradientMode = (C1.Framework.GradientMode)(byte)GradientModeConverter.m_e(backgroundInterData.p_b);
            s.GammaCorrection = ((GradientBase)backgroundInterData).p_a;
            s.GradientInterpolationColors = backgroundInterData.p_a;
        }
        else if (backgroundData is CenteredInterpolatedBackground)
        {
            CenteredInterpolatedBackground pathInterpolationColorsData = (CenteredInterpolatedBackground)backgroundData;
            s.GradientCenter = ((CenteredBackground)pathInterpolationColorsData).p_a;
            s.GradientMode = GradientMode.Path;
            s.GradientInterpolationColors = pathInterpolationColorsData.p_a;
        }

        // Older formats keep the image keys under "Background\\"; for a path "A\\", the image
        // comes from "A\\Background\\BackImage" before this version and from "A\\BackImage" from
        // it onward.
        if (tree.FormatVersion < StyleFormatVersion.i)
        {
            s.BackImage = tree.GetImage(path + "Background\\BackImage", null);
            s.BackImageAlignment = tree.m_f<C1.Framework.ImageAlignment>(path + "Background\\BackImageAlignment", C1.Framework.ImageAlignment.Default);
            s.BackImageScaling = tree.m_f<C1.Framework.ImageScaling>(path + "Background\\BackImageScaling", C1.Framework.ImageScaling.Compatible);
        }
        else
        {
            s.BackImage = tree.GetImage(path + "BackImage", null);
            s.BackImageAlignment = tree.m_f<C1.Framework.ImageAlignment>(path + "BackImageAlignment", C1.Framework.ImageAlignment.Default);
            s.BackImageScaling = tree.m_f<C1.Framework.ImageScaling>(path + "BackImageScaling", C1.Framework.ImageScaling.Compatible);
        }
        // These subpaths end in a backslash because the helpers append the child key name
        // directly.
        s.Padding = GetThickness(tree, path + "Padding\\");
        s.Margins = GetThickness(tree, path + "Margins\\");
        s.Corners = LoadCorners(tree, path + "Corners\\");
        s.Border = GetThickness(tree, path + "Border\\Thickness\\");
        s.BorderColor = tree.GetColor(path + "Border\\Color", System.Drawing.Color.Black);
        // The style's existing BorderEdges object is filled in place, so edges whose keys are
        // missing keep their current colors.
        LoadBorderEdges(tree, path + "Border\\BorderEdges\\", s.BorderEdges);

        s.HorizontalAlignment = tree.m_f<C1.Framework.Alignment>(path + "HorizontalAlignment", Alignment.Left);
        s.VerticalAlignment = tree.m_f<C1.Framework.Alignment>(path + "VerticalAlignment", Alignment.Near);
        s.ImageAlignment = tree.m_f<C1.Framework.ImageAlignment>(path + "ImageAlignment", ImageAlignment.Default);
        s.ImageScaling = tree.m_f<C1.Framework.ImageScaling>(path + "ImageScaling", ImageScaling.None);
        s.Shadow = tree.GetBool(path + "Shadow", false);

        // Format changes only when its key exists and holds a non-empty string, so an empty value
        // keeps the previous format.
        if (tree.HasValue(path + "Format"))
        {
            string val = tree.GetString(path + "Format", string.Empty);
            if (!string.IsNullOrEmpty(val))
            {
                s.Format = val;
            }
        }

    }


    static internal void LoadHotStyle(StyleDataSource tree, Style s, string path)
    {
        // A missing Hot is cloned from s so that values LoadStyle sets only when present, such as
        // Font and Format, start from the base style; an existing Hot is reused as it is.
        if (!tree.IsTreeEmpty(path))
        {
            if (s.Hot == null)
            {
                s.Hot = (Style)s.Clone();
            }
            LoadStyle(tree, s.Hot, path);
        }
        else
        {
            s.Hot = null;
        }

    }

    /// <summary>
    /// Each missing side counts as 0; for example, only Left = 2 gives (2, 0, 0, 0), and all four
    /// zero return Thickness.Empty instead of a new zero thickness.
    /// </summary>
    static internal C1.Framework.Thickness GetThickness(StyleDataSource tp, string path)
    {
        int left = 0;
        int top = 0;
        int right = 0;
        int bottom = 0;
        if (tp.HasValue(path + "Left"))
        {
            left = tp.GetInt(path + "Left");
        }
        if (tp.HasValue(path + "Top"))
        {
            top = tp.GetInt(path + "Top");
        }
        if (tp.HasValue(path + "Right"))
        {
            right = tp.GetInt(path + "Right");
        }
        if (tp.HasValue(path + "Bottom"))
        {
            bottom = tp.GetInt(path + "Bottom");
        }
        if (left != 0 || right != 0 || top != 0 || bottom != 0)
        {
            return new C1.Framework.Thickness(left, top, right, bottom);
        }
        return C1.Framework.Thickness.Empty;
    }
    /// <summary>
    /// Only sides whose keys exist are assigned; other edges of be are not touched.
    /// </summary>
    static internal void LoadBorderEdges(StyleDataSource tp, string path, C1.Framework.BorderEdges be)
    {
        if (tp.HasValue(path + "Left"))
        {
            be.Left = tp.GetColor(path + "Left", System.Drawing.Color.Empty);
        }
        if (tp.HasValue(path + "Top"))
        {
            be.Top = tp.GetColor(path + "Top", System.Drawing.Color.Empty);
        }
        if (tp.HasValue(path + "Right"))
        {
            be.Right = tp.GetColor(path + "Right", System.Drawing.Color.Empty);
        }
        if (tp.HasValue(path + "Bottom"))
        {
            be.Bottom = tp.GetColor(path + "Bottom", System.Drawing.Color.Empty);
        }
        return;
    }
    /// <summary>
    /// Works like GetThickness: missing corners count as 0, and all-zero returns Corners.Empty.
    /// </summary>
    static internal C1.Framework.Corners LoadCorners(StyleDataSource tp, string path)
    {
        int leftTop = 0;
        int rightTop = 0;
        int rightBottom = 0;
        int leftBottom = 0;
        if (tp.HasValue(path + "LeftTop"))
        {
            leftTop = tp.GetInt(path + "LeftTop");
        }
        if (tp.HasValue(path + "RightTop"))
        {
            rightTop = tp.GetInt(path + "RightTop");
        }
        if (tp.HasValue(path + "RightBottom"))
        {
            rightBottom = tp.GetInt(path + "RightBottom");
        }
        if (tp.HasValue(path + "LeftBottom"))
        {
            leftBottom = tp.GetInt(path + "LeftBottom");
        }
        if (leftTop != 0 || rightTop != 0 || rightBottom != 0 || leftBottom != 0)
        {
            // The constructor takes the bottom corners as left then right, which is a different
            // order from the one they are read in.
            return new C1.Framework.Corners(leftTop, rightTop, leftBottom, rightBottom);
        }
        return C1.Framework.Corners.Empty;
    }
}

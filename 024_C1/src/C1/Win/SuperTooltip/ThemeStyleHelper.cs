/*
 * Copies values from a ThemeStorage tree into a C1.Framework.Style, reading each setting from a
 * key built by appending a name to a base path. PopulateStyle is the main entry point. It resets
 * the background fields, then fills them according to the kind of Background object read. It
 * chooses back-image keys by storage format version and calls GetThickness, GetCorners and
 * PopulateBorderEdges for nested subkeys. PopulateHotStyle reads the same layout into the style's
 * Hot style, creating it from a clone when needed, or clears Hot when the theme has no such
 * subtree.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using C1.Framework;

namespace C1.Win.SuperTooltip
{
    #region internal

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class ThemeStyleHelper
        {
            internal static void PopulateStyle(C1.Framework.Theming.ThemeStorage storage, C1.Framework.Style style, string path)
            {
                // Adds the trailing separator so "...\Style" and "...\Style\" both produce keys
                // such as "...\Style\Font".
                if (!path.EndsWith(@"\"))
                    path += @"\";

                string font = path + "Font";
                // Font is replaced only when the theme sets it; otherwise the style keeps its
                // current font. The ThemeChanged methods then fill it from the control's Font.
                if (storage.HasValue(font))
                    style.Font = storage.GetFont(font);

                // Unlike Font, these keys always overwrite the style and fall back to the given
                // defaults when absent: word wrap on, no trimming, transparent fore color.
                style.WordWrap = storage.GetBool(path + "WordWrap", true);
                style.Trimming =
                    storage.GetEnum<System.Drawing.StringTrimming>(
                        path + "Trimming", System.Drawing.StringTrimming.None);

                style.ForeColor = storage.GetColor(path + "ForeColor",
                    System.Drawing.Color.Transparent);

                // The default is null, so a theme without a background matches none of the type
                // checks below and keeps the reset values.
                C1.Framework.Theming.Background background = C1.Framework.Theming.BackgroundReader.GetBackground(storage, path + "Background", null);

                // Resets every background field first so a reused style keeps no gradient data
                // from an earlier theme. With a null or unrecognised background, the style ends up
                // transparent with no gradient, a 50,50 center and gamma correction on.
                style.BackColor = System.Drawing.Color.Transparent;
                style.BackColor2 = System.Drawing.Color.Transparent;
                style.GradientMode = C1.Framework.GradientMode.None;
#pragma warning disable 618
                style.GradientInterpolationColors =  null;
#pragma warning restore 618
                style.GradientBlend = null;
                style.GradientCenter = new Point(50, 50);

                style.GammaCorrection = true;

                if (background is C1.Framework.Theming.SolidBrushBackground)
                    style.BackColor = (background as C1.Framework.Theming.SolidBrushBackground).BrushColor;
                else if (background is C1.Framework.Theming.LinearGradientBackground)
                {
                    var linearBrush = (background as C1.Framework.Theming.LinearGradientBackground);
                    // The converter's result is cast through byte to C1.Framework.GradientMode, so
                    // the mapping depends on both enums sharing numeric values.
                    style.GradientMode = (C1.Framework.GradientMode)(byte)C1.Framework.Theming.GradientModeConverter.ToGradientMode(linearBrush.LinearGradientMode);
                    style.GammaCorrection = linearBrush.GammaCorrection;
                    style.BackColor = linearBrush.Color1;
                    style.BackColor2 = linearBrush.Color2;
                    style.GradientBlend = linearBrush.Blend;
                }
                else if (background is C1.Framework.Theming.GradientPathBackground)
                {
                    // Path gradients set the mode to Path directly, and the theme's CenterPoint
                    // replaces the 50,50 default set above.
                    var pathBrush = background as C1.Framework.Theming.GradientPathBackground;
                    style.GradientCenter = pathBrush.CenterPoint;
                    style.GradientMode = C1.Framework.GradientMode.Path;
                    style.BackColor = pathBrush.Color1;
                    style.BackColor2 = pathBrush.Color2;
                    style.GradientBlend = pathBrush.Blend;
                }
                else if (background is C1.Framework.Theming.LinearGradientInterpolationBackground)
                {
                    // Interpolation backgrounds set only the color list, mode and gamma. BackColor
                    // and BackColor2 stay transparent from the reset.
                    var linearBrush = background as C1.Framework.Theming.LinearGradientInterpolationBackground;
                    style.GradientMode = (C1.Framework.GradientMode)(byte)C1.Framework.Theming.GradientModeConverter.ToGradientMode(linearBrush.LinearGradientMode);
                    style.GammaCorrection = linearBrush.GammaCorrection;
#pragma warning disable 618
                    style.GradientInterpolationColors = linearBrush.InterpolationColors;
#pragma warning restore 618
                }
                else if (background is C1.Framework.Theming.GradientPathInterpolationBackground)
                {
                    var pathBrush = background as C1.Framework.Theming.GradientPathInterpolationBackground;
                    style.GradientCenter = pathBrush.CenterPoint;
                    style.GradientMode = C1.Framework.GradientMode.Path;
#pragma warning disable 618
                    style.GradientInterpolationColors = pathBrush.InterpolationColors;
#pragma warning restore 618
                }
                // Older theme formats keep the back image under the Background subkey; newer ones
                // keep it directly under the path. For path "X\Style\", an older theme reads
                // "X\Style\Background\BackImage" and a newer one reads "X\Style\BackImage".
                if (storage.FormatVersion < C1.Framework.Theming.ThemeFormatVersions.SeparateBackImage)
                {
                    style.BackImage = storage.GetImage(path + @"Background\BackImage", null);
                    style.BackImageAlignment =
                        storage.GetEnum<C1.Framework.ImageAlignment>(
                            path + @"Background\BackImageAlignment", C1.Framework.ImageAlignment.Default);
                    style.BackImageScaling =
                        storage.GetEnum<C1.Framework.ImageScaling>(
                            path + @"Background\BackImageScaling", C1.Framework.ImageScaling.NearestNeighbor);

                }
                else
                {
                    style.BackImage = storage.GetImage(path + "BackImage", null);
                    style.BackImageAlignment =
                        storage.GetEnum<C1.Framework.ImageAlignment>(
                            path + "BackImageAlignment", C1.Framework.ImageAlignment.Default);
                    style.BackImageScaling =
                        storage.GetEnum<C1.Framework.ImageScaling>(
                            path + "BackImageScaling", C1.Framework.ImageScaling.NearestNeighbor);
                }
                // Missing sides count as zero, and all-zero values become Thickness.Empty.
                style.Padding = GetThickness(storage, path + @"Padding\");
                style.Margins = GetThickness(storage, path + @"Margins\");

                style.Corners = GetCorners(storage, path + @"Corners\");

                style.Border = GetThickness(storage, path + @"Border\Thickness\");
                style.BorderColor = storage.GetColor(path + @"Border\Color", System.Drawing.Color.Black);
                // Edges are changed in place on the style's existing BorderEdges object, so an
                // edge absent from the theme keeps its previous color.
                PopulateBorderEdges(storage, path + @"Border\BorderEdges\", style.BorderEdges);

                style.HorizontalAlignment =
                    storage.GetEnum<C1.Framework.Alignment>(path + "HorizontalAlignment", C1.Framework.Alignment.Default);
                style.VerticalAlignment =
                    storage.GetEnum<C1.Framework.Alignment>(path + "VerticalAlignment", C1.Framework.Alignment.Default);

                style.ImageAlignment =
                    storage.GetEnum<C1.Framework.ImageAlignment>(path + "ImageAlignment", C1.Framework.ImageAlignment.Default);
                style.ImageScaling =
                    storage.GetEnum<C1.Framework.ImageScaling>(path + "ImageScaling", C1.Framework.ImageScaling.Default);

                style.Shadow = storage.GetBool(path + "Shadow", false);
                // Format is assigned only when the key exists and is non-empty, so an empty value
                // leaves the previous format untouched.
                if (storage.HasValue(path + "Format"))
                {
                    string value = storage.GetString(path + "Format", string.Empty);
                    if (!string.IsNullOrEmpty(value))
                        style.Format = value;
                }
            }

            internal static void PopulateHotStyle(C1.Framework.Theming.ThemeStorage storage, C1.Framework.Style style, string path)
            {

                // Runs on the path as passed, before PopulateStyle adds any trailing separator.
                if (!storage.IsTreeEmpty(path))
                {
                    // An existing Hot style is reused. Otherwise a clone of the base style is the
                    // start, so fields PopulateStyle sets only when present, such as font, border
                    // edge colors and format, carry over from the base.
                    if (style.Hot == null)
                        style.Hot = style.Clone();

                    PopulateStyle(storage, style.Hot, path);
                }
                else
                    style.Hot = null;
            }

            internal static C1.Framework.Thickness GetThickness(C1.Framework.Theming.ThemeStorage tp, string path)
            {
                // Each side defaults to 0 when its key is missing. For example, only "Left" = 2
                // gives Thickness(2, 0, 0, 0), while no keys at all give Thickness.Empty rather
                // than a zero-valued instance.
                int left = 0, top = 0, right = 0, bottom = 0;
                if (tp.HasValue(path + "Left"))
                    left = tp.GetInt(path + "Left");
                if (tp.HasValue(path + "Top"))
                    top = tp.GetInt(path + "Top");
                if (tp.HasValue(path + "Right"))
                    right = tp.GetInt(path + "Right");
                if (tp.HasValue(path + "Bottom"))
                    bottom = tp.GetInt(path + "Bottom");
                // Any single non-zero side is enough to build a real Thickness.
                if (left != 0 || right != 0 || top != 0 || bottom != 0)
                    return new C1.Framework.Thickness(left, top, right, bottom);

                return C1.Framework.Thickness.Empty;
            }
            internal static void PopulateBorderEdges(C1.Framework.Theming.ThemeStorage storage, string path, C1.Framework.BorderEdges edges)
            {

                if (storage.HasValue(path + "Left"))
                    edges.Left = storage.GetColor(path + "Left",
                        System.Drawing.Color.Empty);
                if (storage.HasValue(path + "Top"))
                    edges.Top = storage.GetColor(path + "Top",
                        System.Drawing.Color.Empty);
                if (storage.HasValue(path + "Right"))
                    edges.Right = storage.GetColor(path + "Right",
                        System.Drawing.Color.Empty);
                if (storage.HasValue(path + "Bottom"))
                    edges.Bottom = storage.GetColor(path + "Bottom",
                        System.Drawing.Color.Empty);
            }

            internal static C1.Framework.Corners GetCorners(C1.Framework.Theming.ThemeStorage tp, string path)
            {
                // Corner radii default to 0 per missing key, as in GetThickness; all zeros return
                // Corners.Empty.
                int leftTop = 0, rightTop = 0, rightBottom = 0, leftBottom = 0;
                if (tp.HasValue(path + "LeftTop"))
                    leftTop = tp.GetInt(path + "LeftTop");
                if (tp.HasValue(path + "RightTop"))
                    rightTop = tp.GetInt(path + "RightTop");
                if (tp.HasValue(path + "RightBottom"))
                    rightBottom = tp.GetInt(path + "RightBottom");
                if (tp.HasValue(path + "LeftBottom"))
                    leftBottom = tp.GetInt(path + "LeftBottom");
                if (leftTop != 0 || rightTop != 0 || rightBottom != 0 || leftBottom != 0)
                    return new C1.Framework.Corners(leftTop, rightTop, leftBottom, rightBottom);

                return C1.Framework.Corners.Empty;
            }
        }
    #endregion
}

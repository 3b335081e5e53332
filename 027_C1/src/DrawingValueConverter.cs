/*
 * Static helpers turn drawing values into invariant-culture strings and back, compare gradient
 * blends, and map gradient modes to angles. Colors go through one ColorConverter, obtained once in
 * the static constructor and shared by every color method, including the color-blend ones. Each
 * to-string method has a parsing counterpart for the same layout: "p,f;p,f" for blends,
 * "p#color;p#color" for color blends, "x" or "x,y" for points, and "(pt;pt)" for point arrays. The
 * TryParse methods report bad text by returning false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using C1.Win.Themes.Shared;

internal static class DrawingValueConverter
{
    private static TypeConverter _colorConverter;

    static DrawingValueConverter()
    {
        _colorConverter = TypeDescriptor.GetConverter(typeof(Color));
    }

    /// <summary>
    /// Maps only the named Transparent color to Color.Empty. Color equality also compares the
    /// known-color identity and name, so Color.FromArgb(0, 255, 255, 255) passes through unchanged.
    /// </summary>
    public static Color NormalizeTransparent(Color color)
    {
        if (color == Color.Transparent)
            return Color.Empty;
        return color;
    }

    /// <summary>
    /// A null blend or null array counts as length 0, so a null blend equals one with empty arrays.
    /// </summary>
    public static bool BlendsEqual(Blend first, Blend second)
    {
        int firstFactorCount = 0;
        int firstPositionCount = 0;
        int secondFactorCount = 0;
        int secondPositionCount = 0;

        if (first != null)
        {
            if (first.Factors != null)
                firstFactorCount = first.Factors.Length;
            if (first.Positions != null)
                firstPositionCount = first.Positions.Length;
        }

        if (second != null)
        {
            if (second.Factors != null)
                secondFactorCount = second.Factors.Length;
            if (second.Positions != null)
                secondPositionCount = second.Positions.Length;
        }

        // Two blends whose factor and position counts both disagree internally are treated as
        // equal regardless of content; if only one is inconsistent, they differ. For example,
        // factors 2 and positions 3 against factors 1 and positions 0 gives true.
        if (firstFactorCount != firstPositionCount && secondFactorCount != secondPositionCount)
            return true;
        if ((firstFactorCount == firstPositionCount && secondFactorCount != secondPositionCount) || (firstFactorCount != firstPositionCount && secondFactorCount == secondPositionCount))
            return false;
        if (firstFactorCount != secondFactorCount)
            return false;

        // From here both blends are consistent and of equal length, so indexing either array stays
        // in range. At length 0 the loop never touches a blend that may be null.
        for (int index = 0; index < firstFactorCount; index++)
        {
            if (first.Positions[index] != second.Positions[index] || first.Factors[index] != second.Factors[index])
                return false;
        }

        return true;
    }

    /// <summary>
    /// The same consistency rules as BlendsEqual apply, with color counts in place of factor
    /// counts.
    /// </summary>
    public static bool ColorBlendsEqual(ColorBlend first, ColorBlend second)
    {
        int firstColorCount = 0;
        int firstPositionCount = 0;
        int secondColorCount = 0;
        int secondPositionCount = 0;

        if (first != null)
        {
            if (first.Colors != null)
                firstColorCount = first.Colors.Length;
            if (first.Positions != null)
                firstPositionCount = first.Positions.Length;
        }

        if (second != null)
        {
            if (second.Colors != null)
                secondColorCount = second.Colors.Length;
            if (second.Positions != null)
                secondPositionCount = second.Positions.Length;
        }

        if (firstColorCount != firstPositionCount && secondColorCount != secondPositionCount)
            return true;
        if ((firstColorCount == firstPositionCount && secondColorCount != secondPositionCount) || (firstColorCount != firstPositionCount && secondColorCount == secondPositionCount))
            return false;
        if (firstColorCount != secondColorCount)
            return false;

        for (int index = 0; index < firstColorCount; index++)
        {
            // Colors are compared by ARGB value, so a named color and an ARGB color with the same
            // channels count as equal here, unlike with the Color == operator.
            if (first.Positions[index] != second.Positions[index] || first.Colors[index].ToArgb() != second.Colors[index].ToArgb())
                return false;
        }

        return true;
    }

    public static float GradientModeToAngle(GradientMode mode)
    {
        // Any mode without a case yields 0, the same angle as Horizontal, so AngleToGradientMode
        // maps it back to Horizontal.
        switch (mode)
        {
            case C1.Win.Themes.Shared.GradientMode.Horizontal:
                return 0;
            case C1.Win.Themes.Shared.GradientMode.Vertical:
                return 90;
            case C1.Win.Themes.Shared.GradientMode.DiagonalUp:
                return 135;
            case C1.Win.Themes.Shared.GradientMode.DiagonalDown:
                return 45;
            default:
                break;
        }

        return 0;
    }

    /// <summary>
    /// Inverts GradientModeToAngle only for exactly 45, 90 and 135, using exact float comparison;
    /// every other angle, such as 30 or 90.5, becomes Horizontal.
    /// </summary>
    public static GradientMode AngleToGradientMode(float angle)
    {
        if (angle == 90)
            return C1.Win.Themes.Shared.GradientMode.Vertical;
        if (angle == 135)
            return C1.Win.Themes.Shared.GradientMode.DiagonalUp;
        if (angle == 45)
            return C1.Win.Themes.Shared.GradientMode.DiagonalDown;
        return C1.Win.Themes.Shared.GradientMode.Horizontal;
    }

    public static string ColorToString(Color color)
    {
        // Invariant culture keeps the color text the same whatever the thread's culture.
        return (string) _colorConverter.ConvertTo(null, System.Globalization.CultureInfo.InvariantCulture, color, typeof(string));
    }

    public static Color StringToColor(string text)
    {
        // Throws for text the converter cannot read; TryParseColor is the non-throwing form.
        return (Color) _colorConverter.ConvertFrom(null, System.Globalization.CultureInfo.InvariantCulture, text);
    }

    public static bool TryParseColor(string text, out Color color)
    {
        // Any exception from the conversion is swallowed and reported as false with Color.Empty.
        try
        {
            color = StringToColor(text);
            return true;
        }
        catch
        {
            color = Color.Empty;
            return false;
        }
    }

    public static string BoolToString(bool value)
    {
        if (!value)
            return "false";
        return "true";
    }

    public static bool TryParseBool(string text, out bool value)
    {
        // Only the exact lower-case strings match; True, TRUE or null all return false with value
        // false.
        switch (text)
        {
            case "true":
                value = true;
                return true;

            case "false":
                value = false;
                return true;
        }

        value = false;
        return false;
    }

    public static string BlendToString(Blend blend)
    {
        if (blend == null)
            return null;

        // Inconsistent or empty blends have no text form and yield null, the same as a null blend.
        if (blend.Positions.Length != blend.Factors.Length || blend.Positions.Length == 0)
            return null;

        System.Text.StringBuilder builder = new System.Text.StringBuilder();

        // Invariant formatting makes the decimal point a period, which cannot collide with the
        // comma separator. Positions 0 and 1 with factors 0.5 and 1 give 0,0.5;1,1.
        for (int index = 0; index < blend.Positions.Length; index++)
        {
            builder.Append(blend.Positions[index].ToString(System.Globalization.CultureInfo.InvariantCulture));
            builder.Append(",");
            builder.Append(blend.Factors[index].ToString(System.Globalization.CultureInfo.InvariantCulture));

            if (index != blend.Positions.Length - 1)
                builder.Append(";");
        }

        return builder.ToString();
    }

    public static bool TryParseBlend(string text, out Blend blend)
    {
        blend = null;

        // Null or empty text encodes no blend and returns true with blend null, which matches
        // BlendToString(null).
        if (string.IsNullOrEmpty(text))
            return true;

        string[] parts = text.Split(';');
        Single[] positions = new Single[parts.Length];
        Single[] factors = new Single[parts.Length];

        for (int index = 0; index < parts.Length; index++)
        {
            int separator = parts[index].IndexOf(',');

            // Each part needs a comma that is neither its first nor its last character. A trailing
            // semicolon, as in 0,1; leaves an empty part, so the whole parse fails.
            if (separator <= 0 || separator == parts[index].Length - 1)
                return false;

            if (!Single.TryParse(parts[index].Substring(0, separator), System.Globalization.NumberStyles.Any,
                System.Globalization.CultureInfo.InvariantCulture, out positions[index]))
            {
                return false;
            }

            if (!Single.TryParse(parts[index].Substring(separator + 1), System.Globalization.NumberStyles.Any,
                System.Globalization.CultureInfo.InvariantCulture, out factors[index]))
            {
                return false;
            }
        }

        // The blend is built only after every part parses, so a failed parse leaves blend null.
        blend = new Blend();
        blend.Positions = positions;
        blend.Factors = factors;
        return true;
    }

    public static string ColorBlendToString(ColorBlend blend)
    {
        if (blend == null)
            return null;

        if (blend.Positions.Length != blend.Colors.Length || blend.Positions.Length == 0)
            return null;

        System.Text.StringBuilder builder = new System.Text.StringBuilder();

        for (int index = 0; index < blend.Positions.Length; index++)
        {
            builder.Append(blend.Positions[index].ToString(System.Globalization.CultureInfo.InvariantCulture));
            builder.Append("#");
            builder.Append(ColorToString(blend.Colors[index]));

            if (index != blend.Positions.Length - 1)
                builder.Append(";");
        }

        return builder.ToString();
    }

    public static bool TryParseColorBlend(string text, out ColorBlend blend)
    {
        blend = null;

        if (string.IsNullOrEmpty(text))
            return true;

        string[] parts = text.Split(';');
        Single[] positions = new Single[parts.Length];
        Color[] colors = new Color[parts.Length];

        for (int index = 0; index < parts.Length; index++)
        {
            // The text is split at the first '#', so everything after it, including any commas in
            // the color text, goes to the color converter.
            int separator = parts[index].IndexOf('#');

            if (separator <= 0 || separator == parts[index].Length - 1)
                return false;

            if (!Single.TryParse(parts[index].Substring(0, separator), System.Globalization.NumberStyles.Any,
                System.Globalization.CultureInfo.InvariantCulture, out positions[index]))
            {
                return false;
            }

            // A color the converter rejects fails the whole parse through TryParseColor's catch.
            if (!TryParseColor(parts[index].Substring(separator + 1), out colors[index]))
                return false;
        }

        blend = new ColorBlend();
        blend.Positions = positions;
        blend.Colors = colors;
        return true;
    }

    public static string PointToString(Point point)
    {
        // Equal coordinates collapse to one number: (5, 5) gives 5, while (3, 4) gives 3,4.
        if (point.X == point.Y)
            return point.X.ToString(System.Globalization.CultureInfo.InvariantCulture);
        return String.Format("{0},{1}", point.X.ToString(System.Globalization.CultureInfo.InvariantCulture), point.Y.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    public static bool TryParsePoint(string text, out Point point)
    {
        point = Point.Empty;

        // Unlike the blend parsers, these treat empty text as a failure.
        if (string.IsNullOrEmpty(text))
            return false;

        string[] parts = text.Split(',');

        // A single number fills both coordinates, reversing the collapse in PointToString; more
        // than two parts fail.
        if (parts.Length == 1)
        {
            int value;

            if (!Int32.TryParse(parts[0], System.Globalization.NumberStyles.Any,
                System.Globalization.CultureInfo.InvariantCulture, out value))
            {
                return false;
            }

            point.X = point.Y = value;
            return true;
        }

        if (parts.Length != 2)
            return false;

        int x, y;

        if (!Int32.TryParse(parts[0], System.Globalization.NumberStyles.Any,
            System.Globalization.CultureInfo.InvariantCulture, out x))
        {
            return false;
        }

        if (!Int32.TryParse(parts[1], System.Globalization.NumberStyles.Any,
            System.Globalization.CultureInfo.InvariantCulture, out y))
        {
            return false;
        }

        point.X = x;
        point.Y = y;
        return true;
    }

    public static string PointFToString(PointF point)
    {
        if (point.X == point.Y)
            return point.X.ToString(System.Globalization.CultureInfo.InvariantCulture);
        return String.Format("{0},{1}", point.X.ToString(System.Globalization.CultureInfo.InvariantCulture), point.Y.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    public static bool TryParsePointF(string text, out PointF point)
    {
        point = PointF.Empty;

        if (string.IsNullOrEmpty(text))
            return false;

        string[] parts = text.Split(',');

        if (parts.Length == 1)
        {
            Single value;

            if (!Single.TryParse(parts[0], System.Globalization.NumberStyles.Any,
                System.Globalization.CultureInfo.InvariantCulture, out value))
            {
                return false;
            }

            point.X = point.Y = value;
            return true;
        }

        if (parts.Length != 2)
            return false;

        Single x, y;

        if (!Single.TryParse(parts[0], System.Globalization.NumberStyles.Any,
            System.Globalization.CultureInfo.InvariantCulture, out x))
        {
            return false;
        }

        if (!Single.TryParse(parts[1], System.Globalization.NumberStyles.Any,
            System.Globalization.CultureInfo.InvariantCulture, out y))
        {
            return false;
        }

        point.X = x;
        point.Y = y;
        return true;
    }

    public static string PointFArrayToString(PointF[] points)
    {
        // An empty array gives an empty string without parentheses; the points (1, 1) and (2, 3)
        // give (1;2,3).
        if (points.Length == 0)
            return string.Empty;

        string[] texts = new string[points.Length];

        for (int index = 0; index < points.Length; index++)
            texts[index] = PointFToString(points[index]);

        return "(" + string.Join(";", texts) + ")";
    }

    public static bool TryParsePointFArray(string text, out PointF[] points)
    {
        points = null;
        System.Collections.Generic.List<PointF> list = new System.Collections.Generic.List<PointF>();

        // Empty text fails, and so does () because its single empty part is not a point. No input
        // yields an empty array, not even the empty string PointFArrayToString writes for one.
        if (string.IsNullOrEmpty(text))
            return false;

        if (text.First() != '(' || text.Last() != ')')
            return false;

        // Parentheses are stripped before splitting; one bad point rejects the whole text and
        // leaves points null.
        foreach (string part in text.Substring(1, text.Length - 2).Split(';'))
        {
            PointF point;

            if (TryParsePointF(part, out point))
                list.Add(point);
            else
                return false;
        }

        points = list.ToArray();
        return true;
    }
}

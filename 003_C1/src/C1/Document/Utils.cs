using System;
using System.Collections.Generic;
using System.Reflection;
using C1.Interop;
using ImaGe = GrapeCity.Documents.Drawing.Image;
using GrapeCity.Documents.Drawing;
using System.IO;
using GrapeCity.Documents.Imaging;
using GrapeCity.Documents.Barcode;
using System.Threading.Tasks;
using System.Threading;
using System.Linq;
using System.ComponentModel;
using System.Text;
using System.Globalization;
// ReSharper disable InconsistentNaming

namespace C1.Document
{
    /// <summary>
    /// General utility functions.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Zero Point.
        /// </summary>
        public static readonly Point ZeroPoint = new Point(0,0);
        /// <summary>
        /// Zero Size.
        /// </summary>
        public static readonly Size ZeroSize = new Size(0, 0);
        /// <summary>
        /// Zero Rectangle.
        /// </summary>
        public static readonly Rect ZeroRect = new Rect(0, 0, 0, 0);

        static readonly Type[] EmptyTypes = new Type[0];
        internal const float QuarterPi = (float)(Math.PI / 4);
        internal const float HalfPi = (float)(Math.PI / 2);
        internal static readonly double CosQuarterPi = Math.Cos(QuarterPi);
        internal static readonly double SinQuarterPi = Math.Sin(QuarterPi);
        internal static NumberFormatInfo DecimalPointFormat;
        /// <summary>
        /// Must stay ascending; GetScaleFactor stops at the first step not smaller than the value.
        /// </summary>
        private static int[] ScaleSteps = new int[] { 100, 1000, 10000, 100000 };
        private static Dictionary<BarCodeEnum, CodeType> BarCodeTypes;
        internal static readonly string LicenseKey = "YOUR-LICENSE-KEY";
        /// <summary>
        /// Upper bound on the characters FindWordBorder may skip in one call, shared by both of its
        /// phases.
        /// </summary>
        private const int MaxWordScan = 20;
        /// <summary>
        /// Parallel to RomanNumerals, with the same length and order. Values descend with the
        /// subtractive pairs between the single letters, so the greedy loop in ToRomanNumeral gives
        /// standard numerals.
        /// </summary>
        private static readonly int[] RomanValues = new int[] { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
        private static readonly string[] RomanNumerals = new string[] { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };

        static Utils()
        {
            // The static constructor runs once, before any member of Utils is used, so the key is
            // set before these helpers create or convert bitmaps.
            GcBitmap.SetLicenseKey(LicenseKey);
            // The number and currency decimal separators are fixed to '.' whatever the current
            // culture. Other settings keep the invariant defaults.
            DecimalPointFormat = new NumberFormatInfo();
            DecimalPointFormat.NumberDecimalSeparator = ".";
            DecimalPointFormat.CurrencyDecimalSeparator = ".";
            // Add throws on a repeated key, and an exception in this constructor makes every later
            // use of Utils fail with TypeInitializationException. Each BarCodeEnum value may
            // therefore appear only once.
            BarCodeTypes = new Dictionary<BarCodeEnum, CodeType>();
            BarCodeTypes.Add(BarCodeEnum.Ansi39, CodeType.Ansi39);
            BarCodeTypes.Add(BarCodeEnum.Ansi39x, CodeType.Ansi39x);
            BarCodeTypes.Add(BarCodeEnum.Codabar, CodeType.Codabar);
            BarCodeTypes.Add(BarCodeEnum.Code_128_A, CodeType.Code_128_A);
            BarCodeTypes.Add(BarCodeEnum.Code_128_B, CodeType.Code_128_B);
            BarCodeTypes.Add(BarCodeEnum.Code_128_C, CodeType.Code_128_C);
            BarCodeTypes.Add(BarCodeEnum.Code_128auto, CodeType.Code_128auto);
            BarCodeTypes.Add(BarCodeEnum.Code_2_of_5, CodeType.Code_2_of_5);
            BarCodeTypes.Add(BarCodeEnum.Code25intlv, CodeType.Code25intlv);
            BarCodeTypes.Add(BarCodeEnum.Code39, CodeType.Code39);
            BarCodeTypes.Add(BarCodeEnum.Code39x, CodeType.Code39x);
            BarCodeTypes.Add(BarCodeEnum.Code49, CodeType.Code49);
            // The names differ here: Code93 maps to Code_93, while Code93x keeps its name.
            BarCodeTypes.Add(BarCodeEnum.Code93, CodeType.Code_93);
            BarCodeTypes.Add(BarCodeEnum.Code93x, CodeType.Code93x);
            BarCodeTypes.Add(BarCodeEnum.DataMatrix, CodeType.DataMatrix);
            BarCodeTypes.Add(BarCodeEnum.EAN_13, CodeType.EAN_13);
            BarCodeTypes.Add(BarCodeEnum.EAN_8, CodeType.EAN_8);
            BarCodeTypes.Add(BarCodeEnum.EAN128FNC1, CodeType.EAN128FNC1);
            BarCodeTypes.Add(BarCodeEnum.IntelligentMail, CodeType.IntelligentMail);
            BarCodeTypes.Add(BarCodeEnum.JapanesePostal, CodeType.JapanesePostal);
            BarCodeTypes.Add(BarCodeEnum.MicroPDF417, CodeType.MicroPDF417);
            BarCodeTypes.Add(BarCodeEnum.MSI, CodeType.MSI);
            BarCodeTypes.Add(BarCodeEnum.None, CodeType.None);
            BarCodeTypes.Add(BarCodeEnum.Pdf417, CodeType.Pdf417);
            BarCodeTypes.Add(BarCodeEnum.PostNet, CodeType.PostNet);
            BarCodeTypes.Add(BarCodeEnum.QRCode, CodeType.QRCode);
            BarCodeTypes.Add(BarCodeEnum.RM4SCC, CodeType.RM4SCC);
            BarCodeTypes.Add(BarCodeEnum.RSS14, CodeType.RSS14);
            BarCodeTypes.Add(BarCodeEnum.RSS14Stacked, CodeType.RSS14Stacked);
            BarCodeTypes.Add(BarCodeEnum.RSS14StackedOmnidirectional, CodeType.RSS14StackedOmnidirectional);
            BarCodeTypes.Add(BarCodeEnum.RSS14Truncated, CodeType.RSS14Truncated);
            BarCodeTypes.Add(BarCodeEnum.RSSExpanded, CodeType.RSSExpanded);
            BarCodeTypes.Add(BarCodeEnum.RSSExpandedStacked, CodeType.RSSExpandedStacked);
            BarCodeTypes.Add(BarCodeEnum.RSSLimited, CodeType.RSSLimited);
            BarCodeTypes.Add(BarCodeEnum.UCCEAN128, CodeType.UCCEAN128);
            BarCodeTypes.Add(BarCodeEnum.UPC_A, CodeType.UPC_A);
            BarCodeTypes.Add(BarCodeEnum.UPC_E0, CodeType.UPC_E0);
            BarCodeTypes.Add(BarCodeEnum.UPC_E1, CodeType.UPC_E1);
            BarCodeTypes.Add(BarCodeEnum.Matrix_2_of_5, CodeType.Matrix_2_of_5);
        }

        // position of the word border
        static int FindWordBorder(string s, int p, int dir)
        {
            // Moves p in direction dir (-1 or +1), first across non-word characters and then
            // across letters and digits. It stops on the last character before the run would end.
            int ii = 0;
            while (p > 0 && p < s.Length - 1 && !char.IsLetterOrDigit(s, p + dir) && ii < MaxWordScan)
            {
                p += dir;
                ii++;
            }

            // At the text edge or out of budget, so the word phase is skipped.
            if (p <= 0 || p >= s.Length - 1 || ii >= MaxWordScan)
                return p;

            while (p > 0 && p < s.Length - 1 && char.IsLetterOrDigit(s, p + dir) && ii < MaxWordScan)
            {
                p += dir;
                ii++;
            }
            return p;
        }


        /// <summary>
        /// Places count copies of a span of length extent within available.
        /// </summary>
        static void ComputeAlignment(double extent, double available, AlignMode align, bool tile, out double offset, out int count)
        {
            if (tile)
            {
                offset = 0;
                // The remainder is only tested against zero, so its sign does not matter: 11 over
                // 4 gives a remainder of -1 and still adds the partial third tile.
                count = (int)(available / extent) + (Math.IEEERemainder(available, extent) == 0 ? 0 : 1);
            }
            else
            {
                count = 1;
                switch (align)
                {
                    case AlignMode.Center:// center
                        offset = (available - extent) / 2;
                        break;
                    case AlignMode.End:// right
                        offset = available - extent;
                        break;
                    default:// left
                        offset = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Converts an object to a string representation.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>A string representation of the value.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static string ValueToString(object value)
        {
            // 5 gives "5(System.Int32)"; null and DBNull give "NULL".
            if (IsNull(value))
                return "NULL";
            return string.Format("{0}({1})", value, value.GetType().FullName);
        }

        internal static string CombinePath(string path1, string path2)
        {
            // A null part returns the other unchanged. Otherwise Path.Combine applies, which
            // returns path2 alone when it is rooted.
            if (path1 == null) return path2;
            if (path2 == null) return path1;
            return Path.Combine(path1, path2);
        }

        /// <summary>
        /// Divides value by the first step not smaller than it, giving at most 1 for positive
        /// values: 50 gives 0.5, 100 gives 1.0, 101 gives 0.101, and 25000 gives 0.25. Above the
        /// last step the divisor is int.MaxValue. ScaleSteps must stay ascending.
        /// </summary>
        internal static double GetScaleFactor(int value)
        {
            int i = 0;
            while (i < ScaleSteps.Length && value > ScaleSteps[i]) i++;
            int step = i >= ScaleSteps.Length ? +int.MaxValue : ScaleSteps[i];
            return (double)value / step;
        }

        /// <summary>
        /// Compares 2 sizes to see whether they are actual paper sizes.
        /// </summary>
        /// <param name="size1">The first paper size.</param>
        /// <param name="size2">The second paper size.</param>
        /// <returns>True if the 2 sizes are identical, false otherwise.</returns>
        public static bool SamePaperSizes(Size size1, Size size2)
        {
            // Sizes match when both dimensions fall in the same 10-unit bucket after truncation
            // toward zero: 8500 and 8509 match, but 8509 and 8510 do not.
            return (int)(size1.Width / 10) == (int)(size2.Width / 10) &&
                (int)(size1.Height / 10) == (int)(size2.Height / 10);
        }

        /// <summary>
        /// Copies the contents of one stream to another.
        /// </summary>
        /// <param name="src">The original stream.</param>
        /// <param name="dst">The destination stream.</param>
        public static void CopyStream(Stream src, Stream dst)
        {
            // Copies from the source's current position until Read returns 0, in 16 KB chunks.
            // Neither stream is rewound, flushed or closed.
            byte[] bytes = new byte[1024 * 16];
            int cnt;
            while ((cnt = src.Read(bytes, 0, bytes.Length)) != 0)
                dst.Write(bytes, 0, cnt);
        }

        /// <summary>
        /// Returns an image from an embedded resource.
        /// </summary>
        /// <param name="asmb">The assembly which has an embedded resource.</param>
        /// <param name="resName">The name of the resource.</param>
        /// <returns>Returns an image instance.</returns>
        public static IImage GetResourceImage(Assembly asmb, string resName)
        {
            Stream stream = GetResourceStream(asmb, resName);
            if (stream == null)
                return null;
            return ImaGe.FromStream(stream);
        }

        /// <summary>
        /// Returns a stream from an embedded resource.
        /// </summary>
        /// <param name="asmb">The assembly which has an embedded resource.</param>
        /// <param name="resName">The name of the resource.</param>
        /// <returns>Returns a stream.</returns>
        public static Stream GetResourceStream(Assembly asmb, string resName)
        {
            // Returns the first manifest resource whose full name ends with resName, so "logo.png"
            // also matches a name ending in "biglogo.png". Order is that of
            // GetManifestResourceNames. Returns null when nothing matches.
            foreach (var resStreamName in asmb.GetManifestResourceNames())
            {
                if (resStreamName.EndsWith(resName))
                {
                    return asmb.GetManifestResourceStream(resStreamName);
                }
            }
            return null;
        }

        /// <summary>
        /// Sizes one copy of the image from the stretch flags, then aligns or tiles it separately
        /// on each axis. Offsets are relative to the bounds origin; bounds.Left and bounds.Top are
        /// not added here.
        /// </summary>
        internal static ImageLayout ComputeImageLayout(Size size, IImageAlign align, Rect bounds)
        {
            ImageLayout layout = default(ImageLayout);
            layout.Extent.Width = size.Width;
            layout.Extent.Height = size.Height;

            if (align.StretchHorz && align.StretchVert)
            {
                if (align.KeepAspectRatio)
                {
                    // KeepAspectRatio uses the smaller ratio so the whole image fits: 200 x 100 in
                    // 100 x 100 gives a ratio of 0.5 and an extent of 100 x 50.
                    var len = Math.Min(bounds.Width / size.Width, bounds.Height / size.Height);
                    layout.Extent.Width = size.Width * len;
                    layout.Extent.Height = size.Height * len;
                }
                else
                {
                    layout.Extent.Width = bounds.Width;
                    layout.Extent.Height = bounds.Height;
                }
            }
            else if (align.StretchVert)
            {
                layout.Extent.Height = bounds.Height;
            }
            else if (align.StretchHorz)
            {
                layout.Extent.Width = bounds.Width;
            }

            double left; int numHorz;
            // The cast relies on AlignHorz and AlignVert using 0, 1, 2 for start, center, end as
            // AlignMode does. Any other value is handled as start.
            ComputeAlignment(layout.Extent.Width, bounds.Width, (AlignMode)align.AlignHorz, align.TileHorz, out left, out numHorz);
            layout.OffsetX = left; layout.TileCountX = numHorz;
            double top; int numVert;
            ComputeAlignment(layout.Extent.Height, bounds.Height, (AlignMode)align.AlignVert, align.TileVert, out top, out numVert);
            layout.OffsetY = top; layout.TileCountY = numVert;

            return layout;
        }

        /// <summary>
        /// Converts the specified object to a <see cref="Double"/>.
        /// If the object is a string, we use the specified culture info
        /// </summary>
        /// <param name="o">The object to convert.</param>
        /// <param name="cultureInfo">The culture to use when converting strings.</param>
        /// <param name="nullAsZero">Whether to consider null as 0 or to return conversion failed.</param>
        /// <param name="value">The conversion value.</param>
        /// <returns>True if it can convert the specified value.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool TryCastNumber(object o, CultureInfo cultureInfo, bool nullAsZero, out double value)
        {
            // Null and DBNull give 0 and succeed only with nullAsZero.
            if (Utils.IsNull(o))
            {
                value = 0;
                return nullAsZero;
            }

            if (TryAsNumber(o, out value))
                return true;

            if (o is char)
            {
                value = (char)o;
                return true;
            }

            if (o is bool)
            {
                value = ((bool)o) ? -1 : 0;
                return true;
            }

            var s = o as string;
            if (!string.IsNullOrEmpty(s))
            {
                if (cultureInfo.CompareInfo.Compare(s, "true", CompareOptions.IgnoreCase) == 0)
                {
                    value = -1;
                    return true;
                }
                if (cultureInfo.CompareInfo.Compare(s, "false", CompareOptions.IgnoreCase) == 0)
                {
                    value = 0;
                    return true;
                }
            }

            s = o.ToString();
            if (double.TryParse(s, NumberStyles.Any, cultureInfo, out value))
                return true;

            value = 0;
            return false;
        }

        /// <summary>
        /// Utility function for formatting a value as a string using a C1Report-style format.
        /// Based on the VB FormatValue function.
        /// </summary>
        /// <param name="fmt">The desired format.</param>
        /// <param name="cultureInfo">The desired culture.</param>
        /// <param name="val">Value to be formatted.</param>
        /// <returns>A string representation of the value using the given format and culture.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static string FormatValueC1Report(string fmt, CultureInfo cultureInfo, object val)
        {
            // The stages run in a fixed order and each may return early:
            int i;
            string s;
            if (IsNull(val))
            {
                // Null or DBNull with no ';' section prints nothing. With sections the value
                // becomes 0, so a multi-section format can supply the text through its zero
                // section.
                if (fmt == null || fmt.IndexOf(';') < 0)
                    return string.Empty;

                val = 0;
            }

            if (fmt == null || fmt.Length == 0)
            {
                if (val is DateTime)
                {
                    var d = (DateTime)val;
                    // With no format, a date at midnight prints only the short date, and any time
                    // part gives the full default form.
                    if (d.TimeOfDay != TimeSpan.Zero)
                    {
                        return d.ToString();
                    }
                    return d.ToShortDateString();
                }
                return val.ToString();
            }

            if ((val is DateTime) && fmt != null)
            {
                var d = (DateTime)val;
                // Only exact single tokens are handled here. A token not listed, such as 'x', goes
                // on to the general path below.
                switch (fmt.Length)
                {
                    case 1:
                        switch (fmt[0])
                        {
                            case 'd': i = d.Day; return i.ToString(cultureInfo);
                            case 'h': i = d.Hour; return i.ToString(cultureInfo);
                            // 'm' is the month here and 'n' below is the minute.
                            case 'm': i = d.Month; return i.ToString(cultureInfo);
                            case 'n': i = d.Minute; return i.ToString(cultureInfo);
                            // Quarter from month: May gives (5 - 1) / 3 + 1 = 2, and December
                            // gives 11 / 3 + 1 = 4.
                            case 'q': i = ((d.Month - 1) / 3) + 1; return i.ToString(cultureInfo);
                            case 's': i = d.Second; return i.ToString(cultureInfo);
                            // Returns the enum name such as "Monday", not a number, and ignores
                            // the culture.
                            case 'w': var w = d.DayOfWeek; return w.ToString();
                            // 'y' alone is the day of the year (1 to 366), not the year. "yyyy"
                            // below gives the year.
                            case 'y': i = d.DayOfYear; return i.ToString(cultureInfo);
                        }
                        break;

                    case 2:
                        switch (fmt)
                        {
                            // Week 1 is the week holding the first day of the year, weeks start on
                            // Sunday, and the culture's calendar does the counting.
                            case "ww": i = cultureInfo.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstDay, DayOfWeek.Sunday); return i.ToString(cultureInfo);
                        }
                        break;

                    case 4:
                        switch (fmt)
                        {
                            case "yyyy": i = d.Year; return i.ToString(cultureInfo);
                        }
                        break;
                }
            }

            int j = fmt.IndexOf(';');
            // For strings the format may be "mask;empty text". An empty string returns everything
            // after the first ';', and any other string keeps only the part before it: "@@-@@;n/a"
            // gives "n/a" for "".
            if ((val is string) && j > -1)
            {
                if (((string)val).Length == 0)
                {
                    return fmt.Substring(j + 1);
                }
                fmt = fmt.Substring(0, j);
            }
            if (val is string)
            {
                // A '>' anywhere forces upper case and wins over '<'. The rest of the format is
                // then ignored.
                if (fmt.IndexOf('>') > -1)
                    return val.ToString().ToUpper(cultureInfo);
                if (fmt.IndexOf('<') > -1)
                    return val.ToString().ToLower(cultureInfo);
            }


            // In an '@' mask each '@' takes the next character of the value's text, missing ones
            // become spaces, and leftover characters are appended. "@@-@@" with "1234567" gives
            // "12-34567"; "(@@@) @@@" with "12345" gives "(123) 45 ". This applies to any value
            // type, not only strings.
            if (fmt.IndexOf('@') > -1)
            {
                var sb = new StringBuilder();
                var q = val.ToString();
                int qi = 0;
                for (i = 0; i < fmt.Length; i++)
                {
                    var c = fmt[i];
                    if (c == '@')
                        c = qi < q.Length ? q[qi++] : ' ';
                    sb.Append(c);
                }
                if (qi < q.Length)
                    sb.Append(q.Substring(qi));
                return sb.ToString();
            }

            // Aliases are rewritten before the named-format stage. The comparisons are
            // whole-string and case-insensitive under the given culture.
            if (cultureInfo.CompareInfo.Compare(fmt, "Date", CompareOptions.IgnoreCase) == 0)
                fmt = "Short Date";
            if (cultureInfo.CompareInfo.Compare(fmt, "Time", CompareOptions.IgnoreCase) == 0)
                fmt = "H:mm";
            if (cultureInfo.CompareInfo.Compare(fmt, "Medium Date", CompareOptions.IgnoreCase) == 0)
                fmt = "dd-MMM-yy";
            if (cultureInfo.CompareInfo.Compare(fmt, "$", CompareOptions.IgnoreCase) == 0)
                fmt = "Currency";
            if (cultureInfo.CompareInfo.Compare(fmt, "Percentage", CompareOptions.IgnoreCase) == 0)
                fmt = "Percent";
            if (cultureInfo.CompareInfo.Compare(fmt, "Arabian", CompareOptions.IgnoreCase) == 0)
                fmt = "Arabic";
            // Arabic and Roman output applies only to integral values. A double with "Roman" goes
            // on to FormatHelper as an ordinary format string.
            if (IsIntegerType(val))	// Integral type
            {
                if (cultureInfo.CompareInfo.Compare(fmt, "Arabic", CompareOptions.IgnoreCase) == 0)
                    return ToArabicDigits(AsInteger64(val));
                if (cultureInfo.CompareInfo.Compare(fmt, "Roman", CompareOptions.IgnoreCase) == 0)
                    return ToRomanNumeral(AsInteger64(val));
            }

            if (cultureInfo.CompareInfo.Compare(fmt, "Yes/No", CompareOptions.IgnoreCase) == 0)
                fmt = "True;False";
            // With a multi-section format a bool becomes 1 or -1, so the first section is used for
            // true and the second for false. "Yes/No" was turned into "True;False" above for this.
            // The test is > 0, so a format starting with ';' is left alone.
            if (fmt.IndexOf(';') > 0 && val is bool)
                val = ((bool)val) ? 1 : -1;

            // A '#' pattern on a string first tries a numeric parse so the digit placeholders
            // apply. Text that does not parse stays a string.
            if (fmt.IndexOf("#") > -1 && val is string)
            {
                double d;
                if (TryCastNumber(val, cultureInfo, false, out d))
                    val = d;
            }

            s = string.Empty;
            try
            {
                s = FormatHelper.FormatWith(val, fmt, cultureInfo);
            }
            catch
            {
                // Any formatting failure returns the format text itself instead of throwing.
                s = fmt;
            }

            return s;
        }

        /// <summary>
        /// Compares two doubles.
        /// This function takes into account the fact that NaN == NaN.
        /// </summary>
        /// <param name="v1">First double</param>
        /// <param name="v2">Second double</param>
        /// <returns>True if the values are the same, false otherwise.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool AreDoublesSame(double v1, double v2)
        {
            // NaN counts as equal to NaN, unlike ==. +0.0 and -0.0 also count as the same.
            if (double.IsNaN(v1) && double.IsNaN(v2)) return true;
            return v1 == v2;
        }

        /// <summary>
        /// Inflates the <see cref="Rect"/>  by 1/2 line.
        /// </summary>
        /// <param name="rect">A rectangle.</param>
        /// <param name="left">Left distance.</param>
        /// <param name="top">Top distance.</param>
        /// <param name="right">Right distance.</param>
        /// <param name="bottom">Bottom distance.</param>
        /// <returns>Returns rectangle.</returns>
        public static Rect InflateHalfLine(Rect rect, double left, double top, double right, double bottom)
        {
            // Each side grows by half its line width, so a line centred on the edge lies inside:
            // (10, 10, 100, 50) with all widths 2 gives (9, 9, 102, 52).
            return new Rect(rect.Left - left / 2, rect.Top - top / 2, rect.Width + left / 2 + right / 2, rect.Height + top / 2 + bottom / 2);
        }

        /// <summary>
        /// Deflates the <see cref="Rect"/>  by 1/2 line.
        /// </summary>
        /// <param name="rect">A rectangle.</param>
        /// <param name="left">Left distance.</param>
        /// <param name="top">Top distance.</param>
        /// <param name="right">Right distance.</param>
        /// <param name="bottom">Bottom distance.</param>
        /// <returns>Returns rectangle.</returns>
        public static Rect DeflateHalfLine(Rect rect, double left, double top, double right, double bottom)
        {
            // Reverse of InflateHalfLine. Width or height turns negative when the lines are wider
            // than the rectangle.
            return new Rect(rect.Left + left / 2, rect.Top + top / 2, rect.Width - left / 2 - right / 2, rect.Height - top / 2 - bottom / 2);
        }

        /// <summary>
        /// Converts pixels to twips.
        /// </summary>
        /// <param name="valuePixels">Value in pixels.</param>
        /// <param name="dpi">Resolution.</param>
        /// <returns>Value in twips.</returns>
        public static double ToTwips(double valuePixels, double dpi)
        {
            // 1440 twips per inch: 96 pixels at 96 dpi gives 1440. dpi must not be zero.
            return (valuePixels / dpi) * 1440.0;
        }

        /// <summary>
        /// Gets string value of embedded resource with specified name.
        /// </summary>
        /// <param name="assembly">Assembly containing resource.</param>
        /// <param name="resourceName">Resource name.</param>
        /// <returns>Returns content of resource file.</returns>
        public static string GetStringEmbeddedResource(Assembly assembly, string resourceName)
        {
            // Needs the exact manifest name, unlike GetResourceStream's suffix match. UTF-8 is
            // assumed unless a byte order mark says otherwise.
            Stream stream = assembly.GetManifestResourceStream(resourceName);
            if (stream != null)
            {
                return new StreamReader(stream, Encoding.UTF8, true).ReadToEnd();
            }
            return null;
        }

        /// <summary>
        /// Gets image of embedded resource with specified name.
        /// </summary>
        /// <param name="assembly">Assembly containing resource.</param>
        /// <param name="resourceName">Resource name.</param>
        /// <returns>Returns content of resource file.</returns>
        public static ImaGe GetImageEmbeddedResource(Assembly assembly, string resourceName)
        {
            Stream stream = assembly.GetManifestResourceStream(resourceName);
            if (stream != null)
            {
                var s = new MemoryStream();
                Utils.CopyStream(stream, s);
                // The copy is rewound so the image is read from its first byte.
                s.Position = 0;
                return ImaGe.FromStream(s);
            }
            return null;
        }

        /// <summary>
        /// Gets string value of embedded resource with specified name from resources of C1.Document.
        /// </summary>
        /// <param name="name">Resource name.</param>
        /// <returns>Returns content of resource file.</returns>
        public static string GetStringEmbeddedResource(string name)
        {
            // Manifest names carry the namespace path, hence the prefix. name is only the part
            // after it.
            return Utils.GetStringEmbeddedResource(typeof(C1Document).Assembly, "C1.Document.Resources." + name);
        }

        /// <summary>
        /// Gets image of embedded resource with specified name from resources of C1.Document.
        /// </summary>
        /// <param name="imageName">Resource name.</param>
        /// <returns>Returns content of resource file.</returns>
        public static ImaGe GetImageEmbeddedResource(string imageName)
        {
            return Utils.GetImageEmbeddedResource(typeof(C1Document).Assembly, "C1.Document.Resources." + imageName);
        }

        /// <summary>
        /// Calculates relative path using base path.
        /// </summary>
        /// <param name="basePath">Base uri.</param>
        /// <param name="path">The path we want to relate to base uri. </param>
        /// <returns></returns>
        public static string GetRelativePath(string basePath, string path)
        {
            // Both arguments must be absolute paths or URIs, and anything Uri rejects gives null.
            // The result uses '/' separators and URI escaping. A base without a trailing separator
            // is taken as a file, so its last segment appears again in the result.
            try
            {
                var baseUri = new Uri(basePath);
                var newUri = new Uri(path);
                return baseUri.MakeRelativeUri(newUri).ToString();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns a parameterless ctor, just like <c>Type.GetConstructor(new Type[] {})</c>
        /// </summary>
        public static ConstructorInfo GetParameterlessCtor(Type type)
        {
            // Includes public and non-public instance constructors without parameters; returns
            // null when there is none.
            return type.GetConstructor(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, EmptyTypes, null);
        }

        /// <summary>
        /// Returns the requested ineterface implemented by the specified type.
        /// </summary>
        /// <param name="type">The type which we are querying.</param>
        /// <param name="interfaceName">Fully-qualified name of the interface to return.</param>
        /// <param name="ignoreCase">A value indicating if we should peform a case-sensitive search or not.</param>
        /// <returns>returns the requested interface, or null if it's not implemented.</returns>
        public static Type GetInterface(Type type, string interfaceName, bool ignoreCase)
        {
            return type.GetInterface(interfaceName, ignoreCase);
        }

        /// <summary>
        /// Checks whether the specified type is an enum.
        /// </summary>
        /// <param name="type">The type to check.</param>
        /// <returns>true if the specified type is an enum, false otherwise.</returns>
        public static bool IsEnum(Type type)
        {
            return type.IsEnum;
        }

        /// <summary>
        /// Checks whether the specified type is a value type (struct, or basic type).
        /// </summary>
        /// <param name="type">The type to check.</param>
        /// <returns>true if the specified type is a value type, false otherwise.</returns>
        public static bool IsValueType(Type type)
        {
            return type.IsValueType;
        }


        /// <summary>
        /// Returns the method from this class.
        /// </summary>
        public static MethodInfo GetMethod(Type type, string name, BindingFlags bindingFlags, Type[] paramTypes)
        {
            return type.GetMethod(name, bindingFlags, null, paramTypes, null);
        }

        /// <summary>
        /// Returns the property from this class.
        /// </summary>
        public static PropertyInfo GetProperty(Type type, string name, BindingFlags bindingFlags, Type returnType, Type[] paramTypes)
        {
            return type.GetProperty(name, bindingFlags, null, returnType, paramTypes, null);
        }

        /// <summary>
        /// The same as String.Compare(...) in .NET4.0.
        /// </summary>
        public static int Compare(string strA, int indexA, string strB, int indexB, int length, bool ignoreCase)
        {
            return string.Compare(strA, indexA, strB, indexB, length, ignoreCase);
        }

        /// <summary>
        /// Converts BarCodeEnum to CodeType enum.
        /// </summary>
        public static CodeType BarCodeEnumToCodeType(BarCodeEnum bc)
        {
            // Throws KeyNotFoundException for any BarCodeEnum value not added in the static
            // constructor.
            return BarCodeTypes[bc];
        }


        #region Object Comparison

        /// <summary>
        /// Checks whether the given value is null
        /// </summary>
        /// <param name="v">Object to check</param>
        /// <returns>true if <b>v</b> is DBNull or null, false otherwise</returns>
        public static bool IsNull(object v)
        {
            return v == null || v is DBNull;
        }

        /// <summary>
        /// Checks whether the given value is empty
        /// </summary>
        /// <param name="v">Value to check</param>
        /// <returns>True if <b>v</b> is null, DBNull or an empty array</returns>
        public static bool IsEmpty(object v)
        {
            if (v == null || v is DBNull)
                return true;

            // Only the first dimension is checked. Any value that is not an array, including an
            // empty string, is never empty.
            Array a = v as Array;
            if (a == null)
                return false;
            else
                return (a.GetLength(0) <= 0);
        }

        /// <summary>
        /// Swaps two values
        /// </summary>
        /// <overloads>
        /// Overloaded. Swaps two values
        /// </overloads>
        /// <typeparam name="T">Type of each parameter</typeparam>
        /// <param name="v1">First value</param>
        /// <param name="v2">Second value</param>
        public static void Swap<T>(ref T v1, ref T v2)
        {
            T temp = v1;
            v1 = v2;
            v2 = temp;
        }

        /// <summary>
        /// Converts the given object to a double if possible
        /// </summary>
        /// <param name="obj">Object to convert</param>
        /// <param name="cultureInfo">CultureInfo to use for conversion (in case it involves parsing strings)</param>
        /// <param name="value">The converted value.</param>
        /// <returns>If the convertion succeeds</returns>
        public static bool TryObjectAsDouble(object obj, CultureInfo cultureInfo, out double value)
        {
            // Null fails with 0. Values that are not numbers are parsed from their ToString text
            // with NumberStyles.Any.
            value = 0.0;
            if (obj == null)
                return false;

            if (IsNumber(obj))
            {
                value = AsNumber(obj);
                return true;
            }
            else
                return double.TryParse(obj.ToString(), NumberStyles.Any, cultureInfo, out value);
        }

        /// <summary>
        /// Returns whether the given object is a primitive type
        /// </summary>
        /// <param name="obj">The object to verify</param>
        /// <returns>True if the object is a primitive (simple) type, false otherwise</returns>
        public static bool IsNumber(object obj)
        {
            return obj is byte
                || obj is sbyte
                || obj is System.Int32
                || obj is short
                || obj is int
                || obj is long
                || obj is System.UInt32
                || obj is ushort
                || obj is uint
                || obj is ulong
                || obj is decimal
                || obj is float
                || obj is double;
        }
        /// <summary>
        /// Converts the given object to a double precision floating point
        /// </summary>
        /// <param name="obj">Integral value to convert</param>
        /// <returns>A double representing the integer</returns>
        public static double AsNumber(object obj)
        {
            // Throws InvalidCastException for anything IsNumber rejects. decimal and large long or
            // ulong values may lose precision as double.
            if (obj is byte) return (byte)obj;
            if (obj is sbyte) return (sbyte)obj;
            if (obj is System.Int32) return (System.Int32)obj;
            if (obj is short) return (short)obj;
            if (obj is int) return (int)obj;
            if (obj is long) return (long)obj;
            if (obj is System.UInt32) return (System.UInt32)obj;
            if (obj is ushort) return (ushort)obj;
            if (obj is uint) return (uint)obj;
            if (obj is ulong) return (ulong)obj;
            if (obj is decimal) return (double)(decimal)obj;
            if (obj is float) return (float)obj;
            if (obj is double) return (double)obj;
            throw new InvalidCastException();
        }

        /// <summary>
        /// Tries to convert the given object to a double precision floating point.
        /// </summary>
        /// <param name="obj">Integral value to convert</param>
        /// <param name="v">The converted value.</param>
        /// <returns>True if it can convert the value, false otherwise</returns>
        public static bool TryAsNumber(object obj, out double v)
        {
            if (obj is byte) v = (byte)obj;
            else if (obj is System.Int32) v = (System.Int32)obj;
            else if (obj is short) v = (short)obj;
            else if (obj is int) v = (int)obj;
            else if (obj is long) v = (long)obj;
            else if (obj is System.UInt32) v = (System.UInt32)obj;
            else if (obj is ushort) v = (ushort)obj;
            else if (obj is uint) v = (uint)obj;
            else if (obj is ulong) v = (ulong)obj;
            else if (obj is decimal) v = (double)(decimal)obj;
            else if (obj is float) v = (float)obj;
            else if (obj is double) v = (double)obj;
            else
            {
                v = 0;
                return false;
            }
            return true;
        }

        internal static bool IsIntegerType(object value)
        {
            return value is byte || value is sbyte || value is int || value is short || value is int || value is long || value is uint || value is ushort || value is uint || value is ulong;
        }

        /// <summary>
        /// Throws InvalidCastException for non-integral values; check with IsIntegerType first.
        /// </summary>
        internal static long AsInteger64(object value)
        {
            if (value is byte) return (byte)value;
            if (value is sbyte) return (sbyte)value;
            if (value is int) return (int)value;
            if (value is short) return (short)value;
            if (value is int) return (int)value;
            if (value is long) return (long)value;
            if (value is uint) return (uint)value;
            if (value is ushort) return (ushort)value;
            if (value is uint) return (uint)value;
            if (value is ulong) return (long)(ulong)value;
            throw new InvalidCastException();
        }

        internal static string ToArabicDigits(long value)
        {
            // Each digit character indexes the ten-character table at c - '0'. Any other
            // character, such as a minus sign, is kept as it is.
            return new string(value.ToString().Select(c => c >= '0' && c <= '9' ? "۰۱۲۳۴۵۶۷۸۹"[c - '0'] : c).ToArray());
        }

        /// <summary>
        /// Greedy: appends the largest value that still fits, again and again. 1994 gives "MCMXCIV"
        /// and 3000 gives "MMM"; larger values just add more M. Zero and negative values give an
        /// empty string.
        /// </summary>
        internal static string ToRomanNumeral(long value)
        {
            StringBuilder s = new StringBuilder();
            for (int i = 0; i < RomanValues.Length; i++)
            {
                while (RomanValues[i] <= value)
                {
                    s.Append(RomanNumerals[i]);
                    value -= RomanValues[i];
                }
            }
            return s.ToString();
        }
        #endregion Object Comparison

        /// <summary>
        /// Sorts 2 values and returns the min and the max.
        /// </summary>
        public static void GetMinMax(int v1, int v2, out int min, out int max)
        {
            if (v1 < v2)
            {
                min = v1;
                max = v2;
            }
            else
            {
                min = v2;
                max = v1;
            }
        }

        #region Flag operations

        /// <summary>
        /// Checks whether a given flag is set in a specified bitfield.
        /// </summary>
        /// <param name="flags">Collection of flags.</param>
        /// <param name="flagMask">Value of flag to test.</param>
        /// <returns>True if the flag is set, false otherwise.</returns>
        public static bool GetFlag(int flags, int flagMask)
        {
            // True when any bit of flagMask is set, not only when all of them are.
            return (flags & flagMask) != 0;
        }

        /// <summary>
        /// Sets/clears a flag in a collection of flags.
        /// </summary>
        /// <param name="flags">The collection of flags to set/clear the flag in.</param>
        /// <param name="flagMask">The value of flag to set/clear.</param>
        /// <param name="value">True, to set the flag, false to reset it.</param>
        public static void SetFlag(ref int flags, int flagMask, bool value)
        {
            if (value)
                flags = flags | flagMask;
            else
                flags = flags & ~flagMask;
        }
        #endregion Flag operations

        /// <summary>
        /// Implements a binary search to figure out where a value is inside a sorted integer list.
        /// </summary>
        /// <param name="values">Sorted list of integers, or null.</param>
        /// <param name="value">Value to find.</param>
        /// <param name="index">Index of a list item with exactly the given value, or last item smaller than the given value.</param>
        /// <returns>True if there is a list item with the given value.</returns>
        public static bool FastFind(int[] values, int value, out int index)
        {
            // values must be sorted ascending. Null or empty gives index 0 and false. With
            // duplicates, any matching index may be returned.
            if (values == null || values.Length == 0)
            {
                index = 0;
                return false;
            }

            int a = 0, b = values.Length - 1;
            do
            {
                // The midpoint is written as (b - a) / 2 + a so the sum a + b can never overflow.
                index = (b - a) / 2 + a;

                if (values[index] == value)
                    return true;

                if (values[index] < value)
                    a = index + 1;
                else
                    b = index - 1;
            } while (a <= b);

            // On a miss, index is the insertion point that keeps the list sorted: for [10, 20,
            // 30], 25 gives 2, 5 gives 0, and 35 gives 3, which equals Length.
            index = a;
            return false;
        }

        /// <summary>
        /// Checks if the given exception contains a <see cref="TaskCanceledException"/> or not.
        /// </summary>
        /// <param name="aex"></param>
        /// <returns></returns>
        public static bool IsCancelled(AggregateException aex)
        {
            // Only the direct inner exceptions are checked. A TaskCanceledException nested in
            // another AggregateException, or a plain OperationCanceledException, is not detected.
            foreach (var ex in aex.InnerExceptions)
            {
                if (ex is TaskCanceledException)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Assigns a source to a destination.
        /// </summary>
        /// <typeparam name="T">Type of objects.</typeparam>
        /// <param name="owner">Reference to owner.</param>
        /// <param name="source">Source.</param>
        /// <param name="dest">Destination (must periodically allow clone the source).</param>
        public static void Assign<T>(object owner, T source, ref T dest) where T : ICloneableObject, IOwnedObject, new()
        {
            // A null source detaches the current destination from its owner and clears it. A
            // missing destination is created and given owner; an existing one keeps its current
            // owner. Either way its content is then replaced through AssignFrom.
            if (source == null)
            {
                if (dest != null)
                {
                    dest.Owner = null;
                    dest = default(T);
                }
                return;
            }
            if (dest == null)
            {
                dest = new T();
                dest.Owner = owner;
            }
            dest.AssignFrom(source);
        }

        /// <summary>
        /// Assigns a source to a destination.
        /// </summary>
        /// <typeparam name="T">Type of objects.</typeparam>
        /// <param name="source">Source.</param>
        /// <param name="dest">Destination (must periodically allow clone the source).</param>
        public static void Assign<T>(T source, ref T dest) where T : ICloneableObject, new()
        {
            // A null source clears dest without touching its Owner. Otherwise dest is created if
            // needed and filled from source.
            if (source == null)
            {
                dest = default(T);
                return;
            }
            if (dest == null)
            {
                dest = new T();
            }
            dest.AssignFrom(source);
        }

        /// <summary>
        /// Same as CultureInfo.Equals.
        /// </summary>
        /// <param name="v1">A culture.</param>
        /// <param name="v2">A culture.</param>
        /// <returns>A value indicating if they are the same culture or not.</returns>
        public static bool IsCulturesSame(CultureInfo v1, CultureInfo v2)
        {
            if (ReferenceEquals(v1, v2))
                return true;
            if (v1 == null || v2 == null)
                return false;
            // Separate instances with the same name count as the same culture, even if their
            // settings differ.
            return v1.Name == v2.Name;
        }

        /// <summary>
        /// Obtains the position and length of the word closest to the given one.
        /// </summary>
        /// <param name="s">The string to search into.</param>
        /// <param name="p">The position of the word within the string, from which the search begins.</param>
        /// <param name="start">The start index of the word.</param>
        /// <param name="length">The number of characters within the word.</param>
		public static void GetWord(string s, int p, out int start, out int length)
        {
            // Finds the run of characters around p that share its class (letter or digit, or
            // neither). In "ab, cd", p = 1 gives start 0 and length 2; p = 2 gives the ", " run,
            // start 2 and length 2. A p past the end is clamped to the last character. s must be
            // non-empty and p non-negative.
            if (p >= s.Length)
                p = s.Length - 1;
            var ld = char.IsLetterOrDigit(s, p);

            // get start
            start = p - 1;
            while (start >= 0 && char.IsLetterOrDigit(s, start) == ld)
                --start;
            start = start + 1;

            // get end
            int i = p + 1;
            while (i < s.Length && char.IsLetterOrDigit(s, i) == ld)
                ++i;

            // get length
            length = i - start;
        }

        /// <summary>
        /// Returns the border of the word occupying <paramref name="position"/> inside <paramref name="length"/> characters.
        /// </summary>
        public static void GetNearText(string text, int position, int length, out string nearText, out int positionInNearText)
        {
            // get start
            int start = FindWordBorder(text, position, -1);

            // get end
            int end = FindWordBorder(text, position + length, +1);

            // Start and end come from FindWordBorder, so the snippet reaches at most 20 characters
            // past each side of the range. positionInNearText is position measured from the
            // snippet start.
            positionInNearText = position - start;
            // end is an inclusive index, hence the + 1. When it reaches the text end it is not a
            // valid index and is left out.
            nearText = text.Substring(start, end >= text.Length ? end - start : end - start + 1);
        }

        /// <summary>
        /// Returns the start of instances of <paramref name="what"/> string in <paramref name="where"/> string.
        /// </summary>
        /// <param name="what">The string to search.</param>
        /// <param name="where">The string to search into.</param>
        /// <param name="fromIdx">The position within the <paramref name="where"/> string to start the search.</param>
        /// <param name="length">The number of characters to search for beginning at <paramref name="fromIdx"/>.</param>
        /// <param name="maxCount">The maximum number of instances to search for.</param>
        /// <param name="forward">When search forward or backward searching.</param>
        /// <param name="matchCase">Whether match case or not.</param>
        /// <param name="word">Seach whole word or not.</param>
        /// <returns>List with the position of all instances of <paramref name="what"/> string in <paramref name="where"/>.</returns>
        public static IList<int> FindTextInstances(string what, string where, int fromIdx, int length, int maxCount, bool forward, bool matchCase, bool word)
        {
            // Case folding uses the current culture's ToLower. Forward results ascend and backward
            // results descend. maxCount limits the matches examined, not the matches kept: a match
            // rejected by the whole-word test still uses a slot. A length of Int32.MaxValue means
            // "to the end of the text".
            var anchors = new List<int>();
            if (!matchCase)
            {
                what = what.ToLower();
                where = where.ToLower();
            }

            if (length == Int32.MaxValue)
            {
                length = where.Length;
            }

            if (forward)
            {
                // The forward window is fromIdx up to fromIdx + length, clipped to the text. Each
                // search resumes after the previous match, so matches never overlap: "aa" in
                // "aaaa" gives 0 and 2.
                int maxIdx = Math.Min(where.Length, fromIdx + length);
                int newFromIdx = fromIdx;
                for (int i = 0; i < maxCount; i++)
                {
                    int idx = where.IndexOf(what, newFromIdx, maxIdx - newFromIdx);
                    if (idx < 0) break;

                    if (!word || IsWholeWord(what, where, idx))
                        anchors.Add(idx);

                    newFromIdx = idx + what.Length;
                }
            }
            else
            {
                // The backward window runs from fromIdx down to fromIdx - length + 1; the lower
                // bound of -1 lets it reach index 0. Each step searches the i - minIdx characters
                // ending at i, then resumes just before the match found.
                int minIdx = Math.Max(-1, fromIdx - length);
                for (int i = fromIdx, n = 0; n < maxCount && i >= 0; n++)
                {
                    int idx = where.LastIndexOf(what, i, i - minIdx);
                    if (idx < 0) break;

                    if (!word || IsWholeWord(what, where, idx))
                        anchors.Add(idx);

                    i = idx - 1;
                }
            }

            return anchors;
        }

        /// <summary>
        /// Checks if the given string <param>what</param> is an whole word in the <param>where</param> or not.
        /// </summary>
        /// <param name="word">The string to search.</param>
        /// <param name="text">The string to search into.</param>
        /// <param name="idx">The position within the <paramref name="text"/> string to check.</param>
        /// <returns>Returns true if the string is a whole word, otherwise, returns false.</returns>
        public static bool IsWholeWord(string word, string text, int idx)
        {
            // A match is a whole word when the characters right before and after it are not
            // letters or digits. Text edges count as borders, and so do underscores and
            // punctuation.
            if (idx > 0 && Char.IsLetterOrDigit(text, idx - 1))
                return false;

            if (idx + word.Length < text.Length && Char.IsLetterOrDigit(text, idx + word.Length))
                return false;
            
            return true;
        }

        /// <summary>
        /// Checks whether 2 objects are equal. Handles NULLs.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool AreObjectsEqual(object v1, object v2)
        {
            // null and DBNull are equal to each other. Otherwise Equals decides, so boxed values
            // of different types, such as 1 and 1L, differ.
            if (IsNull(v1) && IsNull(v2)) return true;
            return !IsNull(v1) && !IsNull(v2) && v1.Equals(v2);
        }

        /// <summary>
        /// Checks whether 2 object arrays are equal. Handles NULLs and empty arrays.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool AreObjectArraysEqual(object[] v1, object[] v2)
        {
            // A null array and an empty one are equal. Otherwise lengths and each element must
            // match through AreObjectsEqual.
            var v1IsNUllOrEmpty = v1 == null || v1.Length == 0;
            var v2IsNUllOrEmpty = v2 == null || v2.Length == 0;
            if (v1IsNUllOrEmpty && v2IsNUllOrEmpty)
                return true;
            if (!v1IsNUllOrEmpty && !v2IsNUllOrEmpty)
            {
                if (v1.Length != v2.Length)
                    return false;
                for (var i = 0; i < v1.Length; i++)
                {
                    if (!AreObjectsEqual(v1[i], v2[i]))
                        return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Converts a given string to a valid file name (no invalid file chars),
        /// </summary>
        public static string ValidateFileName(string s)
        {
            // Invalid characters are removed, not replaced, so the result may be empty.
            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                s = s.Replace(new String(c, 1), "");
            return s;
        }

        /// <summary>
        /// Converts a value given in Twips to C1Pdfdocument units
        /// </summary>
        /// <param name="valueTw">Value in twips</param>
        /// <param name="dpi">Resolution</param>
        /// <returns>equivalent value in pixels</returns>
        public static double FromTwips(double valueTw, double dpi)
        {
            // Inverse of ToTwips: 720 twips at 96 dpi gives 48.
            return (valueTw / 1440.0) * dpi;
        }

        /// <summary>
        /// Returns an <see cref="ImaGe"/> with the content of a given <see cref="IImage"/>, or null if it's not possible.
        /// </summary>
        /// <param name="image">The <see cref="IImage"/>.</param>
        /// <returns>An image or null.</returns>
        public static ImaGe ToImage(this IImage image)
        {
            // An SVG-backed image converts directly. Otherwise the bitmap is re-encoded as PNG,
            // and the result is null when neither path works.
            ImaGe svgImage = C1.Util.SvgRendering.ToImage(image);
            if (svgImage != null)
                return svgImage;

            var autoDispose = false;
            GcBitmap bmp = image?.ToGcBitmap(out autoDispose);
            if (bmp != null)
            {
                byte[] bytes;
                using (var mem = new MemoryStream())
                {
                    bmp.SaveAsPng(mem);
                    mem.Flush();
                    // The bytes are copied out before the stream is disposed.
                    bytes = mem.ToArray();
                }
                // The bitmap is disposed only when ToGcBitmap reports it was created for this
                // call.
                if (autoDispose)
                {
                    bmp.Dispose();
                }
                return ImaGe.FromBytes(bytes);
            }
            return null;
        }


        /// <summary>
        /// Returns a byte array with the content of a given <see cref="IImage"/>, or null if it's not possible.
        /// </summary>
        /// <param name="image">The <see cref="IImage"/>.</param>
        /// <returns>A byte array or null.</returns>
        public static byte[] ToBytes(this IImage image)
        {
            // Case order matters. An ImaGe returns its stored bytes when present, else its own
            // stream. Stream-backed images return their data. Anything else is rendered to PNG,
            // and the result is null when that is not possible.
            switch (image)
            {
                case ImaGe drawingImage:
                    if (drawingImage.InMemoryData != null)
                        return drawingImage.InMemoryData;
                    using (var mem = drawingImage.ToStream())
                    {
                        return mem.ToArray();
                    }
                case IMemoryStreamProvided memIm:
                    return memIm.Data.ToArray();
                default:
                    var autoDispose = false;
                    GcBitmap bmp = image?.ToGcBitmap(out autoDispose);
                    if (bmp != null)
                    {
                        byte[] bytes;
                        using (var mem = new MemoryStream())
                        {
                            bmp.SaveAsPng(mem);
                            mem.Flush();
                            bytes = mem.ToArray();
                        }
                        if (autoDispose)
                        {
                            bmp.Dispose();
                        }
                        return bytes;
                    }
                    break;
            }
            return null;
        }

        #region Conversions

        /// <summary>
        /// <see cref="Convert"/> functions are not compiled by MS tool links.
        /// Show we have to write own functions to in Vb.Conversions equivalents.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static class Conversions
        {
            private static string Normalize(string text, CultureInfo culture)
            {
                return text;
            }

            /// <summary>
            /// Recognises the "&amp;H" (hexadecimal) and "&amp;O" (octal) prefixes after any run of
            /// ASCII or full-width spaces. It returns false as soon as any other character comes
            /// first, so ordinary numbers fall through to the decimal parsers. An "&amp;" followed
            /// by any other letter throws FormatException, which the callers turn into
            /// InvalidCastException.
            /// </summary>
            private static bool TryParseRadix(string text, CultureInfo culture, ref long value)
            {
                int length = text.Length;
                for (int i = 0; i < length; i = checked(i + +1))
                {
                    char ch = text[i];
                    // At least one character must follow the two-character prefix. "&H" alone has
                    // i + 2 equal to the length, so it returns false at the switch below.
                    if (ch == '&' && checked(i + 2) < length)
                    {
                        ch = char.ToLower(text[checked(i + 1)], CultureInfo.InvariantCulture);
                        string digits = Normalize(text.Substring(checked(i + 2)), culture);
                        if (ch == 'h')
                        {
                            // Convert.ToInt64 with base 16 reads the digits as a two's-complement
                            // 64-bit value: "&HFF" gives 255 and "&HFFFFFFFFFFFFFFFF" gives -1.
                            // Invalid digits throw FormatException.
                            value = Convert.ToInt64(digits, 16);
                        }
                        else
                        {
                            if (ch != 'o')
                            {
                                throw new FormatException();
                            }
                            value = Convert.ToInt64(digits, 8);
                        }
                        return true;
                    }
                    switch (ch)
                    {
                        case ' ':
                        // The second case is the full-width space, skipped as leading blank just
                        // like the ASCII space.
                        case '　':
                            break;
                        default:
                            return false;
                    }
                }
                return false;
            }

            /// <summary>
            /// Converts the given date to string using the give culture info
            /// </summary>
            /// <param name="Value">Date to Convert</param>
            /// <param name="culture">Culture</param>
            /// <returns></returns>
            public static string ToString(DateTime Value, CultureInfo culture)
            {
                // A value whose date part is zero (its ticks equal its time of day), or that falls
                // on the day tested below (the OLE Automation base date), prints as time only.
                // Midnight prints as date only, and anything else prints both.
                var timeOfDay = Value.TimeOfDay.Ticks;
                if (timeOfDay == Value.Ticks || (Value.Year == 1899 && Value.Month == 12 && Value.Day == 30))
                {
                    return Value.ToString("T", culture);
                }
                if (timeOfDay == 0L)
                {
                    return Value.ToString("d", culture);
                }
                return Value.ToString("G", culture);
            }

            /// <summary>
            /// Converts the given value to string using the given culture info.
            /// </summary>
            /// <param name="Value">Value to convert to string.</param>
            /// <param name="culture">Culture info to use on the conversion.</param>
            /// <returns>A string conversion of the given value.</returns>
            public static string ToString(object Value, CultureInfo culture)
            {
                // Null returns null rather than an empty string. Strings come back unchanged, with
                // no culture handling.
                if (Value == null)
                {
                    return null;
                }
                string text = Value as string;
                if (text != null)
                {
                    return text;
                }
                IConvertible convertible = Value as IConvertible;
                if (convertible != null)
                {
                    switch (convertible.GetTypeCode())
                    {
                        case TypeCode.Char:
                            {
                                char c = convertible.ToChar(culture);
                                return c.ToString(culture);
                            }
                        case TypeCode.SByte:
                            {
                                sbyte number = convertible.ToSByte(culture);
                                return number.ToString(culture);
                            }
                        case TypeCode.Byte:
                            {
                                byte number = convertible.ToByte(culture);
                                return number.ToString(culture);
                            }
                        case TypeCode.Int16:
                            {
                                short number = convertible.ToInt16(culture);
                                return number.ToString(culture);
                            }
                        case TypeCode.UInt16:
                            {
                                ushort number = convertible.ToUInt16(culture);
                                return number.ToString(culture);
                            }
                        case TypeCode.Int32:
                            {
                                int number = convertible.ToInt32(culture);
                                return number.ToString(culture);
                            }
                        case TypeCode.UInt32:
                            {
                                uint number = convertible.ToUInt32(culture);
                                return number.ToString(culture);
                            }
                        case TypeCode.Int64:
                            {
                                long number = convertible.ToInt64(culture);
                                return number.ToString(culture);
                            }
                        case TypeCode.UInt64:
                            {
                                ulong number = convertible.ToUInt64(culture);
                                return number.ToString(culture);
                            }
                        case TypeCode.Single:
                            {
                                float number = convertible.ToSingle(culture);
                                return number.ToString(culture);
                            }
                        case TypeCode.Double:
                            {
                                double number = convertible.ToDouble(culture);
                                return number.ToString(culture);
                            }
                        case TypeCode.Decimal:
                            {
                                decimal number = convertible.ToDecimal(culture);
                                return number.ToString(culture);
                            }
                        case TypeCode.DateTime:
                            // Dates go through the DateTime overload, so time-only and midnight
                            // values get the shortened forms.
                            return ToString(convertible.ToDateTime(culture), culture);
                        case TypeCode.String:
                            {
                                return convertible.ToString(culture);
                            }
                    }
                }
                // A char array is joined into a string. Any other value that is not IConvertible
                // throws ArgumentException.
                if (Value is char[])
                {
                    return new string((char[])Value);
                }
                throw new ArgumentException();
            }

            private static DateTime ParseDate(string text, CultureInfo culture)
            {
                // NoCurrentDateDefault puts a time-only string such as "14:30" on day zero instead
                // of today, so ToString(DateTime) later prints it as time only.
                return DateTime.Parse(Normalize(text, culture), culture, DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite | DateTimeStyles.AllowInnerWhite | DateTimeStyles.NoCurrentDateDefault);
            }

            /// <summary>
            /// Converts the given object to a date.
            /// </summary>
            /// <param name="Value">The date to convert.</param>
            /// <param name="culture">the culture info to use for conversion.</param>
            /// <returns>The converted date.</returns>
            public static DateTime ToDate(object Value, CultureInfo culture)
            {
                // Null gives default(DateTime), which is DateTime.MinValue. Numbers and any other
                // value that is neither a date nor a string throw InvalidCastException.
                if (Value == null)
                {
                    return default(DateTime);
                }
                var convertible = Value as IConvertible;
                if (convertible != null)
                {
                    var typeCode = convertible.GetTypeCode();
                    switch (typeCode)
                    {
                        case TypeCode.DateTime:
                            if (Value is DateTime)
                            {
                                return (DateTime)Value;
                            }
                            return convertible.ToDateTime(culture);
                        case TypeCode.String:
                            string text = Value as string;
                            if (text != null)
                            {
                                return ParseDate(text, culture);
                            }
                            return ParseDate(convertible.ToString(culture), culture);
                    }
                }
                throw new InvalidCastException();
            }

            /// <summary>
            /// Parse order is: "&amp;H"/"&amp;O" literals first, then the given culture, but only
            /// when the text contains that culture's decimal separator, else the invariant culture.
            /// For de-DE, "5,8" and "5.8" both give 5.8, while "1.000" is read invariantly as 1.0.
            /// FormatException is reported as InvalidCastException; OverflowException passes
            /// through.
            /// </summary>
            private static double ParseDouble(string text, NumberFormatInfo numberFormat, CultureInfo culture)
            {
                // Null text counts as zero.
                if (text == null)
                {
                    return 0.0;
                }
                double result;
                try
                {
                    long radixValue = 0L;
                    // if use c.NumberFormat.NumberDecimalSeparator For example DE(de-DE)  VB is normal
                    // Convert.todouble("5,8") should is 5.8 , in .net is 58.0
                    if (TryParseRadix(text, culture, ref radixValue))
                    {
                        result = radixValue;
                    }
                    else if (culture != null && culture.NumberFormat != null && text.Contains(culture.NumberFormat.NumberDecimalSeparator))
                    {
                        result = double.Parse(text, culture);
                    }
                    else
                    {
                        result = double.Parse(text, CultureInfo.InvariantCulture);
                    }
                }
                catch (FormatException)
                {
                    throw new InvalidCastException();
                }
                return result;
            }

            /// <summary>
            /// Converts the given object to a double using the given number format info
            /// and culture.
            /// </summary>
            /// <param name="Value">Object to convert to double.</param>
            /// <param name="NumberFormat">Number format info to use during conversion (if necessary).</param>
            /// <param name="culture">Culture farmat to use.</param>
            /// <returns></returns>
            public static double ToDouble(object Value, NumberFormatInfo NumberFormat, CultureInfo culture)
            {
                // Null gives 0. Strings go through ParseDouble, including the "&H"/"&O" forms.
                // Char, DateTime and other unlisted type codes throw InvalidCastException.
                if (Value == null)
                {
                    return 0.0;
                }
                IConvertible convertible = Value as IConvertible;
                if (convertible != null)
                {
                    switch (convertible.GetTypeCode())
                    {
                        case TypeCode.Boolean:
                            {
                                bool boolValue;
                                if (Value is bool)
                                {
                                    boolValue = (bool)Value;
                                }
                                else
                                {
                                    boolValue = convertible.ToBoolean(culture);
                                }
                                // True maps to -1, not 1, the same rule TryCastNumber uses.
                                return (double)(boolValue ? -1 : 0);
                            }
                        case TypeCode.SByte:
                            if (Value is sbyte)
                            {
                                return (double)(sbyte)Value;
                            }
                            return (double)convertible.ToSByte(null);
                        case TypeCode.Byte:
                            if (Value is byte)
                            {
                                return (double)(byte)Value;
                            }
                            return (double)convertible.ToByte(null);
                        case TypeCode.Int16:
                            if (Value is short)
                            {
                                return (double)(short)Value;
                            }
                            return (double)convertible.ToInt16(null);
                        case TypeCode.UInt16:
                            if (Value is ushort)
                            {
                                return (double)(ushort)Value;
                            }
                            return (double)convertible.ToUInt16(null);
                        case TypeCode.Int32:
                            if (Value is int)
                            {
                                return (double)(int)Value;
                            }
                            return (double)convertible.ToInt32(null);
                        case TypeCode.UInt32:
                            if (Value is uint)
                            {
                                return (double)(uint)Value;
                            }
                            return (double)convertible.ToUInt32(null);
                        case TypeCode.Int64:
                            if (Value is long)
                            {
                                return (double)(long)Value;
                            }
                            return (double)convertible.ToInt64(null);
                        case TypeCode.UInt64:
                            if (Value is ulong)
                            {
                                return (double)(ulong)Value;
                            }
                            return (double)convertible.ToUInt64(null);
                        case TypeCode.Single:
                            if (Value is float)
                            {
                                return (double)(float)Value;
                            }
                            return (double)convertible.ToSingle(null);
                        case TypeCode.Double:
                            if (Value is double)
                            {
                                return (double)Value;
                            }
                            return convertible.ToDouble(null);
                        case TypeCode.Decimal:
                            if (Value is decimal)
                            {
                                return convertible.ToDouble(null);
                            }
                            return Convert.ToDouble(convertible.ToDecimal(null));
                        case TypeCode.String:
                            return ParseDouble(convertible.ToString(culture), NumberFormat, culture);
                    }
                }
                throw new InvalidCastException();
            }

            /// <summary>
            /// Convert the given string to a boolean
            /// </summary>
            /// <param name="Value">String to Convert</param>
            /// <param name="cultureInfo">Culture info to usei</param>
            /// <returns></returns>
            public static bool ToBoolean(string Value, CultureInfo cultureInfo)
            {
                // Null is treated as an empty string, which fails every branch and ends as
                // InvalidCastException. "True" and "False" match case-insensitively under the
                // given culture. Otherwise any non-zero number is true, so "0" is false while "-1"
                // and "&H1" are true.
                if (Value == null)
                {
                    Value = "";
                }
                bool result;
                try
                {
                    long radixValue = 0L;
                    if (cultureInfo.CompareInfo.Compare(Value, "False", CompareOptions.IgnoreCase) == 0)
                    {
                        result = false;
                    }
                    else if (cultureInfo.CompareInfo.Compare(Value, "True", CompareOptions.IgnoreCase) == 0)
                    {
                        result = true;
                    }
                    else if (TryParseRadix(Value, cultureInfo, ref radixValue))
                    {
                        result = (radixValue != 0L);
                    }
                    else
                    {
                        result = (double.Parse(Value, cultureInfo) != 0.0);
                    }
                }
                catch (FormatException)
                {
                    throw new InvalidCastException();
                }
                return result;
            }

            /// <summary>
            /// Converts the given value to boolean
            /// </summary>
            /// <param name="Value">Value to convert to boolean.</param>
            /// <param name="culture">Culture info to use on the conversion.</param>
            /// <returns>A boolean conversion of the given value.</returns>
            public static bool ToBoolean(object Value, CultureInfo culture)
            {
                // Null is false and numbers are true when non-zero. Strings go through the string
                // overload. Char, DateTime and other unlisted type codes throw
                // InvalidCastException.
                if (Value == null)
                {
                    return false;
                }
                IConvertible convertible = Value as IConvertible;
                if (convertible != null)
                {
                    TypeCode typeCode = convertible.GetTypeCode();
                    switch (typeCode)
                    {
                        case TypeCode.Boolean:
                            if (Value is bool)
                            {
                                return (bool)Value;
                            }
                            return convertible.ToBoolean(culture);
                        case TypeCode.SByte:
                            if (Value is sbyte)
                            {
                                return (sbyte)Value != 0;
                            }
                            return convertible.ToSByte(culture) != 0;
                        case TypeCode.Byte:
                            if (Value is byte)
                            {
                                return (byte)Value > 0;
                            }
                            return convertible.ToByte(culture) > 0;
                        case TypeCode.Int16:
                            if (Value is short)
                            {
                                return (short)Value != 0;
                            }
                            return convertible.ToInt16(culture) != 0;
                        case TypeCode.UInt16:
                            if (Value is ushort)
                            {
                                return (ushort)Value > 0;
                            }
                            return convertible.ToUInt16(culture) > 0;
                        case TypeCode.Int32:
                            if (Value is int)
                            {
                                return (int)Value != 0;
                            }
                            return convertible.ToInt32(culture) != 0;
                        case TypeCode.UInt32:
                            if (Value is uint)
                            {
                                return (uint)Value != 0u;
                            }
                            return convertible.ToUInt32(culture) != 0u;
                        case TypeCode.Int64:
                            if (Value is long)
                            {
                                return (long)Value != 0L;
                            }
                            return convertible.ToInt64(culture) != 0L;
                        case TypeCode.UInt64:
                            if (Value is ulong)
                            {
                                return (ulong)Value != 0UL;
                            }
                            return convertible.ToUInt64(culture) != 0UL;
                        case TypeCode.Single:
                            if (Value is float)
                            {
                                return (double)((float)Value) != 0.0;
                            }
                            return convertible.ToSingle(culture) != 0f;
                        case TypeCode.Double:
                            if (Value is double)
                            {
                                return (double)Value != 0.0;
                            }
                            return convertible.ToDouble(culture) != 0.0;
                        case TypeCode.Decimal:
                            if (Value is decimal)
                            {
                                return convertible.ToBoolean(culture);
                            }
                            return Convert.ToBoolean(convertible.ToDecimal(culture), culture);
                        case TypeCode.String:
                            {
                                string text = Value as string;
                                return text != null ? ToBoolean(text, culture) : ToBoolean(convertible.ToString(culture), culture);
                            }
                    }
                }
                throw new InvalidCastException();
            }

        }
        #endregion Conversions

        /// <summary>
        /// Formats a value by named formats first, then by .NET format strings.
        /// </summary>
        static class FormatHelper
        {
            /// <summary>
            /// Matches named formats case-insensitively. It switches on length and then on one
            /// distinguishing character before the full compare, so a new name needs a length
            /// bucket and an index whose character differs from the other names of that length.
            /// Returns false with result null when nothing matches, and the caller then treats the
            /// text as an ordinary format string.
            /// </summary>
            private static bool TryFormatNamed(object value, string format, CultureInfo culture, ref string result)
            {
                int length = format.Length;
                result = null;
                switch (length)
                {
                    case 5:
                        {
                            char ch = format[0];
                            if (ch == 'f' || ch == 'F')
                            {
                                if (string.Compare(format, "fixed", StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    // Two fixed decimals without group separators: 1234.5 gives
                                    // "1234.50".
                                    result = Utils.Conversions.ToDouble(value, null, culture).ToString("0.00", culture);
                                    return true;
                                }
                            }
                            break;
                        }
                    case 6:
                        {
                            char ch = format[0];
                            if (ch == 'y' || ch == 'Y')
                            {
                                if (string.Compare(format, "yes/no", StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    result = Utils.Conversions.ToBoolean(value, culture) ? "Yes" : "No";
                                    return true;
                                }
                            }
                            else if (ch == 'o' || ch == 'O')
                            {
                                if (string.Compare(format, "on/off", StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    result = Utils.Conversions.ToBoolean(value, culture) ? "On" : "Off";
                                    return true;
                                }
                            }
                            break;
                        }
                    case 7:
                        {
                            char ch = format[0];
                            if (ch == 'p' || ch == 'P')
                            {
                                if (string.Compare(format, "percent", StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    // The percent pattern multiplies by 100: 0.125 gives "12.50%".
                                    result = Utils.Conversions.ToDouble(value, null, culture).ToString("0.00%", culture);
                                    return true;
                                }
                            }
                            break;
                        }
                    case 8:
                        {
                            char ch = format[0];
                            if (ch == 's' || ch == 'S')
                            {
                                if (string.Compare(format, "standard", StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    // N2 adds group separators: 1234.5 gives "1,234.50" in an
                                    // English culture.
                                    result = Utils.Conversions.ToDouble(value, null, culture).ToString("N2", culture);
                                    return true;
                                }
                            }
                            else if (ch == 'c' || ch == 'C')
                            {
                                if (string.Compare(format, "currency", StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    result = Utils.Conversions.ToDouble(value, null, culture).ToString("C", culture);
                                    return true;
                                }
                            }
                            break;
                        }
                    case 9:
                        {
                            // Index 5 is the first letter after "long ": 't' for "long time", 'd'
                            // for "long date".
                            char ch = format[5];
                            if (ch == 't' || ch == 'T')
                            {
                                if (string.Compare(format, "long time", StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    // "long time" and "medium time" share the long time pattern.
                                    result = Utils.Conversions.ToDate(value, culture).ToString("T", culture);
                                    return true;
                                }
                            }
                            else if (ch == 'd' || ch == 'D')
                            {
                                if (string.Compare(format, "long date", StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    result = Utils.Conversions.ToDate(value, culture).ToString("D", culture);
                                    return true;
                                }
                            }
                            break;
                        }
                    case 10:
                        // Index 6 separates the four ten-character names: 'a' in "true/false", 'd'
                        // in "short date", 'i' in "scientific", 't' in "short time".
                        switch (format[6])
                        {
                            case 'A':
                            case 'a':
                                if (string.Compare(format, "true/false", StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    result = Utils.Conversions.ToBoolean(value, culture) ? "True" : "False";
                                    return true;
                                }
                                break;
                            case 'D':
                            case 'd':
                                if (string.Compare(format, "short date", StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    result = Utils.Conversions.ToDate(value, culture).ToString("d", culture);
                                    return true;
                                }
                                break;
                            case 'I':
                            case 'i':
                                if (string.Compare(format, "scientific", StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    double number = Utils.Conversions.ToDouble(value, null, culture);
                                    // NaN and infinities skip the exponent pattern and print in
                                    // general form.
                                    if (double.IsNaN(number) || double.IsInfinity(number))
                                    {
                                        result = number.ToString("G");
                                    }
                                    else
                                    {
                                        // 12345 gives "1.23E+04". The exponent always shows at
                                        // least two digits.
                                        result = number.ToString("0.00E+00");
                                    }
                                    return true;
                                }
                                break;
                            case 'T':
                            case 't':
                                if (string.Compare(format, "short time", StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    result = Utils.Conversions.ToDate(value, culture).ToString("t", culture);
                                    return true;
                                }
                                break;
                        }
                        break;
                    case 11:
                        {
                            // Index 7 is the first letter after "medium ".
                            char ch = format[7];
                            if (ch == 't' || ch == 'T')
                            {
                                if (string.Compare(format, "medium time", StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    result = Utils.Conversions.ToDate(value, culture).ToString("T", culture);
                                    return true;
                                }
                            }
                            else if (ch == 'd' || ch == 'D')
                            {
                                if (string.Compare(format, "medium date", StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    // This gives the long date pattern. FormatValueC1Report
                                    // rewrites "Medium Date" to "dd-MMM-yy" before calling, so
                                    // only direct calls of FormatWith reach this branch.
                                    result = Utils.Conversions.ToDate(value, culture).ToString("D", culture);
                                    return true;
                                }
                            }
                            break;
                        }
                    case 12:
                        {
                            char ch = format[0];
                            if (ch == 'g' || ch == 'G')
                            {
                                if (string.Compare(format, "general date", StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    result = Utils.Conversions.ToDate(value, culture).ToString("G", culture);
                                    return true;
                                }
                            }
                            break;
                        }
                    case 14:
                        {
                            char ch = format[0];
                            if (ch == 'g' || ch == 'G')
                            {
                                if (string.Compare(format, "general number", StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    result = Utils.Conversions.ToDouble(value, null, culture).ToString("G", culture);
                                    return true;
                                }
                            }
                            break;
                        }
                }
                return false;
            }

            public static string FormatWith(object value, string format, CultureInfo culture)
            {
                string result;
                try
                {
                    if (value == null || value.GetType() == null)
                    {
                        result = "";
                    }
                    else if (format == null || format.Length == 0)
                    {
                        // With no format the value goes through Conversions.ToString, so a
                        // DateTime at midnight prints as a short date.
                        result = Utils.Conversions.ToString(value, culture);
                    }
                    else
                    {
                        IFormatProvider formatProvider = culture;
                        // Values that do not implement IConvertible throw InvalidCastException
                        // here.
                        IConvertible convertible = (IConvertible)value;
                        TypeCode typeCode = convertible.GetTypeCode();
                        if (format.Length > 0)
                        {
                            try
                            {
                                string text = null;
                                // Named formats such as "currency" or "short date" are tried
                                // before the format reaches ToString. Any ordinary exception they
                                // raise falls back to the plain culture conversion of the value
                                // instead of failing.
                                if (Utils.FormatHelper.TryFormatNamed(value, format, culture, ref text))
                                {
                                    result = text;
                                    return result;
                                }
                            }
                            catch (StackOverflowException ex)
                            {
                                throw ex;
                            }
                            catch (System.Threading.ThreadAbortException ex)
                            {
                                throw ex;
                            }
                            catch (System.OutOfMemoryException ex)
                            {
                                throw ex;
                            }
                            catch (Exception)
                            {
                                result = Utils.Conversions.ToString(value, culture);
                                return result;
                            }
                        }
                        IFormattable formattable = value as IFormattable;
                        // A value that is not IFormattable is accepted only when its type code is
                        // String or Boolean. Anything else ends in ArgumentException.
                        if (formattable == null)
                        {
                            typeCode = Convert.GetTypeCode(value);
                            if (typeCode != TypeCode.String && typeCode != TypeCode.Boolean)
                            {
                                throw new ArgumentException();
                            }
                        }
                        switch (typeCode)
                        {
                            case TypeCode.Empty:
                                result = "";
                                return result;
                            case TypeCode.Object:
                            case TypeCode.Char:
                            case TypeCode.SByte:
                            case TypeCode.Byte:
                            case TypeCode.Int16:
                            case TypeCode.UInt16:
                            case TypeCode.Int32:
                            case TypeCode.UInt32:
                            case TypeCode.Int64:
                            case TypeCode.UInt64:
                            case TypeCode.Decimal:
                            case TypeCode.DateTime:
                                result = formattable.ToString(format, formatProvider);
                                return result;
                            case TypeCode.DBNull:
                                result = "";
                                return result;
                            case TypeCode.Single:
                                float singleValue = convertible.ToSingle(culture);
                                if (format == null || format.Length == 0)
                                {
                                    result = singleValue.ToString(culture);
                                    return result;
                                }
                                // A negative zero compares equal to 0.0, so this stores a positive
                                // zero and a value of -0.0 is formatted as plain zero.
                                if (singleValue == 0.0)
                                {
                                    singleValue = 0;
                                }
                                result = singleValue.ToString(format, formatProvider);
                                return result;
                            case TypeCode.Double:
                                double doubleValue = convertible.ToDouble(culture);
                                if (format == null || format.Length == 0)
                                {
                                    result = doubleValue.ToString(culture);
                                    return result;
                                }
                                // Same negative-zero step as the Single branch: -0.0 is replaced
                                // by 0.0 before the format is applied.
                                if (doubleValue == 0.0)
                                {
                                    doubleValue = 0.0;
                                }
                                result = doubleValue.ToString(format, formatProvider);
                                return result;
                            case TypeCode.String:
                                // For strings the format is a composite format with the value as
                                // {0}: "Item: {0}" with "abc" gives "Item: abc". Unbalanced braces
                                // make string.Format throw.
                                result = string.Format(formatProvider, format, value);
                                return result;
                        }
                        result = formattable.ToString(format, formatProvider);
                    }
                    return result;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Result of ComputeImageLayout: the drawn size of one copy, and per axis the offset from
        /// the bounds origin and the number of copies (1 when not tiled).
        /// </summary>
        internal struct ImageLayout
        {
            public Size Extent;
            public double OffsetX;
            public int TileCountX;
            public double OffsetY;
            public int TileCountY;
        }

        /// <summary>
        /// Values are cast from the image align settings, so Start, Center and End must stay 0, 1
        /// and 2.
        /// </summary>
        private enum AlignMode
        {
            Start,
            Center,
            End
        }
    }
}

/*
 * Models a worksheet font: its name, size, style bits, underline, script, color and char set. The
 * BiffReader constructor and WriteFont map between BIFF font record fields and these members, and
 * ResolveFont lazily finds a system or embedded text font that SizeInPoints, GetMeasure and
 * AscenderRatio measure with. CacheKey summarizes the font as a string, rebuilt by UpdateStyleKey
 * only while m_diryStyle is set, which the Color and CharSet setters and WithUnderline raise. The
 * With* helpers derive modified copies rather than editing a font in place.
 */
using System;
using System.Drawing;
using System.Text;
using GrapeCity.Documents.Text;
using Font = GrapeCity.Documents.Text.Font;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using C1.Zip;
using System.IO;

namespace C1.Excel
{
    /// <summary>
    /// Represents a font.
    /// </summary>
    public class XLFont
    {
        /// <summary>
        /// Name of font.
        /// </summary>
        private string m_name;

        /// <summary>
        /// The default color is all-zero ARGB, which the Color getter reports as opaque black.
        /// </summary>
        public XLFont(string fontName, float fontSize) :
            this(fontName, fontSize, false, false, false, XLFontScript.None, XLUnderlineStyle.None, Color.FromArgb(0, 0, 0, 0), (byte)0)
        {
        }

        public XLFont(string fontName, float fontSize, Color color) :
            this(fontName, fontSize, false, false, false, XLFontScript.None, XLUnderlineStyle.None, color, (byte)0)
        {
        }

        public XLFont(string fontName, float fontSize, bool bold, bool italic) :
            this(fontName, fontSize, bold, italic, false, XLFontScript.None, XLUnderlineStyle.None, Color.FromArgb(0, 0, 0, 0), (byte)0)
        {
        }

        public XLFont(string fontName, float fontSize, bool bold, bool italic, Color color) :
            this(fontName, fontSize, bold, italic, false, XLFontScript.None, XLUnderlineStyle.None, color, (byte)0)
        {
        }

        /// <summary>
        /// Indicates whether the cache key must be rebuilt.
        /// </summary>
        private bool m_diryStyle = true;

        /// <summary>
        /// Style flags are OR-ed into m_style, which starts empty, so false flags set nothing.
        /// CharSet goes through its setter, which marks the key stale only on a real change;
        /// m_diryStyle already starts true either way.
        /// </summary>
        public XLFont(string fontName, float fontSize, bool bold, bool italic, bool strikeout,
            XLFontScript fs, XLUnderlineStyle us, Color color, byte charSet = 0)
        {
            this.m_name = fontName;
            this.m_size = fontSize;
            if (bold) m_style |= FontStyleFlags.Bold;
            if (italic) m_style |= FontStyleFlags.Italic;
            if (strikeout) m_style |= FontStyleFlags.Strike;
            this.m_scr = fs;
            this.m_ul = us;
            this.color = color;
            this.CharSet = charSet;
        }

        /// <summary>
        /// Reads the body of a BIFF font record in field order: height in twentieths of a point,
        /// option bits, palette color index, weight, script, underline byte, family, char set, one
        /// reserved byte and the name. The reader must be at the start of that body.
        /// </summary>
        internal XLFont(BiffReader b)
        {
            short fnt = b.ReadInt16();
            // Option bits: 1 bold, 2 italic, 4 underline, 8 strikeout. They are OR-ed into the
            // style, so bold can also come from the weight below.
            short pad = b.ReadInt16();
            short col = b.ReadInt16();
            short wgt = b.ReadInt16();
            short sub = b.ReadInt16();
            byte ul = b.ReadByte();
            byte family = b.ReadByte();
            byte charSet = b.ReadByte();

            b.ReadByte();//reserved
            string fnm = b.ReadShortString(true);

            if ((pad & 1) != 0)
                m_style |= FontStyleFlags.Bold;

            if ((pad & 2) != 0)
                m_style |= FontStyleFlags.Italic;

            if ((pad & 4) != 0)
                m_ul = XLUnderlineStyle.Single;

            if ((pad & 8) != 0)
                m_style |= FontStyleFlags.Strike;

            // A weight of 700 or more also means bold, so a record with weight 700 but option bit
            // 1 clear still reads as bold.
            if (wgt >= 700)
                m_style |= FontStyleFlags.Bold;

            // The underline byte overrides the option bit: 2 and 3 both become double, 4 and 8 the
            // accounting styles, any other nonzero byte single, and 0 keeps what the option bit
            // set.
            switch (ul)
            {
                case 0: break;
                case 2:
                case 3: m_ul = XLUnderlineStyle.Double; break;
                case 4: m_ul = XLUnderlineStyle.SingleAccounting; break;
                case 8: m_ul = XLUnderlineStyle.DoubleAccounting; break;
                default: m_ul = XLUnderlineStyle.Single; break;
            }

            this.m_scr = (XLFontScript)(byte)sub;
            // Color comes from the palette index through XLStyle; WriteFont goes the other way
            // through the book's palette.
            color = XLStyle.ColorFromIndex(col);
            // Height is stored in twentieths of a point: 220 gives 11, and 0 is clamped to 0.1 so
            // later ratios and measurements never see a zero size.
            m_size = Math.Max((float)0.1, fnt / 20.0f);
            FontFamily = family;
            CharSet = charSet;
            m_name = fnm;
        }

        #region Object Model

        /// <summary>
        /// Gets font name.
        /// </summary>
        public string FontName
        {
            get { return m_name; }
        }

        internal int FontFamily { get; set; }

        internal string SchemeName { get; set; }

        /// <summary>
        /// Gets or sets the font size.
        /// </summary>
        public float FontSize { get { return m_size; } internal set { m_size = value; } }

        /// <summary>
        /// Gets a value indicating whether specified font is bold.
        /// </summary>
        public bool Bold
        {
            get { return (m_style & FontStyleFlags.Bold) != 0; }
            internal set
            {
                if (value) m_style |= FontStyleFlags.Bold;
                else m_style &= ~FontStyleFlags.Bold;
            }
        }

        /// <summary>
        /// Gets a value indicating whether specified font is italic.
        /// </summary>
        public bool Italic
        {
            get { return (m_style & FontStyleFlags.Italic) != 0; }
            internal set
            {
                if (value) m_style |= FontStyleFlags.Italic;
                else m_style &= ~FontStyleFlags.Italic;
            }
        }

        /// <summary>
        /// Gets a value indicating whether specified font has a strikeout.
        /// </summary>
        public bool Strikeout
        {
            get { return (m_style & FontStyleFlags.Strike) != 0; }
            internal set
            {
                if (value) m_style |= FontStyleFlags.Strike;
                else m_style &= ~FontStyleFlags.Strike;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether specified font is right to
        /// left oriented.
        /// </summary>
        public bool RightToLeft
        {
            get { return (m_style & FontStyleFlags.RightToLeft) != 0; }
            set
            {
                if (value) m_style |= FontStyleFlags.RightToLeft;
                else m_style &= ~FontStyleFlags.RightToLeft;
            }
        }


        /// <summary>
        /// Gets if text should be vertically oriented (use to represent Asian languages). 
        /// </summary>
        public bool Vertical
        {
            // A name starting with '@' marks a vertical font; FontName must not be null here.
            get { return FontName.StartsWith("@"); }
        }

        /// <summary>
        /// Gets a value indicating whether specified font has a underline.
        /// </summary>
        public XLUnderlineStyle Underline { get { return m_ul; } internal set { m_ul = value; } }

        /// <summary>
        /// Gets or sets type of text sub/super scripting to apply.
        /// </summary>
        public XLFontScript Script { get { return m_scr; } internal set { m_scr = value; } }

        /// <summary>
        /// Gets or sets the specified font color.
        /// </summary>
        public Color Color
        {
            get
            {
                // An all-zero ARGB value, which the shorter constructors use as their default,
                // reads back as opaque black. Any other value, even a transparent non-black one,
                // is returned as stored.
                if (color.ToArgb() != 0)
                    return color;
                return Color.FromArgb(255, 0, 0, 0);
            }
            set
            {
                // Only a real change marks the cache key stale, so setting the same color keeps
                // the cached key.
                if (color != value)
                {
                    color = value;
                    m_diryStyle = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the background (cell pattern) of the font.
        /// </summary>
        public Color Background
        {
            get
            {
                // Any color with zero alpha reads back as Color.Transparent.
                if (background.A != 0)
                    return background;
                return Color.Transparent;
            }
            set { background = value; }
        }

        /// <summary>
        /// Gets or sets char set.
        /// </summary>
        public byte CharSet
        {
            get { return m_charSet; }
            internal set
            {
                if (m_charSet != value)
                {
                    m_charSet = value;
                    m_diryStyle = true;
                }
            }
        }

        /// <summary>
        /// Returns the height of the font in points.
        /// </summary>
        public float SizeInPoints
        {
            get
            {
                Font font = this.ResolveFont();
                // Scales the nominal size by the resolved font's height-to-line-spacing ratio. For
                // example, 11 with height 1800 and spacing 2000 units gives 9.9. The first call
                // triggers ResolveFont.
                return this.FontSize * (float)font.HorizontalHeight / (float)font.HorizontalLineSpacing;
            }
        }

        #endregion


        #region support methods

        internal Font ResolveFont()
        {
            // The result is cached in resolvedFont. Copies made by Duplicate share it, while
            // WithFontName starts with none and resolves again.
            if (resolvedFont == null)
            {
                SystemFontCollection systemFonts = FontCollection.SystemFonts;
                // Lookup is by family name with the current bold and italic flags.
                resolvedFont = systemFonts.FindFamilyName(this.FontName, Bold, Italic);
                if (resolvedFont == null)
                {
                    string defaultFontName = "Arial";
                    // If the name isn't found, FontFamily picks a fallback family: 1 maps to one
                    // name, 2 and 3 to another, and anything else keeps the initial default.
                    // WriteFont applies the same mapping for minor-scheme fonts.
                    switch (FontFamily)
                    {
                        case 1:
                            defaultFontName = "Cambria"; break;
                        case 2:
                        case 3:
                            defaultFontName = "Calibri"; break;
                        default: break;
                    }
                    resolvedFont = systemFonts.FindFamilyName(defaultFontName, Bold, Italic);
                    // The last resort is the font embedded as a zipped resource. That can also
                    // yield null, in which case resolvedFont stays null and the next call searches
                    // again.
                    if (resolvedFont == null)
                        resolvedFont = GetResourceFont("Arial");
                }
            }

            return resolvedFont;
        }

        [CLSCompliant(false)]
        [SuppressMessage("Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "GrapeCity.Documents.Text.Font.FromStream(System.IO.Stream,System.Int32,System.Boolean)")]
        public static Font GetResourceFont(string name)
        {
            var assembly = Assembly.GetExecutingAssembly();
            // The archive is looked up as a manifest resource named from name, and the font file
            // inside it must be name plus ".ttf". If that entry is absent, the method returns
            // null.
            using (Stream resourceStream = assembly.GetManifestResourceStream("C1.Excel.Resources." + name + ".zip"))
                using (C1ZipFile zip = new C1ZipFile(resourceStream))
                {
                    var e = zip.Entries[name + ".ttf"];
                    if (e != null)
                       return Font.FromStream(e.OpenReader(), -1, false);
                }

            return null;
        }

        [CLSCompliant(false)]
        public static implicit operator Font(XLFont xlFont)
        {
            // The conversion resolves lazily, so the first conversion may search system fonts.
            return xlFont.ResolveFont();
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Equality covers name, size, family, the bold, italic and strikeout bits, underline,
        /// script, char set and packed color. It does not cover Background, RightToLeft or
        /// SchemeName.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is XLFont))
                return false;
            if (FontName.Equals(((XLFont)obj).FontName) == false)
                return false;
            if (FontSize != ((XLFont)obj).FontSize)
                return false;
            if (FontFamily != ((XLFont)obj).FontFamily)
                return false;
            if (Bold != ((XLFont)obj).Bold)
                return false;
            if (Italic != ((XLFont)obj).Italic)
                return false;
            if (Strikeout != ((XLFont)obj).Strikeout)
                return false;
            if (Underline != ((XLFont)obj).Underline)
                return false;
            if (Script != ((XLFont)obj).Script)
                return false;
            // Char sets 0 and 1 count as equal, so fonts differing only between those two still
            // match. Any other mismatch, such as 0 against 2, makes them unequal.
            if (CharSet != ((XLFont)obj).CharSet)
            {
                if (CharSet > 1 || ((XLFont)obj).CharSet > 1)
                    return false;
            }

            // Both sides go through the Color getter, so an all-zero color and explicit opaque
            // black pack to the same value and compare equal.
            if (XLStyle.ToPackedArgb(Color) != XLStyle.ToPackedArgb(((XLFont)obj).Color))
                return false;

            return true;
        }

        /// <summary>
        /// Builds the key by concatenating name, family when positive, size in twentieths, hex
        /// color, two-digit hex char set and a packed style word, then clears m_diryStyle. A bold
        /// italic font whose Underline and Script are both 0 gets style word 3, appended in
        /// decimal.
        /// </summary>
        private void UpdateStyleKey()
        {
            var sb = new StringBuilder(FontName);
            if (FontFamily > 0)
                sb.Append(FontFamily);
            sb.Append((int)(20 * FontSize));
            sb.Append(XLStyle.ToArgbHex(Color));
            sb.Append(CharSet.ToString("x2"));
            // Style word layout: underline in the high byte, script from bit 4, and bold, italic
            // and strikeout in bits 0 to 2.
            ushort s = (ushort)((byte)Underline << 8);
            s |= (ushort)((byte)Script << 4);
            if (Bold)
                s |= 1;
            if (Italic)
                s |= 2;
            if (Strikeout)
                s |= 4;
            sb.Append(s);
            m_cacheKey = sb.ToString();
            m_diryStyle = false;
        }

        /// <summary>
        /// After construction, m_diryStyle is raised only by the Color and CharSet setters and
        /// WithUnderline. Changes made through other setters keep the cached key.
        /// </summary>
        internal string CacheKey
        {
            get
            {
                if (m_diryStyle)
                    UpdateStyleKey();
                return m_cacheKey;
            }
        }

        /// <summary>
        /// Writes a Font2 record in the field order the reader expects. Size is truncated to
        /// twentieths (10.5 gives 210), weight is 700 or 400 from Bold, and bit 4 is set for any
        /// underline other than None. The char set byte is written as 1 whatever CharSet holds.
        /// </summary>
        internal void WriteFont(BiffWriter b, C1XLBook book)
        {
            short sz = (short)(m_size * 20);
            int flags = 0;
            if (Bold)
                flags |= 1;
            if (Italic)
                flags |= 2;
            if (Underline != XLUnderlineStyle.None)
                flags |= 4;
            if (Strikeout)
                flags |= 8;
            short opt = (short)flags;
            // Uses the stored color field rather than the Color getter, so an all-zero color
            // reaches the palette lookup unchanged.
            short colorIndex = book.PaletteIndexFromColor(color);
            short weight = (short)(Bold ? 700 : 400);
            short script = (byte)Script;
            byte ul = (byte)m_ul;
            byte family = (byte)FontFamily;
            byte charSet = 1;
            string name = m_name;
            // For a font tied to the minor scheme, the written name becomes the family's fallback
            // name, using the same mapping as ResolveFont. Other schemes keep m_name.
            if (SchemeName != null && SchemeName.Equals("minor"))
            {
                switch (FontFamily)
                {
                    case 1:
                        name = "Cambria"; break;
                    case 2:
                    case 3:
                        name = "Calibri"; break;
                    default: break;
                }
            }

            b.BeginRecord(BiffRecordType.Font2);
            b.WriteInt16(sz);
            b.WriteInt16(opt);
            b.WriteInt16(colorIndex);
            b.WriteInt16(weight);
            b.WriteInt16(script);
            b.WriteByte(ul);
            b.WriteByte(family);
            b.WriteByte(charSet);
            b.WriteByte(0);
            b.WriteUnicodeString(name);
            b.EndRecord();
        }

        internal XLFont Duplicate()
        {
            // MemberwiseClone shares resolvedFont and copies the cached key together with its
            // dirty flag.
            return (XLFont)this.MemberwiseClone();
        }

        internal XLFont WithColor(Color c)
        {
            XLFont ret = Duplicate();
            // Goes through the Color setter, so the copy's key is marked stale only when the color
            // actually differs.
            ret.Color = c;
            return ret;
        }

        internal XLFont WithUnderline(XLUnderlineStyle ul)
        {
            XLFont ret = Duplicate();
            ret.Underline = ul;
            // The Underline setter doesn't touch m_diryStyle, so the copy's key is marked stale
            // here.
            ret.m_diryStyle = true;
            return ret;
        }

        internal XLFont WithFontName(string scheme)
        {
            // Builds a fresh font under the new name. FontFamily, SchemeName, Background,
            // RightToLeft and the resolved font are not carried over, and CharSet becomes 0.
            return new XLFont(scheme, FontSize, Bold, Italic, Strikeout, Script, Underline, Color, (byte)0);
        }

        /// <summary>
        /// Calculates and returns size (width, height) of text in specified font
        /// in points.
        /// </summary>
        /// <param name="text">Text to measurement.</param>
        /// <returns>Returns size (width, height) of text in points.</returns>
        public SizeF GetMeasure(string text)
        {
            // Widths and heights accumulate in thousandths of an em and are converted to points at
            // the end, using the size scaled as in SizeInPoints.
            Font font = ResolveFont();
            int unitsPerEm = font.UnitsPerEm;
            FontTables fontTablesCmap = font.CreateFontTables(TableTag.Cmap);
            FontTables fontTablesHmtx = font.CreateFontTables(TableTag.Hmtx);

            float lineHeight = 1000.0f * font.HorizontalLineSpacing / unitsPerEm; // 1000-based line height
            int lineSpace = 1000 * (font.HorizontalLineSpacing - font.HorizontalHeight) / unitsPerEm; // 1000-based line space

            int nInCell = 0;
            float curLineWidth = 0;

            ushort spaceID = fontTablesCmap.MapChar(32);
            ushort cellSpaceAdvanceWidth = fontTablesHmtx.GetGlyphWidth(spaceID);

            // The space advance is cut to three fifths for proportional fonts and halved for
            // fixed-pitch ones, so a 512-unit space becomes 307 or 256. This value is added as is,
            // without the per-em scaling used for other glyphs.
            if (font.IsFixedPitch == false)
                cellSpaceAdvanceWidth = (ushort)(cellSpaceAdvanceWidth * 3 / 5);
            else
                cellSpaceAdvanceWidth /= 2;

            float maxWidth = 0;
            float height = lineHeight;

            int j = 1;

            for (int i = 0; i < text.Length; ++i)
            {
                int ch = text[i];
                int glyphID = fontTablesCmap.MapChar(ch);

                // CR, LF or a CR LF pair ends a line. The width so far feeds maxWidth, the column
                // resets, and the height grows by the line gap plus the line height.
                if (ch == 10 || ch == 13)
                {
                    j += 1;
                    height += lineSpace + lineHeight;
                    maxWidth = Math.Max(curLineWidth, maxWidth);
                    curLineWidth = 0;
                    if (ch == 13 && i < text.Length - 1 && text[i + 1] == '\n') ++i;
                    nInCell = 0;
                }
                else if (ch == 9) // tab
                {
                    // A tab advances to the next multiple of 8 columns counted in nInCell. At
                    // column 3 it spans 5 columns and adds 5 × (500 + space advance).
                    int m = 8 - (nInCell % 8);
                    int n = m;
                    curLineWidth += (500 + cellSpaceAdvanceWidth) * n;
                    nInCell += n;
                }
                else if (ch == 32 || ch == Convert.ToInt16(160))
                {
                    // Space and no-break space (160) each add the reduced space advance and one
                    // column.
                    curLineWidth += cellSpaceAdvanceWidth;
                    ++nInCell;
                }
                else // printable ASCII
                {
                    int cellXSpan = 0;

                    // A surrogate pair is measured by its combined code point when the font maps
                    // it. Otherwise the glyph of the single char at i is used.
                    if (IsSurrogatePairAt(text, i))
                    {
                        int ucs32 = CombineSurrogates(text[i], text[i + 1]);
                        ushort gid = fontTablesCmap.MapChar(ucs32);
                        if (gid != 0)
                            cellXSpan = 1000 * fontTablesHmtx.GetGlyphWidth(gid) / unitsPerEm;
                    }

                    if (cellXSpan == 0)
                    {
                        cellXSpan = 1000 * fontTablesHmtx.GetGlyphWidth(glyphID) / unitsPerEm;
                        // Punctuation gets the font's line gap added to its width.
                        if (char.IsPunctuation(text, i)) cellXSpan += font.HorizontalLineGap;
                    }

                    // Widths of 50 or less, including zero-width unmapped glyphs, count as a full
                    // 1000-unit em.
                    curLineWidth += cellXSpan > 50 ? cellXSpan : 1000;
                    ++nInCell;
                }
            }
            // The final width is the widest line, including the last one, which never reached the
            // line-break branch.
            curLineWidth = Math.Max(curLineWidth, maxWidth);

            float scaledSize = this.m_size * (float)font.HorizontalHeight / (float)font.HorizontalLineSpacing;

            int styleAdjust = 1000;
            // When bold or italic is asked for but the resolved face lacks it, the divisor drops
            // so the width grows. It goes from 1000 to 970 for bold, 980 for italic and 950 for
            // both.
            if (Bold && (font.FontBold == false))
                styleAdjust = styleAdjust * 100 / 103;
            if (Italic && (font.FontItalic == false))
                styleAdjust = styleAdjust * 100 / 102;

            curLineWidth = curLineWidth / styleAdjust * scaledSize;
            // Height is converted the same way but without the style divisor; one line of 1200
            // units at scaledSize 10 gives 12.
            height = height / 1000 * scaledSize;

            return new SizeF(curLineWidth, height);
        }

        internal float AscenderRatio
        {
            get
            {
                Font font = ResolveFont();
                // Ascender as a fraction of the resolved font's height; for example, 1600 over
                // 2000 gives 0.8.
                return ((float)font.HorizontalAscender / font.HorizontalHeight);
            }
        }

        /// <summary>
        /// These are the UTF-16 high and low surrogate ranges.
        /// </summary>
        internal static bool IsHighSurrogate(char c) { return c >= 0xD800 && c <= 0xDBFF; }
        internal static bool IsLowSurrogate(char c) { return c >= 0xDC00 && c <= 0xDFFF; }

        internal static bool IsSurrogatePairAt(string s, int i)
        {
            // A pair needs a following char, so a negative index or the last index returns false.
            if (i < 0 || i > s.Length - 2) return false;
            return IsHighSurrogate(s[i]) && IsLowSurrogate(s[i + 1]);
        }

        /// <summary>
        /// Standard UTF-16 decoding: 0xD83D with 0xDE00 gives 61 × 1024 + 512 + 0x10000 = 0x1F600.
        /// </summary>
        internal static int CombineSurrogates(char hi, char lo)
        { return (hi - 0xD800) * 1024 + (lo - 0xDC00) + 0x10000; }

        internal static int GetCodePointAt(string s, int i)
        {
            // The caller must check IsSurrogatePairAt first. The pair isn't validated, and an
            // index at the string's end throws IndexOutOfRangeException.
            char hi = s[i], lo = s[i + 1];
            return CombineSurrogates(hi, lo);
        }

        internal static string CodePointToString(int ch)
        {
            // Reverses CombineSurrogates: 0x1F600 minus 0x10000 is 0xF600, which gives 0xD83D and
            // 0xDE00. Smaller values become a single char.
            if (ch >= 0x10000)
            {
                ch -= 0x10000;
                return new string(new char[] { (char)((ch / 1024) + 0xD800), (char)((ch % 1024) + 0xDC00) }); ; 
            }
            return char.ToString((char)ch);
        }

        #endregion

        #region privates

        /// <summary>
        /// Size.
        /// </summary>
        private float m_size;

        /// <summary>
        /// Font color.
        /// </summary>
        internal Color color;

        /// <summary>
        /// Font background color.
        /// </summary>
        internal Color background;

        /// <summary>
        /// Script style.
        /// </summary>
        private XLFontScript m_scr;

        /// <summary>
        /// Underline style.
        /// </summary>
        private XLUnderlineStyle m_ul;

        /// <summary>
        /// Font style.
        /// </summary>
        private FontStyleFlags m_style;

        /// <summary>
        /// A string which uniquely represents this font.
        /// </summary>
        private string m_cacheKey;

        /// <summary>
        /// Char set.
        /// </summary>
        private byte m_charSet;

        /// <summary>
        /// The corresponding font.
        /// </summary>
        internal Font resolvedFont;

        #endregion
    }
}

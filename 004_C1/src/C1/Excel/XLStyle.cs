/*
 * Holds one cell format record of a workbook: font, number format, alignment, fill, borders and
 * protection bits, plus static helpers that convert between .NET and spreadsheet format strings
 * and map colors to and from palette indices. The BiffReader constructor unpacks the bit-packed XF
 * fields into properties, and Write packs the same layout back in the same order. AttachToBook
 * must run before Write, because it recomputes the used-attribute bits in _flags and resolves
 * Format and the font into indices in the owning C1XLBook's numberFormatNames and fontTable,
 * adding entries when none match. SetAttribute only changes _flags while the Enabled attribute bit
 * is present. The format converters rely on the quote-, escape- and bracket-aware scanners
 * IndexOfUnquoted and ReplaceUnquotedWithCase, so literal text in a format is left untouched.
 */
using System;
using System.Text;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Globalization;

namespace C1.Excel
{
    /// <summary>
    /// Represents the style of a <see cref="XLSheet"/>. A style contains information about
    /// formatting, fonts, colors, borders, alignment, etc.
    /// </summary>
    public class XLStyle : ICloneable
	{
        // ----- indexed color constants -------------------------------------------------------------------------
        internal const int WindowIndex = 65;
        /// <summary>
        /// Indices that ColorFromIndex and IndexFromColor handle before the _idx2clr table, mapping
        /// them to colors that carry the 254 alpha system marker. Write uses WhiteIndex as the fill
        /// foreground index and WindowIndex (65) as the pattern background index when no fill is
        /// set, and the reader turns those two indices back into transparent white.
        /// </summary>
        internal const int WhiteIndex = 64;
        internal const int InfoBackgroundIndex = 80;
        /// <summary>
        /// Does not fit the 7-bit color fields of the XF record: where Write masks a palette index
        /// with 0x7F, 32767 becomes 127.
        /// </summary>
        internal const int WindowTextIndex = 32767;
        //----------------------------------------------------------------------------------------

        private C1XLBook _book;
        /// <summary>
        /// Font reference taken from the book's font table or its default font. Most setters
        /// replace the reference, but the Font setter and m_RefreshStyle assign Color on the object
        /// they hold.
        /// </summary>
        internal XLFont font;
        /// <summary>
        /// Pattern background color. Transparent white (alpha 0) means unset. It is stored as bits
        /// 7..13 of the packed cell color word.
        /// </summary>
        internal Color patternBackColor;
        /// <summary>
        /// Fill foreground color. It is the solid background when fillPattern is Solid and the
        /// pattern's foreground (PatternColor) otherwise. It is stored as bits 0..6 of the cell
        /// color word.
        /// </summary>
        internal Color fillColor;
        /// <summary>
        /// Stored in bits 26..31 of the second border dword of the XF record.
        /// </summary>
        internal XLPattern fillPattern;
        /// <summary>
        /// Null and empty both read back as string.Empty through Format.
        /// </summary>
        private string _format;
        /// <summary>
        /// Shares one byte between the indent (low 7 bits) and the date-format flag (0x80), so the
        /// Indent setter has to look at IsDateFormat before it writes.
        /// </summary>
        private byte _wIndent;
        /// <summary>
        /// Index into _book.fontTable, written verbatim as the record's font field; m_RefreshStyle
        /// recomputes it.
        /// </summary>
        private short _iFont;
        /// <summary>
        /// Key into _book.numberFormatNames, written verbatim; m_RefreshFmt recomputes it from
        /// Format.
        /// </summary>
        internal short formatIndex;
        /// <summary>
        /// Attribute word: bit 0 Locked, bit 2 IsHidden, bit 3 QuotePrefix, bits 4..15 the parent
        /// style index, where 0xFFF means no parent.
        /// </summary>
        private ushort _wAttr;
        /// <summary>
        /// Text rotation byte; the Rotation setter keeps it within 0..180 or 255.
        /// </summary>
        private byte _wTextRot;
        /// <summary>
        /// Used-attribute bits read by HasAttribute. SetAttribute changes them only while
        /// HasAttribute(StyleAttribute.Enabled) is true, and the &amp;= 252 steps clear the two low
        /// bits.
        /// </summary>
        private byte _flags;
        private XLAlignHorz _align;
        private XLAlignVert _vAlign;
        private bool _fShrink;
        /// <summary>
        /// Backing field of DistributedIndent, bit 5 of the second alignment byte.
        /// </summary>
        private bool _fParity;
        private bool _fTextWrap;
        /// <summary>
        /// Reading direction. Context is the default, and only other values make Write emit the
        /// second alignment byte and set the Alignment attribute.
        /// </summary>
        private XLReadingDirection _text;
        /// <summary>
        /// Border line styles. Each one is a 4-bit field of the first border dword (left bits 0..3,
        /// right 4..7, top 8..11, bottom 12..15).
        /// </summary>
        private XLLineStyle _bord_left;
        private XLLineStyle _bord_right;
        private XLLineStyle _bord_top;
        private XLLineStyle _bord_bottom;
        /// <summary>
        /// Border colors. default(Color) has alpha 0, so an unread or unset color counts as
        /// transparent, and Write then substitutes opaque black for a drawn border.
        /// </summary>
        private Color _border_left_color;
        private Color _border_right_color;
        private Color _border_top_color;
        private Color _border_bottom_color;
        /// <summary>
        /// Diagonal direction flags, a 2-bit field in bits 30..31 of the first border dword.
        /// </summary>
        private XLDiagonalFlags _diag_dir;
        private XLLineStyle _diag_style;
        private Color _diag_color;

        // -- constructors (public and internal) -----------------------------------------------

        /// <summary>
        /// Initializes a new instance of the <see cref="XLStyle"/> class.
        /// </summary>
        /// <param name="book">Parent <see cref="C1XLBook"/> class.</param>
        public XLStyle(C1XLBook book)
		{
			// A null book is rejected here because ParentStyle, Indent, m_Initialize and the
			// refresh methods all dereference _book.
			if (book == null)
			    throw new ArgumentException(Messages.InvalidStyleConstructorBook);			
			_book = book;
			// Sets bit 0 of _wAttr, so a new style starts locked.
			this.Locked = true;
            // Seeds _flags before m_Initialize runs its SetAttribute calls, since SetAttribute
            // does nothing unless HasAttribute(StyleAttribute.Enabled) holds.
            _flags = 1;
            font = _book.defaultFontValue;
            // m_Initialize derives the attribute bits from the current state first. m_Clear then
            // resets fill colors and alignment to unset without recomputing those bits.
            this.m_Initialize();
            this.m_Clear();
		}
		
		/// <summary>
		/// Constructor for use inside a container.
		/// </summary>
        internal XLStyle(C1XLBook book, BiffReader rd)
		{
            // Builds a style from an XF record whose header the caller has already consumed. The
            // field reads below must stay in the exact order Write emits them.
            _book = book;

            // Record layout: font index, format index, attribute word, alignment byte, rotation,
            // second alignment byte, used-attribute flags, two border dwords, then the 16-bit cell
            // color word.
            _iFont = rd.ReadInt16();
			formatIndex = rd.ReadInt16();
            _wAttr = rd.ReadUInt16();
			byte align = rd.ReadByte();
			_wTextRot = rd.ReadByte();
            // Cleared before the Format and Indent setters below, because both write into this
            // byte: Format sets the 0x80 date bit, and Indent reads it.
            _wIndent = 0;
			byte bFlg2 = rd.ReadByte();
			_flags = rd.ReadByte();
			int brd1 = rd.ReadInt32();
			int brd2 = rd.ReadInt32();
			short _pattern = rd.ReadInt16();
            // A font index beyond the current font table falls back to the book's default font.
            font = _iFont < _book.fontTable.Count ? _book.fontTable[_iFont] : _book.defaultFontValue;

            // Assigned through the property so that IsDateFormat is derived. An index with no
            // entry leaves Format empty.
            if (_book.numberFormatNames.ContainsKey(formatIndex))
                Format = _book.numberFormatNames[formatIndex];

            // Alignment byte: bits 0..2 horizontal, bit 3 word wrap, bits 4..5 vertical. For
            // example, 0x2A gives horizontal 2, wrap on, and vertical (0x20 >> 4) = 2.
            AlignHorz = (XLAlignHorz)(byte)(align & 0x07);
            AlignVert = (XLAlignVert)(byte)((align & 0x30) >> 4);
            WordWrap = (align & 0x08) != 0;

            // Second alignment byte: bits 0..3 indent, bit 4 shrink, bit 5 distributed indent,
            // bits 6..7 direction. A zero byte skips all four setters and keeps their defaults.
            if (bFlg2 != 0)
            {
                // The Indent setter turns an Undefined horizontal alignment into Left when the
                // indent is above 0. It stores 128 instead of the indent when Format was just
                // detected as a date format.
                Indent = (byte)(bFlg2 & 0x0f);
                ShrinkToFit = (bFlg2 & 0x10) != 0;
                DistributedIndent = (bFlg2 & 0x20) != 0;
                Direction = (XLReadingDirection)(byte)((bFlg2 & 0xC0) >> 6);
            }

            // Cell color word: fill foreground index in bits 0..6, pattern background index in
            // bits 7..13. For example, 0x208A gives fill index 10 and background (0x2080 >> 7) =
            // 65, which is WindowIndex and therefore becomes transparent white.
            int iPattern = _pattern & 0x7F;
            fillColor = iPattern != WhiteIndex ? _book.ColorFromPaletteIndex(iPattern) : Color.FromArgb(0, 255, 255, 255);
            iPattern = (_pattern & (0x7F << 7)) >> 7;
            patternBackColor = iPattern != WindowIndex ? _book.ColorFromPaletteIndex(iPattern) : Color.FromArgb(0, 255, 255, 255);
			// Shifts the top 6 bits of the second border dword down to the pattern value.
			fillPattern = (XLPattern)(short)(brd2 >> 26);

			// First border dword: four line styles in bits 0..15, left color index in bits 16..22,
			// right in 23..29, diagonal flags in 30..31.
			BorderLeft = (XLLineStyle)(byte)(brd1 & 0xf);
			BorderRight = (XLLineStyle)(byte)((brd1 & 0xf0) >> 4);
			BorderTop = (XLLineStyle)(byte)((brd1 & 0xf00) >> 8);
			BorderBottom = (XLLineStyle)(byte)((brd1 & 0xf000) >> 12);

			// Colors are only decoded for borders that are drawn, so the others keep
			// default(Color), which is transparent.
			if (BorderLeft != XLLineStyle.None)
				BorderColorLeft = _book.ColorFromPaletteIndex((brd1 & 0x7F0000) >> 16);
			if (BorderRight != XLLineStyle.None)
				BorderColorRight = _book.ColorFromPaletteIndex((brd1 & 0x3F800000) >> 23);
			// Second border dword: top color index in bits 0..6, bottom in 7..13, diagonal color
			// in 14..20, diagonal style in 21..24, pattern in 26..31.
			if (BorderTop != XLLineStyle.None)
				BorderColorTop = _book.ColorFromPaletteIndex(brd2 & 0x7f);
			if (BorderBottom != XLLineStyle.None)
				BorderColorBottom = _book.ColorFromPaletteIndex((brd2 & 0x3F80) >> 7);
			// The long mask keeps the result in 0..3 even when bit 31 makes brd1 negative.
			Diagonal = (XLDiagonalFlags)(byte)((brd1 & 0xC0000000L) >> 30);
			DiagonalStyle = (XLLineStyle)(byte)((brd2 & 0x1E00000) >> 21);
			if (DiagonalStyle != XLLineStyle.None)
				DiagonalColor = _book.ColorFromPaletteIndex((brd2 & 0x1FC000) >> 14);
			// A style without a resolvable parent (index 0xFFF or past the end of _book.styles)
			// keeps the values exactly as decoded.
			if (ParentStyle == null) 
                return;
			// Locked records inherit their fill from the parent. Unlocked records instead clear
			// each group whose used-attribute bit is absent.
			if (Locked)
			{
				// The parent's fill is copied when the parent shows a visible background and
				// either the record is enabled without the Fill attribute or it has no pattern.
				if (ParentStyle != null && !IsTransparent(ParentStyle.BackColor) && ((HasAttribute(StyleAttribute.Enabled) && !HasAttribute(StyleAttribute.Fill)) ||
                    (short)fillPattern == 0))
				{
                    patternBackColor = ParentStyle.patternBackColor;
					fillColor = ParentStyle.fillColor;
					fillPattern = ParentStyle.fillPattern;
				}
			} else
			{
				// Without the Fill attribute or with pattern 0, the decoded fill colors are
				// discarded as transparent white.
				if (!HasAttribute(StyleAttribute.Fill) || (short)fillPattern == 0)
				{
                    patternBackColor = System.Drawing.Color.FromArgb(0,255,255,255);
                    fillColor = System.Drawing.Color.FromArgb(0,255,255,255);
				} 
				// ForeColor's setter creates a font from _book.DefaultFont when font is null, so
				// this block leaves the default font carrying a transparent color rather than a
				// null font.
				if (!HasAttribute(StyleAttribute.Font))
				{
                    Font = null;
                    ForeColor = System.Drawing.Color.FromArgb(0,255,255,255);
				}
				if (!HasAttribute(StyleAttribute.Alignment))
				{
					AlignHorz = XLAlignHorz.Undefined;
					AlignVert = XLAlignVert.Undefined;
				}
			}
		}

		/// <summary>
		/// Builds a style from separately supplied font, format, attribute and flag values instead
		/// of reading a record.
		/// </summary>
		internal XLStyle(C1XLBook book, int iFont, int iFmt, int wAttr, int dwFlags)
		{
			_book = book;
			_wAttr = (ushort)wAttr;
			formatIndex = (short)iFmt;
			_iFont = (short)iFont;
			this._flags = (byte)dwFlags;
			// A hidden style or a zero flag byte is inverted before masking. For example, 0
			// becomes 255 and then 252 after the mask below, while a visible style with flags 0x0D
			// keeps 0x0C.
			if (IsHidden || _flags == 0) 
				_flags = (byte)~_flags;
			_flags &= 252;
            // Same out-of-range fallback as the reader. The null check leaves font unset if the
            // default font is null.
            XLFont fnt = (_iFont < _book.fontTable.Count ? _book.fontTable[_iFont] : _book.defaultFontValue);
			if (fnt != null)
				font = fnt;

            // The cast to short matches the key type used by numberFormatNames; an unknown index
            // leaves Format empty.
            if (_book.numberFormatNames.ContainsKey((short)iFmt))
                Format = _book.numberFormatNames[(short)iFmt];

			// Runs in the opposite order to the public constructor, so the attribute bits here are
			// computed after fill and alignment have been reset.
			m_Clear();
			m_Initialize();
		}
		/// <summary>
		/// Resets fill colors to transparent white and both alignments to Undefined. Font, borders,
		/// format and the attribute bits are left as they are.
		/// </summary>
		private void m_Clear()
		{
            patternBackColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            fillColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			AlignVert = XLAlignVert.Undefined;
			AlignHorz = XLAlignHorz.Undefined;
		}

        /// <summary>
        /// Reads the parent index from bits 4..15 of _wAttr. For example, _wAttr 0x0021 gives index
        /// 2, while 0xFFF5 gives 0xFFF, which means no parent.
        /// </summary>
        internal XLStyle ParentStyle
		{
			get 
			{ 
				int nBase = (_wAttr >> 4) & 0xFFF;
				if (nBase != 0xFFF && nBase < _book.styles.Count) 
					return _book.styles[nBase];
				return null;
			}
		}

		/// <summary>
		/// Bit 2 of _wAttr. The clearing mask 0xFFFB keeps every other bit, including the parent
		/// index.
		/// </summary>
		internal bool IsHidden
		{
			get { return (_wAttr & 0x0004) != 0; }
			set 
            { 
                if (value) _wAttr |= 0x0004;
                else _wAttr &= 0xFFFB; 
            }
		}

		/// <summary>
		/// High bit of _wIndent. Format's setter maintains it, and Indent's setter stores 128
		/// whenever it is set.
		/// </summary>
		internal bool IsDateFormat
		{
			get { return (_wIndent & 0x80) != 0; }
            set
            {
                if (value) _wIndent |= 0x80;
                else _wIndent &= 0x7F; 
            }
		}

        /// <summary>
        /// Returns the parent <see cref="C1XLBook"/> object. This property is read-only.
        /// </summary>
        internal C1XLBook Book
        {
            get{return _book;}
        }

        internal short GetFormatIndex()
        {
            return formatIndex;
        }

        internal short GetFontIndex()
        {
            return _iFont;
        }

		/// <summary>
		/// Make all references consistent
		/// </summary>
        internal void AttachToBook(C1XLBook bk)
		{
			// Rebinds the style to bk and makes its stored indices valid there. It reseeds _flags,
			// recomputes the attribute bits, then maps Format to a numberFormatNames key and the
			// font to a fontTable index. It must run before Write, which writes formatIndex and
			// _iFont verbatim.
			_book = bk;
			_flags = 1;
			this.m_Initialize();
			this.m_RefreshFmt();
            this.m_RefreshStyle();
		}
		/// <summary>
		/// Prep for container write
		/// </summary>
		private void m_Initialize()
		{
			// Each attribute is first cleared, then set only when the style differs from a
			// default. Protection is always set. Font counts only when it differs from the book's
			// default font, and Fill is left clear here because Write sets it from the actual
			// colors.
			this.SetAttribute(StyleAttribute.Protection, true);
			this.SetAttribute(StyleAttribute.Number, false);
			if (!string.IsNullOrEmpty(Format))
				this.SetAttribute(StyleAttribute.Number, true);
			this.SetAttribute(StyleAttribute.Font, false);
			if (font != null && !_book.defaultFontValue.Equals(font))
				this.SetAttribute(StyleAttribute.Font, true);
			this.SetAttribute(StyleAttribute.Alignment, false);
			if (AlignHorz != XLAlignHorz.Undefined || AlignVert != XLAlignVert.Undefined || WordWrap)
				this.SetAttribute(StyleAttribute.Alignment, true);
            // Mirrors the fields of the second alignment byte, so a style with only an indent,
            // shrink, distributed indent or non-Context direction still marks Alignment as used.
            if (Indent > 0 || ShrinkToFit || DistributedIndent || Direction != XLReadingDirection.Context)
                this.SetAttribute(StyleAttribute.Alignment, true);
			// The trailing &= 252 also removes the seed bit placed in _flags by the callers.
			this.SetAttribute(StyleAttribute.Fill, false);
			this._flags &= 252;
		}

        private void m_RefreshFmt()
        {
            // Finds an existing key whose text equals Format, or registers Format under a new key.
            // An empty Format returns early and keeps the current formatIndex.
            short iFormat = -1;
            string s = Format;
            if (string.IsNullOrEmpty(s))
                return;
            short iMax = 0;
            // iMax only matters when no key matches, and in that case the loop has seen every key.
            foreach (short id in _book.numberFormatNames.Keys)
            {
                iMax = Math.Max(iMax, id);
                // Only keys of 176 or above and a fixed set of low keys can match. The exception
                // is a style whose current formatIndex is already in 1..175, which may match any
                // key.
                if (id >= 176 || id == 1 || id == 2 || id == 9 || id == 10 || id == 11 || id == 14 || (formatIndex > 0 && formatIndex < 176))
                {
                    if (_book.numberFormatNames[id].Equals(s))
                    {
                        iFormat = id;
                        break;
                    }
                }
            }
            if (iFormat < 0)
            {
                // New keys start at 176 or one past the highest key seen. For example, keys {0,
                // 14, 176, 180} give 181, while keys that all lie below 176 give 176.
                iFormat = (short)Math.Max(176, iMax + 1);
                _book.numberFormatNames[iFormat] = s;
            }
            if (iFormat >= 0)
                formatIndex = iFormat;	
        }

        /// <summary>
        /// Associate style with correct items in WorkSheet
        /// </summary>
        private void m_RefreshStyle()
		{
            // Resolves _iFont so that the book's font table holds a font with this style's
            // effective color. A font equal by CacheKey is reused; otherwise one is appended.
            short iFont = -1;
			
            // ForeColor reports system-marked black when the font has no color, so fc is never the
            // all-zero color here.
            Color fc = ForeColor;
			XLFont fnt = font;
			if (fnt == null) fnt = _book.defaultFontValue.Duplicate();
			// A transparent text color is replaced: by BackColor when that is also transparent,
			// otherwise by white carrying the 254 system marker.
			if (IsTransparent(fc))
				fc = IsTransparent(BackColor) ? BackColor : ToSystemColor(Color.White);
			// Without a font, a duplicate of the default font is colored. With one, the style's
			// own font object, which may also sit in the book's table, is recolored in place.
			fnt.Color = fc;
            // IndexOfKey returns -1 when no font with this CacheKey is registered.
            iFont = (short)_book.fontTable.IndexOfKey(fnt.CacheKey); // Get any existing Font that corresponds to our logical properties.
            
			// The appended font's index is the table count before Add. For example, a table of 6
			// fonts gives index 6.
			if (iFont < 0)
			{
				XLFont f = fnt.WithColor(fc); // get the font with our new color scheme.
				iFont = (short)_book.fontTable.Count;
				_book.fontTable.Add(f);
			}
			if (iFont >= 0) 
				_iFont = iFont;
		}

        /// <summary>
        /// Sets or clears the bits of m in _flags, but only while the Enabled attribute bit is
        /// present; otherwise the call is ignored.
        /// </summary>
        internal void SetAttribute(StyleAttribute m, bool v)
		{
			// Because of this gate, styles whose flags lack the Enabled bit keep the attribute
			// bits exactly as read.
			if (HasAttribute(StyleAttribute.Enabled))
			{
				if (v)
					_flags |= (byte)m;
				else
                    _flags &= (byte)~(byte)m;
			}
		}

        /// <summary>
        /// True when any bit of m is present in _flags.
        /// </summary>
        internal bool HasAttribute(StyleAttribute m)
		{
			return (_flags & (byte)m) != 0;
		}
		/// <summary>
		/// Prepare for container write
		/// </summary>
		internal void Write(BiffWriter wr)
		{
			// Recomputes the attribute bits just before packing. Unlike m_Initialize, Font counts
			// as used whenever font is non-null, even when it equals the default font.
			SetAttribute(StyleAttribute.Protection, true);
			SetAttribute(StyleAttribute.Number, false);
			if (!string.IsNullOrEmpty(Format))
				SetAttribute(StyleAttribute.Number, true);

			SetAttribute(StyleAttribute.Font, false);
			if (font != null)
				SetAttribute(StyleAttribute.Font, true);

			// With no alignment field set, 32 (0x20) is written, which the reader decodes as
			// horizontal 0, no wrap and vertical (0x20 & 0x30) >> 4 = 2.
			byte int10 = 32;
			SetAttribute(StyleAttribute.Alignment, false);
            if (AlignHorz != XLAlignHorz.Undefined || AlignVert != XLAlignVert.Undefined || WordWrap)
            {
				SetAttribute(StyleAttribute.Alignment, true);
                int10 = (byte)(WordWrap ? 8 : 0);
                // Undefined alignment is written as General horizontally and Bottom vertically,
                // since the record has no undefined value.
                XLAlignHorz horz = AlignHorz != XLAlignHorz.Undefined ? AlignHorz : XLAlignHorz.General;
                int10 |= (byte)((byte)horz & 0x07);
                XLAlignVert vert = AlignVert != XLAlignVert.Undefined ? AlignVert : XLAlignVert.Bottom;
                int10 |= (byte)(((byte)vert << 4) & 0x30);
            }

            // Packs the second alignment byte in the layout the reader expects. For example,
            // indent 3 with shrink on and direction 1 gives 3 | 16 | 64 = 83.
            byte b2 = 0;
            if (Indent > 0 || ShrinkToFit || DistributedIndent || Direction != XLReadingDirection.Context)
            {
                SetAttribute(StyleAttribute.Alignment, true);
                // Indent is masked to 4 bits, so values above 15 lose their high bits; 20 is
                // written as 4.
                b2 = (byte)(Indent & 15);
                b2 |= (byte)(ShrinkToFit ? 16 : 0);
                b2 |= (byte)(DistributedIndent ? 32 : 0);
                b2 |= (byte)((byte)Direction << 6);
            }

            // These defaults mean no fill, and the reader turns them back into transparent white.
            int xi0 = WhiteIndex;
            int xi1 = WindowIndex;
            SetAttribute(StyleAttribute.Fill, false);
            // Each visible fill color sets the Fill attribute and replaces its default index with
            // the book's palette index for that color.
            if (!IsTransparent(fillColor))
            {
                SetAttribute(StyleAttribute.Fill, true);
                xi0 = _book.PaletteIndexFromColor(fillColor);
            }
            if (!IsTransparent(patternBackColor))
            {
                SetAttribute(StyleAttribute.Fill, true);
                xi1 = _book.PaletteIndexFromColor(patternBackColor);
            }
            // Packs the cell color word. For example, xi0 10 and xi1 65 give 10 | (65 << 7) = 8330
            // (0x208A).
            short cell_color = (short)(xi0 & 0x7f | (xi1 << 7 & 0x3F80));

            // The pattern occupies bits 26..31 of the second border dword; the top and bottom
            // colors and the diagonal fields are OR-ed in below.
            int xrot = ((short)fillPattern) << 26;
			//Borders
            m_FlagBorders();

            System.Drawing.Color tD = DiagonalColor;
            System.Drawing.Color tColorTop = BorderColorTop;
            System.Drawing.Color tColorLeft = BorderColorLeft;
            System.Drawing.Color tColorRight = BorderColorRight;
            System.Drawing.Color tColorBottom = BorderColorBottom;
            // A drawn border or diagonal whose color is unset is written with opaque black, so its
            // color index field is filled in. The style's own properties are not changed.
            if (BorderLeft != XLLineStyle.None && IsTransparent(tColorLeft))
                tColorLeft = System.Drawing.Color.FromArgb(0xff, 0, 0, 0);
            if (BorderRight != XLLineStyle.None && IsTransparent(tColorRight))
                tColorRight = System.Drawing.Color.FromArgb(0xff, 0, 0, 0);
            if (BorderTop != XLLineStyle.None && IsTransparent(tColorTop))
                tColorTop = System.Drawing.Color.FromArgb(0xff, 0, 0, 0);
            if (BorderBottom != XLLineStyle.None && IsTransparent(tColorBottom))
                tColorBottom = System.Drawing.Color.FromArgb(0xff, 0, 0, 0);
            if (Diagonal != XLDiagonalFlags.None && DiagonalStyle != XLLineStyle.None && IsTransparent(tD))
                tD = System.Drawing.Color.FromArgb(0xff, 0, 0, 0);
            
			// Builds the first border dword in the layout the reader decodes: four 4-bit styles,
			// then 7-bit left and right color indices.
			int brd1 = 0;
			brd1|=(int)BorderLeft;
			brd1|=(int)BorderRight<<4;
			brd1|=(int)BorderTop << 8;
			brd1|=(int)BorderBottom << 12;
            // Palette indices are masked to 7 bits, so an index such as 32767 is written as 127.
            if (!IsTransparent(tColorLeft))
                brd1 |= (_book.PaletteIndexFromColor(tColorLeft) & 0x7F) << 16;
            if (!IsTransparent(tColorRight))
                brd1 |= (_book.PaletteIndexFromColor(tColorRight) & 0x7F) << 23;
            if (!IsTransparent(tColorTop))
                xrot |= _book.PaletteIndexFromColor(tColorTop) & 0x7F;
            if (!IsTransparent(tColorBottom))
                xrot |= (_book.PaletteIndexFromColor(tColorBottom) & 0x7F) << 7;
			// Diagonal flags go into bits 30..31 of brd1, while the diagonal style and color go
			// into bits 21..24 and 14..20 of xrot.
			brd1|=(int)Diagonal << 30;
			xrot|=(int)DiagonalStyle << 21 ;
            if (!IsTransparent(tD))
                xrot |= (_book.PaletteIndexFromColor(tD) & 0x7F) << 14;
			// Fields are emitted in the exact order the BiffReader constructor reads them.
			wr.BeginRecord(BiffRecordType.XF);
			wr.WriteInt16(_iFont);
			wr.WriteInt16(formatIndex);
			wr.WriteUInt16(_wAttr);
			wr.WriteByte(int10);
			// Rotation reports 0 for Fill and Selection alignment, so the stored rotation is not
			// written in those cases.
			wr.WriteByte((byte)Rotation);
			wr.WriteByte(b2);
			wr.WriteByte(_flags);
			wr.WriteInt32(brd1);
			wr.WriteInt32(xrot);
			wr.WriteInt16(cell_color);
			wr.EndRecord();
		}

        #region ** ICloneable interface
        /// <summary>
        /// Explicit interface implementation that forwards to the typed Clone.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a copy of the current <see cref="XLStyle"/>.
        /// </summary>
        public XLStyle Clone()
        {
            return CloneForBook(this._book);
        }

        /// <summary>
        /// MemberwiseClone is shallow, so the copy shares the font reference with the source.
        /// Colors and enums are copied by value. Stored indices are not remapped for bk;
        /// AttachToBook does that.
        /// </summary>
        internal XLStyle CloneForBook(C1XLBook bk)
        {
            XLStyle newStyle = (XLStyle)MemberwiseClone();
            newStyle._book = bk;
            return newStyle;
        }
        #endregion

        /// <summary>
        /// Gets or sets the <see cref="XLFont"/> object for the style.
        /// </summary>
        /// <remarks>
        /// If the new font has an automatic color, the color of the current font is kept.
        /// </remarks>
        public XLFont Font
        {
            get { return font; }
            // Assigning a font with a transparent color keeps the current visible color by writing
            // it into the assigned font object. Any other font, or null, replaces the reference
            // directly.
            set
            {
                if (value != null)
                {
                    if (IsTransparent(value.color))
                    {
                        if (font != null && !IsTransparent(font.color))
                        {
                            Color fc = font.color;
                            font = value;
                            font.Color = fc;
                        }
                        else
                            font = value;
                    }
                    else
                    {
                        font = value;
                    }
                }
                else
                    font = null;
            }
        }

        /// <summary>
        /// Gets or sets the color of text.
        /// </summary>
        public Color ForeColor
        {
            // A font color with all four channels zero counts as unset and reads as black with the
            // 254 system marker. Other transparent values, such as transparent white, are returned
            // as they are.
            get
            {
                if (font != null)
                {
                    Color c = font.Color;
                    if (c.A != 0 || c.B != 0 || c.G != 0 || c.R != 0)
                        return font.Color;
                }
                return ToSystemColor(Color.Black);
            }
            // The setter compares against the getter's effective value, so assigning the color
            // already reported does nothing. Otherwise font is replaced by a recolored font from
            // WithColor rather than changed in place.
            set
            {
                if (ForeColor != value)
                {
                    if (font == null)
                    {
                        // When there is no font, the book's default font is assigned with the
                        // requested colour.
                        font = _book.DefaultFont.WithColor(value);
                    }
                    else
                    {
                        font = font.WithColor(value);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the background color for the style.
        /// </summary>
        public Color BackColor
        {
            // Solid fills report fillColor. None and patterned fills report patternBackColor.
            get
            {
                if (fillPattern == XLPattern.Solid)
                    return fillColor;
                return patternBackColor;
            }
            // A transparent value clears the background and the pattern. Under a pattern above
            // Solid, only the pattern background changes. Otherwise fillColor is set and the
            // pattern becomes Solid; for example, red on a style with no pattern gives fillColor
            // red and pattern Solid.
            set
            {
                if (IsTransparent(value))
                {
                    patternBackColor = Color.FromArgb(0, 255, 255, 255);
                    fillPattern = XLPattern.None;
                }
                else if ((short)fillPattern > (short)XLPattern.Solid)
                    patternBackColor = value;
                else
                {
                    fillColor = value;
                    fillPattern = XLPattern.Solid;
                }
            }
        }

        /// <summary>
        /// Gets or sets cell background pattern.
        /// </summary>
        /// <value>Pattern value.</value>
        public XLPattern BackPattern
        {
            get { return fillPattern; }
            // Leaving Solid for a pattern swaps the two colors, so the former solid color becomes
            // the pattern background and BackColor reports the same color as before. Returning to
            // Solid does not swap them back.
            set
            {
                if (value != fillPattern)
                {
                    if (fillPattern == XLPattern.Solid
                            && (short)value > (short)XLPattern.Solid)
                    {
                        Color tc = fillColor;
                        Color tC = patternBackColor;
                        patternBackColor = tc;
                        fillColor = tC;
                    }
                    fillPattern = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of foreground of the pattern.
        /// </summary>
        /// <value>Color value.</value>
        /// <remarks>Background color is used with <see cref="XLStyle.BackPattern"/>
        /// property to create interesting background.
        /// </remarks>
        public Color PatternColor
        {
            // Under None or Solid, fillColor is the background itself, so the pattern foreground
            // reads as transparent white.
            get { return (short)fillPattern <= (short)XLPattern.Solid ? Color.FromArgb(0, 255, 255, 255) : fillColor; }
            set
            { fillColor = IsTransparent(value) ? Color.FromArgb(0, 255, 255, 255) : value; }
        }

        /// <summary>
        /// Returns true if the cell color is automatic.
        /// </summary>
        /// <remarks>
        /// This is useful to check if the cell color has been set or is the default value.
        /// </remarks>
        public bool IsAutoBackColor
        {
            get
            {
                // True only with no pattern and a BackColor of exactly opaque black (alpha 255).
                // System-marked black at alpha 254 does not count.
                return ((short)BackPattern == (short)XLPattern.None && IsOpaqueBlack(BackColor));
            }
        }


        /// <summary>
        /// Gets or sets cell format string.
        /// </summary>
        /// <value>Cell format string.</value>
        /// <remarks>
        /// See online document on cell formatting on 
        /// http://msdn.microsoft.com/library/default.asp?url=/library/en-us/dnexcl2k2/html/odc_xlformatcell.asp.
        /// </remarks>
        public string Format
        {
            // Null is reported as string.Empty, so callers can compare Format with string.Empty
            // without a null check.
            get { return _format == null?string.Empty:_format; }
            // Setting Format also derives IsDateFormat: it is true when no unquoted '0' or '#'
            // appears and at least one unquoted d, m, y or s does. "yyyy-mm-dd" qualifies; "0.00"
            // and "\"day\" 0" do not.
            set
            {
                _format = value;
                if (string.IsNullOrEmpty(value))
                    IsDateFormat = false;
                else
                    IsDateFormat = IndexOfUnquoted(_format, ifmtEval) < 0 && IndexOfUnquoted(_format, ifmtRestricted) > -1;
            }
        }

        /// <summary>
        /// Gets or sets the style horizontal alignment.
        /// </summary>
        /// <value>Horizontal alignment.</value>
        public XLAlignHorz AlignHorz
        {
            get { return _align; }
            set { _align = value; }
        }

        /// <summary>
        /// Gets or sets the style vertical alignment.
        /// </summary>
        public XLAlignVert AlignVert
        {
            get { return _vAlign; }
            set { _vAlign = value; }
        }

        /// <summary>
        /// Determines whether to shrink text to fit.
        /// </summary>
        public bool ShrinkToFit
        {
            get { return _fShrink; }
            set { _fShrink = value; }
        }

        /// <summary>
        /// Gets or sets whether the indent is distributed.
        /// </summary>
        internal bool DistributedIndent
        {
            get { return _fParity; }
            set { _fParity = value; }
        }

        /// <summary>
        /// Gets or sets the automatic word wrap property.
        /// </summary>
        /// <value><b>true</b> if its value should be word wrapped.</value>
        public bool WordWrap
        {
            get { return (_fTextWrap); }
            set { _fTextWrap = value; }
        }

        /// <summary>
        /// Gets or sets amount of indentation to the left side of the text.
        /// </summary>
        public int Indent
        {
            // Indent reads as non-zero only for Left, Right or Undefined horizontal alignment. In
            // Compatible mode it is capped at 15: a stored 20 reads as 15 there, as 20 otherwise,
            // and as 0 under Center.
            get
            {
                switch (AlignHorz)
                {
                    case XLAlignHorz.Left:
                    case XLAlignHorz.Right:
                    case XLAlignHorz.Undefined:

                        if (_book.CompatibilityMode == CompatibilityMode.Compatible)
                            return Math.Min(15, _wIndent & 0x7F);
                        else
                            return _wIndent & 0x7F;
                }
                return 0;
            }
            // Values outside 0..255 become 0, and values above 127 are clamped to 127. When
            // IsDateFormat is set, the byte becomes 128 and the indent is dropped.
            set
            {
                if (value < 0 || value > 255)
                    value = 0;

                // A positive indent needs a side to indent from, so an Undefined horizontal
                // alignment is switched to Left.
                if (value > 0 && AlignHorz == XLAlignHorz.Undefined)
                    AlignHorz = XLAlignHorz.Left;

                _wIndent = (byte)(IsDateFormat ? 128 : (Math.Min(0x7f, value) & 0x7F));
            }
        }

        /// <summary>
        /// Gets or sets the text direction.
        /// </summary>
        public XLReadingDirection Direction
        {
            get { return _text; }
            set { _text = value; }
        }

        /// <summary>
        /// Gets or sets the rotation angle of the text to read.
        /// </summary>
        public int Rotation
        {
            // Fill and Selection alignment report rotation 0 whatever is stored.
            get
            {
                if (AlignHorz == XLAlignHorz.Fill || AlignHorz == XLAlignHorz.Selection)
                    return 0;
                return _wTextRot;
            }
            // Accepts 0..180 and 255, and any other value becomes 0. The Alignment attribute bit
            // is set too, but only when SetAttribute's Enabled gate allows it.
            set
            {
                if (value < 0 || (value > 180 && value != 255))
                    value = 0;
                _wTextRot = (byte)value;
                SetAttribute(StyleAttribute.Alignment, true);
            }
        }

        /// <summary>
        /// Gets or sets the locked option.
        /// </summary>
        /// <value>
        /// <b>true</b> if cell is locked.  Locked cells are
        /// read-only when <see cref="XLSheet.ProtectContents"/> is set to true.
        /// </value>
        public bool Locked
        {
            // Bit 0 of _wAttr. The setter keeps every other bit, including the parent index.
            get { return (_wAttr & 0x0001) != 0; }
            set
            {
                int nTmp = _wAttr & ~0x0001;
                if (value)
                    nTmp |= 0x0001;
                _wAttr = (ushort)nTmp;
            }
        }

        /// <summary>
        /// Gets or sets the quote prefix property for the Excel cell style.
        /// </summary>
        /// <value>
        /// Returns <b>true</b> if the cell value is prefaced with the single quote character value.
        /// </value>
        public bool QuotePrefix
        {
            // Bit 3 of _wAttr, reported only when the style is also locked. Setting it to true
            // therefore turns Locked on first, so the value reads back as true.
            get { return Locked && ((_wAttr & 8) != 0); }
            set
            {
                if (value != QuotePrefix)
                {
                    if (value)
                        Locked = true;
                    int nTmp = _wAttr & ~8;
                    if (value)
                        nTmp |= 8;
                    _wAttr = (ushort)nTmp;
                }
            }
        }

        /// <summary>
        /// Sets the line style of all borders.
        /// <param name="style">Line style.</param>
        /// </summary>
        public void SetBorderStyle(XLLineStyle style)
        {
            // Applies one line style to the four sides. The diagonal is not affected.
            this.BorderLeft = style;
            this.BorderTop = style;
            this.BorderRight = style;
            this.BorderBottom = style;
        }

        /// <summary>
        /// Sets the line color of all borders.
        /// </summary>
        /// <param name="color">Line color.</param>
        public void SetBorderColor(Color color)
        {
            BorderColorLeft = color;
            BorderColorTop = color;
            BorderColorRight = color;
            BorderColorBottom = color;
        }


        /// <summary>
        /// Keeps the Border attribute in step with the four side styles. Diagonal lines alone do
        /// not set it.
        /// </summary>
        private void m_FlagBorders()
        {
            bool b = BorderLeft == XLLineStyle.None
                && BorderRight == XLLineStyle.None
                && BorderTop == XLLineStyle.None
                && BorderBottom == XLLineStyle.None;
            SetAttribute(StyleAttribute.Border, !b);
        }

        /// <summary>
        /// Gets or sets the line style for the left border.
        /// </summary>
        /// <value>The left border line style enumeration.</value>
        public XLLineStyle BorderLeft
        {
            get { return _bord_left; }
            set
            {
                _bord_left = value;
            }
        }

        /// <summary>
        /// Gets or sets the right border line style.
        /// </summary>
        public XLLineStyle BorderRight
        {
            get { return _bord_right; }
            set
            {
                _bord_right = value;
            }
        }

        /// <summary>
        /// Gets or sets the top border line style.
        /// </summary>
        public XLLineStyle BorderTop
        {
            get { return _bord_top; }
            set
            {
                _bord_top = value;
            }
        }

        /// <summary>
        /// Gets or sets the bottom border line style.
        /// </summary>
        public XLLineStyle BorderBottom
        {
            get { return _bord_bottom; }
            set
            {
                _bord_bottom = value;
            }
        }

        /// <summary>
        /// Gets or sets the left border color.
        /// </summary>
        public Color BorderColorLeft
        {
            get { return _border_left_color; }
            set
            {
                _border_left_color = value;
            }
        }

        /// <summary>
        /// Gets or sets the right border color.
        /// </summary>
        public Color BorderColorRight
        {
            get { return _border_right_color; }
            set
            {
                _border_right_color = value;
            }
        }

        /// <summary>
        /// Gets or sets the top border color.
        /// </summary>
        public Color BorderColorTop
        {
            get { return _border_top_color; }
            set
            {
                _border_top_color = value;
            }
        }

        /// <summary>
        /// Gets or sets the bottom border color.
        /// </summary>
        public Color BorderColorBottom
        {
            get { return _border_bottom_color; }
            set
            {
                _border_bottom_color = value;
            }
        }


        /// <summary>
        /// Gets or sets the direction of the diagonal line or lines (up, down) on a cell.
        /// </summary>
        public XLDiagonalFlags Diagonal
        {
            get { return _diag_dir; }
            set
            {
                _diag_dir = value;
            }
        }

        /// <summary>
        /// Gets or sets the diagonal line style.
        /// </summary>
        /// <value>A <see cref="XLLineStyle"/> enumerator.</value>
        public XLLineStyle DiagonalStyle
        {
            get { return _diag_style; }
            set
            {
                _diag_style = value;
            }
        }

        /// <summary>
        /// Gets or sets the diagonal line color.
        /// </summary>
        public Color DiagonalColor
        {
            get { return _diag_color; }
            set
            {
                _diag_color = value;
            }
        }

        /// <summary>
        /// Converts a .NET format string to an Excel compatible cell format.
        /// </summary>
        /// <param name="fmt">Format string.</param>
        /// <param name="dataType">Type the format is being applied to.</param>
        /// <returns>Returns an excel formatted string.</returns>
        static public string FormatDotNetToXL(string fmt, Type dataType)
        {
            // Converts using CultureInfo.CurrentCulture; see the three-argument overload.
            return FormatDotNetToXL(fmt, dataType, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// For DateTime it may add a locale tag after conversion. The "$-" check keeps a tag that
        /// m_FormatDotNetToXL already added from being added twice.
        /// </summary>
        static public string FormatDotNetToXL(string fmt, Type dataType, CultureInfo culture)
        {
            fmt = m_FormatDotNetToXL(fmt, dataType, culture);
            if (dataType == typeof(DateTime) && fmt.IndexOf("$-") < 0)
            {
                // The process culture's LCID is read once and cached in m_LCID, with 0 if reading
                // it throws. This check uses that cached value rather than the culture argument,
                // and the hex 411 in the tag equals the decimal 1041 tested.
                if (m_LCID < 0)
                {
                    try
                    {
                        m_LCID = CultureInfo.CurrentCulture.LCID;
                    }
                    catch
                    {
                        m_LCID = 0;
                    }
                }
                //Note: we need to check LCID here not culture since the current culture may be something else.
                if (m_LCID == 1041)
                    fmt = @"[$-411]" + fmt;
            }
            return fmt;
        }

        /// <summary>
        /// Without a data type, m_FormatDotNetToXL treats the format as possibly a date, so "d"
        /// expands to the culture's short date pattern rather than a digit mask.
        /// </summary>
        static public string FormatDotNetToXL(string fmt)
        {
            return m_FormatDotNetToXL(fmt, null, CultureInfo.CurrentCulture);
        }

        static public string FormatDotNetToXL(string fmt, CultureInfo culture)
        {
            return m_FormatDotNetToXL(fmt, null, culture);
        }

        /// <summary>
        /// Uses CultureInfo.CurrentCulture. The culture argument is passed through but not read by
        /// the conversion shown.
        /// </summary>
        static public string FormatXLToDotNet(string fmt)
        {
            return m_FormatXLToDotNet(fmt, CultureInfo.CurrentCulture);
        }

        static public string FormatXLToDotNet(string fmt, CultureInfo culture)
        {
            return m_FormatXLToDotNet(fmt, culture);
        }

        /// <summary>
        /// Formats a date using era tokens: g, gg and ggg for the era and e or ee for the year
        /// within the era. Dates before JapaneseEra.FirstEraStart fall back to a four-digit
        /// Gregorian year.
        /// </summary>
        static public string FormatJapaneseDateTime(string fmt, DateTime value)
        {
            // some of the DateTime() methods won't work for japanese translations.
            if (value >= JapaneseEra.FirstEraStart)
            {
                // GetEra returns a 1-based era number, hence the iera - 1 index into Eras.
                int iera = JapaneseEra.Calendar.GetEra(value);
                // Longer tokens are replaced first so that "ggg" is not consumed as three separate
                // "g" tokens; ReplaceUnquoted skips quoted and escaped text.
                fmt = ReplaceUnquoted(fmt, "ggg", JapaneseEra.Eras[iera - 1].Name);
                fmt = ReplaceUnquoted(fmt, "gg", JapaneseEra.Eras[iera - 1].Abbreviation);
                fmt = ReplaceUnquoted(fmt, "g", JapaneseEra.Eras[iera - 1].Initial);
                // "ee" pads the era year to two digits, so year 5 becomes "05".
                fmt = ReplaceUnquoted(fmt, "ee", JapaneseEra.Calendar.GetYear(value).ToString("00"));
                fmt = ReplaceUnquoted(fmt, "e", JapaneseEra.Calendar.GetYear(value).ToString());

                return value.ToString(fmt);
            }
            // This fallback uses plain Replace, which also rewrites e letters inside quoted
            // literals. "ee" is handled before "e" so it becomes a single "yyyy".
            fmt = fmt.Replace("ee", "yyyy");
            fmt = fmt.Replace("e", "yyyy");
            return value.ToString(fmt);
        }

        /// <summary>
        /// Escapes whitespace and punctuation with a backslash so they stay literal in the
        /// spreadsheet format. The exceptions are a leading '#' and, right after a digit, '.' or a
        /// one-character culture decimal separator. Under a culture whose separator is ".", "12:30"
        /// becomes "12\:30" while "1.5" is unchanged.
        /// </summary>
        static private string m_FormatStringLiterals(string fmt, CultureInfo ci)
        {
            bool inDecimal = false;
            string decsep = ci.NumberFormat.NumberDecimalSeparator;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < fmt.Length; i++)
            {
                char ch = fmt[i];
                // Char.IsPunctuation includes '#', so a '#' is escaped everywhere except at
                // position 0.
                if (Char.IsWhiteSpace(ch) || Char.IsPunctuation(ch))
                {
                    if (!(i == 0 && ch == '#'))
                    {
                        if (!inDecimal)
                            sb.Append('\\');
                        else if (ch != '.')
                        {
                            if (!(decsep.Length == 1 && decsep[0] == ch))
                                sb.Append('\\');
                        }
                    }
                }
                // inDecimal only reflects the previous character, so a separator counts as a
                // decimal point only when it directly follows a digit or the leading '#'.
                inDecimal = (i == 0 && ch == '#') || Char.IsDigit(ch);
                sb.Append(ch);
            }
            return sb.ToString();
        }

        static private bool m_MatchChars(char ch, char[] trial)
        {
            foreach (char t in trial)
                if (ch == t)
                    return true;
            return false;
        }

        /// <summary>
        /// True for at most two space-separated parts: a date part built from digits and M, d, y,
        /// '/', and an optional time part built from digits and h, m, s, ':'. "MM/dd/yyyy hh:mm"
        /// passes; "dd-MM" fails on '-'.
        /// </summary>
        static private bool m_MatchDate(string fmt)
        {
            string[] v = fmt.Split(new char[] { ' ' });
            if (v.Length > 2)
                return false;
            char[] date = new char[] { 'M', 'd', 'y', '/' };
            // Indexing fmt over the first part's length checks exactly that part, since it is a
            // prefix of fmt.
            for (int i = 0; i < v[0].Length; i++)
                if (!(Char.IsDigit(fmt, i) || m_MatchChars(fmt[i], date)))
                    return false;
            // A third space-separated part was already rejected above, so this part is the last
            // one.
            if (v.Length == 2)
            {
                fmt = v[1];
                char[] time = new char[] { 'h', 'm', 's', ':' };
                for (int i = 0; i < fmt.Length; i++)
                    if (!(Char.IsDigit(fmt, i) || m_MatchChars(fmt[i], time)))
                        return false;
            }

            return true;
        }

        /// <summary>
        /// True when fmt is a non-empty number that parses in culture ci with NumberStyles.Float.
        /// </summary>
        static private bool m_MatchNumber(string fmt, CultureInfo ci)
        {
            double d;
            return fmt.Length > 0 && Double.TryParse(fmt, NumberStyles.Float, ci, out d) && !(d == Double.NaN);
        }

        /// <summary>
        /// Accepts one or two ';' sections, each a number or a parenthesized number parsed in the
        /// invariant culture. "5;(5)" passes; "5;" fails on the empty second section.
        /// </summary>
        static private bool m_MatchNumberPlus(string fmt)
        {
            string[] v = fmt.Split(new char[] { ';' });
            if (v.Length > 2)
                return false;
            foreach (string s in v)
            {
                string t = s.Trim();
                if (t.Length == 0)
                    return false;
                // Strips the leading '(' and any trailing ')' so that "(5)" is parsed as 5.
                if (t[0] == '(')
                {
                    t = t.Substring(1).Trim(new char[] { ')' });
                }
                if (!m_MatchNumber(t, System.Globalization.CultureInfo.InvariantCulture))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// True when fmt is none of the plain shapes (number, number with a negative section,
        /// date-like string), and only then does the caller escape literals. "MM/dd/yyyy" stays as
        /// is, while "dd-MM-yyyy" passes and becomes "dd\-MM\-yyyy".
        /// </summary>
        static private bool m_MatchPattern(string fmt, CultureInfo ci)
        {
            if (m_MatchNumber(fmt, ci))
                return false;
            if (m_MatchNumberPlus(fmt))
                return false;
            if (m_MatchDate(fmt))
                return false;
            return true;
        }

        /// <summary>
        /// Captures the text of a bracketed "[$...]" tag up to the first '-' or ']'.
        /// m_FormatXLToDotNet turns "[$abc-1]" into "'abc'".
        /// </summary>
        private static Regex m_MatchCustCol = new Regex(@"\[\$([^\-\]]+)[^\]]*\]", RegexOptions.Compiled);
        /// <summary>
        /// Matches a .NET precision specifier: one letter followed by digits, such as "N2" or "D5".
        /// </summary>
        private static Regex m_RecCell = new Regex(@"^[A-Za-z][0-9]+$", RegexOptions.Compiled);
        /// <summary>
        /// Matches any bracketed block, such as a color or condition section, which
        /// m_FormatXLToDotNet removes.
        /// </summary>
        private static Regex m_MatchStyleLiterals = new Regex(@"\[[^\]]*\]", RegexOptions.Compiled);
        /// <summary>
        /// Matches a trailing fraction such as " ?/?" or " ??/100", which is replaced by ".####".
        /// </summary>
        private static Regex m_MatchImplicitDecimals = new Regex(@" \?+/[0-9\?]+$", RegexOptions.Compiled);

        /// <summary>
        /// Maps a .NET standard or custom format string to a spreadsheet number format. Numeric
        /// specifiers return digit masks built from the culture's decimal digits, and date
        /// specifiers expand to the culture's patterns. Date and time letters are then rewritten to
        /// the spreadsheet's case conventions.
        /// </summary>
        static private string m_FormatDotNetToXL(string fmt, Type dataType, CultureInfo culture)
        {
            DateTimeFormatInfo dtFormat = culture.DateTimeFormat;

            // An empty format gives empty (general) for non-date types and the culture's short
            // date pattern for DateTime and DateTime?.
            if (fmt == null || fmt.Length == 0)
            {
                if (!(dataType == typeof(DateTime) || dataType == typeof(DateTime?)))
                    return string.Empty;
                else
                    return dtFormat.ShortDatePattern;
            }

            // Null and object count as dates, so ambiguous letters like "d" or "g" take the date
            // branch unless a precision digit follows.
            bool isDateTime = dataType == null || dataType == typeof(object) || dataType == typeof(DateTime) || dataType == typeof(DateTime?);
            NumberFormatInfo numFormat = culture.NumberFormat;
            int decs = numFormat.NumberDecimalDigits;

            // Currency uses the culture's currency decimal digits instead of its number decimal
            // digits.
            if (fmt.StartsWith("c") || fmt.StartsWith("C"))
                decs = numFormat.CurrencyDecimalDigits;

            string decstr = string.Empty;
            if (decs > 0)
                decstr = "." + new string('0', decs);

            #region ** custom decimal setting

            // A precision specifier overrides the culture digits and forces numeric handling. For
            // example, "N2" gives fmt "N", decs 2 and decstr ".00". When the digits do not parse
            // as an int, decstr stays empty and fmt is unchanged.
            if (m_RecCell.Match(fmt).Success)
            {
                decstr = string.Empty;
                if (int.TryParse(fmt.Substring(1), out decs))
                {
                    fmt = fmt.Substring(0, 1);
                    isDateTime = false;
                    decstr = "." + new string('0', decs);
                }
            }

            // These letters are numeric whatever the data type. With decimal digits 2, "C" becomes
            // a currency mask, "N" becomes "#,##0.00" and "P" becomes "0.00%".
            switch (fmt)
            {
                case "C":
                case "c":
                    return m_FormatCurrency(numFormat, decstr);
                case "N":
                case "n":
                    // When decs is 0, "N0" becomes "#,##0" with no decimal point.
                    return string.Format("#,##0{0}", decs > 0 ? decstr : string.Empty);
                case "P":
                case "p":
                    return string.Format("0{0}%", decstr);
                case "E":
                case "e":
                    // Without decimals, "E" falls back to "000000E+000".
                    if (decstr.Length > 0)
                        return string.Format("0{0}E+00", decstr);
                    else
                        return "000000E+000";
                // Hexadecimal has no equivalent mask, so it becomes general (empty).
                case "X":
                case "x":
                    return string.Empty;
            }

            // For non-date types, D is a zero-padded digit mask ("D5" becomes "00000", and "D0"
            // keeps at least one digit), F is a fixed-decimal mask, and G is general.
            if (!isDateTime)
            {
                switch (fmt)
                {
                    case "D":
                    case "d":
                        return new string('0', Math.Max(1, decs));
                    case "F":
                    case "f":
                        return string.Format("0{0}", decstr);
                    case "G":
                    case "g":
                        return string.Empty;
                }
            }

            #endregion

            // Standard date and time specifiers expand to the culture's patterns, which are left
            // unescaped. Custom patterns have their literals escaped only when m_MatchPattern
            // finds them to be free text.
            if (isDateTime)
            {
                bool standard = true;
                switch (fmt)
                {
                    case "D":
                        fmt = dtFormat.LongDatePattern;
                        break;
                    case "d":
                        fmt = dtFormat.ShortDatePattern;
                        break;
                    case "t":
                        fmt = dtFormat.ShortTimePattern;
                        break;
                    case "T":
                        fmt = dtFormat.LongTimePattern;
                        break;
                    case "f":
                        fmt = string.Format("{0} {1}", dtFormat.LongDatePattern, dtFormat.ShortTimePattern);
                        break;
                    case "F":
                        fmt = string.Format("{0} {1}", dtFormat.LongDatePattern, dtFormat.LongTimePattern);
                        break;
                    case "g":
                        fmt = string.Format("{0} {1}", dtFormat.ShortDatePattern, dtFormat.ShortTimePattern);
                        break;
                    case "G":
                        fmt = string.Format("{0} {1}", dtFormat.ShortDatePattern, dtFormat.LongTimePattern);
                        break;
                    case "M":
                    case "m":
                        fmt = dtFormat.MonthDayPattern;
                        break;
                    case "R":
                    case "r":
                        fmt = dtFormat.RFC1123Pattern;
                        break;
                    case "s":
                        fmt = dtFormat.SortableDateTimePattern;
                        break;
                    case "u":
                        fmt = dtFormat.UniversalSortableDateTimePattern;
                        break;
                    case "U":
                        fmt = dtFormat.FullDateTimePattern;
                        break;
                    case "Y":
                    case "y":
                        fmt = dtFormat.YearMonthPattern;
                        break;
                    default:
                        standard = false;
                        break;
                }
                if (!standard && m_MatchPattern(fmt, culture))
                    fmt = m_FormatStringLiterals(fmt, culture);
            }

            // Both date checks run on the lowercased text but edit fmt. For example, with
            // ShortDatePattern "M/d/yyyy", "d" becomes "m/D/YYYY".
            if (isDateTime)
            {
                // Lowercasing lets 'S' and 'A' count as time markers.
                string fmtl = fmt.ToLower();

                // If the format has a time part
                if (IndexOfUnquoted(fmtl, TIME_STUFF) > -1)
                {
                    // Fractional seconds map to digit placeholders; "HH:mm:ss.ff" becomes
                    // "HH:mm:ss.00". ".ff" is replaced before ".f" so that it is not split.
                    fmt = ReplaceUnquoted(fmt, ".ff", ".00");
                    fmt = ReplaceUnquoted(fmt, ".f", ".0");
                    // Drops the backslash that m_FormatStringLiterals may have put before the
                    // decimal point of the seconds.
                    fmt = fmt.Replace("\\.0", ".0");
                    // When any 't' is present, lowercase h becomes H.
                    if (fmt.IndexOf('t') > -1)
                        fmt = ReplaceUnquoted(fmt, "h", "H");
                }

                // Month M becomes lowercase m, which is the same letter as minutes, while d and y
                // become upper case.
                if (IndexOfUnquoted(fmtl, DATE_STUFF) > -1)
                {
                    fmt = ReplaceUnquoted(fmt, "M", "m");
                    fmt = ReplaceUnquoted(fmt, "d", "D");
                    fmt = ReplaceUnquoted(fmt, "y", "Y");
                }

                // "tt" is replaced before "t" so that the two-letter designator becomes AM/PM
                // rather than two A/P.
                fmt = ReplaceUnquoted(fmt, "tt", "AM/PM");
                fmt = ReplaceUnquoted(fmt, "t", "A/P");
                // Here the culture argument is tested, unlike the cached LCID in the public
                // overload; the tag's hex 411 equals the decimal 1041.
                if (culture.LCID == 1041)
                    fmt = "[$-411]" + fmt;
            }

            // Single-quoted .NET literals become double-quoted literals.
            fmt = fmt.Replace("'", "\"");
            return fmt;
        }

        /// <summary>
        /// Builds a positive;negative currency mask with '$' as a placeholder for the symbol,
        /// following the culture's CurrencyPositivePattern and CurrencyNegativePattern. Patterns 0
        /// fall into the default branches. For example, with grouping, ".00" and both patterns 0,
        /// it returns "$#,##0.00;($#,##0.00)".
        /// </summary>
        static private string m_FormatCurrency(NumberFormatInfo nf, string decstr)
        {
            string retv = string.Empty;
            // Grouping is used only when the culture defines a positive first group size.
            string s = nf.CurrencyGroupSizes.Length != 0 && nf.CurrencyGroupSizes[0] > 0 ? "#,##0" : "0";
            s += decstr;
            // Each positive branch ends with ';' so that the negative section can be appended
            // directly.
            switch (nf.CurrencyPositivePattern)
            {
                case 1:
                    retv = s + "$;";
                    break;
                case 2:
                    retv = "$ " + s + ";";
                    break;
                case 3:
                    retv = s + " $;";
                    break;
                default:
                    retv = "$" + s + ";";
                    break;
            }
            // Negative patterns 1..15 place the sign or parentheses and the symbol as listed. Any
            // other value uses the parenthesized form with the symbol first.
            switch (nf.CurrencyNegativePattern)
            {
                case 1:
                    retv = retv + "-$" + s;
                    break;
                case 2:
                    retv = retv + "$-" + s;
                    break;
                case 3:
                    retv = retv + "$" + s + "-";
                    break;
                case 4:
                    retv = retv + "(" + s + "$)";
                    break;
                case 5:
                    retv = retv + "-" + s + "$";
                    break;
                case 6:
                    retv = retv + s + "-$";
                    break;
                case 7:
                    retv = retv + s + "$-";
                    break;
                case 8:
                    retv = retv + "-" + s + " $";
                    break;
                case 9:
                    retv = retv + "-$ " + s;
                    break;
                case 10:
                    retv = retv + s + " $-";
                    break;
                case 11:
                    retv = retv + "$ " + s + "-";
                    break;
                case 12:
                    retv = retv + "$ -" + s;
                    break;
                case 13:
                    retv = retv + s + "- $";
                    break;
                case 14:
                    retv = retv + "($ " + s + ")";
                    break;
                case 15:
                    retv = retv + "(" + s + " $)";
                    break;
                default:
                    retv = retv + "($" + s + ")";
                    break;
            }
            // Any other symbol replaces every '$' as a quoted literal. A symbol "kr" turns
            // "$#,##0" into "\"kr\"#,##0".
            if (nf.CurrencySymbol != "$")
                retv = retv.Replace("$", "\"" + nf.CurrencySymbol + "\"");
            return retv;
        }

        /// <summary>
        /// Maps a spreadsheet number format back to a .NET format. It strips tags, padding and
        /// escape markers, then rewrites hour, minute, second and date letters. For date and time
        /// formats only the first ';' section is kept.
        /// </summary>
        static private string m_FormatXLToDotNet(string fmt, CultureInfo culture)
        {
            // Empty or "General" in any case maps to the empty .NET format.
            if (string.IsNullOrEmpty(fmt) || fmt.ToUpper().Equals("GENERAL"))
                return string.Empty;

            // A currency tag becomes its quoted text before the generic bracket removal on the
            // next line, which would otherwise delete it.
            fmt = m_MatchCustCol.Replace(fmt, "'$1'");
            fmt = m_MatchStyleLiterals.Replace(fmt, string.Empty);
            fmt = m_MatchImplicitDecimals.Replace(fmt, ".####");

            // remove garbage chars.
            fmt = ReplaceUnquoted(fmt, "*", string.Empty);
            // ReplaceUnquoted skips the character after a backslash, so only escape markers
            // outside quotes are removed, not the characters they escape.
            fmt = ReplaceUnquoted(fmt, @"\", string.Empty);
            fmt = ReplaceUnquoted(fmt, "_(", string.Empty);
            fmt = ReplaceUnquoted(fmt, "_)", string.Empty);
            fmt = ReplaceUnquoted(fmt, "_-", string.Empty);
            fmt = ReplaceUnquoted(fmt, "_", string.Empty);
            fmt = ReplaceUnquoted(fmt, "@", string.Empty);

            // Tests run on the lowercased copy taken after cleanup. Replacements still edit fmt
            // with its case intact.
            string fmtl = fmt.ToLower();
            // In the time branch, hours become H, S becomes s, and ".00" or ".0" become
            // fractional-second specifiers. For example, "h:mm AM/PM" ends as "h:mm tt" once the
            // AM/PM designator and the hour case are handled below.
            if (IndexOfUnquoted(fmtl, TIME_STUFF) > -1)
            {
                fmt = ReplaceUnquoted(fmt, "h", "H");
                fmt = ReplaceUnquoted(fmt, "S", "s");// seconds use s char in Excel
                fmt = ReplaceUnquoted(fmt, ".00", ".ff");
                fmt = ReplaceUnquoted(fmt, ".0", ".f");
                // Since '/' is a date marker, a time-only format containing "am/pm" also takes
                // this branch and keeps its M letters for the date block below.
                if (IndexOfUnquoted(fmtl, DATE_STUFF) > -1)
                {
                    fmt = ReplaceUnquoted(fmt, ":MM", ":mm");
                    fmt = ReplaceUnquoted(fmt, ":M", ":m");
                }
                else
                    fmt = ReplaceUnquoted(fmt, "M", "m");

                // Case-insensitive, so "AM/PM" and "am/pm" both become "tt". The two-letter form
                // is replaced before "a/p".
                fmt = ReplaceUnquotedWithCase(fmt, "am/pm", "tt", true);
                fmt = ReplaceUnquotedWithCase(fmt, "a/p", "t", true);
                // adjust hour if exists am/pm hour spec
                if (fmt.IndexOf('t') > -1)
                    fmt = ReplaceUnquoted(fmt, "H", "h");

                // is there a section delim in time format?
                int section = fmt.IndexOf(';');
                // Only the first ';' section is kept, because a .NET date format has no sections.
                if (section > -1)
                    fmt = fmt.Substring(0, section);
            }

            // Turns every unquoted m into month M, then restores minutes after ':'. For example,
            // "yyyy-mm-dd hh:mm" becomes "yyyy-MM-dd HH:mm".
            if (IndexOfUnquoted(fmtl, DATE_STUFF) > -1)
            {
                fmt = ReplaceUnquoted(fmt, "m", "M");
                fmt = ReplaceUnquoted(fmt, "D", "d");
                fmt = ReplaceUnquoted(fmt, "Y", "y");
                if (IndexOfUnquoted(fmtl, TIME_STUFF) > -1)
                {
                    fmt = ReplaceUnquoted(fmt, ":MM", ":mm");
                    fmt = ReplaceUnquoted(fmt, ":M", ":m");
                }
                // Drops any further sections, as in the time branch.
                int section = fmt.IndexOf(';');
                if (section > -1)
                    fmt = fmt.Substring(0, section);
            }

            // Double-quoted literals become single-quoted .NET literals.
            fmt = fmt.Replace("\"", "'");
            return fmt;
        }

        /// <summary>
        /// Case-sensitive form of ReplaceUnquotedWithCase.
        /// </summary>
        static internal string ReplaceUnquoted(string haystack, string needle, string thread)
        {
            return ReplaceUnquotedWithCase(haystack, needle, thread, false);
        }

        /// <summary>
        /// Replaces occurrences of a string that are not inside quoted text or escaped.
        /// </summary>
        static internal string ReplaceUnquotedWithCase(string haystack, string needle, string thread, bool ignoreCase)
        {
            // The quick exit only applies case-sensitively, because IndexOf here is case-sensitive
            // and would miss case-insensitive matches.
            if (!ignoreCase && haystack.IndexOf(needle) < 0)
                return haystack; // No sans-whitespace-contiguous chars found to replace.

            // Scanner state: inside double quotes, inside single quotes, and directly after a
            // backslash. A needle is replaced only when all three are off. For example, "h \"h\"
            // \\h" with h→H gives "H \"h\" \\h".
            bool bIgnoreUnquotedText = false;
            bool bIgnoreQuotedText = false;
            bool bIgnoreEscapeChar = false;
            System.Text.StringBuilder sb = new StringBuilder();
            for (int i = 0; i < haystack.Length; i++)
            {
                    char c = haystack[i];
                    // are we "outside" a literal element delimited by quotes.
                    bool outside = !(bIgnoreUnquotedText || bIgnoreQuotedText || bIgnoreEscapeChar);

                    // Matching is tried before the state update, so a needle that starts with a
                    // quote character can still be replaced.
                    if (outside)
                    {
                        int len = needle.Length;
                        // Compares len characters at i; near the end of the string fewer
                        // characters remain, so the comparison fails.
                        if (string.Compare(haystack, i, needle, 0, len, ignoreCase) == 0)
                        {
                            // Skips the rest of the match. Characters inside it do not change the
                            // quote or escape state.
                            i += len - 1;
                            sb.Append(thread);
                            continue;
                        }
                    }

                    // The escape flag lasts for exactly one following character; a second
                    // backslash is itself escaped.
                    bIgnoreEscapeChar = bIgnoreEscapeChar ? false : c == '\\' ? true : false;

                    // Each quote kind toggles only when not inside the other kind, so "'\"'" stays
                    // one single-quoted literal.
                    if (c == '\'' && !bIgnoreUnquotedText)
                        bIgnoreQuotedText = !bIgnoreQuotedText;

                    if (c == '"' && !bIgnoreQuotedText)
                        bIgnoreUnquotedText = !bIgnoreUnquotedText;

                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the first index of any needle outside double quotes, single quotes, bracketed
        /// blocks and the character after a backslash, or -1. For example, "[mm]:ss" with needle
        /// 'm' gives -1, and with needle 's' gives 5.
        /// </summary>
        static internal int IndexOfUnquoted(string haystack, params char[] needles)
        {
            bool bIgnoreUnquotedText = false;
            bool bIgnoreQuotedText = false;
            bool bIgnoreEscapeChar = false; // prefix which escapes literals to mean something else.
            bool bIgnoreBrackets = false; // State for finding a code block eg. [mm], which can also be a color.
            for (int i = 0; i < haystack.Length; i++)
            {
                char c = haystack[i];

                // are we "outside" a literal element delimited by quotes or escape chars
                if (!(bIgnoreUnquotedText || bIgnoreQuotedText || bIgnoreEscapeChar || bIgnoreBrackets))
                {
                    // The check runs before the state update, so the opening quote, backslash or
                    // '[' itself can be found if it is a needle.
                    foreach (char needle in needles)
                    {
                        // no, check if c == this element, we may have found the one we're looking for.
                        if (c == needle)
                            return i;
                    }
                }
                //
                // finite state control for delimiting factors.
                bIgnoreEscapeChar = bIgnoreEscapeChar ? false : c == '\\' ? true : false;

                if (c == '\'' && !bIgnoreUnquotedText)
                    bIgnoreQuotedText = !bIgnoreQuotedText;

                if (c == '"' && !bIgnoreQuotedText)
                    bIgnoreUnquotedText = !bIgnoreUnquotedText;

                // Bracket state is ignored inside quotes, and '[' does not nest: the first ']'
                // ends the block.
                if (c == '[' && !bIgnoreUnquotedText && !bIgnoreQuotedText)
                    bIgnoreBrackets = true;

                if (c == ']' && !bIgnoreUnquotedText && !bIgnoreQuotedText)
                    bIgnoreBrackets = false;
            }
            return -1;
        }

        /// <summary>
        /// Accepts alpha 254 as well as 255, so colors carrying the system marker match too.
        /// </summary>
        static internal bool MatchesRgbOpaque(Color c, byte r, byte g, byte b)
        {
            return c.A >= (byte)254 && c.R == r && c.G == g && c.B == b;
        }

        static internal bool MatchesArgb(Color c, byte a, byte r, byte g, byte b)
        {
            return c.A == a && c.R == r && c.G == g && c.B == b;
        }

        static internal bool ArgbEquals(Color c, Color d)
        {
            return c.A == d.A && c.R == d.R && c.G == d.G && c.B == d.B;
        }

        /// <summary>
        /// True only for the all-zero value, which is what default(Color) holds.
        /// </summary>
        static internal bool IsZeroColor(Color c)
        {
            return c.A == 0 && c.R == 0 && c.G == 0 && c.B == 0;
        }

        static internal bool IsOpaqueBlack(Color c)
        {
            return c.A == 255 && c.R == 0 && c.G == 0 && c.B == 0;
        }

        static internal bool IsOpaqueWhite(Color c)
        {
            return c.A == 255 && c.R == 255 && c.G == 255 && c.B == 255;
        }

        /// <summary>
        /// Only alpha is tested, so transparent white from m_Clear and default(Color) both count as
        /// unset.
        /// </summary>
        static internal bool IsTransparent(Color clr)
        {
            return clr.A == 0;
        }

        /// <summary>
        /// -1 means the process LCID has not been read yet; the value is shared by all threads and
        /// calls.
        /// </summary>
        static private Int32 m_LCID = -1;


		/// <summary>
		/// Merge another style with this one. Any attributes that are defined in the other style are kept.
        /// Attributes that are not defined there are taken from this style.
		/// </summary>
		/// <param name="other"></param>
        /// <returns></returns>
        internal XLStyle MergeWith(XLStyle other)
        {
            // Full merge: every attribute of the other style takes part, not just font and
            // borders.
            return MergeWithStyle(other, true);
        }

        /// <summary>
        /// Returns a shallow clone of other in which unset values are filled from this style. Unset
        /// means a null font, transparent colors, empty format, Undefined alignment, false flags,
        /// zero rotation or indent, and None for borders, diagonal and pattern. With area false
        /// only the font and the four border styles and colors are inherited.
        /// </summary>
        internal XLStyle MergeWithStyle(XLStyle other, bool area)
        {
            // A null other returns this instance itself, not a copy, so callers share it.
            if (other == null) return this;
            // Clone shares the font reference with other, and the Font and ForeColor setters below
            // may write into it.
            XLStyle ret = other.Clone();
            // Goes through the Font setter, which keeps ret's font color only if ret has a font;
            // here it has none, so the font is taken with its own color.
            if (ret.Font == null && Font != null)
                ret.Font = Font;
            // ForeColor reports an all-zero color as black, so only a transparent color with
            // non-zero channels is replaced here.
            if (area && IsTransparent(ret.ForeColor) && ret.ForeColor != ForeColor)
                ret.ForeColor = ForeColor;
            if (area && IsTransparent(ret.patternBackColor) && ret.patternBackColor != patternBackColor)
                ret.patternBackColor = patternBackColor;
            if (area && ret.Format == string.Empty && ret.Format != Format)
                ret.Format = Format;
            if (area && ret.AlignHorz == XLAlignHorz.Undefined && ret.AlignHorz != AlignHorz)
                ret.AlignHorz = AlignHorz;
            if (area && ret.AlignVert == XLAlignVert.Undefined && ret.AlignVert != AlignVert)
                ret.AlignVert = AlignVert;
            // Flags can only be switched on: either style having ShrinkToFit makes the result
            // shrink. WordWrap, Locked and QuotePrefix behave the same way.
            if (area && !ret.ShrinkToFit && ret.ShrinkToFit != ShrinkToFit)
                ret.ShrinkToFit = true;
            if (area && ret.Direction == XLReadingDirection.Context && ret.Direction != Direction)
                ret.Direction = Direction;
            if (area && !ret.WordWrap && ret.WordWrap != WordWrap)
                ret.WordWrap = true;
            if (area && ret.Rotation == 0 && ret.Rotation != Rotation)
                ret.Rotation = Rotation;
            if (area && ret.Indent == 0 && ret.Indent != Indent)
                ret.Indent = Indent;
            // Border styles and colors are inherited even when area is false.
            if (ret.BorderLeft == XLLineStyle.None && ret.BorderLeft != BorderLeft)
                ret.BorderLeft = BorderLeft;
            if (ret.BorderTop == XLLineStyle.None && ret.BorderTop != BorderTop)
                ret.BorderTop = BorderTop;
            if (ret.BorderRight == XLLineStyle.None && ret.BorderRight != BorderRight)
                ret.BorderRight = BorderRight;
            if (ret.BorderBottom == XLLineStyle.None && ret.BorderBottom != BorderBottom)
                ret.BorderBottom = BorderBottom;
            if (IsTransparent(ret.BorderColorLeft) && ret.BorderColorLeft != BorderColorLeft)
                ret.BorderColorLeft = BorderColorLeft;
            if (IsTransparent(ret.BorderColorTop) && ret.BorderColorTop != BorderColorTop)
                ret.BorderColorTop = BorderColorTop;
            if (IsTransparent(ret.BorderColorRight) && ret.BorderColorRight != BorderColorRight)
                ret.BorderColorRight = BorderColorRight;
            if (IsTransparent(ret.BorderColorBottom) && ret.BorderColorBottom != BorderColorBottom)
                ret.BorderColorBottom = BorderColorBottom;
            if (area && ret.Diagonal == XLDiagonalFlags.None && ret.Diagonal != Diagonal)
                ret.Diagonal = Diagonal;
            if (area && ret.DiagonalStyle == XLLineStyle.None && ret.DiagonalStyle != DiagonalStyle)
                ret.DiagonalStyle = DiagonalStyle;
            if (area && IsTransparent(ret.DiagonalColor) && ret.DiagonalColor != DiagonalColor)
                ret.DiagonalColor = DiagonalColor;
            // Runs before fillColor is copied, so the color swap the BackPattern setter performs
            // when leaving Solid is not overwritten.
            if (area && ret.BackPattern == XLPattern.None && ret.BackPattern != BackPattern)
                ret.BackPattern = BackPattern;
            if (area && IsTransparent(ret.fillColor) && ret.fillColor != fillColor)
                ret.fillColor = fillColor;
            // Locked is true in the result when either style is locked.
            if (area && !ret.Locked && ret.Locked != Locked)
                ret.Locked = true;
            // QuotePrefix's setter also turns Locked on.
            if (area && !ret.QuotePrefix && ret.QuotePrefix != QuotePrefix)
                ret.QuotePrefix = true;
            return ret;
        }

        /// <summary>
        /// Returns true if this instance is equal to the given <see cref="XLStyle"/>.  Two
        /// styles are equal if their attributes are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // if not style, exit
            XLStyle s = obj as XLStyle;
            // Compares font by XLFont.Equals, then effective values through the getters, so
            // Rotation and Indent compare what callers see, and the raw fill colors.
            // System.Drawing.Color equality also compares the known-color identity and name, so
            // Color.Red and Color.FromArgb(255, 255, 0, 0) differ. QuotePrefix, IsHidden, the
            // flags, the parent index and formatIndex are not compared.
            if (s == null) return false;

            // validate that no null fonts are used:
            if (s.font == null && this.font != null)
                return false;
            if (s.font != null && this.font == null)
                return false;

            // compare font
            if (s.font != null && !s.font.Equals(this.font))
                return false;

            // compare fore-color
            if (s.ForeColor != ForeColor)
                return false;

            // compare back-color
            if (s.patternBackColor != this.patternBackColor)
                return false;

            // horizontal alignment
            if (s.AlignHorz != AlignHorz)
                return false;

            // vertical alignment
            if (s.AlignVert != AlignVert)
                return false;

            // format string
            if (s.Format != Format)
                return false;

            // shrink-to-fit
            if (s.ShrinkToFit != ShrinkToFit)
                return false;

            // direction
            if (s.Direction != Direction)
                return false;

            // word-wrap
            if (s.WordWrap != WordWrap)
                return false;

            // rotation
            if (s.Rotation != Rotation)
                return false;

            // indent
            if (s.Indent != Indent)
                return false;

            // border left, top,right, and bottom
            if (s.BorderLeft != BorderLeft)
                return false;
            if (s.BorderTop != BorderTop)
                return false;
            if (s.BorderRight != BorderRight)
                return false;
            if (s.BorderBottom != BorderBottom)
                return false;

            // border left,top,right and bottom colors
            if (s.BorderColorLeft != BorderColorLeft)
                return false;
            if (s.BorderColorTop != BorderColorTop)
                return false;
            if (s.BorderColorRight != BorderColorRight)
                return false;
            if (s.BorderColorBottom != BorderColorBottom)
                return false;

            // border diagonal line direction
            if (s.Diagonal != Diagonal)
                return false;
            if (s.DiagonalStyle != DiagonalStyle)
                return false;
            if (s.DiagonalColor != DiagonalColor)
                return false;

            // backgroung cell pattern
            if (s.BackPattern != BackPattern)
                return false;
            // Compared directly because BackColor alone would hide fillColor under a pattern.
            if (s.fillColor != fillColor)
                return false;

            if (s.Locked != Locked)
                return false;

            return true;
        }

        /// <summary>
        /// Returns the hash code for this <see cref="XLStyle"/>.
        /// </summary>
        public override int GetHashCode()
        {
            // Uses object's reference-based hash rather than one built from the attributes Equals
            // compares. SignatureKey is the attribute-derived key this class provides.
            return base.GetHashCode();
        }

        /// <summary>
        /// Gets a key that identifies the attributes of the style.
        /// </summary>
        internal string SignatureKey
        {
            get
            {
            // The key is built from the font's cache key, ARGB hex of the fore and pattern
            // background colors, the format text, a packed flag number, then tagged parts for
            // non-default alignment, indent, borders, diagonal and pattern only.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(font != null ? font.CacheKey : string.Empty);

            sb.Append(ToArgbHex(ForeColor));
            sb.Append(ToArgbHex(patternBackColor));
			sb.Append(Format);
			// Packs direction at bit 12, rotation at bits 4..11, quote prefix 8, shrink 4, wrap 2
			// and locked 1, appended as a decimal. For example, a locked, wrapped style with
			// rotation 0 and direction 0 appends "3".
			short int8 = (short)((short)Direction << 12);
			int8|=(short)(Rotation<<4);
			if (QuotePrefix) int8|=0x0008;
			if (ShrinkToFit) int8|=0x0004;
			if (WordWrap) int8|=0x0002;
			if (Locked) int8|=0x0001;
			sb.Append(int8);

            // Uses the stored indent without the date bit and without the compatibility cap that
            // the Indent getter applies.
            int _indent = _wIndent & 0x7F;
			if (_indent!=0) sb.Append('I').Append(_indent);

			// General and Bottom are left out like Undefined, matching the values Write uses for
			// Undefined.
			if (AlignHorz != XLAlignHorz.Undefined && AlignHorz  != XLAlignHorz.General) sb.Append('H').Append((int)AlignHorz);
			if (AlignVert != XLAlignVert.Undefined && AlignVert  != XLAlignVert.Bottom) sb.Append('V').Append((int)AlignVert);

			// Border parts append the style and an RGB color without alpha, so two colors that
			// differ only in alpha give the same key.
			if (BorderLeft != XLLineStyle.None) 
			{
				sb.Append('L').Append((int)BorderLeft);
                sb.Append(ToRgbHex(BorderColorLeft));
			}
			if (BorderTop != XLLineStyle.None) 
			{
				sb.Append('T').Append((int)BorderTop);
                sb.Append(ToRgbHex(BorderColorTop));
			}
			if (BorderRight != XLLineStyle.None) 
			{
				sb.Append('R').Append((int)BorderRight);
                sb.Append(ToRgbHex(BorderColorRight));
			}
			if (BorderBottom != XLLineStyle.None) 
			{
				sb.Append('B').Append((int)BorderBottom);
                sb.Append(ToRgbHex(BorderColorBottom));
			}

			if (Diagonal != XLDiagonalFlags.None)
			{
				sb.Append('D').Append((int)DiagonalStyle);
				sb.Append(ToRgbHex(DiagonalColor));
			}

            // The pattern part carries fillColor; the pattern background is already included near
            // the start.
            if (BackPattern != XLPattern.None) 
			{
				sb.Append('P').Append((int)BackPattern);
                sb.Append(ToRgbHex(fillColor));
			}

            return sb.ToString();
            }
        }

        /// <summary>
        /// Gets color data.
        /// </summary>
        /// <param name="c">Color.</param>
        /// <returns>HEX representation of the color in the string form.</returns>
        static internal string ToArgbHex(Color c)
        {
            // ToArgb packs 0xAARRGGBB, so opaque red gives "FFFF0000".
            return c.ToArgb().ToString("X8");
        }

        /// <summary>
        /// Gets RGB color data formatted according Excel suppoted formal.
        /// </summary>
        /// <param name="clr">Color.</param>
        static internal string ToRgbHex (Color clr)
        {
            // Drops alpha; opaque and transparent red both give "FF0000".
            return string.Format("{0:X2}{1:X2}{2:X2}", clr.R, clr.G, clr.B);
        }

        /// <summary>
        /// Converts color to int32 data.
        /// </summary>
        /// <param name="clr">Color.</param>
        static internal Int32 ToPackedArgb(Color clr)
        {
            // Same bit layout as Color.ToArgb; (255, 1, 2, 3) gives 0xFF010203, which is negative
            // as an Int32.
            return clr.A << 24 | clr.R << 16 | clr.G << 8 | clr.B;
        }

        /// <summary>
        /// Returns true if the color is the system color marker for the given color.
        /// </summary>
        static internal bool IsSameSystemColor(Color c, Color d)
        {
            // Requires alpha exactly 254 on c and compares only the RGB channels of d, whose alpha
            // is ignored.
            return c.A == 254 && c.R == d.R && c.G == d.G && c.B == d.B;
        }

        /// <summary>
        /// Marks the color as a system color.
        /// </summary>
        static internal Color ToSystemColor(Color c)
        {
            // Keeps the RGB channels and sets alpha to 254, which the helpers here read as the
            // system-color marker.
            return Color.FromArgb(254, c.R, c.G, c.B);
        }

        /// <summary>
        /// Gets the color that corresponds to an indexed color.
        /// </summary>
        /// <param name="index">Color index.</param>
        /// <returns>The color for the index.</returns>
        public static Color ColorFromIndex(int index)
        {
            // Special indices are checked before the table, so their table entries are never read.
            if (index == WhiteIndex)
                return ToSystemColor(Color.FromArgb(255, 255, 255, 255));
            if (index == WindowIndex)
                return ToSystemColor(Color.FromArgb(255, 0, 65, 127));
            if (index == WindowTextIndex)
                return ToSystemColor(Color.FromArgb(255, 0, 0, 0));
            if (index == InfoBackgroundIndex)
                return ToSystemColor(Color.FromArgb(255, 255, 255, 224));
            // Index 0 is reported as transparent white rather than from the table.
            if (index == 0)
                return Color.FromArgb(0, 255, 255, 255);
            // Indices past the table give opaque black.
            if (index >= _idx2clr.Length)
                return Color.FromArgb(255, 0, 0, 0);
            // Bytes 0, 1 and 2 of an entry become R, G and B, so an entry 0x332211 would give R
            // 0x11, G 0x22, B 0x33.
            int rgb = _idx2clr[index];
            return Color.FromArgb(255, (byte)(rgb & 0xff), (byte)((rgb & 0xff00) >> 8), (byte)((rgb & 0xff0000) >> 16));
        }

        /// <summary>
        /// Gets the index of the indexed color closest to the given color.
        /// </summary>
        /// <param name="color">Color to look up.</param>
        /// <returns>The index of the closest indexed color.</returns>
        public static short IndexFromColor(Color color)
        {
            // The four system-marked colors map straight to their special indices, and any
            // transparent color maps to WhiteIndex.
            if (IsSameSystemColor(color, Color.FromArgb(255, 255, 255, 255)))
                return WhiteIndex;
            if (IsSameSystemColor(color, Color.FromArgb(255, 0, 65, 127)))
                return WindowIndex;
            if (IsSameSystemColor(color, Color.FromArgb(255, 0, 0, 0)))
                return WindowTextIndex;
            if (IsSameSystemColor(color, Color.FromArgb(255, 255, 255, 224)))
                return InfoBackgroundIndex;
            // Checked after the system colors, so a transparent color never reaches the scoring
            // loop.
            if (IsTransparent(color))
                return WhiteIndex;

            // Sum of pairwise channel differences of the target; it is 0 for grays such as (10,
            // 10, 10).
            int saturation = Math.Abs(color.R - color.B) + Math.Abs(color.B - color.G) + Math.Abs(color.R - color.G);
            int best = 0;
            int bestScore = int.MaxValue;
            // Scans indices 8 through WhiteIndex and stops early on an exact RGB match, which sets
            // bestScore to 0 only through the break. If no candidate passes the filter below, 0 is
            // returned.
            for (int idx = 8; idx <= WhiteIndex && bestScore > 0; idx++)
            {
                Color candidate = ColorFromIndex(idx);
                int dr = Math.Abs(color.R - candidate.R);
                int dg = Math.Abs(color.G - candidate.G);
                int db = Math.Abs(color.B - candidate.B);
                if (dr == 0 && dg == 0 && db == 0)
                {
                    best = idx;
                    break;
                }
                // Measures how unevenly the candidate misses the target, scaled by the target's
                // saturation, so for colorful targets the error ratio matters more than size.
                int hueDiff = Math.Abs(dr - dg) + Math.Abs(dg - db) + Math.Abs(dr - db);
                hueDiff *= 1 + saturation;
                // For near-gray targets (saturation 0..2), only candidates whose errors are nearly
                // equal (hueDiff up to 20) are scored.
                if (saturation > 2 || hueDiff <= 20)
                {
                    // Gray terms are 1 for non-gray colors and (1 + hueDiff) * 8 for grays. Their
                    // product therefore adds a large penalty when both are gray but the errors are
                    // uneven.
                    int grayColor = color.R == color.G && color.G == color.B ? (1 + hueDiff) << 3 : 1;
                    int grayCandidate = candidate.R == candidate.G && candidate.G == candidate.B ? (1 + hueDiff) << 3 : 1;
                    int min = Math.Min(candidate.R, Math.Min(candidate.G, candidate.B));
                    int max = Math.Max(candidate.R, Math.Max(candidate.G, candidate.B));
                    int lightness = (min + max) / 2;
                    int chroma = max - min;
                    min = Math.Min(color.R, Math.Min(color.G, color.B));
                    max = Math.Max(color.R, Math.Max(color.G, color.B));
                    int dl = Math.Abs((min + max) / 2 - lightness);
                    int dc = Math.Abs(max - min - chroma);
                    // The score sums the product of the channel errors, their squares, squared
                    // lightness and chroma differences, the gray term and hueDiff. The lowest
                    // score wins, and a tie keeps the lower index.
                    int score = dr * dg * db + dr * dr + dg * dg + db * db + dl * dl + dc * dc + grayColor * grayCandidate + hueDiff;
                    if (score < bestScore)
                    {
                        bestScore = score;
                        best = idx;
                    }
                }
            }
            // The result fits a short because the scan only yields indices 8..64 or 0.
            return (short)best;
        }

        /// <summary>
        /// Converts colors to the colorful text.
        /// </summary>
        /// <param name="color">Color.</param>
        /// <returns>Text discription of the specified color.</returns>
        static internal String ToColorName(Color color)
        {
            // Produces a label: fixed names for WindowIndex, WindowTextIndex and
            // InfoBackgroundIndex when the color equals that index's color exactly, otherwise
            // "#rrggbb" for opaque colors.
            int idx;
            idx = IndexFromColor(color);
            // Uses Color equality, so the color must also match ColorFromIndex's alpha 254 and
            // have no known-color name.
            if (color == ColorFromIndex(idx))
                switch (idx)
                {
                    case WindowIndex:
                        return "window [65]";

                    case WindowTextIndex:
                        return "windowText [64]";

                    case InfoBackgroundIndex:
                        return "infoBackground [80]";
                }

            // A system-marked DarkBlue gets its own label before the generic formatting.
            if (IsSameSystemColor(color, Color.DarkBlue))
                return "buttonFace [67]";

            // Only alpha 255 gives a hex label in lower case, such as "#ff8000"; any other alpha
            // gets the fixed fallback label.
            if (color.A == 0xFF)
                return string.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B).ToLower();
            else
                return "infoBackground [80]";
        }

        /// <summary>
        /// Converts text to color.
        /// </summary>
        /// <param name="value">Encoded text value expected.</param>
        /// <returns>A desired color.</returns>
        static internal Color ParseColor(String value)
        {
            // Parses only the text before the first space, so "red extra" reads as "red".
            string val = value.Split(' ')[0];
            int rgb;
            if (val.StartsWith("#"))
            {
                try
                {
                    // Seven characters are read as "#RRGGBB" hex pairs. A parse error is swallowed
                    // and the value falls through to the name switch.
                    if (val.Length == 7)
                        return Color.FromArgb(0xff,
                                                Byte.Parse(val.Substring(1, 2), NumberStyles.HexNumber),
                                                Byte.Parse(val.Substring(3, 2), NumberStyles.HexNumber),
                                                Byte.Parse(val.Substring(5, 2), NumberStyles.HexNumber));
                    // Four characters are read as three decimal digits scaled by 255 / 9 with
                    // integer division, so "#905" gives (255, 0, 141). Hex letters there throw and
                    // fall through.
                    if (val.Length == 4)
                        return Color.FromArgb(0xff,
                                                (byte)((255 * int.Parse(val.Substring(1, 1))) / 9),
                                                (byte)((255 * int.Parse(val.Substring(2, 1))) / 9),
                                                (byte)((255 * int.Parse(val.Substring(3, 1))) / 9));
                }
                catch { }
            }

            // Names are matched case-sensitively. The system names return colors carrying the 254
            // alpha marker.
            switch (val)
            {
                case "black":
                    return Color.FromArgb(0xff, 0, 0, 0);
                case "white":
                    return Color.FromArgb(0xff, 0xff, 0xff, 0xff);
                case "red":
                    return Color.FromArgb(0xff, 0xff, 0, 0);
                case "blue":
                    return Color.FromArgb(0xff, 0, 0, 0xff);
                case "yellow":
                    return Color.FromArgb(0xff, 0xff, 0xff, 0);
                case "fuchsia":
                    return Color.FromArgb(0xff, 0xff, 0, 0xff);
                case "aqua":
                    return Color.FromArgb(0xff, 0, 0xff, 0xff);
                case "green":
                    return Color.FromArgb(0xff, 0, 0xff, 0);
                case "gray":
                    return Color.FromArgb(0xff, 128, 128, 128);
                case "window":
                    return ToSystemColor(Color.FromArgb(0xff, 0xff, 0xff, 0xff));
                case "windowText":
                    return ToSystemColor(Color.FromArgb(0xff, 0, 0, 0));
                case "infoBackground":
                    return ToSystemColor(Color.FromArgb(0xff, 0xff, 0xff, 0xe0));
                case "buttonFace":
                    return ToSystemColor(Color.FromArgb(0xff, 0, 0, 0xe0));
                case "none":
                    return ToSystemColor(Color.FromArgb(0xff, 127, 127, 127));
                default:
                    // Falls back to parsing the whole original value as hex. For example, "#12345"
                    // gives R 0x01, G 0x23, B 0x45, and unparseable text gives the system-marked
                    // pale yellow.
                    if (value.StartsWith("#") && int.TryParse(
                        value.Substring(1),
                        NumberStyles.HexNumber,
                        CultureInfo.InvariantCulture,
                        out rgb))
                    {
                        return Color.FromArgb(0xff, (byte)((rgb >> 0x10) & 0xff)
                        , (byte)((rgb >> 0x08) & 0xff)
                        , (byte)((rgb >> 0x00) & 0xff));
                    }
                    else
                        return ToSystemColor(Color.FromArgb(0xff, 0xff, 0xff, 0xe0));
            }
        }

        /// <summary>
        /// Gets a color of the default palette.
        /// </summary>
        static internal Color GetColorByIndex(int index)
        {
            // Indexes DefaultPalette, so out-of-range indices give opaque white.
            return GetPaletteColor(index, DefaultPalette);
        }

        /// <summary>
        /// Gets a color of the given palette, or white if the index is out of range.
        /// </summary>
        static internal Color GetPaletteColor(int index, Color[] palette)
        {
            Color color;
            // Negative or too-large indices give opaque white instead of throwing.
            if (index >= 0 && index < palette.Length)
                color = palette[index];
            else
                color = Color.FromArgb(255, 255, 255, 255);
            return color;
        }

        /// <summary>
        /// Lightens (positive tint) or darkens (negative tint) a color.
        /// </summary>
        static internal Color ApplyTint(Color color, double tint)
        {
            // Zero or NaN tint returns the color unchanged.
            if (tint == 0d || double.IsNaN(tint))
                return color;
            byte a = color.A;
            byte r = color.R;
            byte g = color.G;
            byte b = color.B;
            // Positive tint blends toward white with a factor rounded to two decimals. For
            // example, tint 0.4 on channel 100 gives factor 0.6 and 100 * 0.6 + 255 * 0.4 = 162.
            // Alpha is kept.
            if (tint > 0d)
            {
                double factor = Math.Round(1d - tint, 2);
                r = (byte)Math.Round(r * factor + 255d * (1d - factor));
                g = (byte)Math.Round(g * factor + 255d * (1d - factor));
                b = (byte)Math.Round(b * factor + 255d * (1d - factor));
            }
            else
            {
                // Negative tint scales all four channels, alpha included. For example, tint -0.25
                // on (255, 200, 100, 40) gives (191, 150, 75, 30) after rounding 191.25.
                double factor = Math.Round(1d + tint, 2);
                a = (byte)Math.Round(a * factor);
                r = (byte)Math.Round(r * factor);
                g = (byte)Math.Round(g * factor);
                b = (byte)Math.Round(b * factor);
            }
            return Color.FromArgb(a, r, g, b);
        }


        /// <summary>
        /// Table read by ColorFromIndex, one packed RGB value per index with red in the low byte.
        /// Indices 0, WhiteIndex, WindowIndex and InfoBackgroundIndex are answered before the table
        /// is consulted.
        /// </summary>
        private static int[] _idx2clr = new int[]{
            0, 16777215, 255, 65280, 16711680, 65535, 16711935, 16776960,
            0, 16777215, 255, 65280, 16711680, 65535, 16711935, 16776960,
            132, 34304, 8650752, 34436, 8650884, 8685056, 13027270, 8685188,
            16752284, 6498460, 13565951, 16777166, 6488163, 8685311, 13525248, 16764878,
            8650752, 16711935, 65535, 16776960, 8650884, 132, 8685056, 16711680,
            16764672, 16777166, 13565902, 10289151, 16764828, 13541119, 16752334, 10276863,
            16736561, 13553457, 53148, 53247, 40703, 25087, 10248547, 9737876,
            6498304, 6528561, 10240, 10289, 75932, 6498460, 10233905, 3221553,
            16777215, 16777215, 0, 14609903, 0, 16777215, 10070188, 12937777,
            0, 13160660, 0, 16777215, 0, 0, 16777215, 0};
        /// <summary>
        /// Palette read by GetColorByIndex; an entry's position in the array is its index.
        /// </summary>
        internal static Color[] DefaultPalette = new Color[] {
            Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF)   //FFFFFF White
            ,Color.FromArgb(0xFF, 0x00, 0x00, 0x00) //000000 Black
            ,Color.FromArgb(0xFF, 0xEF, 0xEF, 0xE7) //EFEFE7 Gray 20%
            ,Color.FromArgb(0xFF, 0x18, 0x49, 0x7B) //18497B Dark blue
            ,Color.FromArgb(0xFF, 0x4A, 0x82, 0xBD) //4A82BD Light blue
            ,Color.FromArgb(0xFF, 0xC6, 0x51, 0x4A) //C6514A Red
            ,Color.FromArgb(0xFF, 0x9C, 0xBA, 0x5A) //9CBA5A Green
            ,Color.FromArgb(0xFF, 0x84, 0x65, 0xA5) //8465A5 Violet
            ,Color.FromArgb(0xFF, 0x4A, 0xAE, 0xC6) //4AAEC6 Aqua
            ,Color.FromArgb(0xFF, 0xF7, 0x96, 0x42) //F79642 Orange
            ,Color.FromArgb(0xFF, 0x18, 0x0C, 0xBD) //180CBD Blue
            ,Color.FromArgb(0xFF, 0x63, 0x00, 0x9C) //63009C Purple
        };

        /// <summary>
        /// Letters whose unquoted presence marks Format as a date format, used by the Format setter
        /// together with ifmtEval.
        /// </summary>
        private static char[] ifmtRestricted = { 'd', 'm', 'y', 's', 'D', 'M', 'Y', 'S' };
        /// <summary>
        /// Digit placeholders whose unquoted presence prevents a format from counting as a date
        /// format.
        /// </summary>
        private static char[] ifmtEval = { '0', '#' };

        /// <summary>
        /// Time markers searched in lowercased formats: seconds, the 'a' of am/pm or a/p, and ':'.
        /// </summary>
        static private readonly char[] TIME_STUFF = new char[] { 's', 'a', ':' };
        /// <summary>
        /// Date markers searched in lowercased formats. '/' also occurs in "am/pm" and in
        /// fractions, so those formats pass this test as well.
        /// </summary>
        static private readonly char[] DATE_STUFF = new char[] { 'd', 'y', '/' };
    }
}

/*
 * Converts cell rich text between an RTF string and a plain string plus a map from character
 * offset to an index in the workbook's font table. Assigning Rtf copies the source into a buffer
 * and runs a hand-written scanner, FromRTF. The scan fills the plain text, the offset map and the
 * alignment, and appends any new fonts to the book. Assigning PlainText does the reverse in ToRTF,
 * rebuilding RTF from the map as it stands at that moment, so the map must be filled first. The
 * parsing helpers share one read cursor, _pos, over the buffer, and the matching helpers move it
 * back when they decline input so the next helper can try the same characters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using C1.Excel;

using DrawingColor = System.Drawing.Color;

/// <summary>
/// Font and TextColor set the starting format for the next parse, and Alignment receives paragraph
/// alignment words, so set the first two before assigning Rtf.
/// </summary>
internal class RtfConverter
{
    // lookup table where the number is starting position of the string
    // and value is the index of the font in the book's font table
    Dictionary<int, int> _formatInfo;

    /// <summary>
    /// Set from \lang, \langfe or \deflang numbers while parsing; starts as the current culture.
    /// </summary>
    CultureInfo _culture;
    /// <summary>
    /// Holds the RTF being parsed or the RTF built by ToRTF; it is null after ToRTF finds no text
    /// or no formats, which makes the Rtf getter fall back to PlainText.
    /// </summary>
    StringBuilder _sb;
    /// <summary>
    /// Workbook whose font table receives the formats found while parsing and supplies the fonts
    /// and default font used when writing.
    /// </summary>
    C1XLBook _book;

    string _plainText;
    // for .rtf parsing
    byte _packFamily;
    /// <summary>
    /// Read cursor into _sb shared by every parsing helper; GetNextChar advances it, and Expect,
    /// ReadBaseNumber and ParseControlChar restore it or step it back when they reject input.
    /// </summary>
    int _pos;
    /// <summary>
    /// Becomes true at the first \pard and nothing in the class resets it; it feeds
    /// HasParagraphText and changes how GetControl treats "u" after a backslash and ";" before a
    /// backslash.
    /// </summary>
    bool _generic;
    byte _unicode;

    // alignment found in the paragraph properties
    XLAlignHorz _horzAlign;

    // base font of the parsed text
    XLFont _font;
    // text color that replaces the base font color
    DrawingColor _transparentColor;

    public RtfConverter(C1XLBook book)
    {
        _formatInfo = new Dictionary<int, int>();
        _culture = CultureInfo.CurrentCulture;
        _book = book;
    }

    /// <summary>
    /// Returns the live map, not a copy, so a caller that fills it before setting PlainText decides
    /// which runs ToRTF writes; keys are offsets into PlainText.
    /// </summary>
    public Dictionary<int, int> FontIndexByOffset { get { return _formatInfo; } }

    /// <summary>
    /// When ToRTF found nothing to format, the plain string is handed back unchanged.
    /// </summary>
    public string Rtf
    {
        get
        {
            if (_sb != null && _sb.Length > 0)
                return _sb.ToString();

            return PlainText;
        }
        set
        {
            _sb = new StringBuilder(value);
            // Default size in half-points, the unit of \fs: a 10-point default gives 20, so the
            // search is for "\pard\plain\cf0\fs20 ". ToRTF writes that header when the default
            // font is neither bold nor italic and the text does not begin with a control word.
            // Finding it tells FromRTF to keep the first run in its starting format unless a real
            // change clears the flag.
            var defaultStyle = (int)Math.Round(_book.defaultFontValue.FontSize * 2);
            this.FromRTF(value.Contains(string.Format("\\pard\\plain\\cf0\\fs{0} ", defaultStyle)));
        }
    }

    public string PlainText
    {
        get
        {
            return _plainText == null ? string.Empty : _plainText;
        }
        set
        {
            // Setting the text rebuilds RTF at once from _formatInfo, so the map must already
            // describe the new text.
            _plainText = value;
            this.ToRTF();
        }
    }

    /// <summary>
    /// Holds the last \ql, \qc, \qr or \qj seen; a parse does not reset it.
    /// </summary>
    public XLAlignHorz Alignment
    {
        get { return _horzAlign; }
        set { _horzAlign = value; }
    }

    /// <summary>
    /// Base format for the next parse; when null the book's DefaultFont is used.
    /// </summary>
    public XLFont Font
    {
        get { return _font; }
        set { _font = value; }
    }

    /// <summary>
    /// Replaces the base color on the next parse, but only when its alpha is above zero.
    /// </summary>
    public DrawingColor TextColor
    {
        get { return _transparentColor; }
        set { _transparentColor = value; }
    }

    public bool HasParagraphText
    {
        // True only when a \pard has been parsed and the parse produced text.
        get { return _generic && PlainText.Length > 0; }
    }

    public C1XLBook Book { get { return _book; } }
    #region utils
    /// <summary>
    /// Maps an RTF \fcharset value to a Windows code page. Unlisted values give ASCII, which
    /// callers read as "write bytes as raw character codes". Example: 204 gives code page 1251.
    /// </summary>
    public static Encoding GetCodePageEncoding(int packFamily)
    {
        switch (packFamily)
        {
            case 128:       // Japanese
                return Encoding.GetEncoding(932);
            case 129:       // Korean Hangul 
                return Encoding.GetEncoding(949);
            case 130:       // Korean Johab
                return Encoding.GetEncoding(1361);
            case 134:       // Chinese Simplified
                return Encoding.GetEncoding(936);
            case 136:       // Chinese Traditional
                return Encoding.GetEncoding(950);
            case 161:       // Greek
                return Encoding.GetEncoding(1253);
            case 162:       // Turkish
                return Encoding.GetEncoding(1254);
            case 163:       // Vietnamese
                return Encoding.GetEncoding(1258);
            case 177:       // Hebrew
                return Encoding.GetEncoding(1255);
            case 178:       // Arabic
                return Encoding.GetEncoding(1256);
            case 186:       // Baltic
                return Encoding.GetEncoding(1257);
            case 204:       // Cyrillic
                return Encoding.GetEncoding(1251);
            case 222:       // Thai
                return Encoding.GetEncoding(874);
            case 238:      // Eastern European
                return Encoding.GetEncoding(1250);
            case 255:       // OEM
                return Encoding.Unicode;
        }

        // Callers compare the result with Encoding.ASCII by reference to detect this fallback.
        return Encoding.ASCII;
    }

    #endregion utils

    #region font cache
    /// <summary>
    /// Returns the index of the first book font that equals the style, or appends a new XLFont
    /// built from it and returns its position. Equals converts each XLFont to a style before
    /// comparing. Example: with 5 fonts and no match, the new font gets index 5.
    /// </summary>
    int CacheFont(RtfTextStyle d)
    {
        XLFont font;
        // Linear scan, so every recorded format change costs time in proportion to the book's font
        // count.
        for (short i = 0; i < _book.fontTable.Count; i++)
        {
            if (d.Equals(_book.fontTable[(int)i]))
            {
                return i;
            }
        }

        // Read before Add, so it equals the new font's position.
        var newIndex = _book.fontTable.Count;

        font = new XLFont(
            d.FontName,
            d.FontSize,
            d.Bold,
            d.Italic,
            d.Strikeout,
            (XLFontScript)d.Script, (XLUnderlineStyle)d.Underline,
            d.Color, 0);

        _book.fontTable.Add(font);

        return newIndex;
    }
    #endregion

    #region RTF parsing & text
    /// <summary>
    /// Scans _sb one character at a time and tracks brace depth. Two stacks hold the format and
    /// paragraph state saved at each "{", so a "}" restores them. Text is gathered into a pending
    /// fragment and flushed at the top of the next loop pass. At that point a format that differs
    /// from the last recorded one is cached in the book and entered into _formatInfo at the current
    /// text length. bDefaultFormatting asks that the first fragment keep the starting format; any
    /// real format change seen before it clears the flag.
    /// </summary>
    void FromRTF(bool bDefaultFormatting)
    {
        // empty text. 
        if (_sb == null || _sb.Length == 0)
        {
            // Returns before the map is cleared below, so entries from an earlier parse stay.
            _plainText = string.Empty;
            return;
        }

        // Accumulates the plain text; the offsets in _formatInfo index into it.
        var sbText = new StringBuilder();

        var text = string.Empty;    // text waiting to be appended
        var paragraph = false;      // paragraph opened
        var br = false;             // carriage return pending
        var control = false;        // control word read before the text

        // Each parse starts at the beginning of the new source.
        _pos = 0;

        _formatInfo.Clear();

        // Filled by \colortbl in source order; \cfN and \highlightN index into it.
        var colorTable = new List<DrawingColor>();
        // Maps a font number to a "name|charset" string such as "Arial|0"; fontCount is one past
        // the highest number seen and bounds \fN lookups.
        var fontTable = new Dictionary<int, string>();
        long fontCount = 0;

        // The starting format comes from the Font property, or else the book default, with
        // TextColor overriding the color when its alpha is non-zero.
        var newFormat = new RtfTextStyle(_font ?? _book.DefaultFont);
        // Turns 1 into 0 and every other value into 1; the XLFont-based constructor leaves Charset
        // at 0, so the starting charset here is 1.
        newFormat.Charset = (byte)(newFormat.Charset == 1 ? 0 : 1);

        if (TextColor.A > 0)
            newFormat.Color = TextColor;

        // The last format entered into the map, or the start format; a fragment gets an entry only
        // when newFormat differs from it.
        var prevFormat = newFormat.Clone();

        // Name of the stylesheet entry being defined, such as "s1"; styles maps these names to
        // their formats.
        string styleName = string.Empty;
        var styles = new Dictionary<string, RtfTextStyle>();

        // Current group depth.
        var braces = 0;
        // Depth of a group whose content is ignored, or -1 when there is none. Characters are
        // processed while skip is not positive or lies deeper than the current depth, and the
        // group's closing brace resets it.
        var skip = -1;
        // Depth at which paragraph text was enabled, or -1 when it is disabled. It starts at 0, so
        // text before any \pard is still read. Text, tabs, breaks and most formatting words are
        // honored only while it is non-negative.
        var styleparag = 0;
        // Depth of the \stylesheet group, or -1 outside it; formatting words are also honored
        // inside it so style definitions can be captured.
        var ss = -1;

        // Each "{" pushes styleparag onto the first stack and a copy of the format onto the
        // second.
        var recordStack = new Stack<int>();
        var styleStack = new Stack<RtfTextStyle>();

        while (this._pos < _sb.Length)
        {
            char c;

            if (!string.IsNullOrEmpty(text))
            {
                // A break left pending by \line, \par or \pard is written just before the next
                // text, so a break at the very end of the source is dropped.
                if (br)
                {
                    sbText.Append(Environment.NewLine);
                    br = false;
                }

                // On the first fragment with default formatting, any changes seen before it are
                // discarded and no map entry is made, so offset 0 keeps the starting format.
                if (bDefaultFormatting)
                {
                    bDefaultFormatting = false;
                    newFormat = prevFormat.Clone();
                }
                else if (!prevFormat.Equals(newFormat))
                {
                    // Example: after "Hello " (6 characters), a \b makes the next fragment differ,
                    // so _formatInfo[6] gets the index of a bold font and prevFormat becomes the
                    // bold format.
                    var fontIndex = CacheFont(newFormat);
                    var start = sbText.Length;

                    // At offset 0 earlier entries are dropped, such as ones left from text that
                    // \stylesheet removed.
                    if (start == 0)
                        _formatInfo.Clear();

                    if (_formatInfo.ContainsKey(start))
                        _formatInfo[start] = fontIndex;
                    else
                        _formatInfo.Add(sbText.Length, fontIndex);

                    prevFormat = newFormat.Clone();
                }

                // A lone "*" right after a control word is the \* destination marker, not text.
                if (!control || !text.Equals("*"))
                    sbText.Append(text);

                text = string.Empty;
            }

            c = GetNextChar();

            if (c == 0)
                break;

            if (c == '{')
            {
                // Saving on "{" is what lets the matching "}" undo every format change made inside
                // the group.
                recordStack.Push(styleparag);
                styleStack.Push(newFormat.Clone());
                braces++;
            }
            else if (c == '}')
            {
                if (styleparag >= braces)
                    styleparag = -1;

                if (ss >= braces)
                {
                    if (styleName != string.Empty)
                    {
                        // Closing the stylesheet group stores the style still being defined.
                        styles.Add(styleName, newFormat);
                        styleName = string.Empty;
                    }

                    ss = -1;
                }

                if (skip >= braces)
                    skip = -1;

                // Leaving a group restores the paragraph state and the format saved when it
                // opened; only the font name chosen inside the group carries over. A "}" with
                // nothing saved leaves depth and state unchanged.
                if (styleStack.Count > 0)
                {
                    var fontName = newFormat.FontName;
                    paragraph = false;
                    styleparag = recordStack.Pop();
                    newFormat = styleStack.Pop();
                    newFormat.FontName = fontName;
                    braces--;
                }
            }
            else if (skip <= 0 || skip > braces)
            {
                if (c == '\\')
                {
                    control = true;

                    // Reads the font table in a loop of its own until the closing brace of the
                    // {\fonttbl group.
                    if (Expect("fonttbl"))
                    {
                        // Depth of the {\fonttbl group; the inner loop ends when its closing brace
                        // drops the depth below this level.
                        var level = braces;
                        skip = -1;

                        var fontIndex = -1;
                        var fontName = string.Empty;
                        var familyName = string.Empty;

                        while (braces >= level && this._pos < _sb.Length)
                        {
                            // An entry is committed once a name has been read: an explicit number
                            // selects the slot, otherwise the next free slot is used. Example:
                            // "{\f2\fswiss\fcharset0 Arial;}" stores fontTable[2] = "Arial|0" and
                            // raises fontCount to 3.
                            if (!string.IsNullOrEmpty(fontName))
                            {
                                if (fontIndex >= 0)
                                {
                                    fontTable[fontIndex] = string.Format("{0}|{1}", fontName, this._packFamily);
                                    fontCount = Math.Max(fontCount, fontIndex + 1L);
                                }
                                else if (fontCount <= int.MaxValue)
                                {
                                    fontTable[(int)fontCount] = string.Format("{0}|{1}", fontName, this._packFamily);
                                    fontCount++;
                                }

                                // Clears the name and number so the next entry starts fresh.
                                fontName = familyName = string.Empty;
                                fontIndex = -1;
                            }

                            c = GetNextChar();

                            if (c == 0)
                                break;

                            if (c == '{')
                            {
                                braces++;
                            }
                            else if (c == '}')
                            {
                                // Inner brace tracking; skip is cleared when its group closes.
                                if (skip == braces)
                                    skip = -1;

                                braces--;
                            }
                            else if (skip <= 0 || skip > braces)
                            {
                                if (c == ';')
                                {
                                    // With no name read by the ';', the generic family name is
                                    // used, e.g. \froman gives "Times New Roman".
                                    if (string.IsNullOrEmpty(fontName) && !string.IsNullOrEmpty(familyName))
                                        fontName = familyName;
                                }
                                else if (Expect("*\\fname"))
                                {
                                    // \*\fname supplies the name, and the rest of its group is
                                    // ignored.
                                    fontName = GetControl().Trim(' ', ';').Replace(Environment.NewLine, string.Empty);
                                    skip = braces;
                                }
                                else if (Expect("*\\falt") || Expect("*\\panose"))
                                {
                                    skip = braces;
                                }
                                else if (c != '\\')
                                {
                                    // Any other plain character starts the name; stepping back
                                    // lets GetControl read it.
                                    _pos--;

                                    fontName = GetControl().Trim(' ', ';').Replace(Environment.NewLine, string.Empty);
                                }
                                else if (Expect("u"))
                                {
                                    _pos = _pos - 2;

                                    fontName = GetControl().Trim(' ', ';').Replace(Environment.NewLine, string.Empty);
                                }
                                else if (Expect("froman"))
                                {
                                    familyName = "Times New Roman";
                                }
                                else if (Expect("fswiss"))
                                {
                                    familyName = "Arial";
                                }
                                else if (Expect("fmodern"))
                                {
                                    familyName = "Courier New";
                                }
                                else if (Expect("fdecor"))
                                {
                                    familyName = "Tempus Sans ITC";
                                }
                                else if (Expect("fscript"))
                                {
                                    familyName = "Viner Hand ITC";
                                }
                                else if (!Expect("fnil")
                                    && !Expect("fbidi")
                                    && !Expect("flomajor") && !Expect("fdbmajor") && !Expect("fhimajor") && !Expect("fbimajor")
                                    && !Expect("flominor") && !Expect("fdbminor") && !Expect("fhiminor") && !Expect("fbiminor")
                                )
                                {
                                    if (Expect("fprq"))
                                    {
                                        ReadCurrentFontNumber();
                                    }
                                    else if (Expect("fcharset"))
                                    {
                                        // The charset applies to the entry being read and stays in
                                        // _packFamily until the next \fcharset.
                                        this._packFamily = (byte)ReadCurrentFontNumber();
                                    }
                                    else if (Expect("f"))
                                    {
                                        fontIndex = ReadCurrentFontNumber();
                                    }
                                }
                            }
                        }

                        // After the table the charset goes back to 0. The format saved by the
                        // table's "{" is discarded here, because its "}" was consumed by the inner
                        // loop rather than the main one.
                        this._packFamily = 0;
                        styleStack.Pop();
                        continue;
                    }

                    // Each ';' appends the current components, which carry over from the previous
                    // entry unless restated. Example: "\colortbl;\red255\green0\blue0;}" yields
                    // black at 0 and red at 1. Reading stops at the first "}", which is consumed
                    // here.
                    if (Expect("colortbl"))
                    {
                        var r = 0;
                        var g = 0;
                        var bl = 0;

                        while ((c = GetNextChar()) != '}' && c != 0)
                        {
                            if (c == ';')
                            {
                                var theColor = DrawingColor.FromArgb(255, (byte)r, (byte)g, (byte)bl);
                                colorTable.Add(theColor);
                            }

                            if (c == '\\')
                            {
                                if (Expect("red"))
                                    r = ReadCurrentFontNumber();
                                else if (Expect("green"))
                                    g = ReadCurrentFontNumber();
                                else if (Expect("blue"))
                                    bl = ReadCurrentFontNumber();
                            }
                        }
                        continue;
                    }

                    // Turns text off and replaces every saved paragraph state with -1, so leaving
                    // enclosing groups keeps text off; text gathered so far is discarded.
                    if (Expect("stylesheet"))
                    {
                        // disable paragraphs
                        styleparag = -1;

                        var parentStyleCnt = recordStack.Count;
                        recordStack.Clear();

                        for (var xx = 0; xx < parentStyleCnt; xx++)
                            recordStack.Push(styleparag);

                        sbText.Remove(0, sbText.Length);
                        ss = braces;
                        continue;
                    }

                    // These destinations are not skipped; their content is read as ordinary text.
                    if (Expect("fldrslt") || Expect("listtext"))
                    {
                        // Do not discard Field Result
                        // Do not discard List Text
                        continue;
                    }

                    // special attributes, things to be disabled
                    if (Expect("*\\generator") ||
                        Expect("info") ||
                        Expect("pict") ||
                        Expect("object") ||
                        Expect("header") ||
                        Expect("footer") ||
                        Expect("headerl") || Expect("headerc") || Expect("headerr") ||
                        Expect("footerl") || Expect("footerc") || Expect("footerr") ||
                        Expect("*\\hyphen2") ||
                        Expect("*\\fldinst") ||	// skip field instructions
                        Expect("*\\ftnsep") || Expect("*\\ftnsepc") ||
                        Expect("*\\aftnsep") || Expect("*\\aftnsepc") ||
                        Expect("*\\mmathPr") || Expect("*\\pnseclvl") ||
                        Expect("*\\bkmkstart") || Expect("*\\bkmkend"))
                    {
                        // Ignores the rest of the group. Expect("header") does not match "headerl"
                        // because a lowercase letter follows, so the order of these alternatives
                        // does not matter.
                        skip = braces;
                        continue;
                    }

                    if (Expect("*\\themedata") || Expect("*\\latentstyles") || Expect("*\\datastore") || Expect("*\\colorschememapping"))
                    {
                        // Besides skipping the group, paragraph text is turned off.
                        skip = braces;
                        // disable paragraphs
                        styleparag = -1;
                        continue;
                    }

                    if (styleparag >= 0 && (Expect("ulc") || Expect("ulc")))	// underline color
                    {
                        // The underline color number is read and discarded.
                        ReadCurrentFontNumber();
                        continue;
                    }

                    if (Expect("langfe") || Expect("deflang") || Expect("lang"))
                    {
                        // The number is an LCID; 0 or a missing number leaves the culture as it
                        // is, and an id the runtime rejects falls back to the current UI culture.
                        var no = ReadCurrentFontNumber();

                        if (no > 0)
                        {
                            try
                            {
                                _culture = new CultureInfo(no, true);
                            }
                            catch
                            {
                                _culture = CultureInfo.CurrentUICulture;
                            }
                        }
                        continue;
                    }

                    if (Expect("pard"))
                    {
                        // discard prev carriage return, keep formatting
                        if (br)
                        {
                            sbText.Append(Environment.NewLine);
                        }

                        br = false;

                        // open new context
                        if ((styleparag >= 0) & paragraph)
                        {
                            if (styleparag < braces)
                                break;

                            br = true;
                        }

                        styleparag = braces;

                        paragraph = true;

                        // Records that a paragraph was seen; read by HasParagraphText and
                        // GetControl.
                        _generic = true;
                        continue;
                    }

                    if (Expect("plain"))
                    {
                        // \plain is consumed without resetting the format.
                        continue;
                    }

                    if (styleparag >= 0 && Expect("tab"))
                    {
                        // The tab goes straight into the text; any pending fragment was already
                        // flushed at the top of this pass.
                        sbText.Append('\t');
                        continue;
                    }

                    if (styleparag >= 0 && Expect("line"))
                    {
                        // Writes any break already pending and queues another, so "\line\line"
                        // followed by text yields two line breaks, while breaks with no text after
                        // them are lost.
                        if (br)
                        {
                            sbText.Append(Environment.NewLine);
                        }

                        br = true;
                        continue;
                    }

                    if (styleparag >= 0 && Expect("ql"))
                    {
                        Alignment = XLAlignHorz.Left;
                        continue;
                    }

                    if (styleparag >= 0 && Expect("qc"))
                    {
                        Alignment = XLAlignHorz.Center;
                        continue;
                    }

                    if (styleparag >= 0 && Expect("qr"))
                    {
                        Alignment = XLAlignHorz.Right;
                        continue;
                    }

                    if (styleparag >= 0 && Expect("qj"))
                    {
                        Alignment = XLAlignHorz.Justify;
                        continue;
                    }

                    if (styleparag >= 0 && Expect("par"))
                    {
                        // An unchanged format queues the break like \line. Otherwise the newline
                        // is sent through the fragment path, so the new format is recorded at the
                        // newline's offset.
                        if (br)
                        {
                            sbText.Append(Environment.NewLine);
                        }

                        paragraph = false;

                        if (prevFormat.Equals(newFormat))
                        {
                            br = true;
                            continue;
                        }

                        text = Environment.NewLine;
                        continue;
                    }

                    // change text appearance properties
                    if ((styleparag >= 0 || ss >= 0) && Expect("cf"))
                    {
                        // Out-of-range indexes are ignored, and an index whose RGB equals the
                        // current color changes nothing; alpha is not compared.
                        var no = ReadCurrentFontNumber();

                        if (no < 0 || no >= colorTable.Count)
                            continue;

                        var theColor = colorTable[no];

                        if (newFormat.Color.R == theColor.R &&
                            newFormat.Color.G == theColor.G &&
                            newFormat.Color.B == theColor.B)
                            continue;

                        newFormat.Color = theColor;

                        // Clearing the flag keeps this color on the first fragment.
                        if (bDefaultFormatting)
                        {
                            bDefaultFormatting = false;
                        }
                        continue;
                    }

                    if ((styleparag >= 0 || ss >= 0) && Expect("highlight"))
                    {
                        var no = ReadCurrentFontNumber();

                        if (no < 0 || no >= colorTable.Count)
                            continue;

                        // Mixes three parts of the text color with one part of the highlight
                        // color. Example: black text with yellow (255,255,0) gives (63,63,0).
                        var highlightColor = newFormat.Color;

                        var colorToBlend = colorTable[no];
                        var newColor =
                            DrawingColor.FromArgb(255,
                                (byte)((3 * highlightColor.R + colorToBlend.R) / 4),
                                (byte)((3 * highlightColor.G + colorToBlend.G) / 4),
                                (byte)((3 * highlightColor.B + colorToBlend.B) / 4));

                        if (newFormat.Color.R == newColor.R &&
                            newFormat.Color.G == newColor.G &&
                            newFormat.Color.B == newColor.B)
                            continue;

                        newFormat.Color = newColor;

                        if (bDefaultFormatting)
                        {
                            bDefaultFormatting = false;
                        }
                        continue;
                    }

                    if ((styleparag >= 0 || ss >= 0) && Expect("fs"))
                    {
                        // \fs is in half-points, so \fs21 gives 10.5; a missing number reads as -1
                        // and is ignored.
                        int no = ReadCurrentFontNumber();

                        if (no < 0 || newFormat.FontSize == no / 2.0f)
                            continue;

                        newFormat.FontSize = no / 2.0f;

                        bDefaultFormatting = false;
                        continue;
                    }

                    if ((styleparag >= 0 || ss >= 0) && Expect("f"))
                    {
                        // Numbers at or past fontCount are ignored; a number within range that has
                        // no entry falls back to "Arial|0". The entry's charset becomes the code
                        // page used for later \' escapes. A new name for a font number above 0, or
                        // a different charset above 1, keeps the change on the first fragment.
                        int no = ReadCurrentFontNumber();

                        if (no < 0 || no >= fontCount)
                            continue;

                        // resolve font name and charset
                        string fontEntry;
                        if (!fontTable.TryGetValue(no, out fontEntry))
                            fontEntry = "Arial|0";

                        var temp = fontEntry.Split('|');
                        this._packFamily = Convert.ToByte(temp[1]);

                        if (no > 0 && !newFormat.FontName.Equals(temp[0]))
                            bDefaultFormatting = false;

                        if (newFormat.Charset != this._packFamily && this._packFamily > 1)
                            bDefaultFormatting = false;

                        newFormat.FontName = temp[0];
                        newFormat.Charset = this._packFamily;
                        continue;
                    }

                    if ((styleparag >= 0 || ss >= 0) && Expect("b"))
                    {
                        // A missing number reads as -1, which counts as on, so "\b" sets bold and
                        // "\b0" clears it; Expect keeps "\bullet" from matching here.
                        var bold = ReadCurrentFontNumber() != 0;

                        if (newFormat.Bold == bold)
                            continue;

                        newFormat.Bold = bold;

                        bDefaultFormatting = false;
                        continue;
                    }

                    if ((styleparag >= 0 || ss >= 0) && Expect("i"))
                    {
                        var italic = ReadCurrentFontNumber() != 0;

                        if (newFormat.Italic == italic)
                            continue;

                        newFormat.Italic = italic;

                        bDefaultFormatting = false;
                        continue;
                    }

                    // 0 = none, 1 = super, 2 = sub
                    if ((styleparag >= 0 || ss >= 0) && Expect("sub"))
                    {
                        if (newFormat.Script == 2)
                            continue;

                        newFormat.Script = 2;

                        bDefaultFormatting = false;
                        continue;
                    }

                    if ((styleparag >= 0 || ss >= 0) && Expect("super"))
                    {
                        if (newFormat.Script == 1)
                            continue;

                        newFormat.Script = 1;

                        bDefaultFormatting = false;
                        continue;
                    }

                    if ((styleparag >= 0 || ss >= 0) && Expect("nosupersub"))
                    {
                        if (newFormat.Script == 0)
                            continue;

                        newFormat.Script = 0;

                        bDefaultFormatting = false;
                        continue;
                    }

                    if ((styleparag >= 0 || ss >= 0) && Expect("strike"))
                    {
                        var strike = ReadCurrentFontNumber() != 0;

                        if (newFormat.Strikeout == strike)
                            continue;

                        newFormat.Strikeout = strike;

                        bDefaultFormatting = false;
                        continue;
                    }

                    // style reference
                    if ((styleparag >= 0 || ss >= 0) && Expect("s"))
                    {
                        // Inside the stylesheet this stores the style being defined and starts
                        // defining "sN". Elsewhere the whole current format is replaced by a copy
                        // of the stored style, and unknown names change nothing.
                        var no = ReadCurrentFontNumber();

                        var sName = string.Format("s{0}", no);

                        if (ss >= 0)
                        {
                            if (styleName != string.Empty)
                                styles.Add(styleName, newFormat.Clone());

                            styleName = sName;
                            continue;
                        }

                        if (styles.ContainsKey(sName))
                            newFormat = styles[sName].Clone();
                        continue;
                    }

                    if ((styleparag >= 0 || ss >= 0) && Expect("*\\cs"))
                    {
                        // Character and table style definitions are skipped, with their number
                        // consumed.
                        skip = braces;
                        ReadCurrentFontNumber();
                        continue;
                    }

                    if ((styleparag >= 0 || ss >= 0) && Expect("*\\ts"))
                    {
                        skip = braces;
                        ReadCurrentFontNumber();
                        continue;
                    }

                    if (styleparag >= 0 && Expect("uc"))
                    {
                        // Storing N as a byte also clears the pending-fallback flag bit unless N
                        // is above 127.
                        _unicode = (byte)ReadCurrentFontNumber();
                        continue;
                    }

                    if ((styleparag >= 0 || ss >= 0) && Expect("ulnone"))
                    {
                        // Underline codes are 0 none, 1 single, 2 word, 3 double;
                        // RtfTextStyle.Equals compares them.
                        newFormat.Underline = 0;
                        continue;
                    }

                    if ((styleparag >= 0 || ss >= 0) && Expect("ulw"))
                    {
                        newFormat.Underline = 2;
                        continue;
                    }

                    if ((styleparag >= 0 || ss >= 0) && Expect("uldb"))
                    {
                        newFormat.Underline = 3;
                        continue;
                    }

                    if ((styleparag >= 0 || ss >= 0) && Expect("ul"))
                    {
                        newFormat.Underline = 1;
                        continue;
                    }

                    // arbitrary escaped char
                    if (Expect("u") || Expect("'"))
                    {
                        // Escapes in text: with text enabled, the cursor steps back here and once
                        // more before GetControl, landing on the backslash so GetControl decodes
                        // the escape as text.
                        if (styleparag < 0)
                            continue;

                        _pos--;
                    }
                    else
                    {
                        // simple flag, ignore
                        for (;;)
                        {
                            // Unknown words: the letters, digits and '-' of the word and its
                            // parameter are skipped. A delimiting space is left for the next pass,
                            // where the blank handling below drops it.
                            char ch = GetCurChar;

                            if (ch != '-' && !Char.IsLetterOrDigit(ch))
                                break;

                            GetNextChar();
                        }
                        continue;
                    }
                }

                if (styleparag >= 0)
                {
                    // Reading text: if c is the space that ends a control word, peeking one
                    // further and stepping back drops it. Otherwise stepping back puts c itself at
                    // the start of the text.
                    bool blank = false;

                    if (c == ' ' && control)
                    {
                        blank = true;
                        GetNextChar();
                    }

                    _pos--;

                    text = GetControl();
                    // Line breaks in RTF source are not text and are removed; character 16 is
                    // turned into a line break.
                    text = text.Replace(Environment.NewLine, "\n").Replace("\n", string.Empty).Replace("\r", string.Empty);
                    text = text.Replace(((char)16).ToString(), Environment.NewLine);

                    // A "*" followed directly by a backslash is left pending, but the flush does
                    // not append it because control is still set.
                    if (!blank && text.Equals("*") && GetCurChar == '\\')
                        continue;

                    if (string.IsNullOrEmpty(text))
                    {
                        // When nothing was read, a backslash or brace is left for the main loop;
                        // any other character is skipped so the loop always advances.
                        switch (GetCurChar)
                        {
                            case '\\':
                                continue;
                            case '{':
                                continue;
                            case '}':
                                continue;
                        }
                        _pos++;
                        continue;
                    }
                }

                // Reached after text was read or, with text disabled, for any plain character, so
                // the "*" rule applies only right after a control word.
                control = false;
            }
        }
        _plainText = sbText.ToString();
    }

    /// <summary>
    /// Reads one run of text from _pos up to an unescaped brace, a control word it cannot decode,
    /// or the end, decoding escapes through ParseControlChar as it goes. It stops by stepping back
    /// onto the delimiter, so the caller sees it next. A NUL character in the buffer ends the read
    /// with an empty result.
    /// </summary>
    string GetControl()
    {
        var bFirstSpaceRead = false;
        // Starts as a space so the first pass sees no preceding backslash.
        var c = ' ';

        var temp = new StringBuilder();

        while (this._pos < _sb.Length)
        {
            var c0 = c; // save previous iteration

            // get next char
            c = GetNextChar();

            if (c == 0)		// done
                return string.Empty;

            if (c == '?' && _unicode > 127)
            {
                _unicode &= 127;
                continue;
            }

            if (c == ' ')	// space sequences could appear in text portion
            {
                if (_unicode > 127)
                {
                    _unicode &= 127;

                    if (GetCurChar == '?')
                    {
                        GetNextChar();
                        continue;
                    }
                }

                // effects only at beginning of name
                if (!bFirstSpaceRead && temp.Length == 0)
                {
                    bFirstSpaceRead = _unicode < 128;
                    continue;
                }
            }

            if ((c == '\\') && ParseControlChar(GetNextChar(), temp))
            {
                // Set to '?' after a decode so the next pass does not treat the following
                // character as coming after a backslash.
                c = '?';
            }
            else if (!_generic && (c0 == '\\') && (c == 'u') && ParseControlChar(c, temp))
            {
                c = '?';
            }
            else
            {
                // "\{" and "\}" are escaped braces and stay as text; any other undecoded backslash
                // ends the run with the cursor back on it.
                if (c0 != '\\' && c == '\\')
                {
                    var cur = GetCurChar;
                    if (cur == '{' || cur == '}' || cur == '\\')
                    {
                        // handle text portion escape sequences
                        c = GetNextChar();
                    }
                    else
                    {
                        _pos--;
                        break;
                    }
                }
                else if (c == '{' || c == '}')
                {
                    _pos--;
                    break;
                }

                // A ';' before a brace, or before a backslash while _generic is false, ends the
                // run with the cursor on the ';', so the font table loop can see it as the end of
                // an entry.
                if (c == ';')
                {
                    var index = GetCurChar;

                    if (index == '{' || index == '}')
                    {
                        _pos--;
                        break;
                    }
                    else if (index == '\\' && !_generic)
                    {
                        _pos--;
                        break;
                    }
                }

                // stream into temp
                temp.Append(c);
            }
        }

        if (bFirstSpaceRead)
        {
            temp.Insert(0, " ");
        }

        return temp.ToString();
    }

    char GetCurChar
    {
        // Yields character 0 outside the buffer, which callers treat as end of input.
        get { return this._pos >= 0 && this._pos < _sb.Length ? _sb[this._pos] : (char)0; }
    }

    char GetNextChar()
    {
        // Same bounds test as GetCurChar, but consumes the character.
        return this._pos >= 0 && this._pos < _sb.Length ? _sb[this._pos++] : (char)0;
    }

    /// <summary>
    /// Reads a signed decimal at the cursor, or returns -1 without moving it; a literal "-1" reads
    /// the same as a missing number.
    /// </summary>
    int ReadCurrentFontNumber()
    {
        int n;
        return this.ReadBaseNumber(0, out n) ? n : -1;
    }

    /// <summary>
    /// Base 0 reads a signed decimal and stops before the first other character, or before a '-'
    /// that follows digits. Base N above 0 takes exactly N characters and parses them as hex. On
    /// failure the cursor returns to its start and value is -1. Example: at "e9 text" with base 2,
    /// value is 233; at "12-3" with base 0, value is 12 and the cursor rests on '-'.
    /// </summary>
    bool ReadBaseNumber(int @base, out int value)
    {
        value = -1;
        var pos = _pos;
        var psb = new StringBuilder();

        while (this._pos < _sb.Length)
        {
            var c = GetNextChar();

            // acceptable values: numbers or negative (escaped chars like \u-3084?)
            if (c != '-' && !Char.IsDigit(c))
            {
                // In hex mode letters are collected like digits; whether they are valid hex is
                // left to TryParse.
                if (@base > 0 && psb.Length < @base)
                {
                    psb.Append(c);

                    if (@base == psb.Length)
                        break;
                }
                else
                {
                    // The decimal ends at the first non-digit, which is put back; if no digit was
                    // read, the call fails.
                    if (psb.Length > 0)
                    {
                        this._pos--;
                        break;
                    }

                    // none hit
                    this._pos = pos;
                    return false;
                }
            }
            else
            {
                if (c == '-' && psb.Length > 0)
                {
                    this._pos--;
                    break;
                }

                psb.Append(c);

                if (@base > 0 && @base == psb.Length)
                    break;
            }
        }

        var parsed = @base > 0
            ? int.TryParse(psb.ToString(), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value)
            : int.TryParse(psb.ToString(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value);

        if (!parsed)
        {
            value = -1;
            this._pos = pos;
            return false;
        }

        return true;
    }

    /// <summary>
    /// Consumes s if the buffer continues with it, otherwise leaves the cursor where it was. When s
    /// contains a letter, a match followed by a lowercase letter is rejected, so "b" does not match
    /// "bullet" while "b0" and "b\i" still match.
    /// </summary>
    bool Expect(string s)
    {
        var pos = this._pos;
        var letter = false;

        for (var i = 0; i < s.Length; i++)
        {
            var c = GetNextChar();

            if (c != s[i])
            {
                this._pos = pos;
                return false;
            }

            if (Char.IsLetter(c))
                letter = true;
        }

        if (letter)
        {
            var c = GetCurChar;

            if (Char.IsLetter(c) && Char.IsLower(c))
            {
                this._pos = pos;
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Decodes the escape whose first character after the backslash is c, appends the result and
    /// returns true; otherwise it steps the cursor back one and returns false. The typographic
    /// words become the characters 0x91 to 0x97, the same values EncodeChar turns back into those
    /// words.
    /// </summary>
    bool ParseControlChar(char c, StringBuilder plainTextStr)
    {
        if (c == '\\')
        {
            plainTextStr.Append(c);
            return true;
        }

        if (c == 't' && Expect("ab")) { plainTextStr.Append('\t'); return true; }

        if (c == 'e' && Expect("mdash")) { plainTextStr.Append((char)0x97); return true; }
        if (c == 'e' && Expect("ndash")) { plainTextStr.Append((char)0x96); return true; }
        if (c == 'b' && Expect("ullet")) { plainTextStr.Append((char)0x95); return true; }
        if (c == 'l' && Expect("quote")) { plainTextStr.Append((char)0x91); return true; }
        if (c == 'r' && Expect("quote")) { plainTextStr.Append((char)0x92); return true; }

        if (c == '\'')
        {
            // Consecutive "\'hh" bytes are collected so that multi-byte code page sequences decode
            // together. Example: "\'e9" under charset 0 gives the character 0xE9.
            var charList = new List<byte>();

            do
            {
                if (!ReadBaseNumber(2, out var n))
                    return false;

                charList.Add((byte)n);

            } while (Expect(@"\'"));

            if (_unicode > 127)
            {
                _unicode &= 127;
                return true;
            }

            // Decodes with _packFamily, the charset of the last \f selected.
            var encoding = GetCodePageEncoding(this._packFamily);
            if (encoding == Encoding.ASCII)
            {
                foreach (var chr in charList)
                {
                    plainTextStr.Append((char)chr);
                }
            }
            else
            {
                var chars = encoding.GetChars(charList.ToArray());
                plainTextStr.Append(chars);
            }

            return true;
        }

        if (c == 'u')
        {
            if (!ReadBaseNumber(0, out var n))
            {
                // Moves back onto the 'u' so the caller can treat it as plain input.
                this._pos--;
                return false;
            }

            plainTextStr.Append((char)n);

            _unicode |= 128;

            return true;
        }

        this._pos--;
        return false;
    }
    #endregion

    #region writing RTF
    /// <summary>
    /// Builds a complete RTF document from _plainText and _formatInfo. For each offset, in the
    /// map's enumeration order, it writes only the control words for properties that differ from
    /// the previous run and inserts them into a copy of the text. pos0 shifts later offsets by the
    /// length inserted so far. It records which stretches are still plain text so ParseIgnoring
    /// escapes only those, then prepends the paragraph header, the color table and the font table.
    /// </summary>
    void ToRTF()
    {
        // empty
        if (_formatInfo.Count == 0 || string.IsNullOrEmpty(_plainText))
        {
            _sb = null;
            return;
        }

        // Works in place on a copy of the plain text.
        _sb = new StringBuilder(_plainText);

        var colors = new List<DrawingColor>();
        var fonts = new List<string>();

        // default font
        var font = _book.defaultFontValue;

        // The default font's color and name take index 0 in both tables, and colors and fonts that
        // follow are numbered by first use.
        colors.Add(font.Color);
        fonts.Add(font.FontName);

        // lastFN starts at -1 so the first run always names its font; color 0 and the default
        // font's bold, italic, strike, script and size count as already written.
        var lastFN = -1;
        var lastCL = 0;
        byte lastUnderline = 0;

        var lastBold = font.Bold;
        var lastItalic = font.Italic;
        var lastStrike = font.Strikeout;
        var lastScript = (byte)font.Script;

        var lastSize = font.FontSize;

        var pos0 = 0;

        var posLast = 0;
        // Maps the start of each plain-text stretch in _sb to its length.
        var dict = new Dictionary<int, int>();

        // each text fragment has continous format properties
        foreach (var key in _formatInfo.Keys)
        {
            var sb = new StringBuilder();
            var no = _formatInfo[key];

            // An index outside the book's font table falls back to font 0.
            if (no >= 32767)
                no = 0;

            if (no < 0 || no >= _book.fontTable.Count)
                no = 0;
            var fontCacheData = _book.fontTable[no];

            if (lastBold != fontCacheData.Bold)
            {
                sb.AppendFormat(@"\b{0}", fontCacheData.Bold ? "" : "0");
                lastBold = fontCacheData.Bold;
            }

            if (lastItalic != fontCacheData.Italic)
            {
                sb.AppendFormat(@"\i{0}", fontCacheData.Italic ? "" : "0");
                lastItalic = fontCacheData.Italic;
            }

            if (lastStrike != fontCacheData.Strikeout)
            {
                sb.AppendFormat(@"\strike{0}", fontCacheData.Strikeout ? "" : "0");
                lastStrike = fontCacheData.Strikeout;
            }

            if (lastScript != (byte)fontCacheData.Script)
            {
                switch (fontCacheData.Script)
                {
                    case XLFontScript.Subscript: sb.Append(@"\sub"); break;
                    case XLFontScript.Superscript: sb.Append(@"\super"); break;
                    case XLFontScript.None:
                    default: sb.Append(@"\nosupersub"); break;
                }

                lastScript = (byte)fontCacheData.Script;
            }

            if (lastUnderline != (byte)fontCacheData.Underline)
            {
                switch (fontCacheData.Underline)
                {
                    case XLUnderlineStyle.None: sb.Append(@"\ulnone"); break;
                    case XLUnderlineStyle.Single:
                    default: sb.Append(@"\ul"); break;
                    case XLUnderlineStyle.Double: sb.Append(@"\uldb"); break;
                }

                lastUnderline = (byte)fontCacheData.Underline;
            }

            var newColor = fontCacheData.Color;

            no = colors.IndexOf(newColor);
            if (no == -1)
            {
                no = colors.Count;
                colors.Add(newColor);
            }

            if (no != lastCL)
            {
                sb.AppendFormat(@"\cf{0}", no.ToString());
                lastCL = no;
            }

            if (lastSize != fontCacheData.FontSize)
            {
                // \fs takes half-points, so 10.5 points is written as \fs21.
                sb.AppendFormat(@"\fs{0}", (int)Math.Round(fontCacheData.FontSize * 2));
                lastSize = fontCacheData.FontSize;
            }

            no = fonts.IndexOf(fontCacheData.FontName);
            if (no == -1)
            {
                no = fonts.Count;
                fonts.Add(fontCacheData.FontName);
            }

            if (no != lastFN)
            {
                sb.AppendFormat(@"\f{0}", no.ToString());
                lastFN = no;
            }

            // A space ends the control words so the text that follows is not read as part of the
            // last word.
            if (sb.Length > 0)
                sb.Append(' ');

            // Example: "Hello World" with runs at 0 and 6, where the second only adds bold. "\f0 "
            // goes in at 0 and pos0 becomes 4. Then "\b " goes in at 6+4=10, giving "\f0 Hello \b
            // World" with pos0 at 7.
            _sb.Insert(key + pos0, sb.ToString());

            // The stretch from the end of the previous insertion to this one is plain text; in the
            // example the entries are (0,0) and (4,6).
            if (sb.Length > 0 && !dict.ContainsKey(posLast))
            {
                dict.Add(posLast, (key + pos0) - posLast);
            }

            pos0 += sb.Length;
            posLast = key + pos0;
        }

        // The final stretch runs to the end; the example adds (13,5) for "World".
        dict.Add(posLast, _sb.Length - posLast);

        ParseIgnoring(dict);

        // value must begin with space or with backslash, should ensure parser syntax
        if (_sb[0] != '\\')
            _sb.Insert(0, " ");

        if (font.Italic) _sb.Insert(0, @"\i");
        if (font.Bold) _sb.Insert(0, @"\b");

        // The default size is again in half-points; bold and italic were prepended just before, so
        // they follow this in the output.
        _sb.Insert(0, string.Format(@"\cf0\fs{0}", (int)Math.Round(font.FontSize * 2)));

        // Because each piece is inserted at the front, the finished buffer reads
        // "{\rtf1{\fonttbl{\f0\fnil Name;}…}{\colortbl \red…\green…\blue…;…}\pard\plain\cf0\fs20
        // text\par}" for a 10-point default font, the header the Rtf setter looks for.
        _sb.Insert(0, @"\pard\plain").Append("\\par");

        _sb.Insert(0, "}");

        // Runs backwards because each entry is inserted at the front, which leaves the table in
        // list order.
        for (var i = colors.Count; i > 0; i--)
        {
            var col = colors[i - 1];
            _sb.Insert(0, String.Format("\\red{0}\\green{1}\\blue{2};", col.R, col.G, col.B));
        }

        // colortbl
        _sb.Insert(0, @"{\colortbl ");
        _sb.Insert(0, "}");

        for (var i = fonts.Count; i > 0; i--)
        {
            _sb.Insert(0, "}");
            // Font names go through EncodePlainText so braces and backslashes in them are escaped.
            _sb.Insert(0, String.Format("\\f{0}\\fnil {1};", i - 1, EncodePlainText(fonts[i - 1])));
            _sb.Insert(0, "{");
        }

        _sb.Insert(0, "{\\fonttbl");

        _sb.Insert(0, "\\rtf1");
        _sb.Insert(0, '{' ).Append('}');
    }

    /// <summary>
    /// Returns the escape for c without its leading backslash, or an empty string to keep c as it
    /// is; needEndSpace marks control words that need a delimiter. Characters 128 to 255 become
    /// "'hh" in the current charset's code page. Characters above 255 become "u&lt;code&gt; ?",
    /// e.g. 0x20AC gives "u8364 ?", which the parser reads back while dropping the " ?".
    /// </summary>
    string EncodeChar(char c, out bool needEndSpace)
    {
        needEndSpace = false;

        switch (c)
        {
            case '\\':
            case '{':
            // Returned as the character itself, so the caller's backslash makes "\{", "\}" or
            // "\\".
            case '}': return new string(c, 1);

            case '\t': needEndSpace = true; return "tab";
            // '\n' becomes \par; a '\r' gets no escape and is left in place.
            case '\n': needEndSpace = true; return "par";

            case '\x91': needEndSpace = true; return "lquote";
            case '\x92': needEndSpace = true; return "rquote";

            case '\x95': needEndSpace = true; return "bullet";
            case '\x96': needEndSpace = true; return "endash";
            case '\x97': needEndSpace = true; return "emdash";
        }

        if (c > 127)
        {
            if (c <= 255)
            {
                var encoding = GetCodePageEncoding(this._packFamily);

                // With no known code page, the character code itself is written as the byte.
                if (encoding == Encoding.ASCII)
                {
                    return String.Format("\'{0}", ((byte)c).ToString("x2"));
                }

                // Only the first byte produced is written.
                byte[] bytes = encoding.GetBytes(new char[] { c });
                if (bytes.Length > 0)
                {
                    return String.Format("\'{0}", bytes[0].ToString("x2"));
                }
            }
            // BMP hit
            else
            {
                return string.Format("u{0} ?", (ushort)c);
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Escapes a whole string through EncodeChar and adds a delimiting space after control words;
    /// the space this can leave at the end is trimmed.
    /// </summary>
    string EncodePlainText(string text)
    {
        var sb = new StringBuilder();

        // special and unicode characters
        for (int i = 0; i < text.Length; i++)
        {
            var needEndSpace = false;

            char c = text[i];
            string item = EncodeChar(c, out needEndSpace);

            if (item.Length > 0)
            {
                sb.Append('\\').Append(item);

                if (needEndSpace)
                {
                    sb.Append(' ');
                }
            }
            else
            {
                sb.Append(c);
            }
        }

        return sb.ToString().TrimEnd();
    }

    /// <summary>
    /// Escapes special characters in place inside each plain-text stretch listed in dict. Every
    /// replacement lengthens the buffer, so pos0 adds the growth to later positions, which relies
    /// on the stretches being visited in ascending order. Example: a '{' becomes "\{", adding 1 to
    /// every later position.
    /// </summary>
    void ParseIgnoring(Dictionary<int, int> dict)
    {
        var pos0 = 0;

        foreach (var key in dict.Keys)
        {
            for (int j = 0; j < dict[key]; j++)
            {
                var posAct = key + pos0 + j;

                string item;
                bool needEndSpace;

                // j counts original characters, while posAct includes growth from earlier
                // replacements in the same stretch.
                item = EncodeChar(this._sb[posAct], out needEndSpace);

                if (item.Length > 0)
                {
                    if (needEndSpace)
                    {
                        // No delimiter is added before a backslash, which already ends the word,
                        // or at the end of the buffer.
                        if (posAct < _sb.Length - 1)
                        {
                            if (_sb[posAct + 1] != '\\')
                            {
                                item += " ";
                            }
                        }
                    }

                    // The original character's slot becomes the backslash, and the escape text
                    // goes after it.
                    _sb[posAct] = '\\';
                    _sb.Insert(posAct + 1, item);

                    pos0 += item.Length;
                }
            }
        }
    }
    #endregion

    #region inner type RtfTextStyle
    /// <summary>
    /// Mutable snapshot of the character properties the parser tracks; the parser copies it with
    /// Clone at group boundaries, so changing one copy leaves the others as they were.
    /// </summary>
    class RtfTextStyle
    {
        string _fontName;
        float _size;
        DrawingColor _color;
        bool _bold, _italic;
        byte _script;
        bool _strikeout;
        byte _underline;
        /// <summary>
        /// Charset taken from the font table, compared by Equals.
        /// </summary>
        byte _packFamily;

        public string FontName
        {
            get { return _fontName; }
            set { _fontName = value; }
        }
        public float FontSize
        {
            get { return _size; }
            set { _size = value; }
        }
        public DrawingColor Color
        {
            get { return _color; }
            set { _color = value; }
        }
        public bool Bold
        {
            get { return _bold; }
            set { _bold = value; }
        }
        public bool Italic
        {
            get { return _italic; }
            set { _italic = value; }
        }
        public byte Script
        {
            get { return _script; }
            set { _script = value; }
        }
        public bool Strikeout
        {
            get { return _strikeout; }
            set { _strikeout = value; }
        }
        public byte Underline
        {
            get { return _underline; }
            set { _underline = value; }
        }
        public byte Charset
        {
            get { return _packFamily; }
            set { _packFamily = value; }
        }

        public RtfTextStyle()
        {
            FontName = "Arial";
            FontSize = 10;
            Color = XLStyle.ToSystemColor(DrawingColor.Black);
            Bold = false;
            Italic = false;
            Script = 0;
            Strikeout = false;
            Underline = 0;
            Charset = 0;
        }

        /// <summary>
        /// Copies an XLFont; Charset stays 0 from the default constructor.
        /// </summary>
        public RtfTextStyle(XLFont font) : this()
        {
            FontName = font.FontName;
            FontSize = font.FontSize;
            Bold = font.Bold;
            Italic = font.Italic;
            Script = (byte)font.Script;
            Strikeout = font.Strikeout;
            Underline = (byte)font.Underline;
            if (font.Underline == XLUnderlineStyle.Single && Underline == 0)
                Underline = 1;
            Color = font.Color;
        }

        /// <summary>
        /// Keeps the reference-based hash; this class compares instances only through Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Accepts another style or an XLFont, which is converted first with Charset 0. Every
        /// property must match. Colors match when their RGB channels are equal, or when
        /// XLStyle.IndexFromColor gives the same value for both, so alpha is ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            var format = obj as RtfTextStyle;

            if (format == null)
            {
                if (obj is XLFont font) format = new RtfTextStyle(font);
            }

            if (format == null)
                return false;

            if (format.FontName.Equals(FontName) &&
                format.FontSize == FontSize &&
                format.Bold == Bold &&
                format.Italic == Italic &&
                format.Strikeout == Strikeout &&
                format.Script == Script &&
                format.Underline == Underline &&
                format.Charset == Charset)
            {
                if (format.Color.R == Color.R &&
                    format.Color.G == Color.G &&
                    format.Color.B == Color.B)
                    return true;

                if (XLStyle.IndexFromColor(format.Color) == XLStyle.IndexFromColor(Color))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// A shallow copy is enough because every field is a value type or an immutable string.
        /// </summary>
        public RtfTextStyle Clone()
        {
            return (RtfTextStyle)this.MemberwiseClone();
        }
    }
    #endregion
}

/*
 * Measures strings against the font's metrics and runs the shaping pipeline that turns a string
 * into an ordered array of glyph records. Shaping stores direction and format in fields, then
 * RecalculateGlyphs converts the text to code points and fills a set of parallel per-code-point
 * arrays. Those arrays are instance fields reused between calls and grown by EnsureBuffers. The
 * stages run in a fixed order: bidi classes and levels, removal of explicit embedding codes (which
 * can shorten codePointLength), break opportunities, categories, grapheme and word flags, widths,
 * scripts, brackets, joining, shaping and positioning. The final glyph chain is then written back
 * into glyphInfos and codePointBuffer.
 */
using C1.Util;

namespace C1.Util
{
    public partial class FontSubSet
    {
        /// <summary>
        /// Counts the UTF-16 units the font can show. A surrogate pair adds 2 when GetMetrics
        /// returns non-empty metrics for it. Whitespace adds 1 even if the font lacks it, and any
        /// other unit adds 1 when IsCharSupported accepts it. Example: "a" plus one emoji pair plus
        /// a space, all found, gives 1 + 2 + 1 = 4.
        /// </summary>
        public int GetCountMetrics(string text)
        {
            int num = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (CodeRange.IsSurrogatePair(text, i))
                {
                    if (!GetMetrics(text[i], text[i + 1]).IsEmpty)
                    {
                        num += 2;
                    }
                    // Skips the low surrogate so it is not tested again as a lone unit.
                    i++;
                }
                else if (char.IsWhiteSpace(text, i) || IsCharSupported(text[i]))
                {
                    num++;
                }
            }
            return num;
        }

        /// <summary>
        /// Returns false at the first non-control unit the font does not support. Control units
        /// such as tab or newline are never checked, and an empty string gives true. Surrogate
        /// halves are tested one unit at a time.
        /// </summary>
        public bool IsSupportAllSymbols(string text)
        {
            for (int i = 0; i < text.Length; i++)
            {
                if (!char.IsControl(text[i]) && !IsCharSupported(text[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reverse cmap lookup. It scans every key of the chosen map and returns the first whose
        /// glyph equals glyphIndex, so each call costs time linear in the map size. When the font
        /// can't be both embedded and subset, or no map exists, the glyph index itself is returned
        /// as the character.
        /// </summary>
        public char GetCharForGlyph(int glyphIndex)
        {
            if (CanEmbed && CanSubset)
            {
                System.Collections.Generic.Dictionary<ushort, ushort> dictionary = null;
                // The BMP map is used unless the font is font-specific and has its own glyph map.
                // The font-specific map is the fallback when bmpCmap is null.
                if ((!IsFontSpecific || fontSpecificGlyphMap == null) && bmpCmap != null)
                {
                    dictionary = bmpCmap;
                }
                else if (fontSpecificGlyphMap != null)
                {
                    dictionary = fontSpecificGlyphMap;
                }
                if (dictionary != null)
                {
                    foreach (ushort key in dictionary.Keys)
                    {
                        if (dictionary[key] == glyphIndex)
                        {
                            return (char)key;
                        }
                    }
                    // With a map present, a glyph that no key maps to yields '\0' rather than the
                    // index.
                    return '\0';
                }
            }
            return (char)glyphIndex;
        }

        /// <summary>
        /// Same measurement with the per-character width array discarded.
        /// </summary>
        public int MeasureText(string text, bool vertical, out int width, out int height, int defaultWidth = 1000)
        {
            int[] charWidths;
            return MeasureText(text, vertical, out width, out height, out charWidths, defaultWidth);
        }

        /// <summary>
        /// Measures text in font units. width is the widest line, height is the total of all line
        /// heights, and charWidths holds one advance per UTF-16 index, with 0 at line breaks and at
        /// low surrogates. The return value counts breaks, tabs and spaces, plus characters whose
        /// metrics were found. Characters without metrics are measured at defaultWidth but not
        /// counted.
        /// </summary>
        public int MeasureText(string text, bool vertical, out int width, out int height, out int[] charWidths, int defaultWidth = 1000)
        {
            int num = 0;
            int num2 = 0;
            charWidths = new int[text.Length];
            int num3 = 0;
            width = 0;
            int num4;
            int num5 = 0;
            // Chooses the line height and inter-line gap. Example: Height 1000, InternalLeading
            // 200, XHeight 100 and ExternalLeading 0 give a line height of 800 and a gap of 160,
            // so two lines measure 800 + 960 = 1760. Otherwise the line height is ExternalLeading
            // + Height with no gap.
            if (ExternalLeading == 0 && InternalLeading > XHeight)
            {
                num4 = Height - InternalLeading;
                num5 = num4 / 5;
            }
            else
            {
                num4 = ExternalLeading + Height;
            }
            height = num4;
            // The space advance is also the tab unit. A font without a space glyph uses half of
            // defaultWidth, 500 by default.
            GlyphMetrics metrics = GetMetrics(' ', vertical);
            int num6 = (metrics.IsEmpty ? (defaultWidth / 2) : metrics.Width);
            for (int i = 0; i < text.Length; i++)
            {
                int num7 = text[i];
                // A CR or LF closes the line. The finished line's width is kept in num3 and the
                // column resets for tab stops.
                if (num7 == 10 || num7 == 13)
                {
                    height += num5 + num4;
                    num3 = System.Math.Max(width, num3);
                    width = 0;
                    charWidths[i] = width;
                    // CR followed by LF is consumed as one break, so CRLF adds one line height,
                    // not two. The LF's charWidths slot stays 0.
                    if (num7 == 13 && i + 1 < text.Length && text[i + 1] == '\n')
                    {
                        i++;
                    }
                    num2 = 0;
                    num++;
                    continue;
                }
                switch (num7)
                {
                    case 9:
                        {
                            // Tabs advance to the next multiple of 8 columns. Example: at column 3
                            // the tab covers 5 columns, which is 2500 units with a 500-unit space.
                            int num11 = 8 - num2 % 8;
                            width += (charWidths[i] = num11 * num6);
                            num2 += num11;
                            num++;
                            break;
                        }
                    // Space and no-break space (160) both take the space advance.
                    case 32:
                    case 160:
                        width += (charWidths[i] = num6);
                        num2++;
                        num++;
                        break;
                    default:
                        {
                            int num10;
                            // A surrogate pair is measured as one glyph. Its width is stored at
                            // the high-surrogate index, it adds one column, and when found it adds
                            // 1 to the count (GetCountMetrics adds 2).
                            if (CodeRange.IsSurrogatePair(text, i))
                            {
                                metrics = GetMetrics((char)num7, text[i + 1]);
                                i++;
                                num10 = defaultWidth;
                                if (!metrics.IsEmpty)
                                {
                                    num10 = metrics.Width;
                                    num++;
                                }
                            }
                            else
                            {
                                metrics = GetMetrics((char)num7, vertical);
                                num10 = defaultWidth;
                                if (!metrics.IsEmpty)
                                {
                                    num10 = metrics.Width;
                                    num++;
                                }
                            }
                            width += (charWidths[i] = num10);
                            num2++;
                            break;
                        }
                }
            }
            // The last line has no trailing break, so it must be compared with the widest earlier
            // line here.
            width = System.Math.Max(width, num3);
            return num;
        }

        /// <summary>
        /// After RecalculateGlyphs this holds the number of glyphs in the final chain, which can
        /// differ from the number of code points in the input.
        /// </summary>
        public int CodePointCount
        {
            get
            {
                return codePointLength;
            }
        }

        /// <summary>
        /// The buffer is sized by RoundUpCapacity, so only the first CodePointCount entries are
        /// meaningful.
        /// </summary>
        public int[] CodePoints
        {
            get
            {
                return codePointBuffer;
            }
        }

        public int UnitsPerEm
        {
            get
            {
                return emSize;
            }
        }

        /// <summary>
        /// Glyph records in chain order, as written back at the end of RecalculateGlyphs. Entries
        /// past CodePointCount are null.
        /// </summary>
        public GlyphInfo[] ClusterMap
        {
            get
            {
                return glyphInfos;
            }
        }

        /// <summary>
        /// Stores the layout settings read by RecalculateGlyphs and its stages. Calling
        /// RecalculateGlyphs directly reuses whatever settings an earlier Shaping call left.
        /// </summary>
        public void Shaping(string text, bool vertical, bool rightToLeft, TextFormat format)
        {
            isVertical = vertical;
            textFormat = format;
            isRightToLeft = rightToLeft;
            RecalculateGlyphs(text);
        }

        public void RecalculateGlyphs(string text)
        {
            // Fresh bidi run state for each pass. levelStack is the explicit-level stack used by
            // ComputeEmbeddingLevels.
            runCount = 0;
            levelStack = new short[127];
            isolatingRuns = new System.Collections.Generic.List<ClassDefinition>();
            bidiRuns = new BidiRun[RunCapacity];
            // Clears results from a previous, possibly longer, text. formatPerCodePoint and
            // glyphInfos are allocated together in EnsureBuffers, so both have the same length.
            if (glyphInfos != null)
            {
                int num = glyphInfos.Length;
                System.Array.Clear(formatPerCodePoint, 0, num);
                System.Array.Clear(glyphInfos, 0, num);
            }
            // CountCodePoints returns 0 for null, empty or ill-formed UTF-16. Such text stops
            // here, with glyphInfos already cleared and the old buffers kept.
            codePointLength = CountCodePoints(text);
            if (codePointLength == 0)
            {
                return;
            }
            // Buffers only grow, so the array lengths may exceed codePointLength in every later
            // stage.
            EnsureBuffers();
            WriteCodePoints(text, codePointBuffer, 0);
            for (int i = 0; i < codePointLength; i++)
            {
                formatPerCodePoint[i] = textFormat;
            }
            // Every code point gets the same TextFormat before the stages run.
            ComputeBidiClasses();
            ResolveParagraphLevels();
            // RemoveExplicitFormatting, called from ResolveParagraphLevels, can remove every code
            // point, for example in text made only of embedding controls. Later stages read index
            // 0 and must be skipped in that case.
            if (codePointLength == 0)
            {
                return;
            }
            // Break bits are computed on the compacted sequence, so indices from here on refer to
            // the text without explicit embedding codes.
            ApplyBreakOpportunities();
            ComputeGeneralCategories();
            ComputeCodePointFlags();
            // Must run after ComputeCodePointFlags, because it reads and updates the width bits
            // that GetBaseFlags set.
            ResolveAmbiguousEastAsianWidths(codePointFlags, codePointLength);
            ComputeLineBreakPositions();
            ComputeSoftHyphenPositions();
            SetScriptCodes(scriptCodes, codePointLength);
            ResolveScriptTags();
            ComputeBidiBrackets();
            ComputeJoiningProperties();
            ShapeGlyphs();
            PositionGlyphs();
            // Walks the glyph chain from glyphInfos[0] through NextGlyph. It resets each glyph and
            // gathers, in chain order, the code point at its CodePointIndex. Glyphs whose index
            // falls outside the buffer add no code point.
            System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
            System.Collections.Generic.List<GlyphInfo> list2 = new System.Collections.Generic.List<GlyphInfo>();
            for (GlyphInfo glyphInfo = glyphInfos[0]; glyphInfo != null; glyphInfo = glyphInfo.NextGlyph)
            {
                glyphInfo.Reset();
                list2.Add(glyphInfo);
                int codePointIndex = glyphInfo.CodePointIndex;
                if (codePointIndex >= 0 && codePointIndex < codePointBuffer.Length)
                {
                    list.Add(codePointBuffer[codePointIndex]);
                }
            }
            // From here codePointLength counts glyphs. The chain must not be longer than
            // glyphInfos, or Array.Copy throws.
            codePointLength = list2.Count;
            System.Array.Clear(glyphInfos, 0, glyphInfos.Length);
            System.Array.Copy(list2.ToArray(), glyphInfos, codePointLength);
            System.Array.Clear(codePointBuffer, 0, codePointBuffer.Length);
            System.Array.Copy(list.ToArray(), codePointBuffer, list.Count);
        }

        /// <summary>
        /// Counts Unicode scalar values in a UTF-16 string and returns 0 for any ill-formed input.
        /// Example: "a", U+D83D U+DE00, "b" gives 3. A lone U+DC00, or a high surrogate at the end
        /// or before a non-low unit, gives 0.
        /// </summary>
        internal static int CountCodePoints(string str)
        {
            int num = 0;
            if (str != null)
            {
                num = str.Length;
            }
            if (num == 0)
            {
                return 0;
            }
            int num2 = 0;
            for (int i = 0; i < num; i++)
            {
                char c = str[i];
                // Units below the surrogate block are single code points. Units above U+DFFF are
                // handled in the last branch.
                if (c < '\ud800')
                {
                    num2++;
                }
                else if (c <= '\udbff')
                {
                    i++;
                    // A high surrogate must be followed by a low surrogate. The pair counts as one
                    // code point.
                    if (i < num && str[i] >= '\udc00' && str[i] <= '\udfff')
                    {
                        num2++;
                        continue;
                    }
                    return 0;
                }
                else
                {
                    // A low surrogate with no preceding high surrogate invalidates the whole
                    // string.
                    if (c <= '\udfff')
                    {
                        return 0;
                    }
                    num2++;
                }
            }
            return num2;
        }

        /// <summary>
        /// Writes one int per code point, starting at startIndex. A high surrogate reads str[i + 1]
        /// unchecked, so input must already have passed CountCodePoints. arr must hold startIndex
        /// plus that count.
        /// </summary>
        internal static void WriteCodePoints(string str, int[] arr, int startIndex)
        {
            int length = str.Length;
            for (int i = 0; i < length; i++)
            {
                char c = str[i];
                if (c < '\ud800' || c > '\udbff')
                {
                    arr[startIndex] = c;
                }
                else
                {
                    // 56613888 equals (0xD800 << 10) + 0xDC00 - 0x10000, so this combines a pair
                    // in one step. Example: D83D and DE00 give 56685568 + 56832 - 56613888 =
                    // 128512 = U+1F600.
                    arr[startIndex] = (c << 10) + str[i + 1] - 56613888;
                    i++;
                }
                startIndex++;
            }
        }

        /// <summary>
        /// Accepts three ranges: 6155..6157 (U+180B..U+180D), 65024..65039 (U+FE00..U+FE0F) and
        /// 917760..917999 (U+E0100..U+E01EF).
        /// </summary>
        internal static bool IsVariationSelector(int codePoint)
        {
            if (codePoint >= 65024)
            {
                if (codePoint >= 917760)
                {
                    return codePoint <= 917999;
                }
                return codePoint <= 65039;
            }
            if (codePoint < 6155)
            {
                return false;
            }
            return codePoint <= 6157;
        }

        /// <summary>
        /// All per-code-point arrays are reallocated together, so they always share one capacity.
        /// Regrowing discards their contents, and an existing buffer that is large enough is kept
        /// as is.
        /// </summary>
        private void EnsureBuffers()
        {
            int[] array = codePointBuffer;
            int num = codePointLength;
            if (array == null || array.Length < num)
            {
                num = RoundUpCapacity(num);
                codePointBuffer = new int[num];
                formatPerCodePoint = new TextFormat[num];
                bidiClasses = new BidiClass[num];
                bidiLevels = new byte[num];
                // Break bitsets use one uint per 32 code points.
                int num2 = GetBitWordCount(num);
                hardBreakBits = new uint[num2];
                softBreakBits = new uint[num2];
                generalCategories = new GeneralCategory[num];
                codePointFlags = new CodePointFlags[num];
                glyphLevels = new byte[num];
                scriptCodes = new ScriptCode[num];
                scriptExtensions = new ScriptExtension[num];
                scriptTags = new ScriptTag[num];
                glyphInfos = new GlyphInfo[num];
            }
        }

        /// <summary>
        /// Sizes below 32 become 32, sizes from 32 up to 16383 round up to the next power of two,
        /// and larger sizes are returned unchanged. Examples: 5 gives 32, 33 gives 64, 64 gives 64,
        /// 20000 gives 20000.
        /// </summary>
        internal static int RoundUpCapacity(int size)
        {
            if (size < 32)
            {
                size = 32;
            }
            else if (size < 16384)
            {
                // Decrementing first keeps exact powers of two unchanged. Smearing the high bit
                // through shifts up to 8 covers every value below 16384.
                size--;
                size |= size >> 1;
                size |= size >> 2;
                size |= size >> 4;
                size |= size >> 8;
                size++;
            }
            return size;
        }

        /// <summary>
        /// Ceiling of size / 32. Examples: 32 gives 1, 33 gives 2, and 0 or less gives 0.
        /// </summary>
        internal static int GetBitWordCount(int size)
        {
            if (size <= 0)
            {
                return 0;
            }
            return ((size - 1) >> 5) + 1;
        }

        /// <summary>
        /// Fills one general category per code point over the compacted length.
        /// </summary>
        private void ComputeGeneralCategories()
        {
            int num = codePointLength;
            int[] codePoints = codePointBuffer;
            GeneralCategory[] categories = generalCategories;
            for (int i = 0; i < num; i++)
            {
                categories[i] = CharacterProperties.GetGeneralCategory(codePoints[i]);
            }
        }

        /// <summary>
        /// Builds the flags for each code point. Every code point starts with GraphemeStart and
        /// WordStart from GetBaseFlags, and this method clears WordStart where the word-break rules
        /// forbid a break before it. GraphemeStart is cleared where the code point joins the
        /// preceding cluster. In vertical text, each cluster start also gets a sideways flag.
        /// codePoints[0] is read unconditionally, so the caller must ensure at least one code
        /// point.
        /// </summary>
        private void ComputeCodePointFlags()
        {
            CodePointFlags[] flags = codePointFlags;
            int[] codePoints = codePointBuffer;
            TextFormat[] formats = formatPerCodePoint;
            int count = codePointLength;
            int cp = codePoints[0];
            int regionalCount = 0;
            ByteCode grapheme = CharacterProperties.GetGraphemeBreakClass(cp);
            ByteCodeExtended word = CharacterProperties.GetWordBreakClass(cp);
            ByteCodeExtended prevWord = ByteCodeExtended.Other;
            bool vertical = isVertical;
            bool afterEmojiBase = false;
            CodePointFlags cpFlags = GetBaseFlags(cp);
            CharacterProperties.IsObjectReplacement(cp);
            // Vertical layout: a font flagged GdiVerticalFont takes sideways flags from each code
            // point's vertical orientation. Any other font marks every cluster Sideways.
            if (vertical)
            {
                if (formats[0].Font.GdiVerticalFont)
                {
                    cpFlags |= GetSidewaysFlags(cp);
                }
                else
                {
                    cpFlags |= CodePointFlags.Sideways;
                }
            }
            flags[0] = cpFlags;
            for (int i = 1; i < count; i++)
            {
                cp = codePoints[i];
                ByteCode prevGrapheme = grapheme;
                grapheme = CharacterProperties.GetGraphemeBreakClass(cp);
                ByteCodeExtended prevPrevWord = prevWord;
                prevWord = word;
                word = CharacterProperties.GetWordBreakClass(cp);
                // Looks past Extend, Format and ZWJ code points to the next significant word
                // class, which the mid-letter and mid-number rules need. At the end of the text it
                // stays Other.
                ByteCodeExtended nextWord = ByteCodeExtended.Other;
                for (int j = i + 1; j < count; j++)
                {
                    nextWord = CharacterProperties.GetWordBreakClass(codePoints[j]);
                    if (!IsWordBreakExtend(nextWord))
                    {
                        break;
                    }
                }
                cpFlags = GetBaseFlags(cp);
                // Counts consecutive regional indicators before i. An odd count means i completes
                // a pair. Example: three indicators join at index 1 (count 1) and break at index 2
                // (count 2).
                if (prevGrapheme == ByteCode.RegionalIndicator)
                {
                    regionalCount++;
                }
                else
                {
                    regionalCount = 0;
                }

                // CR followed by LF never starts a word. Any pair involving a newline, CR or LF
                // otherwise keeps the break.
                if (prevWord == ByteCodeExtended.CR && word == ByteCodeExtended.LF)
                {
                    cpFlags &= ~CodePointFlags.WordStart;
                }
                else if (!IsWordBreakIgnored(prevWord) && !IsWordBreakIgnored(word))
                {
                    if (prevWord == ByteCodeExtended.ZWJ && (word == ByteCodeExtended.GlueAfterZwj || word == ByteCodeExtended.EBaseGAZ))
                    {
                        cpFlags &= ~CodePointFlags.WordStart;
                    }
                    else if (IsWordBreakExtend(word))
                    {
                        cpFlags &= ~CodePointFlags.WordStart;
                        word = prevWord;
                        prevWord = prevPrevWord;
                    }
                    else if (IsWordBreakLetter(prevWord) && (IsWordBreakLetter(word) || word == ByteCodeExtended.Numeric || ((word == ByteCodeExtended.MidLetter || IsWordBreakNumber(word)) && IsWordBreakLetter(nextWord))))
                    {
                        // Letter followed by letter or digit, or by a mid-letter or number
                        // separator that has a letter after it. Example: in "can't", the
                        // apostrophe sees "n" before and "t" after, so no break.
                        cpFlags &= ~CodePointFlags.WordStart;
                    }
                    else if (IsWordBreakLetter(prevPrevWord) && (prevWord == ByteCodeExtended.MidLetter || IsWordBreakNumber(prevWord)) && IsWordBreakLetter(word))
                    {
                        // The second half of the separator rule: in "can't", "t" follows the
                        // apostrophe that follows "n", so no break.
                        cpFlags &= ~CodePointFlags.WordStart;
                    }
                    else if (prevWord == ByteCodeExtended.HebrewLetter && (word == ByteCodeExtended.SingleQuote || (word == ByteCodeExtended.DoubleQuote && nextWord == ByteCodeExtended.HebrewLetter)))
                    {
                        cpFlags &= ~CodePointFlags.WordStart;
                    }
                    else if (prevPrevWord == ByteCodeExtended.HebrewLetter && prevWord == ByteCodeExtended.DoubleQuote && word == ByteCodeExtended.HebrewLetter)
                    {
                        cpFlags &= ~CodePointFlags.WordStart;
                    }
                    else if (prevWord == ByteCodeExtended.Numeric && (word == ByteCodeExtended.Numeric || IsWordBreakLetter(word) || ((word == ByteCodeExtended.MidNum || IsWordBreakNumber(word)) && nextWord == ByteCodeExtended.Numeric)))
                    {
                        // The numeric rules mirror the letter rules. Example: "3.14" stays one
                        // word when "." has MidNum or MidNumLet class.
                        cpFlags &= ~CodePointFlags.WordStart;
                    }
                    else if (prevPrevWord == ByteCodeExtended.Numeric && (prevWord == ByteCodeExtended.MidNum || IsWordBreakNumber(prevWord)) && word == ByteCodeExtended.Numeric)
                    {
                        cpFlags &= ~CodePointFlags.WordStart;
                    }
                    else if (prevWord == ByteCodeExtended.Katakana && word == ByteCodeExtended.Katakana)
                    {
                        cpFlags &= ~CodePointFlags.WordStart;
                    }
                    else if (word == ByteCodeExtended.ExtendNumLet && (IsWordBreakLetter(prevWord) || prevWord == ByteCodeExtended.Numeric || prevWord == ByteCodeExtended.Katakana || prevWord == ByteCodeExtended.ExtendNumLet))
                    {
                        cpFlags &= ~CodePointFlags.WordStart;
                    }
                    else if (prevWord == ByteCodeExtended.ExtendNumLet && (IsWordBreakLetter(word) || word == ByteCodeExtended.Numeric || word == ByteCodeExtended.Katakana))
                    {
                        cpFlags &= ~CodePointFlags.WordStart;
                    }
                    else if (word == ByteCodeExtended.EModifier && (prevWord == ByteCodeExtended.EBase || prevWord == ByteCodeExtended.EBaseGAZ))
                    {
                        cpFlags &= ~CodePointFlags.WordStart;
                    }
                    else if ((regionalCount & 1) != 0 && word == ByteCodeExtended.RegionalIndicator)
                    {
                        cpFlags &= ~CodePointFlags.WordStart;
                    }
                }

                // afterEmojiBase stays set across Extend code points. An emoji modifier that
                // follows a base plus extenders still joins the cluster.
                if (prevGrapheme == ByteCode.EBase || prevGrapheme == ByteCode.EBaseGAZ)
                {
                    afterEmojiBase = true;
                }
                else if (prevGrapheme != ByteCode.Extend)
                {
                    afterEmojiBase = false;
                }

                bool joinGrapheme;
                // Grapheme joining: CR joins LF, and nothing joins across a control, CR or LF.
                // Otherwise Hangul L, V and T sequences, extenders, ZWJ, spacing marks, emoji
                // modifiers, ZWJ glue and regional-indicator pairs attach to the previous code
                // point. A Prepend code point attaches to the next one.
                if (prevGrapheme == ByteCode.CR && grapheme == ByteCode.LF)
                {
                    joinGrapheme = true;
                }
                else if (prevGrapheme == ByteCode.CR || prevGrapheme == ByteCode.LF || prevGrapheme == ByteCode.Control
                    || grapheme == ByteCode.CR || grapheme == ByteCode.LF || grapheme == ByteCode.Control)
                {
                    joinGrapheme = false;
                }
                else
                {
                    joinGrapheme = (prevGrapheme == ByteCode.L && (grapheme == ByteCode.L || grapheme == ByteCode.V || grapheme == ByteCode.LV || grapheme == ByteCode.LVT))
                        || ((prevGrapheme == ByteCode.LV || prevGrapheme == ByteCode.V) && (grapheme == ByteCode.V || grapheme == ByteCode.T))
                        || ((prevGrapheme == ByteCode.LVT || prevGrapheme == ByteCode.T) && grapheme == ByteCode.T)
                        || grapheme == ByteCode.Extend
                        || grapheme == ByteCode.ZWJ
                        || grapheme == ByteCode.SpacingMark
                        || prevGrapheme == ByteCode.Prepend
                        || (afterEmojiBase && grapheme == ByteCode.EModifier)
                        || (prevGrapheme == ByteCode.ZWJ && (grapheme == ByteCode.GlueAfterZwj || grapheme == ByteCode.EBaseGAZ))
                        || ((regionalCount & 1) != 0 && grapheme == ByteCode.RegionalIndicator);
                }

                if (joinGrapheme)
                {
                    cpFlags &= ~CodePointFlags.GraphemeStart;
                    // A joined code point copies only the SidewaysIfNotTransformed bit from its
                    // predecessor. The orientation test runs only at cluster starts.
                    if (vertical)
                    {
                        cpFlags |= flags[i - 1] & CodePointFlags.SidewaysIfNotTransformed;
                    }
                }
                else if (vertical)
                {
                    if (formats[i].Font.GdiVerticalFont)
                    {
                        cpFlags |= GetSidewaysFlags(cp);
                    }
                    else
                    {
                        cpFlags |= CodePointFlags.Sideways;
                    }
                }
                flags[i] = cpFlags;
            }
        }

        private static bool IsWordBreakIgnored(ByteCodeExtended value)
        {
            return value == ByteCodeExtended.Newline || value == ByteCodeExtended.CR || value == ByteCodeExtended.LF;
        }

        private static bool IsWordBreakExtend(ByteCodeExtended value)
        {
            return value == ByteCodeExtended.Extend || value == ByteCodeExtended.Format || value == ByteCodeExtended.ZWJ;
        }

        private static bool IsWordBreakLetter(ByteCodeExtended value)
        {
            return value == ByteCodeExtended.ALetter || value == ByteCodeExtended.HebrewLetter;
        }

        /// <summary>
        /// MidNumLet and SingleQuote work as separators inside both letter runs and number runs.
        /// </summary>
        private static bool IsWordBreakNumber(ByteCodeExtended value)
        {
            return value == ByteCodeExtended.MidNumLet || value == ByteCodeExtended.SingleQuote;
        }

        /// <summary>
        /// Sets the starting flags, which ComputeCodePointFlags later narrows. The East Asian width
        /// stage maps to a width bit: Stage3 gives NeutralWidth, Stage1 and Stage5 give Wide,
        /// Stage2 and Stage4 give Narrow. Any other stage sets no width bit.
        /// </summary>
        private static CodePointFlags GetBaseFlags(int cp)
        {
            CodePointFlags codePointFlags = CodePointFlags.GraphemeStart | CodePointFlags.WordStart;
            switch (CharacterProperties.GetEastAsianWidth(cp))
            {
                case ByteStage.Stage3:
                    codePointFlags |= CodePointFlags.NeutralWidth;
                    break;
                case ByteStage.Stage1:
                case ByteStage.Stage5:
                    codePointFlags |= CodePointFlags.Wide;
                    break;
                case ByteStage.Stage2:
                case ByteStage.Stage4:
                    codePointFlags |= CodePointFlags.Narrow;
                    break;
            }
            if (CharacterProperties.IsWhiteSpace(cp))
            {
                codePointFlags |= CodePointFlags.Whitespace;
            }
            if (CharacterProperties.IsTab(cp))
            {
                codePointFlags |= CodePointFlags.Tabulation;
            }
            if (CharacterProperties.IsSoftHyphen(cp))
            {
                codePointFlags |= CodePointFlags.SoftHyphen;
            }
            return codePointFlags;
        }

        /// <summary>
        /// Orientation R forces Sideways and Tr gives SidewaysIfNotTransformed. Every other
        /// orientation adds nothing.
        /// </summary>
        private static CodePointFlags GetSidewaysFlags(int cp)
        {
            VerticalOrientation verticalOrientation = CharacterProperties.GetVerticalOrientation(cp);
            if (verticalOrientation == VerticalOrientation.R)
            {
                return CodePointFlags.Sideways;
            }
            if (verticalOrientation == VerticalOrientation.Tr)
            {
                return CodePointFlags.SidewaysIfNotTransformed;
            }
            return CodePointFlags.None;
        }

        /// <summary>
        /// Gives code points with no width bits (masked value None) a width from their neighbours,
        /// updating in place left to right. It looks back past Wide entries. Text that begins with
        /// Wide entries only gives Wide, and the first non-Wide entry gives its own value. When
        /// that value is NeutralWidth, or i is 0, it looks forward past None and Wide entries for
        /// the first other value, and stays NeutralWidth at the end of the text.
        /// </summary>
        protected virtual void ResolveAmbiguousEastAsianWidths(CodePointFlags[] cpFlags, int length)
        {
            for (int i = 0; i < length; i++)
            {
                CodePointFlags codePointFlags = cpFlags[i] & CodePointFlags.NeutralWidth;
                if (codePointFlags == CodePointFlags.None)
                {
                    // Example: [Narrow, Wide, None] resolves index 2 to Narrow, and [Wide, None]
                    // resolves index 1 to Wide. A None found looking back adds nothing.
                    int num = i - 1;
                    codePointFlags = CodePointFlags.NeutralWidth;
                    while (num >= 0)
                    {
                        codePointFlags = cpFlags[num] & CodePointFlags.NeutralWidth;
                        if (codePointFlags != CodePointFlags.Wide)
                        {
                            break;
                        }
                        num--;
                    }
                    if (codePointFlags == CodePointFlags.NeutralWidth)
                    {
                        num = i + 1;
                        while (num < length)
                        {
                            CodePointFlags codePointFlags2 = cpFlags[num] & CodePointFlags.NeutralWidth;
                            switch (codePointFlags2)
                            {
                                case CodePointFlags.None:
                                    num++;
                                    continue;
                                case CodePointFlags.Wide:
                                    num++;
                                    continue;
                            }
                            codePointFlags = codePointFlags2;
                            break;
                        }
                    }
                    // Earlier entries are already resolved when later code points look back at
                    // them.
                    cpFlags[i] |= codePointFlags;
                }
            }
        }

        /// <summary>
        /// Fills one bidi class per code point before any level resolution.
        /// </summary>
        private void ComputeBidiClasses()
        {
            BidiClass[] classes = bidiClasses;
            int[] codePoints = codePointBuffer;
            int count = codePointLength;
            for (int i = 0; i < count; i++)
            {
                classes[i] = CharacterProperties.GetBidiClass(codePoints[i]);
            }
        }

        /// <summary>
        /// Splits the text at paragraph separators (class B) and resolves each paragraph alone. A
        /// separator takes the base level: 0, or 1 for right-to-left. The text after the last
        /// separator is handled by the call after the loop and is empty when the text ends in B.
        /// </summary>
        private void ResolveParagraphLevels()
        {
            BidiClass[] array = bidiClasses;
            int num = 0;
            int num2 = 0;
            byte b = (byte)(isRightToLeft ? 1 : 0);
            while (num < codePointLength)
            {
                if (array[num] == BidiClass.B)
                {
                    if (TryResolveRunDirection(num2, num))
                    {
                        ComputeEmbeddingLevels(num2, num);
                    }
                    bidiLevels[num] = b;
                    num2 = num + 1;
                }
                num++;
            }
            if (TryResolveRunDirection(num2, num))
            {
                ComputeEmbeddingLevels(num2, num);
            }
            // Runs while the explicit codes still carry their classes, then compacts every
            // parallel array.
            RemoveExplicitFormatting();
        }

        /// <summary>
        /// Fast path for a paragraph with nothing that needs the embedding stack. In left-to-right
        /// text with none of AL, FSI, LRI, R, RLE, RLI or RLO, every code point except BN, LRE, LRO
        /// and PDF becomes L at level 0. The right-to-left case uses a mirrored list and level 1.
        /// The skipped codes keep their class, so RemoveExplicitFormatting still drops them.
        /// </summary>
        private bool TryResolveRunDirection(int paraStart, int paraEnd)
        {
            BidiClass[] array = bidiClasses;
            byte[] array2 = bidiLevels;
            BidiClass bidiClass;
            int i;
            if (!isRightToLeft)
            {
                for (i = paraStart; i < paraEnd; i++)
                {
                    bidiClass = array[i];
                    switch (bidiClass)
                    {
                        case BidiClass.AL:
                        case BidiClass.FSI:
                        case BidiClass.LRI:
                        case BidiClass.R:
                        case BidiClass.RLE:
                        case BidiClass.RLI:
                        case BidiClass.RLO:
                            return true;
                    }
                }
                // European and Arabic numbers are also forced to L here, because only the listed
                // classes require full resolution.
                for (int j = paraStart; j < paraEnd; j++)
                {
                    bidiClass = array[j];
                    switch (bidiClass)
                    {
                        case BidiClass.BN:
                        case BidiClass.LRE:
                        case BidiClass.LRO:
                        case BidiClass.PDF:
                            continue;
                    }
                    array[j] = BidiClass.L;
                    array2[j] = 0;
                }
            }
            else
            {
                for (i = paraStart; i < paraEnd; i++)
                {
                    switch (array[i])
                    {
                        case BidiClass.AN:
                        case BidiClass.EN:
                        case BidiClass.FSI:
                        case BidiClass.L:
                        case BidiClass.LRE:
                        case BidiClass.LRI:
                        case BidiClass.LRO:
                        case BidiClass.RLI:
                            return true;
                    }
                }
                // Here numbers never reach this loop, because EN and AN both trigger full
                // resolution.
                for (int k = paraStart; k < paraEnd; k++)
                {
                    bidiClass = array[k];
                    switch (bidiClass)
                    {
                        case BidiClass.BN:
                        case BidiClass.PDF:
                        case BidiClass.RLE:
                        case BidiClass.RLO:
                            continue;
                    }
                    array[k] = BidiClass.R;
                    array2[k] = 1;
                }
            }
            return false;
        }

        /// <summary>
        /// Explicit embedding resolution with a stack. Each entry holds a level in LevelMask plus
        /// override and isolate flags, and stack[0] is the base level. Embedding codes push a new
        /// level, and isolates record the outer level on the initiator before pushing. PDI and PDF
        /// pop, and other code points take the top level, with an override replacing their class
        /// with L or R. Pushes past MaxExplicitLevel become overflow counters instead.
        /// </summary>
        private void ComputeEmbeddingLevels(int paraStart, int paraEnd)
        {
            BidiClass[] array = bidiClasses;
            byte[] array2 = bidiLevels;
            short[] array3 = levelStack;
            int overflowIsolates = 0;
            int overflowEmbeddings = 0;
            int validIsolates = 0;
            int depth = 1;
            array3[0] = (short)(isRightToLeft ? 1 : 0);
            for (int i = paraStart; i < paraEnd; i++)
            {
                BidiClass bidiClass = array[i];
                switch (bidiClass)
                {
                    case BidiClass.RLE:
                        {
                            if (overflowIsolates != 0)
                            {
                                continue;
                            }
                            // Ignored inside an overflowed isolate. Otherwise the next odd level
                            // is pushed: 0 gives 1, 1 gives 3, 2 gives 3.
                            int level = array3[depth - 1] & LevelMask;
                            level = ((level + 1) & 0xFE) + 1;
                            if (level <= MaxExplicitLevel && overflowEmbeddings == 0)
                            {
                                array3[depth] = (short)level;
                                depth++;
                            }
                            else
                            {
                                overflowEmbeddings++;
                            }
                            continue;
                        }
                    case BidiClass.LRE:
                        {
                            if (overflowIsolates != 0)
                            {
                                continue;
                            }
                            int level = array3[depth - 1] & LevelMask;
                            // The next even level above the current one: 0 gives 2, 1 gives 2, 2
                            // gives 4.
                            level = (level & 0xFE) + 2;
                            if (level <= MaxExplicitLevel && overflowEmbeddings == 0)
                            {
                                array3[depth] = (short)level;
                                depth++;
                            }
                            else
                            {
                                overflowEmbeddings++;
                            }
                            continue;
                        }
                    case BidiClass.RLO:
                        {
                            if (overflowIsolates != 0)
                            {
                                continue;
                            }
                            int level = array3[depth - 1] & LevelMask;
                            level = ((level + 1) & 0xFE) + 1;
                            if (level <= MaxExplicitLevel && overflowEmbeddings == 0)
                            {
                                // The override flag is stored with the level, so the code points
                                // under it are retyped as R in the default branch.
                                array3[depth] = (short)(level | RightToLeftOverrideFlag);
                                depth++;
                            }
                            else
                            {
                                overflowEmbeddings++;
                            }
                            continue;
                        }
                    case BidiClass.LRO:
                        {
                            if (overflowIsolates != 0)
                            {
                                continue;
                            }
                            int level = array3[depth - 1] & LevelMask;
                            level = (level & 0xFE) + 2;
                            if (level <= MaxExplicitLevel && overflowEmbeddings == 0)
                            {
                                array3[depth] = (short)(level | LeftToRightOverrideFlag);
                                depth++;
                            }
                            else
                            {
                                overflowEmbeddings++;
                            }
                            continue;
                        }
                    case BidiClass.RLI:
                        {
                            // The initiator takes the outer level and the outer override class.
                            // The pushed entry is flagged as an isolate so PDI can find it.
                            int level = array3[depth - 1];
                            switch (level & OverrideMask)
                            {
                                case LeftToRightOverrideFlag:
                                    array[i] = BidiClass.L;
                                    break;
                                case RightToLeftOverrideFlag:
                                    array[i] = BidiClass.R;
                                    break;
                            }
                            level &= LevelMask;
                            array2[i] = (byte)level;
                            level = ((level + 1) & 0xFE) + 1;
                            if (level <= MaxExplicitLevel && overflowIsolates == 0 && overflowEmbeddings == 0)
                            {
                                validIsolates++;
                                array3[depth] = (short)(level | IsolateFlag);
                                depth++;
                            }
                            else
                            {
                                overflowIsolates++;
                            }
                            continue;
                        }
                    case BidiClass.LRI:
                        {
                            int level = array3[depth - 1];
                            switch (level & OverrideMask)
                            {
                                case LeftToRightOverrideFlag:
                                    array[i] = BidiClass.L;
                                    break;
                                case RightToLeftOverrideFlag:
                                    array[i] = BidiClass.R;
                                    break;
                            }
                            level &= LevelMask;
                            array2[i] = (byte)level;
                            level = (level & 0xFE) + 2;
                            if (level <= MaxExplicitLevel && overflowIsolates == 0 && overflowEmbeddings == 0)
                            {
                                validIsolates++;
                                array3[depth] = (short)(level | IsolateFlag);
                                depth++;
                            }
                            else
                            {
                                overflowIsolates++;
                            }
                            continue;
                        }
                    case BidiClass.FSI:
                        {
                            int level = array3[depth - 1];
                            switch (level & OverrideMask)
                            {
                                case LeftToRightOverrideFlag:
                                    array[i] = BidiClass.L;
                                    break;
                                case RightToLeftOverrideFlag:
                                    array[i] = BidiClass.R;
                                    break;
                            }
                            level &= LevelMask;
                            array2[i] = (byte)level;
                            // FSI picks its direction from the first strong class after it, up to
                            // the end of the paragraph: odd if right-to-left, otherwise even.
                            level = (FirstStrongIsRtl(i + 1, paraEnd) ? (((level + 1) & 0xFE) + 1) : ((level & 0xFE) + 2));
                            if (level <= MaxExplicitLevel && overflowIsolates == 0 && overflowEmbeddings == 0)
                            {
                                validIsolates++;
                                array3[depth] = (short)(level | IsolateFlag);
                                depth++;
                            }
                            else
                            {
                                overflowIsolates++;
                            }
                            continue;
                        }
                    case BidiClass.PDI:
                        {
                            // A PDI first cancels an overflowed isolate. Otherwise it closes the
                            // innermost valid isolate, popping every embedding opened inside it,
                            // and clears overflowed embeddings. An unmatched PDI pops nothing.
                            if (overflowIsolates > 0)
                            {
                                overflowIsolates--;
                            }
                            else if (validIsolates > 0)
                            {
                                overflowEmbeddings = 0;
                                // Pre-decrements until the popped entry carries IsolateFlag.
                                // validIsolates > 0 guarantees such an entry exists above the
                                // base.
                                while ((array3[--depth] & IsolateFlag) == 0)
                                {
                                }
                                validIsolates--;
                            }
                            // After popping, the PDI takes the outer level and override class,
                            // matching its initiator.
                            int entry = array3[depth - 1];
                            array2[i] = (byte)(entry & LevelMask);
                            switch (entry & OverrideMask)
                            {
                                case LeftToRightOverrideFlag:
                                    array[i] = BidiClass.L;
                                    break;
                                case RightToLeftOverrideFlag:
                                    array[i] = BidiClass.R;
                                    break;
                            }
                            continue;
                        }
                    case BidiClass.PDF:
                        if (overflowIsolates != 0)
                        {
                            continue;
                        }
                        // PDF is ignored inside an overflowed isolate and first cancels overflowed
                        // embeddings. It never pops an isolate entry or the base entry.
                        if (overflowEmbeddings > 0)
                        {
                            overflowEmbeddings--;
                        }
                        else if (depth >= 2 && (array3[depth - 1] & IsolateFlag) == 0)
                        {
                            depth--;
                        }
                        continue;
                    // BN keeps no level here. RemoveExplicitFormatting drops it.
                    case BidiClass.BN:
                        continue;
                    default:
                        {
                            int entry = array3[depth - 1];
                            array2[i] = (byte)(entry & LevelMask);
                            switch (entry & OverrideMask)
                            {
                                case LeftToRightOverrideFlag:
                                    array[i] = BidiClass.L;
                                    break;
                                case RightToLeftOverrideFlag:
                                    array[i] = BidiClass.R;
                                    break;
                            }
                            continue;
                        }
                }
            }
        }

        /// <summary>
        /// Scans forward from just after an FSI and returns true when the first strong class is AL,
        /// R or RLO. L, LRO, or a PDI at depth 0 (the end of the FSI's scope) give false. Nested
        /// isolates are skipped by counting initiators against PDIs, and reaching upperIndex gives
        /// false.
        /// </summary>
        private bool FirstStrongIsRtl(int lowerIndex, int upperIndex)
        {
            BidiClass[] array = bidiClasses;
            int num = 0;
            while (lowerIndex < upperIndex)
            {
                BidiClass bidiClass = array[lowerIndex];
                // At depth 0 weak and neutral classes, including LRE and RLE, are passed over.
                if (num == 0)
                {
                    switch (bidiClass)
                    {
                        case BidiClass.LRE:
                        case BidiClass.NSM:
                        case BidiClass.ON:
                        case BidiClass.PDF:
                        case BidiClass.RLE:
                            break;
                        case BidiClass.L:
                        case BidiClass.LRO:
                        case BidiClass.PDI:
                            return false;
                        case BidiClass.AL:
                        case BidiClass.R:
                        case BidiClass.RLO:
                            return true;
                        case BidiClass.FSI:
                        case BidiClass.LRI:
                        case BidiClass.RLI:
                            num++;
                            break;
                    }
                }
                else if (bidiClass == BidiClass.PDI)
                {
                    num--;
                }
                else if (bidiClass == BidiClass.FSI || bidiClass == BidiClass.LRI || bidiClass == BidiClass.RLI)
                {
                    num++;
                }
                lowerIndex++;
            }
            return false;
        }

        /// <summary>
        /// Compacts the four bidi arrays in place, keeping order and dropping BN, PDF, LRE, LRO,
        /// RLE and RLO entries. Example: a, RLE, b, PDF becomes a, b with length 2. Indices from
        /// then on no longer match positions in the input string.
        /// </summary>
        private void RemoveExplicitFormatting()
        {
            BidiClass[] classes = bidiClasses;
            byte[] levels = bidiLevels;
            int[] codePoints = codePointBuffer;
            TextFormat[] formats = formatPerCodePoint;
            int count = codePointLength;
            int num = 0;
            int num2 = 0;
            while (num < count)
            {
                switch (classes[num])
                {
                    case BidiClass.BN:
                    case BidiClass.PDF:
                    case BidiClass.LRE:
                    case BidiClass.LRO:
                    case BidiClass.RLE:
                    case BidiClass.RLO:
                        num++;
                        break;
                    default:
                        // Copies only after the first removal, since before it each entry is
                        // already in place.
                        if (num != num2)
                        {
                            codePoints[num2] = codePoints[num];
                            formats[num2] = formats[num];
                            classes[num2] = classes[num];
                            levels[num2] = levels[num];
                        }
                        num++;
                        num2++;
                        break;
                }
            }
            codePointLength = num2;
        }

        /// <summary>
        /// Fills hardBreakBits for each paragraph, excluding the separator itself. Each segment
        /// gets one MarkBreakOpportunities call from its start. Further calls start from each later
        /// position whose bit is still clear after the earlier calls.
        /// </summary>
        private void ApplyBreakOpportunities()
        {
            BidiClass[] classes = bidiClasses;
            uint[] breakBits = hardBreakBits;
            BitOps.ClearWords(breakBits, codePointLength);
            int i = 0;
            int num = 0;
            for (; i < codePointLength; i++)
            {
                if (classes[i] == BidiClass.B)
                {
                    // Consecutive separators leave an empty segment, which is skipped.
                    if (num < i)
                    {
                        MarkBreakOpportunities(num, i);
                        for (int j = num + 1; j < i; j++)
                        {
                            if (!BitOps.GetBit(breakBits, j))
                            {
                                MarkBreakOpportunities(j, i);
                            }
                        }
                    }
                    num = i + 1;
                }
            }
            // Handles the text after the last separator, or the whole text when there is none.
            if (num < i)
            {
                MarkBreakOpportunities(num, i);
                for (int k = num + 1; k < i; k++)
                {
                    if (!BitOps.GetBit(breakBits, k))
                    {
                        MarkBreakOpportunities(k, i);
                    }
                }
            }
        }
    }
}

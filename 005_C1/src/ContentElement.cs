/*
 * Turns a text string into a row of text runs and lays them out in wrapped lines. SplitIntoRuns
 * cuts the text after each break opportunity that FindBreakChar finds and adds one SizedContent
 * child per piece, marking which pieces follow a break. Reset then places the visible children
 * line by line: left to right when IsDirty is false and right to left otherwise. When a child
 * overflows, Reset backtracks to the last break opportunity, and in the right-to-left case it
 * merges neighbouring runs of the same style into one MergedRun. Finally it sizes the element and
 * aligns the lines horizontally, by baseline and vertically.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using C1.Util;

// 行内容的封装类。
internal abstract class ContentElement : ContainerElement
{
    /// <summary>
    /// 表示不受限制的宽度。
    /// </summary>
    internal const int UnlimitedWidth = 1000000;

    /// <summary>
    /// Set by ShouldWrapBeforeRight or ShouldWrapBeforeLeft only when a wrap comes from width
    /// overflow, not from a floating child; Reset clears it before each child and reads it to
    /// decide whether to backtrack.
    /// </summary>
    bool _needStartFromNewRow;
    /// <summary>
    /// Carries the break state from piece to piece in SplitIntoRuns: the value passed to AddRun
    /// tells whether the piece before it ended at a break.
    /// </summary>
    bool _endsWithBreak;
    TripleMode _breakMode;
    /// <summary>
    /// Starts at -1 so that the first measured child width replaces it through Math.Max.
    /// </summary>
    float _maxContentWidth = -1f;

    /// <summary>
    /// 构造行对象。
    /// </summary>
    /// <param name="style">样式对象。</param>
    /// <param name="text">包含文本的字符串。</param>
    protected ContentElement(TextStyle style, string text) : base(style)
    {
        // The split runs during construction, before BreakMode can be assigned, so it uses the
        // default BreakMode.
        SplitIntoRuns(text, style);
    }

    /// <summary>
    /// 构造行对象。
    /// </summary>
    /// <param name="style">样式对象。</param>
    protected ContentElement(TextStyle style) : this(style, null)
    {
    }

    /// <summary>
    /// 获取或设置折行模式。
    /// </summary>
    internal TripleMode BreakMode
    {
        get { return _breakMode; }
        set { _breakMode = value; }
    }

    /// <summary>
    /// 获取或设置最后一个子对象是否以折行结束。
    /// </summary>
    public bool EndsWithBreak
    {
        // This is the same flag SplitIntoRuns carries, so setting it marks the first piece of the
        // next split as following a break.
        get { return _endsWithBreak; }
        set { _endsWithBreak = value; }
    }

    /// <summary>
    /// 获取或设置子对象的最大宽度。
    /// </summary>
    internal float MaxContentWidth
    {
        get { return _maxContentWidth; }
        set
        {
            if (_maxContentWidth != value)
            {
                _maxContentWidth = value;
            }
        }
    }

    /// <summary>
    /// 将文本按折行字符拆分为子对象。
    /// </summary>
    /// <param name="text">包含文本的字符串。</param>
    /// <param name="style">样式对象。</param>
    public void SplitIntoRuns(string text, TextStyle style)
    {
        // Null or empty text adds no children and leaves the break state as it was.
        if (text == null || text.Length == 0) return;
        // Kinsoku rules apply when there is no Parent style or when Parent has WordWrap on.
        bool applyKinsoku = Parent == null || Parent.WordWrap;
        int start = 0;
        while (true)
        {
            // The returned index is the last character of the current piece, so each piece keeps
            // its break character at its end. For "ab cd", where only the space qualifies, index 2
            // gives the piece "ab " and a next start of 3.
            int index = FindBreakChar(text, start, applyKinsoku, BreakMode);
            if (index < 0)
            {
                // Text that ends exactly on a break character leaves the flag true, so the first
                // piece of the next SplitIntoRuns call is marked as following a break.
                if (start >= text.Length) break;
                // The final piece gets the current flag, and the flag is then cleared.
                AddRun(style, text.Substring(start), _endsWithBreak);
                _endsWithBreak = false;
                return;
            }

            // If the break index falls on a high surrogate, the run takes two characters past the
            // break index, clipped to the text end, so a pair is not split. For example, start 0,
            // index 0 and length 3 give a two-character run, and the next search starts at 2.
            if (Char.IsHighSurrogate(text[index]))
            {
                int length = Math.Min(index - start + 2, text.Length - start);
                AddRun(style, text.Substring(start, length), _endsWithBreak);
                _endsWithBreak = true;
                start = index + 2;
            }
            else
            {
                // The piece includes the break character, and every later piece is marked as
                // following a break.
                AddRun(style, text.Substring(start, index - start + 1), _endsWithBreak);
                _endsWithBreak = true;
                start = index + 1;
            }
        }
    }

    /// <summary>
    /// 创建子对象。
    /// </summary>
    /// <param name="style">样式对象。</param>
    /// <param name="text">包含文本的字符串。</param>
    /// <param name="endsWithBreak">标记子对象是否以折行结束。</param>
    protected virtual void AddRun(TextStyle style, string text, bool endsWithBreak)
    {
        // Each piece becomes a SizedContent child; a null style falls back to Parent.
        AddChild(new SizedContent(style ?? Parent, text, endsWithBreak));
    }

    /// <summary>
    /// 获取折行字符索引。
    /// </summary>
    /// <param name="str">检索的字符串。</param>
    /// <param name="startIndex">检索的起始字符索引。</param>
    /// <param name="applyKinsoku">指示是否应用禁则处理。</param>
    /// <param name="mode">折行模式。</param>
    /// <returns>字符索引。</returns>
    private static int FindBreakChar(string str, int startIndex, bool applyKinsoku, TripleMode mode)
    {
        // Scans from startIndex and returns the index after which a line may break, or -1 when
        // none is found. A space, hyphen or newline always qualifies. With kinsoku on, a position
        // next to a kinsoku character qualifies unless the mode is ModeC or the character lists
        // below forbid it. In ModeB any other character that is not Arabic qualifies. Otherwise a
        // tab, or the character just before a tab, qualifies.
        for (int i = startIndex; i < str.Length; i++)
        {
            char ch = str[i];
            // At the end of the text ch2 is '\0', which the check below treats as no following
            // character, so only the rule for the current character applies.
            char ch2 = i < str.Length - 1 ? str[i + 1] : '\0';
            if (LineBreakChars.IndexOf(ch) > -1) return i;
            if (applyKinsoku)
            {
                if (IsKinsokuChar(ch)
                    || IsKinsokuChar(ch2))
                {
                    // ch would end the line and ch2 would start the next one, so ch must not be in
                    // NotLineEndChars and ch2 must not be in NotLineStartChars.
                    if (mode != TripleMode.ModeC && NotLineEndChars.IndexOf(ch) <= -1 && (ch2 <= '\0' || NotLineStartChars.IndexOf(ch2) <= -1))
                    {
                        return i;
                    }
                }
                else if (mode == TripleMode.ModeB)
                {
                    if (!IsArabicChar(ch)) return i;
                }
                else if (ch == '\t' || ch2 == '\t')
                {
                    return i;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// 检查当前字符是否属于禁则的字符之一。
    /// </summary>
    /// <param name="ch">当前字符。</param>
    /// <returns>如果是则返回true，否则返回false。</returns>
    static bool IsKinsokuChar(char ch)
    {
        // Code units in these ranges count as kinsoku characters; the second range stops at
        // 0xD7FF, so surrogate halves never match.
        if (0x1100 <= ch && ch <= 0x11FF) return true;
        if (0x2E80 <= ch && ch <= 0xD7FF) return true;
        if (0xF900 <= ch && ch <= 0xFAFF) return true;
        if (0xFE30 <= ch && ch <= 0xFE4F) return true;
        if (0xFF00 <= ch && ch <= 0xFFEF) return true;
        return false;
    }

    /// <summary>
    /// 检查当前字符是否属于阿拉伯文的字符之一。
    /// </summary>
    /// <param name="ch">当前字符。</param>
    /// <returns>如果是则返回true，否则返回false。</returns>
    static bool IsArabicChar(char ch)
    {
        // Code units in these ranges count as Arabic, which ModeB does not break after.
        if (0x0600 <= ch && ch <= 0x06FF) return true;
        if (0x0750 <= ch && ch <= 0x077F) return true;
        if (0xFB50 <= ch && ch <= 0xFC3F) return true;
        if (0xFE70 <= ch && ch <= 0xFEFC) return true;
        return false;
    }

    /// <summary>
    /// 从左向右排列时，指示是否基于当前宽度在该子对象之前折行。
    /// </summary>
    /// <returns>如果需要折行则返回true，否则返回false。</returns>
    protected virtual bool ShouldWrapBeforeRight(RenderElement item, float locationX, float lineBound)
    {
        // A floating child always asks for a new line, without setting the backtrack flag.
        if ((item.Position & PositionKind.Floating) != 0)
        {
            return true;
        }
        // Overflow counts only when the style wraps words: at X 90, a child 20 wide passes a bound
        // of 100 (110 > 100).
        if (EffectiveStyle.WordWrap && locationX + item.Width > lineBound)
        {
            _needStartFromNewRow = true;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 从右向左排列时，指示是否基于当前宽度在该子对象之前折行。
    /// </summary>
    /// <returns>如果需要折行则返回true，否则返回false。</returns>
    protected virtual bool ShouldWrapBeforeLeft(RenderElement item, float locationX, float lineBound)
    {
        if ((item.Position & PositionKind.Floating) != 0)
        {
            return true;
        }
        // Right-to-left children grow leftward, so overflow is tested against the left bound: at X
        // 15, a child 20 wide reaches -5, which is below a bound of 10.
        if (EffectiveStyle.WordWrap && locationX - item.Width < lineBound)
        {
            _needStartFromNewRow = true;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 指示该对象之后是否结束当前行。
    /// </summary>
    /// <returns>如果结束则返回true，否则返回false。</returns>
    protected virtual bool EndsLine(RenderElement item)
    {
        // A child with the Fixed position bit, such as a text run ending in a newline, sends the
        // next child to a new line.
        return (item.Position & PositionKind.Fixed) != 0;
    }

    /// <summary>
    /// 获取行间距。
    /// </summary>
    /// <returns>当行间距增大时返回大于0的数字，当行间距缩小时返回小于0的数字。</returns>
    protected virtual float GetGapBetween(RenderElement previous, RenderElement next)
    {
        // This base version adds no space. Reset adds the result to Y at each new line, passing
        // the previous visible child (or null) and the first child of the new line.
        return 0f;
    }

    /// <summary>
    /// 排列子对象。
    /// </summary>
    public override void Reset()
    {
        // Layout runs only when a measure is pending.
        if (!IsMeasurePending) return;
        List<RenderElement> children = Children;
        // Walks backwards so RemoveAt does not skip entries. Runs hidden by an earlier merge
        // become visible again, and MergedRun children from that pass are dropped, so merging
        // starts over each time.
        for (int i = children.Count - 1; i >= 0; i--)
        {
            SizedContent run = children[i] as SizedContent;
            if (run != null)
            {
                run.SetFlag(ElementFlags.Visible, true);
            }
            else if (children[i] is MergedRun)
            {
                children.RemoveAt(i);
            }
        }
        // A resizable element first takes the unlimited width, or the container's local width when
        // Parent2 has a finite Width and a positive local width.
        if (IsWidthResizable)
        {
            float width = UnlimitedWidth;
            if (Parent2 != null && Parent2.Width != UnlimitedWidth)
            {
                if (Parent2.LocalBounds.Width > 0f) width = Parent2.LocalBounds.Width;
            }
            SetWidth(width, true);
        }
        var rect = LocalBounds;
        var location = rect.Location;
        // lineHeight holds the tallest part above the inset on the current line and lineInset the
        // largest inset; wrapIndex and the saved values record the last break opportunity;
        // lineStarts collects the child index where each line begins.
        float lineHeight = 0f, lineInset = 0f;
        SizeF size = new SizeF(rect.Width, 0f);
        List<int> lineStarts = new List<int>();
        bool breakPending = false, lineEmpty = true;
        int wrapIndex = -1;
        float savedHeight = 0f, savedInset = 0f, savedX = 0f;
        bool afterTab = false;
        lineStarts.Add(0);
        // IsDirty false selects the left-to-right branch; the else branch lays out from the right
        // edge.
        if (!IsDirty)
        {
            // The effective style's Rotation shifts the starting X.
            location.X += EffectiveStyle.Rotation;
            float lineStartX = location.X;
            float maxRight = rect.X;
            float savedMaxRight = 0f;
            for (int i = 0; i < children.Count; i++)
            {
                RenderElement child = children[i];
                SizedContent run = child as SizedContent;
                if (!child.IsVisible) continue;
                if (child.IsMeasurePending)
                {
                    child.Reset();
                    // SizedContent.Parent2 hides the text behind a break flag, so the cast is
                    // needed to read the text. A tab run widens only up to the next tab stop,
                    // counted in tab widths from the line start. Example: line start 0, X 130 and
                    // tab width 50 give a ratio of 2.6, a fraction of 0.4 and 2 stops; since 130 >
                    // 100 the tab becomes 20 wide and ends at 150. At X 100 it stays 50 wide. A
                    // tab right after a tab keeps its full width.
                    if (run != null && ((BoxElement)run).Parent2 == "\t")
                    {
                        float tabWidth = child.Bounds.Width;
                        if (!afterTab && tabWidth > 0f)
                        {
                            float offset = location.X - lineStartX;
                            double fraction = Math.Round((double)(offset / tabWidth)) - Math.Round((double)(offset / tabWidth), 1);
                            int stops = (int)Math.Floor((double)(offset / tabWidth + Math.Sign(fraction) * 0.1f));
                            if (offset > tabWidth * stops)
                            {
                                child.SetWidth(tabWidth * (stops + 1) - offset, false);
                            }
                        }
                        afterTab = true;
                    }
                    else
                    {
                        afterTab = false;
                    }
                    MaxContentWidth = Math.Max(MaxContentWidth, child.Bounds.Width);
                }
                _needStartFromNewRow = false;
                // A new line starts when the previous child ended the line, or when a non-empty
                // line cannot take this child. A child on an empty line is not tested for width,
                // so an over-wide child still gets a line of its own.
                if (breakPending || !lineEmpty && ShouldWrapBeforeRight(child, location.X, rect.Right))
                {
                    // On an overflow inside a word, layout goes back to the last break opportunity
                    // on this line. The child at wrapIndex becomes the first child of the new
                    // line, the saved X, edge and line height are restored, and the loop then
                    // places the children after it again.
                    if (_needStartFromNewRow && run != null && !run.Parent2 && wrapIndex > 0)
                    {
                        i = wrapIndex;
                        location.X = savedX;
                        maxRight = savedMaxRight;
                        lineHeight = savedHeight;
                        lineInset = savedInset;
                        child = children[i];
                    }
                    location.X = rect.Left;
                    // The next line sits below the full height plus inset of the line just
                    // finished, plus any gap from GetGapBetween.
                    location.Y += lineHeight + lineInset;
                    location.Y += GetGapBetween(GetPreviousVisible(i), child);
                    lineEmpty = true;
                    lineHeight = lineInset = 0f;
                    wrapIndex = -1;
                    lineStarts.Add(i);
                }
                else if (!lineEmpty && run != null && run.Parent2)
                {
                    wrapIndex = i;
                    savedX = location.X;
                    savedMaxRight = maxRight;
                    savedHeight = lineHeight;
                    savedInset = lineInset;
                }
                // Children with no size are not placed and do not make the line non-empty.
                if (child.Width > 0f || child.Height > 0f)
                {
                    lineEmpty = false;
                    child.Location = location;
                    location.X += child.Width;
                    maxRight = Math.Max(maxRight, location.X);
                    float inset = child.TotalInset;
                    lineHeight = Math.Max(lineHeight, child.Height - inset);
                    lineInset = Math.Max(lineInset, inset);
                }
                breakPending = EndsLine(child);
            }
            // A line start that never received a sized child is removed; with no sized children at
            // all the list ends up empty and no alignment runs.
            if (lineEmpty)
            {
                lineStarts.RemoveAt(lineStarts.Count - 1);
            }
            // With unlimited width, the content width shrinks to the rightmost extent reached.
            if (Width == UnlimitedWidth)
            {
                size.Width = maxRight - rect.X;
            }
        }
        else
        {
            // Right to left: X starts at the right edge less Rotation, and each child is moved
            // left by its width before it is placed.
            location.X += rect.Width - EffectiveStyle.Rotation;
            float minLeft = rect.Right;
            float savedMinLeft = 0f;
            RenderElement lastRun = null;
            int index = 0;
            for (; index < children.Count; index++)
            {
                RenderElement child = children[index];
                SizedContent run = child as SizedContent;
                if (!child.IsVisible) continue;
                if (child.IsMeasurePending)
                {
                    child.Reset();
                }
                _needStartFromNewRow = false;
                if (breakPending || !lineEmpty && ShouldWrapBeforeLeft(child, location.X, rect.X))
                {
                    if (_needStartFromNewRow && run != null && !run.Parent2 && wrapIndex > 0)
                    {
                        index = wrapIndex;
                        location.X = savedX;
                        minLeft = savedMinLeft;
                        lineHeight = savedHeight;
                        lineInset = savedInset;
                        child = children[index];
                    }
                    location.X = rect.Right;
                    location.Y += lineHeight + lineInset;
                    location.Y += GetGapBetween(GetPreviousVisible(index), child);
                    lineEmpty = true;
                    lineHeight = lineInset = 0f;
                    wrapIndex = -1;
                    lineStarts.Add(index);
                }
                else if (!lineEmpty && run != null && run.Parent2)
                {
                    wrapIndex = index;
                    savedX = location.X;
                    savedMinLeft = minLeft;
                    savedHeight = lineHeight;
                    savedInset = lineInset;
                }
                if (child.Width > 0f || child.Height > 0f)
                {
                    lineEmpty = false;
                    location.X -= child.Width;
                    child.Location = location;
                    minLeft = Math.Min(minLeft, location.X);
                    if (run != null)
                    {
                        lastRun = child;
                    }
                    float inset = child.TotalInset;
                    lineHeight = Math.Max(lineHeight, child.Height - inset);
                    lineInset = Math.Max(lineInset, inset);
                }
                breakPending = EndsLine(child);
            }
            if (lineEmpty)
            {
                lineStarts.RemoveAt(lineStarts.Count - 1);
            }
            if (Width == UnlimitedWidth)
            {
                // Moves every visible child left so that the leftmost one touches the left edge.
                // Example: X 0, width 1000000 and a leftmost child at 999800 give a shift of
                // 999800 and a content width of 200.
                float shift = size.Width - rect.Right + minLeft;
                size.Width -= shift;
                foreach (RenderElement item in children)
                {
                    if (item.IsVisible)
                    {
                        location = item.Location;
                        location.X -= shift;
                        item.Location = location;
                    }
                }
            }
            // Merging happens only when at least one run was placed.
            if (lastRun != null)
            {
                // 将同一行内样式相同的连续子对象合并为一个对象。
                StringBuilder text = new StringBuilder();
                int line = 0;
                index = 0;
                while (line < lineStarts.Count)
                {
                    line++;
                    // Each pass handles one line, from its start to the next line's start, or to
                    // the end of the children for the last line.
                    int lineEnd = line < lineStarts.Count ? lineStarts[line] : children.Count;
                    while (index < lineEnd && !(children[index] is SizedContent)) index++;
                    while (index < lineEnd)
                    {
                        int first = index;
                        RenderElement item = children[index];
                        TextStyle style = item.Parent;
                        bool mirrored = item.IsMirrored;
                        int count = 1;
                        index++;
                        // A group grows while runs share the same style object and mirroring. An
                        // invisible child that is not a run is passed over, but a visible one, or
                        // a LinkElement, ends the group.
                        for (; index < lineEnd; index++)
                        {
                            item = children[index];
                            if (item is SizedContent)
                            {
                                if (!ReferenceEquals(style, item.Parent) || mirrored != item.IsMirrored) break;
                                count++;
                            }
                            else if (item.IsVisible || item is LinkElement)
                            {
                                break;
                            }
                        }
                        RectangleF bounds = RectangleF.Empty;
                        text.Length = 0;
                        // Only groups of two or more runs are merged: their texts are joined, the
                        // bounds of runs that have width are united, and the runs are hidden.
                        if (count > 1)
                        {
                            for (int j = first; j < index; j++)
                            {
                                SizedContent run = children[j] as SizedContent;
                                if (run != null)
                                {
                                    text.Append(((BoxElement)run).Parent2);
                                    if (run.Width > 0f)
                                    {
                                        if (bounds.Width > 0f) bounds = RectangleF.Union(bounds, run.Bounds);
                                        else bounds = run.Bounds;
                                    }
                                    run.SetFlag(ElementFlags.Visible, false);
                                }
                            }
                        }
                        if (text.Length > 0)
                        {
                            MergedRun merged = CreateMergedRun(style, text.ToString());
                            merged.IsMirrored = mirrored;
                            // The merged run goes right after its group. It is reset before its
                            // bounds are set, so the united bounds are what remain. Inserting it
                            // shifts all later indices, so the line end and every later line start
                            // move up by one.
                            children.Insert(index, merged);
                            merged.Reset();
                            merged.Bounds = bounds;
                            lineEnd++;
                            for (int k = line; k < lineStarts.Count; k++)
                            {
                                lineStarts[k] += 1;
                            }
                            // Steps past the inserted run.
                            index++;
                        }
                        while (index < lineEnd && !(children[index] is SizedContent)) index++;
                    }
                }
            }
        }
        // Height runs from the top to the bottom of the last line, including its inset.
        size.Height = location.Y + lineHeight + lineInset - rect.Y;
        SetContentSize(true, size);
        if (lineStarts.Count > 0)
        {
            AlignLines(lineStarts);
        }
        Refresh(false);
    }

    /// <summary>
    /// 获取指定索引之前最近的可见且有宽度的子对象。
    /// </summary>
    private RenderElement GetPreviousVisible(int index)
    {
        // Walks back past children that are hidden or have no width; returns null when nothing
        // before the index qualifies.
        int i = index - 1;
        List<RenderElement> children = Children;
        while (i >= 0 && (!children[i].IsVisible || children[i].Width == 0f))
        {
            i--;
        }
        if (i >= 0)
        {
            return children[i];
        }
        return null;
    }

    /// <summary>
    /// 按样式对齐各行。
    /// </summary>
    private void AlignLines(List<int> lineStarts)
    {
        RectangleF rect = LocalBounds;
        TextStyle style = EffectiveStyle;
        HorizontalAlignment align = style.HorizontalAlign;
        // With the default horizontal alignment, lines stay where layout put them. Stretch applies
        // only in the left-to-right layout, and it skips the last line and any line ending in a
        // Fixed child, such as a run ending with a newline.
        if (align != default(HorizontalAlignment))
        {
            if (align != HorizontalAlignment.Stretch || !IsDirty)
            {
                int lineCount = align == HorizontalAlignment.Stretch ? lineStarts.Count - 1 : lineStarts.Count;
                for (int line = 0; line < lineCount; line++)
                {
                    int start = lineStarts[line];
                    int end = line + 1 < lineStarts.Count ? lineStarts[line + 1] : Children.Count;
                    if (align != HorizontalAlignment.Stretch || (Children[end - 1].Position & PositionKind.Fixed) == 0)
                    {
                        AlignLine(rect, align, start, end - start);
                    }
                }
            }
        }
        for (int line = 0; line < lineStarts.Count; line++)
        {
            int start = lineStarts[line];
            int end = line + 1 < lineStarts.Count ? lineStarts[line + 1] : Children.Count;
            // Baselines are aligned on every line, whatever the horizontal alignment.
            AlignBaselines(start, end - start);
        }
        if (style.VerticalAlign != default(VerticalAlignment))
        {
            AlignVertically(rect, style.VerticalAlign, lineStarts);
        }
    }

    /// <summary>
    /// 对齐一行内子对象的基线。
    /// </summary>
    private void AlignBaselines(int start, int count)
    {
        float maxAscent = 0f;
        for (int i = start; i < start + count; i++)
        {
            RenderElement child = Children[i];
            // A child's ascent is its height less its inset, and each child moves down by the
            // difference from the largest ascent. Example: ascents 10 and 14 move the first child
            // down 4 and leave the second where it is.
            maxAscent = Math.Max(maxAscent, child.Height - child.TotalInset);
        }
        for (int i = start; i < start + count; i++)
        {
            RenderElement child = Children[i];
            float ascent = child.Height - child.TotalInset;
            child.Translate(0f, maxAscent - ascent);
        }
    }

    /// <summary>
    /// 按纵向对齐方式移动各行。
    /// </summary>
    private void AlignVertically(RectangleF rect, VerticalAlignment align, List<int> lineStarts)
    {
        float bottom = 0f;
        // The lowest bottom among the children of the last line marks where the content ends; free
        // space of 0.1 or less below it is ignored.
        for (int i = lineStarts[lineStarts.Count - 1]; i < Children.Count; i++)
        {
            bottom = Math.Max(bottom, Children[i].Bounds.Bottom);
        }
        float space = rect.Bottom - bottom;
        if (space <= 0.1f)
        {
            return;
        }
        switch (align)
        {
            case VerticalAlignment.Bottom:
                for (int i = 0; i < Children.Count; i++)
                {
                    Children[i].Translate(0f, space);
                }
                return;
            case VerticalAlignment.Center:
                for (int i = 0; i < Children.Count; i++)
                {
                    Children[i].Translate(0f, space / 2f);
                }
                return;
            case VerticalAlignment.Stretch:
                for (int line = 0; line < lineStarts.Count; line++)
                {
                    int start = lineStarts[line];
                    int end = line + 1 < lineStarts.Count ? lineStarts[line + 1] : Children.Count;
                    // Stretch spreads the free space between lines: three lines with 20 free move
                    // down by 0, 10 and 20, and a single line does not move.
                    float offset = lineStarts.Count > 1 ? space * line / (lineStarts.Count - 1) : 0f;
                    for (int i = start; i < end; i++)
                    {
                        Children[i].Translate(0f, offset);
                    }
                }
                return;
            default:
                return;
        }
    }

    /// <summary>
    /// 创建合并后的子对象。
    /// </summary>
    internal virtual MergedRun CreateMergedRun(TextStyle style, string text)
    {
        // Subclasses can override this to supply their own merged run type.
        return new MergedRun(style, text);
    }

    /// <summary>
    /// Characters after which a line can always break: space, hyphen and newline.
    /// </summary>
    static string LineBreakChars = " -\n";
    /// <summary>
    /// Characters that may not start a line; FindBreakChar tests the character after a candidate
    /// break against this list.
    /// </summary>
    static string NotLineStartChars = "!%),.:;>?]}¢¨°·ˇˉ―‖’”„‟†‡›℃∶、。〃〆〈《「『〕〗〞︵︹︽︿﹃﹘﹚﹜！＂％＇），．：；？］｀｜｝～·–— ’”•‥„‧ †╴ 、。〆〈《「『〕〞︰︱︲︳︵︷︹︻︽︿﹁﹃﹏﹐﹑﹒\uFE53﹔﹕﹖﹘﹚﹜！），．：；？］｜｝､)]｝〕〉》」』】〙〗〟’”｠»ヽヾーァィゥェォッャュョヮヵヶぁぃぅぇぉっゃゅょゎゕゖㇰㇱㇲㇳㇴㇵㇶㇷㇸㇹㇺㇻㇼㇽㇾㇿ々〻‐゠–〜 ?!‼⁇⁈⁉・、:;,。.!%),.:;?]}¢°’”†‡℃〆〈《「『〕！％），．：；？］｝";
    /// <summary>
    /// Characters that may not end a line; FindBreakChar tests the character at a candidate break
    /// against this list.
    /// </summary>
    static string NotLineEndChars = "$(*,£¥·‘“〈《「『【〔〖〝﹗﹙﹛＄（．［｛￡￥([{£¥‘“‵々〇〉》」〔〝︴︶︸︺︼︾﹀﹂﹗﹙﹛（｛([｛〔〈《「『【〘〖〝‘“｟«—…‥〳〴〵漢字$([\\{£¥‘“々〇〉》」〔＄（［｛｠￥￦ #";

    // 由文本拆分得到的子对象。
    internal class SizedContent : BoxElement
    {
        /// <summary>
        /// True when the text before this run ended at a break, which Reset treats as a place where
        /// a line may break before this run.
        /// </summary>
        bool _endsWithBreak;

        public SizedContent(TextStyle style, string text, bool endsWithBreak) : base(style, text)
        {
            _endsWithBreak = endsWithBreak;
            // A style with Shrink sets IsDirty from its RightToLeft value; otherwise IsDirty is
            // left as it is.
            if (style != null && style.Shrink)
            {
                IsDirty = style.RightToLeft;
            }
        }

        /// <summary>
        /// 获取该对象是否以折行结束。
        /// </summary>
        internal new bool Parent2
        {
            // Hides the inherited text property, so Reset casts to BoxElement whenever it needs
            // the text.
            get { return _endsWithBreak; }
        }
    }

    // 合并后的子对象。
    internal class MergedRun : BoxElement
    {
        public MergedRun(TextStyle style, string text) : base(style, text)
        {
            IsDirty = true;
        }
    }
}

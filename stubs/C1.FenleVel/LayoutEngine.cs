// Stand-in for the print document's layout engine (outside code, no part holds it): lays a document's render
// objects out top to bottom (or side by side) on pages of the page settings' size, measuring text with GDI+
// (Graphics.MeasureString), wrapping it into lines, tables row by row; a page break comes when the page is
// full, before and after objects that ask for one, and on a layout change. Areas and tables split across
// pages, other objects move whole to the next page; table header rows repeat on each page, footer rows stay
// together below the data.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace C1.FenleVel
{
    internal class LayoutEngine : IDisposable
    {
        private readonly C1PrintDocument _doc;
        private readonly Bitmap _bitmap = new Bitmap(1, 1);
        private readonly Graphics _graphics;
        private readonly GdiCanvas _measure;
        private Dictionary<RenderObject, int> _tocPages;
        private Dictionary<RenderObject, int> _firstPage;
        private List<C1Page> _pages;
        private C1Page _page;
        private PageLayout _layout;
        private float _left, _width, _top, _bottom, _y;
        private bool _pageEmpty, _pendingBreak;
        private int _nextNo;

        public LayoutEngine(C1PrintDocument doc)
        {
            _doc = doc;
            _graphics = Graphics.FromImage(_bitmap);
            _measure = new GdiCanvas(_graphics);
        }

        public void Dispose()
        {
            _graphics.Dispose();
            _bitmap.Dispose();
        }

        /// <summary>Lays the document out; a table of contents gets a second run that knows the pages.</summary>
        public List<C1Page> Run()
        {
            Pass();
            if (Contains<RenderToc>(_doc.Body))
            {
                _tocPages = _firstPage;
                Pass();
            }
            return _pages;
        }

        private static bool Contains<T>(RenderObject o) => o is T || o.Children.Any(Contains<T>);

        private void Pass()
        {
            _pages = new List<C1Page>();
            _firstPage = new Dictionary<RenderObject, int>();
            _layout = _doc.PageLayout;
            _nextNo = 1;
            _pendingBreak = false;
            NewPage();
            var props = _doc.Style.Apply(TextProps.Initial);
            foreach (var child in _doc.Body.Children.ToList())
                Flow(child, props, _left, _width);
        }

        private double Pt(PageUnit u) => u?.AsUnit.ToPoints() ?? 0;

        private void NewPage()
        {
            var settings = _layout.PageSettings ?? _doc.PageLayout.PageSettings ?? new C1PageSettings();
            var size = settings.PageSizePoints;
            _page = new C1Page(size, _nextNo++);
            _pages.Add(_page);
            _left = (float)Pt(settings.LeftMargin);
            _width = size.Width - _left - (float)Pt(settings.RightMargin);
            _top = (float)Pt(settings.TopMargin);
            _bottom = size.Height - (float)Pt(settings.BottomMargin);
            var root = _doc.Style.Apply(TextProps.Initial);
            if (_layout.Watermark != null)
            {
                var items = new List<PageItem>();
                float h = Block(_layout.Watermark, root, 0, 0, size.Width, 0, items, false, out float w);
                foreach (var item in items)
                    item.Move((size.Width - w) / 2, (size.Height - h) / 2);
                _page.Items.AddRange(items);
            }
            if (_layout.PageHeader != null)
                _top += Block(_layout.PageHeader, root, _left, _top, _width, 0, _page.Items, false, out _);
            if (_layout.PageFooter != null)
            {
                var items = new List<PageItem>();
                float h = Block(_layout.PageFooter, root, _left, 0, _width, 0, items, false, out _);
                _bottom -= h;
                foreach (var item in items)
                    item.Move(0, _bottom);
                _page.Items.AddRange(items);
            }
            _y = _top;
            _pageEmpty = true;
        }

        /// <summary>Places an object of the page flow at the current position, breaking pages as needed.</summary>
        private void Flow(RenderObject o, TextProps outer, float x, float avail)
        {
            PageLayout restore = null;
            if (o.LayoutChangeBefore != null)
            {
                if (o.LayoutChangeBefore.Nested)
                    restore = _layout;
                _layout = o.LayoutChangeBefore.PageLayout ?? _layout;
                _pendingBreak = false;
                if (_pageEmpty)
                {
                    // The empty page is made again with the new layout.
                    _pages.Remove(_page);
                    _nextNo = _page.PageNo;
                }
                NewPage();
                if (o.Parent == _doc.Body)
                {
                    x = _left;
                    avail = _width;
                }
            }
            else if (_pendingBreak || (o.BreakBefore == BreakEnum.Page && !_pageEmpty))
            {
                _pendingBreak = false;
                NewPage();
            }
            if (o.PageNumberingChange != null && o.PageNumberingChange.Mode != PageNumberingChangeModeEnum.None)
            {
                _page.PageNo = o.PageNumberingChange.Value;
                _nextNo = _page.PageNo + 1;
            }
            if (!_firstPage.ContainsKey(o))
                _firstPage[o] = _page.PageNo;

            var props = o.Style.Apply(outer);
            bool split = (o is RenderArea && o.Stacking == StackingRulesEnum.BlockTopToBottom || o is RenderTable)
                && (o.Height.IsEmpty || o.Height.IsAuto) && o.Style.BackColor.IsEmpty && o.SplitVertBehavior != SplitBehaviorEnum.Never;
            if (split)
            {
                var sp = o.Style.Spacing;
                _y += (float)sp.T;
                float w = OwnWidth(o, props, avail - (float)(sp.L + sp.R), 0, false) ?? avail - (float)(sp.L + sp.R);
                float cx = x + (float)sp.L;
                if (o is RenderTable table)
                    FlowTable(table, props, cx, w);
                else
                {
                    var pad = o.Style.Padding;
                    _y += (float)pad.T;
                    foreach (var child in o.Children.ToList())
                        Flow(child, props, cx + (float)pad.L, w - (float)(pad.L + pad.R));
                    _y += (float)pad.B;
                }
                _y += (float)sp.B;
            }
            else
            {
                var items = new List<PageItem>();
                float h = Block(o, outer, x, 0, avail, 0, items, false, out _);
                if (_y + h > _bottom && !_pageEmpty)
                {
                    NewPage();
                    _firstPage[o] = _page.PageNo;
                }
                foreach (var item in items)
                    item.Move(0, _y);
                _page.Items.AddRange(items);
                _y += h;
            }
            _pageEmpty = false;
            if (o.BreakAfter == BreakEnum.Page)
                _pendingBreak = true;
            if (restore != null)
            {
                _layout = restore;
                _pendingBreak = true;
            }
        }

        /// <summary>The object's width in points from its Width; null when it takes its content's width.</summary>
        private float? OwnWidth(RenderObject o, TextProps props, float avail, float prevWidth, bool sideBySide)
        {
            if (o.Width.IsAuto || (o.Width.IsEmpty && (sideBySide || o is RenderImage)))
                return null;
            if (o.Width.IsEmpty)
                return avail;
            return (float)o.Width.Resolve(avail, prevWidth).Value;
        }

        /// <summary>
        /// Lays an object out whole at (x, y) with the room avail (spacing included); returns its height with
        /// spacing and gives the width it took.
        /// </summary>
        private float Block(RenderObject o, TextProps outer, float x, float y, float avail, float prevWidth,
            List<PageItem> items, bool sideBySide, out float usedWidth)
        {
            var props = o.Style.Apply(outer);
            var sp = o.Style.Spacing;
            var pad = o.Style.Padding;
            float inner = avail - (float)(sp.L + sp.R);
            float w = OwnWidth(o, props, inner, prevWidth, sideBySide)
                ?? Math.Min(inner, NaturalWidth(o, props) + (float)(pad.L + pad.R));
            usedWidth = w + (float)(sp.L + sp.R);
            float bx = x + (float)sp.L, by = y + (float)sp.T;
            int background = items.Count;
            float cw = w - (float)(pad.L + pad.R);
            float h = Content(o, props, bx + (float)pad.L, by + (float)pad.T, cw, items) + (float)(pad.T + pad.B);
            if (!o.Height.IsEmpty && !o.Height.IsAuto)
                h = (float)o.Height.Resolve(0, 0).Value;
            if (!o.Style.BackColor.IsEmpty)
                items.Insert(background, new FillItem { Color = o.Style.BackColor, Rect = new RectangleF(bx, by, w, h) });
            if (_firstPage != null && !_firstPage.ContainsKey(o) && _page != null)
                _firstPage[o] = _page.PageNo;
            return h + (float)(sp.T + sp.B);
        }

        /// <summary>Lays out the object's content in the box (x, y, width); returns the content's height.</summary>
        private float Content(RenderObject o, TextProps props, float x, float y, float w, List<PageItem> items)
        {
            switch (o)
            {
                case RenderText text:
                    return Text(new[] { new KeyValuePair<string, TextPositionEnum>(text.Text ?? "", TextPositionEnum.Normal) }, props, x, y, w, items);
                case RenderParagraph para:
                    return Text(para.Content.Runs, props, x, y, w, items);
                case RenderImage image:
                    return Picture(image, x, y, w, items);
                case RenderLine line:
                    {
                        var def = o.Style.ShapeLine ?? LineDef.Default;
                        float lw = (float)def.Width.ToPoints();
                        var l = line.Line;
                        float x1 = (float)(l.X1.Resolve(w, 0) ?? 0), y1 = (float)(l.Y1.Resolve(0, 0) ?? 0);
                        float x2 = (float)(l.X2.Resolve(w, 0) ?? w), y2 = (float)(l.Y2.Resolve(0, 0) ?? 0);
                        items.Add(new LineItem { Color = def.Color, Width = lw, X1 = x + x1, Y1 = y + y1 + lw / 2, X2 = x + x2, Y2 = y + y2 + lw / 2 });
                        return Math.Max(y1, y2) + lw;
                    }
                case RenderToc toc:
                    return Toc(toc, props, x, y, w, items);
                case RenderTable table:
                    {
                        var geo = new TableGeometry(this, table, props, w);
                        return geo.Draw(Enumerable.Range(0, table.Rows.Count), x, y, items);
                    }
                default:
                    return Children(o, props, x, y, w, items);
            }
        }

        private float Children(RenderObject o, TextProps props, float x, float y, float w, List<PageItem> items)
        {
            float h = 0, prev = 0;
            if (o.Stacking != StackingRulesEnum.BlockTopToBottom)
            {
                // Side by side; inline objects that do not fit go on to the next row.
                float cx = x, rowY = y, rowH = 0;
                foreach (var child in o.Children)
                {
                    if (o.Stacking == StackingRulesEnum.InlineLeftToRight && cx > x)
                    {
                        var cp = child.Style.Apply(props);
                        float need = OwnWidth(child, cp, w, prev, true) ?? NaturalWidth(child, cp);
                        if (cx + need > x + w)
                        {
                            rowY += rowH;
                            rowH = 0;
                            cx = x;
                        }
                    }
                    rowH = Math.Max(rowH, Block(child, props, cx, rowY, Math.Max(0, x + w - cx), prev, items, true, out prev));
                    cx += prev;
                }
                return rowY + rowH - y;
            }
            foreach (var child in o.Children)
                h += Block(child, props, x, y + h, w, prev, items, false, out prev);
            return h;
        }

        /// <summary>The width the content takes on one line (the longest line of text, side-by-side widths summed).</summary>
        private float NaturalWidth(RenderObject o, TextProps props)
        {
            switch (o)
            {
                case RenderText text:
                    return (text.Text ?? "").Split('\n').Select(s => _measure.MeasureWidth(s.TrimEnd('\r'), props, 1)).DefaultIfEmpty(0).Max();
                case RenderParagraph para:
                    return para.Content.Runs.Sum(r => _measure.MeasureWidth(r.Key, props, Scale(r.Value)));
                case RenderImage image:
                    // A bitmap made in memory has no resolution under Mono: screen resolution then.
                    return image.Image == null ? 0 : image.Image.Width * 72f / (image.Image.HorizontalResolution > 0 ? image.Image.HorizontalResolution : 96);
                case RenderTable table:
                    return new TableGeometry(this, table, props, null).Width;
                case RenderLine _:
                case RenderEmpty _:
                    return 0;
            }
            var widths = o.Children.Select(c =>
            {
                var cp = c.Style.Apply(props);
                float own = !c.Width.IsEmpty && !c.Width.IsAuto ? (float)c.Width.Resolve(0, 0).Value : NaturalWidth(c, cp) + (float)(c.Style.Padding.L + c.Style.Padding.R);
                return own + (float)(c.Style.Spacing.L + c.Style.Spacing.R);
            }).ToList();
            return o.Stacking != StackingRulesEnum.BlockTopToBottom ? widths.Sum() : widths.DefaultIfEmpty(0).Max();
        }

        private static float Scale(TextPositionEnum pos) => pos == TextPositionEnum.Normal ? 1 : 0.65f;

        internal float LineHeight(TextProps p)
        {
            var family = _measure.GetFont(p, 1).FontFamily;
            var style = p.FontStyle;
            return p.Size * family.GetLineSpacing(style) / family.GetEmHeight(style);
        }

        /// <summary>Wraps runs of text into lines of the width and places them; returns the height.</summary>
        internal float Text(IEnumerable<KeyValuePair<string, TextPositionEnum>> runs, TextProps props, float x, float y, float w,
            List<PageItem> items)
        {
            float lineHeight = LineHeight(props);
            var lines = new List<List<KeyValuePair<string, TextPositionEnum>>> { new List<KeyValuePair<string, TextPositionEnum>>() };
            float lineWidth = 0;
            foreach (var run in runs)
            {
                string[] parts = run.Key.Replace("\r\n", "\n").Split('\n');
                for (int p = 0; p < parts.Length; p++)
                {
                    if (p > 0)
                    {
                        lines.Add(new List<KeyValuePair<string, TextPositionEnum>>());
                        lineWidth = 0;
                    }
                    string[] words = parts[p].Split(' ');
                    for (int i = 0; i < words.Length; i++)
                    {
                        string word = i < words.Length - 1 ? words[i] + " " : words[i];
                        var line = lines[lines.Count - 1];
                        bool join = line.Count > 0 && line[line.Count - 1].Value == run.Value;
                        // The line as it would be with the word, measured whole (without the trailing space).
                        string last = join ? line[line.Count - 1].Key + word : word;
                        float before = join ? lineWidth - _measure.MeasureWidth(line[line.Count - 1].Key, props, Scale(run.Value)) : lineWidth;
                        if (line.Count > 0 && before + _measure.MeasureWidth(last.TrimEnd(), props, Scale(run.Value)) > w)
                        {
                            line = new List<KeyValuePair<string, TextPositionEnum>>();
                            lines.Add(line);
                            lineWidth = 0;
                            join = false;
                            before = 0;
                            last = word;
                        }
                        if (join)
                            line[line.Count - 1] = new KeyValuePair<string, TextPositionEnum>(last, run.Value);
                        else
                            line.Add(new KeyValuePair<string, TextPositionEnum>(word, run.Value));
                        lineWidth = before + _measure.MeasureWidth(last, props, Scale(run.Value));
                    }
                }
            }
            float cy = y;
            foreach (var line in lines)
            {
                if (line.Count == 1 && line[0].Value == TextPositionEnum.Normal)
                    items.Add(new TextItem { Text = line[0].Key.TrimEnd(), Props = props, X = x, Y = cy, BoxWidth = w, Aligned = true });
                else if (line.Count > 0)
                {
                    float total = line.Sum(s => _measure.MeasureWidth(s.Key, props, Scale(s.Value)));
                    float cx = x + (props.AlignHorz == AlignHorzEnum.Center ? (w - total) / 2 : props.AlignHorz == AlignHorzEnum.Right ? w - total : 0);
                    foreach (var seg in line)
                    {
                        float rise = seg.Value == TextPositionEnum.Superscript ? -0.1f * lineHeight : seg.Value == TextPositionEnum.Subscript ? 0.45f * lineHeight : 0;
                        items.Add(new TextItem { Text = seg.Key, Props = props, Scale = Scale(seg.Value), X = cx, Y = cy + rise });
                        cx += _measure.MeasureWidth(seg.Key, props, Scale(seg.Value));
                    }
                }
                cy += lineHeight;
            }
            return cy - y;
        }

        private float Picture(RenderImage image, float x, float y, float w, List<PageItem> items)
        {
            if (image.Image == null)
                return 0;
            float h = !image.Height.IsEmpty && !image.Height.IsAuto
                ? (float)image.Height.Resolve(0, 0).Value - (float)(image.Style.Padding.T + image.Style.Padding.B)
                : w * image.Image.Height / image.Image.Width;
            // The picture keeps its proportions inside the box and is aligned in it.
            float scale = Math.Min(w / image.Image.Width, h / image.Image.Height);
            float iw = image.Image.Width * scale, ih = image.Image.Height * scale;
            var align = image.Style.ImageAlign.AlignHorz;
            float ix = x + (align == ImageAlignHorzEnum.Center ? (w - iw) / 2 : align == ImageAlignHorzEnum.Right ? w - iw : 0);
            items.Add(new ImageItem { Image = image.Image, Rect = new RectangleF(ix, y, iw, ih) });
            return h;
        }

        private float Toc(RenderToc toc, TextProps props, float x, float y, float w, List<PageItem> items)
        {
            float h = 0;
            foreach (var item in toc.Items)
            {
                float indent = (item.Level - 1) * 12f;
                string no = _tocPages != null && _tocPages.TryGetValue(item.Target, out int n) ? n.ToString() : "";
                float nw = _measure.MeasureWidth(no + "  ", props, 1);
                var left = props;
                left.AlignHorz = AlignHorzEnum.Left;
                // The entries are links: drawn with the link attributes when the style has them.
                var link = toc.Style.HyperlinkAttrs;
                if (link != null)
                {
                    left.Color = link.ForeColor;
                    left.Underline = link.Underline;
                }
                var text = new List<PageItem>();
                float th = Text(new[] { new KeyValuePair<string, TextPositionEnum>(item.Text ?? "", TextPositionEnum.Normal) }, left, x + indent, y + h, w - indent - nw, text);
                if (link != null)
                    items.Add(new FillItem { Color = link.BackColor, Rect = new RectangleF(x + indent, y + h, w - indent - nw, th) });
                items.AddRange(text);
                var right = props;
                right.AlignHorz = AlignHorzEnum.Right;
                items.Add(new TextItem { Text = no, Props = right, X = x, Y = y + h, BoxWidth = w, Aligned = true });
                h += th;
            }
            return h;
        }

        /// <summary>
        /// Places a table row by row on the pages; header rows repeat at the top of each new page, the footer rows
        /// go on one page.
        /// </summary>
        private void FlowTable(RenderTable table, TextProps props, float x, float w)
        {
            var geo = new TableGeometry(this, table, props, w);
            var headers = Enumerable.Range(0, table.Rows.Count)
                .Where(r => geo.Groups[r].Any(g => g.Header != TableHeaderEnum.None)).ToList();
            var footers = Enumerable.Range(0, table.Rows.Count)
                .Where(r => !headers.Contains(r) && geo.Groups[r].Any(g => g.Footer != TableFooterEnum.None)).ToList();
            var rows = new List<int>();
            float used = 0;
            for (int r = 0; r < table.Rows.Count; r++)
            {
                float need = footers.Count > 0 && r == footers[0] ? footers.Sum(i => geo.RowHeights[i]) : footers.Contains(r) ? 0 : geo.RowHeights[r];
                if (_y + used + need > _bottom && (rows.Count > 0 ? rows.Any(i => !headers.Contains(i)) : !_pageEmpty))
                {
                    // A group that wants rows before it on its page takes that many rows along.
                    int keep = geo.Groups[r].Where(g => g.First == table.Rows.List[r]).Select(g => g.MinVectorsBefore).DefaultIfEmpty(0).Max();
                    var body = rows.Where(i => !headers.Contains(i)).ToList();
                    var carry = keep > 0 && body.Count > keep ? body.Skip(body.Count - keep).ToList() : new List<int>();
                    rows.RemoveAll(carry.Contains);
                    geo.Draw(rows, x, _y, _page.Items);
                    NewPage();
                    rows = headers.Where(i => i < r).Concat(carry).ToList();
                    used = rows.Sum(i => geo.RowHeights[i]);
                }
                rows.Add(r);
                used += geo.RowHeights[r];
                _pageEmpty = false;
            }
            _y += geo.Draw(rows, x, _y, _page.Items);
        }

        /// <summary>Column widths and row heights of a table, and the drawing of its rows.</summary>
        private class TableGeometry
        {
            private readonly LayoutEngine _engine;
            private readonly RenderTable _table;
            private readonly TextProps _props;
            public readonly float[] ColWidths;
            public readonly float[] RowHeights;
            /// <summary>For each row the row groups it belongs to.</summary>
            public readonly List<TableVectorGroup>[] Groups;

            public float Width => ColWidths.Sum();

            /// <param name="width">The table's width; null: the columns take their content's width.</param>
            public TableGeometry(LayoutEngine engine, RenderTable table, TextProps props, float? width)
            {
                _engine = engine;
                _table = table;
                _props = props;
                Groups = table.RowGroups.ByRow();
                int cols = table.Cols.Count;
                ColWidths = new float[cols];
                var free = new List<int>();
                for (int c = 0; c < cols; c++)
                {
                    var cw = table.Cols[c].Width;
                    if (!cw.IsEmpty && !cw.IsAuto)
                        ColWidths[c] = (float)cw.Resolve(width ?? 0, 0).Value;
                    else
                        free.Add(c);
                }
                bool expand = Enumerable.Range(0, cols).Any(c => table.Cols[c].Stretch != StretchColumnEnum.None);
                if (width == null || expand || table.ColumnSizingMode == TableSizingModeEnum.Auto || table.Cols.List.Any(c => c.Width.IsAuto))
                    foreach (int c in free)
                        ColWidths[c] = Natural(c);
                else if (free.Count > 0)
                {
                    float share = Math.Max(0, (width.Value - ColWidths.Sum()) / free.Count);
                    foreach (int c in free)
                        ColWidths[c] = share;
                }
                if (width != null && expand && ColWidths.Sum() < width.Value)
                {
                    var stretch = Enumerable.Range(0, cols).Where(c => table.Cols[c].Stretch != StretchColumnEnum.None).ToList();
                    float add = (width.Value - ColWidths.Sum()) / stretch.Count;
                    foreach (int c in stretch)
                        ColWidths[c] += add;
                }
                RowHeights = new float[table.Rows.Count];
                for (int r = 0; r < RowHeights.Length; r++)
                {
                    float h = 0;
                    for (int c = 0; c < cols; c++)
                        h = Math.Max(h, Cell(r, c, 0, 0, null));
                    RowHeights[r] = h;
                }
            }

            private IEnumerable<Style> Styles(int r, int c)
            {
                // From the widest to the narrowest: the later ones win.
                yield return _table.CellStyle;
                yield return _table.Cols[c].Style;
                foreach (var g in Groups[r])
                    yield return g.Style;
                var row = _table.Rows.List[r];
                yield return row.Style;
                yield return row.CellStyle;
                var cell = _table.Cells.Find(r, c);
                if (cell != null)
                    yield return cell.Style;
            }

            private TextProps CellProps(int r, int c) => Styles(r, c).Aggregate(_props, (p, s) => s.Apply(p));

            private float Pad(int r, int c, Func<Offsets, Unit> side) =>
                (float)Styles(r, c).Select(s => side(s.Padding)).LastOrDefault(u => !u.IsEmpty).ToPoints();

            private float Natural(int c)
            {
                float w = 0;
                for (int r = 0; r < _table.Rows.Count; r++)
                {
                    var cell = _table.Cells.Find(r, c);
                    if (cell == null)
                        continue;
                    var p = CellProps(r, c);
                    float cw = cell.HasArea ? _engine.NaturalWidth(cell.Area, p) : (cell.Text ?? "").Split('\n').Select(s => _engine._measure.MeasureWidth(s, p, 1)).DefaultIfEmpty(0).Max();
                    w = Math.Max(w, cw + Pad(r, c, o => o.Left) + Pad(r, c, o => o.Right) + 0.5f);
                }
                return w;
            }

            /// <summary>Lays out a cell's content at (x, y); returns the height it needs.</summary>
            private float Cell(int r, int c, float x, float y, List<PageItem> items)
            {
                var cell = _table.Cells.Find(r, c);
                if (cell == null)
                    return 0;
                var p = CellProps(r, c);
                float pl = Pad(r, c, o => o.Left), pt = Pad(r, c, o => o.Top);
                float w = ColWidths[c] - pl - Pad(r, c, o => o.Right);
                var list = items ?? new List<PageItem>();
                float h = cell.HasArea
                    ? _engine.Children(cell.Area, cell.Area.Style.Apply(p), x + pl, y + pt, w, list)
                    : string.IsNullOrEmpty(cell.Text) ? 0 : _engine.Text(new[] { new KeyValuePair<string, TextPositionEnum>(cell.Text, TextPositionEnum.Normal) }, p, x + pl, y + pt, w, list);
                return h + pt + Pad(r, c, o => o.Bottom);
            }

            private Color Back(int r, int c) => Styles(r, c).Select(s => s.BackColor).LastOrDefault(b => !b.IsEmpty);

            /// <summary>Draws the rows one below the other from (x, y) with their grid lines; returns their height.</summary>
            public float Draw(IEnumerable<int> rowList, float x, float y, List<PageItem> items)
            {
                var rows = rowList.ToList();
                var grid = _table.Style.GridLines;
                float cy = y, width = Width;
                int first = items.Count;
                var lines = new List<PageItem>();
                for (int i = 0; i < rows.Count; i++)
                {
                    int r = rows[i];
                    float h = RowHeights[r], cx = x;
                    for (int c = 0; c < ColWidths.Length; c++)
                    {
                        var back = Back(r, c);
                        if (!back.IsEmpty)
                            items.Insert(first++, new FillItem { Color = back, Rect = new RectangleF(cx, cy, ColWidths[c], h) });
                        var cellItems = new List<PageItem>();
                        float ch = Cell(r, c, cx, cy, cellItems);
                        var align = CellProps(r, c).AlignVert;
                        if (align != AlignVertEnum.Top)
                            foreach (var item in cellItems)
                                item.Move(0, align == AlignVertEnum.Center ? (h - ch) / 2 : h - ch);
                        items.AddRange(cellItems);
                        if (c > 0 && grid.Vert != null)
                            Line(lines, grid.Vert, cx, cy, cx, cy + h);
                        cx += ColWidths[c];
                    }
                    var row = _table.Rows.List[r];
                    LineDef top = i == 0 ? grid.Top : grid.Horz;
                    foreach (var g in Groups[r])
                        if (g.First == row && g.Style.GridLines.Top != null)
                            top = g.Style.GridLines.Top;
                    top = row.Style.GridLines.Top ?? top;
                    if (top != null)
                        Line(lines, top, x, cy, x + width, cy);
                    if (row.Style.GridLines.Bottom != null)
                        Line(lines, row.Style.GridLines.Bottom, x, cy + h, x + width, cy + h);
                    cy += h;
                }
                if (rows.Count > 0)
                {
                    if (grid.Bottom != null)
                        Line(lines, grid.Bottom, x, cy, x + width, cy);
                    if (grid.Left != null)
                        Line(lines, grid.Left, x, y, x, cy);
                    if (grid.Right != null)
                        Line(lines, grid.Right, x + width, y, x + width, cy);
                }
                items.AddRange(lines);
                return cy - y;
            }

            private static void Line(List<PageItem> items, LineDef def, float x1, float y1, float x2, float y2)
            {
                items.Add(new LineItem { Color = def.Color, Width = (float)def.Width.ToPoints(), X1 = x1, Y1 = y1, X2 = x2, Y2 = y2 });
            }
        }
    }
}

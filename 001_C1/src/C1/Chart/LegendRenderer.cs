/*
 * Measures and draws a chart legend through an IRenderEngine, and records where each entry landed
 * so a hit test can map a point back to a series or item index. The public GetDesiredSize sorts
 * legend items into named groups and measures each group with the five-argument overload. That
 * leaves behind the group list, the per-entry heights and the scrollbar flag, so Render must come
 * after it, because it lays out groups from that same state. Render removes the border and title,
 * then places items in columns (vertical) or rows (horizontal) and wraps when space runs out. With
 * a vertical scrollbar it instead skips items before the scroll position and reports counts to the
 * scrollable legend. Item text, images, styles and counts come from the series or, when no series
 * is given, from pie, tree map or label-provider controls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Reflection;

namespace C1.Chart
{
    /// <summary>
    /// Object that renders a <see cref="IChartBase"/> control's legend.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class LegendRenderer
    {
        private ILegend legend;
        private IChartBase control;
        /// <summary>
        /// Bounds and index of every entry placed by the last Render. It is cleared at the start of
        /// each Render and searched in order by HitTest.
        /// </summary>
        private List<LegendEntry> _itemsRect = new List<LegendEntry>();
        /// <summary>
        /// Running count, during one Render, of group headers plus vertically laid out visible or
        /// legend-only items, whether or not they were drawn. It is compared with the scroll
        /// position to decide where drawing starts, and it is passed to the scrollbar.
        /// </summary>
        private int _visibleItemsCount;
        /// <summary>
        /// Number of those counted headers and items whose cumulative height still fits inside
        /// _rect; ShowScroll turns it into _maxHightVisibleItem.
        /// </summary>
        private int _firstVisified;
        /// <summary>
        /// Cumulative pixel height of the headers and items counted so far in the current Render,
        /// truncated to int per entry.
        /// </summary>
        private int _visibleItemsHeight;
        /// <summary>
        /// Area inside the border and below the title from the last Render. It bounds the
        /// scrollbar, limits which items are drawn in scrolling mode and is returned by Rect.
        /// </summary>
        private _Rect _rect;
        /// <summary>
        /// Set by ShowScroll to _firstVisified - 1, or to 0 when the scrollbar is hidden, and read
        /// by GetScrollBarPosition in the next Render. The clamp there therefore uses the previous
        /// frame's value.
        /// </summary>
        private int _maxHightVisibleItem;
        /// <summary>
        /// Result of the most recent five-argument GetDesiredSize call: true only for a vertical
        /// layout in vertical-scroll mode whose content is taller than the given height.
        /// </summary>
        private bool _hasScrollbar;
        /// <summary>
        /// Heights of group headers and vertically stacked items in measurement order.
        /// GetDesiredSize fills it, and GetScrollBarPosition reads it backward to find the last
        /// scroll position that still fills the legend.
        /// </summary>
        private List<int> _itemsHeight = new List<int>();
        /// <summary>
        /// Gap in pixels between consecutive groups, also added above a group header that is not
        /// the first measured entry.
        /// </summary>
        private const double GroupIndent = 10.0d;
        private const double GroupPadding = 10.0d;
        /// <summary>
        /// Padding around an item: one on each side of the swatch and one after the text, so every
        /// item is 12 pixels wider and 8 pixels taller than its content.
        /// </summary>
        private const double ItemPadding = 4.0d;

        /// <summary>
        /// Hit-test record of an item's rectangle and the value HitTest returns for it: the series'
        /// index in Chart.Series or, for series-less items, the item index.
        /// </summary>
        private class LegendEntry
        {
            private _Rect rect;
            private int index;
            public _Rect Bounds
            {
                get { return rect; }
                set { rect = value; }
            }
            public int SeriesIndex
            {
                get { return index; }
                set { index = value; }
            }
        }
        /// <summary>
        /// A set of series that contribute at least one item to the same legend group, with the
        /// size the five-argument GetDesiredSize measured for it; Render reuses that size as the
        /// group's box.
        /// </summary>
        private class LegendGroup
        {
            public LegendGroup(string groupName)
            {
                GroupName = groupName;
                DesiredSize = new _Size();
                Series = new List<ISeries>();
            }
            public string GroupName;
            public _Size DesiredSize;
            public IList<ISeries> Series;
            public const double Spacing = 10d;
        }

        /// <summary>
        /// Creates a renderer for the legend.
        /// </summary>
        /// <param name="chart">A <see cref="IChartBase"/>.</param>
        /// <param name="legend">A <see cref="ILegend"/> which represents a legend of the specified chart.</param>
        public LegendRenderer(IChartBase chart, ILegend legend)
        {
            // Neither argument is checked. Every style lookup casts legend to IStyleProvider,
            // which throws for a legend that does not implement it.
            this.control = chart;
            this.legend = legend;
        }

        /// <summary>
        /// Gets a value that indicates whether legend have scrollbar.
        /// </summary>
        protected virtual LegendScrollBars ScrollBars
        {
            // Legends that do not implement IScrollableLegend report None, which keeps the
            // wrapping layout in both measuring and rendering.
            get
            {
                var l = legend as IScrollableLegend;
                if (l == null)
                    return LegendScrollBars.None;
                return l.ScrollBars;
            }
        }
        private _Size _ScrollBarSize
        {
            // Falls back to 12 by 12 for legends that are not scrollable. Only the width is used,
            // to reserve room in the desired size and to place the scrollbar.
            get
            {
                var l = legend as IScrollableLegend;
                if (l == null)
                    return new _Size(12, 12);
                return l.ScrollBarSize;
            }
        }

        /// <summary>
        /// Gets a <see cref="_Rect"/> that represents a bounds of the chart legend.
        /// </summary>
        public _Rect Rect
        {
            get { return _rect; }
        }
        
        /// <summary>
        /// Calculates desired size of the chart legend.
        /// </summary>
        /// <param name="engine">Render engine, used for legend rendering.
        /// <seealso cref="IRenderEngine"/></param>
        /// <param name="w">Ideal legend's width.</param>
        /// <param name="h">Ideal legend's Height.</param>
        /// <returns><see cref="_Size"/> that represents legend desired size.</returns>
        public virtual _Size GetDesiredSize(IRenderEngine engine, double w, double h)
        {
            // Groups come from Chart.Series. When the control is not an IChart the list is null,
            // no groups are built, and the whole legend is measured through the series-less path
            // (pie, tree map or label-provider labels).
            IList<ISeries> _innerSeries = Chart == null ? null : Chart.Series;

            // Cleared first because the five-argument overload and Render both read _groups; it
            // stays null unless at least two groups, or one named group, are found.
            _groups = null;

            _Size desiredSizeWithoutGroup = new _Size(0, 0);
            // Heights are rebuilt by every measurement, so GetScrollBarPosition sees only the
            // current layout.
            _itemsHeight.Clear();

            _Size desiredSizeTitle = new _Size();

            string title = legend.Title;
            if (!string.IsNullOrEmpty(title))
            {
                var style = ((IStyleProvider)legend).GetStyle("Title");
                engine.SetFont(style.Font);
                desiredSizeTitle = engine.MeasureString(title);
                // The 1.3 factor leaves space around the title; Render removes the same 1.3 text
                // heights from the content area, so measuring and drawing stay in step.
                desiredSizeTitle.Height *= 1.3;
            }

            if (_innerSeries != null && _innerSeries.Count > 0)
            {
                _groups = new List<LegendGroup>();
                LegendGroup itemGroup = null;
                for (int i = 0; i < _innerSeries.Count; i++)
                {
                    // Only series shown in the plot or in the legend alone contribute groups;
                    // hidden and plot-only series are left out.
                    if (_innerSeries[i].Visibility == SeriesVisibility.Visible || _innerSeries[i].Visibility == SeriesVisibility.Legend)
                    {
                        int len = GetItemLength(_innerSeries[i]);
                        for (int j = 0; j < len; j++)
                        {
                            _Size imageSize;
                            // Items with neither text nor image take no legend space, so they must
                            // not create a group either.
                            if (string.IsNullOrEmpty(GetItemName(_innerSeries[i], j)) && (GetImageSource(_innerSeries[i], j, out imageSize) == null))
                                continue;

                            string groupName = _innerSeries[i].GetLegendItemGroup(j);
                            itemGroup = _groups.FirstOrDefault(gd => gd.GroupName == groupName);

                            // The unnamed group is kept first so ungrouped items are drawn ahead
                            // of named groups; named groups follow in first-seen order.
                            if (itemGroup == null)
                            {
                                itemGroup = new LegendGroup(groupName);
                                if (string.IsNullOrEmpty(groupName))
                                    _groups.Insert(0, itemGroup);
                                else
                                    _groups.Add(itemGroup);
                            }
                            // A series is listed once per group even when several of its items
                            // share the group, because measurement and rendering walk all items of
                            // each listed series again.
                            if (!itemGroup.Series.Contains(_innerSeries[i]))
                                itemGroup.Series.Add(_innerSeries[i]);
                        }
                    }
                }
                // A single unnamed group is the same as no grouping, so clearing _groups sends
                // measurement and Render down the plain path without headers. With exactly one
                // group, itemGroup is that group, because it was the last one looked up.
                if (_groups.Count == 1 && string.IsNullOrEmpty(itemGroup.GroupName))
                    _groups = null;
                if (_groups != null && _groups.Count >= 1)
                {
                    desiredSizeWithoutGroup = new _Size(0, 0);

                    Position pos = GetPosition(w, h);
                    // Left or right legends stack groups top to bottom; top or bottom legends
                    // place them side by side.
                    bool isHorizontal = pos.IsLeft() || pos.IsRight();
                    int countAllGroups = 0;
                    foreach (LegendGroup group in _groups)
                        countAllGroups += group.Series.Count;
                    foreach (LegendGroup group in _groups)
                    {
                        // A side legend whose scrollable legend reports no scrollbars divides the
                        // height among groups by their share of series. For example, with h = 300,
                        // a group holding 1 of 3 series gets 300 * 1 / 3 - 2 * 10 = 80, and never
                        // less than 10. For a legend that is not an IScrollableLegend the
                        // comparison is false and the else branch runs.
                        if (isHorizontal && ((legend as IScrollableLegend)?.ScrollBars == LegendScrollBars.None))
                        {
                            double newH = Math.Max(GroupIndent, h * group.Series.Count / countAllGroups - 2 * GroupIndent);
                            group.DesiredSize = GetDesiredSize(engine, w, newH, group.Series, group.GroupName);
                            desiredSizeWithoutGroup.Height += group.DesiredSize.Height + GroupIndent;
                            desiredSizeWithoutGroup.Width = Math.Max(desiredSizeWithoutGroup.Width, group.DesiredSize.Width);
                        }
                        else
                        {
                            // Otherwise each group is measured in the space left by the previous
                            // ones. A side legend loses the group's height and a top or bottom
                            // legend its width, and the totals add one GroupIndent per group.
                            group.DesiredSize = GetDesiredSize(engine, w, h, group.Series, group.GroupName);
                            if (isHorizontal)
                            {
                                h -= group.DesiredSize.Height;
                                desiredSizeWithoutGroup.Height += group.DesiredSize.Height + GroupIndent;
                                desiredSizeWithoutGroup.Width = Math.Max(desiredSizeWithoutGroup.Width, group.DesiredSize.Width);
                            }
                            else
                            {
                                w -= group.DesiredSize.Width;
                                desiredSizeWithoutGroup.Width += group.DesiredSize.Width + GroupIndent;
                                desiredSizeWithoutGroup.Height = Math.Max(desiredSizeWithoutGroup.Height, group.DesiredSize.Height);
                            }
                        }
                    }
                    // calculate desiredSize
                    if (isHorizontal)
                        desiredSizeWithoutGroup.Height -= GroupIndent;
                    else
                        desiredSizeWithoutGroup.Width -= GroupIndent;
                }
            }
            // A zero width means there is no grouping, or the groups measured empty, so the legend
            // is measured as one list. With no series, the null list makes the overload use the
            // series-less labels.
            if (desiredSizeWithoutGroup.Width == 0)
                desiredSizeWithoutGroup = GetDesiredSize(engine, w, h, _innerSeries, null);

            desiredSizeWithoutGroup.Height += desiredSizeTitle.Height;
            desiredSizeWithoutGroup.Width = Math.Max(desiredSizeWithoutGroup.Width, desiredSizeTitle.Width);
            // _hasScrollbar holds the outcome of the last five-argument call made above.
            if (_hasScrollbar)
                desiredSizeWithoutGroup.Width += _ScrollBarSize.Width;
            var style1 = ((IStyleProvider)legend).GetStyle("Border");
            // Border room is reserved only when a stroke colour exists with positive thickness,
            // one thickness on each side.
            if (style1 != null && style1.Stroke != null && style1.StrokeThickness > 0)
            {
                desiredSizeWithoutGroup.Width += 2 * style1.StrokeThickness;
                desiredSizeWithoutGroup.Height += 2 * style1.StrokeThickness;
            }
            return desiredSizeWithoutGroup;
        }

        private List<LegendGroup> _groups;

        /// <summary>
        /// Calculates desired size of the chart legend, by widtg and height relativly to chartSeries.
        /// </summary>
        /// <param name="engine">Render engine, used for legend rendering.
        /// <seealso cref="IRenderEngine"/></param>
        /// <param name="w">Available width.</param>
        /// <param name="h">Available Height.</param>
        /// <param name="chartSeries">IList of chart series that  need be rendered.</param>
        /// <param name="groupName">A string that determines if group exists.</param>
        /// <returns><see cref="_Size"/> that represents legend desired size.</returns>
        public _Size GetDesiredSize(IRenderEngine engine, double w, double h, IList<ISeries> chartSeries, string groupName)
        {
            // Walks the same items as the five-argument Render, in the same order and with the
            // same filters. It accumulates GetItemSize results into columns (vertical) or rows
            // (horizontal), plus an optional group header.
            var _style = ((IStyleProvider)legend).GetStyle(null);
            Position pos = GetPosition(w, h);
            bool _isHorizontal = pos.IsLeft() || pos.IsRight();
            // With several groups in a top or bottom legend, ungrouped items get a one-space
            // header, so that block reserves header height like the named groups; Render applies
            // the same rule.
            if (string.IsNullOrEmpty(groupName) && _groups != null && _groups.Count > 1 && !_isHorizontal)
            {
                groupName = " "; // " " uses to signal that other groups exist
            }
            _Size size = new _Size();
            if (!string.IsNullOrEmpty(groupName))
            {
                _Style style = ((IStyleProvider)legend).GetStyle("GroupHeader");
                engine.SetFont(style.Font);
                size = engine.MeasureString(groupName);
                // Header height is scaled by 1.1, the same factor Render uses to move past a drawn
                // header.
                size.Height *= 1.1;
                // Only a header that follows earlier entries carries the group gap before it.
                if (_itemsHeight.Count > 0)
                    _itemsHeight.Add((int)(size.Height + GroupIndent));
                else
                    _itemsHeight.Add((int)size.Height);
            }
            _Size result = new _Size();
            // A null list stands for the series-less path: one pass with a null series, whose item
            // count and names come from the pie, tree map or label-provider control.
            int count = chartSeries == null ? 1 : chartSeries.Count;
            double finalHeight = 0;
            double finalWidth = 0;
            Orientation orientation = legend.Orientation;
            // Auto orientation stacks items vertically only when the legend sits left or right.
            bool isVertical = orientation == Orientation.Vertical || (orientation == Orientation.Auto && (pos.IsLeft() || pos.IsRight()));
            for (int i = 0; i < count; i++)
            {
                ISeries ser = chartSeries == null ? null : chartSeries[i];
                int len = GetItemLength(ser);
                for (int j = 0; j < len; j++)
                {
                    SeriesVisibility visibility = GetVisibilityItem(ser);
                    
                    string itemName = GetItemName(ser, j);
                    string itemGroupName = GetItemGroupName(ser, j);
                    _Size itemImageSize;
                    object imageSource = GetImageSource(ser, j, out itemImageSize);
                    
                    // An item without a group is matched to an empty, null or single-space groupName
                    // through this assignment, because string.Compare treats null and "" as different.
                    if (string.IsNullOrEmpty(itemGroupName) && (string.IsNullOrEmpty(groupName) || groupName == " "))
                    {
                        itemGroupName = groupName;
                    }
                    if (string.IsNullOrEmpty(itemName) && imageSource == null)
                        continue;
                    // Items of another group, and items of hidden or plot-only series, are
                    // skipped; legend-only series still take space.
                    if (string.Compare(itemGroupName, groupName) != 0 || visibility == SeriesVisibility.Hidden || visibility == SeriesVisibility.Plot)
                        continue;
                    engine.SetFont(_style.Font);
                    var itemSize = GetItemSize(engine, itemName, itemImageSize);
                    if (isVertical)
                    {
                        // Without vertical scrolling, a column that would exceed h is closed: its
                        // width is added to the total, its height is kept if it is the tallest,
                        // and the item starts a new column. For example, with h = 100 and items 40
                        // high, three items give a height of 80 and two columns. With vertical
                        // scrolling all items stay in one column.
                        if (ScrollBars != LegendScrollBars.Vertical && finalHeight + itemSize.Height > h)
                        {
                            result.Width += finalWidth;
                            finalWidth = 0;
                            if (result.Height < finalHeight)
                                result.Height = finalHeight;
                            finalHeight = 0;
                            finalHeight += itemSize.Height;
                        }
                        else
                        {
                            finalHeight += itemSize.Height;
                        }
                        // Only vertically stacked items record their height for scrolling.
                        _itemsHeight.Add((int)itemSize.Height);
                        if (finalWidth < itemSize.Width)
                            finalWidth = itemSize.Width;
                        continue;
                    }
                    // Horizontal layout wraps to a new row when the item would pass w; the
                    // finished row's height is added and the widest row is kept.
                    if (finalWidth + itemSize.Width > w)
                    {
                        result.Height += finalHeight;
                        finalHeight = 0;
                        if (result.Width < finalWidth)
                            result.Width = finalWidth;
                        finalWidth = 0;
                        finalWidth += itemSize.Width;
                    }
                    else
                    {
                        finalWidth += itemSize.Width;
                    }
                    if (finalHeight < itemSize.Height)
                        finalHeight = itemSize.Height;
                }
            }
            // The last column or row is still open and has not been added to the result yet.
            if (isVertical)
            {
                if (result.Height < finalHeight)
                    result.Height = finalHeight;
                result.Width += finalWidth;
            }
            else
            {
                if (result.Width < finalWidth)
                    result.Width = finalWidth;
                result.Height += finalHeight;
            }
            result.Height += size.Height;
            result.Width = Math.Max(result.Width, size.Width);
            // The scrollbar is needed only in vertical-scroll mode with a vertical layout whose
            // single column is taller than h.
            _hasScrollbar = ScrollBars == LegendScrollBars.Vertical & isVertical && result.Height > h;
            return result;
        }

        /// <summary>
        /// Renders the legend to specified rectangle and clears a cache that was used for <see cref="HitTest"/>.
        /// </summary>
        /// <param name="engine">Render engine, used for legend rendering.
        /// <seealso cref="IRenderEngine"/></param>
        /// <param name="pos">An <see cref="Position"/> of the legend relativly to the control.</param>
        /// <param name="rect">A <see cref="_Rect"/> on the browser's canvas to render legend into.</param>
        public virtual void Render(IRenderEngine engine, Position pos, _Rect rect)
        {
            // Clearing first means HitTest finds nothing after an empty or hidden legend, rather
            // than entries from an earlier frame.
            _itemsRect.Clear();
            if (rect.Width <= 0 || rect.Height <= 0)
                return;
            // A legend with Position.None draws nothing but still hides any scrollbar left from
            // before.
            if (pos == Position.None)
            {
                ShowScroll(false);
                return;
            }

            var elementStyle = ((IStyleProvider)legend).GetStyle("Border");
            if (elementStyle != null)
            {
                if (elementStyle.Fill != null || elementStyle.Stroke != null)
                {
                    double dw = elementStyle.StrokeThickness;
                    elementStyle.SetStroke(engine);
                    engine.SetFill(elementStyle.Fill);
                    // The rectangle is inset by half the stroke so the whole stroke lies inside
                    // rect; afterwards the content area shrinks by one full thickness on each
                    // side.
                    engine.DrawRect(rect.Left + dw * 0.5, rect.Top + dw * 0.5, rect.Width - dw, rect.Height - dw);
                    if (dw > 0)
                    {
                        rect.Left += dw;
                        rect.Width -= 2.0 * dw;
                        rect.Top += dw;
                        rect.Height -= 2.0 * dw;
                    }
                }
            }

            engine.SetClipRect(rect);
            string title = legend.Title;
            if (!string.IsNullOrEmpty(title))
            {
                _Style style = ((IStyleProvider)legend).GetStyle("Title");
                engine.SetFont(style.Font);
                engine.SetFill(style.Stroke);
                _Size titleSize = engine.MeasureString(title);
                // The title is centred horizontally and placed 0.2 of its text height below the
                // top; the content then starts 1.3 text heights lower, as GetDesiredSize assumed.
                RenderUtils.RenderText(engine, title, new _Point(rect.Left + 0.5 * rect.Width, rect.Top + 0.2 * titleSize.Height), 1, 0, null, null, null);
                titleSize.Height *= 1.3;
                rect.Top += titleSize.Height;
                rect.Height -= titleSize.Height;
            }

            // zero series
            IList<ISeries> series = Chart == null ? null : Chart.Series;
            if (series == null)
                GetItemLength(null);
            // The content area below the title is kept for ShowScroll, the visibility check on
            // items and the Rect property; the scroll counters restart for this frame.
            _rect = new _Rect(rect.Left, rect.Top, rect.Width, rect.Height);
            _firstVisified = 0;
            _visibleItemsCount = 0;
            _visibleItemsHeight = 0;
            bool isHorizontal = pos.IsLeft() || pos.IsRight();
            // _groups comes from the last GetDesiredSize call, so that call must come before
            // Render. Each group is drawn into a box of its measured size, starting at the current
            // corner.
            if (_groups != null && _groups.Count > 0)
            {
                foreach (LegendGroup group in _groups)
                {
                    _Rect r = new _Rect(rect.Left, rect.Top, group.DesiredSize.Width, group.DesiredSize.Height);
                    // With vertical scrolling, a side legend gives every group the full width,
                    // since groups stack in one column with the scrollbar at the right edge.
                    if (isHorizontal && ScrollBars == LegendScrollBars.Vertical)
                        r.Width = rect.Width;
                    _Point pt = Render(engine, pos, r, group.Series, group.GroupName);
                    if (isHorizontal)
                    {
                        // While scrolling, items before the scroll position do not move the
                        // returned point. The next group therefore starts where this one actually
                        // ended, plus the group gap when anything was drawn below the top.
                        if (_hasScrollbar)
                        {
                            if (pt.Y > _rect.Top)
                                pt.Y += GroupIndent;
                            rect.Top = pt.Y;
                            _visibleItemsHeight += (int)GroupIndent;
                        }
                        else
                        {
                            // Without scrolling, each group takes its measured height plus the
                            // gap.
                            rect.Top += r.Height + GroupIndent;
                        }
                    }
                    else
                    {
                        // Top and bottom legends move right by the group width plus the gap.
                        rect.Left += r.Width + GroupIndent;
                    }
                }
                // The scrollbar is updated only after all groups are drawn, because it needs the
                // final counters.
                ShowScroll(_hasScrollbar);
                FinalizeRendering(engine);

                return; // exit from render
            }
            Render(engine, pos, rect, series, null);
            ShowScroll(_hasScrollbar);
            FinalizeRendering(engine);
        }
        private void FinalizeRendering(IRenderEngine engine)
        {
            // Clears the clip rectangle set at the start of Render; any exception from the engine
            // is swallowed so it cannot escape Render.
            try
            {
                engine.SetClipRect(null);
            }
            catch
            {
            }
        }
        private void ShowScroll(bool show)
        {
            var l = legend as IScrollableLegend;
            if (l == null)
                return;
            // _firstVisified counts the headers and items that fit in the content height; one less
            // is stored for the scrollbar and for the next GetScrollBarPosition.
            _maxHightVisibleItem = _firstVisified - 1; // adjust counter

            // The scrollbar runs the full height along the right edge of the content area and
            // receives 0, the total counted entries and the adjusted fit count. When it is not
            // requested or nothing fit, it is hidden and the stored value drops to 0.
            if (show && _maxHightVisibleItem >= 0)
            {
                double w = _ScrollBarSize.Width;
                l.ShowScrollBar(new _Rect(_rect.Right - w, _rect.Top, w, _rect.Height), 
                  0, _visibleItemsCount, _maxHightVisibleItem);
            }
            else
            {
                _maxHightVisibleItem = 0;
                l.HideScrollBar();
            }
        }
        private int GetScrollBarPosition()
        {
            // The scroll offset, counted in headers and items, applies only to scrollable legends
            // not oriented horizontally; otherwise drawing starts at the first entry.
            int position = legend is IScrollableLegend && legend.Orientation != Orientation.Horizontal
                ? ((IScrollableLegend)legend).ScrollPosition : 0;
            // An offset past the end is pulled back to the last one that still fills the area:
            // heights are summed from the last entry backward until they reach the content height,
            // and the position becomes that index plus 2. For example, five entries of 20, a
            // 50-high area and a stored fit count of 2 give a limit of 4, and an offset of 6
            // becomes 2 + 2 = 4. If the heights never reach the area, the loop ends at -1, so
            // drawing starts at the first entry.
            if (position > _itemsHeight.Count - _maxHightVisibleItem + 1)
            {
                int h = 0;
                position = _itemsHeight.Count - 1;
                for (; position >= 0; position--)
                {
                    h += _itemsHeight[position];
                    if (h >= _rect.Height)
                    {
                        position += 2;
                        break;
                    }
                }
            }
            return position;
        }
        /// <summary>
        /// Renders the legend to specified rectangle.
        /// </summary>
        /// <param name="engine">Render engine, used for legend rendering.
        /// <seealso cref="IRenderEngine"/></param>
        /// <param name="pos">An <see cref="Position"/> of the legend relativly to the control.</param>
        /// <param name="rect">A <see cref="_Rect"/> on the browser's canvas to render legend into.</param>
        /// <param name="chartSeries">IList of chart series that  need be rendered.</param>
        /// <param name="groupName">A string that determines if group exists.</param>
        /// <returns><see cref="_Point"/> , that is the Endpoint</returns>
        public _Point Render(IRenderEngine engine, Position pos, _Rect rect, IList<ISeries> chartSeries, string groupName)
        {
            // Places the items of chartSeries that belong to groupName, starting at rect's
            // top-left, and records each one in _itemsRect. It returns the point just past the
            // last item, which the three-argument Render uses to stack groups while scrolling.
            var _elemStyle = ((IStyleProvider)legend).GetStyle(null);
            _Point endpoint = new _Point(rect.Left, rect.Top);
            var _isHorizontal = pos.IsLeft() || pos.IsRight();
            // Same one-space header rule as in measurement, so the drawn layout matches the
            // measured one.
            if (string.IsNullOrEmpty(groupName) && _groups != null && _groups.Count > 1 && !_isHorizontal)
            {
                groupName = " "; // " " uses to signal that other groups exist
            }
            var startItemPosition = GetScrollBarPosition();
            if (!string.IsNullOrEmpty(groupName))
            {
                _Style style = ((IStyleProvider)legend).GetStyle("GroupHeader");
                engine.SetFont(style.Font);
                object color = style.Stroke;
                // The header is drawn at half opacity when no series in the group is fully
                // visible, that is, when every listed series is shown only in the legend.
                if (chartSeries.FirstOrDefault(cs=>cs.Visibility == SeriesVisibility.Visible) == null) {
                  engine.SetFill(engine.SetOpacity(color, 0.5));
                } else {
                  engine.SetFill(color);
                }
                var size = engine.MeasureString(groupName);
                // A header scrolled out of view is not drawn and does not move the endpoint, yet
                // it still counts toward the scroll counters like an item.
                if (_visibleItemsCount >= startItemPosition)
                {
                    RenderUtils.RenderText(engine, groupName, new _Point(rect.Left + 0.5 * rect.Width, rect.Top), 1, 0, null, null, null);
                    endpoint.Y += size.Height * 1.1;
                }
                _visibleItemsHeight += (int)(size.Height * 1.1);
                if (_visibleItemsHeight <= _rect.Height)
                    _firstVisified++;
                _visibleItemsCount++;
            }
            int count = chartSeries == null ? 1 : chartSeries.Count;
            _Point topLeft = endpoint.Clone();
            double finalHeight = 0;
            double finalWidth = 0;
            Orientation orientation = legend.Orientation;
            bool isVertical = orientation == Orientation.Vertical || (orientation == Orientation.Auto && (pos.IsLeft() || pos.IsRight()));
            // When HasBackForwardScrollBar is true, series are walked from last to first; for pie
            // and tree map controls the items inside each series are reversed as well.
            bool hasScrolbar = HasBackForwardScrollBar();
            bool reverseItems = hasScrolbar && (_PieChartHelper != null || _TreeMapHelper != null);
            for (int i = hasScrolbar ? count - 1 : 0; (hasScrolbar ? 0 <= i : i < count); i = hasScrolbar ? i - 1 : i + 1)
            {
                ISeries ser = chartSeries == null ? null : chartSeries[i];
                int lenght = GetItemLength(ser);
                SeriesVisibility visibility = GetVisibilityItem(ser);
                for (int j = 0; j < lenght; j++)
                {
                    // ij is the real item index used for every lookup and for the hit-test index;
                    // j only drives the loop.
                    int ij = reverseItems ? lenght - j - 1 : j;
                    string itemName = GetItemName(ser, ij);
                    string itemGroupName = GetItemGroupName(ser, ij);
                    _Size itemImageSize;
                    object imageSource = GetImageSource(ser, ij, out itemImageSize);
                    // Ungrouped items are matched to an empty or one-space group here, exactly as
                    // in measurement.
                    if (string.IsNullOrEmpty(itemGroupName) && (string.IsNullOrEmpty(groupName) || groupName == " "))
                    {
                        itemGroupName = groupName;
                    }
                    if (string.IsNullOrEmpty(itemName) && imageSource == null)
                        continue;
                    
                    if (string.Compare(itemGroupName, groupName) != 0 || visibility == SeriesVisibility.Hidden || visibility == SeriesVisibility.Plot)
                        continue;
                    
                    engine.SetFont(_elemStyle.Font);
                    var itemSize = GetItemSize(engine, itemName, itemImageSize);

                    if (isVertical)
                    {
                        // A new column starts when the item would end more than 1 pixel below the
                        // box, and the tolerance absorbs rounding. The x step uses the widest item
                        // of the finished column, and in vertical-scroll mode items never wrap.
                        if (ScrollBars != LegendScrollBars.Vertical && (endpoint.Y + itemSize.Height - (topLeft.Y + rect.Height)) > 1.0d)
                        {
                            endpoint.Y = topLeft.Y;
                            endpoint.X += finalWidth;
                            finalWidth = 0;
                        }
                    }
                    else if ((endpoint.X + itemSize.Width - (topLeft.X + rect.Width)) > 1.0d)
                    {
                        // Horizontal layout returns to the left edge and moves down by the tallest
                        // item of the finished row.
                        endpoint.X = topLeft.X;
                        endpoint.Y += finalHeight;
                        finalHeight = 0;
                    }

                    var itemRect = new _Rect(endpoint.X, endpoint.Y, itemSize.Width, itemSize.Height);
                    bool added = true;
                    if (visibility == SeriesVisibility.Legend || visibility == SeriesVisibility.Visible)
                    {
                        // Only vertical layouts scroll. An item at or past the scroll position is
                        // drawn if its bottom stays within 1 pixel of the content bottom. An
                        // earlier item is neither drawn nor recorded, and its height is taken back
                        // so the endpoint does not move.
                        if (isVertical)
                        {
                            if (_visibleItemsCount >= startItemPosition)
                            {
                                if (itemRect.Bottom <= _rect.Bottom + 1.0d)
                                    RenderSeriesItem(engine, ser, ij, itemRect);
                            }
                            else
                            {
                                added = false;
                                endpoint.Y -= itemSize.Height;
                            }
                            // Every counted item adds its height, and those still fitting within
                            // the content height raise _firstVisified, which ShowScroll turns into
                            // the scrollbar's value.
                            _visibleItemsHeight += (int)itemSize.Height;
                            if (_visibleItemsHeight <= _rect.Height)
                                _firstVisified++;
                            _visibleItemsCount++;
                        }
                        else
                            RenderSeriesItem(engine, ser, ij, itemRect);
                    }
                    // The hit-test index is the series' position in Chart.Series, so every item of
                    // one series maps to the same value; series-less items use their own index.
                    if (added)
                        _itemsRect.Add(new LegendEntry
                        {
                            Bounds = itemRect,
                            SeriesIndex = ser == null ? ij : this.Chart.Series.IndexOf(ser)
                        });
                    if (isVertical)
                    {
                        endpoint.Y += itemSize.Height;
                        if (finalWidth < itemSize.Width)
                            finalWidth = itemSize.Width;
                    }
                    else
                    {
                        endpoint.X += itemSize.Width;
                        if (finalHeight < itemSize.Height)
                            finalHeight = itemSize.Height;
                    }
                }
                // Fill is reset after each series, before the next series or the caller draws.
                engine.SetFill(null);
            }
            return endpoint;
        }
        
        /// <summary>
        /// Gets the position that will be used for legend rendering.
        /// </summary>
        /// <param name="w">Available width for calculating.</param>
        /// <param name="h">Available Height for calculating.</param>
        /// <returns>A <see cref="Position"/> value.</returns>
        public Position GetPosition(double w, double h)
        {
            // Auto picks Right when the area is at least as wide as it is tall, and Bottom
            // otherwise. For example, w = 800 and h = 400 give Right, while w = 400 and h = 800
            // give Bottom.
            if (legend.Position == Position.Auto)
            {
                if (w >= h)
                    return Position.Right;
                return Position.Bottom;
            }
            return legend.Position;
        }

        /// <summary>
        /// Performs hit test on point and returns byte value, indicating the chart element that is the closest to the specified point.
        /// </summary>
        /// <param name="pt">A <see cref="_Point"/> that will be used for HitTesting.</param>
        /// <returns>Integer value that indicates the chart element that is the closest to the specified point.</returns>
        public virtual int HitTest(_Point pt)
        {
            // Returns the recorded index of the first entry from the last Render whose bounds
            // contain the point, or -1; entries are checked in the order they were placed.
            var list = _itemsRect;
            for (int i = 0; i < _itemsRect.Count; i++)
            {
                var r = list[i];
                if (r == null || !r.Bounds.Contains(pt.X, pt.Y))
                    continue;
                return r.SeriesIndex;
            }
            return -1;
        }
        
        #region Pie's helpers
        protected IChart Chart
        {
            // Null when the control is not an IChart, which switches several helpers to their
            // series-less branches.
            get { return this.control as IChart; }
        }
        private IPieChart _PieChartHelper
        {
            get { return this.control as IPieChart; }
        }
        private ITreeMap _TreeMapHelper
        {
            get { return this.control as ITreeMap; }
        }
        private bool IsPieChart
        {
            get
            {
                // Checks for funnel mode. The first series' own type decides, with the chart type
                // used when that series has no type or when there are no series; in this mode each
                // X item becomes a legend entry.
                if (Chart.Series.Count == 0)
                    return Chart.ChartType == ChartType.Funnel;
                return Chart.Series[0].ChartType == ChartType.Funnel || (!(Chart.Series[0].ChartType.HasValue) && Chart.ChartType == ChartType.Funnel);
            }
        }
        private int GetItemLength(ISeries ser)
        {
          if (ser != null)
          {
            // In funnel mode a series contributes one item per chart X item; without X items it
            // gives one per value of its first value array, or else a single item.
            if (IsPieChart)
            {
              IList<object> list = Chart.GetXItems();
              if (list != null)
                return list.Count;
              double[] values = ser.GetValues(0);
              if (values != null)
                return values.Length;
              return 1;
            }
            return ser.GetLegendItemLength();
          }
          else if (_PieChartHelper != null)
          {
            // Without a series, the count comes from the first label source the control offers:
            // pie labels, tree map labels or a label-provider list; a null array counts as zero.
            string[] labelsPie = _PieChartHelper.GetLegendLabels();
            return labelsPie == null ? 0 : labelsPie.Length;
          }
          else if (_TreeMapHelper != null)
          {
            string[] labels = _TreeMapHelper.GetLegendLabels();
            return labels == null ? 0 : labels.Length;
          }
          else if (control is ILegendLabelsProvider)
          {
            List<string> labels = ((ILegendLabelsProvider)control).GetLegendLabels();
            return labels == null ? 0 : labels.Count;
          }
          return 0;
        }
        private string GetItemName(ISeries ser, int i) {
            if (ser != null)
            {
                // Funnel items are named after the X item. Without X items, the BindingX member of
                // the bound object is read from a DataRowView column or a public property, and the
                // series name is used when that yields nothing.
                if (IsPieChart)
                {
                    IList<object> list = Chart.GetXItems();
                    if (list != null)
                    {
                        return list[i].ToString();
                    }
                    else
                    {
                        object obj = ser.GetItem(i);
                        object x = null;
                        System.Data.DataRowView dr = obj as System.Data.DataRowView;
                        if (dr != null)
                        {
                            // Any exception while reading the column leaves x null, so the
                            // series-name fallback applies.
                            try
                            {
                                x = dr[ser.BindingX];
                            }
                            catch
                            {
                                x = null;
                            }
                        }
                        else if (obj != null)
                        {
                            PropertyInfo pi = obj.GetType().GetProperty(ser.BindingX);
                            if (pi != null)
                                x = pi.GetValue(obj, null);
                        }
                        if (x != null)
                            return x.ToString();
                        return ser.Name;
                    }
                }
                return ser.GetLegendItemName(i);
            }
            else if (_PieChartHelper != null)
                return  _PieChartHelper.GetLegendLabels()[i];
            else if (_TreeMapHelper != null)
                return _TreeMapHelper.GetLegendLabels()[i];
            else if (control is ILegendLabelsProvider)
                return ((ILegendLabelsProvider)control).GetLegendLabels()[i];
            return null;
        }
        private string GetItemGroupName(ISeries ser, int i)
        {
            // Items without a series have no group and therefore fall into the ungrouped block.
            if (ser != null)
                return ser.GetLegendItemGroup(i);
            return null;
        }
        private object GetImageSource(ISeries ser, int i, out _Size size)
        {
            // The 10 by 10 default is the swatch size used for measuring and drawing; a series may
            // change it through the ref parameter while also returning an image.
            size = new _Size(10, 10);
            if (ser != null)
                return ser.GetLegendItemImageSource(i, ref size);
            return null;
        }
        protected virtual ChartType GetItemChartType(ISeries ser)
        {
            IChart chart = this.Chart;
            if (chart != null)
            {
                // The series' own type takes precedence over the chart type; with SymbolSize 0 the
                // symbol variants fall back to Line, so the swatch is a plain line. Without an
                // IChart every swatch is drawn as Column.
                ChartType? currentType = ser.ChartType;
                if (!currentType.HasValue)
                    currentType = chart.ChartType;
                if (ser.SymbolSize == 0)
                {
                    switch (currentType.Value)
                    {
                        case ChartType.LineSymbols:
                        case ChartType.SplineSymbols:
                        case ChartType.StepSymbols: currentType = ChartType.Line;
                            break;
                    }
                }
                return currentType.Value;
            }
            return ChartType.Column;
        }
        private _Style GetItemStyle(ISeries ser, int i)
        {
            _Style style = null;
            IChart c = Chart;
            if (c != null)
            {
                // In funnel mode the series' whole style is used, and a missing fill gets the
                // palette colour for the item's index.
                style = IsPieChart ? ((IStyleProvider)ser).GetStyle(null) : ser.GetLegendItemStyle(i);
                if (IsPieChart)
                {
                    if (style != null && style.Fill == null)
                        style.Fill = Chart.GetColor(i);
                    i = 0;
                }
                // In series selection mode the selected series, unless it is a waterfall, gets the
                // Selected style combined with its own.
                if (c.SelectionMode == ChartSelectionMode.Series && ! (ser is IWaterfall) && ser == c.SelectedSeries)
                {
                    _Style ss = ((IStyleProvider)control).GetStyle("Selected");
                    if (ss != null)
                        style = ss.Combine(style);
                }
            } else
            {
                // Without an IChart, a pie control in point selection mode gives the selected item
                // the Selected style. For a sunburst, the selected index is first mapped to its
                // root item's index, or to -1 when there is no item.
                IPieChart c1 = control as IPieChart;
                if (c1 != null)
                {
                    int index = c1.SelectedIndex;
                    ISunburst sun = c1 as ISunburst;
                    if (sun != null)
                    {
						TreeItem item = sun.GetTreeItem(index);
                        index = item != null ? item.RootIndex : -1;
                    }
                    if (c1.SelectionMode == ChartSelectionMode.Point && i == index)
                    {
                        _Style ss = ((IStyleProvider)control).GetStyle("Selected");
                        if (ss != null)
                            style = ss;
                    }
                }
            }
            // A missing style falls back to a 1-pixel style with no colours.
            if (style == null)
                style = new _Style {  StrokeThickness = 1 };
            // A missing fill takes the palette colour, by item index without an IChart and by
            // series index with one. The stroke copies it before the fill is made 70% opaque, so
            // the outline stays at full strength; a non-zero CustomPalette metric keeps the fill
            // opaque.
            if (style.Fill == null)
            {
                if (c == null)
                    style.Fill = control.GetColor(i);
                else
                {
                    int index = c.Series.IndexOf(ser);
                    style.Fill =  c.GetColor(index);
                }
                if (style.Stroke == null)
                {
                    style.Stroke = style.Fill;
                }
                IMetricProvider mp = control as IMetricProvider;
                if (mp == null || mp.GetMetric("CustomPalette")==0.0d)
                    style.Fill = RenderUtils.SetOpacity(style.Fill, 0.7d);
            }
            return style;
        }
        private SeriesVisibility GetVisibilityItem(ISeries ser)
        {
            if (ser != null)
            {
                return ser.Visibility;
            }
            // Series-less items count as fully visible.
            return SeriesVisibility.Visible;
        }
        private SymbolMarker GetSymbolMarker(ISeries ser)
        {
            if (ser != null)
            {
                return ser.SymbolMarker;
            }
            // Series-less items use the Box marker.
            return SymbolMarker.Box;
        }

        private _Size GetItemSize(IRenderEngine engine, string itemName, _Size labelSize)
        {
            // Text is measured unbounded for NoWrap or an ItemMaxWidth of 0, capped at
            // ItemMaxWidth for Truncate, and otherwise wrapped within ItemMaxWidth with unlimited
            // height. The swatch is widened by the text width and raised to the text height when
            // the text is taller.
            if (!string.IsNullOrEmpty(itemName))
            {
                _Size size;
                if (legend.TextWrapping == TextWrapping.NoWrap || legend.ItemMaxWidth == 0)
                    size = engine.MeasureString(itemName);
                else if (legend.TextWrapping == TextWrapping.Truncate)
                {
                    size = engine.MeasureString(itemName);
                    size.Width = Math.Min(size.Width, legend.ItemMaxWidth);
                }
                else
                    size = engine.MeasureString(itemName, new _Size(legend.ItemMaxWidth, double.PositiveInfinity));
                labelSize.Width += size.Width;
                if (labelSize.Height < size.Height)
                    labelSize.Height = size.Height;
            }
            // Three paddings are added to the width and two to the height. For example, a 10 by 10
            // swatch with text measuring 50 by 14 gives 72 by 22, and without text it gives 22 by
            // 18.
            labelSize.Width += 2 * ItemPadding + ItemPadding;
            labelSize.Height += 2 * ItemPadding;
            return labelSize;
        }
        private void RenderSeriesItem(IRenderEngine engine, ISeries ser, int itemIndex, _Rect rect)
        {
            // A series that implements ILegendItemsProvider can choose a swatch type per item,
            // overriding GetItemChartType.
            ChartType chartType = GetItemChartType(ser);
            if (ser is ILegendItemsProvider)
            {
                chartType = ((ILegendItemsProvider)ser).GetChartType(itemIndex);
            }
            engine.SetStrokeThickness(1);
            double padLeft = ItemPadding;
            _Style _elemStyle = ((IStyleProvider)legend).GetStyle(null);
            _Style itemStyle = GetItemStyle(ser, itemIndex);
            object fillColor = itemStyle.Fill;
            object strokeColor = itemStyle.Stroke;
            object textStroke = _elemStyle.Stroke;

            // Legend-only series are drawn at half opacity, text included; other series apply the
            // control's Alpha, when below 1, to swatch colours only.
            if (GetVisibilityItem(ser) == SeriesVisibility.Legend)
            {
                fillColor = engine.SetOpacity(fillColor, 0.5);
                strokeColor = engine.SetOpacity(strokeColor, 0.5);
                textStroke = engine.SetOpacity(textStroke, 0.5);
            }
            else
            {
                double alpha = control.Alpha;
                if (alpha < 1)
                {
                    fillColor = engine.SetOpacity(fillColor, alpha);
                    strokeColor = engine.SetOpacity(strokeColor, alpha);
                }
            }

            engine.SetFill(fillColor);
            engine.SetStroke(strokeColor);
            engine.SetStrokeThickness(1);
            engine.SetStrokePattern(itemStyle.StrokePattern);
            _Size imageSource;
            object data = GetImageSource(ser, itemIndex, out imageSource);
            double centralLinePosY = rect.Top + 0.5 * rect.Height;
            double width = imageSource.Width;
            double height = imageSource.Height;
            // An image replaces the drawn swatch; it is centred vertically and starts one padding
            // from the left.
            if (data != null)
                engine.DrawImage(data, rect.Left + padLeft, centralLinePosY - 0.5 * height, width, height);
            else
            {
                // Filled types draw a rectangle of the swatch size. Markers use 0.6 of the smaller
                // swatch side, centred in the swatch, and line types draw a horizontal line
                // through the middle, at most 10 thick. Types not listed here draw no swatch.
                switch (chartType)
                {
                    case ChartType.Area:
                    case ChartType.SplineArea:
                    case ChartType.StepArea:
                        engine.DrawRect(rect.Left + padLeft, centralLinePosY - 0.5 * height, width, height );
                        break;
                    case ChartType.Column:
                    case ChartType.Bar:
                    case ChartType.Funnel:
                    case ChartType.Histogram:
                    case ChartType.RangedHistogram:
                        engine.DrawRect(rect.Left + padLeft, centralLinePosY - 0.5 * height, width, height);
                        break;
                    case ChartType.Scatter:
                    case ChartType.Bubble:
                        double symbolWidth = 0.6 * width;
                        double symbolHeight = 0.6 * height;
                        SymbolMarker symbolMarker = GetSymbolMarker(ser);
                        // Hollow markers lose their fill so only the outline shows.
                        ResetFillColorWhenHollow(engine, symbolMarker);
                        RenderUtils.DrawSymbol(engine, rect.Left + 0.5 * width + padLeft, centralLinePosY, Math.Min(symbolWidth, symbolHeight), symbolMarker);
                        break;
                    case ChartType.Line:
                    case ChartType.Spline:
                    case ChartType.Step:
                        engine.SetStrokeThickness(itemStyle.StrokeThickness < 10 ? itemStyle.StrokeThickness : 10);
                        engine.DrawLine(rect.Left + padLeft, centralLinePosY, rect.Left + width + padLeft, centralLinePosY);
                        break;
                    case ChartType.LineSymbols:
                    case ChartType.SplineSymbols:
                    case ChartType.StepSymbols:
                        symbolWidth = 0.6 * width;
                        symbolHeight = 0.6 * height;
                        symbolMarker = GetSymbolMarker(ser);
                        ResetFillColorWhenHollow(engine, symbolMarker);
                        RenderUtils.DrawSymbol(engine, rect.Left + 0.5 * width + padLeft, centralLinePosY, Math.Min(symbolWidth, symbolHeight), symbolMarker);
                        engine.SetStrokeThickness(itemStyle.StrokeThickness < 10 ? itemStyle.StrokeThickness : 10);
                        engine.DrawLine(rect.Left + padLeft, centralLinePosY, rect.Left + width + padLeft, centralLinePosY);
                        break;
                    case ChartType.Candlestick:
                        engine.DrawRect(rect.Left + padLeft, centralLinePosY - 0.5 * height, width, height);
                        break;
                    case ChartType.HighLowOpenClose:
                        engine.SetStrokeThickness(itemStyle.StrokeThickness < 10 ? itemStyle.StrokeThickness : 10);
                        engine.DrawLine(rect.Left + padLeft, centralLinePosY, rect.Left + width + padLeft, centralLinePosY);
                        break;
                }
            }
            string itemName = GetItemName(ser, itemIndex);
            if (string.IsNullOrEmpty(itemName) == false)
            {
                engine.SetFill(textStroke);
                // Unwrapped text starts one padding after the swatch and is centred on the item's
                // middle line.
                if (legend.TextWrapping == TextWrapping.NoWrap || legend.ItemMaxWidth == 0)
                {
                    RenderUtils.RenderText(engine, itemName, new _Point(rect.Left + width + 2 * padLeft, centralLinePosY), 0, 1, null, null, null);
                }
                else
                {
                    // Wrapped or truncated text is laid out in a box ItemMaxWidth wide, starting
                    // half a one-character item height below the top; Truncate limits the box to
                    // one line of text.
                    _Size emptyStringSize = GetItemSize(engine, "0",  imageSource);
                    _Rect r = new _Rect(rect.Left + width + 2 * padLeft, rect.Top + 0.5 * emptyStringSize.Height, legend.ItemMaxWidth, rect.Height);
                    if (legend.TextWrapping == TextWrapping.Truncate)
                        r.Height = engine.MeasureString("0").Height;
                    RenderUtils.RenderText(engine, itemName, r, 0, 1, null, null, null, legend.TextWrapping);
                }
            }
        }
        private void ResetFillColorWhenHollow(IRenderEngine engine, SymbolMarker marker)
        {
            // These markers are drawn as outlines, so the fill is cleared.
            switch (marker)
            {
                case SymbolMarker.OpenDiamond:
                case SymbolMarker.OpenInvertedTri:
                case SymbolMarker.OpenTri:
                case SymbolMarker.Circle:
                case SymbolMarker.Square: engine.SetFill(null);
                    break;
            }
        }
        private bool HasBackForwardScrollBar()
        {
            // Returns the control's Legend.Reversed, which is inverted for an unstacked, rotated
            // bar or column chart whose Y axis is not reversed; Render then walks series from last
            // to first. It reads the control's Legend rather than the legend passed to the
            // constructor.
            bool reversedItems = control.Legend.Reversed;
            IChart ic = Chart;
            if (ic != null)
            {
                ChartType ct = ic.ChartType;
                bool rotated = ic.IsRotated();
                if (((ct == ChartType.Bar) || (ct == ChartType.Column)) && rotated && (ic.Stacking == Stacking.None) && !(ic.AxisY.Reversed))
                    reversedItems = !reversedItems;
            }
            return reversedItems;
        }
        #endregion
    }
}

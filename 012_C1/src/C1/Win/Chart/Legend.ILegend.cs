/*
 * Holds the chart legend's settings and styles, and passes layout, rendering and hit testing to a
 * renderer that the owning chart creates for it. Each setter that changes a value asks the owning
 * chart to refresh, and edits to the main, title and group-header styles do the same through their
 * PropertyChanged events. Style lookups merge the legend's own styles with the chart's style,
 * while names starting with an underscore read and write the raw legend styles. When the renderer
 * needs scrolling, a vertical WinForms scroll bar is added to the owner's controls, and the mouse
 * wheel moves it one notch at a time.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using C1.Chart;
using C1.Win.Chart.Localization;

namespace C1.Win.Chart
{
    /// <summary>
    /// Contains information about the chart legend.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class Legend :IScrollableLegend, ILegend, IStyleProvider
    {
        /// <summary>
        /// Right by default; the constructor switches it to Top for tree-map owners.
        /// </summary>
        private Position _position = Position.Right;
        private ChartStyle _style = new ChartStyle();
        private ChartStyle _titleStyle = new ChartStyle();
        private ChartStyle _groupHeaderStyle = new ChartStyle();
        private ChartStyle _borderStyle = new ChartStyle();
        private ScrollBar _scrollBar;
        /// <summary>
        /// Created by the owner in the constructor; the ILegend members and Rect all forward to it.
        /// </summary>
        private LegendRenderer _engine;
        private FlexChartBase _owner;
        private string _title;
        private C1.Chart.Orientation _orientation;
        private bool _reversed;
        private int _itemMaxWidth;
        /// <summary>
        /// Mouse-wheel delta not yet turned into whole scroll steps; see OnMouseWheel.
        /// </summary>
        private int _scrollBarOffset;
        private TextWrapping _textWrapping;
        private LegendScrollBars _legendScrollBars;
        internal Legend(FlexChartBase owner)
        {
            _owner = owner;
            _engine = owner.CreateLegendRenderer(this);

            // A change to any of these three styles refreshes the owning chart, as the property
            // setters do.
            _style.PropertyChanged += (s, e) => { Refresh(); };
            _titleStyle.PropertyChanged += (s, e) => { Refresh(); };
            _groupHeaderStyle.PropertyChanged += (s, e) => { Refresh(); };

            //Treemap Legend Position Default to Top
            if (_owner is ITreeMap)
            {
                _position = Position.Top;
            }
        }

        Position ILegend.GetPosition(double width, double height)
        {
            return _engine.GetPosition(width, height);
        }

        _Size ILegend.GetDesiredSize(IRenderEngine engine, double width, double height)
        {
            return _engine.GetDesiredSize(engine, width, height);
        }

        void ILegend.Render(IRenderEngine engine, Position position, _Rect rect)
        {
            _engine.Render(engine, position, rect);
        }

        int ILegend.HitTest(double x, double y)
        {
            return (_engine.HitTest(new _Point(x, y)));
        }

        /// <summary>
        /// Gets or sets the legend position.
        /// </summary>
        [C1Description("Legend.Position", "Gets or sets the legend position.")]
        public Position Position
        {
            get { return _position; }
            set 
            {
                // Assigning the current value again does not refresh; the setters below follow the
                // same rule.
                if (_position != value)
                {
                    _position = value;
                    Refresh(); 
                }
            }
        }

        /// <summary>
        /// Gets or sets the legend title.
        /// </summary>
        [C1Description("Legend.Title", "Gets or sets the legend title.")]
        public string Title
        {
            get { return _title; }
            set 
            {
                if (_title != value)
                {
                    _title = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Gets or sets the legend orientation.
        /// </summary>
        [C1Description("Legend.Orientation", "Gets or sets the legend orientation.")]
        public C1.Chart.Orientation Orientation
        {
            get { return _orientation; }
            set 
            {
                if (_orientation != value)
                {
                    _orientation = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Gets or sets the legend reversed order.
        /// </summary>
        [C1Description("Legend.Reversed", "Gets or sets the legend reversed order.")]
        public bool Reversed
        {
            get { return _reversed; }
            set 
            {
                if (_reversed != value)
                {
                    _reversed = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Gets or sets the max width of legend item.
        /// </summary>
        [C1Description("Legend.ItemMaxWidth", "Gets or sets the max width of legend item.")]
        public int ItemMaxWidth
        {
            get { return _itemMaxWidth; }
            set 
            {
                if (_itemMaxWidth != value)
                {
                    _itemMaxWidth = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Gets or sets legend text wrap mode.
        /// </summary>
        [C1Description("Legend.TextWrapping", "Gets or sets legend text wrap mode.")]
        public TextWrapping TextWrapping
        {
            get {return _textWrapping;}
            set 
            {
                if (_textWrapping != value)
                {
                    _textWrapping = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Gets or sets which scroll bars should appear in legend.
        /// </summary>
        [C1Description("Legend.ScrollBars", "Gets or sets which scroll bars should appear in legend.")]
        public LegendScrollBars ScrollBars
        {
            get { return _legendScrollBars; }
            set 
            {
                if (_legendScrollBars != value)
                {
                    _legendScrollBars = value;
                    Refresh();
                }
            }
        }

        _Style IStyleProvider.GetStyle(string name)
        {
            _Style style = null;
            // Underscore names return only the legend's own style, uncombined; an unknown
            // underscore name returns null.
            if (name != null && name.StartsWith("_"))
            {
                if (name == "_Title")
                {
                    style = TitleStyle.ToStyle();
                }
                else if (name == "_GroupHeader")
                {
                    style = GroupHeaderStyle.ToStyle();
                }
                else if (name == "_")
                {
                    style = Style.ToStyle();
                }
            }
            else
            {
                // Base layer built from the main legend style; its StrokeWidth becomes
                // StrokeThickness.
                style = new _Style()
                {
                    Font = Style.Font,
                    Fill = Style.Fill,
                    Stroke = Style.Stroke,
                    StrokeThickness = Style.StrokeWidth
                };
                // The owning chart's style, requested with a null name, is the last layer combined
                // in every branch below except Border.
                var chartStyle = ((IStyleProvider)_owner).GetStyle(null);
                if (name == "Title")
                {
                    // Title style first, then the base legend layer, then the chart style.
                    return TitleStyle.ToStyle().Combine(style).Combine(chartStyle);
                }
                else if (name == "GroupHeader")
                {
                    return GroupHeaderStyle.ToStyle().Combine(style).Combine(chartStyle);
                }
                else if (name == "Border")
                {
                    // The border style is returned alone, without the base or chart layers.
                    return BorderStyle.ToStyle();
                }
                else
                {
                    // Any other name, including null, gets the base layer combined with the chart
                    // style.
                    return style.Combine(chartStyle);
                }
            }
            return style;
        }

        void IStyleProvider.SetStyle(_Style style, string name)
        {
            if (name != null && name.StartsWith("_"))
            {
                // A null style is replaced by an empty one, so FromStyle still runs on the target
                // style.
                if (style == null)
                {
                    style = new _Style();
                }

                if (name == "_Title")
                {
                    TitleStyle.FromStyle(style);
                }
                else if (name == "_GroupHeader")
                {
                    GroupHeaderStyle.FromStyle(style);
                }
                else if (name == "_")
                {
                    Style.FromStyle(style);
                }
                return;
            }

            // Only underscore names can be written; any other name throws.
            throw new NotImplementedException();
        }

        internal _Rect Rect
        {
            get { return _engine.Rect; }
        }

        void IScrollableLegend.ShowScrollBar(_Rect rect, int min, int max, int largeChange)
        {
            // The bar is needed only when the range exceeds one page. With min 0 and largeChange
            // 4, a max of 10 shows it and a max of 4 hides it.
            if (max > largeChange)
            {
                if (_scrollBar == null)
                {
                    // Created once and reused; later calls only reattach and reposition it.
                    _scrollBar = new VScrollBar();
                    _scrollBar.ValueChanged += (s,e) =>
                    {
                        // This check prevents a refresh when the value changes while the bar is
                        // detached, for example when HideScrollBar resets it to 0 after removal.
                        if (_owner.Controls.Contains(_scrollBar))
                        {
                            Refresh();
                        }
                    };
                }
                if (!_owner.Controls.Contains(_scrollBar))
                {
                    _owner.Controls.Add(_scrollBar);
                }

                _scrollBar.Minimum = min;
                _scrollBar.Maximum = max;
                _scrollBar.LargeChange = largeChange;

                // The renderer's rectangle is truncated to whole pixels for the control's bounds.
                _scrollBar.Location = new Point((int)rect.Left, (int)rect.Top);
                _scrollBar.Size = new Size((int)rect.Width, (int)rect.Height);
            }
            else
            {
                HideScrollBar();
            }
        }

        void HideScrollBar()
        {
            if (_scrollBar != null)
            {
                if (_owner.Controls.Contains(_scrollBar))
                {
                    _owner.Controls.Remove(_scrollBar);
                }
                // Reset after removal, so the bar starts from value 0 the next time it is shown,
                // without triggering a refresh.
                _scrollBar.Value = 0;
            }
        }

        void IScrollableLegend.HideScrollBar()
        {
            HideScrollBar();
        }

        int IScrollableLegend.ScrollPosition
        {
            get
            {
                // Reads 0 until the scroll bar has first been created.
                if (_scrollBar == null)
                    return 0;
                return _scrollBar.Value;
            }
            set
            {
                // Writes are dropped until the scroll bar exists.
                if (_scrollBar != null)
                {
                    _scrollBar.Value = value;
                }
            }
        }

        _Size IScrollableLegend.ScrollBarSize
        {
            get
            {
                // Width of a vertical bar and height of a horizontal one, taken from the system's
                // scroll-bar metrics.
                return new _Size(SystemInformation.VerticalScrollBarWidth, SystemInformation.HorizontalScrollBarHeight);
            }
        }

        internal void OnMouseWheel(MouseEventArgs mouseEventArgs)
        {
            var scrollBar = _scrollBar;
            // Wheel input is ignored unless the bar is currently attached to the owner.
            if (scrollBar != null && _owner.Controls.Contains(scrollBar))
            {
                _scrollBarOffset += mouseEventArgs.Delta;

                // Each 120 units of accumulated delta, the standard size of one wheel notch, moves
                // the bar by one SmallChange, and the remainder is kept for the next event. A
                // delta of 180 moves one step and leaves 60; a further 60 then makes the second
                // step.
                while (Math.Abs(_scrollBarOffset) >= 120)
                {
                    if (_scrollBarOffset > 0)
                    {
                        _scrollBarOffset -= 120;
                        // A positive delta scrolls toward Minimum, clamped so the value never goes
                        // below it.
                        scrollBar.Value = Math.Max(scrollBar.Minimum, scrollBar.Value - scrollBar.SmallChange);
                    }
                    else
                    {
                        _scrollBarOffset += 120;
                        // A negative delta scrolls the other way, capped at Maximum - LargeChange
                        // + 1, which is the highest value a WinForms scroll bar reaches through
                        // user input; with Maximum 10 and LargeChange 4 that cap is 7.
                        scrollBar.Value = Math.Min(scrollBar.Maximum - scrollBar.LargeChange + 1, scrollBar.Value + scrollBar.SmallChange);
                    }

                }
            }
        }



        /// <summary>
        /// Every legend change repaints through the owning chart rather than through the legend
        /// alone.
        /// </summary>
        private void Refresh()
        {
            _owner.Refresh();
        }
    }
}

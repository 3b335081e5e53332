// Written from its caller (AxisScrollbar): the range slider inside the axis scrollbar, which no
// part holds. It shows the range LowerValue..UpperValue of Minimum..Maximum as a bar on a track;
// dragging the bar moves the whole range (ScrollBehavior Range), dragging an end of it moves
// that end, and a click on the track moves the range by LargeChange.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.Chart.Interaction
{
    internal class C1RangeSlider : Control
    {
        const int Grip = 6;
        double _min, _max = 100, _lower, _upper = 100;
        int _dragPart;
        double _dragStart, _dragLower, _dragUpper;

        public C1RangeSlider()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public event EventHandler ValueChanged;

        public SliderStyles Styles { get; } = new SliderStyles();
        public Orientation Orientation { get; set; }
        public bool IsDirectionReversed { get; set; }
        public bool IsRangeBarVisible { get; set; }
        public RangeSliderScrollBehavior ScrollBehavior { get; set; }
        public double SmallChange { get; set; } = 1;
        public double LargeChange { get; set; } = 10;

        public double Minimum
        {
            get { return _min; }
            set { _min = value; Invalidate(); }
        }

        public double Maximum
        {
            get { return _max; }
            set { _max = value; Invalidate(); }
        }

        public double LowerValue
        {
            get { return _lower; }
            set { SetRange(value, Math.Max(value, _upper)); }
        }

        public double UpperValue
        {
            get { return _upper; }
            set { SetRange(Math.Min(_lower, value), value); }
        }

        void SetRange(double lower, double upper)
        {
            if (lower == _lower && upper == _upper)
                return;
            _lower = lower;
            _upper = upper;
            Invalidate();
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public void ThemeChanged(object theme)
        {
        }

        bool Horizontal
        {
            get { return Orientation == Orientation.Horizontal; }
        }

        int Length
        {
            get { return Math.Max(1, Horizontal ? ClientSize.Width : ClientSize.Height); }
        }

        double ToPixel(double v)
        {
            double rel = _max > _min ? (v - _min) / (_max - _min) : 0;
            if (IsDirectionReversed != !Horizontal)
                rel = 1 - rel;
            return rel * Length;
        }

        double PixelDelta(int pixels)
        {
            double d = pixels * (_max - _min) / Length;
            return IsDirectionReversed != !Horizontal ? -d : d;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            double a = ToPixel(_lower), b = ToPixel(_upper);
            float p0 = (float)Math.Min(a, b), p1 = (float)Math.Max(a, b);
            var bar = Horizontal ? new RectangleF(p0, 1, Math.Max(Grip, p1 - p0), ClientSize.Height - 2)
                : new RectangleF(1, p0, ClientSize.Width - 2, Math.Max(Grip, p1 - p0));
            using (var brush = new SolidBrush(Styles.ThumbStyle.BackColor))
                g.FillRectangle(brush, bar);
            using (var pen = new Pen(Styles.ThumbStyle.BorderColor))
                g.DrawRectangle(pen, bar.X, bar.Y, bar.Width - 1, bar.Height - 1);
        }

        int Pos(MouseEventArgs e)
        {
            return Horizontal ? e.X : e.Y;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            double a = ToPixel(_lower), b = ToPixel(_upper), p = Pos(e);
            double lo = Math.Min(a, b), hi = Math.Max(a, b);
            // 1 and 2: the ends nearest the track's start and end; 3: the bar itself.
            _dragPart = Math.Abs(p - lo) <= Grip ? (a <= b ? 1 : 2) : Math.Abs(p - hi) <= Grip ? (a <= b ? 2 : 1) : p > lo && p < hi ? 3 : 0;
            if (ScrollBehavior == RangeSliderScrollBehavior.Range && _dragPart != 0)
                _dragPart = 3;
            _dragStart = p;
            _dragLower = _lower;
            _dragUpper = _upper;
            if (_dragPart == 0)
            {
                double step = Math.Min(LargeChange, _max - _min) * (p < lo ? -1 : 1) * (IsDirectionReversed != !Horizontal ? -1 : 1);
                Move(step);
            }
        }

        void Move(double delta)
        {
            double width = _upper - _lower;
            double lower = Math.Max(_min, Math.Min(_max - width, _lower + delta));
            SetRange(lower, lower + width);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragPart == 0 || e.Button != MouseButtons.Left)
                return;
            double d = PixelDelta((int)(Pos(e) - _dragStart));
            if (_dragPart == 3)
            {
                double width = _dragUpper - _dragLower;
                double lower = Math.Max(_min, Math.Min(_max - width, _dragLower + d));
                SetRange(lower, lower + width);
            }
            else if (_dragPart == 1)
                SetRange(Math.Max(_min, Math.Min(_dragUpper, _dragLower + d)), _upper);
            else
                SetRange(_lower, Math.Min(_max, Math.Max(_dragLower, _dragUpper + d)));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _dragPart = 0;
        }

        internal class SliderStyles
        {
            public BarStyles BarStyle { get; } = new BarStyles();
            public ThumbStyles ThumbStyle { get; } = new ThumbStyles();
        }

        internal class BarStyles
        {
            public Color SelectedAreaColor { get; set; } = SystemColors.ControlDark;
        }

        internal class ThumbStyles
        {
            public Color BorderColor { get; set; } = Color.Gray;
            public Color BackColor { get; set; } = Color.LightGray;
            public Color HotBorderColor { get; set; }
            public Color HotBackColor { get; set; }
            public Color PressedBorderColor { get; set; }
            public Color PressedBackColor { get; set; }
        }
    }
}

// Stand-in for the range slider of the outside component library C1.Win.Input (not served by a registry;
// 014_C1's own C1RangeSlider needs the component's element framework): a Windows Forms control with a
// track and two thumbs for LowerValue and UpperValue between Minimum and Maximum. The thumbs are dragged
// with the mouse; the arrow keys move the range by SmallChange, page keys by LargeChange. Each change
// of a value raises ValueChanged. Only the members its callers use.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.Input
{
    public class C1RangeSlider : Control
    {
        private const int ThumbWidth = 8;
        private double _minimum;
        private double _maximum = 100;
        private double _lower;
        private double _upper = 100;
        private int _dragThumb; // 0 none, 1 lower, 2 upper

        public C1RangeSlider()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.Selectable, true);
            Size = new Size(200, 24);
        }

        public event EventHandler ValueChanged;

        public double SmallChange { get; set; } = 1;
        public double LargeChange { get; set; } = 10;

        public double Minimum
        {
            get => _minimum;
            set { _minimum = value; if (_maximum < value) _maximum = value; SetValues(_lower, _upper); }
        }

        public double Maximum
        {
            get => _maximum;
            set { _maximum = value; if (_minimum > value) _minimum = value; SetValues(_lower, _upper); }
        }

        public double LowerValue
        {
            get => _lower;
            set => SetValues(value, _upper);
        }

        public double UpperValue
        {
            get => _upper;
            set => SetValues(_lower, value);
        }

        private void SetValues(double lower, double upper)
        {
            lower = Math.Max(_minimum, Math.Min(_maximum, lower));
            upper = Math.Max(_minimum, Math.Min(_maximum, upper));
            if (lower == _lower && upper == _upper)
                return;
            _lower = lower;
            _upper = upper;
            Invalidate();
            OnValueChanged(EventArgs.Empty);
        }

        protected virtual void OnValueChanged(EventArgs e) => ValueChanged?.Invoke(this, e);

        private Rectangle Track => new Rectangle(ThumbWidth / 2, Height / 2 - 2, Math.Max(1, Width - ThumbWidth), 4);

        private int ToX(double value)
        {
            double range = _maximum - _minimum;
            if (double.IsInfinity(range) || range <= 0)
                return value <= _minimum ? Track.Left : Track.Right;
            return Track.Left + (int)Math.Round((value - _minimum) / range * Track.Width);
        }

        private double ToValue(int x)
        {
            double range = _maximum - _minimum;
            if (double.IsInfinity(range) || range <= 0)
                return x <= Track.Left ? _minimum : _maximum;
            return _minimum + (double)(x - Track.Left) / Track.Width * range;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle track = Track;
            e.Graphics.FillRectangle(SystemBrushes.ControlDark, track);
            int lowerX = ToX(_lower), upperX = ToX(_upper);
            e.Graphics.FillRectangle(Enabled ? SystemBrushes.Highlight : SystemBrushes.GrayText, lowerX, track.Top, Math.Max(0, upperX - lowerX), track.Height);
            foreach (int x in new[] { lowerX, upperX })
            {
                var thumb = new Rectangle(x - ThumbWidth / 2, 2, ThumbWidth, Height - 4);
                e.Graphics.FillRectangle(SystemBrushes.Control, thumb);
                e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, thumb);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Enabled || e.Button != MouseButtons.Left)
                return;
            Focus();
            _dragThumb = Math.Abs(e.X - ToX(_lower)) <= Math.Abs(e.X - ToX(_upper)) ? 1 : 2;
            Drag(e.X);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragThumb != 0)
                Drag(e.X);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _dragThumb = 0;
        }

        private void Drag(int x)
        {
            double value = ToValue(x);
            if (_dragThumb == 1)
                SetValues(Math.Min(value, _upper), _upper);
            else
                SetValues(_lower, Math.Max(value, _lower));
        }

        protected override bool IsInputKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            return key == Keys.Left || key == Keys.Right || key == Keys.Up || key == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            double step = 0;
            switch (e.KeyCode)
            {
                case Keys.Left: case Keys.Down: step = -SmallChange; break;
                case Keys.Right: case Keys.Up: step = SmallChange; break;
                case Keys.PageDown: step = -LargeChange; break;
                case Keys.PageUp: step = LargeChange; break;
            }
            if (step < 0)
                step = Math.Max(step, _minimum - _lower);
            else if (step > 0)
                step = Math.Min(step, _maximum - _upper);
            if (step != 0)
                SetValues(_lower + step, _upper + step);
        }
    }
}

#if NETCORE
using Windows.UI.Xaml.Media;
#elif UWP
using Windows.UI.Xaml.Media;
#elif WPF
#endif
using System;
using System.ComponentModel;

namespace C1.Chart
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class RectArea : IHitArea
    {
        _Rect _rect;

        public RectArea(_Rect rect)
        {
            _rect = rect;
        }

        public _Rect Rect
        {
            get { return _rect; }
        }

        public object Tag { get; set; }

        public bool Contains(_Point pt)
        {
            var r = _rect;
            return pt.X >= r.Left && pt.X <= r.Right && pt.Y >= r.Top && pt.Y <= r.Bottom;
        }

        private double _Distance(_Point p1, _Point p2, MeasureOption option)
        {
            var dx = p2.X - p1.X;
            var dy = p2.Y - p1.Y;
            if (option == MeasureOption.X)
                return Math.Abs(dx);
            if (option == MeasureOption.Y)
                return Math.Abs(dy);
            return Math.Sqrt(dx * dx + dy * dy);
        }

        public double Distance(_Point pt)
        {
            var option = MeasureOption.XY;
            if(double.IsNaN(pt.X))
            {
                option = MeasureOption.Y;
            }
            else if(double.IsNaN(pt.Y))
            {
                option = MeasureOption.X;
            }

            var rect = _rect;
            if (pt.X < rect.Left)
            {
                if (pt.Y < rect.Top)
                    return _Distance(pt, new _Point(rect.Left, rect.Top), option);
                if (pt.Y > rect.Bottom)
                    return _Distance(pt, new _Point(rect.Left, rect.Bottom), option);
                return option == MeasureOption.Y ? 0 : rect.Left - pt.X;
            }

            if (pt.X > rect.Right)
            {
                if (pt.Y < rect.Top)
                    return _Distance(pt, new _Point(rect.Right, rect.Top), option);
                if (pt.Y > rect.Bottom)
                    return _Distance(pt, new _Point(rect.Right, rect.Bottom), option);
                return option == MeasureOption.Y ? 0 : pt.X - rect.Right;
            }

            if (option == MeasureOption.X)
                return 0;

            if (pt.Y < rect.Top)
                return rect.Top - pt.Y;
            if (pt.Y > rect.Bottom)
                return pt.Y - rect.Bottom;

            return 0;
        }
    }
}

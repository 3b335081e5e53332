#if NETCORE
using Windows.UI.Xaml.Media;
#elif UWP
using Windows.UI.Xaml.Media;
#elif WPF
using System.Windows;
#endif
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace C1.Chart
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class LinesArea : IHitArea
    {
        private List<double> _xs, _ys;

        public LinesArea(List<double> x, List<double> y)
        {
            _xs = x;
            _ys = y;
        }

        public object Tag { get; set; }

        public bool Contains(_Point pt)
        {
            return false;
        }

        public double Distance(_Point pt)
        {
            var dist = double.NaN;
            int n = Math.Min(_xs.Count, _ys.Count) - 1;
            for(int i = 0; i < n; i++)
            {
                var x0 = _xs[i];
                var y0 = _ys[i];
                var x1 = _xs[i + 1];
                var y1 = _ys[i + 1];

                var d = MathUtils.DistanceToSegement(pt.X, pt.Y, x0, y0, x1, y1);
                if (double.IsNaN(dist) || d < dist)
                    dist = d;
            }

            return dist;
        }   
    }
}

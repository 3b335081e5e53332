/*
 * Hit-tests a circle whose center and radius are stored as floats. Distance is 0 inside the circle
 * and otherwise the gap to the rim. A NaN coordinate counts as no offset on that axis, so center
 * (10,10), radius 5 and point (NaN,30) give 20 − 5 = 15.
 */
using System;
using System.ComponentModel;

namespace C1.Chart
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class CircleArea : IHitArea
    {
        float _x, _y, _radius;

        public CircleArea(_Point center, double radius)
        {
            _x = (float)center.X;
            _y = (float)center.Y;
            _radius = (float)radius;
        }

        public object Tag
        {
            get;
            set;
        }

        private _Point _Center
        {
            get { return new _Point(_x, _y); }
        }

        /// <summary>
        /// A NaN coordinate makes the comparison false, so such a point is never contained.
        /// </summary>
        public bool Contains(_Point pt)
        {
            var dx = _x - pt.X;
            var dy = _y - pt.Y;
            return dx * dx + dy * dy <= _radius * _radius;
        }

        public double Distance(_Point pt)
        {
            var dx = !double.IsNaN(pt.X) ? (_x - pt.X) : 0;
            var dy = !double.IsNaN(pt.Y) ? (_y - pt.Y) : 0;
            var d = dx * dx + dy * dy;
            if (d <= _radius * _radius)
                return 0;
            return Math.Sqrt(d) - _radius;
        }
    }
}

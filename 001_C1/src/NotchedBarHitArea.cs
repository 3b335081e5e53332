#if NETCORE
using Windows.UI.Xaml.Media;
#elif UWP
using Windows.UI.Xaml.Media;
#elif WPF
#endif
using System;
using C1.Chart;

internal class NotchedBarHitArea : IHitArea
{
    private _Point _p1, _p2;
    private double _width, _height, _distP1ToMid, _distP2ToMid, _totalDistance, _midArea;
    private bool _isRotated;

    public NotchedBarHitArea(_Point position, double width, double height, double distP1ToMid, double distP2ToMid, bool isRotated = false)
    {
        _p1 = position;
        _width = width;
        _height = height;
        _distP1ToMid = distP1ToMid;
        _distP2ToMid = distP2ToMid;

        _p2 = new _Point(_p1.X + width / 2, _p1.Y + height / 2);
        _totalDistance = (width - distP1ToMid) / 2;
        _midArea = height - distP2ToMid;

        _isRotated = isRotated;
    }

    public object Tag { get; set; }

    public bool Contains(_Point target)
    {
        _Point p1 = _p1;
        double dtotal = _totalDistance, dtop = _midArea;

        if (target.X >= p1.X && target.X <= p1.X + _width && target.Y >= p1.Y && target.Y <= p1.Y + _height)
        {
            if (target.X >= p1.X + dtotal && target.X <= p1.X + _width - dtotal)
            {
                return true;
            }

            if (target.Y > p1.Y + dtop)
            {
                return false;
            }

            if (target.X < _p2.X)
            {
                var targetDisFromLeft = target.Y - p1.Y;
                return _isRotated ? ((-targetDisFromLeft + dtop) / (target.X - p1.X)) < (dtop / (dtotal)) : targetDisFromLeft / (target.X - p1.X) < (dtop / (dtotal));
            }
            else if (target.X > _p2.X)
            {
                var targetDisFromRight = target.Y - p1.Y;
                return _isRotated ? ((-targetDisFromRight + dtop) / (p1.X + _width - target.X)) < (dtop / (dtotal)) : targetDisFromRight / (p1.X + _width - target.X) < (dtop / (dtotal));
            }
        }

        return false;
    }

    public double Distance(_Point target)
    {
        if (Contains(target))
            return 0;

        _Point p1 = _p1;
        double width = _width, height = _height, dtotal = _totalDistance, dtop = _midArea;

        if (target.Y < p1.Y)
        {
            if (target.X < p1.X)
                return Math.Sqrt(Math.Pow(p1.X - target.X, 2) + Math.Pow(p1.Y - target.Y, 2));
            else if (target.X > p1.X + width)
                return Math.Sqrt(Math.Pow(target.X - p1.X - width, 2) + Math.Pow(p1.Y - target.Y, 2));
            else return p1.Y - target.Y;  
        }
        else if (target.Y > p1.Y + height)
        {
            if (target.X < p1.X)
                return Math.Sqrt(Math.Pow(p1.X - target.X, 2) + Math.Pow(target.Y - p1.Y - height, 2));
            else if (target.X > p1.X + width)
                return Math.Sqrt(Math.Pow(target.X - p1.X - width, 2) + Math.Pow(target.Y - p1.Y - height, 2));
            else return target.Y - p1.Y - height;
        }

        else if (target.Y > p1.Y + dtop)
        {
            if (target.X < p1.X + dtotal)
                return p1.X + dtotal - target.X;
            else if (target.X > p1.X + width - dtotal)
                return target.X - p1.X - width + dtotal;
        }

        else
        {
            if (target.X < p1.X + dtotal)
                return Math.Min(Math.Min(Math.Sqrt(Math.Pow(p1.X - target.X, 2) + Math.Pow(target.Y - p1.Y, 2)), Math.Sqrt(Math.Pow(target.X - dtotal / 2 - p1.X, 2) + Math.Pow(target.Y - dtop / 2 - p1.Y, 2))), Math.Sqrt(Math.Pow(target.X - dtotal - p1.X, 2) + Math.Pow(target.Y - dtop - p1.Y, 2)));
            else
                return Math.Min(Math.Min(Math.Sqrt(Math.Pow(target.X - width - p1.X, 2) + Math.Pow(target.Y - p1.Y, 2)), Math.Sqrt(Math.Pow(target.X - width + dtotal / 2 - p1.X, 2) + Math.Pow(target.Y - dtop / 2 - p1.Y, 2))), Math.Sqrt(Math.Pow(target.X - width + dtotal - p1.X, 2) + Math.Pow(target.Y - dtop - p1.Y, 2)));
        }

        return double.NaN;
    }

    public _Point Center
    {
        get { return _p2; }
    }
}

// Written from its callers: computes an axis' actual range and units, converts between data
// values and pixels, measures and draws the axis (line, ticks, labels, grid, title). No part
// holds it. An X axis runs horizontally and a Y axis vertically; the chart renderer lays a Y
// axis out with its rectangle's width and height swapped.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace C1.Chart
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class AxisRenderer
    {
        const double LabelGap = 2;
        readonly IAxis _axis;
        List<string> _labels;
        DataType? _dataType;
        Func<double, double, double, double> _convert, _convertBack;
        _Rect _plotRect;

        public AxisRenderer(IAxis axis)
        {
            _axis = axis;
            ActualMin = ActualMax = double.NaN;
            ActualMajorUnit = ActualMinorUnit = double.NaN;
        }

        public double ActualMin { get; private set; }
        public double ActualMax { get; private set; }
        public double ActualMajorUnit { get; private set; }
        public double ActualMinorUnit { get; private set; }
        public _Size AnnoSize { get; set; }
        public _Rect AxisRect { get; private set; }
        public _Size TitleSize { get; private set; }
        public Dictionary<double, string> CustomLabels { get; set; }
        public List<IEnumerable<DoubleRange>> AxisGroupedLabels { get; set; }
        public ChartType? ChartType { get; set; }
        public bool HasHeader { get { return false; } }
        public double MarginLeft { get; private set; }
        public double MarginRight { get; private set; }
        public double MarginTop { get; private set; }
        public double MarginBottom { get; private set; }

        bool IsX
        {
            get { return _axis.AxisType == AxisType.X; }
        }

        bool IsLog
        {
            get { return _axis.LogBase > 0 && _axis.LogBase != 1; }
        }

        public void SetCustomConversion(Func<double, double, double, double> convert, Func<double, double, double, double> convertBack)
        {
            _convert = convert;
            _convertBack = convertBack;
        }

        /// <summary>
        /// Takes the data range (and category labels or x values) and sets the actual limits:
        /// the axis' own Min and Max where set, else the data's, rounded to the major unit on a
        /// value axis.
        /// </summary>
        public void UpdateActualLimits(DataType? dataType, double dataMin, double dataMax, List<string> labels = null, List<double> values = null)
        {
            _dataType = dataType;
            _labels = labels != null && labels.Count > 0 ? new List<string>(labels) : null;
            double min = DataUtils.IsValid(_axis.Min) ? _axis.Min : dataMin;
            double max = DataUtils.IsValid(_axis.Max) ? _axis.Max : dataMax;
            if (!DataUtils.IsValid(min) || !DataUtils.IsValid(max))
            {
                min = 0;
                max = 1;
            }
            if (IsLog)
            {
                double lb = Math.Log(_axis.LogBase);
                double lmin = min > 0 ? Math.Floor(Math.Log(min) / lb) : 0, lmax = max > 0 ? Math.Ceiling(Math.Log(max) / lb) : lmin + 1;
                if (!DataUtils.IsValid(_axis.Min)) min = Math.Pow(_axis.LogBase, lmin);
                if (!DataUtils.IsValid(_axis.Max)) max = Math.Pow(_axis.LogBase, Math.Max(lmax, lmin + 1));
                ActualMin = min;
                ActualMax = max;
                ActualMajorUnit = 1;
                ActualMinorUnit = double.NaN;
                return;
            }
            if (min == max)
            {
                min -= 0.5;
                max += 0.5;
            }
            // Categories and whole-number x values are not split below one unit.
            bool whole = _labels != null || (values != null && values.Count > 0 && values.All(v => v == Math.Floor(v)));
            double unit = DataUtils.IsValid(_axis.MajorUnit) && _axis.MajorUnit > 0 ? _axis.MajorUnit
                : whole ? Math.Max(1, NiceUnit(max - min)) : NiceUnit(max - min);
            bool round = (_axis as IAxis2)?.RoundLimits ?? false;
            if (!IsX || round)
            {
                if (!DataUtils.IsValid(_axis.Min)) min = Math.Floor(Round(min / unit)) * unit;
                if (!DataUtils.IsValid(_axis.Max)) max = Math.Ceiling(Round(max / unit)) * unit;
            }
            ActualMin = min;
            ActualMax = max;
            ActualMajorUnit = unit;
            ActualMinorUnit = DataUtils.IsValid(_axis.MinorUnit) && _axis.MinorUnit > 0 ? _axis.MinorUnit : unit / 5;
        }

        static double Round(double v)
        {
            return Math.Round(v, 10);
        }

        /// <summary>
        /// A 1, 2 or 5 times a power of ten that cuts the range into about six parts.
        /// </summary>
        static double NiceUnit(double range)
        {
            if (!(range > 0))
                return 1;
            double raw = range / 6, pow = Math.Pow(10, Math.Floor(Math.Log10(raw))), f = raw / pow;
            return (f < 1.5 ? 1 : f < 3.5 ? 2 : f < 7.5 ? 5 : 10) * pow;
        }

        double Relative(double val)
        {
            double min = ActualMin, max = ActualMax;
            if (_convert != null)
                return _convert(val, min, max);
            if (IsLog)
            {
                double lb = Math.Log(_axis.LogBase);
                return (Math.Log(val) / lb - Math.Log(min) / lb) / (Math.Log(max) / lb - Math.Log(min) / lb);
            }
            return (val - min) / (max - min);
        }

        double FromRelative(double rel)
        {
            double min = ActualMin, max = ActualMax;
            if (_convertBack != null)
                return _convertBack(rel, min, max);
            if (IsLog)
            {
                double lmin = Math.Log(min), lmax = Math.Log(max);
                return Math.Exp(lmin + rel * (lmax - lmin));
            }
            return min + rel * (max - min);
        }

        /// <summary>
        /// The pixel of a data value inside the plot rectangle.
        /// </summary>
        public double Convert(double val)
        {
            double rel = Relative(val);
            if (_axis.Reversed)
                rel = 1 - rel;
            return IsX ? _plotRect.Left + rel * _plotRect.Width : _plotRect.Bottom - rel * _plotRect.Height;
        }

        public double ConvertBack(double val)
        {
            double rel = IsX ? (val - _plotRect.Left) / _plotRect.Width : (_plotRect.Bottom - val) / _plotRect.Height;
            if (_axis.Reversed)
                rel = 1 - rel;
            return FromRelative(rel);
        }

        /// <summary>
        /// The values that get a major tick and a label.
        /// </summary>
        public List<double> GetValues()
        {
            var list = new List<double>();
            if (CustomLabels != null && CustomLabels.Count > 0)
                return CustomLabels.Keys.Where(v => v >= ActualMin && v <= ActualMax).OrderBy(v => v).ToList();
            if (!DataUtils.IsValid(ActualMin) || !DataUtils.IsValid(ActualMax))
                return list;
            if (IsLog)
            {
                for (double v = ActualMin; v <= ActualMax * (1 + 1e-10); v *= _axis.LogBase)
                    list.Add(v);
                return list;
            }
            double unit = ActualMajorUnit;
            if (!(unit > 0))
                return list;
            if (_labels != null)
            {
                for (double v = Math.Ceiling(ActualMin); v <= ActualMax && v < _labels.Count; v += unit)
                    if (v >= 0)
                        list.Add(v);
                return list;
            }
            double first = Math.Ceiling(Round(ActualMin / unit)) * unit;
            for (int i = 0; i < 1000; i++)
            {
                double v = Round(first + i * unit);
                if (v > ActualMax + unit * 1e-10)
                    break;
                list.Add(v);
            }
            return list;
        }

        public string FormatValue(double value)
        {
            string s;
            if (CustomLabels != null && CustomLabels.TryGetValue(value, out s))
                return s;
            if (_labels != null)
            {
                int i = (int)Math.Round(value);
                return i >= 0 && i < _labels.Count && Math.Abs(i - value) < 1e-9 ? _labels[i] : "";
            }
            var formatter = (_axis as IAxis2)?.Formatter;
            if (formatter != null)
                return formatter.Format(_axis.Format, value, CultureInfo.CurrentCulture);
            if (_dataType == DataType.Date)
            {
                string fmt = string.IsNullOrEmpty(_axis.Format) ? DateAxisHelper.GetDateFormat(ActualMax, ActualMin) : _axis.Format;
                return DataUtils.FromOADate(value).ToString(fmt, CultureInfo.CurrentCulture);
            }
            return value.ToString(_axis.Format, CultureInfo.CurrentCulture);
        }

        _Style GetStyle(string name)
        {
            return _axis.GetStyle(name) ?? new _Style();
        }

        double TickLength
        {
            get { return _axis.MajorTickMarks == TickMark.None ? 0 : _axis.TickLength; }
        }

        /// <summary>
        /// The axis' thickness: ticks, the widest (Y) or highest (X) label and the title. Also
        /// keeps the label size and how far the outer labels stand out past the plot.
        /// </summary>
        public double GetHeight(IRenderEngine engine, double maxWidth)
        {
            MarginLeft = MarginRight = MarginTop = MarginBottom = 0;
            if (_axis.Position == Position.None)
            {
                AnnoSize = new _Size();
                return 0;
            }
            var style = GetStyle(null);
            if (style.Font != null)
                engine.SetFont(style.Font);
            double w = 0, h = 0;
            var values = _axis.Labels ? GetValues() : new List<double>();
            foreach (var v in values)
            {
                var sz = engine.MeasureString(FormatValue(v));
                w = Math.Max(w, sz.Width);
                h = Math.Max(h, sz.Height);
            }
            AnnoSize = new _Size(w, h);
            if (values.Count > 0)
            {
                if (IsX)
                    MarginLeft = MarginRight = 0.5 * w;
                else
                    MarginTop = MarginBottom = 0.5 * h;
            }
            double size = TickLength + (values.Count > 0 ? LabelGap + (IsX ? h : w) : 0);
            TitleSize = new _Size();
            if (!string.IsNullOrEmpty(_axis.Title))
            {
                var ts = GetStyle("Title");
                if (ts.Font != null)
                    engine.SetFont(ts.Font);
                TitleSize = engine.MeasureString(_axis.Title);
                size += LabelGap + TitleSize.Height;
            }
            return size + LabelGap;
        }

        public void Layout(_Rect axisRect, _Rect plotRect)
        {
            _plotRect = plotRect;
            AxisRect = IsX ? axisRect : new _Rect(axisRect.Left, axisRect.Top, axisRect.Height, axisRect.Width);
        }

        bool IsFar
        {
            get
            {
                var pos = _axis.Position;
                return IsX ? pos == Position.Top : pos == Position.Right;
            }
        }

        /// <summary>
        /// Draws grid lines across the plot, then the axis line, ticks, labels and title. The
        /// labels move away from the line by the offset (room for a scrollbar).
        /// </summary>
        public void Render(IRenderEngine engine, double offset)
        {
            if (!DataUtils.IsValid(ActualMin) || !DataUtils.IsValid(ActualMax))
                return;
            var values = GetValues();
            if (_axis.MinorGrid && DataUtils.IsValid(ActualMinorUnit) && ActualMinorUnit > 0 && !IsLog)
            {
                var minor = new List<double>();
                double first = Math.Ceiling(Round(ActualMin / ActualMinorUnit)) * ActualMinorUnit;
                for (int i = 0; i < 5000; i++)
                {
                    double v = first + i * ActualMinorUnit;
                    if (v > ActualMax) break;
                    minor.Add(v);
                }
                DrawGrid(engine, minor, GetStyle("MinorGrid"));
            }
            if (_axis.MajorGrid)
                DrawGrid(engine, values, GetStyle("MajorGrid"));
            if (_axis.Position == Position.None)
                return;

            var style = GetStyle(null);
            bool far = IsFar;
            // The line lies on the plot side of the axis rectangle.
            double line = IsX ? (far ? AxisRect.Bottom : AxisRect.Top) : (far ? AxisRect.Left : AxisRect.Right);
            double dir = far ? -1 : 1;
            if (!IsX) dir = -dir;
            engine.SetStroke(style.Stroke);
            engine.SetStrokeThickness(style.StrokeThickness > 0 ? style.StrokeThickness : 1);
            engine.SetStrokePattern(null);
            if (_axis.AxisLine)
            {
                if (IsX)
                    engine.DrawLine(_plotRect.Left, line, _plotRect.Right, line);
                else
                    engine.DrawLine(line, _plotRect.Top, line, _plotRect.Bottom);
            }
            double t0 = 0, t1 = 0;
            switch (_axis.MajorTickMarks)
            {
                case TickMark.Outside: t1 = TickLength; break;
                case TickMark.Inside: t0 = -TickLength; break;
                case TickMark.Cross: t0 = -TickLength; t1 = TickLength; break;
            }
            if (style.Font != null)
                engine.SetFont(style.Font);
            double labelDist = Math.Max(0, t1) + LabelGap + offset;
            foreach (var v in values)
            {
                double p = Convert(v);
                if (!DataUtils.IsValid(p))
                    continue;
                if (t0 != t1)
                {
                    if (IsX)
                        engine.DrawLine(p, line + dir * t0, p, line + dir * t1);
                    else
                        engine.DrawLine(line + dir * t0, p, line + dir * t1, p);
                }
                if (!_axis.Labels)
                    continue;
                string text = FormatValue(v);
                if (string.IsNullOrEmpty(text))
                    continue;
                var sz = engine.MeasureString(text);
                engine.SetFill(style.Stroke);
                if (IsX)
                {
                    double y = far ? line - labelDist - sz.Height : line + labelDist;
                    engine.DrawString(text, new _Point(p - 0.5 * sz.Width, y));
                }
                else
                {
                    double x = far ? line + labelDist : line - labelDist - sz.Width;
                    engine.DrawString(text, new _Point(x, p - 0.5 * sz.Height));
                }
            }
            if (!string.IsNullOrEmpty(_axis.Title))
            {
                var ts = GetStyle("Title");
                if (ts.Font != null)
                    engine.SetFont(ts.Font);
                var sz = engine.MeasureString(_axis.Title);
                engine.SetFill(ts.Stroke ?? style.Stroke);
                double dist = labelDist + (IsX ? AnnoSize.Height : AnnoSize.Width) + LabelGap;
                if (IsX)
                {
                    double y = far ? line - dist - sz.Height : line + dist;
                    engine.DrawString(_axis.Title, new _Point(_plotRect.Left + 0.5 * (_plotRect.Width - sz.Width), y));
                }
                else
                {
                    double x = far ? line + dist : line - dist - sz.Height;
                    var pos = new _Point(x + sz.Height, _plotRect.Top + 0.5 * (_plotRect.Height + sz.Width));
                    engine.DrawStringRotated(_axis.Title, pos, pos, 90);
                }
            }
        }

        void DrawGrid(IRenderEngine engine, List<double> values, _Style style)
        {
            engine.SetStroke(style.Stroke);
            engine.SetStrokeThickness(style.StrokeThickness > 0 ? style.StrokeThickness : 1);
            engine.SetStrokePattern(style.StrokePattern);
            foreach (var v in values)
            {
                double p = Convert(v);
                if (!DataUtils.IsValid(p))
                    continue;
                if (IsX)
                    engine.DrawLine(p, _plotRect.Top, p, _plotRect.Bottom);
                else
                    engine.DrawLine(_plotRect.Left, p, _plotRect.Right, p);
            }
            engine.SetStrokePattern(null);
        }

        /// <summary>
        /// On a polar (radar) chart an X axis is drawn as labels around the circle and a Y axis
        /// as circles of its major values.
        /// </summary>
        public void RenderPolar(IRenderEngine engine, IRadarChart radar)
        {
            var style = GetStyle(null);
            engine.SetStroke(style.Stroke);
            engine.SetStrokeThickness(1);
            if (style.Font != null)
                engine.SetFont(style.Font);
            var c = radar.Center;
            foreach (var v in GetValues())
            {
                if (IsX)
                {
                    var p = radar.Convert(new _Point(v, ActualMax));
                    engine.DrawLine(c.X, c.Y, p.X, p.Y);
                    if (_axis.Labels)
                    {
                        engine.SetFill(style.Stroke);
                        engine.DrawString(FormatValue(v), p);
                    }
                }
                else
                {
                    double r = radar.Radius * Relative(v);
                    engine.SetFill(null);
                    engine.DrawEllipse(c.X, c.Y, r, r);
                }
            }
        }
    }
}

/*
 * Computes and draws error bars for one series exposed through IErrorBar. GetErrorValues turns the
 * series values into one bar end per point according to ErrorAmount, and GetErrorValue caches
 * those ends per direction. DrawErrorBar converts the ends through the series or chart axes and
 * draws lines from a start point, with optional caps. GetDataRect widens a range so that it
 * includes the bar ends. Cached ends stay until ClearCache is called.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace C1.Chart
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ErrorBarHelper
    {
        /// <summary>
        /// The arrow size is 8 Pixels.
        /// </summary>
        private const double ARROW_SIZE = 8.0;
        private IErrorBar _errorBar;
        /// <summary>
        /// Plus ends for each point, filled on first use by GetErrorValue.
        /// </summary>
        private double[] _ploErrorValuesCache;
        /// <summary>
        /// Minus ends, filled the same way; ClearCache resets both arrays.
        /// </summary>
        private double[] _minusErrorValuesCache;

        public ErrorBarHelper(IErrorBar errorBar)
        { 
            _errorBar = errorBar;
        }

        public double GetErrorValue(ErrorValueType valueType, int index)
        {
            if(valueType == ErrorValueType.Plus)
            {
                // A null result leaves the cache null, so GetErrorValues runs again on the next
                // call. index must lie within the series values.
                if (_ploErrorValuesCache == null)
                {
                    _ploErrorValuesCache = GetErrorValues(valueType);
                }
                // The cached array can be null, for example for Custom with an invalid custom
                // value. In that case NaN is returned, so no bar is drawn.
                return _ploErrorValuesCache != null ? _ploErrorValuesCache[index] : double.NaN;
            }
            else
            {
                if (_minusErrorValuesCache == null)
                {
                    _minusErrorValuesCache = GetErrorValues(valueType);
                }
                return _minusErrorValuesCache != null ? _minusErrorValuesCache[index] : double.NaN;
            }
        }

        /// <summary>
        /// Returns the mean of the valid series values, which GetStartPoint uses as the bar origin,
        /// and NaN when there are no values. Average throws InvalidOperationException when no value
        /// is valid.
        /// </summary>
        private double GetStandardDeviationErrorValue()
        {
            double[] values = _errorBar.GetValues(0);
            if (values == null || values.Length == 0)
                return double.NaN;
            else
                return values.Where(v => DataUtils.IsValid(v)).Average();
        }

        /// <summary>
        /// Sample standard deviation of the valid values, dividing by the count minus one. For {1,
        /// 3, 5} the mean is 3, the squared gaps are 4 + 0 + 4 = 8, and 8 / 2 = 4, giving 2. A
        /// single valid value gives 0 / 0, which is NaN.
        /// </summary>
        private double _GetStandardDeviationErrorValue(double[] y)
        {
            double mean = y.Where(v => DataUtils.IsValid(v)).Average();

            var values = y.Where(v => DataUtils.IsValid(v)).ToList();
            return Math.Sqrt(values.Select(v => Math.Pow(v - mean, 2)).Sum()/(values.Count - 1));
        }

        private double _GetStandardErrorErrorValue(double[] y)
        {
            // Divides by the square root of the full array length, invalid entries included; {1,
            // 3, 5} gives 2 / √3 ≈ 1.155.
            return _GetStandardDeviationErrorValue(y)/Math.Sqrt(y.Length);
        }

        /// <summary>
        /// Converts the bar end for point index into a position on one axis and keeps the other
        /// coordinate. The value axis maps Y when the chart is not rotated, and the label axis maps
        /// X when it is rotated. Returns null when the end is invalid, so nothing is drawn.
        /// </summary>
        public _Point? GetErrorValuePoint(ErrorValueType valueType, bool isRotated, int index, double x, double y)
        {
            double value = GetErrorValue(valueType, index);
            if (DataUtils.IsValid(value))
            {
                if (!isRotated)
                {
                    var axisY = GetValueAxis();
                    y = axisY.Convert(value);

                    return new _Point(x, y);
                }
                else
                {
                    var axisX = GetLabelAxis();
                    x = axisX.Convert(value);

                    return new _Point(x, y);
                }
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the Y span from the series values and the bar ends of the enabled directions,
        /// keeping Left and Width from currentRect. Example: values {2, 6}, FixedValue 1 and Both
        /// give plus ends {3, 7} and minus ends {1, 5}, so the top is 1 and the height is 6.
        /// </summary>
        public _Rect? GetDataRect(_Rect currentRect)
        {
            double[] values = _errorBar.GetValues(0);
            if (values == null || values.Length == 0 || values.Where(v => DataUtils.IsValid(v)).Count() == 0)
                return currentRect;

            double yMin = values.Where(v => DataUtils.IsValid(v)).Min();
            double yMax = values.Where(v => DataUtils.IsValid(v)).Max();

            if (_errorBar.Direction == ErrorBarDirection.Both || _errorBar.Direction == ErrorBarDirection.Plus)
            {
                double[] yDatasPlus = GetErrorValues(ErrorValueType.Plus);
                if (yDatasPlus != null && yDatasPlus.Length > 0)
                {
                    double tempYMin = yDatasPlus.Where(v => DataUtils.IsValid(v)).Min();
                    double tempYMax = yDatasPlus.Where(v => DataUtils.IsValid(v)).Max();
                    if (tempYMin < yMin)
                        yMin = tempYMin;
                    if (tempYMax > yMax)
                        yMax = tempYMax;
                }
            }

            if (_errorBar.Direction == ErrorBarDirection.Both || _errorBar.Direction == ErrorBarDirection.Minus)
            {
                double[] yDatasMinus = GetErrorValues(ErrorValueType.Minus);
                if (yDatasMinus != null && yDatasMinus.Length > 0)
                {
                    double tempYMin = yDatasMinus.Where(v => DataUtils.IsValid(v)).Min();
                    double tempYMax = yDatasMinus.Where(v => DataUtils.IsValid(v)).Max();
                    if (tempYMin < yMin)
                        yMin = tempYMin;
                    if (tempYMax > yMax)
                        yMax = tempYMax;
                }
            }

            return new _Rect(currentRect.Left, yMin, currentRect.Width, yMax - yMin);
        }

        /// <summary>
        /// In StandardDeviation mode every bar starts at the mean of the series, so it spans mean ±
        /// deviation; the other modes start at the data point itself.
        /// </summary>
        public _Point GetStartPoint(bool isRotated, double x, double y)
        {
            if (_errorBar.ErrorAmount == ErrorAmount.StandardDeviation)
            {
                double errorVal = GetStandardDeviationErrorValue();

                if (!isRotated)
                {
                    var axisY = GetValueAxis();
                    y = axisY.Convert(errorVal);

                    return new _Point(x, y);
                }
                else
                {
                    var axisX = GetLabelAxis();
                    x = axisX.Convert(errorVal);

                    return new _Point(x, y);
                }
            }
            else
                return new _Point(x, y);
        }

        private IAxis GetLabelAxis()
        {
            // A null series axis falls back to the chart's X axis.
            if (_errorBar.AxisX == null)
            {
                return _errorBar.Chart.AxisX;
            }
            return _errorBar.AxisX;
        }

        private IAxis GetValueAxis()
        {
            // The same fallback, here to the chart's Y axis.
            if (_errorBar.AxisY == null)
            {
                return _errorBar.Chart.AxisY;
            }
            return _errorBar.AxisY;
        }

        /// <summary>
        /// Returns one end value per input value. Minus ends use factor -1 and Plus ends use +1.
        /// Invalid inputs give NaN. The result
        /// is null when there are no values, or in Custom mode when the matching custom value is
        /// invalid.
        /// </summary>
        public double[] GetErrorValues(ErrorValueType valueType)
        {
            double[] retvalues = null;
            // Custom mode does not use this sign; for minus ends it subtracts
            // CustomMinusErrorValue directly.
            int factory = valueType == ErrorValueType.Minus ? -1 : 1;
            double[] yValues = _errorBar.GetValues(0);
            if (yValues != null && yValues.Length > 0)
            {
                if (_errorBar.ErrorAmount == ErrorAmount.StandardDeviation)
                {
                    // Every valid point gets the same end: for {1, 3, 5} the plus ends are 3 + 2 =
                    // 5 and the minus ends are 3 − 2 = 1.
                    double avgVal = yValues.Where(v => DataUtils.IsValid(v)).Average();
                    double stdVal = _GetStandardDeviationErrorValue(yValues);
                    retvalues = new double[yValues.Length];
                    for (int i = 0; i < yValues.Length; i++)
                    {
                        if (DataUtils.IsValid(yValues[i]))
                        {
                            retvalues[i] = avgVal + stdVal * factory;
                        }
                        else
                        {
                            retvalues[i] = double.NaN;
                        }
                    }
                }
                else if (_errorBar.ErrorAmount == ErrorAmount.StandardError)
                {
                    double stdErr = _GetStandardErrorErrorValue(yValues);
                    retvalues = yValues.Select(v => DataUtils.IsValid(v) ? (v + stdErr * factory) : double.NaN).ToArray();
                }
                else if (_errorBar.ErrorAmount == ErrorAmount.FixedValue)
                {
                    // Each valid value moves by ErrorValue: with an ErrorValue of 2 it goes to v +
                    // 2 or v − 2.
                    retvalues = yValues.Select(v => DataUtils.IsValid(v) ? (v + _errorBar.ErrorValue * factory) : double.NaN).ToArray();
                }
                else if (_errorBar.ErrorAmount == ErrorAmount.Percentage)
                {
                    // ErrorValue acts as a fraction of each value: 0.1 on a value of 50 gives ends
                    // of 55 and 45.
                    retvalues = yValues.Select(v => DataUtils.IsValid(v) ? (v + v * _errorBar.ErrorValue * factory) : double.NaN).ToArray();
                }
                else if (_errorBar.ErrorAmount == ErrorAmount.Custom)
                {
                    // The plus and minus checks are separate, so only the custom value for the
                    // requested direction matters.
                    if (valueType == ErrorValueType.Plus && DataUtils.IsValid(_errorBar.CustomPlusErrorValue))
                    {
                        retvalues = yValues.Select(v => DataUtils.IsValid(v) ? (v + _errorBar.CustomPlusErrorValue) : double.NaN).ToArray();
                    }
                    if (valueType == ErrorValueType.Minus && DataUtils.IsValid(_errorBar.CustomMinusErrorValue))
                    {
                        retvalues = yValues.Select(v => DataUtils.IsValid(v) ? (v - _errorBar.CustomMinusErrorValue) : double.NaN).ToArray();
                    }
                }
            }
            return retvalues;
        }

        public void DrawErrorBar(IRenderEngine engine, int i, double x, double y)
        {
            bool isRotated = _errorBar.Chart.IsRotated();
            // The start point is computed once and shared by both directions when Direction is
            // Both.
            _Point startPoint = GetStartPoint(isRotated, x, y);
            if (_errorBar.Direction == ErrorBarDirection.Both)
            {
                _PlotErrorBar(engine, ErrorValueType.Plus, startPoint, isRotated, i, x, y);
                _PlotErrorBar(engine, ErrorValueType.Minus, startPoint, isRotated, i, x, y);
            }
            else if (_errorBar.Direction == ErrorBarDirection.Plus)
            {
                _PlotErrorBar(engine, ErrorValueType.Plus, startPoint, isRotated, i, x, y);
            }
            else if (_errorBar.Direction == ErrorBarDirection.Minus)
            {
                _PlotErrorBar(engine, ErrorValueType.Minus, startPoint, isRotated, i, x, y);
            }
        }

        private void _PlotErrorBar(IRenderEngine engine, ErrorValueType valueType, _Point startPoint, bool isRotated, int i, double x, double y)
        {
            _Point? nullablePoint = GetErrorValuePoint(valueType, isRotated, i, x, y);
            if (nullablePoint != null)
            {
                //custom stroke
                var style = ((IStyleProvider)_errorBar).GetStyle("ErrorBar");
                // The preceding cast requires the error bar to implement IStyleProvider. Without
                // an ErrorBar style, the engine keeps its current stroke.
                if (style != null)
                {
                    engine.SetStroke(style.Stroke);
                    engine.SetStrokeThickness(style.StrokeThickness);
                }

                _Point point = nullablePoint.Value;
                engine.DrawLine(startPoint.X, startPoint.Y, point.X, point.Y);

                //plot end cap
                if (_errorBar.EndStyle == ErrorBarEndStyle.Cap)
                {
                    // The cap is ARROW_SIZE long in total, centered on the bar end and
                    // perpendicular to the bar: horizontal when the chart is not rotated and
                    // vertical when it is rotated.
                    double size = ARROW_SIZE / 2;
                    if (!isRotated)
                    {
                        engine.DrawLine(point.X - size, point.Y, point.X + size, point.Y);
                    }
                    else
                    {
                        engine.DrawLine(point.X, point.Y - size, point.X, point.Y + size);
                    }
                }
            }
        }

        public void ClearCache()
        {
            // Until this runs, GetErrorValue keeps returning the ends computed earlier, even if
            // the values or settings have changed.
            _ploErrorValuesCache = null;
            _minusErrorValuesCache = null;
        }
    }
}

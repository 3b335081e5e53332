// Written from its callers: draws the chart's data labels at the data points that the plotters
// registered with the hit tester, which no part holds. The content is a template whose
// keywords ({x}, {y}, {seriesName} …) the chart renderer fills in.
using System;
using System.ComponentModel;

namespace C1.Chart
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class DataLabelRenderer
    {
        readonly IChart _chart;
        readonly ChartRendererBase _renderer;

        public DataLabelRenderer(IChart chart, ChartRendererBase renderer)
        {
            _chart = chart;
            _renderer = renderer;
        }

        IChart Chart
        {
            get { return (_renderer.ChartBase as IChart) ?? _chart; }
        }

        public void Draw(IRenderEngine engine, HitTester hitTester)
        {
            var chart = Chart;
            var label = chart?.DataLabel;
            if (label == null || label.Position == LabelPosition.None || string.IsNullOrEmpty(label.Content) || hitTester == null)
                return;
            var style = (label as IStyleProvider)?.GetStyle(null);
            if (style?.Font != null)
                engine.SetFont(style.Font);
            for (int iser = 0; iser < chart.Series.Count; iser++)
            {
                var series = chart.Series[iser];
                var areas = hitTester.GetArea(iser);
                if (areas == null)
                    continue;
                IAxis ax = series.AxisX ?? chart.AxisX, ay = series.AxisY ?? chart.AxisY;
                foreach (var area in areas)
                {
                    var dp = area.Tag as DataPoint;
                    if (dp == null || dp.PointIndex < 0)
                        continue;
                    double x = ax.Convert(dp.DataX), y = ay.Convert(dp.DataY);
                    if (!DataUtils.IsValid(x, y))
                        continue;
                    var hti = new HitTestInfo(chart, new _Point(x, y), ChartElement.PlotArea);
                    hti.AssignDataPoint(dp);
                    string text = (_renderer as ChartRenderer)?.GetContent(hti, null, label.Content, series.ChartType ?? chart.ChartType) ?? label.Content;
                    _Size sz = engine.MeasureString(text);
                    PlaceLabel(label, sz, ref x, ref y);
                    if (!chart.OnLabelRendering(engine, ref text, series, dp.PointIndex, ref x, ref y))
                        continue;
                    engine.SetFill(style?.Stroke);
                    engine.DrawString(text, new _Point(x, y));
                    chart.OnLabelRendered(engine, text, series, dp.PointIndex, x, y);
                }
            }
        }

        /// <summary>
        /// Moves the point from the data point to the label's top-left corner.
        /// </summary>
        static void PlaceLabel(IDataLabel label, _Size sz, ref double x, ref double y)
        {
            double off = label.Offset;
            switch (label.Position)
            {
                case LabelPosition.Left:
                    x -= sz.Width + off; y -= 0.5 * sz.Height; break;
                case LabelPosition.Right:
                    x += off; y -= 0.5 * sz.Height; break;
                case LabelPosition.Bottom:
                    x -= 0.5 * sz.Width; y += off; break;
                case LabelPosition.Center:
                    x -= 0.5 * sz.Width; y -= 0.5 * sz.Height; break;
                default:
                    x -= 0.5 * sz.Width; y -= sz.Height + off; break;
            }
        }

    }
}

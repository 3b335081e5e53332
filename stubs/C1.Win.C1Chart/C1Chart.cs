// Stand-in for the legacy 2D chart control of the component suite, which no part holds: draws
// its chart groups' series as lines (XYPlot) or steps (Step), with high-low bars where a series
// has y1 values, its axes, header, legend and labels, through the chart part's GDI+ render
// engine. Only the members the program calls; PropBag (the designer's saved layout) is kept, not
// read.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Chart;
using GraphicsRenderEngine = C1.Win.Chart.GraphicsRenderEngine;

namespace C1.Win.C1Chart
{
    public class C1Chart : Control, ISupportInitialize
    {
        const float Gap = 4;
        static readonly Color[] Palette = { Color.Blue, Color.Red, Color.Green, Color.Orange, Color.Purple, Color.Brown, Color.Teal, Color.Magenta };
        readonly System.Windows.Forms.ToolTip _tip = new System.Windows.Forms.ToolTip();

        public C1Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            ChartGroups = new ChartGroups(this);
            BackColor = Color.White;
        }

        public ChartGroups ChartGroups { get; }
        public Area ChartArea { get; } = new Area();
        public Title Header { get; } = new Title();
        public Title Footer { get; } = new Title();
        public Legend Legend { get; } = new Legend();
        public ChartToolTip ToolTip { get; } = new ChartToolTip();
        public Interaction Interaction { get; } = new Interaction();
        public ChartLabels ChartLabels { get; } = new ChartLabels();
        public string PropBag { get; set; }
        public object DataSource { get; set; }

        /// <summary>
        /// The plot area of the last drawing.
        /// </summary>
        internal RectangleF PlotRect { get; private set; }

        public event ShowTooltipEventHandler ShowTooltip;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public Image GetImage(ImageFormat format)
        {
            return GetImage(format, ClientSize);
        }

        /// <summary>
        /// The chart drawn at the given size: a metafile for EMF and WMF, else a bitmap.
        /// </summary>
        public Image GetImage(ImageFormat format, Size size)
        {
            size = new Size(Math.Max(1, size.Width), Math.Max(1, size.Height));
            if (format.Equals(ImageFormat.Emf) || format.Equals(ImageFormat.Wmf))
            {
                using (var reference = new Bitmap(1, 1))
                using (var rg = Graphics.FromImage(reference))
                {
                    IntPtr hdc = rg.GetHdc();
                    Metafile mf;
                    try
                    {
                        mf = new Metafile(new MemoryStream(), hdc, new Rectangle(Point.Empty, size), MetafileFrameUnit.Pixel);
                    }
                    finally
                    {
                        rg.ReleaseHdc(hdc);
                    }
                    using (var g = Graphics.FromImage(mf))
                        Draw(g, size.Width, size.Height);
                    return mf;
                }
            }
            var bmp = new Bitmap(size.Width, size.Height);
            using (var g = Graphics.FromImage(bmp))
                Draw(g, size.Width, size.Height);
            return bmp;
        }

        public void SaveImage(string fileName, ImageFormat format)
        {
            SaveImage(fileName, format, ClientSize);
        }

        public void SaveImage(string fileName, ImageFormat format, Size size)
        {
            using (var img = GetImage(format, size))
                img.Save(fileName, format);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, ClientSize.Width, ClientSize.Height);
        }

        IEnumerable<ChartGroup> VisibleGroups
        {
            get { return ChartGroups.ChartGroupsCollection.Where(g => g.Visible); }
        }

        static Color SeriesColor(ChartDataSeries s, int index)
        {
            return s.LineStyle.Color.IsEmpty ? Palette[index % Palette.Length] : s.LineStyle.Color;
        }

        void Draw(Graphics g, int width, int height)
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            var engine = new GraphicsRenderEngine();
            engine.SetGraphics(g);
            engine.SetFont(Font);
            engine.SetStroke(null);
            engine.SetFill(BackColor.ToArgb());
            engine.DrawRect(0, 0, width, height);

            var area = ChartArea;
            var y2Used = ChartGroups[1].Visible && ChartGroups[1].ChartData.SeriesList.Count > 0;
            area.AxisX.Update(Min(VisibleGroups, true), Max(VisibleGroups, true));
            area.AxisY.Update(Min(new[] { ChartGroups[0] }, false), Max(new[] { ChartGroups[0] }, false));
            if (y2Used)
                area.AxisY2.Update(Min(new[] { ChartGroups[1] }, false), Max(new[] { ChartGroups[1] }, false));

            double lineH = engine.MeasureString("0").Height;
            float top = Gap, bottom = height - Gap, left = Gap, right = width - Gap;
            if (Header.Visible && !string.IsNullOrEmpty(Header.Text))
            {
                var sz = engine.MeasureString(Header.Text);
                engine.SetFill(ForeColor.ToArgb());
                engine.DrawString(Header.Text, new _Point(0.5 * (width - sz.Width), top));
                top += (float)sz.Height + Gap;
            }
            if (Footer.Visible && !string.IsNullOrEmpty(Footer.Text))
            {
                var sz = engine.MeasureString(Footer.Text);
                bottom -= (float)sz.Height + Gap;
                engine.SetFill(ForeColor.ToArgb());
                engine.DrawString(Footer.Text, new _Point(0.5 * (width - sz.Width), bottom + Gap));
            }
            var entries = VisibleGroups.SelectMany(gr => gr.ChartData.SeriesList).Where(s => s.LegendEntry && !string.IsNullOrEmpty(s.Label)).ToList();
            if (Legend.Visible && entries.Count > 0)
            {
                float lw = entries.Max(s => (float)engine.MeasureString(s.Label).Width) + 30;
                if (Legend.Compass == CompassEnum.North)
                {
                    DrawLegend(engine, entries, left, top, true);
                    top += (float)lineH + Gap;
                }
                else
                {
                    right -= lw;
                    DrawLegend(engine, entries, right + Gap, top, false);
                }
            }

            float yLabels = YLabelWidth(engine, area.AxisY), y2Labels = y2Used ? YLabelWidth(engine, area.AxisY2) : 0;
            left += yLabels + Gap + (string.IsNullOrEmpty(area.AxisY.Text) ? 0 : (float)lineH + Gap);
            if (y2Used)
                right -= y2Labels + Gap + (string.IsNullOrEmpty(area.AxisY2.Text) ? 0 : (float)lineH + Gap);
            else
                right -= 0.5f * (float)engine.MeasureString(area.AxisX.Format(area.AxisX.Max)).Width;
            top += 0.5f * (float)lineH;
            bottom -= (float)lineH + 2 * Gap + (string.IsNullOrEmpty(area.AxisX.Text) ? 0 : (float)lineH + Gap);
            var plot = PlotRect = new RectangleF(left, top, Math.Max(1, right - left), Math.Max(1, bottom - top));

            engine.SetFill(null);
            engine.SetStroke(ForeColor.ToArgb());
            engine.SetStrokeThickness(1);
            engine.SetStrokePattern(null);
            engine.DrawRect(plot.Left, plot.Top, plot.Width, plot.Height);
            DrawAxis(engine, area.AxisX, plot, plot.Bottom, false);
            DrawAxis(engine, area.AxisY, plot, plot.Left, false);
            if (y2Used)
                DrawAxis(engine, area.AxisY2, plot, plot.Right, true);

            engine.SetClipRect(new _Rect(plot.Left, plot.Top, plot.Width, plot.Height));
            int index = 0;
            foreach (var group in VisibleGroups)
                foreach (var s in group.ChartData.SeriesList)
                    DrawSeries(engine, group, s, SeriesColor(s, index++), plot);
            engine.SetClipRect(null);
            DrawLabels(engine, plot);
        }

        double Min(IEnumerable<ChartGroup> groups, bool x)
        {
            var values = groups.Select(gr => x ? gr.Extent(true, true) : Math.Min(gr.Extent(false, true), Y1Extent(gr, true))).Where(v => DataUtils.IsValid(v));
            return values.Any() ? values.Min() : double.NaN;
        }

        double Max(IEnumerable<ChartGroup> groups, bool x)
        {
            var values = groups.Select(gr => x ? gr.Extent(true, false) : Math.Max(gr.Extent(false, false), Y1Extent(gr, false))).Where(v => DataUtils.IsValid(v));
            return values.Any() ? values.Max() : double.NaN;
        }

        double Y1Extent(ChartGroup group, bool min)
        {
            var values = group.ChartData.SeriesList.SelectMany(s => s.Y1.GetValues(DataSource)).Where(v => DataUtils.IsValid(v)).ToList();
            if (values.Count == 0)
                return min ? double.PositiveInfinity : double.NegativeInfinity;
            return min ? values.Min() : values.Max();
        }

        static IEnumerable<double> Ticks(Axis axis)
        {
            double unit = Axis.Unit(axis.Max - axis.Min);
            if (!(unit > 0) || !DataUtils.IsValid(unit))
                yield break;
            for (double v = Math.Ceiling(axis.Min / unit - 1e-9) * unit; v <= axis.Max + unit * 1e-9; v += unit)
                yield return Math.Round(v, 10);
        }

        static float YLabelWidth(GraphicsRenderEngine engine, Axis axis)
        {
            float w = 0;
            foreach (var v in Ticks(axis))
                w = Math.Max(w, (float)engine.MeasureString(axis.Format(v)).Width);
            return w;
        }

        void DrawAxis(GraphicsRenderEngine engine, Axis axis, RectangleF plot, float line, bool far)
        {
            engine.SetFont(axis.Font ?? Font);
            engine.SetStroke(axis.ForeColor.ToArgb());
            engine.SetFill(axis.ForeColor.ToArgb());
            double lineH = engine.MeasureString("0").Height, extent = 0;
            foreach (var v in Ticks(axis))
            {
                double p = axis.ToPixel(v, plot);
                string text = axis.Format(v);
                var sz = engine.MeasureString(text);
                if (axis.Vertical)
                {
                    double dir = far ? 1 : -1;
                    engine.DrawLine(line, p, line + dir * Gap, p);
                    engine.DrawString(text, new _Point(far ? line + Gap : line - Gap - sz.Width, p - 0.5 * sz.Height));
                    extent = Math.Max(extent, sz.Width);
                }
                else
                {
                    engine.DrawLine(p, line, p, line + Gap);
                    engine.DrawString(text, new _Point(p - 0.5 * sz.Width, line + Gap));
                }
            }
            if (string.IsNullOrEmpty(axis.Text))
                return;
            var ts = engine.MeasureString(axis.Text);
            if (axis.Vertical)
            {
                double x = far ? line + 2 * Gap + extent + ts.Height : line - 2 * Gap - extent;
                var pos = new _Point(x, plot.Top + 0.5 * (plot.Height + ts.Width));
                engine.DrawStringRotated(axis.Text, pos, pos, 90);
            }
            else
                engine.DrawString(axis.Text, new _Point(plot.Left + 0.5 * (plot.Width - ts.Width), line + 2 * Gap + lineH));
        }

        void DrawSeries(GraphicsRenderEngine engine, ChartGroup group, ChartDataSeries s, Color color, RectangleF plot)
        {
            double[] xs = s.X.GetValues(DataSource), ys = s.Y.GetValues(DataSource), y1 = s.Y1.GetValues(DataSource);
            int n = Math.Min(xs.Length, ys.Length);
            var axisX = ChartArea.AxisX;
            var axisY = group.AxisY;
            engine.SetStroke(color.ToArgb());
            engine.SetStrokeThickness(s.LineStyle.Thickness);
            if (y1.Length > 0)
            {
                // High-low bars from y to y1 at each x.
                var fill = s.FillStyle.Color1.IsEmpty ? color : s.FillStyle.Color1;
                for (int i = 0; i < Math.Min(n, y1.Length); i++)
                {
                    if (!DataUtils.IsValid(xs[i], ys[i]) || !DataUtils.IsValid(y1[i]))
                        continue;
                    double px = axisX.ToPixel(xs[i], plot), pa = axisY.ToPixel(ys[i], plot), pb = axisY.ToPixel(y1[i], plot);
                    double half = 0.5 * Math.Max(2, s.LineStyle.Thickness);
                    engine.SetFill(fill.ToArgb());
                    engine.SetStroke((s.FillStyle.OutlineColor.IsEmpty ? color : s.FillStyle.OutlineColor).ToArgb());
                    engine.SetStrokeThickness(s.FillStyle.OutlineThickness);
                    engine.DrawRect(px - half, Math.Min(pa, pb), 2 * half, Math.Abs(pb - pa));
                }
                return;
            }
            var px2 = new List<double>();
            var py2 = new List<double>();
            for (int i = 0; i <= n; i++)
            {
                bool valid = i < n && DataUtils.IsValid(xs[i], ys[i]);
                if (valid)
                {
                    double px = axisX.ToPixel(xs[i], plot), py = axisY.ToPixel(ys[i], plot);
                    if (group.ChartType == Chart2DTypeEnum.Step && py2.Count > 0)
                    {
                        px2.Add(px);
                        py2.Add(py2[py2.Count - 1]);
                    }
                    px2.Add(px);
                    py2.Add(py);
                    if (s.SymbolStyle.Shape != SymbolShapeEnum.None && s.SymbolStyle.Size > 0)
                    {
                        engine.SetFill(color.ToArgb());
                        RenderUtils.DrawSymbol(engine, px, py, s.SymbolStyle.Size, SymbolMarker.Dot);
                    }
                }
                else if (px2.Count > 0)
                {
                    // A missing value breaks the line.
                    if (px2.Count > 1)
                        engine.DrawLines(px2.ToArray(), py2.ToArray());
                    px2.Clear();
                    py2.Clear();
                }
            }
        }

        void DrawLegend(GraphicsRenderEngine engine, List<ChartDataSeries> entries, float x, float y, bool horizontal)
        {
            engine.SetFont(Font);
            int index = 0;
            foreach (var group in VisibleGroups)
                foreach (var s in group.ChartData.SeriesList)
                {
                    var color = SeriesColor(s, index++);
                    if (!entries.Contains(s))
                        continue;
                    var sz = engine.MeasureString(s.Label);
                    engine.SetStroke(color.ToArgb());
                    engine.SetStrokeThickness(Math.Max(1, s.LineStyle.Thickness));
                    engine.DrawLine(x, y + 0.5 * sz.Height, x + 20, y + 0.5 * sz.Height);
                    engine.SetFill(ForeColor.ToArgb());
                    engine.DrawString(s.Label, new _Point(x + 24, y));
                    if (horizontal)
                        x += (float)sz.Width + 34;
                    else
                        y += (float)sz.Height + Gap;
                }
        }

        void DrawLabels(GraphicsRenderEngine engine, RectangleF plot)
        {
            engine.SetFont(Font);
            engine.SetFill(ForeColor.ToArgb());
            foreach (var label in ChartLabels.LabelsCollection)
            {
                var d = label.AttachMethodData;
                if (!label.Visible || d.GroupIndex < 0 || d.GroupIndex > 1)
                    continue;
                var group = ChartGroups[d.GroupIndex];
                if (d.SeriesIndex < 0 || d.SeriesIndex >= group.ChartData.SeriesList.Count)
                    continue;
                var xs = group.ChartData.SeriesList[d.SeriesIndex].X.GetValues(DataSource);
                if (d.PointIndex < 0 || d.PointIndex >= xs.Length)
                    continue;
                double px = ChartArea.AxisX.ToPixel(xs[d.PointIndex], plot), py = group.AxisY.ToPixel(d.Y, plot);
                var sz = engine.MeasureString(label.Text);
                // North, the only compass the program sets: centred above the point.
                py -= Gap + sz.Height;
                px -= 0.5 * sz.Width;
                engine.DrawString(label.Text, new _Point(px, py));
            }
        }

        /// <summary>
        /// Over a series' line, asks the handlers of ShowTooltip for the text and shows it.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!ToolTip.Enabled || ShowTooltip == null || !PlotRect.Contains(e.Location))
                return;
            var series = NearestSeries(e.Location);
            if (series == null)
            {
                _tip.Hide(this);
                return;
            }
            var args = new ShowTooltipEventArgs();
            ShowTooltip(series, args);
            if (!string.IsNullOrEmpty(args.TooltipText))
                _tip.Show(args.TooltipText, this, e.X + 12, e.Y + 12);
        }

        ChartDataSeries NearestSeries(Point pt)
        {
            ChartDataSeries best = null;
            double bestDist = 6;
            foreach (var group in VisibleGroups)
                foreach (var s in group.ChartData.SeriesList)
                {
                    double[] xs = s.X.GetValues(DataSource), ys = s.Y.GetValues(DataSource);
                    for (int i = 0; i + 1 < Math.Min(xs.Length, ys.Length); i++)
                    {
                        double x0 = ChartArea.AxisX.ToPixel(xs[i], PlotRect), y0 = group.AxisY.ToPixel(ys[i], PlotRect);
                        double x1 = ChartArea.AxisX.ToPixel(xs[i + 1], PlotRect), y1 = group.AxisY.ToPixel(ys[i + 1], PlotRect);
                        double d = MathUtils.DistanceToSegement(pt.X, pt.Y, x0, y0, x1, y1);
                        if (d < bestDist)
                        {
                            bestDist = d;
                            best = s;
                        }
                    }
                }
            return best;
        }
    }
}

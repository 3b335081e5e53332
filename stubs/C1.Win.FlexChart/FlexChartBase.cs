// Stand-in for the WinForms chart control base of the chart component, which no part holds:
// a Control that keeps the chart's legend, titles, tooltip and styles (the part's own classes)
// and paints through the part's chart renderer and GDI+ render engine. Only the members the
// chart part and the program call. The chart core's licence check runs in the constructor.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using C1.Chart;

namespace C1.Win.Chart
{
    [LicenseProvider(typeof(global::LicenseProvider))]
    public class FlexChartBase : Control, IChartBase, IStyleProvider
    {
        ChartRendererBase _renderer;
        Palette _palette = Palette.Standard;
        readonly PaletteHelper _palHlp = new PaletteHelper();

        public FlexChartBase()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            ForeColor = Color.Black;
            Legend = new Legend(this);
            Header = new ChartTitle(this);
            Footer = new ChartTitle(this);
            ToolTip = new ChartToolTip(this);
            SelectionStyle = new ChartStyle();
            _palHlp.Update(_palette);
            global::LicenseProvider.HasLicense(typeof(FlexChartBase));
        }

        public Legend Legend { get; }
        public ChartTitle Header { get; }
        public ChartTitle Footer { get; }
        public ChartToolTip ToolTip { get; }
        public ChartStyle SelectionStyle { get; set; }
        public ChartSmoothingMode SmoothingMode { get; set; }
        public RenderMode RenderMode { get; set; }

        /// <summary>
        /// Animation settings, kept for the program; this stand-in draws the final state at once.
        /// </summary>
        public AnimationSettings AnimationSettings { get; set; }
        public AnimationLoadOptions AnimationLoad { get; } = new AnimationLoadOptions();
        public AnimationOptions AnimationUpdate { get; } = new AnimationOptions();

        public Palette Palette
        {
            get { return _palette; }
            set { _palette = value; _palHlp.Update(value); Invalidate(); }
        }

        /// <summary>
        /// The renderer of the last paint; a new one when nothing has been painted yet.
        /// </summary>
        internal ChartRendererBase Renderer
        {
            get { return _renderer ?? (_renderer = CreateRenderer()); }
        }

        protected virtual ChartRendererBase CreateRenderer()
        {
            return null;
        }

        internal LegendRenderer CreateLegendRenderer(Legend legend)
        {
            return new LegendRenderer(this, legend);
        }

        internal void Redraw()
        {
            Invalidate();
        }

        internal bool IsDesignMode()
        {
            return DesignMode;
        }

        public event EventHandler<RenderEventArgs> Rendering;
        public event EventHandler<RenderEventArgs> Rendered;

        /// <summary>
        /// Draws the chart on a graphics surface of the given size.
        /// </summary>
        protected void Render(Graphics g, int width, int height)
        {
            g.SmoothingMode = SmoothingMode == ChartSmoothingMode.HighSpeed ? System.Drawing.Drawing2D.SmoothingMode.HighSpeed : System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            var engine = new GraphicsRenderEngine();
            engine.SetGraphics(g);
            engine.SetFont(Font);
            engine.SetStroke(null);
            engine.SetFill(BackColor.ToArgb());
            engine.DrawRect(0, 0, width, height);
            _renderer = CreateRenderer();
            _renderer?.RenderChart(this, engine, 0, 0, width, height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Render(e.Graphics, ClientSize.Width, ClientSize.Height);
        }

        /// <summary>
        /// Saves the chart as a PNG or JPEG bitmap; GDI+ writes no SVG.
        /// </summary>
        public void SaveImage(Stream stream, ImageFormat format, int width, int height)
        {
            if (format == ImageFormat.Svg)
                throw new NotSupportedException("SVG");
            using (var bmp = new Bitmap(Math.Max(1, width), Math.Max(1, height)))
            {
                using (var g = Graphics.FromImage(bmp))
                    Render(g, bmp.Width, bmp.Height);
                bmp.Save(stream, format == ImageFormat.Jpg ? System.Drawing.Imaging.ImageFormat.Jpeg : System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        /// <summary>
        /// Copies the chart, drawn at the given size, to the clipboard.
        /// </summary>
        public void SaveImage(int width, int height)
        {
            using (var bmp = new Bitmap(Math.Max(1, width), Math.Max(1, height)))
            {
                using (var g = Graphics.FromImage(bmp))
                    Render(g, bmp.Width, bmp.Height);
                Clipboard.SetImage(bmp);
            }
        }

        public void SaveImage(string fileName, ImageFormat format, int width, int height)
        {
            using (var fs = File.Create(fileName))
                SaveImage(fs, format, width, height);
        }

        #region IChartBase, IStyleProvider, IPalette
        string IChartBase.Header { get { return Header.Content; } }
        string IChartBase.Footer { get { return Footer.Content; } }
        ILegend IChartBase.Legend { get { return Legend; } }

        _Margin IChartBase.GetMargin()
        {
            return new _Margin();
        }

        void IChartBase.OnRendering(IRenderEngine engine, double width, double height)
        {
            Rendering?.Invoke(this, new RenderEventArgs(engine));
        }

        void IChartBase.OnRendered(IRenderEngine engine, double width, double height)
        {
            Rendered?.Invoke(this, new RenderEventArgs(engine));
        }

        object IPalette.GetColor(int index)
        {
            return _palHlp.GetColor(index);
        }

        double IPalette.Alpha { get { return _palHlp.Alpha; } }

        protected virtual _Style GetStyle(string name)
        {
            if (name == null)
                return new _Style { Stroke = ForeColor.ToArgb(), Fill = BackColor.ToArgb(), Font = Font };
            if (name == "Selected")
                return SelectionStyle?.ToStyle();
            if (name == "Header" || name == "Footer")
            {
                var title = name == "Header" ? Header : Footer;
                var style = title.Style.ToStyle();
                style.HAlign = title.HorizontalAlignment == C1.Chart.HorizontalAlignment.Left ? 0 : title.HorizontalAlignment == C1.Chart.HorizontalAlignment.Center ? 1 : 2;
                return style.Combine(GetStyle(null));
            }
            return null;
        }

        _Style IStyleProvider.GetStyle(string name)
        {
            return GetStyle(name);
        }

        void IStyleProvider.SetStyle(_Style style, string name)
        {
        }
        #endregion
    }
}

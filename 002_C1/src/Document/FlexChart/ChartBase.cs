using System;
using System.ComponentModel;
using System.Text;
using C1.Chart;
using C1.Interop;

using U = C1.Document.Util;

namespace C1.Document.FlexChart
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public abstract class ChartBase : C1.Chart.IChartBase, C1.Chart.IStyleProvider, C1.Chart.IPalette, C1.Chart.IBrushConverter
    {
        const Palette PaletteDefault = Palette.Standard;

        Legend _legend;
        ChartTitle _header = new ChartTitle();
        ChartTitle _footer = new ChartTitle();
        ChartStyle _plotStyle = new ChartStyle();

        Palette _palette = PaletteDefault;
        C1.Chart.PaletteHelper _paletteHelper = new C1.Chart.PaletteHelper();

        /// <summary>
        /// Converts twips to pixels at 96 DPI; 1440 twips per inch, so 720 twips gives 48 pixels.
        /// </summary>
        internal static double ToPixels(double value)
        {
            return value * 96 / 1440;
        }

        /// <summary>
        /// Inverse of ToPixels; 48 pixels gives 720 twips.
        /// </summary>
        internal static double FromPixels(double value)
        {
            return value * 1440 / 96;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartBase"/> class.
        /// </summary>
        public ChartBase()
        {
            this._legend = new Legend() { Owner = this };
            // The helper has to be primed here because the Palette setter skips updates when the
            // value is unchanged, and Standard is the default.
            _paletteHelper.Update(Palette.Standard);
        }

        internal abstract void RenderChart(GraphicsRenderEngine engine, double width, double height);
        internal abstract C1.Chart.HitTestInfo HitTest(double x, double y);

        internal virtual LegendRenderer CreateLegendRenderer(ILegend legend)
        {
            return new LegendRenderer(this, legend);
        }

        /// <summary>
        /// Renders an image on the specified <see cref="U.C1Graphics"/>.
        /// </summary>
        /// <param name="graphics"><see cref="U.C1Graphics"/> object that will be used to render the image.</param>
        /// <param name="width">Width of the rendered image.</param>
        /// <param name="height">Height of the rendered image.</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void Draw(U.C1Graphics graphics, Double width, Double height)
        {
            // The engine is disposed once drawing ends, so it must not be kept past RenderChart.
            using (GraphicsRenderEngine engine = new GraphicsRenderEngine(graphics, true))
            {
                RenderChart(engine, width, height);
            }
        }

        /// <summary>
        /// Gets a reference to an instance of <see cref="ChartTitle"/> class which is a chart header.
        /// </summary>
        public ChartTitle Header
        {
            get { return _header; }
        }

        /// <summary>
        /// Gets a reference to an instance of <see cref="ChartTitle"/> class which is a chart footer.
        /// </summary>
        public ChartTitle Footer
        {
            get { return _footer; }
        }

        /// <summary>
        /// Gets or sets a reference to the <see cref="Document.FlexChart.Legend"/>
        /// instance containing chart legend data and settings.
        /// </summary>
        public Legend Legend
        {
            get { return _legend; }
        }

        /// <summary>
        /// Gets or sets a reference to an instance of <see cref="ChartStyle"/> class which is the plot region style.
        /// </summary>
        public ChartStyle PlotStyle
        {
            get { return this._plotStyle; }
        }

        /// <summary>
        /// Gets or sets a palette to be used as default in this chart.
        /// </summary>
        public Palette Palette
        {
            get { return _palette; }
            set
            {
                // Skips rebuilding the palette colours when nothing changed.
                if (_palette == value)
                    return;
                _palette = value;
                _paletteHelper.Update(_palette);
            }
        }

        object IPalette.GetColor(int index)
        {
            return _paletteHelper.GetColor(index);
        }

        double IPalette.Alpha { get { return _paletteHelper.Alpha; } }

        string IBrushConverter.Convert(object value)
        {
            throw new NotImplementedException();
        }

        object IBrushConverter.ConvertBack(string content)
        {
            throw new NotImplementedException();
        }

        C1.Chart._Style C1.Chart.IStyleProvider.GetStyle(string elementName)
        {
            if (String.IsNullOrEmpty(elementName))
            {
                // The base style for all elements: Fill comes from BackColor, Stroke from
                // ForeColor, both as ARGB ints; Axis style lookups depend on Stroke being an int.
                return new C1.Chart._Style() { Font = this._font, Fill = this._backColor.ToArgb(), Stroke = this._foreColor.ToArgb() };
            }
            else if (elementName == "Selected")
            {
                return null;
            }
            else if (elementName == "Header")
            {
                // HAlign is written into the title's own style object, so the alignment persists
                // in Header.Style after the lookup.
                var ss = Header.Style._Style;
                // The alignments map to 0, 1 and 2 for Left, Center and anything else.
                ss.HAlign = Header.HorizontalAlignment == HorizontalAlignment.Left ? 0 :
                            (Header.HorizontalAlignment == HorizontalAlignment.Center ? 1 : 2);
                return ss;
            }
            else if (elementName == "Footer")
            {
                var ss = Footer.Style._Style;
                ss.HAlign = Footer.HorizontalAlignment == HorizontalAlignment.Left ? 0 :
                            (Footer.HorizontalAlignment == HorizontalAlignment.Center ? 1 : 2);
                return ss;
            }
            else if (elementName == "HeaderBorder")
            {
                // Null means no border is drawn.
                return Header.Border ? Header.BorderStyle._Style : null;
            }
            else if (elementName == "FooterBorder")
            {
                return Footer.Border ? Footer.BorderStyle._Style : null;
            }
            else if (elementName == "Plot")
            {
                return PlotStyle._Style;
            }
            return null;
        }

        void C1.Chart.IStyleProvider.SetStyle(C1.Chart._Style style, string elementClassName)
        {
            throw new NotImplementedException();
        }

        void C1.Chart.IChartBase.OnRendering(C1.Chart.IRenderEngine re, double width, double height)
        {
        }

        void C1.Chart.IChartBase.OnRendered(C1.Chart.IRenderEngine re, double width, double height)
        {
        }

        /// <summary></summary>
        C1.Chart.ILegend C1.Chart.IChartBase.Legend => this.Legend;

        /// <summary></summary>
        string C1.Chart.IChartBase.Header { get { return this.Header.Content; } set { this.Header.Content = value; } }

        /// <summary></summary>
        string C1.Chart.IChartBase.Footer { get { return this.Footer.Content; } set { this.Footer.Content = value; } }

        /// <summary></summary>
        int C1.Chart.IChartBase.SelectedIndex
        {
            get { return -1; }
        }

        /// <summary></summary>
        ChartSelectionMode C1.Chart.IChartBase.SelectionMode
        {
            get { return ChartSelectionMode.None; }
        }

        /// <summary></summary>
        C1.Chart._Margin C1.Chart.IChartBase.GetMargin()
        {
            return new _Margin();
        }

        /// <summary>
        /// Shared default instance; every chart that never sets Font points at this same object.
        /// </summary>
        internal static readonly C1.Util.Font DefaultFont = new C1.Util.Font("Arial", 9);

        C1.Util.Font _font = DefaultFont;
        /// <summary>
        /// Gets or sets the default font of the chart.
        /// </summary>
        [CLSCompliant(false)]
        public C1.Util.Font Font
        {
            get { return this._font; }
            set { this._font = value; }
        }
        System.Drawing.Color _backColor = C1Colors.Transparent;
        /// <summary>
        /// Gets or sets the background color of this <see cref="ChartBase"/> object.
        /// </summary>
        public System.Drawing.Color BackColor
        {
            get { return this._backColor; }
            set { this._backColor = value; }
        }
        System.Drawing.Color _foreColor = C1Colors.Black;
        /// <summary>
        /// Gets or sets the foreground color of this <see cref="ChartBase"/> object.
        /// </summary>
        public System.Drawing.Color ForeColor
        {
            get { return this._foreColor; }
            set { this._foreColor = value; }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Drawing;

namespace C1.Chart.Standard
{
  /// <summary>
  /// Provides a base class for all Chart controls.
  /// </summary>
  [LicenseProviderAttribute(typeof(global::LicenseProvider))]
  public class FlexChartBase : IChartBase, IStyleProvider, IPalette, IBrushConverter, IMetricProvider, C1.Util.IRenderingElement, IFontConverter
  {
    #region ctor
    /// <summary>
    /// Creates new instance of the <see cref="FlexChartBase"/> class.
    /// </summary>
    public FlexChartBase()
    {
      // create internal objects
      _palHlp.Update(Palette);
      ((IMetricProvider)this).SetMetric("CustomPalette", 1);
      // The legend keeps this chart as its parent. Its style lookup combines its own style with
      // this chart's GetStyle(null).
      _legend = new Legend(this);
      global::LicenseProvider.HasLicense(typeof(FlexChartBase));
    }
    #endregion ctor

    #region public

    /// <summary>
    /// The color used to paint the control's content.
    /// </summary>
    public Color ForeColor { get; set; } = Color.Black;
    /// <summary>
    /// The color used to paint the control's background.
    /// </summary>
    public Color BackColor { get; set; } = Color.White;
    /// <summary>
    /// The font used to display text in the control. 
    /// </summary>
    public Font Font { get; set; } = new Font() { FontName = "Arial", FontSize = 12 };

    /// <summary>
    /// Gets the <see cref="Legend"/> of the FlexChart.
    /// </summary>
    public Legend Legend { get { return _legend; } }

    /// <summary>
    /// Gets the <see cref="Title"/> object that allows customization of the FlexChart header element.
    /// </summary>
    public Title Header { get { return _header; } }
    /// <summary>
    /// Gets the <see cref="Title"/> object that allows customization of the FlexChart footer element.
    /// </summary>
    public Title Footer { get { return _footer; } }

    /// <summary>
    /// Gets or sets the palette used to display series data points.
    /// </summary>
    public Palette Palette
    {
      get { return _palette; }
      set {
        // The helper is refreshed only when a different instance is assigned. Assigning the same
        // palette again does nothing.
        if (_palette != value)
        {
          _palette = value;
          _palHlp.Update(Palette);
        }
      }
    }
    /// <summary>
    /// Gets the  <see cref="ChartStyle"/> instance used to style selected chart elements.
    /// </summary>
    public ChartStyle SelectionStyle { get { return _selectionStyle; } }
    /// <summary>
    /// Defines the kind of elements that can be selected in the control.
    /// </summary>
    public ChartSelectionMode SelectionMode { get; set; }
    /// <summary>
    /// Gets or sets the series index in the collection of selected series,  
    /// or -1 if there is currently no selection.
    /// </summary>
    public int SelectedIndex { get; set; } = -1;

    /// <summary>
    /// Gets the margin of the chart.
    /// </summary>
    /// <returns>The chart margin.</returns>
    public _Margin GetMargin()
    {
      // Always returns default(_Margin). No margin is computed here.
      return default(_Margin);
    }
    #endregion public

    #region interfaces

    string IChartBase.Header
    {
      get { return _header.Content; }
      set { _header.Content = value; }
    }
    string IChartBase.Footer
    {
      get { return _footer.Content; }
      set { _footer.Content = value; }
    }
    ILegend IChartBase.Legend { get { return _legend; } }

    string IBrushConverter.Convert(object brush)
    {
      if (brush is int)
      {
        var color = (int)brush;
        // Formats the value as uppercase hex, padded to at least four digits. A negative ARGB
        // value such as -65536 gives "FFFF0000". A brush that is not an int gives null.
        return string.Format("{0:X4}", color);
      }
      return null;
    }
    object IBrushConverter.ConvertBack(string s)
    {
      int color;
      // Accepts decimal integer text only. Null or any other text yields null.
      if (int.TryParse(s, out color))
        return color;
      return null;
    }

    object IPalette.GetColor(int index)
    {
      return _palHlp.GetColor(index);
    }
    double IPalette.Alpha { get { return _palHlp.Alpha; } }

    /// <summary>
    /// Gets the style of the chart element with the specified name.
    /// </summary>
    /// <param name="name">The element name or null for the chart itself.</param>
    /// <returns>An instance of <see cref="_Style"/> or null.</returns>
    protected virtual _Style GetStyle(string name)
    {
      // A null name means the chart itself: ForeColor is the stroke, BackColor is the fill, and
      // both are ARGB ints.
      if (name == null)
        return new _Style() { Stroke = ForeColor.ToArgb(), Fill = BackColor.ToArgb(), Font = Font };
      if (name == "Selected")
        return SelectionStyle?.ToStyle();
      if (name == "Header")
      {
        var style = Header.Style.ToStyle();
        // HAlign is encoded as 0 for Left, 1 for Center and 2 for anything else. SetStyle decodes
        // the same values, so the two must stay in step.
        style.HAlign = Header.HorizontalAlignment == HorizontalAlignment.Left ? 0 : Header.HorizontalAlignment == HorizontalAlignment.Center ? 1 : 2;
        return style;
      }
      if (name == "Footer")
      {
        var style = Footer.Style.ToStyle();
        style.HAlign = Footer.HorizontalAlignment == HorizontalAlignment.Left ? 0 : Footer.HorizontalAlignment == HorizontalAlignment.Center ? 1 : 2;
        return style;
      }
      // A null result means no border. SetStyle reads a null style back as Border = false.
      if (name == "HeaderBorder")
        return Header.Border ? Header.BorderStyle.ToStyle() : null;
      if (name == "FooterBorder")
        return Footer.Border ? Footer.BorderStyle.ToStyle() : null;
      // Unrecognised names return null.
      return null;
    }

    _Style IStyleProvider.GetStyle(string name)
    {
      return GetStyle(name);
    }

    void IChartBase.OnRendered(IRenderEngine engine, double width, double height)
    {
    }
    void IChartBase.OnRendering(IRenderEngine engine, double width, double height)
    {
    }

    void IStyleProvider.SetStyle(_Style style, string name)
    {
      // A null or empty name sets the chart-level colours and font. A font that is not this
      // library's Font type becomes null.
      if (string.IsNullOrEmpty(name))
      {
        BackColor = Color.FromArgb((int)style.Fill);
        ForeColor = Color.FromArgb((int)style.Stroke);
        Font = style.Font as Font;
      }
      else if (name == "Header")
      {
        Header.Style.ApplyStyle(style);
        Header.HorizontalAlignment = style.HAlign == 0 ? HorizontalAlignment.Left : style.HAlign == 1 ? HorizontalAlignment.Center : HorizontalAlignment.Right;
      }
      else if (name == "Footer")
      {
        Footer.Style.ApplyStyle(style);
        Footer.HorizontalAlignment = style.HAlign == 0 ? HorizontalAlignment.Left : style.HAlign == 1 ? HorizontalAlignment.Center : HorizontalAlignment.Right;
      }
      else if (name == "HeaderBorder")
      {
        // A null style turns the border off. ApplyStyle is then given an empty _Style, so it never
        // receives null.
        Header.Border = style != null;
        Header.BorderStyle.ApplyStyle(style == null ? new _Style() : style);
      }
      else if (name == "FooterBorder")
      {
        Footer.Border = style != null;
        Footer.BorderStyle.ApplyStyle(style == null ? new _Style() : style);
      }
    }

    double IMetricProvider.GetMetric(string name)
    {
      // An unknown name returns 0, not NaN, because TryGetValue resets value to default(double)
      // when the key is absent.
      double value = double.NaN;
      _metrics.TryGetValue(name, out value);
      return value;
    }
    void IMetricProvider.SetMetric(string name, double value)
    {
      // Overwrites any earlier value. The constructor stores "CustomPalette" = 1 this way.
      _metrics[name] = value;
    }

    void C1.Util.IRenderingElement.Render(C1.Util.IRendering rendering, double x, double y, double width, double height)
    {
      // A new adapter wraps the generic rendering surface on every call.
      var engine = new RenderEngineAdapter(rendering);
      Extensions.Render(this, engine, x, y, width, height);
    }

    (string, double, int) IFontConverter.Convert(object font)
    {
      // Input that is not an IFont gives an empty name and size 0. The style part is always 0.
      var f = font as IFont;
      if (f != null)
        return (f.FontName, f.FontSize, 0);
      return ("", 0, 0);
    }
    object IFontConverter.ConvertBack(string fontName, double fontSize, int fontStyle)
    {
      // The style argument is ignored. An empty name yields null, so ("", 0, 0) converts back to
      // null.
      if (!string.IsNullOrEmpty(fontName))
        return new Font() { FontName = fontName, FontSize = fontSize };
      return null;
    }
    #endregion interfaces

    #region private

    // internal constructor initialization
    PaletteHelper _palHlp = new PaletteHelper();

    private Legend _legend;
    private Palette _palette;
    private Title _header = new Title();
    private Title _footer = new Title();

    /// <summary>
    /// Selected elements default to a red stroke, 2 units thick.
    /// </summary>
    private ChartStyle _selectionStyle = new ChartStyle {
      Stroke = Color.Red, StrokeThickness = 2
    };

    private Dictionary<string, double> _metrics = new Dictionary<string, double>();
    #endregion private
  } // class FlexChartBase
}

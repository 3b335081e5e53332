using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace C1.Chart.Serialization
{
  /// <summary>Serialization model that represents a <see cref="IChartBase"/> instance.</summary>
  [DataContract]
  [Serializable]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class ChartBaseModel
  {
    /// <summary>Creates an instance of the <see cref="ChartBaseModel"/> class.</summary>
    public ChartBaseModel() { }
    /// <summary>Creates an instance of the <see cref="ChartBaseModel"/> class based on an existing chart.</summary>
    /// <param name="chart">The <see cref="IChart"/> this model serialize.</param>
    public ChartBaseModel(IChartBase chart)
    {
      // Records the assembly version of the chart's own type.
      var assemblyName = chart.GetType().Assembly.GetName();
      Version = assemblyName.Version.ToString();
      Header = chart.Header;
      Footer = chart.Footer;
      // Read by name. A chart without a Palette property of that type yields the default value.
      Palette = chart.GetTypedProperty<Palette>("Palette");
      
      Legend = new LegendModel(chart.Legend, chart);

      // A direct cast, so the chart must implement IBrushConverter. A font converter is optional
      // and may be null.
      var cb = (IBrushConverter)chart;
      var fc = chart as IFontConverter;
      Style = StyleSerializer.StyleToString(chart.GetStyle(null), cb, fc);
      HeaderStyle = StyleSerializer.StyleToString(chart.GetStyle("Header"), cb, fc);
      FooterStyle = StyleSerializer.StyleToString(chart.GetStyle("Footer"), cb, fc);
      HeaderBorderStyle = StyleSerializer.StyleToString(chart.GetStyle("HeaderBorder"), cb, fc);
      FooterBorderStyle = StyleSerializer.StyleToString(chart.GetStyle("FooterBorder"), cb, fc);
      // The plot and selection styles are written without a font converter, matching how Load
      // reads them.
      PlotStyle = StyleSerializer.StyleToString(chart.GetStyle("Plot"), cb, null);
      SelectedStyle = StyleSerializer.StyleToString(chart.GetStyle("Selected"), cb, null);
    }

    /// <summary>
    /// The type comes first, then the comma-separated custom types. Empty entries are dropped but
    /// spaces are not trimmed. Example: "Line", "Area,,Bar" gives Line, Area, Bar. Two empty inputs
    /// give an empty list.
    /// </summary>
    internal static List<string> CombineValues(string type, string customTypes)
    {
      var res = new List<string>();
      if (!string.IsNullOrEmpty(type))
        res.Add(type);
      if (!string.IsNullOrEmpty(customTypes))
      {
        var list = customTypes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        if (list.Length > 0)
        {
          res.AddRange(list);
        }
      }
      return res;
    }

    #region public properties

    /// <summary>Gets or sets the version of the chart this model represent.</summary>
    [DataMember]
    public string Version { get; set; }
    /// <summary>Gets or sets the footer text of the chart instance this model represents.</summary>
    [DataMember]
    public string Footer { get; set; }
    /// <summary>Gets or sets the header text of the chart instance this model represents.</summary>
    [DataMember]
    public string Header { get; set; }
    /// <summary>Gets the <see cref="Palette"/> used in this <see cref="IChart"/> instance.</summary>
    [DataMember]
    public Palette Palette { get; set; }
    /// <summary>Determine whether the Palette property should be serialized by the serializer</summary>
    public bool ShouldSerializePalette()
    {
      // Standard counts as the default and is left out.
      return this.Palette != Palette.Standard;
    }
    /// <summary>Gets or sets a model representing the <see cref="Legend"/> of the chart instance this model represents.</summary>
    [DataMember]
    public LegendModel Legend { get; set; }
    /// <summary>Gets or sets a string representing the <see cref="Style"/> of the <see cref="IChart.Footer"/> of chart instance this model represents.</summary>
    [DataMember]
    public string FooterStyle { get; set; }
    /// <summary>Gets or sets a string representing the <see cref="Style"/> of the border of the <see cref="IChart.Footer"/> of chart instance this model represents.</summary>
    [DataMember]
    public string FooterBorderStyle { get; set; }
    /// <summary>Gets or sets a string representing the <see cref="Style"/> of the <see cref="IChart.Header"/> of chart instance this model represents.</summary>
    [DataMember]
    public string HeaderStyle { get; set; }
    /// <summary>Gets or sets a string representing the <see cref="Style"/> of the border of the <see cref="IChart.Header"/> of chart instance this model represents.</summary>
    [DataMember]
    public string HeaderBorderStyle { get; set; }

    /// <summary>Gets or sets a string representing the <see cref="Style"/> of chart instance this model represents.</summary>
    [DataMember]
    public string Style { get; set; } 
    /// <summary>Gets or sets a string representing the style of the chart plot area of the chart instance this model represents.</summary>
    [DataMember]
    public string PlotStyle { get; set; }
    /// <summary>Gets or sets a string representing the style of the Selected elements of the chart instance this model represents.</summary>
    [DataMember]
    public string SelectedStyle { get; set; }
    #endregion
    #region public methods

    /// <summary>Updates properties of the specified <see cref="IChartBase"/> instance based on the value of a <see cref="ChartBaseModel"/>.</summary>
    public static void Load(IChartBase chart, ChartBaseModel model)
    {
      // Version is not applied back. Styles are set after the legend, with the same converter
      // choices as the constructor.
      chart.Header = model.Header;
      chart.Footer = model.Footer;
      chart.SetProperty("Palette", model.Palette);
      LegendModel.Load(chart, model.Legend);
      var fc = chart as IFontConverter;
      chart.SetStyle(StyleSerializer.StyleFromString(model.Style, fc), null);
      chart.SetStyle(StyleSerializer.StyleFromString(model.HeaderStyle, fc), "Header");
      chart.SetStyle(StyleSerializer.StyleFromString(model.FooterStyle, fc), "Footer");
      chart.SetStyle(StyleSerializer.StyleFromString(model.HeaderBorderStyle, fc), "HeaderBorder");
      chart.SetStyle(StyleSerializer.StyleFromString(model.FooterBorderStyle, fc), "FooterBorder");
      chart.SetStyle(StyleSerializer.StyleFromString(model.PlotStyle, null), "Plot");
      chart.SetStyle(StyleSerializer.StyleFromString(model.SelectedStyle, null), "Selected");
    }
    /// <summary>Updates properties of the specified <see cref="IChartBase"/> instance based on the value of this instance of<see cref="ChartBaseModel"/>.</summary>
    public virtual void Load(IChartBase chart)
    {
    }
    #endregion
  }
}

/*
 * Holds the text, border flag, alignment and two styles for a chart header or footer, and asks the
 * owning chart to redraw whenever any of them changes. Each setter compares the new value with the
 * stored one first, so assigning an unchanged value triggers no redraw. The two style objects are
 * created once, and their PropertyChanged events are wired in the constructor to the same redraw
 * path. GetRect reports the drawn rectangle by checking whether this instance is the owner's
 * Header and otherwise returning the footer rectangle.
 */
using System.Security.Permissions;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using C1.Util.Licensing;
using C1.Win.Chart.Localization;
using C1.Chart;
using HorizontalAlignment = C1.Chart.HorizontalAlignment;

namespace C1.Win.Chart
{
  /// <summary>
  /// Represents chart title.
  /// </summary>
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class ChartTitle
  {
    private bool m_bBorder;
    private string m_text = "";
    private ChartStyle m_style = new ChartStyle();
    private ChartStyle m_borderStyle = new ChartStyle(new string[] { "Font" });
    private HorizontalAlignment m_align = HorizontalAlignment.Center;
    private FlexChartBase m_owner;

    internal ChartTitle(FlexChartBase chart)
    {
      m_owner = chart;
      // Style and BorderStyle expose only getters, so edits made through the returned objects
      // reach the chart solely through these subscriptions.
      m_style.PropertyChanged += (s, e) => OnPropertyChanged();
      m_borderStyle.PropertyChanged += (s, e) => OnPropertyChanged();
    }

    /// <summary>
    /// Gets or sets the title content.
    /// </summary>
    [DefaultValue("")]
    [C1Description("ChartTitle.Content", "Gets or sets the title content.")]
    public string Content
    {
      get { return m_text; }
      set
      {
        if (m_text != value)
        {
          m_text = value;
          OnPropertyChanged();
        }
      }
    }

    /// <summary>
    /// Specifies whether the Chart draws title border.
    /// </summary>
    [DefaultValue(false)]
    [C1Description("ChartTitle.Border", "Gets or sets a value indicating whether the title has border.")]
    public bool Border
    {
      get { return m_bBorder; }
      set
      {
        if (this.m_bBorder != value)
        {
          m_bBorder = value;
          OnPropertyChanged();
        }
      }
    }

    /// <summary>
    /// Specifies text alignment in the title.
    /// </summary>
    [DefaultValue(HorizontalAlignment.Center)]
    [C1Description("ChartTitle.HorizontalAlignment", "Gets or sets the horizontal alignment of the title.")]
    public HorizontalAlignment HorizontalAlignment
    {
      get { return m_align; }
      set
      {
        if (m_align != value)
        {
          m_align = value;
          OnPropertyChanged();
        }
      }
    }

    /// <summary>
    /// Specifies the title style.
    /// </summary>
    [C1Description("ChartTitle.Style", "Gets the title style.")]
    public ChartStyle Style
    {
      get { return m_style; }
    }

    /// <summary>
    /// Specifies the title border style (border color, width, ...).
    /// </summary>
    [C1Description("ChartTitle.BorderStyle", "Gets the title border style.")]
    public ChartStyle BorderStyle
    {
      get { return m_borderStyle; }
    }

    /// <summary>
    /// The owner is stored unchecked in the constructor, so this null test lets a title without an
    /// owner accept changes silently.
    /// </summary>
    void OnPropertyChanged()
    {
      // Invalidate chart:
      if (m_owner != null)
        m_owner.Redraw();
    }

    [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)
    ]
    public _Rect GetRect()
    {
      // This is a reference comparison, so any title that is not the owner's Header instance is
      // given FooterRect.
      if (this == m_owner.Header)
        return m_owner.Renderer.HeaderRect;
      else
        return m_owner.Renderer.FooterRect;
    }
  }
}

/*
 * Supplies the localizable captions the chart uses at design time. Each static property getter
 * passes its own reflected MethodBase and a built-in English text to StringsManager.GetString, and
 * returns whatever string comes back. The two attribute classes pass the DesignStrings type to
 * their shared C1.Win.Localization bases, so descriptions and categories declared with them in
 * this namespace are tied to DesignStrings. The getter's MethodBase is what identifies each
 * string, so renaming a property changes the identity handed to the lookup. The English text is
 * only passed along as the default.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Resources;
using System.Globalization;
using C1.Win.Localization;

namespace C1.Win.Chart.Localization
{
  [AttributeUsage(AttributeTargets.All)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class C1DescriptionAttribute : C1.Win.Localization.C1DescriptionAttribute
  {
    /// <summary>
    /// Forwards typeof(DesignStrings) together with the key and the default description; for
    /// example, the Waterfall series uses key "Waterfall.ConnectorLines" with its English sentence,
    /// and the base class decides how that pair is resolved.
    /// </summary>
    public C1DescriptionAttribute(string key, string description) : base(typeof(DesignStrings),  key, description) { }
  }

  [AttributeUsage(AttributeTargets.All)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class C1CategoryAttribute : C1.Win.Localization.C1CategoryAttribute
  {
    /// <summary>
    /// The one-argument form supplies only the category name, and the two-argument form adds a
    /// separate key; both bind the category to DesignStrings.
    /// </summary>
    public C1CategoryAttribute(string categoryName) : base(typeof(DesignStrings), categoryName) { }
    public C1CategoryAttribute(string key, string categoryName) : base(typeof(DesignStrings), key, categoryName) { }
  }

  /// <summary>
  /// Marked EditorBrowsable Never, like the two attributes above, so code editors that honor that
  /// attribute leave it out of completion lists.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static class DesignStrings
  {
    /// <summary>
    /// One static slot shared by every caller; it stays null until some code assigns it, and the
    /// getter returns whatever was last set without creating a default.
    /// </summary>
    private static System.Resources.ResourceManager _resourceManager;
    public static System.Resources.ResourceManager ResourceManager
    {
      get
      {
        return _resourceManager;
      }
      set
      {
        _resourceManager = value;
      }
    }

    /// <summary>
    /// Lazily captured: the first read stores CultureInfo.CurrentUICulture and every later read
    /// returns that same object. A UI culture changed afterwards is therefore not reflected here,
    /// unlike Strings.UICulture, which reads the current culture on each call.
    /// </summary>
    private static System.Globalization.CultureInfo _uiCulture;
    public static System.Globalization.CultureInfo UICulture
    {
      get
      {
        if (_uiCulture == null)
        {
          _uiCulture = System.Globalization.CultureInfo.CurrentUICulture;
        }
        return _uiCulture;
      }
    }

    /// <summary>
    /// A thin wrapper so each property needs a single call. CallerMemberName would fill
    /// defaultString with the calling property's name if the text were left out, but every property
    /// below supplies its English text explicitly.
    /// </summary>
    private static string GetString(MethodBase methodBase, [CallerMemberName] string defaultString = "")
    {
      // The third argument is always null here, so the result depends only on this getter's
      // MethodBase and the default text.
      return StringsManager.GetString(methodBase, defaultString, null);
    }

    /// <summary>
    /// Inside a getter, GetCurrentMethod yields the accessor itself (get_AboutChartVerb), and that
    /// accessor is the identity passed down. This text holds a {0} placeholder and must go through
    /// string.Format to be filled; for example, formatting with "Chart" gives "About Chart...".
    /// </summary>
    public static string AboutChartVerb { get { return GetString(MethodInfo.GetCurrentMethod(), "About {0}..."); } }
    public static string AddToolbarVerb { get { return GetString(MethodInfo.GetCurrentMethod(), "Add Toolbar"); } }
    public static string RemoveToolbarVerb { get { return GetString(MethodInfo.GetCurrentMethod(), "Remove Toolbar"); } }
    public static string AddRibbonVerb { get { return GetString(MethodInfo.GetCurrentMethod(), "Add Ribbon"); } }
    public static string RemoveRibbonVerb { get { return GetString(MethodInfo.GetCurrentMethod(), "Remove Ribbon"); } }
    public static string AddRemoveToolbarVerb { get { return GetString(MethodInfo.GetCurrentMethod(), "Add/Remove Toolbar"); } }
    public static string AddRemoveRibbonVerb { get { return GetString(MethodInfo.GetCurrentMethod(), "Add/Remove Ribbon"); } }
    public static string Dock { get { return GetString(MethodInfo.GetCurrentMethod(), "Dock In Parent Container"); } }
    public static string Undock { get { return GetString(MethodInfo.GetCurrentMethod(), "Undock In Parent Container"); } }
    /// <summary>
    /// Navigation captions, where the arrows in the text show the direction of travel;
    /// ToChartGroup's text is "&lt;&lt; Back To Chart Options".
    /// </summary>
    public static string ToElementsGroup { get { return GetString(MethodInfo.GetCurrentMethod(), ">> To Chart Elements"); } }
    public static string BackToElementsGroup { get { return GetString(MethodInfo.GetCurrentMethod(), "<< Back To Chart Elements"); } }
    public static string ToChartGroup { get { return GetString(MethodInfo.GetCurrentMethod(), "<< Back To Chart Options"); } }
    public static string AddHeader { get { return GetString(MethodInfo.GetCurrentMethod(), "Add Header"); } }
    public static string RemoveHeader { get { return GetString(MethodInfo.GetCurrentMethod(), "Remove Header"); } }
    public static string AddFooter { get { return GetString(MethodInfo.GetCurrentMethod(), "Add Footer"); } }
    public static string RemoveFooter { get { return GetString(MethodInfo.GetCurrentMethod(), "Remove Footer"); } }
    public static string Series { get { return GetString(MethodInfo.GetCurrentMethod(), "Series"); } }
    public static string EditSeries { get { return GetString(MethodInfo.GetCurrentMethod(), "Edit Series.."); } }
    public static string AddSeries { get { return GetString(MethodInfo.GetCurrentMethod(), "Add Series"); } }
    public static string DeleteSeries { get { return GetString(MethodInfo.GetCurrentMethod(), "Delete Series"); } }
    public static string More { get { return GetString(MethodInfo.GetCurrentMethod(), "More"); } }
    /// <summary>
    /// Two summary captions that differ only in whether "Axes" is listed first.
    /// </summary>
    public static string AxesDataLabelsLegendTitles { get { return GetString(MethodInfo.GetCurrentMethod(), "Axes, data labels, legend, titles"); } }
    public static string DataLabelsLegendTitles { get { return GetString(MethodInfo.GetCurrentMethod(), "Data labels, legend, titles"); } }
    public static string Header { get { return GetString(MethodInfo.GetCurrentMethod(), "Header"); } }
    public static string Footer { get { return GetString(MethodInfo.GetCurrentMethod(), "Footer"); } }
    public static string Legend { get { return GetString(MethodInfo.GetCurrentMethod(), "Legend"); } }
    public static string Content { get { return GetString(MethodInfo.GetCurrentMethod(), "Content"); } }
    public static string Alignment { get { return GetString(MethodInfo.GetCurrentMethod(), "Alignment"); } }
    public static string Title { get { return GetString(MethodInfo.GetCurrentMethod(), "Title"); } }
    public static string Titles { get { return GetString(MethodInfo.GetCurrentMethod(), "Titles"); } }
    public static string Position { get { return GetString(MethodInfo.GetCurrentMethod(), "Position"); } }
    public static string Orientation { get { return GetString(MethodInfo.GetCurrentMethod(), "Orientation"); } }
    public static string Chart { get { return GetString(MethodInfo.GetCurrentMethod(), "Chart"); } }
    public static string Axes { get { return GetString(MethodInfo.GetCurrentMethod(), "Axes"); } }
    public static string AxisX { get { return GetString(MethodInfo.GetCurrentMethod(), "Axis X"); } }
    public static string AxisY { get { return GetString(MethodInfo.GetCurrentMethod(), "Axis Y"); } }
    public static string Format { get { return GetString(MethodInfo.GetCurrentMethod(), "Format"); } }
    public static string Reversed { get { return GetString(MethodInfo.GetCurrentMethod(), "Reversed"); } }
    public static string AxisLine { get { return GetString(MethodInfo.GetCurrentMethod(), "Axis Line"); } }
    public static string MajorGrid { get { return GetString(MethodInfo.GetCurrentMethod(), "Major Grid"); } }
    public static string MinorGrid { get { return GetString(MethodInfo.GetCurrentMethod(), "Minor Grid"); } }
    public static string LegendToggle { get { return GetString(MethodInfo.GetCurrentMethod(), "Legend Toggle"); } }
    public static string ChartType { get { return GetString(MethodInfo.GetCurrentMethod(), "Chart Type"); } }
    public static string Stacking { get { return GetString(MethodInfo.GetCurrentMethod(), "Stacking"); } }
    public static string Rotated { get { return GetString(MethodInfo.GetCurrentMethod(), "Rotated"); } }
    public static string Palette { get { return GetString(MethodInfo.GetCurrentMethod(), "Palette"); } }
    public static string DataBinding { get { return GetString(MethodInfo.GetCurrentMethod(), "Data Binding"); } }
    public static string DataSource { get { return GetString(MethodInfo.GetCurrentMethod(), "Data Source"); } }
    /// <summary>
    /// The part in parentheses names the value the binding feeds, X or Y; BindingValue and
    /// BindingName below follow the same pattern.
    /// </summary>
    public static string BindingX { get { return GetString(MethodInfo.GetCurrentMethod(), "Binding (X value)"); } }
    public static string BindingY { get { return GetString(MethodInfo.GetCurrentMethod(), "Binding (Y value)"); } }
    public static string DataLabels { get { return GetString(MethodInfo.GetCurrentMethod(), "Data Labels"); } }
    public static string Add { get { return GetString(MethodInfo.GetCurrentMethod(), "Add"); } }
    public static string Remove { get { return GetString(MethodInfo.GetCurrentMethod(), "Remove"); } }
    public static string Name { get { return GetString(MethodInfo.GetCurrentMethod(), "Name"); } }
    public static string Symbol { get { return GetString(MethodInfo.GetCurrentMethod(), "Symbol"); } }
    public static string Marker { get { return GetString(MethodInfo.GetCurrentMethod(), "Marker"); } }
    public static string Size { get { return GetString(MethodInfo.GetCurrentMethod(), "Size"); } }
    public static string Fill { get { return GetString(MethodInfo.GetCurrentMethod(), "Fill"); } }
    public static string Auto { get { return GetString(MethodInfo.GetCurrentMethod(), "Auto"); } }
    public static string Color { get { return GetString(MethodInfo.GetCurrentMethod(), "Color"); } }
    public static string Stroke { get { return GetString(MethodInfo.GetCurrentMethod(), "Stroke"); } }
    public static string Width { get { return GetString(MethodInfo.GetCurrentMethod(), "Width"); } }
    public static string LinePattern { get { return GetString(MethodInfo.GetCurrentMethod(), "Line Pattern"); } }
    public static string InnerRadius { get { return GetString(MethodInfo.GetCurrentMethod(), "Inner Radius"); } }
    public static string Offset { get { return GetString(MethodInfo.GetCurrentMethod(), "Offset"); } }
    public static string StartAngle { get { return GetString(MethodInfo.GetCurrentMethod(), "Start Angle"); } }
    public static string BindingValue { get { return GetString(MethodInfo.GetCurrentMethod(), "Binding (value)"); } }
    public static string BindingName { get { return GetString(MethodInfo.GetCurrentMethod(), "Binding (name)"); } }
    public static string TreeMapType { get { return GetString(MethodInfo.GetCurrentMethod(), "TreeMap Type"); } }
    public static string BorderLine { get { return GetString(MethodInfo.GetCurrentMethod(), "BorderLine"); } }
    public static string ConcentricGrid { get { return GetString(MethodInfo.GetCurrentMethod(), "Concentric Grid"); } }
    public static string RadialGrid { get { return GetString(MethodInfo.GetCurrentMethod(), "Radial Grid"); } }

  }
}

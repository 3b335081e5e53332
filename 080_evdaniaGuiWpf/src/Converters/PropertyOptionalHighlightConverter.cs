using System;
using System.Globalization;
using System.Windows.Data;
using Evdania.Extran.Data.DataObjects;
using evdania.Gui.Wpf.Styles;
using evdania.Gui.Wpf.Util;

namespace evdania.Gui.Wpf.Converters
{
  /// <summary>
  /// Converter zum Einfärben WPF-Elementen, die Datenobjekten für optionale Felder abhängig vom Definitionszustand der anzuzeigenden Daten.
  /// Parameter: DataObjektmember mit boolischen Wert
  /// </summary>
  public sealed class PropertyOptionalHighlightConverter : IValueConverter
  {
    /// <summary>
    /// Binding-Converterfunktion.
    /// </summary>
    /// <param name="value">Quelle.</param>
    /// <param name="parameter">Parameter.</param>
    /// <returns>Farbe oder Fehlertext (wenn Parameter fehlt).</returns>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // A null source leaves the target unchanged instead of forcing a colour.
      if (value == null)
      {
        return Binding.DoNothing;
      }

      string parameterStr = parameter as string;
      if (string.IsNullOrEmpty(parameterStr))
      {
        // A missing parameter yields the exception text as the result, so the mistake shows up in
        // the bound element rather than throwing during binding.
        return new ArgumentNullException("parameter").ToString();
      }

      // A direct cast, so a non-null source of any other type throws here.
      EvdaniaObjektDO data = (EvdaniaObjektDO)value;
      // Calculated and GUI read-only members get the same colour as optional ones.
      if (data.GetOptional(parameterStr) || data.GetCalculated(parameterStr) || data.GetGUIReadOnly(parameterStr))
      {
        return ColorDefinitions.OptionalColor;
      }
      return ColorDefinitions.NotOptionalColor;
    }

    /// <summary>
    /// Binding-ConverterbackFunktion. Wird nicht unterstützt.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}

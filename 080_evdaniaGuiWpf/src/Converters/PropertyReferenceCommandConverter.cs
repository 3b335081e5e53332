using System;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using CommunityToolkit.Mvvm.Input;
using Evdania.Extran.Data.DataObjects;
using evdania.Gui.Wpf.Properties;

namespace evdania.Gui.Wpf.Converters
{
  /// <summary>
  /// Converter zum erstellen von Referenz-Dialog RelayCommands für beliebige Elemente in WPF-Bindings
  /// Parameter: DataObjektmember für den ein Referenz-Dialog angezeigt werden soll
  /// </summary>
  public sealed class PropertyReferenceCommandConverter : IValueConverter
  {
    /// <summary>
    /// Binding-Converterfunktion.
    /// </summary>
    /// <param name="value">Quelle.</param>
    /// <param name="parameter">Parameter.</param>
    /// <returns>RelayCommand, null oder Fehlertext (wenn Parameter fehlt).</returns>
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // A null source leaves the target unchanged.
      if (value == null)
      {
        return Binding.DoNothing;
      }

      var parameterStr = parameter as string;
      if (string.IsNullOrEmpty(parameterStr))
      {
        // A missing parameter yields the exception text as the result instead of throwing during
        // binding.
        return new ArgumentNullException("parameter").ToString();
      }

      // The parameter must name a public instance property of the source's runtime type; otherwise
      // no command is produced.
      var valueProperty = value.GetType().GetProperty(parameterStr);
      string fieldName = parameterStr;

      if (valueProperty == null)
      {
        return null;
      }

      // Only data objects get a command; any other source type yields null, so the bound element
      // has no command.
      var objekt = value as EvdaniaObjektDO;
      if (objekt != null)
      {
        return new RelayCommand(() => ShowReferenceDialog(objekt, fieldName));
      }

      return null;
    }

    /// <summary>
    /// Errors raised while opening the dialog are shown in a message box, so they do not escape the
    /// command handler.
    /// </summary>
    private void ShowReferenceDialog(EvdaniaObjektDO objekt, string propertyName)
    {
      try
      {
        objekt.ShowReferenceDialog(propertyName);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, Resources.Fehler, MessageBoxButton.OK, MessageBoxImage.Error);
      }
    }

    /// <summary>
    /// Binding-ConverterbackFunktion. Wird nicht unterstützt.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}

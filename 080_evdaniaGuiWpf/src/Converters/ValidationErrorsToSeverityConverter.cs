/*
 * Reduces a collection of validation messages to the highest severity among those at or above the
 * parameter's minimum, or returns null when none qualify. The multi-value form uses only the first
 * bound value.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace evdania.Gui.Wpf.Converters
{
  /// <summary>
  /// Converts a collection of validation errors to the severity of the most severe error.
  /// </summary>
  public class ValidationErrorsToSeverityConverter : IValueConverter, IMultiValueConverter
  {
    /// <inheritdoc />
    public object? Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      var minimumSeverity = ValidationErrorsConverterHelper.GetMinimumSeverity(parameter);

      var messages = ValidationErrorsConverterHelper.GetMessages(value, minimumSeverity);
      if (messages.Count == 0)
      {
        return null;
      }

      // Max follows the numeric order of ValidationType. For example, one Error entry and one
      // Information entry give Error.
      return messages.Select((message) => ValidationErrorsConverterHelper.GetSeverity(message)).Max();
    }

    /// <inheritdoc />
    public object? Convert(object[] values, Type targetType, object parameter, CultureInfo culture) =>
      Convert(values is { Length: > 0 } ? values[0] : null, targetType, parameter, culture);

    /// <inheritdoc />
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();

    /// <inheritdoc />
    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new NotImplementedException();
  }
}

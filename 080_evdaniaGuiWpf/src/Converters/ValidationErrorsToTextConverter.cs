/*
 * Joins the texts of the qualifying validation messages into one string with one message per line,
 * most severe first. It returns null when nothing qualifies, and the multi-value form uses only
 * the first bound value.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace evdania.Gui.Wpf.Converters
{
  /// <summary>
  /// Converts a collection of validation errors to the error text
  /// </summary>
  public class ValidationErrorsToTextConverter : IValueConverter, IMultiValueConverter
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

      // sort messages by severity
      var orderedMessages = messages.OrderByDescending((message) => ValidationErrorsConverterHelper.GetSeverity(message));

      // get texts
      var texts = orderedMessages.Select((message) => ValidationErrorsConverterHelper.GetText(message)).Where((text) => !string.IsNullOrWhiteSpace(text));

      // Blank texts were dropped before the join. Entries of equal severity keep their original
      // order, because OrderByDescending is a stable sort.
      var joined = string.Join(Environment.NewLine, texts);

      // When every qualifying message had blank text, the joined string is empty and null is
      // returned instead.
      return joined.Length > 0 ? joined : null;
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

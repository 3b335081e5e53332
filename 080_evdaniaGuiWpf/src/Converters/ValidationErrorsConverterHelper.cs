/*
 * Shared logic for the validation converters. It reads a minimum severity from the converter
 * parameter, keeps only ValidationError and ValidateResult entries at or above that severity, and
 * maps each entry to a severity and a display text. A ValidationError is unwrapped to its
 * ErrorContent before it is inspected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;

namespace evdania.Gui.Wpf.Converters
{
  internal static class ValidationErrorsConverterHelper
  {
    /// <summary>
    /// Gets the minimum severity.
    /// </summary>
    /// <param name="parameter">The parameter. Can be a ValidationType or a string.</param>
    public static ValidationType GetMinimumSeverity(object parameter)
    {
      // A ValidationType is returned unchanged. A non-empty string is parsed case-insensitively,
      // and Enum.Parse throws on an unknown name. A null or empty parameter yields Information.
      if (parameter is ValidationType)
      {
        return (ValidationType)parameter;
      }

      var paramStr = parameter as string;
      if (paramStr is { Length: > 0 })
      {
        return (ValidationType)Enum.Parse(typeof(ValidationType), paramStr, true);
      }

      return ValidationType.Information;
    }

    /// <summary>
    /// Returns a list of messages with a severity greater or equal to the minimum severity.
    /// </summary>
    public static List<object> GetMessages(object value, ValidationType minimumSeverity)
    {
      var messages = new List<object>();

      // A string is excluded explicitly because it is an IEnumerable of chars. A value that is not
      // a collection yields an empty list, and elements of other types are skipped.
      if (value is string || value is not IEnumerable enumerableValue)
      {
        return messages;
      }

      foreach (object message in enumerableValue)
      {
        if ((message is ValidationError || message is ValidateResult) && GetSeverity(message) >= minimumSeverity)
        {
          messages.Add(message);
        }
      }

      return messages;
    }

    public static ValidationType GetSeverity(object message)
    {
      // Content that is not a ValidateResult, such as a plain WPF error object or an exception,
      // has no severity of its own and is ranked as Error.
      if (GetContent(message) is not ValidateResult validateResult)
      {
        return ValidationType.Error;
      }

      return validateResult.Typ;
    }

    public static string? GetText(object message)
    {
      object content = GetContent(message);
      if (content is ValidateResult validateResult)
      {
        // Prefixes the property name when one is set. For example, Property "Name" with Message
        // "required" becomes "Name: required".
        return string.IsNullOrEmpty(validateResult.Property) ? validateResult.Message : $"{validateResult.Property}: {validateResult.Message}";
      }

      if (content is Exception exception)
      {
        return exception.Message;
      }

      return content?.ToString();
    }

    /// <summary>
    /// Gets the content of the message.
    /// </summary>
    private static object GetContent(object message) => message is ValidationError validationError ? validationError.ErrorContent : message;
  }
}

using evdania.Gui.Wpf.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;

namespace evdania.Gui.Wpf.Util
{
    public static class EnumHelper
    {
        /// <summary>
        /// Gibt eine String-Repräsentation des Aufzählungswertes zurück.
        /// </summary>
        /// <returns>
        /// Die Beschreibungen für den Aufzählungswert als string
        /// </returns>
        public static string Description(this Enum value)
        {
            // The key is "Enum" plus the member name without the enum type, so equal member names
            // in different enums share one description. Example: Kreis looks up EnumKreis.
            // Undefined values or flag combinations produce a number or a comma list, find no key
            // and fall back to that text.
            string valueTag = value.ToString();
            // When Resources.Culture is null, ResourceManager uses the current UI culture. A
            // missing key returns null.
            string desc = EnumDescriptions.ResourceManager.GetString($"Enum{valueTag}", Resources.Culture);
            // An empty resource string also falls back to the member name.
            if (string.IsNullOrEmpty(desc))
            {
                return valueTag;
            }
            return desc!;
        }

        /// <summary>
        /// Gibt a Liste von Aufzählungswerten und ihren Beschreibungen
        /// wobei die Reihenfolge der Liste der regulären Auflistung folgt.
        /// </summary>
        /// <param name="t">Typ der Aufzählung für die die Werte und Beschreibungen abgerufen werden sollen.</param>
        /// <returns>Liste von Aufzählungswerten und ihren Beschreibungen.</returns>
        /// <exception cref="ArgumentException">Enum ist nicht korrekt.</exception>
        public static IEnumerable<ValueDescription> GetAllValuesAndDescriptions(Type t)
        {
            if (!t.IsEnum)
            {
                throw new ArgumentException($"{nameof(t)} must be an enum type");
            }

            // Enum.GetValues orders by the underlying value, not by declaration. ToList resolves
            // all descriptions now, so a later culture change does not reach an existing list.
            return Enum.GetValues(t).Cast<Enum>().Select((Enum e) => new ValueDescription(e, e.Description())).ToList();
        }
    }

    /// <summary>
    /// Datenkonvertierung für Enums, mit der Bindung und Sortierung von 
    /// Kombinationsfeldern für Beschreibungsattribut.
    /// </summary>
    [ValueConversion(typeof(Enum), typeof(IEnumerable<ValueDescription>))]
    public class EnumToCollectionConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Konvertiert einen Wert. Bei der Rückgabe "null" werden die Standardwerte verwendet.
        /// </summary>
        /// <param name="value">Der zu konvertierende Wert.</param>
        /// <param name="targetType">Der Typ der Zielbindungseigenschaft.</param>
        /// <param name="parameter">Der Konvertierungsparameter, der verwendet werden soll.</param>
        /// <param name="culture">Die zu verwendende Kultur im Konverter.</param>
        /// <returns>
        /// Liste aller Werte der Aufzählung mit ihren Beschreibungen.
        /// </returns>
        public object? Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only the type of the bound value matters, and the full member list is returned
            // whatever value is selected. A null value throws NullReferenceException, and a
            // non-enum value throws ArgumentException.
            return EnumHelper.GetAllValuesAndDescriptions(value.GetType());
        }

        /// <summary>
        /// Konvertiert einen Wert.Bei der Rückgabe "null" werden die Standardwerte verwendet.
        /// </summary>
        /// <param name="value">Der zu konvertierende Wert.</param>
        /// <param name="targetType">Der Typ der Zielbindungseigenschaft.</param>
        /// <param name="parameter">Der Konvertierungsparameter, der verwendet werden soll.</param>
        /// <param name="culture">Die zu verwendende Kultur im Konverter.</param>
        /// <returns>Immer null.</returns>
        public object? ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returning null makes this converter suitable only for one-way bindings such as
            // ItemsSource.
            return null;
        }

        /// <summary>
        /// Gibt a Verweis auf sich selbst innerhalb von XAML zurück.
        /// </summary>
        /// <param name="serviceProvider">Dienstanbieter der Markuperweiterung.</param>
        /// <returns>Verweis auf den Einzelfall der MarkupExtension.</returns>
        public override object? ProvideValue(IServiceProvider serviceProvider)
        {
            // Returning itself lets XAML use the converter inline without declaring a resource.
            // Each markup use creates its own instance.
            return this;
        }
    }

    /// <summary>
    /// Konvertierung to direkt string
    /// </summary>
    [ValueConversion(typeof(Enum), typeof(IEnumerable<ValueDescription>))]
    public class EnumToStringConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Konvertiert einen Wert. Bei der Rückgabe "null" werden die Standardwerte verwendet.
        /// </summary>
        /// <param name="value">Der zu konvertierende Wert.</param>
        /// <param name="targetType">Der Typ der Zielbindungseigenschaft.</param>
        /// <param name="parameter">Der Konvertierungsparameter, der verwendet werden soll.</param>
        /// <param name="culture">Die zu verwendende Kultur im Konverter.</param>
        /// <returns>Der Wert als string, oder "null", wenn kein Wert übergeben wurde.</returns>
        public object? Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            // This yields the raw member name, not the localized Description.
            return value.ToString();
        }

        /// <summary>
        /// Konvertiert einen Wert. Bei der Rückgabe "null" werden die Standardwerte verwendet.
        /// </summary>
        /// <param name="value">Der zu konvertierende Wert.</param>
        /// <param name="targetType">Der Typ der Zielbindungseigenschaft.</param>
        /// <param name="parameter">Der Konvertierungsparameter, der verwendet werden soll.</param>
        /// <param name="culture">Die zu verwendende Kultur im Konverter.</param>
        /// <returns>Immer null.</returns>
        public object? ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        /// <summary>
        /// Gibt a Verweis auf sich selbst innerhalb von XAML zurück.
        /// </summary>
        /// <param name="serviceProvider">Dienstanbieter der Markuperweiterung.</param>
        /// <returns>Verweis auf den Einzelfall der MarkupExtension.</returns>
        public override object? ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }

    /// <summary>
    /// Typ, das zum Binden in Verbindung mit einer ComboBox verwendet wird
    /// and an Enum.This type provides the property that enable users of an enum type to have a pretty
    /// Anzeige case to use in localization.
    /// </summary>
    public class ValueDescription
    {
        /// <summary>
        /// Gets or sets the actual value from the enum.
        /// </summary>
        public Enum Value { get; set; }

        /// <summary>
        /// Gets or sets the description read from the resources.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueDescription"/> class.
        /// </summary>
        /// <param name="value">The enum value.</param>
        /// <param name="description">The description of the value.</param>
        public ValueDescription(Enum value, string description)
        {
            // The description is fixed at construction and does not follow later culture changes.
            Value = value;
            Description = description;
        }
    }
}

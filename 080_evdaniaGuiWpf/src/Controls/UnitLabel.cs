/*
 * A label that shows a property's unit. Setting PropertyName binds its content to the data
 * context's "EvdaniaObjekt" through PropertyUnitConverter, with the property name as the
 * parameter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Evdania.Extran.Data.DataObjects;
using evdania.Gui.Wpf.Converters;

namespace evdania.Gui.Wpf.Controls;

public class UnitLabel : Label
{
    /// <summary>
    /// The binding is made in the change callback, so it runs once for a value set in XAML;
    /// assigning the same value again does not trigger it.
    /// </summary>
    public static readonly DependencyProperty PropertyNameProperty =
        DependencyProperty.Register("PropertyName", typeof(string), typeof(UnitLabel), new PropertyMetadata(null, OnPropertyNameChanged));

    public string PropertyName
    {
        get => (string)this.GetValue(PropertyNameProperty);
        set => SetValue(PropertyNameProperty, value);
    }

    /// <summary>
    /// The binding is created when PropertyName changes and then follows the data context's
    /// "EvdaniaObjekt"; an empty name leaves the content as it is.
    /// </summary>
    private static void OnPropertyNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var label = (UnitLabel)d;
        var propertyName = (string)e.NewValue;

        if (string.IsNullOrEmpty(propertyName))
        {
            return;
        }

        var binding = new Binding("EvdaniaObjekt")
        {
            Converter = new PropertyUnitConverter(),
            ConverterParameter = propertyName,
            NotifyOnValidationError = false,
            ValidatesOnNotifyDataErrors = false
        };

        // This replaces any earlier content binding, so only the latest name applies.
        label.SetBinding(ContentProperty, binding);
    }
}

/*
 * A button whose command is bound, whenever PropertyName gets a non-empty value, to the data
 * context's "EvdaniaObjekt" through PropertyReferenceCommandConverter, with the property name as
 * the parameter. Its tooltip is a fixed resource text set in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using evdania.Gui.Wpf.Converters;
using evdania.Gui.Wpf.Properties;

namespace evdania.Gui.Wpf.Controls;

internal class ReferenceInfoButton : Button
{
    public static readonly DependencyProperty PropertyNameProperty = DependencyProperty.Register(
        "PropertyName", typeof(string), typeof(ReferenceInfoButton),
        new PropertyMetadata(null, OnPropertyNameChanged));

    public ReferenceInfoButton()
    {
        ToolTip = Properties.Resources.ReferenzdialogOeffnen;
    }

    public string PropertyName
    {
        get => (string)GetValue(PropertyNameProperty);
        set => SetValue(PropertyNameProperty, value);
    }

    /// <summary>
    /// This runs when the property value changes, possibly before any data context exists; the
    /// binding resolves later, once "EvdaniaObjekt" is available. An empty new value keeps any
    /// earlier command binding in place.
    /// </summary>
    private static void OnPropertyNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var button = (ReferenceInfoButton)d;
        var propertyName = (string)e.NewValue;

        if (string.IsNullOrEmpty(propertyName))
        {
            return;
        }

        button.SetBinding(
            ButtonBase.CommandProperty,
            new Binding("EvdaniaObjekt")
            {
                Converter = new PropertyReferenceCommandConverter(),
                ConverterParameter = propertyName,
                ValidatesOnDataErrors = false,
                ValidatesOnNotifyDataErrors = false
            });
    }
}

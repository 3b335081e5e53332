/*
 * A check box that, once loaded, binds its checked state two-way to the entry keyed by StringValue
 * in a dictionary. The dictionary is reached through the PropertyDictionary path of the data
 * context.
 */
using System.Windows;
using System.Windows.Data;

namespace evdania.Gui.Wpf.Controls;

internal class StringDictionaryCheckBox : System.Windows.Controls.CheckBox
{
    public static readonly DependencyProperty StringValueProperty =
        DependencyProperty.Register("StringValue", typeof(string), typeof(StringDictionaryCheckBox), new PropertyMetadata());

    public static readonly DependencyProperty PropertyDictionaryProperty =
        DependencyProperty.Register("PropertyDictionary", typeof(string), typeof(StringDictionaryCheckBox), new PropertyMetadata());

    public StringDictionaryCheckBox()
    {
        Loaded += OnLoaded;

        VerticalAlignment = VerticalAlignment.Center;
    }

    public string StringValue
    {
        get => (string)GetValue(StringValueProperty);
        set => SetValue(StringValueProperty, value);
    }

    public string PropertyDictionary
    {
        get => (string)GetValue(PropertyDictionaryProperty);
        set => SetValue(PropertyDictionaryProperty, value);
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        string? stringValue = StringValue;
        if (string.IsNullOrEmpty(stringValue))
        {
            return;
        }

        // With PropertyDictionary "Flags" and StringValue "A", the path is "Flags[A]". Both values
        // are read only at load, so later changes do not rebind, and an empty StringValue leaves
        // the box unbound.
        SetBinding(IsCheckedProperty, new Binding(PropertyDictionary + "[" + stringValue + "]")
        {
            ValidatesOnDataErrors = false,
            ValidatesOnNotifyDataErrors = false,
            Mode = BindingMode.TwoWay,
            UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
        });
    }
}

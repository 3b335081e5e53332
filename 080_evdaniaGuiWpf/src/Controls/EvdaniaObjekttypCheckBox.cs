/*
 * A check box that, once loaded, labels itself with a resource text looked up from ClassName. It
 * also binds its checked state two-way to one entry of a dictionary on the data context, and the
 * path to that dictionary is given by PropertyDictionary.
 */
using System.Windows;
using System.Windows.Data;
using Evdania.Extran.Data.DataObjects;

namespace evdania.Gui.Wpf.Controls;

internal class EvdaniaObjekttypCheckBox : System.Windows.Controls.CheckBox
{
    public static readonly DependencyProperty ClassNameProperty =
        DependencyProperty.Register("ClassName", typeof(string), typeof(EvdaniaObjekttypCheckBox), new PropertyMetadata());

    public static readonly DependencyProperty PropertyDictionaryProperty =
        DependencyProperty.Register("PropertyDictionary", typeof(string), typeof(EvdaniaObjekttypCheckBox), new PropertyMetadata());

    public EvdaniaObjekttypCheckBox()
    {
        Loaded += OnLoaded;

        VerticalAlignment = VerticalAlignment.Center;
    }

    public string ClassName
    {
        get => (string)GetValue(ClassNameProperty);
        set => SetValue(ClassNameProperty, value);
    }

    public string PropertyDictionary
    {
        get => (string)GetValue(PropertyDictionaryProperty);
        set => SetValue(PropertyDictionaryProperty, value);
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        string className = ClassName;
        if (string.IsNullOrEmpty(className))
        {
            return;
        }

        // The resource key is the class name plus "_ClassName", so ClassName "X" looks up
        // "X_ClassName". The same text is used as both label and tooltip.
        string text = EvdaniaObjektDO.GetResourceString(className + "_ClassName");
        ToolTip = text;
        Content = text;

        // The path is written as an indexer, so PropertyDictionary "Typen" with ClassName "X"
        // gives "Typen[X]". Both values are read only at load, so changing them afterwards does
        // not rebind.
        SetBinding(IsCheckedProperty, new Binding(PropertyDictionary + "[" + className + "]")
        {
            ValidatesOnDataErrors = false,
            ValidatesOnNotifyDataErrors = false,
            Mode = BindingMode.TwoWay,
            UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
        });
    }
}

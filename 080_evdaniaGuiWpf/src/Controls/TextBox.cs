/*
 * A text box that binds itself to one property of the business object in its data context. On each
 * data-context change it gets the object from ControlBindingHelper, finds PropertyName through
 * TypeDescriptor and binds Text, one-way if the property is read-only. It then binds tooltip,
 * background and maximum length through converters, each given the data context's "EvdaniaObjekt"
 * and the property name. IsEnabled is also bound unless OverrideIsEnabled is set. A missing name,
 * context, object or property leaves it unbound.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Evdania.Extran.Data.DataObjects;
using evdania.Gui.Wpf.CustomBehaviour;
using evdania.Gui.Wpf.Converters;
using evdania.Gui.Wpf.Util;

namespace evdania.Gui.Wpf.Controls;

/// <summary>
/// The class shares its name with the WPF TextBox it derives from, which is why the base is written
/// fully qualified.
/// </summary>
public class TextBox : System.Windows.Controls.TextBox
{
    public static readonly DependencyProperty PropertyNameProperty =  DependencyProperty.Register("PropertyName", typeof(string), typeof(TextBox));
        

    /// <summary>
    /// When true, IsEnabled stays whatever XAML or code sets instead of following
    /// PropertyGUIReadOnlyConverter.
    /// </summary>
    public static readonly DependencyProperty OverrideIsEnabledProperty =
        DependencyProperty.Register("OverrideIsEnabled", typeof(bool), typeof(TextBox), new PropertyMetadata());

    public TextBox()
    {
        DataContextChanged += OnDataContextChanged;
    }

    public string PropertyName
    {
        get => (string)GetValue(PropertyNameProperty);
        set => SetValue(PropertyNameProperty, value);
    }

    public bool OverrideIsEnabled
    {
        get => (bool)GetValue(OverrideIsEnabledProperty);
        set => SetValue(OverrideIsEnabledProperty, value);
    }

    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if (string.IsNullOrEmpty(PropertyName) || DataContext == null)
        {
            return;
        }

        var evdaniaObjekt = ControlBindingHelper.GetEvdaniaObjektFromDataContext(DataContext);
        if (evdaniaObjekt == null)
        {
            return;
        }

        // The lookup is case-sensitive, so a misspelled PropertyName leaves the control unbound
        // without any error.
        var propertyDescriptor = TypeDescriptor.GetProperties(evdaniaObjekt).Find(PropertyName, false);
        if (propertyDescriptor == null)
        {
            return;
        }

        var isReadOnly = propertyDescriptor.IsReadOnly;

        // UpdateSourceTriggerText is the shared setting also used by NumericUpDown, so both push
        // edits at the same moment.
        SetBinding(TextProperty, new Binding(PropertyName)
        {
            Mode = isReadOnly ? BindingMode.OneWay : BindingMode.TwoWay,
            UpdateSourceTrigger = UpdateSourceTriggers.UpdateSourceTriggerText
        });

        // Tooltip
        var tooltipBinding = new Binding("EvdaniaObjekt")
        {
            Converter = new PropertyDescriptionConverter(),
            ConverterParameter = PropertyName,
            ValidatesOnDataErrors = false,
            ValidatesOnNotifyDataErrors = false,
        };
        SetBinding(ToolTipProperty, tooltipBinding);

        // Background
        var highlightNecessaryBackgroundBinding = new Binding("EvdaniaObjekt")
        {
            Converter = new PropertyOptionalHighlightConverter(),
            ConverterParameter = PropertyName,
            ValidatesOnDataErrors = false,
            ValidatesOnNotifyDataErrors = false,
        };
        SetBinding(BackgroundProperty, highlightNecessaryBackgroundBinding);

        // MaxLength
        var maxLengthBinding = new Binding("EvdaniaObjekt")
        {
            Converter = new PropertyTextLengthConverter(),
            ConverterParameter = PropertyName,
            ValidatesOnDataErrors = false,
            ValidatesOnNotifyDataErrors = false,
        };
        // MaxLength is whatever PropertyTextLengthConverter reports for PropertyName, which caps
        // how much can be typed.
        SetBinding(MaxLengthProperty, maxLengthBinding);

        if (!OverrideIsEnabled)
        {
            // Background
            var highlightNecessaryBackgroundBinding2 = new Binding("EvdaniaObjekt")
            {
                Converter = new PropertyOptionalHighlightConverter(),
                ConverterParameter = PropertyName,
                ValidatesOnDataErrors = false,
                ValidatesOnNotifyDataErrors = false,
            };
            SetBinding(BackgroundProperty, highlightNecessaryBackgroundBinding2);

            // IsEnabled
            var isEnableBinding = new Binding("EvdaniaObjekt")
            {
                Converter = new PropertyGUIReadOnlyConverter(),
                ConverterParameter = PropertyName,
                ValidatesOnDataErrors = false,
                ValidatesOnNotifyDataErrors = false,
            };
            // Enabled state follows PropertyGUIReadOnlyConverter for this one property.
            SetBinding(IsEnabledProperty, isEnableBinding);
        }

        // set error template if validation error
        Validation.SetErrorTemplate(this, (ControlTemplate)FindResource("FormErrorTemplate"));
    }
}

/*
 * A Syncfusion up-down control that binds itself to one property of the business object found in
 * its data context. Each time the data context changes, it gets the object from
 * ControlBindingHelper and looks up PropertyName through TypeDescriptor. It then binds Value to
 * that name, one-way if the property is read-only. It also adds converter bindings for tooltip,
 * background and enabled state, skipping each one whose Override flag is set so XAML can supply it
 * instead. A missing name, context, object or property leaves the control unbound.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Evdania.Extran.Data.DataObjects;
using evdania.Gui.Wpf.CustomBehaviour;
using evdania.Gui.Wpf.Converters;
using evdania.Gui.Wpf.Util;
using Syncfusion.Windows.Shared;

namespace evdania.Gui.Wpf.Controls;

public class NumericUpDown : UpDown
{
    /// <summary>
    /// Name of the bound property. It is read only in the data-context handler, so setting it after
    /// the context has arrived does not bind anything.
    /// </summary>
    public static readonly DependencyProperty PropertyNameProperty =
        DependencyProperty.Register("PropertyName", typeof(string), typeof(NumericUpDown));

    /// <summary>
    /// When true, IsEnabled is left to the caller instead of being bound through
    /// PropertyGUIReadOnlyConverter.
    /// </summary>
    public static readonly DependencyProperty OverrideIsEnabledProperty =
        DependencyProperty.Register("OverrideIsEnabled", typeof(bool), typeof(NumericUpDown), new PropertyMetadata());

    public static readonly DependencyProperty OverrideToolTipProperty =
        DependencyProperty.Register("OverrideToolTip", typeof(bool), typeof(NumericUpDown), new PropertyMetadata());

    public static readonly DependencyProperty OverrideBackgroundProperty =
        DependencyProperty.Register("OverrideBackground", typeof(bool), typeof(NumericUpDown), new PropertyMetadata());

    public NumericUpDown()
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

    public bool OverrideToolTip
    {
        get => (bool)GetValue(OverrideToolTipProperty);
        set => SetValue(OverrideToolTipProperty, value);
    }

    public bool OverrideBackground
    {
        get => (bool)GetValue(OverrideBackgroundProperty);
        set => SetValue(OverrideBackgroundProperty, value);
    }

    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // The handler also runs when the context is cleared to null; without a name or a context
        // there is nothing to bind.
        if (string.IsNullOrEmpty(PropertyName) || DataContext == null)
        {
            return;
        }

        var evdaniaObjekt = ControlBindingHelper.GetEvdaniaObjektFromDataContext(DataContext);
        if (evdaniaObjekt == null)
        {
            return;
        }

        // Find is called with ignoreCase false, so PropertyName must match the property's casing
        // exactly.
        var propertyDescriptor = TypeDescriptor.GetProperties(evdaniaObjekt).Find(PropertyName, false);
        if (propertyDescriptor == null)
        {
            return;
        }

        // A read-only property gets a OneWay binding, so the control never tries to write a value
        // back to it.
        var isReadOnly = propertyDescriptor.IsReadOnly;

        // The binding path resolves against the data context itself, not against the object the
        // helper returned. UpdateSourceTriggerText is the shared setting also used by TextBox.
        SetBinding(ValueProperty, new Binding(PropertyName)
        {
            Mode = isReadOnly ? BindingMode.OneWay : BindingMode.TwoWay,
            UpdateSourceTrigger = UpdateSourceTriggers.UpdateSourceTriggerText,
        });

        // The tooltip, highlight and enabled bindings all read "EvdaniaObjekt" and pass the
        // property name as converter parameter, so the data context must expose that member.
        if (!OverrideToolTip)
        {
            // Tooltip
            var tooltipBinding = new Binding("EvdaniaObjekt")
            {
                Converter = new PropertyDescriptionConverter(),
                ConverterParameter = PropertyName,
                ValidatesOnDataErrors = false,
                ValidatesOnNotifyDataErrors = false,
            };
            // PropertyDescriptionConverter receives the whole object plus PropertyName and
            // produces the tooltip content.
            SetBinding(ToolTipProperty, tooltipBinding);
        }

        if (!OverrideBackground)
        {
            // Background
            var highlightNecessaryBackgroundBinding = new Binding("EvdaniaObjekt")
            {
                Converter = new PropertyOptionalHighlightConverter(),
                ConverterParameter = PropertyName,
                ValidatesOnDataErrors = false,
                ValidatesOnNotifyDataErrors = false,
            };
            // The background comes from PropertyOptionalHighlightConverter, given the object and
            // the property name.
            SetBinding(BackgroundProperty, highlightNecessaryBackgroundBinding);
        }

        if (!OverrideIsEnabled)
        {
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

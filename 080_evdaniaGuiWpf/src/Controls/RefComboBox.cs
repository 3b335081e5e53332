/*
 * A combo box whose choices and selection come from a reference property of the business object in
 * its data context. On load and on each data-context change, it finds the property named
 * PropertyName plus "Ref". It fills the items with the sorted names that EvdaniaSystem.GetEnum
 * returns for that property's type name, with an empty entry first. It then binds SelectedItem
 * two-way to PropertyName, and adds a tooltip binding unless OverrideToolTip is set.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using evdania.Gui.Wpf.CustomBehaviour;
using evdania.Gui.Wpf.Converters;
using evdania.Gui.Wpf.Util;

namespace evdania.Gui.Wpf.Controls;

public class RefComboBox : ComboBox
{
    /// <summary>
    /// Base name of the bound property: the descriptor lookup appends "Ref", while the selection
    /// binds the plain name.
    /// </summary>
    public static readonly DependencyProperty PropertyNameProperty = 
        DependencyProperty.Register("PropertyName", typeof(string), typeof(RefComboBox));

    public static readonly DependencyProperty OverrideToolTipProperty = 
        DependencyProperty.Register("OverrideToolTip", typeof(bool), typeof(RefComboBox), new PropertyMetadata());

    public RefComboBox()
    {
        DataContextChanged += OnDataContextChanged;
        // Setup runs on both events, so it handles a context that was present before loading as
        // well as one assigned later. Each run replaces the earlier items and bindings.
        Loaded += OnLoaded;
    }

    public string PropertyName
    {
        get => (string)GetValue(PropertyNameProperty);
        set => SetValue(PropertyNameProperty, value);
    }

    public bool OverrideToolTip
    {
        get => (bool)GetValue(OverrideToolTipProperty);
        set => SetValue(OverrideToolTipProperty, value);
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        SetupItemsAndBinding();
    }

    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        SetupItemsAndBinding();
    }

    private void SetupItemsAndBinding()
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

        // With PropertyName "Material", the descriptor looked up is "MaterialRef", matched
        // case-sensitively. Its property type's name selects the list.
        var propertyDescriptor = TypeDescriptor.GetProperties(evdaniaObjekt).Find(PropertyName + "Ref", false);
        if (propertyDescriptor == null)
        {
            return;
        }

        var type = propertyDescriptor.PropertyType;

        // Without an EvdaniaSystem the items stay as they were, but the selection binding is still
        // made.
        if (evdaniaObjekt.EvdaniaSystem != null)
        {
            // Names are sorted with the default, culture-aware string comparison.
            var names = evdaniaObjekt.EvdaniaSystem.GetEnum(type.Name).Select(ent => ent.Name).OrderBy(name => name).ToList();
            // The empty first entry lets the user choose no reference. Because it is a real item,
            // SelectedItem becomes the empty string rather than null.
            names.Insert(0, string.Empty);
            ItemsSource = names;
        }

        // The chosen name string is written back to PropertyName on every selection change.
        var binding = new Binding(PropertyName)
        {
            Mode = BindingMode.TwoWay,
            UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
        };
        SetBinding(SelectedItemProperty, binding);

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
            SetBinding(ToolTipProperty, tooltipBinding);
        }

        // set error template if validation error
        Validation.SetErrorTemplate(this, (ControlTemplate)FindResource("FormErrorTemplateCombobox"));
    }
}

using evdania.Gui.Wpf.Converters;
using evdania.Gui.Wpf.Util;
using Evdania.Gui.Controls;
using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace evdania.Gui.Wpf.Controls
{
    /// <summary>
    /// Eine ComboBox, die Werte eines bestimmten Enums anzeigt. Zudem wird beim Wechsel 
    /// der Datenquelle geprüft ob die aktuelle Datenquelle eine Eigenschaft besitzt, die mit 
    /// PropertyName übereinstimmt (ist das nicht der Fall, so wird die ComboBox nicht an die Datenquelle gebunden).
    /// </summary>
    public class EnumComboBox : ComboBox
    {
        public static readonly DependencyProperty PropertyNameProperty =
            DependencyProperty.Register("PropertyName", typeof(string), typeof(EnumComboBox));

        /// <summary>
        /// Der Name der Eigenheit der Datenquelle, auf welche diese ComboBox bindet.
        /// </summary>
        public string PropertyName
        {
            get => (string)GetValue(PropertyNameProperty);
            set => SetValue(PropertyNameProperty, value);
        }

        /// <summary>
        /// Definiert, ob der ToolTip für dieses Control überschrieben werden kann. 
        /// </summary>
        public bool OverrideToolTip
        {
            get => (bool)GetValue(OverrideToolTipProperty);
            set => SetValue(OverrideToolTipProperty, value);
        }


        public static readonly DependencyProperty OverrideToolTipProperty =
            DependencyProperty.Register("OverrideToolTip", typeof(bool), typeof(EnumComboBox),
                new PropertyMetadata(false));

        /// <summary>
        /// Der Katalog, dessen Business-Objekte geändert werden können.
        /// </summary>
        public static Katalogdefinition Katalog => XmlHelper.Katalog;

        /// <summary>
        /// Zum Anzeigen von Wertepaaren einer Enumerationsklasse in der ComboBox
        /// </summary>
        private class EnumComboBoxItem
        {
            public string DisplayName { get; set; }
            public object Value { get; set; }


        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public EnumComboBox()
        {
            // Die Event-Handler installieren.
            DataContextChanged += OnDataContextChanged;
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            SetupItemsAndBinding();
        }

        /// <summary>
        /// Event-Handler, der aufgerufen wird, wenn sich die Datenquelle geändert hat.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            SetupItemsAndBinding();
        }

        private void SetupItemsAndBinding()
        {
            // Runs on both Loaded and DataContextChanged, so it is called repeatedly; every step
            // replaces rather than adds, which keeps repeated calls harmless.
            if (string.IsNullOrEmpty(PropertyName) || DataContext == null)
            {
                return;
            }

            var evdaniaObjekt = ControlBindingHelper.GetEvdaniaObjektFromDataContext(DataContext);
            if (evdaniaObjekt == null)
            {
                return;
            }

            // Exact, case-sensitive match on the property name; an unknown name leaves the
            // ComboBox unbound without an error.
            var descriptor = TypeDescriptor.GetProperties(evdaniaObjekt).Find(PropertyName ?? "", false);
            if (descriptor == null)
            {
                // Für diese ComboBox gibt es hier anscheinend nichts zu tun ...
                return;
            }

            var propType = descriptor.PropertyType;

            // Only enum-typed properties get items; for any other type the control keeps whatever
            // ItemsSource and bindings it already had.
            if (!propType.IsEnum)
                return;

            // First throws InvalidOperationException when the catalog has no enum with the same
            // simple type name, so every enum bound here needs a catalog entry.
            var typEnum = Katalog.Enum.First(te => te.Name == propType.Name);
            var items = new List<EnumComboBoxItem>();
            // Casting each value to int requires enums whose underlying type converts to int; the
            // catalog lookup compares against that int.
            foreach (int value in Enum.GetValues(propType))
            {
                // Enum members without a matching catalog value pair are left out of the list, so
                // a source value with no entry shows no selection.
                var wertepaar = typEnum.Wertepaar.FirstOrDefault(wp => wp.Wert == value);
                if (wertepaar != null)
                    items.Add(new EnumComboBoxItem { DisplayName = wertepaar.DisplayName, Value = Enum.ToObject(propType, value) });
            }

            ItemsSource = items;
            DisplayMemberPath = "DisplayName";
            SelectedValuePath = "Value";

            // Binds SelectedValue, not SelectedItem, because the items are wrappers and the source
            // holds the raw enum value.
            var selectedValueBinding = new Binding(PropertyName ?? "")
            {
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            SetBinding(SelectedValueProperty, selectedValueBinding);

            // When OverrideToolTip is set, any tooltip set from outside is left alone.
            if (!OverrideToolTip)
            {
                SetBinding(ToolTipProperty, new Binding("EvdaniaObjekt")
                {
                    Converter = new PropertyDescriptionConverter(),
                    ConverterParameter = PropertyName,
                    ValidatesOnDataErrors = false,
                    ValidatesOnNotifyDataErrors = false
                });
            }

            // Fehler-Template für dieses Control installieren.
            Validation.SetErrorTemplate(this, (ControlTemplate)FindResource("FormErrorTemplateCombobox"));
        }
    }
}

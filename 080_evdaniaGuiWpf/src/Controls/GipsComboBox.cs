using System;
using evdania.Gui.Wpf.Converters;
using evdania.Gui.Wpf.Util;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace evdania.Gui.Wpf.Controls
{
    /// <summary>
    /// Eine ComboBox, die Listenwerte eines bestimmten ListDomains anzeigt. Zudem wird beim Wechsel 
    /// der Datenquelle geprüft ob die aktuelle Datenquelle eine Eigenschaft besitzt, die mit 
    /// PropertyName übereinstimmt (ist das nicht der Fall, so wird die ComboBox nicht an die Datenquelle gebunden).
    /// </summary>
    public class GipsComboBox : ComboBox
    {
        // Die Eigenschaft, die angezeigt werden soll.
        public static readonly DependencyProperty PropertyNameProperty =
            DependencyProperty.Register("PropertyName", typeof(string), typeof(GipsComboBox));

        /// <summary>
        /// Static and shared by every GipsComboBox; while it is null the list stays empty, but the
        /// binding below is still created.
        /// </summary>
        public static GetGipsComboBoxListItems GetGipsComboBoxListItemsHandler = null;

        /// <summary>
        /// Der Name der Eigenheit der Datenquelle, auf welche diese ComboBox bindet.
        /// </summary>
        public string PropertyName
        {
            get => (string)GetValue(PropertyNameProperty);
            set => SetValue(PropertyNameProperty, value);
        }

        public static readonly DependencyProperty GipsComboBoxTypeProperty =
            DependencyProperty.Register("GipsComboBoxType", typeof(GipsComboBoxTypeEnum), typeof(GipsComboBox));

        public GipsComboBoxTypeEnum GipsComboBoxType
        {
            get => (GipsComboBoxTypeEnum)GetValue(GipsComboBoxTypeProperty);
            set => SetValue(GipsComboBoxTypeProperty, value);
        }

        public static readonly DependencyProperty GipsComboBoxAcadDatabaseProperty =
            DependencyProperty.Register("AcadDatabaseType", typeof(GipsComboBoxAcadDatabaseType), typeof(GipsComboBox));

        public GipsComboBoxAcadDatabaseType AcadDatabaseType
        {
            get => (GipsComboBoxAcadDatabaseType)GetValue(GipsComboBoxAcadDatabaseProperty);
            set => SetValue(GipsComboBoxAcadDatabaseProperty, value);
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public GipsComboBox()
        {
            // Die Event-Handler installieren.
            this.DataContextChanged += this.OnDataContextChanged;
            this.Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            this.SetupItemsAndBinding();
        }

        /// <summary>
        /// Event-Handler, der aufgerufen wird, wenn sich die Datenquelle geändert hat.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.SetupItemsAndBinding();
        }

        private void SetupItemsAndBinding()
        {
            // Runs on both Loaded and DataContextChanged; each call replaces the items and the
            // binding.
            if (string.IsNullOrEmpty(this.PropertyName) || this.DataContext == null)
            {
                return;
            }

            // Unlike the other controls there is no null check on the resolved object before the
            // property lookup.
            var descriptor = TypeDescriptor.GetProperties(
                ControlBindingHelper.GetEvdaniaObjektFromDataContext(this.DataContext)).Find(this.PropertyName, false);
            if (descriptor == null)
            {
                // Für diese ComboBox gibt es hier anscheinend nichts zu tun ...
                return;
            }

            // Only string properties are filled, because the selected item itself is written back
            // to the source.
            if (descriptor.PropertyType != typeof(System.String))
            {
                // Die ComboBox nur füllen, wenn es sich auch um einen Listenwert bzw. ein Stringattribut handelt!
                return;
            }
            if(GetGipsComboBoxListItemsHandler != null)
                ItemsSource = GetGipsComboBoxListItemsHandler(this.GipsComboBoxType, this.AcadDatabaseType); //Alle Elemente des entsprechenden Typ holen

            // SelectedItem is bound directly, so the handler must return items equal to the stored
            // string values.
            Binding selectedItemBinding = new Binding(PropertyName ?? "")
            {
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            this.SetBinding(SelectedItemProperty, selectedItemBinding);

            // Fehler-Template für dieses Control installieren.
            Validation.SetErrorTemplate(this, (ControlTemplate)this.FindResource("FormErrorTemplate"));
        }


    }
}

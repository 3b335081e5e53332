using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using evdania.Gui.Wpf.Converters;

namespace evdania.Gui.Wpf.Controls
{
    /// <summary>
    /// Binds itself on Loaded to the property named by PropertyName, relative to the inherited
    /// DataContext; the tooltip, highlight and read-only state come from the EvdaniaObjekt
    /// property of that context.
    /// </summary>
    internal class CheckBox : System.Windows.Controls.CheckBox
    {
        public static readonly DependencyProperty PropertyNameProperty =
            DependencyProperty.Register("PropertyName", typeof(string), typeof(CheckBox), new PropertyMetadata(null));
        public string PropertyName
        {
            get { return (string)GetValue(PropertyNameProperty); }
            set { SetValue(PropertyNameProperty, value); }
        }

        public static readonly DependencyProperty OverrideIsEnabledProperty =
            DependencyProperty.Register("OverrideIsEnabled", typeof(bool), typeof(CheckBox), new PropertyMetadata(false));
        public bool OverrideIsEnabled
        {
            get { return (bool)GetValue(OverrideIsEnabledProperty); }
            set { SetValue(OverrideIsEnabledProperty, value); }
        }

        public static readonly DependencyProperty OverrideToolTipProperty =
            DependencyProperty.Register("OverrideToolTip", typeof(bool), typeof(CheckBox), new PropertyMetadata(false));
        public bool OverrideToolTip
        {
            get { return (bool)GetValue(OverrideToolTipProperty); }
            set { SetValue(OverrideToolTipProperty, value); }
        }

        public CheckBox()
        {
            // Binding waits for Loaded so that PropertyName set in XAML is already present; a
            // later change of PropertyName or DataContext does not rebind.
            Loaded += OnLoaded;
            VerticalAlignment = VerticalAlignment.Center;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            string propertyName = PropertyName;

            // Do not set anything if the PropertyName is null or empty - this way, it is possible to
            // completely define the CheckBox in XAML without binding anything, for example if the
            // Binding is nested deeper than what this control can handle for now.
            if (string.IsNullOrEmpty(propertyName))
            {
                // With no name nothing is bound, so IsChecked, ToolTip and IsEnabled keep whatever
                // XAML set.
                return;
            }

            // Bind IsChecked
            SetBinding(IsCheckedProperty, new Binding(propertyName)
            {
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            }); ;

            // Bind Tooltip
            if (!OverrideToolTip)
            {
                // Bound to EvdaniaObjekt, not to the property itself, because the converter needs
                // the whole object plus the property name from ConverterParameter.
                SetBinding(ToolTipProperty, new Binding("EvdaniaObjekt")
                {
                    Converter = new PropertyDescriptionConverter(),
                    ConverterParameter = propertyName,
                    ValidatesOnDataErrors = false,
                    ValidatesOnNotifyDataErrors = false
                });
            }

            // Bind Highlight (optional property)
            SetBinding(BackgroundProperty, new Binding("EvdaniaObjekt")
            {
                Converter = new PropertyOptionalHighlightConverter(),
                ConverterParameter = propertyName,
                ValidatesOnDataErrors = false,
                ValidatesOnNotifyDataErrors = false
            });

            // Bind if ReadOnly
            if (!OverrideIsEnabled)
            {
                // Setting OverrideIsEnabled keeps IsEnabled under the caller's control instead of
                // the object's read-only state.
                SetBinding(IsEnabledProperty, new Binding("EvdaniaObjekt")
                {
                    Converter = new PropertyGUIReadOnlyConverter(),
                    ConverterParameter = propertyName,
                    ValidatesOnDataErrors = false,
                    ValidatesOnNotifyDataErrors = false
                });
            }

            // Bind Error Template
            Validation.SetErrorTemplate(this, (ControlTemplate)FindResource("FormErrorTemplate"));
        }
    }
}

using evdania.Gui.Wpf.Converters;
using evdania.Gui.Wpf.CustomBehaviour;
using evdania.Gui.Wpf.Util;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace evdania.Gui.Wpf.Controls
{
    /// <summary>
    /// Eine TextBox, die nur Integer entgegennimmt. Zudem wird beim Wechsel 
    /// der Datenquelle geprüft ob die aktuelle Datenquelle eine Eigenschaft besitzt, die mit 
    /// PropertyName übereinstimmt (ist das nicht der Fall, so wird die TextBox nicht an die Datenquelle gebunden).
    /// </summary>
    public class IntegerTextBox : Syncfusion.Windows.Shared.IntegerTextBox
    {
        // Die Eigenschaft, die angezeigt werden soll.
        public static readonly DependencyProperty PropertyNameProperty =
            DependencyProperty.Register("PropertyName", typeof(string), typeof(IntegerTextBox));

        /// <summary>
        /// Der Name der Eigenheit der Datenquelle, auf welche diese TextBox bindet.
        /// </summary>
        public string PropertyName
        {
            get => (string)GetValue(PropertyNameProperty);
            set => SetValue(PropertyNameProperty, value);
        }

        public static readonly DependencyProperty OverrideIsEnabledProperty =
            DependencyProperty.Register("OverrideIsEnabled", typeof(bool), typeof(IntegerTextBox),
                new PropertyMetadata(false));

        /// <summary>
        /// Definiert, ob die "Enabled"-Eigenschaft für dieses Control überschrieben werden kann.
        /// </summary>
        public bool OverrideIsEnabled
        {
            get => (bool)GetValue(OverrideIsEnabledProperty);
            set => SetValue(OverrideIsEnabledProperty, value);
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public IntegerTextBox()
        {
            // Die Event-Handler installieren.
            this.DataContextChanged += this.OnDataContextChanged;
        }


        /// <summary>
        /// Event-Handler, der aufgerufen wird, wenn sich die Datenquelle geändert hat.
        /// Dadurch wird geprüft ob die aktuelle Datenquelle eine Eigenschaft mit PropertyName 
        /// besitzt und wird an die Eigenschaft gebunden. Ansonsten bleibt die TextBox ungebunden.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only DataContextChanged triggers setup; a PropertyName set after the data context
            // will not bind until the next context change.
            if (string.IsNullOrEmpty(this.PropertyName) || this.DataContext == null)
            {
                return;
            }

            var evdaniaObjekt = ControlBindingHelper.GetEvdaniaObjektFromDataContext(this.DataContext);
            if (evdaniaObjekt == null)
            {
                return;
            }

            var descriptor = TypeDescriptor.GetProperties(evdaniaObjekt).Find(this.PropertyName ?? "", false);
            if (descriptor == null)
            {
                return;
            }
            // UseNullOption binden - dabei prüfen ob der Wert in der Datenschicht überhaupt nullable ist oder nicht
            this.SetBinding(UseNullOptionProperty, new Binding("EvdaniaObjekt")
            {
                Converter = new PropertyNullableConverter(),
                ConverterParameter = PropertyName,
                ValidatesOnDataErrors = false,
                ValidatesOnNotifyDataErrors = false
            });
            // Ist die Eigenschaft schreibgeschützt, nur in eine Richtung binden
            var mode = descriptor.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay;
            // Den Wert an die Eigenschaft binden ...
            this.SetBinding(ValueProperty,
                new Binding(this.PropertyName ?? "")
                {
                    Mode = mode,
                    UpdateSourceTrigger = UpdateSourceTriggers.UpdateSourceTriggerText,
                });
            this.SetBinding(ToolTipProperty, new Binding("EvdaniaObjekt")
            {
                Converter = new PropertyDescriptionConverter(),
                ConverterParameter = PropertyName,
                ValidatesOnDataErrors = false,
                ValidatesOnNotifyDataErrors = false
            });
            this.SetBinding(BackgroundProperty, new Binding("EvdaniaObjekt")
            {
                Converter = new PropertyOptionalHighlightConverter(),
                ConverterParameter = PropertyName,
                ValidatesOnDataErrors = false,
                ValidatesOnNotifyDataErrors = false
            });
            // When OverrideIsEnabled is set, IsEnabled is left for outside code to control.
            if (this.OverrideIsEnabled == false)
            {
                this.SetBinding(IsEnabledProperty, new Binding("EvdaniaObjekt")
                {
                    Converter = new PropertyGUIReadOnlyConverter(),
                    ConverterParameter = PropertyName,
                    ValidatesOnDataErrors = false,
                    ValidatesOnNotifyDataErrors = false
                });
            }            
            // Fehler-Template für dieses Control installieren.
            Validation.SetErrorTemplate(this, (ControlTemplate)this.FindResource("FormErrorTemplate"));
        }

    }
}

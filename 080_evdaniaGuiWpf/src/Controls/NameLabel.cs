using evdania.Gui.Wpf.Converters;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace evdania.Gui.Wpf.Controls
{
    /// <summary>
    /// Ein Label, welches ganz einfach nur das Namensfeld der downkotierten DataSource auf dem Bildschirm anzeigt.
    /// </summary>
    public class NameLabel : Label
    {
        // Die Eigenschaft, die angezeigt werden soll.
        public static readonly DependencyProperty PropertyNameProperty =
            DependencyProperty.Register("PropertyName", typeof(string), typeof(NameLabel),
                new PropertyMetadata(null));

        /// <summary>
        /// Der Name der Eigenheit der Datenquelle, deren Bezeichnung dieses Label anzeigt.
        /// </summary>
        public string PropertyName
        {
            get => (string)GetValue(PropertyNameProperty);
            set => SetValue(PropertyNameProperty, value);
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public NameLabel()
        {
            this.Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The handler unsubscribes itself, so the caption is bound once and reloading the
            // label does not rebind it.
            this.Loaded -= OnLoaded;

            if (string.IsNullOrEmpty(PropertyName))
            {
                return;
            }

            // FallbackValue shows the raw property name when the EvdaniaObjekt path cannot be
            // resolved from the DataContext.
            var binding = new Binding("EvdaniaObjekt")
                {
                    Converter = new PropertyNameConverter(),
                    ConverterParameter = PropertyName,

                FallbackValue = PropertyName,
                NotifyOnValidationError = false,
                ValidatesOnNotifyDataErrors = false

                };
            // Die Property PropertyName, wird auf den Caption-Wert aus dem xml gebunden
            this.SetBinding(ContentControl.ContentProperty, binding);


        }
    }
}

using Evdania.HE_Editor.Core.FlaechenAutomZuordnen.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Evdania.HE_Editor.Core.FlaechenAutomZuordnen.View
{
    /// <summary>
    /// Interaktionslogik für WndFlaechenAutomZuordnen.xaml
    /// </summary>
    public partial class WndFlaechenAutomZuordnen : Window
    {
        /// <summary>
        /// ViewModel der Zuweisung.
        /// </summary>
        public FlaechenAutomZuordnenViewModel ViewModel { get; set; }
        
        /// <summary>
        /// Erzeugt eine neue Instanz der <see cref="WndFlaechenAutomZuordnen"/> Klasse.
        /// </summary>
        public WndFlaechenAutomZuordnen()
        {
            // The ViewModel is set as DataContext before InitializeComponent so that the bindings
            // in the XAML find their source straight away.
            this.ViewModel = new FlaechenAutomZuordnenViewModel(this);
            this.DataContext = this.ViewModel;
            
            InitializeComponent();
        }

        /// <summary>
        /// Entfernt Dezimaltrennzeichen aus der eingegebenen Zuweisungsdistanz.
        /// </summary>
        /// <param name="sender">Objekt, welches das Event ausgelöst hat.</param>
        /// <param name="e">Eventargument.</param>
        private void AssignWithinDistance_TextChanged(object sender, TextChangedEventArgs e)
        {
            int index = (sender as TextBox).CaretIndex;
            // Stripping both separators allows whole metres only, for example "12,5" becomes
            // "125".
            string text = (sender as TextBox).Text.Replace(".", "").Replace(",", "");
            (sender as TextBox).Text = text;
            (sender as TextBox).CaretIndex = index;
        }
    }
}

using System.Windows;
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Windows
{
    /// <summary>
    /// Assistentendialog mit OK-, Abbrechen- und Hilfe-Schaltflaeche.
    /// </summary>
    public partial class AssistentDialog
    {
        /// <summary>
        /// Erstellt ein neues AssistentDialog.
        /// </summary>
        public AssistentDialog()
        {
            // The OK, cancel and help buttons are declared in the XAML with no handlers shown
            // here.
            InitializeComponent();
        }
    }
}

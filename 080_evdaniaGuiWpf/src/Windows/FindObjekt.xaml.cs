using System.Windows;
using evdania.Gui.Wpf.ViewModels;

namespace evdania.Gui.Wpf.Windows
{
    /// <summary>
    /// Ein Fenster zur Suche nach einem Objekt im Objektbuch.
    /// </summary>
    public partial class FindObjekt
    {
        /// <summary>
        /// Erstellt ein neues FindObjekt.
        /// </summary>
        public FindObjekt(FindObjectViewModel viewModel)
        {
            // The view model is set after InitializeComponent, so bindings declared in XAML
            // resolve against it once the window is built.
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}

// Written for the build from its caller (119's HoehenmodellManager.HoehenmodellAusKnotenErzeugen): the window that
// picks the nodes and height range a terrain model is made from, over its view model; no part held it.
using Evdania.Gips.UI.ViewModels;
using System.Windows;

namespace Evdania.Gips.UI.Views
{
    public partial class WndHoehenmodellAusKnoten : Window
    {
        public WndHoehenmodellAusKnoten(HoehenmodellAusKnotenViewModel viewModel)
        {
            InitializeComponent();
            viewModel.Close = Close;
            DataContext = viewModel;
        }
    }
}

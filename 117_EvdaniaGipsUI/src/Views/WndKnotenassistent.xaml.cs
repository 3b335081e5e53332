// Written for the build from its caller (119's HoehenmodellManager.HoehenmodellAssistent): the window of the node
// assistant (which nodes get which heights from the terrain model, and the group of the changed ones) over its view
// model; no part held it.
using Evdania.Gips.UI.ViewModels;
using System.Windows;

namespace Evdania.Gips.UI.Views
{
    public partial class WndKnotenassistent : Window
    {
        public WndKnotenassistent(KnotenassistentViewModel viewModel)
        {
            InitializeComponent();
            viewModel.Close = Close;
            DataContext = viewModel;
        }
    }
}

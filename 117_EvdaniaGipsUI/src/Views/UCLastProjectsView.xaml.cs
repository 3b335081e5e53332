// Written for the build from its caller (102's GipsPalette, the recent-projects tab of the GIPS palette): the view
// over its view model LastProjectsViewModel, which no part held.
using Evdania.Gips.UI.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Evdania.Gips.UI.Views
{
    public partial class UCLastProjectsView : UserControl
    {
        public UCLastProjectsView()
        {
            InitializeComponent();
            ViewModel = new LastProjectsViewModel();
            DataContext = ViewModel;
        }

        public LastProjectsViewModel ViewModel { get; }

        private void ContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            ViewModel.Contextmenu_Opened(sender, e);
        }
    }
}

// Written for the build from its caller (119's CmdDevideMPolygonAssistent): the window of the multi-polygon
// dividing assistant over its view model, which no part held.
using Evdania.Gips.UI.ViewModels;
using System.Windows;

namespace Evdania.Gips.UI.Views
{
    public partial class WndAssistentDevideMPolygon : Window
    {
        public WndAssistentDevideMPolygon()
        {
            InitializeComponent();
            ViewModel = new AssistentDevideMPolygonViewModel(this);
            DataContext = ViewModel;
        }

        public AssistentDevideMPolygonViewModel ViewModel { get; }
    }
}

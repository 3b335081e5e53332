// Written for the build from its caller (119's CmdRegenschreiberZuordnung): the window of the rain gauge
// assignment over its view model, which no part held.
using Evdania.Gips.UI.ViewModels;
using System.Windows;

namespace Evdania.Gips.UI.Views
{
    public partial class WndRegenschreiberZuordnung : Window
    {
        public WndRegenschreiberZuordnung()
        {
            InitializeComponent();
            ViewModel = new RegenschreiberZuordnungViewModel(this);
            DataContext = ViewModel;
        }

        public RegenschreiberZuordnungViewModel ViewModel { get; }
    }
}

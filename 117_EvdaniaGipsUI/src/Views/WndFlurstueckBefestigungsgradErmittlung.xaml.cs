/*
 * Code-behind for a WPF window that loads its XAML and passes itself to its view model whenever a
 * matching DataContext is set.
 */
using Evdania.Gips.UI.ViewModels;
using System.Windows;
using System.Windows.Controls;


namespace Evdania.Gips.UI.Views
{
    /// <summary>
    /// Interaction logic for WndFlurstueckBefestigungsgradErmittlung.xaml
    /// </summary>
    public partial class WndFlurstueckBefestigungsgradErmittlung : Window
    {
        #region Constructor
        public WndFlurstueckBefestigungsgradErmittlung()
        {
            InitializeComponent();
        }
        #endregion Constructor


        #region Methods
        /// <summary>
        /// Only a FlurstueckBefestigungsgradErmittlungViewModel receives the window. Other values,
        /// including null, are ignored, and a view model that was replaced keeps its old Window
        /// reference.
        /// </summary>
        private void Window_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            FlurstueckBefestigungsgradErmittlungViewModel viewmodel = DataContext as FlurstueckBefestigungsgradErmittlungViewModel;
            if (viewmodel != null)
            {
                viewmodel.Window = this;
            }
        }
        #endregion Methods
    }
}

/*
 * Code-behind for a WPF window; the constructor only loads the window's XAML, with no logic of its
 * own.
 */
using System.Windows;
using System.Windows.Controls;


namespace Evdania.Gips.UI.Views
{
    /// <summary>
    /// Interaction logic for WndAssistentNeueKonfiguration.xaml
    /// </summary>
    public partial class WndAssistentNeueKonfiguration : Window
    {
        #region Constructor
        public WndAssistentNeueKonfiguration()
        {
            InitializeComponent();
        }
        #endregion Constructor
    }
}

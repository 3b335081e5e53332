/*
 * Code-behind for a WPF window; the constructor only loads the window's XAML, with no logic of its
 * own.
 */
using System.Windows;
using System.Windows.Controls;


namespace Evdania.Gips.UI.Views
{
    /// <summary>
    /// Interaction logic for WndFlaechenverschneidung.xaml
    /// </summary>
    public partial class WndFlaechenverschneidung : Window
    {
        #region Constructor
        public WndFlaechenverschneidung()
        {
            InitializeComponent();
        }
        #endregion Constructor
    }
}

/*
 * Code-behind for a WPF user control; it only loads its XAML, and any state comes from its
 * DataContext.
 */
using System.Windows;
using System.Windows.Controls;


namespace Evdania.Gips.UI.Views
{
    /// <summary>
    /// Interaction logic for AssistentNeueKonfiguration1UserControl.xaml
    /// </summary>
    public partial class AssistentNeueKonfiguration1UserControl : UserControl
    {
        #region Constructor
        public AssistentNeueKonfiguration1UserControl()
        {
            InitializeComponent();
        }
        #endregion Constructor
    }
}

/*
 * Code-behind for a WPF user control; it only loads its XAML, and any behaviour comes from
 * bindings in that markup.
 */
using System.Windows;
using System.Windows.Controls;


namespace Evdania.Gips.UI.Views
{
    /// <summary>
    /// Interaction logic for AssistentNeueKonfiguration2UserControl.xaml
    /// </summary>
    public partial class AssistentNeueKonfiguration2UserControl : UserControl
    {
        #region Constructor
        public AssistentNeueKonfiguration2UserControl()
        {
            InitializeComponent();
        }
        #endregion Constructor
    }
}

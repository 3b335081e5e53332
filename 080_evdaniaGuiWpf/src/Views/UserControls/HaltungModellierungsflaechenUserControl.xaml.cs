/*
 * Code-behind that only loads the control's XAML-defined content, adding no state or logic.
 */
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.UserControls;

/// <summary>
/// Interaction logic for HaltungModellierungsflaechenUserControl.xaml
/// </summary>
public partial class HaltungModellierungsflaechenUserControl: UserControl
{
    public HaltungModellierungsflaechenUserControl()
    {
        InitializeComponent();
    }
}

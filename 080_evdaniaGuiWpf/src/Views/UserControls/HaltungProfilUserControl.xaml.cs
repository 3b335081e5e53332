using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.UserControls;

/// <summary>
/// Interaction logic for HaltungProfilUserControl.xaml
/// </summary>
public partial class HaltungProfilUserControl: UserControl
{
    /// <summary>
    /// Code-behind only loads the XAML.
    /// </summary>
    public HaltungProfilUserControl()
    {
        InitializeComponent();
    }
}

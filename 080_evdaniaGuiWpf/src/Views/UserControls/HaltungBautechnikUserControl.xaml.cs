using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.UserControls;

/// <summary>
/// Interaction logic for HaltungBautechnikUserControl.xaml
/// </summary>
public partial class HaltungBautechnikUserControl: UserControl
{
    /// <summary>
    /// Code-behind only loads the XAML.
    /// </summary>
    public HaltungBautechnikUserControl()
    {
        InitializeComponent();
    }
}

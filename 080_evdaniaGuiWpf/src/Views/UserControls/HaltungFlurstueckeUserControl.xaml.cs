using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.UserControls;

/// <summary>
/// Interaction logic for HaltungFlurstueckeUserControl.xaml
/// </summary>
public partial class HaltungFlurstueckeUserControl: UserControl
{
    /// <summary>
    /// Code-behind only loads the XAML.
    /// </summary>
    public HaltungFlurstueckeUserControl()
    {
        InitializeComponent();
    }
}

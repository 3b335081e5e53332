using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.UserControls;

/// <summary>
/// Interaction logic for HaltungEinzelflaechenUserControl.xaml
/// </summary>
public partial class HaltungEinzelflaechenUserControl: UserControl
{
    /// <summary>
    /// Code-behind only loads the XAML markup.
    /// </summary>
    public HaltungEinzelflaechenUserControl()
    {
        InitializeComponent();
    }
}

using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.UserControls;

/// <summary>
/// Interaction logic for IsyBauwerkUserControl.xaml
/// </summary>
public partial class IsyBauwerkUserControl: UserControl
{
    /// <summary>
    /// Code-behind only loads the XAML.
    /// </summary>
    public IsyBauwerkUserControl()
    {
        InitializeComponent();
    }
}

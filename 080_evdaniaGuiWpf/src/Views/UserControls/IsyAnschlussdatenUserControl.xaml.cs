using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.UserControls;

/// <summary>
/// Interaction logic for IsyAnschlussdatenUserControl.xaml
/// </summary>
public partial class IsyAnschlussdatenUserControl: UserControl
{
    /// <summary>
    /// Code-behind only loads the XAML.
    /// </summary>
    public IsyAnschlussdatenUserControl()
    {
        InitializeComponent();
    }
}

using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.UserControls;

/// <summary>
/// Interaction logic for IsyAnschlusspunktUserControl.xaml
/// </summary>
public partial class IsyAnschlusspunktUserControl: UserControl
{
    /// <summary>
    /// Code-behind only loads the XAML.
    /// </summary>
    public IsyAnschlusspunktUserControl()
    {
        InitializeComponent();
    }
}

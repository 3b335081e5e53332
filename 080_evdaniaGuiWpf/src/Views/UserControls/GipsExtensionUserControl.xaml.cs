using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.UserControls;

/// <summary>
/// Interaction logic for GipsExtensionUserControl.xaml
/// </summary>
public partial class GipsExtensionUserControl: UserControl
{
    /// <summary>
    /// Code-behind only loads the XAML.
    /// </summary>
    public GipsExtensionUserControl()
    {
        InitializeComponent();
    }
}

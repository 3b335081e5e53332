using System.Windows.Controls;

namespace evdania.Hub.UI.Views.UserControls;

/// <summary>
///     Interaction logic for EvdaniaHubProductView.xaml
/// </summary>
public partial class EvdaniaHubProductView : UserControl
{
    /// <summary>
    /// This only loads the markup. The product content comes from the XAML and its bindings.
    /// </summary>
    public EvdaniaHubProductView()
    {
        InitializeComponent();
    }
}

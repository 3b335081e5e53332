using System.Windows.Controls;

namespace evdania.Hub.UI.Views;

/// <summary>
///     Interaction logic for UpdatesView.xaml
/// </summary>
public partial class UpdatesView : UserControl
{
    /// <summary>
    /// This only loads the markup. The content and data context come from the XAML.
    /// </summary>
    public UpdatesView()
    {
        InitializeComponent();
    }
}

using System.Windows;

namespace evdania.Hub.UI.Views;

/// <summary>
/// Shows an update of a product with its changes (written from the main view model, which sets
/// its data context and closes it from the commands).
/// </summary>
public partial class ProductUpdateView : Window
{
    public ProductUpdateView()
    {
        InitializeComponent();
    }
}

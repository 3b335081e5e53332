using System.Windows;
using evdania.Hub.UI.ViewModels;

namespace evdania.Hub.UI.Views;

/// <summary>
/// Asks whether the new build of the hub is installed (written from the settings view model,
/// which shows it as a dialog and installs on true).
/// </summary>
public partial class SelfUpdateView : Window
{
    internal SelfUpdateView(SelfUpdateViewModel viewModel)
    {
        InitializeComponent();
        DataContext = viewModel;
    }

    private void Install_Click(object sender, RoutedEventArgs e) => DialogResult = true;
}

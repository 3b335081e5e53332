/*
 * Code-behind for a view whose content comes entirely from its XAML.
 */
using System.Windows.Controls;

namespace evdania.Hub.UI.Views;

public partial class ApplicationView : UserControl
{
    public ApplicationView()
    {
        InitializeComponent();
    }
}

using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.UserControls;

/// <summary>
/// Interaction logic for HaltungLageControl.xaml
/// </summary>
public partial class HaltungLageControl: UserControl
{
    /// <summary>
    /// Only loads the XAML.
    /// </summary>
    public HaltungLageControl()
    {
        InitializeComponent();
    }
}

/*
 * Code-behind whose constructor only loads the control's XAML content, adding no state or logic.
 */
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.UserControls;

/// <summary>
/// Interaction logic for HaltungTrockenwetterUserControl.xaml
/// </summary>
public partial class HaltungTrockenwetterUserControl
    : UserControl
{
    public HaltungTrockenwetterUserControl()
    {
        InitializeComponent();
    }
}

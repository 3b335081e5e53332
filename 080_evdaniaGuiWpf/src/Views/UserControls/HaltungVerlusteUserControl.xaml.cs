using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.UserControls;

/// <summary>
/// Interaction logic for HaltungVerlusteUserControl.xaml
/// </summary>
public partial class HaltungVerlusteUserControl: UserControl
{
    /// <summary>
    /// Code-behind only loads the XAML.
    /// </summary>
    public HaltungVerlusteUserControl()
    {
        InitializeComponent();
    }
}

using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Langzeit;

/// <summary>
/// Interaction logic for BemessungRegenrueckhaltView.xaml
/// </summary>
public partial class BemessungRegenrueckhaltView : UserControl
{
  /// <summary>
  /// InitializeComponent builds the controls declared in BemessungRegenrueckhaltView.xaml, so they
  /// exist only after it returns.
  /// </summary>
  public BemessungRegenrueckhaltView()
  {
    InitializeComponent();
  }
}

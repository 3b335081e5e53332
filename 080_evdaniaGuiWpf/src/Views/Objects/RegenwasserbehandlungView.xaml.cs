using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects
{
  /// <summary>
  /// Interaction logic for RegenwasserbehandlungView.xaml
  /// </summary>
  public partial class RegenwasserbehandlungView : UserControl
  {
    /// <summary>
    /// InitializeComponent builds the controls declared in RegenwasserbehandlungView.xaml, so they
    /// exist only after it returns.
    /// </summary>
    public RegenwasserbehandlungView()
    {
      InitializeComponent();
    }
  }
}

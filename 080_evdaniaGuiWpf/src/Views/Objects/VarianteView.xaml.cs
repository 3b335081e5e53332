using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects
{
  /// <summary>
  /// Interaction logic for VarianteView.xaml
  /// </summary>
  public partial class VarianteView : UserControl
  {
    /// <summary>
    /// InitializeComponent builds the controls declared in VarianteView.xaml, so they exist only
    /// after it returns.
    /// </summary>
    public VarianteView()
    {
      InitializeComponent();
    }
  }
}

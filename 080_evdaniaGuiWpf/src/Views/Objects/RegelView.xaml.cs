using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects
{
  /// <summary>
  /// Interaction logic for RegelView.xaml
  /// </summary>
  public partial class RegelView : UserControl
  {
    /// <summary>
    /// InitializeComponent builds the controls declared in RegelView.xaml, so they exist only after
    /// it returns.
    /// </summary>
    public RegelView()
    {
      InitializeComponent();
    }
  }
}

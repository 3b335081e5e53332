using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects
{
  /// <summary>
  /// Interaction logic for SchieberView.xaml
  /// </summary>
  public partial class SchieberView : UserControl
  {
    /// <summary>
    /// InitializeComponent builds the controls declared in SchieberView.xaml, so they exist only
    /// after it returns.
    /// </summary>
    public SchieberView()
    {
      InitializeComponent();
    }
  }
}

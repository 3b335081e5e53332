using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects
{
  /// <summary>
  /// Interaction logic for SchachtView.xaml
  /// </summary>
  public partial class SchachtView : UserControl
  {
    /// <summary>
    /// InitializeComponent builds the controls declared in SchachtView.xaml, so they exist only
    /// after it returns.
    /// </summary>
    public SchachtView()
    {
      InitializeComponent();
    }
  }
}

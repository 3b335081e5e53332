using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects
{
  /// <summary>
  /// Interaction logic for StrasseView.xaml
  /// </summary>
  public partial class StrasseView : UserControl
  {
    /// <summary>
    /// InitializeComponent builds the controls declared in StrasseView.xaml, so they exist only
    /// after it returns.
    /// </summary>
    public StrasseView()
    {
      InitializeComponent();
    }
  }
}

using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects
{
  /// <summary>
  /// Interaction logic for VerdunstungView.xaml
  /// </summary>
  public partial class VerdunstungView : UserControl
  {
    /// <summary>
    /// InitializeComponent builds the controls declared in VerdunstungView.xaml, so they exist only
    /// after it returns.
    /// </summary>
    public VerdunstungView()
    {
      InitializeComponent();
    }
  }
}

using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects
{
  /// <summary>
  /// Interaction logic for RegenreiheView.xaml
  /// </summary>
  public partial class RegenreiheView : UserControl
  {
    /// <summary>
    /// InitializeComponent builds the controls declared in RegenreiheView.xaml, so they exist only
    /// after it returns.
    /// </summary>
    public RegenreiheView()
    {
      InitializeComponent();
    }
  }
}

using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects
{
  /// <summary>
  /// Interaktionslogik für WehrView.xaml
  /// </summary>
  public partial class WehrView : UserControl
  {
    /// <summary>
    /// InitializeComponent builds the controls declared in WehrView.xaml, so they exist only after
    /// it returns.
    /// </summary>
    public WehrView()
    {
      InitializeComponent();
    }
  }
}

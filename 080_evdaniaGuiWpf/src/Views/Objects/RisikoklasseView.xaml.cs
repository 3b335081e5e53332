using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects
{
  /// <summary>
  /// Interaction logic for RisikoklasseView.xaml
  /// </summary>
  public partial class RisikoklasseView : UserControl
  {
    /// <summary>
    /// InitializeComponent builds the controls declared in RisikoklasseView.xaml, so they exist
    /// only after it returns.
    /// </summary>
    public RisikoklasseView()
    {
      InitializeComponent();
    }
  }
}

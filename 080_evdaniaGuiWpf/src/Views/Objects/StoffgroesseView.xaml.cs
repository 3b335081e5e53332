using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects
{
  /// <summary>
  /// Interaction logic for StoffgroesseView.xaml
  /// </summary>
  public partial class StoffgroesseView : UserControl
  {
    /// <summary>
    /// InitializeComponent builds the controls declared in StoffgroesseView.xaml, so they exist
    /// only after it returns.
    /// </summary>
    public StoffgroesseView()
    {
      InitializeComponent();
    }
  }
}

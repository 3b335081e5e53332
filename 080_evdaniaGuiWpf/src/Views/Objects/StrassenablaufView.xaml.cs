using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects
{
  /// <summary>
  /// Interaction logic for StrassenablaufView.xaml
  /// </summary>
  public partial class StrassenablaufView : UserControl
  {
    /// <summary>
    /// InitializeComponent builds the controls declared in StrassenablaufView.xaml, so they exist
    /// only after it returns.
    /// </summary>
    public StrassenablaufView()
    {
      InitializeComponent();
    }
  }
}

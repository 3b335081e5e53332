using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects
{
  /// <summary>
  /// Interaction logic for SammelgruppeView.xaml
  /// </summary>
  public partial class SammelgruppeView : UserControl
  {
    /// <summary>
    /// InitializeComponent builds the controls declared in SammelgruppeView.xaml, so they exist
    /// only after it returns.
    /// </summary>
    public SammelgruppeView()
    {
      InitializeComponent();
    }
  }
}

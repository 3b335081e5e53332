/*
 * Code-behind for a user control that only loads its XAML-defined layout when constructed.
 */
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects
{
  /// <summary>
  /// Interaktionslogik für RegenschreiberView.xaml
  /// </summary>
  public partial class RegenschreiberView : UserControl
  {
    public RegenschreiberView()
    {
      InitializeComponent();
    }
  }
}

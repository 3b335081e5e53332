/*
 * Code-behind that drops the 2D tab once a DataContext with IsFogPro false is assigned.
 */
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects
{
  /// <summary>
  /// Interaction logic for VersickerungselementView.xaml
  /// </summary>
  public partial class VersickerungselementView : UserControl
  {
    public VersickerungselementView()
    {
      InitializeComponent();
      // Hooked after InitializeComponent, so TabControl and Tab2D exist when the handler runs.
      DataContextChanged += OnDataContextChanged;
    }

    private void OnDataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
    {
      if (e.NewValue is not IProductDependentViewModelConfig config)
        return;

      // Removal is one-way; the Contains check skips it if already gone.
      if (!config.IsFogPro && TabControl.Items.Contains(Tab2D))
        TabControl.Items.Remove(Tab2D);
    }
  }
}

/*
 * Code-behind for a user control that drops its Tab2D tab when the newly assigned DataContext
 * reports that it is not FogPro.
 */
using System.Windows;
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaction logic for EinzelflaecheView.xaml
/// </summary>
public partial class EinzelflaecheView : UserControl
{
	/// <summary>
	/// EinzelflaecheView constructor
	/// </summary>
	public EinzelflaecheView()
	{
		InitializeComponent();
		DataContextChanged += OnDataContextChanged;
	}

	private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
	{
		if (e.NewValue is IProductDependentViewModelConfig productConfig && !productConfig.IsFogPro)
		{
			// The Contains check makes later DataContext changes harmless, and nothing here puts
			// the tab back once it is removed.
			if (TabControl.Items.Contains(Tab2D))
			{
				TabControl.Items.Remove(Tab2D);
			}
		}
	}
}

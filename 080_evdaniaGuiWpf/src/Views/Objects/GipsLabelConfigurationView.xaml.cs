/*
 * Code-behind for a user control whose lost-focus handler asks the bound
 * GipsLabelConfigurationViewModel to set its label content.
 */
using System.Windows;
using System.Windows.Controls;
using evdania.Gui.Wpf.ViewModels.Objects;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaction logic for GipsLabelConfigurationView.xaml
/// </summary>
public partial class GipsLabelConfigurationView : UserControl
{
	/// <summary>
	/// GipsLabelConfigurationView constructor
	/// </summary>
	public GipsLabelConfigurationView()
	{
		InitializeComponent();
	}

	private void GipsLabelConfigurationView_OnLostFocus(object sender, RoutedEventArgs e)
	{
		// Does nothing when the DataContext is null or of another type.
		if (DataContext is GipsLabelConfigurationViewModel vm)
		{
			vm.SetLabelContent();
		}
	}
}

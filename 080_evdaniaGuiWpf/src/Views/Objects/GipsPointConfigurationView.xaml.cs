/*
 * Code-behind for a WPF user control whose constructor only loads the control's XAML markup
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaktionslogik für GipsPointConfigurationView.xaml
/// </summary>
public partial class GipsPointConfigurationView
{
	public GipsPointConfigurationView()
	{
		InitializeComponent();
	}
}

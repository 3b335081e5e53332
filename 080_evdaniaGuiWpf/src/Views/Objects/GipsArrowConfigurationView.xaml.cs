using System.Windows;
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaction logic for GipsArrowConfigurationView.xaml
/// </summary>
public partial class GipsArrowConfigurationView : UserControl
{
	/// <summary>
	/// GipsArrowConfigurationView constructor
	/// </summary>
	public GipsArrowConfigurationView()
	{
		// Loads the markup; arrow settings are bound in XAML.
		InitializeComponent();
	}
}

using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaction logic for GipsLineConfigurationView.xaml
/// </summary>
public partial class GipsLineConfigurationView : UserControl
{
	/// <summary>
	/// GipsLineConfigurationView constructor
	/// </summary>
	public GipsLineConfigurationView()
	{
		// Loads the markup; line settings are bound in XAML.
		InitializeComponent();
	}
}

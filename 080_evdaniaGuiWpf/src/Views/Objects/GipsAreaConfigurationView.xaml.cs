using System.Windows;
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaction logic for GipsAreaConfigurationView.xaml
/// </summary>
public partial class GipsAreaConfigurationView : UserControl
{
	/// <summary>
	/// GipsAreaConfigurationView constructor
	/// </summary>
	public GipsAreaConfigurationView()
	{
		// Loads the markup; all styling inputs are bound in XAML.
		InitializeComponent();
	}
}

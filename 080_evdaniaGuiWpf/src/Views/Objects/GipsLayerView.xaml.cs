using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaction logic for GipsLayerView.xaml
/// </summary>
public partial class GipsLayerView : UserControl
{
	/// <summary>
	/// GipsLayerView constructor
	/// </summary>
	public GipsLayerView()
	{
		// Loads the markup; the view relies on bindings.
		InitializeComponent();
	}
}

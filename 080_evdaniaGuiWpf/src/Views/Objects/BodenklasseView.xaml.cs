using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaction logic for BodenklasseView.xaml
/// </summary>
public partial class BodenklasseView : UserControl
{
	/// <summary>
	/// BodenklasseView constructor
	/// </summary>
	public BodenklasseView()
	{
		// Loads the markup; this view has no code-behind logic beyond that.
		InitializeComponent();
	}
}

using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaction logic for GipsEinzugsflaecheView.xaml
/// </summary>
public partial class GipsEinzugsflaecheView : UserControl
{
	/// <summary>
	/// GipsEinzugsflaecheView constructor
	/// </summary>
	public GipsEinzugsflaecheView()
	{
		// Loads the markup; no code-behind logic follows.
		InitializeComponent();
	}
}

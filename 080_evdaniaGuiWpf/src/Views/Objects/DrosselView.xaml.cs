using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaction logic for DrosselView.xaml
/// </summary>
public partial class DrosselView : UserControl
{
	/// <summary>
	/// DrosselView constructor
	/// </summary>
	public DrosselView()
	{
		// Loads the markup; no further setup happens here.
		InitializeComponent();
	}
}

using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaction logic for FlurstueckView.xaml
/// </summary>
public partial class FlurstueckView : UserControl
{
	/// <summary>
	/// FlurstueckView constructor
	/// </summary>
	public FlurstueckView()
	{
		// Loads the markup; nothing else is set up here.
		InitializeComponent();
	}
}

using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaction logic for DetailgebietView.xaml
/// </summary>
public partial class DetailgebietView : UserControl
{
	/// <summary>
	/// DetailgebietView constructor
	/// </summary>
	public DetailgebietView()
	{
		// Loads the markup; this view adds nothing in code-behind.
		InitializeComponent();
	}
}

using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaction logic for GelaendeaenderungView.xaml
/// </summary>
public partial class GelaendeaenderungView : UserControl
{
	/// <summary>
	/// GelaendeaenderungView constructor
	/// </summary>
	public GelaendeaenderungView()
	{
		// Loads the markup; behaviour comes from bindings.
		InitializeComponent();
	}
}

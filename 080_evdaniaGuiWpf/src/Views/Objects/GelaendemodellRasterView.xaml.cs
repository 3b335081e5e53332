using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaction logic for GelaendemodellRasterView.xaml
/// </summary>
public partial class GelaendemodellRasterView : UserControl
{
	/// <summary>
	/// GelaendemodellRasterView constructor
	/// </summary>
	public GelaendemodellRasterView()
	{
		// Loads the markup; this view needs no further setup.
		InitializeComponent();
	}
}

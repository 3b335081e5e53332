using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaction logic for BruchkanteView.xaml
/// </summary>
public partial class BruchkanteView : UserControl
{
	/// <summary>
	/// BruchkanteView constructor
	/// </summary>
	public BruchkanteView()
	{
		// Loads the markup; all behaviour comes from bindings.
		InitializeComponent();
	}
}

using System.Windows;
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaction logic for AussengebietView.xaml
/// </summary>
public partial class AussengebietView : UserControl
{
	/// <summary>
	/// AussengebietView constructor
	/// </summary>
	public AussengebietView()
	{
		// InitializeComponent loads the markup and must run before any named element or binding in
		// this view is touched.
		InitializeComponent();
	}
}

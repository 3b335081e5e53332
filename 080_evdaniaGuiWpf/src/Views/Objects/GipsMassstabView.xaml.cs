using System.Windows;
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaction logic for GipsMassstabView.xaml
/// </summary>
public partial class GipsMassstabView : UserControl
{
	/// <summary>
	/// GipsMassstabView constructor
	/// </summary>
	public GipsMassstabView()
	{
		// Loads the markup; scale bar settings are bound in XAML.
		InitializeComponent();
	}
}

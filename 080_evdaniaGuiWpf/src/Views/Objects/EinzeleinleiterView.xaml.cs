using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaction logic for EinzeleinleiterView.xaml
/// </summary>
public partial class EinzeleinleiterView : UserControl
{
	/// <summary>
	/// EinzeleinleiterView constructor
	/// </summary>
	public EinzeleinleiterView()
	{
		// Loads the markup; the view relies entirely on bindings.
		InitializeComponent();
	}
}

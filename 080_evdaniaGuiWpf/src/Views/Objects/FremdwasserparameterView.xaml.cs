using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaction logic for FremdwasserparameterView.xaml
/// </summary>
public partial class FremdwasserparameterView : UserControl
{
	/// <summary>
	/// FremdwasserparameterView constructor
	/// </summary>
	public FremdwasserparameterView()
	{
		// Loads the markup; the view holds no code-behind logic.
		InitializeComponent();
	}
}

using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaktionslogik für Modellgrenze2DView.xaml
/// </summary>
public partial class Modellgrenze2DView
{
	public Modellgrenze2DView()
	{
		// Only loads the XAML; the view has no logic of its own.
		InitializeComponent();
	}
}

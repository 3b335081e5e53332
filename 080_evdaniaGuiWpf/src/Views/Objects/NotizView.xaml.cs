using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaktionslogik für NotizView.xaml
/// </summary>
public partial class NotizView
{
	public NotizView()
	{
		// Only loads the XAML; the view has no logic of its own.
		InitializeComponent();
	}
}

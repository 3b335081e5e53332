using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaktionslogik für HReglerView.xaml
/// </summary>
public partial class HReglerView
{
	public HReglerView()
	{
		// Only loads the XAML; the view has no logic of its own.
		InitializeComponent();
	}
}

using System.Windows;
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaktionslogik für RandbedingungView.xaml
/// </summary>
public partial class RandbedingungView
{
	public RandbedingungView()
	{
		// Only loads the XAML; the view has no logic of its own.
		InitializeComponent();
	}
}

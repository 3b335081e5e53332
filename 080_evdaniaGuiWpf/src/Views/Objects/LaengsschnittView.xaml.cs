/*
 * Code-behind for a WPF user control with no logic of its own beyond the constructor loading the
 * XAML.
 */
using System.Windows.Controls;
using System.Windows;
using evdania.Gui.Wpf.Controls;
using evdania.Gui.Wpf.ViewModels.Objects;


namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaktionslogik für LaengsschnittView.xaml
/// </summary>
public partial class LaengsschnittView
{
	public LaengsschnittView()
	{
		InitializeComponent();
	}

}

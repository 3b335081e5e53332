/*
 * Code-behind for a WPF user control; construction only loads the XAML-defined layout.
 */
using evdania.Gui.Wpf.ViewModels.Objects;
using Evdania.Extran.Data.DataObjects;
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaktionslogik für PauschalflaecheView.xaml
/// </summary>
public partial class PauschalflaecheView
{
	public PauschalflaecheView()
	{
		InitializeComponent();
	}
}

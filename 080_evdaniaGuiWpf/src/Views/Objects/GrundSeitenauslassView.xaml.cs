/*
 * Code-behind for a WPF user control; the constructor only loads the compiled XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using Evdania.Business.Framework;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaktionslogik für GrundSeitenauslassView.xaml
/// </summary>
public partial class GrundSeitenauslassView
{
	public GrundSeitenauslassView()
	{
		InitializeComponent();
	}
}

/*
 * WPF code-behind with no logic beyond loading the control's XAML markup on construction.
 */
using System.Windows.Controls;
using Evdania.Extran.Data.DataObjects;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaktionslogik für IsyLeitungView.xaml
/// </summary>
public partial class IsyLeitungView
{
	public IsyLeitungView()
	{
		InitializeComponent();
	}
}

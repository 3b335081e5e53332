/*
 * WPF user control code-behind; the constructor only loads the associated XAML markup.
 */
using System.Windows.Controls;
using Evdania.Extran.Data.DataObjects;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaktionslogik für IsyAnschlusspunktView.xaml
/// </summary>
public partial class IsyAnschlusspunktView
{
	public IsyAnschlusspunktView()
	{
		InitializeComponent();
	}
}

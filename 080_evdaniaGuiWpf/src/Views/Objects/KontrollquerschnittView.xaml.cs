/*
 * Code-behind for a WPF UserControl; the constructor only loads its XAML markup via
 * InitializeComponent.
 */
using Evdania.Extran.Data.DataObjects;
using System.Windows.Controls;


namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaktionslogik für KontrollquerschnittView.xaml
/// </summary>
public partial class KontrollquerschnittView : UserControl
{
	public KontrollquerschnittView()
	{
		InitializeComponent();
	}
}

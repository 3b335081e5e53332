/*
 * Code-behind whose only work is loading this WPF control's XAML in the constructor.
 */
using System.Windows.Controls;
using Evdania.Extran.Data.DataObjects;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaktionslogik für IsyBauwerkView.xaml
/// </summary>
public partial class IsyBauwerkView
{
	public IsyBauwerkView()
	{
		InitializeComponent();
	}
}

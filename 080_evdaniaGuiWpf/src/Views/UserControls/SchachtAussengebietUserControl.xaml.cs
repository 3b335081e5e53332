/*
 * Code-behind for a WPF user control; the constructor only loads the layout from its XAML.
 */
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.UserControls;

public partial class SchachtAussengebietUserControl : UserControl
{
	/// <summary>
	/// Logik für SchachtAussengebietUserControl.xaml
	/// </summary>
	public SchachtAussengebietUserControl()
	{
		InitializeComponent();
	}
}

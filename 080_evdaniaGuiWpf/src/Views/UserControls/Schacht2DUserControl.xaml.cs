/*
 * Code-behind for a WPF user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.UserControls
{
	public partial class Schacht2DUserControl : UserControl
	{
		public Schacht2DUserControl()
		{
			InitializeComponent();
		}
	}
}

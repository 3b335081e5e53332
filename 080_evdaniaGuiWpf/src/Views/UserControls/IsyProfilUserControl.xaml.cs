/*
 * Code-behind for a WPF user control whose constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.UserControls
{
	/// <summary>
	/// Interaktionslogik für IsyProfilUserControl.xaml
	/// </summary>
	public partial class IsyProfilUserControl : UserControl
	{
		public IsyProfilUserControl()
		{
			InitializeComponent();
		}
	}
}

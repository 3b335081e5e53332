/*
 * Code-behind for a WPF user control whose constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.UserControls
{
	/// <summary>
	/// Logik für IsyLeitungUserControl.xaml
	/// </summary>
	public partial class IsyLeitungUserControl : UserControl
	{
		public IsyLeitungUserControl()
		{
			InitializeComponent();
		}
	}
}

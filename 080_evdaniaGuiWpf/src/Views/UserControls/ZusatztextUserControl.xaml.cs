/*
 * Code-behind for a WPF user control whose constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.UserControls
{
	/// <summary>
	/// Interaktionslogik für ZusatztextUserControl.xaml
	/// </summary>
	public partial class ZusatztextUserControl : UserControl
	{
		public ZusatztextUserControl()
		{
			InitializeComponent();
		}
	}
}

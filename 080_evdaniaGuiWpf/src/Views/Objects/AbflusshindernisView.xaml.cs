/*
 * Code-behind for a WPF user control whose constructor only loads the layout declared in its XAML.
 */
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects
{
	/// <summary>
	/// Interaktionslogik für AbflusshindernisView.xaml
	/// </summary>
	public partial class AbflusshindernisView : UserControl
	{
		public AbflusshindernisView()
		{
			InitializeComponent();
		}
	}
}

/*
 * Code-behind for a WPF user control whose constructor only loads the layout declared in its XAML.
 */
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects
{
	/// <summary>
	/// Interaktionslogik für AbflussparameterView.xaml
	/// </summary>
	public partial class AbflussparameterView : UserControl
	{
		public AbflussparameterView()
		{
			InitializeComponent();
		}
	}
}

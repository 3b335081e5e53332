/*
 * Code-behind for a WPF user control; the constructor does nothing beyond loading the layout from
 * its XAML.
 */
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.UserControls
{
	/// <summary>
	/// Interaktionslogik für KanteEreignisbilanzierungUserControl.xaml
	/// </summary>
	public partial class KanteEreignisbilanzierungUserControl : UserControl
	{
		public KanteEreignisbilanzierungUserControl()
		{
			InitializeComponent();
		}
	}
}

/*
 * Code-behind for a WPF user control; the constructor only loads the layout from its XAML.
 */
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.UserControls
{
	/// <summary>
	/// Interaktionslogik für SchachtHydraulischerZustand.xaml
	/// </summary>
	public partial class SchachtHydraulischerZustand : UserControl
	{
		public SchachtHydraulischerZustand()
		{
			InitializeComponent();
		}
	}
}

/*
 * Code-behind for a WPF user control whose constructor just loads its XAML markup.
 */
using System.Windows.Controls;
using Evdania.Extran.Data.DataObjects;

namespace evdania.Gui.Wpf.Views.Objects
{
	/// <summary>
	/// Interaktionslogik für HaltungView.xaml
	/// </summary>
	public partial class HaltungView
	{
		public HaltungView()
		{
			InitializeComponent();
		}
	}
}

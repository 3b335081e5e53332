using System.Windows;
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects
{
	/// <summary>
	/// Interaktionslogik für PumpeView.xaml
	/// </summary>
	public partial class PumpeView
	{
        public PumpeView()
		{
			// Only loads the XAML; the view has no logic of its own.
			InitializeComponent();
		}
    }
}

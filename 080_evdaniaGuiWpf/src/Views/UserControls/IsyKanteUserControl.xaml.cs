using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.UserControls
{
	/// <summary>
	/// Interaction logic for IsyKanteUserControl.xaml
	/// </summary>
	public partial class IsyKanteUserControl : UserControl
	{
		public IsyKanteUserControl()
		{
			// InitializeComponent loads the XAML; named elements stay null until it runs.
			InitializeComponent();
		}
	}
}

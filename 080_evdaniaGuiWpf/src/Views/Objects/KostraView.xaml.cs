using Evdania.Extran.Data.DataObjects;
using System.Windows.Controls;


namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaktionslogik für KostraView.xaml
/// </summary>
public partial class KostraView
{
	public KostraView()
	{
		// Only loads the XAML; the view has no logic of its own.
		InitializeComponent();
	}
}

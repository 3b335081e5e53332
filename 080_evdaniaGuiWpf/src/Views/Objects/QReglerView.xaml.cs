using System.Windows.Controls;
using Evdania.Extran.Data.DataObjects;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaktionslogik für QReglerView.xaml
/// </summary>
public partial class QReglerView
{
	public QReglerView()
	{
		// Only loads the XAML; the view has no logic of its own.
		InitializeComponent();
	}
}

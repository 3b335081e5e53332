using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaktionslogik für MetaGruppe.xaml
/// </summary>
public partial class MetaGruppe
{
	public MetaGruppe()
	{
		// Only loads the XAML; the view has no logic of its own.
		InitializeComponent();
	}
}

/*
 * WPF code-behind that loads its XAML and, on a data grid double-click, calls ShowDialog on the
 * selected row's ElementRef.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Evdania.Extran.Data.DataObjects;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaktionslogik für GruppeView.xaml
/// </summary>
public partial class GruppeView
{
	public GruppeView()
	{
		InitializeComponent();
	}

	private void Control_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
	{
		// Other senders, an empty selection or rows of another type do nothing.
		if (sender is DataGrid { SelectedItem: GruppenzuordnungDO gruppe })
		{ 
            gruppe.ElementRef.ShowDialog();
        }
	}
}

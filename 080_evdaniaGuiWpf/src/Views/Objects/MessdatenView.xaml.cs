/*
 * WPF code-behind linking the view to a MessdatenViewModel: each time the DataContext becomes one,
 * it receives the chart and grid controls, and a button's MouseEnter asks it to refresh its
 * clipboard status.
 */
using evdania.Gui.Wpf.ViewModels.Objects;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Syncfusion.UI.Xaml.Charts;
using Syncfusion.UI.Xaml.Grid;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaktionslogik für MessdatenView.xaml
/// </summary>
public partial class MessdatenView
{
	public MessdatenView()
	{
		InitializeComponent();
	}

    private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // A null DataContext or one of another type hands over no controls.
        if (DataContext is MessdatenViewModel viewModel)
        {
            viewModel.Chart = sfChart;
            viewModel.Grid = sfDataGrid;
        }
    }

    private void Button_MouseEnter(object sender, MouseEventArgs e)
    {
        if (DataContext is MessdatenViewModel viewModel)
        {
            viewModel.UpdateClipboardStatus();
        }
    }
}

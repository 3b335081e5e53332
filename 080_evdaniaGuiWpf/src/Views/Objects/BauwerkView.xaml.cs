/*
 * Code-behind for a user control that passes the brush chosen in a Syncfusion color palette on to
 * the bound BauwerkViewModel.
 */
using System.Windows.Controls;
using evdania.Gui.Wpf.ViewModels.Objects;
using Syncfusion.Windows.Tools.Controls;

namespace evdania.Gui.Wpf.Views.Objects;

/// <summary>
/// Interaction logic for BauwerkView.xaml
/// </summary>
public partial class BauwerkView : UserControl
{
	public BauwerkView()
	{
		InitializeComponent();
	}

	private void ColorPickerPalette_OnSelectedBrushChanged(object sender, SelectedBrushChangedEventArgs e)
	{
		// Does nothing when the DataContext is null or of another type.
		if (DataContext is BauwerkViewModel vm)
		{
			vm.SelectedBrush = e.NewBrush;
		}
	}
}

/*
 * Code-behind for a tabbed WPF view that drops the Tab2D tab whenever its data context becomes a
 * product configuration with IsFogPro set to false.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using evdania.Gui.Wpf.ViewModels.Objects;

namespace evdania.Gui.Wpf.Views.Objects;

[SuppressMessage("Style", "IDE0060:Nicht verwendete Parameter entfernen")]

public partial class AuslassView : UserControl
{
	public AuslassView()
	{
		InitializeComponent();
		this.DataContextChanged += this.OnDataContextChanged;
	}

	private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
	{
		// Removal is one-way: a later data context with IsFogPro true does not put the tab back.
		if(e.NewValue is IProductDependentViewModelConfig conf && conf.IsFogPro == false)
		{
			//only remove if available
			if(TabControl.Items.Contains(Tab2D))
			{
				TabControl.Items.Remove(Tab2D);
			}
		}
	}
}

/*
 * WPF window bound to the animation view model; the view model can close it through CloseAction,
 * and whenever it closes, the Closed handler detaches that action, runs StopCommand and disposes
 * the view model.
 */
using System;
using System.Windows;
using Evdania.HE_Editor.Core.RegenrasterAnimation.ViewModels;

namespace Evdania.HE_Editor.Core.RegenrasterAnimation.Views;

/// <summary>
/// Interaktionslogik für RainRasterAnimationControlWindow.xaml
/// </summary>
internal partial class RainRasterAnimationControlWindow : Window
{
    public RainRasterAnimationControlWindow(RainRasterAnimationControlViewModel viewModel)
    {
        // Set before InitializeComponent so bindings resolve against the view model from the
        // start.
        DataContext = viewModel;
        InitializeComponent();
        viewModel.CloseAction = Close;

        Closed += RainRasterAnimationControlWindow_Closed;
    }

    private void RainRasterAnimationControlWindow_Closed(object sender, EventArgs e)
    {
        var vm = DataContext as RainRasterAnimationControlViewModel;
        if (vm != null)
        {
            // Cleared first so the view model cannot call Close on a window that is already
            // closed.
            vm.CloseAction = null;
            vm.StopCommand.Execute(null);
            vm.Dispose();
        }
    }
}

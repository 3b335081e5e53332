/*
 * Code-behind for the start window, which the app shows when it has not been given a model path
 * and parameter set. The window can be dragged, minimized and closed. If its DataContext is a
 * SimulationViewmodel, the view model can close the window by raising OnRequestClose.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using BelsaRix.ViewModels;

namespace BelsaRix.Views
{
    /// <summary>
    /// Interaction logic for wndsimulationstart.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void MainWindow_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButton.Left)
            {
                return;
            }

            this.DragMove();
        }

        private void CloseCommandHandler(object sender, ExecutedRoutedEventArgs e)
        {
            this.Close();
        }

        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void MainWindow_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var dataContext = (DataContext as SimulationViewmodel);
            if (dataContext != null)
            {
                // Lets the view model close this window without referencing it directly.
                dataContext.OnRequestClose += MainWindow_OnRequestClose;
            }
        }

        private void MainWindow_OnRequestClose(object? sender, EventArgs e)
        {
            this.Close();
        }
    }
}

/*
 * Code-behind for the simulation status window, a window that can be dragged, minimized and closed
 * from its own controls, and that copies balance results to the clipboard. When its DataContext
 * becomes a SimulationViewmodel, it subscribes to that view model's reactivation event. When the
 * event fires, the window is restored from minimized to normal. Raising the event on a background
 * thread is handled by marshalling the restore onto the window's dispatcher.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

using BelsaRix.ViewModels;

namespace BelsaRix.Views
{
    /// <summary>
    /// Interaction logic for wndsimulation.xaml
    /// </summary>
    public partial class WndSimulationStatus : Window
    {
        public WndSimulationStatus()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only a left-button press starts a drag, since DragMove requires the left mouse button to
        /// be down.
        /// </summary>
        private void WndSimulationStatus_OnMouseDown(object sender, MouseButtonEventArgs e)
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

        private void WndSimulationStatus_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Any other DataContext type, or null, is ignored and subscribes nothing.
            var dataContext = (DataContext as SimulationViewmodel);
            if (dataContext != null)
            {
                dataContext.OnReactivateAfterSimulation += WndSimulationStatus_OnReactivateAfterSimulation;
            }
        }

        private void WndSimulationStatus_OnReactivateAfterSimulation(object sender, System.EventArgs e)
        {
            SetWindowStateNormal();
        }

        private void SetWindowStateNormal()
        {
            // The reactivation event may arrive off the UI thread, so the method re-posts itself
            // to the dispatcher at Send priority and returns; the second call, on the UI thread,
            // sets the state.
            if (!CheckAccess())
            {
                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new Action(SetWindowStateNormal));
                return;
            }

            WindowState = WindowState.Normal;
        }

        private void ButtonBase1_OnClick(object sender, RoutedEventArgs e)
        {
            string clipboardText;
            // Copies only the selected rows when there is a selection, otherwise every row in the
            // grid.
            if (GridBalanceResults.SelectedItems.Count > 0)
            {
                clipboardText = CreateBilanzClipboardText(this.GridBalanceResults.SelectedItems);
            }
            else
            {
                clipboardText = CreateBilanzClipboardText(this.GridBalanceResults.Items);
            }

            Clipboard.SetText(clipboardText);
        }

        private string CreateBilanzClipboardText(System.Collections.IList list)
        {
            var text = new System.Text.StringBuilder();
            foreach (var i in list)
            {
                // Every item must implement ISimulationBalanceEntry or the cast throws; each
                // becomes one tab-separated line of name, value and unit, the value formatted with
                // three decimals in the current culture (for example 1234.5 gives "1,234.500"
                // under en-US).
                var entry = (Evdania.Extran.Data.ExtranIO.ISimulationBalanceEntry)i;
                text.AppendLine($"{entry.DisplayName}\t{entry.Value:N3}\t{entry.Unit}");
            }

            return text.ToString();
        }
    }
}

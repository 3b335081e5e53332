/*
 * Code-behind for the validation result window, a window that can be dragged, minimized and
 * closed. A copy command puts the selected validation results on the clipboard as tab-separated
 * text, one row per result.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Evdania.Business.Framework;

namespace BelsaRix.Views
{
    /// <summary>
    /// Interaction logic for WndValidationResult.xaml
    /// </summary>
    public partial class WndValidationResult : Window
    {
        public WndValidationResult()
        {
            InitializeComponent();
        }

        private void WndValidationResult_OnMouseDown(object sender, MouseButtonEventArgs e)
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

        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The copy command is always enabled, even when no rows are selected.
            e.CanExecute = true;
        }

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var builder = new StringBuilder();
            // Each selected item is cast to ValidateResult. Its type, category, object type,
            // object name, property and message are joined by tabs so the text can be pasted into
            // a spreadsheet.
            foreach (ValidateResult item in this.gridValidationResults.SelectedItems)
            {
                builder.AppendLine($"{item.Typ}\t{item.Category}\t{item.Objekttyp}\t{item.Objektname}\t{item.Property}\t{item.Message}");
            }

            Clipboard.SetText(builder.ToString());
        }

        private void gridValidationResults_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
    }
}

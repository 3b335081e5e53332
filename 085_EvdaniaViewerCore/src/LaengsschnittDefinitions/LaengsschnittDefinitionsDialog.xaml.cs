/*
 * Window that creates the definitions view model from the database and network view, uses it as
 * DataContext, and closes itself when the view model raises CloseRequested. When the window is
 * closing with unsaved changes, the user chooses: Cancel keeps it open, Yes saves everything and
 * keeps it open if saving fails, and No discards the changes. OnClosed unhooks and disposes the
 * view model, which releases the editor and the item subscriptions.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.Viewer.Core.Properties;

namespace Evdania.Viewer.Core.LaengsschnittDefinitions
{
    internal partial class LaengsschnittDefinitionsDialog : Window
    {
        /// <summary>
        /// Set once closing has been allowed, so a later closing pass skips the prompt.
        /// </summary>
        private bool _allowClose;

        internal LaengsschnittDefinitionsDialog(DirectDatabase database, IEvdaniaLaengsschnittNetzansicht networkView)
        {
            InitializeComponent();
            ViewModel = new LaengsschnittDefinitionsViewModel(database, networkView);
            ViewModel.CloseRequested += ViewModelOnCloseRequested;
            DataContext = ViewModel;
        }

        internal LaengsschnittDefinitionsViewModel ViewModel { get; private set; }

        protected override void OnClosing(CancelEventArgs e)
        {
            // The prompt appears only when some item is dirty or was never stored.
            if (!_allowClose && ViewModel.HasUnsavedChanges)
            {
                var result = MessageBox.Show(
                    Evdania.Viewer.Core.Properties.Resources.ResourceManager.GetString("LaengsschnittUngespeicherteAenderungen"),
                    evdania.Gui.Wpf.Properties.Resources.Laengsschnitt,
                    MessageBoxButton.YesNoCancel,
                    MessageBoxImage.Question);
                if (result == MessageBoxResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }

                // SaveAll shows its own error and selects the failing item, so the window only has
                // to stay open here.
                if (result == MessageBoxResult.Yes && !ViewModel.SaveAll())
                {
                    e.Cancel = true;
                    return;
                }
            }

            _allowClose = true;
            base.OnClosing(e);
        }

        /// <summary>
        /// The view model is disposed only after the window has really closed, never while a close
        /// can still be cancelled.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            ViewModel.CloseRequested -= ViewModelOnCloseRequested;
            ViewModel.Dispose();
            base.OnClosed(e);
        }

        private void ViewModelOnCloseRequested(object sender, EventArgs e)
        {
            Close();
        }
    }
}

/*
 * An ICommand that is always enabled and, when executed, shows help through GipsManager.Manager
 * inside a ResourceSwitcher.Use call.
 */
using System;
using System.Windows.Input;

namespace Evdania.Gips
{
    /// <summary>
    /// Handles execution of help menu item
    /// </summary>
    public class HelpMenuItemCommandHandler : ICommand
    {
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Never raised here, because CanExecute always returns true and its result never changes.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            ResourceSwitcher.Use(() =>
            {
                GipsManager.Manager.ShowHelp();
            });
        }
    }
}

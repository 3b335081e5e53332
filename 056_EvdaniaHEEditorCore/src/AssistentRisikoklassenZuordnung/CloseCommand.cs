/*
 * Closes the wizard window it was given; it is always executable and does nothing while Window is
 * unset.
 */
using Evdania.HE_Editor.Core.AssistentRisikoklassenZuordnung.Views;
using System;
using System.Windows.Input;

namespace Evdania.HE_Editor.Core.AssistentRisikoklassenZuordnung
{
    public class CloseCommand : ICommand
    {
        internal WndAssistentRisikoklassenZuordnung Window { get; set; }
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            Window?.Close();
        }
    }
}

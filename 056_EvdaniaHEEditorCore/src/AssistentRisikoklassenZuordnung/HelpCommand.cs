/*
 * Serves as the wizard's help action: it is always executable and opens the help topic for
 * risk-class assignment.
 */
using Evdania.Gui.Controls;
using System;
using System.Windows.Input;

namespace Evdania.HE_Editor.Core.AssistentRisikoklassenZuordnung
{
    public class HelpCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.AssistentRisikoklassenZuordnung);
        }
    }
}

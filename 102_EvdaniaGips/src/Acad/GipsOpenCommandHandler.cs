/*
 * Handles a WPF command by running the GIPS_OPEN command line in the active AutoCAD drawing, first
 * creating a new drawing from the acad.dwt template when none is open.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using System;
using System.Windows.Input;
namespace Evdania.Gips.Acad
{
    public class GipsOpenCommandHandler : ICommand
    {
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            if (Application.DocumentManager.MdiActiveDocument != null)
            {
                // The trailing space acts as Enter, so AutoCAD submits the command rather than
                // leaving it typed at the prompt.
                Application.DocumentManager.MdiActiveDocument.SendStringToExecute("GIPS_OPEN ", true, false, false);
            }
            else
            {
                // With no drawing open, nothing can receive the command, so a new drawing is
                // created from the template before sending it.
                Autodesk.AutoCAD.ApplicationServices.DocumentCollectionExtension.Add(Application.DocumentManager, "acad.dwt");
                Application.DocumentManager.MdiActiveDocument.SendStringToExecute("GIPS_OPEN ", true, false, false);
            }
        }
    }
}

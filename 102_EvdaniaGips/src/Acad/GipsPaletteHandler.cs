/*
 * Three WPF command objects that each forward a UI action to AutoCAD by queuing a command string
 * on the active document's command line. Each reports itself as always executable, and each does
 * nothing when no document is active.
 */
using System;
using System.Windows.Input;
using Autodesk.AutoCAD.ApplicationServices.Core;

namespace Evdania.Gips.Acad
{
    public class GipsPaletteCommandHandler:ICommand
    {
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Never raised, because CanExecute always returns true.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            // The trailing space in the command string acts as Enter to submit it. The flags
            // activate the document, and they neither wrap up an inactive document nor echo the
            // command.
            if (Application.DocumentManager.MdiActiveDocument != null)
                Application.DocumentManager.MdiActiveDocument.SendStringToExecute("GIPS_PALETTE ", true, false, false);
        }
    }

    public class GipsMessageDialogCommandHandler : ICommand
    {
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            if (Application.DocumentManager.MdiActiveDocument != null)
                Application.DocumentManager.MdiActiveDocument.SendStringToExecute("evdania_ExtrasMeldungen ", true, false, false);
        }
    }

    public class GipsDeleteWorkspaceItemCommandHandler : ICommand
    {
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            if (Application.DocumentManager.MdiActiveDocument != null)
                Application.DocumentManager.MdiActiveDocument.SendStringToExecute("GIPS_DELETEWORKSPACE ", true, false, false);
        }
    }
}

/*
 * Keeps at most one modeless longitudinal-section definitions dialog per database. A second Show
 * call brings the existing window forward instead of opening another one.
 */
using System.Windows;
using System.Windows.Forms.Integration;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.Viewer.Core.LaengsschnittDefinitions;

namespace Evdania.Viewer.Core;

public static class LaengsschnittDefinitionsDialogLauncher
{
    /// <summary>
    /// Registry of the open dialogs. An entry is removed when its dialog closes, so the next Show
    /// call creates a fresh window.
    /// </summary>
    private static readonly Dictionary<DirectDatabase, LaengsschnittDefinitionsDialog> OpenDialogs =
        new();

    public static bool IsSupported(DirectDatabase database)
    {
        return GipsLaengsschnittRepository.IsSupported(database);
    }

    public static void Show(DirectDatabase database, IEvdaniaLaengsschnittNetzansicht networkView)
    {
        // The database support check runs before the networkView null check, so an unsupported
        // database reports that error first.
        if (!IsSupported(database))
        {
            throw new InvalidOperationException(
                "Die Datenbank enthält keine GIPS-Längsschnittdefinitionen.");
        }

        if (networkView is null)
        {
            throw new ArgumentNullException(nameof(networkView));
        }

        if (OpenDialogs.TryGetValue(database, out var existingDialog))
        {
            // Activate alone does not restore a minimized window, so its state is set back to
            // Normal first.
            if (existingDialog.WindowState == WindowState.Minimized)
            {
                existingDialog.WindowState = WindowState.Normal;
            }

            existingDialog.Activate();
            return;
        }

        var dialog = new LaengsschnittDefinitionsDialog(database, networkView);
        dialog.Closed += (_, _) => OpenDialogs.Remove(database);
        OpenDialogs.Add(database, dialog);
        // Needed so that a WPF window shown modelessly from a Windows Forms host receives keyboard
        // input correctly.
        ElementHost.EnableModelessKeyboardInterop(dialog);
        dialog.Show();
    }
}

/*
 * Splits multipart area geometries in the project data, but only after the user agrees to it. The
 * static MultiPolygonUsage.Split flag is shared, so it is switched on only while the check and the
 * split run.
 */
using System.Windows;
using Evdania.Gips.Factories;
using Evdania.Gips.Properties;

namespace Evdania.Gips;

internal class CmdMultipartTeilen
{
    private readonly GipsProject projekt;
    private readonly MultiPolygonUsage multiPolygonUsage;

    internal CmdMultipartTeilen(GipsProject projekt)
    {
        this.projekt = projekt;
        multiPolygonUsage = new MultiPolygonUsage(projekt.Netz);
    }

    /// <summary>
    ///     Splittet Multiparts im Geometrie-Layer auf
    /// </summary>
    public void Execute()
    {
        try 
        {
            MultiPolygonUsage.Split = true;

            // The check runs before the prompt, so the user is asked only when a split is actually
            // needed.
            if (MultiPolygonUsage.FlaechenGeometrienSplitNecessary(projekt.Daten, true) == false)
            {
                return;
            }

            if (MessageBox.Show(Resources.MultipartTeilenFrage, "GIPS", MessageBoxButton.YesNo, MessageBoxImage.Question) ==
                MessageBoxResult.Yes)
            {
                multiPolygonUsage.CheckFlaechenGeometrieAndSplit();
            }
        }
        finally
        {
            // Resetting the flag in finally means it is not left switched on for other callers if
            // the check or the split throws.
            MultiPolygonUsage.Split = false;
        }
    }
}

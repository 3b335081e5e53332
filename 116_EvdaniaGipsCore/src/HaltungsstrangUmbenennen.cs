/*
 * Implements IHaltungsstrangsUmbenennen by passing the system, manhole selection and network
 * updater to Starter, which returns the renaming form without showing it.
 */
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Core.Interface;

// ReSharper disable once CheckNamespace
namespace Evdania.Gips.Core;

public class HaltungsstrangUmbenennen : IHaltungsstrangsUmbenennen
{
    public object GetFormHaltungsstrangUmbenennen(ExtranSystem system, ISelectionKnoten selection,
        INetzUpdate netzUpdate)
    {
        return Starter.HaltungsstrangUmbenennen(system, selection, netzUpdate);
    }
}

/*
 * Returns a form, typed as object, built from an ExtranSystem, ISelectionKnoten and INetzUpdate.
 */
using Evdania.Gips.Core.Interface;

public interface IHaltungsstrangsUmbenennen
{
    object GetFormHaltungsstrangUmbenennen(Evdania.Extran.Data.DataObjects.ExtranSystem system, ISelectionKnoten selection, INetzUpdate netzUpdate);
}

/*
 * Returns a form, typed as object, built from an ISelectionHaltung and INetzUpdate.
 */
using Evdania.Gips.Core.Interface;

public interface IObjekteUebertragen
{
    object GetFormObjekteUebertragen(ISelectionHaltung selection, INetzUpdate netzUpdate);
}

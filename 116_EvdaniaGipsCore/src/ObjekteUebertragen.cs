/*
 * Implements IObjekteUebertragen by passing a pipe selection and updater to Starter, which returns
 * the unshown transfer form.
 */
using Evdania.Gips.Core.Interface;

namespace Evdania.Gips.Core;

public class ObjekteUebertragen : IObjekteUebertragen
{
    public object GetFormObjekteUebertragen(ISelectionHaltung selection, INetzUpdate netzUpdate)
    {
        return Starter.ObjekteUebertragen(selection, netzUpdate);
    }
}

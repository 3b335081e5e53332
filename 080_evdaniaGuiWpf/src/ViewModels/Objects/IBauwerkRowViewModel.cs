/*
 * Row view model that exposes the object shown in its row.
 */
using Evdania.Extran.Data.DataObjects;

namespace evdania.Gui.Wpf.ViewModels.Objects;

internal interface IBauwerkRowViewModel
{
    EvdaniaObjektDO Objekt { get; }
}

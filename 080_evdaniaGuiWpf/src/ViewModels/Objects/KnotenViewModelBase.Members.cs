using Evdania.Extran.Data.DataObjects;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    // Members of the node editors that the (missing) view-model generator wrote and the
    // hand-written part uses.
    abstract partial class KnotenViewModelBase<T>
    {
        /// <summary>The total area of the outside catchments assigned to the node (0 for a node without them).</summary>
        public double Gesamtflaeche => (EvdaniaObjekt as KnotenMitAussengebietDO)?.Gesamtflaeche ?? 0.0;
    }
}

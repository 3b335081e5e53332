using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net {
    /// <summary>
    /// Provides an interface which allows the user to influence the
    /// behavior of the Import/Export process while importing LkuSW features.
    /// </summary>
    public interface IImportLZHBUserInteraction {
        /// <summary>
        /// Allows the user to prevent the changing of a LzK_bebauungsklasse attribute from the old to the new value.
        /// </summary>
        /// <returns>false -> no change; true -> change</returns>
        bool CheckDoChangeBebauungsklasse(EvdaniaObjektDO entity, EBebauungsklasse bebauungsklasse_old, EBebauungsklasse bebauungsklasse_new);
    }
}

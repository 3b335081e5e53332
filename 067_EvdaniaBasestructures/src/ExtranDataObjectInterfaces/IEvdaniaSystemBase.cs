using System.Collections.Generic;

namespace Evdania.Basestructures.ExtranDataObjectInterfaces
{
    /// <summary>
    /// Was der Messdatenimport von einem Modellsystem braucht: Objekte eines Typs, eine neue Id, ein neues Objekt
    /// aufnehmen. EvdaniaSystem (Business.Framework) implementiert es.
    /// </summary>
    public interface IEvdaniaSystemBase
    {
        int GetNextId();

        List<T> GetList<T>();

        void TryAddNew(object entity);
    }
}

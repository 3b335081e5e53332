using System.Collections.Generic;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Sammlung von Geschäftsobjekten, in der ein Objekt mehrfach stehen darf (EntityList).
    /// </summary>
    public interface IEntityList<T> : ICollection<T>
    {
        /// <summary>Führt die Aktion für jedes Objekt der Liste aus.</summary>
        void ForEach(System.Action<T> action);
    }
}

using System.Collections.Generic;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Sammlung von Geschäftsobjekten, in der ein Objekt mehrfach stehen darf (EntityList).
    /// </summary>
    public interface IEntityList<T> : ICollection<T>, System.Collections.Specialized.INotifyCollectionChanged
    {
        /// <summary>Führt die Aktion für jedes Objekt der Liste aus.</summary>
        void ForEach(System.Action<T> action);
        /// <summary>Das erste Objekt, das die Bedingung erfüllt, sonst der Standardwert.</summary>
        T Find(System.Predicate<T> match);
        /// <summary>Alle Objekte, die die Bedingung erfüllen.</summary>
        List<T> FindAll(System.Predicate<T> match);
        /// <summary>Alle Objekte eines Typs.</summary>
        List<U> FindAllOfType<U>() where U : T;
        /// <summary>Alle Objekte eines Typs, die die Bedingung erfüllen.</summary>
        List<U> FindAllOfType<U>(System.Predicate<U> match) where U : T;
        /// <summary>Die Zahl der Objekte, die die Bedingung erfüllen.</summary>
        int GetCount(System.Predicate<T> match);
        /// <summary>true, wenn ein Objekt die Bedingung erfüllt.</summary>
        bool Any(System.Predicate<T> match);
    }
}

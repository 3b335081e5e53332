using System.Collections.Generic;

namespace Evdania.Gips.Core
{
    /// <summary>
    /// Geordnete Folge von Schächten und Haltungen.
    /// </summary>
    public interface IStrang
    {
        /// <summary>
        /// Prüft, ob benachbarte Einträge miteinander verbunden sind.
        /// </summary>
        bool Pruefen();

        /// <summary>
        /// Setzt die neuen Namen und gibt true zurück, wenn es geklappt hat.
        /// </summary>
        bool Umbenennen();

        void AddRange(IEnumerable<IStrangObjekt> liste);
    }
}

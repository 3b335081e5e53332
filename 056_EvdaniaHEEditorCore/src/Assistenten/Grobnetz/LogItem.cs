/*
 * One row of the log: a name, three presence flags and three replacement names. Merge folds a row
 * with the same name from another file into this one. Where a row loses its data and carries a
 * merge name, it queues a rename in LogfileMerger.ListeNachMerge.
 */
using System.Collections.Generic;

namespace Evdania.HE_Editor.Core.Assistenten.Grobnetz
{
    /// <summary>
    /// Logitem für die AnomalienCSV
    /// </summary>
    public class LogItem
    {
        public string Name;

        /// <summary>
        /// The defaults mean "everything present, nothing renamed", so a row parsed from no other
        /// file starts neutral.
        /// </summary>
        public bool SchachtObenVorhanden = true;
        public bool SchachtUntenVorhanden = true;
        public bool Daten = true;
        public string SchachtObenNeu = string.Empty;
        public string SchachtUntenNeu = string.Empty;
        public string MergeName = string.Empty;

        /// <summary>
        /// Erlesenes LogItem mergen
        /// </summary>
        /// <param name="li">Zu mergendes Logitem</param>
        public void Merge(LogItem li)
        {
            // The flags combine like AND: once false, a flag stays false. Example: true merged
            // with false gives false, and a later true leaves it false.
            if (this.SchachtObenVorhanden)
                this.SchachtObenVorhanden = li.SchachtObenVorhanden;
            if (this.SchachtUntenVorhanden)
                this.SchachtUntenVorhanden = li.SchachtUntenVorhanden;
            if (this.Daten)
            {
                this.Daten = li.Daten;
                // A rename pair (this.Name, li.MergeName) is queued only while Daten was still
                // true, so each row queues it at most once. LogfileMerger.Merge clears the list
                // first and applies the pairs afterwards.
                if (!li.Daten && !string.IsNullOrEmpty(li.MergeName))
                {
                    // die Haltungen mit diesem Namen müssen geaendert werden
                    LogfileMerger.ListeNachMerge.Add(new KeyValuePair<string, string>(this.Name, li.MergeName));
                }
            }
            // Non-empty names from the later file overwrite earlier ones; empty names keep the
            // current value.
            if (!string.IsNullOrEmpty(li.SchachtObenNeu)) { this.SchachtObenNeu = li.SchachtObenNeu; }
            if (!string.IsNullOrEmpty(li.SchachtUntenNeu)) { this.SchachtUntenNeu = li.SchachtUntenNeu; }
            if (!string.IsNullOrEmpty(li.MergeName)) { this.MergeName = li.MergeName; }
        }
    }
}

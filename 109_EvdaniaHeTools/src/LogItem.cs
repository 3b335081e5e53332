/*
 * One row of a log file, with a name, three flags and three replacement strings. Merge folds
 * another row with the same Name into this one.
 */
using System.Collections.Generic;

namespace Evdania.HeTools
{
    public class LogItem
    {
        public string Name;
        public bool SchachtObenVorhanden = true;
        public bool SchachtUntenVorhanden = true;
        public bool Daten = true;

        public string SchachtObenNeu = string.Empty;
        public string SchachtUntenNeu = string.Empty;

        public string MergeName = string.Empty;

        public void Merge(LogItem li)
        {
            // Each flag becomes the logical AND of both rows. True merged with false gives false,
            // and false merged with true stays false.
            if (SchachtObenVorhanden)
                SchachtObenVorhanden = li.SchachtObenVorhanden;

            if (SchachtUntenVorhanden)
                SchachtUntenVorhanden = li.SchachtUntenVorhanden;

            if (Daten)
            {
                Daten = li.Daten;
                // The pair (this Name, other MergeName) is queued for the rename pass in
                // LogfileMerger.Merge only when this row's Daten was still true.
                if ((!li.Daten) && (!string.IsNullOrEmpty(li.MergeName)))
                    LogfileMerger.ListeNachMerge.Add(new KeyValuePair<string,string>(Name, li.MergeName));
            }



            // Non-empty values from the other row overwrite this row's values, so the last merged
            // file with a value wins.
            if (!(string.IsNullOrEmpty(li.SchachtObenNeu)))
            {
                SchachtObenNeu = li.SchachtObenNeu;
            }

            if (!(string.IsNullOrEmpty(li.SchachtUntenNeu)))
            {
                SchachtUntenNeu = li.SchachtUntenNeu;
            }

            if (!(string.IsNullOrEmpty(li.MergeName)))
            {
                MergeName = li.MergeName;
            }

        }

    }
}

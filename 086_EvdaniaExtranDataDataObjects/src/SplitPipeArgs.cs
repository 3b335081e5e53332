/*
 * Names for splitting one pipe. TryHaltungTeilen replaces the matching edge between SchachtOben
 * and SchachtUnten with two edges joined at SchachtNeu.
 */
namespace Evdania.Extran.Data.DataObjects
{
    public class SplitPipeArgs
    {
        public string Haltung { get; set; }
        public string SchachtOben { get; set; }
        public string SchachtUnten { get; set; }
        /// <summary>
        /// Comes first when the path runs from SchachtOben to SchachtUnten, and second otherwise.
        /// </summary>
        public string HaltungNeu1 { get; set; }
        public string HaltungNeu2 { get; set; }
        public string SchachtNeu { get; set; }
    }
}

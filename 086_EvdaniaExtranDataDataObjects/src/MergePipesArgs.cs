/*
 * Holds the names for merging two pipes. TryHaltungenZusammenfassen returns false if any name is
 * null or empty.
 */
namespace Evdania.Extran.Data.DataObjects
{
    public class MergePipesArgs
    {
        public string Haltung1 { get; set; }
        public string Haltung2 { get; set; }
        public string HaltungNeu { get; set; }
        /// <summary>
        /// Replaced only where Haltung1 and Haltung2 meet at this node.
        /// </summary>
        public string SchachtRemoved { get; set; }
    }
}

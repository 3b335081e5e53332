/*
 * A plain data object with a name, a comment, a unit that is empty by default, a KannZeitversatz
 * flag and an integer Nummer.
 */
using evdania.Control.Core.Model;

namespace evdania.Control.Core.Simba_Model
{
    public class SimbaStoff : INamedElement, IStoffNummer
    {
        public string Name { get; set; }
        public string Kommentar { get; set; }
        public string Einheit { get; set; } = string.Empty;

        public bool KannZeitversatz { get; set; }

        public int Nummer { get; set; }
    }
}

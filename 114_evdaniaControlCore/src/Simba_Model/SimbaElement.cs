/*
 * A named model element whose equality and hash code depend only on Name, so two instances with
 * the same name count as one in sets and dictionary keys.
 */
using evdania.Control.Core.Model;

namespace evdania.Control.Core.Simba_Model
{
    public class SimbaElement : INamedElement, IConnectionElement, IEinheitElement
    {
        public string Name { get; set; }
        public string Kommentar { get; set; }

        public string Einheit { get; set; } = string.Empty;

        public bool KannZeitversatz { get; set; }

        public override bool Equals(object obj)
        {
            return obj is SimbaElement other && Name == other.Name;
        }

        public override int GetHashCode()
        {
            // Throws when Name is still null.
            return Name.GetHashCode();
        }
    }
}

/*
 * Stores a node name, set in the constructor and replaceable later; null is not rejected.
 */
namespace Evdania.Gips.Core
{
    class DijkstraNode
    {
        private string _name;

        public DijkstraNode(string name)
        {
            _name = name;
        }

        public string Name { get => _name; set => _name = value; }
    }
}

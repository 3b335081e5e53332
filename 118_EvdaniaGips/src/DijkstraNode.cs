/*
 * Holds a node's name, set by the constructor and changeable later through Name.
 */
namespace Evdania.Gips
{
    class DijkstraNode
    {
        private string _name;
        public DijkstraNode(string name)
        {
            _name = name;
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }



    }
}

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// A network object found by a search in the network view: name, element type, id, class name,
    /// and whether it has a geometry to zoom to. Id -1 means no id is known.
    /// </summary>
    public class GefundenesNetzobjekt
    {
        public string name;
        public string elementtyp;
        public int Id = -1;
        public string className;
        public bool hasGeometry = true;

        public GefundenesNetzobjekt()
        {
        }

        public GefundenesNetzobjekt(string name, string elementtyp)
        {
            this.name = name;
            this.elementtyp = elementtyp;
        }
    }
}

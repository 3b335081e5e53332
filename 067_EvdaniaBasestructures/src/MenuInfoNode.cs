using System.Xml;

namespace Evdania.Basestructures
{
    /// <summary>
    /// An info entry of a view definition's context menu: the Info element, the view (Ansicht) it
    /// opens, and the element type number it applies to (-1 for every type).
    /// </summary>
    public class MenuInfoNode
    {
        public MenuInfoNode(int elementtypNummer, XmlNode node, XmlNode info)
        {
            ElementtypNummer = elementtypNummer;
            Node = node;
            Info = info;
        }

        public int ElementtypNummer { get; }

        /// <summary>
        /// The view definition (Ansicht) that the info dialog shows.
        /// </summary>
        public XmlNode Node { get; }

        /// <summary>
        /// The Info element of the view definition.
        /// </summary>
        public XmlNode Info { get; }

        /// <summary>
        /// The Info element's DisplayName, else the view's.
        /// </summary>
        public string GetDisplayName()
        {
            XmlNode display = Info.SelectSingleNode("@DisplayName") ?? Node.SelectSingleNode("@DisplayName");
            return display?.Value;
        }
    }
}

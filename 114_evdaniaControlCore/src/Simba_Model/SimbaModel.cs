/*
 * Reads element names from an XML diagram file into a name-keyed dictionary and looks elements up
 * by name.
 */
using System.Xml;

namespace evdania.Control.Core.Simba_Model
{
    public class SimbaModel
    {
        /// <summary>
        /// Adds one SimbaElement for each distinct val attribute of the par nodes whose id is
        /// 'Name'. Names already present are skipped, so repeated calls accumulate. Any exception,
        /// such as an unreadable file or a node without val, returns false and keeps the elements
        /// added before it.
        /// </summary>
        public bool ReadModel(string datei)
        {
            var doc = new XmlDocument();
            try
            {
                doc.Load(datei);

                var nodeElements = doc.SelectNodes("/Diagram/blocks/block/extra/Module/parameters/par[@id='Name']");

                foreach (XmlNode node in nodeElements)
                {
                    var val = node.Attributes["val"].Value;
                    if (!_elementListe.ContainsKey(val))
                    {
                        _elementListe.Add(val, new SimbaElement { Name = val });
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        private readonly Dictionary<string, SimbaElement> _elementListe = [];
        private readonly Dictionary<string, SimbaStoff> _stoffListe = [];

        public IEnumerable<SimbaElement> ElementListe => _elementListe.Values;

        public IEnumerable<SimbaStoff> StoffListe => _stoffListe.Values;

        /// <summary>
        /// Returns null when no element has that name.
        /// </summary>
        public INamedElement FindElement(string name)
        {
            if (_elementListe.TryGetValue(name, out SimbaElement element))
            {
                return element;
            }

            return null;
        }
    }
}

// Missing from the first commit, written from its callers (049's grids and combo boxes, 056's editor
// manager): the GUI catalogue (HE-GUI-Katalog.xsd) of the program, read once from the file beside the
// assembly; without that file the catalogue is empty (its network view offers no colourings) and the tables show all columns of their class.
using System.IO;

namespace Evdania.Gui.Controls
{
    public static class XmlHelper
    {
        public const string KatalogDatei = "HE-GUI-Katalog.xml";

        private static Katalogdefinition katalog;

        public static Katalogdefinition Katalog
        {
            get
            {
                if (katalog == null)
                {
                    string datei = Path.Combine(Path.GetDirectoryName(typeof(XmlHelper).Assembly.Location), KatalogDatei);
                    katalog = File.Exists(datei) ? Katalogdefinition.LoadFromFile(datei) : new Katalogdefinition { Netzansicht = new TypNetzansicht() };
                }
                return katalog;
            }
        }
    }
}

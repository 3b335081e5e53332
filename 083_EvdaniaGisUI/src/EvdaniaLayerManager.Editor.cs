using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Evdania.Gis.UI
{
    /// <summary>
    /// Members of the layer manager that the editor's main form (103) calls and no part held: layer definitions in files
    /// and by the name of a standard presentation profile, the colouring settings, and emptying the map when the model
    /// is closed.
    /// </summary>
    public partial class EvdaniaLayerManager
    {
        /// <summary>
        /// The standard presentation profiles (layer definitions the program brings along) by their names; the managers of
        /// the views add theirs.
        /// </summary>
        protected readonly Dictionary<string, XmlDocument> standardLayerDefinitions = new Dictionary<string, XmlDocument>();

        /// <summary>Saves the layer definition of the map as an XML file.</summary>
        public void SaveLayerDefinition(string dateiname)
        {
            GetLayerDefinition().Save(dateiname);
        }

        /// <summary>Applies the layer definition of an XML file (as SaveLayerDefinition writes it).</summary>
        public void SetLayerDefinitionFromFile(string dateiname)
        {
            var doc = new XmlDocument();
            doc.Load(dateiname);
            SetLayerDefinition(doc);
        }

        /// <summary>Applies the standard presentation profile of this name; an unknown name changes nothing.</summary>
        public void SetStandardLayerDefinition(string name)
        {
            if (name != null && standardLayerDefinitions.TryGetValue(name, out XmlDocument doc))
            {
                SetLayerDefinition(doc);
            }
        }

        /// <summary>
        /// Size of coloured nodes and width of coloured links; the colourings are drawn anew with them.
        /// </summary>
        public void SetEinfaerbeEinstellungen(double knotenSize, double kanteWidth)
        {
            EvdaniaFeatureLayer.EinfaerbenEinstellungen = new EvdaniaEinfaerbenEinstellungen((float)knotenSize, (float)kanteWidth);
            Einfaerben();
        }

        private EvdaniaImageTool imageTool;

        /// <summary>
        /// Makes the tool that moves and scales the background image of this name the map's tool (an unknown name
        /// leaves the tool as it is); SetSelectFunction ends it.
        /// </summary>
        public void SetImageTool(string bildName)
        {
            EvdaniaImageLayer bild = listeBilder.FirstOrDefault(b => b.Bild.Name == bildName);
            if (bild == null)
            {
                return;
            }
            if (imageTool != null)
            {
                map.MapFunctions.Remove(imageTool);
            }
            imageTool = new EvdaniaImageTool(map, bild);
            map.ActivateMapFunction(imageTool);
            map.Cursor = Cursors.SizeAll;
        }

        /// <summary>
        /// Empties the map: the layers of the object kinds with their index, the background images, basemaps, shape
        /// files, foreign data and the rain raster; the next model builds them anew.
        /// </summary>
        public void ClearMap()
        {
            if (imageTool != null)
            {
                map.MapFunctions.Remove(imageTool);
                imageTool = null;
                SetSelectFunction();
            }
            ClearContent();
            RemoveRainRasterLayer();
            listeShapefiles.Clear();
            listeBilder.Clear();
            dictGeoImages.Clear();
            basemapDict.Clear();
            map.Layers.Clear();
            groupFlaechen = groupSonstige = groupTransportelemente = groupSchachtelemente = null;
            groupHintergrund = groupBasemaps = groupShapefiles = null;
            map.Invalidate();
        }
    }
}

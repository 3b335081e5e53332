using System.Collections.Generic;
using System.Linq;
using DotSpatial.Symbology;

namespace Evdania.Gis.UI
{
    /// <summary>
    /// Members of the layer manager that the viewer's main form (110) calls and no part held.
    /// </summary>
    public partial class EvdaniaLayerManager
    {
        /// <summary>
        /// The names of the standard presentation profiles (layer definitions that come with the program) that
        /// SetStandardLayerDefinition applies; the editor's manager holds one, the viewer's none.
        /// </summary>
        public virtual IEnumerable<string> AvailableStandardLayerDefinitionNames => standardLayerDefinitions.Keys;

        /// <summary>Clears the selection of every layer of the map.</summary>
        public void ClearSelection()
        {
            foreach (IFeatureLayer layer in map.MapFrame.GetAllLayers().OfType<IFeatureLayer>())
                layer.Selection.Clear();
            map.Invalidate();
        }
    }
}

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
        /// The names of the standard presentation profiles (layer definitions shipped with the program) that
        /// SetStandardLayerDefinition applies. The tree ships none: the list is empty.
        /// </summary>
        public virtual IEnumerable<string> AvailableStandardLayerDefinitionNames => Enumerable.Empty<string>();

        /// <summary>Clears the selection of every layer of the map.</summary>
        public void ClearSelection()
        {
            foreach (IFeatureLayer layer in map.MapFrame.GetAllLayers().OfType<IFeatureLayer>())
                layer.Selection.Clear();
            map.Invalidate();
        }
    }
}

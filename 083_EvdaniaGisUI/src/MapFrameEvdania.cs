using DotSpatial.Controls;
using DotSpatial.Data;

namespace Evdania.Gis.UI
{
    /// <summary>
    /// Kartenrahmen der EvdaniaMap.
    /// </summary>
    public class MapFrameEvdania : MapFrame
    {
        public MapFrameEvdania(IMap parent, Extent extent) : base(parent, extent)
        {
        }
    }
}

/*
 * Holds a ready-made boundary polygon and an ID as result raw data, with no computation.
 */
using Thiessen.CoreGeometry;

namespace Thiessen.Construction.Components
{
    class ThiessenResultPredefinedPolygonRawData : IThiessenResultPredefinedPolygonRawData
    {
        public int PolygonId
        {
          get;set;
        }

        public IEnginePolygon Polygon
        {
            get;set;
        }
    }
}

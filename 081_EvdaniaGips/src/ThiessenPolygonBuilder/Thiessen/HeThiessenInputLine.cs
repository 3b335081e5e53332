/*
 * Builds a Thiessen input line from an object id and a polyline shape, passing both unchanged to
 * the library's base class.
 */
using Thiessen.CoreGeometry;
using Thiessen.Definition;
using Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry;

namespace Evdania.Gips.ThiessenPolygonBuilder.Thiessen
{
    public class HeThiessenInputLine : global::Thiessen.Definition.ExternalThiessenTaskDefinitionConstructor.InputLine
    {
        public HeThiessenInputLine(int oid, IEnginePolyline shape)
            : base(oid, shape)
        { }
    }
}

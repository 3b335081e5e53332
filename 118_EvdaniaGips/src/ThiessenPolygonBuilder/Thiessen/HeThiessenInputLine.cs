/*
 * Input line for the Thiessen task carrying an oid and a polyline shape, with no behaviour beyond
 * its base class.
 */
using Thiessen.CoreGeometry;

namespace Evdania.Gips.ThiessenPolygonBuilder.Thiessen
{
    public class HeThiessenInputLine : global::Thiessen.Definition.ExternalThiessenTaskDefinitionConstructor.InputLine
    {
        public HeThiessenInputLine(int oid, IEnginePolyline shape) : base(oid, shape)
        {

        }
    }
}

/*
 * Pairs an integer id with an engine geometry shape that polygons test for intersection.
 */
using Thiessen.CoreGeometry;
using Thiessen.Utilities;

namespace Thiessen.Topology
{
    public class ThiessenLineBinding : IThiessenLineBinding
    {
        public ThiessenLineBinding(int id)
        {
            Id = id;
        }

        public int Id { get; private set; }

        public IEngineGeometry Shape { get; set; }
    }
}

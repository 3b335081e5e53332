/*
 * Base for strategies that turn an engine ring into a Thiessen ring, supplying the shared builder
 * for distanced edges.
 */
using Thiessen.CoreGeometry;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.Core.Classic.Fortune;

namespace Thiessen.Construction.Components {

    /// <summary>
    /// Abstract class for different construction behaviours used
    /// in Thiessen polygon construction
    /// </summary>
    public abstract class ThiessenBoundaryRingConstructor {
        protected const double POINTS_PER_SEGMENT = 20d;

        public abstract IThiessenRing ConstructBoundaryRing(IEngineRing ring);

        protected IThiessenPolygonEdge CreateDistancedEdge(double x1, double y1, double x2, double y2, bool isAbsolute) {

            FortuneVector start = new FortuneVector(x1, y1);
            FortuneVector end = new FortuneVector(x2, y2);


            DistancedPolygonEdge edge = new DistancedPolygonEdge();
            edge.Start = start;
            edge.End = end;
            // Each edge is divided into 20 steps, so an edge 100 units long gets a DistanceStep of
            // 5. PrepareDistances runs only after the start, end, step and flag are all assigned.
            edge.DistanceStep = FortuneComputation.Dist(start,  end) / POINTS_PER_SEGMENT;
            edge.IsAbsoluteBoundary = isAbsolute;


            edge.PrepareDistances();
            return edge;

        }
       
    }
}

using System;
using System.Collections.Generic;


using Thiessen.CoreGeometry;

namespace Thiessen.Construction.Components {
   
    /// <summary>
    /// Construction behaviour used for constructing normal boundaries.
    /// Creates a simple thiessen ring with distancing edges.
    /// </summary>
    internal class SimpleThiessenBoundaryRingConstructor : ThiessenBoundaryRingConstructor {

        public override IThiessenRing ConstructBoundaryRing(IEngineRing ring) {
            ThiessenRing thiessenRing = new ThiessenRing();

            IEnumerable<IEngineSegment> segs = ring.ToSegments();
            foreach (IEngineSegment seg in segs) {



                IEnginePoint segStart = seg.FromPoint;
                IEnginePoint segEnd = seg.ToPoint;


                double start_x = segStart.X;
                double start_y = segStart.Y;
                double end_x = segEnd.X;
                double end_y = segEnd.Y;


                IThiessenPolygonEdge edge = CreateDistancedEdge(
                 start_x, start_y, end_x, end_y, false );

                thiessenRing.AddEdge(edge);
            }


            return thiessenRing;
        }
    }

    /// <summary>
    /// Construction behaviour used for constructing clipping boundaries.
    /// Creates a simple thiessen ring with distancing edges, each of them
    /// marked as an absolute boundary edge.
    /// </summary>
    internal class AbsoluteThiessenBoundaryRingConstructor : ThiessenBoundaryRingConstructor {

        public override IThiessenRing ConstructBoundaryRing(IEngineRing ring) {
            ThiessenRing thiessenRing = new ThiessenRing();

            IEnumerable<IEngineSegment> segs = ring.ToSegments();
            foreach (IEngineSegment seg in segs) {
                IEnginePoint segStart = seg.FromPoint;
                IEnginePoint segEnd = seg.ToPoint;
                double start_x = segStart.X;
                double start_y = segStart.Y;
                double end_x = segEnd.X;
                double end_y = segEnd.Y;

                IThiessenPolygonEdge edge = CreateDistancedEdge(
                 start_x, start_y, end_x, end_y, true);

                thiessenRing.AddEdge(edge);
            }


            return thiessenRing;
        }
    }


    /// <summary>
    /// Construction behaviour used for constructing sub-boundaries.
    /// Creates a simple thiessen ring with distancing edges; an edge is marked
    /// as absolute when its middle point lies outside the input absolute polygon.
    /// </summary>
    internal class ThiessenBoundaryRingConstructorWithAbsoluteEdges : ThiessenBoundaryRingConstructor {

        public IEnginePolygon AbsoluteBoundaryPolygon { get; set; }

        public override IThiessenRing ConstructBoundaryRing(IEngineRing ring) {
            if (AbsoluteBoundaryPolygon == null) {
                throw new InvalidOperationException("Can't build subboundary if AbsoluteBoundaryPolygon is not specified");
            }


            ThiessenRing thiessenRing = new ThiessenRing();

            IEnumerable<IEngineSegment> cursor = ring.ToSegments();
            foreach (IEngineSegment seg in cursor) {
                IEnginePoint segStart = seg.FromPoint;
                IEnginePoint segEnd = seg.ToPoint;


                // The midpoint decides for the whole edge, so an edge that only partly leaves the
                // absolute polygon is classed by its middle alone.
                IEnginePoint middlePoint= seg.GetPointAtRelativeDistance(0.5);

                bool isAbsolute=!AbsoluteBoundaryPolygon.Contains(middlePoint);


                double start_x = segStart.X;
                double start_y = segStart.Y;
                double end_x = segEnd.X;
                double end_y = segEnd.Y;


                IThiessenPolygonEdge edge = CreateDistancedEdge(
                 start_x, start_y, end_x, end_y, isAbsolute
                 );

                thiessenRing.AddEdge(edge);
            }


            return thiessenRing;
        }
    }




}

/*
 * Combines Voronoi areas, appended one at a time, into a single Thiessen polygon. Each area
 * becomes a ring of edges, and the first ring starts the polygon. Each later ring is unioned into
 * the last ring where they intersect, or added as a new ring otherwise, with problems recorded as
 * flags on the area. MergeResult then lists each ring as a sequence of points.
 */
using System.Collections.Generic;

using Thiessen.Construction.Components;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.Core.Classic.Fortune;

namespace Thiessen.Construction {
    internal class ThiessenPolygonMerger {

        private readonly IThiessenPolygon m_mergedPolygon = new ThiessenPolygon();

        public void AppendDiagramArea(VoronoiDiagramArea diagramArea) {
            if (diagramArea.PointCount == 0) {
                return;
            }


            AppendDiagramAreaWithMerge(diagramArea);


        }

        private void AppendDiagramAreaWithMerge(VoronoiDiagramArea diagramArea) {
            // One or two points cannot enclose an area, so such areas are flagged as flattened and
            // left out.
            if (diagramArea.PointCount <= 2) {
                diagramArea.Errors.SomePolygonsWereFlattened = true;
                return;
            }

            IThiessenRing ringToMerge = new ThiessenRing();

            // Index i runs up to PointCount so that the final pass wraps back to point 0: four
            // points give edges 0-1, 1-2, 2-3 and 3-0. Points that repeat exactly produce no
            // zero-length edge.
            for (int i = 1; i <= diagramArea.PointCount; i++) {

                FortuneVector pCurrent = i == diagramArea.PointCount
                    ? diagramArea[0]
                    : diagramArea[i];

                FortuneVector pPrevious = diagramArea[i - 1];

                if (pCurrent.X != pPrevious.X || pCurrent.Y != pPrevious.Y) {

                    IThiessenPolygonEdge edge = new ThiessenPolygonEdge() {
                        Start = pPrevious,
                        End = pCurrent
                    };

                    ringToMerge.AddEdge(edge);
                }
            }

            if (m_mergedPolygon.LastRing == null) {
                m_mergedPolygon.AddRing(ringToMerge);
                return;
            }


            // Exactly one non-empty intersection group gives a plain union. Several groups are
            // unioned through the first group only and flagged, and no usable group leaves the
            // area as a separate ring.
            var inσ = m_mergedPolygon.LastRing.Intersection(ringToMerge);
            if (inσ.Count == 1) {
                var fewerInts = inσ[0];
                if (fewerInts.Count > 0) {
                    m_mergedPolygon.LastRing.UnionByIntersection(ringToMerge, fewerInts);
                    return;
                }
            }

            if (inσ.Count > 1) {

                diagramArea.Errors.SomePolygonsHadSeveralIntersections = true;

                m_mergedPolygon.LastRing.UnionByIntersection(ringToMerge, inσ[0]);
                return;
            }

            diagramArea.Errors.SomePolygonsHadNoIntersections = true;
            m_mergedPolygon.AddRing(ringToMerge);
        }


        /// <summary>
        /// Each ring is written as its first edge's start followed by every edge's end, so three
        /// chained edges give four points with the start repeated last. Rings with no edges are
        /// omitted.
        /// </summary>
        public IList<IList<FortuneVector>> MergeResult() {
            IList<IList<FortuneVector>> result = new List<IList<FortuneVector>>();
            if (m_mergedPolygon == null || m_mergedPolygon.RingCount == 0) {
                return result;
            }

            foreach (IThiessenRing ring in m_mergedPolygon) {
                IList<FortuneVector> vectors = new List<FortuneVector>();
                foreach (IThiessenPolygonEdge edge in ring.Lines) {
                    if (vectors.Count == 0) {
                        vectors.Add(edge.Start);
                    }
                    vectors.Add(edge.End);
                }

                if (vectors.Count > 0) {
                    result.Add(vectors);
                }
            }

            return result;
        }
    }
}

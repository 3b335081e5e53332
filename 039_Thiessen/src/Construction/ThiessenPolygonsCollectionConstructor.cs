/*
 * Produces raw Thiessen polygon data for a set of input lines inside a boundary. Representation
 * points are first gathered from every segment and grouped by parent line id. With at most one
 * line, the boundary itself is returned for that line. Otherwise a Voronoi diagram is built over
 * all points within an extent covering both the points and the boundary, its areas are merged per
 * line, and each result is keyed by the parent id parsed as an integer. Each call to
 * MakeThiessenPolygons rebuilds the gathered points.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using Thiessen.Core.Classic.Diagrams;
using Thiessen.Core.Classic.Fortune;
using Thiessen.Construction.Components;

namespace Thiessen.Construction {

    public class ThiessenPolygonsCollectionConstructor {

        private List<FortuneVector> m_allVectors;

        private Dictionary<string, ThiessenLineApproximationGeometries> m_inputVectorsById;

        private readonly VoronoiDiagramBuilder m_diagramBuilder = new VoronoiDiagramBuilder();



        public IThiessenResultPolygonRawDataCollection MakeThiessenPolygons(IThiessenLineCollection thiessenLineCollection, IThiessenBoundary boundary) {

            DeriveRepresentationPoints(thiessenLineCollection);

            // With one line, the whole boundary becomes that line's polygon; with no lines, the
            // loop adds nothing and the result is empty.
            if (m_inputVectorsById.Count <= 1) {
                return RegisterBoundaryAsResultForSingleInputLine(boundary);
            }
            else {
                return DoThiessenPolygons(boundary);
            }
        }

        private IThiessenResultPolygonRawDataCollection RegisterBoundaryAsResultForSingleInputLine(IThiessenBoundary boundary) {
            var result = new ThiessenResultPolygonRawDataCollection();

            var sCursor = m_inputVectorsById.Keys;
            foreach (string parentLineId in sCursor) {
                IThiessenResultPolygonRawData rawData = boundary.ToRawData();
                // Parent ids must be integer text, because int.Parse throws FormatException
                // otherwise, both here and in the merge path.
                rawData.PolygonId = int.Parse(parentLineId);
                result.Add(rawData);
            }

            return result;

        }


        private IThiessenResultPolygonRawDataCollection DoThiessenPolygons(IThiessenBoundary boundary) {



            // These are static fields, so the precision set here applies to every later
            // FortuneComputation use, not only to this call.
            FortuneComputation.PRECISION = 1e-10;
            FortuneComputation.ROUNDING_PRECISION = 10;

            Extent boundaryExtent = boundary.CalculateExtent();


            Extent modelExtent = CalculateModelExtent(m_allVectors, boundaryExtent);
            Stopwatch sw1 = new Stopwatch();
            sw1.Start();
            var voronoiDiagramAreas = m_diagramBuilder.BuildDiagrams(m_allVectors, modelExtent);
            sw1.Stop();


            Stopwatch sw3 = new Stopwatch();
            try {
                sw3.Start();
                var r = MergePolygonsWithoutArcObjects(voronoiDiagramAreas);
                return r;
            }
            finally {
                sw3.Stop();
            }
        }



        private IThiessenResultPolygonRawDataCollection MergePolygonsWithoutArcObjects(VoronoiDiagramAreas voronoiDiagramAreas) {
            ThiessenPolygonCollectionMerger m = new ThiessenPolygonCollectionMerger() {
                ThiessenLineRepresentations = m_inputVectorsById.Values
            };
            var thiessenResultPolygonNodes = m.MergePolygonsWithoutArcObjects(voronoiDiagramAreas);

            ThiessenResultPolygonRawDataCollection result = new ThiessenResultPolygonRawDataCollection();

            foreach (var kvp in thiessenResultPolygonNodes) {
                // Each line id becomes one raw-data entry holding all the rings merged for that
                // line.
                int nParentLineId = int.Parse(kvp.Key);

                ThiessenResultPolygonNodesRawData nodesRawData = new ThiessenResultPolygonNodesRawData() {
                    PolygonId = nParentLineId,
                    Nodes = kvp.Value
                };

                result.Add(nodesRawData);

            }
            return result;
        }





        #region deriving representation points 

        /// <summary>
        /// Resets both collections on every call, so points from a previous call never mix in.
        /// Segments with the same ParentID share one ThiessenLineApproximationGeometries. Each
        /// point is stored both in the flat list used for the diagram and under its segment's
        /// LocalID for merging.
        /// </summary>
        private void DeriveRepresentationPoints(IThiessenLineCollection thiessenLineCollection) {

            m_allVectors = new List<FortuneVector>();
            m_inputVectorsById = new Dictionary<string, ThiessenLineApproximationGeometries>();
            int numberOfLinesRegisered = 0;

            foreach (IThiessenSegment segment in thiessenLineCollection.Segments) {
                ThiessenLineApproximationGeometries lineRepresentations;
                if (!m_inputVectorsById.TryGetValue(segment.ParentID, out lineRepresentations)) {
                    lineRepresentations = new ThiessenLineApproximationGeometries() {
                        ParentLineId = segment.ParentID
                    };
                    m_inputVectorsById.Add(segment.ParentID, lineRepresentations);
                }

                foreach (FortuneVector continuousMulthliness in segment.RepresentingPointsAsVectors) {
                    m_allVectors.Add(continuousMulthliness);
                    lineRepresentations.AddRepresentationPoint(segment.LocalID, continuousMulthliness);
                }

                numberOfLinesRegisered++;
            }
        }

        /// <summary>
        /// The extent spans all representation points and the boundary envelope before Expand(1.1,
        /// 1.1) is applied. With no points, the starting MaxValue and MinValue lose every
        /// comparison, so the envelope alone decides the extent.
        /// </summary>
        private static Extent CalculateModelExtent(IEnumerable<FortuneVector> points, Extent catchmentEnvelope) {

            double xmin = double.MaxValue;
            double ymin = double.MaxValue;
            double xmax = double.MinValue;
            double ymax = double.MinValue;

            int ipointCounter = 0;
            foreach (FortuneVector fv in points) {
                ipointCounter++;
                xmax = Math.Max(xmax, fv.X);
                xmin = Math.Min(xmin, fv.X);
                ymax = Math.Max(ymax, fv.Y);
                ymin = Math.Min(ymin, fv.Y);
            }


            xmin = Math.Min(catchmentEnvelope.XMin, xmin);
            xmax = Math.Max(xmax, catchmentEnvelope.XMax);
            ymin = Math.Min(catchmentEnvelope.YMin, ymin);
            ymax = Math.Max(catchmentEnvelope.YMax, ymax);


            Extent r = new Extent(xmin, ymin, xmax, ymax);
            r.Expand(1.1d, 1.1d);
            return r;
        }


        #endregion
    }

}

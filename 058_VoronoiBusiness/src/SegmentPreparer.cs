using System;
using Voronoi.Domain;
using Voronoi.Domain.Lines;

namespace Voronoi.Business
{
    /// <summary>
    /// This domain service is used to centered, and scale voronoi segments to prepare boost voronoi engine
    /// for construction. It provides results to be used by the engine.
    /// </summary>
    internal class SegmentPreparer
    {
        private readonly double m_diagramScale = 100;

        /// <summary>
        /// Fifty thousandths of an original unit. It is multiplied by ScaleOfOriginal at the call
        /// site to turn it into engine units.
        /// </summary>
        private const double SMALL_SEGMENT_SIZE = 50.0/1000;

        public SegmentPreparer(double diagramScale)
        {
            m_diagramScale = diagramScale;
        }

        public VoronoiSegments PrepareSegmentsForConstruction(VoronoiSegments segments, VoronoiExtent extent)
        {
            var centeredSegments = CenterSegments(segments, extent);
            var scaledSegments = ScaleSegments(centeredSegments);
            scaledSegments.SnapToSpatialReferenceCell(1); //Must snap segments to cell considering the origin of the cell space is at zero. If we snap the unscaled data this would snap the segments much too far away
            // Splitting at crossings runs after snapping, so intersection points are found on the
            // snapped coordinates the engine will see.
            scaledSegments.PlaceExtraPointAtSelfIntersection();

            scaledSegments.EnforcePointTopology();

            // Small pieces at segment ends are cut before the bound trim. Its result is the only
            // source of the overlap flag.
            var shinkTrimResults = scaledSegments.TrimSmallIntersectionsAtEnds(SMALL_SEGMENT_SIZE*scaledSegments.ScaleOfOriginal);

            // The bound trim is 0.2 original units, expressed in engine units.
            var boundTrimSize = (0.2*scaledSegments.ScaleOfOriginal);
            scaledSegments.Trim(boundTrimSize);

            if (shinkTrimResults.HadOverlaps)
            {
                //we removed some overlaps so now our source data hads overlaps
                scaledSegments.OriginalDataHadOverlaps = true;
            }

            // Topology is enforced again because trimming can move endpoints that were shared
            // before.
            scaledSegments.EnforcePointTopology();

            return scaledSegments;
        }

        private VoronoiSegments CenterSegments(VoronoiSegments segments, VoronoiExtent extent)
        {
            var centerPoint = extent.CenterPoint;
            var operationSegments = new VoronoiSegments(centerPoint);
            foreach (var undergroundSegment in segments)
            {
                var segment = undergroundSegment.UpdatePoints(undergroundSegment.Start.Subtract(centerPoint), undergroundSegment.End.Subtract(centerPoint));
                operationSegments.Add(segment);
            }
            foreach (var extentSegment in extent.ToSegments())
            {
                var segment = extentSegment.UpdatePoints(extentSegment.Start.Subtract(centerPoint), extentSegment.End.Subtract(centerPoint));
                // The four extent sides are marked -1, so they are not taken for a real source
                // item.
                segment.OriginalOid = -1;
                operationSegments.Add(segment);
            }
            return operationSegments;
        }

        private VoronoiSegments ScaleSegments(VoronoiSegments segments)
        {
            var scale = m_diagramScale;
            var operationSegments = new VoronoiSegments(segments.RelativeCenter, scale);
            foreach (var undergroundSegment in segments)
            {
                // UpdatePoints is used so each segment keeps its own identity while its
                // coordinates change.
                var segment = undergroundSegment.UpdatePoints(undergroundSegment.Start.Multiply(scale), undergroundSegment.End.Multiply(scale));
                operationSegments.Add(segment);
            }

            return operationSegments;
        }
    }
}

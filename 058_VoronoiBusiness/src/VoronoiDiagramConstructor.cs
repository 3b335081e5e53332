/*
 * Builds Voronoi diagrams from segments or from points inside an extent. The preparers centre,
 * scale and clean the input, which is then fed to a BoostVoronoi engine and constructed.
 * DiagramExtractor maps the resulting cells back to original coordinates. The engine exists only
 * inside a using block, so extraction must finish before it is disposed.
 */
using System;
using Voronoi.Domain;
using Voronoi.Domain.Lines;
using SharpBoostVoronoi;
using SharpBoostVoronoi.Output;

namespace Voronoi.Business
{
    public class VoronoiDiagramConstructor
    {
        /// <summary>
        /// This scale goes to SegmentPreparer and DiagramExtractor; point preparation uses its own
        /// fixed factor of 100.
        /// </summary>
        private readonly double _diagramScale;

        public VoronoiDiagramConstructor(double diagramScale)
        {
            _diagramScale = diagramScale;
        }

        public VoronoiDiagrams Create(VoronoiSegments segments, VoronoiExtent extent)
        {
            // Prepare original geometry for construction
            var segmentPreparer = new SegmentPreparer(_diagramScale);
            // The prepared set also holds the extent's boundary segments, so the engine sees them
            // alongside the input.
            var scaled = segmentPreparer.PrepareSegmentsForConstruction(segments, extent);

            // Create voronoi diagram
            using (var voronoiEngine = new BoostVoronoi())
            {
                AddSegmentsToEngine(voronoiEngine, scaled);

                voronoiEngine.Construct();

                // Extract and organize original diagram
                var original = new DiagramExtractor(_diagramScale).ExtractOriginalDiagrams(voronoiEngine, scaled);
                return original;
            }
        }

        public VoronoiDiagrams Create(VoronoiPoints points, VoronoiExtent extent)
        {
            var segmentPreparer = new SegmentPreparer(_diagramScale);
            // An empty segment set still yields the extent's boundary segments, which are added to
            // the engine next to the points.
            var scaledSegments = segmentPreparer.PrepareSegmentsForConstruction(new VoronoiSegments(), extent);
            // Prepare original geometry for construction
            var pointPreparer = new PointPreparer();
            var scaled = pointPreparer.PreparePointsForConstruction(points, extent);

            // Create voronoi diagram
            using (var voronoiEngine = new BoostVoronoi())
            {
                // All segments and points must be added before Construct is called.
                AddSegmentsToEngine(voronoiEngine, scaledSegments);
                AddPointsToEngine(voronoiEngine, scaled);
                voronoiEngine.Construct();

                // Extract and organize original diagram
                var original = new DiagramExtractor(_diagramScale).ExtractOriginalDiagrams(voronoiEngine, scaled);
                return original;
            }
        }

        private void AddSegmentsToEngine(BoostVoronoi engine, VoronoiSegments segments)
        {
            foreach (var segment in segments)
            {
                if (segment.IsPoint)
                {
                    // A single degenerate segment stops the whole build before construction
                    // starts.
                    throw new InvalidOperationException("Input segments to voronoi algorithm must have a length significantly greater than zero");
                }
                var startPoint = segment.Start;
                var endPoint = segment.End;

                engine.AddSegment(startPoint.X, startPoint.Y,
                                  endPoint.X, endPoint.Y);
            }
        }

        private void AddPointsToEngine(BoostVoronoi engine, VoronoiPoints points)
        {
            foreach (var point in points)
            {
                engine.AddPoint(point.X, point.Y);
            }
        }
    }
}

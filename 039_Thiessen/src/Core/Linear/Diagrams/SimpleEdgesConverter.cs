/*
 * Turns the internal diagram's edges into flat line segments tagged with the input lines on each
 * side. Edges are first labelled per input line, then oriented, then each valid edge is emitted in
 * that order. A straight edge becomes one segment and a parabolic arc becomes a chain of segments.
 */
using System.Collections.Generic;
using System.Linq;
using Thiessen.Core.Linear.AddAlgorithm;

namespace Thiessen.Core.Linear.Diagrams
{
    class SimpleEdgesConverter
    {     

		/// <summary>
        /// Converts edge list to voronoi diagram.
        /// By spliting parabolas to lines and extracts information to defined API.
        /// </summary>
        public IList<SimpleLineEdge> ConvertToVoronoiEdges(ExtendedVoronoiDiagram extendedDiagram, IList<Line2D> sourceLines)
        {
            // i is each line's insertion index, matching both GetEdgesForLine and sourceLines; an
            // edge bordering two input lines is labelled by both.
            for (int i = 0; i < extendedDiagram.SourceLinesCount; i++)
            {
                foreach (var edge in extendedDiagram.GetEdgesForLine(i))
                {
                    edge.AddLineId(i, sourceLines[i]);
                }
            }
            
            foreach (var edge in extendedDiagram.GetAllEdges())
            {
                edge.SetCorrectOrientationToRightLeftData();
            }

            return extendedDiagram.GetAllEdges().SelectMany(edge => ConvertToEdges(edge)).ToList();
        }

        /// <summary>
        /// Converts one egde to approximation consists of lines.
        /// </summary>
        private IEnumerable<SimpleLineEdge> ConvertToEdges(Edge edge)
        {
            if (edge.IsSegment())
            {
                var line = (Line2D)edge.Position;
                var convertedEdge = ConvertToEdge(edge, line.Start, line.End);
                return new[] { convertedEdge };
            }
            else if (edge.IsParabola())
            {
                Parabola2D parabola = (Parabola2D)edge.Position;
                // n approximation points give n-1 segments, each keeping the parent edge's line
                // data; e.g. 5 points give 4 edges.
                Point2D[] periodicPoints = parabola.ApproximateWithLines();
                SimpleLineEdge[] edges = new SimpleLineEdge[periodicPoints.Length - 1];
                for (int j = 1; j < periodicPoints.Length; j++)
                {
                    edges[j - 1] = ConvertToEdge(edge, periodicPoints[j - 1], periodicPoints[j]);
                }                
                return edges;
            }
            // Edges that are neither segments nor parabolas contribute nothing.
            return new SimpleLineEdge[0];
        }


        private SimpleLineEdge ConvertToEdge(Edge edge, Point2D start, Point2D end)
        {
            // Fresh vectors are made for each piece, so ExtentEdgesIncluder can later set Left and
            // Right on each endpoint independently.
            return new SimpleLineEdge
            {
                VVertexA = ConvertToVector(start),
                VVertexB = ConvertToVector(end),
                LeftData = edge.LeftLine,
                LeftId = edge.LeftLineId,
                RightData = edge.RightLine,
                RightId = edge.RightLineId,
            };
        }

        private SimpleVector ConvertToVector(Point2D point)
        {
            return new SimpleVector(point.X, point.Y);
        }
    }
}

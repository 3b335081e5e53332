/*
 * Turns a list of input segments into per-segment Voronoi cells. It builds the diagram and
 * flattens it to straight edges, clips it to the extent and closes it with boundary edges, then
 * files each remaining edge under the input lines on either side of it.
 */
using System.Collections.Generic;

using Thiessen.Core.Linear.AddAlgorithm;


namespace Thiessen.Core.Linear.Diagrams
{
    public class DiagramBuilder
    {
        
		/// <summary>
        /// Calculate diagram for lines shifted to origin 0, 0
        /// final diagram will have the same structure.
		/// shiftedLines : lines shifted to origin, great for better floating point calcualtion stability.
        /// </summary>        
        public IDictionary<Line2D, IList<SimpleLineEdge>> Build(IList<Line2D> shiftedLines, Rectangle2D extentRectangle)
        {
            // The extent step mutates this list in place, flagging clipped-away edges as Ignore
            // and appending boundary edges, so it must run before grouping.
            var graph = CalculateDiagram(shiftedLines, extentRectangle).ConvertToSimpleEdges();
            var extentFinalizer = new ExtentEdgesIncluder();
            extentFinalizer.IncludeExtentEdges(graph, extentRectangle);
            return GroupEdgesByInputPoints(graph);
        }

        private static ExtendedVoronoiDiagram CalculateDiagram(IEnumerable<Line2D> lines, Rectangle2D extentRectangle)
        {
            var diagram = new ExtendedVoronoiDiagram(extentRectangle);
            // Insertion order sets the index that GetEdgesForLine and the converter use to pair
            // edges with sourceLines, and FinalizeDiagram needs every line added first.
            foreach (var line in lines)
                diagram.AddLine(line);
            diagram.FinalizeDiagram();
            return diagram;
        }        

        private static IDictionary<Line2D, IList<SimpleLineEdge>> GroupEdgesByInputPoints(IList<SimpleLineEdge> edges)
        {
            var groupedEdges = new Dictionary<Line2D, IList<SimpleLineEdge>>();

            foreach (var edge in edges)
            {
                // An edge with both sides set is listed under each line. A boundary edge carries
                // only RightData, so it lands in one list, and an edge with neither side is
                // dropped.
                if (edge.Ignore) continue;
                if (edge.LeftData != null && !groupedEdges.ContainsKey(edge.LeftData))
                    groupedEdges.Add(edge.LeftData, new List<SimpleLineEdge>());
                if (edge.RightData != null && !groupedEdges.ContainsKey(edge.RightData))
                    groupedEdges.Add(edge.RightData, new List<SimpleLineEdge>());

                if (edge.LeftData != null)
                    groupedEdges[edge.LeftData].Add(edge);
                if (edge.RightData != null)
                    groupedEdges[edge.RightData].Add(edge);
            }

            return groupedEdges;
        }
    }

}

/*
 * Turns the edges of one merged Voronoi cell into a list of straight edges for a VoronoiDiagram.
 * The constructor walks the cell's edges and copies straight ones directly. It replaces each
 * curved one with short linear pieces, sampled from a parabola between its end vertices at the
 * given diagram scale. CreateParabola builds that parabola, and ToDiagram returns the collected
 * edges.
 */
using System;
using System.Collections.Generic;
using Voronoi.Business.Parabolas;
using Voronoi.Domain;
using SharpBoostVoronoi;
using SharpBoostVoronoi.Output;

namespace Voronoi.Business.Construction
{
    public class VoronoiDiagramUnderConstruction
    {
        private readonly List<VoronoiEdge> _voronoiEdges = new List<VoronoiEdge>();

        public VoronoiDiagramUnderConstruction(MergableCell cell, BoostVoronoi engine, double diagramScale)
        {
            foreach (var edge in cell.Edges)
            {
                // Edges that are straight, or whose twin index is negative so no neighbouring cell
                // can be looked up, become one segment between their two engine vertices.
                if (edge.IsLinear || edge.Twin <0)
                {                    
                    var start = engine.GetVertex(edge.Start);
                    var end = engine.GetVertex(edge.End);
                    AddEdge(start, end);
                    continue;
                }

                var startVertex = engine.GetVertex(edge.Start);
                var endVertex = engine.GetVertex(edge.End);
                var parabola = CreateParabola(edge, engine);
             
                try
                {
                    var result = parabola.Densify2( 
                        new VoronoiPoint(startVertex.X, startVertex.Y), 
                        new VoronoiPoint(endVertex.X, endVertex.Y),
                        diagramScale);
                    // Each point is paired with the one before it, so 4 densified points give 3
                    // linear edges, and fewer than 2 points give none.
                    for (var j = 1; j < result.Count; j++)
                    {
                        _voronoiEdges.Add(new VoronoiLinearEdge(result[j - 1], result[j]));
                    }
                }
                catch
                {
                    // Any failure while building or densifying the parabola falls back to a
                    // straight edge between the same vertices. This includes the
                    // ArgumentOutOfRangeException that CreateParabola throws.
                    AddEdge(startVertex, endVertex);
                }
            }
        }

        private void AddEdge(Vertex start, Vertex end)
        {
            _voronoiEdges.Add(new VoronoiLinearEdge(new VoronoiPoint(start.X,start.Y), new VoronoiPoint(end.X, end.Y  )));
        }

        private void AddArcEdge(Vertex start, Vertex end)
        {
            _voronoiEdges.Add(new VoronoiArcEdge(new VoronoiPoint(start.X, start.Y), new VoronoiPoint(end.X, end.Y)));
        }


        public VoronoiDiagram ToDiagram(IVoronoiOriginalOidProvider origin) => new VoronoiDiagram(origin, _voronoiEdges.ToArray());




        /// <summary>
        /// The parabola is the locus equidistant from the input point of one adjacent cell and the
        /// input segment of the other.
        /// </summary>
        private Parabola CreateParabola(Edge edge, BoostVoronoi engine)
        {
            if (edge.Twin < 0) throw new ArgumentOutOfRangeException(nameof(edge));
            var cell = engine.GetCell(edge.Cell);
        
            Cell secondaryCell = edge.Twin >=0 ? engine.GetCell(engine.GetEdge(edge.Twin).Cell) : null;

            // Two segment cells have no point to act as a focus, so such an edge is rejected.
            if (cell.ContainsSegment && secondaryCell?.ContainsSegment == true) throw new ArgumentOutOfRangeException(nameof(edge));

            long pointId;
            long lineId;

            // The edge's own cell supplies the point when it contains one. Otherwise the twin's
            // cell gives the point and the edge's cell gives the line.
            if (engine.GetCell(edge.Cell).ContainsPoint)
            {
                pointId = edge.Cell;
                lineId = engine.GetEdge(edge.Twin).Cell;
            }
            else
            {
                lineId = edge.Cell;
                pointId = engine.GetEdge(edge.Twin).Cell;
            }


            var point = engine.RetrieveInputPoint(engine.GetCell(pointId));
            var line = engine.RetrieveInputSegment(engine.GetCell(lineId));
            return new Parabola(
                new VoronoiPoint(point.X, point.Y),
                new VoronoiPoint(line.Start.X, line.Start.Y),
                new VoronoiPoint(line.End.X, line.End.Y));
        }

    }
}

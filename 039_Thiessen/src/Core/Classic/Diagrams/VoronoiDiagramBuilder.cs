/*
 * Builds clipped Voronoi cells for a list of sites inside a rectangular extent. BuildDiagrams
 * works on new FortuneVector instances built from the inputs, moves them and the extent so the
 * extent centroid becomes the origin, then runs FortuneComputation, clipping and per-site edge
 * grouping. When validation throws InvalidVoronoiGraphException it retries, and after the last
 * attempt it runs once without validation. The grouped edges become areas that are translated back
 * by the same centroid, and the sites and extent are restored. The fields m_points, m_extent and
 * m_centroid carry state between these steps, so overlapping calls on one instance would overwrite
 * each other's values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Thiessen.Core.Classic.Fortune;


namespace Thiessen.Core.Classic.Diagrams
{
    public class VoronoiDiagramBuilder
    {
        /// <summary>
        /// The loop below runs while attempt &lt;= 5 and increments first, so it makes up to six
        /// validated attempts before the unvalidated fallback.
        /// </summary>
        const int MAX_DIAGRAM_CALCULATION_ATTEMPTS = 5;
        /// <summary>
        /// This is the caller's own extent object. It is shifted in place and shifted back in
        /// CreateUnshiftedDiagramAreas, so an exception thrown between those two steps leaves it
        /// shifted.
        /// </summary>
        Extent m_extent;
        IList<FortuneVector> m_points;
        /// <summary>
        /// Holds the extent centroid read before any shift, so the same offset is used to move
        /// everything to the origin and to move the results back.
        /// </summary>
        FortuneVector m_centroid;

        /// <summary>
        /// Returns an empty VoronoiDiagramAreas for null or empty points, a null extent or a
        /// degenerated extent. Otherwise it returns the areas in the input coordinates.
        /// </summary>
        public VoronoiDiagramAreas BuildDiagrams(IList<FortuneVector> points, Extent extent)
        {
            VoronoiDiagramAreas result = new VoronoiDiagramAreas();
            if (points == null || points.Count == 0 || extent == null || extent.IsDegenerated)
            {
                return result;
            }

            // The centroid must be read before ShiftVerticesAndExtentToCenter moves the extent, so
            // that the shift and the shift back use one offset.
            m_centroid = extent.Centroid;

            // These are new FortuneVector instances built from each input point, and SetValues and
            // Add in the shift steps mutate them.
            m_points = new List<FortuneVector>(points.Select(p => new FortuneVector(p)));
            m_extent = extent;

            ShiftVerticesAndExtentToCenter();       //  shift the points to the center of the extent to expel floating-point errors

            IDictionary<FortuneVector, IList<FortuneVoronoiEdge>> roundedEdges = CreateVoronoiEdgesByInputPointsWithErrorRepairing();

            return CreateUnshiftedDiagramAreas(roundedEdges);
        }

        /// <summary>
        /// Each attempt rebuilds the graph from the same m_points and m_extent. Only
        /// InvalidVoronoiGraphException is caught, and any other exception propagates to the
        /// caller.
        /// </summary>
        IDictionary<FortuneVector, IList<FortuneVoronoiEdge>> CreateVoronoiEdgesByInputPointsWithErrorRepairing()
        {
            int attempt = 0;
            while (attempt <= MAX_DIAGRAM_CALCULATION_ATTEMPTS)
            {
                attempt++;

                try
                {
                    return CreateVoronoiEdgesByInputPointsWithValidation(m_points, m_extent);

                    //  success
                }
                catch (InvalidVoronoiGraphException)
                {
                    //  if InvalidVoronoiGraphException was caught, try again
                    continue;
                }
            }

            //  if cannot achieve proper results, default to one without error-checking
            return CreateVoronoiEdgesByInputPointsWithoutValidation(m_points, m_extent);
        }

        /// <summary>
        /// The order of steps matters here. The extent is shifted back before the owner check so
        /// owners are tested in input coordinates, and m_points are restored before the
        /// single-point fallback so its owner and rectangle are both unshifted.
        /// </summary>
        VoronoiDiagramAreas CreateUnshiftedDiagramAreas(IDictionary<FortuneVector, IList<FortuneVoronoiEdge>> roundedEdges)
        {
            DiagramFromEdgesConverter diagramFromEdgesConverter = new DiagramFromEdgesConverter();
            VoronoiDiagramAreas diagramAreas = diagramFromEdgesConverter.ConvertToDiagrams(roundedEdges);

            diagramAreas.Validate();

            //  shift results back
            m_extent.ShiftExtent(-m_centroid.X, -m_centroid.Y);

            VoronoiDiagramAreas newDiagramAreas = diagramAreas.CreateTranslatedDiagram(m_centroid);
            // Every translated owner must lie inside the restored extent. An owner outside it
            // means the two shifts did not cancel, and a plain Exception is thrown.
            if (newDiagramAreas.Any(diagramArea => !m_extent.ContainsPoint(diagramArea.Owner)))
            {
                throw new Exception("Erroneous shift in diagrams");
            }

            foreach (FortuneVector point in m_points)
            {
                point.Add(m_centroid);
            }

            // When no area came out of the edges and there is exactly one site, that site gets the
            // whole extent rectangle as its cell.
            if (newDiagramAreas.Count == 0 && m_points.Count == 1)
            {
                newDiagramAreas.AddDiagram(CreateSinglePointDiagram(m_points, m_extent));
            }

            return newDiagramAreas;
        }

        /// <summary>
        /// Validation runs twice. Before clipping, each site must have enough edges; after
        /// clipping, no kept edge may still be partly infinite.
        /// </summary>
        IDictionary<FortuneVector, IList<FortuneVoronoiEdge>> CreateVoronoiEdgesByInputPointsWithValidation(IList<FortuneVector> points, Extent extent)
        {
            FortuneComputation fortuneComputation = new FortuneComputation();

            VoronoiGraph voronoiGraph = fortuneComputation.ComputeVoronoiGraph(points);

            ValidateNewVoronoiGraph(points, voronoiGraph);

            VoronoiDiagramClipper voronoiDiagramClipper = new VoronoiDiagramClipper();        //  clip the diagram by extent 
            voronoiDiagramClipper.ClipEdgesByExtent(voronoiGraph, extent);

            IDictionary<FortuneVector, IList<FortuneVoronoiEdge>> roundedEdges = GroupEdgesByInputPoints(voronoiGraph);

            ValidateCompletelyConstructedEdges(points, roundedEdges, voronoiGraph);

            return roundedEdges;
        }

        IDictionary<FortuneVector, IList<FortuneVoronoiEdge>> CreateVoronoiEdgesByInputPointsWithoutValidation(IList<FortuneVector> points, Extent extent)
        {
            FortuneComputation fortuneComputation = new FortuneComputation();
            VoronoiGraph voronoiGraph = fortuneComputation.ComputeVoronoiGraph(points);

            VoronoiDiagramClipper voronoiDiagramClipper = new VoronoiDiagramClipper();        //  clip the diagram by extent 
            voronoiDiagramClipper.ClipEdgesByExtent(voronoiGraph, extent);

            return GroupEdgesByInputPoints(voronoiGraph);
        }

        void ValidateNewVoronoiGraph(IList<FortuneVector> points, VoronoiGraph voronoiGraph)
        {
            IDictionary<FortuneVector, IList<FortuneVoronoiEdge>> roundedEdges = GroupEdgesByInputPoints(voronoiGraph);
            ValidateEdges(points, roundedEdges, voronoiGraph);
        }

        /// <summary>
        /// A site fails when it has fewer than three edges and none of them is a non-ignored,
        /// partly infinite edge, since a closed polygon needs at least three sides. For example, a
        /// site with two finite edges throws, while a site with two edges, one of them partly
        /// infinite, passes.
        /// </summary>
        void ValidateEdges(IList<FortuneVector> points, IDictionary<FortuneVector, IList<FortuneVoronoiEdge>> roundedEdges, VoronoiGraph voronoiGraph)
        {
            FortuneVector invalidPoint = roundedEdges.Keys.FirstOrDefault(
                p => roundedEdges[p].Count < 3 && roundedEdges[p].All(e => e.NeedIgnore || !e.IsPartlyInfinite));

            if (invalidPoint != null)
            {
                throw new InvalidVoronoiGraphException(string.Format("Too few edges were created for point ({0}; {1})", invalidPoint.X, invalidPoint.Y));
            }
        }

        void ValidateCompletelyConstructedEdges(IList<FortuneVector> points, IDictionary<FortuneVector, IList<FortuneVoronoiEdge>> roundedEdges, VoronoiGraph voronoiGraph)
        {
            ValidateEdges(points, roundedEdges, voronoiGraph);

            // This check runs after clipping: any non-ignored, partly infinite edge left in a
            // site's list fails validation.
            FortuneVector invalidPoint = roundedEdges.Keys.FirstOrDefault(p => roundedEdges[p].Any(e => !e.NeedIgnore && e.IsPartlyInfinite));

            if (invalidPoint != null)
            {
                throw new InvalidVoronoiGraphException(string.Format("Infinite edge(s) were found for point ({0}; {1})", invalidPoint.X, invalidPoint.Y));
            }
        }

        /// <summary>
        /// Builds a cell from the four extent corners in the order (XMin,YMin), (XMax,YMin),
        /// (XMax,YMax), (XMin,YMax), owned by the first point in the list.
        /// </summary>
        static VoronoiDiagramArea CreateSinglePointDiagram(IList<FortuneVector> points, Extent extent)
        {
            FortuneVector fortuneVector = points[0];
            IList<FortuneVector> diagramPoints = new List<FortuneVector>()
            {
                new FortuneVector(extent.XMin, extent.YMin),
                new FortuneVector(extent.XMax, extent.YMin),
                new FortuneVector(extent.XMax, extent.YMax),
                new FortuneVector(extent.XMin, extent.YMax)
            };
            var newDiagram = new VoronoiDiagramArea { Owner = fortuneVector };
            newDiagram.AddPoints(diagramPoints);
            return newDiagram;
        }

        /// <summary>
        /// Subtracts the centroid from every working point and shifts the extent by the centroid.
        /// CreateUnshiftedDiagramAreas reverses both, using negated values for the extent and Add
        /// for the points.
        /// </summary>
        void ShiftVerticesAndExtentToCenter()
        {
            for (int i = 0; i < m_points.Count; i++)
            {
                var oldVector = m_points[i];

                m_points[i].SetValues(oldVector.X - m_centroid.X, oldVector.Y - m_centroid.Y);
            }

            m_extent.ShiftExtent(m_centroid.X, m_centroid.Y);
        }



        /// <summary>
        /// Maps each site to the non-ignored edges that name it as LeftData or RightData, so an
        /// edge between two sites appears in both lists. A null side is skipped; the boundary edges
        /// added by the clipper carry only RightData.
        /// </summary>
        static IDictionary<FortuneVector, IList<FortuneVoronoiEdge>> GroupEdgesByInputPoints(VoronoiGraph voronoiGraph)
        {
            IDictionary<FortuneVector, IList<FortuneVoronoiEdge>> roundedEdges = new Dictionary<FortuneVector, IList<FortuneVoronoiEdge>>();
            foreach (FortuneVoronoiEdge edge in voronoiGraph.Edges)
            {
                if (!edge.NeedIgnore)
                {
                    if (edge.LeftData != null && !roundedEdges.ContainsKey(edge.LeftData))
                    {
                        roundedEdges.Add(edge.LeftData, new List<FortuneVoronoiEdge>());
                    }

                    if (edge.RightData != null && !roundedEdges.ContainsKey(edge.RightData))
                    {
                        roundedEdges.Add(edge.RightData, new List<FortuneVoronoiEdge>());
                    }

                    if (edge.LeftData != null)
                    {
                        roundedEdges[edge.LeftData].Add(edge);
                    }

                    if (edge.RightData != null)
                    {
                        roundedEdges[edge.RightData].Add(edge);
                    }
                }
            }
            return roundedEdges;
        }
    }
}

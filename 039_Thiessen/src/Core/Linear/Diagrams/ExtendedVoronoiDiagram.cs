using System;
using System.Collections.Generic;
using System.Linq;
using Thiessen.Core.Linear.AddAlgorithm;

namespace Thiessen.Core.Linear.Diagrams
{
    /// <summary>
    /// Voronoi diagram extended by information bout input points and sorted edges generated for them.
    /// </summary>
    class ExtendedVoronoiDiagram
    {
        public ExtendedVoronoiDiagram(Rectangle2D extentRectangle)
        {
            SitesByElements = new Dictionary<int, HashSet<int>>();
            ElementIdsForInputLines = new List<int>();
            Diagram = new InternalVoronoiDiagram(extentRectangle.X, extentRectangle.Y, extentRectangle.XMax, extentRectangle.YMax)
            {
                IsGrupping = false
            };

            SourceLines = new List<Line2D>();
        }

        InternalVoronoiDiagram Diagram { get; set; }
        //elements for input segments, elements store information about all edges around.
        //because numerica precision issues we need to use unique site IDS to determine which edges to use
        Dictionary<int, HashSet<int>> SitesByElements { get; set; }
        List<int> ElementIdsForInputLines { get; set; }

        List<Line2D> SourceLines { get; set; }
                
        Dictionary<int, HashSet<Edge>> EdgesByElement { get; set; }

        /// <summary>
        /// Adds a line to the Voronoi diagram.
        /// </summary>
        public void AddLine(Line2D line)
        {
            SourceLines.Add(line);
            Point2D p1 = line.Start;
            Point2D p2 = line.End;

            // Passing -1.0 to NextElement, then handing the results to AddSegmentElement, lets a
            // new segment's end points be tied to elements already in the diagram.
            Element e1 = Diagram.ElementList.NextElement(p1, -1.0d);
            Element e2 = Diagram.ElementList.NextElement(p2, -1.0d);

            Element e = Diagram.AddSegmentElement(p1, e1, p2, e2);
            // Element ids are stored in input order, so index i in GetEdgesForLine matches the
            // i-th line passed to AddLine.
            ElementIdsForInputLines.Add(e.Id);
            var siteIds = new HashSet<int>();
            // A segment element owns several sites, its end points and the segment itself;
            // collecting every reachable site id lets edges be matched by id rather than by
            // comparing coordinates.
            foreach (var site in e.Sites)
            {
                AddAllSiteIds(site, siteIds);
            }
            SitesByElements.Add(e.Id, siteIds);
        }

        public int SourceLinesCount { get { return ElementIdsForInputLines.Count; } }

        /// <summary>
        /// Recurses through EndSite children; a null site ends that branch, and the set stops an id
        /// from being added twice.
        /// </summary>
        private void AddAllSiteIds(Site site , HashSet<int> ids)
        {
            if (site == null) return;
            if (!ids.Contains(site.Id))
            {
                ids.Add(site.Id);
            }

            foreach (var child in site.EndSite)
            {
                AddAllSiteIds(child, ids);
            }            
        }

        /// <summary>
        /// Finalize voronoi diagram and load all information about input lines and favorite Edge for them.
        /// </summary>
        public void FinalizeDiagram()
        {
            //compute edges per ID
            var edgesBySiteId = new Dictionary<int, HashSet<Edge>>();
            foreach (var edge in Diagram.EdgeList)
            {
                // Null edges and line stripe edges are left out here and in GetAllEdges, so both
                // views of the diagram contain the same edges.
                if (edge.IsNullEdge() || edge.IsLineStripeEdge())
                    continue;
                
                var siteIds = new HashSet<int>();

                // Both sides of an edge count, so the edge is listed under the sites of each
                // neighbouring element.
                for (int i = 0; i < 2; i++)
                {
                    AddAllSiteIds(edge.Sites[i], siteIds);
                }

                foreach (var siteId in siteIds)
                {
                    HashSet<Edge> edges;
                    if (!edgesBySiteId.TryGetValue(siteId, out edges))
                    {
                        edgesBySiteId[siteId] = edges = new HashSet<Edge>();
                    }
                    edges.Add(edge);
                }
            }

            EdgesByElement = new Dictionary<int, HashSet<Edge>>();
            foreach (var lineId in SitesByElements.Keys)
            {
                var siteIds = SitesByElements[lineId];

                var edgesForLine = new HashSet<Edge>();
                foreach (var siteId in siteIds)
                {
                    // An input site with no usable edge adds nothing to the line's edge set.
                    HashSet<Edge> siteEdges;
                    if (!edgesBySiteId.TryGetValue(siteId, out siteEdges))
                        continue;
                    foreach (var edge in siteEdges)
                    {
                        edgesForLine.Add(edge);
                    }
                }
                EdgesByElement.Add(lineId, edgesForLine);
            }
        }

        
        /// <summary>
        /// Gets all edge contained by line with requested index.
        /// </summary>
        public HashSet<Edge> GetEdgesForLine(int originalOrderIndex)
        {
            // Valid only after FinalizeDiagram; until then EdgesByElement is null.
            return EdgesByElement[ElementIdsForInputLines[originalOrderIndex]];
        }

        /// <summary>
        /// Gets all valid edges in internal diagram.
        /// </summary>
        public IEnumerable<Edge> GetAllEdges()
        {
            foreach (var edge in Diagram.EdgeList)
            {
                if (edge.IsNullEdge() || edge.IsLineStripeEdge())
                        continue;
                yield return edge;
            }
        }
        
        /// <summary>
        /// Converts internal diagram to list of simple edges to be used publicly to draw diagram.
        /// </summary>
        public IList<SimpleLineEdge> ConvertToSimpleEdges()
        {            
            var converter = new SimpleEdgesConverter();            
            return converter.ConvertToVoronoiEdges(this, SourceLines);
        }
    }
}

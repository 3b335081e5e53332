// Stand-in for Triangle.NET (not served): the members 118's Hoehenmodell calls. GenericMesher.Triangulate builds the
// Delaunay triangulation of the given vertices with NetTopologySuite's DelaunayTriangulationBuilder; each triangle
// names its corners by vertex ID, the vertex's position in the list given to the mesher.
using System;
using System.Collections.Generic;
using Coordinate = NetTopologySuite.Geometries.Coordinate;
using NetTopologySuite.Triangulate;
using TriangleNet.Geometry;
using TriangleNet.Topology;

namespace TriangleNet.Geometry
{
    public class Vertex
    {
        public Vertex(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }
        public double Y { get; }

        /// <summary>The vertex's position in the list the mesher triangulated.</summary>
        public int ID { get; internal set; }
    }
}

namespace TriangleNet.Topology
{
    public class Triangle
    {
        internal Triangle(int p0, int p1, int p2)
        {
            P0 = p0;
            P1 = p1;
            P2 = p2;
        }

        /// <summary>IDs of the three corners.</summary>
        public int P0 { get; }
        public int P1 { get; }
        public int P2 { get; }
    }
}

namespace TriangleNet.Meshing
{
    public interface IMesh
    {
        ICollection<Triangle> Triangles { get; }
    }

    public class GenericMesher
    {
        /// <summary>
        /// Delaunay triangulation of the points. A point given twice is one corner (the ID of its first
        /// occurrence). Throws when the points span no triangle (fewer than three, or all on one line).
        /// </summary>
        public IMesh Triangulate(IList<Vertex> points)
        {
            var ids = new Dictionary<(double, double), int>();
            var sites = new List<Coordinate>();
            for (int i = 0; i < points.Count; i++)
            {
                points[i].ID = i;
                if (!ids.ContainsKey((points[i].X, points[i].Y)))
                {
                    ids.Add((points[i].X, points[i].Y), i);
                    sites.Add(new Coordinate(points[i].X, points[i].Y));
                }
            }

            var builder = new DelaunayTriangulationBuilder();
            builder.SetSites(sites);
            var triangles = new List<Triangle>();
            if (sites.Count >= 3)
            {
                foreach (Coordinate[] ring in builder.GetSubdivision().GetTriangleCoordinates(false))
                    triangles.Add(new Triangle(ids[(ring[0].X, ring[0].Y)], ids[(ring[1].X, ring[1].Y)], ids[(ring[2].X, ring[2].Y)]));
            }
            if (triangles.Count == 0)
                throw new ArgumentException("Die Punkte spannen kein Dreieck auf.", nameof(points));
            return new Mesh(triangles);
        }

        private class Mesh : IMesh
        {
            public Mesh(ICollection<Triangle> triangles) => Triangles = triangles;

            public ICollection<Triangle> Triangles { get; }
        }
    }
}

// Stand-in for SharpBoostVoronoi.BoostVoronoi, a native wrapper of the Boost.Polygon Voronoi
// builder that no registry serves. It computes the Voronoi diagram of the points and segments it
// is given: each segment is replaced by its two end points and a dense row of points along it,
// NetTopologySuite builds the Voronoi diagram of all these points, and the cells of one input
// (a point, a segment end, a segment) are joined into one cell. The boundary between two cells
// becomes one edge between the vertices where a third cell meets them; edges that reach the
// far guard points run to infinity (vertex -1), as in an unbounded diagram. Input points get the
// site indices before the segments. An edge between a point and a segment that does not end in
// that point is curved (IsLinear false); its true shape is left to the caller.
using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Algorithm;
using NetTopologySuite.Geometries;
using NetTopologySuite.Triangulate;
using Point = SharpBoostVoronoi.Input.Point;
using Segment = SharpBoostVoronoi.Input.Segment;
using SharpBoostVoronoi.Input;
using SharpBoostVoronoi.Output;

namespace SharpBoostVoronoi
{
    public class BoostVoronoi : IDisposable
    {
        /// <summary>Points placed along the longest segment; shorter ones get fewer, at least MinSamples.</summary>
        private const int MaxSamples = 400;
        private const int MinSamples = 8;
        private const int GuardPoints = 64;

        private readonly List<Point> _points = new List<Point>();
        private readonly List<Segment> _segments = new List<Segment>();
        private readonly List<Cell> _cells = new List<Cell>();
        private readonly List<Edge> _edges = new List<Edge>();
        private readonly List<Vertex> _vertices = new List<Vertex>();

        public long CountCells => _cells.Count;

        public void AddPoint(double x, double y) => _points.Add(new Point(x, y));

        public void AddSegment(double x1, double y1, double x2, double y2) =>
            _segments.Add(new Segment(new Point(x1, y1), new Point(x2, y2)));

        public Cell GetCell(long index) => _cells[(int)index];
        public Edge GetEdge(long index) => _edges[(int)index];
        public Vertex GetVertex(long index) => _vertices[(int)index];

        public Point RetrieveInputPoint(Cell cell)
        {
            if (cell.SourceCategory == CellSourceCatory.Single_Point) return _points[(int)cell.Site];
            var segment = RetrieveInputSegment(cell);
            return cell.SourceCategory == CellSourceCatory.SegmentStartPoint ? segment.Start : segment.End;
        }

        public Segment RetrieveInputSegment(Cell cell)
        {
            if (cell.Site < _points.Count) throw new ArgumentException("Cell belongs to an input point", nameof(cell));
            return _segments[(int)cell.Site - _points.Count];
        }

        private struct Key : IEquatable<Key>
        {
            public long Site;
            public CellSourceCatory Category;
            public bool Equals(Key other) => Site == other.Site && Category == other.Category;
            public override int GetHashCode() => (int)Site * 5 + (int)Category;
        }

        public void Construct()
        {
            _cells.Clear();
            _edges.Clear();
            _vertices.Clear();

            var owners = new Dictionary<Coordinate, Key>();
            void AddSite(double x, double y, long site, CellSourceCatory category)
            {
                var c = new Coordinate(x, y);
                if (!owners.ContainsKey(c)) owners.Add(c, new Key { Site = site, Category = category });
            }
            for (var i = 0; i < _points.Count; i++) AddSite(_points[i].X, _points[i].Y, i, CellSourceCatory.Single_Point);
            var longest = _segments.Select(Length).DefaultIfEmpty(0).Max();
            for (var j = 0; j < _segments.Count; j++)
            {
                var s = _segments[j];
                long site = _points.Count + j;
                AddSite(s.Start.X, s.Start.Y, site, CellSourceCatory.SegmentStartPoint);
                AddSite(s.End.X, s.End.Y, site, CellSourceCatory.SegmentEndPoint);
                var n = Math.Max(MinSamples, (int)Math.Ceiling(MaxSamples * Length(s) / longest));
                for (var k = 1; k < n; k++)
                {
                    var t = (double)k / n;
                    AddSite(s.Start.X + t * (s.End.X - s.Start.X), s.Start.Y + t * (s.End.Y - s.Start.Y), site, CellSourceCatory.Segment);
                }
            }
            if (owners.Count < 2) return;

            // A ring of guard points far outside keeps every input off the hull, so all cells of
            // the input are closed polygons; where a cell meets a guard cell it runs to infinity.
            var envelope = new Envelope();
            foreach (var c in owners.Keys) envelope.ExpandToInclude(c);
            var radius = 4 * Math.Max(Math.Max(envelope.Width, envelope.Height), 1);
            var guard = new Key { Site = -1 };
            for (var i = 0; i < GuardPoints; i++)
            {
                var angle = 2 * Math.PI * i / GuardPoints;
                owners[new Coordinate(envelope.Centre.X + radius * Math.Cos(angle), envelope.Centre.Y + radius * Math.Sin(angle))] = guard;
            }
            var builder = new VoronoiDiagramBuilder();
            builder.SetSites(owners.Keys.ToList());
            var cells = builder.GetSubdivision().GetVoronoiCellPolygons(new GeometryFactory());
            var atInfinity = new HashSet<Coordinate>(cells.Where(c => owners[(Coordinate)c.UserData].Equals(guard)).SelectMany(c => c.Coordinates));

            // Directed boundary pieces of every small cell, with the input they belong to.
            var pieceOwner = new Dictionary<(Coordinate, Coordinate), Key>();
            var pieces = new List<(Coordinate From, Coordinate To, Key Owner)>();
            foreach (var polygon in cells.OfType<Polygon>())
            {
                var owner = owners[(Coordinate)polygon.UserData];
                if (owner.Equals(guard)) continue;
                var ring = polygon.ExteriorRing.Coordinates;
                // Counter-clockwise by signed area, which tiny zigzags of nearly equal vertices do not upset.
                if (Area.OfRingSigned(ring) > 0) ring = Enumerable.Reverse(ring).ToArray();
                for (var i = 0; i + 1 < ring.Length; i++)
                {
                    if (ring[i].Equals2D(ring[i + 1])) continue;
                    pieceOwner[(ring[i], ring[i + 1])] = owner;
                    pieces.Add((ring[i], ring[i + 1], owner));
                }
            }

            // Boundary pieces of each joined cell: those whose reverse belongs to another input.
            var boundary = new Dictionary<Key, Dictionary<Coordinate, List<(Coordinate To, Key? Neighbour)>>>();
            foreach (var (from, to, owner) in pieces)
            {
                Key? neighbour = pieceOwner.TryGetValue((to, from), out var other) ? other : (Key?)null;
                if (neighbour.HasValue && neighbour.Value.Equals(owner)) continue;
                if (!boundary.TryGetValue(owner, out var outgoing)) boundary[owner] = outgoing = new Dictionary<Coordinate, List<(Coordinate, Key?)>>();
                if (!outgoing.TryGetValue(from, out var list)) outgoing[from] = list = new List<(Coordinate, Key?)>();
                list.Add((to, neighbour));
            }

            var vertexIndex = new Dictionary<Coordinate, long>();
            var edgeByEnds = new Dictionary<(long, long), int>();
            foreach (var cellKey in boundary.Keys.OrderBy(k => k.Site).ThenBy(k => k.Category))
            {
                foreach (var ring in Rings(boundary[cellKey]))
                {
                    AddCell(cellKey, ring, atInfinity, vertexIndex, edgeByEnds);
                }
            }
        }

        private static double Length(Segment s) => Math.Sqrt((s.End.X - s.Start.X) * (s.End.X - s.Start.X) + (s.End.Y - s.Start.Y) * (s.End.Y - s.Start.Y));

        /// <summary>Chains the boundary pieces of one cell into closed rings.</summary>
        private static IEnumerable<List<(Coordinate From, Coordinate To, Key? Neighbour)>> Rings(Dictionary<Coordinate, List<(Coordinate To, Key? Neighbour)>> outgoing)
        {
            while (true)
            {
                var start = outgoing.FirstOrDefault(p => p.Value.Count > 0).Key;
                if (start == null) yield break;
                var ring = new List<(Coordinate, Coordinate, Key?)>();
                var at = start;
                while (outgoing.TryGetValue(at, out var list) && list.Count > 0)
                {
                    var (to, neighbour) = list[list.Count - 1];
                    list.RemoveAt(list.Count - 1);
                    ring.Add((at, to, neighbour));
                    at = to;
                    if (at.Equals2D(start)) break;
                }
                yield return ring;
            }
        }

        private void AddCell(Key key, List<(Coordinate From, Coordinate To, Key? Neighbour)> ring, HashSet<Coordinate> atInfinity,
            Dictionary<Coordinate, long> vertexIndex, Dictionary<(long, long), int> edgeByEnds)
        {
            // Start the ring where the neighbour changes, so that each run of one neighbour is one edge.
            var first = Enumerable.Range(0, ring.Count).FirstOrDefault(i => !Equals(ring[i].Neighbour, ring[(i + ring.Count - 1) % ring.Count].Neighbour));
            var cell = new Cell { Index = _cells.Count, Site = key.Site, SourceCategory = key.Category };
            _cells.Add(cell);
            for (var i = 0; i < ring.Count;)
            {
                var from = ring[(first + i) % ring.Count];
                var j = i;
                while (j + 1 < ring.Count && Equals(ring[(first + j + 1) % ring.Count].Neighbour, from.Neighbour)) j++;
                var to = ring[(first + j) % ring.Count];
                i = j + 1;
                if (!from.Neighbour.HasValue) continue; // piece towards infinity

                var edge = new Edge
                {
                    Start = atInfinity.Contains(from.From) ? -1 : VertexId(from.From, vertexIndex),
                    End = atInfinity.Contains(to.To) ? -1 : VertexId(to.To, vertexIndex),
                    Cell = cell.Index,
                    IsLinear = !IsCurved(key, from.Neighbour.Value)
                };
                var index = _edges.Count;
                _edges.Add(edge);
                cell.EdgesIndex.Add(index);
                var ends = (VertexId(from.From, vertexIndex), VertexId(to.To, vertexIndex));
                if (edgeByEnds.TryGetValue((ends.Item2, ends.Item1), out var twin))
                {
                    _edges[twin].Twin = index;
                    edge.Twin = twin;
                }
                else
                {
                    edgeByEnds[ends] = index;
                }
            }
        }

        private long VertexId(Coordinate c, Dictionary<Coordinate, long> vertexIndex)
        {
            if (!vertexIndex.TryGetValue(c, out var index))
            {
                index = _vertices.Count;
                _vertices.Add(new Vertex(c.X, c.Y));
                vertexIndex.Add(c, index);
            }
            return index;
        }

        private bool IsCurved(Key a, Key b)
        {
            if (a.Category == CellSourceCatory.Segment) (a, b) = (b, a);
            if (a.Category == CellSourceCatory.Segment || b.Category != CellSourceCatory.Segment) return false;
            var point = a.Category == CellSourceCatory.Single_Point ? _points[(int)a.Site]
                : RetrieveInputPoint(new Cell { Site = a.Site, SourceCategory = a.Category });
            var segment = _segments[(int)b.Site - _points.Count];
            return !(Same(point, segment.Start) || Same(point, segment.End));
        }

        private static bool Same(Point p, Point q) => p.X == q.X && p.Y == q.Y;

        public void Dispose()
        {
            _cells.Clear();
            _edges.Clear();
            _vertices.Clear();
        }
    }
}

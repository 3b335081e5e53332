// Stand-in for the output types of SharpBoostVoronoi (a native Boost.Polygon wrapper that no
// registry serves); members as Voronoi.Business reads them.
using System.Collections.Generic;

namespace SharpBoostVoronoi.Output
{
    /// <summary>What input a cell belongs to: an input point, one end of an input segment, or the segment itself.</summary>
    public enum CellSourceCatory
    {
        Single_Point,
        Point = Single_Point,
        SegmentStartPoint,
        SegmentEndPoint,
        Segment
    }

    public class Vertex
    {
        public Vertex(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }
        public double Y { get; }
    }

    /// <summary>Half edge of a cell; Start or End is -1 where the edge runs to infinity.</summary>
    public class Edge
    {
        public long Start { get; internal set; }
        public long End { get; internal set; }
        public long Twin { get; internal set; } = -1;
        public long Cell { get; internal set; }
        public bool IsLinear { get; internal set; }
    }

    /// <summary>Cell of one input site; its edges run counter-clockwise around it.</summary>
    public class Cell
    {
        internal long Index { get; set; }
        public long Site { get; internal set; }
        public CellSourceCatory SourceCategory { get; internal set; }
        public List<long> EdgesIndex { get; } = new List<long>();
        public bool ContainsPoint => SourceCategory != CellSourceCatory.Segment;
        public bool ContainsSegment => SourceCategory == CellSourceCatory.Segment;
    }
}

namespace SharpBoostVoronoi.Input
{
    public class Point
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }
        public double Y { get; }
    }

    public class Segment
    {
        public Segment(Point start, Point end)
        {
            Start = start;
            End = end;
        }

        public Point Start { get; }
        public Point End { get; }
    }
}

// Written from its caller (SketchHelper): builds the hand-drawn ("sketch") outlines of lines,
// polylines, rectangles, polygons and ellipses, which no part holds. Every segment is drawn as
// two strokes, each a cubic curve whose ends and bend points are moved a little at random.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using C1.Chart;

namespace Rough.Net
{
    /// <summary>
    /// Kind of a set of path operations; only Up (a path to stroke) is produced here.
    /// </summary>
    public enum ScrollDirection
    {
        Up,
        Down,
        Both
    }

    /// <summary>
    /// Kind of a path operation: Start moves the pen, Center draws a cubic curve (three points),
    /// End a straight line (one point).
    /// </summary>
    public enum PlacementMode
    {
        Start,
        Center,
        End
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PathOp
    {
        public PathOp(PlacementMode type, params double[] data)
        {
            OpType = type;
            Data = data;
        }

        public PlacementMode OpType { get; }
        public double[] Data { get; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PathFigure
    {
        public ScrollDirection OpsetType { get; set; } = ScrollDirection.Up;
        public List<PathOp> Ops { get; } = new List<PathOp>();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class RenderPlan
    {
        public List<PathFigure> Sets { get; } = new List<PathFigure>();
        public Dictionary<string, string> Options { get; } = new Dictionary<string, string>();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PathBuilder
    {
        const int Seed = 1;
        const double Roughness = 1;
        Random _random = new Random(Seed);

        public PathBuilder(Dictionary<string, string> options)
        {
        }

        /// <summary>
        /// Starts the random offsets over, so the same shapes come out the same way again.
        /// </summary>
        public void ClearCache()
        {
            _random = new Random(Seed);
        }

        double Offset(double max)
        {
            return Roughness * (2 * _random.NextDouble() - 1) * max;
        }

        void AddSegment(PathFigure fig, double x1, double y1, double x2, double y2, bool move)
        {
            double len = Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
            double off = Math.Min(2, 0.02 * len + 0.5);
            for (int pass = 0; pass < 2; pass++)
            {
                if (move || pass > 0)
                    fig.Ops.Add(new PathOp(PlacementMode.Start, x1 + Offset(off), y1 + Offset(off)));
                double bend = off * (pass + 1);
                fig.Ops.Add(new PathOp(PlacementMode.Center,
                    x1 + 0.5 * (x2 - x1) + Offset(bend), y1 + 0.5 * (y2 - y1) + Offset(bend),
                    x1 + 0.75 * (x2 - x1) + Offset(bend), y1 + 0.75 * (y2 - y1) + Offset(bend),
                    x2 + Offset(off), y2 + Offset(off)));
            }
        }

        RenderPlan Plan(PathFigure fig)
        {
            var plan = new RenderPlan();
            plan.Sets.Add(fig);
            return plan;
        }

        public RenderPlan Line(double x1, double y1, double x2, double y2)
        {
            var fig = new PathFigure();
            AddSegment(fig, x1, y1, x2, y2, true);
            return Plan(fig);
        }

        public RenderPlan LineArray(_Point[] points)
        {
            var fig = new PathFigure();
            for (int i = 1; i < points.Length; i++)
                AddSegment(fig, points[i - 1].X, points[i - 1].Y, points[i].X, points[i].Y, true);
            return Plan(fig);
        }

        public RenderPlan Polygon(_Point[] points)
        {
            var fig = new PathFigure();
            for (int i = 0; i < points.Length; i++)
            {
                var a = points[i];
                var b = points[(i + 1) % points.Length];
                AddSegment(fig, a.X, a.Y, b.X, b.Y, true);
            }
            return Plan(fig);
        }

        public RenderPlan Rectangle(double x, double y, double w, double h)
        {
            return Polygon(new[] { new _Point(x, y), new _Point(x + w, y), new _Point(x + w, y + h), new _Point(x, y + h) });
        }

        /// <summary>
        /// An ellipse of the given centre, width and height as a closed chain of jittered points.
        /// </summary>
        public RenderPlan Ellipse(double cx, double cy, double w, double h)
        {
            var fig = new PathFigure();
            double rx = 0.5 * w, ry = 0.5 * h;
            int n = Math.Max(8, (int)(Math.PI * (rx + ry) / 6));
            double off = Math.Min(2, 0.05 * Math.Min(rx, ry) + 0.5);
            var pts = new _Point[n + 1];
            for (int i = 0; i < n; i++)
            {
                double a = 2 * Math.PI * i / n;
                pts[i] = new _Point(cx + (rx + Offset(off)) * Math.Cos(a), cy + (ry + Offset(off)) * Math.Sin(a));
            }
            pts[n] = pts[0];
            fig.Ops.Add(new PathOp(PlacementMode.Start, pts[0].X, pts[0].Y));
            for (int i = 1; i <= n; i++)
                fig.Ops.Add(new PathOp(PlacementMode.End, pts[i].X, pts[i].Y));
            return Plan(fig);
        }
    }
}

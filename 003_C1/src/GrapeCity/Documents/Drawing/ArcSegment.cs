/*
 * Builds C1 paths from drawing calls. PathEx wraps an IPath, opens its sink when constructed, and
 * keeps line, Bézier, quadratic and arc segments in a list until EndFigure writes them to the sink
 * in the order they were added. A figure that received no segments is never written. Callers use
 * BeginFigure, the Add methods, then EndFigure or CancelFigure for each figure, and finally Close
 * and Dispose. GetBounds reports an empty rectangle until at least one figure has been written,
 * and ArcSegmentExtensions copies an arc into the C1 arc type the sink accepts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GrapeCity.Documents.Drawing;
using ArcSegment = GrapeCity.Documents.Drawing.ArcSegment;

internal static class ArcSegmentExtensions
{
    /// <summary>
    /// Copies the arc field by field: Point and Size go through the pass-through Identity helpers
    /// and are then cast to the C1 interop point and size types, while ArcSize, RotationAngle and
    /// SweepDirection are assigned directly.
    /// </summary>
    public static C1.Document.Util.ArcSegment ToArcSegment(this GrapeCity.Documents.Drawing.ArcSegment arcSegment)
    {
        var size = arcSegment.Size.Identity();

        return new C1.Document.Util.ArcSegment
        {
            ArcSize = arcSegment.ArcSize,
            Point = (C1.Interop.Point)arcSegment.Point.Identity(),
            RotationAngle = arcSegment.RotationAngle,
            Size = (C1.Interop.Size)size,
            SweepDirection = arcSegment.SweepDirection
        };
    }
}

namespace GrapeCity.Documents.Drawing {
    /// <summary>
    /// Encapsulates an <see cref="C1.Document.Util.IPath"/> interface and builds its figures from added segments.
    /// </summary>
    public partial class PathEx : IDisposable
    {
        /// <summary>
        /// Both fields are public, and Dispose sets them to null, so code that reads them after
        /// disposal gets null.
        /// </summary>
        public C1.Document.Util.IPath Path;
        public C1.Document.Util.IPathSink PathSink;

        public PathEx(C1.Document.Util.IPath path)
        {
            Path = path;
            // The sink is opened once, here; every later call writes into this same sink until it
            // is closed or disposed.
            PathSink = path.Open();
        }

        /// <summary>
        /// The finalizer passes false, and Dispose(bool) releases nothing in that case, so the sink
        /// and path are released only by an explicit Dispose call.
        /// </summary>
        ~PathEx()
        {
            Dispose(false);
        }

        protected void Dispose(bool disposing)
        {
            // Checking PathSink makes a second Dispose do nothing, because the first call sets it
            // to null; the sink is disposed before the path it was opened from.
            if (disposing && PathSink != null)
            {
                PathSink.Dispose();
                PathSink = null;

                Path.Dispose();
                Path = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Set by Close so that the sink's Close runs at most once.
        /// </summary>
        bool closed;
        public bool IsClosed { get { return closed; } }

        bool figureStarted;
        public bool FigureStarted { get { return figureStarted; } }

        /// <summary>
        /// Holds the current figure's segments until EndFigure, so an empty figure can be skipped,
        /// or CancelFigure can drop the figure, without touching the sink.
        /// </summary>
        List<PathSegment> segments = new List<PathSegment>();
        public bool FigureHasSegments { get { return segments.Count > 0; } }

        /// <summary>
        /// Becomes true after the first non-empty figure is written and is never reset, so
        /// GetBounds returns RectangleF.Empty for a path that has not had one.
        /// </summary>
        bool hasBounds;

        public void Close()
        {
            if (!closed)
            {
                PathSink.Close();
                closed = true;
            }
        }

        public RectangleF GetBounds(System.Numerics.Matrix3x2 worldTransform)
        {
            if (hasBounds)
            {
                // The System.Numerics transform is converted with ToMatrix, and each component of
                // the returned rectangle is cast to float.
                var r = Path.GetBounds(worldTransform.ToMatrix());
                return new RectangleF((float)r.X, (float)r.Y, (float)r.Width, (float)r.Height);
            }
            return RectangleF.Empty;
        }

        public void SetFillMode(FillMode fillMode)
        {
            PathSink.SetFillMode(fillMode);
        }

        PointF figureStart;
        public void BeginFigure(PointF point)
        {
            // Only records the start point, and nothing reaches the sink until EndFigure has
            // segments. figureStart is not reset, so without a new BeginFigure the previous start,
            // or (0,0) at first, is used.
            figureStart = point;
            figureStarted = true;
        }

        public void EndFigure(FigureEnd figureEnd)
        {
            int count = segments.Count;
            // With no segments buffered, nothing is sent to the sink and hasBounds stays as it
            // was, but figureStarted is still cleared below.
            if (count > 0)
            {
                // Every figure begins with FigureBegin.Filled; only the end kind comes from the
                // caller.
                PathSink.BeginFigure((C1.Interop.Point)figureStart.Identity(), C1.Document.Util.FigureBegin.Filled);

                for (int i = 0; i < count; i++)
                {
                    PathSegment segment = segments[i];

                    // Each segment is dispatched by a runtime type test, and an entry that matches
                    // none of the four types is passed over without error.
                    LineSegment lineSegment = segment as LineSegment;
                    if (lineSegment != null)
                    {
                        PathSink.AddLine((C1.Interop.Point)lineSegment.Point.Identity());
                        continue;
                    }

                    BezierSegment bezierSegment = segment as BezierSegment;
                    if (bezierSegment != null)
                    {
                        PathSink.AddBeizer((C1.Interop.Point)bezierSegment.ControlPoint1.Identity(), (C1.Interop.Point)bezierSegment.ControlPoint2.Identity(), (C1.Interop.Point)bezierSegment.EndPoint.Identity());
                        continue;
                    }

                    QuadraticBezierSegment quadSegment = segment as QuadraticBezierSegment;
                    if (quadSegment != null)
                    {
                        PathSink.AddQuadraticBeizer((C1.Interop.Point)quadSegment.ControlPoint.Identity(), (C1.Interop.Point)quadSegment.EndPoint.Identity());
                        continue;
                    }

                    ArcSegmentEntry arcSegment = segment as ArcSegmentEntry;
                    if (arcSegment != null)
                    {
                        PathSink.AddArc(arcSegment.Segment.ToArcSegment());
                    }
                }

                PathSink.EndFigure(figureEnd);
                hasBounds = true;

                // Clearing after the segments are written readies the list for the next figure.
                segments.Clear();
            }

            figureStarted = false;
        }

        public void CancelFigure()
        {
            // Drops the buffered segments without writing anything to the sink; figureStart keeps
            // its value.
            segments.Clear();
            figureStarted = false;
        }

        public void AddArc(ArcSegment arcSegment)
        {
            // The Add methods only buffer and do not check FigureStarted, so segments added before
            // BeginFigure are still written by the next EndFigure, using whatever start point is
            // stored.
            segments.Add(new ArcSegmentEntry { Segment = arcSegment });
        }

        public void AddLine(PointF pointTo)
        {
            segments.Add(new LineSegment { Point = pointTo });
        }

        public void AddBezier(PointF p1, PointF p2, PointF endPoint)
        {
            segments.Add(new BezierSegment { ControlPoint1 = p1, ControlPoint2 = p2, EndPoint = endPoint });
        }

        public void AddQuadraticBezier(PointF p1, PointF endPoint)
        {
            segments.Add(new QuadraticBezierSegment { ControlPoint = p1, EndPoint = endPoint });
        }

        class LineSegment : PathSegment
        {
            public PointF Point;
        }

        class BezierSegment : PathSegment
        {
            public PointF ControlPoint1, ControlPoint2;
            public PointF EndPoint;
        }

        class QuadraticBezierSegment : PathSegment
        {
            public PointF ControlPoint;
            public PointF EndPoint;
        }

        class ArcSegmentEntry : PathSegment
        {
            public ArcSegment Segment;
        }
    }
}

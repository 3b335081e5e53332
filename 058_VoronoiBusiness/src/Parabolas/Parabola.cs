using System;
using System.Collections.Generic;
using Voronoi.Domain;

namespace Voronoi.Business.Parabolas
{
    /// <summary>
    /// The curve of points as far from the focus as from the line through the directrix segment:
    /// the Voronoi edge between an input point and an input segment.
    /// </summary>
    public class Parabola
    {
        private const int MAX_PIECES = 100;

        private readonly VoronoiPoint _focus;
        private readonly VoronoiPoint _lineStart;
        private readonly double _ux;
        private readonly double _uy;

        public Parabola(VoronoiPoint focus, VoronoiPoint lineStart, VoronoiPoint lineEnd)
        {
            _focus = focus;
            _lineStart = lineStart;
            var length = lineStart.DistanceTo(lineEnd);
            if (length < double.Epsilon)
            {
                throw new ArgumentException("Directrix must not be a point", nameof(lineEnd));
            }
            _ux = (lineEnd.X - lineStart.X) / length;
            _uy = (lineEnd.Y - lineStart.Y) / length;
        }

        /// <summary>
        /// Points along the curve from start to end (both given points kept as they are), with
        /// pieces no longer than about one original unit, which is diagramScale engine units.
        /// </summary>
        public IList<VoronoiPoint> Densify2(VoronoiPoint start, VoronoiPoint end, double diagramScale)
        {
            // Along-line coordinate t and distance d from the line, relative to the focus foot.
            var focusT = Along(_focus);
            var height = Across(_focus);
            if (Math.Abs(height) < double.Epsilon)
            {
                throw new InvalidOperationException("Focus lies on the directrix");
            }
            var t0 = Along(start) - focusT;
            var t1 = Along(end) - focusT;
            var pieces = (int)Math.Min(MAX_PIECES, Math.Max(1, Math.Ceiling(Math.Abs(t1 - t0) / diagramScale)));

            var result = new List<VoronoiPoint> { start };
            for (var i = 1; i < pieces; i++)
            {
                var t = t0 + (t1 - t0) * i / pieces;
                // Equal distances: d = (t^2 + h^2) / (2h), on the focus side of the line.
                var d = (t * t + height * height) / (2 * height);
                var along = focusT + t;
                result.Add(new VoronoiPoint(_lineStart.X + along * _ux - d * _uy,
                                            _lineStart.Y + along * _uy + d * _ux));
            }
            result.Add(end);
            return result;
        }

        private double Along(VoronoiPoint p) => (p.X - _lineStart.X) * _ux + (p.Y - _lineStart.Y) * _uy;

        /// <summary>
        /// Signed distance, positive to the left of the directrix.
        /// </summary>
        private double Across(VoronoiPoint p) => -(p.X - _lineStart.X) * _uy + (p.Y - _lineStart.Y) * _ux;
    }
}

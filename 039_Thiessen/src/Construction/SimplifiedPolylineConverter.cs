/*
 * Converts an engine polyline into a SimplifiedPolyline holding its extent and its segments as
 * plain coordinate lines, in the polyline's segment order. One shared instance is exposed through
 * Default, and the private constructor prevents others.
 */
using System.Collections.Generic;
using System.Linq;
using Thiessen.Construction.Components;
using Thiessen.CoreGeometry;
using Thiessen.Utilities;

namespace Thiessen.Construction
{
    internal class SimplifiedPolylineConverter
    {
        private static SimplifiedPolylineConverter m_instance;

        private SimplifiedPolylineConverter()
        {
        }

        public static SimplifiedPolylineConverter Default
        {
            get
            {
                // The instance is created on the first read of Default and reused afterwards.
                return m_instance ?? (m_instance = new SimplifiedPolylineConverter());
            }
        }

        public SimplifiedPolyline ConvertToSimplifiedPolyline(IEnginePolyline polyline)
        {
            SimplifiedPolyline result = new SimplifiedPolyline()
            {
                PolylineExtent = polyline.ShapeExtent
            };

            IEnumerable<GeometryLine> segments = GetPolylineAsLineSegments(polyline);
            foreach (GeometryLine segment in segments)
            {
                result.Segments.Add(segment);
            }

            return result;
        }

        private IEnumerable<GeometryLine> GetPolylineAsLineSegments(IEnginePolyline polyline)
        {
            return polyline.ToSegments().Select(s => GetSegmentLine(s));
        }

        private GeometryLine GetSegmentLine(IEngineSegment segment)
        {
            // Only the two end points are kept, so a segment's shape between them is not carried
            // into the GeometryLine.
            return new GeometryLine(segment.FromPoint.X, segment.FromPoint.Y, segment.ToPoint.X, segment.ToPoint.Y);
        }
    }
}

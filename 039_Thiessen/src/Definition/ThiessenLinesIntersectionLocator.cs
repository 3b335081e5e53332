/*
 * Finds where two thiessen polylines meet. True crossings come first; only when there are none
 * does it test four endpoint-to-curve distances in a fixed order and return the first that is
 * below Tolerance.
 */
using System.Collections.Generic;
using System.Linq;
using Thiessen.CoreGeometry;

namespace Thiessen.Definition
{
    public class ThiessenLinesIntersectionLocator
    {
        public double Tolerance { get; set; }

        /// <summary>
        /// Results come from a lazy iterator when the fallback runs, so the endpoint distances are
        /// computed only when the caller enumerates.
        /// </summary>
        public IEnumerable<IEnginePoint> FindCrossingPoint(IThiessenLine newThiessenLine, IThiessenLine existingThiessenLine)
        {
            var existingPolyline = existingThiessenLine.Polyline;
            var results = newThiessenLine.Polyline.GetCrossingPoints(existingPolyline);
            if (!results.Any())
            {
                results = FindEndPointCrossingWithinToleranceIfAny(newThiessenLine.Polyline, existingThiessenLine.Polyline);
            }

            return results;
        }

        /// <summary>
        /// The checks run in this order: the new line's start, then its end against the existing
        /// line, then the existing line's end, then its start against the new line. At most one
        /// point is yielded. With Tolerance at its default of 0, no distance is below it and
        /// nothing is returned.
        /// </summary>
        private IEnumerable<IEnginePoint> FindEndPointCrossingWithinToleranceIfAny(IEnginePolyline newPolyline, IEnginePolyline existingPolyline)
        {
            double distance;
            var point = existingPolyline.GetSelfDisposableClosestCurvePoint(newPolyline.FromPoint, out distance);
            if (distance < Tolerance)
            {
                yield return point.CreateClone<IEnginePoint>();
                yield break;
            }

            point = existingPolyline.GetSelfDisposableClosestCurvePoint(newPolyline.ToPoint, out distance);
            if (distance < Tolerance)
            {
                yield return point.CreateClone<IEnginePoint>();
                yield break;
            }

            point = newPolyline.GetSelfDisposableClosestCurvePoint(existingPolyline.ToPoint, out distance);
            if (distance < Tolerance)
            {
                yield return point.CreateClone<IEnginePoint>();
                yield break;
            }

            point = newPolyline.GetSelfDisposableClosestCurvePoint(existingPolyline.FromPoint, out distance);
            if (distance < Tolerance)
            {
                yield return point.CreateClone<IEnginePoint>();
            }
        }
    }
}

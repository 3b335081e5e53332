/*
 * Abstract polyline geometry: subclasses implement length, segment listing, equality, crossing
 * points, closest-point queries, splitting, buffering and crossing tests, while this base supplies
 * the one concrete method, conversion to a SimplifiedPolyline. ThiessenLine relies on ToSegments,
 * IsConsistingOfSingleSegment, IsEqualToPolyline and SplitAtPointIfRequired, and the relationship
 * checker on Buffer and IsCrossingPolyline.
 */
using System;
using System.Collections.Generic;
using Thiessen.Construction;
using Thiessen.Construction.Components;
using Thiessen.Core.Classic.Diagrams;

namespace Thiessen.CoreGeometry {
    public abstract class EnginePolyline : EngineGeometry, IEnginePolyline {
        public abstract double Length {
            get;
        }

        public abstract IEnumerable<IEngineSegment> ToSegments();

        public abstract bool IsEqualToPolyline(IEnginePolyline otherPolyline);

        public abstract IEnumerable<IEnginePoint> GetCrossingPoints(IEnginePolyline other);

        public abstract IEnginePoint GetClosestCurvePoint(IEnginePoint point, out double distance);

        public abstract IEnginePoint GetSelfDisposableClosestCurvePoint(IEnginePoint point, out double distance);

        /// <summary>
        /// Delegates to the static SimplifiedPolylineConverter.Default, so the result depends on
        /// whichever converter that slot holds.
        /// </summary>
        public SimplifiedPolyline ConvertToSimplifiedPolyline() {
            return SimplifiedPolylineConverter.Default.ConvertToSimplifiedPolyline(this);
        }

        public abstract IEnginePoint FromPoint {
            get;
        }

        public abstract IEnginePoint ToPoint {
            get;
        }

        public abstract void SplitAtPointIfRequired(IEnginePoint point, double tolerance);

        public abstract bool IsConsistingOfSingleSegment {
            get;
        }

        public abstract IEnginePolygon Buffer(double distance);

        public abstract bool IsCrossingPolyline(IEnginePolyline otherPolyline);
    }
}

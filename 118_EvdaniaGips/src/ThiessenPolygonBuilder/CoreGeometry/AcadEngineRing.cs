using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.CoreGeometry;

namespace Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry
{
    /// <summary>
    /// Represents an "Acad ring" or an ordered collection of connected paths which form, to the naked eye,
    /// a polygon. The nomenclature is a holdover from old code
    /// </summary>
    public class AcadEngineRing : EngineRing
    {
        /// <summary>
        /// All of the path objects which make up this ring
        /// </summary>
        public List<IEngineSegment> InternalShape{get;set;}

        /// <summary>
        /// Only AddEdge sets this flag again; changing InternalShape directly or calling
        /// ReverseOrientation leaves a stale cached extent.
        /// </summary>
        private bool m_ExtentNeedsUpdate = true;

        private Extent m_extent;
        /// <summary>
        /// Constructs an extent by running a super quick iteration through all points
        /// </summary>
        public override Extent ShapeExtent
        {
            get
            {
                if (m_extent == null)
                {
                    m_ExtentNeedsUpdate = true;
                    m_extent = new Extent();
                }
                if (m_ExtentNeedsUpdate)
                {
                    // With no segments the extent stays inverted, with minimum values of
                    // double.MaxValue and maximum values of double.MinValue.
                    m_extent.XMin = double.MaxValue;
                    m_extent.YMin = double.MaxValue;
                    m_extent.XMax = double.MinValue;
                    m_extent.YMax = double.MinValue;
                    foreach (var seg in InternalShape)
                        {

                            if (seg.FromPoint.X > m_extent.XMax)
                                m_extent.XMax = seg.FromPoint.X;
                            if (seg.FromPoint.X < m_extent.XMin)
                                m_extent.XMin = seg.FromPoint.X;
                            if (seg.ToPoint.X > m_extent.XMax)
                                m_extent.XMax = seg.ToPoint.X;
                            if (seg.ToPoint.X < m_extent.XMin)
                                m_extent.XMin = seg.ToPoint.X;

                            if (seg.FromPoint.Y > m_extent.YMax)
                                m_extent.YMax = seg.FromPoint.Y;
                            if (seg.FromPoint.Y < m_extent.YMin)
                                m_extent.YMin = seg.FromPoint.Y;
                            if (seg.ToPoint.Y > m_extent.YMax)
                                m_extent.YMax = seg.ToPoint.Y;
                            if (seg.ToPoint.Y < m_extent.YMin)
                                m_extent.YMin = seg.ToPoint.Y;
                        }
                   m_ExtentNeedsUpdate = false;
                }

                return m_extent;
            }
        }

        public override bool IsEmpty
        {
            get { return !(InternalShape != null && InternalShape.Any() && ToSegments().Any()); }
        }

        public override IEngineGeometry CreateClone()
        {
            // The clone gets its own copies of the segments, so adding edges to or reversing one ring
            // leaves the other as it was.
            return new AcadEngineRing() {InternalShape = InternalShape?.Select(segment => (IEngineSegment)segment.CreateClone()).ToList()};
        }

        public override IEnumerable<IEngineSegment> ToSegments()
        {
            List<IEngineSegment> retval = new List<IEngineSegment>();
            foreach (var seg in InternalShape)
            {
                retval.Add(seg);
            }
            return retval;
        }

        /// <summary>
        /// Calculates the distance from a given point to the closest part of the ring. This was built to make sure
        /// that each member of line has the same index as their corresponding segment.
        /// </summary>
        public override double GetDistanceFromPoint(IEnginePoint point, out double distanceAlongRing)
        {
            double distance = double.MaxValue;
            Point2d thePoint = new Point2d(point.X, point.Y);
            int i = 0;
            int closestIndex = 0;
            // Each segment is cast to AcadEngineSegment, so segments of another type throw
            // InvalidCastException.
            foreach (AcadEngineSegment line in InternalShape)
            {
                var dist = line.InternalShape.GetDistanceTo(thePoint);
                if (dist < distance)
                {
                    distance = dist;
                    closestIndex = i;
                }
                i++;
            }

            distanceAlongRing = 0;
            // The along-ring distance runs to the start of the closest segment, not to the nearest
            // point on it; for segments of length 3 and 4 with the nearest one at index 2, the
            // value is 7.
            for (int j = 0; j < closestIndex; j++)
            {
                distanceAlongRing += InternalShape[j].Length;
            }

            return distance;
        }

        public override IEngineSegment GetSegment(int segmentIndex)
        {
            return InternalShape[segmentIndex];
        }

        public override int SegmentCount
        {
            get { return ToSegments().Count(); }
        }

        public override IEngineRing CloneEmpty()
        {
            return AcadEngineGeometryFactory.AcadDefault.CreateRing();
        }


        public override void ReverseOrientation()
        {
            // The list is reversed first and then each segment's endpoints are swapped, which
            // keeps neighbouring segments connected end to start.
            InternalShape.Reverse();
            foreach (IEngineSegment seg in InternalShape)
            {
                var temp = seg.FromPoint;
                seg.FromPoint = seg.ToPoint;
                seg.ToPoint = temp;
            }
        }

        /// <summary>
        /// Acad polygons must always be made from exterior rings (it is important to note that what we are discussing here
        /// are "Esri" Polygons not "Acad" Polygons, so for all intents and purposes this has to alyways be true
        /// </summary>
        public override bool IsExterior
        {
            get
            {
                return true;
            }
        }

        public override void AddEdge(IEnginePath path)
        {
            for (int i = 0; i < path.SegmentCount; i++)
            {
                InternalShape.Add(path.GetSegment(i));
            }

            m_ExtentNeedsUpdate = true;
        }

        public override IEnumerable<IEnginePoint> ToPoints()
        {
            List<IEnginePoint> retval = new List<IEnginePoint>();
            foreach (var s in ToSegments())
            {
                retval.Add(s.FromPoint);
            }

            // First() throws on a ring with no segments. The first point is repeated so that the
            // returned list describes a closed sequence.
            retval.Add(retval.First());

            return retval;
        }

        public override void Project(IEngineSpatialReference spatialReference)
        {
        }
    }
}

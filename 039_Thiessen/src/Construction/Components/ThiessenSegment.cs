using System.Collections.Generic;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.Core.Classic.Fortune;
using Thiessen.CoreGeometry;
using Thiessen.Utilities;

namespace Thiessen.Construction.Components {

    ///<summary>
    ///It is the class representing base line segments that make up the Thiessen polygons.
    ///</summary>
    ///<remarks>Internal use.</remarks>
    public class ThiessenSegment : IThiessenSegment, IThiessenSegmentEdit
    {
        /// <summary>
        /// Keys are distances from the first point, compared with tolerance, so points closer than
        /// the tolerance count as equal keys.
        /// </summary>
        private readonly RepresentationDistanceComparer m_distanceComparer;

        /// <summary>
        /// Tolerance. Simmilar to snap tolerance
        /// </summary>
        protected readonly double m_tolerance;

        /// <summary>
        /// Start offset
        /// </summary>
        protected readonly double m_startOffset;

        private Extent m_extent;
        
        private IEnginePoint m_startRepresentationPoint;

        private IEnginePoint m_endRepresentationPoint;        

        /// <summary>
        ///Initializes a new instance of the <see cref="ThiessenSegment"/> class.
        /// </summary>
        public ThiessenSegment(IEngineSegment segment, string parentID, int localID, double tolerance)
        {
            ParentID = parentID;
            LocalID = localID;
            Segment = segment;
            From = new FortuneVector(segment.FromPoint.X, segment.FromPoint.Y) ;
            To = new FortuneVector(segment.ToPoint.X, segment.ToPoint.Y) ;
            m_tolerance = tolerance;
            m_startOffset = tolerance;
            m_distanceComparer = new RepresentationDistanceComparer(tolerance);
            RepresentingVectors = new SortedList<double, FortuneVector>(m_distanceComparer);
        }

        /// <summary>
        /// Unique parent ID.
        /// </summary>
        public string ParentID { get; private set; }

        /// <summary>
        /// Local ID of the segment.
        /// </summary>
        public int LocalID { get; private set; }

        /// <summary>
        /// Collection of representing points.
        /// </summary>
        protected SortedList<double, FortuneVector> RepresentingVectors { get; set; }

        /// <summary>
        /// Setting segment from.
        /// </summary>
        public FortuneVector From { get; protected set; }

        /// <summary>
        /// Setting segment to.
        /// </summary>
        public FortuneVector To { get; protected set; }

        /// <summary>
        /// Returns geometry envelope of the segment shape.
        /// </summary>
        public Extent GetExtent()
        {
            if (m_extent == null)
            {
                m_extent = CreateExtent();
            }

            return m_extent;
        }

        public void SetLocalId(int newLocalId)
        {
            LocalID = newLocalId;
        }

        /// <summary>
        /// Adds new representing point taking into account tolerance.
        /// </summary>
        /// <param name="x">X coordinate.</param>
        /// <param name="y">Y coordinate.</param>
        public void AddRepresentationPointWithToleranceControl(double x, double y)
        {
            // Needs a first point to measure against, so nothing is added before
            // MakeSimpleRepresentingPoints.
            if (RepresentationPointsCount == 0)
            {
                return;
            }

            var newPoint = new FortuneVector(x, y);
            
            var key = DistanceBetweenTwoVectors(RepresentingVectors[0], newPoint);
            FortuneVector result;
            if (!RepresentingVectors.TryGetValue(key, out result))
            {
                RepresentingVectors.Add(key, newPoint);
            }
        }
        
        /// <summary>
        /// Segment representation size (number of points)
        /// </summary>
        public int RepresentationPointsCount 
        {
            get { return RepresentingVectors.Count; }
        }

        public bool RepresentedBySeveralPoints
        {
            get { return RepresentationPointsCount > 1; }
        }

        public IEnumerable<FortuneVector> RepresentingPointsAsVectors
        {
            get { return RepresentingVectors.Values; }
        }

        /// <summary>
        /// Geometry behind the segment.
        /// </summary>
        public IEngineSegment Segment { get; set; }

        /// <summary>
        /// Calculate  distance  point
        /// </summary>
        /// <param name="vector1">FortuneVector</param>
        /// <param name="vector2">FortuneVector</param>
        /// <returns>Distance</returns>        
        private double DistanceBetweenTwoVectors(FortuneVector vector1, FortuneVector vector2)
        {
            if (vector1 != null && vector2 != null)
            {
                return System.Math.Sqrt(System.Math.Pow((vector1.X - vector2.X), 2) + System.Math.Pow((vector1.Y - vector2.Y), 2));
            }
            // NaN as a key would make ordering undefined; it occurs only when a vector is null.
            return double.NaN;
        }

        /// <summary>
        /// Extent of the segment.
        /// </summary>        
        private Extent CreateExtent()
        {
            return Segment.ShapeExtent;
        }

        public double GetLength()
        {
            if(Segment == null) { return 0;}
            return Segment.Length;
        }

        public void MakeSimpleRepresentingPoints()
        {
            if (!Segment.IsEmpty && m_tolerance >= 0d)
            {
                // Short segments (under four tolerances) get a single midpoint so that offset
                // points cannot cross over. Example: tolerance 1 and length 3 gives one point at
                // 1.5.
                if (Segment.Length < 4 * m_tolerance)
                {
                    IEnginePoint point = Segment.GetPointAtRelativeDistance(0.5);

                    if (!point.IsEmpty)
                    {
                        m_startRepresentationPoint = point;
                        RepresentingVectors.Add(0, new FortuneVector(point.X, point.Y));
                    }
                }
                else
                {

                    // Longer segments get points one tolerance in from each end. Example: length
                    // 10, tolerance 1 gives points at 1 and 9, the second keyed by distance 8.
                    IEnginePoint start = Segment.GetPointAtAbsoluteDistance(m_startOffset);

                    if (!start.IsEmpty)
                    {
                        m_startRepresentationPoint = start;
                        RepresentingVectors.Add(0, new FortuneVector(start.X, start.Y));
                    }

                    IEnginePoint end = Segment.GetPointAtAbsoluteDistance(Segment.Length - m_startOffset);

                    if (!end.IsEmpty)
                    {
                        m_endRepresentationPoint = end;
                        // Keyed by distance from the start point. If the start point was empty,
                        // that point was never added, so the key is not relative to an actual
                        // first entry.
                        RepresentingVectors.Add(ThiessenConstructionUtilties.Distance(start, end), new FortuneVector(end.X, end.Y));
                    }
                }
            }
        }

        /// <summary>
        /// Finds initial point with  initial offset
        /// </summary>
        /// <returns>Cloned initial point</returns>
        public IEnginePoint GetStartPointWithOffset()
        {
           
            // Follows the same rule as MakeSimpleRepresentingPoints, so it returns the same
            // position as the stored start point.
            if (Segment.Length < 4 * m_tolerance)
            {
                return Segment.GetPointAtRelativeDistance(0.5);
            }
            else
            {
                return Segment.GetPointAtAbsoluteDistance(m_startOffset);
            }
             
           
        }

        /// <summary>
        /// Finds  end point with  initial offset
        /// </summary>
        /// <returns>Cloned end point</returns>
        public IEnginePoint GetEndPointWithOffset()
        {
             if (Segment.Length < 4 * m_tolerance)
            {
                return Segment.GetPointAtRelativeDistance(0.5);
            }
            else
            {
                return Segment.GetPointAtAbsoluteDistance(Segment.Length - m_startOffset);
            }
        }

        /// <summary>
        /// Returns first representation point.
        /// </summary>
        public IEnginePoint QueryFirstRepresentingPoint()
        {
            // Throws if no start point was stored, for example when the segment is empty or the
            // tolerance is negative.
            return m_startRepresentationPoint.CreateClone<IEnginePoint>();
        }

        /// <summary>
        /// Returns latest representation point.
        /// </summary>
        public IEnginePoint QueryLastRepresentingPoint()
        {
            // Only the long-segment branch sets this; for a midpoint-only segment it is null,
            // which is why callers check RepresentedBySeveralPoints first.
            return m_endRepresentationPoint.CreateClone<IEnginePoint>();
        }

        /// <summary>
        /// Returns distance from the specified point to this segment.
        /// </summary>
        /// <param name="point">Point to compare with.</param>        
        public double GetDistanceToPoint(FortuneVector point) 
        {
             return Segment.GetDistanceToPoint(point);
        }
    }
}

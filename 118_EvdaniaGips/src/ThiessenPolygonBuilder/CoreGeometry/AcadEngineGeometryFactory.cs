/*
 * Builds the Acad-backed engine geometry used by the Thiessen code and lets Acad values be wrapped
 * directly as engine shapes. The engine-level Create methods return Acad types. Paths, rings and
 * polygons start with empty internal lists, so segments, edges and rings can be added to them
 * straight away. The CreateEngineShape overloads wrap a Point2d, Point2dCollection, Polyline, ring
 * list or LineSegment2d. Point and polygon construction goes through GeometryUtils, which casts
 * every point to AcadEnginePoint.
 */
using System.Collections.Generic;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.CoreGeometry;
using Polyline = Teigha.DatabaseServices.Polyline;

namespace Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry
{
	/// <summary>
	/// Public class used to instantiate Acad-specific geometry.
	/// This class is also a singleton, accessed through the <see cref="AcadDefault">AcadDefault</see> property.
	/// Use the method CreateEngineShape to convert Acad shapes to Engine shapes (ie. converting a Polygon to an AcadEnginePolygon). 
	/// This removes the need for embedding an Acad polygon within an Engine polygon, or Engine rectangle, or any variety of Engine shape;
	/// rather, the shape can simply BECOME the Engine shape.
	/// </summary>
	public class AcadEngineGeometryFactory : EngineGeometryFactory
	{
        /// <summary>
        /// Accessor function for this singleton.
        /// </summary>
        public static AcadEngineGeometryFactory AcadDefault
        {
            // The as cast yields null when the shared Default holds a factory of another type.
            get { return EngineGeometryFactory.Default as AcadEngineGeometryFactory; }
            set { EngineGeometryFactory.Default = value; }
        }

        public override IEngineSpatialReference CreateSpatialReference()
        {
            return new AcadEngineSpatialReference();
        }

        public override IEnginePoint CreatePoint()
        {
            return new AcadEnginePoint();
        }

        public override IEngineMultipoint CreateMultipoint()
        {
            return new AcadEngineMultipoint();
        }

        public override IEnginePolyline CreatePolyline()
        {
            return new AcadEnginePolyline();
        }

        public override IEngineSegment CreateSegment()
        {
            return new AcadEngineSegment();
        }

        public override IEnginePath CreatePath()
        {
            // The list is created here because AcadEngineRing.AddEdge and similar code call Add on
            // InternalShape without a null check.
            return new AcadEnginePath { InternalShape = new List<AcadEngineSegment>() };
        }

        public override IEngineRing CreateRing()
        {
            return new AcadEngineRing { InternalShape = new List<IEngineSegment>() };
        }

        public override IEnginePolygon CreatePolygon()
        {
            return new AcadEnginePolygon { InternalShape = new List<IEngineRing>() };
        }

        public override IEngineMultipoint CreateCompatibleMultipoint(IEngineGeometry originalShape)
        {
            // The result is always an empty multipoint, whatever shape is passed in.
            return new AcadEngineMultipoint { InternalShape = new Point2dCollection() };
        }

        public override IEnginePath CreateCompatiblePath(IEngineGeometry originalShape)
        {
            return new AcadEnginePath { InternalShape = new List<AcadEngineSegment>() };
        }

        public override IEngineSegment CreateLineSegment(IEnginePoint start, IEnginePoint end)
        {
            // Both points must be AcadEnginePoint, or the cast throws InvalidCastException.
            return new AcadEngineSegment
            {
                 InternalShape = new LineSegment2d(((AcadEnginePoint) start).InternalShape,
                     ((AcadEnginePoint) end).InternalShape)
            };
        }

        public override IEnginePolygon CreatePolygon(IEnumerable<IEnginePoint> points)
        {
            // Produces one ring of points.Count - 1 segments, where segment i runs from point i to
            // point i + 1. For example, A, B, C, A gives AB, BC and CA.
            return GeometryUtils.CreatePolygonFromPoints(new List<IEnginePoint>(points));
        }

        public override IEnginePoint CreatePoint(double x, double y, IEngineSpatialReference spatialReference)
        {
            // The spatial reference is not applied to the new point.
            return CreateEngineShape(GeometryUtils.CreatePoint(x, y));
        }

        public override double ConvertFromMetersToGeometryUnits(double distanceInMeters, IEngineGeometry geometry)
        {
            // The distance is returned unchanged, so 5 meters becomes 5 geometry units.
            return distanceInMeters;
        }

	    #region Non-Essential Methods

		public IEnginePoint CreateEngineShape(Point2d acadShape)
		{
           return new AcadEnginePoint {InternalShape = acadShape};
		}

        public IEngineMultipoint CreateEngineShape(Point2dCollection acadShape)
		{
            // The collection is stored, not copied, so later changes by the caller show up in the
            // multipoint.
            return new AcadEngineMultipoint { InternalShape = acadShape };
        }

		public IEnginePolyline CreateEngineShape(Polyline acadShape)
		{
			// PolylineToPath makes NumberOfVertices - 1 segments, so a closed 4-vertex polyline
			// yields 3 segments without its closing edge.
			return new AcadEnginePolyline
			{
				InternalShape = new List<IEnginePath>()
					{
                        GeometryUtils.PolylineToPath(acadShape)
                    }
			};
		}

        public AcadEnginePolygon CreateEngineShape(List<IEngineRing> acadShape)
		{
		    // The list is kept by reference and shared with the caller.
		    return new AcadEnginePolygon {InternalShape = acadShape};
		}

		public IEngineSegment CreateEngineShape(LineSegment2d acadShape)
		{
            return new AcadEngineSegment{InternalShape = acadShape};
		}

	    #endregion
    }
}

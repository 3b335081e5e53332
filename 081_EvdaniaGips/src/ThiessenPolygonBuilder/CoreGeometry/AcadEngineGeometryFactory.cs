using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;

using Thiessen.CoreGeometry;
using Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry;

namespace Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry
{
    /// <summary>
    /// AutoCAD version of the engine factory; every shape it makes wraps an AutoCAD geometry object
    /// in an Acad* type.
    /// </summary>
    public class AcadEngineGeometryFactory
        : EngineGeometryFactory
    {
        /// <summary>
        /// Return the default internal structure
        /// </summary>
        public static AcadEngineGeometryFactory AcadDefault
        {
            // Returns null if Default holds a factory of another type.
            get { return Default as AcadEngineGeometryFactory; }
            set { Default = value; }
        }

        #region Factory methods


        /// <summary>
        /// Creates a new spatial reference
        /// </summary>
        /// <returns>An IEngineSpatialReference</returns>
        public override IEngineSpatialReference CreateSpatialReference()
        {
            return new AcadEngineSpatialReference();
        }

        /// <summary>
        /// Creates a IEngineshape of type Point
        /// </summary>
        /// <returns>An IEngineshape of type Point</returns>
        public override IEnginePoint CreatePoint()
        {
            return new AcadEnginePoint();
        }

        /// <summary>
        /// Creates a IEngineshape of type Multipoint
        /// </summary>
        /// <returns>An IEngineshape of type Multipoint</returns>
        public override IEngineMultipoint CreateMultipoint()
        {
            return new AcadEngineMultipoint();
        }

        /// <summary>
        /// Creates a IEngineshape of type Polyline
        /// </summary>
        /// <returns>An IEngineshape of type Polyline</returns>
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
            // Collections start empty rather than null so callers can add to them at once.
            return new AcadEnginePath() { InternalShape = new List<AcadEngineSegment>()};
        }
        public override IEngineRing CreateRing()
        {
            return new AcadEngineRing{InternalShape = new List<IEngineSegment>()};
        }

        /// <summary>
        /// Creates a IEngineshape of type Polygon
        /// </summary>
        /// <returns>An IEngineshape of type Polygon</returns>
        public override IEnginePolygon CreatePolygon()
        {       
            return new AcadEnginePolygon{InternalShape = new List<IEngineRing>()};
        }

        #endregion

        #region Type miscellaneous methods

        /// <summary>
        /// Create a compatilbe IEngineshape of type Multipoint.
        /// </summary>
        /// <param name="originalShape">IEngineshape with which type of shape the multipoint shall be compatible.</param>
        /// <returns></returns>
        public override IEngineMultipoint CreateCompatibleMultipoint(IEngineGeometry originalShape)
        {
            // originalShape is not read; the result is always an empty multipoint.
            return new AcadEngineMultipoint { InternalShape = new Point2dCollection() };
        }

        /// <summary>
        /// Creates a compatible IEngineshap of type Path.
        /// </summary>
        /// <param name="originalShape">IEngineshape with which type of shape the path shall be compatible.</param>
        /// <returns></returns>
        public override IEnginePath CreateCompatiblePath(IEngineGeometry originalShape)
        {
            // originalShape is not read.
            return new AcadEnginePath{InternalShape = new List<AcadEngineSegment>()};
        }


        /// <summary>
        /// Creates a segment that represents a segment between two points.
        /// </summary>
        /// <param name="start">The start point.</param>
        /// <param name="end">The end point.</param>
        /// <returns>A new segment between the two points.</returns>
        public override IEngineSegment CreateLineSegment(IEnginePoint start, IEnginePoint end)
        {
            return new AcadEngineSegment { InternalShape = new LineSegment2d(((AcadEnginePoint)start).InternalShape, ((AcadEnginePoint)end).InternalShape) };
        }

        /// <summary>
        /// Creates a polygon from a collection od points
        /// </summary>
        /// <param name="points">Collection of points</param>
        /// <returns>A polygon consisting of the given points</returns>
        public override IEnginePolygon CreatePolygon(IEnumerable<IEnginePoint> points)
        {
            // Points pass through as-is, so the last point is not joined back to the first unless
            // it repeats the first.
            return GeometryUtils.CreatePolygonFromPoints(points.ToList());
        }

        /// <summary>
        /// Creates a point at the given coordinates.
        /// </summary>
        /// <param name="x">The x coordinates.</param>
        /// <param name="y">The y coordinates.</param>
        /// <param name="spatialReference">The spatial reference we are using.</param>
        /// <returns></returns>
        public override IEnginePoint CreatePoint(double x, double y, IEngineSpatialReference spatialReference)
        {
            // spatialReference is not read.
            return CreateEngineShape(GeometryUtils.CreatePoint(x, y));
        }

        /// <summary>
        /// Calculate the number of geometry units equal to 'distanceInMeters' meters.
        /// </summary>
        /// <returns>The passed distanceInMeters; geometry units are taken to be meters.</returns>
        public override double ConvertFromMetersToGeometryUnits(double distanceInMeters, IEngineGeometry geometry)
        {
            // Geometry units are taken to be meters, so no scaling is done.
            return distanceInMeters;
        }

        #endregion

        #region Platform specific implementations

        /// <summary>
        /// Creates a engines shape from a ADT Point
        /// </summary>
        /// <param name="acadShape"></param>
        /// <returns></returns>
        public IEnginePoint CreateEngineShape(Point2d acadShape)
        {
            return new AcadEnginePoint{ InternalShape = acadShape};
        }

        /// <summary>
        /// Creates a engines shape from a ADT Multipoint
        /// </summary>
        /// <param name="acadShape"></param>
        /// <returns></returns>
        public IEngineMultipoint CreateEngineShape(Point2dCollection acadShape)
        {
            return new AcadEngineMultipoint{InternalShape = acadShape};
        }

        /// <summary>
        /// Creates a engines shape from a ADT Polyline
        /// </summary>
        /// <param name="acadShape"></param>
        /// <returns></returns>
        public IEnginePolyline CreateEngineShape(Polyline acadShape)
        {
            // The polyline becomes a single path; the closing edge of a closed polyline is not
            // included.
            return new AcadEnginePolyline
                       {
                           InternalShape = new List<IEnginePath>
                                               {
                                                   GeometryUtils.PolylineToPath(acadShape)
                                               }
                       };
        }

        /// <summary>
        /// Creates a engines shape from a ADT Polygon
        /// </summary>
        /// <param name="acadShape"></param>
        /// <returns></returns>
        public AcadEnginePolygon CreateEngineShape(List<IEngineRing> acadShape)
        {
            // The list is kept as-is, not copied, so later changes to it show up in the polygon.
            return new AcadEnginePolygon{InternalShape = acadShape};
        }

        /// <summary>
        /// Creates a engines shape from a ADT LineSegment2d
        /// </summary>
        /// <param name="acadShape"></param>
        /// <returns></returns>
        public IEngineSegment CreateEngineShape(LineSegment2d acadShape)
        {
            return new AcadEngineSegment{InternalShape = acadShape};
        }
        #endregion
    }
}

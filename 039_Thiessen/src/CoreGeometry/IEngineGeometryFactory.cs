/*
 * Factory for engine geometries and spatial references. The plain Create methods take no
 * arguments. The Compatible variants take an existing shape, and ConvertFromMetersToGeometryUnits
 * takes a geometry along with the distance in meters.
 */
using System.Collections.Generic;

namespace Thiessen.CoreGeometry
{
	public interface IEngineGeometryFactory
	{
		IEngineSpatialReference CreateSpatialReference();

		IEnginePoint CreatePoint();

		IEnginePoint CreatePoint(double x, double y, IEngineSpatialReference spatialReference);

		IEngineMultipoint CreateMultipoint();

		IEnginePolyline CreatePolyline();

		IEngineSegment CreateSegment();

		IEnginePolygon CreatePolygon();

		IEnginePath CreatePath();

		IEngineRing CreateRing();

		IEngineMultipoint CreateCompatibleMultipoint(IEngineGeometry originalShape);

		IEnginePath CreateCompatiblePath(IEngineGeometry originalShape);

		IEngineSegment CreateLineSegment(IEnginePoint start, IEnginePoint end);

		IEnginePolygon CreatePolygon(IEnumerable<IEnginePoint> points);

		double ConvertFromMetersToGeometryUnits(double distanceInMeters, IEngineGeometry geometry);
	}
}

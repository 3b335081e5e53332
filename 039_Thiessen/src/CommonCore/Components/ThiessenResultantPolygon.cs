/*
 * Result polygon with an Oid fixed at construction. It counts as empty when it has no shape or
 * only an empty one. Union appends another polygon's geometry into the existing Shape, so Shape
 * must be set before Union is called.
 */
using Thiessen.CoreGeometry;
using Thiessen.Topology;

namespace Thiessen.CommonCore.Components
{
	public class ThiessenResultantPolygon: IThiessenResultantPolygon
	{
		public ThiessenResultantPolygon(int oid)
		{
			Oid = oid;
		}

		#region IThiessenResultPolygon implementation

		public int Oid { get; private set; }
		public IEnginePolygon Shape { get; set;	}
		public bool IsEmpty
		{
			get
			{
				return Shape == null || Shape.IsEmpty;
			}
		}

		public void Union(ISimpleTopologyPolygon polygon)
		{
			Shape.AppendPolygon(polygon.Geometry);
		}

		#endregion
	}
}

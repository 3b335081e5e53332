/*
 * Mutable X/Y point that treats two coordinates as equal when they are less than 0.001 apart.
 */
using Thiessen.Utilities;

namespace Thiessen.Topology
{
	public class TopologyCoordinates : ITopologyCoordinate
	{
		/// <summary>
		/// Lets subclasses create an instance and set X and Y later.
		/// </summary>
		protected TopologyCoordinates()
		{
		}

		public TopologyCoordinates(double x, double y)
		{
			X = x;
			Y = y;
		}

		public TopologyCoordinates(Thiessen.CoreGeometry.IEnginePoint point)
		{
			X = point.X;
			Y = point.Y;
		}


		#region ITopologyCoordinate Members

		public double X { get; set; }

		public double Y { get; set; }

		public bool EqualWithTopologyPrecision(ITopologyCoordinate otherCoordinates)
		{
			return GeometryLine.Distance(X, Y, otherCoordinates.X, otherCoordinates.Y) < 0.001;
		}

		#endregion
	}
}

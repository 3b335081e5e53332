using System;
using System.Diagnostics;

namespace Thiessen.Core.Classic.Fortune
{
	[DebuggerDisplay("edge {Edge.DirectionDescription} || {Edge.DataDescription}")]
	internal class FortuneFrontEdgeNode : FortuneFrontNode
	{
		/// <summary>
		/// Flipped decides which of Edge.LeftData and Edge.RightData is taken as the left site when
		/// the two parabolas are cut.
		/// </summary>
		public FortuneFrontEdgeNode(FortuneVoronoiEdge edge, bool flipped = false)
		{
			this.Edge = edge;
			this.Flipped = flipped;
		}

		public FortuneVoronoiEdge Edge { get; set; }

		public bool Flipped { get; set; }

		/// <summary>
		/// Returns true only when the point lies more than PRECISION to the left of the cut. A
		/// point on the cut counts as not left.
		/// </summary>
		public bool IsToTheLeftFromEdge(FortuneVector dataPoint)
		{
			// calulate the parabolic cut value
			double cutX = this.Flipped ? ParabolicCut(this.Edge.RightData, this.Edge.LeftData, dataPoint.Y) : ParabolicCut(this.Edge.LeftData, this.Edge.RightData, dataPoint.Y);

			if (Math.Abs(dataPoint.X - cutX) < FortuneComputation.PRECISION)
			{
				// the point lies on the edge: it is neither left, nor right
				return false;
			}
			else
			{
				return dataPoint.X - cutX < 0;
			}
		}

		/// <summary>
		/// Returns the x where the parabolas of the two sites meet for the sweep line at ys. For
		/// example, sites (0,1) and (2,3) with ys = 0 give (-2 - sqrt(24)) / 2 = -3.449, which is
		/// the root -1 - sqrt(6).
		/// </summary>
		private static double ParabolicCut(FortuneVector point1, FortuneVector point2, double ys)
		{
			double x1 = point1.X, y1 = point1.Y, x2 = point2.X, y2 = point2.Y, e = FortuneComputation.PRECISION;

			// Two sites that coincide within PRECISION have no cut, so they throw.
			if (Math.Abs(x1 - x2) < e && Math.Abs(y1 - y2) < e)
			{
				throw new Exception("Identical datapoints are not allowed!");
			}
			if (Math.Abs(y1 - ys) < e && Math.Abs(y2 - ys) < e)
			{
				return (x1 + x2) / 2.0;
			}
			// A site on the sweep line has a parabola that collapses to a vertical ray, so the cut
			// is at that site's x.
			if (Math.Abs(y1 - ys) < e)
			{
				return x1;
			}
			if (Math.Abs(y2 - ys) < e)
			{
				return x2;
			}
			// Sites of equal height cut at the midpoint. Because of this check, yDif below is
			// never near zero when it is used as the divisor.
			if (Math.Abs(y1 - y2) < e)
			{
				return (x1 + x2) / 2;
			}

			double yDif = y2 - y1;
			double xDif = x2 - x1;
			double y1s = y1 - ys;
			double y2s = y2 - ys;
			// This is y1s * y2s times the squared distance between the sites. It is non-negative
			// only when both sites lie on the same side of ys. Otherwise Math.Sqrt gives NaN.
			double value = y1s * y2s * (xDif * xDif + yDif * yDif);
			// Subtracting the root picks one of the two intersections. Which one depends on the
			// order of the sites, and that is why Flipped swaps them.
			double res = x1 * y2s - x2 * y1s - Math.Sqrt(value);

			res /= yDif;
			return res;
		}

		/// <summary>
		/// Answers the same left-of-cut question as IsToTheLeftFromEdge, but without a square root.
		/// It compares squared values against the discriminant. The special cases mirror
		/// ParabolicCut.
		/// </summary>
		private static bool IsPointToLeft(FortuneVector point1, FortuneVector point2, FortuneVector dataPoint)
		{
			/// <summary>
			/// Helper method for edge-connections (left-right
			/// dataconnections) They are represented as halflines where
			/// the direction of the halfline is calculated from the
			/// circumcircle center of 3 datapoints. It is assumed that
			/// the direction of the connection is from the new datapoint
			/// inroduced in the beachfront on to the right
			/// datapoint. This is important for interpreting the
			/// clockwise - counterclockwise results below!
			/// </summary>
			/// <param name="point1">[in]: the left datapoint for determining the connection</param>
			/// <param name="point2">[in]: the right datapoint</param>
			/// <param name="dataPoint">[in]: the fixpoint from where the point lies
			/// should be tested. This fixpoint is a new datapoint-
			/// beachfront intersection encounter in the voronoi sweeping</param>
			double x1 = point1.X, y1 = point1.Y, x2 = point2.X, y2 = point2.Y, ys = dataPoint.Y, x = dataPoint.X;
			double e = FortuneComputation.PRECISION;

			if (Math.Abs(x1 - x2) < e && Math.Abs(y1 - y2) < e)
			{
				throw new Exception("Identical datapoints are not allowed!");
			}
			if (Math.Abs(y1 - ys) < e && Math.Abs(y2 - ys) < e)
			{
				return IsLessWithPrecision(x, (x1 + x2) / 2.0);
			}
			if (Math.Abs(y1 - ys) < e)
			{
				return IsLessWithPrecision(x, x1);
			}
			if (Math.Abs(y2 - ys) < e)
			{
				return IsLessWithPrecision(x, x2);
			}
			if (Math.Abs(y1 - y2) < e)
			{
				return IsLessWithPrecision(x, (x1 + x2) / 2);
			}

			// (xdif, ydif) = Richtungsvektor von s1
			double yDif = y2 - y1;
			double xDif = x2 - x1;

			// (y1s, y2s) = (y1 - ys, y2 - ys)
			double y1s = y1 - ys;
			double y2s = y2 - ys;

			// Die Diskriminante der Schnittpunktsbestimmungsgleichung
			double dsk = y1s * y2s * (xDif * xDif + yDif * yDif);

			// This is the numerator of the cut formula with x moved across. Its sign and its
			// square against dsk tell the side without calling Math.Sqrt.
			double valUnderRoot = x1 * y2s - x2 * y1s - x * yDif;
			bool isSolvable;
			if (yDif > 0)
			{
				isSolvable = valUnderRoot > 0 && valUnderRoot * valUnderRoot > dsk;
			}
			else
			{
				isSolvable = valUnderRoot < 0 || valUnderRoot * valUnderRoot < dsk;
			}
			if (!isSolvable)
			{
				return false;
			}

			// testen ob links:				
			// Jetzt da man die allgemeine Lösung kennt kann man sich die Frage stellen, ob das datapoint links oder rechts vom
			// circumcenter lgien, denn daran erkennt man, ob der Rechte kreis in den Linken kreis liegt und damit die connection erzeugt wird

			// den x-Offset vom Kreismittelpunkt zur Geraden S1
			double xOffset = yDif * FortuneComputation.PRECISION;

			// abzüglich des x-Offset, siehe oben
			double xNew = valUnderRoot - xOffset;

			bool toTheLeft = true;
			if (yDif > 0)
			{
				if (xNew < 0 || xNew * xNew < dsk)
				{
					toTheLeft = false;
				}
			}
			else
			{
				if (xNew > 0 && xNew * xNew > dsk)
				{
					toTheLeft = false;
				}
			}
			return toTheLeft;
		}

		/// <summary>
		/// Values within PRECISION count as equal, so they are not less.
		/// </summary>
		private static bool IsLessWithPrecision(double x, double cutX)
		{
			if (Math.Abs(x - cutX) < FortuneComputation.PRECISION)
			{
				return false;
			}
			return x < cutX;
		}

		/// <summary>
		/// Swaps the sites on the shared edge object, so every node that holds this Edge sees the
		/// swap. Flipped is left unchanged.
		/// </summary>
		public void FlipData()
		{
			var newData = this.Edge.LeftData;
			this.Edge.LeftData = this.Edge.RightData;
			this.Edge.RightData = newData;
		}

		/// <summary>
		/// This is the data node nearest on the right: either Right itself or the leftmost data
		/// node under Right. A null Right throws.
		/// </summary>
		public FortuneFrontDataNode GetMostRightDataNode()
		{
			return (this.Right as FortuneFrontDataNode) ?? ((FortuneFrontEdgeNode) this.Right).GetFirstLeftDataNode();
		}

		/// <summary>
		/// This is the data node nearest on the left: either Left itself or the rightmost data node
		/// under Left.
		/// </summary>
		public FortuneFrontDataNode GetMostLeftDataNode()
		{
			return (this.Left as FortuneFrontDataNode) ?? ((FortuneFrontEdgeNode)this.Left).GetFirstRightDataNode();
		}

		internal FortuneFrontDataNode GetFirstRightDataNode()
		{
			return (this.Right as FortuneFrontDataNode) ?? ((FortuneFrontEdgeNode) this.Right).GetFirstRightDataNode();
		}

		internal FortuneFrontDataNode GetFirstLeftDataNode()
		{
			return (this.Left as FortuneFrontDataNode) ?? ((FortuneFrontEdgeNode) this.Left).GetFirstLeftDataNode();
		}
	}
}

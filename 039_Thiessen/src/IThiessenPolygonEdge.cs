/*
 * Edge between two FortuneVector points, with a length. It redeclares Equals and GetHashCode so
 * implementations define what makes edges equal. It can be reversed or tested for orientation
 * against another edge.
 */
using Thiessen.Core.Classic.Fortune;

namespace Thiessen
{
	public interface IThiessenPolygonEdge
	{
		#region Data Access
		FortuneVector Start { get; set; }
		FortuneVector End { get; set; }
		double Length { get; }
		#endregion

		#region IThiessenPolygonEdge general member variables and functions
		bool Equals(object obj);
		int GetHashCode();
		bool IsCoOriented( IThiessenPolygonEdge edge );
		void Reverse();
		#endregion
	}
}

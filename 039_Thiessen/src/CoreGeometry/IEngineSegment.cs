/*
 * Single segment with settable end points and a length. It measures the distance to either kind of
 * point and gives points at an absolute or relative distance along itself. It splits in two at an
 * absolute distance, returning both halves through out parameters.
 */
using Thiessen.Core.Classic.Fortune;

namespace Thiessen.CoreGeometry
{
	public interface IEngineSegment: IEngineGeometry
	{
		#region Properties

		double Length { get; }

		IEnginePoint FromPoint { get; set; }
		IEnginePoint ToPoint { get; set; }

		double GetDistanceToPoint(FortuneVector point);
		double GetDistanceToPoint(IEnginePoint point);

		IEnginePoint CreateCompatiblePoint();

		IEnginePoint GetPointAtAbsoluteDistance(double distance);
		IEnginePoint GetPointAtRelativeDistance(double distance);
		#endregion

		#region Methods

		bool IsLineSegment { get; }

		void SplitAtAbsoluteDistance( double distance, out IEngineSegment fromSegment, out IEngineSegment toSegment );
		#endregion
	}
}

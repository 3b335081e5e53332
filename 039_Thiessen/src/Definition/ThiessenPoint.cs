/*
 * Immutable IThiessenPoint that pairs an engine point with the parent id used to tag its Thiessen
 * polygon.
 */
using Thiessen.CoreGeometry;

namespace Thiessen.Definition
{
	public class ThiessenPoint : IThiessenPoint
	{
		public IEnginePoint Point { get; }

		public int ParentId { get; }

		public ThiessenPoint(IEnginePoint enginePoint, int parentId)
		{
			Point = enginePoint;
			ParentId = parentId;
		}
	}
}

/*
 * Input point for Thiessen building, with the id its polygon inherits.
 */
using Thiessen.CoreGeometry;

namespace Thiessen
{
	public interface IThiessenPoint
	{
		IEnginePoint Point { get; }

		int ParentId { get; }
	}
}

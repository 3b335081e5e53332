/*
 * Pairs an integer Id with a geometry.
 */
using Thiessen.CoreGeometry;

namespace Thiessen
{
	public interface IThiessenLineBinding
	{
		int Id { get; }
		IEngineGeometry Shape { get; }
	}
}

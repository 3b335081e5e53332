/*
 * Reports the extent something covers for Thiessen construction.
 */
using Thiessen.Core.Classic.Diagrams;

namespace Thiessen
{
	public interface IThiessenExtentProvider
	{
		Extent ThiessenExtent { get; }
	}
}

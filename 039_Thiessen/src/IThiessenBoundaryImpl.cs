/*
 * Indexed access to a boundary's rings by position, plus their count.
 */
namespace Thiessen
{
	public interface IThiessenBoundaryImpl
	{
		int RingCount { get; }
		IThiessenRing this[int i] { get; }
	}
}

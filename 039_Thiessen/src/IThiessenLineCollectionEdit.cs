/*
 * Lets a line collection be given a segment collection.
 */
using Thiessen.Construction.Components;

namespace Thiessen
{
	public interface IThiessenLineCollectionEdit
	{
		void SetSegments(IThiessenSegmentCollection segments);
	}
}

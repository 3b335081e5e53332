/*
 * Lets a segment's local ID be changed after creation.
 */
namespace Thiessen
{
	public interface IThiessenSegmentEdit
	{
		void SetLocalId( int newLocalId );
	}
}

/*
 * Single hook, ValidateCanceled, for checking for user cancellation during long work.
 */
namespace Thiessen
{
	public interface IUserCancelValidator
	{
		void ValidateCanceled();
	}
}

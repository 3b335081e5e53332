/*
 * Full construction options: the simplified options plus a cancel check and an auxiliary progress
 * bar.
 */
namespace Thiessen
{
	public interface IThiessenForLineConstructionOptions : ISimplifiedThiessenForLineConstructionOptions
	{
		IUserCancelValidator UserCancelValidator { get; set; }
		IThiessenProgressBar AuxiliaryProgressBar { get; set; }
	}
}
